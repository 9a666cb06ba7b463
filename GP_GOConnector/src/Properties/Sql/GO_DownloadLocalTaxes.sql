IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadLocalTaxCodes')
	CREATE TABLE [dbo].[GO_DownloadLocalTaxCodes] (SyncID int NOT NULL, Code varchar(7) NOT NULL, [Description] varchar(31) NULL, State varchar(2) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadLocalTaxCodeBrackets')
	CREATE TABLE [dbo].[GO_DownloadLocalTaxCodeBrackets] (SyncID int NOT NULL, Code varchar(7) NOT NULL, BracketNumber int NULL, LowerLimit numeric(19,5) NULL, UpperLimit numeric(19,5) NULL, [Percent] numeric(19,5) NULL)
GO
IF OBJECT_ID('dbo.GO_SendLocalTaxUpdatesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendLocalTaxUpdatesToGP
GO
CREATE PROCEDURE dbo.GO_SendLocalTaxUpdatesToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE l SET DSCRIPTN = ISNULL(d.[Description], l.DSCRIPTN) FROM dbo.UPR41400 l INNER JOIN dbo.GO_DownloadLocalTaxCodes d ON d.Code = l.LOCALTAX WHERE d.SyncID = @SyncID
END
GO
IF OBJECT_ID('dbo.GO_SendLocalTaxBracketUpdatesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendLocalTaxBracketUpdatesToGP
GO
CREATE PROCEDURE dbo.GO_SendLocalTaxBracketUpdatesToGP @SyncID int
AS
BEGIN
	-- Updates the local tax's bracket of the same sequence in UPR41401; rates there hold the percent times 10,000, as GP's other tax rates do.
	SET NOCOUNT ON
	UPDATE b SET TXBRULMT = ISNULL(d.UpperLimit, b.TXBRULMT), RXBRKTRT = ISNULL(CAST(ROUND(d.[Percent] * 10000, 0) AS int), b.RXBRKTRT)
	FROM dbo.UPR41401 b INNER JOIN dbo.GO_DownloadLocalTaxCodeBrackets d ON d.Code = b.LOCALTAX AND d.BracketNumber = b.TXTBLSEQ
	WHERE d.SyncID = @SyncID
END
GO
