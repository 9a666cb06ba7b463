IF OBJECT_ID('dbo.GO_EmployeeI9') IS NOT NULL DROP VIEW dbo.GO_EmployeeI9
GO
CREATE VIEW dbo.GO_EmployeeI9 AS
	SELECT e.EmployeeID, e.FirstName, e.MiddleName, e.LastName, e.BirthDate, e.SocialSecurityNumber, e.HireDate,
		RTRIM(a.ADDRESS1) AS Address1, RTRIM(a.CITY) AS City, RTRIM(a.STATE) AS State, RTRIM(a.ZIPCODE) AS Zip, e.CompanyID
	FROM dbo.GO_EmployeesToSync e
	LEFT JOIN dbo.UPR00102 a (NOLOCK) ON a.EMPLOYID = e.EmployeeID AND a.ADRSCODE = e.PrimaryAddressCode
GO
