/*
 * Runs one full paycheck sync for a company. It pushes new paycheck data from the data source and
 * registers administrator contacts with the web service, then queues the sync when its session is
 * still "Submitted". It then blocks the caller, pumping Windows messages, until the server-side
 * job finishes. The wait loop and a one-shot timer share static fields: the timer callback polls
 * the session status and writes the shared status field, and the loop reads it to stop waiting or
 * to throw. After that it runs the down sync, gathers any down-sync errors into the shared wizard
 * state, refreshes checksums and tells the service the sync is finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IGOConnector;
using Syvetix.GSUtils;
using System.Windows.Forms;
using System.Timers;
using System.Threading;

namespace GOSync
{
    class PaycheckSyncMethods
    {
        /// <summary>
        /// Declared here but not referenced by any of the methods below.
        /// </summary>
        private delegate void SyncStatusDelegate();

        /// <summary>
        /// One-shot timer (AutoReset is false) that is created on first use and kept across calls.
        /// The callback restarts it only while the job is still processing.
        /// </summary>
        private static System.Timers.Timer syncStatusChecker;
        private static int _syncID;
        private static int _parentCompanyID;
        /// <summary>
        /// Written by the timer callback and read by the wait loop in SendUpPaycheckInformation.
        /// Only Complete or Error end the wait.
        /// </summary>
        private static SyncStatus _syncstatus;
        /// <summary>
        /// Multiplied by 1000 to give the timer interval: 30 becomes 30000 ms.
        /// </summary>
        private static Int32 checkTheStatusEveryXSeconds = 30;
        /// <summary>
        /// Counts exceptions thrown while polling. It is reset at the start of each sync and is not
        /// cleared by a successful poll.
        /// </summary>
        private static Int32 syncProcessStatusCheckFailures = 0;

        private enum SyncStatus { Complete, Processing, Error }

        public static ProgressBar _pb;

        /// <summary>
        /// Blocks until the server job ends. It throws PPSyncException when polling reports Error,
        /// and rethrows any exception after logging the company IDs.
        /// </summary>
        public static void SendUpPaycheckInformation(IGOConnector.IGOConnectorDataSource dataSource, IGOConnector.TheirCompany companyToSync,  int minutesAfterPostToSync, int ParentCompanyID, string TheirCompanyID, string theirCompanyName, string theirMainPhoneNumber,
            int syncID, List<int> AdministratorContacts, List<int> EmailAfterImport, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, System.Windows.Forms.Button cancelSyncButton, GOWizState ppState)
        {
            // Setup proxy for scheduled sync
            if (InvisibleFunctions.SyncType.ToLower() == "scheduled")
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(ppState.proxyAddress, true) { Credentials = new System.Net.NetworkCredential(ppState.userName, ppState.password, ppState.domain) };

            // The static fields are set first because the timer callback reads _syncID and
            // _parentCompanyID, and the shared progress bar is kept in _pb.
            try
            {
                _pb = pb;
                _syncID = syncID;
                _parentCompanyID = ParentCompanyID;

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting NewPaycheckData from datasource...");
                dataSource.GetNewPaycheckData(ParentCompanyID, syncID, companyToSync, minutesAfterPostToSync, yearIfW2Selected, modsToSync, pb, individualProgress, cancelSyncButton);

                string reportAdminLog = "";

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "# of admins: " + AdministratorContacts.Count.ToString());
                // A failure while building the admin list is only logged, so the sync goes on to
                // the web service call.
                try
                {
                    reportAdminLog = string.Format("Adding ED Admins if necessary for sync: {0} ...\r\nContacts\r\n----------\r\n", syncID);
                    foreach (int adminContact in AdministratorContacts)
                        reportAdminLog += adminContact.ToString() + "\r\n";
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Failed logging admins to add. The web service call is probably going to fail", ex);
                }
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, reportAdminLog);
                try
                {
                    // An exception from this call is logged and swallowed, so the sync continues
                    // without the admins.
                    ElreNo.GOSyncWebServiceHandler.AddNewGOAdmins(syncID, AdministratorContacts.ToArray());
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception sending up new GO Admins", ex);
                }


                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Queueing UP sync...");

                // Only a session still in "Submitted" is queued. Any other status means the job is
                // already further along, so queuing is skipped.
                if (ElreNo.GOSyncWebServiceHandler.GetSyncSessionStatus(syncID) == "Submitted") // going to sync (aka new sync id) instead of syncing to customer location
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Queueing for Sync for PCID: {0}, TheirID {1}", ParentCompanyID, companyToSync.TheirCompanyID));
                    ElreNo.GOSyncWebServiceHandler.QueueSyncFromTORVORIO(companyToSync.TheirCompanyID);
                }

                _syncstatus = SyncStatus.Processing;
                individualProgress.Text = "Processing data... Thank you for your patience";
                // Lets the label repaint before the blocking wait starts.
                Application.DoEvents();

                //We are going to check the status of the sync job every 30 seconds
                //This will be triggered from the elapsed event of the timer.
                syncProcessStatusCheckFailures = 0;
                if (syncStatusChecker == null)
                {
                    syncStatusChecker = new System.Timers.Timer(checkTheStatusEveryXSeconds * 1000);
                    syncStatusChecker.Elapsed += new ElapsedEventHandler(syncStatusChecker_Elapsed);
                    syncStatusChecker.AutoReset = false;
                    syncProcessStatusCheckFailures = 0;
                }

                // The first poll runs at once on this thread. The timer only handles later polls,
                // which start 30 s after a Processing result. A timer that is still enabled from
                // an earlier call is left to fire by itself.
                if (!syncStatusChecker.Enabled)
                    syncStatusChecker_Elapsed(null, null);

                bool processing = true;
                // Sleeps 1 s per pass and pumps messages, so the UI stays responsive while the
                // timer thread updates _syncstatus.
                while (processing)
                {
                    Application.DoEvents();

                    switch (_syncstatus)
                    {
                        case SyncStatus.Processing:
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Busy Waiting on sync status...");
                            Thread.Sleep(1000);
                            break;
                        case SyncStatus.Error:
                            // Caught by the outer catch, logged with the company IDs, and rethrown
                            // to the caller.
                            throw new PPSyncException("Error while processing your data", null, "High");
                        case SyncStatus.Complete:
                            processing = false;
                            break;

                    }
                }


                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Beginning Down Sync...");

				ElreNo.GOSyncWebServiceHandler.StartDownloadSync2(companyToSync.TheirCompanyID, ppState.EmailOnSyncContactIDs.ToArray(), Guid.Empty.ToString());

                Application.DoEvents();
                // DoDownSync is the left operand, so it always runs. The OR keeps an error flag
                // that was already set in the state, for example by an earlier company.
                ppState.hasDownsyncErrors = dataSource.DoDownSync(ParentCompanyID, syncID, companyToSync, pb, individualProgress, cancelSyncButton) || ppState.hasDownsyncErrors;
                MultiLogger.WriteToLog("ABRIDGED_LOG", $"Downsync Errors: {ppState.hasDownsyncErrors}");

				// Stays empty unless down-sync errors are collected. In that case
				// GetDownsyncErrors fills it through its out parameter.
				string[] outboundTables = new string[] { };
				bool hasDownsyncErrors = ppState.hasDownsyncErrors;
                if (hasDownsyncErrors)
                {
                    if (ppState.DownSyncErrors == null)
                    {
                        ppState.DownSyncErrors = new List<QuaraNo.GOSyncWebSecureService.DownsyncErrorResult>();
                    }
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding downsync errors to display them to the client");
                    ppState.DownSyncErrors.AddRange(ppState.selectedDataSource.GetDownsyncErrors(out outboundTables, Guid.Empty, ppState.ParentCompanyID, ppState.CurrentlySyncingTheirCompanyID, _syncID));
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Current Downsync Error Count: " + ppState.DownSyncErrors.Count.ToString());

                    try
                    {
                        // Error notification is best effort: a failure here is logged and does not
                        // stop the sync.
                        var uploadworker = new UploadForm(false, ppState, true);
                        uploadworker.DoWorkAndClose();
                    }
                    catch (Exception e)
                    {
                        Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error sending download error notification", e);
                    }
                }

                Application.DoEvents();


				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Refreshing Checksums for company: " + companyToSync.TheirCompanyID);
                dataSource.RefreshChecksums(companyToSync);

                Application.DoEvents();

                // Extra cleanup that only the GP connector gets, after its checksums are
                // refreshed.
                if (dataSource is GP_GOConnector.GP_Connector)
                {
                    //go remove entries of added new employees during sync regarding takenImportIds
                    (dataSource as GP_GOConnector.GP_Connector).RemoveNewEmployeeFromGOEmployeePayCodeCheckSums(syncID, companyToSync);
                }

				// Each table name is turned into the service's OutboundTable enum by name. An
				// empty list gives an empty array.
				var theirTable = outboundTables.Select(i => (QuaraNo.GOSyncWebSecureService.OutboundTable)Enum.Parse(typeof(QuaraNo.GOSyncWebSecureService.OutboundTable), i)).ToArray();
				// Always reports the down sync as successful; the tables collected above are
				// passed along with it.
				ElreNo.GOSyncWebServiceHandler.FinishSync2(companyToSync.TheirCompanyID, downsyncWasSuccessful: true, outboundTables: theirTable, syncKey: Guid.Empty.ToString());

				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Sync Complete");
			}
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("An error happened trying to send up paycheck info; passing PCID={0}, TCID={1}", ParentCompanyID, TheirCompanyID), ex);
                throw;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires, and once directly with null
        /// arguments. Stopping first keeps a slow status call from overlapping another poll.
        /// </summary>
        private static void syncStatusChecker_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                syncStatusChecker.Stop();

                SyncStatus checkStatus = CheckSyncProcessStatus(_parentCompanyID, _syncID);

                switch (checkStatus)
                {
                    case SyncStatus.Complete:
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status is complete lets break out of this busy wait");
                        _syncstatus = checkStatus;
                        break;
                    case SyncStatus.Processing:
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "We are still processing data so lets hang out and check for another update");
                        // Re-arms the one-shot timer for another 30 s. _syncstatus is left as
                        // Processing.
                        syncStatusChecker.Start();
                        break;
                    case SyncStatus.Error:
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Bad things happened so we are going to cancel this sync.");
                        _syncstatus = checkStatus;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception here is logged and the timer is not restarted, so the wait loop
                // keeps reading the last status.
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error in the syncStatusChecker thread", ex);
            }
        }

        /// <summary>
        /// Maps the server's session status string to a SyncStatus. A syncID of 0 or less counts as
        /// Complete straight away.
        /// </summary>
        private static SyncStatus CheckSyncProcessStatus(int ParentCompanyID, int syncID)
        {
            try
            {
                if (syncID > 0)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Waiting for syncid: " + syncID.ToString() + " to complete.");

                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling check syncsessionstatus");
                    string result = string.Empty;
                    result = ElreNo.GOSyncWebServiceHandler.GetSyncSessionStatus(syncID);
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished calling  getsyncsessionstatus, result: " + result);

                    switch (result)
                    {
                        // Null, empty and every queued or in-progress state mean the job is still
                        // running.
                        case null:
                        case "":
                        case "Submitted":
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status was Submitted so I'm returning processing");
                            return SyncStatus.Processing;
                        case "QueuedForLive":
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status was QueuedForLive so I'm returning processing");
                            return SyncStatus.Processing;
                        case "ProcessingToLive":
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status was ProcessingToLive so I'm returning processing");
                            return SyncStatus.Processing;
                        case "QueuedForSync":
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status was QueuedForSync so I'm returning processing");
                            return SyncStatus.Processing;
                        case "ProcessingToSync":
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status was ProcessingToSync so I'm returning processing");
                            return SyncStatus.Processing;
                        // "WaitingForDownload" is the only string that counts as complete. Any
                        // status not listed here counts as Error.
                        case "WaitingForDownload":
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Status was WaitingForDownload so I'm returning completed");
                            return SyncStatus.Complete;
                        default:
                            return SyncStatus.Error;
                    }
                }
                else
                {
                    return SyncStatus.Complete;
                }
            }
            catch (Exception e)
            {
                // Failed polls are tolerated up to a limit. The first six exceptions since the
                // counter was reset return Processing and push the count to 6. The seventh
                // exception sees 6 > 5 and returns Error.
                if (syncProcessStatusCheckFailures > 5)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error checking the sync status...", e);
                    return SyncStatus.Error;
                }
                else
                {
                    syncProcessStatusCheckFailures++;
                    return SyncStatus.Processing;
                }
            }
        }

    }
}
