namespace XLS_GOConnector.GSServiceSpace {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GSServiceSoap", Namespace="http://www.syvetix.com/webservices/gsservice/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpecField))]
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileWithPostOperationCompleted;
        
        private System.Threading.SendOrPostCallback testAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOneFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOneFileWithPostOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadPartialFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadPartialFileWithPostOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSqlUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSupportedFilingDeadlinesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSupportedFilingDeadlinesNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIs1099BasicOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTen99BoxesOperationCompleted;

        private System.Threading.SendOrPostCallback GetTen99WithholdingBoxOperationCompleted;

        private System.Threading.SendOrPostCallback Include1099OperationCompleted;

        private System.Threading.SendOrPostCallback Get1099BoxMinsOperationCompleted;

        private System.Threading.SendOrPostCallback GetVendorBoxesOperationCompleted;

        private System.Threading.SendOrPostCallback GetCompanyAdvancedPasswordOperationCompleted;

        private System.Threading.SendOrPostCallback GetRegistrationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateCompanyAccountingPackageOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllAccountingPackagesByGroupingNameOperationCompleted;

        private System.Threading.SendOrPostCallback RefreshFormRegistrationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetFormRegistrationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetFormRegistrationInfo2OperationCompleted;
        private System.Threading.SendOrPostCallback FormsUsageRequestOperationCompleted;

        private System.Threading.SendOrPostCallback IsAuthorizedForBinaryStreamOperationCompleted;

        private System.Threading.SendOrPostCallback IsAuthorizedForBinaryStream1099OnlyOperationCompleted;

        private System.Threading.SendOrPostCallback GetEmptyEFileInfoOperationCompleted;

        private System.Threading.SendOrPostCallback StoreEFileSubmissionEncrypted2OperationCompleted;

        private System.Threading.SendOrPostCallback StoreEFileSubmissionEncryptedOperationCompleted;

        private System.Threading.SendOrPostCallback StoreEFileSubmissionOperationCompleted;

        private System.Threading.SendOrPostCallback StoreEFileSubmission2OperationCompleted;

        private System.Threading.SendOrPostCallback StoreEFileSubmission3OperationCompleted;

        private System.Threading.SendOrPostCallback SendEFileConfirmation3OperationCompleted;

        private System.Threading.SendOrPostCallback GetLastEFileSubmissionOperationCompleted;

        private System.Threading.SendOrPostCallback StartServerAppRunningOperationCompleted;

        private System.Threading.SendOrPostCallback GetGenericStatusNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGenericEFileStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback Upload94xSubmissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback Cancel94xSubsmissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get94xSubStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFieldMap401kInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSupported401kBanksOperationCompleted;

        private System.Threading.SendOrPostCallback GetSupportedNewHireStatesOperationCompleted;

        private System.Threading.SendOrPostCallback GetAgencyInfoOperationCompleted;

        private System.Threading.SendOrPostCallback NHrequiresSUTAidOperationCompleted;

        private System.Threading.SendOrPostCallback GetNewHireInstructionsFromAbbrevOperationCompleted;

        private System.Threading.SendOrPostCallback GetNewHireInstructionsOperationCompleted;

        private System.Threading.SendOrPostCallback GetEFileURLinfoOperationCompleted;

        private System.Threading.SendOrPostCallback DummyToGetURLinputOperationCompleted;

        private System.Threading.SendOrPostCallback SetTypicaPasswordOperationCompleted;

        private System.Threading.SendOrPostCallback SubmitTypicaVoyeurOperationCompleted;

        private System.Threading.SendOrPostCallback GetTypicaRegistrationOperationCompleted;

        private System.Threading.SendOrPostCallback AddTypicaEmployeesOperationCompleted;

        private System.Threading.SendOrPostCallback EmailEEOFileOperationCompleted;

        private System.Threading.SendOrPostCallback GetSSAPasswordOperationCompleted;

