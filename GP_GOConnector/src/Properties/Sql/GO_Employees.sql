IF OBJECT_ID('dbo.GO_EmployeesFull') IS NOT NULL DROP VIEW dbo.GO_EmployeesFull
GO
CREATE VIEW dbo.GO_EmployeesFull AS
	SELECT RTRIM(e.EMPLOYID) AS EmployeeID, '' AS EmployeePartition, RTRIM(e.EMPLCLAS) AS Class, CAST(CASE WHEN e.INACTIVE = 0 THEN 1 ELSE 0 END AS bit) AS Active,
		RTRIM(e.LASTNAME) AS LastName, RTRIM(e.FRSTNAME) AS FirstName, RTRIM(e.MIDLNAME) AS MiddleName, RTRIM(e.ADRSCODE) AS PrimaryAddressCode,
		RTRIM(e.SOCSCNUM) AS SocialSecurityNumber, e.BRTHDATE AS BirthDate, e.GENDER AS Gender, e.ETHNORGN AS EthnicOrigin, RTRIM(e.DIVISIONCODE_I) AS Division,
		RTRIM(e.DEPRTMNT) AS Department, RTRIM(e.SUPERVISORCODE_I) AS NativeSupervisorID, RTRIM(e.LOCATNID) AS Location, RTRIM(e.JOBTITLE) AS Position,
		e.STRTDATE AS HireDate, e.DEMPINAC AS DateInactivated, RTRIM(e.RSNEMPIN) AS ReasonEmployeeInactive, e.VACAVLBL AS VacationTimeAvailable,
		e.SIKTIMAV AS SickTimeAvailable, RTRIM(e.USERDEF1) AS UserDefinedOne, RTRIM(e.USERDEF2) AS UserDefinedTwo, CASE e.EMPLOYMENTTYPE WHEN 1 THEN 'Full Time Regular' WHEN 2 THEN 'Full Time Temp'
		WHEN 3 THEN 'Part Time Regular' WHEN 4 THEN 'Part Time Temp' WHEN 5 THEN 'Intern' WHEN 6 THEN 'Other' END AS EmploymentType,
		e.MARITALSTATUS AS MaritalStatus, e.BENADJDATE AS BenefitAdjustedDate, e.LASTDAYWORKED_I AS LastDateWorked, RTRIM(e.SPOUSE) AS SpouseName,
		RTRIM(e.SPOUSESSN) AS SpouseSSN, e.HRSTATUS AS HRStatus, e.BENEFITEXPIRE_I AS BenefitExpireDate, e.UNIONEMPLOYEE AS UnionEmployee,
		RTRIM(e.LASTUSER) AS LastChangedBy, e.LSTDTEDT AS LastChangeDate, RTRIM(e.UNIONCD) AS UnionCode,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.GO_DD00200 d WHERE d.EMPLOYID = e.EMPLOYID AND d.INACTIVE = 0) THEN 1 ELSE 0 END AS bit) AS ActiveEmployeeDirectDeposit,
		e.WKHRPRYR AS WorkHoursPerYear, dbo.GO_CompanyID() AS CompanyID, e.DEX_ROW_ID
	FROM dbo.UPR00100 e (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_EmployeesToSync') IS NULL EXEC('CREATE VIEW dbo.GO_EmployeesToSync AS SELECT * FROM dbo.GO_EmployeesFull')
GO
IF OBJECT_ID('dbo.GO_Employees') IS NOT NULL DROP VIEW dbo.GO_Employees
GO
CREATE VIEW dbo.GO_Employees AS
	SELECT * FROM dbo.GO_EmployeesFull
GO
IF OBJECT_ID('dbo.GO_EmployeeCustomFields') IS NOT NULL DROP VIEW dbo.GO_EmployeeCustomFields
GO
CREATE VIEW dbo.GO_EmployeeCustomFields AS
	SELECT e.EmployeeID, '[dbo].[UPR00100].[USERDEF1]' AS DatabaseKey, e.UserDefinedOne AS [Value], e.CompanyID FROM dbo.GO_EmployeesToSync e
	UNION ALL
	SELECT e.EmployeeID, '[dbo].[UPR00100].[USERDEF2]', e.UserDefinedTwo, e.CompanyID FROM dbo.GO_EmployeesToSync e
GO
IF OBJECT_ID('dbo.GO_UserDefinedDefinition') IS NOT NULL DROP VIEW dbo.GO_UserDefinedDefinition
GO
CREATE VIEW dbo.GO_UserDefinedDefinition AS
	-- the employee card's user-defined fields, keyed as GO_EmployeeCustomFields sends them
	SELECT '[dbo].[UPR00100].[USERDEF1]' AS LocalColumn, 'User Defined 1' AS Name
	UNION ALL
	SELECT '[dbo].[UPR00100].[USERDEF2]', 'User Defined 2'
GO
IF OBJECT_ID('dbo.GO_EmployeePrimaryPayCodeInfo') IS NOT NULL DROP VIEW dbo.GO_EmployeePrimaryPayCodeInfo
GO
CREATE VIEW dbo.GO_EmployeePrimaryPayCodeInfo AS
	SELECT e.EmployeeID, e.CompanyID, RTRIM(p.PAYRCORD) AS PayCodeID, p.PAYTYPE AS PayType, p.PAYRTAMT AS PayRate, p.PAYUNPER AS PayUnitPeriod, p.PAYPEROD AS PayPeriod
	FROM dbo.GO_EmployeesToSync e
	INNER JOIN dbo.UPR00100 m (NOLOCK) ON m.EMPLOYID = e.EmployeeID
	INNER JOIN dbo.UPR00400 p (NOLOCK) ON p.EMPLOYID = m.EMPLOYID AND p.PAYRCORD = m.Primary_Pay_Record
GO
IF OBJECT_ID('dbo.GO_EmployeeDeductions') IS NOT NULL DROP VIEW dbo.GO_EmployeeDeductions
GO
CREATE VIEW dbo.GO_EmployeeDeductions AS
	SELECT RTRIM(d.EMPLOYID) AS EmployeeID, RTRIM(d.DEDUCTON) AS DeductionCode, d.INACTIVE AS Inactive, d.DEDNMTHD AS Method, d.DEDCAMNT_1 AS Amount, d.DEDNPRCT_1 AS [Percent], dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR00500 d (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_EmployeePayCodes') IS NOT NULL DROP VIEW dbo.GO_EmployeePayCodes
GO
CREATE VIEW dbo.GO_EmployeePayCodes AS
	SELECT RTRIM(p.EMPLOYID) AS EmployeeID, RTRIM(p.PAYRCORD) AS PaycodeID, p.PAYTYPE AS PayType, p.PAYRTAMT AS PayRate, p.INACTIVE AS Inactive, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR00400 p (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = p.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_Classes') IS NOT NULL DROP VIEW dbo.GO_Classes
GO
CREATE VIEW dbo.GO_Classes AS
	SELECT RTRIM(c.EMPLCLAS) AS ClassID, RTRIM(c.DSCRIPTN) AS [Description], dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR41200 c (NOLOCK)
GO
