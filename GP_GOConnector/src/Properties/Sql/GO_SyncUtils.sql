IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_Extras')
	CREATE TABLE [dbo].[GO_Extras] ([Name] varchar(100) NOT NULL, [Value] varchar(1000) NULL)
GO
IF OBJECT_ID('dbo.GO_CompanyID') IS NOT NULL DROP FUNCTION dbo.GO_CompanyID
GO
CREATE FUNCTION dbo.GO_CompanyID() RETURNS varchar(1000)
AS
BEGIN
	RETURN COALESCE((SELECT TOP 1 RTRIM([Value]) FROM dbo.GO_Extras WHERE [Name] = 'altCompanyID'),
		(SELECT TOP 1 RTRIM([Value]) FROM dbo.GO_Extras WHERE [Name] = 'CompanyID'), DB_NAME())
END
GO
IF OBJECT_ID('dbo.GO_GetSystemDatabaseName') IS NOT NULL DROP FUNCTION dbo.GO_GetSystemDatabaseName
GO
CREATE FUNCTION dbo.GO_GetSystemDatabaseName() RETURNS varchar(100)
AS
BEGIN
	RETURN ISNULL((SELECT TOP 1 RTRIM(DBNAME) FROM dbo.SY00100), 'DYNAMICS')
END
GO
IF OBJECT_ID('dbo.GO_W2Year') IS NOT NULL DROP FUNCTION dbo.GO_W2Year
GO
CREATE FUNCTION dbo.GO_W2Year() RETURNS int
AS
BEGIN
	-- The first year of checks to sync up, as the connector writes it (UpdatePayCheckYearToGrab).
	RETURN (SELECT TOP 1 CAST([Value] AS int) FROM dbo.GO_Extras WHERE [Name] = 'W2Year')
END
GO
IF OBJECT_ID('dbo.EmployeeDesk_RemoveLastCheckdateFromChecksums') IS NOT NULL DROP PROCEDURE dbo.EmployeeDesk_RemoveLastCheckdateFromChecksums
GO
CREATE PROCEDURE dbo.EmployeeDesk_RemoveLastCheckdateFromChecksums
AS
BEGIN
	DELETE ck FROM dbo.GO_PayRecordsView_CheckSums ck
	INNER JOIN dbo.UPR30100 h ON h.DEX_ROW_ID = ck.DEX_ROW_ID
	WHERE h.CHEKDATE = (SELECT MAX(CHEKDATE) FROM dbo.UPR30100)
END
GO
IF OBJECT_ID('dbo.GO_InsertWithDefaults') IS NOT NULL DROP PROCEDURE dbo.GO_InsertWithDefaults
GO
CREATE PROCEDURE dbo.GO_InsertWithDefaults @Table sysname, @Src sysname = '#GO_Src'
AS
BEGIN
	-- Inserts the rows of the caller's temp table @Src into @Table; columns it lacks get blank, zero or 1900-01-01.
	SET NOCOUNT ON
	DECLARE @cols nvarchar(max) = '', @vals nvarchar(max) = ''
	SELECT @cols = @cols + ',' + QUOTENAME(c.name),
		@vals = @vals + ',' + CASE WHEN s.name IS NOT NULL THEN 's.' + QUOTENAME(c.name)
			WHEN ty.name IN ('char', 'varchar', 'nchar', 'nvarchar', 'text', 'ntext') THEN ''''''
			WHEN ty.name IN ('datetime', 'date', 'smalldatetime', 'datetime2') THEN '''19000101'''
			WHEN ty.name IN ('binary', 'varbinary', 'image') THEN '0x'
			ELSE '0' END
	FROM sys.columns c
	INNER JOIN sys.types ty ON ty.user_type_id = c.user_type_id
	LEFT JOIN tempdb.sys.columns s ON s.object_id = OBJECT_ID('tempdb..' + @Src) AND s.name COLLATE DATABASE_DEFAULT = c.name COLLATE DATABASE_DEFAULT
	WHERE c.object_id = OBJECT_ID(@Table) AND c.is_identity = 0 AND c.is_computed = 0 AND ty.name <> 'timestamp'
	DECLARE @sql nvarchar(max) = 'INSERT INTO ' + QUOTENAME(OBJECT_SCHEMA_NAME(OBJECT_ID(@Table))) + '.' + QUOTENAME(OBJECT_NAME(OBJECT_ID(@Table)))
		+ ' (' + STUFF(@cols, 1, 1, '') + ') SELECT ' + STUFF(@vals, 1, 1, '') + ' FROM ' + QUOTENAME(@Src) + ' s'
	EXEC(@sql)
END
GO