        private System.Threading.SendOrPostCallback GetSSAloginOperationCompleted;

        private System.Threading.SendOrPostCallback GetFsetPasswordOperationCompleted;

        private System.Threading.SendOrPostCallback GetFsetLoginOperationCompleted;

        private System.Threading.SendOrPostCallback GetEServicesPasswordOperationCompleted;

        private System.Threading.SendOrPostCallback GetEServicesLoginOperationCompleted;

        private System.Threading.SendOrPostCallback GetEServicesPinOperationCompleted;

        private System.Threading.SendOrPostCallback RequestSSNVerificationPermissionOperationCompleted;

        private System.Threading.SendOrPostCallback TestSSNVOperationCompleted;

        private System.Threading.SendOrPostCallback CanIProcessSSNVOperationCompleted;

        private System.Threading.SendOrPostCallback FinishedProcessingSSNVOperationCompleted;

        private System.Threading.SendOrPostCallback GetSSNVFailuresFromBatchOperationCompleted;

        private System.Threading.SendOrPostCallback SSNVGetPlaceInLineOperationCompleted;

        private System.Threading.SendOrPostCallback SSNVBatchCompletedCountOperationCompleted;

        private System.Threading.SendOrPostCallback SSNVCancelBatchOperationCompleted;

        private System.Threading.SendOrPostCallback SubmitSSNVBatchOperationCompleted;

        private System.Threading.SendOrPostCallback ProcessBriefTypicaEmployeeBatch1OperationCompleted;

        private System.Threading.SendOrPostCallback CreateSSNVInvoiceOperationCompleted;

        private System.Threading.SendOrPostCallback LogProVoyeur2OperationCompleted;

        private System.Threading.SendOrPostCallback LogCalculateOperationCompleted;

        private System.Threading.SendOrPostCallback GetProRegistrationInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSpecialInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWSGarnishmentRegistrationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetWSGarnishmentRegistrationInfo2OperationCompleted;

        private System.Threading.SendOrPostCallback GetGarnishmentRulesOperationCompleted;

        private System.Threading.SendOrPostCallback GetGarnishmentFeeRulesOperationCompleted;

        private System.Threading.SendOrPostCallback GetGarnishmentFeeRules2OperationCompleted;

        private System.Threading.SendOrPostCallback GetDailyFreqOperationCompleted;

        private System.Threading.SendOrPostCallback GarnishmentSetup2OperationCompleted;

        private System.Threading.SendOrPostCallback GarnishmentSetupOperationCompleted;

        private System.Threading.SendOrPostCallback SetGarnishmentsOperationCompleted;

        private System.Threading.SendOrPostCallback SetGarnishmentFeesOperationCompleted;

        private System.Threading.SendOrPostCallback GetSDUInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllSDUInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetGarTableDescriptionsOperationCompleted;

        private System.Threading.SendOrPostCallback GetWSSolHistRegistrationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllPSDJurisdictionsOperationCompleted;
        private System.Threading.SendOrPostCallback OfferLTInfoOperationCompleted;

        private System.Threading.SendOrPostCallback ReportLTInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllPaAct32GSLocalTaxCodeMappingsOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllBriefLocalCodes3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllBriefLocalCodes2OperationCompleted;

        private System.Threading.SendOrPostCallback GetCorrectPAEITFromPSDSOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllBriefLocalCodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllowGSLBetaRegistrationOperationCompleted;
        private System.Threading.SendOrPostCallback GetGSLocalTaxCodeRowOperationCompleted;

        private System.Threading.SendOrPostCallback GetGSLocalTaxTableRowsOperationCompleted;

        private System.Threading.SendOrPostCallback RequestPermissionLocalUpdateCheckOperationCompleted;

        private System.Threading.SendOrPostCallback GetWSGltRegistrationInfo3OperationCompleted;

        private System.Threading.SendOrPostCallback GetWSGltRegistrationInfo2OperationCompleted;

