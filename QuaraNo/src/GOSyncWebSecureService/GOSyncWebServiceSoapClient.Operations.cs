#pragma warning disable 1591

namespace QuaraNo.GOSyncWebSecureService {
    using System.Data;
    
    public partial class GOSyncWebServiceSoapClient {
        
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginGetIsInMaintainenceModeDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndGetIsInMaintainenceModeDelegate;
        private System.Threading.SendOrPostCallback onGetIsInMaintainenceModeCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginIsGPClientDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndIsGPClientDelegate;
        private System.Threading.SendOrPostCallback onIsGPClientCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginIsACAClientDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndIsACAClientDelegate;
        private System.Threading.SendOrPostCallback onIsACAClientCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginGetYEFUploadPricePerFormDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndGetYEFUploadPricePerFormDelegate;
        private System.Threading.SendOrPostCallback onGetYEFUploadPricePerFormCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginSendSyncKeyDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndSendSyncKeyDelegate;
        private System.Threading.SendOrPostCallback onSendSyncKeyCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginVerifySyncKeyDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndVerifySyncKeyDelegate;
        private System.Threading.SendOrPostCallback onVerifySyncKeyCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginDoesCompanyHaveBlankSyncKeyDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndDoesCompanyHaveBlankSyncKeyDelegate;
        private System.Threading.SendOrPostCallback onDoesCompanyHaveBlankSyncKeyCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginIsFeatureEnabledForChildCompanyDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndIsFeatureEnabledForChildCompanyDelegate;
        private System.Threading.SendOrPostCallback onIsFeatureEnabledForChildCompanyCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginSetDMFWorkspaceOfflineDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndSetDMFWorkspaceOfflineDelegate;
        private System.Threading.SendOrPostCallback onSetDMFWorkspaceOfflineCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginSetDMFWorkspaceOfflineForFormTypeDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndSetDMFWorkspaceOfflineForFormTypeDelegate;
        private System.Threading.SendOrPostCallback onSetDMFWorkspaceOfflineForFormTypeCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginDoesParentCompanyHaveCloudSyncSettingsDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndDoesParentCompanyHaveCloudSyncSettingsDelegate;
        private System.Threading.SendOrPostCallback onDoesParentCompanyHaveCloudSyncSettingsCompletedDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate onBeginCreateWorkspaceIfNotExistsDelegate;
        private System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate onEndCreateWorkspaceIfNotExistsDelegate;
        private System.Threading.SendOrPostCallback onCreateWorkspaceIfNotExistsCompletedDelegate;
        public event System.EventHandler<GetIsInMaintainenceModeCompletedEventArgs> GetIsInMaintainenceModeCompleted;
        public event System.EventHandler<IsGPClientCompletedEventArgs> IsGPClientCompleted;
        public event System.EventHandler<IsACAClientCompletedEventArgs> IsACAClientCompleted;
        public event System.EventHandler<GetYEFUploadPricePerFormCompletedEventArgs> GetYEFUploadPricePerFormCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendSyncKeyCompleted;
        public event System.EventHandler<VerifySyncKeyCompletedEventArgs> VerifySyncKeyCompleted;
        public event System.EventHandler<DoesCompanyHaveBlankSyncKeyCompletedEventArgs> DoesCompanyHaveBlankSyncKeyCompleted;
        public event System.EventHandler<IsFeatureEnabledForChildCompanyCompletedEventArgs> IsFeatureEnabledForChildCompanyCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDMFWorkspaceOfflineCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDMFWorkspaceOfflineForFormTypeCompleted;
        public event System.EventHandler<DoesParentCompanyHaveCloudSyncSettingsCompletedEventArgs> DoesParentCompanyHaveCloudSyncSettingsCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateWorkspaceIfNotExistsCompleted;
        
        public GOSyncWebServiceSoapClient() {
        }
        
