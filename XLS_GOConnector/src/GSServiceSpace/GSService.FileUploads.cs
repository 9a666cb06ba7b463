/*
 * Forwards calls to remote SOAP operations through the GSService client proxy: several upload
 * variants that carry file arrays, a single file or one file piece as base64 data, plus queries
 * that return update records, deadline lists, a flag and box records. Each operation has a
 * blocking method that calls the base Invoke and casts element 0 of the reply, and two Async
 * overloads that call InvokeAsync with a lazily built SendOrPostCallback. When an asynchronous
 * call ends, the base class posts that callback, which unwraps InvokeCompletedEventArgs and raises
 * the operation's typed completion event if anyone subscribed.
 */
namespace XLS_GOConnector.GSServiceSpace {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Field-like events: handlers attach with += and detach with -=, and run in the order they
        /// were added on whatever thread raises the event. An exception thrown by one handler stops
        /// the later ones. A subscription holds a reference to the handler's target, so a
        /// long-lived proxy keeps its subscribers alive until they unsubscribe.
        /// </summary>
        public event GetMinimumRequiredGPVersionCompletedEventHandler GetMinimumRequiredGPVersionCompleted;
        
        public event ThrowExceptionCompletedEventHandler ThrowExceptionCompleted;
        
        public event GetGarCalculationErrorResolutionStepsCompletedEventHandler GetGarCalculationErrorResolutionStepsCompleted;
        
        public event IsInHouseCompletedEventHandler IsInHouseCompleted;
        
        public event GetAuthorizedSpecInfos2CompletedEventHandler GetAuthorizedSpecInfos2Completed;
        
        public event CreateAxaptaAuthorizationCompletedEventHandler CreateAxaptaAuthorizationCompleted;
        
        public event GetCanadaFormsCompletedEventHandler GetCanadaFormsCompleted;
        
        public event GetCanadaMetaFileCompletedEventHandler GetCanadaMetaFileCompleted;
        
        public event GetCanadaFormSpecCompletedEventHandler GetCanadaFormSpecCompleted;
        
        public event GetCanadaEFilerCompletedEventHandler GetCanadaEFilerCompleted;
        
        public event GetCanadaSchemasCompletedEventHandler GetCanadaSchemasCompleted;
        
        public event GetQuebecSchemasCompletedEventHandler GetQuebecSchemasCompleted;
        
        public event GetCanadaAuthorizationCompletedEventHandler GetCanadaAuthorizationCompleted;
        
        public event Dum5CompletedEventHandler Dum5Completed;
        
        public event DumnWeather3CompletedEventHandler DumnWeather3Completed;
        
        public event DebugGetWeatherCompletedEventHandler DebugGetWeatherCompleted;
        
        public event GetWeatherCompletedEventHandler GetWeatherCompleted;
        
        public event GetWeatherFromRSSCompletedEventHandler GetWeatherFromRSSCompleted;
        
        public event GetSoftwareFeeVisibleCompletedEventHandler GetSoftwareFeeVisibleCompleted;
        
        public event GetDMFTaxFormUploadOrConsentFeeCostCompletedEventHandler GetDMFTaxFormUploadOrConsentFeeCostCompleted;
        
        public event HaveAdCompletedEventHandler HaveAdCompleted;
        
        public event GetAdsCompletedEventHandler GetAdsCompleted;
        
        public event GetFICAInfoCompletedEventHandler GetFICAInfoCompleted;
        
        public event GetMinimumWageCompletedEventHandler GetMinimumWageCompleted;
        
        /// <summary>
        /// These submission events are separate from the file-upload operations further down, which
        /// raise their own completion events such as UploadFileCompleted and never these.
        /// </summary>
        public event UploadSubmission2CompletedEventHandler UploadSubmission2Completed;
        
        public event UploadSubmissionCompletedEventHandler UploadSubmissionCompleted;
        
        public event CancelSubsmissionCompletedEventHandler CancelSubsmissionCompleted;
        
        public event GetSubStatusCompletedEventHandler GetSubStatusCompleted;
        
