/*
 * Exposes a block of remote SOAP operations on the GSService client proxy. They cover file update
 * downloads, file metadata, company lookups, form specifications, an automated file submission and
 * several account settings. Each operation has a blocking method that packs its arguments into an
 * object array, passes it to the inherited Invoke call and casts the first returned element to the
 * declared type. Most operations also have two Async overloads that start the same call without
 * waiting, plus a private handler that turns the library's generic completion data into a typed
 * event. Each operation keeps one completion delegate field, built on the first async call and
 * reused afterwards. Every call sends the caller's key as its first argument.
 */
namespace XLS_GOConnector.GSServiceSpace {
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetUpdatedFile", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetUpdatedFile(string key, string productname, string filename) {
            // Invoke sends a document/literal SOAP request and blocks until the reply arrives.
            // Because the parameter style is Wrapped, the values become child elements of a
            // wrapper element named after the operation, in the order of this array. The string
            // must match this method's own name, because the library looks up the SOAP settings on
            // the method of that name that carries the attribute above. A SOAP fault from the
            // server is thrown here as an exception rather than returned.
            object[] results = this.Invoke("GetUpdatedFile", new object[] {
                        key,
                        productname,
                        filename});
            // Invoke puts the return value first and then any out values. This operation has none,
            // so the array holds one element. The base64Binary attribute on the return makes the
            // serializer decode the base64 text in the reply, so results[0] already holds the raw
            // bytes and the cast only restores the static type.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUpdatedFileAsync(string key, string productname, string filename) {
            // Forwards with a null userState, so a completion handler reached through this
            // overload gets no state object to tell overlapping GetUpdatedFile calls apart.
            this.GetUpdatedFileAsync(key, productname, filename, null);
        }
        
        /// <remarks/>
        public void GetUpdatedFileAsync(string key, string productname, string filename, object userState) {
            // The completion delegate is created only when this field is still null, so it is
            // built on the first async call and shared by every later one.
            if ((this.GetUpdatedFileOperationCompleted == null)) {
                // The delegate points at OnGetUpdatedFileOperationCompleted, which the library
                // calls once the reply has been read or the call has failed.
                this.GetUpdatedFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdatedFileOperationCompleted);
            }
            // InvokeAsync returns at once. The library captures the calling thread's
            // synchronization context, so the completion callback runs on that context, such as
            // the UI thread of a forms application, when one exists. Give each call that may
            // overlap with another its own userState, because the library rejects a new call whose
            // state object is still in use by a pending one.
            this.InvokeAsync("GetUpdatedFile", new object[] {
                        key,
                        productname,
                        filename}, this.GetUpdatedFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetUpdatedFileCompleted with the outcome of an async GetUpdatedFile call. Apart
        /// from event subscription, this handler is reached only through the delegate stored by
        /// GetUpdatedFileAsync.
        /// </summary>
        private void OnGetUpdatedFileOperationCompleted(object arg) {
            // With no subscriber attached, the outcome is dropped, including any error or
            // cancellation, and nothing else reports it.
            if ((this.GetUpdatedFileCompleted != null)) {
                // The library always hands this callback an InvokeCompletedEventArgs, so the cast
                // holds for any call started through InvokeAsync above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, the Cancelled flag and UserState are copied unchanged into the
                // typed arguments. A subscriber should check Error and Cancelled before it relies
                // on the results.
                this.GetUpdatedFileCompleted(this, new GetUpdatedFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFileInfos2", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SerFileInfo[] GetFileInfos2(string key, WSFileInfoRequest[] infoRequests) {
            // Sends the key and the whole infoRequests array in one request. The serializer writes
            // the array's items as XML under a parameter element named infoRequests, so the server
            // receives every request in a single round trip.
            object[] results = this.Invoke("GetFileInfos2", new object[] {
                        key,
                        infoRequests});
            // results[0] is the deserialized SerFileInfo array. With no out parameters, index 0 is
            // the only element Invoke returns.
            return ((SerFileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFileInfos2Async(string key, WSFileInfoRequest[] infoRequests) {
            // Forwards with a null userState to the three-argument overload below.
            this.GetFileInfos2Async(key, infoRequests, null);
        }
        
        /// <remarks/>
        public void GetFileInfos2Async(string key, WSFileInfoRequest[] infoRequests, object userState) {
            // Builds the GetFileInfos2 completion delegate once and keeps it for later async
            // calls.
            if ((this.GetFileInfos2OperationCompleted == null)) {
                this.GetFileInfos2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileInfos2OperationCompleted);
            }
            // Starts the same request as GetFileInfos2 without blocking. The infoRequests array is
            // serialized only when the request is sent, so changing its items before then may
            // change what the server receives.
            this.InvokeAsync("GetFileInfos2", new object[] {
                        key,
                        infoRequests}, this.GetFileInfos2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the library's completion data for GetFileInfos2 into the typed
        /// GetFileInfos2Completed event.
        /// </summary>
        private void OnGetFileInfos2OperationCompleted(object arg) {
            // When nobody has subscribed to GetFileInfos2Completed, the result and any error are
            // discarded.
            if ((this.GetFileInfos2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes on the raw Results array together with the error, cancel flag and caller
                // state.
                this.GetFileInfos2Completed(this, new GetFileInfos2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFileInfos", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SerFileInfo[] GetFileInfos(string key, string productname) {
            // Unlike GetFileInfos2, this operation takes a single product name string instead of
            // an array of request objects. The request body therefore carries just two elements,
            // key and productname.
            object[] results = this.Invoke("GetFileInfos", new object[] {
                        key,
                        productname});
            // The reply's array element is deserialized into SerFileInfo objects, and the cast
            // restores the typed array from the object slot.
            return ((SerFileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFileInfosAsync(string key, string productname) {
            // Delegates with no userState, so handlers see null state for calls started here.
            this.GetFileInfosAsync(key, productname, null);
        }
        
        /// <remarks/>
        public void GetFileInfosAsync(string key, string productname, object userState) {
            // Lazily creates the GetFileInfos completion delegate, so repeated async calls do not
            // allocate a new one.
            if ((this.GetFileInfosOperationCompleted == null)) {
                this.GetFileInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileInfosOperationCompleted);
            }
            // The argument order, key then productname, must stay the same as in the blocking
            // GetFileInfos, because both describe the same wrapped request.
            this.InvokeAsync("GetFileInfos", new object[] {
                        key,
                        productname}, this.GetFileInfosOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion callback for GetFileInfos into the typed GetFileInfosCompleted
        /// event.
        /// </summary>
        private void OnGetFileInfosOperationCompleted(object arg) {
            // Skips raising the event when no handler is attached, so the outcome is lost in that
            // case.
            if ((this.GetFileInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileInfosCompleted(this, new GetFileInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/RefreshUpdateVersions", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RefreshUpdateVersions(string key) {
            // Sends only the key and waits for the reply.
            object[] results = this.Invoke("RefreshUpdateVersions", new object[] {
                        key});
            // The reply is a single string in the return slot, cast back from object.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RefreshUpdateVersionsAsync(string key) {
            // Calls the two-argument overload with a null userState.
            this.RefreshUpdateVersionsAsync(key, null);
        }
        
        /// <remarks/>
        public void RefreshUpdateVersionsAsync(string key, object userState) {
            // One shared delegate serves every RefreshUpdateVersions async call made on this proxy
            // instance.
            if ((this.RefreshUpdateVersionsOperationCompleted == null)) {
                this.RefreshUpdateVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshUpdateVersionsOperationCompleted);
            }
            // Starts RefreshUpdateVersions asynchronously; its outcome comes back only through
            // RefreshUpdateVersionsCompleted.
            this.InvokeAsync("RefreshUpdateVersions", new object[] {
                        key}, this.RefreshUpdateVersionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the generic completion data in RefreshUpdateVersionsCompletedEventArgs and raises
        /// the event.
        /// </summary>
        private void OnRefreshUpdateVersionsOperationCompleted(object arg) {
            if ((this.RefreshUpdateVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshUpdateVersionsCompleted(this, new RefreshUpdateVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetCompanyApplicationInfos", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos(string key, int parentCompanyID) {
            // parentCompanyID is an int, so the serializer writes it as XML integer text. For
            // example, 42 is sent as the element text 42.
            object[] results = this.Invoke("GetCompanyApplicationInfos", new object[] {
                        key,
                        parentCompanyID});
            // Casts the deserialized GOUpdaterCompanyApplicationInfo array out of the
            // single-element results array.
            return ((GOUpdaterCompanyApplicationInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyApplicationInfosAsync(string key, int parentCompanyID) {
            // Forwards with a null userState.
            this.GetCompanyApplicationInfosAsync(key, parentCompanyID, null);
        }
        
        /// <remarks/>
        public void GetCompanyApplicationInfosAsync(string key, int parentCompanyID, object userState) {
            // The completion delegate for this operation is created once, on the first async
            // request.
            if ((this.GetCompanyApplicationInfosOperationCompleted == null)) {
                this.GetCompanyApplicationInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyApplicationInfosOperationCompleted);
            }
            // Arguments go in the same order as the blocking call: key, then parentCompanyID.
            this.InvokeAsync("GetCompanyApplicationInfos", new object[] {
                        key,
                        parentCompanyID}, this.GetCompanyApplicationInfosOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCompanyApplicationInfosCompleted with the typed outcome when a handler is
        /// attached.
        /// </summary>
        private void OnGetCompanyApplicationInfosOperationCompleted(object arg) {
            if ((this.GetCompanyApplicationInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyApplicationInfosCompleted(this, new GetCompanyApplicationInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetCompanyArgumentUpdates", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GOUpdaterCompanyArgumentsInfos[] GetCompanyArgumentUpdates(string key, int ParentCompanyID) {
            // With wrapped literal style, each element name in the request follows the parameter
            // name. This parameter is sent as ParentCompanyID, with a capital P, and XML names are
            // case-sensitive, so renaming the parameter changes the element the server receives.
            object[] results = this.Invoke("GetCompanyArgumentUpdates", new object[] {
                        key,
                        ParentCompanyID});
            // The return slot holds a GOUpdaterCompanyArgumentsInfos array, restored by the cast.
            return ((GOUpdaterCompanyArgumentsInfos[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyArgumentUpdatesAsync(string key, int ParentCompanyID) {
            // Passes a null userState through to the full overload.
            this.GetCompanyArgumentUpdatesAsync(key, ParentCompanyID, null);
        }
        
        /// <remarks/>
        public void GetCompanyArgumentUpdatesAsync(string key, int ParentCompanyID, object userState) {
            // Creates the GetCompanyArgumentUpdates completion delegate only on first use.
            if ((this.GetCompanyArgumentUpdatesOperationCompleted == null)) {
                this.GetCompanyArgumentUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyArgumentUpdatesOperationCompleted);
            }
            // Non-blocking counterpart of GetCompanyArgumentUpdates; the result arrives through
            // GetCompanyArgumentUpdatesCompleted.
            this.InvokeAsync("GetCompanyArgumentUpdates", new object[] {
                        key,
                        ParentCompanyID}, this.GetCompanyArgumentUpdatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the library's completion callback into the typed
        /// GetCompanyArgumentUpdatesCompleted event.
        /// </summary>
        private void OnGetCompanyArgumentUpdatesOperationCompleted(object arg) {
            if ((this.GetCompanyArgumentUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyArgumentUpdatesCompleted(this, new GetCompanyArgumentUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetParentCompanyID", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetParentCompanyID(string key, string regCode) {
            // Sends the key and regCode strings and waits for the integer reply.
            object[] results = this.Invoke("GetParentCompanyID", new object[] {
                        key,
                        regCode});
            // results[0] holds a boxed int, and the cast unboxes it, so the reply's value must
            // deserialize as an int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetParentCompanyIDAsync(string key, string regCode) {
            // Forwards with a null userState.
            this.GetParentCompanyIDAsync(key, regCode, null);
        }
        
        /// <remarks/>
        public void GetParentCompanyIDAsync(string key, string regCode, object userState) {
            // Builds the completion delegate on the first async call and keeps it for the rest of
            // the proxy's life.
            if ((this.GetParentCompanyIDOperationCompleted == null)) {
                this.GetParentCompanyIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetParentCompanyIDOperationCompleted);
            }
            // Starts GetParentCompanyID without blocking. The int result is handed to
            // GetParentCompanyIDCompleted subscribers rather than returned.
            this.InvokeAsync("GetParentCompanyID", new object[] {
                        key,
                        regCode}, this.GetParentCompanyIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetParentCompanyIDCompleted with the error, cancel flag, state and raw results of
        /// the call.
        /// </summary>
        private void OnGetParentCompanyIDOperationCompleted(object arg) {
            if ((this.GetParentCompanyIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetParentCompanyIDCompleted(this, new GetParentCompanyIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetCompanyName", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCompanyName(string key, int ParentCompanyID) {
            // ParentCompanyID keeps its capitalised element name here, as in
            // GetCompanyArgumentUpdates, so both operations send the company id under the same
            // element name.
            object[] results = this.Invoke("GetCompanyName", new object[] {
                        key,
                        ParentCompanyID});
            // The company name comes back as a string in the single return slot.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyNameAsync(string key, int ParentCompanyID) {
            // Calls the state-taking overload with a null userState.
            this.GetCompanyNameAsync(key, ParentCompanyID, null);
        }
        
        /// <remarks/>
        public void GetCompanyNameAsync(string key, int ParentCompanyID, object userState) {
            // Lazily creates the completion delegate for GetCompanyName.
            if ((this.GetCompanyNameOperationCompleted == null)) {
                this.GetCompanyNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyNameOperationCompleted);
            }
            // Async counterpart of GetCompanyName with the same argument order.
            this.InvokeAsync("GetCompanyName", new object[] {
                        key,
                        ParentCompanyID}, this.GetCompanyNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCompanyNameCompleted only when it has subscribers.
        /// </summary>
        private void OnGetCompanyNameOperationCompleted(object arg) {
            if ((this.GetCompanyNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyNameCompleted(this, new GetCompanyNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetAvailableForms2", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceFormSpecInfo2[] GetAvailableForms2(string key, int companyid) {
            // Here the company id parameter is lowercase companyid, so its request element differs
            // in case from the ParentCompanyID element used by the company lookups above.
            object[] results = this.Invoke("GetAvailableForms2", new object[] {
                        key,
                        companyid});
            // Casts the reply to a ServiceFormSpecInfo2 array.
            return ((ServiceFormSpecInfo2[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAvailableForms2Async(string key, int companyid) {
            // Forwards with a null userState.
            this.GetAvailableForms2Async(key, companyid, null);
        }
        
        /// <remarks/>
        public void GetAvailableForms2Async(string key, int companyid, object userState) {
            // Creates the completion delegate for GetAvailableForms2 once and reuses it
            // afterwards.
            if ((this.GetAvailableForms2OperationCompleted == null)) {
                this.GetAvailableForms2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableForms2OperationCompleted);
            }
            // Starts GetAvailableForms2 without blocking; the forms list arrives through
            // GetAvailableForms2Completed.
            this.InvokeAsync("GetAvailableForms2", new object[] {
                        key,
                        companyid}, this.GetAvailableForms2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the completion data for GetAvailableForms2 into its typed event.
        /// </summary>
        private void OnGetAvailableForms2OperationCompleted(object arg) {
            if ((this.GetAvailableForms2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableForms2Completed(this, new GetAvailableForms2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetAvailableForms", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceFormSpecInfo[] GetAvailableForms(string key) {
            // Sends only the key, unlike GetAvailableForms2, which also sends a company id.
            object[] results = this.Invoke("GetAvailableForms", new object[] {
                        key});
            // Returns the deserialized ServiceFormSpecInfo array from the first result slot.
            return ((ServiceFormSpecInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAvailableFormsAsync(string key) {
            // Delegates with a null userState.
            this.GetAvailableFormsAsync(key, null);
        }
        
        /// <remarks/>
        public void GetAvailableFormsAsync(string key, object userState) {
            // The completion delegate is built on the first async GetAvailableForms call.
            if ((this.GetAvailableFormsOperationCompleted == null)) {
                this.GetAvailableFormsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableFormsOperationCompleted);
            }
            // Async form of GetAvailableForms; the result is delivered only through its completion
            // event.
            this.InvokeAsync("GetAvailableForms", new object[] {
                        key}, this.GetAvailableFormsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetAvailableFormsCompleted with the typed outcome.
        /// </summary>
        private void OnGetAvailableFormsOperationCompleted(object arg) {
            if ((this.GetAvailableFormsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableFormsCompleted(this, new GetAvailableFormsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFormSpecFromInfo", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormSpecFromInfo(string key, string formtaxtype, int year, string formtype) {
            // Sends four values in this fixed order: key, formtaxtype, year and formtype. The year
            // goes as an int, so 2020 is sent as the element text 2020.
            object[] results = this.Invoke("GetFormSpecFromInfo", new object[] {
                        key,
                        formtaxtype,
                        year,
                        formtype});
            // The base64 payload in the reply is decoded by the serializer, so the caller receives
            // raw bytes.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFormSpecFromInfoAsync(string key, string formtaxtype, int year, string formtype) {
            // Passes the four arguments on, with a null userState.
            this.GetFormSpecFromInfoAsync(key, formtaxtype, year, formtype, null);
        }
        
        /// <remarks/>
        public void GetFormSpecFromInfoAsync(string key, string formtaxtype, int year, string formtype, object userState) {
            // Creates the completion delegate for GetFormSpecFromInfo only once.
            if ((this.GetFormSpecFromInfoOperationCompleted == null)) {
                this.GetFormSpecFromInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormSpecFromInfoOperationCompleted);
            }
            // The argument array must keep the same order as in the blocking call, because the
            // wrapped request writes elements in array order.
            this.InvokeAsync("GetFormSpecFromInfo", new object[] {
                        key,
                        formtaxtype,
                        year,
                        formtype}, this.GetFormSpecFromInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetFormSpecFromInfoCompleted when anyone is listening.
        /// </summary>
        private void OnGetFormSpecFromInfoOperationCompleted(object arg) {
            if ((this.GetFormSpecFromInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormSpecFromInfoCompleted(this, new GetFormSpecFromInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFormSpec", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormSpec(string key, int formspecid) {
            // Fetches a form specification by its integer id, where GetFormSpecFromInfo looks one
            // up by tax type, year and form type.
            object[] results = this.Invoke("GetFormSpec", new object[] {
                        key,
                        formspecid});
            // As with the other byte replies, the bytes are already base64-decoded when they reach
            // the cast.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFormSpecAsync(string key, int formspecid) {
            // Forwards with a null userState.
            this.GetFormSpecAsync(key, formspecid, null);
        }
        
        /// <remarks/>
        public void GetFormSpecAsync(string key, int formspecid, object userState) {
            // Builds the completion delegate for GetFormSpec on first use.
            if ((this.GetFormSpecOperationCompleted == null)) {
                this.GetFormSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormSpecOperationCompleted);
            }
            // Starts GetFormSpec asynchronously; the bytes come back through GetFormSpecCompleted.
            this.InvokeAsync("GetFormSpec", new object[] {
                        key,
                        formspecid}, this.GetFormSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion callback into GetFormSpecCompleted.
        /// </summary>
        private void OnGetFormSpecOperationCompleted(object arg) {
            if ((this.GetFormSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormSpecCompleted(this, new GetFormSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/SubmitAutoMailFile", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SubmitAutoMailFile(string key, int parentcompanyid, string formtaxtype, string TheirID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] file, string contactname, string contactemail, string contactphone, string totalstring) {
            // Sends nine values in the signature's order. The file parameter carries the
            // base64Binary attribute, so its bytes travel as base64 text that is about a third
            // larger: 3,000 bytes of file become 4,000 characters in the request body. The whole
            // request is built and sent inside this one blocking call.
            object[] results = this.Invoke("SubmitAutoMailFile", new object[] {
                        key,
                        parentcompanyid,
                        formtaxtype,
                        TheirID,
                        file,
                        contactname,
                        contactemail,
                        contactphone,
                        totalstring});
            // The server's reply to the submission is a single string in the return slot.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SubmitAutoMailFileAsync(string key, int parentcompanyid, string formtaxtype, string TheirID, byte[] file, string contactname, string contactemail, string contactphone, string totalstring) {
            // Forwards all nine values plus a null userState to the full overload.
            this.SubmitAutoMailFileAsync(key, parentcompanyid, formtaxtype, TheirID, file, contactname, contactemail, contactphone, totalstring, null);
        }
        
        /// <remarks/>
        public void SubmitAutoMailFileAsync(string key, int parentcompanyid, string formtaxtype, string TheirID, byte[] file, string contactname, string contactemail, string contactphone, string totalstring, object userState) {
            // Creates the completion delegate for SubmitAutoMailFile once per proxy instance.
            if ((this.SubmitAutoMailFileOperationCompleted == null)) {
                this.SubmitAutoMailFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitAutoMailFileOperationCompleted);
            }
            // The argument array must list the nine values in the same order as the blocking call.
            // Swapping two string arguments here would still compile but would send each value
            // under the wrong element.
            this.InvokeAsync("SubmitAutoMailFile", new object[] {
                        key,
                        parentcompanyid,
                        formtaxtype,
                        TheirID,
                        file,
                        contactname,
                        contactemail,
                        contactphone,
                        totalstring}, this.SubmitAutoMailFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SubmitAutoMailFileCompleted with the outcome of an async submission.
        /// </summary>
        private void OnSubmitAutoMailFileOperationCompleted(object arg) {
            // With no subscriber attached, the server's reply and any failure of the submission
            // are discarded.
            if ((this.SubmitAutoMailFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitAutoMailFileCompleted(this, new SubmitAutoMailFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetBDSCode", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetBDSCode(string key, int parentcompanyid) {
            // Sends the key and the parent company id and waits for a string reply.
            object[] results = this.Invoke("GetBDSCode", new object[] {
                        key,
                        parentcompanyid});
            // Casts the single returned value to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetBDSCodeAsync(string key, int parentcompanyid) {
            // Forwards with a null userState.
            this.GetBDSCodeAsync(key, parentcompanyid, null);
        }
        
        /// <remarks/>
        public void GetBDSCodeAsync(string key, int parentcompanyid, object userState) {
            // Lazily creates the completion delegate for GetBDSCode.
            if ((this.GetBDSCodeOperationCompleted == null)) {
                this.GetBDSCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBDSCodeOperationCompleted);
            }
            // Non-blocking form of GetBDSCode with the same two arguments.
            this.InvokeAsync("GetBDSCode", new object[] {
                        key,
                        parentcompanyid}, this.GetBDSCodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the completion data for GetBDSCode into its typed event.
        /// </summary>
        private void OnGetBDSCodeOperationCompleted(object arg) {
            if ((this.GetBDSCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBDSCodeCompleted(this, new GetBDSCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetIRSPassword", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetIRSPassword(string key) {
            // Takes only the key and returns the string the server sends back.
            object[] results = this.Invoke("GetIRSPassword", new object[] {
                        key});
            // The single return slot is cast to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetIRSPasswordAsync(string key) {
            // Calls the overload that takes a state object, passing null.
            this.GetIRSPasswordAsync(key, null);
        }
        
        /// <remarks/>
        public void GetIRSPasswordAsync(string key, object userState) {
            // Creates the completion delegate for GetIRSPassword on first use.
            if ((this.GetIRSPasswordOperationCompleted == null)) {
                this.GetIRSPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIRSPasswordOperationCompleted);
            }
            // Starts GetIRSPassword without blocking; its result reaches only
            // GetIRSPasswordCompleted subscribers.
            this.InvokeAsync("GetIRSPassword", new object[] {
                        key}, this.GetIRSPasswordOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetIRSPasswordCompleted with the copied outcome.
        /// </summary>
        private void OnGetIRSPasswordOperationCompleted(object arg) {
            if ((this.GetIRSPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIRSPasswordCompleted(this, new GetIRSPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFIREContactName", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFIREContactName(string key) {
            // Sends just the key; the reply is a single string.
            object[] results = this.Invoke("GetFIREContactName", new object[] {
                        key});
            // Casts the return slot to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFIREContactNameAsync(string key) {
            // Forwards with a null userState.
            this.GetFIREContactNameAsync(key, null);
        }
        
        /// <remarks/>
        public void GetFIREContactNameAsync(string key, object userState) {
            // Builds the GetFIREContactName completion delegate once.
            if ((this.GetFIREContactNameOperationCompleted == null)) {
                this.GetFIREContactNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFIREContactNameOperationCompleted);
            }
            // Async counterpart of GetFIREContactName.
            this.InvokeAsync("GetFIREContactName", new object[] {
                        key}, this.GetFIREContactNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetFIREContactNameCompleted when it has subscribers.
        /// </summary>
        private void OnGetFIREContactNameOperationCompleted(object arg) {
            if ((this.GetFIREContactNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFIREContactNameCompleted(this, new GetFIREContactNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFIREContactEmail", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFIREContactEmail(string key) {
            // Same shape as GetFIREContactName: the key goes out and a single string comes back.
            object[] results = this.Invoke("GetFIREContactEmail", new object[] {
                        key});
            // Casts the reply to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFIREContactEmailAsync(string key) {
            // Forwards with a null userState.
            this.GetFIREContactEmailAsync(key, null);
        }
        
        /// <remarks/>
        public void GetFIREContactEmailAsync(string key, object userState) {
            // Creates the completion delegate for GetFIREContactEmail on the first async call.
            if ((this.GetFIREContactEmailOperationCompleted == null)) {
                this.GetFIREContactEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFIREContactEmailOperationCompleted);
            }
            // Starts GetFIREContactEmail without blocking.
            this.InvokeAsync("GetFIREContactEmail", new object[] {
                        key}, this.GetFIREContactEmailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion callback into the typed GetFIREContactEmailCompleted event.
        /// </summary>
        private void OnGetFIREContactEmailOperationCompleted(object arg) {
            if ((this.GetFIREContactEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFIREContactEmailCompleted(this, new GetFIREContactEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetRecentChanges", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RecentChange[] GetRecentChanges(string key) {
            // Sends only the key and waits for an array of RecentChange objects.
            object[] results = this.Invoke("GetRecentChanges", new object[] {
                        key});
            // Restores the typed RecentChange array from the first result slot.
            return ((RecentChange[])(results[0]));
        }
        
        /// <remarks/>
        public void GetRecentChangesAsync(string key) {
            // Forwards with a null userState.
            this.GetRecentChangesAsync(key, null);
        }
        
        /// <remarks/>
        public void GetRecentChangesAsync(string key, object userState) {
            // The GetRecentChanges completion delegate is created once and then reused.
            if ((this.GetRecentChangesOperationCompleted == null)) {
                this.GetRecentChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentChangesOperationCompleted);
            }
            // Async form of GetRecentChanges; results arrive through GetRecentChangesCompleted.
            this.InvokeAsync("GetRecentChanges", new object[] {
                        key}, this.GetRecentChangesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetRecentChangesCompleted with the outcome of the call.
        /// </summary>
        private void OnGetRecentChangesOperationCompleted(object arg) {
            if ((this.GetRecentChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecentChangesCompleted(this, new GetRecentChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetWageBases", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WageBase[] GetWageBases(string key, int year) {
            // Sends the key and an int year, so 2021 is sent as the element text 2021, and waits
            // for an array of WageBase objects.
            object[] results = this.Invoke("GetWageBases", new object[] {
                        key,
                        year});
            // Casts the reply to a WageBase array.
            return ((WageBase[])(results[0]));
        }
        
        /// <remarks/>
        public void GetWageBasesAsync(string key, int year) {
            // Forwards to the overload that takes a state object, passing null, so handlers cannot
            // tell overlapping GetWageBases calls apart by state.
            this.GetWageBasesAsync(key, year, null);
        }
    }
}
