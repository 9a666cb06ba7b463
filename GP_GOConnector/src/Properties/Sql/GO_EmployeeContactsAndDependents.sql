IF OBJECT_ID('dbo.GO_EmployeeContacts') IS NOT NULL DROP VIEW dbo.GO_EmployeeContacts
GO
CREATE VIEW dbo.GO_EmployeeContacts AS
	SELECT a.DEX_ROW_ID, RTRIM(a.EMPLOYID) AS EmployeeID, RTRIM(a.ADRSCODE) AS ContactCode, RTRIM(a.ADDRESS1) AS Address1, RTRIM(a.ADDRESS2) AS Address2,
		RTRIM(a.CITY) AS City, RTRIM(a.STATE) AS State, RTRIM(a.ZIPCODE) AS Zip, RTRIM(a.PHONE1) AS Phone1, RTRIM(a.PHONE2) AS Phone2, e.CompanyID
	FROM dbo.UPR00102 a (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = a.EMPLOYID
	WHERE a.ADRSCODE <> e.PrimaryAddressCode
GO
IF OBJECT_ID('dbo.GO_EmployeeDependents') IS NOT NULL DROP VIEW dbo.GO_EmployeeDependents
GO
CREATE VIEW dbo.GO_EmployeeDependents AS
	SELECT d.*, e.CompanyID
	FROM dbo.UPR00111 d (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
