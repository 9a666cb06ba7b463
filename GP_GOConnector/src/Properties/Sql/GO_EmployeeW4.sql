IF OBJECT_ID('dbo.GO_EmployeeW4') IS NOT NULL DROP VIEW dbo.GO_EmployeeW4
GO
CREATE VIEW dbo.GO_EmployeeW4 AS
	SELECT RTRIM(t.EMPLOYID) AS EmployeeID, t.FDFLGSTS AS FilingStatus, t.FEDEXMPT AS Exemptions, t.ADFDWHDG AS AdditionalWithholding,
		t.ESTFEDWH AS EstimatedWithholding, e.FirstName, e.LastName, e.SocialSecurityNumber, e.CompanyID
	FROM dbo.UPR00300 t (NOLOCK)
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
GO
