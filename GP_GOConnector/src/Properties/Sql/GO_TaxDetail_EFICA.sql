IF OBJECT_ID('dbo.GO_TaxDetail') IS NOT NULL DROP VIEW dbo.GO_TaxDetail
GO
CREATE VIEW dbo.GO_TaxDetail AS
	SELECT t.DEX_ROW_ID, RTRIM(t.PAYROLCD) AS Code, CASE t.PYRLRTYP WHEN 4 THEN 'SIT' ELSE 'LIT' END AS SubType, dbo.GO_CompanyID() AS CompanyID,
		RTRIM(t.EMPLOYID) AS EmployeeID, RTRIM(t.CHEKNMBR) AS CheckNumber, t.CHEKDATE AS CheckDate, RTRIM(t.AUCTRLCD) AS BatchCode,
		CASE t.PYRLRTYP WHEN 4 THEN 'State' ELSE 'Local' END AS JurisdictionType, RTRIM(t.PAYROLCD) AS Jurisdiction, 'Withholding' AS TaxType, t.UPRTRXAM AS TaxAmount
	FROM dbo.UPR30300 t (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
	WHERE t.PYRLRTYP IN (4, 5) AND YEAR(t.CHEKDATE) >= dbo.GO_W2Year()
	UNION ALL
	SELECT h.DEX_ROW_ID, 'FED', 'FIT', dbo.GO_CompanyID(), RTRIM(h.EMPLOYID), RTRIM(h.CHEKNMBR), h.CHEKDATE, RTRIM(h.AUCTRLCD), 'Federal', 'US', 'Withholding', h.FDWDGPRN
	FROM dbo.UPR30100 h (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = h.EMPLOYID
	WHERE h.VOIDED = 0 AND YEAR(h.CHEKDATE) >= dbo.GO_W2Year()
	UNION ALL
	SELECT h.DEX_ROW_ID, 'FED', 'SS', dbo.GO_CompanyID(), RTRIM(h.EMPLOYID), RTRIM(h.CHEKNMBR), h.CHEKDATE, RTRIM(h.AUCTRLCD), 'Federal', 'US', 'Social Security', h.FCASWPR
	FROM dbo.UPR30100 h (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = h.EMPLOYID
	WHERE h.VOIDED = 0 AND YEAR(h.CHEKDATE) >= dbo.GO_W2Year()
	UNION ALL
	SELECT h.DEX_ROW_ID, 'FED', 'MED', dbo.GO_CompanyID(), RTRIM(h.EMPLOYID), RTRIM(h.CHEKNMBR), h.CHEKDATE, RTRIM(h.AUCTRLCD), 'Federal', 'US', 'Medicare', h.FICAMWPR
	FROM dbo.UPR30100 h (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = h.EMPLOYID
	WHERE h.VOIDED = 0 AND YEAR(h.CHEKDATE) >= dbo.GO_W2Year()
	UNION ALL
	SELECT h.DEX_ROW_ID, 'FED', 'ERMED', dbo.GO_CompanyID(), RTRIM(h.EMPLOYID), RTRIM(h.CHEKNMBR), h.CHEKDATE, RTRIM(h.AUCTRLCD), 'Federal', 'US', 'Employer Medicare', h.EFICAMWPR
	FROM dbo.UPR30100 h (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = h.EMPLOYID
	WHERE h.VOIDED = 0 AND YEAR(h.CHEKDATE) >= dbo.GO_W2Year()
GO
