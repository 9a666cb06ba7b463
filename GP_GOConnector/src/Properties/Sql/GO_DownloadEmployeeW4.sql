IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeW4')
	CREATE TABLE [dbo].[GO_DownloadEmployeeW4] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, FilingStatus int NULL, Exemptions int NULL, AdditionalWithholding numeric(19,5) NULL, EstimatedWithholding numeric(19,5) NULL)
GO
IF OBJECT_ID('dbo.GO_SendEmployeeW4ToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeeW4ToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeeW4ToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE t SET FDFLGSTS = ISNULL(d.FilingStatus, t.FDFLGSTS), FEDEXMPT = ISNULL(d.Exemptions, t.FEDEXMPT), ADFDWHDG = ISNULL(d.AdditionalWithholding, t.ADFDWHDG),
		ESTFEDWH = ISNULL(d.EstimatedWithholding, t.ESTFEDWH)
	FROM dbo.UPR00300 t INNER JOIN (SELECT d.*, ROW_NUMBER() OVER (PARTITION BY d.EmployeeID ORDER BY (SELECT NULL)) AS rn FROM dbo.GO_DownloadEmployeeW4 d WHERE d.SyncID = @SyncID) d ON d.EmployeeID = t.EMPLOYID AND d.rn = 1
END
GO
