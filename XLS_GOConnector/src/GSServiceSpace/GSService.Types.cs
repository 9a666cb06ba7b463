/*
 * Rebuilt tail of the generated GSService web reference (missing from this source): the
 * helper and the three async members the slices call, one completion delegate per operation, the
 * typed completion arguments and the SOAP data types the declarations name.
 */
namespace XLS_GOConnector.GSServiceSpace {
    public partial class GSService {
        
        public void GetAllBriefLocalCodesAsync(string webkey, object userState) {
            if ((this.GetAllBriefLocalCodesOperationCompleted == null)) {
                this.GetAllBriefLocalCodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllBriefLocalCodesOperationCompleted);
            }
            this.InvokeAsync("GetAllBriefLocalCodes", new object[] {
                        webkey}, this.GetAllBriefLocalCodesOperationCompleted, userState);
        }
        
        private void OnGetAllBriefLocalCodesOperationCompleted(object arg) {
            if ((this.GetAllBriefLocalCodesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllBriefLocalCodesCompleted(this, new GetAllBriefLocalCodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        private void OnGetSutaAutoSpecOperationCompleted(object arg) {
            if ((this.GetSutaAutoSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSutaAutoSpecCompleted(this, new GetSutaAutoSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void GetWageBasesAsync(string key, int year, object userState) {
            if ((this.GetWageBasesOperationCompleted == null)) {
                this.GetWageBasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWageBasesOperationCompleted);
            }
            this.InvokeAsync("GetWageBases", new object[] {
                        key,
                        year}, this.GetWageBasesOperationCompleted, userState);
        }
        
        private void OnGetWageBasesOperationCompleted(object arg) {
            if ((this.GetWageBasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWageBasesCompleted(this, new GetWageBasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    public delegate void GetMinimumRequiredGPVersionCompletedEventHandler(object sender, GetMinimumRequiredGPVersionCompletedEventArgs e);
    public delegate void ThrowExceptionCompletedEventHandler(object sender, ThrowExceptionCompletedEventArgs e);
    public delegate void GetGarCalculationErrorResolutionStepsCompletedEventHandler(object sender, GetGarCalculationErrorResolutionStepsCompletedEventArgs e);
    public delegate void IsInHouseCompletedEventHandler(object sender, IsInHouseCompletedEventArgs e);
    public delegate void GetAuthorizedSpecInfos2CompletedEventHandler(object sender, GetAuthorizedSpecInfos2CompletedEventArgs e);
    public delegate void CreateAxaptaAuthorizationCompletedEventHandler(object sender, CreateAxaptaAuthorizationCompletedEventArgs e);
    public delegate void GetCanadaFormsCompletedEventHandler(object sender, GetCanadaFormsCompletedEventArgs e);
    public delegate void GetCanadaMetaFileCompletedEventHandler(object sender, GetCanadaMetaFileCompletedEventArgs e);
    public delegate void GetCanadaFormSpecCompletedEventHandler(object sender, GetCanadaFormSpecCompletedEventArgs e);
    public delegate void GetCanadaEFilerCompletedEventHandler(object sender, GetCanadaEFilerCompletedEventArgs e);
    public delegate void GetCanadaSchemasCompletedEventHandler(object sender, GetCanadaSchemasCompletedEventArgs e);
    public delegate void GetQuebecSchemasCompletedEventHandler(object sender, GetQuebecSchemasCompletedEventArgs e);
    public delegate void GetCanadaAuthorizationCompletedEventHandler(object sender, GetCanadaAuthorizationCompletedEventArgs e);
    public delegate void Dum5CompletedEventHandler(object sender, Dum5CompletedEventArgs e);
    public delegate void DumnWeather3CompletedEventHandler(object sender, DumnWeather3CompletedEventArgs e);
    public delegate void DebugGetWeatherCompletedEventHandler(object sender, DebugGetWeatherCompletedEventArgs e);
    public delegate void GetWeatherCompletedEventHandler(object sender, GetWeatherCompletedEventArgs e);
    public delegate void GetWeatherFromRSSCompletedEventHandler(object sender, GetWeatherFromRSSCompletedEventArgs e);
    public delegate void GetSoftwareFeeVisibleCompletedEventHandler(object sender, GetSoftwareFeeVisibleCompletedEventArgs e);
    public delegate void GetDMFTaxFormUploadOrConsentFeeCostCompletedEventHandler(object sender, GetDMFTaxFormUploadOrConsentFeeCostCompletedEventArgs e);
    public delegate void HaveAdCompletedEventHandler(object sender, HaveAdCompletedEventArgs e);
    public delegate void GetAdsCompletedEventHandler(object sender, GetAdsCompletedEventArgs e);
    public delegate void GetFICAInfoCompletedEventHandler(object sender, GetFICAInfoCompletedEventArgs e);
    public delegate void GetMinimumWageCompletedEventHandler(object sender, GetMinimumWageCompletedEventArgs e);
    public delegate void UploadSubmission2CompletedEventHandler(object sender, UploadSubmission2CompletedEventArgs e);
    public delegate void UploadSubmissionCompletedEventHandler(object sender, UploadSubmissionCompletedEventArgs e);
    public delegate void CancelSubsmissionCompletedEventHandler(object sender, CancelSubsmissionCompletedEventArgs e);
    public delegate void GetSubStatusCompletedEventHandler(object sender, GetSubStatusCompletedEventArgs e);
    public delegate void GetAgencyEFileIDCompletedEventHandler(object sender, GetAgencyEFileIDCompletedEventArgs e);
    public delegate void GetCRMContactIDCompletedEventHandler(object sender, GetCRMContactIDCompletedEventArgs e);
    public delegate void GetEfileDeadlineCompletedEventHandler(object sender, GetEfileDeadlineCompletedEventArgs e);
    public delegate void GetSutaAutoSpecCompletedEventHandler(object sender, GetSutaAutoSpecCompletedEventArgs e);
    public delegate void DebugCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void IsTKOExtendedCompanyKeyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetLocalCodesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetMunicipalityCodesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetLocalityCodesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetEfileOptionsFromSpecIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetSpecGroupsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void IsThirdPartyPaystubClientCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UsesGenericConnectorIntegrationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void FederalConfiguration3CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void FederalConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetEFileOptionsMediaBulkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetInternetOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetEFileOptionsInternetBulkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetTCCInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetFireTCCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void Get8027TCCInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void Get1042TCCInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetAuthorizedSpecInfosCompletedEventHandler(object sender, GetAuthorizedSpecInfosCompletedEventArgs e);
    public delegate void GetFormSpecGroupCompletedEventHandler(object sender, GetFormSpecGroupCompletedEventArgs e);
    public delegate void GetFormSpecInfoWSCompletedEventHandler(object sender, GetFormSpecInfoWSCompletedEventArgs e);
    public delegate void GetSpecInfoCompletedEventHandler(object sender, GetSpecInfoCompletedEventArgs e);
    public delegate void GetAvailableSubmitterInfosCompletedEventHandler(object sender, GetAvailableSubmitterInfosCompletedEventArgs e);
    public delegate void GetAgencyInfoFromSpecAndFormatCompletedEventHandler(object sender, GetAgencyInfoFromSpecAndFormatCompletedEventArgs e);
    public delegate void GetEPayInformationCompletedEventHandler(object sender, GetEPayInformationCompletedEventArgs e);
    public delegate void GetEPayFrequencyInformationCompletedEventHandler(object sender, GetEPayFrequencyInformationCompletedEventArgs e);
    public delegate void GetTaxTypeCodeCompletedEventHandler(object sender, GetTaxTypeCodeCompletedEventArgs e);
    public delegate void GetTXPFormatCompletedEventHandler(object sender, GetTXPFormatCompletedEventArgs e);
    public delegate void GetTaxPayerIDTypeCompletedEventHandler(object sender, GetTaxPayerIDTypeCompletedEventArgs e);
    public delegate void GetDestinationBankInfoCompletedEventHandler(object sender, GetDestinationBankInfoCompletedEventArgs e);
    public delegate void GetAcceptedPaymentInformationCompletedEventHandler(object sender, GetAcceptedPaymentInformationCompletedEventArgs e);
    public delegate void IsEPayAcceptedCompletedEventHandler(object sender, IsEPayAcceptedCompletedEventArgs e);
    public delegate void GetEPayMailingLabelCompletedEventHandler(object sender, GetEPayMailingLabelCompletedEventArgs e);
    public delegate void GetEPayVoucherLinkCompletedEventHandler(object sender, GetEPayVoucherLinkCompletedEventArgs e);
    public delegate void GetUpdateBlockingLevelCompletedEventHandler(object sender, GetUpdateBlockingLevelCompletedEventArgs e);
    public delegate void GetUpdateBlockingLevel2CompletedEventHandler(object sender, GetUpdateBlockingLevel2CompletedEventArgs e);
    public delegate void GetUpdatedFileCompletedEventHandler(object sender, GetUpdatedFileCompletedEventArgs e);
    public delegate void GetFileInfos2CompletedEventHandler(object sender, GetFileInfos2CompletedEventArgs e);
    public delegate void GetFileInfosCompletedEventHandler(object sender, GetFileInfosCompletedEventArgs e);
    public delegate void RefreshUpdateVersionsCompletedEventHandler(object sender, RefreshUpdateVersionsCompletedEventArgs e);
    public delegate void GetCompanyApplicationInfosCompletedEventHandler(object sender, GetCompanyApplicationInfosCompletedEventArgs e);
    public delegate void GetCompanyArgumentUpdatesCompletedEventHandler(object sender, GetCompanyArgumentUpdatesCompletedEventArgs e);
    public delegate void GetParentCompanyIDCompletedEventHandler(object sender, GetParentCompanyIDCompletedEventArgs e);
    public delegate void GetCompanyNameCompletedEventHandler(object sender, GetCompanyNameCompletedEventArgs e);
    public delegate void GetAvailableForms2CompletedEventHandler(object sender, GetAvailableForms2CompletedEventArgs e);
    public delegate void GetAvailableFormsCompletedEventHandler(object sender, GetAvailableFormsCompletedEventArgs e);
    public delegate void GetFormSpecFromInfoCompletedEventHandler(object sender, GetFormSpecFromInfoCompletedEventArgs e);
    public delegate void GetFormSpecCompletedEventHandler(object sender, GetFormSpecCompletedEventArgs e);
    public delegate void SubmitAutoMailFileCompletedEventHandler(object sender, SubmitAutoMailFileCompletedEventArgs e);
    public delegate void GetBDSCodeCompletedEventHandler(object sender, GetBDSCodeCompletedEventArgs e);
    public delegate void GetIRSPasswordCompletedEventHandler(object sender, GetIRSPasswordCompletedEventArgs e);
    public delegate void GetFIREContactNameCompletedEventHandler(object sender, GetFIREContactNameCompletedEventArgs e);
    public delegate void GetFIREContactEmailCompletedEventHandler(object sender, GetFIREContactEmailCompletedEventArgs e);
    public delegate void GetRecentChangesCompletedEventHandler(object sender, GetRecentChangesCompletedEventArgs e);
    public delegate void GetWageBasesCompletedEventHandler(object sender, GetWageBasesCompletedEventArgs e);
    public delegate void GetTransFormsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SendCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
    public delegate void UploadFileWithPostCompletedEventHandler(object sender, UploadFileWithPostCompletedEventArgs e);
    public delegate void testAccessCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UploadOneFileCompletedEventHandler(object sender, UploadOneFileCompletedEventArgs e);
    public delegate void UploadOneFileWithPostCompletedEventHandler(object sender, UploadOneFileWithPostCompletedEventArgs e);
    public delegate void UploadPartialFileCompletedEventHandler(object sender, UploadPartialFileCompletedEventArgs e);
    public delegate void UploadPartialFileWithPostCompletedEventHandler(object sender, UploadPartialFileWithPostCompletedEventArgs e);
    public delegate void GetSqlUpdatesCompletedEventHandler(object sender, GetSqlUpdatesCompletedEventArgs e);
    public delegate void GetSupportedFilingDeadlinesCompletedEventHandler(object sender, GetSupportedFilingDeadlinesCompletedEventArgs e);
    public delegate void GetSupportedFilingDeadlinesNewCompletedEventHandler(object sender, GetSupportedFilingDeadlinesNewCompletedEventArgs e);
    public delegate void GetIs1099BasicCompletedEventHandler(object sender, GetIs1099BasicCompletedEventArgs e);
    public delegate void GetTen99BoxesCompletedEventHandler(object sender, GetTen99BoxesCompletedEventArgs e);
    public delegate void GetTen99WithholdingBoxCompletedEventHandler(object sender, GetTen99WithholdingBoxCompletedEventArgs e);
    public delegate void Include1099CompletedEventHandler(object sender, Include1099CompletedEventArgs e);
    public delegate void Get1099BoxMinsCompletedEventHandler(object sender, Get1099BoxMinsCompletedEventArgs e);
    public delegate void GetVendorBoxesCompletedEventHandler(object sender, GetVendorBoxesCompletedEventArgs e);
    public delegate void GetCompanyAdvancedPasswordCompletedEventHandler(object sender, GetCompanyAdvancedPasswordCompletedEventArgs e);
    public delegate void GetRegistrationInfoCompletedEventHandler(object sender, GetRegistrationInfoCompletedEventArgs e);
    public delegate void UpdateCompanyAccountingPackageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetAllAccountingPackagesByGroupingNameCompletedEventHandler(object sender, GetAllAccountingPackagesByGroupingNameCompletedEventArgs e);
    public delegate void RefreshFormRegistrationInfoCompletedEventHandler(object sender, RefreshFormRegistrationInfoCompletedEventArgs e);
    public delegate void GetFormRegistrationInfoCompletedEventHandler(object sender, GetFormRegistrationInfoCompletedEventArgs e);
    public delegate void GetFormRegistrationInfo2CompletedEventHandler(object sender, GetFormRegistrationInfo2CompletedEventArgs e);
    public delegate void FormsUsageRequestCompletedEventHandler(object sender, FormsUsageRequestCompletedEventArgs e);
    public delegate void IsAuthorizedForBinaryStreamCompletedEventHandler(object sender, IsAuthorizedForBinaryStreamCompletedEventArgs e);
    public delegate void IsAuthorizedForBinaryStream1099OnlyCompletedEventHandler(object sender, IsAuthorizedForBinaryStream1099OnlyCompletedEventArgs e);
    public delegate void GetEmptyEFileInfoCompletedEventHandler(object sender, GetEmptyEFileInfoCompletedEventArgs e);
    public delegate void StoreEFileSubmissionEncrypted2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void StoreEFileSubmissionEncryptedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void StoreEFileSubmissionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void StoreEFileSubmission2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void StoreEFileSubmission3CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SendEFileConfirmation3CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetLastEFileSubmissionCompletedEventHandler(object sender, GetLastEFileSubmissionCompletedEventArgs e);
    public delegate void StartServerAppRunningCompletedEventHandler(object sender, StartServerAppRunningCompletedEventArgs e);
    public delegate void GetGenericStatusNewCompletedEventHandler(object sender, GetGenericStatusNewCompletedEventArgs e);
    public delegate void GetGenericEFileStatusCompletedEventHandler(object sender, GetGenericEFileStatusCompletedEventArgs e);
    public delegate void Upload94xSubmissionCompletedEventHandler(object sender, Upload94xSubmissionCompletedEventArgs e);
    public delegate void Cancel94xSubsmissionCompletedEventHandler(object sender, Cancel94xSubsmissionCompletedEventArgs e);
    public delegate void Get94xSubStatusCompletedEventHandler(object sender, Get94xSubStatusCompletedEventArgs e);
    public delegate void GetFieldMap401kInfoCompletedEventHandler(object sender, GetFieldMap401kInfoCompletedEventArgs e);
    public delegate void GetSupported401kBanksCompletedEventHandler(object sender, GetSupported401kBanksCompletedEventArgs e);
    public delegate void GetSupportedNewHireStatesCompletedEventHandler(object sender, GetSupportedNewHireStatesCompletedEventArgs e);
    public delegate void GetAgencyInfoCompletedEventHandler(object sender, GetAgencyInfoCompletedEventArgs e);
    public delegate void NHrequiresSUTAidCompletedEventHandler(object sender, NHrequiresSUTAidCompletedEventArgs e);
    public delegate void GetNewHireInstructionsFromAbbrevCompletedEventHandler(object sender, GetNewHireInstructionsFromAbbrevCompletedEventArgs e);
    public delegate void GetNewHireInstructionsCompletedEventHandler(object sender, GetNewHireInstructionsCompletedEventArgs e);
    public delegate void GetEFileURLinfoCompletedEventHandler(object sender, GetEFileURLinfoCompletedEventArgs e);
    public delegate void DummyToGetURLinputCompletedEventHandler(object sender, DummyToGetURLinputCompletedEventArgs e);
    public delegate void SetTypicaPasswordCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SubmitTypicaVoyeurCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetTypicaRegistrationCompletedEventHandler(object sender, GetTypicaRegistrationCompletedEventArgs e);
    public delegate void AddTypicaEmployeesCompletedEventHandler(object sender, AddTypicaEmployeesCompletedEventArgs e);
    public delegate void EmailEEOFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetSSAPasswordCompletedEventHandler(object sender, GetSSAPasswordCompletedEventArgs e);
    public delegate void GetSSAloginCompletedEventHandler(object sender, GetSSAloginCompletedEventArgs e);
    public delegate void GetFsetPasswordCompletedEventHandler(object sender, GetFsetPasswordCompletedEventArgs e);
    public delegate void GetFsetLoginCompletedEventHandler(object sender, GetFsetLoginCompletedEventArgs e);
    public delegate void GetEServicesPasswordCompletedEventHandler(object sender, GetEServicesPasswordCompletedEventArgs e);
    public delegate void GetEServicesLoginCompletedEventHandler(object sender, GetEServicesLoginCompletedEventArgs e);
    public delegate void GetEServicesPinCompletedEventHandler(object sender, GetEServicesPinCompletedEventArgs e);
    public delegate void RequestSSNVerificationPermissionCompletedEventHandler(object sender, RequestSSNVerificationPermissionCompletedEventArgs e);
    public delegate void TestSSNVCompletedEventHandler(object sender, TestSSNVCompletedEventArgs e);
    public delegate void CanIProcessSSNVCompletedEventHandler(object sender, CanIProcessSSNVCompletedEventArgs e);
    public delegate void FinishedProcessingSSNVCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetSSNVFailuresFromBatchCompletedEventHandler(object sender, GetSSNVFailuresFromBatchCompletedEventArgs e);
    public delegate void SSNVGetPlaceInLineCompletedEventHandler(object sender, SSNVGetPlaceInLineCompletedEventArgs e);
    public delegate void SSNVBatchCompletedCountCompletedEventHandler(object sender, SSNVBatchCompletedCountCompletedEventArgs e);
    public delegate void SSNVCancelBatchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SubmitSSNVBatchCompletedEventHandler(object sender, SubmitSSNVBatchCompletedEventArgs e);
    public delegate void ProcessBriefTypicaEmployeeBatch1CompletedEventHandler(object sender, ProcessBriefTypicaEmployeeBatch1CompletedEventArgs e);
    public delegate void CreateSSNVInvoiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void LogProVoyeur2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void LogCalculateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetProRegistrationInfoCompletedEventHandler(object sender, GetProRegistrationInfoCompletedEventArgs e);
    public delegate void GetSpecialInfoCompletedEventHandler(object sender, GetSpecialInfoCompletedEventArgs e);
    public delegate void GetWSGarnishmentRegistrationInfoCompletedEventHandler(object sender, GetWSGarnishmentRegistrationInfoCompletedEventArgs e);
    public delegate void GetWSGarnishmentRegistrationInfo2CompletedEventHandler(object sender, GetWSGarnishmentRegistrationInfo2CompletedEventArgs e);
    public delegate void GetGarnishmentRulesCompletedEventHandler(object sender, GetGarnishmentRulesCompletedEventArgs e);
    public delegate void GetGarnishmentFeeRulesCompletedEventHandler(object sender, GetGarnishmentFeeRulesCompletedEventArgs e);
    public delegate void GetGarnishmentFeeRules2CompletedEventHandler(object sender, GetGarnishmentFeeRules2CompletedEventArgs e);
    public delegate void GetDailyFreqCompletedEventHandler(object sender, GetDailyFreqCompletedEventArgs e);
    public delegate void GarnishmentSetup2CompletedEventHandler(object sender, GarnishmentSetup2CompletedEventArgs e);
    public delegate void GarnishmentSetupCompletedEventHandler(object sender, GarnishmentSetupCompletedEventArgs e);
    public delegate void SetGarnishmentsCompletedEventHandler(object sender, SetGarnishmentsCompletedEventArgs e);
    public delegate void SetGarnishmentFeesCompletedEventHandler(object sender, SetGarnishmentFeesCompletedEventArgs e);
    public delegate void GetSDUInfoCompletedEventHandler(object sender, GetSDUInfoCompletedEventArgs e);
    public delegate void GetAllSDUInfoCompletedEventHandler(object sender, GetAllSDUInfoCompletedEventArgs e);
    public delegate void GetGarTableDescriptionsCompletedEventHandler(object sender, GetGarTableDescriptionsCompletedEventArgs e);
    public delegate void GetWSSolHistRegistrationInfoCompletedEventHandler(object sender, GetWSSolHistRegistrationInfoCompletedEventArgs e);
    public delegate void GetAllPSDJurisdictionsCompletedEventHandler(object sender, GetAllPSDJurisdictionsCompletedEventArgs e);
    public delegate void OfferLTInfoCompletedEventHandler(object sender, OfferLTInfoCompletedEventArgs e);
    public delegate void ReportLTInfoCompletedEventHandler(object sender, ReportLTInfoCompletedEventArgs e);
    public delegate void GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventHandler(object sender, GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventArgs e);
    public delegate void GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventHandler(object sender, GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventArgs e);
    public delegate void GetAllBriefLocalCodes3CompletedEventHandler(object sender, GetAllBriefLocalCodes3CompletedEventArgs e);
    public delegate void GetAllBriefLocalCodes2CompletedEventHandler(object sender, GetAllBriefLocalCodes2CompletedEventArgs e);
    public delegate void GetCorrectPAEITFromPSDSCompletedEventHandler(object sender, GetCorrectPAEITFromPSDSCompletedEventArgs e);
    public delegate void GetAllBriefLocalCodesCompletedEventHandler(object sender, GetAllBriefLocalCodesCompletedEventArgs e);
    public delegate void AllowGSLBetaRegistrationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetGSLocalTaxCodeRowCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetGSLocalTaxTableRowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RequestPermissionLocalUpdateCheckCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetWSGltRegistrationInfo3CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetWSGltRegistrationInfo2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetWSGltRegistrationInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void TKOLocalAbbrCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void TestConnectionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SubmitMegaVoyeurCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RetrievePaymentRulesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RetrievePaymentRuleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateApplicationArgumentsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateSQLToRunCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CancelSyncCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetValidSupportMembersToCancelSyncsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void AddValidSupportMembersToCancelsyncsCompletedEventHandler(object sender, AddValidSupportMembersToCancelsyncsCompletedEventArgs e);
    public delegate void RemoveFromValidPersonnelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void Hello20CompletedEventHandler(object sender, Hello20CompletedEventArgs e);
    public delegate void WebServiceVersionCompletedEventHandler(object sender, WebServiceVersionCompletedEventArgs e);

    public partial class GetMinimumRequiredGPVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMinimumRequiredGPVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public MinGPVersionInfo Result { get { this.RaiseExceptionIfNecessary(); return ((MinGPVersionInfo)(this.results[0])); } }
    }
    public partial class ThrowExceptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ThrowExceptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetGarCalculationErrorResolutionStepsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGarCalculationErrorResolutionStepsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }
    public partial class IsInHouseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsInHouseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetAuthorizedSpecInfos2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAuthorizedSpecInfos2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SpecInfoWS2[] Result { get { this.RaiseExceptionIfNecessary(); return ((SpecInfoWS2[])(this.results[0])); } }
    }
    public partial class CreateAxaptaAuthorizationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateAxaptaAuthorizationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetCanadaFormsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCanadaFormsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CanadaForm[] Result { get { this.RaiseExceptionIfNecessary(); return ((CanadaForm[])(this.results[0])); } }
    }
    public partial class GetCanadaMetaFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCanadaMetaFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class GetCanadaFormSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCanadaFormSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class GetCanadaEFilerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCanadaEFilerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class GetCanadaSchemasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCanadaSchemasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[][] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[][])(this.results[0])); } }
    }
    public partial class GetQuebecSchemasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetQuebecSchemasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[][] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[][])(this.results[0])); } }
    }
    public partial class GetCanadaAuthorizationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCanadaAuthorizationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CanadaAuthorization Result { get { this.RaiseExceptionIfNecessary(); return ((CanadaAuthorization)(this.results[0])); } }
    }
    public partial class Dum5CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Dum5CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class DumnWeather3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DumnWeather3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class DebugGetWeatherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DebugGetWeatherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetWeatherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWeatherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WeatherStruct Result { get { this.RaiseExceptionIfNecessary(); return ((WeatherStruct)(this.results[0])); } }
    }
    public partial class GetWeatherFromRSSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWeatherFromRSSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WeatherStruct Result { get { this.RaiseExceptionIfNecessary(); return ((WeatherStruct)(this.results[0])); } }
    }
    public partial class GetSoftwareFeeVisibleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSoftwareFeeVisibleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetDMFTaxFormUploadOrConsentFeeCostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDMFTaxFormUploadOrConsentFeeCostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public decimal Result { get { this.RaiseExceptionIfNecessary(); return ((decimal)(this.results[0])); } }
    }
    public partial class HaveAdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HaveAdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetAdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AdInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((AdInfo[])(this.results[0])); } }
    }
    public partial class GetFICAInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFICAInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FICAInfo Result { get { this.RaiseExceptionIfNecessary(); return ((FICAInfo)(this.results[0])); } }
    }
    public partial class GetMinimumWageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMinimumWageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public decimal Result { get { this.RaiseExceptionIfNecessary(); return ((decimal)(this.results[0])); } }
    }
    public partial class UploadSubmission2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadSubmission2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class UploadSubmissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadSubmissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class CancelSubsmissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CancelSubsmissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetSubStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSubStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
        public string errorString { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetAgencyEFileIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAgencyEFileIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
        public string errorString { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetCRMContactIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCRMContactIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class GetEfileDeadlineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEfileDeadlineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }
    public partial class GetSutaAutoSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSutaAutoSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class GetAuthorizedSpecInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAuthorizedSpecInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SpecInfoWS[] Result { get { this.RaiseExceptionIfNecessary(); return ((SpecInfoWS[])(this.results[0])); } }
    }
    public partial class GetFormSpecGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormSpecGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SpecGroupWS Result { get { this.RaiseExceptionIfNecessary(); return ((SpecGroupWS)(this.results[0])); } }
    }
    public partial class GetFormSpecInfoWSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormSpecInfoWSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SpecInfoWS Result { get { this.RaiseExceptionIfNecessary(); return ((SpecInfoWS)(this.results[0])); } }
    }
    public partial class GetSpecInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSpecInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SpecInfoWS Result { get { this.RaiseExceptionIfNecessary(); return ((SpecInfoWS)(this.results[0])); } }
    }
    public partial class GetAvailableSubmitterInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAvailableSubmitterInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SubmitterInfoWS[] Result { get { this.RaiseExceptionIfNecessary(); return ((SubmitterInfoWS[])(this.results[0])); } }
    }
    public partial class GetAgencyInfoFromSpecAndFormatCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAgencyInfoFromSpecAndFormatCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AgencyInfo Result { get { this.RaiseExceptionIfNecessary(); return ((AgencyInfo)(this.results[0])); } }
    }
    public partial class GetEPayInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEPayInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSDataRow[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSDataRow[])(this.results[0])); } }
    }
    public partial class GetEPayFrequencyInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEPayFrequencyInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSDataRow[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSDataRow[])(this.results[0])); } }
    }
    public partial class GetTaxTypeCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTaxTypeCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetTXPFormatCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTXPFormatCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }
    public partial class GetTaxPayerIDTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTaxPayerIDTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetDestinationBankInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDestinationBankInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public BankInfoWS Result { get { this.RaiseExceptionIfNecessary(); return ((BankInfoWS)(this.results[0])); } }
    }
    public partial class GetAcceptedPaymentInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAcceptedPaymentInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PaymentInformation[] Result { get { this.RaiseExceptionIfNecessary(); return ((PaymentInformation[])(this.results[0])); } }
    }
    public partial class IsEPayAcceptedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsEPayAcceptedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetEPayMailingLabelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEPayMailingLabelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetEPayVoucherLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEPayVoucherLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetUpdateBlockingLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUpdateBlockingLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class GetUpdateBlockingLevel2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUpdateBlockingLevel2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public string textForUpdateScreen { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
        public string directLink { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[2])); } }
    }
    public partial class GetUpdatedFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUpdatedFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class GetFileInfos2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFileInfos2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SerFileInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((SerFileInfo[])(this.results[0])); } }
    }
    public partial class GetFileInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFileInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SerFileInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((SerFileInfo[])(this.results[0])); } }
    }
    public partial class RefreshUpdateVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RefreshUpdateVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetCompanyApplicationInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCompanyApplicationInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GOUpdaterCompanyApplicationInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((GOUpdaterCompanyApplicationInfo[])(this.results[0])); } }
    }
    public partial class GetCompanyArgumentUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCompanyArgumentUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GOUpdaterCompanyArgumentsInfos[] Result { get { this.RaiseExceptionIfNecessary(); return ((GOUpdaterCompanyArgumentsInfos[])(this.results[0])); } }
    }
    public partial class GetParentCompanyIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetParentCompanyIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class GetCompanyNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCompanyNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetAvailableForms2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAvailableForms2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceFormSpecInfo2[] Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceFormSpecInfo2[])(this.results[0])); } }
    }
    public partial class GetAvailableFormsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAvailableFormsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceFormSpecInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceFormSpecInfo[])(this.results[0])); } }
    }
    public partial class GetFormSpecFromInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormSpecFromInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class GetFormSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    public partial class SubmitAutoMailFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SubmitAutoMailFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetBDSCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetBDSCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetIRSPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetIRSPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetFIREContactNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFIREContactNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetFIREContactEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFIREContactEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetRecentChangesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetRecentChangesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public RecentChange[] Result { get { this.RaiseExceptionIfNecessary(); return ((RecentChange[])(this.results[0])); } }
    }
    public partial class GetWageBasesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWageBasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WageBase[] Result { get { this.RaiseExceptionIfNecessary(); return ((WageBase[])(this.results[0])); } }
    }
    public partial class UploadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class UploadFileWithPostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadFileWithPostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class UploadOneFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadOneFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class UploadOneFileWithPostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadOneFileWithPostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class UploadPartialFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadPartialFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class UploadPartialFileWithPostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadPartialFileWithPostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetSqlUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSqlUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SqlUpdate[] Result { get { this.RaiseExceptionIfNecessary(); return ((SqlUpdate[])(this.results[0])); } }
    }
    public partial class GetSupportedFilingDeadlinesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSupportedFilingDeadlinesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public object[] Result { get { this.RaiseExceptionIfNecessary(); return ((object[])(this.results[0])); } }
    }
    public partial class GetSupportedFilingDeadlinesNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSupportedFilingDeadlinesNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public object[] Result { get { this.RaiseExceptionIfNecessary(); return ((object[])(this.results[0])); } }
    }
    public partial class GetIs1099BasicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetIs1099BasicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetTen99BoxesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTen99BoxesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Ten99Box[] Result { get { this.RaiseExceptionIfNecessary(); return ((Ten99Box[])(this.results[0])); } }
    }
    public partial class GetTen99WithholdingBoxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTen99WithholdingBoxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Ten99Box Result { get { this.RaiseExceptionIfNecessary(); return ((Ten99Box)(this.results[0])); } }
    }
    public partial class Include1099CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Include1099CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class Get1099BoxMinsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get1099BoxMinsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VendorBoxMin[] Result { get { this.RaiseExceptionIfNecessary(); return ((VendorBoxMin[])(this.results[0])); } }
    }
    public partial class GetVendorBoxesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetVendorBoxesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VendorBox[] Result { get { this.RaiseExceptionIfNecessary(); return ((VendorBox[])(this.results[0])); } }
    }
    public partial class GetCompanyAdvancedPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCompanyAdvancedPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetRegistrationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetRegistrationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceRegistrationInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceRegistrationInfo)(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetAllAccountingPackagesByGroupingNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllAccountingPackagesByGroupingNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int[] Result { get { this.RaiseExceptionIfNecessary(); return ((int[])(this.results[0])); } }
    }
    public partial class RefreshFormRegistrationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RefreshFormRegistrationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceFormRegistrationInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceFormRegistrationInfo)(this.results[0])); } }
    }
    public partial class GetFormRegistrationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormRegistrationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceFormRegistrationInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceFormRegistrationInfo[])(this.results[0])); } }
    }
    public partial class GetFormRegistrationInfo2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormRegistrationInfo2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceFormRegistrationInfo2[] Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceFormRegistrationInfo2[])(this.results[0])); } }
    }
    public partial class FormsUsageRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FormsUsageRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class IsAuthorizedForBinaryStreamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsAuthorizedForBinaryStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class IsAuthorizedForBinaryStream1099OnlyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsAuthorizedForBinaryStream1099OnlyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetEmptyEFileInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEmptyEFileInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public EFileInfo Result { get { this.RaiseExceptionIfNecessary(); return ((EFileInfo)(this.results[0])); } }
    }
    public partial class GetLastEFileSubmissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLastEFileSubmissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }
    public partial class StartServerAppRunningCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StartServerAppRunningCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetGenericStatusNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGenericStatusNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetGenericEFileStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGenericEFileStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        public string[] names { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[1])); } }
        public string[] vals { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[2])); } }
    }
    public partial class Upload94xSubmissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Upload94xSubmissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class Cancel94xSubsmissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Cancel94xSubsmissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class Get94xSubStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get94xSubStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
        public string errorString { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetFieldMap401kInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFieldMap401kInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FieldMap401kInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((FieldMap401kInfo[])(this.results[0])); } }
    }
    public partial class GetSupported401kBanksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSupported401kBanksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Bank401kInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((Bank401kInfo[])(this.results[0])); } }
    }
    public partial class GetSupportedNewHireStatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSupportedNewHireStatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public StateJurisdictionInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((StateJurisdictionInfo[])(this.results[0])); } }
    }
    public partial class GetAgencyInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAgencyInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AgencyInfo Result { get { this.RaiseExceptionIfNecessary(); return ((AgencyInfo)(this.results[0])); } }
    }
    public partial class NHrequiresSUTAidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal NHrequiresSUTAidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetNewHireInstructionsFromAbbrevCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNewHireInstructionsFromAbbrevCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public NHInstructions[] Result { get { this.RaiseExceptionIfNecessary(); return ((NHInstructions[])(this.results[0])); } }
    }
    public partial class GetNewHireInstructionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNewHireInstructionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public NHInstructions[] Result { get { this.RaiseExceptionIfNecessary(); return ((NHInstructions[])(this.results[0])); } }
    }
    public partial class GetEFileURLinfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEFileURLinfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AutoSubURL[] Result { get { this.RaiseExceptionIfNecessary(); return ((AutoSubURL[])(this.results[0])); } }
    }
    public partial class DummyToGetURLinputCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DummyToGetURLinputCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AutoSubURL Result { get { this.RaiseExceptionIfNecessary(); return ((AutoSubURL)(this.results[0])); } }
    }
    public partial class GetTypicaRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTypicaRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TypicaRegistration Result { get { this.RaiseExceptionIfNecessary(); return ((TypicaRegistration)(this.results[0])); } }
    }
    public partial class AddTypicaEmployeesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddTypicaEmployeesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetSSAPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSSAPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetSSAloginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSSAloginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetFsetPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFsetPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetFsetLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFsetLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetEServicesPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEServicesPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetEServicesLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEServicesLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetEServicesPinCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEServicesPinCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class RequestSSNVerificationPermissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RequestSSNVerificationPermissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class TestSSNVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TestSSNVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class CanIProcessSSNVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CanIProcessSSNVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class GetSSNVFailuresFromBatchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSSNVFailuresFromBatchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSBriefTypicaEmployee[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSBriefTypicaEmployee[])(this.results[0])); } }
    }
    public partial class SSNVGetPlaceInLineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SSNVGetPlaceInLineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public int employeesahead { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
    }
    public partial class SSNVBatchCompletedCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SSNVBatchCompletedCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class SubmitSSNVBatchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SubmitSSNVBatchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class ProcessBriefTypicaEmployeeBatch1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ProcessBriefTypicaEmployeeBatch1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSBriefTypicaEmployee[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSBriefTypicaEmployee[])(this.results[0])); } }
        public string retstring { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetProRegistrationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProRegistrationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceProRegistrationInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceProRegistrationInfo)(this.results[0])); } }
    }
    public partial class GetSpecialInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSpecialInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public object[] Result { get { this.RaiseExceptionIfNecessary(); return ((object[])(this.results[0])); } }
    }
    public partial class GetWSGarnishmentRegistrationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWSGarnishmentRegistrationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSGarnishmentRegistrationInfo Result { get { this.RaiseExceptionIfNecessary(); return ((WSGarnishmentRegistrationInfo)(this.results[0])); } }
    }
    public partial class GetWSGarnishmentRegistrationInfo2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWSGarnishmentRegistrationInfo2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSGarnishmentRegistrationInfo2 Result { get { this.RaiseExceptionIfNecessary(); return ((WSGarnishmentRegistrationInfo2)(this.results[0])); } }
    }
    public partial class GetGarnishmentRulesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGarnishmentRulesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GarnishmentRules Result { get { this.RaiseExceptionIfNecessary(); return ((GarnishmentRules)(this.results[0])); } }
    }
    public partial class GetGarnishmentFeeRulesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGarnishmentFeeRulesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GarnishmentFeeRules Result { get { this.RaiseExceptionIfNecessary(); return ((GarnishmentFeeRules)(this.results[0])); } }
    }
    public partial class GetGarnishmentFeeRules2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGarnishmentFeeRules2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GarnishmentFeeRules2 Result { get { this.RaiseExceptionIfNecessary(); return ((GarnishmentFeeRules2)(this.results[0])); } }
    }
    public partial class GetDailyFreqCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDailyFreqCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    public partial class GarnishmentSetup2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GarnishmentSetup2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GarnishmentSetupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GarnishmentSetupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSGarnishmentsGarnData[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSGarnishmentsGarnData[])(this.results[0])); } }
    }
    public partial class SetGarnishmentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetGarnishmentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSGarnishmentsGarnData[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSGarnishmentsGarnData[])(this.results[0])); } }
    }
    public partial class SetGarnishmentFeesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetGarnishmentFeesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSGarnishmentsGarnData[] Result { get { this.RaiseExceptionIfNecessary(); return ((WSGarnishmentsGarnData[])(this.results[0])); } }
    }
    public partial class GetSDUInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSDUInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SDUInfo Result { get { this.RaiseExceptionIfNecessary(); return ((SDUInfo)(this.results[0])); } }
    }
    public partial class GetAllSDUInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllSDUInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SDUInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((SDUInfo[])(this.results[0])); } }
    }
    public partial class GetGarTableDescriptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGarTableDescriptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GarTableDesc[] Result { get { this.RaiseExceptionIfNecessary(); return ((GarTableDesc[])(this.results[0])); } }
    }
    public partial class GetWSSolHistRegistrationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWSSolHistRegistrationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public WSSolHistRegistrationInfo Result { get { this.RaiseExceptionIfNecessary(); return ((WSSolHistRegistrationInfo)(this.results[0])); } }
    }
    public partial class GetAllPSDJurisdictionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllPSDJurisdictionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PSDJurisdiction[] Result { get { this.RaiseExceptionIfNecessary(); return ((PSDJurisdiction[])(this.results[0])); } }
    }
    public partial class OfferLTInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OfferLTInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class ReportLTInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReportLTInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GSLocalTaxCodeMapping[] Result { get { this.RaiseExceptionIfNecessary(); return ((GSLocalTaxCodeMapping[])(this.results[0])); } }
    }
    public partial class GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GSLocalTaxCodeMapping[] Result { get { this.RaiseExceptionIfNecessary(); return ((GSLocalTaxCodeMapping[])(this.results[0])); } }
    }
    public partial class GetAllBriefLocalCodes3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllBriefLocalCodes3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public BriefLocalCode3[] Result { get { this.RaiseExceptionIfNecessary(); return ((BriefLocalCode3[])(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetAllBriefLocalCodes2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllBriefLocalCodes2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public BriefLocalCode2[] Result { get { this.RaiseExceptionIfNecessary(); return ((BriefLocalCode2[])(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class GetCorrectPAEITFromPSDSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCorrectPAEITFromPSDSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GetCorrectPAEITFromPSDsResult Result { get { this.RaiseExceptionIfNecessary(); return ((GetCorrectPAEITFromPSDsResult)(this.results[0])); } }
    }
    public partial class GetAllBriefLocalCodesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllBriefLocalCodesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public BriefLocalCode[] Result { get { this.RaiseExceptionIfNecessary(); return ((BriefLocalCode[])(this.results[0])); } }
        public string error { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    public partial class AddValidSupportMembersToCancelsyncsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddValidSupportMembersToCancelsyncsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    public partial class Hello20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Hello20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    public partial class WebServiceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal WebServiceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class AdInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class AgencyInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class AutoSubURL { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class Bank401kInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class BankInfoWS { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class BriefLocalCode { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class BriefLocalCode2 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class BriefLocalCode3 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class CanadaAuthorization { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class CanadaForm { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class EFileInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class FICAInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class FieldMap401kInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GOUpdaterCompanyApplicationInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GOUpdaterCompanyArgumentsInfos { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GSLocalTaxCodeMapping { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GarTableDesc { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GarnishmentFeeRules { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GarnishmentFeeRules2 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GarnishmentRules { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class GetCorrectPAEITFromPSDsResult { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class MinGPVersionInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class NHInstructions { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class PSDJurisdiction { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class PaymentInformation { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class RecentChange { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SDUInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SerFileInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class ServiceFormRegistrationInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class ServiceFormRegistrationInfo2 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class ServiceFormSpecInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class ServiceFormSpecInfo2 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class ServiceProRegistrationInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class ServiceRegistrationInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SpecField { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SpecGroupWS { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SpecInfoWS { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SpecInfoWS2 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SqlUpdate { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class StateJurisdictionInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class SubmitterInfoWS { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class Ten99Box { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class TypicaRegistration { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class VendorBox { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class VendorBoxMin { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSBriefTypicaEmployee { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSDataRow { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSFileInfoRequest { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSGarnishmentRegistrationInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSGarnishmentRegistrationInfo2 { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSGarnishmentsGarnData { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WSSolHistRegistrationInfo { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WageBase { }
    [System.Serializable()] [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")] public partial class WeatherStruct { }
}
