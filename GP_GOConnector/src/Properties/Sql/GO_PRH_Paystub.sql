IF OBJECT_ID('dbo.GO_EmployeeDirectDepositHistory') IS NOT NULL DROP VIEW dbo.GO_EmployeeDirectDepositHistory
GO
CREATE VIEW dbo.GO_EmployeeDirectDepositHistory AS
	SELECT d.*, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.DD10500 d (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_PayCodes') IS NOT NULL DROP VIEW dbo.GO_PayCodes
GO
CREATE VIEW dbo.GO_PayCodes AS
	SELECT RTRIM(p.PAYRCORD) AS PayCodeID, RTRIM(p.DSCRIPTN) AS [Description], p.PAYTYPE AS PayType, p.INACTIVE AS Inactive, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40600 p (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_Deductions') IS NOT NULL DROP VIEW dbo.GO_Deductions
GO
CREATE VIEW dbo.GO_Deductions AS
	SELECT RTRIM(d.DEDUCTON) AS DeductionCodeID, RTRIM(d.DSCRIPTN) AS [Description], d.INACTIVE AS Inactive, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40900 d (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_Benefits') IS NOT NULL DROP VIEW dbo.GO_Benefits
GO
CREATE VIEW dbo.GO_Benefits AS
	SELECT RTRIM(b.BENEFIT) AS BenefitCodeID, RTRIM(b.DSCRIPTN) AS [Description], b.INACTIVE AS Inactive, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40800 b (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_Departments') IS NOT NULL DROP VIEW dbo.GO_Departments
GO
CREATE VIEW dbo.GO_Departments AS
	SELECT RTRIM(d.DEPRTMNT) AS DepartmentID, RTRIM(d.DSCRIPTN) AS [Description], dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40300 d (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_Positions') IS NOT NULL DROP VIEW dbo.GO_Positions
GO
CREATE VIEW dbo.GO_Positions AS
	SELECT RTRIM(p.JOBTITLE) AS Position, RTRIM(p.DSCRIPTN) AS [Description], dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40301 p (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_EmployeeDepartments') IS NOT NULL DROP VIEW dbo.GO_EmployeeDepartments
GO
CREATE VIEW dbo.GO_EmployeeDepartments AS
	SELECT e.EmployeeID, e.Department AS DepartmentID, e.CompanyID
	FROM dbo.GO_EmployeesToSync e
GO
IF OBJECT_ID('dbo.GO_EmployeeAddresses') IS NOT NULL DROP VIEW dbo.GO_EmployeeAddresses
GO
CREATE VIEW dbo.GO_EmployeeAddresses AS
	SELECT RTRIM(a.EMPLOYID) AS EmployeeID, RTRIM(a.ADRSCODE) AS EmployeeAddressID, CAST(CASE WHEN a.ADRSCODE = m.ADRSCODE THEN 1 ELSE 0 END AS bit) AS IsPrimary,
		RTRIM(a.ADDRESS1) AS Address1, RTRIM(a.ADDRESS2) AS Address2, RTRIM(a.ADDRESS3) AS Address3, RTRIM(a.CITY) AS City, RTRIM(a.STATE) AS State,
		RTRIM(a.ZIPCODE) AS Zip, RTRIM(a.COUNTY) AS County, RTRIM(a.COUNTRY) AS Country, RTRIM(a.PHONE1) AS Phone1, RTRIM(a.PHONE2) AS Phone2, RTRIM(a.PHONE3) AS Phone3,
		dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR00102 a (NOLOCK)
	INNER JOIN dbo.UPR00100 m (NOLOCK) ON m.EMPLOYID = a.EMPLOYID
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = a.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_EmployeeInternetInfo') IS NOT NULL DROP VIEW dbo.GO_EmployeeInternetInfo
GO
CREATE VIEW dbo.GO_EmployeeInternetInfo AS
	SELECT i.DEX_ROW_ID, RTRIM(i.Master_ID) AS EmployeeID, RTRIM(i.ADRSCODE) AS AddressCode, RTRIM(i.INET1) AS Email, RTRIM(i.INET2) AS HomePage, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.SY01200 i (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = i.Master_ID
	WHERE i.Master_Type = 'EMP'
GO
IF OBJECT_ID('dbo.GO_StateExemptions') IS NOT NULL DROP VIEW dbo.GO_StateExemptions
GO
CREATE VIEW dbo.GO_StateExemptions AS
	SELECT RTRIM(s.EMPLOYID) AS EmployeeID, RTRIM(s.STATECD) AS State, s.FLGSTATS AS FilingStatus, s.PRSNEXPT AS PersonalExemptions,
		s.DPNDNTXT AS DependentExemptions, s.ADDEXPTN AS AdditionalExemptions, s.ADSTWHDG AS AdditionalWithholding, s.ESTSTWHD AS EstimatedWithholding, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR00700 s (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = s.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_FederalExemptions') IS NOT NULL DROP VIEW dbo.GO_FederalExemptions
GO
CREATE VIEW dbo.GO_FederalExemptions AS
	SELECT RTRIM(t.EMPLOYID) AS EmployeeID, t.FDFLGSTS AS FilingStatus, t.FEDEXMPT AS Exemptions, t.ADFDWHDG AS AdditionalWithholding,
		t.ESTFEDWH AS EstimatedWithholding, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR00300 t (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
GO
IF OBJECT_ID('dbo.GO_CompanyLocations') IS NOT NULL DROP VIEW dbo.GO_CompanyLocations
GO
CREATE VIEW dbo.GO_CompanyLocations AS
	SELECT RTRIM(cl.LOCATNID) AS LocationID, RTRIM(cl.LOCATNNM) AS LocationName, RTRIM(cl.ADRSCODE) AS AddressCode, RTRIM(cl.ADRCNTCT) AS LocationContact,
		RTRIM(cl.ADDRESS1) AS AddressOne, RTRIM(cl.ADDRESS2) AS AddressTwo, RTRIM(cl.ADDRESS3) AS AddressThree, RTRIM(cl.CITY) AS City, RTRIM(cl.COUNTY) AS County,
		RTRIM(cl.STATE) AS State, RTRIM(cl.ZIPCODE) AS ZipCode, RTRIM(cl.COUNTRY) AS Country, RTRIM(cl.PHONE1) AS Phone1, RTRIM(cl.PHONE2) AS Phone2,
		RTRIM(cl.PHONE3) AS Phone3, RTRIM(cl.FAXNUMBR) AS FaxNumber, dbo.GO_CompanyID() AS CompanyID, cl.DEX_ROW_ID
	FROM dbo.SY00600 cl (NOLOCK)
GO
