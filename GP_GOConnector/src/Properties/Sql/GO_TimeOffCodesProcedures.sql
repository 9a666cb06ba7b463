IF OBJECT_ID('dbo.GO_CreateTimeOffCodes') IS NOT NULL DROP PROCEDURE dbo.GO_CreateTimeOffCodes
GO
CREATE PROCEDURE dbo.GO_CreateTimeOffCodes @CompanyID varchar(150)
AS
BEGIN
	DELETE FROM dbo.GO_TimeOffCodes
	INSERT INTO dbo.GO_TimeOffCodes (TimeOffCode, [Description], CompanyID) VALUES ('VAC', 'Vacation', @CompanyID), ('SICK', 'Sick', @CompanyID)
END
GO
