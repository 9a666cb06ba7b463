IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployees')
	CREATE TABLE [dbo].[GO_DownloadEmployees] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, FirstName varchar(15) NULL, MiddleName varchar(15) NULL, LastName varchar(21) NULL, SocialSecurityNumber varchar(15) NULL,
		BirthDate datetime NULL, Gender int NULL, HireDate datetime NULL, Department varchar(7) NULL, Position varchar(7) NULL, Location varchar(15) NULL, Class varchar(15) NULL, Active bit NULL, NewEmployee bit NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeAddresses')
	CREATE TABLE [dbo].[GO_DownloadEmployeeAddresses] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, EmployeeAddressID varchar(15) NOT NULL, Address1 varchar(61) NULL, Address2 varchar(61) NULL, Address3 varchar(61) NULL,
		City varchar(35) NULL, State varchar(29) NULL, Zip varchar(11) NULL, County varchar(61) NULL, Country varchar(61) NULL, Phone1 varchar(21) NULL, Phone2 varchar(21) NULL, Phone3 varchar(21) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeContacts')
	CREATE TABLE [dbo].[GO_DownloadEmployeeContacts] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, ContactCode varchar(15) NOT NULL, Address1 varchar(61) NULL, City varchar(35) NULL, State varchar(29) NULL, Zip varchar(11) NULL, Phone1 varchar(21) NULL, Phone2 varchar(21) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeDependents')
	CREATE TABLE [dbo].[GO_DownloadEmployeeDependents] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, FirstName varchar(15) NULL, LastName varchar(21) NULL, Relationship varchar(30) NULL, BirthDate datetime NULL, SocialSecurityNumber varchar(15) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeCustomFields')
	CREATE TABLE [dbo].[GO_DownloadEmployeeCustomFields] (SyncID int NOT NULL, CompanyID varchar(1000) NULL, EmployeeID varchar(15) NOT NULL, DatabaseKey varchar(200) NOT NULL, [Value] varchar(1000) NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadWorkLocations')
	CREATE TABLE [dbo].[GO_DownloadWorkLocations] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, Location varchar(15) NOT NULL)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadEmployeeImages')
	CREATE TABLE [dbo].[GO_DownloadEmployeeImages] (SyncID int NOT NULL, EmployeeID varchar(15) NOT NULL, [Image] varbinary(max) NULL)
GO
IF OBJECT_ID('dbo.GO_GetNewEmployeeConflicts') IS NOT NULL DROP PROCEDURE dbo.GO_GetNewEmployeeConflicts
GO
CREATE PROCEDURE dbo.GO_GetNewEmployeeConflicts @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.EmployeeID, RTRIM(e.FRSTNAME) AS ExistingEmployeeFirstName, RTRIM(e.LASTNAME) AS ExistingEmployeeLastName,
		RTRIM(e.SOCSCNUM) AS ExisitingEmployeeSSN, e.BRTHDATE AS ExistingEmployeeDateOfBirth
	FROM dbo.GO_DownloadEmployees d
	INNER JOIN dbo.UPR00100 e ON e.EMPLOYID = d.EmployeeID
	WHERE d.SyncID = @SyncID AND d.NewEmployee = 1
