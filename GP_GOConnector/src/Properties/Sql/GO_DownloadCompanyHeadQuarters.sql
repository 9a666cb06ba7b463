IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadCompanyHeadQuarters')
	CREATE TABLE [dbo].[GO_DownloadCompanyHeadQuarters] (SyncID int NOT NULL, LocationID varchar(15) NOT NULL, LocationName varchar(31) NULL, Address1 varchar(61) NULL, Address2 varchar(61) NULL, City varchar(35) NULL,
		State varchar(29) NULL, Zip varchar(11) NULL, Phone1 varchar(21) NULL)
GO
IF OBJECT_ID('dbo.GO_SendCompanyHQLocationsToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendCompanyHQLocationsToGP
GO
CREATE PROCEDURE dbo.GO_SendCompanyHQLocationsToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE l SET LOCATNNM = ISNULL(d.LocationName, l.LOCATNNM), ADDRESS1 = ISNULL(d.Address1, l.ADDRESS1), ADDRESS2 = ISNULL(d.Address2, l.ADDRESS2),
		CITY = ISNULL(d.City, l.CITY), STATE = ISNULL(d.State, l.STATE), ZIPCODE = ISNULL(d.Zip, l.ZIPCODE), PHONE1 = ISNULL(d.Phone1, l.PHONE1)
	FROM dbo.SY00600 l INNER JOIN dbo.GO_DownloadCompanyHeadQuarters d ON d.LocationID = l.LOCATNID
	WHERE d.SyncID = @SyncID
END
GO
