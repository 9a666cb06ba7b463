/*
 * Holds the serializable wizard state that the factory reads through GetState: EULA acceptance,
 * registration key, selected data source and its settings, company-arrangement flags, sync
 * schedules and down-sync errors. The constructor switches on Persist, and the state file name is
 * fixed under the application files location. BeforePersist saves the encrypted data source
 * settings, moves selectedDataSource into a static backup and clears it, then pushes the state to
 * cloud settings when a registration key is known. AfterPersist relies on BeforePersist having
 * run, since it restores the data source from that static backup.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Syvetix.WizardControl;
using IGOConnector;
using Syvetix.Sync;
using QuaraNo.GOSyncWebSecureService;

namespace GOSync
{
    [Serializable]
    public class GOWizState : WizardState
    {
        /// <summary>
        /// Static, so all instances share one backup slot; it carries the data source from
        /// BeforePersist to AfterPersist.
        /// </summary>
        private static IGOConnectorDataSource _backupSource;

        public List<string> ScheduledSyncMachines;
        public List<string> AutomaticSyncMachines;

        public bool IsComplexSync = false;

        public string GPSystemCatalogName = "DYNAMICS";
        public bool DontShowAutoSyncScreen = false;
        /// <summary>
        /// GetNext reads this to route to "EINConflict" and to keep "ComplexSync" from advancing.
        /// </summary>
        public bool hasErrors = false;
        public string ErrorInfo;
        public bool IntegratedSecurity = false;
        public bool isManualStartUp = true;

        // Yef Sync Options
        public DateTime AutoSyncDailyTime;

        // Scheduled Sync Options
        public DateTime scheduledSyncTime;
        public List<string> scheduledDaysToSync;
        public TimeZoneInfo localTimeZone;
        public List<string> ModulesToSync;
        /// <summary>
        /// The factory sets this true on the welcome page and when leaving "Sync", and false on
        /// most other transitions.
        /// </summary>
        public bool AbleToDoSilentSyncBasedOnWizardPage = false;

        public int ParentCompanyID;
        public string RegistrationKey;
        public string SelectedDataSourceName;

        public IGOConnectorDataSource selectedDataSource;
        public IGOConnectorDataSourceSettings selectedDataSourceSettings;

        public bool? ScheduledSyncEnabled = false;
        public bool SyncingW2s = false;
        public bool DoScheduledSyncs = false;
        public bool DoAutomaticSyncs = false;
        public int minutesAfterPostToSync = 0;

        /// <summary>
        /// When true, GetNext skips the EULA page after the welcome page.
        /// </summary>
        public bool AlreadyAcceptedEULA = false;
        public bool UserChooseToSyncSomethingOnScreen = false;
        public bool HasInstalledToStartUpFolder = false;
        public bool DoNotAskToReplaceW2s = false;

        public string CurrentlySyncingTheirCompanyID;
        public List<int> AdministratorContactIDs;
        public List<int> EmailOnSyncContactIDs;

        public bool IsManyToOne;
        public bool IsOneToMany;
        public bool IsBinaryStream;
        public bool showSpecialTaxMapping;

        public List<int> CurretlySyncingSyncIds;

        public string userName;
        public string password;
        public string domain;
        public string proxyAddress;

        public Dictionary<string, DateTime> CompanyLastLongLookAtData { get; set; }
        public DateTime LastLongLookAtData;

        public string accountingPackage;

        public bool hasDownsyncErrors = false;
        private List<DownsyncErrorResult> downSyncErrors;
        /// <summary>
        /// The getter creates an empty list when the field is null, so reads never return null. The
        /// setter may store null, and the next get replaces it with a new empty list.
        /// </summary>
        public List<DownsyncErrorResult> DownSyncErrors
        {
            get
            {
                if (downSyncErrors == null)
                    downSyncErrors = new List<DownsyncErrorResult>();
                return downSyncErrors;
            } 
            set
            {
                downSyncErrors = value;
            } 
        }

        public bool showCancelSyncPage = false;
        public List<ActiveSyncInfo> activeSyncs;

        public bool IsManualSync = false;
        public bool IncludeDealer;

        /// <summary>
        /// Combines the fixed name "WizState.bin" with InvisibleFunctions.AppFilesLocation, so
        /// every instance maps to the same file.
        /// </summary>
        public override string FileName
        {
            get
            {
                return Path.Combine(InvisibleFunctions.AppFilesLocation, "WizState.bin");
            }
        }

        /// <summary>
        /// Restores the data source that BeforePersist moved into the static backup. If
        /// BeforePersist has not run, it assigns whatever the static slot holds, which may be null.
        /// </summary>
        public override void AfterPersist()
        {
            selectedDataSource = _backupSource;
        }

        /// <summary>
        /// A failure while saving the encrypted settings is logged, and the rest of the method
        /// still runs. selectedDataSource is nulled before the cloud save, so the SyncSettings
        /// built from this state carry no data source object.
        /// </summary>
        public override void BeforePersist()
        {
            try 
            {
                InvisibleFunctions.SaveEncryptedDataSourceSettings(selectedDataSourceSettings); 
            }
            catch (Exception e) 
            { 
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "GOWizState.BeforePersist: Error encrypting and saving datasource settings...", e);
            }

            Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "GOWizState.BeforePersist: Saving regkey" + (string.IsNullOrEmpty(RegistrationKey) ? " (none)" : ""));
            _backupSource = selectedDataSource;
            this.selectedDataSource = null;

            try
            {
                // Verify we have a registration key
                if (string.IsNullOrEmpty(RegistrationKey))
                {
                    // With no key set, it takes the key from the state loaded by
                    // GetWizStateFromCloudOrFile. A null result leaves RegistrationKey null
                    // through ?., and the cloud save below is then skipped.
                    try
                    {
                        this.RegistrationKey = InvisibleFunctions.GetWizStateFromCloudOrFile()?.RegistrationKey;
                    }
                    catch (Exception e)
                    {
                        Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Failed trying to get the RegKey from the cloud or the wizstate", e);
                    }
                }

                if (!string.IsNullOrEmpty(RegistrationKey))
                {
                    Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "GOWizState.BeforePersist: About to save cloud settings with system catalog of: " + GPSystemCatalogName);

                    // The whole state goes into SyncSettings.OldState together with the key.
                    // Errors while building or saving are logged and swallowed, so BeforePersist
                    // returns normally.
                    CloudSettingsLoader csl = new CloudSettingsLoader();
                    SyncSettings settings = new SyncSettings();
                    settings.OldState = this;
                    settings.RegistrationKey = RegistrationKey;
                    csl.Save(settings);
                }
            }
            catch (Exception e)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "GOWizState.BeforePersist: Error saving cloud settings ...", e);
            }
        }

        public override string ToString()
        {
            // Reports DoScheduledSyncs under the label ScheduledSync and ParentCompanyID as PCID.
            return string.Format("DontShowAutoSyncScreen: {0}, ScheduledSync: {1},IntegratedSecurity: {2}, AutoSyncDailyTime: {3}, AbleToDoSilentSyncBasedOnWizardPage: {4}, PCID: {5}, RegistrationKey: {6}, SelectedDataSourceName: {7}, SyncingW2s: {8}, DoAutomaticSyncs: {9}, AlreadyAcceptedEULA: {10}", DontShowAutoSyncScreen, DoScheduledSyncs, IntegratedSecurity, AutoSyncDailyTime, AbleToDoSilentSyncBasedOnWizardPage, ParentCompanyID, RegistrationKey, SelectedDataSourceName, SyncingW2s, DoAutomaticSyncs, AlreadyAcceptedEULA);
        }

        /// <summary>
        /// Turns on Persist for every new instance; the field initializers supply the other
        /// defaults, for example isManualStartUp starts true.
        /// </summary>
        public GOWizState()
        {
            Persist = true;
        }
    }
}