        public GOSyncWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GOSyncWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool GetIsInMaintainenceMode() {
            return base.Channel.GetIsInMaintainenceMode();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetIsInMaintainenceMode(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIsInMaintainenceMode(callback, asyncState);
        }
        
        public void DoesParentCompanyHaveCloudSyncSettingsAsync(object userState) {
            if ((this.onBeginDoesParentCompanyHaveCloudSyncSettingsDelegate == null)) {
                this.onBeginDoesParentCompanyHaveCloudSyncSettingsDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginDoesParentCompanyHaveCloudSyncSettings);
            }
            if ((this.onEndDoesParentCompanyHaveCloudSyncSettingsDelegate == null)) {
                this.onEndDoesParentCompanyHaveCloudSyncSettingsDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndDoesParentCompanyHaveCloudSyncSettings);
            }
            if ((this.onDoesParentCompanyHaveCloudSyncSettingsCompletedDelegate == null)) {
                this.onDoesParentCompanyHaveCloudSyncSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDoesParentCompanyHaveCloudSyncSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginDoesParentCompanyHaveCloudSyncSettingsDelegate, null, this.onEndDoesParentCompanyHaveCloudSyncSettingsDelegate, this.onDoesParentCompanyHaveCloudSyncSettingsCompletedDelegate, userState);
        }
        
