IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadDirectDeposit')
	CREATE TABLE [dbo].[GO_DownloadDirectDeposit] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, LineNumber int NULL, Active bit NULL, Deduction varchar(7) NULL, IsPreNote bit NULL, [Percent] int NULL,
		Amount numeric(19,5) NULL, AccountNumber varchar(17) NULL, RoutingNumber varchar(9) NULL, AccountType varchar(20) NULL, IsRemainder bit NULL)
GO
