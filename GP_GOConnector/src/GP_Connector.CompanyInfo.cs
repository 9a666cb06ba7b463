/*
 * Supplies company-level data and sync settings to callers, drawing on Great Plains company
 * databases. GetCompanyInfo builds a ten-slot string array. For in-memory company objects it
 * copies their fields directly. For any other company it queries the company database and keeps a
 * snapshot in GO_TenantInfo, so later calls report only the fields that changed.
 * GetObjectsToSyncDown and GetDownloadTablesAndProcs both shape their output from the
 * modulesToSync collection and ParentCompanyID: the first lists outbound objects with their
 * download table names, and the second maps download tables to the procedures run for them.
 * IsClientInMiddleOfPayrun checks UPR10203 for rows, and the UpdateExtrasWithCompanyID overloads
 * replace named rows in GO_Extras on a connection the caller has already opened.
 */
namespace GP_GOConnector
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using GP_GOConnector.Properties;
    using Syvetix;
    using Syvetix.GSUtils;
    using IGOConnector;

    /// <summary>
    /// The Great Plains Connector MAIN class.
    /// </summary>
    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// This is used to collect company specific information from the db
        /// </summary>
        /// <param name="company">the TheirCompany object.</param>
        /// <returns>array of string containing the company information.</returns>
        public string[] GetCompanyInfo(TheirCompany company)
        {
            // The slots are, in order, name, three address lines, city, state, zip, an email or
            // contact value, phone and a tax registration value. Slots not set below stay null, so
            // both in-memory branches leave slot 9 null and set slots 2 and 3 to empty strings.
            // Slot 7 holds an email in those branches and ADRCNTCT in the database branch.
            string[] companyInfo = new string[10];

            // Both in-memory branches fill the array without touching a database, so they never
            // return null.
            if (company is GPInnerCompany)
            {
                GPInnerCompany gpic = company as GPInnerCompany;
                companyInfo[0] = gpic.TheirCompanyName;
                companyInfo[1] = gpic.InnerCompanyAddress;
                companyInfo[2] = string.Empty;
                companyInfo[3] = string.Empty;
                companyInfo[4] = gpic.InnerCompanyCity;
                companyInfo[5] = gpic.InnerCompanyState;
                companyInfo[6] = gpic.InnerCompanyZip;
                companyInfo[7] = gpic.InnerCompanyEmail;
                companyInfo[8] = gpic.TheirMainPhoneNumber;
            }
            else if (company is GPBinaryStreamFacility)
            {
                GPBinaryStreamFacility gpbsf = company as GPBinaryStreamFacility;
                companyInfo[0] = gpbsf.TheirCompanyName;
                companyInfo[1] = gpbsf.Address1;
                companyInfo[2] = string.Empty;
                companyInfo[3] = string.Empty;
                companyInfo[4] = gpbsf.City;
                companyInfo[5] = gpbsf.State;
                companyInfo[6] = gpbsf.Zip;
                companyInfo[7] = gpbsf.Email;
                companyInfo[8] = gpbsf.TheirMainPhoneNumber;
            }
            else
            {
                // Any failure from here to the final insert is logged and turns the whole result
                // into null rather than a partly filled array.
                try
                {
                    using (SqlConnection openCon = this.GetCompanySqlConnection(company.TheirCompanyID))
                    {
                        // GetCompanySqlConnection may hand back a connection that is already open,
                        // so it is opened only when needed.
                        if (openCon.State != ConnectionState.Open)
                        {
                            openCon.Open();
                        }

                        SqlCommand cmd2 = new SqlCommand();
                        cmd2.Connection = openCon;
                        // Creates the snapshot table on first use; its ten columns match the ten
                        // result slots, and both the read and the refill below depend on the table
                        // existing.
                        cmd2.CommandText = "IF NOT EXISTS (select * from sysobjects where name = 'GO_TenantInfo') CREATE TABLE GO_TenantInfo ( [CMPNYNAM] [varchar](65) NULL,  [ADDRESS1] [varchar](65) NULL,  [ADDRESS2] [varchar](65) NULL,  [ADDRESS3] [varchar](65) NULL,  [CITY] [varchar](35) NULL,  [STATE] [varchar](29) NULL,  [ZIPCODE] [varchar](11) NULL,  [ADRCNTCT] [varchar](65) NULL,  [PHONE1] [varchar](21) NULL,  [TAXREGTN] [varchar](25) NULL  ) ON [PRIMARY] ";
                        cmd2.ExecuteNonQuery();

                        // The system database name is read from SY00100 when that table exists,
                        // otherwise DYNAMICS is used. The name is spliced into the query text
                        // below as a database prefix because SQL Server does not accept a database
                        // name as a parameter.
                        cmd2.CommandText = "\nIF EXISTS (SELECT *\tFROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SY00100')\n\tSELECT DBNAME FROM SY00100;\nELSE\n\tSELECT 'DYNAMICS';";
                        var dynamicsDbName = (string)cmd2.ExecuteScalar();

                        // The parameter is bound once and stays on cmd2, so the later insert,
                        // which reuses the same command object, still sees @companyId.
                        cmd2.Parameters.AddWithValue("@companyId", company.TheirCompanyID);
                        // Each column except TAXREGTN comes back as an empty string when it equals
                        // the value stored in GO_TenantInfo, and as the current SY01500 value
                        // otherwise. Example: if CITY matches the stored value, slot 4 is empty,
                        // while a changed PHONE1 comes back in full. On the first call the table
                        // is empty, every comparison with NULL fails, and all current values are
                        // returned.
                        cmd2.CommandText = $"select\tcase when gs.CMPNYNAM = dyn.CMPNYNAM then '' else dyn.CMPNYNAM end as CMPNYNAM,  case when gs.ADDRESS1 = dyn.ADDRESS1 then '' else dyn.ADDRESS1 end as ADDRESS1,  case when gs.ADDRESS2 = dyn.ADDRESS2 then '' else dyn.ADDRESS2 end as ADDRESS2,  case when gs.ADDRESS3 = dyn.ADDRESS3 then '' else dyn.ADDRESS3 end as ADDRESS3,  case when gs.CITY = dyn.CITY then '' else dyn.CITY end as CITY,  case when gs.STATE = dyn.STATE then '' else dyn.STATE end as STATE,  case when gs.ZIPCODE = dyn.ZIPCODE then '' else dyn.ZIPCODE end as ZIPCODE,  case when gs.ADRCNTCT = dyn.ADRCNTCT then '' else dyn.ADRCNTCT end as ADRCNTCT,  case when gs.PHONE1 = dyn.PHONE1 then '' else dyn.PHONE1 end as PHONE1,  dyn.TAXREGTN as TAXREGTN from {dynamicsDbName}..SY01500 dyn LEFT JOIN GO_TenantInfo gs on dyn.INTERID = @companyId  where INTERID = @companyId ";
                        using (GSSqlDataReader rdr = (GSSqlDataReader)cmd2.ExecuteReader())
                        {
                            // Only the first row is read. With no matching row for the company ID,
                            // the array stays all null, yet the snapshot below is still rebuilt.
                            if (rdr.Read())
                            {
                                companyInfo[0] = rdr.GetString(0);
                                companyInfo[1] = rdr.GetString(1);
                                companyInfo[2] = rdr.GetString(2);
                                companyInfo[3] = rdr.GetString(3);
                                companyInfo[4] = rdr.GetString(4);
                                companyInfo[5] = rdr.GetString(5);
                                companyInfo[6] = rdr.GetString(6);
                                companyInfo[7] = rdr.GetString(7);
                                companyInfo[8] = rdr.GetString(8);
                                companyInfo[9] = rdr.GetString(9);
                            }
                        }

                        // Clearing the snapshot before the refill means the insert's join finds no
                        // stored values. Every CASE then falls to its else branch, and the table
                        // ends up holding the full current values for the next call to compare
                        // against.
                        cmd2.CommandText = "TRUNCATE TABLE GO_TenantInfo";
                        cmd2.ExecuteNonQuery();
                        cmd2.CommandText = $"insert into GO_TenantInfo select\tcase when gs.CMPNYNAM = dyn.CMPNYNAM then '' else dyn.CMPNYNAM end as CMPNYNAM,  case when gs.ADDRESS1 = dyn.ADDRESS1 then '' else dyn.ADDRESS1 end as ADDRESS1,  case when gs.ADDRESS2 = dyn.ADDRESS2 then '' else dyn.ADDRESS2 end as ADDRESS2,  case when gs.ADDRESS3 = dyn.ADDRESS3 then '' else dyn.ADDRESS3 end as ADDRESS3,  case when gs.CITY = dyn.CITY then '' else dyn.CITY end as CITY,  case when gs.STATE = dyn.STATE then '' else dyn.STATE end as STATE,  case when gs.ZIPCODE = dyn.ZIPCODE then '' else dyn.ZIPCODE end as ZIPCODE,  case when gs.ADRCNTCT = dyn.ADRCNTCT then '' else dyn.ADRCNTCT end as ADRCNTCT,  case when gs.PHONE1 = dyn.PHONE1 then '' else dyn.PHONE1 end as PHONE1,  dyn.TAXREGTN as TAXREGTN from {dynamicsDbName}..SY01500 dyn LEFT JOIN GO_TenantInfo gs on dyn.INTERID = @companyId  where INTERID = @companyId ";
                        cmd2.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", $"Error getting CompanyInfo from DYNAMICS DB.", ex);
                    return null;
                }
            }

            return companyInfo;
        }

        /// <summary>
        /// Is the client in the middle of a Pay Run in IP Payroll Processing (backend tables are polluted with data)
        /// True if they have records in UPR10203 ; false otherwise
        /// </summary>
        /// <param name="company">the TheirCompany object.</param>
        /// <returns>true if a pay run is in progress; false otherwise.</returns>
        public bool IsClientInMiddleOfPayrun(TheirCompany company)
        {
            // Any error is logged and reported as false, so a failed check lets the caller carry
            // on as if no pay run were in progress.
            try
            {
                using (SqlConnection openCon = this.GetCompanySqlConnection(company.TheirCompanyID))
                {
                    if (openCon.State != ConnectionState.Open)
                    {
                        openCon.Open();
                    }

                    using (SqlCommand sqlCmd = openCon.CreateCommand())
                    {
                        sqlCmd.CommandType = CommandType.Text;
                        // EXISTS with TOP 1 stops at the first row, and the CAST to BIT makes
                        // ExecuteScalar return a boolean that the cast below can unbox directly.
                        sqlCmd.CommandText = "SELECT CASE WHEN EXISTS(SELECT TOP 1 1 FROM UPR10203)\nTHEN CAST(1 AS BIT)\nELSE CAST(0 AS BIT)\nEND";

                        return (bool)sqlCmd.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", $"Error determining if the client is in the middle of a payrun. Let's just do a sync anyways.", ex);
                return false;
            }
        }

        /// <summary>
        /// Gets the objects to sync down.
        /// </summary>
        /// <returns>List of names of objects that can be synced down.</returns>
        public List<SyncObject> GetObjectsToSyncDown()
        {
            // Eighteen objects are always listed. Each pairs an outbound name with a download
            // table name, and most of those table names also appear as keys in
            // GetDownloadTablesAndProcs.
            var list = new List<SyncObject>();
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Grabbing the objects to sync down");

            list.Add(new SyncObject("OutboundEmployeeAddresses", "GO_DownloadEmployeeAddresses", null));
            list.Add(new SyncObject("OutboundEmployeeContacts", "GO_DownloadEmployeeContacts", null));
            list.Add(new SyncObject("OutboundEmployeeDependents", "GO_DownloadEmployeeDependents", null));
            list.Add(new SyncObject("OutboundEmployeeDirectDeposit", "GO_DownloadDirectDeposit", null));
            list.Add(new SyncObject("OutboundEmployees", "GO_DownloadEmployees", null));
            list.Add(new SyncObject("OutboundEmployeeW4", "GO_DownloadEmployeeW4", null));
            list.Add(new SyncObject("OutboundEmployeeI9", "GO_DownloadEmployeeI9", null));
            list.Add(new SyncObject("OutboundEmployeeLocalTaxCodes", "GO_DownloadEmployeeLocalTaxCodes", null));
            list.Add(new SyncObject("OutboundLocalTaxCodes", "GO_DownloadLocalTaxCodes", null));
            list.Add(new SyncObject("OutboundCompanyStateW2Infos", "GO_DownloadCompanyStateW2Infos", null));
            list.Add(new SyncObject("OutboundCompanySutaInfos", "GO_DownloadCompanySutaInfos", null));
            list.Add(new SyncObject("OutboundCompanyLocations", "GO_DownloadCompanyHeadQuarters", null));
            list.Add(new SyncObject("OutboundExpenses", "GO_DownloadExpenses", null));
            list.Add(new SyncObject("OutboundTimesheetEntries", "GO_DownloadTimesheetEntries", null));
            list.Add(new SyncObject("OutboundEmployeeCustomFields", "GO_DownloadEmployeeCustomFields", null));
            list.Add(new SyncObject("OutboundWorkLocationChanges", "GO_DownloadWorkLocations", null));
            list.Add(new SyncObject("OutboundEmployeeStateTaxes", "GO_DownloadEmployeeStateTaxes", null));
            list.Add(new SyncObject("OutboundEmployeePaycodes", "GO_DownloadEmployeePaycodes", null));

            // The active modules logged here decide whether the benefit objects below are added.
            MultiLogger.WriteToLog(
                "ABRIDGED_LOG",
                $"Modules To Sync For Download: {string.Join(",", modulesToSync)}");

            MultiLogger.WriteToLog("ABRIDGED_LOG", $"Using PCID: {this.ParentCompanyID}");

            // Benefit objects are added when the modules include emp-bft and ParentCompanyID is
            // not in this array, or whenever ParentCompanyID is 612. Example: 15873 with emp-bft
            // gets no benefit objects, while 612 without emp-bft still gets all five.
            int[] pcidsThatShouldGetSmbOnlyFix = new int[] { 15873, 18521 };

            if ((modulesToSync.Contains("emp-bft")
                && !pcidsThatShouldGetSmbOnlyFix.Contains(this.ParentCompanyID))
                || this.ParentCompanyID == 612)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", $"Grabbing Benefits Objects to sync Down");

                list.Add(new SyncObject("OutboundEmployeePayCode", "GO_DownloadElectionPaycodeChanges", null));
                list.Add(new SyncObject("OutboundEmployeeBenefitCoverages", "GO_DownloadEmployeeBenefitCoverages", null));
                list.Add(new SyncObject("OutboundBenefitCoverages", "GO_DownloadBenefitCoverages", null));
                list.Add(new SyncObject("OutboundBenefitDependents", "GO_DownloadBenefitDependents", null));
                list.Add(new SyncObject("OutboundEmployeeRetirementElectionTiers", "GO_DownloadEmployeeRetirementElectionTiers", null));
            }

            return list;
        }

        /// <summary>
        /// This is used to get tables and connected stored procs for download scenario.
        /// </summary>
        /// <returns>dictionary table/sp.</returns>
        public Dictionary<string, string> GetDownloadTablesAndProcs()
        {
            var dict = new Dictionary<string, string>();
            // For a ParentCompanyID in this array, the method returns an empty dictionary and no
            // download table is mapped at all.
            int[] pcidsThatShouldBreak = new int[] { 32730, 21372 };
            if (!pcidsThatShouldBreak.Contains(this.ParentCompanyID))
            {
                // Keys are download table names and values are the procedure run for that table;
                // some values are empty strings and one is NU. Dictionary.Add throws on a repeated
                // key, so each new entry needs a table name not already present.
                dict.Add("GO_DownloadEmployees", "GO_SendEmployeesToGP");
                dict.Add("GO_DownloadDirectDeposit", "");
                dict.Add("GO_DownloadEmployeeAddresses", "GO_SendEmployeeAddressesToGP");
                dict.Add("GO_DownloadEmployeeContacts", "GO_SendEmployeeContactsToGP");
                dict.Add("GO_DownloadEmployeeDependents", "GO_SendEmployeeDependentsToGP");
                dict.Add("GO_DownloadEmployeeW4", "GO_SendEmployeeW4ToGP");
                dict.Add("GO_DownloadEmployeeI9", "GO_SendEmployeeI9ToGP");
                dict.Add("GO_DownloadEmployeeW11", "GO_SendEmployeeW11ToGP");
                dict.Add("GO_DownloadLocalTaxCodes", "GO_SendLocalTaxUpdatesToGP");
                dict.Add("GO_DownloadLocalTaxCodeBrackets", "GO_SendLocalTaxBracketUpdatesToGP");
                dict.Add("GO_DownloadEmployeeLocalTaxCodes", "GO_UpdateEmployeeLocalTaxCodes");
                dict.Add("GO_DownloadCompanyHeadQuarters", "GO_SendCompanyHQLocationsToGP");
                dict.Add("GO_DownloadCompanyStateW2Infos", "GO_SendCompanyStateW2InfosToGP");
                dict.Add("GO_DownloadExpenses", "GO_CREATE_EXPENSE");
                dict.Add("GO_DownloadEmployeeImages", "GO_SendEmployeeImageUpatesToGP");
                dict.Add("GO_DownloadTimesheetEntries", "NU");
                dict.Add("GO_DownloadEmployeeCustomFields", string.Empty);
                dict.Add("GO_DownloadWorkLocations", "GO_SendWorkLocationsToGP");
                dict.Add("GO_DownloadEmployeeStateTaxes", "GO_SendEmployeeStateTaxesToGP");
                dict.Add("GO_DownloadEmployeePaycodes", "GO_SendEmployeePaycodesToGP");

                // Only the emp-bft module is checked here, with no ParentCompanyID exceptions.
                // Three benefit tables share one procedure, which is allowed because only keys
                // must be distinct.
                if (modulesToSync.Contains("emp-bft"))
                {
                    dict.Add("GO_DownloadElectionPaycodeChanges", "GO_SendBenefitEmployeePayCodesToGP");
                    dict.Add("GO_DownloadBenefitDependents", "GO_SendBenefitInfoToGP");
                    dict.Add("GO_DownloadBenefitCoverages", "GO_SendBenefitInfoToGP");
                    dict.Add("GO_DownloadEmployeeBenefitCoverages", "GO_SendBenefitInfoToGP");
                    dict.Add("GO_DownloadEmployeeRetirementElectionTiers", string.Empty);
                }
            }

            return dict;
        }

        /// <summary>
        /// ExtraName Extraval to the table GO_Extras.
        /// </summary>
        /// <param name="openCon">Connection for the company's dat(a/base/source).</param>
        /// <param name="theirCompanyID">This is the Their Company value.</param>
        public void UpdateExtrasWithCompanyID(SqlConnection openCon, string theirCompanyID)
        {
            // Only the CompanyID row is replaced; any existing altCompanyID row is left as it is.
            HandleGOExtraCompanyID(openCon, "CompanyID", theirCompanyID);
        }

        /// <summary>
        /// ExtraName Extraval to the table GO_Extras.
        /// </summary>
        /// <param name="openCon">Connection for the company's dat(a/base/source).</param>
        /// <param name="theirCompanyID">This is the Their Company value.</param>
        /// <param name="altTheirCompanyID">This is the 2nd Their Company value.</param>
        public void UpdateExtrasWithCompanyID(SqlConnection openCon, string theirCompanyID, string altTheirCompanyID)
        {
            HandleGOExtraCompanyID(openCon, "CompanyID", theirCompanyID);

            // A null or empty alternate ID writes nothing, leaving any altCompanyID row from an
            // earlier call in place.
            if (!string.IsNullOrEmpty(altTheirCompanyID))
            {
                HandleGOExtraCompanyID(openCon, "altCompanyID", altTheirCompanyID);
            }
        }

        /// <summary>
        /// Replaces every GO_Extras row with the given name by a single new row holding companyId.
        /// The connection must already be open, because neither command opens it. The delete and
        /// the insert run as two separate commands. If the insert throws after the delete
        /// succeeded, the name is left without a row and the exception reaches the caller.
        /// </summary>
        private static void HandleGOExtraCompanyID(SqlConnection openCon, string extraName, string companyId)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", $"HandleGOExtraCompanyID - Name: {extraName} , value: {companyId}");
            var deleteExtras = $"DELETE FROM GO_Extras WHERE [Name] = @extraName";
            var insertExtras = $"INSERT INTO GO_Extras([Name], [Value]) VALUES(@extraName, @extraValue)";

            int delResult = 0;
            int insResult = 0;

            using (SqlCommand cmd = openCon.CreateCommand())
            {
                cmd.CommandText = deleteExtras;
                // Values go in as parameters, so names and IDs containing quotes need no escaping.
                cmd.Parameters.AddWithValue("@extraName", extraName);
                delResult = cmd.ExecuteNonQuery();
            }

            using (SqlCommand cmd = openCon.CreateCommand())
            {
                cmd.CommandText = insertExtras;
                cmd.Parameters.AddWithValue("@extraName", extraName);
                cmd.Parameters.AddWithValue("@extraValue", companyId);
                insResult = cmd.ExecuteNonQuery();
            }

            // On success the log shows zero or more deleted rows and exactly one inserted row.
            MultiLogger.WriteToLog("ABRIDGED_LOG", $"HandleGOExtraCompanyID - Deleted {delResult} rows,  Inserted {insResult} rows");
        }
    }
}
