IF OBJECT_ID('dbo.GO_DeductionDetail') IS NOT NULL DROP VIEW dbo.GO_DeductionDetail
GO
CREATE VIEW dbo.GO_DeductionDetail AS
	SELECT t.DEX_ROW_ID, dbo.GO_CompanyID() AS CompanyID, RTRIM(t.EMPLOYID) AS EmployeeID, RTRIM(t.CHEKNMBR) AS CheckNumber, t.CHEKDATE AS CheckDate,
		RTRIM(t.AUCTRLCD) AS BatchCode, RTRIM(t.PAYROLCD) AS Code, t.UPRTRXAM AS DeductionAmount,
		t.TRXBEGDT AS StartDate, t.TRXENDDT AS EndDate, RTRIM(t.DEPRTMNT) AS Department, RTRIM(t.JOBTITLE) AS Position
	FROM dbo.UPR30300 t (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
	WHERE t.PYRLRTYP = 2 AND {0}
GO
