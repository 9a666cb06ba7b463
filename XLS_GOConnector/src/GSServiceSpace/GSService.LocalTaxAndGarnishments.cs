/*
 * Wraps a remote SOAP payroll service so that each operation can be called either blocking or with
 * a completion event. Every operation follows one pattern. A synchronous method packs its
 * arguments into an object array in parameter order, calls Invoke, and casts the first result
 * element to its return type. A short Async overload forwards with a null userState, and the full
 * Async overload lazily builds one cached SendOrPostCallback and calls InvokeAsync. A private
 * On...Completed handler then turns the raw InvokeCompletedEventArgs into a typed event, so async
 * results reach callers only through the matching ...Completed event.
 */
namespace XLS_GOConnector.GSServiceSpace {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void GarnishmentSetup2Async(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns) {
            // Passing null as userState means the caller cannot tell this call apart from other
            // unlabelled GarnishmentSetup2 calls when the completion event fires, so use the
            // four-argument overload when several requests may be in flight.
            this.GarnishmentSetup2Async(webkey, CurGarn, AllGarns, null);
        }
        
        /// <remarks/>
        public void GarnishmentSetup2Async(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns, object userState) {
            // The callback delegate is created on first use and then kept in the field, so every
            // later GarnishmentSetup2Async call reuses the same instance instead of allocating a
            // new one.
            if ((this.GarnishmentSetup2OperationCompleted == null)) {
                // The delegate points at the private handler below, which is the only place the
                // GarnishmentSetup2Completed event is raised for this operation.
                this.GarnishmentSetup2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGarnishmentSetup2OperationCompleted);
            }
            // The string names the client method whose SOAP attribute drives serialization, so it
            // must match exactly. The argument array must list webkey, CurGarn and AllGarns in the
            // same order as that method's parameters. The call returns at once, and the reply is
            // delivered later through the cached callback together with userState.
            this.InvokeAsync("GarnishmentSetup2", new object[] {
                        webkey,
                        CurGarn,
                        AllGarns}, this.GarnishmentSetup2OperationCompleted, userState);
        }
        
        /// <summary>
        /// InvokeAsync posts this handler through the synchronization context captured when the
        /// call started. In a Windows Forms app started from the UI thread, subscribers therefore
        /// run on the UI thread and may touch controls directly.
        /// </summary>
        private void OnGarnishmentSetup2OperationCompleted(object arg) {
            // With no subscriber attached when the reply arrives, the result and any error are
            // dropped without notice, because nothing else keeps them.
            if ((this.GarnishmentSetup2Completed != null)) {
                // The cast is always valid here because the base class hands this callback an
                // InvokeCompletedEventArgs. Results holds the return value at index 0, while Error
                // carries a SOAP or transport failure in place of a thrown exception.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array, error, cancellation flag and caller's userState are
                // passed unchanged into the typed event args, so subscribers see exactly what the
                // base class collected.
                this.GarnishmentSetup2Completed(this, new GarnishmentSetup2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GarnishmentSetup", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGarnishmentsGarnData[] GarnishmentSetup(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns) {
            // Invoke blocks the calling thread until the reply arrives. If called from a UI event
            // handler, the form stops responding for the whole round trip. SOAP faults and network
            // failures surface here as thrown exceptions rather than a return value.
            object[] results = this.Invoke("GarnishmentSetup", new object[] {
                        webkey,
                        CurGarn,
                        AllGarns});
            // Index 0 holds the wrapped response's return element, cast straight to an array. If
            // the service returns no element the cast yields null, so callers should check for
            // null before iterating.
            return ((WSGarnishmentsGarnData[])(results[0]));
        }
        
        /// <remarks/>
        public void GarnishmentSetupAsync(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns) {
            // Forwards with a null userState, so any GarnishmentSetupCompleted subscriber receives
            // null in UserState for calls made this way.
            this.GarnishmentSetupAsync(webkey, CurGarn, AllGarns, null);
        }
        
        /// <remarks/>
        public void GarnishmentSetupAsync(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns, object userState) {
            // Uses its own cached delegate field, separate from the GarnishmentSetup2 one, so the
            // two operations raise different completion events even though they take identical
            // arguments.
            if ((this.GarnishmentSetupOperationCompleted == null)) {
                this.GarnishmentSetupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGarnishmentSetupOperationCompleted);
            }
            // The operation name here is GarnishmentSetup, which routes the reply to the
            // SetGarnishmentSetup handler pair below rather than to the GarnishmentSetup2 pair
            // above.
            this.InvokeAsync("GarnishmentSetup", new object[] {
                        webkey,
                        CurGarn,
                        AllGarns}, this.GarnishmentSetupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per completed GarnishmentSetupAsync call. Cancelled calls also arrive here,
        /// with Cancelled set and no usable result.
        /// </summary>
        private void OnGarnishmentSetupOperationCompleted(object arg) {
            if ((this.GarnishmentSetupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers must read Error or Cancelled before using the result, because both
                // failure and success are delivered through this same event.
                this.GarnishmentSetupCompleted(this, new GarnishmentSetupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SetGarnishments", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGarnishmentsGarnData[] SetGarnishments(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarns) {
            // Unlike GarnishmentSetup, this request carries no webkey; only the single garnishment
            // and the full list are sent, in that order.
            object[] results = this.Invoke("SetGarnishments", new object[] {
                        garndata,
                        allGarns});
            // The reply is a fresh array deserialized from the response, not the allGarns array
            // passed in, so callers wanting the server's version must use the returned value.
            return ((WSGarnishmentsGarnData[])(results[0]));
        }
        
        /// <remarks/>
        public void SetGarnishmentsAsync(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarns) {
            // Same null-userState forwarding as the other short overloads, leaving the caller
            // unable to tell concurrent SetGarnishmentsAsync calls apart in the completion event.
            this.SetGarnishmentsAsync(garndata, allGarns, null);
        }
        
        /// <remarks/>
        public void SetGarnishmentsAsync(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarns, object userState) {
            if ((this.SetGarnishmentsOperationCompleted == null)) {
                this.SetGarnishmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetGarnishmentsOperationCompleted);
            }
            // Argument order garndata then allGarns must match the synchronous SetGarnishments
            // signature, because serialization follows that method's parameter list.
            this.InvokeAsync("SetGarnishments", new object[] {
                        garndata,
                        allGarns}, this.SetGarnishmentsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetGarnishmentsCompleted only when at least one handler is attached; otherwise
        /// the server's reply is discarded.
        /// </summary>
        private void OnSetGarnishmentsOperationCompleted(object arg) {
            if ((this.SetGarnishmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetGarnishmentsCompleted(this, new SetGarnishmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SetGarnishmentFees", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGarnishmentsGarnData[] SetGarnishmentFees(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarnfees) {
            // Shape matches SetGarnishments, but the second parameter is named allGarnfees. Under
            // wrapped literal style that name becomes the XML element name, so renaming a
            // parameter changes what the server receives.
            object[] results = this.Invoke("SetGarnishmentFees", new object[] {
                        garndata,
                        allGarnfees});
            // Returns the deserialized array from index 0, or null when the response has no
            // element for it.
            return ((WSGarnishmentsGarnData[])(results[0]));
        }
        
        /// <remarks/>
        public void SetGarnishmentFeesAsync(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarnfees) {
            this.SetGarnishmentFeesAsync(garndata, allGarnfees, null);
        }
        
        /// <remarks/>
        public void SetGarnishmentFeesAsync(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarnfees, object userState) {
            // Lazily created once and reused, following the same caching rule as the other async
            // operations.
            if ((this.SetGarnishmentFeesOperationCompleted == null)) {
                this.SetGarnishmentFeesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetGarnishmentFeesOperationCompleted);
            }
            // Sends the same two arguments as the synchronous call. The reply is routed to
            // OnSetGarnishmentFeesOperationCompleted through the cached delegate.
            this.InvokeAsync("SetGarnishmentFees", new object[] {
                        garndata,
                        allGarnfees}, this.SetGarnishmentFeesOperationCompleted, userState);
        }
        
        private void OnSetGarnishmentFeesOperationCompleted(object arg) {
            if ((this.SetGarnishmentFeesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the raw results array, so the fee list sits in Results at
                // index 0 for subscribers.
                this.SetGarnishmentFeesCompleted(this, new SetGarnishmentFeesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSDUInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SDUInfo GetSDUInfo(string key, string state) {
            // Both strings are sent exactly as given, with no trimming or case change on this
            // side, so the server sees whatever state text the caller passed.
            object[] results = this.Invoke("GetSDUInfo", new object[] {
                        key,
                        state});
            // A single SDUInfo object is returned, null if the service sends back an empty
            // element.
            return ((SDUInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetSDUInfoAsync(string key, string state) {
            this.GetSDUInfoAsync(key, state, null);
        }
        
        /// <remarks/>
        public void GetSDUInfoAsync(string key, string state, object userState) {
            // Cached delegate for GetSDUInfo completions, built on the first async call only.
            if ((this.GetSDUInfoOperationCompleted == null)) {
                this.GetSDUInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSDUInfoOperationCompleted);
            }
            // Arguments are key then state, matching the synchronous method's parameter order.
            this.InvokeAsync("GetSDUInfo", new object[] {
                        key,
                        state}, this.GetSDUInfoOperationCompleted, userState);
        }
        
        private void OnGetSDUInfoOperationCompleted(object arg) {
            if ((this.GetSDUInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised on the captured context with the caller's userState, which lets a caller
                // issuing one request per state match each reply to its state.
                this.GetSDUInfoCompleted(this, new GetSDUInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllSDUInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SDUInfo[] GetAllSDUInfo(string key) {
            // Sends only the key and returns every record the service lists, so one call replaces
            // repeated GetSDUInfo calls.
            object[] results = this.Invoke("GetAllSDUInfo", new object[] {
                        key});
            // Cast to an array, which may be empty or null depending on what the response
            // contains.
            return ((SDUInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllSDUInfoAsync(string key) {
            this.GetAllSDUInfoAsync(key, null);
        }
        
        /// <remarks/>
        public void GetAllSDUInfoAsync(string key, object userState) {
            if ((this.GetAllSDUInfoOperationCompleted == null)) {
                this.GetAllSDUInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSDUInfoOperationCompleted);
            }
            // One-element argument array; its single entry must stay in step with the synchronous
            // method's single parameter.
            this.InvokeAsync("GetAllSDUInfo", new object[] {
                        key}, this.GetAllSDUInfoOperationCompleted, userState);
        }
        
        private void OnGetAllSDUInfoOperationCompleted(object arg) {
            if ((this.GetAllSDUInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllSDUInfoCompleted(this, new GetAllSDUInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetGarTableDescriptions", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GarTableDesc[] GetGarTableDescriptions(string key) {
            // Fetches the whole list of descriptions in one blocking round trip, keyed by the
            // single key argument.
            object[] results = this.Invoke("GetGarTableDescriptions", new object[] {
                        key});
            return ((GarTableDesc[])(results[0]));
        }
        
        /// <remarks/>
        public void GetGarTableDescriptionsAsync(string key) {
            this.GetGarTableDescriptionsAsync(key, null);
        }
        
        /// <remarks/>
        public void GetGarTableDescriptionsAsync(string key, object userState) {
            if ((this.GetGarTableDescriptionsOperationCompleted == null)) {
                this.GetGarTableDescriptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGarTableDescriptionsOperationCompleted);
            }
            // Starts the request and returns immediately. The result comes back only through
            // GetGarTableDescriptionsCompleted.
            this.InvokeAsync("GetGarTableDescriptions", new object[] {
                        key}, this.GetGarTableDescriptionsOperationCompleted, userState);
        }
        
        private void OnGetGarTableDescriptionsOperationCompleted(object arg) {
            if ((this.GetGarTableDescriptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGarTableDescriptionsCompleted(this, new GetGarTableDescriptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetWSSolHistRegistrationInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSSolHistRegistrationInfo GetWSSolHistRegistrationInfo(string webkey, string regkey) {
            // Two separate keys are sent, webkey first and regkey second. Swapping them still
            // serializes without error, because both are strings, but the elements would carry the
            // wrong values.
            object[] results = this.Invoke("GetWSSolHistRegistrationInfo", new object[] {
                        webkey,
                        regkey});
            // Returns one registration object from index 0, or null when the response has no
            // element for it.
            return ((WSSolHistRegistrationInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetWSSolHistRegistrationInfoAsync(string webkey, string regkey) {
            this.GetWSSolHistRegistrationInfoAsync(webkey, regkey, null);
        }
        
        /// <remarks/>
        public void GetWSSolHistRegistrationInfoAsync(string webkey, string regkey, object userState) {
            if ((this.GetWSSolHistRegistrationInfoOperationCompleted == null)) {
                this.GetWSSolHistRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWSSolHistRegistrationInfoOperationCompleted);
            }
            // Forwards both keys in the same order as the blocking call, with the cached delegate
            // receiving the reply.
            this.InvokeAsync("GetWSSolHistRegistrationInfo", new object[] {
                        webkey,
                        regkey}, this.GetWSSolHistRegistrationInfoOperationCompleted, userState);
        }
        
        private void OnGetWSSolHistRegistrationInfoOperationCompleted(object arg) {
            if ((this.GetWSSolHistRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWSSolHistRegistrationInfoCompleted(this, new GetWSSolHistRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllPSDJurisdictions", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PSDJurisdiction[] GetAllPSDJurisdictions(string webkey) {
            // Only webkey is sent; the full set of jurisdictions comes back in one blocking
            // response.
            object[] results = this.Invoke("GetAllPSDJurisdictions", new object[] {
                        webkey});
            return ((PSDJurisdiction[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllPSDJurisdictionsAsync(string webkey) {
            this.GetAllPSDJurisdictionsAsync(webkey, null);
        }
        
        /// <remarks/>
        public void GetAllPSDJurisdictionsAsync(string webkey, object userState) {
            if ((this.GetAllPSDJurisdictionsOperationCompleted == null)) {
                this.GetAllPSDJurisdictionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPSDJurisdictionsOperationCompleted);
            }
            // Async counterpart sending the same single argument, delivering results via
            // GetAllPSDJurisdictionsCompleted.
            this.InvokeAsync("GetAllPSDJurisdictions", new object[] {
                        webkey}, this.GetAllPSDJurisdictionsOperationCompleted, userState);
        }
        
        private void OnGetAllPSDJurisdictionsOperationCompleted(object arg) {
            if ((this.GetAllPSDJurisdictionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPSDJurisdictionsCompleted(this, new GetAllPSDJurisdictionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/OfferLTInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OfferLTInfo(string webkey, int companyid, string theirid) {
            // companyid is boxed into the argument array and serialized as an XML integer, while
            // webkey and theirid go as strings in that order.
            object[] results = this.Invoke("OfferLTInfo", new object[] {
                        webkey,
                        companyid,
                        theirid});
            // Unboxing to bool requires results[0] to hold a boxed bool. A missing value would
            // make this cast throw instead of returning false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void OfferLTInfoAsync(string webkey, int companyid, string theirid) {
            this.OfferLTInfoAsync(webkey, companyid, theirid, null);
        }
        
        /// <remarks/>
        public void OfferLTInfoAsync(string webkey, int companyid, string theirid, object userState) {
            if ((this.OfferLTInfoOperationCompleted == null)) {
                this.OfferLTInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOfferLTInfoOperationCompleted);
            }
            // Same three arguments as the blocking call. The boolean answer reaches subscribers
            // through OfferLTInfoCompleted.
            this.InvokeAsync("OfferLTInfo", new object[] {
                        webkey,
                        companyid,
                        theirid}, this.OfferLTInfoOperationCompleted, userState);
        }
        
        private void OnOfferLTInfoOperationCompleted(object arg) {
            if ((this.OfferLTInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OfferLTInfoCompleted(this, new OfferLTInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/ReportLTInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReportLTInfo(string webkey, int companyid, string theirid, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfAnyType")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] object[][] mstrrows, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfAnyType")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] object[][] tablerows, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfAnyType")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] object[][] oziprows) {
            // Each of the three jagged arrays is serialized as a list of rows. Per the parameter
            // attributes, each outer item is written as an ArrayOfAnyType element and each cell
            // inside it as a typed anyType value. Cell values must therefore be types the XML
            // serializer can write as anyType, such as strings and numbers.
            object[] results = this.Invoke("ReportLTInfo", new object[] {
                        webkey,
                        companyid,
                        theirid,
                        mstrrows,
                        tablerows,
                        oziprows});
            // The service answers with a single string, returned as-is from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ReportLTInfoAsync(string webkey, int companyid, string theirid, object[][] mstrrows, object[][] tablerows, object[][] oziprows) {
            // Forwards all six arguments with a null userState, keeping their order identical to
            // the synchronous ReportLTInfo.
            this.ReportLTInfoAsync(webkey, companyid, theirid, mstrrows, tablerows, oziprows, null);
        }
        
        /// <remarks/>
        public void ReportLTInfoAsync(string webkey, int companyid, string theirid, object[][] mstrrows, object[][] tablerows, object[][] oziprows, object userState) {
            if ((this.ReportLTInfoOperationCompleted == null)) {
                this.ReportLTInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportLTInfoOperationCompleted);
            }
            // This overload carries no XmlArrayItem attributes of its own. InvokeAsync serializes
            // by the named synchronous method's metadata, so the rows are written the same way as
            // in the blocking call.
            this.InvokeAsync("ReportLTInfo", new object[] {
                        webkey,
                        companyid,
                        theirid,
                        mstrrows,
                        tablerows,
                        oziprows}, this.ReportLTInfoOperationCompleted, userState);
        }
        
        private void OnReportLTInfoOperationCompleted(object arg) {
            if ((this.ReportLTInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised once per async ReportLTInfo call. The returned string is available in
                // Results at index 0 through the typed args.
                this.ReportLTInfoCompleted(this, new ReportLTInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetPaAct32GSLocalTaxCodeMappingsTh" +
            "atRequireAccountNumbers", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GSLocalTaxCodeMapping[] GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers(string webkey) {
            // The SOAP action in the attribute above is split across two concatenated literals.
            // Together they must spell the full operation name exactly, or the server will not
            // match the request.
            object[] results = this.Invoke("GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers", new object[] {
                        webkey});
            // Returns only the mappings the service marks as needing account numbers, as an array
            // that may be null.
            return ((GSLocalTaxCodeMapping[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersAsync(string webkey) {
            this.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersAsync(webkey, null);
        }
        
        /// <remarks/>
        public void GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersAsync(string webkey, object userState) {
            if ((this.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersOperationCompleted == null)) {
                this.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersOperationCompleted);
            }
            // Passes the long operation name unchanged; it must equal the synchronous method's
            // name for InvokeAsync to locate its serialization metadata.
            this.InvokeAsync("GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers", new object[] {
                        webkey}, this.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersOperationCompleted, userState);
        }
        
        private void OnGetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersOperationCompleted(object arg) {
            if ((this.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompleted(this, new GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllPaAct32GSLocalTaxCodeMapping" +
            "s", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GSLocalTaxCodeMapping[] GetAllPaAct32GSLocalTaxCodeMappings(string webkey) {
            // Same webkey-only request as the previous operation, but asks for all mappings rather
            // than a filtered subset.
            object[] results = this.Invoke("GetAllPaAct32GSLocalTaxCodeMappings", new object[] {
                        webkey});
            return ((GSLocalTaxCodeMapping[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllPaAct32GSLocalTaxCodeMappingsAsync(string webkey) {
            this.GetAllPaAct32GSLocalTaxCodeMappingsAsync(webkey, null);
        }
        
        /// <remarks/>
        public void GetAllPaAct32GSLocalTaxCodeMappingsAsync(string webkey, object userState) {
            if ((this.GetAllPaAct32GSLocalTaxCodeMappingsOperationCompleted == null)) {
                this.GetAllPaAct32GSLocalTaxCodeMappingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPaAct32GSLocalTaxCodeMappingsOperationCompleted);
            }
            // Reply is routed to GetAllPaAct32GSLocalTaxCodeMappingsCompleted through the cached
            // delegate created just above.
            this.InvokeAsync("GetAllPaAct32GSLocalTaxCodeMappings", new object[] {
                        webkey}, this.GetAllPaAct32GSLocalTaxCodeMappingsOperationCompleted, userState);
        }
        
        private void OnGetAllPaAct32GSLocalTaxCodeMappingsOperationCompleted(object arg) {
            if ((this.GetAllPaAct32GSLocalTaxCodeMappingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPaAct32GSLocalTaxCodeMappingsCompleted(this, new GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllBriefLocalCodes3", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BriefLocalCode3[] GetAllBriefLocalCodes3(string webkey, out string error) {
            // The error out-parameter is not sent; only webkey goes in the request. The service
            // fills error in the response alongside the code list.
            object[] results = this.Invoke("GetAllBriefLocalCodes3", new object[] {
                        webkey});
            // Response values arrive positionally: the return value at index 0 and the
            // out-parameter at index 1. error is set from index 1 before returning, so callers
            // always get it even when the array is null.
            error = ((string)(results[1]));
            // The array may be null when the service reports a problem. Callers should check
            // error, and not only the array, to tell failure from an empty list.
            return ((BriefLocalCode3[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllBriefLocalCodes3Async(string webkey) {
            this.GetAllBriefLocalCodes3Async(webkey, null);
        }
        
        /// <remarks/>
        public void GetAllBriefLocalCodes3Async(string webkey, object userState) {
            if ((this.GetAllBriefLocalCodes3OperationCompleted == null)) {
                this.GetAllBriefLocalCodes3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllBriefLocalCodes3OperationCompleted);
            }
            // The async form has no error parameter. Subscribers find the code array at Results[0]
            // and the error text at Results[1] in the completion args.
            this.InvokeAsync("GetAllBriefLocalCodes3", new object[] {
                        webkey}, this.GetAllBriefLocalCodes3OperationCompleted, userState);
        }
        
        private void OnGetAllBriefLocalCodes3OperationCompleted(object arg) {
            if ((this.GetAllBriefLocalCodes3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllBriefLocalCodes3Completed(this, new GetAllBriefLocalCodes3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllBriefLocalCodes2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BriefLocalCode2[] GetAllBriefLocalCodes2(string webkey, out string error) {
            // Same request and response shape as GetAllBriefLocalCodes3, but the array is
            // deserialized as BriefLocalCode2 items.
            object[] results = this.Invoke("GetAllBriefLocalCodes2", new object[] {
                        webkey});
            // Index 1 again carries the out-parameter. The positional layout must match the
            // response element order defined for this operation.
            error = ((string)(results[1]));
            return ((BriefLocalCode2[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllBriefLocalCodes2Async(string webkey) {
            this.GetAllBriefLocalCodes2Async(webkey, null);
        }
        
        /// <remarks/>
        public void GetAllBriefLocalCodes2Async(string webkey, object userState) {
            if ((this.GetAllBriefLocalCodes2OperationCompleted == null)) {
                this.GetAllBriefLocalCodes2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllBriefLocalCodes2OperationCompleted);
            }
            // Sends only webkey; the error value comes back inside the completion results rather
            // than through an out argument.
            this.InvokeAsync("GetAllBriefLocalCodes2", new object[] {
                        webkey}, this.GetAllBriefLocalCodes2OperationCompleted, userState);
        }
        
        private void OnGetAllBriefLocalCodes2OperationCompleted(object arg) {
            if ((this.GetAllBriefLocalCodes2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllBriefLocalCodes2Completed(this, new GetAllBriefLocalCodes2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetCorrectPAEITFromPSDS", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCorrectPAEITFromPSDsResult GetCorrectPAEITFromPSDS(string webKey, string HomeJurisdictionOrPSD, string WorkJurisdictionOrPSD) {
            // Home and work values are sent in that order as plain strings. Reversing them still
            // serializes, because both are strings, but the service receives the values under the
            // wrong elements.
            object[] results = this.Invoke("GetCorrectPAEITFromPSDS", new object[] {
                        webKey,
                        HomeJurisdictionOrPSD,
                        WorkJurisdictionOrPSD});
            // Returns a single result object cast from index 0, null if the response is empty.
            return ((GetCorrectPAEITFromPSDsResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetCorrectPAEITFromPSDSAsync(string webKey, string HomeJurisdictionOrPSD, string WorkJurisdictionOrPSD) {
            this.GetCorrectPAEITFromPSDSAsync(webKey, HomeJurisdictionOrPSD, WorkJurisdictionOrPSD, null);
        }
        
        /// <remarks/>
        public void GetCorrectPAEITFromPSDSAsync(string webKey, string HomeJurisdictionOrPSD, string WorkJurisdictionOrPSD, object userState) {
            if ((this.GetCorrectPAEITFromPSDSOperationCompleted == null)) {
                this.GetCorrectPAEITFromPSDSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorrectPAEITFromPSDSOperationCompleted);
            }
            // Async call sending the same three strings in the same order as the blocking method.
            this.InvokeAsync("GetCorrectPAEITFromPSDS", new object[] {
                        webKey,
                        HomeJurisdictionOrPSD,
                        WorkJurisdictionOrPSD}, this.GetCorrectPAEITFromPSDSOperationCompleted, userState);
        }
        
        private void OnGetCorrectPAEITFromPSDSOperationCompleted(object arg) {
            if ((this.GetCorrectPAEITFromPSDSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCorrectPAEITFromPSDSCompleted(this, new GetCorrectPAEITFromPSDSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllBriefLocalCodes", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BriefLocalCode[] GetAllBriefLocalCodes(string webkey, out string error) {
            // Oldest of the three brief-code operations by suffix, with the same webkey-in,
            // array-plus-error-out shape as GetAllBriefLocalCodes2 and GetAllBriefLocalCodes3.
            object[] results = this.Invoke("GetAllBriefLocalCodes", new object[] {
                        webkey});
            // error is read from results[1] before the array is cast, following the same
            // positional layout as GetAllBriefLocalCodes2 and GetAllBriefLocalCodes3.
            error = ((string)(results[1]));
            // Casts index 0 to BriefLocalCode items. A response with a different element type
            // would make this cast throw at run time.
            return ((BriefLocalCode[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllBriefLocalCodesAsync(string webkey) {
            // Forwards with a null userState to the two-argument overload, which creates the
            // cached callback and starts the request.
            this.GetAllBriefLocalCodesAsync(webkey, null);
        }
    }
}
