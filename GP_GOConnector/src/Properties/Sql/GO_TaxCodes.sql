IF OBJECT_ID('dbo.GO_LocalTaxCodes') IS NOT NULL DROP VIEW dbo.GO_LocalTaxCodes
GO
CREATE VIEW dbo.GO_LocalTaxCodes AS
	SELECT RTRIM(l.LOCALTAX) AS Code, RTRIM(l.DSCRIPTN) AS [Description], RTRIM(l.STATECD) AS State, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR41400 l (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_LocalTaxCodeBrackets') IS NOT NULL DROP VIEW dbo.GO_LocalTaxCodeBrackets
GO
CREATE VIEW dbo.GO_LocalTaxCodeBrackets AS
	SELECT b.*, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR41401 b (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_EmployeeLocalTaxCodes') IS NOT NULL DROP VIEW dbo.GO_EmployeeLocalTaxCodes
GO
CREATE VIEW dbo.GO_EmployeeLocalTaxCodes AS
	SELECT l.DEX_ROW_ID, RTRIM(l.EMPLOYID) AS EmployeeID, RTRIM(l.LOCALTAX) AS LocalTax, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR00800 l (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = l.EMPLOYID
GO
