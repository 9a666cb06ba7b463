IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_Extras')
	CREATE TABLE [dbo].[GO_Extras] ([Name] varchar(100) NOT NULL, [Value] varchar(1000) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TableCounts')
	CREATE TABLE [dbo].[GO_TableCounts] (TableName varchar(50) NOT NULL, TableCount int NOT NULL, CompanyID varchar(50) NOT NULL)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[GO_Extras] WHERE [Name] = 'W2Year')
	INSERT INTO [dbo].[GO_Extras] ([Name], [Value]) VALUES ('W2Year', '0')
GO