        private System.Threading.SendOrPostCallback GetWSGltRegistrationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback TKOLocalAbbrOperationCompleted;

        private System.Threading.SendOrPostCallback TestConnectionOperationCompleted;

        private System.Threading.SendOrPostCallback SubmitMegaVoyeurOperationCompleted;

        private System.Threading.SendOrPostCallback RetrievePaymentRulesOperationCompleted;

        private System.Threading.SendOrPostCallback RetrievePaymentRuleOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateApplicationArgumentsOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateSQLToRunOperationCompleted;

        private System.Threading.SendOrPostCallback CancelSyncOperationCompleted;

        private System.Threading.SendOrPostCallback GetValidSupportMembersToCancelSyncsOperationCompleted;

        private System.Threading.SendOrPostCallback AddValidSupportMembersToCancelsyncsOperationCompleted;

        private System.Threading.SendOrPostCallback RemoveFromValidPersonnelOperationCompleted;

        private System.Threading.SendOrPostCallback Hello20OperationCompleted;

        private System.Threading.SendOrPostCallback WebServiceVersionOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinimumRequiredGPVersionOperationCompleted;

        private System.Threading.SendOrPostCallback ThrowExceptionOperationCompleted;

        private System.Threading.SendOrPostCallback GetGarCalculationErrorResolutionStepsOperationCompleted;

        private System.Threading.SendOrPostCallback IsInHouseOperationCompleted;

        private System.Threading.SendOrPostCallback GetAuthorizedSpecInfos2OperationCompleted;

        private System.Threading.SendOrPostCallback CreateAxaptaAuthorizationOperationCompleted;
        private System.Threading.SendOrPostCallback GetCanadaFormsOperationCompleted;
        private System.Threading.SendOrPostCallback GetCanadaMetaFileOperationCompleted;
        private System.Threading.SendOrPostCallback GetCanadaFormSpecOperationCompleted;
        private System.Threading.SendOrPostCallback GetCanadaEFilerOperationCompleted;
        private System.Threading.SendOrPostCallback GetCanadaSchemasOperationCompleted;
        private System.Threading.SendOrPostCallback GetQuebecSchemasOperationCompleted;
        private System.Threading.SendOrPostCallback GetCanadaAuthorizationOperationCompleted;
        private System.Threading.SendOrPostCallback Dum5OperationCompleted;

        private System.Threading.SendOrPostCallback DumnWeather3OperationCompleted;

        private System.Threading.SendOrPostCallback DebugGetWeatherOperationCompleted;

        private System.Threading.SendOrPostCallback GetWeatherOperationCompleted;

        private System.Threading.SendOrPostCallback GetWeatherFromRSSOperationCompleted;

        private System.Threading.SendOrPostCallback GetSoftwareFeeVisibleOperationCompleted;

        private System.Threading.SendOrPostCallback GetDMFTaxFormUploadOrConsentFeeCostOperationCompleted;

        private System.Threading.SendOrPostCallback HaveAdOperationCompleted;

        private System.Threading.SendOrPostCallback GetAdsOperationCompleted;

        private System.Threading.SendOrPostCallback GetFICAInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinimumWageOperationCompleted;

        private System.Threading.SendOrPostCallback UploadSubmission2OperationCompleted;

        private System.Threading.SendOrPostCallback UploadSubmissionOperationCompleted;

        private System.Threading.SendOrPostCallback CancelSubsmissionOperationCompleted;

        private System.Threading.SendOrPostCallback GetSubStatusOperationCompleted;

        private System.Threading.SendOrPostCallback GetAgencyEFileIDOperationCompleted;

        private System.Threading.SendOrPostCallback GetCRMContactIDOperationCompleted;

        private System.Threading.SendOrPostCallback GetEfileDeadlineOperationCompleted;

        private System.Threading.SendOrPostCallback GetSutaAutoSpecOperationCompleted;

        private System.Threading.SendOrPostCallback DebugOperationCompleted;

