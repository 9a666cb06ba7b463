IF OBJECT_ID('dbo.GO_PayRecordsView') IS NOT NULL DROP VIEW dbo.GO_PayRecordsView
GO
CREATE VIEW dbo.GO_PayRecordsView AS
	SELECT h.DEX_ROW_ID, dbo.GO_CompanyID() AS CompanyID, RTRIM(h.EMPLOYID) AS EmployeeID, RTRIM(h.CHEKNMBR) AS CheckNumber, h.CHEKDATE AS CheckDate,
		RTRIM(h.AUCTRLCD) AS BatchCode, {0}
		h.GRWGPRN AS GrossWages, h.NTWPYRN AS NetWages, h.FDWDGPRN AS FederalTax, h.FICASSWP AS SocialSecurityTax, h.FICAMWPR AS MedicareTax, h.VOIDED AS Voided
	FROM dbo.UPR30100 h (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = h.EMPLOYID
	WHERE h.VOIDED = 0 AND {1}
GO
