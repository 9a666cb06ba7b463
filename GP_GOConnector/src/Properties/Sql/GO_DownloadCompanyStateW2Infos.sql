IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadCompanyStateW2Infos')
	CREATE TABLE [dbo].[GO_DownloadCompanyStateW2Infos] (SyncID int NOT NULL, State varchar(2) NOT NULL, StateW2ID varchar(25) NULL)
GO
IF OBJECT_ID('dbo.GO_SendCompanyStateW2InfosToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendCompanyStateW2InfosToGP
GO
CREATE PROCEDURE dbo.GO_SendCompanyStateW2InfosToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE s SET ESTIDNBR = d.StateW2ID FROM dbo.UPR40100 s INNER JOIN dbo.GO_DownloadCompanyStateW2Infos d ON d.State = s.FUTASUTA WHERE d.SyncID = @SyncID AND d.StateW2ID IS NOT NULL
END
GO
