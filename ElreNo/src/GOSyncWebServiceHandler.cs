/*
 * Wraps a sync web-service client so the rest of the program can call its operations as plain
 * static methods. Each public method stores a lambda in the thread-static act or func slot, then
 * runs it through a Polly wait-and-retry policy. Before each retry the policy disposes and
 * rebuilds the one shared client. The Service property builds the client lazily at the URL chosen
 * by SyncChannel and rebuilds it when the selected certificate changes. The parent company ID read
 * from that certificate picks longer operation timeouts, retry counts and waits.
 * CreateWorkspaceIfNotExists instead starts an asynchronous call and spins on a static flag,
 * calling a caller-supplied callback until the call completes.
 */
using QuaraNo;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.ServiceModel;
using Syvetix.GSUtils;
using QuaraNo.GOSyncWebSecureService;
using Polly;

namespace ElreNo
{
    /// <summary>
    /// The client in _service and the workspace flag are shared by every thread, while act and func
    /// are per thread. Two threads can each keep their own pending delegate but still use and
    /// rebuild the same client.
    /// </summary>
    public static class GOSyncWebServiceHandler
    {

        /// <summary>
        /// Parent company IDs whose client gets a five-minute OperationTimeout on every rebuild.
        /// CreateWorkspaceIfNotExists also leaves their timeout at five minutes instead of dropping
        /// it to one.
        /// </summary>
        private static readonly int[] parentCompanyIdsWithLongTimeout = { 35478, 28959 };

        /// <summary>
        /// Null until Service or ResetGOSyncWebService first builds it. After that it is replaced
        /// on every retry and whenever the selected certificate no longer matches the one on the
        /// client.
        /// </summary>
        static GOSyncWebSecureService _service;
        /// <summary>
        /// Marked ThreadStatic, so each thread has its own slot. Each void wrapper must assign it
        /// immediately before calling ExecuteAction, which invokes whatever the slot holds at that
        /// moment.
        /// </summary>
        [ThreadStatic] static Action act;
        /// <summary>
        /// Per-thread slot for wrappers that return a value. The result comes back as object, and
        /// each wrapper casts it to the proxy method's return type.
        /// </summary>
        [ThreadStatic] static Func<object> func;

        /// <summary>
        /// IDs that get 10 retries with 10-second waits instead of 5 and 5. For example, 28959 is
        /// in both lists, so it gets the long timeout and the longer retries, while 18579 gets only
        /// the longer retries.
        /// </summary>
        static int[] PCIDsToLongTry = { 28959, 18579 };

