/*
 * Drives the page order of a setup wizard. GetFirst opens on the cached "WelcomePage". GetNext
 * maps the id of the page just finished to the next cached page, using flags held in the shared
 * GOWizState that GetState returns. On the first GetNext call after a certificate is selected,
 * SetParentCompanyInfo fills the IsBinaryStream, IsManyToOne and IsOneToMany flags and saves the
 * state; the SelectDataSource branch relies on these flags to choose the multi-company path.
 * Several setup branches finish through CanSyncW2sNextPage, which picks "YEFSync" or
 * "ActivateAutoSync" by accounting package, and a null page ends the wizard.
 */
using QuaraNo;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;
using IGOConnector;
using System;
using System.Timers;

namespace GOSync
{
    public class GOSyncWizFactory : StateSavingBaseFactory
    {
        /// <summary>
        /// Passes typeof(GOWizState) to the base constructor, and every GetState result in this
        /// class is cast to GOWizState.
        /// </summary>
        public GOSyncWizFactory() : base(typeof(GOWizState)) { }

        /// <summary>
        /// Sets AbleToDoSilentSyncBasedOnWizardPage to true before handing out the welcome page.
        /// GetNext clears it on most transitions and sets it back to true only when leaving "Sync".
        /// A failure while fetching the cached page is logged and returns null instead of
        /// propagating.
        /// </summary>
        public override WizardPage GetFirst()
        {
            var wizState = (GOWizState)((IWizardFactory)this).GetState();
            if (wizState == null)
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The GOWizState is null when GettingFirst wizpage");
            wizState.AbleToDoSilentSyncBasedOnWizardPage = true;
            try
            {
                return GetCachedPage("WelcomePage");
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "An unexpected error occurred while getting the Welcome Page. More info: ", e);
                return null;
            }
        }

