IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadExpenses')
	CREATE TABLE [dbo].[GO_DownloadExpenses] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, ExpenseID int NULL, ExpenseDate datetime NULL, PayCode varchar(7) NOT NULL, Amount numeric(19,5) NULL, [Description] varchar(100) NULL)
GO
IF OBJECT_ID('dbo.GO_CREATE_EXPENSE') IS NOT NULL DROP PROCEDURE dbo.GO_CREATE_EXPENSE
GO
CREATE PROCEDURE dbo.GO_CREATE_EXPENSE @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	IF NOT EXISTS (SELECT * FROM dbo.GO_DownloadExpenses WHERE SyncID = @SyncID) RETURN
	DECLARE @batch varchar(15) = 'GOEXP' + CONVERT(varchar(8), GETDATE(), 112)
	BEGIN TRY
		EXEC dbo.GO_CREATE_EXPENSE_BATCH @batch, 'Expenses approved via SyvetixOnline.com'
		SELECT x.EmployeeID, x.PayCode, x.ExpenseDate AS BeginDate, x.ExpenseDate AS EndDate, CAST(0 AS numeric(19,5)) AS Hours, CAST(NULL AS numeric(19,5)) AS Rate, x.Amount
		INTO #GO_Lines FROM dbo.GO_DownloadExpenses x WHERE x.SyncID = @SyncID
		EXEC dbo.GO_AddBatchLines @batch
	END TRY
	BEGIN CATCH
		SELECT ERROR_NUMBER() AS ErrorNumber, ERROR_SEVERITY() AS ErrorSeverity, ERROR_STATE() AS ErrorState, ERROR_PROCEDURE() AS ErrorProcedure,
			ERROR_LINE() AS ErrorLine, ERROR_MESSAGE() AS ErrorMessage
	END CATCH
END
GO
