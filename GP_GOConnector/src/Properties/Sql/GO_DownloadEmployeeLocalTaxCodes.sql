IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeLocalTaxCodes')
	CREATE TABLE [dbo].[GO_DownloadEmployeeLocalTaxCodes] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, LocalTax varchar(7) NOT NULL, Active bit NULL)
GO
IF OBJECT_ID('dbo.GO_UpdateEmployeeLocalTaxCodes') IS NOT NULL DROP PROCEDURE dbo.GO_UpdateEmployeeLocalTaxCodes
GO
CREATE PROCEDURE dbo.GO_UpdateEmployeeLocalTaxCodes @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	DELETE l FROM dbo.UPR00800 l INNER JOIN dbo.GO_DownloadEmployeeLocalTaxCodes d ON d.EmployeeID = l.EMPLOYID AND d.LocalTax = l.LOCALTAX
	WHERE d.SyncID = @SyncID AND d.Active = 0
END
GO