        private System.Threading.SendOrPostCallback IsTKOExtendedCompanyKeyOperationCompleted;

        private System.Threading.SendOrPostCallback GetLocalCodesOperationCompleted;

        private System.Threading.SendOrPostCallback GetMunicipalityCodesOperationCompleted;

        private System.Threading.SendOrPostCallback GetLocalityCodesOperationCompleted;

        private System.Threading.SendOrPostCallback GetEfileOptionsFromSpecIDOperationCompleted;

        private System.Threading.SendOrPostCallback GetSpecGroupsOperationCompleted;

        private System.Threading.SendOrPostCallback IsThirdPartyPaystubClientOperationCompleted;

        private System.Threading.SendOrPostCallback UsesGenericConnectorIntegrationOperationCompleted;

        private System.Threading.SendOrPostCallback FederalConfiguration3OperationCompleted;

        private System.Threading.SendOrPostCallback FederalConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback GetEFileOptionsMediaBulkOperationCompleted;

        private System.Threading.SendOrPostCallback GetInternetOptionsOperationCompleted;

        private System.Threading.SendOrPostCallback GetEFileOptionsInternetBulkOperationCompleted;

        private System.Threading.SendOrPostCallback GetTCCInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetFireTCCOperationCompleted;

        private System.Threading.SendOrPostCallback Get8027TCCInfoOperationCompleted;

        private System.Threading.SendOrPostCallback Get1042TCCInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetAuthorizedSpecInfosOperationCompleted;

        private System.Threading.SendOrPostCallback GetFormSpecGroupOperationCompleted;

        private System.Threading.SendOrPostCallback GetFormSpecInfoWSOperationCompleted;

        private System.Threading.SendOrPostCallback GetSpecInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetAvailableSubmitterInfosOperationCompleted;

        private System.Threading.SendOrPostCallback GetAgencyInfoFromSpecAndFormatOperationCompleted;

        private System.Threading.SendOrPostCallback GetEPayInformationOperationCompleted;

        private System.Threading.SendOrPostCallback GetEPayFrequencyInformationOperationCompleted;

        private System.Threading.SendOrPostCallback GetTaxTypeCodeOperationCompleted;

        private System.Threading.SendOrPostCallback GetTXPFormatOperationCompleted;

        private System.Threading.SendOrPostCallback GetTaxPayerIDTypeOperationCompleted;

        private System.Threading.SendOrPostCallback GetDestinationBankInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetAcceptedPaymentInformationOperationCompleted;

        private System.Threading.SendOrPostCallback IsEPayAcceptedOperationCompleted;

        private System.Threading.SendOrPostCallback GetEPayMailingLabelOperationCompleted;

        private System.Threading.SendOrPostCallback GetEPayVoucherLinkOperationCompleted;

        private System.Threading.SendOrPostCallback GetUpdateBlockingLevelOperationCompleted;

        private System.Threading.SendOrPostCallback GetUpdateBlockingLevel2OperationCompleted;

        private System.Threading.SendOrPostCallback GetUpdatedFileOperationCompleted;

        private System.Threading.SendOrPostCallback GetFileInfos2OperationCompleted;

        private System.Threading.SendOrPostCallback GetFileInfosOperationCompleted;

        private System.Threading.SendOrPostCallback RefreshUpdateVersionsOperationCompleted;

        private System.Threading.SendOrPostCallback GetCompanyApplicationInfosOperationCompleted;

        private System.Threading.SendOrPostCallback GetCompanyArgumentUpdatesOperationCompleted;

        private System.Threading.SendOrPostCallback GetParentCompanyIDOperationCompleted;

        private System.Threading.SendOrPostCallback GetCompanyNameOperationCompleted;

        private System.Threading.SendOrPostCallback GetAvailableForms2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAvailableFormsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormSpecFromInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitAutoMailFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBDSCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIRSPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFIREContactNameOperationCompleted;

        private System.Threading.SendOrPostCallback GetFIREContactEmailOperationCompleted;