        public void CreateWorkspaceIfNotExists(string theirCompanyID, string theirCompanyName, string theirCompanyEIN) {
            base.Channel.CreateWorkspaceIfNotExists(theirCompanyID, theirCompanyName, theirCompanyEIN);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateWorkspaceIfNotExists(string theirCompanyID, string theirCompanyName, string theirCompanyEIN, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateWorkspaceIfNotExists(theirCompanyID, theirCompanyName, theirCompanyEIN, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCreateWorkspaceIfNotExists(System.IAsyncResult result) {
            base.Channel.EndCreateWorkspaceIfNotExists(result);
        }
        
        private System.IAsyncResult OnBeginCreateWorkspaceIfNotExists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string theirCompanyID = ((string)(inValues[0]));
            string theirCompanyName = ((string)(inValues[1]));
            string theirCompanyEIN = ((string)(inValues[2]));
            return this.BeginCreateWorkspaceIfNotExists(theirCompanyID, theirCompanyName, theirCompanyEIN, callback, asyncState);
        }
        
        private object[] OnEndCreateWorkspaceIfNotExists(System.IAsyncResult result) {
            this.EndCreateWorkspaceIfNotExists(result);
            return null;
        }
        
        private void OnCreateWorkspaceIfNotExistsCompleted(object state) {
            if ((this.CreateWorkspaceIfNotExistsCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateWorkspaceIfNotExistsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateWorkspaceIfNotExistsAsync(string theirCompanyID, string theirCompanyName, string theirCompanyEIN) {
            this.CreateWorkspaceIfNotExistsAsync(theirCompanyID, theirCompanyName, theirCompanyEIN, null);
        }
        
        public void CreateWorkspaceIfNotExistsAsync(string theirCompanyID, string theirCompanyName, string theirCompanyEIN, object userState) {
            if ((this.onBeginCreateWorkspaceIfNotExistsDelegate == null)) {
                this.onBeginCreateWorkspaceIfNotExistsDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginCreateWorkspaceIfNotExists);
            }
            if ((this.onEndCreateWorkspaceIfNotExistsDelegate == null)) {
                this.onEndCreateWorkspaceIfNotExistsDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndCreateWorkspaceIfNotExists);
            }
            if ((this.onCreateWorkspaceIfNotExistsCompletedDelegate == null)) {
                this.onCreateWorkspaceIfNotExistsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateWorkspaceIfNotExistsCompleted);
            }
            base.InvokeAsync(this.onBeginCreateWorkspaceIfNotExistsDelegate, new object[] {
                        theirCompanyID,
                        theirCompanyName,
                        theirCompanyEIN}, this.onEndCreateWorkspaceIfNotExistsDelegate, this.onCreateWorkspaceIfNotExistsCompletedDelegate, userState);
        }
        
        public void AddNewGOAdmins(int SyncID, int[] ContactIDs) {
            base.Channel.AddNewGOAdmins(SyncID, ContactIDs);
        }
        
        public bool AreThereTimesheetsToDownsync(string theirCompanyID) {
            return base.Channel.AreThereTimesheetsToDownsync(theirCompanyID);
        }
        
        public void CancelSyncDueToUser(string currentlySyncingTheirCompanyID) {
            base.Channel.CancelSyncDueToUser(currentlySyncingTheirCompanyID);
        }
        
        public void CancelSyncDueToUser2(int syncID) {
            base.Channel.CancelSyncDueToUser2(syncID);
        }
        
        public void CancelSyncOnApplicationExit(string currentlySyncingTheirCompanyID) {
            base.Channel.CancelSyncOnApplicationExit(currentlySyncingTheirCompanyID);
        }
        
        public void CancelSyncOnErrorsWithException(string theirCompanyID, string message) {
            base.Channel.CancelSyncOnErrorsWithException(theirCompanyID, message);
        }
        
        public EINConflict[] CheckForDuplicateEINs(string[] theirCompanies, string[] EINs, string[] companyNames) {
            return base.Channel.CheckForDuplicateEINs(theirCompanies, EINs, companyNames);
        }
        
        public DataTable DownloadDataTablePaged(int syncID, OutboundTable fromTable, int pageNumber, int pageSize, string SyncKey) {
            return base.Channel.DownloadDataTablePaged(syncID, fromTable, pageNumber, pageSize, SyncKey);
        }
        
        public void FinishSync(string theirCompanyID, string SyncKey) {
            base.Channel.FinishSync(theirCompanyID, SyncKey);
        }
        
        public void FinishSync2(string theirCompanyID, bool sendErrorReport, OutboundTable[] outboundTable, string SyncKey) {
            base.Channel.FinishSync2(theirCompanyID, sendErrorReport, outboundTable, SyncKey);
        }
        
        public ActiveSyncInfo[] GetActiveSyncInfo(string TheirCompanyID) {
            return base.Channel.GetActiveSyncInfo(TheirCompanyID);
        }
        
        public bool GetClientSyncsBegBals() {
            return base.Channel.GetClientSyncsBegBals();
        }
        
        public string GetCompanyName(int parentCompanyID) {
            return base.Channel.GetCompanyName(parentCompanyID);
        }
        
        public DownsyncErrorResult[] GetDownSyncErrorInfo(string tcid, OutboundTable[] outboundTable, int syncid, string SyncKey) {
            return base.Channel.GetDownSyncErrorInfo(tcid, outboundTable, syncid, SyncKey);
        }
        
        public COR_GetParentCompanySettingsResult[] GetParentCompanyCloudSyncSettings2(string machineName) {
            return base.Channel.GetParentCompanyCloudSyncSettings2(machineName);
        }
        
        public int GetParentCompanyID(string regKey) {
            return base.Channel.GetParentCompanyID(regKey);
        }
        
        public string[] GetSpecialTaxCodes() {
            return base.Channel.GetSpecialTaxCodes();
        }
        
        public byte[] GetSyncColumnInfosJson(int syncID) {
            return base.Channel.GetSyncColumnInfosJson(syncID);
        }
        
        public SyncColumnInfoWithKeys[] GetSyncColumnInfosWithKeys(int syncID) {
            return base.Channel.GetSyncColumnInfosWithKeys(syncID);
        }
        
        public string GetSyncSessionStatus(int syncID) {
            return base.Channel.GetSyncSessionStatus(syncID);
        }
        
        public SyncValidationError[] GetSyncValidationErrors(string theirCompanyID, int syncID) {
            return base.Channel.GetSyncValidationErrors(theirCompanyID, syncID);
        }
        
        public int GetTotalRowsForDownload(int syncID, OutboundTable fromTable) {
            return base.Channel.GetTotalRowsForDownload(syncID, fromTable);
        }
        
        public int[] GetValidPayHistoryYears(string theirCompanyID) {
            return base.Channel.GetValidPayHistoryYears(theirCompanyID);
        }
        
        public string ImportLocalMappings(gslMap[] mappingToImport, string theirCompanyID) {
            return base.Channel.ImportLocalMappings(mappingToImport, theirCompanyID);
        }
        
        public bool IsBinaryStream() {
            return base.Channel.IsBinaryStream();
        }
        
        public bool IsCombinedCompanies() {
            return base.Channel.IsCombinedCompanies();
        }
        
        public bool IsMultiCompany() {
            return base.Channel.IsMultiCompany();
        }
        
        public bool IsParentCompanySyncing() {
            return base.Channel.IsParentCompanySyncing();
        }
        
        public bool IsRegistrationExpired(int parentCompanyID) {
            return base.Channel.IsRegistrationExpired(parentCompanyID);
        }
        
        public bool IsServiceAvailable() {
            return base.Channel.IsServiceAvailable();
        }
        
        public bool IsSyncable(string theirCompanyID) {
            return base.Channel.IsSyncable(theirCompanyID);
        }
        
        public void LogAndEmailNewEmployeeConflicts(NewEmployeeConflicts conflicts) {
            base.Channel.LogAndEmailNewEmployeeConflicts(conflicts);
        }
        
        public void PostSyncWorkspaceUpdate2() {
            base.Channel.PostSyncWorkspaceUpdate2();
        }
        
        public void QueueSyncFromTORVORIO(string theirCompanyID) {
            base.Channel.QueueSyncFromTORVORIO(theirCompanyID);
        }
        
        public void ReportTimesheetBatchComplete(string theirCompanyID, int syncID, int batchID, string errorsJson, string batchStatus) {
            base.Channel.ReportTimesheetBatchComplete(theirCompanyID, syncID, batchID, errorsJson, batchStatus);
        }
        
        public void SaveParentCompanyCloudSyncSettings2(string machineName, COR_GetParentCompanySettingsResult[] cloudSettings) {
            base.Channel.SaveParentCompanyCloudSyncSettings2(machineName, cloudSettings);
        }
        
        public void SendSyncCompleteMessage(int syncID) {
            base.Channel.SendSyncCompleteMessage(syncID);
        }
        
        public void SetAdditionalTenantInfo(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip) {
            base.Channel.SetAdditionalTenantInfo(theirCompanyID, companyName, address1, address2, address3, city, state, zip);
        }
        
        public void SetAdditionalTenantInfo3(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip, string contactName, string theirCompanyEIN, string phone, bool isManyToOne) {
            base.Channel.SetAdditionalTenantInfo3(theirCompanyID, companyName, address1, address2, address3, city, state, zip, contactName, theirCompanyEIN, phone, isManyToOne);
        }
        
        public void SetPayStubVisibilityOption(int syncID, int stubVisibilityOption) {
            base.Channel.SetPayStubVisibilityOption(syncID, stubVisibilityOption);
        }
        
        public void StartDownloadSync2(string theirCompanyID, int[] contactIDsToNotify, string SyncKey) {
            base.Channel.StartDownloadSync2(theirCompanyID, contactIDsToNotify, SyncKey);
        }
        
        public int StartSyncWithSource(string theirCompanyID, string downloadCompanyIDFilter, string machineName, string userName, string productVersion, string theirCompanyName, string theirCompanyEIN, string syncSource) {
            return base.Channel.StartSyncWithSource(theirCompanyID, downloadCompanyIDFilter, machineName, userName, productVersion, theirCompanyName, theirCompanyEIN, syncSource);
        }
        
        public int StartSyncWithSource3(string theirCompanyID, string downloadCompanyID, string machineName, string userName, string connectorVersion, string theirCompanyName, string theirCompanyEIN, string accountingPackage, string syncType, bool syncPhotos) {
            return base.Channel.StartSyncWithSource3(theirCompanyID, downloadCompanyID, machineName, userName, connectorVersion, theirCompanyName, theirCompanyEIN, accountingPackage, syncType, syncPhotos);
        }
        
        public void UpdateWaitingForDownloadBit(string theirCompanyID, int syncID, string[] successfullyDownloadedTables) {
            base.Channel.UpdateWaitingForDownloadBit(theirCompanyID, syncID, successfullyDownloadedTables);
        }
        
        public void UploadDataTable(int syncID, DataTable dataTable, bool compressedDataTable, string toTable, ColumnMap[] columnMapping) {
            base.Channel.UploadDataTable(syncID, dataTable, compressedDataTable, toTable, columnMapping);
        }
        
        public void UploadSyncDataFile(int syncid, byte[] dataFile, string friendlyname, bool encrypted, string destinationTable) {
            base.Channel.UploadSyncDataFile(syncid, dataFile, friendlyname, encrypted, destinationTable);
        }
        
        public ContactAuthResponse ValidateMySyvetixUserLogin(string userName, string password) {
            return base.Channel.ValidateMySyvetixUserLogin(userName, password);
        }
        
        public string[] WorkspaceModuleAccess2() {
            return base.Channel.WorkspaceModuleAccess2();
        }
        
    }
}

#pragma warning restore 1591
