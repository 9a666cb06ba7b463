/*
 * Wraps each remote SOAP operation of the tax-reporting service in three pieces on one client
 * object: a blocking call, an event-based asynchronous start, and a private completion handler. A
 * blocking method packs its arguments into an object array in parameter order and passes it to
 * Invoke under its own method name. It then casts the reply's first slot to the declared return
 * type; GetRegistrationInfo also reads its out value from the second slot. An async starter
 * creates one SendOrPostCallback per operation on first use, caches it in a field and hands it to
 * InvokeAsync with the same argument array. When the reply arrives, that callback turns the
 * InvokeCompletedEventArgs into typed event args and raises the matching Completed event, so a
 * caller must subscribe before starting the call or the outcome is lost.
 */
namespace XLS_GOConnector.GSServiceSpace {
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The attribute sets the SOAPAction header and makes the request a document/literal
        /// message whose parameters sit inside one element named after the operation, in the given
        /// namespace. The action text and namespace must match what the server expects exactly, or
        /// the server cannot route the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetTen99WithholdingBox", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Ten99Box GetTen99WithholdingBox(string key, string type, int year) {
            // Invoke finds this method's serialization metadata by the name string, so the string
            // must stay equal to the C# method name. Values are matched to parameters by position,
            // so the array order must equal the parameter order. A SOAP fault or a transport
            // failure comes back as an exception thrown from this call.
            object[] results = this.Invoke("GetTen99WithholdingBox", new object[] {
                        key,
                        type,
                        year});
            // results[0] holds the deserialized return element. The cast relies on the reply
            // carrying the type the metadata declares.
            return ((Ten99Box)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload: it passes a null userState, so handlers cannot tell this call
        /// apart from other calls started the same way.
        /// </summary>
        public void GetTen99WithholdingBoxAsync(string key, string type, int year) {
            this.GetTen99WithholdingBoxAsync(key, type, year, null);
        }
        
        /// <summary>
        /// userState comes back unchanged in the completion args. It is also the value
        /// HttpWebClientProtocol.CancelAsync takes to cancel this particular pending call.
        /// </summary>
        public void GetTen99WithholdingBoxAsync(string key, string type, int year, object userState) {
            // The delegate is built only when the field is still null, so every async call of this
            // operation reuses one callback instance instead of allocating a new one each time.
            if ((this.GetTen99WithholdingBoxOperationCompleted == null)) {
                this.GetTen99WithholdingBoxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTen99WithholdingBoxOperationCompleted);
            }
            // InvokeAsync returns at once. When the call finishes, the callback is posted to the
            // synchronization context that was current when this method ran; started from a
            // Windows Forms UI thread, the Completed event is therefore raised on that UI thread.
            this.InvokeAsync("GetTen99WithholdingBox", new object[] {
                        key,
                        type,
                        year}, this.GetTen99WithholdingBoxOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg is the InvokeCompletedEventArgs that InvokeAsync passes to its callback. It must be
        /// cast back, because SendOrPostCallback only offers an object parameter.
        /// </summary>
        private void OnGetTen99WithholdingBoxOperationCompleted(object arg) {
            // With no subscriber, the return value and any error are silently dropped and nothing
            // is thrown anywhere.
            if ((this.GetTen99WithholdingBoxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the operation-specific
                // args, so a handler reads the Ten99Box reply in typed form and can check Error
                // and Cancelled first.
                this.GetTen99WithholdingBoxCompleted(this, new GetTen99WithholdingBoxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Include1099 sends five values and gets back a single bool answer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/Include1099", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Include1099(string key, string type, string box, string val, int year) {
            // Three of the five arguments are strings in a row (type, box, val), so swapping two
            // of them would still compile but would send the wrong values to the server.
            object[] results = this.Invoke("Include1099", new object[] {
                        key,
                        type,
                        box,
                        val,
                        year});
            // The reply slot is unboxed to bool. A reply whose first slot is not a boxed bool
            // makes this cast throw instead of returning false.
            return ((bool)(results[0]));
        }
        
        public void Include1099Async(string key, string type, string box, string val, int year) {
            this.Include1099Async(key, type, box, val, year, null);
        }
        
        /// <summary>
        /// The argument order must mirror the blocking Include1099 array above, or the async path
        /// would send differently ordered values than the blocking path.
        /// </summary>
        public void Include1099Async(string key, string type, string box, string val, int year, object userState) {
            if ((this.Include1099OperationCompleted == null)) {
                this.Include1099OperationCompleted = new System.Threading.SendOrPostCallback(this.OnInclude1099OperationCompleted);
            }
            // The same five values go out as in the blocking call, together with the cached
            // callback and the caller's userState.
            this.InvokeAsync("Include1099", new object[] {
                        key,
                        type,
                        box,
                        val,
                        year}, this.Include1099OperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler for this operation is raised only through Include1099Completed. A subscriber
        /// to any other Completed event never sees this result.
        /// </summary>
        private void OnInclude1099OperationCompleted(object arg) {
            if ((this.Include1099Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Include1099Completed(this, new Include1099CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Get1099BoxMins returns an array of VendorBoxMin for the given key and tax year.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/Get1099BoxMins", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VendorBoxMin[] Get1099BoxMins(string key, int year) {
            object[] results = this.Invoke("Get1099BoxMins", new object[] {
                        key,
                        year});
            // If the reply slot is null, the cast yields null rather than an empty array, so
            // callers should handle both a null result and a zero-length one.
            return ((VendorBoxMin[])(results[0]));
        }
        
        public void Get1099BoxMinsAsync(string key, int year) {
            this.Get1099BoxMinsAsync(key, year, null);
        }
        
        /// <summary>
        /// year travels as an int here and in the blocking form, in the second array slot.
        /// </summary>
        public void Get1099BoxMinsAsync(string key, int year, object userState) {
            if ((this.Get1099BoxMinsOperationCompleted == null)) {
                this.Get1099BoxMinsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet1099BoxMinsOperationCompleted);
            }
            this.InvokeAsync("Get1099BoxMins", new object[] {
                        key,
                        year}, this.Get1099BoxMinsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The typed args built below carry the VendorBoxMin array, subject to the same
        /// null-or-empty caveat as the blocking call.
        /// </summary>
        private void OnGet1099BoxMinsOperationCompleted(object arg) {
            if ((this.Get1099BoxMinsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get1099BoxMinsCompleted(this, new Get1099BoxMinsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetVendorBoxes takes only the key and returns an array of VendorBox.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetVendorBoxes", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VendorBox[] GetVendorBoxes(string key) {
            // With a single parameter the array holds one element, but it must still be an array
            // because Invoke always takes its arguments that way.
            object[] results = this.Invoke("GetVendorBoxes", new object[] {
                        key});
            return ((VendorBox[])(results[0]));
        }
        
        public void GetVendorBoxesAsync(string key) {
            this.GetVendorBoxesAsync(key, null);
        }
        
        /// <summary>
        /// The cached-callback pattern here is identical to the other operations; each operation
        /// has its own field, so their callbacks never cross.
        /// </summary>
        public void GetVendorBoxesAsync(string key, object userState) {
            if ((this.GetVendorBoxesOperationCompleted == null)) {
                this.GetVendorBoxesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVendorBoxesOperationCompleted);
            }
            this.InvokeAsync("GetVendorBoxes", new object[] {
                        key}, this.GetVendorBoxesOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises GetVendorBoxesCompleted only when it has subscribers.
        /// </summary>
        private void OnGetVendorBoxesOperationCompleted(object arg) {
            if ((this.GetVendorBoxesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVendorBoxesCompleted(this, new GetVendorBoxesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation takes webkey and parentcompanyid and returns one string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetCompanyAdvancedPassword", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCompanyAdvancedPassword(string webkey, int parentcompanyid) {
            // parentcompanyid is sent as an int in the second slot, after webkey.
            object[] results = this.Invoke("GetCompanyAdvancedPassword", new object[] {
                        webkey,
                        parentcompanyid});
            // A null reply slot casts to a null string, so callers cannot assume a non-null value.
            return ((string)(results[0]));
        }
        
        public void GetCompanyAdvancedPasswordAsync(string webkey, int parentcompanyid) {
            this.GetCompanyAdvancedPasswordAsync(webkey, parentcompanyid, null);
        }
        
        /// <summary>
        /// The string result reaches async callers only through the typed completion args raised
        /// below.
        /// </summary>
        public void GetCompanyAdvancedPasswordAsync(string webkey, int parentcompanyid, object userState) {
            if ((this.GetCompanyAdvancedPasswordOperationCompleted == null)) {
                this.GetCompanyAdvancedPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyAdvancedPasswordOperationCompleted);
            }
            this.InvokeAsync("GetCompanyAdvancedPassword", new object[] {
                        webkey,
                        parentcompanyid}, this.GetCompanyAdvancedPasswordOperationCompleted, userState);
        }
        
        /// <summary>
        /// If Error is set on the completion args, no usable string came back.
        /// </summary>
        private void OnGetCompanyAdvancedPasswordOperationCompleted(object arg) {
            if ((this.GetCompanyAdvancedPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyAdvancedPasswordCompleted(this, new GetCompanyAdvancedPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Besides the returned registration object, the service sends back an error text as an out
        /// parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetRegistrationInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceRegistrationInfo GetRegistrationInfo(string key, string companyname, string regkey, string theirID, out string error) {
            // Only the four input values go into the array. The out parameter is never sent,
            // because Invoke returns out values after the return value instead of taking them as
            // input.
            object[] results = this.Invoke("GetRegistrationInfo", new object[] {
                        key,
                        companyname,
                        regkey,
                        theirID});
            // Invoke orders its results with the return value first and the out parameters after
            // it in declaration order, which puts error in slot 1. error is assigned before the
            // return, so it is set whenever the call succeeds.
            error = ((string)(results[1]));
            return ((ServiceRegistrationInfo)(results[0]));
        }
        
        public void GetRegistrationInfoAsync(string key, string companyname, string regkey, string theirID) {
            this.GetRegistrationInfoAsync(key, companyname, regkey, theirID, null);
        }
        
        /// <summary>
        /// The async form has no out parameter. The error text can only travel inside the Results
        /// array of the completion args.
        /// </summary>
        public void GetRegistrationInfoAsync(string key, string companyname, string regkey, string theirID, object userState) {
            if ((this.GetRegistrationInfoOperationCompleted == null)) {
                this.GetRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRegistrationInfoOperationCompleted);
            }
            this.InvokeAsync("GetRegistrationInfo", new object[] {
                        key,
                        companyname,
                        regkey,
                        theirID}, this.GetRegistrationInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// The whole Results array is passed on to the typed args, so both the registration object
        /// (slot 0) and the error text (slot 1) stay reachable there.
        /// </summary>
        private void OnGetRegistrationInfoOperationCompleted(object arg) {
            if ((this.GetRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRegistrationInfoCompleted(this, new GetRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation returns nothing. A successful call shows only as the absence of an
        /// exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/UpdateCompanyAccountingPackage", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCompanyAccountingPackage(string key, int parentCompanyId, string version, string groupingName) {
            // The object array Invoke returns is ignored here, because the reply carries no return
            // value.
            this.Invoke("UpdateCompanyAccountingPackage", new object[] {
                        key,
                        parentCompanyId,
                        version,
                        groupingName});
        }
        
        public void UpdateCompanyAccountingPackageAsync(string key, int parentCompanyId, string version, string groupingName) {
            this.UpdateCompanyAccountingPackageAsync(key, parentCompanyId, version, groupingName, null);
        }
        
        /// <summary>
        /// The four values are sent in the same order as the blocking form: key, parentCompanyId,
        /// version, groupingName.
        /// </summary>
        public void UpdateCompanyAccountingPackageAsync(string key, int parentCompanyId, string version, string groupingName, object userState) {
            if ((this.UpdateCompanyAccountingPackageOperationCompleted == null)) {
                this.UpdateCompanyAccountingPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCompanyAccountingPackageOperationCompleted);
            }
            this.InvokeAsync("UpdateCompanyAccountingPackage", new object[] {
                        key,
                        parentCompanyId,
                        version,
                        groupingName}, this.UpdateCompanyAccountingPackageOperationCompleted, userState);
        }
        
        /// <summary>
        /// No typed args class is used here because there is no result to carry.
        /// </summary>
        private void OnUpdateCompanyAccountingPackageOperationCompleted(object arg) {
            if ((this.UpdateCompanyAccountingPackageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs hold only Error, Cancelled and UserState, so Error
                // is the only way a handler can learn that the update failed.
                this.UpdateCompanyAccountingPackageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The two string pieces are joined at compile time into one action string. That joined
        /// text, not either piece, is what must match the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAllAccountingPackagesBy" +
            "GroupingName", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] GetAllAccountingPackagesByGroupingName(string key, string groupingName) {
            // The reply is an int array for the given grouping name.
            object[] results = this.Invoke("GetAllAccountingPackagesByGroupingName", new object[] {
                        key,
                        groupingName});
            // As with the other array results, a null slot casts to null.
            return ((int[])(results[0]));
        }
        
        public void GetAllAccountingPackagesByGroupingNameAsync(string key, string groupingName) {
            this.GetAllAccountingPackagesByGroupingNameAsync(key, groupingName, null);
        }
        
        /// <summary>
        /// The cached callback for this operation is created on its first async call only.
        /// </summary>
        public void GetAllAccountingPackagesByGroupingNameAsync(string key, string groupingName, object userState) {
            if ((this.GetAllAccountingPackagesByGroupingNameOperationCompleted == null)) {
                this.GetAllAccountingPackagesByGroupingNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllAccountingPackagesByGroupingNameOperationCompleted);
            }
            this.InvokeAsync("GetAllAccountingPackagesByGroupingName", new object[] {
                        key,
                        groupingName}, this.GetAllAccountingPackagesByGroupingNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises GetAllAccountingPackagesByGroupingNameCompleted with the int array
        /// inside the typed args.
        /// </summary>
        private void OnGetAllAccountingPackagesByGroupingNameOperationCompleted(object arg) {
            if ((this.GetAllAccountingPackagesByGroupingNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllAccountingPackagesByGroupingNameCompleted(this, new GetAllAccountingPackagesByGroupingNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The caller's current ServiceFormRegistrationInfo is sent up, and a refreshed one comes
        /// back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/RefreshFormRegistrationInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceFormRegistrationInfo RefreshFormRegistrationInfo(string key, ServiceFormRegistrationInfo oldinfo) {
            // oldinfo is serialized into the request XML, so the server sees only the members the
            // XML serializer writes out.
            object[] results = this.Invoke("RefreshFormRegistrationInfo", new object[] {
                        key,
                        oldinfo});
            // The returned object is a new instance built from the reply, not oldinfo. oldinfo is
            // left as it was, so callers must keep the return value.
            return ((ServiceFormRegistrationInfo)(results[0]));
        }
        
        public void RefreshFormRegistrationInfoAsync(string key, ServiceFormRegistrationInfo oldinfo) {
            this.RefreshFormRegistrationInfoAsync(key, oldinfo, null);
        }
        
        /// <summary>
        /// In the async form, the refreshed object arrives only in the completion args; oldinfo is
        /// not touched there either.
        /// </summary>
        public void RefreshFormRegistrationInfoAsync(string key, ServiceFormRegistrationInfo oldinfo, object userState) {
            if ((this.RefreshFormRegistrationInfoOperationCompleted == null)) {
                this.RefreshFormRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshFormRegistrationInfoOperationCompleted);
            }
            this.InvokeAsync("RefreshFormRegistrationInfo", new object[] {
                        key,
                        oldinfo}, this.RefreshFormRegistrationInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises RefreshFormRegistrationInfoCompleted with the new registration
        /// object.
        /// </summary>
        private void OnRefreshFormRegistrationInfoOperationCompleted(object arg) {
            if ((this.RefreshFormRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshFormRegistrationInfoCompleted(this, new RefreshFormRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetFormRegistrationInfo looks up form registrations by key, parent company id and
        /// theirid, and returns an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFormRegistrationInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceFormRegistrationInfo[] GetFormRegistrationInfo(string key, int parentcompanyid, string theirid) {
            // parentcompanyid (int) sits between two strings; the order key, parentcompanyid,
            // theirid must be kept.
            object[] results = this.Invoke("GetFormRegistrationInfo", new object[] {
                        key,
                        parentcompanyid,
                        theirid});
            return ((ServiceFormRegistrationInfo[])(results[0]));
        }
        
        public void GetFormRegistrationInfoAsync(string key, int parentcompanyid, string theirid) {
            this.GetFormRegistrationInfoAsync(key, parentcompanyid, theirid, null);
        }
        
        /// <summary>
        /// The completion for this call comes only through GetFormRegistrationInfoCompleted.
        /// </summary>
        public void GetFormRegistrationInfoAsync(string key, int parentcompanyid, string theirid, object userState) {
            if ((this.GetFormRegistrationInfoOperationCompleted == null)) {
                this.GetFormRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormRegistrationInfoOperationCompleted);
            }
            this.InvokeAsync("GetFormRegistrationInfo", new object[] {
                        key,
                        parentcompanyid,
                        theirid}, this.GetFormRegistrationInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Its typed args wrap a ServiceFormRegistrationInfo array.
        /// </summary>
        private void OnGetFormRegistrationInfoOperationCompleted(object arg) {
            if ((this.GetFormRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormRegistrationInfoCompleted(this, new GetFormRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetFormRegistrationInfo2 takes the same three inputs as GetFormRegistrationInfo but
        /// returns ServiceFormRegistrationInfo2 elements. It is a separate operation with its own
        /// callback field and its own event.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFormRegistrationInfo2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceFormRegistrationInfo2[] GetFormRegistrationInfo2(string key, int parentcompanyid, string theirid) {
            // The argument array is shaped exactly like GetFormRegistrationInfo's, but the
            // operation name differs, so the server routes it on its own.
            object[] results = this.Invoke("GetFormRegistrationInfo2", new object[] {
                        key,
                        parentcompanyid,
                        theirid});
            // The cast targets ServiceFormRegistrationInfo2[]. Mixing the result up with the other
            // registration array type would fail at this cast.
            return ((ServiceFormRegistrationInfo2[])(results[0]));
        }
        
        public void GetFormRegistrationInfo2Async(string key, int parentcompanyid, string theirid) {
            this.GetFormRegistrationInfo2Async(key, parentcompanyid, theirid, null);
        }
        
        /// <summary>
        /// The async starter uses its own cached callback, so completions of the two registration
        /// calls never mix.
        /// </summary>
        public void GetFormRegistrationInfo2Async(string key, int parentcompanyid, string theirid, object userState) {
            if ((this.GetFormRegistrationInfo2OperationCompleted == null)) {
                this.GetFormRegistrationInfo2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormRegistrationInfo2OperationCompleted);
            }
            this.InvokeAsync("GetFormRegistrationInfo2", new object[] {
                        key,
                        parentcompanyid,
                        theirid}, this.GetFormRegistrationInfo2OperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises GetFormRegistrationInfo2Completed with the
        /// ServiceFormRegistrationInfo2 array.
        /// </summary>
        private void OnGetFormRegistrationInfo2OperationCompleted(object arg) {
            if ((this.GetFormRegistrationInfo2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormRegistrationInfo2Completed(this, new GetFormRegistrationInfo2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// FormsUsageRequest sends ten values and gets back one string. reportingdate is a string,
        /// not a DateTime, so its format is whatever the caller builds.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/FormsUsageRequest", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string FormsUsageRequest(string key, int companyid, string theirid, string companyname, string taxtype, int entities, string reportingdate, string regcode, int acctpackid, string regcompanyname) {
            // Ints and strings are interleaved: companyid is second, entities sixth and acctpackid
            // ninth. Keeping this exact order matters most here, because several neighbouring
            // strings could be swapped without any compile error.
            object[] results = this.Invoke("FormsUsageRequest", new object[] {
                        key,
                        companyid,
                        theirid,
                        companyname,
                        taxtype,
                        entities,
                        reportingdate,
                        regcode,
                        acctpackid,
                        regcompanyname});
            // A null reply slot casts to a null string.
            return ((string)(results[0]));
        }
        
        public void FormsUsageRequestAsync(string key, int companyid, string theirid, string companyname, string taxtype, int entities, string reportingdate, string regcode, int acctpackid, string regcompanyname) {
            this.FormsUsageRequestAsync(key, companyid, theirid, companyname, taxtype, entities, reportingdate, regcode, acctpackid, regcompanyname, null);
        }
        
        /// <summary>
        /// The async starter must list the ten values in the same order as the blocking call.
        /// </summary>
        public void FormsUsageRequestAsync(string key, int companyid, string theirid, string companyname, string taxtype, int entities, string reportingdate, string regcode, int acctpackid, string regcompanyname, object userState) {
            if ((this.FormsUsageRequestOperationCompleted == null)) {
                this.FormsUsageRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormsUsageRequestOperationCompleted);
            }
            // These are the same ten values in the same slots as the blocking array, followed by
            // the cached callback and userState.
            this.InvokeAsync("FormsUsageRequest", new object[] {
                        key,
                        companyid,
                        theirid,
                        companyname,
                        taxtype,
                        entities,
                        reportingdate,
                        regcode,
                        acctpackid,
                        regcompanyname}, this.FormsUsageRequestOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises FormsUsageRequestCompleted with the string result inside the typed
        /// args.
        /// </summary>
        private void OnFormsUsageRequestOperationCompleted(object arg) {
            if ((this.FormsUsageRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FormsUsageRequestCompleted(this, new FormsUsageRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The pieces of the action string, including the trailing empty string, join into one
        /// action text at compile time.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/IsAuthorizedForBinaryStream" +
            "", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsAuthorizedForBinaryStream(string key, int companyID) {
            // This check sends only the key and the company id.
            object[] results = this.Invoke("IsAuthorizedForBinaryStream", new object[] {
                        key,
                        companyID});
            // The reply is unboxed straight to bool, so a missing or mistyped reply throws instead
            // of reading as false.
            return ((bool)(results[0]));
        }
        
        public void IsAuthorizedForBinaryStreamAsync(string key, int companyID) {
            this.IsAuthorizedForBinaryStreamAsync(key, companyID, null);
        }
        
        /// <summary>
        /// A caller that needs both rights checks can start this one and the 1099-only one side by
        /// side, because each has its own callback and event.
        /// </summary>
        public void IsAuthorizedForBinaryStreamAsync(string key, int companyID, object userState) {
            if ((this.IsAuthorizedForBinaryStreamOperationCompleted == null)) {
                this.IsAuthorizedForBinaryStreamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAuthorizedForBinaryStreamOperationCompleted);
            }
            this.InvokeAsync("IsAuthorizedForBinaryStream", new object[] {
                        key,
                        companyID}, this.IsAuthorizedForBinaryStreamOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises IsAuthorizedForBinaryStreamCompleted with the bool result.
        /// </summary>
        private void OnIsAuthorizedForBinaryStreamOperationCompleted(object arg) {
            if ((this.IsAuthorizedForBinaryStreamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsAuthorizedForBinaryStreamCompleted(this, new IsAuthorizedForBinaryStreamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The split falls in the middle of a word; the joined string is what goes into the
        /// SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/IsAuthorizedForBinaryStrea" +
            "m1099Only", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsAuthorizedForBinaryStream1099Only(string key, int companyID) {
            // Same inputs as IsAuthorizedForBinaryStream but a different operation name, so the
            // server answers this separate check.
            object[] results = this.Invoke("IsAuthorizedForBinaryStream1099Only", new object[] {
                        key,
                        companyID});
            // The result is unboxed to bool in the same way as the other rights check.
            return ((bool)(results[0]));
        }
        
        public void IsAuthorizedForBinaryStream1099OnlyAsync(string key, int companyID) {
            this.IsAuthorizedForBinaryStream1099OnlyAsync(key, companyID, null);
        }
        
        /// <summary>
        /// The async starter uses its own cached callback field, separate from the other rights
        /// check.
        /// </summary>
        public void IsAuthorizedForBinaryStream1099OnlyAsync(string key, int companyID, object userState) {
            if ((this.IsAuthorizedForBinaryStream1099OnlyOperationCompleted == null)) {
                this.IsAuthorizedForBinaryStream1099OnlyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAuthorizedForBinaryStream1099OnlyOperationCompleted);
            }
            this.InvokeAsync("IsAuthorizedForBinaryStream1099Only", new object[] {
                        key,
                        companyID}, this.IsAuthorizedForBinaryStream1099OnlyOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises IsAuthorizedForBinaryStream1099OnlyCompleted with its own typed args.
        /// </summary>
        private void OnIsAuthorizedForBinaryStream1099OnlyOperationCompleted(object arg) {
            if ((this.IsAuthorizedForBinaryStream1099OnlyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsAuthorizedForBinaryStream1099OnlyCompleted(this, new IsAuthorizedForBinaryStream1099OnlyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetEmptyEFileInfo takes no arguments and returns the same EFileInfo type that both store
        /// operations accept.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEmptyEFileInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EFileInfo GetEmptyEFileInfo() {
            // An empty array is passed because Invoke always needs an argument array; the request
            // wrapper element then has no children.
            object[] results = this.Invoke("GetEmptyEFileInfo", new object[0]);
            return ((EFileInfo)(results[0]));
        }
        
        public void GetEmptyEFileInfoAsync() {
            this.GetEmptyEFileInfoAsync(null);
        }
        
        /// <summary>
        /// Again an empty argument array is passed, this time with the cached callback and
        /// userState.
        /// </summary>
        public void GetEmptyEFileInfoAsync(object userState) {
            if ((this.GetEmptyEFileInfoOperationCompleted == null)) {
                this.GetEmptyEFileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEmptyEFileInfoOperationCompleted);
            }
            this.InvokeAsync("GetEmptyEFileInfo", new object[0], this.GetEmptyEFileInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises GetEmptyEFileInfoCompleted with the EFileInfo result.
        /// </summary>
        private void OnGetEmptyEFileInfoOperationCompleted(object arg) {
            if ((this.GetEmptyEFileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEmptyEFileInfoCompleted(this, new GetEmptyEFileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// StoreEFileSubmissionEncrypted2 uploads an EFileInfo together with a company name and
        /// returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/StoreEFileSubmissionEncryp" +
            "ted2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StoreEFileSubmissionEncrypted2(string key, EFileInfo einfo, string CompName) {
            // einfo is serialized to XML inside the request. CompName must stay in the third slot
            // to line up with the third parameter.
            this.Invoke("StoreEFileSubmissionEncrypted2", new object[] {
                        key,
                        einfo,
                        CompName});
        }
        
        public void StoreEFileSubmissionEncrypted2Async(string key, EFileInfo einfo, string CompName) {
            this.StoreEFileSubmissionEncrypted2Async(key, einfo, CompName, null);
        }
        
        /// <summary>
        /// The async upload keeps the same key, einfo, CompName order as the blocking form.
        /// </summary>
        public void StoreEFileSubmissionEncrypted2Async(string key, EFileInfo einfo, string CompName, object userState) {
            if ((this.StoreEFileSubmissionEncrypted2OperationCompleted == null)) {
                this.StoreEFileSubmissionEncrypted2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoreEFileSubmissionEncrypted2OperationCompleted);
            }
            this.InvokeAsync("StoreEFileSubmissionEncrypted2", new object[] {
                        key,
                        einfo,
                        CompName}, this.StoreEFileSubmissionEncrypted2OperationCompleted, userState);
        }
        
        /// <summary>
        /// There is no result to carry, so the handler below builds only the plain completion args.
        /// </summary>
        private void OnStoreEFileSubmissionEncrypted2OperationCompleted(object arg) {
            if ((this.StoreEFileSubmissionEncrypted2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With plain AsyncCompletedEventArgs, only Error shows a failed upload, so a
                // handler that skips it cannot tell success from failure.
                this.StoreEFileSubmissionEncrypted2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// StoreEFileSubmissionEncrypted takes only the key and the EFileInfo, without a company
        /// name, and is a separate operation from the three-argument one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/StoreEFileSubmissionEncryp" +
            "ted", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StoreEFileSubmissionEncrypted(string key, EFileInfo einfo) {
            // The reply has no return value, so Invoke's result is not read.
            this.Invoke("StoreEFileSubmissionEncrypted", new object[] {
                        key,
                        einfo});
        }
        
        public void StoreEFileSubmissionEncryptedAsync(string key, EFileInfo einfo) {
            this.StoreEFileSubmissionEncryptedAsync(key, einfo, null);
        }
        
        /// <summary>
        /// This async form has its own callback field and event, separate from the three-argument
        /// upload.
        /// </summary>
        public void StoreEFileSubmissionEncryptedAsync(string key, EFileInfo einfo, object userState) {
            if ((this.StoreEFileSubmissionEncryptedOperationCompleted == null)) {
                this.StoreEFileSubmissionEncryptedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoreEFileSubmissionEncryptedOperationCompleted);
            }
            this.InvokeAsync("StoreEFileSubmissionEncrypted", new object[] {
                        key,
                        einfo}, this.StoreEFileSubmissionEncryptedOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler raises StoreEFileSubmissionEncryptedCompleted only when it has subscribers;
        /// otherwise an upload failure goes unnoticed.
        /// </summary>
        private void OnStoreEFileSubmissionEncryptedOperationCompleted(object arg) {
            if ((this.StoreEFileSubmissionEncryptedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with the other upload, Error is the only field that reports a failure.
                this.StoreEFileSubmissionEncryptedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
