#pragma warning disable 1591

namespace QuaraNo.GOSyncWebSecureService {
    using System.Data;
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/", ConfigurationName="GOSyncWebSecureService.GOSyncWebServiceSoap")]
    public interface GOSyncWebServiceSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/AddNewGOAdmins", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddNewGOAdmins(int SyncID, int[] ContactIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/AreThereTimesheetsToDownsync", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AreThereTimesheetsToDownsync(string theirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/CancelSyncDueToUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CancelSyncDueToUser(string currentlySyncingTheirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/CancelSyncDueToUser2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CancelSyncDueToUser2(int syncID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/CancelSyncOnApplicationExit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CancelSyncOnApplicationExit(string currentlySyncingTheirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/CancelSyncOnErrorsWithException", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CancelSyncOnErrorsWithException(string theirCompanyID, string message);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/CheckForDuplicateEINs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EINConflict[] CheckForDuplicateEINs(string[] theirCompanies, string[] EINs, string[] companyNames);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/CreateWorkspaceIfNotExists", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CreateWorkspaceIfNotExists(string theirCompanyID, string theirCompanyName, string theirCompanyEIN);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/CreateWorkspaceIfNotExists", ReplyAction="*")]
        System.IAsyncResult BeginCreateWorkspaceIfNotExists(string theirCompanyID, string theirCompanyName, string theirCompanyEIN, System.AsyncCallback callback, object asyncState);
        void EndCreateWorkspaceIfNotExists(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/DoesCompanyHaveBlankSyncKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DoesCompanyHaveBlankSyncKey(string TheirCompanyID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/DoesCompanyHaveBlankSyncKey", ReplyAction="*")]
        System.IAsyncResult BeginDoesCompanyHaveBlankSyncKey(string TheirCompanyID, System.AsyncCallback callback, object asyncState);
        bool EndDoesCompanyHaveBlankSyncKey(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/DoesParentCompanyHaveCloudSyncSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DoesParentCompanyHaveCloudSyncSettings();
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/DoesParentCompanyHaveCloudSyncSettings", ReplyAction="*")]
        System.IAsyncResult BeginDoesParentCompanyHaveCloudSyncSettings(System.AsyncCallback callback, object asyncState);
        bool EndDoesParentCompanyHaveCloudSyncSettings(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/DownloadDataTablePaged", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DataTable DownloadDataTablePaged(int syncID, OutboundTable fromTable, int pageNumber, int pageSize, string SyncKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/FinishSync", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FinishSync(string theirCompanyID, string SyncKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/FinishSync2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FinishSync2(string theirCompanyID, bool sendErrorReport, OutboundTable[] outboundTable, string SyncKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetActiveSyncInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ActiveSyncInfo[] GetActiveSyncInfo(string TheirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetClientSyncsBegBals", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetClientSyncsBegBals();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetCompanyName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetCompanyName(int parentCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetDownSyncErrorInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DownsyncErrorResult[] GetDownSyncErrorInfo(string tcid, OutboundTable[] outboundTable, int syncid, string SyncKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetIsInMaintainenceMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetIsInMaintainenceMode();
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/GetIsInMaintainenceMode", ReplyAction="*")]
        System.IAsyncResult BeginGetIsInMaintainenceMode(System.AsyncCallback callback, object asyncState);
        bool EndGetIsInMaintainenceMode(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetParentCompanyCloudSyncSettings2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        COR_GetParentCompanySettingsResult[] GetParentCompanyCloudSyncSettings2(string machineName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetParentCompanyID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetParentCompanyID(string regKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetSpecialTaxCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetSpecialTaxCodes();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetSyncColumnInfosJson", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        byte[] GetSyncColumnInfosJson(int syncID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetSyncColumnInfosWithKeys", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SyncColumnInfoWithKeys[] GetSyncColumnInfosWithKeys(int syncID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetSyncSessionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSyncSessionStatus(int syncID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetSyncValidationErrors", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SyncValidationError[] GetSyncValidationErrors(string theirCompanyID, int syncID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetTotalRowsForDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetTotalRowsForDownload(int syncID, OutboundTable fromTable);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetValidPayHistoryYears", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] GetValidPayHistoryYears(string theirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/GetYEFUploadPricePerForm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal GetYEFUploadPricePerForm(int uploadYear);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/GetYEFUploadPricePerForm", ReplyAction="*")]
        System.IAsyncResult BeginGetYEFUploadPricePerForm(int uploadYear, System.AsyncCallback callback, object asyncState);
        decimal EndGetYEFUploadPricePerForm(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/ImportLocalMappings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ImportLocalMappings(gslMap[] mappingToImport, string theirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsACAClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsACAClient();
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/IsACAClient", ReplyAction="*")]
        System.IAsyncResult BeginIsACAClient(System.AsyncCallback callback, object asyncState);
        bool EndIsACAClient(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsBinaryStream", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsBinaryStream();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsCombinedCompanies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsCombinedCompanies();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsFeatureEnabledForChildCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsFeatureEnabledForChildCompany(string TheirCompanyID, string Feature);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/IsFeatureEnabledForChildCompany", ReplyAction="*")]
        System.IAsyncResult BeginIsFeatureEnabledForChildCompany(string TheirCompanyID, string Feature, System.AsyncCallback callback, object asyncState);
        bool EndIsFeatureEnabledForChildCompany(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsGPClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsGPClient();
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/IsGPClient", ReplyAction="*")]
        System.IAsyncResult BeginIsGPClient(System.AsyncCallback callback, object asyncState);
        bool EndIsGPClient(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsMultiCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsMultiCompany();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsParentCompanySyncing", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsParentCompanySyncing();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsRegistrationExpired", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsRegistrationExpired(int parentCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsServiceAvailable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsServiceAvailable();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/IsSyncable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsSyncable(string theirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/LogAndEmailNewEmployeeConflicts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LogAndEmailNewEmployeeConflicts(NewEmployeeConflicts conflicts);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/PostSyncWorkspaceUpdate2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void PostSyncWorkspaceUpdate2();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/QueueSyncFromTORVORIO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void QueueSyncFromTORVORIO(string theirCompanyID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/ReportTimesheetBatchComplete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void ReportTimesheetBatchComplete(string theirCompanyID, int syncID, int batchID, string errorsJson, string batchStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SaveParentCompanyCloudSyncSettings2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SaveParentCompanyCloudSyncSettings2(string machineName, COR_GetParentCompanySettingsResult[] cloudSettings);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SendSyncCompleteMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendSyncCompleteMessage(int syncID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SendSyncKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendSyncKey(string TheirCompanyID, string SyncKey);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/SendSyncKey", ReplyAction="*")]
        System.IAsyncResult BeginSendSyncKey(string TheirCompanyID, string SyncKey, System.AsyncCallback callback, object asyncState);
        void EndSendSyncKey(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SetAdditionalTenantInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetAdditionalTenantInfo(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SetAdditionalTenantInfo3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetAdditionalTenantInfo3(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip, string contactName, string theirCompanyEIN, string phone, bool isManyToOne);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SetDMFWorkspaceOffline", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetDMFWorkspaceOffline(string theirCompanyID, int year);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/SetDMFWorkspaceOffline", ReplyAction="*")]
        System.IAsyncResult BeginSetDMFWorkspaceOffline(string theirCompanyID, int year, System.AsyncCallback callback, object asyncState);
        void EndSetDMFWorkspaceOffline(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SetDMFWorkspaceOfflineForFormType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetDMFWorkspaceOfflineForFormType(string theirCompanyID, int year, string FormTypeID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/SetDMFWorkspaceOfflineForFormType", ReplyAction="*")]
        System.IAsyncResult BeginSetDMFWorkspaceOfflineForFormType(string theirCompanyID, int year, string FormTypeID, System.AsyncCallback callback, object asyncState);
        void EndSetDMFWorkspaceOfflineForFormType(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/SetPayStubVisibilityOption", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetPayStubVisibilityOption(int syncID, int stubVisibilityOption);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/StartDownloadSync2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StartDownloadSync2(string theirCompanyID, int[] contactIDsToNotify, string SyncKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/StartSyncWithSource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int StartSyncWithSource(string theirCompanyID, string downloadCompanyIDFilter, string machineName, string userName, string productVersion, string theirCompanyName, string theirCompanyEIN, string syncSource);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/StartSyncWithSource3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int StartSyncWithSource3(string theirCompanyID, string downloadCompanyID, string machineName, string userName, string connectorVersion, string theirCompanyName, string theirCompanyEIN, string accountingPackage, string syncType, bool syncPhotos);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/UpdateWaitingForDownloadBit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UpdateWaitingForDownloadBit(string theirCompanyID, int syncID, string[] successfullyDownloadedTables);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/UploadDataTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UploadDataTable(int syncID, DataTable dataTable, bool compressedDataTable, string toTable, ColumnMap[] columnMapping);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/UploadSyncDataFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UploadSyncDataFile(int syncid, byte[] dataFile, string friendlyname, bool encrypted, string destinationTable);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/ValidateMySyvetixUserLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ContactAuthResponse ValidateMySyvetixUserLogin(string userName, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/VerifySyncKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CompanySyncKeyResult VerifySyncKey(CompanySyncKey CompanySyncKey);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.syvetix.com/webservices/GOSyncService/VerifySyncKey", ReplyAction="*")]
        System.IAsyncResult BeginVerifySyncKey(CompanySyncKey CompanySyncKey, System.AsyncCallback callback, object asyncState);
        CompanySyncKeyResult EndVerifySyncKey(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/GOSyncService/WorkspaceModuleAccess2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] WorkspaceModuleAccess2();

    }
    
    public interface GOSyncWebServiceSoapChannel : QuaraNo.GOSyncWebSecureService.GOSyncWebServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    public enum OutboundTable {
        OutboundEmployeeAddresses, OutboundEmployeeContacts, OutboundEmployeeDependents, OutboundEmployeeDirectDeposit, OutboundEmployees,
        OutboundEmployeeW4, OutboundEmployeeI9, OutboundEmployeeLocalTaxCodes, OutboundLocalTaxCodes, OutboundCompanyStateW2Infos,
        OutboundCompanySutaInfos, OutboundCompanyLocations, OutboundExpenses, OutboundTimesheetEntries, OutboundEmployeeCustomFields,
        OutboundWorkLocationChanges, OutboundEmployeeStateTaxes, OutboundEmployeePaycodes, OutboundEmployeePayCode, OutboundEmployeeBenefitCoverages,
        OutboundBenefitCoverages, OutboundBenefitDependents, OutboundEmployeeRetirementElectionTiers, OutboundNewEmployees, OutboundTimesheetEntries_NORNENIA,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class DownsyncErrorResult {
        public string EmployeeID { get; set; }
        public string Module { get; set; }
        public string ChangeType { get; set; }
        public string Administrator { get; set; }
        public System.DateTime ReviewedDate { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class SyncValidationError {
        public string EmployeeID { get; set; }
        public string CheckNumber { get; set; }
        public string Severity { get; set; }
        public string Message { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class ActiveSyncInfo {
        public int SyncID { get; set; }
        public string RunAsIdentity { get; set; }
        public string MachineName { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class EINConflict {
        public string EIN { get; set; }
        public string TheirCompanID { get; set; }
        public string ConflictTheirCompanyID { get; set; }
        public string Admin { get; set; }
        public string CreateDate { get; set; }
        public int WorkspaceID { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class ContactAuthResponse {
        public bool Authenticated { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class NewEmployeeConflicts {
        public int SyncID { get; set; }
        public EmployeeConflict[] EmployeeConflicts { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class EmployeeConflict {
        public string EmployeeID { get; set; }
        public string ExistingEmployeeFirstName { get; set; }
        public string ExistingEmployeeLastName { get; set; }
        public string ExistingEmployeeSSN { get; set; }
        public System.DateTime ExistingEmployeeDateOfBirth { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class gslMap {
        public string GPLocalTax { get; set; }
        public string GSLocalTax { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class ColumnMap {
        public string FromColumn { get; set; }
        public string ToColumn { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class CompanySyncKey {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class CompanySyncKeyResult {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class COR_GetParentCompanySettingsResult {
        public string SettingKey { get; set; }
        public string SettingValue { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class SyncColumnInfo {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
        public string DefaultValue { get; set; }
        public int OrdinalPosition { get; set; }
        public bool UseDefault { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/GOSyncService/")]
    public partial class SyncColumnInfoWithKeys : SyncColumnInfo {
        public bool IsKeyColumn { get; set; }
    }
    
    public partial class GetIsInMaintainenceModeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetIsInMaintainenceModeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class IsGPClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public IsGPClientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class IsACAClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public IsACAClientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class GetYEFUploadPricePerFormCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetYEFUploadPricePerFormCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public decimal Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((decimal)(this.results[0]));
            }
        }
    }
    
    public partial class VerifySyncKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public VerifySyncKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public CompanySyncKeyResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CompanySyncKeyResult)(this.results[0]));
            }
        }
    }
    
    public partial class DoesCompanyHaveBlankSyncKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DoesCompanyHaveBlankSyncKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class IsFeatureEnabledForChildCompanyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public IsFeatureEnabledForChildCompanyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class DoesParentCompanyHaveCloudSyncSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DoesParentCompanyHaveCloudSyncSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
}

#pragma warning restore 1591
