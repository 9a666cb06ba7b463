using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Compression;
using System.Data.SqlClient;
using IGOConnector;
using Syvetix;
using Syvetix.GSUtils;
using ElreNo;
using System.Windows.Forms;
using System.Data;
using QuaraNo.GOSyncWebSecureService;
using QuaraNo;
using System.Web.Script.Serialization;

namespace GP_GOConnector
{
    public partial class GP_Connector : IGOConnectorDataSource
    {
        private void DoTimesheetImport(int syncID, int parentCompanyID, string theirCompanyID, SqlConnection con, SqlConnection con2, Guid SyncSecretKey)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: entered method");

            try
            {
                Dictionary<int, List<int>> timesheetsForBatchIDs = new Dictionary<int, List<int>>();
                Dictionary<int, string> batchNamesForBatchIDs = new Dictionary<int, string>();

                MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: got ws");

                // load all the original batch names/IDs.
                string sql = "SELECT DISTINCT [TimesheetID], [BatchID], [GOBatchName] FROM [dbo].[GO_DownloadTimesheetEntries] (NOLOCK) WHERE [SyncID] = @SyncID ORDER BY [BatchID]";
                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@SyncID", syncID);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            int timesheetID = rdr.GetInt32(0);
                            int batchID = rdr.GetInt32(1);
                            string batchName = rdr.GetString(2);

                            if (!timesheetsForBatchIDs.Keys.Contains(batchID))
                            {
                                timesheetsForBatchIDs.Add(batchID, new List<int>());
                            }

                            batchNamesForBatchIDs[batchID] = batchName;
                            if (!timesheetsForBatchIDs[batchID].Any(ti => ti == timesheetID))
                            {
                                timesheetsForBatchIDs[batchID].Add(timesheetID);
                            }
                        }
                    }
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: got timesheetsForBatchNames filled");

                foreach (int batchID in timesheetsForBatchIDs.Keys)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: new batch; " + batchID.ToString() + "; " + batchNamesForBatchIDs[batchID]);

                    List<TimesheetSqlError> errors = new List<TimesheetSqlError>();

                    // First create a pay batch that we can use for all the employees. Then we got through
                    // each employee in the batch, update the necessary GO tables and link the pay batch.
                    // We don't wind the batch back at all at this point because we want to keep a record
                    // and tell technically minded folks who try to fix the errors where we got if the case
                    // that we can't find where the rest of the entry is.
                    string actualBatchName = null;
                    try
                    {
                        try
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling CreateEmployeePatBatch");
                            actualBatchName = CreateEmployeePayBatch(theirCompanyID, batchNamesForBatchIDs[batchID], con);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("CreateEmployePayBatch", ex);
                        }

