IF OBJECT_ID('dbo.GO_SendBenefitEmployeePayCodesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendBenefitEmployeePayCodesToGP
GO
CREATE PROCEDURE dbo.GO_SendBenefitEmployeePayCodesToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE d SET DEDCAMNT_1 = ISNULL(c.Amount, d.DEDCAMNT_1), DEDNPRCT_1 = ISNULL(c.[Percent], d.DEDNPRCT_1), INACTIVE = ISNULL(c.Inactive, d.INACTIVE)
	FROM dbo.UPR00500 d INNER JOIN dbo.GO_DownloadElectionPaycodeChanges c ON c.EmployeeID = d.EMPLOYID AND c.PayCode = d.DEDUCTON AND c.BenType = 'Deduction'
	WHERE c.SyncID = @SyncID
	UPDATE b SET BNFTAMNT_1 = ISNULL(c.Amount, b.BNFTAMNT_1), BNFPRCNT_1 = ISNULL(c.[Percent], b.BNFPRCNT_1), INACTIVE = ISNULL(c.Inactive, b.INACTIVE)
	FROM dbo.UPR00600 b INNER JOIN dbo.GO_DownloadElectionPaycodeChanges c ON c.EmployeeID = b.EMPLOYID AND c.PayCode = b.BENEFIT AND c.BenType = 'Benefit'
	WHERE c.SyncID = @SyncID
END
GO
IF OBJECT_ID('dbo.GO_SendBenefitInfoToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendBenefitInfoToGP
GO
CREATE PROCEDURE dbo.GO_SendBenefitInfoToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE d SET INACTIVE = ISNULL(c.Inactive, d.INACTIVE)
	FROM dbo.UPR00500 d INNER JOIN dbo.GO_DownloadEmployeeBenefitCoverages c ON c.EmployeeID = d.EMPLOYID AND c.CoverageID = d.DEDUCTON AND c.BenType = 'Deduction'
	WHERE c.SyncID = @SyncID
	UPDATE b SET INACTIVE = ISNULL(c.Inactive, b.INACTIVE)
	FROM dbo.UPR00600 b INNER JOIN dbo.GO_DownloadEmployeeBenefitCoverages c ON c.EmployeeID = b.EMPLOYID AND c.CoverageID = b.BENEFIT AND c.BenType = 'Benefit'
	WHERE c.SyncID = @SyncID
END
GO
IF OBJECT_ID('dbo.GO_UpdateBenefitActiveStatuses') IS NOT NULL DROP PROCEDURE dbo.GO_UpdateBenefitActiveStatuses
GO
CREATE PROCEDURE dbo.GO_UpdateBenefitActiveStatuses 
AS
BEGIN
	SET NOCOUNT ON
	UPDATE dbo.UPR00500 SET INACTIVE = 1 WHERE INACTIVE = 0 AND DEDENDDT > '19000101' AND DEDENDDT < CAST(GETDATE() AS date)
	UPDATE dbo.UPR00600 SET INACTIVE = 1 WHERE INACTIVE = 0 AND BNFENDDT > '19000101' AND BNFENDDT < CAST(GETDATE() AS date)
END
GO
IF OBJECT_ID('dbo.GO_UpdateGPEmployeeRetirementTierInfo') IS NOT NULL DROP PROCEDURE dbo.GO_UpdateGPEmployeeRetirementTierInfo
GO
CREATE PROCEDURE dbo.GO_UpdateGPEmployeeRetirementTierInfo @EmployeeID varchar(15), @hrPrCode varchar(7), @hasHr int, @tierType varchar(20),
	@tier1Amount numeric(19,5), @tier2Amount numeric(19,5), @tier3Amount numeric(19,5), @tier4Amount numeric(19,5), @tier5Amount numeric(19,5),
	@tier1Max numeric(19,5), @tier2Max numeric(19,5), @tier3Max numeric(19,5), @tier4Max numeric(19,5), @tier5Max numeric(19,5)
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @pct bit = CASE WHEN @tierType = 'Percent' THEN 1 ELSE 0 END
	UPDATE dbo.UPR00500 SET
		DEDNPRCT_1 = CASE WHEN @pct = 1 THEN @tier1Amount ELSE 0 END, DEDNPRCT_2 = CASE WHEN @pct = 1 THEN @tier2Amount ELSE 0 END, DEDNPRCT_3 = CASE WHEN @pct = 1 THEN @tier3Amount ELSE 0 END,
		DEDNPRCT_4 = CASE WHEN @pct = 1 THEN @tier4Amount ELSE 0 END, DEDNPRCT_5 = CASE WHEN @pct = 1 THEN @tier5Amount ELSE 0 END,
		DEDCAMNT_1 = CASE WHEN @pct = 0 THEN @tier1Amount ELSE 0 END, DEDCAMNT_2 = CASE WHEN @pct = 0 THEN @tier2Amount ELSE 0 END, DEDCAMNT_3 = CASE WHEN @pct = 0 THEN @tier3Amount ELSE 0 END,
		DEDCAMNT_4 = CASE WHEN @pct = 0 THEN @tier4Amount ELSE 0 END, DEDCAMNT_5 = CASE WHEN @pct = 0 THEN @tier5Amount ELSE 0 END,
		TIERMAX_1 = @tier1Max, TIERMAX_2 = @tier2Max, TIERMAX_3 = @tier3Max, TIERMAX_4 = @tier4Max, TIERMAX_5 = @tier5Max
	WHERE EMPLOYID = @EmployeeID AND DEDUCTON = @hrPrCode
END
GO