        /// <summary>
        /// Maps the id of the page being left to the next page. Ids with no case, and "ComplexSync"
        /// while hasErrors is true, fall through to the final null, which ends the wizard. Example:
        /// leaving "SelectDataSource" with no multi-company flag, IsComplexSync true and hasErrors
        /// false returns "ComplexSync".
        /// </summary>
        public override WizardPage GetNext(string id)
        {
            var wizState = (GOWizState)((IWizardFactory)this).GetState();
            if (wizState == null)
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The PPRWizState is null when getting next wizpage");


            // hasSetParentCompanyInfo is static and is set only after SetParentCompanyInfo
            // returns, so the lookup runs once per process and waits until CertManager has a
            // selected certificate. If it throws, the exception leaves GetNext with the flag still
            // false, and the next call tries again.
            if (!hasSetParentCompanyInfo && CertManager.Instance.SelectedCert != null)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "We need the Parent Company Info for this client");
                SetParentCompanyInfo();
                hasSetParentCompanyInfo = true;
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "GetNextWizPage ID: " + id);
            switch(id)
            {
                // Shows the EULA unless it was already accepted. Otherwise it goes to
                // "VerifyRegKey" only when InvisibleFunctions reports no installed certificate,
                // and skips to "VerifyContacts" when one is present.
                case "WelcomePage":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    if(!wizState.AlreadyAcceptedEULA)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning EULA");
                        return GetCachedPage("EULA");
                    }
                    if (!InvisibleFunctions.CertAlreadyInstalled())
                        return GetCachedPage("VerifyRegKey");
                    return GetCachedPage("VerifyContacts");
                // Uses the same certificate check as the welcome page, so an installed certificate
                // skips registration-key verification after the EULA too.
                case "EULA":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning AdminLogin");
                    if (!InvisibleFunctions.CertAlreadyInstalled())
                        return GetCachedPage("VerifyRegKey");
                    return GetCachedPage("VerifyContacts");
               
                case "AdminLogin":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning VerifyRegKey");
                    return GetCachedPage("VerifyRegKey");
                case "VerifyRegKey":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning VerifyContacts");
                    return GetCachedPage("VerifyContacts");
                case "VerifyContacts":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SelectDataSource");
                    return GetCachedPage("SelectDataSource");
                // Multi-company arrangements (many-to-one, one-to-many, binary stream) win over
                // the complex sync check, and a complex sync with hasErrors set routes to
                // "EINConflict" before "ComplexSync". Example: IsOneToMany and IsComplexSync both
                // true returns "SetupMultiCompanyConfiguration".
                case "SelectDataSource":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SetupDataSource");
                    if (wizState.IsManyToOne || wizState.IsOneToMany || wizState.IsBinaryStream)
                        return GetCachedPage("SetupMultiCompanyConfiguration");

                    if (wizState.IsComplexSync)
                    {
                        if (wizState.hasErrors == true)
                            return GetCachedPage("EINConflict");
                        return GetCachedPage("ComplexSync");
                    }
                    return GetCachedPage("SetupDataSource");
                // A complex sync goes to "ComplexSync". Otherwise, with IsManualSync false the
                // flow jumps straight to "SyncResult", and only a manual sync shows the "Sync"
                // page.
                case "ActivateAutoSync":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    if (wizState.IsComplexSync)
                        return GetCachedPage("ComplexSync");
                    if (!wizState.IsManualSync)
                        return GetCachedPage("SyncResult");
                    return GetCachedPage("Sync");
                case "ReportValidation":
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning Sync");
                    if (wizState.IsComplexSync)
                        return GetCachedPage("ComplexSync");
                    return GetCachedPage("Sync");
                // Checks in this order: one-to-many goes to the second multi-company page, then a
                // data source needing a second configuration control goes to "SetupDataSource2",
                // then settings asking for special mapping go to "SetupSpecialTax", and otherwise
                // CanSyncW2sNextPage decides. selectedDataSourceSettings must be non-null here,
                // since showSpecialMapping is called on it without a check.
                case "SetupMultiCompanyConfiguration":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    if (wizState.IsOneToMany)
                    {
                        wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                        return GetCachedPage("SetupMultiCompanyConfiguration2");
                    }

                    if (wizState.selectedDataSource != null && wizState.selectedDataSource.NeedsConfigurationControl2)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SetupDataSource2");
                        return GetCachedPage("SetupDataSource2");
                    }

                    if (wizState.selectedDataSourceSettings.showSpecialMapping())
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SetupSpecialTax");
                        return GetCachedPage("SetupSpecialTax");
                    }
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    return CanSyncW2sNextPage(wizState);
                    
                // EIN conflicts are checked only after the special mapping test, so pending
                // special mapping is shown before "EINConflict".
                case "SetupMultiCompanyConfiguration2":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    if (wizState.selectedDataSourceSettings.showSpecialMapping())
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SetupSpecialTax");
                        return GetCachedPage("SetupSpecialTax");
                    }
                    if (wizState.hasErrors == true)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning EINConflict");
                        return GetCachedPage("EINConflict");
                    }
                    return CanSyncW2sNextPage(wizState);
                // The settings are saved encrypted before any branch, so they are written even
                // when EIN conflicts stop the flow. The special tax test here reads the
                // wizState.showSpecialTaxMapping field, not the settings' showSpecialMapping()
                // used by the other setup pages.
                case "SetupDataSource":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    //save off setup in case someone needs the file
                    InvisibleFunctions.SaveEncryptedDataSourceSettings(wizState.selectedDataSourceSettings);
                    if (wizState.hasErrors == true)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "EIN conflicts detected, returning EINConflict Page");
                        return GetCachedPage("EINConflict");
                    }

                    if (wizState.selectedDataSource != null && wizState.selectedDataSource.NeedsConfigurationControl2)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SetupDataSource2");
                        return GetCachedPage("SetupDataSource2");
                    }
                    if (wizState.showSpecialTaxMapping)
                        return GetCachedPage("SetupSpecialTax");

                    return CanSyncW2sNextPage(wizState);
                case "SetupDataSource2":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;

                    if (wizState == null)
                        wizState = InvisibleFunctions.GetWizStateFromCloudOrFile();
                    // Records the first company from GetCurrentlySyncingCompanyIDs as
                    // CurrentlySyncingTheirCompanyID. With an empty list the previous value is
                    // kept.
                    var tempCompanies = wizState.selectedDataSourceSettings.GetCurrentlySyncingCompanyIDs();
                    if (tempCompanies.Count > 0)
                        wizState.CurrentlySyncingTheirCompanyID = tempCompanies[0].TheirCompanyID;

                    if (wizState.selectedDataSourceSettings.showSpecialMapping())
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SetupSpecialTax");
                        return GetCachedPage("SetupSpecialTax");
                    }
                    return CanSyncW2sNextPage(wizState);
                case "SetupSpecialTax":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = false;
                    return CanSyncW2sNextPage(wizState);
                // SyncResult and DownsyncError are end pages, and returning null finishes the
                // wizard.
                case "SyncResult":
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "User synced W2s. Skipping the ActivateAutoSync screen.");
                    return null;
                case "DownsyncError":
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished with the wizard");
                    return null;
                // Leaving Sync re-enables the silent sync flag. If the user chose nothing to sync,
                // null ends the wizard. Otherwise "DownsyncError" needs hasDownsyncErrors set and
                // a non-empty list, and anything else leads to "SyncResult".
                case "Sync":
                    wizState.AbleToDoSilentSyncBasedOnWizardPage = true;
                    if (wizState.UserChooseToSyncSomethingOnScreen)
                    {
                        if (wizState.DownSyncErrors != null && wizState.hasDownsyncErrors && wizState.DownSyncErrors.Count > 0)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Return DownSyncErrors");
                            return GetCachedPage("DownsyncError");
                        }
                        else
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning SyncResult");
                            return GetCachedPage("SyncResult");
                        }
                    }
                    return null;
                // Only hasErrors false moves on to "SyncResult"; with errors, break falls through
                // to the logged null return below.
                case "ComplexSync":
                    if(wizState.hasErrors == false)
                        return GetCachedPage("SyncResult");
                    break;
                case "YEFSync":
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning ActivateAutoSync");
                    return GetCachedPage("ActivateAutoSync");
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning Null from GetNextWizPage");
            return null;
        }

        /// <summary>
        /// Shared tail of the setup pages. When accountingPackage equals the literal exactly
        /// (case-sensitive string ==), "YEFSync" comes next, and its own GetNext case then leads to
        /// "ActivateAutoSync". Any other value, null included, goes straight to "ActivateAutoSync".
        /// </summary>
        private WizardPage CanSyncW2sNextPage(GOWizState ppState)
        {
            if (ppState.accountingPackage == "DynamicsGP")
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning YEFSync");
                return GetCachedPage("YEFSync");
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Returning ActivateAutoSync");
            return GetCachedPage("ActivateAutoSync");
        }

        /// <summary>
        /// Reads the three company-arrangement flags from InvisibleFunctions into the current
        /// state, then calls SaveState on it. The SelectDataSource and
        /// SetupMultiCompanyConfiguration branches of GetNext read these flags.
        /// </summary>
        private void SetParentCompanyInfo()
        {            
            var wizState = (GOWizState)((IWizardFactory)this).GetState();

            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting IsBinaryStream");
            wizState.IsBinaryStream = InvisibleFunctions.IsBinaryStream();
            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, $"IsBinaryStream : {wizState.IsBinaryStream}");


            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting IsManyToOne");
            wizState.IsManyToOne = InvisibleFunctions.IsCombinedCompanies();
            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, $"IsManyToOne : {wizState.IsManyToOne}");

            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting IsOneToMany");
            wizState.IsOneToMany = InvisibleFunctions.IsMultiCompany();
            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, $"IsOneToMany : {wizState.IsOneToMany}");

            MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Saving State");
            
            wizState.SaveState();
        }

        /// <summary>
        /// Interval of 300000 milliseconds, which is five minutes.
        /// </summary>
        System.Timers.Timer closeTimer = new System.Timers.Timer(300000);
        /// <summary>
        /// Static, so every factory instance shares it, and once set it stays true for the rest of
        /// the process.
        /// </summary>
        public static bool hasSetParentCompanyInfo = false;

        
    }
}