        public event GetAgencyEFileIDCompletedEventHandler GetAgencyEFileIDCompleted;
        
        public event GetCRMContactIDCompletedEventHandler GetCRMContactIDCompleted;
        
        public event GetEfileDeadlineCompletedEventHandler GetEfileDeadlineCompleted;
        
        public event GetSutaAutoSpecCompletedEventHandler GetSutaAutoSpecCompleted;
        
        public event DebugCompletedEventHandler DebugCompleted;
        
        public event IsTKOExtendedCompanyKeyCompletedEventHandler IsTKOExtendedCompanyKeyCompleted;
        
        public event GetLocalCodesCompletedEventHandler GetLocalCodesCompleted;
        
        public event GetMunicipalityCodesCompletedEventHandler GetMunicipalityCodesCompleted;
        
        public event GetLocalityCodesCompletedEventHandler GetLocalityCodesCompleted;
        
        public event GetEfileOptionsFromSpecIDCompletedEventHandler GetEfileOptionsFromSpecIDCompleted;
        
        public event GetSpecGroupsCompletedEventHandler GetSpecGroupsCompleted;
        
        public event IsThirdPartyPaystubClientCompletedEventHandler IsThirdPartyPaystubClientCompleted;
        
        public event UsesGenericConnectorIntegrationCompletedEventHandler UsesGenericConnectorIntegrationCompleted;
        
        public event FederalConfiguration3CompletedEventHandler FederalConfiguration3Completed;
        
        public event FederalConfigurationCompletedEventHandler FederalConfigurationCompleted;
        
        public event GetEFileOptionsMediaBulkCompletedEventHandler GetEFileOptionsMediaBulkCompleted;
        
        public event GetInternetOptionsCompletedEventHandler GetInternetOptionsCompleted;
        
        public event GetEFileOptionsInternetBulkCompletedEventHandler GetEFileOptionsInternetBulkCompleted;
        
        public event GetTCCInfoCompletedEventHandler GetTCCInfoCompleted;
        
        public event GetFireTCCCompletedEventHandler GetFireTCCCompleted;
        
        public event Get8027TCCInfoCompletedEventHandler Get8027TCCInfoCompleted;
        
        public event Get1042TCCInfoCompletedEventHandler Get1042TCCInfoCompleted;
        
        public event GetAuthorizedSpecInfosCompletedEventHandler GetAuthorizedSpecInfosCompleted;
        
        public event GetFormSpecGroupCompletedEventHandler GetFormSpecGroupCompleted;
        
        public event GetFormSpecInfoWSCompletedEventHandler GetFormSpecInfoWSCompleted;
        
        public event GetSpecInfoCompletedEventHandler GetSpecInfoCompleted;
        
        public event GetAvailableSubmitterInfosCompletedEventHandler GetAvailableSubmitterInfosCompleted;
        
        public event GetAgencyInfoFromSpecAndFormatCompletedEventHandler GetAgencyInfoFromSpecAndFormatCompleted;
        
        public event GetEPayInformationCompletedEventHandler GetEPayInformationCompleted;
        
        public event GetEPayFrequencyInformationCompletedEventHandler GetEPayFrequencyInformationCompleted;
        
        public event GetTaxTypeCodeCompletedEventHandler GetTaxTypeCodeCompleted;
        
        public event GetTXPFormatCompletedEventHandler GetTXPFormatCompleted;
        
        public event GetTaxPayerIDTypeCompletedEventHandler GetTaxPayerIDTypeCompleted;
        
        public event GetDestinationBankInfoCompletedEventHandler GetDestinationBankInfoCompleted;
        
        public event GetAcceptedPaymentInformationCompletedEventHandler GetAcceptedPaymentInformationCompleted;
        
        public event IsEPayAcceptedCompletedEventHandler IsEPayAcceptedCompleted;
        
        public event GetEPayMailingLabelCompletedEventHandler GetEPayMailingLabelCompleted;
        
        public event GetEPayVoucherLinkCompletedEventHandler GetEPayVoucherLinkCompleted;
        
