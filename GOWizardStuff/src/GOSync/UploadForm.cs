/*
 * Builds and sends upload batches through Transmit and reports progress on a small form; each
 * batch starts with Transmit.StartCollectingUploads, adds items with AddUploadFile and is sent by
 * PerformUploads under a folder named after the company. The parameterless DoWorkAndClose gathers
 * local log files and, in data mode, table extracts from every syncing company database, then
 * closes the form. The overload runs or uploads one supplied SQL statement per database, and
 * TruncateTablesAndClose clears listed tables in each database. All three first resolve a data
 * source into the shared GOWizState if none is set yet, and return or skip database work when that
 * fails.
 */
using Syvetix;
using Syvetix.GSUtils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;

namespace GOSync
{
    public partial class UploadForm : Form
    {
        /// <summary>
        /// Shared wizard state; the data source resolved here is written back into it, so later
        /// calls and other holders of the same state reuse it.
        /// </summary>
        private GOWizState ppState;
        /// <summary>
        /// Chooses between data mode (table extracts plus .bin files) and logs-only mode; any
        /// failure to resolve a data source switches it to false.
        /// </summary>
        private bool isData;

        /// <summary>
        /// Controls are created and updated even when silentUpload is true; the form is simply
        /// never shown.
        /// </summary>
        public UploadForm(bool trueForDataFalseForLogs, GOWizState state, bool silentUpload)
        {
            InitializeComponent();

            this.ppState = state;
            this.isData = trueForDataFalseForLogs;

            lbTransmit.Text = "";

            // A silent upload leaves the form hidden, but the work methods still update and
            // finally close it.
            if (!silentUpload)
                Show();
        }
        /// <summary>
        /// For every currently syncing database, chooses one of two clearing paths based on the
        /// lookback query, logging failures per table on the first path.
        /// </summary>
        public void TruncateTablesAndClose(List<string> tablesToTruncate)
        {
            // Resolves the data source only when the state has none; on failure the progress bar
            // is bumped and pending UI messages are pumped so the form stays responsive.
            if (this.ppState.selectedDataSource == null)
            {
                try
                {
                    IGOConnector.IGOConnectorDataSource source = InvisibleFunctions.GetInitializedDataSourceForDataUpload(this.ppState);
                    if (source == null)
                    {
                        this.isData = false;
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error getting initialized datasource from settings for dataupload");
                        this.pbUpload.Increment(1);
                        Application.DoEvents();
                    }
                    else
                        this.ppState.selectedDataSource = source;
                }
                catch (Exception ex)
                {
                    this.isData = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error initializing datasource from settings", ex);
                    this.pbUpload.Increment(1);
                    Application.DoEvents();
                }
            }

            // Nothing can be done without a data source, so the method ends before touching any
            // database.
            if (this.ppState.selectedDataSource == null)
                return;

            foreach (String db in this.ppState.selectedDataSource.GetCurrentlySyncingDatabaseNames())
            {
                // Each connection is disposed at the end of its database's iteration, so
                // connections are not held across databases.
                using (SqlConnection con = this.ppState.selectedDataSource.GetCompanySqlConnection(db))
                {
                    if (con.State == System.Data.ConnectionState.Closed)
                        con.Open();

                    SqlCommand cmd = new SqlCommand
                    {
                        Connection = con,
                        CommandText = "SELECT * FROM GO_Extras WHERE Name like 'CheckLookbackDate%'"

                    };

                    // ExecuteScalar returns null when the query yields no row, so the first branch
                    // runs when no 'CheckLookbackDate%' entry exists in GO_Extras.
                    bool tableExist = cmd.ExecuteScalar() == null;

                    if (tableExist)
                    {

                        foreach (string table in tablesToTruncate)
                        {
                            // Empty entries are skipped so no bare TRUNCATE TABLE statement is
                            // sent; a failing table is logged and the loop continues with the next
                            // one.
                            if (table != string.Empty)
                            {
                                SqlCommand dmCommand = new SqlCommand();
                                dmCommand.Connection = con;
                                // The table name is inserted verbatim, so entries must already be
                                // valid, possibly schema-qualified, table names.
                                dmCommand.CommandText = string.Format("TRUNCATE TABLE {0}", table);

                                try
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.SCRIPTS_LOG, string.Format("Executing Truncate SQL: {0}", dmCommand.CommandText));
                                    dmCommand.ExecuteNonQuery();

                                }
                                catch (Exception ex)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG,
                                        string.Format("Error truncating table {0}.  Exception {1}",
                                        table, ex));
                                }

                            }

                        }
                    }
                    else
                    {
                        foreach (var table in tablesToTruncate)
                        {
                            // Any entry whose name contains either checksum table name deletes the
                            // lookback rows instead of truncating; other entries are truncated.
                            // Here no empty-name check or per-table catch exists, so one failure
                            // ends the loop for the remaining tables.
                            if (table.ToString().Contains("PayRunTransactionChecksums") || table.ToString().Contains("PayRunChecksums"))
                            {
                                SqlUtils.ExecuteNonQuery("DELETE FROM GO_Extras where Name like 'CheckLookbackDate%'", con);
                            }
                            else
                            {
                                SqlUtils.ExecuteNonQuery("TRUNCATE TABLE " + table.ToString(), con);
                            }
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Runs sqlToRun against every syncing database: with sendData it is queued as an extract
        /// file per database and uploaded once after the loop, otherwise it is executed directly
        /// with no upload.
        /// </summary>
        public void DoWorkAndClose(String sqlToRun, bool sendData)
        {
            lbTransmit.Text = "";
            btnUpload.Enabled = false;
            pbUpload.Value = 0;
            pbUpload.Minimum = 0;

            // Opens a new collection so the AddUploadFile calls below belong to this batch and are
            // sent by the later PerformUploads.
            Transmit.StartCollectingUploads();

            if (this.ppState.selectedDataSource == null)
            {
                try
                {
                    IGOConnector.IGOConnectorDataSource source = InvisibleFunctions.GetInitializedDataSourceForDataUpload(this.ppState);
                    if (source == null)
                    {
                        this.isData = false;
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error getting initialized datasource from settings for dataupload");
                        this.pbUpload.Increment(1);
                        Application.DoEvents();
                    }
                    else
                        this.ppState.selectedDataSource = source;
                }
                catch (Exception ex)
                {
                    this.isData = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error initializing datasource from settings", ex);
                    this.pbUpload.Increment(1);
                    Application.DoEvents();
                }
            }

            if (this.ppState.selectedDataSource == null)
                return;

            // A failure in one database is logged inside the loop and does not stop the remaining
            // databases.
            foreach (String db in this.ppState.selectedDataSource.GetCurrentlySyncingDatabaseNames())
            {
                using (SqlConnection con = this.ppState.selectedDataSource.GetCompanySqlConnection(db))
                {
                    if (con.State == System.Data.ConnectionState.Closed)
                        con.Open();

                    try
                    {
                        if (sendData)
                        {
                            string date = $"ConnectorSQL - {db} - {DateTime.Now}";
                            // Slashes in the timestamp would act as path separators in the file
                            // name, so they are replaced with underscores.
                            date = date.Replace('/', '_');
                            Transmit.AddUploadFile(sqlToRun, "ConnectorSQL - " + db + " - " + date + ".dat", con);
                        }
                        else
                        {
                            // Non-send mode executes the statement as a command; nothing is
                            // queued, so the later upload step is skipped as well.
                            new SqlCommand
                            {
                                Connection = con,
                                CommandText = sqlToRun
                            }.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error executing query from the CRM.  Exception: {ex}");
                    }
                }
            }

            try
            {
                if (sendData)
                {
                    string CompanyName = (this.ppState == null ? "Unknown" : InvisibleFunctions.GetCompanyNameFromId(this.ppState.ParentCompanyID));
                    const int maxSize = 2000000;
                    // Files are grouped into a folder built from "_GOData_\" plus the company name
                    // looked up from the state's ParentCompanyID; maxSize is passed as 2000000.
                    Transmit.PerformUploads("_GOData_\\" + CompanyName, false, true, maxSize, null, this.ppState.ParentCompanyID);
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error uploading query data from CRM.  Exception: {ex}");
            }
        }
        /// <summary>
        /// Replaces the shared state used by later calls, including any data source already cached
        /// in the previous state.
        /// </summary>
        public void SetState(GOWizState state)
        {
            this.ppState = state;
        }
        /// <summary>
        /// Collects log and old files from the app folder and its updater sibling, adds .bin files
        /// and filtered table extracts in data mode, uploads everything in one batch, then closes
        /// the form after a short pause.
        /// </summary>
        public void DoWorkAndClose()
        {
            lbTransmit.Text = "";
            btnUpload.Enabled = false;
            pbUpload.Value = 0;
            pbUpload.Minimum = 0;

            // Paths of local files to upload; its count also seeds the progress bar maximum.
            List<String> pUploadFiles = new List<string>();

            Transmit.StartCollectingUploads();

            try
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Detecting files for upload");

                //Tally the files to be uploaded...
                String sName = (isData ? "Data..." : "Logs...");
                lbTransmit.Text = "Gathering " + sName;
                Application.DoEvents();

                // Without an existing app files folder no local files are gathered, yet data-mode
                // extracts can still be uploaded.
                if (InvisibleFunctions.AppFilesLocation != null && System.IO.Directory.Exists(InvisibleFunctions.AppFilesLocation))
                {
                    pUploadFiles.AddRange(System.IO.Directory.GetFiles(InvisibleFunctions.AppFilesLocation, "*.log"));
                    pUploadFiles.AddRange(System.IO.Directory.GetFiles(InvisibleFunctions.AppFilesLocation, "*.old"));
                    // The sibling folder is derived by replacing one folder-name segment of the
                    // app path; if the replacement does not match, the same folder is checked and
                    // its files are added a second time.
                    if (System.IO.Directory.Exists(InvisibleFunctions.AppFilesLocation.Replace("Syvetix Online", "Syvetix Updater")))
                    {
                        pUploadFiles.AddRange(System.IO.Directory.GetFiles(InvisibleFunctions.AppFilesLocation.Replace("Syvetix Online", "Syvetix Updater"), "*.log"));
                        pUploadFiles.AddRange(System.IO.Directory.GetFiles(InvisibleFunctions.AppFilesLocation.Replace("Syvetix Online", "Syvetix Updater"), "*.old"));
                    }
                    if (isData)
                    {
                        pUploadFiles.AddRange(System.IO.Directory.GetFiles(InvisibleFunctions.AppFilesLocation, "*.bin"));
                    }
                }

                // One progress step per local file; data mode adds one step per table per database
                // below, e.g. 4 files, 3 tables and 2 databases give a maximum of 10.
                pbUpload.Maximum = pUploadFiles.Count;
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("I found {0} files to upload", pUploadFiles.Count));

                // Resolving the data source happens after file gathering; if it fails, isData
                // becomes false and only the gathered log files are uploaded.
                if (this.ppState.selectedDataSource == null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "My selected datasource is null");
                    try
                    {
                        IGOConnector.IGOConnectorDataSource source = InvisibleFunctions.GetInitializedDataSourceForDataUpload(this.ppState);
                        if (source == null)
                        {
                            this.isData = false;
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error getting initialized datasource from settings for dataupload");
                            this.pbUpload.Increment(1);
                            Application.DoEvents();
                        }
                        else
                            this.ppState.selectedDataSource = source;
                    }
                    catch (Exception ex)
                    {
                        this.isData = false;
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error initializing datasource from settings", ex);
                        this.pbUpload.Increment(1);
                        Application.DoEvents();
                    }
                }

                if (isData)
                {
                    string[] tablesToUpload = InvisibleFunctions.GetTablesToUpload(this.ppState);
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting db names for upload");
                    List<String> dbNames = this.ppState.selectedDataSource.GetCurrentlySyncingDatabaseNames();
                    pbUpload.Maximum = pbUpload.Maximum + (tablesToUpload.Length * dbNames.Count);
                    // Filters keep rows from the previous calendar year onward, e.g. a current
                    // year of Y gives conditions like CalYr >= Y-1.
                    int lastCalendarYear = DateTime.Now.Year - 1;

                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Company count: " + dbNames.Count);

                    foreach (String db in dbNames)
                    {
                        try
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Getting connection string for {0}", db));
                            using (SqlConnection con = this.ppState.selectedDataSource.GetCompanySqlConnection(db))
                            {
                                if (con.State == System.Data.ConnectionState.Closed)
                                    con.Open();

                                // Upper-cased names of tables that have each filter column, read
                                // from sysobjects and syscolumns, so lookups against
                                // table.ToUpper() are case-insensitive.
                                List<String> onlyCalYr = new List<String>();
                                List<String> onlyYear1 = new List<String>();
                                List<String> onlyChekdate = new List<String>();
                                List<String> onlyRptngyr = new List<String>();

                                using (GSSqlDataReader reader = SqlUtils.GetReader("select so.name from sysobjects so join syscolumns sc on sc.id = so.id where sc.name = 'CalYr'", con))
                                {
                                    while (reader.Read())
                                    {
                                        onlyCalYr.Add(reader.GetString(0).ToUpper());
                                    }
                                }
                                using (GSSqlDataReader reader = SqlUtils.GetReader("select so.name from sysobjects so join syscolumns sc on sc.id = so.id where sc.name = 'YEAR1'", con))
                                {
                                    while (reader.Read())
                                    {
                                        onlyYear1.Add(reader.GetString(0).ToUpper());
                                    }
                                }
                                using (GSSqlDataReader reader = SqlUtils.GetReader("select so.name from sysobjects so join syscolumns sc on sc.id = so.id where sc.name = 'CHEKDATE'", con))
                                {
                                    while (reader.Read())
                                    {
                                        onlyChekdate.Add(reader.GetString(0).ToUpper());
                                    }
                                }
                                using (GSSqlDataReader reader = SqlUtils.GetReader("select so.name from sysobjects so join syscolumns sc on sc.id = so.id where sc.name = 'RPTNGYR'", con))
                                {
                                    while (reader.Read())
                                    {
                                        onlyRptngyr.Add(reader.GetString(0).ToUpper());
                                    }
                                }


                                foreach (String table in tablesToUpload)
                                {
                                    try
                                    {
                                        string filter = null;
                                        // Filter precedence is PRTRAN first (rows created in the
                                        // last 30 days), then RPTNGYR, CHEKDATE, YEAR1 and CalYr;
                                        // a table with several of these columns gets only the
                                        // first match. With no match filter stays null, which
                                        // concatenates as empty text, so the whole table is
                                        // selected.
                                        if (table.ToUpper() == "PRTRAN")
                                        {
                                            filter = " WHERE Crtd_DateTime > dateadd(dd,-30,getdate())";
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "About to add " + table + " to the upload file list with a filter of " + filter);
                                        }
                                        else if (onlyRptngyr.Contains(table.ToUpper()))
                                            filter = "WHERE RPTNGYR >= " + lastCalendarYear;
                                        else if (onlyChekdate.Contains(table.ToUpper()))
                                            filter = "WHERE YEAR(CHEKDATE) >= " + lastCalendarYear;
                                        else if (onlyYear1.Contains(table.ToUpper()))
                                        {
                                            filter = " WHERE YEAR1 >= " + lastCalendarYear;
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Filtering " + table + " off of YEAR1; >= " + lastCalendarYear);
                                        }
                                        else if (onlyCalYr.Contains(table.ToUpper()))
                                        {
                                            filter = " WHERE CalYr >= " + lastCalendarYear;
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Filtering " + table + " off of CalYr; >= " + lastCalendarYear);
                                        }

                                        // For this one parent company id the extract file is named
                                        // by table only; for all others it is prefixed with the
                                        // database name, so files from different databases stay
                                        // distinct.
                                        if (this.ppState.ParentCompanyID == 21263)
                                        {
                                            Transmit.AddUploadFile("SELECT * FROM " + table + " (NOLOCK) " + filter, table + ".dat", con, 1000);

                                        }
                                        else
                                        {
                                            Transmit.AddUploadFile("SELECT * FROM " + table + " (NOLOCK) " + filter, db + "-" + table + ".dat", con, 1000);
                                        }
                                        // The bar advances once per table whether the add succeeds
                                        // or fails, matching the steps counted into Maximum.
                                        pbUpload.Increment(1);
                                        Application.DoEvents();
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Unable to get data from " + table);
                                        pbUpload.Increment(1);
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure opening or reading one database is logged and the loop
                            // moves on to the next database.
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error uploading data. More Info: ", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error uploading data. More Info: ", ex);
            }

            try
            { 
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Gathering Logs for upload...");
                // Data mode uploads even with no local files because table extracts may already be
                // queued.
                if (pUploadFiles.Count > 0 || isData)
                {
                    lbTransmit.Text = "Transferring Files...";
                    Application.DoEvents();
                    foreach (string s in pUploadFiles)
                    {
                        string filePath = s;
                        // A bare file name with no directory part is made absolute under the app
                        // files folder before queuing.
                        if (System.IO.Path.GetFileName(s) == s)
                        {
                            filePath = InvisibleFunctions.AppFilesLocation + "\\" + s;
                        }
                        try
                        {
                            pbUpload.Increment(1);
                            Application.DoEvents();

                            Transmit.AddUploadFile(filePath);
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Error while uploading " + s);
                            pbUpload.Increment(1);
                            Application.DoEvents();
                        }
                    }

                    // Forced to full because failed or skipped steps may leave the bar short of
                    // Maximum.
                    pbUpload.Value = pbUpload.Maximum;
                    Application.DoEvents();
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting companyName for upload location");
                    // Unlike the overload, the company name and id here come from the selected
                    // certificate rather than from the state.
                    string CompanyName = (this.ppState == null ? "Unknown" : InvisibleFunctions.GetCompanyNameFromId(QuaraNo.CertManager.Instance.SelectedCert.ParentCompanyID));
                    const int maxSize = 2000000;
                    Transmit.PerformUploads("_GOData_\\" + CompanyName, false, true, maxSize, null, QuaraNo.CertManager.Instance.SelectedCert.ParentCompanyID);
                    lbTransmit.Text = "Transfer Complete";
                }
                else
                    lbTransmit.Text = "No files found to transfer";
            }

            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error uploading logs. More Info...", ex);
            }

            // Runs even after an upload error, so the form always finishes at full progress and
            // closes.
            pbUpload.Value = pbUpload.Maximum;
            Application.DoEvents();
            // Blocks the UI thread for two seconds so the final status text stays visible before
            // Close.
            Thread.Sleep(2000);
            Close();
        }

        public void btnUpload_Click(object sender, EventArgs e)
        {

        }
    }
}
