IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadElectionPaycodeChanges')
	CREATE TABLE [dbo].[GO_DownloadElectionPaycodeChanges] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, PayCode varchar(7) NOT NULL, BenType varchar(20) NOT NULL, Amount numeric(19,5) NULL, [Percent] numeric(19,5) NULL, Inactive bit NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeBenefitCoverages')
	CREATE TABLE [dbo].[GO_DownloadEmployeeBenefitCoverages] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, CoverageID varchar(7) NOT NULL, BenType varchar(20) NOT NULL, StartDate datetime NULL, EndDate datetime NULL, Inactive bit NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadBenefitCoverages')
	CREATE TABLE [dbo].[GO_DownloadBenefitCoverages] (SyncID int NOT NULL, OptionID varchar(7) NOT NULL, [Name] varchar(31) NULL, BenType varchar(20) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadBenefitDependents')
	CREATE TABLE [dbo].[GO_DownloadBenefitDependents] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, CoverageID varchar(7) NULL, FirstName varchar(15) NULL, LastName varchar(21) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeRetirementElectionTiers')
	CREATE TABLE [dbo].[GO_DownloadEmployeeRetirementElectionTiers] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, HrPrCode varchar(7) NOT NULL, TierLevel int NOT NULL, ContributionType varchar(20) NULL,
		DefaultContributionAmount numeric(19,5) NULL, LowerBounds numeric(19,5) NULL, UpperBounds numeric(19,5) NULL, ContributionAmount numeric(19,5) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadLifeInsuranceAgeTiers')
	CREATE TABLE [dbo].[GO_DownloadLifeInsuranceAgeTiers] (SyncID int NOT NULL, HRCode varchar(7) NOT NULL, MinimumAge int NOT NULL, Amount numeric(19,5) NULL)
GO
