IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeePaycodes')
	CREATE TABLE [dbo].[GO_DownloadEmployeePaycodes] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, PaycodeID varchar(7) NOT NULL, PayRate numeric(19,5) NULL, Inactive bit NULL)
GO
IF OBJECT_ID('dbo.GO_SendEmployeePaycodesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeePaycodesToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeePaycodesToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE p SET PAYRTAMT = ISNULL(d.PayRate, p.PAYRTAMT), INACTIVE = ISNULL(d.Inactive, p.INACTIVE)
	FROM dbo.UPR00400 p INNER JOIN dbo.GO_DownloadEmployeePaycodes d ON d.EmployeeID = p.EMPLOYID AND d.PaycodeID = p.PAYRCORD
	WHERE d.SyncID = @SyncID
END
GO
