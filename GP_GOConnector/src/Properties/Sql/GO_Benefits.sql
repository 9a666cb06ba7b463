IF OBJECT_ID('dbo.GO_BFT_Benefits') IS NOT NULL DROP VIEW dbo.GO_BFT_Benefits
GO
CREATE VIEW dbo.GO_BFT_Benefits AS
	SELECT RTRIM(b.BENEFIT) AS NativeName, RTRIM(b.DSCRIPTN) AS [Description], 'Benefit' AS BenType, dbo.GO_CompanyID() AS CompanyID FROM dbo.UPR40800 b (NOLOCK)
	UNION ALL
	SELECT RTRIM(d.DEDUCTON), RTRIM(d.DSCRIPTN), 'Deduction', dbo.GO_CompanyID() FROM dbo.UPR40900 d (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_BenefitOptions') IS NOT NULL DROP VIEW dbo.GO_BenefitOptions
GO
CREATE VIEW dbo.GO_BenefitOptions AS
	SELECT b.BenType AS BenefitType, b.NativeName AS NativeOptionName, b.[Description], b.CompanyID FROM dbo.GO_BFT_Benefits b
GO
IF OBJECT_ID('dbo.GO_BenefitOptionCoverages') IS NOT NULL DROP VIEW dbo.GO_BenefitOptionCoverages
GO
CREATE VIEW dbo.GO_BenefitOptionCoverages AS
	SELECT b.NativeName AS OptionID, b.NativeName AS Name, b.[Description], b.CompanyID FROM dbo.GO_BFT_Benefits b
GO
IF OBJECT_ID('dbo.GO_BenefitEmployeeElections') IS NOT NULL DROP VIEW dbo.GO_BenefitEmployeeElections
GO
CREATE VIEW dbo.GO_BenefitEmployeeElections AS
	SELECT RTRIM(b.EMPLOYID) AS EmployeeID, RTRIM(b.BENEFIT) AS CoverageID, 'Benefit' AS BenType, b.INACTIVE AS Inactive, b.BNFBEGDT AS StartDate, b.BNFENDDT AS EndDate, e.CompanyID
	FROM dbo.UPR00600 b (NOLOCK) INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = b.EMPLOYID
	UNION ALL
	SELECT RTRIM(d.EMPLOYID), RTRIM(d.DEDUCTON), 'Deduction', d.INACTIVE, d.DEDBEGDT, d.DEDENDDT, e.CompanyID
	FROM dbo.UPR00500 d (NOLOCK) INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_EmployeeHRData') IS NOT NULL DROP VIEW dbo.GO_EmployeeHRData
GO
CREATE VIEW dbo.GO_EmployeeHRData AS
	SELECT e.EmployeeID, e.BirthDate, e.Gender, e.MaritalStatus, e.HireDate, e.BenefitAdjustedDate, e.BenefitExpireDate, e.HRStatus, e.CompanyID
	FROM dbo.GO_EmployeesToSync e
GO
IF OBJECT_ID('dbo.GO_BenefitDependents') IS NOT NULL DROP VIEW dbo.GO_BenefitDependents
GO
CREATE VIEW dbo.GO_BenefitDependents AS
	SELECT d.*, e.CompanyID
	FROM dbo.UPR00111 d (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_EmployeeRetirementElectionTiers') IS NOT NULL DROP VIEW dbo.GO_EmployeeRetirementElectionTiers
GO
CREATE VIEW dbo.GO_EmployeeRetirementElectionTiers AS
	-- The employee deduction tiers (UPR00500) that GO_UpdateGPEmployeeRetirementTierInfo writes back.
	SELECT RTRIM(d.EMPLOYID) AS EmployeeID, RTRIM(d.DEDUCTON) AS Benefit,
		d.DEDNPRCT_1 AS Tier1Percent, d.DEDNPRCT_2 AS Tier2Percent, d.DEDNPRCT_3 AS Tier3Percent, d.DEDNPRCT_4 AS Tier4Percent, d.DEDNPRCT_5 AS Tier5Percent,
		d.DEDCAMNT_1 AS Tier1Amount, d.DEDCAMNT_2 AS Tier2Amount, d.DEDCAMNT_3 AS Tier3Amount, d.DEDCAMNT_4 AS Tier4Amount, d.DEDCAMNT_5 AS Tier5Amount,
		d.TIERMAX_1 AS Tier1Max, d.TIERMAX_2 AS Tier2Max, d.TIERMAX_3 AS Tier3Max, d.TIERMAX_4 AS Tier4Max, d.TIERMAX_5 AS Tier5Max, e.CompanyID
	FROM dbo.UPR00500 d (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
