/*
 * Client-side proxy methods that call a remote SOAP web service for specification, agency,
 * e-payment, tax-type and update-blocking lookups. Most operations come as a blocking call plus
 * two asynchronous overloads, and GetAuthorizedSpecInfos appears only as its asynchronous form.
 * The blocking form packs its arguments into an object array in parameter order, hands it to the
 * base class's Invoke, and casts element 0 of the returned array to the declared type. The
 * asynchronous form caches one SendOrPostCallback per operation in a field, starts the request
 * with InvokeAsync, and that callback later raises the operation's Completed event with results,
 * error, cancellation flag and user state.
 */
namespace XLS_GOConnector.GSServiceSpace {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts the GetAuthorizedSpecInfos request without blocking and returns once the request
        /// is queued. The outcome arrives only through GetAuthorizedSpecInfosCompleted, so a caller
        /// that wants the result must subscribe before calling. userState is handed back unchanged
        /// in the event args and is also the value CancelAsync takes to cancel this particular
        /// call.
        /// </summary>
        public void GetAuthorizedSpecInfosAsync(string key, string companyID, object userState) {
            // The callback delegate is created on first use and kept in this field, so later
            // asynchronous calls to the same operation reuse it instead of allocating a new
            // delegate each time.
            if ((this.GetAuthorizedSpecInfosOperationCompleted == null)) {
                this.GetAuthorizedSpecInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAuthorizedSpecInfosOperationCompleted);
            }
            // The method name string must match a method of this class that carries the SOAP
            // attribute, because the base class looks up the operation's metadata by that name.
            // InvokeAsync captures the current synchronization context, so in a UI application the
            // completion callback, and with it the event, runs on the thread that started the
            // request.
            this.InvokeAsync("GetAuthorizedSpecInfos", new object[] {
                        key,
                        companyID}, this.GetAuthorizedSpecInfosOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once per finished asynchronous request, whether it succeeded, failed or was
        /// cancelled. arg is always the base class's InvokeCompletedEventArgs, and it is repackaged
        /// into the operation-specific args type.
        /// </summary>
        private void OnGetAuthorizedSpecInfosOperationCompleted(object arg) {
            // With no subscriber the response is dropped, and that includes any error, so a failed
            // call started without a handler goes unnoticed.
            if ((this.GetAuthorizedSpecInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy instance, so one handler attached to several proxies
                // can tell them apart. Error, Cancelled and UserState are passed through as
                // received, and handlers should check Error and Cancelled before relying on the
                // results.
                this.GetAuthorizedSpecInfosCompleted(this, new GetAuthorizedSpecInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binds the method to the remote operation. The first argument is the SOAP action header
        /// value, and request and response bodies use the given XML namespace. Literal use sends
        /// plain schema-described XML without SOAP encoding. Wrapped style puts all parameters
        /// inside one element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFormSpecGroup", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SpecGroupWS GetFormSpecGroup(string key, string taxtype) {
            // Invoke blocks until the response arrives. It serializes the array elements by
            // position against this method's parameters, so the array order must follow the
            // signature. A SOAP fault from the service is thrown as a SoapException, and transport
            // failures surface as WebException.
            object[] results = this.Invoke("GetFormSpecGroup", new object[] {
                        key,
                        taxtype});
            // Element 0 of the results always holds the operation's return value. For a class type
            // like this one it can be null when the response carries no value, so callers should
            // check before dereferencing.
            return ((SpecGroupWS)(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so the Completed args carry null and calls started this way
        /// cannot be told apart by their state object.
        /// </summary>
        public void GetFormSpecGroupAsync(string key, string taxtype) {
            this.GetFormSpecGroupAsync(key, taxtype, null);
        }

        /// <summary>
        /// Full overload behind the shorter one. Both tax type and key travel as plain strings, and
        /// nothing here checks them for null or empty before sending.
        /// </summary>
        public void GetFormSpecGroupAsync(string key, string taxtype, object userState) {
            // Same lazy caching as the other operations; each operation has its own field, so the
            // delegates never get mixed between operations.
            if ((this.GetFormSpecGroupOperationCompleted == null)) {
                this.GetFormSpecGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormSpecGroupOperationCompleted);
            }
            // The argument order here must stay key then taxtype, the same order the blocking
            // GetFormSpecGroup declares, since serialization is positional against that method's
            // parameters.
            this.InvokeAsync("GetFormSpecGroup", new object[] {
                        key,
                        taxtype}, this.GetFormSpecGroupOperationCompleted, userState);
        }

        /// <summary>
        /// Delivers the GetFormSpecGroup outcome. It fires only if the request was started through
        /// one of the asynchronous overloads, never for the blocking call.
        /// </summary>
        private void OnGetFormSpecGroupOperationCompleted(object arg) {
            if ((this.GetFormSpecGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the raw object array from the response, with the return value at
                // index 0, handed over unchanged together with the error and cancellation state.
                this.GetFormSpecGroupCompleted(this, new GetFormSpecGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same SOAP binding settings as the other operations, differing only in the action name.
        /// The response is deserialized into SpecInfoWS, the type GetSpecInfo also returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFormSpecInfoWS", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SpecInfoWS GetFormSpecInfoWS(string key, string taxtype, string subtype) {
            // Three strings are sent in the order key, taxtype, subtype. Swapping taxtype and
            // subtype here would still compile but would send each value under the wrong element.
            object[] results = this.Invoke("GetFormSpecInfoWS", new object[] {
                        key,
                        taxtype,
                        subtype});
            // Returns the spec selected by tax type and subtype strings, where GetSpecInfo selects
            // it by a numeric id. The result may be null if the response has no value.
            return ((SpecInfoWS)(results[0]));
        }

        /// <summary>
        /// Shorthand that forwards with a null userState to the four-argument overload.
        /// </summary>
        public void GetFormSpecInfoWSAsync(string key, string taxtype, string subtype) {
            this.GetFormSpecInfoWSAsync(key, taxtype, subtype, null);
        }

        /// <summary>
        /// The asynchronous twin of GetFormSpecInfoWS. It accepts the same three strings plus the
        /// state object that comes back in the event.
        /// </summary>
        public void GetFormSpecInfoWSAsync(string key, string taxtype, string subtype, object userState) {
            if ((this.GetFormSpecInfoWSOperationCompleted == null)) {
                this.GetFormSpecInfoWSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormSpecInfoWSOperationCompleted);
            }
            this.InvokeAsync("GetFormSpecInfoWS", new object[] {
                        key,
                        taxtype,
                        subtype}, this.GetFormSpecInfoWSOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for GetFormSpecInfoWS listeners and skips all work when nobody
        /// listens.
        /// </summary>
        private void OnGetFormSpecInfoWSOperationCompleted(object arg) {
            if ((this.GetFormSpecInfoWSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormSpecInfoWSCompleted(this, new GetFormSpecInfoWSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Operation binding for GetSpecInfo, which selects the spec by an int id rather than by
        /// strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSpecInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SpecInfoWS GetSpecInfo(string key, int specID) {
            // specID is boxed into the object array and serialized as an XML integer. There is no
            // client-side range check, so zero or negative ids are sent as they are.
            object[] results = this.Invoke("GetSpecInfo", new object[] {
                        key,
                        specID});
            // The cast target matches GetFormSpecInfoWS, so both lookup paths yield the same
            // result type for callers.
            return ((SpecInfoWS)(results[0]));
        }

        public void GetSpecInfoAsync(string key, int specID) {
            this.GetSpecInfoAsync(key, specID, null);
        }

        /// <summary>
        /// Starts GetSpecInfo asynchronously. Because specID is an int, the argument can never be
        /// null here, unlike the string parameters of the other operations.
        /// </summary>
        public void GetSpecInfoAsync(string key, int specID, object userState) {
            if ((this.GetSpecInfoOperationCompleted == null)) {
                this.GetSpecInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpecInfoOperationCompleted);
            }
            this.InvokeAsync("GetSpecInfo", new object[] {
                        key,
                        specID}, this.GetSpecInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for GetSpecInfo, repackaging the base class's args into
        /// GetSpecInfoCompletedEventArgs.
        /// </summary>
        private void OnGetSpecInfoOperationCompleted(object arg) {
            if ((this.GetSpecInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSpecInfoCompleted(this, new GetSpecInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetAvailableSubmitterInfos, whose response is a whole array of submitter
        /// records.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAvailableSubmitterInfos", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SubmitterInfoWS[] GetAvailableSubmitterInfos(string key, int specid) {
            // The lowercase specid parameter is sent positionally after key. Its name only has to
            // match the parameter name this method declares, which the serializer uses for the
            // element name.
            object[] results = this.Invoke("GetAvailableSubmitterInfos", new object[] {
                        key,
                        specid});
            // The whole array is deserialized at once. The result can be empty or null, so callers
            // should handle both cases before indexing or looping.
            return ((SubmitterInfoWS[])(results[0]));
        }

        public void GetAvailableSubmitterInfosAsync(string key, int specid) {
            this.GetAvailableSubmitterInfosAsync(key, specid, null);
        }

        /// <summary>
        /// Starts the submitter lookup without blocking. The array result later arrives inside
        /// GetAvailableSubmitterInfosCompletedEventArgs.
        /// </summary>
        public void GetAvailableSubmitterInfosAsync(string key, int specid, object userState) {
            if ((this.GetAvailableSubmitterInfosOperationCompleted == null)) {
                this.GetAvailableSubmitterInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableSubmitterInfosOperationCompleted);
            }
            this.InvokeAsync("GetAvailableSubmitterInfos", new object[] {
                        key,
                        specid}, this.GetAvailableSubmitterInfosOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetAvailableSubmitterInfosCompleted, but only when at least one handler is
        /// attached.
        /// </summary>
        private void OnGetAvailableSubmitterInfosOperationCompleted(object arg) {
            if ((this.GetAvailableSubmitterInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableSubmitterInfosCompleted(this, new GetAvailableSubmitterInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The action string is split into two concatenated literals only to shorten the line. The
        /// compiler joins them into one constant, so the SOAP action sent is the full name of the
        /// operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAgencyInfoFromSpecAndForma" +
            "t", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AgencyInfo GetAgencyInfoFromSpecAndFormat(string key, int SpecID, string Format) {
            // The argument order is key, SpecID, Format, mixing an int with two strings. SpecID is
            // boxed, while Format may be null and is then serialized as an absent or nil element.
            object[] results = this.Invoke("GetAgencyInfoFromSpecAndFormat", new object[] {
                        key,
                        SpecID,
                        Format});
            // Returns an AgencyInfo, or null if the response has no value.
            return ((AgencyInfo)(results[0]));
        }

        public void GetAgencyInfoFromSpecAndFormatAsync(string key, int SpecID, string Format) {
            this.GetAgencyInfoFromSpecAndFormatAsync(key, SpecID, Format, null);
        }

        /// <summary>
        /// Asynchronous form of the agency lookup, taking the same three arguments plus userState.
        /// </summary>
        public void GetAgencyInfoFromSpecAndFormatAsync(string key, int SpecID, string Format, object userState) {
            if ((this.GetAgencyInfoFromSpecAndFormatOperationCompleted == null)) {
                this.GetAgencyInfoFromSpecAndFormatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAgencyInfoFromSpecAndFormatOperationCompleted);
            }
            this.InvokeAsync("GetAgencyInfoFromSpecAndFormat", new object[] {
                        key,
                        SpecID,
                        Format}, this.GetAgencyInfoFromSpecAndFormatOperationCompleted, userState);
        }

        /// <summary>
        /// Delivers the agency lookup result to GetAgencyInfoFromSpecAndFormatCompleted
        /// subscribers.
        /// </summary>
        private void OnGetAgencyInfoFromSpecAndFormatOperationCompleted(object arg) {
            if ((this.GetAgencyInfoFromSpecAndFormatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAgencyInfoFromSpecAndFormatCompleted(this, new GetAgencyInfoFromSpecAndFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetEPayInformation, one of the few operations here that takes only the key.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEPayInformation", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSDataRow[] GetEPayInformation(string key) {
            // A one-element argument array is enough because key is the only parameter of this
            // operation.
            object[] results = this.Invoke("GetEPayInformation", new object[] {
                        key});
            // The response is an array of generic WSDataRow records rather than a dedicated type,
            // so its columns depend on what the service sends. Treat a null or empty array as no
            // rows.
            return ((WSDataRow[])(results[0]));
        }

        public void GetEPayInformationAsync(string key) {
            this.GetEPayInformationAsync(key, null);
        }

        /// <summary>
        /// Starts the e-pay information request. The row array later comes back through
        /// GetEPayInformationCompleted.
        /// </summary>
        public void GetEPayInformationAsync(string key, object userState) {
            if ((this.GetEPayInformationOperationCompleted == null)) {
                this.GetEPayInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEPayInformationOperationCompleted);
            }
            this.InvokeAsync("GetEPayInformation", new object[] {
                        key}, this.GetEPayInformationOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for GetEPayInformation, following the same pattern as the others.
        /// </summary>
        private void OnGetEPayInformationOperationCompleted(object arg) {
            if ((this.GetEPayInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEPayInformationCompleted(this, new GetEPayInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetEPayFrequencyInformation, which has the same shape as GetEPayInformation:
        /// a key in and WSDataRow records out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEPayFrequencyInformation", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSDataRow[] GetEPayFrequencyInformation(string key) {
            // Only the key is sent, so the rows returned cannot be narrowed by any other filter in
            // this call.
            object[] results = this.Invoke("GetEPayFrequencyInformation", new object[] {
                        key});
            // Element 0 is the row array. A call that throws never reaches this cast.
            return ((WSDataRow[])(results[0]));
        }

        public void GetEPayFrequencyInformationAsync(string key) {
            this.GetEPayFrequencyInformationAsync(key, null);
        }

        /// <summary>
        /// Starts the frequency request asynchronously with the usual cached callback.
        /// </summary>
        public void GetEPayFrequencyInformationAsync(string key, object userState) {
            if ((this.GetEPayFrequencyInformationOperationCompleted == null)) {
                this.GetEPayFrequencyInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEPayFrequencyInformationOperationCompleted);
            }
            this.InvokeAsync("GetEPayFrequencyInformation", new object[] {
                        key}, this.GetEPayFrequencyInformationOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the frequency rows to GetEPayFrequencyInformationCompleted handlers.
        /// </summary>
        private void OnGetEPayFrequencyInformationOperationCompleted(object arg) {
            if ((this.GetEPayFrequencyInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEPayFrequencyInformationCompleted(this, new GetEPayFrequencyInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetTaxTypeCode, which takes four string arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetTaxTypeCode", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTaxTypeCode(string key, string juris, string taxtype, string freqID) {
            // freqID is sent as a string even though it is named as an id, so its form is whatever
            // text the caller passes. The order key, juris, taxtype, freqID must match the
            // signature.
            object[] results = this.Invoke("GetTaxTypeCode", new object[] {
                        key,
                        juris,
                        taxtype,
                        freqID});
            // The returned code is a plain string, which can be null if the response element is
            // missing or nil.
            return ((string)(results[0]));
        }

        public void GetTaxTypeCodeAsync(string key, string juris, string taxtype, string freqID) {
            this.GetTaxTypeCodeAsync(key, juris, taxtype, freqID, null);
        }

        /// <summary>
        /// Asynchronous twin of GetTaxTypeCode. It takes the same four strings in the same order,
        /// and the string result comes back through GetTaxTypeCodeCompleted.
        /// </summary>
        public void GetTaxTypeCodeAsync(string key, string juris, string taxtype, string freqID, object userState) {
            if ((this.GetTaxTypeCodeOperationCompleted == null)) {
                this.GetTaxTypeCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaxTypeCodeOperationCompleted);
            }
            this.InvokeAsync("GetTaxTypeCode", new object[] {
                        key,
                        juris,
                        taxtype,
                        freqID}, this.GetTaxTypeCodeOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetTaxTypeCodeCompleted with the raw results array, whose element 0 is the code.
        /// </summary>
        private void OnGetTaxTypeCodeOperationCompleted(object arg) {
            if ((this.GetTaxTypeCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTaxTypeCodeCompleted(this, new GetTaxTypeCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetTXPFormat, which returns several strings at once.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetTXPFormat", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetTXPFormat(string key, string juris, string taxtype) {
            // key, juris and taxtype are sent in this order, the same three-argument pattern
            // several later operations reuse.
            object[] results = this.Invoke("GetTXPFormat", new object[] {
                        key,
                        juris,
                        taxtype});
            // The result is a string array rather than a single string, so callers should not
            // assume it has a fixed length or is non-null.
            return ((string[])(results[0]));
        }

        public void GetTXPFormatAsync(string key, string juris, string taxtype) {
            this.GetTXPFormatAsync(key, juris, taxtype, null);
        }

        /// <summary>
        /// Starts the format request asynchronously, sending the same three strings plus userState.
        /// </summary>
        public void GetTXPFormatAsync(string key, string juris, string taxtype, object userState) {
            if ((this.GetTXPFormatOperationCompleted == null)) {
                this.GetTXPFormatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTXPFormatOperationCompleted);
            }
            this.InvokeAsync("GetTXPFormat", new object[] {
                        key,
                        juris,
                        taxtype}, this.GetTXPFormatOperationCompleted, userState);
        }

        /// <summary>
        /// Hands the format array on to GetTXPFormatCompleted subscribers.
        /// </summary>
        private void OnGetTXPFormatOperationCompleted(object arg) {
            if ((this.GetTXPFormatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTXPFormatCompleted(this, new GetTXPFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetTaxPayerIDType, which takes the key, jurisdiction and tax type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetTaxPayerIDType", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTaxPayerIDType(string key, string juris, string taxtype) {
            // The same three-string argument array as GetTXPFormat, but the response is a single
            // string.
            object[] results = this.Invoke("GetTaxPayerIDType", new object[] {
                        key,
                        juris,
                        taxtype});
            // A null result is possible when the response carries no value, so callers should
            // check before comparing it.
            return ((string)(results[0]));
        }

        public void GetTaxPayerIDTypeAsync(string key, string juris, string taxtype) {
            this.GetTaxPayerIDTypeAsync(key, juris, taxtype, null);
        }

        /// <summary>
        /// Asynchronous form of GetTaxPayerIDType.
        /// </summary>
        public void GetTaxPayerIDTypeAsync(string key, string juris, string taxtype, object userState) {
            if ((this.GetTaxPayerIDTypeOperationCompleted == null)) {
                this.GetTaxPayerIDTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaxPayerIDTypeOperationCompleted);
            }
            this.InvokeAsync("GetTaxPayerIDType", new object[] {
                        key,
                        juris,
                        taxtype}, this.GetTaxPayerIDTypeOperationCompleted, userState);
        }

        /// <summary>
        /// Routes the completion to GetTaxPayerIDTypeCompleted.
        /// </summary>
        private void OnGetTaxPayerIDTypeOperationCompleted(object arg) {
            if ((this.GetTaxPayerIDTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTaxPayerIDTypeCompleted(this, new GetTaxPayerIDTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetDestinationBankInfo, whose response is deserialized into a BankInfoWS
        /// object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetDestinationBankInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankInfoWS GetDestinationBankInfo(string key, string juris, string taxtype) {
            // The same juris and taxtype pair as the neighbouring lookups selects which bank
            // record the service returns.
            object[] results = this.Invoke("GetDestinationBankInfo", new object[] {
                        key,
                        juris,
                        taxtype});
            // The result may be null, so callers should check before reading its members.
            return ((BankInfoWS)(results[0]));
        }

        public void GetDestinationBankInfoAsync(string key, string juris, string taxtype) {
            this.GetDestinationBankInfoAsync(key, juris, taxtype, null);
        }

        /// <summary>
        /// Starts the bank lookup without blocking.
        /// </summary>
        public void GetDestinationBankInfoAsync(string key, string juris, string taxtype, object userState) {
            if ((this.GetDestinationBankInfoOperationCompleted == null)) {
                this.GetDestinationBankInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDestinationBankInfoOperationCompleted);
            }
            this.InvokeAsync("GetDestinationBankInfo", new object[] {
                        key,
                        juris,
                        taxtype}, this.GetDestinationBankInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Delivers the bank lookup result to GetDestinationBankInfoCompleted handlers.
        /// </summary>
        private void OnGetDestinationBankInfoOperationCompleted(object arg) {
            if ((this.GetDestinationBankInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDestinationBankInfoCompleted(this, new GetDestinationBankInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A second action string split over two literals purely for length. The compiler merges
        /// them into one value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAcceptedPaymentInformatio" +
            "n", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PaymentInformation[] GetAcceptedPaymentInformation(string key) {
            // Takes only the key, like the two e-pay information calls.
            object[] results = this.Invoke("GetAcceptedPaymentInformation", new object[] {
                        key});
            // Element 0 is an array of PaymentInformation records, which may be empty or null.
            return ((PaymentInformation[])(results[0]));
        }

        public void GetAcceptedPaymentInformationAsync(string key) {
            this.GetAcceptedPaymentInformationAsync(key, null);
        }

        /// <summary>
        /// Starts the accepted-payments request asynchronously.
        /// </summary>
        public void GetAcceptedPaymentInformationAsync(string key, object userState) {
            if ((this.GetAcceptedPaymentInformationOperationCompleted == null)) {
                this.GetAcceptedPaymentInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAcceptedPaymentInformationOperationCompleted);
            }
            this.InvokeAsync("GetAcceptedPaymentInformation", new object[] {
                        key}, this.GetAcceptedPaymentInformationOperationCompleted, userState);
        }

        /// <summary>
        /// Passes the payment array on to GetAcceptedPaymentInformationCompleted subscribers.
        /// </summary>
        private void OnGetAcceptedPaymentInformationOperationCompleted(object arg) {
            if ((this.GetAcceptedPaymentInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAcceptedPaymentInformationCompleted(this, new GetAcceptedPaymentInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for IsEPayAccepted, the only operation here whose result is a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/IsEPayAccepted", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsEPayAccepted(string key, string paymentmethod, string jurisdiction, string taxtype) {
            // Four strings are sent in the order key, paymentmethod, jurisdiction, taxtype. The
            // jurisdiction parameter here is the same kind of value that other methods name juris.
            object[] results = this.Invoke("IsEPayAccepted", new object[] {
                        key,
                        paymentmethod,
                        jurisdiction,
                        taxtype});
            // The bool arrives boxed in element 0 and is unboxed here. If that element were null
            // the cast would throw NullReferenceException instead of yielding false.
            return ((bool)(results[0]));
        }

        public void IsEPayAcceptedAsync(string key, string paymentmethod, string jurisdiction, string taxtype) {
            this.IsEPayAcceptedAsync(key, paymentmethod, jurisdiction, taxtype, null);
        }

        /// <summary>
        /// Asynchronous check of e-pay acceptance with the same four strings. The boxed bool
        /// travels inside the results array to the event.
        /// </summary>
        public void IsEPayAcceptedAsync(string key, string paymentmethod, string jurisdiction, string taxtype, object userState) {
            if ((this.IsEPayAcceptedOperationCompleted == null)) {
                this.IsEPayAcceptedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsEPayAcceptedOperationCompleted);
            }
            this.InvokeAsync("IsEPayAccepted", new object[] {
                        key,
                        paymentmethod,
                        jurisdiction,
                        taxtype}, this.IsEPayAcceptedOperationCompleted, userState);
        }

        /// <summary>
        /// Raises IsEPayAcceptedCompleted. Without a handler the answer and any error are
        /// discarded.
        /// </summary>
        private void OnIsEPayAcceptedOperationCompleted(object arg) {
            if ((this.IsEPayAcceptedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsEPayAcceptedCompleted(this, new IsEPayAcceptedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetEPayMailingLabel, which takes the key, jurisdiction and tax type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEPayMailingLabel", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEPayMailingLabel(string key, string jurisdiction, string taxtype) {
            // Sends the same three-string shape used by the other jurisdiction and tax type
            // lookups.
            object[] results = this.Invoke("GetEPayMailingLabel", new object[] {
                        key,
                        jurisdiction,
                        taxtype});
            // The label comes back as one string and can be null.
            return ((string)(results[0]));
        }

        public void GetEPayMailingLabelAsync(string key, string jurisdiction, string taxtype) {
            this.GetEPayMailingLabelAsync(key, jurisdiction, taxtype, null);
        }

        /// <summary>
        /// Starts the mailing label request asynchronously.
        /// </summary>
        public void GetEPayMailingLabelAsync(string key, string jurisdiction, string taxtype, object userState) {
            if ((this.GetEPayMailingLabelOperationCompleted == null)) {
                this.GetEPayMailingLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEPayMailingLabelOperationCompleted);
            }
            this.InvokeAsync("GetEPayMailingLabel", new object[] {
                        key,
                        jurisdiction,
                        taxtype}, this.GetEPayMailingLabelOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the label result to GetEPayMailingLabelCompleted handlers.
        /// </summary>
        private void OnGetEPayMailingLabelOperationCompleted(object arg) {
            if ((this.GetEPayMailingLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEPayMailingLabelCompleted(this, new GetEPayMailingLabelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetEPayVoucherLink, which returns a single string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEPayVoucherLink", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEPayVoucherLink(string key, string juris, string taxtype) {
            // The arguments are key, juris and taxtype in the signature's order.
            object[] results = this.Invoke("GetEPayVoucherLink", new object[] {
                        key,
                        juris,
                        taxtype});
            // The string is returned as received, with no validation or parsing on this side.
            return ((string)(results[0]));
        }

        public void GetEPayVoucherLinkAsync(string key, string juris, string taxtype) {
            this.GetEPayVoucherLinkAsync(key, juris, taxtype, null);
        }

        /// <summary>
        /// Starts the voucher link request without blocking.
        /// </summary>
        public void GetEPayVoucherLinkAsync(string key, string juris, string taxtype, object userState) {
            if ((this.GetEPayVoucherLinkOperationCompleted == null)) {
                this.GetEPayVoucherLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEPayVoucherLinkOperationCompleted);
            }
            this.InvokeAsync("GetEPayVoucherLink", new object[] {
                        key,
                        juris,
                        taxtype}, this.GetEPayVoucherLinkOperationCompleted, userState);
        }

        /// <summary>
        /// Routes the voucher link completion to its event.
        /// </summary>
        private void OnGetEPayVoucherLinkOperationCompleted(object arg) {
            if ((this.GetEPayVoucherLinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEPayVoucherLinkCompleted(this, new GetEPayVoucherLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetUpdateBlockingLevel. Unlike the operations above, it sends no key and
        /// identifies the caller by an int companyid.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetUpdateBlockingLevel", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUpdateBlockingLevel(int companyid, string dotnetversion) {
            // companyid is boxed and dotnetversion is sent as the string the caller passes;
            // nothing here fills it in automatically.
            object[] results = this.Invoke("GetUpdateBlockingLevel", new object[] {
                        companyid,
                        dotnetversion});
            // The int is unboxed from element 0, and a null element there would make this cast
            // throw.
            return ((int)(results[0]));
        }

        public void GetUpdateBlockingLevelAsync(int companyid, string dotnetversion) {
            this.GetUpdateBlockingLevelAsync(companyid, dotnetversion, null);
        }

        /// <summary>
        /// Asynchronous form of the blocking-level query. The int result comes back in the results
        /// array of GetUpdateBlockingLevelCompleted.
        /// </summary>
        public void GetUpdateBlockingLevelAsync(int companyid, string dotnetversion, object userState) {
            if ((this.GetUpdateBlockingLevelOperationCompleted == null)) {
                this.GetUpdateBlockingLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateBlockingLevelOperationCompleted);
            }
            this.InvokeAsync("GetUpdateBlockingLevel", new object[] {
                        companyid,
                        dotnetversion}, this.GetUpdateBlockingLevelOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetUpdateBlockingLevelCompleted when a handler is attached.
        /// </summary>
        private void OnGetUpdateBlockingLevelOperationCompleted(object arg) {
            if ((this.GetUpdateBlockingLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateBlockingLevelCompleted(this, new GetUpdateBlockingLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for GetUpdateBlockingLevel2. It has the same inputs as GetUpdateBlockingLevel,
        /// but its response also carries two string values that come back as out parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetUpdateBlockingLevel2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUpdateBlockingLevel2(int companyid, string dotnetversion, out string textForUpdateScreen, out string directLink) {
            // Only companyid and dotnetversion go into the request array. The two out parameters
            // are never sent and are filled from the response instead.
            object[] results = this.Invoke("GetUpdateBlockingLevel2", new object[] {
                        companyid,
                        dotnetversion});
            // Invoke puts the return value first and then each out parameter in declaration order,
            // so element 1 is textForUpdateScreen and element 2 is directLink. Reordering the out
            // parameters in the signature would require swapping these indexes.
            textForUpdateScreen = ((string)(results[1]));
            directLink = ((string)(results[2]));
            // The return value is read last even though it sits at index 0. C# requires both out
            // parameters to be assigned before this normal return; if Invoke throws, neither is
            // set.
            return ((int)(results[0]));
        }

        public void GetUpdateBlockingLevel2Async(int companyid, string dotnetversion) {
            this.GetUpdateBlockingLevel2Async(companyid, dotnetversion, null);
        }

        /// <summary>
        /// The asynchronous form has no out parameters. The text and link travel inside the results
        /// array of the event instead.
        /// </summary>
        public void GetUpdateBlockingLevel2Async(int companyid, string dotnetversion, object userState) {
            if ((this.GetUpdateBlockingLevel2OperationCompleted == null)) {
                this.GetUpdateBlockingLevel2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateBlockingLevel2OperationCompleted);
            }
            this.InvokeAsync("GetUpdateBlockingLevel2", new object[] {
                        companyid,
                        dotnetversion}, this.GetUpdateBlockingLevel2OperationCompleted, userState);
        }

        /// <summary>
        /// Passes the full results array, holding the int plus both strings, to the
        /// GetUpdateBlockingLevel2Completed args so handlers can reach all three values.
        /// </summary>
        private void OnGetUpdateBlockingLevel2OperationCompleted(object arg) {
            if ((this.GetUpdateBlockingLevel2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateBlockingLevel2Completed(this, new GetUpdateBlockingLevel2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