END
GO
IF OBJECT_ID('dbo.GO_SendEmployeesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeesToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeesToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE e SET FRSTNAME = ISNULL(d.FirstName, e.FRSTNAME), MIDLNAME = ISNULL(d.MiddleName, e.MIDLNAME), LASTNAME = ISNULL(d.LastName, e.LASTNAME),
		BRTHDATE = ISNULL(d.BirthDate, e.BRTHDATE), DEPRTMNT = ISNULL(d.Department, e.DEPRTMNT), JOBTITLE = ISNULL(d.Position, e.JOBTITLE),
		LOCATNID = ISNULL(d.Location, e.LOCATNID), EMPLCLAS = ISNULL(d.Class, e.EMPLCLAS), LSTDTEDT = CAST(GETDATE() AS date)
	FROM dbo.UPR00100 e INNER JOIN (SELECT d.*, ROW_NUMBER() OVER (PARTITION BY d.EmployeeID ORDER BY (SELECT NULL)) AS rn FROM dbo.GO_DownloadEmployees d WHERE d.SyncID = @SyncID) d ON d.EmployeeID = e.EMPLOYID AND d.rn = 1
	SELECT 0 AS ErrorNumber, 'Employee ' + d.EmployeeID + ' does not exist in Dynamics GP and was not added.' AS FriendlyMessage
	FROM dbo.GO_DownloadEmployees d WHERE d.SyncID = @SyncID AND NOT EXISTS (SELECT 1 FROM dbo.UPR00100 e WHERE e.EMPLOYID = d.EmployeeID)
END
GO
IF OBJECT_ID('dbo.GO_SendEmployeeAddressesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeeAddressesToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeeAddressesToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE a SET ADDRESS1 = ISNULL(d.Address1, a.ADDRESS1), ADDRESS2 = ISNULL(d.Address2, a.ADDRESS2), ADDRESS3 = ISNULL(d.Address3, a.ADDRESS3),
		CITY = ISNULL(d.City, a.CITY), STATE = ISNULL(d.State, a.STATE), ZIPCODE = ISNULL(d.Zip, a.ZIPCODE), COUNTY = ISNULL(d.County, a.COUNTY),
		COUNTRY = ISNULL(d.Country, a.COUNTRY), PHONE1 = ISNULL(d.Phone1, a.PHONE1), PHONE2 = ISNULL(d.Phone2, a.PHONE2), PHONE3 = ISNULL(d.Phone3, a.PHONE3)
	FROM dbo.UPR00102 a INNER JOIN dbo.GO_DownloadEmployeeAddresses d ON d.EmployeeID = a.EMPLOYID AND d.EmployeeAddressID = a.ADRSCODE
	WHERE d.SyncID = @SyncID
END
GO
IF OBJECT_ID('dbo.GO_SendEmployeeContactsToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeeContactsToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeeContactsToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE a SET ADDRESS1 = ISNULL(d.Address1, a.ADDRESS1), CITY = ISNULL(d.City, a.CITY), STATE = ISNULL(d.State, a.STATE), ZIPCODE = ISNULL(d.Zip, a.ZIPCODE),
		PHONE1 = ISNULL(d.Phone1, a.PHONE1), PHONE2 = ISNULL(d.Phone2, a.PHONE2)
	FROM dbo.UPR00102 a INNER JOIN dbo.GO_DownloadEmployeeContacts d ON d.EmployeeID = a.EMPLOYID AND d.ContactCode = a.ADRSCODE
	WHERE d.SyncID = @SyncID
END
GO
IF OBJECT_ID('dbo.GO_SendWorkLocationsToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendWorkLocationsToGP
GO
CREATE PROCEDURE dbo.GO_SendWorkLocationsToGP @SyncID int
AS
BEGIN
	SET NOCOUNT ON
	UPDATE e SET LOCATNID = d.Location FROM dbo.UPR00100 e INNER JOIN (SELECT d.*, ROW_NUMBER() OVER (PARTITION BY d.EmployeeID ORDER BY (SELECT NULL)) AS rn FROM dbo.GO_DownloadWorkLocations d WHERE d.SyncID = @SyncID) d ON d.EmployeeID = e.EMPLOYID AND d.rn = 1
END
GO
IF OBJECT_ID('dbo.GO_SendEmployeeDependentsToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeeDependentsToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeeDependentsToGP @SyncID int
AS
BEGIN
	-- Updates the dependent with the same SSN (or, without one, the same name) in UPR00111, else adds it under the employee's next SEQNUMBR.
	SET NOCOUNT ON
	SELECT d.EmployeeID AS EMPLOYID, ISNULL(d.FirstName, '') AS FRSTNAME, ISNULL(d.LastName, '') AS LASTNAME, ISNULL(d.SocialSecurityNumber, '') AS DEPENDENTSSN,
		ISNULL(d.BirthDate, '19000101') AS BRTHDATE,
		CASE d.Relationship WHEN 'Spouse' THEN 1 WHEN 'Child' THEN 2 WHEN 'Parent' THEN 3 WHEN 'Sibling' THEN 4 WHEN 'Guardian' THEN 5 WHEN 'Self' THEN 7 ELSE 6 END AS RELATIONSHIP,
		(SELECT TOP 1 u.SEQNUMBR FROM dbo.UPR00111 u WHERE u.EMPLOYID = d.EmployeeID AND (CASE WHEN ISNULL(d.SocialSecurityNumber, '') <> '' THEN CASE WHEN u.DEPENDENTSSN = d.SocialSecurityNumber THEN 1 END
			WHEN u.FRSTNAME = ISNULL(d.FirstName, '') AND u.LASTNAME = ISNULL(d.LastName, '') THEN 1 END) = 1) AS SEQNUMBR
	INTO #GO_Deps FROM dbo.GO_DownloadEmployeeDependents d WHERE d.SyncID = @SyncID
	UPDATE u SET FRSTNAME = g.FRSTNAME, LASTNAME = g.LASTNAME, DEPENDENTSSN = g.DEPENDENTSSN, BRTHDATE = g.BRTHDATE, RELATIONSHIP = g.RELATIONSHIP
	FROM dbo.UPR00111 u INNER JOIN #GO_Deps g ON g.EMPLOYID = u.EMPLOYID AND g.SEQNUMBR = u.SEQNUMBR
	SELECT g.EMPLOYID, g.FRSTNAME, g.LASTNAME, g.DEPENDENTSSN, g.BRTHDATE, g.RELATIONSHIP,
		ISNULL((SELECT MAX(u.SEQNUMBR) FROM dbo.UPR00111 u WHERE u.EMPLOYID = g.EMPLOYID), 0) + ROW_NUMBER() OVER (PARTITION BY g.EMPLOYID ORDER BY g.LASTNAME, g.FRSTNAME) AS SEQNUMBR
	INTO #GO_Src FROM #GO_Deps g WHERE g.SEQNUMBR IS NULL
	EXEC dbo.GO_InsertWithDefaults 'dbo.UPR00111'
END
GO
IF OBJECT_ID('dbo.GO_AddBinaryStreamEmployee') IS NOT NULL DROP PROCEDURE dbo.GO_AddBinaryStreamEmployee
GO
CREATE PROCEDURE dbo.GO_AddBinaryStreamEmployee @SyncID int, @FacilityID varchar(67)
AS
BEGIN
	-- Assigns the downloaded employees that GP has and Binary Stream's employee table (B3980200) lacks to the facility being synced.
	SET NOCOUNT ON
	SELECT DISTINCT d.EmployeeID AS EMPLOYID, @FacilityID AS BSSI_Facility_ID INTO #GO_Src FROM dbo.GO_DownloadEmployees d
	WHERE d.SyncID = @SyncID AND EXISTS (SELECT 1 FROM dbo.UPR00100 e WHERE e.EMPLOYID = d.EmployeeID)
		AND NOT EXISTS (SELECT 1 FROM dbo.B3980200 b WHERE b.EMPLOYID = d.EmployeeID)
	EXEC dbo.GO_InsertWithDefaults 'dbo.B3980200'
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_EmployeeImages')
	CREATE TABLE [dbo].[GO_EmployeeImages] (EmployeeID varchar(15) NOT NULL PRIMARY KEY, [Image] varbinary(max) NULL)
GO
IF OBJECT_ID('dbo.GO_SendEmployeeImageUpatesToGP') IS NOT NULL DROP PROCEDURE dbo.GO_SendEmployeeImageUpatesToGP
GO
CREATE PROCEDURE dbo.GO_SendEmployeeImageUpatesToGP @SyncID int
AS
BEGIN
	-- GP's standard tables hold no employee image: the latest downloaded image of each employee is kept in GO_EmployeeImages.
	SET NOCOUNT ON
	DELETE i FROM dbo.GO_EmployeeImages i WHERE EXISTS (SELECT 1 FROM dbo.GO_DownloadEmployeeImages d WHERE d.SyncID = @SyncID AND d.EmployeeID = i.EmployeeID)
	INSERT INTO dbo.GO_EmployeeImages (EmployeeID, [Image])
	SELECT d.EmployeeID, d.[Image] FROM (SELECT d.*, ROW_NUMBER() OVER (PARTITION BY d.EmployeeID ORDER BY (SELECT NULL)) AS rn FROM dbo.GO_DownloadEmployeeImages d WHERE d.SyncID = @SyncID) d WHERE d.rn = 1
END
GO