                        if (actualBatchName == null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "NULL actualBatchName");
                            throw new ArgumentNullException("actualBatchName", "actualBatchName came back from CreateEmployeePayBatch as null, meaning we couldn't create a batch for " + batchNamesForBatchIDs[batchID]);
                        }

                        // this needs to hapen before any time entry because it'll crash when it's doing the p/r pay transaction marry up if
                        // the p/r employee records aren't there yet. If it's null, we don't really care because it means they aren't
                        // using PAM.

                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Checking for PAM");

                        bool hasPam = false;

                        using (SqlCommand cmd = new SqlCommand("IF(EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PA10001')) BEGIN SELECT CAST(1 AS BIT) END ELSE BEGIN SELECT CAST(0 AS BIT) END", con))
                        {
                            cmd.CommandType = CommandType.Text;
                            hasPam = (bool)cmd.ExecuteScalar();
                        }

                        if (hasPam)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Has PAM");

                            try
                            {
                                using (SqlCommand cmd = new SqlCommand("GO_CreatePAMPreProcessingTable", con))
                                {
                                    cmd.CommandTimeout = 300;
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    cmd.Parameters.AddWithValue("@SyncID", syncID);
                                    cmd.Parameters.AddWithValue("@BatchID", batchID);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("GO_CreatePAMPreProcessingTable", ex);
                            }

                        }


                        MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: Finished timesheetsForBatchIDs");
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "There was a problem resulting in an exception creating a timesheet pay batch. I'm going to log the error and move to the next batch.", ex);
                        foreach (int timesheetId in timesheetsForBatchIDs[batchID])
                        {
                            TimesheetSqlError error = new TimesheetSqlError
                            {
                                TimesheetID = timesheetId,
                                ErrorMessage = ex.Message,
                                ProcedureName = "GPConnector.CreateEmployeePayBatch",
                                FriendlyMessage = "We were unable to create a payroll batch using a base batch name of '" + batchNamesForBatchIDs[batchID] + "'. Entries for this timesheet were not added.",
                                BatchID = batchID
                            };
                            errors.Add(error);
                        }

                        string json = this.json.Serialize(errors.ToArray());
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Errors for BatchID: " + batchID.ToString() + ", " + json);
                        ElreNo.GOSyncWebServiceHandler.ReportTimesheetBatchComplete(theirCompanyID, syncID, batchID, json, "FinishedAllFailed");
                        continue;
                    }

                    // We have a batch to post into. Iterate over it, pulling out the timesheet entries
                    // and adding the correct values to the needed table then posting into batch. That
                    // way, general ledger functionality is utilized appropriately. We don't need any
                    // other interactions with the GO web service for this process.
                    foreach (int timesheetID in timesheetsForBatchIDs[batchID])
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: new timesheetID; " + timesheetID.ToString());
                        try
                        {
                            const string execString = "[dbo].[GO_SendTimesheetEntriesToGP]";

                            using (SqlCommand cmd = new SqlCommand(execString, con))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@SyncID", syncID);
                                cmd.Parameters.AddWithValue("@TimesheetID", timesheetID);
                                cmd.Parameters.AddWithValue("@BatchName", actualBatchName);
                                cmd.Parameters.AddWithValue("@BatchID", batchID);

                                if (IsBinaryStream)
                                {
                                    cmd.Parameters.AddWithValue("@FacilityID", theirCompanyID);
                                }

                                using (GSSqlDataReader rdr = (GSSqlDataReader)cmd.ExecuteReader())
                                {
                                    if (rdr.Read())
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("An error occurred while inserting the time entries for TimesheetID {0}.", timesheetID));

                                        // Coming back as a single row so building a dynamic type
                                        List<string> fieldNames = new List<string>();
                                        for (int i = 0; i < rdr.FieldCount; i++)
                                        {
                                            fieldNames.Add((rdr.GetName(i) ?? "").ToUpper());
                                        }

                                        TimesheetSqlError error = new TimesheetSqlError()
                                        {
                                            TimesheetID = timesheetID,
                                            BatchID = batchID,
                                        };

                                        // These are optional, but being pretty safe about it
                                        if (fieldNames.Contains("ERRORNUMBER")) error.ErrorNumber = rdr.GetInt("ErrorNumber");
                                        if (fieldNames.Contains("ERRORSEVERITY")) error.ErrorSeverity = rdr.GetInt("ErrorSeverity");
                                        if (fieldNames.Contains("ERRORSTATE")) error.ErrorState = rdr.GetInt("ErrorState");
                                        if (fieldNames.Contains("ERRORPROCEDURE")) error.ProcedureName = rdr.GetString("ErrorProcedure");
                                        if (fieldNames.Contains("ERRORLINE")) error.ErrorLine = rdr.GetInt("ErrorLine");
                                        if (fieldNames.Contains("ERRORMESSAGE")) error.ErrorMessage = rdr.GetString("ErrorMessage");
                                        if (fieldNames.Contains("FRIENDLYMESSAGE")) error.FriendlyMessage = rdr.GetString("FriendlyMessage");

                                        errors.Add(error);
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("An error occurred while inserting the time entries for TimesheetID {0}: {1}", timesheetID, json.Serialize(error)));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errors.Add(new TimesheetSqlError()
                            {
                                TimesheetID = timesheetID,
                                ErrorMessage = ex.Message,
                                FriendlyMessage = "An error occurred while inserting the time entries.",
                                ProcedureName = "GPConnector.DoTimesheetImport()",
                                BatchID = batchID
                            });

                            MultiLogger.WriteToLog("ABRIDGED_LOG", "An error occurred while inserting the time entries for TimesheetID " + timesheetID.ToString(), ex);
                        }
                    }

                    // now that we've got our time entries in, we need to update UPR10302 and TATX1030 for the days worked
                    // if the GO_Extras table has the hidden row for it.
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished running timesheet procs. Updating GO_Extras...");

                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "IF EXISTS (SELECT * FROM [dbo].[GO_Extras] WHERE [Name] = 'DaysWorkedFromTrxDates' and [Value] = '1')\n\t\t\t\t\t\t\t\t\t\t\tBEGIN\n\t\t\t\t\t\t\t\t\t\t\t\n\t\t\t\t\t\t\t\t\t\t\tUPDATE [dbo].[UPR10302] SET [DAYSWRDK] = (DATEDIFF(DAY, TRXBEGDT, TRXENDDT) + 1) * 100 WHERE [LASTUSER] = 'GO'\n\t\t\t\t\t\t\t\t\t\t\t\n\t\t\t\t\t\t\t\t\t\t\t\tIF EXISTS (SELECT * FROM [dbo].[GO_DownloadTimesheetEntries] WHERE TimeCode like 'TA_%')\n\t\t\t\t\t\t\t\t\t\t\t\tBEGIN\n\t\t\t\t\t\t\t\t\t\t\t\t\tUPDATE [dbo].[TATX1030] SET [DAYSWRDK] = (DATEDIFF(DAY, TRXDATE, TRXENDDT) + 1) * 100 WHERE [CHANGEBY_I] = 'GO'\n\t\t\t\t\t\t\t\t\t\t\t\tEND\n\t\t\t\t\t\t\t\t\t\t\t\n\t\t\t\t\t\t\t\t\t\t\tEND";
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "An error occurred while updating timesheet days worked", ex);
                            //Don't throw an error just continue
                        }
                    }

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished updating GO_Extras.");

                    // Finish the batch
                    string batchComplete = "FinishedNoErrors";
                    string errorJson = json.Serialize(errors.ToArray());
                    if (errors.Count > 0)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Errors for BatchID: " + batchID.ToString() + ", " + errorJson);
                        int numberOfTimesheets = timesheetsForBatchIDs[batchID].Count;
                        int numberOfErrors = errors.Count;
                        if (numberOfErrors == numberOfTimesheets)
                        {
                            batchComplete = "FinishedAllFailed";
                        }
                        else
                        {
                            batchComplete = "FinishedSomeFailed";
                        }
                    }

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: Done with batch. calling ws.ReportTimesheetBatchComplete({0}, \"{1}\", {2}, {3}, \"{4}\", \"{5}\")", parentCompanyID, theirCompanyID, syncID, batchID, errorJson, batchComplete);

                    ElreNo.GOSyncWebServiceHandler.ReportTimesheetBatchComplete(theirCompanyID, syncID, batchID, errorJson, batchComplete);
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: A global error occurred.", ex);
                throw;
            }

            MultiLogger.WriteToLog("ABRIDGED_LOG", "DoTimesheetImport: exiting method");
        }

        /// <summary>
        /// Gets all the downsync errors from the Syvetix Online web service
        /// </summary>
        /// <param name="failedTables">returns the array of failed tables as an array of strings. This is to support older versions of GO</param>
        /// <param name="syncid">optional. The sync ID that errors are needed from</param>
        /// <param name="pcid">optional. The parent company ID</param>
        /// <param name="tcid">optional. The THEIR company ID</param>
        /// <returns>A Collection of DownsyncErrorResult.</returns>
        public List<QuaraNo.GOSyncWebSecureService.DownsyncErrorResult> GetDownsyncErrors(out string[] failedTables, Guid SyncSecretKey, int pcid = 0, string tcid = null, int syncid = 0)
        {
            failedTables = DownloadErrorTables.ToArray();
            downSyncErrors = ElreNo.GOSyncWebServiceHandler.GetDownSyncErrorInfo(tcid, DownloadErrorTables.Select(i => (OutboundTable)Enum.Parse(typeof(OutboundTable), i)).ToArray(), syncid, SyncSecretKey.ToString()).ToList();
            return downSyncErrors;
        }
        /// <summary>
        /// Gets all the downsync errors from the Syvetix Online web service
        /// </summary>
        /// <param name="syncid">optional. The sync ID that errors are needed from</param>
        /// <param name="pcid">optional. The parent company ID</param>
        /// <param name="tcid">optional. The THEIR company ID</param>
        /// <returns>A Collection of DownsyncErrorResult.</returns>
        public List<QuaraNo.GOSyncWebSecureService.DownsyncErrorResult> GetDownsyncErrors(Guid SyncSecretKey, int pcid = 0, string tcid = null, int syncid = 0)
        {
            downSyncErrors = ElreNo.GOSyncWebServiceHandler.GetDownSyncErrorInfo(tcid, DownloadErrorTables.Select(i => (OutboundTable)Enum.Parse(typeof(OutboundTable), i)).ToArray(), syncid, SyncSecretKey.ToString()).ToList();
            return downSyncErrors;
        }

        /// <summary>
        /// This method is used to refresh the checksums. This really only applies to MultiCompany because can't recalc the checksums and the transaction counts on the MCC tables
        /// It was needed to overload this method with TheirCompanyID for the entire download process. The client would aggregate the checksums from the three tables
        /// </summary>
        /// <param name="companyToRefresh">which company should the checksums be refreshed for?</param>
        public void RefreshChecksums(TheirCompany companyToRefresh)
        {
            string db = GetDatabase(companyToRefresh);
            bool multiCompany = false;
            if (settings.TablesToNotRefreshChecksums == null)
            {
                settings.TablesToNotRefreshChecksums = new List<string>();
            }

            using (SqlConnection scon = new SqlConnection(settings.CompanyConnectionString(db)))
            {
                scon.Open();

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Refreshing Checksums for TCID: " + companyToRefresh);
                if (settings.CurrentlySyncingMultiCompanyCompanies != null && settings.CurrentlySyncingMultiCompanyCompanies.Count > 0)
                {
                    if (settings.CurrentlySyncingMultiCompanyCompanies[0].InnerCompanies != null && settings.CurrentlySyncingMultiCompanyCompanies[0].InnerCompanies.Count > 1)
                    {
                        multiCompany = true;
                    }
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling my overload: private void RefreshCheckSums(List<String> tablesThatFailed, List<SyncObject> objectsToSyncUp, bool isSplit, SqlConnection scon);");
                RefreshCheckSums(tablesThatFailedToBeSent, GetObjectsToSyncUp(), multiCompany, scon, ParentCompanyID);
            }

            settings.TablesToNotRefreshChecksums.Clear();
        }

        //stubbed methods
        public void GetNewPayCheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, ProgressBar[] progressBars, Label[] statusLabels, LinkLabel[] errorLinkLabels, PictureBox[] pictureBoxes, out List<SyncError> errorList)
        {
            errorList = null;
        }
        public void GetTORVORIOPayCheckData(int parentCompanyID, int syncID, TheirCompany company, int yearToSync, string connectionString)
        {
        }
        public void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutuseAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar prog, Label individualProgress, Button cancelSyncButton)
        {
            GetNewPaycheckData(parentCompanyID, syncID, companyToSync, OnlySyncPaychecksThatWerePostedMoreThanXMinutuseAgo, yearIfW2Selected, modsToSync, prog, individualProgress, cancelSyncButton, true);
        }
    }
}
