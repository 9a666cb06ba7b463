/*
 * Moves a downward sync into the GP company database. DoDownSync first pulls the sync package into
 * download tables over one connection. It stops early if new employees conflict with existing
 * ones. Otherwise it walks each download table and runs that table's stored procedure or a
 * dedicated handler to push the rows into GP tables. Failures are tracked in two lists:
 * erroredUpdateTables holds destination names and erroredDownloadTables holds origin names.
 * RunDownsyncProc fills the same lists, so origins that finish clean can be reported through
 * UpdateWaitingForDownloadBit, while errored origins are added to the shared DownloadErrorTables
 * field. Custom-field updates and payroll batch lookup or creation are handled by the private
 * helpers further down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ElreNo;
using QuaraNo.GOSyncWebSecureService;
using Syvetix;
using Syvetix.GSUtils;
using IGOConnector;
using static Syvetix.SqlUtils;
using static ElreNo.GOSyncWebServiceHandler;

namespace GP_GOConnector
{
    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// Returns true when an error was seen, including the early return on new-employee
        /// conflicts. The progress bar and label are updated on the calling thread while each
        /// procedure runs.
        /// </summary>
        public bool DoDownSync(
            int parentCompanyID,
            int syncID,
            TheirCompany companyToSync, //'Their' companies in these interface methods refer to the foreign systems that we are connecting to. (GP here.)
            System.Windows.Forms.ProgressBar prog,
            System.Windows.Forms.Label individualProgress,
            System.Windows.Forms.Button cancelButton)
        {
            // Set by DownloadSyncDataFromSyvetix and then passed into every RunDownsyncProc call.
            // That method returns either the value it was given or true, so once the flag is set
            // it stays set.
            bool errorOccurred = false;

            // Download the GO Sync package to the GP Download Tables
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Downward Sync started...");

            // Get the client database to which we're going to sync stuff
            var database = GetDatabase(companyToSync);

            // Declare lists of table and procs that we're goign to use to sync down from the download tables to the
            // client database.
            var erroredDownloadTables = new List<string>();
            // Holds download-table (destination) names. erroredDownloadTables holds origin names,
            // and only those origins decide what is reported as clean at the end.
            var erroredUpdateTables = new List<string>();
            // Filled by RunDownsyncProc with the origin of each table whose procedure returned no
            // rows.
            var correctlySyncedUpdateTables = new List<string>();

            // Two connections are needed because handlers such as DoCustomFieldsDownsync read on
            // con while writing on con2. Both are disposed in the finally block, including on the
            // early return for conflicts.
            var con = GetCompanySqlConnection(database);

            var con2 = GetCompanySqlConnection(database);

            try
            {
            // Opens each connection only if it is not already open, so a connection handed back
            // open is used as it is.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            if (con2.State != ConnectionState.Open)
            {
                con2.Open();
            }


            // The default list is adjusted per company. The same list is then used for every
            // origin lookup and for the final clean-origin report.
            var downObjects = GetObjectsToSyncDown();
            downObjects = GetObjectsToSyncDownCustom(downObjects);

            // Fills the download tables over con. Its result becomes the starting value of
            // errorOccurred.
            errorOccurred = DownloadSyncDataFromSyvetix(
                downObjects,
                erroredDownloadTables,
                prog,
                individualProgress,
                parentCompanyID,
                syncID,
                con,
                Guid.Empty
            );


            #region New Employee Check
            // Runs before any table procedure, because a conflict aborts the whole downsync and
            // nothing is moved into GP.
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Checking first if we have new employees downsyncing, and if any conflict.");
            using (var checkCmd = con.CreateCommand())
            {
                checkCmd.CommandText = "GO_GetNewEmployeeConflicts";
                checkCmd.CommandType = CommandType.StoredProcedure;
                // Limits the conflict check to the employees downloaded for this sync.
                checkCmd.Parameters.Add("SyncID", SqlDbType.Int).Value = syncID;

                var conflicts = new List<EmployeeConflict>();
                using (var reader = (GSSqlDataReader)checkCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var conflict = new EmployeeConflict
                        {
                            EmployeeID = reader.GetString("EmployeeID"),
                            ExistingEmployeeFirstName = reader.GetString("ExistingEmployeeFirstName"),
                            ExistingEmployeeLastName = reader.GetString("ExistingEmployeeLastName"),
                            ExistingEmployeeSSN = reader.GetString("ExisitingEmployeeSSN"),
                            ExistingEmployeeDateOfBirth = reader.GetDate("ExistingEmployeeDateOfBirth")
                        };

                        conflicts.Add(conflict);
                    }
                }

                // On any conflict the conflicts are logged and emailed, OutboundNewEmployees is
                // put in the shared error list, and the method returns true.
                // UpdateWaitingForDownloadBit is then never called, so no origin is reported
                // clean.
                if (conflicts.Count != 0)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", $"{conflicts.Count} employee conflicts were found. Sending up conflicts to GO.");
                    var conflictsToSend = new NewEmployeeConflicts
                    {
                        SyncID = syncID,
                        EmployeeConflicts = conflicts.ToArray()
                    };

                    LogAndEmailNewEmployeeConflicts(conflictsToSend);
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Conflicts sent up to GO, adding table to error list and canacelling further downsyncing.");

                    DownloadErrorTables.Add("OutboundNewEmployees");
                    return true;
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", "No conflicts found. Continuing with downsync.");
            }
            #endregion


            // Maps each download table name to the stored procedure that moves its rows. Tables
            // are processed in the order the Keys collection yields them.
            var tables = GetDownloadTablesAndProcs();

            var individualProgMessage = "Moving Data To GP... ";

            var benefitsTableAlreadySynced = false;
            var benefitsTables = new[] {
                "GO_DownloadBenefitDependents",
                "GO_DownloadBenefitCoverages",
                "GO_DownloadEmployeeBenefitCoverages"
            };

            // Benefits handling depends on whether the GO_SendBenefitInfoToGP routine exists in
            // this company database.
            var benefitsConfigured = ExecuteScalarInt("SELECT COUNT(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_NAME = 'GO_SendBenefitInfoToGP'", con) > 0;

            // When the HRORI012 table is missing, GO_DownloadEmployeeI9 is skipped without an
            // error, and its origin still counts as clean.
            var isI9Enabled = ExecuteScalarInt("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'HRORI012'", con) > 0;

            string sqlCollation;
            // The collation is read only so it can be written to the log.
            using (var collationCmd = new SqlCommand("SELECT collation_name FROM sys.databases WHERE [name] = @name", con))
            {
                collationCmd.Parameters.AddWithValue("@name", con.Database);
                sqlCollation = collationCmd.ExecuteScalar() as string;
            }
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Database: " + con.Database + ", Collation: " + (sqlCollation ?? String.Empty));

            foreach (var table in tables.Keys)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "table: " + table + ", proc: " + tables[table]);

                // True only for the first benefits table the loop reaches, because the flag below
                // is set for any benefits table whether or not its procedure ran. Example: if
                // GO_DownloadBenefitDependents comes first with zero rows and the routine exists,
                // its procedure still runs; the other two benefits tables then need rows of their
                // own.
                var runBenefitsProc = benefitsTables.Contains(table) && benefitsConfigured && !benefitsTableAlreadySynced;
                // Counts this sync's rows in the download table. Any nonzero count, not only error
                // rows, lets the table's procedure run.
                var tableHasErrors = ExecuteScalarInt($"SELECT COUNT(*) FROM {table} WHERE SyncID = {syncID}", con) > 0;
                if (benefitsTables.Contains(table))
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", $"This is a benefits table. Do I need to run the benefits proc? {runBenefitsProc}");
                }

                try
                {
                    // now calling procs for downloading expenses even if they dont have expenses installed
                    if (table == "GO_DownloadExpenses" || runBenefitsProc || tableHasErrors)
                    {
                        // Catches failures from handlers and procedures so the loop moves on to
                        // the next table.
                        try
                        {

                            // These four tables use dedicated handlers instead of tables[table].
                            // They report failure by throwing, which lands in the catch below.
                            if (table == "GO_DownloadEmployeeCustomFields")
                            {
                                DoCustomFieldsDownsync(syncID, con, con2);
                            }
                            else if (table == "GO_DownloadDirectDeposit")
                            {
                                // Direct deposit needs a third connection, which is opened for
                                // this call only and disposed right after.
                                using (var con3 = GetCompanySqlConnection(database))
                                {
                                    DownloadDirectDepositLines(syncID, con, con2, con3);
                                }
                            }
                            else if (table == "GO_DownloadEmployeeRetirementElectionTiers")
                            {
                                DoEmployeeTierDownsync(con, con2, syncID);
                            }
                            else if (table == "GO_DownloadTimesheetEntries")
                            {
                                DoTimesheetImport(syncID, parentCompanyID, companyToSync.TheirCompanyID, con, con2, Guid.Empty);
                            }
                            else if (table == "GO_DownloadEmployeeI9" && !isI9Enabled) { }
                            else
                            {
                                // DoEvents lets the form repaint the reset bar and the table name
                                // before the procedure blocks this thread, for up to its 30-minute
                                // timeout.
                                prog.Value = prog.Minimum;
                                individualProgress.Text = individualProgMessage + table;
                                System.Windows.Forms.Application.DoEvents();

                                // Kept as a list so @FacilityID can be appended for the second
                                // call on binary-stream companies.
                                List<SqlParameter> paramList = new List<SqlParameter>()
                                {
                                    new SqlParameter("@SyncID", syncID)
                                };

                                errorOccurred = RunDownsyncProc(
                                    syncID,
                                    table,
                                    tables[table],
                                    paramList.ToArray(),
                                    errorOccurred,
                                    erroredDownloadTables,
                                    erroredUpdateTables,
                                    correctlySyncedUpdateTables,
                                    con,
                                    downObjects
                                );

                                // Binary-stream companies run GO_AddBinaryStreamEmployee after the
                                // employee procedure. It reuses the same @SyncID parameter object,
                                // which works only because RunDownsyncProc clears its command's
                                // parameters. Errors from it are recorded under the same table
                                // name.
                                if (table == "GO_DownloadEmployees" && IsBinaryStream)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "This is a binary stream company, we need to add Facility ID to parameters to run this proc.");
                                    paramList.Add(new SqlParameter("@FacilityID", companyToSync.TheirCompanyID));

                                    errorOccurred = RunDownsyncProc(
                                        syncID,
                                        table,
                                        "GO_AddBinaryStreamEmployee",
                                        paramList.ToArray(),
                                        errorOccurred,
                                        erroredDownloadTables,
                                        erroredUpdateTables,
                                        correctlySyncedUpdateTables,
                                        con,
                                        downObjects
                                    );
                                }

                                prog.Value = prog.Maximum;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Records the destination once, then maps it back to its origin with
                            // FirstOrDefault. If no sync object has this destination, reading
                            // .Origin on null throws, and that is logged instead.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error executing stored proc to send data from download tables to GP tables. Current table: " + table, ex);
                            errorOccurred = true;

                            if (!erroredUpdateTables.Contains(table))
                            {
                                erroredUpdateTables.Add(table);

                                try
                                {
                                    string correspondingOrigin = downObjects.Where(so => so.Destination == table).FirstOrDefault().Origin;
                                    if (!erroredDownloadTables.Contains(correspondingOrigin))
                                    {
                                        erroredDownloadTables.Add(correspondingOrigin);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error while gathering origin table of failed table proc. Clientside table: " + table, ex1);
                                }

                            }

                            // A second lookup that uses SingleOrDefault. It throws and logs when
                            // more than one sync object shares this destination. When one origin
                            // is found, it is added unless the first lookup already added it.
                            string origin = null;
                            try
                            {
                                origin = downObjects.Where(so => so.Destination == table).SingleOrDefault().Origin;
                            }
                            catch (Exception)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Unable to find the sync origin for download table:  " + table);
                            }
                            if (origin != null)
                            {
                                if (!erroredDownloadTables.Contains(origin))
                                {
                                    erroredDownloadTables.Add(origin);
                                }
                            }
                        }
                    }

                    // Set for every benefits table reached, so only the first one can be forced to
                    // run by runBenefitsProc.
                    if (benefitsTables.Contains(table))
                    {
                        benefitsTableAlreadySynced = true;
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Global exception while downloading sync information", ex);
                    erroredDownloadTables.Add(table);
                }
            }

            individualProgress.Text = "";
            prog.Value = prog.Maximum;
            System.Windows.Forms.Application.DoEvents();

            // Collects origins with no recorded error; these are the only names passed to
            // UpdateWaitingForDownloadBit.
            List<string> erredempty = new List<string>();

            MultiLogger.WriteToLog("UNABRIDGED_LOG", "Errored tables: " + string.Join(", ", erroredDownloadTables));

            //If a table has not errored, we need to send a command to set the download bit col to 1.
            foreach (var syncObj in downObjects)
            {
                if (!erroredDownloadTables.Contains(syncObj.Origin))
                {
                    erredempty.Add(syncObj.Origin);
                }
                else
                {
                    // DownloadErrorTables is instance state that outlives this call, so the
                    // Contains check keeps each origin in it only once.
                    if (!DownloadErrorTables.Contains(syncObj.Origin))
                    {
                        DownloadErrorTables.Add(syncObj.Origin);
                    }
                }
            }

            // Running post-sync updates here for GP-specific things
            MultiLogger.WriteToLog("ABRIDGED_LOG", $"Parent CompanyID: {ParentCompanyID}");
            // Compares the ParentCompanyID property, not the parentCompanyID argument. The UPDATE
            // runs on con after every table has been processed, and it sets JOBTITLE in UPR10302
            // for rows whose UPRTRXCD matches the listed patterns and whose COMPTRTP is 1.
            if (ParentCompanyID == 29683)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Running GalleDex custom post sync UPDATE");
                using (SqlCommand fixBadTrxJobTitles = new SqlCommand("UPDATE [dbo].[UPR10302] SET [JOBTITLE] = 'ZNOSPL' WHERE ([UPRTRXCD] LIKE 'ON%' OR [UPRTRXCD] LIKE 'XGROW%' OR [UPRTRXCD] LIKE 'XM%' OR [UPRTRXCD] IN ('ADMIT', 'SUPER')) AND [COMPTRTP]= 1", con))
                {
                    fixBadTrxJobTitles.ExecuteNonQuery();
                }
            }

            //Call the WebService with the comma seperated list of tables that we downloaded so that the bit can be set to 1 in the DB.
            MultiLogger.WriteToLog("ABRIDGED_LOG", $"Updating Waiting for downloadbit for the following tables: {String.Join(", ", erredempty.ToArray())}");
            // Clean origins are reported even when errorOccurred is true, so a partial downsync
            // still marks its successful tables.
            UpdateWaitingForDownloadBit(companyToSync.TheirCompanyID, syncID, erredempty.ToArray());

            // Returning inside the try still runs the finally block, which disposes both
            // connections.
            return errorOccurred;
            }
            finally
            {
                con2.Dispose();
                con.Dispose();
            }
        }

        /// <summary>
        /// Changes the list passed in and returns that same instance.
        /// </summary>
        private List<SyncObject> GetObjectsToSyncDownCustom(List<SyncObject> downwardSyncObjects)
        {
            // If no OutboundTimesheetEntries entry exists, FindIndex returns -1 and RemoveAt
            // throws ArgumentOutOfRangeException, which propagates out of DoDownSync. The
            // replacement is appended at the end of the list, and its destination
            // GO_DownloadTimesheetEntries still reaches the timesheet handler.
            if (ParentCompanyID == 17838)
            {
                // This company has special downsync requirements for timesheets, so the default
                // timesheet sync request is exchanged for a custom one.
                downwardSyncObjects.RemoveAt(downwardSyncObjects.FindIndex(i => i.Origin == "OutboundTimesheetEntries"));
                downwardSyncObjects.Add(new SyncObject("OutboundTimesheetEntries_NORNENIA", "GO_DownloadTimesheetEntries", null));
            }

            return downwardSyncObjects;
        }

        /// <summary>
        /// Encapsulates the boilerplate around running downsync procedures.
        /// </summary>
        /// <param name="syncID">ID of the sync in the GO database.</param>
        /// <param name="table">Name of the parent/interface table we're downloading data from.</param>
        /// <param name="proc">Name of the procedure to run.</param>
        /// <param name="parameters">An array of SqlParameters to be passed into the procedure each time it runs. The caller is resposible for populating this. Use a list to make it simpler.</param>
        /// <param name="errorOccurred">Boolean value denoting whether or not the caller's logic knows that a previous error happened.</param>
        /// <param name="downloadErrorTables">List of name strings denoting interface tables where errors occurred.</param>
        /// <param name="UpdateErrorTables">List of name strings denoting sync objects where errors occurred.</param>
        /// <param name="CorrectlyDownsyncTables">List of name strings denoting sync objects downsunk correctly.</param>
        /// <param name="con">SqlConnection to be used to interact with the database.</param>
        /// <param name="downObjects">List of SyncObjects used as the reference for directions/origins + destinations.</param>
        private bool RunDownsyncProc(
            int syncID,
            string table,
            string proc,
            SqlParameter[] parameters,
            bool errorOccurred,
            List<string> downloadErrorTables,
            List<string> UpdateErrorTables,
            List<string> CorrectlyDownsyncTables,
            SqlConnection con,
            List<SyncObject> downObjects)
        {
            // The command is disposed when this block exits, on both the success path and the
            // exception path.
            using (SqlCommand com = new SqlCommand(proc, con))
            {
                com.Parameters.AddRange(parameters);
                com.CommandType = CommandType.StoredProcedure;
                com.CommandTimeout = 1800; // 30 minutes
                try
                {
                    using (GSSqlDataReader rd = (GSSqlDataReader)com.ExecuteReader())
                    {
                        // A procedure reports failure by returning a row and success by returning
                        // none. Only the first row is read.
                        if (rd.Read())
                        {
                            // Column names are uppercased so the presence checks ignore case. Each
                            // error field is read only if the procedure returned that column; for
                            // example, a row with only ErrorNumber and ErrorMessage logs those two
                            // and leaves the other fields at their defaults.
                            var colNames = new List<string>();
                            for (int i = 0; i < rd.FieldCount; i++)
                            {
                                colNames.Add((rd.GetName(i) ?? "").ToUpper());
                            }
                            // If we recived an error, populate and error model and serialize it to test it out.
                            var err = new SqlProcedureError();
                            if (colNames.Contains("ERRORNUMBER"))
                            {
                                err.ErrorNumber = rd.GetInt("ErrorNumber");
                            }
                            if (colNames.Contains("ERRORSEVERITY"))
                            {
                                err.ErrorSeverity = rd.GetInt("ErrorSeverity");
                            }
                            if (colNames.Contains("ERRORSTATE"))
                            {
                                err.ErrorState = rd.GetInt("ErrorState");
                            }
                            if (colNames.Contains("ERRORPROCEDURE"))
                            {
                                err.ProcedureName = rd.GetString("ErrorProcedure");
                            }
                            if (colNames.Contains("ERRORLINE"))
                            {
                                err.ErrorLine = rd.GetInt("ErrorLine");
                            }
                            if (colNames.Contains("ERRORMESSAGE"))
                            {
                                err.ErrorMessage = rd.GetString("ErrorMessage");
                            }
                            if (colNames.Contains("FRIENDLYMESSAGE"))
                            {
                                err.FriendlyMessage = rd.GetString("FriendlyMessage");
                            }
                            // This path logs and marks tables but does not change the flag;
                            // errorOccurred is returned exactly as it was passed in.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "An error occurred while running stored procedure " + proc + " Error: " + json.Serialize(err));


                            // Records the destination once and maps it to its origin. A missing
                            // sync object makes .Origin throw on null, which is caught and logged.
                            if (!UpdateErrorTables.Contains(table))
                            {
                                UpdateErrorTables.Add(table);

                                try
                                {
                                    string correspondingOrigin = downObjects.Where(so => so.Destination == table).FirstOrDefault().Origin;
                                    if (!downloadErrorTables.Contains(correspondingOrigin))
                                    {
                                        downloadErrorTables.Add(correspondingOrigin);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error while gathering origin table of failed table proc. Clientside table: " + table, ex1);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // Single requires exactly one sync object with this destination.
                                // Zero or several matches throw and are logged, and the table is
                                // then counted neither as correct nor as errored.
                                CorrectlyDownsyncTables.Add(downObjects.Where(s => s.Destination == table).Select(s => s.Origin).Single());
                            }
                            catch (Exception ex)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception adding correct table", ex);
                            }
                        }
                    }



                }
                catch (Exception ex)
                {
                    // When the procedure itself throws, the same bookkeeping is done and true is
                    // returned.
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error executing stored proc to send data from download tables to GP tables. Current table: " + table, ex);

                    if (!UpdateErrorTables.Contains(table))
                    {
                        UpdateErrorTables.Add(table);
                        try
                        {
                            string correspondingOrigin = downObjects.Where(so => so.Destination == table).FirstOrDefault().Origin;
                            if (!downloadErrorTables.Contains(correspondingOrigin))
                            {
                                downloadErrorTables.Add(correspondingOrigin);
                            }
                        }
                        catch (Exception ex1)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error while gathering origin table of failed table proc. Clientside table: " + table, ex1);
                        }
                    }

                    errorOccurred = true;
                }

                // Detaches the parameters, because ADO.NET refuses to add a SqlParameter that
                // still belongs to another command's collection. This is what lets the caller pass
                // the same objects again.
                com.Parameters.Clear();
            }
            return errorOccurred;
        }


        /// <summary>
        /// Reads on con and writes on con2, because con is busy with the open reader while the
        /// updates run.
        /// </summary>
        private static void DoCustomFieldsDownsync(int syncID, SqlConnection con, SqlConnection con2)
        {
            bool updateFailed = false;
            try
            {
                string check = $"SELECT * FROM GO_DownloadEmployeeCustomFields WHERE SyncID = {syncID}";
                using (SqlCommand com = new SqlCommand(check, con))
                {
                    using (SqlDataReader rd = com.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            char[] delim = new char[] { '.' };
                            // Ordinal 3 holds a three-part name split on dots. Because the split
                            // count is 3, any further dots stay in the third part. A name with
                            // fewer than three parts throws IndexOutOfRangeException, which the
                            // outer catch logs and rethrows, stopping the remaining rows.
                            var tableN = rd.GetString(3);
                            var fullTable = new string[]
                            {
                        tableN.Split(delim, 3)[0],
                        tableN.Split(delim, 3)[1],
                        tableN.Split(delim, 3)[2]
                            };

                            // Example: "[dbo].[UPR00100].[COL]" gives "UPDATE [dbo].[UPR00100] SET
                            // [COL] = @value WHERE EMPLOYID = @emp ", with ordinal 2 as the
                            // employee and ordinal 4 as the value.
                            string build = $"UPDATE {QuoteIdentifier(fullTable[0])}.{QuoteIdentifier(fullTable[1])} SET ";
                            string where = "";

                            build += $"{QuoteIdentifier(fullTable[2])} = @value ";

                            string emp = rd.GetString(2);
                            // Compared against the raw split part, so the table must be written
                            // with its brackets. An unbracketed "UPR00100" falls through to WHERE
                            // 1=2, so the UPDATE runs and changes no rows.
                            if (fullTable[1] == "[UPR00100]")
                            {
                                where = "WHERE EMPLOYID = @emp ";
                            }
                            else if (fullTable[1] == "[EU010130]")
                            {
                                where = "WHERE EMPID_I = @emp ";
                            }
                            else
                            {
                                where = $"WHERE 1=2";
                            }

                            build += where;

                            using (SqlCommand com2 = new SqlCommand(build, con2))
                            {
                                // GetString throws on a NULL column. That happens outside the
                                // inner try, so it ends the whole loop through the outer catch.
                                com2.Parameters.AddWithValue("@value", rd.GetString(4));
                                com2.Parameters.AddWithValue("@emp", emp);
                                // A failed update is logged and the loop continues. After all rows
                                // are done, one exception reports that at least one update failed.
                                try
                                {
                                    com2.ExecuteNonQuery();
                                }
                                catch (Exception ex2)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception updating GP custom fields, ex2", ex2);
                                    updateFailed = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception updating GP custom fields, ex1", ex1);
                // Rethrows so DoDownSync's catch marks the custom-fields table as errored.
                throw;
            }
            if (updateFailed)
            {
                throw new Exception("One or more GP custom field updates failed.");
            }
        }

        /// <summary>
        /// Strips one pair of surrounding brackets and unescapes "]]", then escapes every "]" and
        /// wraps the result in brackets. Examples: "UPR00100" becomes "[UPR00100]", "[a]]b]"
        /// becomes "a]b" and then "[a]]b]", and null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            var part = (name ?? "").Trim();
            if (part.Length >= 2 && part[0] == '[' && part[part.Length - 1] == ']')
            {
                part = part.Substring(1, part.Length - 2).Replace("]]", "]");
            }
            return "[" + part.Replace("]", "]]") + "]";
        }


        /// <summary>
        /// Returns a usable batch name, or null when all ten candidate names exist but are
        /// unusable. The FacilityID parameter is added only on binary-stream companies.
        /// </summary>
        string CreateEmployeePayBatch(string theirCompanyID, string suggestedBatchName, SqlConnection con)
        {
            string createdBatch = null;

            if (String.IsNullOrEmpty(suggestedBatchName))
            {
                suggestedBatchName = "GS_BATCH";
            }

            string batchName = suggestedBatchName;
            // Truncated to 14 characters so a one-digit suffix gives at most 15.
            if (batchName.Length > 14)
            {
                batchName = batchName.Substring(0, 14);
            }

            var batchToUseForCreation = batchName;

            // Tries the base name, then the base name followed by 1 through 9. Example:
            // "TIMESHEETS_WEEKLY" becomes "TIMESHEETS_WEE", and then "TIMESHEETS_WEE1",
            // "TIMESHEETS_WEE2" and so on.
            for (var batchNameBumpCount = 0; batchNameBumpCount < 10; batchNameBumpCount++)
            {
                if (batchNameBumpCount > 0)
                {
                    batchToUseForCreation = $"{batchName}{batchNameBumpCount}";
                }

                var doesBatchExist = false;

                var isUsable = IsBatchCreatedAndUsable(con, batchToUseForCreation, out doesBatchExist);
                if (isUsable)
                {
                    createdBatch = batchToUseForCreation;
                    break;
                }
                else
                {
                    if (doesBatchExist) //If we find a partial batch, we try the next batch name.
                    {
                        continue;
                    }

                    // Reached only when no batch with this name exists. The batch is created with
                    // a fixed description.
                    string batchCreationProc = "[dbo].[GO_CREATE_EXPENSE_BATCH]";
                    using (var cmd = new SqlCommand(batchCreationProc, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@batchName", batchToUseForCreation);
                        cmd.Parameters.AddWithValue("@batchDesc", "Timesheet entries approved via SyvetixOnline.com");
                        if (IsBinaryStream)
                        {
                            cmd.Parameters.AddWithValue("@FacilityID", theirCompanyID);
                        }
                        cmd.ExecuteNonQuery();
                    }

                    // Rechecks after creation. If the new batch is still not usable, the method
                    // throws instead of trying the next name.
                    isUsable = IsBatchCreatedAndUsable(con, batchToUseForCreation, out doesBatchExist);
                    if (isUsable)
                    {
                        createdBatch = batchToUseForCreation;
                        break;
                    }
                    else
                    {
                        throw new Exception("I tried to create a batch to put time entries into, but it wasn't OK afterwards. Aborting the batch.");
                    }
                }
            }

            return createdBatch;
        }

        /// <summary>
        /// The out parameter reports whether a UPR10301 row with this BACHNUMB and UPRBCHOR = 1
        /// exists. The method returns true only if such a row also has UPRBCHMK = 0.
        /// </summary>
        static bool IsBatchCreatedAndUsable(SqlConnection con, string desiredBatchName, out bool doesBatchNameExist)
        {
            doesBatchNameExist = false;
            var configured = false;

            var sql = "IF EXISTS (SELECT * FROM UPR10301 (NOLOCK) WHERE BACHNUMB = @batchName AND UPRBCHOR = 1) SELECT CAST(1 as bit) ELSE SELECT CAST(0 as bit)";
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddWithValue("@batchName", desiredBatchName);
                // Both queries always return one bit value, so ExecuteScalar yields a bool that
                // can be cast directly.
                doesBatchNameExist = (bool) cmd.ExecuteScalar();
            }

            // The second query runs only when the first found a row, so configured stays false for
            // a missing batch.
            if (doesBatchNameExist)
            {
                sql = "IF EXISTS (SELECT * FROM UPR10301 (NOLOCK) WHERE BACHNUMB = @batchName AND UPRBCHOR = 1 AND UPRBCHMK = 0) SELECT CAST(1 as bit) ELSE SELECT CAST(0 as bit)";
                using (var cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@batchName", desiredBatchName);
                    configured = (bool) cmd.ExecuteScalar();
                }
            }

            return (doesBatchNameExist && configured);
        }
    }
}
