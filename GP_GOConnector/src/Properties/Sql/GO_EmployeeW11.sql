IF OBJECT_ID('dbo.GO_EmployeeW11') IS NOT NULL DROP VIEW dbo.GO_EmployeeW11
GO
CREATE VIEW dbo.GO_EmployeeW11 AS
	SELECT e.EmployeeID, e.FirstName, e.LastName, e.SocialSecurityNumber, e.HireDate, e.CompanyID
	FROM dbo.GO_EmployeesToSync e
GO
