/*
 * Prepares Great Plains payroll data for upload and moves it to the sync service.
 * FillDetailTablesWithData rebuilds a dbo.<Origin>TABLE copy for each sync object and fills it
 * only with rows that are new or whose CHECKSUM differs from the stored <Origin>_CheckSums value.
 * CreateBulkToSyncFile writes one partial file per segment and queues it on filesToBeUploaded
 * under a lock. SendBulkToSyncFile uploads a queued file, deletes it and marks it Transmitted. The
 * failSync flag and the tablesThatFailedToBeSent list are shared by these steps; once a failure on
 * a table in tablesThatWeCareAbout sets failSync, no further segments are queued.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Syvetix;
using Syvetix.GSUtils;
using QuaraNo;
using ElreNo;
using IGOConnector;
using System.Threading;
using System.IO;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace GP_GOConnector 
{
    /// <summary>
    /// This is the Great Plains class for our connector framework that implements IGOConnectorDataSource.
    /// </summary>
    public partial class GP_Connector : IGOConnectorDataSource
    {
        #region Private Methods

        /// <summary>
        /// Fills the GSHASH table on the client side sql server with the information to run the GP integration.
        /// </summary>
        /// <param name="con">The sql we are connecting through.</param>
        /// <param name="companyToSync">The "Their" company that we are connecting to sync to.</param>
        /// <param name="isACombinedCompany">Whether or not this is a combined company or not.</param>
        /// <returns>The sql command that sets the GSHASH values.</returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "OK to permit query strings generated herein")]
        private SqlCommand CreateConnectorGSHASForYEFUpload(SqlConnection con, TheirCompany companyToSync, bool isACombinedCompany, int year)
        {
            // The batch begins by deleting FromFormsWizard so that the insert-if-missing at the
            // end always re-adds it as 'True'. Every statement is appended to this one command,
            // which the caller runs as a single batch.
            SqlCommand query = con.CreateCommand();
            query.CommandText = "DELETE FROM GSHASH WHERE [KEY] = 'FromFormsWizard';";

            MultiLogger.WriteToLog("ABRIDGED_LOG", "Setting GSHASH table values to get ready for the GPIntegration. Year: " + year.ToString());
            // The three combine keys are deleted and re-inserted together, so exactly one row of
            // each exists, holding 'True' or 'False' to match isACombinedCompany.
            if (isACombinedCompany)
            {
                query.CommandText += " DELETE FROM GSHASH WHERE [KEY] IN ('CombineCompanies', 'CombineToOneCompany', 'CombineSSNWages');";
                query.CommandText += " INSERT INTO GSHASH VALUES ('CombineCompanies', 'True');";
                query.CommandText += " INSERT INTO GSHASH VALUES ('CombineToOneCompany', 'True');";
                query.CommandText += " INSERT INTO GSHASH VALUES ('CombineSSNWages', 'True');";
            }
            else
            {
                query.CommandText += " DELETE FROM GSHASH WHERE [KEY] IN ('CombineCompanies', 'CombineToOneCompany', 'CombineSSNWages');";
                query.CommandText += " INSERT INTO GSHASH VALUES ('CombineCompanies', 'False');";
                query.CommandText += " INSERT INTO GSHASH VALUES ('CombineToOneCompany', 'False');";
                query.CommandText += " INSERT INTO GSHASH VALUES ('CombineSSNWages', 'False');";
            }

            // BinaryStream is replaced the same way and mirrors settings.IsBinaryStream.
            if (settings.IsBinaryStream)
            {
                query.CommandText += " DELETE FROM GSHASH WHERE [KEY] = 'BinaryStream';";
                query.CommandText += " INSERT INTO GSHASH VALUES ('BinaryStream', 'True');";
            }
            else
            {
                query.CommandText += " DELETE FROM GSHASH WHERE [KEY] = 'BinaryStream';";
                query.CommandText += " INSERT INTO GSHASH VALUES ('BinaryStream', 'False');";
            }
            // Each IF COUNT = 0 insert makes sure the key row exists with a placeholder value, so
            // the UPDATE statements below always have a row to change. Rows that already exist
            // keep their values until those updates run.
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'FromFormsWizard') = 0 INSERT INTO GSHASH VALUES ('FromFormsWizard', 'True');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'chkW2') = 0 INSERT INTO GSHASH VALUES ('chkW2', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'chk1095') = 0 INSERT INTO GSHASH VALUES ('chk1095', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'chkFedW2') = 0 INSERT INTO GSHASH VALUES ('chkFedW2', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'CompanyID') = 0 INSERT INTO GSHASH VALUES ('CompanyID', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'CompanyName') = 0 INSERT INTO GSHASH VALUES ('CompanyName', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'RangeBegin') = 0 INSERT INTO GSHASH VALUES ('RangeBegin', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'RangeEnd') = 0 INSERT INTO GSHASH VALUES ('RangeEnd', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'ReportingDate') = 0 INSERT INTO GSHASH VALUES ('ReportingDate', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'Year') = 0 INSERT INTO GSHASH VALUES ('Year', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'Quarter') = 0 INSERT INTO GSHASH VALUES ('Quarter', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'UseDPIFor1095Reporting') = 0 INSERT INTO GSHASH VALUES ('UseDPIFor1095Reporting', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'AcaPlanStartMonth') = 0 INSERT INTO GSHASH VALUES ('AcaPlanStartMonth', '1');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'AcaReportTransitionRelief') = 0 INSERT INTO GSHASH VALUES ('AcaReportTransitionRelief', 'False');";
            query.CommandText += " IF (SELECT COUNT(*) FROM GSHASH WHERE [KEY] = 'ParentCompanyID') = 0 INSERT INTO GSHASH VALUES ('ParentCompanyID', '0');";
            // LIKE 'chk%' resets every key that starts with chk: chkW2, chk1095, chkFedW2 and any
            // other chk key already in the table.
            query.CommandText += " UPDATE GSHASH SET [VALUE] = 'False' WHERE [KEY] LIKE 'chk%';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @CompanyID WHERE [KEY] ='CompanyID';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @ParentCompanyID WHERE [KEY] ='ParentCompanyID';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @CompanyName WHERE [KEY] ='CompanyName';";
            // The range covers the whole calendar year. For year 2023, RangeBegin is '1/1/2023',
            // RangeEnd and ReportingDate are '12/31/2023', Year is '2023' and Quarter is forced to
            // '4'.
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @YearBegin WHERE [KEY] ='RangeBegin';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @YearEnd WHERE [KEY] ='RangeEnd';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @YearEnd WHERE [KEY] ='ReportingDate';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = @Year WHERE [KEY] ='Year';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = '4' WHERE [KEY] ='Quarter';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = 'False' WHERE [KEY] ='UseDPIFor1095Reporting';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = '1' WHERE [KEY] ='AcaPlanStartMonth';";
            query.CommandText += " UPDATE GSHASH SET [VALUE] = 'False' WHERE [KEY] ='AcaReportTransitionRelief';";
            // Parameters are bound after the text is complete. ParentCompanyID comes from this
            // instance, not from companyToSync. The dates are month/day/year strings and are not
            // DateTime values.
            query.Parameters.AddWithValue("@ParentCompanyID", ParentCompanyID);
            query.Parameters.AddWithValue("@CompanyID", companyToSync.TheirCompanyID);
            query.Parameters.AddWithValue("@CompanyName", companyToSync.TheirCompanyName);
            query.Parameters.AddWithValue("@YearBegin", string.Format("1/1/{0}", year));
            query.Parameters.AddWithValue("@YearEnd", string.Format("12/31/{0}", year));
            query.Parameters.AddWithValue("@Year", year.ToString());

            // The command is returned without being executed; the caller runs and disposes it.
            return query;
        }

        #endregion
        #region IGOConnectorDataSource Interface

        /// <summary>
        /// Generates a list of valid years for W2 data based on the reported year in the GP payroll tables for the given companies.
        /// </summary>
        /// <param name="theirCompanies">List of companies to generate year data from.</param>
        /// <returns>List of distinct years, sorted in ascending order, where W2 data is considered valid.</returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "OK to permit query strings generated herein")]
        public List<int> GetValidYearsForW2Data(List<TheirCompany> theirCompanies)
        {
            // Years are gathered across all companies. The Contains check keeps a year once, even
            // when several companies report it.
            List<int> distinctYears = new List<int>();
            foreach (TheirCompany theirCompany in theirCompanies)
            {
                // Each company's database is resolved and queried over its own connection, which
                // is disposed before the next company is processed.
                string dbName = GetDatabase(theirCompany);

                using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(dbName)))
                {
                    con.Open();

                    // The descending order from the query has no effect on the result, because the
                    // list is sorted ascending before it is returned.
                    using (SqlCommand yearSql = new SqlCommand("select distinct(RPTNGYR) from UPR10101 order by RPTNGYR desc", con))
                    {
                        using (GSSqlDataReader yearReader = (GSSqlDataReader)yearSql.ExecuteReader())
                        {
                            while (yearReader.Read())
                            {
                                if (!distinctYears.Contains(yearReader.GetInt(0)))
                                {
                                    distinctYears.Add(yearReader.GetInt(0));
                                }
                            }
                        }
                    }
                }
            }

            // Sort the years in ascending order
            distinctYears.Sort();

            return distinctYears;
        }

        /// <summary>
        /// Retrieve the latest payroll check date for a company from the Great Plains database.
        /// </summary>
        /// <param name="company">The company sync settings.</param>
        /// <returns>The latest check date, or the current date if no check dates are found.</returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "OK to permit query strings generated herein")]
        public DateTime GetLatestCheckDate(TheirCompany company)
        {
            // Initialize a variable to store the latest check date found.
            DateTime retVal = DateTime.MinValue;

            string dbName = GetDatabase(company);
            try
            {
                using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(dbName)))
                {
                    con.Open();
                    // The first attempt reads the newest non-voided check date from
                    // GO_PayRecordsView.
                    using (SqlCommand checkSql = new SqlCommand("SELECT MAX(CheckDate) FROM GO_PayRecordsView where IsVoided = 0", con))
                    {
                        using (GSSqlDataReader r = (GSSqlDataReader)checkSql.ExecuteReader())
                        {
                            if (r.Read())
                            {
                                retVal = r.GetDate(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Every failure is logged. Only the error for a missing GO_PayRecordsView object
                // leads to the fallback query; any other error leaves retVal at MinValue.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Getting Latest Checkdate for leave balances", ex);

                // if we got the GO_PayRecordsView invalid obj error let's try the old way of getting the UPR30100 data
                if (ex.Message.Contains("Invalid object name 'GO_PayRecordsView'"))
                {
                    // normal way is questionable, try it the old way
                    try
                    {
                        // Establish a database connection.
                        using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(dbName)))
                        {
                            // The fallback reads the UPR30100 table directly and uses its CHEKDATE
                            // and VOIDED columns in place of the view's columns.
                            con.Open();
                            // Create an SQL query to retrieve the latest check date from the UPR30100 table where payroll entries are not voided.
                            using (SqlCommand checkSql = new SqlCommand("SELECT MAX(CHEKDATE) FROM UPR30100 WHERE VOIDED = 0", con))
                            {
                                using (GSSqlDataReader r = (GSSqlDataReader)checkSql.ExecuteReader())
                                {
                                    if (r.Read())
                                    {
                                        retVal = r.GetDate(0);
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception ex2) 
                    {
                        // If the fallback also fails, the error is logged and retVal stays at
                        // MinValue.
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Getting Latest Checkdate for leave balances from UPR30100", ex2);
                    }
                }
            }

            // MinValue means no date was read, either because nothing was found or because both
            // queries failed. In that case the current time is returned, so callers never receive
            // MinValue from this method.
            return (retVal == DateTime.MinValue) ? DateTime.Now : retVal;
        }

        /// <summary>
        /// Takes an object, which matches thread-start and thread-pool callback signatures, and
        /// expects a BulkToSyncObject. It writes the partial file for one segment, stores its path
        /// in bulk.FileLocation, and queues the object for upload unless failSync is already set.
        /// </summary>
        public void CreateBulkToSyncFile(object o)
        {
            // Fixes the worker thread's culture to en-US, so culture-sensitive formatting on this
            // thread does not depend on the machine's locale.
            CultureInfo en_US = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = en_US;
            Thread.CurrentThread.CurrentUICulture = en_US;

            BulkToSyncObject bulk = o as BulkToSyncObject;

            try
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Starting to create bulk to sync file for {0} segment {1}", bulk.SyncObj.Origin, bulk.Segment));

                // SyncUtils receives a new SqlConnection built from the bulk.Connection string and
                // returns the path of the file it wrote.
                bulk.FileLocation = SyncUtils.CreateBulkToSyncPartialFile(bulk.SyncID, bulk.ParentCompanyID, bulk.Segment, bulk.SyncObj.Destination, bulk.Query, bulk.CompanyID, new SqlConnection(bulk.Connection));

                // An empty path fails the whole sync only for tables in tablesThatWeCareAbout.
                // Other tables are still queued with an empty FileLocation, and SendBulkToSyncFile
                // later records them as failed.
                if (string.IsNullOrEmpty(bulk.FileLocation) && tablesThatWeCareAbout.Contains(bulk.SyncObj.Origin))
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "A bulk object had a null or empty file location: " + bulk.SyncObj.Origin + "(" + bulk.Segment.ToString() + ")");
                    this.failSync = true;
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception trying to create a bulk to sync file: " + bulk.SyncObj.Origin, ex);
                // An exception is treated the same way as an empty path: only tables in
                // tablesThatWeCareAbout set failSync. Execution then falls through to the queueing
                // step.
                if (tablesThatWeCareAbout.Contains((o as BulkToSyncObject).SyncObj.Origin))
                {
                    this.failSync = true;
                }
            }

            try
            {
                // These checks only write to the log. If filesToBeUploaded is null, the lock below
                // throws, and the catch records the table as failed.
                if(this.filesToBeUploaded == null)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "filesToBeUploaded is null, this is a problem");
                }
                else if(bulk == null)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "bulk is null, this is a problem");
                }
                // Locking the queue serializes the enqueues from parallel worker threads. Because
                // failSync is read inside the lock, no thread can queue a segment once any earlier
                // failure has set it.
                lock (this.filesToBeUploaded)
                {
                    // once we've failed everything should stop moving forward
                    if (!this.failSync)
                    { 
                        this.filesToBeUploaded.Enqueue(bulk);
                    }
                }
            }
            catch (Exception ex) 
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception trying to queue a bulk to sync file for upload: " + bulk.SyncObj.Origin,ex);
                this.tablesThatFailedToBeSent.Add(bulk.SyncObj.Origin);
                if (tablesThatWeCareAbout.Contains((o as BulkToSyncObject).SyncObj.Origin))
                {
                    this.failSync = true;
                }
            }

        }

        /// <summary>
        /// Uploads one queued partial file and then deletes the local copy. Transmitted is set to
        /// true on every path except the outer catch, so a consumer can tell the item was handled
        /// even when the upload failed; failures are tracked only through tablesThatFailedToBeSent.
        /// </summary>
        public void SendBulkToSyncFile(object o)
        {
            CultureInfo en_US = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = en_US;
            Thread.CurrentThread.CurrentUICulture = en_US;

            BulkToSyncObject bulk = o as BulkToSyncObject;

            try
            {
                // An empty path means file creation failed. The table is recorded as failed and
                // marked Transmitted so that it counts as handled, and no upload is attempted.
                if (string.IsNullOrEmpty(bulk.FileLocation))
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Exception creating a bulk to sync file for table {0}", bulk.SyncObj.Origin));

                    this.tablesThatFailedToBeSent.Add(bulk.SyncObj.Origin);
                    bulk.Transmitted = true;
                    return;
                }

                // The remote file name joins the sync ID, destination and segment. For example,
                // SyncID 57, Destination Employees and Segment 3 give "57_Employees_3.dat".
                // InvariantCulture keeps the numbers free of locale formatting.
                string destFileName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}.dat",
                    bulk.SyncID, bulk.SyncObj.Destination, bulk.Segment);

                try
                {
                    // An upload failure is logged and recorded, but it does not stop the delete
                    // and the Transmitted flag that follow.
                    SyncUtils.SendBulkToSyncFile(bulk.ParentCompanyID, bulk.SyncID, bulk.FileLocation, destFileName, true, bulk.SyncObj.Destination, bulk.SyncSecretKey);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog(string.Format("Exception sending a bulk to sync file for table {0}", bulk.SyncObj.Origin), ex);

                    this.tablesThatFailedToBeSent.Add(bulk.SyncObj.Origin);
                }

                try
                {
                    // The local file is deleted whether or not the upload succeeded. A failed
                    // delete is only logged.
                    File.Delete(bulk.FileLocation);
                }
                catch(Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception deleting a partial file.  Its encrypted and zipped so I'm just gonna log it and move on",ex);
                }

                bulk.Transmitted = true;
            }
            catch(Exception ex)
            {
                // An exception that reaches this point is only logged, and Transmitted keeps its
                // previous value.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Global exception when sending a file: " + bulk.SyncObj.Origin, ex);
            }
        }

        /// <summary>
        /// Builds two SQL lists from the column metadata of each existing source object:
        /// drop-and-create statements and INSERT...SELECT fills. It runs every create statement
        /// first and every fill second, each in list order. Restricted detail tables join to
        /// GO_PayRecordsViewTABLE, so they see rows only if that table was filled earlier, meaning
        /// it must come before them in objects.
        /// </summary>
        private void FillDetailTablesWithData(List<SyncObject> objects, SqlConnection scon, TheirCompany companyToSync = null)
        {
            try
            {
                // The connection is opened only when needed and is not closed here; the caller
                // still owns it.
                if (scon.State != ConnectionState.Open)
                    scon.Open();

                List<string> sqlCommands = new List<string>();
                List<string> sqlFillCommands = new List<string>();


#pragma warning disable CA2100 // This system really seems to need services calls instead of constructing SQL queries.

                // Objects for which Exists returns false on this connection are skipped entirely:
                // no table is built or filled for them.
                foreach (SyncObject syncObj in objects.Where(o => o.Exists(scon)))
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Create upsync tables for {0} to {1}", syncObj.Origin, syncObj.Destination));
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = scon;

                    //This is for when we have to sync multiple companies over one gp server we need a new table to keep track of what changed for what company in the checksums
                    try
                    {
                        // A failure to create the checksum table is logged and does not stop this
                        // object. The COUNT check below then decides whether checksum filtering
                        // applies.
                        SyncUtils.InitiateCheckSumTable(scon, syncObj.Origin, syncObj.KeyValues);
                    }
                    catch(Exception ex)
                    {
                        MultiLogger.WriteToLog("SCRIPTS_LOG", "An error occurred while attempting to create the checksum table for " + syncObj.Origin, ex);
                    }

                    StringBuilder deleteAndBuildTable = new StringBuilder();
                    StringBuilder fillTable = new StringBuilder();

                    // This statement is added to sqlCommands before the drop, so it runs first. It
                    // is guarded so that it runs only when the copy table exists and the server
                    // has sp_MSunmarkreplinfo.
                    sqlCommands.Add(string.Format("IF EXISTS ( SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}TABLE' AND TABLE_SCHEMA = 'dbo' ) AND EXISTS (SELECT * FROM master..sysobjects WHERE type = 'P' and name = 'sp_MSunmarkreplinfo') exec sp_MSunmarkreplinfo '{0}TABLE' ", syncObj.Origin));

                    deleteAndBuildTable.Append(string.Format("IF EXISTS ( SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}TABLE' AND TABLE_SCHEMA = 'dbo' ) DROP TABLE [dbo].[{0}TABLE];", syncObj.Origin));
                    deleteAndBuildTable.Append(Environment.NewLine);
                    deleteAndBuildTable.Append(string.Format("CREATE TABLE [dbo].[{0}TABLE] (",syncObj.Origin));
                    fillTable.Append(string.Format("INSERT INTO [dbo].[{0}TABLE]( ", syncObj.Origin));
                    // Reads the name, type, length, precision and scale of each dbo.<Origin>
                    // column. One column definition is generated per row returned.
                    cmd.CommandText = string.Format("SELECT DISTINCT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE  FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '{0}' and TABLE_SCHEMA = 'dbo' ", syncObj.Origin);
                    string properFieldComma = "";
                    string fVar = "";
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {

                            string columnName = reader.GetString("COLUMN_NAME");
                            string columnType = reader.GetString("DATA_TYPE");
                            int columnSize = reader.GetInt("CHARACTER_MAXIMUM_LENGTH");
                            // Each column feeds four strings in parallel: the CREATE definition,
                            // the INSERT column list, the aliased SELECT list (properFieldComma)
                            // and the CHECKSUM argument list (fVar).
                            deleteAndBuildTable.Append(string.Format("[{0}] {1}", columnName, columnType));

                            // In the checksum list, text and ntext columns are cast to
                            // varchar(MAX), because CHECKSUM does not accept those types.
                            if (columnType.ToLower() == "text" || (columnType.ToLower() == "ntext"))
                            {
                                fVar = fVar + " CAST(gs.[" + columnName + "] AS varchar(MAX)), ";
                            }
                            else
                            {
                                fVar = fVar + " gs.["+ columnName + "], ";
                            }

                            properFieldComma = properFieldComma + "gs.[" + columnName + "] as [" + columnName + "], ";
                            fillTable.Append(" [" + columnName + "] ,");
                            // Only varchar, nvarchar and char columns get a length. A length of -1
                            // means MAX, so a varchar of length 30 becomes "[Name] varchar(30),"
                            // and one of length -1 becomes "varchar(max)".
                            if (columnType == "varchar" || columnType == "nvarchar" || columnType == "char")
                            {
                                if (columnSize == -1)
                                    deleteAndBuildTable.Append(string.Format("(max)"));
                                else
                                    deleteAndBuildTable.Append(string.Format("(" + columnSize.ToString() + ")"));
                            }
                            else if (columnType == "numeric" || columnType == "decimal")
                            {
                                // Numeric and decimal columns keep their precision and scale, for
                                // example "[Amount] numeric(19,5) ,".
                                deleteAndBuildTable.Append(string.Format("(" + reader.GetInt("NUMERIC_PRECISION").ToString() + "," + reader.GetInt("NUMERIC_SCALE").ToString() + ") "));
                            }

                            deleteAndBuildTable.Append(",");


                        }
                        
                        // Removing from the last comma drops the trailing ", " from each list. If
                        // no columns were read, both strings stay empty.
                        if (fVar.Contains(','))
                            fVar = fVar.Remove(fVar.LastIndexOf(','));

                        if (properFieldComma.Contains(','))
                            properFieldComma = properFieldComma.Remove(properFieldComma.LastIndexOf(','));
                    }
                    // RowNum is added as the final column after the comma left by the loop, which
                    // closes the CREATE column list. Every copy table therefore has an identity
                    // column that its source does not have.
                    deleteAndBuildTable.Append("[RowNum] [int] IDENTITY(1,1) NOT NULL )");


                    // The last character of the INSERT column list is a comma; it is swapped for
                    // ')'. For example, "INSERT INTO [dbo].[XTABLE](  [A] , [B] ," becomes "...
                    // [B] )".
                    fillTable.Replace(',', ')', fillTable.Length - 1, 1);                    
                    
                    // On insert statement I need to check against checksums where the primary key is = and the switch need to be done twice
                    string checkSum = "";
                    string forPrimaryKeys = "";
                    // Builds the join predicate to the checksum table from the key columns. Keys
                    // EmployeeID and PayCode give " gs.EmployeeID = ck.EmployeeID and  gs.PayCode
                    // = ck.PayCode " once the trailing "and " is cut. KeyValues must not be empty:
                    // with no keys, Remove gets a negative index and the outer catch ends the
                    // whole method.
                    foreach (string s in syncObj.KeyValues)
                    {
                        checkSum += string.Format(" gs.{0} = ck.{0} and ", s);
                        forPrimaryKeys += string.Format("gs.{0}, ", s);
                    }

                    forPrimaryKeys = forPrimaryKeys.Remove(forPrimaryKeys.Length - 2);
                    checkSum = checkSum.Remove(checkSum.Length - 4);
                    string joinComma = "";
                    cmd.CommandText = string.Format("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}_CheckSums' AND TABLE_SCHEMA = 'dbo'",syncObj.Origin);
                    // The change filter is added only when <Origin>_CheckSums exists. Without that
                    // table, the fill copies every row of the source.
                    if((int)cmd.ExecuteScalar() != 0)
                    {
                        // Restricted tables are inner-joined to GO_PayRecordsViewTABLE on check
                        // number, check date, employee and batch, so only detail rows belonging to
                        // copied pay records are kept.
                        if (RestrictedDetailTables.Contains(syncObj.Origin))
                        {
                            joinComma = string.Format(" JOIN GO_PayRecordsViewTABLE pt on pt.CheckNumber = gs.CheckNumber and pt.CheckDate = gs.CheckDate and pt.EmployeeID = gs.EmployeeID and gs.BatchCode = pt.BatchCode ");
                        }

                        if (settings.IsBinaryStream && (companyToSync != null))
                        {
                            joinComma += string.Format(" LEFT JOIN GO_Extras ex on ex.Name = 'CompanyID' ");
                            joinComma += string.Format(" LEFT JOIN GO_Extras ex2 on ex2.Name = 'altCompanyID' ");
                        }
                        // A source row is kept when it has no stored checksum (a new row) or when
                        // its current CHECKSUM differs from the stored one (a changed row).
                        // Unchanged rows are left out of the copy.
                        joinComma += string.Format(" LEFT JOIN [dbo].{1}_CheckSums ck (NOLOCK) on {2} WHERE (ck.CheckSum <> CHECKSUM({0}) or ck.CheckSum is NULL) ", fVar, syncObj.Origin, checkSum);

                        if (settings.IsBinaryStream && (companyToSync != null))
                        {
                            joinComma += " AND COALESCE(ex2.Value, ex.Value, DB_NAME()) = @TheirCompanyID ";
                        }
                    }

                    // Completes the fill, for example "INSERT INTO [dbo].[XTABLE]( [A] , [B] )
                    // SELECT gs.[A] as [A], gs.[B] as [B] FROM X gs (NOLOCK) <joins and filter>".
                    fillTable.Append(string.Format("SELECT {2} FROM {0} gs (NOLOCK) {1} ", syncObj.Origin, joinComma, properFieldComma));

                    sqlCommands.Add(deleteAndBuildTable.ToString());
                    sqlFillCommands.Add(fillTable.ToString());
                }

                // The index is appended after every create statement, so it is built once
                // GO_PayRecordsViewTABLE has been recreated and before any fill joins to it. If
                // that table does not exist, the error is logged like any other failed create.
                sqlCommands.Add("CREATE INDEX IX_GO_PayRecordsViewTABLE_Join ON [dbo].[GO_PayRecordsViewTABLE] ([CheckNumber],[CheckDate],[EmployeeID],[BatchCode]);");

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating all the tables from views");
                SqlCommand command = new SqlCommand();
                command.Connection = scon;
                // One command object is reused for every statement. CommandTimeout is in seconds.
                // @TheirCompanyID is bound once, when a company is given, and is visible to every
                // statement, including those that never reference it.
                command.CommandTimeout = 1000000;
                if (companyToSync != null)
                    command.Parameters.AddWithValue("@TheirCompanyID", companyToSync.TheirCompanyID);

                #region Create bulk to sync tables
                // Each create runs on its own. A failure is logged and the loop continues, so the
                // matching fill is still attempted later.
                foreach (string query in sqlCommands)
                {
                    MultiLogger.WriteToLog("MASTER_LOG", "Current Query: " + query);
                    command.CommandText = query;
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("SCRIPTS_LOG", string.Format("Error creating table.  The follow SQL caused the error: {0}", command.CommandText), ex);
                    }
                }
                #endregion

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Filling all of the tables.");
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("------------------- Start Time: {0} -------------------", DateTime.Now));
                // Fills start only after every create statement has run, so tables created in this
                // call exist before they are filled or joined to.
                foreach (string query in sqlFillCommands)
                {
                    command.CommandText = query;
                    MultiLogger.WriteToLog("SCRIPTS_LOG", string.Format("Running {0} to fill bulktosync table", query));
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("SCRIPTS_LOG", string.Format("Error filling a table.  The follow SQL caused the error: {0}", command.CommandText), ex);
                    }
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("------------------- End Time: {0} -------------------", DateTime.Now));
#pragma warning restore CA2100 // Review SQL queries for security vulnerabilities
            }
            catch (Exception ex)
            {
                // Any error that escapes the loops is logged and swallowed; the caller gets no
                // result and no exception.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Global Fill Exception", ex);
            }
        }

        /// <summary>
        /// Deletes the GO_EmployeePayCodes_CheckSums rows of employees flagged NewEmployee for this
        /// sync in GO_DownloadEmployees. On the next fill those rows have no stored checksum, so
        /// the change filter copies their pay codes again. Errors are logged and are not rethrown.
        /// </summary>
        public void RemoveNewEmployeeFromGOEmployeePayCodeCheckSums(int syncID, TheirCompany theirCompany)
        {
            try
            {
                string dbName = GetDatabase(theirCompany);

                using (SqlConnection con = new SqlConnection(this.settings.CompanyConnectionString(dbName)))
                {
                    con.Open();

                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "DELETE epc FROM GO_EmployeePayCodes_CheckSums epc JOIN GO_DownloadEmployees de ON de.EmployeeID = epc.EmployeeID WHERE de.SyncID = @SyncID AND de.NewEmployee = 1;";
                        cmd.Parameters.AddWithValue("@SyncID", syncID);

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("SCRIPTS_LOG", "Exception removing new employee from GO_EmployeePayCode_CheckSums.", ex);
            }
        }

        /// <summary>
        /// Runs one caller-supplied command on a new connection. Returns true when it completes and
        /// false after logging any exception, so callers detect failure only through the return
        /// value.
        /// </summary>
        public bool FillTable(string connectionString, string commandText)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                // The connection is always new at this point, so it is always opened; the using
                // block closes it after the command runs.
                if (con.State != ConnectionState.Open)
                    con.Open();

                using (SqlCommand command = new SqlCommand())
                {
                command.Connection = con;

                #region Create bulk to sync tables


                command.CommandText = commandText;

                command.CommandTimeout = 100000;// For really big companies

                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Executing fill command: {0}", commandText));
                command.ExecuteNonQuery();
                #endregion

                return true;
                }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("SCRIPTS_LOG", "Exception filling bulk to sync client side table", ex);
                return false;
            }
        }

        #endregion

    }
}
