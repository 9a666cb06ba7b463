IF OBJECT_ID('dbo.GO_EmployeeDDAInfo') IS NOT NULL DROP VIEW dbo.GO_EmployeeDDAInfo
GO
CREATE VIEW dbo.GO_EmployeeDDAInfo AS
	SELECT d.DEX_ROW_ID, RTRIM(d.EMPLOYID) AS EmployeeID, d.INDEX1 AS LineNumber, CAST(CASE WHEN d.INACTIVE = 0 THEN 1 ELSE 0 END AS bit) AS Active,
		RTRIM(d.DEDUCTON) AS Deduction, CAST(d.DDPRE AS bit) AS IsPreNote, d.DDPCT AS [Percent], d.DDAMTDLR AS Amount,
		RTRIM(d.DDACTNUM) AS AccountNumber, RTRIM(d.DDTRANUM) AS RoutingNumber,
		CASE WHEN RTRIM(d.DDTRANS) IN ('22', '23') THEN 'Checking' WHEN RTRIM(d.DDTRANS) IN ('32', '33') THEN 'Savings' ELSE RTRIM(d.DDTRANS) END AS AccountType,
		dbo.GO_CompanyID() AS CompanyID
	FROM dbo.GO_DD00200 d (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = d.EMPLOYID
GO