        /// <summary>
        /// Returns the default endpoint unless AtParks is set. Only in that case does the cached
        /// LastChannel pick another endpoint.
        /// </summary>
        public static string SyncChannel
        {
            get
            {
                string channel = "https://sync.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                if (GeneralProperties.AtParks)
                {
                    // Case labels match exactly and are case-sensitive. A value such as "live"
                    // misses the "Live" case and is handled by the default branch.
                    switch (AppDataCache.UserAppData.LastChannel)
                    {
                        case "Sandbox":
                            channel = "https://sync.sandbox.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            break;
                        case "Sprint":
                            channel = "https://sync.dpisync.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            break;
                        case "Staging":
                            channel = "https://sync.staging.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            break;
                        case "Architect-Preview":
                            channel = "https://sync.architectpreview.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            break;                       
                        case "Local":
                            channel = "https://localhost:44300/GOSyncWebService.asmx";
                            break;
                        case "Live":
                            channel = "https://sync.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            break;
                        // Any other non-null channel name is lowercased and inserted as the host
                        // label. For example, "QA" yields the host segment "qa". A null
                        // LastChannel, or any casing of "Live", falls back to the default
                        // endpoint.
                        default: //need to get all other possible channels that live at a different url
                            if (AppDataCache.UserAppData.LastChannel != null && !AppDataCache.UserAppData.LastChannel.Equals("Live", StringComparison.OrdinalIgnoreCase))
                            {
                                channel = "https://sync." + AppDataCache.UserAppData.LastChannel.ToLowerInvariant() + ".gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            }
                            else
                            {
                                channel = "https://sync.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";
                            }
                            break;
                    }
                }
                return channel;
            }
        }
        /// <summary>
        /// Runs as the onRetry callback of both retry policies, so a failed attempt is followed by
        /// a freshly built client before the next try. Unlike Service, it rebuilds unconditionally
        /// without comparing certificates. It also sets the process-wide protocol to TLS 1.2.
        /// </summary>
        public static void ResetGOSyncWebService()
        {
            _service?.Dispose();

            _service = new GOSyncWebSecureService(SyncChannel);
            if (parentCompanyIdsWithLongTimeout.Contains(ParentCompanyID))
            {
                // Only raised for listed companies. Every other client keeps whatever timeout the
                // constructor gave it.
                _service.InnerChannel.OperationTimeout = TimeSpan.FromMinutes(5);
            }

            //Set the correct security protocol for what the WS is requiring.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Rebuilds the client when it is null or when its client certificate differs (by !=) from
        /// the selected certificate's TheCert. With no certificate selected the right side is null,
        /// so the client is kept only while its own certificate is also null. The security protocol
        /// is reassigned on every access, not only on rebuild.
        /// </summary>
        static GOSyncWebSecureService Service
        {
            get
            {
                if (_service == null || _service.ClientCredentials.ClientCertificate.Certificate != CertManager.Instance.SelectedCert?.TheCert)
                {
                    _service?.Dispose();
                    _service = new GOSyncWebSecureService(SyncChannel);

                    if (parentCompanyIdsWithLongTimeout.Contains(ParentCompanyID))
                    {
                        _service.InnerChannel.OperationTimeout = TimeSpan.FromMinutes(5);
                    }
                }

                //Set the correct security protocol for what the WS is requiring.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                return _service;
            }
        }

        /// <summary>
        /// Yields 0 when no certificate is selected or when reading its ParentCompanyID throws. 0
        /// appears in neither ID list, so normal timeouts and retry settings apply.
        /// </summary>
        static int ParentCompanyID
        {
            get
            {
                if (CertManager.Instance.SelectedCert != null)
                {
                    try
                    {
                        return CertManager.Instance.SelectedCert.ParentCompanyID;
                    }
                    catch
                    {
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// The value is a retry count on top of the first attempt. That means up to 6 calls in
        /// total for most companies and 11 for those in PCIDsToLongTry.
        /// </summary>
        private static int RetryCount
        {
            //default to 5 for normal, 10 for those that need longer syncs
            get { return PCIDsToLongTry.Contains(ParentCompanyID) ? 10 : 5; }
        }

        /// <summary>
        /// The sleep provider ignores the attempt number, so the wait is fixed with no backoff.
        /// Worst-case waiting is 5 × 5 s = 25 s, or 10 × 10 s = 100 s, plus the time of the calls
        /// themselves.
        /// </summary>
        private static TimeSpan RetryWaitTime
        {
            //default to 5 seconds wait, 10 for those that need longer syncs
            get { return PCIDsToLongTry.Contains(ParentCompanyID) ? TimeSpan.FromSeconds(10) : TimeSpan.FromSeconds(5); }
        }

        /// <summary>
        /// A retryCount of -1 selects RetryCount. Passing 0 gives exactly one attempt with no wait
        /// and no client reset. Any exception type triggers a retry, and once retries run out the
        /// last exception reaches the caller. The lambda reads act at run time, so every retry
        /// reruns the same delegate.
        /// </summary>
        private static void ExecuteAction(int retryCount = -1)
        {
            Policy
                .Handle<Exception>()
                .WaitAndRetry(retryCount > -1 ? retryCount : RetryCount, attempt => RetryWaitTime, (exception, waittime) => ResetGOSyncWebService())
                .Execute(() => act());
        }

        /// <summary>
        /// Same policy as ExecuteAction but returns the delegate's result. Value-type results are
        /// boxed here and unboxed by the caller's cast, which must name the exact return type or
        /// the cast throws.
        /// </summary>
        private static object ExecuteFunction(int retryCount = -1)
        {
            return Policy
                .Handle<Exception>()
                .WaitAndRetry(retryCount > -1 ? retryCount : RetryCount, attempt => RetryWaitTime, (exception, waittime) => ResetGOSyncWebService())
                .Execute(() => func());
        }

        public static void LogAndEmailNewEmployeeConflicts(NewEmployeeConflicts conflicts)
        {
            // The lambda reads Service inside its body rather than capturing the client. Each
            // retry therefore calls whichever client ResetGOSyncWebService has just built.
            act = () => Service.LogAndEmailNewEmployeeConflicts(conflicts);
            ExecuteAction();
        }

        public static void AddNewGOAdmins(int SyncID, int[] ContactIDs)
        {
            act = () => Service.AddNewGOAdmins(SyncID, ContactIDs);
            ExecuteAction();
        }

        public static void QueueSyncFromTORVORIO(string theirCompanyID)
        {
            act = () => Service.QueueSyncFromTORVORIO(theirCompanyID);
            ExecuteAction();
        }

        public static void StartDownloadSync2(string theirCompanyID, int[] contactIDsToNotify, string SyncKey)
        {
            act = () => Service.StartDownloadSync2(theirCompanyID, contactIDsToNotify, SyncKey);
            ExecuteAction();
        }

        public static void FinishSync2(string theirCompanyID, bool downsyncWasSuccessful, OutboundTable[] outboundTables, string syncKey)
        {
            act = () => Service.FinishSync2(theirCompanyID, downsyncWasSuccessful, outboundTables, syncKey);
            ExecuteAction();
        }

        public static void SetAdditionalTenantInfo(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip)
        {
            act = () => Service.SetAdditionalTenantInfo(theirCompanyID, companyName, address1, address2, address3, city, state, zip);
            ExecuteAction();
        }

        public static void FinishSync(string theirCompanyID, string SyncKey)
        {
            act = () => Service.FinishSync(theirCompanyID, SyncKey);
            ExecuteAction();
        }

        public static void UpdateWaitingForDownloadBit(string theirCompanyID, int syncID, string[] successfullyDownloadedTables)
        {
            act = () => Service.UpdateWaitingForDownloadBit(theirCompanyID, syncID, successfullyDownloadedTables);
            ExecuteAction();
        }

        public static void ReportTimesheetBatchComplete(string theirCompanyID, int syncID, int batchID, string errorsJson, string batchStatus)
        {
            act = () => Service.ReportTimesheetBatchComplete(theirCompanyID, syncID, batchID, errorsJson, batchStatus);
            ExecuteAction();
        }

        public static void SetDMFWorkspaceOfflineForFormType(string theirCompanyID, int year, string FormTypeID)
        {
            act = () => Service.SetDMFWorkspaceOfflineForFormType(theirCompanyID, year, FormTypeID);
            ExecuteAction();
        }

        /// <summary>
        /// Bypasses the retry policy. It starts the asynchronous operation and blocks in a loop
        /// until the completion handler sets finishedCreateWorkspaceIfNotExists. Failures are
        /// logged by the handler and never thrown to the caller.
        /// </summary>
        public static void CreateWorkspaceIfNotExists(string theirCompanyID, string theirCompanyName, string theirCompanyEIN, Action doEvents)
        {
            // Set before subscribing and starting the call so the asynchronous request runs with a
            // five-minute limit. If Service rebuilds the client here, the new client gets this
            // timeout.
            Service.InnerChannel.OperationTimeout = new TimeSpan(0, 5, 0);
            // Removing the handler before adding it keeps repeated calls on the same client from
            // attaching it twice and running it more than once per completion.
            Service.CreateWorkspaceIfNotExistsCompleted -= CreateWorkspaceIfNotExistsCompleted;
            Service.CreateWorkspaceIfNotExistsCompleted += new EventHandler<AsyncCompletedEventArgs>(CreateWorkspaceIfNotExistsCompleted);
            // Cleared before the call starts, so only the completion of this request can end the
            // loop below.
            finishedCreateWorkspaceIfNotExists = false;
            Service.CreateWorkspaceIfNotExistsAsync(theirCompanyID, theirCompanyName, theirCompanyEIN);
            // The loop ends only when the completion handler runs. If doEvents never gives the
            // handler a chance to run, this method does not return.
            while (!finishedCreateWorkspaceIfNotExists)
            {
                doEvents();
            }
            // Restores a one-minute timeout for companies outside parentCompanyIdsWithLongTimeout.
            // Listed companies keep the five minutes set above.
            if (!parentCompanyIdsWithLongTimeout.Contains(ParentCompanyID))
            {
                Service.InnerChannel.OperationTimeout = new TimeSpan(0, 1, 0);
            }
        }

        /// <summary>
        /// Shared by every thread and set only by CreateWorkspaceIfNotExistsCompleted. The spinning
        /// loop reads it to know the asynchronous call has finished.
        /// </summary>
        static bool finishedCreateWorkspaceIfNotExists = false;

        /// <summary>
        /// Marks completion whether or not the call failed. An error is only written to the log, so
        /// the caller cannot tell success from failure.
        /// </summary>
        static void CreateWorkspaceIfNotExistsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            //if an error occurred
            if (e.Error != null)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error calling CreateWorkspaceIfNotExists", e.Error);
            }

            finishedCreateWorkspaceIfNotExists = true;
        }

        public static void SetAdditionalTenantInfo3(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip, string contactName, string theirCompanyEIN, string phone, bool isManyToOne)
        {
            act = () => Service.SetAdditionalTenantInfo3(theirCompanyID, companyName, address1, address2, address3, city, state, zip, contactName, theirCompanyEIN, phone, isManyToOne);
            ExecuteAction();
        }

        public static void SetPayStubVisibilityOption(int syncID, int stubVisibilityOption)
        {
            act = () => Service.SetPayStubVisibilityOption(syncID, stubVisibilityOption);
            ExecuteAction();
        }

        public static void CancelSyncOnErrorsWithException(string theirCompanyID, string message)
        {
            act = () => Service.CancelSyncOnErrorsWithException(theirCompanyID, message);
            ExecuteAction();
        }

        public static void PostSyncWorkspaceUpdate2()
        {
            act = () => Service.PostSyncWorkspaceUpdate2();
            ExecuteAction();
        }

        public static void SendSyncCompleteMessage(int syncID)
        {
            act = () => Service.SendSyncCompleteMessage(syncID);
            ExecuteAction();
        }

        public static void SaveParentCompanyCloudSyncSettings2(string machineName, COR_GetParentCompanySettingsResult[] cloudSettings)
        {
            act = () => Service.SaveParentCompanyCloudSyncSettings2(machineName, cloudSettings);
            // Passing 0 makes this a single attempt. A failure is thrown straight to the caller,
            // with no wait and no client rebuild.
            ExecuteAction(0);
        }

        public static void CancelSyncDueToUser(string currentlySyncingTheirCompanyID)
        {
            // Like the other cancel wrappers below, it uses a single attempt, so a failed cancel
            // is reported at once rather than retried.
            act = () => Service.CancelSyncDueToUser(currentlySyncingTheirCompanyID);
            ExecuteAction(0);
        }

        public static void CancelSyncDueToUser2(int syncID)
        {
            act = () => Service.CancelSyncDueToUser2(syncID);
            ExecuteAction(0);
        }

        public static void CancelSyncOnApplicationExit(string currentlySyncingTheirCompanyID)
        {
            act = () => Service.CancelSyncOnApplicationExit(currentlySyncingTheirCompanyID);
            ExecuteAction(0);
        }

        public static void UploadSyncDataFile(int syncid, byte[] dataFile, string friendlyname, bool encrypted, string destinationTable)
        {
            act = () => Service.UploadSyncDataFile(syncid, dataFile, friendlyname, encrypted, destinationTable);
            ExecuteAction();
        }

        public static void UploadDataTable(int syncID, DataTable dataTable, bool compressedDataTable, string toTable, ColumnMap[] columnMapping)
        {
            act = () => Service.UploadDataTable(syncID, dataTable, compressedDataTable, toTable, columnMapping);
            ExecuteAction();
        }

        #region func version

        /// <summary>
        /// Each wrapper in this region assigns func, runs ExecuteFunction and casts the boxed
        /// result back to the proxy method's return type.
        /// </summary>
        public static bool IsFeatureEnabledForChildCompany(string theirCompanyID, string feature)
        {
            func = () => Service.IsFeatureEnabledForChildCompany(theirCompanyID, feature);
            return (bool)ExecuteFunction();
        }

        public static ContactAuthResponse ValidateMySyvetixUserLogin(string userName, string password)
        {
            // On a retry the same user name and password captured by the lambda are sent again to
            // the rebuilt client.
            func = () => Service.ValidateMySyvetixUserLogin(userName, password);
            return (ContactAuthResponse)ExecuteFunction();
        }

        public static int[] GetValidPayHistoryYears(string theirCompanyID)
        {
            func = () => Service.GetValidPayHistoryYears(theirCompanyID);
            return (int[])ExecuteFunction();
        }

        public static DownsyncErrorResult[] GetDownSyncErrorInfo(string tcid, OutboundTable[] outboundTable, int syncid, string SyncKey)
        {
            func = () => Service.GetDownSyncErrorInfo(tcid, outboundTable, syncid, SyncKey);
            return (DownsyncErrorResult[])ExecuteFunction();
        }

        public static ActiveSyncInfo[] GetActiveSyncInfo(string TheirCompanyID)
        {
            func = () => Service.GetActiveSyncInfo(TheirCompanyID);
            return (ActiveSyncInfo[])ExecuteFunction();
        }

        public static string[] GetSpecialTaxCodes()
        {
            func = () => Service.GetSpecialTaxCodes();
            return (string[])ExecuteFunction();
        }

        public static string ImportLocalMappings(gslMap[] mappingToImport, string theirCompanyID)
        {
            func = () => Service.ImportLocalMappings(mappingToImport, theirCompanyID);
            return (string)ExecuteFunction();
        }

        public static string GetSyncSessionStatus(int syncID)
        {
            func = () => Service.GetSyncSessionStatus(syncID);
            return (string)ExecuteFunction();
        }

        public static decimal GetYEFUploadPricePerForm(int currentFormsYear)
        {
            func = () => Service.GetYEFUploadPricePerForm(currentFormsYear);
            return (decimal)ExecuteFunction();
        }

        public static bool IsACAClient()
        {
            func = () => Service.IsACAClient();
            return (bool)ExecuteFunction();
        }

        public static CompanySyncKeyResult VerifySyncKey(CompanySyncKey companySyncKey)
        {
            func = () => Service.VerifySyncKey(companySyncKey);
            return (CompanySyncKeyResult)ExecuteFunction();
        }

        public static COR_GetParentCompanySettingsResult[] GetParentCompanyCloudSyncSettings2(string machineName)
        {
            func = () => Service.GetParentCompanyCloudSyncSettings2(machineName);
            // A single attempt with retryCount 0. The result is cast to the settings array, and
            // any failure surfaces immediately.
            return (COR_GetParentCompanySettingsResult[])ExecuteFunction(0);
        }

        public static bool IsParentCompanySyncing()
        {
            func = () => Service.IsParentCompanySyncing();
            return (bool)ExecuteFunction();
        }

        public static bool DoesParentCompanyHaveCloudSyncSettings()
        {
            func = () => Service.DoesParentCompanyHaveCloudSyncSettings();
            return (bool)ExecuteFunction();
        }

        public static bool IsRegistrationExpired(int parentCompanyID)
        {
            func = () => Service.IsRegistrationExpired(parentCompanyID);
            return (bool)ExecuteFunction();
        }

        public static int GetParentCompanyID(string regKey)
        {
            func = () => Service.GetParentCompanyID(regKey);
            // Unboxes to int. The cast relies on the proxy method returning int exactly, since a
            // boxed value of any other type would fail here.
            return (int)ExecuteFunction();
        }

        public static string GetCompanyName(int parentCompanyID)
        {
            func = () => Service.GetCompanyName(parentCompanyID);
            return (string)ExecuteFunction();
        }

        public static bool IsCombinedCompanies()
        {
            func = () => Service.IsCombinedCompanies();
            return (bool)ExecuteFunction();
        }

        public static bool IsMultiCompany()
        {
            func = () => Service.IsMultiCompany();
            return (bool)ExecuteFunction();
        }

        public static bool IsBinaryStream()
        {
            func = () => Service.IsBinaryStream();
            return (bool)ExecuteFunction();
        }

        public static string[] WorkspaceModuleAccess2()
        {
            func = () => Service.WorkspaceModuleAccess2();
            return (string[])ExecuteFunction();
        }

        public static EINConflict[] CheckForDuplicateEINs(string[] theirCompanies, string[] EINs, string[] companyNames)
        {
            func = () => Service.CheckForDuplicateEINs(theirCompanies, EINs, companyNames);
            return (EINConflict[])ExecuteFunction();
        }

        public static bool IsSyncable(string theirCompanyID)
        {
            func = () => Service.IsSyncable(theirCompanyID);
            return (bool)ExecuteFunction();
        }

        public static int StartSyncWithSource3(string theirCompanyID, string downloadCompanyID, string machineName, string userName, string connectorVersion, string theirCompanyName, string theirCompanyEIN, string accountingPackage, string syncType, bool syncPhotos)
        {
            func = () => Service.StartSyncWithSource3(theirCompanyID, downloadCompanyID, machineName, userName, connectorVersion, theirCompanyName, theirCompanyEIN, accountingPackage, syncType, syncPhotos);
            // Returns the proxy's int result. Because a failed attempt is retried by
            // ExecuteFunction, the start call can reach the service more than once.
            return (int)ExecuteFunction();
        }

        public static bool GetIsInMaintainenceMode()
        {
            func = () => Service.GetIsInMaintainenceMode();
            return (bool)ExecuteFunction();
        }

        public static int StartSyncWithSource(string theirCompanyID, string downloadCompanyIDFilter, string machineName, string userName, string productVersion, string theirCompanyName, string theirCompanyEIN, string syncSource)
        {
            func = () => Service.StartSyncWithSource(theirCompanyID, downloadCompanyIDFilter, machineName, userName, productVersion, theirCompanyName, theirCompanyEIN, syncSource);
            return (int)ExecuteFunction();
        }

        public static SyncValidationError[] GetSyncValidationErrors(string theirCompanyID, int syncID)
        {
            func = () => Service.GetSyncValidationErrors(theirCompanyID, syncID);
            return (SyncValidationError[])ExecuteFunction();
        }

        public static bool GetClientSyncsBegBals()
        {
            func = () => Service.GetClientSyncsBegBals();
            return (bool)ExecuteFunction();
        }

        public static SyncColumnInfoWithKeys[] GetSyncColumnInfosWithKeys(int syncID)
        {
            func = () => Service.GetSyncColumnInfosWithKeys(syncID);
            return (SyncColumnInfoWithKeys[])ExecuteFunction();
        }

        public static byte[] GetSyncColumnInfosJson(int syncID)
        {
            func = () => Service.GetSyncColumnInfosJson(syncID);
            return (byte[])ExecuteFunction();
        }

        public static DataTable DownloadDataTablePaged(int syncID, OutboundTable fromTable, int pageNumber, int pageSize, string SyncKey)
        {
            func = () => Service.DownloadDataTablePaged(syncID, fromTable, pageNumber, pageSize, SyncKey);
            // Each page request is retried on its own. A failure on one page rebuilds the client
            // and repeats only that page with the same page number and size.
            return (DataTable)ExecuteFunction();
        }

        public static int GetTotalRowsForDownload(int syncID, OutboundTable fromTable)
        {
            func = () => Service.GetTotalRowsForDownload(syncID, fromTable);
            // The row count uses the normal retry policy, separate from the paged downloads that
            // follow it.
            return (int)ExecuteFunction();
        }

        public static bool IsServiceAvailable()
        {
            func = () => Service.IsServiceAvailable();
            // A failing check does not return false. Every attempt is retried, and once retries
            // run out the exception reaches the caller.
            return (bool)ExecuteFunction();
        }

        public static bool AreThereTimesheetsToDownsync(string theirCompanyID)
        {
            func = () => Service.AreThereTimesheetsToDownsync(theirCompanyID);
            // Same pattern as the other bool checks: the boxed bool from the proxy is unboxed by
            // the cast after any retries.
            return (bool)ExecuteFunction();
        }
        #endregion
    }
}
