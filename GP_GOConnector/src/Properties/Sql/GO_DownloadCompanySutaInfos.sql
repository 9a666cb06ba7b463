IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DownloadCompanySutaInfos')
	CREATE TABLE [dbo].[GO_DownloadCompanySutaInfos] (SyncID int NOT NULL, State varchar(2) NOT NULL, StateSutaID varchar(25) NULL, SutaTaxRate numeric(19,7) NULL, SutaWageBase numeric(19,5) NULL)
GO
