IF OBJECT_ID('dbo.GO_PAM_CostCategories') IS NOT NULL DROP VIEW dbo.GO_PAM_CostCategories
GO
CREATE VIEW dbo.GO_PAM_CostCategories AS
	SELECT RTRIM(c.PACOSTCATID) AS CostCategoryID, RTRIM(c.PACOSTCATNME) AS [Name], dbo.GO_CompanyID() AS CompanyID FROM dbo.PA01001 c (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_PAM_Customers') IS NOT NULL DROP VIEW dbo.GO_PAM_Customers
GO
CREATE VIEW dbo.GO_PAM_Customers AS
	SELECT RTRIM(c.CUSTNMBR) AS CustomerID, RTRIM(c.CUSTNAME) AS [Name], dbo.GO_CompanyID() AS CompanyID FROM dbo.RM00101 c (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_PAM_Projects') IS NOT NULL DROP VIEW dbo.GO_PAM_Projects
GO
CREATE VIEW dbo.GO_PAM_Projects AS
	SELECT RTRIM(p.PAPROJNUMBER) AS ProjectID, RTRIM(p.PAprojname) AS [Name], RTRIM(p.CUSTNMBR) AS CustomerID, dbo.GO_CompanyID() AS CompanyID FROM dbo.PA01201 p (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_PAM_ProjectCostCategories') IS NOT NULL DROP VIEW dbo.GO_PAM_ProjectCostCategories
GO
CREATE VIEW dbo.GO_PAM_ProjectCostCategories AS
	SELECT RTRIM(b.PAPROJNUMBER) AS ProjectID, RTRIM(b.PACOSTCATID) AS CostCategoryID, b.PATU AS TransactionUsage, dbo.GO_CompanyID() AS CompanyID FROM dbo.PA01301 b (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_PAM_ProjectEmployees') IS NOT NULL DROP VIEW dbo.GO_PAM_ProjectEmployees
GO
CREATE VIEW dbo.GO_PAM_ProjectEmployees AS
	SELECT RTRIM(a.PAPROJNUMBER) AS ProjectID, RTRIM(a.EMPLOYID) AS EmployeeID, dbo.GO_CompanyID() AS CompanyID FROM dbo.PA01408 a (NOLOCK) WHERE a.PAPROJNUMBER <> ''
GO
