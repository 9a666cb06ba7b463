IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadTimesheetEntries')
	CREATE TABLE [dbo].[GO_DownloadTimesheetEntries] (SyncID int NOT NULL, TimesheetID int NOT NULL, BatchID int NOT NULL, GOBatchName varchar(15) NOT NULL, EmployeeID varchar(15) NOT NULL, PayCode varchar(7) NOT NULL, TimeCode varchar(15) NULL,
		BeginDate datetime NULL, EndDate datetime NULL, Hours numeric(19,5) NULL, Rate numeric(19,5) NULL, Amount numeric(19,5) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TimesheetEntryTransactionNumbers2')
	CREATE TABLE [dbo].[GO_TimesheetEntryTransactionNumbers2] (SyncID int NOT NULL, TimesheetID int NOT NULL, BatchName varchar(15) NOT NULL, TRXNUMBR int NOT NULL)
GO
IF OBJECT_ID('dbo.GO_CREATE_EXPENSE_BATCH') IS NOT NULL DROP PROCEDURE dbo.GO_CREATE_EXPENSE_BATCH
GO
CREATE PROCEDURE dbo.GO_CREATE_EXPENSE_BATCH @batchName varchar(15), @batchDesc varchar(60), @FacilityID varchar(67) = NULL
AS
BEGIN
	SET NOCOUNT ON
	IF EXISTS (SELECT * FROM dbo.UPR10301 WHERE BACHNUMB = @batchName) RETURN
	SELECT @batchName AS BACHNUMB, @batchDesc AS BCHCOMNT, 1 AS UPRBCHOR, 0 AS UPRBCHMK, 0 AS NUMOFTRX, CAST(GETDATE() AS date) AS CREATDDT, CAST(GETDATE() AS date) AS MODIFDT INTO #GO_Batch
	EXEC dbo.GO_InsertWithDefaults 'dbo.UPR10301', '#GO_Batch'
	SELECT 'UPRTRXEN' AS BCHSOURC, @batchName AS BACHNUMB, @batchDesc AS BCHCOMNT, 6 AS SERIES, CAST(GETDATE() AS date) AS GLPOSTDT,
		CAST(GETDATE() AS date) AS CREATDDT, CAST(GETDATE() AS date) AS MODIFDT, 1 AS ORIGIN INTO #GO_Header
	EXEC dbo.GO_InsertWithDefaults 'dbo.SY00500', '#GO_Header'
END
GO
IF OBJECT_ID('dbo.GO_AddBatchLines') IS NOT NULL DROP PROCEDURE dbo.GO_AddBatchLines
GO
CREATE PROCEDURE dbo.GO_AddBatchLines @BatchName varchar(15)
AS
BEGIN
	-- Adds the caller's #GO_Lines (EmployeeID, PayCode, BeginDate, EndDate, Hours, Rate, Amount) as pay code lines of the batch.
	SET NOCOUNT ON
	DECLARE @next int = ISNULL((SELECT MAX(TRXNUMBR) FROM dbo.UPR10302 WHERE BACHNUMB = @BatchName), 0)
	SELECT @BatchName AS BACHNUMB, @next + ROW_NUMBER() OVER (ORDER BY l.EmployeeID) AS TRXNUMBR, 1 AS COMPTRTP, l.PayCode AS UPRTRXCD, l.EmployeeID AS EMPLOYID,
		l.BeginDate AS TRXBEGDT, l.EndDate AS TRXENDDT, l.Hours AS TRXHRUNT, ISNULL(l.Rate, p.PAYRTAMT) AS PAYRTAMT, l.Amount AS VARDBAMT,
		e.DEPRTMNT AS DEPRTMNT, e.JOBTITLE AS JOBTITLE, p.SUTASTAT AS SUTASTAT, p.SUTASTAT AS STATECD, CAST(GETDATE() AS date) AS LSTDTEDT
	INTO #GO_Src
	FROM #GO_Lines l
	INNER JOIN dbo.UPR00100 e ON e.EMPLOYID = l.EmployeeID
	LEFT JOIN dbo.UPR00400 p ON p.EMPLOYID = l.EmployeeID AND p.PAYRCORD = l.PayCode
	EXEC dbo.GO_InsertWithDefaults 'dbo.UPR10302'
	UPDATE dbo.UPR10301 SET NUMOFTRX = (SELECT COUNT(*) FROM dbo.UPR10302 WHERE BACHNUMB = @BatchName), MODIFDT = CAST(GETDATE() AS date) WHERE BACHNUMB = @BatchName
END
GO
IF OBJECT_ID('dbo.GO_SendTimesheetEntriesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendTimesheetEntriesToGP
GO
CREATE PROCEDURE dbo.GO_SendTimesheetEntriesToGP @SyncID int, @TimesheetID int, @BatchName varchar(15), @BatchID int, @FacilityID varchar(67) = NULL
AS
BEGIN
	SET NOCOUNT ON
	BEGIN TRY
		SELECT t.EmployeeID, t.PayCode, t.BeginDate, t.EndDate, t.Hours, t.Rate, t.Amount INTO #GO_Lines
		FROM dbo.GO_DownloadTimesheetEntries t WHERE t.SyncID = @SyncID AND t.TimesheetID = @TimesheetID AND t.BatchID = @BatchID
		DECLARE @first int = ISNULL((SELECT MAX(TRXNUMBR) FROM dbo.UPR10302 WHERE BACHNUMB = @BatchName), 0)
		EXEC dbo.GO_AddBatchLines @BatchName
		INSERT INTO dbo.GO_TimesheetEntryTransactionNumbers2 (SyncID, TimesheetID, BatchName, TRXNUMBR)
		SELECT @SyncID, @TimesheetID, @BatchName, TRXNUMBR FROM dbo.UPR10302 WHERE BACHNUMB = @BatchName AND TRXNUMBR > @first
	END TRY
	BEGIN CATCH
		SELECT ERROR_NUMBER() AS ErrorNumber, ERROR_SEVERITY() AS ErrorSeverity, ERROR_STATE() AS ErrorState, ERROR_PROCEDURE() AS ErrorProcedure,
			ERROR_LINE() AS ErrorLine, ERROR_MESSAGE() AS ErrorMessage
	END CATCH
END
GO
IF OBJECT_ID('dbo.GO_CreatePAMPreProcessingTable') IS NOT NULL DROP PROCEDURE dbo.GO_CreatePAMPreProcessingTable
GO
CREATE PROCEDURE dbo.GO_CreatePAMPreProcessingTable @SyncID int, @BatchID int
AS
BEGIN
	-- Adds the batch's employees that Project Accounting lacks to its employee master (PA00601), so PA can match their pay transactions.
	SET NOCOUNT ON
	SELECT DISTINCT t.EmployeeID AS EMPLOYID INTO #GO_Src FROM dbo.GO_DownloadTimesheetEntries t
	WHERE t.SyncID = @SyncID AND t.BatchID = @BatchID AND EXISTS (SELECT 1 FROM dbo.UPR00100 e WHERE e.EMPLOYID = t.EmployeeID)
		AND NOT EXISTS (SELECT 1 FROM dbo.PA00601 p WHERE p.EMPLOYID = t.EmployeeID)
	EXEC dbo.GO_InsertWithDefaults 'dbo.PA00601'
END
GO
