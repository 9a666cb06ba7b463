IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeStateTaxes')
	CREATE TABLE [dbo].[GO_DownloadEmployeeStateTaxes] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, State varchar(2) NOT NULL, FilingStatus varchar(6) NULL, PersonalExemptions int NULL, DependentExemptions int NULL,
		AdditionalExemptions int NULL, AdditionalWithholding numeric(19,5) NULL, EstimatedWithholding numeric(19,5) NULL)
GO
IF OBJECT_ID('dbo.GO_SendEmployeeStateTaxesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeeStateTaxesToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeeStateTaxesToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE s SET FLGSTATS = ISNULL(d.FilingStatus, s.FLGSTATS), PRSNEXPT = ISNULL(d.PersonalExemptions, s.PRSNEXPT), DPNDNTXT = ISNULL(d.DependentExemptions, s.DPNDNTXT),
		ADDEXPTN = ISNULL(d.AdditionalExemptions, s.ADDEXPTN), ADSTWHDG = ISNULL(d.AdditionalWithholding, s.ADSTWHDG), ESTSTWHD = ISNULL(d.EstimatedWithholding, s.ESTSTWHD)
	FROM dbo.UPR00700 s INNER JOIN dbo.GO_DownloadEmployeeStateTaxes d ON d.EmployeeID = s.EMPLOYID AND d.State = s.STATECD
	WHERE d.SyncID = @SyncID
END
GO
