IF OBJECT_ID('dbo.GO_CompanySutaInfos') IS NOT NULL DROP VIEW dbo.GO_CompanySutaInfos
GO
CREATE VIEW dbo.GO_CompanySutaInfos AS
	SELECT RTRIM(s.FUTASUTA) AS [State], RTRIM(s.ESTIDNBR) AS StateSutaID, CONVERT(DECIMAL, s.FUSUTXRT) / 10000000 AS SutaTaxRate, s.FUSUWLMT AS SutaWageBase,
		0.0 AS EmploymentTrainingRate, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40100 s (NOLOCK)
	WHERE s.FUTASUTA <> 'FED'
GO
IF OBJECT_ID('dbo.GO_CompanyFutaInfos') IS NOT NULL DROP VIEW dbo.GO_CompanyFutaInfos
GO
CREATE VIEW dbo.GO_CompanyFutaInfos AS
	SELECT YEAR(GETDATE()) AS [Year], CONVERT(DECIMAL, s.FUSUTXRT) / 10000000 AS FutaTaxRate, s.FUSUWLMT AS FutaWageBase, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR40100 s (NOLOCK)
	WHERE s.FUTASUTA = 'FED'
GO
IF OBJECT_ID('dbo.GO_EmployeeSutaInfos') IS NOT NULL DROP VIEW dbo.GO_EmployeeSutaInfos
GO
CREATE VIEW dbo.GO_EmployeeSutaInfos AS
	SELECT RTRIM(s.EMPID) AS EmployeeID, RTRIM(s.SUTASTATE) AS [State], ROUND(s.MONTHWAGES, 2) AS QuarterlySutaWages, ROUND(s.MONTHTAXABLE, 2) AS QuarterlyTaxableWages,
		ROUND(s.MONTHWAGES - s.MONTHTAXABLE, 2) AS QuarterlySutaExcessWages, ROUND(s.MONTHSUTA, 2) AS SutaTax, ROUND(s.YEARWAGES, 2) AS AnnualSutaWages,
		ROUND(s.YEARTAXABLE, 2) AS AnnualTaxableWages, ROUND(s.YEARWAGES - s.YEARTAXABLE, 2) AS AnnualSutaExcessWages, s.WEEKSWORKED / 100 AS WeeksWorked,
		s.HOURSWORKED / 100 AS HoursWorked, s.WAGELIMIT AS SutaWageBase, s.SUTARATE AS SutaTaxRate, s.ENDDATE AS ReportingDate, s.STARTDATE AS ReportingPeriodBeginDate, e.CompanyID
	FROM dbo.GSSUTACAPTURE s (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = s.EMPID
	WHERE YEAR(s.ENDDATE) >= dbo.GO_W2Year() AND s.MONTHWAGES <> 0
GO
IF OBJECT_ID('dbo.GO_Liabilities') IS NOT NULL DROP VIEW dbo.GO_Liabilities
GO
CREATE VIEW dbo.GO_Liabilities AS
	SELECT t.CheckDate AS [Date], CASE WHEN t.JurisdictionType = 'State' THEN 'US-' + t.Jurisdiction ELSE t.Jurisdiction END AS Jurisdiction, t.TaxType AS [Type],
		SUM(t.TaxAmount) AS LiabilityAmount, t.CompanyID
	FROM dbo.GO_TaxDetail t
	WHERE t.JurisdictionType IN ('State', 'Federal')
	GROUP BY t.CheckDate, t.JurisdictionType, t.Jurisdiction, t.TaxType, t.CompanyID
	UNION
	SELECT s.ReportingDate, 'US-' + s.[State], 'Unemployment', ROUND(SUM(s.SutaTax), 2), s.CompanyID
	FROM dbo.GO_EmployeeSutaInfos s
	GROUP BY s.ReportingDate, s.[State], s.CompanyID
GO
IF OBJECT_ID('dbo.GO_Company940') IS NOT NULL DROP VIEW dbo.GO_Company940
GO
CREATE VIEW dbo.GO_Company940 AS
	SELECT y.RPTNGYR AS ReportingYear, COUNT(*) AS EmployeeCount, SUM(y.WGTPCOMP) AS TotalWages, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.UPR10101 y (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = y.EMPLOYID
	WHERE y.RPTNGYR >= dbo.GO_W2Year()
	GROUP BY y.RPTNGYR
GO
IF OBJECT_ID('dbo.GO_Company941') IS NOT NULL DROP VIEW dbo.GO_Company941
GO
CREATE VIEW dbo.GO_Company941 AS
	SELECT c.QUARTEREND AS QuarterEnd, c.EMPCOUNT AS EmployeeCount, c.WAGESTIPSOTHER AS WagesTipsOther, c.FEDTAXWH AS FederalTaxWithheld, c.FEDTAXADJ AS FederalTaxAdjustment,
		c.SSWAGES AS SocialSecurityWages, CAST(c.FICASSTAXRATE AS decimal(18,5)) / 1000000.0 AS FicaSocialSecurityTaxRate, c.SSTAX AS SocialSecurityTax, c.TAXABLETIPS AS TaxableTips,
		c.MEDICAREWAGESANDTIPS AS MedicareWagesAndTips, CAST(c.FICAMEDICARETAXRATE AS decimal(18,5)) / 1000000.0 AS FicaMedicareTaxRate, c.MEDICARETAX AS MedicareTax,
		c.TAXTOTALS AS TaxTotals, c.TAXNETQTD AS TaxNetQTD, c.TAXLIABILITYMONTH1 AS TaxLiabilityMonth1, c.TAXLIABILITYMONTH2 AS TaxLiabilityMonth2,
		c.TAXLIABILITYMONTH3 AS TaxLiabilityMonth3, c.TAXLIABILITYTOTAL AS TaxLiabilityTotal, c.FILINGSCHEDULEB AS FilingScheduleB, c.COMPANYNAME AS CompanyName,
		c.EINYEAREND AS EINYearEnd, c.RANDATE AS ReportRanDate, dbo.GO_CompanyID() AS CompanyID
	FROM dbo.GS941CAPTURE c (NOLOCK)
GO
IF OBJECT_ID('dbo.GO_EmployeBenefitAdvisedStatus') IS NOT NULL DROP VIEW dbo.GO_EmployeBenefitAdvisedStatus
GO
CREATE VIEW dbo.GO_EmployeBenefitAdvisedStatus AS
	SELECT e.EmployeeID, CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.UPR00600 b (NOLOCK) WHERE b.EMPLOYID = e.EmployeeID AND b.INACTIVE = 0) THEN 1 ELSE 0 END AS bit) AS Advised, e.CompanyID
	FROM dbo.GO_EmployeesToSync e
GO
