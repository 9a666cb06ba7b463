IF OBJECT_ID('dbo.GO_BenefitDetail') IS NOT NULL DROP VIEW dbo.GO_BenefitDetail
GO
CREATE VIEW dbo.GO_BenefitDetail AS
	SELECT t.DEX_ROW_ID, dbo.GO_CompanyID() AS CompanyID, RTRIM(t.EMPLOYID) AS EmployeeID, RTRIM(t.CHEKNMBR) AS CheckNumber, t.CHEKDATE AS CheckDate,
		RTRIM(t.AUCTRLCD) AS BatchCode, RTRIM(t.PAYROLCD) AS Code, t.UPRTRXAM AS BenefitAmount,
		t.TRXBEGDT AS StartDate, t.TRXENDDT AS EndDate, RTRIM(t.DEPRTMNT) AS Department, RTRIM(t.JOBTITLE) AS Position
	FROM dbo.UPR30300 t (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
	WHERE t.PYRLRTYP = 3 AND {0}
GO
