/*
 * Static hub of a tray sync connector. It holds the shared wizard state and data source, decides
 * when a background sync is due, runs syncs against the remote sync service and uploads year-end
 * form data; it also manages certificates, settings files, tray balloons and shutdown. A
 * background check enters through TurnOnSilentSyncing, which stores the state;
 * CheckAutoSyncConditions then compares quick change checks with per-company timestamps, and
 * TrySilentSync passes the chosen companies to PerformSync through
 * ExclusiveListOfTheirCompanyIDsToAutoSync. PerformSync builds the module list and, per company,
 * opens a session, sends paycheck data and closes it, running SendUpYEFInfo first when the W2s
 * module is present. Most methods read the static ppState, so the caller that assigned it last
 * decides which state they see, and SyncType must be set before PerformSync because it picks the
 * company list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Syvetix.GSUtils;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;
using System.Timers;
using IGOConnector;
using Syvetix.Sync;

namespace GOSync
{
    public class InvisibleFunctions
    {
        /// <summary>
        /// Plain data holder for a quarter and year together with a state name, an ID string and a
        /// company string; the full constructor copies its five arguments one to one into the
        /// properties.
        /// </summary>
        private class BadReport
        {
            public int Quarter { get; set; }

            public int Year { get; set; }

            public string StateName { get; set; }

            public string SutaID { get; set; }

            public string Company { get; set; }

            public BadReport() { }

            public BadReport(int quarter, int year, string statename, string sutaID, string company)
            {
                Quarter = quarter;
                Year = year;
                StateName = statename;
                SutaID = sutaID;
                Company = company;
            }
        }

        /// <summary>
        /// Carries the exception that ended a paystub sync as its inner exception; PerformSync
        /// creates it right after asking the service to cancel the session on errors.
        /// </summary>
        public class SyncCancelledOnErrorException : Exception
        {
            public SyncCancelledOnErrorException(Exception ex) : base("Sync Cancelled on Errror", ex) { }

        }
        /// <summary>
        /// Read and toggled by closeTimer_Elapsed. True means the next tick asks the user before
        /// closing; the handler sets it back to true only when the user presses Cancel.
        /// </summary>
        public static bool DisplayClosePrompt = true;
        /// <summary>
        /// Created lazily by StartCloseTimer when nothing else has assigned it; its Elapsed event
        /// is wired to closeTimer_Elapsed only at that creation.
        /// </summary>
        public static System.Timers.Timer closeTimer;

        public static bool IsManualStartupFromStaticVariable = false;
        public static bool IsStartup = false;
        /// <summary>
        /// Copy of the state's whole-data timestamp, taken at the start of every
        /// CheckAutoSyncConditions run. The decision itself uses the per-company timestamps in the
        /// state, not this value.
        /// </summary>
        public static DateTime lastLongLookAtData;
        /// <summary>
        /// Set by TrySilentSync and cleared only by TurnOffSilentSyncing. While true, PerformSync
        /// does not add the W2s module, and GetModsToSync falls back to a default list without
        /// emp-w2.
        /// </summary>
        public static bool IsSilentSync = false;

        public static DateTime timeToGrabTheirData;

        /// <summary>
        /// Minutes a company may go without a sync before it counts as overdue. The value 1440
        /// equals 24 hours; CheckAutoSyncConditions compares each company's age in minutes against
        /// it with &gt;=.
        /// </summary>
        private static int timeBetweenAutoSyncChecks = 1440;
        /// <summary>
        /// Data source of the most recent PerformSync call. SendUpYEFInfo and the paystub steps
        /// read it, so PerformSync must assign it before either of them runs.
        /// </summary>
        private static IGOConnectorDataSource datasource;
        /// <summary>
        /// Session ID of the paystub sync most recently started by PerformSync, as returned by the
        /// service.
        /// </summary>
        private static int currentSyncId = -1;
        /// <summary>
        /// Shared wizard state behind WizState. TurnOnSilentSyncing,
        /// GetInitializedDataSourceForDataUpload, GetTablesToUpload and both PerformSync overloads
        /// overwrite it, while TrySilentSync assigns it only when it is still null.
        /// </summary>
        private static GOWizState ppState;
        /// <summary>
        /// Data source of the background path. LoadUpNewSilentDataSourceAndSettings or
        /// TurnOnSilentSyncing fill it, and GetInitializedDataSourceForDataUpload returns it.
        /// </summary>
        private static IGOConnectorDataSource silentDataSourceBeingUsed;
        /// <summary>
        /// Passed as the first argument of the sign-on service's contact lookup in
        /// SendSyncNotifaction.
        /// </summary>
        public static string ssoWebKey = "<SSO_WEB_KEY>";
        /// <summary>
        /// Assigned by UI code. EnableUploadDataMenuItem and EnableSilentSyncMenuIterm dereference
        /// these items, so both must be set before those methods are called.
        /// </summary>
        public static ToolStripMenuItem UploadDataMenuIcon;
        public static ToolStripMenuItem SilentSyncMenuItem;
        /// <summary>
        /// ShowBalloon and CloseApplication touch TrayIcon only when this form reference is
        /// non-null.
        /// </summary>
        public static Form mainForm = null;
        public static NotifyIcon TrayIcon = null;
        /// <summary>
        /// When true, UnsuccessfulSyncBalloon returns without showing anything.
        /// </summary>
        public static bool ClientClosedFailedSyncBalloon = false;

        /// <summary>
        /// Null after a background sync that reached its end, a message after one that threw. A
        /// non-null value makes the next CheckAutoSyncConditions force a sync of every company.
        /// </summary>
        public static string SilentSyncError;
        /// <summary>
        /// Selects the company list and the maintenance handling in PerformSync: "AutoSync" (set by
        /// TurnOnSilentSyncing), "Scheduled", or any other value, which is treated as manual.
        /// PerformSync compares it ignoring case, but the proxy checks in SendUpYEFInfo require
        /// exactly "Manual".
        /// </summary>
        public static string SyncType = "Manual";

        /// <summary>
        /// Read-only view of the shared state. It returns whatever object was last assigned to
        /// ppState.
        /// </summary>
        public static GOWizState WizState
        {
            get { return ppState; }
        }

        /// <summary>
        /// Opens the current user's Run key, which Windows reads at sign-in, and returns true when
        /// the connector's value exists there with any content. A missing value makes GetValue
        /// return null, which gives false.
        /// </summary>
        public static bool CheckForStartupFile()
        {

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Checking for GOConnector in the Registry");
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            return rk.GetValue("GOConnector") != null;
        }
        /// <summary>
        /// True only when the certificate manager instance exists and has a selected certificate.
        /// The null-conditional makes a missing instance read as false instead of throwing.
        /// </summary>
        internal static bool CertAlreadyInstalled()
        {
            if (QuaraNo.CertManager.Instance?.SelectedCert != null)
                return true;

            return false;
        }

        /// <summary>
        /// Removes entries from the current user's Startup folder whose full path mentions the
        /// connector. It first collects the indices of matching paths and then deletes those files,
        /// logging how many were found.
        /// </summary>
        public static void CheckForAndRemoveStartupFile()
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Attempting to remove PPR files from StartUp folder"));
            string[] files = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Startup));
            List<int> filesToDelete = new List<int>();
            for (int i = 0; i < files.Length; i++)
                if (files[i].ToLower().Contains("goconnector") || files[i].Contains("go connector"))
                    filesToDelete.Add(i);

            if (filesToDelete.Count > 0)
            {

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("We found {0} files in the startup folder to delete", filesToDelete.Count));
                // The backwards walk indexes the unchanged files array, so the order does not
                // affect which files are deleted. A file that cannot be deleted throws out of the
                // method and leaves the remaining ones in place.
                for (int i = filesToDelete.Count - 1; i > -1; i--)
                    File.Delete(files[filesToDelete[i]]);
            }
        }

        /// <summary>
        /// Delegates to CloudSettingsLoader's static password reader without any handling of its
        /// own.
        /// </summary>
        internal static string GetPasswordFromLoadInfo()
        {

            return CloudSettingsLoader.GetPasswordFromLoadInfo();
        }

        /// <summary>
        /// Entry point of the background check. It stores the given state as the shared one. When
        /// both a selected data source and its settings exist, it re-initializes that source from
        /// those settings and makes it the background source. It marks the run as AutoSync and then
        /// runs one check synchronously on the caller's thread.
        /// </summary>
        public static void TurnOnSilentSyncing(GOWizState ppState)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Invoking autosync check logic...");
            InvisibleFunctions.ppState = ppState;
            // Without both objects the background source keeps its previous value, and the check
            // later loads one itself through LoadUpNewSilentDataSourceAndSettings.
            if (ppState.selectedDataSource != null && ppState.selectedDataSourceSettings != null)
            {
                ppState.selectedDataSource.InitializeFromSettings(ppState.selectedDataSourceSettings);
                silentDataSourceBeingUsed = ppState.selectedDataSource;
            }

            // Set before the check so that a PerformSync it triggers syncs only the flagged
            // companies and waits out maintenance instead of failing.
            SyncType = "AutoSync";
            CheckAutoSyncConditions();
        }


        /// <summary>
        /// Decides whether a background sync is due and runs it. A sync is forced when the last
        /// background sync failed (every company), when the quick table check saw changes (those
        /// companies), when any company is overdue during off-peak hours (the overdue ones), or
        /// when timesheets wait to be downloaded (those companies). The resulting ID list is
        /// published for PerformSync, and every listed company gets the same new timestamp after
        /// the sync. Failures are stored in SilentSyncError and shown in a balloon, and the state
        /// is saved at the end whether the sync succeeded or failed.
        /// </summary>
        private static void CheckAutoSyncConditions()
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: time to check for data change");
            List<string> companyWithChangesID = new List<string>();
            try
            {
                bool forceAutoSync = false;
                var innerData = ppState.LastLongLookAtData;
                lastLongLookAtData = ppState.LastLongLookAtData;

                // On the first check there are no per-company timestamps, so every company of the
                // loaded data source gets DateTime.MinValue, which makes each one overdue at once.
                // The && stops the load attempt when timestamps already exist. If no data source
                // loads, the dictionary stays null, the logging below throws, and the general
                // handler records the error.
                if (ppState.CompanyLastLongLookAtData == null && LoadUpNewSilentDataSourceAndSettings())
                {
                    ppState.CompanyLastLongLookAtData = new Dictionary<string, DateTime>();
                    foreach (var tc in silentDataSourceBeingUsed.TheirCompaniesToSync)
                    {
                        ppState.CompanyLastLongLookAtData[tc.TheirCompanyID] = DateTime.MinValue;
                    }
                }

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Minutes since long look for each company:" + Environment.NewLine + string.Join(Environment.NewLine, ppState.CompanyLastLongLookAtData.Select(d => $"{d.Key}:{(DateTime.Now - d.Value).TotalMinutes} Minutes")));

                // The quick check runs before the decision block and fills companyWithChangesID;
                // it may also load the background data source and it replaces
                // ppState.selectedDataSource with it.
                bool tableCountsChanged = TakeAShortDataLookAndDetermineIfWeNeedSync(out companyWithChangesID);
                // Off-peak means an hour value below 7 or above 19, that is before 07:00 or from
                // 20:00 on. At 19:30 the hour is 19, which is still peak; at 20:05 the hour is 20,
                // which is off-peak.
                bool offPeakHours = DateTime.Now.Hour < 7 || DateTime.Now.Hour > 19;
                bool hadSyncError = SilentSyncError != null;
                // This is a deferred LINQ query: Any and both Selects below re-run it against the
                // dictionary as it is at that moment. With the 1440-minute threshold, a company
                // last synced 1500 minutes ago is included and one synced 600 minutes ago is not.
                var companyLevelLongTimeSinceLastSync = ppState.CompanyLastLongLookAtData.Where(d => (DateTime.Now - d.Value).TotalMinutes >= timeBetweenAutoSyncChecks);
                bool companyLevelAutosyncTimeExpired = companyLevelLongTimeSinceLastSync.Any();
                bool pendingTimesheetsToDownSync = false;
                List<string> companyIdsWithTimesheetsToDownsync = new List<string>();
                // The timesheet condition is evaluated only for the single parent company ID
                // tested here. For every other ID, pendingTimesheetsToDownSync stays false and the
                // service is not asked.
                if (ppState.ParentCompanyID == 7510)
                {
                    pendingTimesheetsToDownSync = DetermineIfTimeSheetsToDownSync(companyIdsWithTimesheetsToDownsync);
                }
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: tableCountsChanged: " + tableCountsChanged.ToString());
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: offPeakHours: " + offPeakHours.ToString());
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: hadSyncError: " + hadSyncError.ToString());
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"SILENT THREAD: companyLevelLongTimeSinceLastSync: {companyLevelAutosyncTimeExpired}");
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"SILENT THREAD pendingTimeSheetsToDownSync: {pendingTimesheetsToDownSync}");
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: we will be syncing if hadSyncError OR tableCountsChanged OR (companyLevelLongTimeSinceLastSync AND offPeakHours) OR pendingTimesheetsToDownsync");

                try
                {
                    // A previous failure replaces the change list with every company, so the retry
                    // covers all of them. The conditions after it can still append IDs to that
                    // list.
                    if (hadSyncError)
                    {
                        companyWithChangesID = silentDataSourceBeingUsed.TheirCompaniesToSync.Select(tc => tc.TheirCompanyID).ToList();
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: We failed last time we tried to sync with an error of  " + SilentSyncError +
                            "; i'm gonna give a full sync a shot to try to clear that error up.");
                        forceAutoSync = true;
                    }
                    else if (tableCountsChanged)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: After taking a quick look at the data we determined that we needed a full sync!");
                        forceAutoSync = true;

                    }

                    // Overdue companies are synced only during off-peak hours. This step also
                    // removes duplicates ignoring case, so an ID flagged by both the quick check
                    // and by age appears once; PerformSync removes duplicates again when it joins
                    // the list.
                    if (companyLevelAutosyncTimeExpired && offPeakHours)
                    {
                        companyWithChangesID.AddRange(companyLevelLongTimeSinceLastSync.Select(d => d.Key));
                        companyWithChangesID = companyWithChangesID.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: " + string.Join(", ", companyLevelLongTimeSinceLastSync.Select(d => d.Key)) + " have not had a sync recently; we'll be trying to sync them now.");
                        forceAutoSync = true;
                    }

                    if (pendingTimesheetsToDownSync)
                    {

                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"SILENT THREAD: Timesheets are pending downsync, will trigger auto sync.");
                        companyWithChangesID.AddRange(companyIdsWithTimesheetsToDownsync);
                        forceAutoSync = true;
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Error while determining whether to silent sync or not. Let's not then. It'll encourage them to call so we can fix the problem rather than overload Syvetix with unnecessary sync data.", ex);
                    forceAutoSync = false;
                }


                if (!forceAutoSync)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: No reason for a full sync.");
                }
                else if (ppState.AbleToDoSilentSyncBasedOnWizardPage)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: I'm about to attempt to auto-sync using the following company list: [" + string.Join(",", companyWithChangesID.ToArray()) + "]");
                    // PerformSync reads this static list during an AutoSync run to pick the
                    // companies it syncs, so it must be assigned before TrySilentSync.
                    ExclusiveListOfTheirCompanyIDsToAutoSync = companyWithChangesID;
                    // TrySilentSync throws when it fails. The timestamp updates below are then
                    // skipped, and control goes to the handlers at the end of this method.
                    TrySilentSync(ppState);
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: We have finished syncing the following company list: [" + string.Join(",", companyWithChangesID.ToArray()) + "]");
                    DateTime innerTime = DateTime.Now;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"SILENT THREAD: We will now update the Last Long Look at Data to {innerTime}");
                    // All listed companies get the same timestamp, so they next become overdue
                    // together, 1440 minutes later, unless a change or an error triggers them
                    // sooner.
                    ppState.LastLongLookAtData = innerTime;
                    foreach (string companyWithChangeID in ExclusiveListOfTheirCompanyIDsToAutoSync)
                    {
                        // Assigning through the indexer adds an entry for an ID that is missing
                        // from the dictionary instead of throwing, so companies added later still
                        // get tracked.
                        ppState.CompanyLastLongLookAtData[companyWithChangeID] = innerTime;
                    }
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Time for long look for each company: " + Environment.NewLine + string.Join(Environment.NewLine, ppState.CompanyLastLongLookAtData.Select(d => $"{d.Key}:{DateTime.Now}")));
                }
                else
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Silent thread wants to do a real sync but the user is on a wizard page makes it look like they are about to try a manual sync. So no silent sync is going to happen");
                }

            }
            catch (PPSyncException ex)
            {
                SilentSyncError = ex.UserFriendlyErrorMessage;
                UnsuccessfulSyncBalloon(SilentSyncError);
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Sync exception caught; silent run failed: " + ex.ToString());
            }
            catch (Exception ex)
            {
                SilentSyncError = "Unexpected error while attempting to sync";
                UnsuccessfulSyncBalloon(SilentSyncError);
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Error while silent syncing", ex);
            }
            // Saving after either outcome stores the updated timestamps, or the unchanged ones
            // when no sync ran.
            ppState.SaveState();
        }




        /// <summary>
        /// Asks the service for each company of the background data source whether timesheets wait
        /// to be downloaded. It appends each such company ID to the caller's list and returns true
        /// if at least one company does. The caller must have loaded silentDataSourceBeingUsed
        /// first.
        /// </summary>
        private static bool DetermineIfTimeSheetsToDownSync(List<string> companyIdsWithTimesheetsToDownsync)
        {
            bool pendingTimesheetsToDownSync = false;
            Syvetix.GSUtils.Logger.WriteToLog("This is Contoso Power Group. We want to check if they have pending timesheets to downsync for their autosync condition.");
            foreach (var theirCompanyObj in silentDataSourceBeingUsed.TheirCompaniesToSync)
            {
                if (ElreNo.GOSyncWebServiceHandler.AreThereTimesheetsToDownsync(theirCompanyObj.TheirCompanyID))
                {
                    pendingTimesheetsToDownSync = true;
                    Syvetix.GSUtils.Logger.WriteToLog("There are pending timesheets to downsync. Will downsync " + theirCompanyObj.TheirCompanyID);
                    companyIdsWithTimesheetsToDownsync.Add(theirCompanyObj.TheirCompanyID);
                }
            }

            return pendingTimesheetsToDownSync;
        }

        /// <summary>
        /// Only clears the flag; it does not stop a check or a sync that is already running.
        /// </summary>
        public static void TurnOffSilentSyncing()
        {
            IsSilentSync = false;
        }

        //this determines whether the table counts of sync-table-pair wit changed
        private static bool TakeAShortDataLookAndDetermineIfWeNeedSync(out List<string> companyIDsWithChanges)
        {
            // The out list starts empty, so the caller always receives a list, even on the early
            // returns below.
            companyIDsWithChanges = new List<string>();
            // The data source is loaded only if the background path has none yet. Without one, no
            // company is reported as changed and no sync is triggered by this check.
            if (silentDataSourceBeingUsed == null && !LoadUpNewSilentDataSourceAndSettings())
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: I can't do a check for whether or not we need a sync because i have no data source.");
                return false; //this should never happen because wef if we got here we know the user has decided to use a source
            }

            // The quick checks and the later count updates go through the state's selected data
            // source, so it is pointed at the background source first.
            ppState.selectedDataSource = silentDataSourceBeingUsed;
            bool anyCompanyHasChanges = false;


            // For binary-stream accounts the whole check returns false when the service reports
            // the first company as not syncable. Only that first company is asked, and only when
            // it has a non-null ID.
            if (InvisibleFunctions.IsBinaryStream() && silentDataSourceBeingUsed != null
                && silentDataSourceBeingUsed.TheirCompaniesToSync.Count > 0 && silentDataSourceBeingUsed.TheirCompaniesToSync[0].TheirCompanyID != null &&
                 !ElreNo.GOSyncWebServiceHandler.IsSyncable(silentDataSourceBeingUsed.TheirCompaniesToSync[0].TheirCompanyID))
            {
                return false;
            }
            // Every company is checked even after a match, so the out list names all changed
            // companies and not just the first one found.
            foreach (var theirCompanyObj in silentDataSourceBeingUsed.TheirCompaniesToSync)
            {
                if (ppState.selectedDataSource.AreThereAnyObviousChangesOfPaycheckDataChanges(theirCompanyObj))
                {
                    //we've found a change!
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: After doing a quick look at the " + theirCompanyObj.TheirCompanyID + " theircompany, it looks like paycheck changes may have happened.  I'll try to do a full sync in case there really have been changes.");
                    companyIDsWithChanges.Add(theirCompanyObj.TheirCompanyID);
                    anyCompanyHasChanges = true;
                }
            }
            if (anyCompanyHasChanges)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"SILENT THREAD: After doing a quick look at the databases being sunk, it looks like {ppState.selectedDataSource.TheirCompaniesToAutoSync.Count} companies have changes.");
                return true;
            }
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: After doing a quick look at the databases being sunk, it doesn't look like any changes have taken place.");
            return false;
        }

        /// <summary>
        /// Runs one background sync. It needs a selected certificate, whose parent company ID falls
        /// back to -1 when there is none and then raises a PPSyncException. It also needs a
        /// loadable data source and returns quietly without one. It then calls PerformSync for
        /// paychecks only when the wizard page allows it. SilentSyncError is cleared only when the
        /// method reaches its end, so any exception from PerformSync leaves the old value for the
        /// caller to replace.
        /// </summary>
        public static void TrySilentSync(GOWizState ppState)
        {
            //populate the single datasource that is to be used for the entire sync operation
            if (InvisibleFunctions.ppState == null)
                InvisibleFunctions.ppState = ppState;
            // The flag stays set after this call returns; TurnOffSilentSyncing is the only place
            // that clears it.
            IsSilentSync = true;
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "About to try a real sync in Silent Mode");

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Validating Reg Key");

            int ParentCompanyID = QuaraNo.CertManager.Instance.SelectedCert?.ParentCompanyID ?? -1;

            if (ParentCompanyID == -1)
                throw new PPSyncException("The GO Connector could not sync any new paystubs because your registration with Syvetix has expired.  Please contact support@vendor.example.", null, "High");

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Got a companyid of " + ParentCompanyID.ToString() + " from the regkey");

            if (!LoadUpNewSilentDataSourceAndSettings())
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Unable to load up a datasource to use for the silent sync; user must not have chosen a data source yet.  Won't be doing a silent sync.");
                return;
            }
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Performing a Sync.");
            if (ppState.AbleToDoSilentSyncBasedOnWizardPage)
            {
                // Paychecks only, with the W-2 flag false and year 0; PerformSync works out the
                // years itself from the service.
                PerformSync(ppState, silentDataSourceBeingUsed, true, false, 0);
            }
            else
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Unable to perform due to wizard page");
            }
            // The state is saved even when the page check skipped the sync.
            ppState.SaveState();
            SilentSyncError = null;
        }

        /// <summary>
        /// Makes the given state the shared one, then loads or reuses its data source. Returns null
        /// when the state has no data source name or no discovered connector matches it.
        /// </summary>
        public static IGOConnectorDataSource GetInitializedDataSourceForDataUpload(GOWizState ppState)
        {
            InvisibleFunctions.ppState = ppState;
            if (!LoadUpNewSilentDataSourceAndSettings())
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Unable to load datasource from settings when trying a data upload");
                return null;
            }
            return silentDataSourceBeingUsed;
        }


        /// <summary>
        /// Returns true when the background path ends up with a data source. It reuses the state's
        /// selected data source as it is. Only when that is null does it scan the connector
        /// assemblies for the saved name and initialize the match from the decrypted settings file.
        /// Returns false when there is no state, no saved name or no match.
        /// </summary>
        private static bool LoadUpNewSilentDataSourceAndSettings()
        {
            if (ppState == null || ppState.SelectedDataSourceName == null)
                return false;
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Loading up the datasource {" + ppState.SelectedDataSourceName + "} for use with this app.");
            silentDataSourceBeingUsed = ppState.selectedDataSource;
            if (silentDataSourceBeingUsed == null)
            {
                silentDataSourceBeingUsed = LoadDataSource(ppState.SelectedDataSourceName);
                if (silentDataSourceBeingUsed == null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The user hasn't ever chosen a datasource; i can't load up any data source for syncing.");
                    return false;
                }
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SILENT THREAD: Decrypting/loading datasource settings");
                // A selected certificate is required at this point. Settings that cannot be
                // decrypted reach InitializeFromSettings as null.
                silentDataSourceBeingUsed.InitializeFromSettings(DecryptDataSourceSettings(QuaraNo.CertManager.Instance.SelectedCert.ParentCompanyID, ppState.RegistrationKey));
            }
            return true;
        }

        /// <summary>
        /// Finds connectors by file name. Every DLL in the running assembly's folder whose name
        /// matches *connector* is loaded, except igoconnector.dll (compared case-insensitively),
        /// and every type in it that is assignable to IGOConnectorDataSource is created with its
        /// parameterless constructor. Each call creates new instances. A DLL that fails to load is
        /// logged and skipped; a failure while listing or creating types drops the rest of that
        /// assembly's types, while the other files are still processed.
        /// </summary>
        public static List<IGOConnectorDataSource> GetAllDataSources()
        {
            string[] possilbeDataConnectors = Directory.GetFiles(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "*connector*.dll");

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Gathering all DataSources... # of possible dlls: {0}", possilbeDataConnectors.Length));

            List<IGOConnectorDataSource> dataSources = new List<IGOConnectorDataSource>();

            foreach (string file in possilbeDataConnectors)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "File: " + file);
                if (File.Exists(file) && Path.GetFileName(file).ToLower() != "igoconnector.dll")
                {
                    Assembly ConnectorAssembly = null;
                    try
                    {
                        ConnectorAssembly = System.Reflection.Assembly.LoadFrom(file);
                    }
                    catch (Exception E)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Loader Exception on " + file);
                    }

                    if (ConnectorAssembly != null)
                    {
                        try
                        {
                            foreach (Type type in ConnectorAssembly.GetTypes())
                            {
                                if (typeof(IGOConnectorDataSource).IsAssignableFrom(type))
                                {
                                    IGOConnectorDataSource chosenConnector = (IGOConnectorDataSource)Activator.CreateInstance(type);
                                    dataSources.Add(chosenConnector);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception getting assemblies", ex);
                        }
                    }
                }
            }

            return dataSources;
        }

        /// <summary>
        /// Returns the first discovered connector whose DataSourceName equals the given name
        /// exactly, with case mattering, or null. Because discovery creates every connector, each
        /// lookup instantiates all of them.
        /// </summary>
        public static IGOConnectorDataSource LoadDataSource(string dataSourceName)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Looking for DataSourceName: {0}", dataSourceName));
            List<IGOConnectorDataSource> allConnectors = GetAllDataSources();
            foreach (IGOConnectorDataSource dataSource in allConnectors)
            {
                if (dataSource.DataSourceName == dataSourceName)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "DataSource Found!");
                    return dataSource;
                }
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "No DataSource Found that matches the the dataSourceName");
            return null;
        }

        /// <summary>
        /// Both scheduled-task files sit in the application files folder, and reading
        /// AppFilesLocation creates that folder when it is missing.
        /// </summary>
        public static string GetScheduledTaskCommandFileLocation()
        {
            return Path.Combine(InvisibleFunctions.AppFilesLocation, "ScheduledSync.cmd");
        }

        public static string GetScheduledTaskBatFileLocation()
        {
            return Path.Combine(InvisibleFunctions.AppFilesLocation, "ie.bat");
        }

        /// <summary>
        /// Stores data source settings for LoadUpNewSilentDataSourceAndSettings. It does nothing
        /// without settings or without a selected certificate; otherwise it serializes the settings
        /// with BinaryFormatter, compresses the bytes keyed by the certificate's parent company ID,
        /// and overwrites DataSourceSettings.bin. DecryptDataSourceSettings reverses these steps,
        /// so the settings type must stay serializable and the key must stay the same parent
        /// company ID.
        /// </summary>
        public static void SaveEncryptedDataSourceSettings(IGOConnectorDataSourceSettings settings)
        {
            if (settings == null)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "No DataSourceSettings were found to save");
                return;
            }

            if (QuaraNo.CertManager.Instance.SelectedCert == null)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "No Cert so we can't save the DataSourceSettings");
                return;
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Saving Encrypted DataSource settings");

            if (!(Directory.Exists(AppFilesLocation)))
            {
                Directory.CreateDirectory(AppFilesLocation);
            }

            string dataSourceSettingsPath = Path.Combine(AppFilesLocation, "DataSourceSettings.bin");

            // Serialize the chosen DataSource
            MemoryStream dataSourceStream = new MemoryStream();
            BinaryFormatter dataSourceFormatter = new BinaryFormatter();
            dataSourceFormatter.Serialize(dataSourceStream, settings);
            // MemoryStream.GetBuffer returns the stream's whole internal array, which can be
            // longer than the bytes that were actually written.
            byte[] serializedDataSource = Syvetix.GSUtils.Crypto.CompressToBytes(dataSourceStream.GetBuffer(), QuaraNo.CertManager.Instance.SelectedCert.ParentCompanyID);
            File.WriteAllBytes(dataSourceSettingsPath, serializedDataSource);
        }
        /// <summary>
        /// Returns the saved wizard state, preferring the cloud settings and falling back to
        /// WizState.bin in the application files folder. An error in the cloud step is logged and
        /// the file is tried next; the file is deserialized through the TypeConverter binder, which
        /// controls how serialized type names resolve. Returns null when neither source yields a
        /// state.
        /// </summary>
        public static GOWizState GetWizStateFromCloudOrFile()
        {
            try
            {
                CloudSettingsLoader cloudSettings = new CloudSettingsLoader();
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "trying to get cloud settings");
                try
                {
                    if (cloudSettings.HasSettings())
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I have cloud settings... loading them up");
                        return cloudSettings.Load<GOWizState>();
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "error trying to get cloud settings", ex);
                }

                string wizardStatePath = Path.Combine(AppFilesLocation, "WizState.bin");
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I didn't get cloud settings. Trying the file: " + wizardStatePath);
                if (File.Exists(wizardStatePath))
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Getting the wizard state from file. Location: {0}", wizardStatePath));

                    try
                    {
                        byte[] binaryStreamSerializedWizardState = File.ReadAllBytes(wizardStatePath);
                        MemoryStream memStream = new MemoryStream(binaryStreamSerializedWizardState, 0, binaryStreamSerializedWizardState.Length);
                        // The same binder is used when DecryptDataSourceSettings reads the
                        // settings file.
                        BinaryFormatter binForm = new BinaryFormatter { Binder = new TypeConverter() };
                        return (GOWizState)binForm.Deserialize(memStream);
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception grabbing a wiz state from a file", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception grabbing a wiz state from a file or cloud", ex);
            }

            return null;
        }

        /// <summary>
        /// Reads DataSourceSettings.bin and reverses SaveEncryptedDataSourceSettings. The parent
        /// company ID as text is tried as the key first; if that decompression throws, the
        /// registration key is tried, and a second failure falls into the outer handler. A missing
        /// file and any failure both return null.
        /// </summary>
        public static IGOConnectorDataSourceSettings DecryptDataSourceSettings(int parentCompanyID, string regkey)
        {
            string settingsPath = Path.Combine(AppFilesLocation, "DataSourceSettings.bin");
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Decryting DataSourceSettings from {0}", settingsPath));
            if (File.Exists(settingsPath))
            {
                try
                {
                    byte[] encryptedStreamSerializedConnectorSettings = File.ReadAllBytes(settingsPath);
                    System.Int32 UNCMPRESSED_SIZE;
                    byte[] binaryStreamSerializedConnectorSettings = null;
                    try
                    {
                        binaryStreamSerializedConnectorSettings = Syvetix.GSUtils.Crypto.DecompressToBytes(encryptedStreamSerializedConnectorSettings, parentCompanyID.ToString(), out UNCMPRESSED_SIZE);
                    }
                    catch
                    {
                        //try with regkey
                        binaryStreamSerializedConnectorSettings = Syvetix.GSUtils.Crypto.DecompressToBytes(encryptedStreamSerializedConnectorSettings, regkey, out UNCMPRESSED_SIZE);
                    }
                    // The stream covers the decompressed array from index 0 for its length minus
                    // the size returned through the out parameter.
                    MemoryStream memStream = new MemoryStream(binaryStreamSerializedConnectorSettings, 0, binaryStreamSerializedConnectorSettings.Length - UNCMPRESSED_SIZE);
                    BinaryFormatter binForm = new BinaryFormatter { Binder = new TypeConverter() };
                    return (IGOConnectorDataSourceSettings)binForm.Deserialize(memStream);
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Couldn't decrypt the settings", ex);
                    return null;
                }
            }

            return null;
        }

        #region taskScheduler
        /// <summary>
        /// Looks in the system directory's Tasks folder and, for each file whose path contains
        /// GO_Sync, deletes the fixed path Tasks\GO_Sync. File.Delete does not throw when that path
        /// is already gone, so repeated matches are harmless.
        /// </summary>
        public static void RemoveScheduledTask()
        {
            string windowsFolder = Environment.SystemDirectory;
            string scheduledTasksPath = Path.Combine(windowsFolder, "Tasks");
            string xmlPath = Path.Combine(scheduledTasksPath, "GO_Sync");
            string[] files = Directory.GetFiles(scheduledTasksPath);
            foreach (string file in files)
            {
                if (file.Contains("GO_Sync"))
                {
                    File.Delete(xmlPath);
                }
            }
        }
        #endregion

        /// <summary>
        /// Tests write access by appending a marker text to GSAccess.txt in the application files
        /// folder, so the file grows with every call. Any exception, including one raised while the
        /// getter creates the folder, returns false.
        /// </summary>
        public static bool HasAppFilesLocationPermissions()
        {
            try
            {
                File.AppendAllText(Path.Combine(AppFilesLocation, "GSAccess.txt"), "FileAccessGranted");
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Null when the updater executable is not installed, so callers must check for null before
        /// starting it. SpecialFolder.ProgramFiles resolves to the Program Files folder that
        /// matches the bitness of the running process.
        /// </summary>
        public static string GOSyncUpdaterExeLocation
        {
            get
            {
                string LocalizedGOSyncUpdaterLocation = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software"), "GOSyncUpdater"), "GOSyncUpdater.exe");
                if (File.Exists(LocalizedGOSyncUpdaterLocation)) {
                    return LocalizedGOSyncUpdaterLocation;
                }
                return null;
            }
        }

        /// <summary>
        /// Creates the connector folder on first read and checks the disk on every read. Creating a
        /// folder under Program Files needs write access there, so the getter can throw.
        /// </summary>
        public static string ConnectorFolderLocation
        {
            get
            {
                string windowsLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software"), "Connector");
                if (!(Directory.Exists(windowsLocation)))
                {
                    Directory.CreateDirectory(windowsLocation);
                }
                return windowsLocation;
            }
        }

        /// <summary>
        /// Same create-on-read pattern as ConnectorFolderLocation. The settings, state, task and
        /// access-probe files in this class all go through it, so each of those calls may create
        /// the folder.
        /// </summary>
        public static string AppFilesLocation
        {
            get
            {
                string appFilesLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software"), "Syvetix Online");
                if (!(Directory.Exists(appFilesLocation)))
                {
                    Directory.CreateDirectory(appFilesLocation);
                }
                return appFilesLocation;
            }
        }

        public static bool GetIsRegistrationExpired(int ParentCompanyID)
        {
            return ElreNo.GOSyncWebServiceHandler.IsRegistrationExpired(ParentCompanyID);
        }

        /// <summary>
        /// Returns an empty string on success and a user-facing message otherwise, so callers test
        /// for empty rather than for a bool. A null result from the service counts as failure.
        /// </summary>
        public static string ValidateMySyvetixLogin(string userName, string password)
        {

            var authResult = ElreNo.GOSyncWebServiceHandler.ValidateMySyvetixUserLogin(userName, password);
            if (authResult != null && authResult.Authenticated)
            {
                return string.Empty;
            }
            return "The e-mail address or password was incorrect. Please try entering them again.";
        }

        /// <summary>
        /// Returns the parent company ID that the service maps the key to, with no checking here.
        /// </summary>
        public static int ValidateRegKey(string regKey)
        {
            return ElreNo.GOSyncWebServiceHandler.GetParentCompanyID(regKey);
        }

        public static string GetCompanyNameFromId(int ParentCompanyID)
        {

            return ElreNo.GOSyncWebServiceHandler.GetCompanyName(ParentCompanyID);
        }

        /// <summary>
        /// This flag and the two after it come straight from the service on every call; nothing is
        /// cached in this class.
        /// </summary>
        public static bool IsCombinedCompanies()
        {
            return ElreNo.GOSyncWebServiceHandler.IsCombinedCompanies();
        }

        public static bool IsMultiCompany()
        {
            return ElreNo.GOSyncWebServiceHandler.IsMultiCompany();
        }

        public static bool IsBinaryStream()
        {
            return ElreNo.GOSyncWebServiceHandler.IsBinaryStream();
        }

        /// <summary>
        /// Returns the upload table list of the given state's selected data source. It first makes
        /// the given state the shared one, so the later WizState lookup reads that same object. A
        /// null state or any other exception is logged and answered by loading the data source
        /// through LoadUpNewSilentDataSourceAndSettings. Returns null when nothing yields a list.
        /// </summary>
        public static string[] GetTablesToUpload(GOWizState state)
        {
            try
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Getting Tables to Upload"));

                //first use the WizState object passed in
                ppState = state;
                if (ppState == null)
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "ppState is null when trying to upload tables");
                if (ppState.selectedDataSource == null)
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "ppState.selectedDataSource is null when trying to upload tables");
                else
                    return ppState.selectedDataSource.GetTablesToUpload();

                //if we couldn't find it in the first place
                //go looking for it in memory instead
                if (InvisibleFunctions.WizState == null)
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Inv.Wizstate is null when uploading");
                if (InvisibleFunctions.WizState.selectedDataSource == null)
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Inv.WizState.DS is null when uploading");
                else
                    return InvisibleFunctions.WizState.selectedDataSource.GetTablesToUpload();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Getting Tables to Upload", ex);
                if (LoadUpNewSilentDataSourceAndSettings())
                {
                    return silentDataSourceBeingUsed.GetTablesToUpload();
                }
            }

            return null;
        }

        public static string GetIntegrationVersion(IGOConnectorDataSource integration)
        {
            if (integration == null)
                return null;


            string[] possilbeDataConnectors = Directory.GetFiles(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "*connector*.dll");

            foreach (string file in possilbeDataConnectors)
            {
                if (File.Exists(file) && Path.GetFileName(file).ToLower() != "igoconnector.dll")
                {

                    Assembly ConnectorAssembly = Assembly.LoadFrom(file);
                    foreach (Type type in ConnectorAssembly.GetTypes())
                    {
                        if (typeof(IGOConnectorDataSource).IsAssignableFrom(type))
                        {
                            IGOConnectorDataSource chosenConnector = (IGOConnectorDataSource)Activator.CreateInstance(type);
                            if (integration.DataSourceName == chosenConnector.DataSourceName)
                            {
                                return "v" + System.Diagnostics.FileVersionInfo.GetVersionInfo(file).FileVersion;
                            }
                        }
                    }
                }

            }
            return null;
        }

        public static string[] GetModulesToSync()
        {
            return ElreNo.GOSyncWebServiceHandler.WorkspaceModuleAccess2();
        }

        /// <summary>
        /// Returns the shared state's data source info array for the company. Any failure,
        /// including a null shared state, is logged and gives null. PerformSync reads positions 0
        /// through 9 of the result.
        /// </summary>
        public static string[] GetCompanyInfo(TheirCompany company)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting CompanyInfo");
            try
            {
                if (ppState == null)
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "ppState is null");
                return ppState.selectedDataSource.GetCompanyInfo(company);
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error getting companyInfo...", e);
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "CompanyInfo Not Found... Returning Null");
            return null;
        }

        /// <summary>
        /// True only when the selected data source name equals the string tested here and that
        /// connector reports a pay run in progress. For any other name the &amp;&amp;
        /// short-circuits, and neither the cast nor the call runs.
        /// </summary>
        public static bool IsClientInMiddleOfPayrun(TheirCompany company)
        {
            return ppState.SelectedDataSourceName == "Dynamics GP" && (ppState.selectedDataSource as GP_GOConnector.GP_Connector).IsClientInMiddleOfPayrun(company);
        }

        public static void EnableUploadDataMenuItem()
        {
            UploadDataMenuIcon.Enabled = true;
        }
        public static void EnableSilentSyncMenuIterm()
        {
            SilentSyncMenuItem.Enabled = true;
        }

        /// <summary>
        /// Shows a tray balloon for 15000 ms, with an info icon on success and an error icon
        /// otherwise. Nothing appears unless both mainForm and TrayIcon are set.
        /// </summary>
        public static void ShowBalloon(string text, bool successfullSync)
        {
            if (mainForm != null)
            {
                var successOrNot = successfullSync ? "successfull" : "unsuccessful";
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"About to show a balloon saying that the sync was {successOrNot}");

                var icon = TrayIcon;

                var timeToWaitToDissapear = 15000;
                var titleText = "GO Connector";
                var toolTipIcon = successfullSync ? ToolTipIcon.Info : ToolTipIcon.Error;
                if (icon != null)
                {
                    icon.BalloonTipIcon = toolTipIcon;
                    icon.ShowBalloonTip(timeToWaitToDissapear, titleText, text, toolTipIcon);
                }
            }
        }

        /// <summary>
        /// Unless the user dismissed failed-sync balloons, it shows the message followed by a blank
        /// line (\r\n\r\n) and a support prompt, always with the error icon.
        /// </summary>
        public static void UnsuccessfulSyncBalloon(string moreInformation)
        {
            if (ClientClosedFailedSyncBalloon)
            {
                return;
            }
            else
            {
                ShowBalloon(string.Format("{0}\r\n\r\nPlease click here for support contact information.", moreInformation), false);
            }
        }

        /// <summary>
        /// Scans GSCenter.log under the configured core path line by line and returns 16 characters
        /// taken from the first line that contains "regkey:". For a line ending in the marker, a
        /// space and 20 characters, the text after the 7-character marker is trimmed to those 20
        /// characters and cut to its first 16. Returns an empty string when the path is unset, the
        /// file is missing or no line matches.
        /// </summary>
        public static string GetRegKeyFromTORVORIOLogs()
        {
            string regKey = "";
            try
            {
                if (Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath != null)
                {
                    if (File.Exists(Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath + "\\GSCenter.log"))
                    {
                        // The using block closes the reader even when Substring throws inside it.
                        using (StreamReader sr = new StreamReader(Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath + "\\GSCenter.log"))
                        {
                            string line = sr.ReadLine();
                            while (line != null)
                            {
                                if (line.Contains("regkey:"))
                                {
                                    // LastIndexOf takes the last marker when a line contains
                                    // several; adding 7 skips the marker's own length.
                                    int i = line.LastIndexOf("regkey:");
                                    regKey = line.Substring(i + 7);
                                    regKey = regKey.Trim();
                                    // A key shorter than 16 characters makes Substring throw, and
                                    // the handler below then returns an empty string.
                                    regKey = regKey.Substring(0, 16);
                                    break;
                                }
                                else
                                {
                                    line = sr.ReadLine();
                                }
                            }
                            
                           
                         }
                    }
                }
                return regKey;
            }
            catch (Exception e)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error looking for the RegKey in GSCLOGS", e);
                return "";
            }
            
        }

        /// <summary>
        /// Builds and uploads year-end form data: W-2 data, and 1095-C data for years after 2014.
        /// It covers every pay-history year the service knows for the companies, plus
        /// yearForPaychecks. For each year, companies are either grouped by TheirCompanyID into
        /// combined datasets (many-to-one state with more than one company) or handled one by one.
        /// A dataset is built only when the service says a new formset is needed or the company's
        /// options ask for a replacement. It reads the static datasource, which PerformSync must
        /// set first; an exception reaching the outer handler is logged and ends the whole upload
        /// without reaching the caller.
        /// </summary>
        public static void SendUpYEFInfo(List<TheirCompany> companiesToSync, Label individualProgress,
            int ParentCompanyID, ProgressBar pbSingleTheirIDSyncProgress, ProgressBar pbMulitpleTheirIDsProgress, PictureBox picBox, int yearForPaychecks, Label totalProgress)
        {
            try
            {
                // Parent company IDs in this list skip W-2 uploads in this method. PerformSync
                // keeps a separate list whose members skip this method entirely.
                List<int> parentCompanyIdsWithNoW2s = new List<int>() { 1742, 21059 };
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Starting YEF module upload");
                //intialize YEF sync options objects
                foreach (var companyToSync in companiesToSync)
                {
                    // Every company gets an options object before the loops, because the loops
                    // read its flags without checking for null. A new object is built from four
                    // false arguments.
                    if (companyToSync.YEFFormsSyncingOption == null)
                    {
                        companyToSync.YEFFormsSyncingOption = new YEFFormsSyncingOption(false, false, false, false);
                    }
                }

                // The data source is told which parent company it works for before any dataset is
                // built.
                ppState.selectedDataSource.ParentCompanyID = ParentCompanyID;
                Process gosync = null;
                try
                {
                    // SingleOrDefault throws when more than one process has this name. That case
                    // is logged, and the memory figures are then skipped.
                    gosync = Process.GetProcessesByName("GOSync").SingleOrDefault();
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception grabbing the GOSync Process", ex);
                }
                if (gosync != null)
                {
                    long currentMemoryUsage = gosync.PrivateMemorySize64;
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Current Memory Usage before gathering YEF info: " + currentMemoryUsage.ToString());
                }
                List<int> yearsToGetW2s = new List<int>();

                foreach (var company in companiesToSync)
                {
                    // Merges each company's valid pay-history years, adding only years that are
                    // not already present. For example, companies with years {A, B} and {B, C}
                    // give A, B, C.
                    yearsToGetW2s.AddRange(ElreNo.GOSyncWebServiceHandler.GetValidPayHistoryYears(company.TheirCompanyID).Where(i => !yearsToGetW2s.Contains(i)));
                }

                string debugtext = "I have the following valid years for payhistory: ";
                foreach (int year in yearsToGetW2s)
                {
                    debugtext += year.ToString() + ", ";
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", debugtext);
                // The requested year is added when missing, so at least one year is processed even
                // when the service knows none.
                if (!yearsToGetW2s.Contains(yearForPaychecks))
                    yearsToGetW2s.Add(yearForPaychecks); // make sure we get the current year's data


                foreach (int year in yearsToGetW2s)
                {
                    bool can1095CCompany = false;
                    if (year > 2014)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "It's at least 2015, so we can try and upload some 1095Cs");
                        can1095CCompany = true;
                    }
                    // The parameter is reused as the current year of the loop, and every call
                    // below receives it.
                    yearForPaychecks = year;
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "My current year for grabbing YEF data is: " + yearForPaychecks.ToString());
                    // The combined path needs both the many-to-one flag and more than one company.
                    // A single company always goes through the per-company branch below.
                    if (ppState.IsManyToOne && companiesToSync.Count > 1)
                    {

                        if (totalProgress != null && individualProgress != null)
                        {
                            totalProgress.Text = "Processing YEF Information for combined companies";
                            individualProgress.Text = "Collecting and Syncing YEF information";
                            Application.DoEvents();
                        }
                        if (pbMulitpleTheirIDsProgress != null)
                        {
                            pbMulitpleTheirIDsProgress.Increment(1);
                            Application.DoEvents();
                        }
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to sync Combined Companies YEFs");
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("DoNotAskToReplaceW2s is set to {0}", ppState.DoNotAskToReplaceW2s));
                        // Companies that share a TheirCompanyID form one group. IDs X, X, Y give a
                        // group of two under X and a group of one under Y.
                        Dictionary<string, List<TheirCompany>> combinedCompanyDictionary = new Dictionary<string, List<TheirCompany>>();
                        foreach (TheirCompany companyToSync in companiesToSync)
                        {

                            if (combinedCompanyDictionary.ContainsKey(companyToSync.TheirCompanyID))
                            {
                                combinedCompanyDictionary[companyToSync.TheirCompanyID].Add(companyToSync);
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Adding {0} to the combined entity {1}", companyToSync.TheirCompanyName, companyToSync.TheirCompanyID));
                            }
                            else
                            {
                                combinedCompanyDictionary.Add(companyToSync.TheirCompanyID, new List<TheirCompany>() { companyToSync });
                            }
                        }


                        Dictionary<TheirCompany, Syvetix.MagDataSet> w2DataSets = new Dictionary<TheirCompany, Syvetix.MagDataSet>();
                        Dictionary<TheirCompany, Syvetix.MagDataSet> C1095DataSets = new Dictionary<TheirCompany, Syvetix.MagDataSet>();
                        foreach (string uniqueCompanyId in combinedCompanyDictionary.Keys)
                        {
                            if (combinedCompanyDictionary[uniqueCompanyId].Count != 0)
                            {
                                // A group of one builds its datasets through the combined-data
                                // call with a one-element array. Unlike the multi-company branch,
                                // its build errors are caught here, and it records its datasets
                                // even when they are null; the upload loops skip null entries.
                                if (combinedCompanyDictionary[uniqueCompanyId].Count < 2)
                                {
                                    TheirCompany theCo = combinedCompanyDictionary[uniqueCompanyId][0];
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Calling GetFullW2Data on a single company {0}", theCo.TheirCompanyID));
                                    Syvetix.MagDataSet mdsW2 = null;
                                    Syvetix.MagDataSet mds1095 = null;

                                    try
                                    {
                                        //use the methods to determine if i need to sync YEF forms based on the call to the database.
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling the integration init method with a year value of: " + yearForPaychecks.ToString());
                                        // NeedsNewFormset takes the form type as a string, "W2" or
                                        // "1095C", along with the binary-stream flag of the static
                                        // data source.
                                        if (YEFSyncMethods.NeedsNewFormset(yearForPaychecks, theCo.TheirCompanyID, ParentCompanyID, "W2", datasource.IsBinaryStream) || theCo.YEFFormsSyncingOption.ReplaceW2)
                                        {
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I need to make a W-2 formset");
                                            mdsW2 = datasource.GetCombinedYEFData(new TheirCompany[] { theCo }, yearForPaychecks, pbSingleTheirIDSyncProgress, "W2");
                                        }
                                        if ((theCo.YEFFormsSyncingOption.C1095UploadFromDPI || theCo.YEFFormsSyncingOption.C1095UploadFromGP) & can1095CCompany)
                                        {
                                            if (YEFSyncMethods.NeedsNewFormset(yearForPaychecks, theCo.TheirCompanyID, ParentCompanyID, "1095C", datasource.IsBinaryStream) || theCo.YEFFormsSyncingOption.Replace1095C)
                                            {
                                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I need to make a 1095-C formset");
                                                mds1095 = datasource.GetCombinedYEFData(new TheirCompany[] { theCo }, yearForPaychecks, pbSingleTheirIDSyncProgress, "1095C");
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog("MASTER_LOG", "Exception with the MDS.", ex);
                                    }
                                    if (mdsW2 == null)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The W-2 MDS for {0} was null!", theCo.TheirCompanyID));
                                    }

                                    if (mds1095 == null)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The 1095-C MDS for {0} was null!", theCo.TheirCompanyID));
                                    }

                                    if (!w2DataSets.ContainsKey(theCo))
                                        w2DataSets.Add(theCo, mdsW2);

                                    if (!C1095DataSets.ContainsKey(theCo))
                                        C1095DataSets.Add(theCo, mds1095);

                                }
                                else
                                {
                                    // A group of several must contain exactly one main company,
                                    // found by casting each member to the combined-company type.
                                    // Single throws when there are none or several, and the outer
                                    // handler then ends the whole upload.
                                    TheirCompany theCo = combinedCompanyDictionary[uniqueCompanyId].Single(i => (i as GP_GOConnector.GPCombinedCompany).IsMainCompany);
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Calling CombinedW2Data with a main company of {0} and a total company count of {1}", theCo.TheirCompanyID, combinedCompanyDictionary[uniqueCompanyId].Count));

                                    //use the methods to determine if i need to sync YEF forms based on the call to the database.
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling the integration init method with a year value of: " + yearForPaychecks.ToString() + " for a combined company");
                                    Syvetix.MagDataSet mdsW2 = null;
                                    Syvetix.MagDataSet mds1095 = null;
                                    if (YEFSyncMethods.NeedsNewFormset(yearForPaychecks, theCo.TheirCompanyID, ParentCompanyID, "W2", datasource.IsBinaryStream) || theCo.YEFFormsSyncingOption.ReplaceW2)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I need to make a W-2 formset");
                                        mdsW2 = datasource.GetCombinedYEFData(combinedCompanyDictionary[uniqueCompanyId].ToArray(), yearForPaychecks, pbSingleTheirIDSyncProgress, "W2");
                                    }
                                    if ((theCo.YEFFormsSyncingOption.C1095UploadFromDPI || theCo.YEFFormsSyncingOption.C1095UploadFromGP) & can1095CCompany)
                                    {
                                        if (YEFSyncMethods.NeedsNewFormset(yearForPaychecks, theCo.TheirCompanyID, ParentCompanyID, "1095C", datasource.IsBinaryStream) || theCo.YEFFormsSyncingOption.Replace1095C)
                                        {
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I need to make a 1095-C formset");
                                            mds1095 = datasource.GetCombinedYEFData(combinedCompanyDictionary[uniqueCompanyId].ToArray(), yearForPaychecks, pbSingleTheirIDSyncProgress, "1095C");
                                        }
                                    }

                                    if (mdsW2 == null)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The Combined W-2 MDS for {0} was null!", theCo.TheirCompanyID));
                                    }
                                    else
                                    {
                                        // In this branch only non-null datasets are recorded, and
                                        // each company key is added once.
                                        if (!w2DataSets.ContainsKey(theCo))
                                            w2DataSets.Add(theCo, mdsW2);

                                    }

                                    if (mds1095 == null)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The Combined 1095-C MDS for {0} was null!", theCo.TheirCompanyID));
                                    }
                                    else
                                    {
                                        if (!C1095DataSets.ContainsKey(theCo))
                                            C1095DataSets.Add(theCo, mds1095);

                                    }
                                }
                            }
                        }
                        // The list blocks W-2 uploads, but in this branch the W-2 datasets above
                        // are built either way. The 1095-C uploads below are not affected by the
                        // list.
                        if (!parentCompanyIdsWithNoW2s.Contains(ParentCompanyID))
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Starting W2 syncing process...");
                            foreach (TheirCompany mdsKey in w2DataSets.Keys)
                            {
                                var mdsCurrentSet = w2DataSets[mdsKey];
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Uploading the MDS for {0}", mdsKey.TheirCompanyID));
                                if (mdsCurrentSet != null)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Found " + mdsCurrentSet.EmployeeFedW2.Rows.Count.ToString() + " rows of W-2 information to sync.");
                                    // Datasets without W-2 rows are not sent to the service.
                                    if (mdsCurrentSet.EmployeeFedW2.Rows.Count > 0)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to upload W-2 information.");
                                        string Admins = "";
                                        foreach (int i in ppState.AdministratorContactIDs)
                                        {
                                            Admins += i.ToString() + ", ";
                                        }
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Admin IDs: " + Admins);
                                        try
                                        {
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling the DMF import with an import year of: " + yearForPaychecks.ToString());
                                            // The returned import ID is only logged. The picture
                                            // box is shown after each successful upload.
                                            int DMFImportId = YEFSyncMethods.SendUpYEFInformation(ParentCompanyID, mdsKey.TheirCompanyID, mdsKey.TheirCompanyName, mdsKey.TheirMainPhoneNumber, yearForPaychecks, mdsCurrentSet, ppState.AdministratorContactIDs, ppState.EmailOnSyncContactIDs, "W2");
                                            picBox.Visible = true;
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished uploading W-2 information to formsportal.example. DMFImportID: " + DMFImportId.ToString());
                                        }
                                        catch (Exception ex)
                                        {
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception uploading W-2 information", ex);
                                            // Only a message mentioning a proxy during a manual
                                            // sync becomes a PPSyncException; other upload
                                            // failures are logged and the loop moves on to the
                                            // next company. That exception leaves the year loop
                                            // and is caught by this method's outer handler.
                                            if (ex.Message.ToLower().Contains("proxy") && SyncType == "Manual")
                                            {
                                                throw new PPSyncException("Proxy Server setup error.  Please configure your proxy server to allow Syvetix internet access", ex, "High");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("MDS returned as null. It appears that the client either has no data for the year({0}) or has not yet ran their year-end processing.", yearForPaychecks));
                                }
                            }
                        }
                        else
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("PCID: {0} opted out of W2 syncing process...", ParentCompanyID));
                        }
                        // 1095-C uploads run for every parent company, whatever the W-2 list
                        // holds.
                        foreach (TheirCompany mdsKey in C1095DataSets.Keys)
                        {
                            var mdsCurrentSet = C1095DataSets[mdsKey];
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Uploading the 1095-C MDS for {0}", mdsKey.TheirCompanyID));
                            if (mdsCurrentSet != null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Found " + mdsCurrentSet.Employee1095C.Rows.Count.ToString() + " rows of 1095-C information to sync.");
                                if (mdsCurrentSet.Employee1095C.Rows.Count > 0)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to upload 1095-C information.");
                                    string Admins = "";
                                    foreach (int i in ppState.AdministratorContactIDs)
                                    {
                                        Admins += i.ToString() + ", ";
                                    }
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Admin IDs: " + Admins);
                                    try
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling the DMF import with an import year of: " + yearForPaychecks.ToString());
                                        int DMFImportId =YEFSyncMethods.SendUpYEFInformation(ParentCompanyID, mdsKey.TheirCompanyID, mdsKey.TheirCompanyName, mdsKey.TheirMainPhoneNumber, yearForPaychecks, mdsCurrentSet, ppState.AdministratorContactIDs, ppState.EmailOnSyncContactIDs, "1095C");
                                        picBox.Visible = true;
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished uploading 1095-C information to formsportal.example. DMFImportID: " + DMFImportId.ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception uploading 1095-C information", ex);
                                        if (ex.Message.ToLower().Contains("proxy") && SyncType == "Manual")
                                        {
                                            throw new PPSyncException("Proxy Server setup error.  Please configure your proxy server to allow Syvetix internet access", ex, "High");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("MDS returned as null. It appears that the client either has no data for the year({0}) or has not yet ran their year-end processing.", yearForPaychecks));
                            }
                        }
                    }
                    else
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "The company in question is not ManyToOne.");
                        foreach (TheirCompany theCo in companiesToSync)
                        {
                            if (totalProgress != null && individualProgress != null)
                            {
                                totalProgress.Text = string.Format("Processing YEF Information for {0}", theCo.TheirCompanyName);
                                individualProgress.Text = "";
                                Application.DoEvents();
                            }
                            if (pbMulitpleTheirIDsProgress != null)
                            {
                                pbMulitpleTheirIDsProgress.Increment(1);
                                Application.DoEvents();
                            }
                            // IDs longer than 15 characters are cut to 15 on the company object
                            // itself, so later steps and the caller see the shorter ID. A
                            // 20-character ID keeps its first 15 characters.
                            if (theCo.TheirCompanyID.Length > 15)
                                theCo.TheirCompanyID = theCo.TheirCompanyID.Substring(0, 15);

                            individualProgress.Text = "Collecting and Syncing YEF information";
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to sync Year-End Forms for Company " + theCo.TheirCompanyID);


                            //use the methods to determine if i need to sync YEF forms based on the call to the database.
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling the integration init method with a year value of: " + yearForPaychecks.ToString());
                            Syvetix.MagDataSet mds = null;
                            Syvetix.MagDataSet mds1095 = null;
                            // In the per-company branch, the list stops the W-2 dataset from being
                            // built at all. The builds here go through the state's selected data
                            // source rather than the static one.
                            if (!parentCompanyIdsWithNoW2s.Contains(ParentCompanyID))
                            {
                                if (YEFSyncMethods.NeedsNewFormset(yearForPaychecks, theCo.TheirCompanyID, ParentCompanyID, "W2", datasource.IsBinaryStream) || theCo.YEFFormsSyncingOption.ReplaceW2)
                                {

                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I need to make a W-2 formsets");
                                    mds = ppState.selectedDataSource.GetFullYEFData(theCo, yearForPaychecks, pbSingleTheirIDSyncProgress, "W2");
                                }
                            }
                            else
                            {
                                mds = null;
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("W-2 MDS returned as null. PCID: {0} opted to not have any W2s sync, skipping W2 formset creation process.", ParentCompanyID));
                            }

                            // 1095-C data needs at least one of the two upload options and a year
                            // after 2014, in addition to the formset check.
                            if ((theCo.YEFFormsSyncingOption.C1095UploadFromDPI || theCo.YEFFormsSyncingOption.C1095UploadFromGP) && can1095CCompany)
                            {
                                if (YEFSyncMethods.NeedsNewFormset(yearForPaychecks, theCo.TheirCompanyID, ParentCompanyID, "1095C", datasource.IsBinaryStream) || theCo.YEFFormsSyncingOption.Replace1095C)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I need to make a 1095-C formset");
                                    mds1095 = ppState.selectedDataSource.GetFullYEFData(theCo, yearForPaychecks, pbSingleTheirIDSyncProgress, "1095C");
                                }
                            }
                            if (mds != null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Found " + mds.EmployeeFedW2.Rows.Count.ToString() + " rows of W-2 information to sync.");
                                if (mds.EmployeeFedW2.Rows.Count > 0)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to upload W-2 information.");
                                    string Admins = "";
                                    foreach (int i in ppState.AdministratorContactIDs)
                                    {
                                        Admins += i.ToString() + ", ";
                                    }
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Admin IDs: " + Admins);
                                    try
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling the DMF import method with a year value of: " + yearForPaychecks.ToString());
                                        int DMFImportId = YEFSyncMethods.SendUpYEFInformation(ParentCompanyID, theCo.TheirCompanyID, theCo.TheirCompanyName, theCo.TheirMainPhoneNumber, yearForPaychecks, mds, ppState.AdministratorContactIDs, ppState.EmailOnSyncContactIDs, "W2");
                                        picBox.Visible = true;
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished uploading W-2 information to formsportal.example. DMFImportID: " + DMFImportId.ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception uploading W-2 information", ex);
                                        if (ex.Message.ToLower().Contains("proxy") && SyncType == "Manual")
                                        {
                                            throw new PPSyncException("Proxy Server setup error.  Please configure your proxy server to allow Syvetix internet access", ex, "High");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("W-2 MDS returned as null. It appears that the client either has no data for the year({0}) or has not yet ran their year-end processing.", yearForPaychecks));
                            }
                            if (mds1095 != null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Found " + mds1095.Employee1095C.Rows.Count.ToString() + " rows of 1095-C information to sync.");
                                if (mds1095.Employee1095C.Rows.Count > 0)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to upload 1095-C information.");
                                    string Admins = "";
                                    foreach (int i in ppState.AdministratorContactIDs)
                                    {
                                        Admins += i.ToString() + ", ";
                                    }
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Admin IDs: " + Admins);
                                    try
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling the DMF import method with a year value of: " + yearForPaychecks.ToString());
                                        int DMFImportId = YEFSyncMethods.SendUpYEFInformation(ParentCompanyID, theCo.TheirCompanyID, theCo.TheirCompanyName, theCo.TheirMainPhoneNumber, yearForPaychecks, mds1095, ppState.AdministratorContactIDs, ppState.EmailOnSyncContactIDs, "1095C");
                                        picBox.Visible = true;
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished uploading 1095-C information to formsportal.example. DMFImportID: " + DMFImportId.ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception uploading 1095-C information", ex);
                                        if (ex.Message.ToLower().Contains("proxy") && SyncType == "Manual")
                                        {
                                            throw new PPSyncException("Proxy Server setup error.  Please configure your proxy server to allow Syvetix internet access", ex, "High");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("1095-C MDS returned as null. It appears that the client either has no data for the year({0}) or has not yet ran their year-end processing.", yearForPaychecks));
                            }
                        }
                    }
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished grabbing W-2s for year: " + yearForPaychecks.ToString());
                }
                if (gosync != null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Peak memory usages while grabbing w2 data: " + gosync.PeakPagedMemorySize64.ToString());
                }


            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Global exception while grabbing w2 data", e);
            }
        }

        /// <summary>
        /// Returns a pipe-terminated list of EIN problems, or null when there are none. EINs
        /// repeated within the given list are recorded as "id/ein|" but reported only when the
        /// service also returns conflicts. Each service conflict adds "EIN/name (local
        /// id)/conflicting id/admin/created/workspace|". A repeated TheirCompanyID makes
        /// Dictionary.Add throw, and any failure returns null.
        /// </summary>
        public static string CheckForDuplicateEINs(List<TheirCompany> companies, int parentCompanyID)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Checking For duplicated EINs");
            try
            {
                Dictionary<string, string> theirIDAndEIN = new Dictionary<string, string>();
                List<string> theirCompanyNames = new List<string>();
                string returnString = "";
                string repeatedEINs = "";

                //add the company information, noting EINs repeated within this list
                foreach (TheirCompany theCompany in companies)
                {
                    // ContainsValue scans every stored entry. A later company whose EIN has
                    // already been seen is recorded with its own ID, and the first company with
                    // that EIN is not listed.
                    if (theirIDAndEIN.ContainsValue(theCompany.TheirCompanyEIN))
                        repeatedEINs += theCompany.TheirCompanyID + "/" + theCompany.TheirCompanyEIN + "|";
                    theirIDAndEIN.Add(theCompany.TheirCompanyID, theCompany.TheirCompanyEIN);
                    theirCompanyNames.Add(theCompany.TheirCompanyName);
                }
                // Keys and Values of a Dictionary that has not been modified enumerate in matching
                // order, so IDs and EINs stay paired in the two arrays.
                QuaraNo.GOSyncWebSecureService.EINConflict[] conflicts = ElreNo.GOSyncWebServiceHandler.CheckForDuplicateEINs(theirIDAndEIN.Keys.ToArray(), theirIDAndEIN.Values.ToArray(), theirCompanyNames.ToArray());
                if (conflicts.Length != 0)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "we've got dup EIN errors so lets add the company information");
                    returnString += repeatedEINs;
                }
                for (int theConflict = 0; theConflict < conflicts.Length; theConflict++)
                {

                    string DateTimeFormat = "MM-dd-yyyy hh:mm tt";
                    System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;

                    // The creation date is cut at the first "+" to drop any offset, parsed with
                    // the invariant culture assuming local time, and then written as
                    // month-day-year with 12-hour time.
                    DateTime results = DateTime.Parse(conflicts[theConflict].CreateDate.Split('+')[0], provider, System.Globalization.DateTimeStyles.AssumeLocal);
                    string theirCompanyID = "";
                    // The conflict's company field is compared with the local company names to
                    // recover the local ID. With no match the parentheses stay empty; with several
                    // matches the last one wins.
                    foreach (TheirCompany co in companies)
                        if (co.TheirCompanyName == conflicts[theConflict].TheirCompanID)
                            theirCompanyID = co.TheirCompanyID;
                    // Replace puts a space before every "(" in the conflicting ID text.
                    returnString += string.Format("{0}/{1}/{2}/{3}/{4}/{5}|", conflicts[theConflict].EIN, conflicts[theConflict].TheirCompanID + " (" + theirCompanyID + ")", conflicts[theConflict].ConflictTheirCompanyID.Replace("(", " ("), conflicts[theConflict].Admin, results.ToLocalTime().ToString(DateTimeFormat), conflicts[theConflict].WorkspaceID);
                }

                if (String.IsNullOrEmpty(returnString))
                    return null;

                return returnString;
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I failed while trying to check for duplicated EINs", ex);
                return null;
            }
        }

        /// <summary>
        /// For each company to sync, it makes sure a workspace exists and asks whether a new sync
        /// may start. When it may not, active syncs started by this user on this machine are
        /// cancelled, and those from anywhere else are returned for the caller to show. An
        /// exception stops the loop and returns the syncs collected so far.
        /// </summary>
        public static List<QuaraNo.GOSyncWebSecureService.ActiveSyncInfo> CheckIsSyncAble(GOWizState ppState, IGOConnectorDataSource dataSource)
        {
            List<QuaraNo.GOSyncWebSecureService.ActiveSyncInfo> activeSyncs = new List<QuaraNo.GOSyncWebSecureService.ActiveSyncInfo>();
            try
            {
                foreach (IGOConnector.TheirCompany theCompany in dataSource.TheirCompaniesToSync)
                {
                    // Application.DoEvents is passed to the service call as a delegate.
                    ElreNo.GOSyncWebServiceHandler.CreateWorkspaceIfNotExists(theCompany.TheirCompanyID, theCompany.TheirCompanyName, theCompany.TheirCompanyEIN, Application.DoEvents);
                    bool isSync = ElreNo.GOSyncWebServiceHandler.IsSyncable(theCompany.TheirCompanyID);


                    if (!isSync)
                    {
                        QuaraNo.GOSyncWebSecureService.ActiveSyncInfo[] syncs = ElreNo.GOSyncWebServiceHandler.GetActiveSyncInfo(theCompany.TheirCompanyID);
                        foreach (QuaraNo.GOSyncWebSecureService.ActiveSyncInfo sync in syncs)
                        {
                            // A sync counts as this instance's own only when both the user name
                            // and the machine name match the current environment.
                            if (sync.RunAsIdentity == System.Environment.UserName && sync.MachineName == System.Environment.MachineName)
                            {
                                ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser2(sync.SyncID);
                            }
                            else
                            {
                                activeSyncs.Add(sync);
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception checking to see if we are syncable, there is a fair chance they don't have any workspaces", ex);
            }
            return activeSyncs;
        }

        /// <summary>
        /// Overload for callers without UI. The full overload replaces every null control with an
        /// unattached one.
        /// </summary>
        public static void PerformSync(GOWizState ppState, IGOConnectorDataSource dataSource, bool syncPaychecks, bool syncW2s, int yearForPaychecks)
        {
            PerformSync(ppState, dataSource, syncPaychecks, syncW2s, yearForPaychecks, null, null, null, null, null, null);
        }

        /// <summary>
        /// Runs a full sync for the companies chosen by SyncType. It needs a state, a data source
        /// and a selected certificate. A manual sync fails during maintenance, while scheduled and
        /// background syncs wait for maintenance to end. It then walks the module list: the W2s
        /// entry runs SendUpYEFInfo, and the Paystubs entry opens a session per company, sends
        /// paycheck data and closes the session. A company that cannot sync, or that fails, ends
        /// the whole run with an exception.
        /// </summary>
        public static void PerformSync(GOWizState ppState, IGOConnectorDataSource dataSource, bool syncPaychecks, bool syncW2s, int yearForPaychecks,
            ProgressBar pbSingleTheirIDSyncProgress, ProgressBar pbMulitpleTheirIDsProgress, Label totalProgress, Label individualProgress, PictureBox picBox, Button cancelSyncButton)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Entering perform sync");
            if (ppState == null) throw new NullReferenceException("ppState is null", new Exception());
            if (dataSource == null) throw new NullReferenceException("dataSource is null", new Exception());
            // Null controls become unattached ones, so the progress code below can update them
            // without null checks.
            if (pbSingleTheirIDSyncProgress == null) pbSingleTheirIDSyncProgress = new ProgressBar();
            if (pbMulitpleTheirIDsProgress == null) pbMulitpleTheirIDsProgress = new ProgressBar();
            if (totalProgress == null) totalProgress = new Label();
            if (individualProgress == null) individualProgress = new Label();
            if (picBox == null) picBox = new PictureBox();
            if (cancelSyncButton == null) cancelSyncButton = new Button();
            // The picture box is hidden at the start and shown by the upload steps after a
            // successful upload.
            picBox.Visible = false;

            // either the connector's selectedDS var is out of date, or a new ppstate object was built
            // that lost the selected datasource object; this gets ppstate.selectedDataSource set again.
            if (ppState.selectedDataSource == null)
                ppState.selectedDataSource = dataSource;

            // The shared state and the static datasource are set here, so SendUpYEFInfo,
            // GetCompanyInfo and the paystub steps see this call's objects.
            InvisibleFunctions.ppState = ppState;

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "About to perform sync");
            datasource = dataSource;
            List<TheirCompany> companiesToSync = new List<TheirCompany>();
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ppState.isManualStartUp ? "I'm a manual startup" : "I'm not a manual startup");
            //sets t the TheirCompaniesToSilentSync if it is null, which should never happen, usually it's set when a datasource is initialized
            if (dataSource.TheirCompaniesToSilentSync == null)
                dataSource.TheirCompaniesToSilentSync = new List<TheirCompany>(dataSource.TheirCompaniesToSync.ToArray());
            // Every company starts at DateTime.MinValue, the same first-run seeding that
            // CheckAutoSyncConditions does. Add throws when two companies share an ID.
            if (ppState.CompanyLastLongLookAtData == null)
            {
                ppState.CompanyLastLongLookAtData = new Dictionary<string, DateTime>();
                foreach (var tc in dataSource.TheirCompaniesToSync)
                {
                    ppState.CompanyLastLongLookAtData.Add(tc.TheirCompanyID, DateTime.MinValue);
                }
            }
            // Scheduled runs sync the silent-sync list, which above defaults to a copy of the full
            // company list.
            if (InvisibleFunctions.SyncType.ToUpper() == "SCHEDULED")
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I'm sheduled sync, so let's use that list of companies to sync.");
                companiesToSync = dataSource.TheirCompaniesToSilentSync;
            }
            else if (InvisibleFunctions.SyncType.ToUpper() == "AUTOSYNC")
            {
                // For background runs, the full company list is inner-joined with the distinct
                // flagged IDs; matching is exact and case-sensitive, and the company list's order
                // is kept. Companies A, B, C with flags C, A, A give A, C. Without flags the
                // earlier auto list stays, and when that is null the silent-sync list is used.
                if (ExclusiveListOfTheirCompanyIDsToAutoSync != null && ExclusiveListOfTheirCompanyIDsToAutoSync.Count > 0)
                    datasource.TheirCompaniesToAutoSync = datasource.TheirCompaniesToSync.Join(ExclusiveListOfTheirCompanyIDsToAutoSync.Distinct(), master => master.TheirCompanyID, companyIDwithChange => companyIDwithChange, (master, companyIDwithChange) => master).ToList();
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "This is an autosync so we are going to grab the list of companies that have autosync changes rather than every company");
                companiesToSync = datasource.TheirCompaniesToAutoSync ?? dataSource.TheirCompaniesToSilentSync;
                if (datasource.TheirCompaniesToAutoSync == null)
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "TheirCompaniesToAutosync was null.  Returning the list of complete companies");
            }
            else
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I'm a manual sync, so let's use that list of companies to sync.");
                companiesToSync = dataSource.TheirCompaniesToSync;
            }
            // An empty selection falls back to a copy of every company rather than syncing
            // nothing.
            if (companiesToSync.Count == 0)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Weird; companies to sync ended up being empty, so I'm going to sync the full list from dataSource.TheirCompaniesToSync");
                companiesToSync = new List<TheirCompany>(dataSource.TheirCompaniesToSync.ToArray());
            }
            // The binary-stream flag is refreshed from the service on every run.
            ppState.IsBinaryStream = IsBinaryStream();

            // This read requires a selected certificate; without one it throws before anything is
            // sent.
            int ParentCompanyID = QuaraNo.CertManager.Instance.SelectedCert.ParentCompanyID;

            ppState.hasDownsyncErrors = false;
            bool isInMaintenanceMode = GetIsInMaintenanceMode();
            // Manual syncs fail at once during maintenance. Background and scheduled ones ask the
            // service again every 60000 ms, one minute, until maintenance ends, and block this
            // thread meanwhile. Other SyncType values go on without waiting.
            if (SyncType.ToLower() == "manual" & isInMaintenanceMode)
            {
                throw new PPSyncException("Syvetix Online is currently doing maintience please try again later.", null, "High");
            }
            while (isInMaintenanceMode && (SyncType.ToLower() == "autosync" || SyncType.ToLower() == "scheduled"))
            {
                System.Threading.Thread.Sleep(60000); // using autosleep here to check for maintence status
                isInMaintenanceMode = GetIsInMaintenanceMode();
            }

            // Null contact lists become empty ones, so the upload and email steps can enumerate
            // them.
            if (ppState.AdministratorContactIDs == null)
                ppState.AdministratorContactIDs = new List<int>();

            if (ppState.EmailOnSyncContactIDs == null)
                ppState.EmailOnSyncContactIDs = new List<int>();

            // Starts empty on every run; each company whose paycheck upload returns is appended.
            ppState.CurretlySyncingSyncIds = new List<int>();

            if (pbMulitpleTheirIDsProgress != null && pbSingleTheirIDSyncProgress != null)
            {
                pbMulitpleTheirIDsProgress.Value = 0;
                // With 3 companies the maximum is 4. The paystub loop increments the bar once per
                // company.
                pbMulitpleTheirIDsProgress.Maximum = (companiesToSync.Count + 1); // +1 for the mods list
                pbSingleTheirIDSyncProgress.Value = 0;
            }

            string log = string.Format("# of companies to sync: {0}\r\nParentCompany ID: {1}\r\n", companiesToSync.Count, ParentCompanyID);
            foreach (TheirCompany tcID in companiesToSync)
            {
                log += string.Format("\r\nCompanyID: {0}, CompanyName: {1}, Database: {2}", tcID.TheirCompanyID, tcID.TheirCompanyName, tcID.GetDatabaseName());
            }
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, log);

            // ping google
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Verifying a connection to the internet via a ping to google");
            // The ping result is only logged, and a failed ping does not stop the sync.
            try
            {
                System.Net.NetworkInformation.Ping pinger = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply reply = pinger.Send("www.google.com");
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Ping time to google.com: {0}", reply.RoundtripTime));
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The ping to google has a status of: {0}", reply.Status));
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("We were unable to contact google via ping.  Exception: {0}", ex.ToString()));
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Calling Webservice WorkspaceModuleAccess({0})", ParentCompanyID));
            // GetModsToSync replaces a null list with defaults, and it overwrites log with the
            // module listing.
            List<string> modsToSync = GetModulesToSync()?.ToList();
            GetModsToSync(ref log, ref modsToSync);

            if (modsToSync == null)
            {
                throw new PPSyncException("There are no modules that you are authorized to sync", null, "Medium");
            }

            // An empty list from the service is a hard failure; the defaults apply only to a null
            // list.
            if (modsToSync.Count == 0)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "This company has zero modules activated. Skipping the sync Process...");
                throw new PPSyncException("Sync found zero modules activated.", null, "High");
            }

            // W-2s are added only for interactive syncs of accounts with the paystub module. Their
            // year is the current year in December and the previous year otherwise: in month 12 of
            // year Y it is Y, and in any other month it is Y minus 1.
            if (modsToSync.Contains("emp-paystub") && !InvisibleFunctions.IsSilentSync)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Adding W2s to mods to sync");
                modsToSync.Add("W2s");
                if (DateTime.Now.Month == 12)
                    yearForPaychecks = DateTime.Now.Year;
                else
                    yearForPaychecks = DateTime.Now.Year - 1;
            }

            //set up our second "mod to sync"
            modsToSync.Add("Paystubs");
            // emp-paystub is made sure of for the module array passed to the paycheck upload. The
            // switch below acts only on W2s and Paystubs, so service module codes fall to default.
            // Because W2s is appended before Paystubs, year-end data goes up first.
            if (!modsToSync.Contains("emp-paystub"))
            {
                modsToSync.Add("emp-paystub");
            }

            foreach (string mod in modsToSync)
            {
                switch (mod)
                {
                    case "W2s":
                        {
                            // Parent company IDs in this list skip the year-end step entirely.
                            // SendUpYEFInfo has its own list, which skips only W-2 uploads.
                            List<int> parentCompanyIdsWithNoW2s = new List<int>() { 14989, 45495, 18492 };
                            if (!parentCompanyIdsWithNoW2s.Contains(ParentCompanyID))
                            {
                                SendUpYEFInfo(companiesToSync, individualProgress, ParentCompanyID, pbSingleTheirIDSyncProgress, pbMulitpleTheirIDsProgress, picBox, yearForPaychecks, totalProgress);
                            }
                           
                            break;
                        }
                    case "Paystubs":
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Starting paystub case");
                            //create the sync session for each company
                            Dictionary<int, TheirCompany> syncIdWithTheirCompany = new Dictionary<int, TheirCompany>();
                            foreach (TheirCompany company in companiesToSync)
                            {
                                if (totalProgress != null && individualProgress != null)
                                {
                                    totalProgress.Text = string.Format("Syncing {0}", company.TheirCompanyName);
                                    individualProgress.Text = "";
                                    Application.DoEvents();
                                }
                                if (pbMulitpleTheirIDsProgress != null)
                                {
                                    pbMulitpleTheirIDsProgress.Increment(1);
                                    Application.DoEvents();
                                }

                                // Same 15-character cut as in SendUpYEFInfo, applied to the shared
                                // company object before the workspace and session calls.
                                if (company.TheirCompanyID.Length > 15)
                                    company.TheirCompanyID = company.TheirCompanyID.Substring(0, 15);

                                //Since GOConnector only syncs for the previous year's W2s, ensure paychecks are still running for the current year.

                                yearForPaychecks = 0;

                                // Reading SyncingW2s also clears it, so only the first company in
                                // a run sees it set.
                                if (ppState.SyncingW2s)
                                {
                                    yearForPaychecks = DateTime.Now.Year - 1;
                                    ppState.SyncingW2s = false;
                                }

                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Attempting to sync paychecks");
                              
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Verifying that a connection can be made to the internet via pings to google");
                                // ping google
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Verifying a connection to the internet via a ping to google");
                                try
                                {
                                    System.Net.NetworkInformation.Ping pinger = new System.Net.NetworkInformation.Ping();
                                    System.Net.NetworkInformation.PingReply reply = pinger.Send("www.google.com");
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Ping time to google.com: {0}", reply.RoundtripTime));
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The ping to google has a status of: {0}", reply.Status));
                                }
                                catch (Exception ex)
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("We were unable to contact google via ping.  Exception: {0}", ex));
                                }
                                // Workspace creation comes before the syncable check, and both run
                                // for every company.
                                ElreNo.GOSyncWebServiceHandler.CreateWorkspaceIfNotExists(company.TheirCompanyID, company.TheirCompanyName, company.TheirCompanyEIN, Application.DoEvents);

                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Checking if syncable via IsSyncable({0}, \"{1}\")", ParentCompanyID, company.TheirCompanyID));
                                if (ElreNo.GOSyncWebServiceHandler.IsSyncable(company.TheirCompanyID))
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "We are syncable so we are going to continue");
                                    // The entry assembly's version is sent with the session.
                                    // "DEBUG_Exception" is sent instead when it cannot be read,
                                    // for example when there is no managed entry assembly.
                                    string ProductVersionString = "DEBUG";
                                    try
                                    {
                                        ProductVersionString =Assembly.GetEntryAssembly().GetName().Version.ToString();
                                    }
                                    catch(Exception ex){
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error getting connector version from CurrentDeployment info",ex);
                                        ProductVersionString="DEBUG_Exception";
                                    }
                                    //need to check to make sure the data source didn't revert back to it's selected source object
                                    string[] TenantInfo = GetCompanyInfo(company);
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Setting Additional Tenant Info");
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "company to sync " + company.TheirCompanyID);
                                    // A blank EIN is replaced by position 9 of the company info
                                    // array, so that array must have at least 10 entries.
                                    string IDNumberToUse = (String.IsNullOrWhiteSpace(company.TheirCompanyEIN)) ? TenantInfo[9] : company.TheirCompanyEIN;
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Setting additional tenant info for Company " + company.TheirCompanyID + ". Company EIN is " + company.TheirCompanyEIN + ". EIN being used is " + IDNumberToUse);
                                    ElreNo.GOSyncWebServiceHandler.SetAdditionalTenantInfo3(company.TheirCompanyID, TenantInfo[0], TenantInfo[1],
                                    TenantInfo[2], TenantInfo[3], TenantInfo[4], TenantInfo[5], TenantInfo[6], TenantInfo[7], IDNumberToUse, TenantInfo[8], ppState.IsManyToOne);
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Setting currently syncing database");
                                    // The connector's database name is sent, except for
                                    // one-to-many and binary-stream setups, which send the company
                                    // ID instead.
                                    string theDatabaseName = datasource.GetCurrentlySyncingDatabaseName(company);
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Starting Sync");
                                    if (dataSource.IsMultiCompanyOneToMany)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I'm Split Company so I need to set the DownloadCompanyID to " + company.TheirCompanyID);
                                        theDatabaseName = company.TheirCompanyID;
                                    }
                                    if (datasource.IsBinaryStream)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I'm Binary Stream so I need to set the DownloadCompanyID to " + company.TheirCompanyID);
                                        theDatabaseName = company.TheirCompanyID;
                                    }
                                
                                    // Opens the session on the service. The last argument is true
                                    // only when settings exist and they ask for employee photos.
                                    int currentSyncIDInner = ElreNo.GOSyncWebServiceHandler.StartSyncWithSource3(company.TheirCompanyID, theDatabaseName, System.Environment.MachineName,System.Environment.UserName,
                                                                                                                      ProductVersionString, company.TheirCompanyName, company.TheirCompanyEIN, ppState.accountingPackage, InvisibleFunctions.SyncType,
                                                                                          ppState.selectedDataSourceSettings?.GetWhetherToSyncEmployeePhotos() == true); 
                                    if (ppState.selectedDataSourceSettings != null)
                                    {
                                        /** 0 = Show Only Approved pay stubs.  All Others = Historical Approved, Regular and Off Cycle*/
                                        int SyncRegularAndOffCyclePayStubsOption = ppState.selectedDataSourceSettings.GetPayStubOption();
                                        // The visibility option is set on the new session before
                                        // any paycheck data is sent.
                                        ElreNo.GOSyncWebServiceHandler.SetPayStubVisibilityOption(currentSyncIDInner, SyncRegularAndOffCyclePayStubsOption);
                                    }
                                    ppState.CurrentlySyncingTheirCompanyID = company.TheirCompanyID;
                                    currentSyncId = currentSyncIDInner;
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Current SyncID: {0}", currentSyncIDInner));

                                    // GPCOnnector will use this dictionary to verify that the multi-company sync is applicable before sending emails/uploading YEF data
                                    syncIdWithTheirCompany.Add(currentSyncIDInner, company);

                                    //Get the earliest pay date year.
                                    List<int> yearsToGetPaycheck = new List<int>();
                                    // Paychecks start from the earliest valid pay-history year,
                                    // with the current year added so that it is always covered. If
                                    // the service reports the two previous years, the earlier one
                                    // is used; if it reports none, only the current year is used.
                                    yearsToGetPaycheck = ElreNo.GOSyncWebServiceHandler.GetValidPayHistoryYears(company.TheirCompanyID).ToList();
                                    if (!yearsToGetPaycheck.Contains(DateTime.Now.Year))
                                        yearsToGetPaycheck.Add(DateTime.Now.Year);//Ensure the pay check for the current year is still being synced.
                                    yearForPaychecks = yearsToGetPaycheck.Min();
                                    try
                                    {
                                        PaycheckSyncMethods.SendUpPaycheckInformation(dataSource, company, ppState.minutesAfterPostToSync, ParentCompanyID, company.TheirCompanyID, company.TheirCompanyName, company.TheirMainPhoneNumber, currentSyncIDInner, ppState.AdministratorContactIDs, ppState.EmailOnSyncContactIDs, yearForPaychecks, modsToSync.ToArray(), pbSingleTheirIDSyncProgress, individualProgress, cancelSyncButton, ppState);
                                        // Only sessions whose upload returned are recorded.
                                        ppState.CurretlySyncingSyncIds.Add(currentSyncIDInner);
                                        // Background runs store the new table counts, so the next
                                        // quick check compares against this sync. "AutoSync" in
                                        // lower case contains "auto".
                                        if (SyncType.ToLower().Contains("auto"))
                                        {
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating the table counts for an autosync that was triggered");
                                            ppState.selectedDataSource.UpdateObviousChangesOfPaycheckData(company);
                                        }
                                        else
                                        {
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "I wasn't an auto sync so I won't update the autosync conditions");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Cancelling sync due to errors", ex);
                                        // The data source's cancel flag is reset before deciding
                                        // how to report the failure.
                                        ppState.selectedDataSource.CancelSync = false;
                                        // A user cancel, recognised by this exact message and the
                                        // severity "Low", is reported to the service as a user
                                        // cancel and rethrown without the data upload.
                                        if (ex is PPSyncException && (ex as PPSyncException).UserFriendlyErrorMessage == "Sync has been canceled" && (ex as PPSyncException).SeverityLevel == "Low")
                                        {
                                            
                                                ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser(company.TheirCompanyID);
                                                throw;
                                        }
                                        try
                                        {
                                            // Other failures first try to gather and upload data
                                            // through UploadForm; a failure there is only logged.
                                            UploadForm uploadForm = new UploadForm(false, ppState, true);
                                            uploadForm.DoWorkAndClose();
                                        }
                                        catch (Exception innerEX)
                                        {
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception gathering data for upload", ex);
                                        }
                                        try{
                                            // The session is then cancelled on the service with
                                            // the error text. Whether that call succeeds or
                                            // throws, the exception created here is caught by the
                                            // handler below, and the rethrow after it passes the
                                            // original exception to the caller.
                                            ElreNo.GOSyncWebServiceHandler.CancelSyncOnErrorsWithException(company.TheirCompanyID, ex.Message);
                                            throw new SyncCancelledOnErrorException(ex);
                                        }catch (Exception innerEx){
                                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error trying to cancel sync", innerEx);
                                        }
                                        throw;
                                    }

                                    try
                                    {
                                        // A failure of the post-sync workspace update is only
                                        // logged. The completion message after it has no handler
                                        // here, so its failure ends the run.
                                        ElreNo.GOSyncWebServiceHandler.PostSyncWorkspaceUpdate2();
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "An error occurred when calling PostSyncWorkspaceUpdate2", ex);
                                    }
                                    ElreNo.GOSyncWebServiceHandler.SendSyncCompleteMessage(currentSyncIDInner);
                                }
                                else
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "IsSyncable returned false.");
                                    // A company that cannot sync ends the whole run, and later
                                    // companies are not synced.
                                    throw new PPSyncException("There is currently a sync processing", null, "High");
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            // Both bars are filled to their maximum at the end; they are not null here because the
            // method replaced null ones at its start.
            if (pbSingleTheirIDSyncProgress != null && pbMulitpleTheirIDsProgress != null)
            {
                pbSingleTheirIDSyncProgress.Value = pbSingleTheirIDSyncProgress.Maximum;
                pbMulitpleTheirIDsProgress.Value = pbMulitpleTheirIDsProgress.Maximum;
            }
        }

        /// <summary>
        /// Replaces a null module list with defaults; emp-w2 is included only for non-silent syncs.
        /// It then overwrites log with "ModsToSync..." followed by one module per line, or with a
        /// length note, and writes it. Any text the caller put in log is discarded.
        /// </summary>
        private static void GetModsToSync(ref string log, ref List<string> modsToSync)
        {
            if (modsToSync == null)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "ModsToSync is null!!!");
                //we added in the paystub mod so that it can be checked if we should register the year-end forms as well.
                //and also so if all of the other mods are disabled we can have a reasonable expectation of mods being left on.
                if (IsSilentSync)
                {
                    modsToSync = new List<string>() { "emp-paystub", "emp-profile", "emp-w4", "emp-i9", "emp-dda", "emp-ate" };
                }
                else
                {
                    modsToSync = new List<string>() { "emp-paystub", "emp-w2", "emp-profile", "emp-w4", "emp-i9", "emp-dda", "emp-ate" };
                }
            }
            log = "ModsToSync...";
            if (modsToSync.Count > 0)
                foreach (var mod in modsToSync)
                    log += "\r\n" + mod;
            else
                log += "Length is 0";

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, log);
        }

        private static bool GetIsInMaintenanceMode()
        {
            return ElreNo.GOSyncWebServiceHandler.GetIsInMaintainenceMode();
        }

        /// <summary>
        /// Segmented sync that reports through the given controls and polls the session status. For
        /// each company it creates the workspace if needed, refuses while another sync runs, starts
        /// a session, sends company info and has the data source send paycheck data. With no
        /// validation errors it queues the sync and polls until Finished. Returns true when
        /// validation fails or errors are found, stopping at that company, and false when every
        /// company finished; exceptions become PPSyncException after a failure notice and a cancel.
        /// </summary>
        public static bool PerformSync(GOWizState ppState, IGOConnectorDataSource datasource, ProgressBar[] progs, Label[] labels, LinkLabel[] links, PictureBox[] pics, List<QuaraNo.GOSyncWebSecureService.SyncValidationError> errors, ImageList imageList)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "About to do a segmented file sync");
            InvisibleFunctions.ppState = ppState;
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "About to preform a sync");
            List<TheirCompany> companiesToSync = new List<TheirCompany>();
            try
            {
                // Failures while reading the company list become PPSyncException; one that already
                // is a PPSyncException is passed on unchanged.
                companiesToSync = datasource.TheirCompaniesToSync;
            }
            catch (Exception ex)
            {
                if (ex is PPSyncException)
                    throw (PPSyncException)ex;
                else
                    throw new PPSyncException("An error occurred while gathering company information. More Info: " + ex.Message, ex, "High");
            }
            string log = "Mods To Sync:";
            List<string> modsToSync = null;
            // Passing null means the default module list applies, and the log text is replaced
            // with that listing.
            GetModsToSync(ref log, ref modsToSync);

            //create the sync session for each company
            Dictionary<int, TheirCompany> syncIdWithTheirCompany = new Dictionary<int, TheirCompany>();
            foreach (TheirCompany company in companiesToSync)
            {
                try
                {
                    //check to see if there is a workspace already, otherwise we'll create the workspace
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating workspace if it does not exist");
                    if (company.TheirCompanyID == null)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "We currently do not have a companyID set up, something very bad happened");

                    }
                    try
                    {
                        ElreNo.GOSyncWebServiceHandler.CreateWorkspaceIfNotExists(company.TheirCompanyID, company.TheirCompanyName, company.TheirCompanyEIN, Application.DoEvents);
                    }
                    catch (Exception ex)
                    {
                        throw new PPSyncException($"Error Creating workspace if not exists ParentCompanyID: {ppState.ParentCompanyID}, TheirCompanyID: {company.TheirCompanyID}, TheirCompanyName: {company.TheirCompanyName}, EIN: {company.TheirCompanyEIN}", ex, "High");
                    }

                    if (!ElreNo.GOSyncWebServiceHandler.IsSyncable(company.TheirCompanyID))
                    {
                        throw new PPSyncException("There is currently a sync processing", null, "High");
                    }

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Starting Sync");
                    // This session uses the older start call with an empty database name, the
                    // application's product version and the fixed package label "Generic".
                    int currentSyncIDInner = ElreNo.GOSyncWebServiceHandler.StartSyncWithSource(company.TheirCompanyID, "", System.Environment.MachineName, System.Environment.UserName,
                    System.Windows.Forms.Application.ProductVersion, company.TheirCompanyName, company.TheirCompanyEIN, "Generic");
                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Current SyncID: {0}", currentSyncIDInner));
                    // AdministratorContactIDs must be non-null here; this overload does not
                    // default it.
                    ElreNo.GOSyncWebServiceHandler.AddNewGOAdmins(currentSyncIDInner, ppState.AdministratorContactIDs.ToArray());

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Grabbing Company Info");
                    if (!syncIdWithTheirCompany.ContainsKey(currentSyncIDInner))
                        syncIdWithTheirCompany.Add(currentSyncIDInner, company);
                    string[] TenantInfo = datasource.GetCompanyInfo(company);
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished Grabbing the company information");

                    // Only the first seven entries are logged. A null array is logged here, and
                    // the SetAdditionalTenantInfo call below then throws into the company's
                    // handler.
                    if (TenantInfo == null)
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Company Info Array is null");
                    else
                    {
                        string arrayinfo = "";
                        arrayinfo += TenantInfo[0] + "\n";
                        arrayinfo += TenantInfo[1] + "\n";
                        arrayinfo += TenantInfo[2] + "\n";
                        arrayinfo += TenantInfo[3] + "\n";
                        arrayinfo += TenantInfo[4] + "\n";
                        arrayinfo += TenantInfo[5] + "\n";
                        arrayinfo += TenantInfo[6] + "\n";
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "CompanyInfo: " + arrayinfo);
                    }
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "parent company ID: " + ppState.ParentCompanyID.ToString());
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "their company ID: " + company.TheirCompanyID);
                    // Only the first seven info entries go to the older tenant-info call.
                    ElreNo.GOSyncWebServiceHandler.SetAdditionalTenantInfo(company.TheirCompanyID, TenantInfo[0], TenantInfo[1],
                    TenantInfo[2], TenantInfo[3], TenantInfo[4], TenantInfo[5], TenantInfo[6]);

                    List<SyncError> curErrors = null;

                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling GetPaystubData");

                    // The data source reports validation problems through curErrors. Null means
                    // there are none, and only then is the sync queued.
                    datasource.GetNewPayCheckData(ppState.ParentCompanyID, currentSyncIDInner, company, progs, labels, links, pics, out curErrors);
                    if (curErrors == null)
                    {
                        //no errors with the validation, but we still need to queue the sync!
                        ElreNo.GOSyncWebServiceHandler.QueueSyncFromTORVORIO(company.TheirCompanyID);
                        ProgressBar progressValidation = null;
                        ProgressBar progressFinalizing = null;
                        PictureBox validatingPicBox = null; //spinning image
                        PictureBox finalizingPicBox = null; //spinning image
                        // Controls are found by Name. A control that is missing stays null, and
                        // updates to it fail inside their try blocks and are ignored. Image index
                        // 1 is used where a step completes and index 0 where the sync fails.
                        foreach (PictureBox box in pics)
                        {

                            if (box.Name == "validatingPictureBox")
                            {
                                validatingPicBox = box;
                                // The spinner comes from loader.gif in the connector folder. A
                                // missing file is logged, and the box is shown without the image.
                                string filename = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software\\Connector"), "loader.gif");
                                try
                                {
                                    validatingPicBox.Image = new System.Drawing.Bitmap(filename);
                                }
                                catch (Exception ex)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception setting the loading gif.  Path: " + filename, ex);
                                }
                                validatingPicBox.Visible = true;
                            }
                            else if (box.Name == "finalizingPictureBox")
                            {
                                finalizingPicBox = box;
                            }
                            else if (box.Name == "checkDataPictureBox")
                            {
                                box.Image = imageList.Images[1];
                            }

                        }
                        foreach (ProgressBar bar in progs)
                        {
                            if (bar.Name == "validateProg")
                            {
                                progressValidation = bar;
                            }
                            else if (bar.Name == "finalizeProg")
                            {
                                progressFinalizing = bar;
                            }


                        }
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Progress Bar 1: {0}, Progress Bar 2: {1}", progressValidation == null, progressFinalizing == null));
                        bool isReportGenerated = true;
                        // Asks the service for the session status again after each status is
                        // handled, with no pause, until Finished; unknown statuses just loop. Each
                        // status moves one bar up to a fixed limit: QueuedForSync takes validation
                        // to 1, ProcessingToSync to 2 and QueuedForLive to 3. ProcessingToLive
                        // fills validation and moves finalizing to 1, and WaitingForDownload moves
                        // finalizing to 2.
                        while (isReportGenerated)
                        {
                            string status = ElreNo.GOSyncWebServiceHandler.GetSyncSessionStatus(currentSyncIDInner);
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Grabbing the current sync status");
                            switch (status)
                            {
                                case "QueuedForSync":
                                    try
                                    {
                                        if (progressValidation.Value < 1)
                                            progressValidation.Value++;
                                    }
                                    catch (Exception ex)
                                    {
                                        //lets just ignore any errrors
                                    }
                                    Application.DoEvents();
                                    break;
                                case "ProcessingToSync":
                                    try
                                    {
                                        if (progressValidation.Value < 2)
                                            progressValidation.Value++;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    Application.DoEvents();
                                    break;
                                // A cancel resets the finalizing display and throws; the company's
                                // handler turns that into a failure notice and rethrows.
                                case "Canceled":
                                    try
                                    {
                                        validatingPicBox.Image = imageList.Images[0];
                                        finalizingPicBox.Visible = false;
                                        progressFinalizing.Value = 0;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    throw new PPSyncException("An error occurred while processing your data. Please contact Syvetix Support for more information.", new Exception(), "Normal");
                                // Validation failure cancels the session and passes the service's
                                // errors to the data source to display. It then sends the failure
                                // notice and returns true without processing later companies.
                                case "ValidationFailed":
                                    //need to cancel for this TheirCompanyID
                                    ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser(company.TheirCompanyID);
                                    //need to download any/all validation errors and display them, however identifying issues is signfigantly datasource dependent.                              
                                    QuaraNo.GOSyncWebSecureService.SyncValidationError[] validationErrors = ElreNo.GOSyncWebServiceHandler.GetSyncValidationErrors(company.TheirCompanyID, currentSyncIDInner);
                                    //send it to the datasource to handle the validation errors
                                    ppState.selectedDataSource.HandleValidationErrors(validationErrors, pics, links, labels, progs);
                                    SendSyncNotifaction(false, syncIdWithTheirCompany, companiesToSync, ppState.ParentCompanyID);
                                    try
                                    {
                                        validatingPicBox.Image = imageList.Images[0];
                                        finalizingPicBox.Visible = false;
                                        progressFinalizing.Value = 0;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    return true;
                                case "QueuedForLive":
                                    try
                                    {
                                        if (progressValidation.Value < 3)
                                            progressValidation.Value++;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    Application.DoEvents();
                                    break;

                                case "ProcessingToLive":
                                    try
                                    {
                                        if (progressFinalizing.Value < 1)
                                        {
                                            // On the first ProcessingToLive status, validation is
                                            // shown as complete and the finalizing spinner is
                                            // started.
                                            progressValidation.Value = progressValidation.Maximum;
                                            validatingPicBox.Image = imageList.Images[1];
                                            string filename = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software\\Connector"), "loader.gif");
                                            try
                                            {
                                                finalizingPicBox.Image = new System.Drawing.Bitmap(filename);
                                            }
                                            catch (Exception ex)
                                            {
                                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception setting the loading gif.  Path: " + filename, ex);
                                            }
                                            finalizingPicBox.Visible = true;
                                            progressFinalizing.Value++;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    Application.DoEvents();
                                    break;
                                case "WaitingForDownload":
                                    //need to start the file download.
                                    try
                                    {
                                        if (progressFinalizing.Value < 2)
                                            progressFinalizing.Value++;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    Application.DoEvents();
                                    // Both the download start and the finish are called each time
                                    // this status is seen, with an empty GUID as the last
                                    // argument.
                                    ElreNo.GOSyncWebServiceHandler.StartDownloadSync2(company.TheirCompanyID, ppState.EmailOnSyncContactIDs.ToArray(), Guid.Empty.ToString());
                                    ElreNo.GOSyncWebServiceHandler.FinishSync(company.TheirCompanyID, Guid.Empty.ToString());
                                    break;
                                case "Finished":
                                    try
                                    {
                                        progressFinalizing.Value = progressFinalizing.Maximum;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    isReportGenerated = false;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // After a finished sync, the pay-stub visibility option is set to 0 when
                        // settings exist.
                        if (ppState.selectedDataSourceSettings != null)
                        {
                            ElreNo.GOSyncWebServiceHandler.SetPayStubVisibilityOption(currentSyncIDInner, 0);
                        }
                        try
                        {
                            ElreNo.GOSyncWebServiceHandler.PostSyncWorkspaceUpdate2();
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "An error occurred when calling PostSyncWorkspaceUpdate2", ex);
                        }
                        // A success notice changes nothing, because SendSyncNotifaction acts only
                        // on failures.
                        SendSyncNotifaction(true, syncIdWithTheirCompany, companiesToSync, ppState.ParentCompanyID);
                    }
                    else
                    {
                        // Errors from the data source cancel this company's session, send the
                        // failure notice and return true.
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "There were errors so I'm gonna cancel the sync");
                        ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser(company.TheirCompanyID);
                        SendSyncNotifaction(false, syncIdWithTheirCompany, companiesToSync, ppState.ParentCompanyID);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception performing sync!", ex);
                    // The failure notice is sent before the cancel. A failing cancel is ignored,
                    // so the original error still reaches the caller.
                    SendSyncNotifaction(false, syncIdWithTheirCompany, companiesToSync, ppState.ParentCompanyID);
                    try
                    {
                        ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser(company.TheirCompanyID);
                    }
                    catch { }
                    // A PPSyncException passes through unchanged; anything else is wrapped with a
                    // general message.
                    if (ex is PPSyncException)
                        throw (PPSyncException)ex;
                    else
                        throw new PPSyncException("An error occurred while processing your sync. If you continue to receive this message, please contact Syvetix Support.", ex.InnerException, "Normal");
                }
            }
            return false;
        }

        /// <summary>
        /// Sends failure emails only; a successful result does nothing. Recipients are the parent
        /// company's sign-on contacts that are both administrators and email-on-sync contacts in
        /// the state. Each one gets a fixed HTML introduction followed by Errors.htm from the
        /// connector folder. A null shared state is reloaded first, and any failure while emailing
        /// is logged and stops the remaining sends.
        /// </summary>
        public static void SendSyncNotifaction(bool isSuccessful, Dictionary<int, TheirCompany> syncIdWithTheirCompany, List<TheirCompany> companiesToSync, int ParentCompanyID)
        {
            if (!isSuccessful)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Debugging to see if ppState is currently set to null: " + (ppState == null).ToString());
                if (ppState == null)
                {
                    ppState = GetWizStateFromCloudOrFile();
                }
                if (ppState.EmailOnSyncContactIDs.Count > 0)
                {
                    try
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Email contact on sync count: " + ppState.EmailOnSyncContactIDs.Count.ToString());
                        QuaraNo.GSSSOSecureService.SignOnService ssoservice = new QuaraNo.GSSSOSecureService.SignOnService();

                        QuaraNo.GSSSOSecureService.WSSSOContact[] ssoContacts = ssoservice.GetAllContacts(ssoWebKey, ppState.ParentCompanyID, true, true);

                        foreach (var ssoContact in ssoContacts)
                        {
                            // A contact must appear in both ID lists; being in only one of them is
                            // not enough.
                            if (ppState.AdministratorContactIDs.Contains(ssoContact.ContactID) && ppState.EmailOnSyncContactIDs.Contains(ssoContact.ContactID))
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Trying to send a failure notifaction email to: " + ssoContact.Name);
                                System.Net.Mail.SmtpClient mailClient = new System.Net.Mail.SmtpClient("mail.vendor.example");
                                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
                                mail.IsBodyHtml = true;
                                mail.Subject = "Syvetix Online Connector Sync Notification";
                                mail.Sender = new System.Net.Mail.MailAddress("SyncNotification@vendor.example", "Sync Notifier");
                                mail.From = new System.Net.Mail.MailAddress("SyncNotification@vendor.example", "Sync Notifier");
                                mail.Body = "The following errors were found with your synchronization and are preventing paystubs from being available to employees.  Please make the necessary adjustments or contact Syvetix Support for further assistance.";
                                mail.Body += Environment.NewLine;
                                mail.Body += Environment.NewLine;
                                mail.Body += Environment.NewLine;
                                // Errors.htm is read again for every recipient, and a missing file
                                // ends the sending through the handler.
                                string fileText = File.ReadAllText(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software"), "Connector"), "Errors.htm"));
                                mail.Body += fileText;
                                mail.To.Add(ssoContact.Email);
                                mailClient.Send(mail);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception while trying to send a sync failure email", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the shared state, hides and disposes the tray icon, waits 500 ms, asks every
        /// process with this name to close its main window, and exits. The updates text is only
        /// logged. Application.Exit runs even when an earlier step throws.
        /// </summary>
        public static void CloseApplication(string updates)
        {
            try
            {
                ppState.SaveState();
                if (mainForm != null)
                {
                    var icon = TrayIcon;
                    if (icon != null)
                    {
                        icon.Visible = false;
                        icon.Dispose();
                        System.Threading.Thread.Sleep(500);
                    }
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Closing the connector with the following GOSyncUpdater updates: {0}", updates));
				
				foreach (var p in Process.GetProcessesByName("GOSync")) {
                    p.CloseMainWindow();
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error closing the application", ex);
            }
			Application.Exit();
        }

        /// <summary>
        /// Starts the auto-close countdown, creating a repeating timer only when none exists; an
        /// existing timer is just restarted. System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, because no SynchronizingObject is set.
        /// </summary>
        public static void StartCloseTimer()
        {
            if (closeTimer == null) //wasn't set earlier at startup, so it means we are manually sync
            {
                closeTimer = new System.Timers.Timer();
                // interval is 5 minutes.
                closeTimer.Interval = 300000;
                closeTimer.AutoReset = true;
                closeTimer.Enabled = true;
                closeTimer.Elapsed += closeTimer_Elapsed;

            }
            closeTimer.Start();
        }

        /// <summary>
        /// On the first tick it shows a prompt; Cancel sets the prompt flag back and disables the
        /// timer, leaving the application open. OK, or any tick after the flag was cleared, closes
        /// the application. Because the flag is cleared before the dialog opens and the timer keeps
        /// repeating, a prompt left unanswered does not stop the next tick from closing.
        /// </summary>
        private static void closeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (DisplayClosePrompt)
            {
                DisplayClosePrompt = false;
                if (DialogResult.Cancel == MessageBox.Show("You have successfully synced.  The connector will now close unless you click cancel.", "Successful Sync", MessageBoxButtons.OKCancel))
                {
                    DisplayClosePrompt = true;
                    closeTimer.Enabled = false;
                    return;
                }
            }
            string regularCloseString = string.Empty;
            if (ppState.DoAutomaticSyncs)
            {
                // With automatic syncs on, argument 1, the registration key, goes before
                // "~autosync~" and argument 0, the current time, goes after it, giving
                // "start|Connector|key~autosync~time". Otherwise the string is empty.
                regularCloseString = string.Format("start|Connector|{1}~autosync~{0}", DateTime.Now, ppState.RegistrationKey);
            }
            CloseApplication(regularCloseString);

        }
        #region Cert Code
        //This is the list that really is the key to knowing what to sync.
        public static List<string> ExclusiveListOfTheirCompanyIDsToAutoSync { get; set; }

        #region CertSwapping
        /// <summary>
        /// Configures the certificate manager for the product and store, then chooses a
        /// certificate. It takes the installed one whose serial number matches the last one used,
        /// else the first one for the last used parent company ID (updating both cached values),
        /// else it keeps the current selection only if that thumbprint is still installed. Errors
        /// are logged and swallowed, leaving whatever selection existed.
        /// </summary>
        public static void ManageInstalledCertificates(System.Security.Cryptography.X509Certificates.StoreLocation storeLocation, QuaraNo.CertManager.ProductName productName, System.Security.Cryptography.X509Certificates.X509KeyStorageFlags keyStorageFlag)
        {

            try
            {
                QuaraNo.CertManager.Instance.ConfigureForProduct(storeLocation, productName, keyStorageFlag);
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting Valid Cert List");
                List<QuaraNo.CompanyInstalledCert> CertificateList1 = QuaraNo.CertManager.GetInstalledUserCerts();
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("I have {0} valid cert(s) for PCID(s) {1}", CertificateList1.Count, String.Join(", ", CertificateList1.Select(i => i.ParentCompanyID))));

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("The last Cert Serial is {0} and the PCID is {1}", ElreNo.AppDataCache.UserAppData.LastSerialNumber, ElreNo.AppDataCache.UserAppData.LastPCID));
                if (CertificateList1.Any(i => i.TheCert.SerialNumber == ElreNo.AppDataCache.UserAppData.LastSerialNumber))
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I found a cert to use based on the last serial number " + ElreNo.AppDataCache.UserAppData.LastSerialNumber);
                    QuaraNo.CertManager.Instance.SwapSelectedInstalledCert(CertificateList1.First(i => i.TheCert.SerialNumber == ElreNo.AppDataCache.UserAppData.LastSerialNumber));

                }
                else if (CertificateList1.Any(i => i.ParentCompanyID == ElreNo.AppDataCache.UserAppData.LastPCID))
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"I found a cert to use based on the last ParentCompanyID {ElreNo.AppDataCache.UserAppData.LastPCID}");
                    QuaraNo.CompanyInstalledCert foundCertificate = CertificateList1.First(i => i.ParentCompanyID == ElreNo.AppDataCache.UserAppData.LastPCID);
                    QuaraNo.CertManager.Instance.SwapSelectedInstalledCert(foundCertificate);
                    ElreNo.AppDataCache.UpdateLastPCID(foundCertificate.ParentCompanyID);
                    ElreNo.AppDataCache.UpdateLastSerialNumber(foundCertificate.TheCert.SerialNumber);
                }
                else if (QuaraNo.CertManager.Instance.SelectedCert != null)
                {


                    if (!CertificateList1.Any(i => i.Thumbprint == QuaraNo.CertManager.Instance.SelectedCert.Thumbprint))
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I'm using a Cert that is invalid. I'm going to clear the Selected Cert");
                        QuaraNo.CertManager.Instance.ClearSelectedCert();
                    }
                }
                if (QuaraNo.CertManager.Instance.SelectedCert != null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I have a Cert");
                }
                else
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I do not have a Cert");
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Error swapping the cert");
            }
        }


        /// <summary>
        /// Returns true when a certificate for the given parent company ID is already selected or
        /// can be selected from the installed ones. Selecting one also records its ID and serial
        /// number in the saved app data. Returns false when none is installed for that ID, and
        /// errors are logged and rethrown.
        /// </summary>
        internal static bool HasInstalledCertFromPCID(int ParentCompanyID)
        {
            try
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling Valid Cert List");
                List<QuaraNo.CompanyInstalledCert> CertificateList1 = QuaraNo.CertManager.GetInstalledUserCerts();
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Found {0} Certs", CertificateList1.Count));
                if (CertificateList1 != null && CertificateList1.Count() > 0)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Found certs for Parent Companies " + string.Join(", ", CertificateList1.Select(i => i.ParentCompanyID)));
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("I'm looking for a Cert for Parent Company {0}",ParentCompanyID));
                    // These two logs look only at the first installed certificate; the lookup
                    // below searches all of them.
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Installed Cert PCID {0}.",CertificateList1.FirstOrDefault().ParentCompanyID));
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("PCID I'm looking for matches? {0}.",CertificateList1.FirstOrDefault().ParentCompanyID == ParentCompanyID));
                    QuaraNo.CompanyInstalledCert foundCertificate = CertificateList1.FirstOrDefault(i => i.ParentCompanyID ==ParentCompanyID);
                    
                    // A matching existing selection returns true without swapping, even if another
                    // installed certificate also matches.
                    if(QuaraNo.CertManager.Instance?.SelectedCert !=null && QuaraNo.CertManager.Instance?.SelectedCert.ParentCompanyID == ParentCompanyID)
                        return true;

                    if (foundCertificate != null)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Swapping the installed Cert");
                        QuaraNo.CertManager.Instance.SwapSelectedInstalledCert(foundCertificate);
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Update the AppDataCache");
                        ElreNo.AppDataCache.UpdateLastPCID(foundCertificate.ParentCompanyID);
                        ElreNo.AppDataCache.UpdateLastSerialNumber(foundCertificate.TheCert.SerialNumber);
                        ElreNo.AppDataCache.SaveUserAppData();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Error trying to find a Cert using the PCID from their RegKey");
                throw;
            }
            return false;
        }

        /// <summary>
        /// Exchanges a registration key for a certificate and selects the installed copy with the
        /// same serial number, recording it in the saved app data. The service URL is set to the
        /// sync channel before RegToCert runs. First throws when no installed certificate has that
        /// serial number; that case and an empty selection afterwards both end in an exception that
        /// is logged and rethrown.
        /// </summary>
        internal static void CreateCertFromRegKey(string regKey)
        {
            try
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling RegToCert");
                QuaraNo.GOSyncWebSecureService.GOSyncWebSecureService.LastUrl = ElreNo.GOSyncWebServiceHandler.SyncChannel;
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = QuaraNo.CertManager.RegToCert(regKey);
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Got a cert with SerialNumber " + cert.SerialNumber);
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling Valid Cert List");
                List<QuaraNo.CompanyInstalledCert> CertificateList1 = QuaraNo.CertManager.GetInstalledUserCerts();
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Found {0} Certs", CertificateList1.Count));
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Grabbing the first cert with the serial number of the one I downloaded");

                QuaraNo.CompanyInstalledCert foundCertificate = CertificateList1.First(i => i.TheCert.SerialNumber == cert.SerialNumber);

                if (foundCertificate != null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Swapping the installed Cert");
                    QuaraNo.CertManager.Instance.SwapSelectedInstalledCert(foundCertificate);
                    ElreNo.AppDataCache.UpdateLastPCID(foundCertificate.ParentCompanyID);
                    ElreNo.AppDataCache.UpdateLastSerialNumber(foundCertificate.TheCert.SerialNumber);
                    ElreNo.AppDataCache.SaveUserAppData();
                }
                else
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I ran into a problem getting the cert to swap. This needs to be looked at.");
                }
                if (QuaraNo.CertManager.Instance.SelectedCert != null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The Cert was successfully swapped.");
                }
                else
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I don't have a cert to use.");
                    throw new Exception("I was not able to swap the RegKey for the Certificate");
                }

            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Unable to create the Cert from their Regkey");
                throw;
            }
        }

        /// <summary>
        /// Clears the selection, and logs and rethrows any failure.
        /// </summary>
        internal static void ClearSelectedCert()
        {
            try
            {
                
                    QuaraNo.CertManager.Instance.ClearSelectedCert();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Unable to create the Cert from their Regkey");
                throw;
            }
        }

        /// <summary>
        /// Selects the installed certificate for the last used parent company ID and saves it as
        /// the last used one. The second lookup finds that same certificate again by serial number.
        /// When none matches, First throws and the failure is only logged, so callers see no error.
        /// </summary>
        internal static void CreateCertFromMyGS(string UserName, string Password)
        {
            try
            {
                //the login names no company: take the installed cert of the company last used here
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = QuaraNo.CertManager.GetInstalledUserCerts().First(i => i.ParentCompanyID == ElreNo.AppDataCache.UserAppData.LastPCID).TheCert;
                QuaraNo.CompanyInstalledCert foundCertificate = QuaraNo.CertManager.GetInstalledUserCerts().First(i => i.TheCert.SerialNumber == cert.SerialNumber);
                QuaraNo.CertManager.Instance.SwapSelectedInstalledCert(foundCertificate);
                ElreNo.AppDataCache.UpdateLastPCID(foundCertificate.ParentCompanyID);
                ElreNo.AppDataCache.UpdateLastSerialNumber(foundCertificate.TheCert.SerialNumber);
                ElreNo.AppDataCache.SaveUserAppData();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, ex, "Unable to create tje Cert from their My Syvetix Login");
            }
        }
        #endregion
        #endregion



    }
}