        private System.Threading.SendOrPostCallback GetRecentChangesOperationCompleted;
        private System.Threading.SendOrPostCallback GetWageBasesOperationCompleted;

        private System.Threading.SendOrPostCallback GetTransFormsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public GSService() {
            this.Url = global::XLS_GOConnector.Properties.Settings.Default.XLS_GOConnector_GSServiceSpace_GSService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event UploadFileCompletedEventHandler UploadFileCompleted;

        /// <remarks/>
        public event UploadFileWithPostCompletedEventHandler UploadFileWithPostCompleted;
        
        /// <remarks/>
        public event testAccessCompletedEventHandler testAccessCompleted;
        
        /// <remarks/>
        public event UploadOneFileCompletedEventHandler UploadOneFileCompleted;
        
        /// <remarks/>
        public event UploadOneFileWithPostCompletedEventHandler UploadOneFileWithPostCompleted;
        
        /// <remarks/>
        public event UploadPartialFileCompletedEventHandler UploadPartialFileCompleted;
        
        /// <remarks/>
        public event UploadPartialFileWithPostCompletedEventHandler UploadPartialFileWithPostCompleted;
        
        /// <remarks/>
        public event GetSqlUpdatesCompletedEventHandler GetSqlUpdatesCompleted;
        
        /// <remarks/>
        public event GetSupportedFilingDeadlinesCompletedEventHandler GetSupportedFilingDeadlinesCompleted;
        
        /// <remarks/>
        public event GetSupportedFilingDeadlinesNewCompletedEventHandler GetSupportedFilingDeadlinesNewCompleted;
        
        /// <remarks/>
        public event GetIs1099BasicCompletedEventHandler GetIs1099BasicCompleted;
        
        /// <remarks/>
        public event GetTen99BoxesCompletedEventHandler GetTen99BoxesCompleted;

        /// <remarks/>
        public event GetTen99WithholdingBoxCompletedEventHandler GetTen99WithholdingBoxCompleted;

        /// <remarks/>
        public event Include1099CompletedEventHandler Include1099Completed;

        /// <remarks/>
        public event Get1099BoxMinsCompletedEventHandler Get1099BoxMinsCompleted;

        /// <remarks/>
        public event GetVendorBoxesCompletedEventHandler GetVendorBoxesCompleted;

        /// <remarks/>
        public event GetCompanyAdvancedPasswordCompletedEventHandler GetCompanyAdvancedPasswordCompleted;

        /// <remarks/>
        public event GetRegistrationInfoCompletedEventHandler GetRegistrationInfoCompleted;

        /// <remarks/>
        public event UpdateCompanyAccountingPackageCompletedEventHandler UpdateCompanyAccountingPackageCompleted;

        /// <remarks/>
        public event GetAllAccountingPackagesByGroupingNameCompletedEventHandler GetAllAccountingPackagesByGroupingNameCompleted;

        /// <remarks/>
        public event RefreshFormRegistrationInfoCompletedEventHandler RefreshFormRegistrationInfoCompleted;

        /// <remarks/>
        public event GetFormRegistrationInfoCompletedEventHandler GetFormRegistrationInfoCompleted;

        /// <remarks/>
        public event GetFormRegistrationInfo2CompletedEventHandler GetFormRegistrationInfo2Completed;

        /// <remarks/>
        public event FormsUsageRequestCompletedEventHandler FormsUsageRequestCompleted;

        /// <remarks/>
        public event IsAuthorizedForBinaryStreamCompletedEventHandler IsAuthorizedForBinaryStreamCompleted;

        /// <remarks/>
        public event IsAuthorizedForBinaryStream1099OnlyCompletedEventHandler IsAuthorizedForBinaryStream1099OnlyCompleted;

        /// <remarks/>
        public event GetEmptyEFileInfoCompletedEventHandler GetEmptyEFileInfoCompleted;

        /// <remarks/>
        public event StoreEFileSubmissionEncrypted2CompletedEventHandler StoreEFileSubmissionEncrypted2Completed;

        /// <remarks/>
        public event StoreEFileSubmissionEncryptedCompletedEventHandler StoreEFileSubmissionEncryptedCompleted;

        /// <remarks/>
        public event StoreEFileSubmissionCompletedEventHandler StoreEFileSubmissionCompleted;

        /// <remarks/>
        public event StoreEFileSubmission2CompletedEventHandler StoreEFileSubmission2Completed;

        /// <remarks/>
        public event StoreEFileSubmission3CompletedEventHandler StoreEFileSubmission3Completed;

        /// <remarks/>
        public event SendEFileConfirmation3CompletedEventHandler SendEFileConfirmation3Completed;

        /// <remarks/>
        public event GetLastEFileSubmissionCompletedEventHandler GetLastEFileSubmissionCompleted;

        /// <remarks/>
        public event StartServerAppRunningCompletedEventHandler StartServerAppRunningCompleted;

        /// <remarks/>
        public event GetGenericStatusNewCompletedEventHandler GetGenericStatusNewCompleted;
        
        /// <remarks/>
        public event GetGenericEFileStatusCompletedEventHandler GetGenericEFileStatusCompleted;
        
        /// <remarks/>
        public event Upload94xSubmissionCompletedEventHandler Upload94xSubmissionCompleted;
        
        /// <remarks/>
        public event Cancel94xSubsmissionCompletedEventHandler Cancel94xSubsmissionCompleted;
        
        /// <remarks/>
        public event Get94xSubStatusCompletedEventHandler Get94xSubStatusCompleted;
        
        /// <remarks/>
        public event GetFieldMap401kInfoCompletedEventHandler GetFieldMap401kInfoCompleted;
        
        /// <remarks/>
        public event GetSupported401kBanksCompletedEventHandler GetSupported401kBanksCompleted;
        
        /// <remarks/>
        public event GetSupportedNewHireStatesCompletedEventHandler GetSupportedNewHireStatesCompleted;
        
        /// <remarks/>
        public event GetAgencyInfoCompletedEventHandler GetAgencyInfoCompleted;
        
        /// <remarks/>
        public event NHrequiresSUTAidCompletedEventHandler NHrequiresSUTAidCompleted;

        /// <remarks/>
        public event GetNewHireInstructionsFromAbbrevCompletedEventHandler GetNewHireInstructionsFromAbbrevCompleted;

        /// <remarks/>
        public event GetNewHireInstructionsCompletedEventHandler GetNewHireInstructionsCompleted;

        /// <remarks/>
        public event GetEFileURLinfoCompletedEventHandler GetEFileURLinfoCompleted;

        /// <remarks/>
        public event DummyToGetURLinputCompletedEventHandler DummyToGetURLinputCompleted;

        /// <remarks/>
        public event SetTypicaPasswordCompletedEventHandler SetTypicaPasswordCompleted;

        /// <remarks/>
        public event SubmitTypicaVoyeurCompletedEventHandler SubmitTypicaVoyeurCompleted;

        /// <remarks/>
        public event GetTypicaRegistrationCompletedEventHandler GetTypicaRegistrationCompleted;

        /// <remarks/>
        public event AddTypicaEmployeesCompletedEventHandler AddTypicaEmployeesCompleted;

        /// <remarks/>
        public event EmailEEOFileCompletedEventHandler EmailEEOFileCompleted;

        /// <remarks/>
        public event GetSSAPasswordCompletedEventHandler GetSSAPasswordCompleted;

        /// <remarks/>
        public event GetSSAloginCompletedEventHandler GetSSAloginCompleted;

        /// <remarks/>
        public event GetFsetPasswordCompletedEventHandler GetFsetPasswordCompleted;

        /// <remarks/>
        public event GetFsetLoginCompletedEventHandler GetFsetLoginCompleted;

        /// <remarks/>
        public event GetEServicesPasswordCompletedEventHandler GetEServicesPasswordCompleted;

        /// <remarks/>
        public event GetEServicesLoginCompletedEventHandler GetEServicesLoginCompleted;

        /// <remarks/>
        public event GetEServicesPinCompletedEventHandler GetEServicesPinCompleted;

        /// <remarks/>
        public event RequestSSNVerificationPermissionCompletedEventHandler RequestSSNVerificationPermissionCompleted;

        /// <remarks/>
        public event TestSSNVCompletedEventHandler TestSSNVCompleted;

        /// <remarks/>
        public event CanIProcessSSNVCompletedEventHandler CanIProcessSSNVCompleted;

        /// <remarks/>
        public event FinishedProcessingSSNVCompletedEventHandler FinishedProcessingSSNVCompleted;

        /// <remarks/>
        public event GetSSNVFailuresFromBatchCompletedEventHandler GetSSNVFailuresFromBatchCompleted;

        /// <remarks/>
        public event SSNVGetPlaceInLineCompletedEventHandler SSNVGetPlaceInLineCompleted;

        /// <remarks/>
        public event SSNVBatchCompletedCountCompletedEventHandler SSNVBatchCompletedCountCompleted;

        /// <remarks/>
        public event SSNVCancelBatchCompletedEventHandler SSNVCancelBatchCompleted;

        /// <remarks/>
        public event SubmitSSNVBatchCompletedEventHandler SubmitSSNVBatchCompleted;

        /// <remarks/>
        public event ProcessBriefTypicaEmployeeBatch1CompletedEventHandler ProcessBriefTypicaEmployeeBatch1Completed;

        /// <remarks/>
        public event CreateSSNVInvoiceCompletedEventHandler CreateSSNVInvoiceCompleted;

        /// <remarks/>
        public event LogProVoyeur2CompletedEventHandler LogProVoyeur2Completed;

        /// <remarks/>
        public event LogCalculateCompletedEventHandler LogCalculateCompleted;

        /// <remarks/>
        public event GetProRegistrationInfoCompletedEventHandler GetProRegistrationInfoCompleted;
        
        /// <remarks/>
        public event GetSpecialInfoCompletedEventHandler GetSpecialInfoCompleted;
        
        /// <remarks/>
        public event GetWSGarnishmentRegistrationInfoCompletedEventHandler GetWSGarnishmentRegistrationInfoCompleted;

        /// <remarks/>
        public event GetWSGarnishmentRegistrationInfo2CompletedEventHandler GetWSGarnishmentRegistrationInfo2Completed;

        /// <remarks/>
        public event GetGarnishmentRulesCompletedEventHandler GetGarnishmentRulesCompleted;

        /// <remarks/>
        public event GetGarnishmentFeeRulesCompletedEventHandler GetGarnishmentFeeRulesCompleted;

        /// <remarks/>
        public event GetGarnishmentFeeRules2CompletedEventHandler GetGarnishmentFeeRules2Completed;

        /// <remarks/>
        public event GetDailyFreqCompletedEventHandler GetDailyFreqCompleted;

        /// <remarks/>
        public event GarnishmentSetup2CompletedEventHandler GarnishmentSetup2Completed;

        /// <remarks/>
        public event GarnishmentSetupCompletedEventHandler GarnishmentSetupCompleted;

        /// <remarks/>
        public event SetGarnishmentsCompletedEventHandler SetGarnishmentsCompleted;

        /// <remarks/>
        public event SetGarnishmentFeesCompletedEventHandler SetGarnishmentFeesCompleted;

        /// <remarks/>
        public event GetSDUInfoCompletedEventHandler GetSDUInfoCompleted;

        /// <remarks/>
        public event GetAllSDUInfoCompletedEventHandler GetAllSDUInfoCompleted;

        /// <remarks/>
        public event GetGarTableDescriptionsCompletedEventHandler GetGarTableDescriptionsCompleted;

        /// <remarks/>
        public event GetWSSolHistRegistrationInfoCompletedEventHandler GetWSSolHistRegistrationInfoCompleted;

        /// <remarks/>
        public event GetAllPSDJurisdictionsCompletedEventHandler GetAllPSDJurisdictionsCompleted;

        /// <remarks/>
        public event OfferLTInfoCompletedEventHandler OfferLTInfoCompleted;

        /// <remarks/>
        public event ReportLTInfoCompletedEventHandler ReportLTInfoCompleted;

        /// <remarks/>
        public event GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventHandler GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompleted;

        /// <remarks/>
        public event GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventHandler GetAllPaAct32GSLocalTaxCodeMappingsCompleted;

        /// <remarks/>
        public event GetAllBriefLocalCodes3CompletedEventHandler GetAllBriefLocalCodes3Completed;
        
        /// <remarks/>
        public event GetAllBriefLocalCodes2CompletedEventHandler GetAllBriefLocalCodes2Completed;

        /// <remarks/>
        public event GetCorrectPAEITFromPSDSCompletedEventHandler GetCorrectPAEITFromPSDSCompleted;

        /// <remarks/>
        public event GetAllBriefLocalCodesCompletedEventHandler GetAllBriefLocalCodesCompleted;
        
        /// <remarks/>
        public event AllowGSLBetaRegistrationCompletedEventHandler AllowGSLBetaRegistrationCompleted;

        /// <remarks/>
        public event GetGSLocalTaxCodeRowCompletedEventHandler GetGSLocalTaxCodeRowCompleted;

        /// <remarks/>
        public event GetGSLocalTaxTableRowsCompletedEventHandler GetGSLocalTaxTableRowsCompleted;

        /// <remarks/>
        public event RequestPermissionLocalUpdateCheckCompletedEventHandler RequestPermissionLocalUpdateCheckCompleted;

        /// <remarks/>
        public event GetWSGltRegistrationInfo3CompletedEventHandler GetWSGltRegistrationInfo3Completed;

        /// <remarks/>
        public event GetWSGltRegistrationInfo2CompletedEventHandler GetWSGltRegistrationInfo2Completed;

        /// <remarks/>
        public event GetWSGltRegistrationInfoCompletedEventHandler GetWSGltRegistrationInfoCompleted;

        /// <remarks/>
        public event TKOLocalAbbrCompletedEventHandler TKOLocalAbbrCompleted;

        /// <remarks/>
        public event TestConnectionCompletedEventHandler TestConnectionCompleted;

        /// <remarks/>
        public event SubmitMegaVoyeurCompletedEventHandler SubmitMegaVoyeurCompleted;

        /// <remarks/>
        public event RetrievePaymentRulesCompletedEventHandler RetrievePaymentRulesCompleted;

        /// <remarks/>
        public event RetrievePaymentRuleCompletedEventHandler RetrievePaymentRuleCompleted;

        /// <remarks/>
        public event UpdateApplicationArgumentsCompletedEventHandler UpdateApplicationArgumentsCompleted;

        /// <remarks/>
        public event UpdateSQLToRunCompletedEventHandler UpdateSQLToRunCompleted;

        /// <remarks/>
        public event CancelSyncCompletedEventHandler CancelSyncCompleted;

        /// <remarks/>
        public event GetValidSupportMembersToCancelSyncsCompletedEventHandler GetValidSupportMembersToCancelSyncsCompleted;

        /// <remarks/>
        public event AddValidSupportMembersToCancelsyncsCompletedEventHandler AddValidSupportMembersToCancelsyncsCompleted;

        /// <remarks/>
        public event RemoveFromValidPersonnelCompletedEventHandler RemoveFromValidPersonnelCompleted;

        /// <remarks/>
        public event Hello20CompletedEventHandler Hello20Completed;

        /// <remarks/>
        public event WebServiceVersionCompletedEventHandler WebServiceVersionCompleted;
    }
}