        public event GetUpdateBlockingLevelCompletedEventHandler GetUpdateBlockingLevelCompleted;
        
        public event GetUpdateBlockingLevel2CompletedEventHandler GetUpdateBlockingLevel2Completed;
        
        public event GetUpdatedFileCompletedEventHandler GetUpdatedFileCompleted;
        
        public event GetFileInfos2CompletedEventHandler GetFileInfos2Completed;
        
        public event GetFileInfosCompletedEventHandler GetFileInfosCompleted;
        
        public event RefreshUpdateVersionsCompletedEventHandler RefreshUpdateVersionsCompleted;
        
        public event GetCompanyApplicationInfosCompletedEventHandler GetCompanyApplicationInfosCompleted;
        
        public event GetCompanyArgumentUpdatesCompletedEventHandler GetCompanyArgumentUpdatesCompleted;
        
        public event GetParentCompanyIDCompletedEventHandler GetParentCompanyIDCompleted;
        
        public event GetCompanyNameCompletedEventHandler GetCompanyNameCompleted;
        
        public event GetAvailableForms2CompletedEventHandler GetAvailableForms2Completed;
        
        public event GetAvailableFormsCompletedEventHandler GetAvailableFormsCompleted;
        
        public event GetFormSpecFromInfoCompletedEventHandler GetFormSpecFromInfoCompleted;
        
        public event GetFormSpecCompletedEventHandler GetFormSpecCompleted;
        
        public event SubmitAutoMailFileCompletedEventHandler SubmitAutoMailFileCompleted;
        
        public event GetBDSCodeCompletedEventHandler GetBDSCodeCompleted;
        
        public event GetIRSPasswordCompletedEventHandler GetIRSPasswordCompleted;
        
        public event GetFIREContactNameCompletedEventHandler GetFIREContactNameCompleted;
        
        public event GetFIREContactEmailCompletedEventHandler GetFIREContactEmailCompleted;
        
        public event GetRecentChangesCompletedEventHandler GetRecentChangesCompleted;
        
        public event GetWageBasesCompletedEventHandler GetWageBasesCompleted;
        
        public event GetTransFormsCompletedEventHandler GetTransFormsCompleted;
        
        /// <summary>
        /// SendCompleted ends the list; the methods that follow raise only the event named after
        /// their own operation, never one declared above.
        /// </summary>
        public event SendCompletedEventHandler SendCompleted;
        
