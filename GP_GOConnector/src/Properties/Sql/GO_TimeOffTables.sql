IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TimeOffCodes')
	CREATE TABLE [dbo].[GO_TimeOffCodes] (TimeOffCode varchar(15) NOT NULL, [Description] varchar(50) NULL, CompanyID varchar(150) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TimeOffValues')
	CREATE TABLE [dbo].[GO_TimeOffValues] (EmployeeID varchar(15) NOT NULL, TimeOffCode varchar(15) NOT NULL, DateObservedUTC datetime NOT NULL, CheckNumber varchar(21) NOT NULL,
		HoursAvailable numeric(19,5) NULL, HoursAccrued numeric(19,5) NULL, HoursUsed numeric(19,5) NULL, CompanyID varchar(150) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TOH_TimeOffValues')
	CREATE TABLE [dbo].[GO_TOH_TimeOffValues] (EmployeeID varchar(15) NOT NULL, TimeOffCode varchar(15) NOT NULL, HoursAvailable numeric(19,5) NULL, CompanyID varchar(150) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TimeOffSettings')
	CREATE TABLE [dbo].[GO_TimeOffSettings] ([Name] varchar(100) NOT NULL, [Value] varchar(1000) NULL)
GO
