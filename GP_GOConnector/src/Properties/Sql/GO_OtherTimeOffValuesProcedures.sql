IF OBJECT_ID('dbo.GO_CreateOtherTimeOffValues') IS NOT NULL DROP PROCEDURE dbo.GO_CreateOtherTimeOffValues
GO
CREATE PROCEDURE dbo.GO_CreateOtherTimeOffValues
AS
BEGIN
	DELETE FROM dbo.GO_TimeOffValues WHERE TimeOffCode = 'SICK'
	INSERT INTO dbo.GO_TimeOffValues (EmployeeID, TimeOffCode, DateObservedUTC, CheckNumber, HoursAvailable, HoursAccrued, HoursUsed, CompanyID)
	SELECT e.EmployeeID, 'SICK', CAST(GETUTCDATE() AS date), '', e.SickTimeAvailable / 100.0, NULL, NULL, e.CompanyID
	FROM dbo.GO_EmployeesToSync e
	UNION ALL
	SELECT RTRIM(t.EMPLOYID), 'SICK', t.CHEKDATE, RTRIM(t.CHEKNMBR), NULL, NULL, SUM(t.UNTSTOPY), e.CompanyID
	FROM dbo.UPR30300 t (NOLOCK)
	INNER JOIN dbo.UPR40600 p (NOLOCK) ON p.PAYRCORD = t.PAYROLCD AND p.PAYTYPE = 9
	INNER JOIN dbo.GO_EmployeesToSync e ON e.EmployeeID = t.EMPLOYID
	WHERE t.PYRLRTYP = 1 AND YEAR(t.CHEKDATE) >= dbo.GO_W2Year()
	GROUP BY t.EMPLOYID, t.CHEKDATE, t.CHEKNMBR, e.CompanyID
END
GO
IF OBJECT_ID('dbo.GO_TOH_CreateOtherTimeOffValues') IS NOT NULL DROP PROCEDURE dbo.GO_TOH_CreateOtherTimeOffValues
GO
CREATE PROCEDURE dbo.GO_TOH_CreateOtherTimeOffValues
AS
BEGIN
	DELETE FROM dbo.GO_TOH_TimeOffValues WHERE TimeOffCode = 'SICK'
	INSERT INTO dbo.GO_TOH_TimeOffValues (EmployeeID, TimeOffCode, HoursAvailable, CompanyID)
	SELECT e.EmployeeID, 'SICK', e.SickTimeAvailable / 100.0, e.CompanyID FROM dbo.GO_EmployeesToSync e
END
GO