        /// <summary>
        /// Document/literal wrapped: the request body is one element named after the operation in
        /// the request namespace, with one child element per parameter in signature order, and the
        /// reply is unwrapped the same way. The first attribute argument becomes the SOAPAction
        /// HTTP header, so it must match what the service publishes. The string passed to Invoke
        /// must equal this method's own name, because the protocol base looks up these
        /// serialization settings by that name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UploadFile", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadFile(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped) {
            // Invoke blocks until the reply arrives or the proxy's Timeout expires; a SOAP fault
            // surfaces as a SoapException and a transport failure as a WebException, so no value
            // is returned then. fnames and files are object arrays, so the XmlSerializer writes
            // each element with its runtime xsi:type: strings and byte arrays serialize, but a
            // type the serializer was not told about makes serialization throw. Nothing here
            // checks that the two arrays have equal length or matching order.
            object[] results = this.Invoke("UploadFile", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fnames,
                        files,
                        zipped});
            // The reply wrapper holds only the return value, so it arrives as element 0; casting a
            // null element to string yields null rather than throwing.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand that passes a null userState. With no state object, a completion handler
        /// cannot tell two outstanding UploadFile calls apart, so callers running several at once
        /// should use the overload below with a distinct state for each.
        /// </summary>
        public void UploadFileAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped) {
            this.UploadFileAsync(key, name, comp, companydir, qtrdir, comments, fnames, files, zipped, null);
        }
        
        public void UploadFileAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, object userState) {
            // The callback delegate is built on first use and kept in a field, so later calls
            // reuse one SendOrPostCallback and do not allocate a new delegate each time; the check
            // runs before InvokeAsync, so even the first call already has it.
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            // InvokeAsync returns at once and performs the request in the background. It captures
            // the caller's SynchronizationContext, so the callback later runs on that context, for
            // example the UI thread in a Windows Forms app, or on a pool thread when there is
            // none. Failures do not throw here; they come back through the Error property of the
            // completion arguments.
            this.InvokeAsync("UploadFile", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fnames,
                        files,
                        zipped}, this.UploadFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Posted by the base class when the asynchronous call ends, whether it succeeded, failed
        /// or was cancelled through CancelAsync with the same userState. If nobody has subscribed
        /// at that moment, the outcome is dropped without notice, so a handler should be attached
        /// before UploadFileAsync is called.
        /// </summary>
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                // The base class hands over InvokeCompletedEventArgs, which carries the raw reply
                // array alongside the error, the cancel flag and the caller's state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four values are copied into the typed arguments, and a handler reads the
                // outcome from there. It should check Error and Cancelled before using the result,
                // since the reply array holds no usable value after a failure.
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request as UploadFile with postdatefolder as a tenth child element at the end; the
        /// argument arrays below must keep it last so that they match this signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UploadFileWithPost", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder) {
            object[] results = this.Invoke("UploadFileWithPost", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fnames,
                        files,
                        zipped,
                        postdatefolder});
            // Element 0 is again the only returned value; there are no out parameters that would
            // fill later slots.
            return ((string)(results[0]));
        }
        
        public void UploadFileWithPostAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder) {
            this.UploadFileWithPostAsync(key, name, comp, companydir, qtrdir, comments, fnames, files, zipped, postdatefolder, null);
        }
        
        public void UploadFileWithPostAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder, object userState) {
            // This operation keeps its own callback field, separate from UploadFile's, so each
            // callback raises only its own event and the completions of the two operations never
            // cross.
            if ((this.UploadFileWithPostOperationCompleted == null)) {
                this.UploadFileWithPostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileWithPostOperationCompleted);
            }
            this.InvokeAsync("UploadFileWithPost", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fnames,
                        files,
                        zipped,
                        postdatefolder}, this.UploadFileWithPostOperationCompleted, userState);
        }
        
        private void OnUploadFileWithPostOperationCompleted(object arg) {
            if ((this.UploadFileWithPostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileWithPostCompleted(this, new UploadFileWithPostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no parameters and returns nothing, so the request wrapper is empty. Returning
        /// without an exception is the only result: it means the service answered.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/testAccess", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void testAccess() {
            // The empty argument array matches the zero parameters, and the reply array is ignored
            // because there is nothing to read from it.
            this.Invoke("testAccess", new object[0]);
        }
        
        public void testAccessAsync() {
            // Same null-state shorthand as the upload overloads.
            this.testAccessAsync(null);
        }

        public void testAccessAsync(object userState) {
            if ((this.testAccessOperationCompleted == null)) {
                this.testAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OntestAccessOperationCompleted);
            }
            this.InvokeAsync("testAccess", new object[0], this.testAccessOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no return value there is no typed result to wrap, so the plain
        /// AsyncCompletedEventArgs is raised with only the error, the cancel flag and the state.
        /// The Results of the invoke arguments go unused.
        /// </summary>
        private void OntestAccessOperationCompleted(object arg) {
            if ((this.testAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers learn of a failure only through Error; the blocking testAccess would
                // have thrown instead.
                this.testAccessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a single name and a single byte array, not the object arrays of UploadFile. The
        /// base64Binary setting makes the bytes travel as base64 text, about four characters for
        /// every three bytes, so a 3,000,000-byte file becomes a 4,000,000-character element before
        /// the envelope is added.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UploadOneFile", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadOneFile(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] file, bool zipped) {
            // The whole array is encoded into one request, so memory use grows with the file size;
            // the partial-file operations below take one piece per call instead.
            object[] results = this.Invoke("UploadOneFile", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        file,
                        zipped});
            return ((string)(results[0]));
        }
        
        public void UploadOneFileAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] file, bool zipped) {
            this.UploadOneFileAsync(key, name, comp, companydir, qtrdir, comments, fname, file, zipped, null);
        }
        
        public void UploadOneFileAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] file, bool zipped, object userState) {
            if ((this.UploadOneFileOperationCompleted == null)) {
                this.UploadOneFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOneFileOperationCompleted);
            }
            // The array is passed on without any check, so an empty or null file reaches the
            // serializer as-is.
            this.InvokeAsync("UploadOneFile", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        file,
                        zipped}, this.UploadOneFileOperationCompleted, userState);
        }
        
        private void OnUploadOneFileOperationCompleted(object arg) {
            if ((this.UploadOneFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadOneFileCompleted(this, new UploadOneFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Combines the single base64 file of UploadOneFile with the trailing postdatefolder string
        /// of UploadFileWithPost. The base64Binary attribute is repeated here because the
        /// serializer reads it from each method's own parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UploadOneFileWithPost", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadOneFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] file, bool zipped, string postdatefolder) {
            object[] results = this.Invoke("UploadOneFileWithPost", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        file,
                        zipped,
                        postdatefolder});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The Async overloads carry no XmlElement attribute, yet the bytes are still sent as
        /// base64, because InvokeAsync serializes against the metadata of the method named
        /// UploadOneFileWithPost, whose parameter has it.
        /// </summary>
        public void UploadOneFileWithPostAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] file, bool zipped, string postdatefolder) {
            this.UploadOneFileWithPostAsync(key, name, comp, companydir, qtrdir, comments, fname, file, zipped, postdatefolder, null);
        }
        
        public void UploadOneFileWithPostAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] file, bool zipped, string postdatefolder, object userState) {
            if ((this.UploadOneFileWithPostOperationCompleted == null)) {
                this.UploadOneFileWithPostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOneFileWithPostOperationCompleted);
            }
            this.InvokeAsync("UploadOneFileWithPost", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        file,
                        zipped,
                        postdatefolder}, this.UploadOneFileWithPostOperationCompleted, userState);
        }
        
        private void OnUploadOneFileWithPostOperationCompleted(object arg) {
            if ((this.UploadOneFileWithPostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadOneFileWithPostCompleted(this, new UploadOneFileWithPostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one piece of a file per call: filepart holds that piece's bytes as base64, and
        /// final is forwarded unchanged. Nothing here splits the data or sets final, so piece sizes
        /// and the flag are up to the caller. For example, 2,500,000 bytes cut into 1,000,000-byte
        /// pieces takes three calls carrying 1,000,000, 1,000,000 and 500,000 bytes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UploadPartialFile", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadPartialFile(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] filepart, bool zipped, bool final) {
            // Blocking calls made one after another on a thread reach the service in the order
            // they are made, because each waits for its reply before the next starts.
            object[] results = this.Invoke("UploadPartialFile", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        filepart,
                        zipped,
                        final});
            // Each piece gets its own returned string; nothing here combines them across calls.
            return ((string)(results[0]));
        }
        
        public void UploadPartialFileAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final) {
            this.UploadPartialFileAsync(key, name, comp, companydir, qtrdir, comments, fname, filepart, zipped, final, null);
        }
        
        public void UploadPartialFileAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final, object userState) {
            if ((this.UploadPartialFileOperationCompleted == null)) {
                this.UploadPartialFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadPartialFileOperationCompleted);
            }
            // Asynchronous calls that are outstanding at the same time have no defined order
            // between them; starting the next piece from the completion handler of the previous
            // one keeps the pieces in sequence.
            this.InvokeAsync("UploadPartialFile", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        filepart,
                        zipped,
                        final}, this.UploadPartialFileOperationCompleted, userState);
        }
        
        private void OnUploadPartialFileOperationCompleted(object arg) {
            if ((this.UploadPartialFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadPartialFileCompleted(this, new UploadPartialFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds postdatefolder after final. The proxy keeps no state between calls, so every piece
        /// carries its full set of eleven values, and nothing links one piece to the next on the
        /// client side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UploadPartialFileWithPost", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadPartialFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] filepart, bool zipped, bool final, string postdatefolder) {
            object[] results = this.Invoke("UploadPartialFileWithPost", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        filepart,
                        zipped,
                        final,
                        postdatefolder});
            return ((string)(results[0]));
        }
        
        public void UploadPartialFileWithPostAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final, string postdatefolder) {
            this.UploadPartialFileWithPostAsync(key, name, comp, companydir, qtrdir, comments, fname, filepart, zipped, final, postdatefolder, null);
        }
        
        public void UploadPartialFileWithPostAsync(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final, string postdatefolder, object userState) {
            if ((this.UploadPartialFileWithPostOperationCompleted == null)) {
                this.UploadPartialFileWithPostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadPartialFileWithPostOperationCompleted);
            }
            // The twelfth argument, userState, is not part of the request; only the eleven values
            // in the array are serialized.
            this.InvokeAsync("UploadPartialFileWithPost", new object[] {
                        key,
                        name,
                        comp,
                        companydir,
                        qtrdir,
                        comments,
                        fname,
                        filepart,
                        zipped,
                        final,
                        postdatefolder}, this.UploadPartialFileWithPostOperationCompleted, userState);
        }
        
        private void OnUploadPartialFileWithPostOperationCompleted(object arg) {
            if ((this.UploadPartialFileWithPostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadPartialFileWithPostCompleted(this, new UploadPartialFileWithPostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns SqlUpdate records deserialized from the reply. product and lastUpdateID are sent
        /// unchanged, and nothing here records which id was last seen, so the caller has to store
        /// that between calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSqlUpdates", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SqlUpdate[] GetSqlUpdates(string webKey, string product, int lastUpdateID) {
            object[] results = this.Invoke("GetSqlUpdates", new object[] {
                        webKey,
                        product,
                        lastUpdateID});
            // The cast accepts null, which the serializer yields when the reply carries no array
            // element, so callers should handle null as well as an empty array before iterating.
            return ((SqlUpdate[])(results[0]));
        }
        
        public void GetSqlUpdatesAsync(string webKey, string product, int lastUpdateID) {
            this.GetSqlUpdatesAsync(webKey, product, lastUpdateID, null);
        }
        
        public void GetSqlUpdatesAsync(string webKey, string product, int lastUpdateID, object userState) {
            if ((this.GetSqlUpdatesOperationCompleted == null)) {
                this.GetSqlUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSqlUpdatesOperationCompleted);
            }
            // lastUpdateID is boxed into the argument array and written as an integer element; a
            // zero or negative value passes through without a check.
            this.InvokeAsync("GetSqlUpdates", new object[] {
                        webKey,
                        product,
                        lastUpdateID}, this.GetSqlUpdatesOperationCompleted, userState);
        }
        
        private void OnGetSqlUpdatesOperationCompleted(object arg) {
            if ((this.GetSqlUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive the raw reply array, and the SqlUpdate array is
                // element 0 of it, as in the blocking call.
                this.GetSqlUpdatesCompleted(this, new GetSqlUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The reply is typed as object[], so each element comes back as whatever runtime type the
        /// serializer maps from its xsi:type, and callers must test or cast each one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSupportedFilingDeadlines", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object[] GetSupportedFilingDeadlines(string key) {
            object[] results = this.Invoke("GetSupportedFilingDeadlines", new object[] {
                        key});
            // The result is null when the reply has no array, like the other array results here.
            return ((object[])(results[0]));
        }
        
        public void GetSupportedFilingDeadlinesAsync(string key) {
            this.GetSupportedFilingDeadlinesAsync(key, null);
        }
        
        public void GetSupportedFilingDeadlinesAsync(string key, object userState) {
            if ((this.GetSupportedFilingDeadlinesOperationCompleted == null)) {
                this.GetSupportedFilingDeadlinesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSupportedFilingDeadlinesOperationCompleted);
            }
            this.InvokeAsync("GetSupportedFilingDeadlines", new object[] {
                        key}, this.GetSupportedFilingDeadlinesOperationCompleted, userState);
        }
        
        private void OnGetSupportedFilingDeadlinesOperationCompleted(object arg) {
            if ((this.GetSupportedFilingDeadlinesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSupportedFilingDeadlinesCompleted(this, new GetSupportedFilingDeadlinesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same single key and returns the same object[] as GetSupportedFilingDeadlines,
        /// but it is a distinct SOAP operation with its own action, callback field and completion
        /// event; the two are not interchangeable even though their signatures match.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSupportedFilingDeadlinesNew", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object[] GetSupportedFilingDeadlinesNew(string key) {
            object[] results = this.Invoke("GetSupportedFilingDeadlinesNew", new object[] {
                        key});
            return ((object[])(results[0]));
        }
        
        public void GetSupportedFilingDeadlinesNewAsync(string key) {
            this.GetSupportedFilingDeadlinesNewAsync(key, null);
        }
        
        public void GetSupportedFilingDeadlinesNewAsync(string key, object userState) {
            if ((this.GetSupportedFilingDeadlinesNewOperationCompleted == null)) {
                this.GetSupportedFilingDeadlinesNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSupportedFilingDeadlinesNewOperationCompleted);
            }
            this.InvokeAsync("GetSupportedFilingDeadlinesNew", new object[] {
                        key}, this.GetSupportedFilingDeadlinesNewOperationCompleted, userState);
        }
        
        private void OnGetSupportedFilingDeadlinesNewOperationCompleted(object arg) {
            if ((this.GetSupportedFilingDeadlinesNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises only GetSupportedFilingDeadlinesNewCompleted, so a handler on the older
                // operation's event never sees these replies.
                this.GetSupportedFilingDeadlinesNewCompleted(this, new GetSupportedFilingDeadlinesNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the key and a numeric company id and returns a single flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetIs1099Basic", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetIs1099Basic(string key, int companyid) {
            object[] results = this.Invoke("GetIs1099Basic", new object[] {
                        key,
                        companyid});
            // Unlike the string and array casts, this one unboxes: a null element would throw a
            // NullReferenceException rather than yield false, so it works only when the reply
            // holds a boxed bool.
            return ((bool)(results[0]));
        }
        
        public void GetIs1099BasicAsync(string key, int companyid) {
            this.GetIs1099BasicAsync(key, companyid, null);
        }
        
        public void GetIs1099BasicAsync(string key, int companyid, object userState) {
            if ((this.GetIs1099BasicOperationCompleted == null)) {
                this.GetIs1099BasicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIs1099BasicOperationCompleted);
            }
            this.InvokeAsync("GetIs1099Basic", new object[] {
                        key,
                        companyid}, this.GetIs1099BasicOperationCompleted, userState);
        }
        
        private void OnGetIs1099BasicOperationCompleted(object arg) {
            if ((this.GetIs1099BasicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIs1099BasicCompleted(this, new GetIs1099BasicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// year is sent as an integer with no range check on the client, so any value, including
        /// zero or a negative number, reaches the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetTen99Boxes", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Ten99Box[] GetTen99Boxes(string key, int year) {
            object[] results = this.Invoke("GetTen99Boxes", new object[] {
                        key,
                        year});
            // As with GetSqlUpdates, the cast accepts null when the array is missing from the
            // reply.
            return ((Ten99Box[])(results[0]));
        }
        
        public void GetTen99BoxesAsync(string key, int year) {
            this.GetTen99BoxesAsync(key, year, null);
        }
        
        public void GetTen99BoxesAsync(string key, int year, object userState) {
            if ((this.GetTen99BoxesOperationCompleted == null)) {
                this.GetTen99BoxesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTen99BoxesOperationCompleted);
            }
            this.InvokeAsync("GetTen99Boxes", new object[] {
                        key,
                        year}, this.GetTen99BoxesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Last completion relay; like the others, it does nothing when GetTen99BoxesCompleted has
        /// no subscriber at the moment the call ends.
        /// </summary>
        private void OnGetTen99BoxesOperationCompleted(object arg) {
            if ((this.GetTen99BoxesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTen99BoxesCompleted(this, new GetTen99BoxesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
