IF OBJECT_ID('dbo.GO_EarningsDetail') IS NOT NULL DROP VIEW dbo.GO_EarningsDetail
GO
CREATE VIEW dbo.GO_EarningsDetail AS
	SELECT t.DEX_ROW_ID, dbo.GO_CompanyID() AS CompanyID, RTRIM(t.EMPLOYID) AS EmployeeID, RTRIM(t.CHEKNMBR) AS CheckNumber, t.CHEKDATE AS CheckDate,
		RTRIM(t.AUCTRLCD) AS BatchCode, RTRIM(t.PAYROLCD) AS Code, t.UNTSTOPY AS UnitsToPay, t.PAYRATE AS PayRate, t.UPRTRXAM AS EarnedAmount,
		t.TRXBEGDT AS PeriodStartDate, t.TRXENDDT AS PeriodEndDate, RTRIM(t.DEPRTMNT) AS Department, RTRIM(t.JOBTITLE) AS Position
	FROM dbo.UPR30300 t (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
	WHERE t.PYRLRTYP = 1 AND {0}
GO
