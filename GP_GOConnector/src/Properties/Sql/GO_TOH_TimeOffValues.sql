IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TOH_TimeOffValues')
	CREATE TABLE [dbo].[GO_TOH_TimeOffValues] (EmployeeID varchar(15) NOT NULL, TimeOffCode varchar(15) NOT NULL, HoursAvailable numeric(19,5) NULL, CompanyID varchar(150) NULL)
GO
