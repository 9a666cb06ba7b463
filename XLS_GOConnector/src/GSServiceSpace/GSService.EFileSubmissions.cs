/*
 * Wraps a set of remote SOAP operations as methods on a client proxy. Each operation comes as a
 * blocking call and as an event-based asynchronous pair. A blocking method packs its arguments
 * into an object array in parameter order and passes it, with the operation name, to the inherited
 * Invoke. It then unboxes the returned array: element 0 is the return value, and any later
 * elements fill the out parameters in order. Each full Async overload creates its operation's
 * SendOrPostCallback field on first use and starts InvokeAsync with it. When the call ends, the
 * matching private handler turns the library's InvokeCompletedEventArgs into that operation's
 * completed event, raised only when it has subscribers.
 */
namespace XLS_GOConnector.GSServiceSpace {
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/StoreEFileSubmission", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StoreEFileSubmission(string key, EFileInfo einfo) {
            // Invoke finds the operation by this method-name string among the proxy's own methods
            // and reads the SoapDocumentMethod settings above it, so the string must match the
            // method name exactly; renaming one without the other breaks the call. Under the
            // wrapped literal style each array element becomes a child of the request wrapper
            // element, so the order must follow the parameter list. The operation returns nothing,
            // so the result array is discarded, and a server fault surfaces here as an exception.
            this.Invoke("StoreEFileSubmission", new object[] {
                        key,
                        einfo});
        }
        
        /// <remarks/>
        public void StoreEFileSubmissionAsync(string key, EFileInfo einfo) {
            // Forwarding null as userState means the completed event reports a null UserState, so
            // a handler cannot tell this call apart from other overlapping calls started through
            // this overload.
            this.StoreEFileSubmissionAsync(key, einfo, null);
        }
        
        /// <remarks/>
        public void StoreEFileSubmissionAsync(string key, EFileInfo einfo, object userState) {
            // The callback delegate is built the first time any asynchronous store call runs on
            // this proxy and is kept in a field, so later calls reuse the same delegate instead of
            // allocating one per call.
            if ((this.StoreEFileSubmissionOperationCompleted == null)) {
                this.StoreEFileSubmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoreEFileSubmissionOperationCompleted);
            }
            // InvokeAsync returns at once without waiting for the reply. A failure is not thrown
            // here; it reaches the handler below as the Error value, and userState comes back
            // untouched as UserState.
            this.InvokeAsync("StoreEFileSubmission", new object[] {
                        key,
                        einfo}, this.StoreEFileSubmissionOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg arrives typed as object because SendOrPostCallback takes an object; it holds the
        /// library's InvokeCompletedEventArgs and is cast back before use.
        /// </summary>
        private void OnStoreEFileSubmissionOperationCompleted(object arg) {
            // With no subscriber the outcome, including any Error, is dropped without notice, so
            // callers that need to see failures must attach a handler before starting the call.
            if ((this.StoreEFileSubmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so plain AsyncCompletedEventArgs is enough: only
                // Error, Cancelled and UserState are passed on, and the Results array is never
                // read.
                this.StoreEFileSubmissionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/StoreEFileSubmission2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StoreEFileSubmission2(string key, EFileInfo einfo, string CompName) {
            // Sends three wrapper children in the order key, einfo, CompName. The extra CompName
            // element is what distinguishes this request from the two-argument store call.
            this.Invoke("StoreEFileSubmission2", new object[] {
                        key,
                        einfo,
                        CompName});
        }
        
        /// <remarks/>
        public void StoreEFileSubmission2Async(string key, EFileInfo einfo, string CompName) {
            // Forwards with a null userState, so overlapping calls made through this overload all
            // report the same null UserState on completion.
            this.StoreEFileSubmission2Async(key, einfo, CompName, null);
        }
        
        /// <remarks/>
        public void StoreEFileSubmission2Async(string key, EFileInfo einfo, string CompName, object userState) {
            // This operation keeps its own callback field, apart from the first store call's
            // field, so each completion is routed to its own handler and its own event.
            if ((this.StoreEFileSubmission2OperationCompleted == null)) {
                this.StoreEFileSubmission2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoreEFileSubmission2OperationCompleted);
            }
            // The argument array here must keep the same three-element order as the blocking form,
            // since both go through the same operation metadata.
            this.InvokeAsync("StoreEFileSubmission2", new object[] {
                        key,
                        einfo,
                        CompName}, this.StoreEFileSubmission2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous second store variant finishes, receiving the library's
        /// completion data as an object.
        /// </summary>
        private void OnStoreEFileSubmission2OperationCompleted(object arg) {
            if ((this.StoreEFileSubmission2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation again, so only error, cancellation and the caller's state are
                // forwarded to subscribers.
                this.StoreEFileSubmission2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/StoreEFileSubmission3", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StoreEFileSubmission3(string key, EFileInfo einfo, string CompName) {
            // Same argument layout as the second store variant, key, einfo, CompName, but it names
            // a different operation, and that name selects a different SOAPAction header from the
            // attribute above.
            this.Invoke("StoreEFileSubmission3", new object[] {
                        key,
                        einfo,
                        CompName});
        }
        
        /// <remarks/>
        public void StoreEFileSubmission3Async(string key, EFileInfo einfo, string CompName) {
            // Convenience overload that supplies null for userState and otherwise behaves like the
            // full overload below.
            this.StoreEFileSubmission3Async(key, einfo, CompName, null);
        }
        
        /// <remarks/>
        public void StoreEFileSubmission3Async(string key, EFileInfo einfo, string CompName, object userState) {
            // Lazily creates this operation's delegate, so the first asynchronous call pays the
            // allocation and later ones reuse it.
            if ((this.StoreEFileSubmission3OperationCompleted == null)) {
                this.StoreEFileSubmission3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoreEFileSubmission3OperationCompleted);
            }
            // Starts the third store variant without blocking; the delegate built above is what
            // the library calls when the reply or failure arrives.
            this.InvokeAsync("StoreEFileSubmission3", new object[] {
                        key,
                        einfo,
                        CompName}, this.StoreEFileSubmission3OperationCompleted, userState);
        }
        
        private void OnStoreEFileSubmission3OperationCompleted(object arg) {
            if ((this.StoreEFileSubmission3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only Error, Cancelled and UserState, because there is no return value
                // to expose.
                this.StoreEFileSubmission3Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SendEFileConfirmation3", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEFileConfirmation3(string key, EFileInfo einfo, string CompName) {
            // Takes the same three arguments as the third store variant and posts them in the same
            // order, but to the confirmation operation; nothing comes back except a possible fault
            // exception.
            this.Invoke("SendEFileConfirmation3", new object[] {
                        key,
                        einfo,
                        CompName});
        }
        
        /// <remarks/>
        public void SendEFileConfirmation3Async(string key, EFileInfo einfo, string CompName) {
            // Supplies a null userState, leaving handlers no per-call token to match completions
            // against.
            this.SendEFileConfirmation3Async(key, einfo, CompName, null);
        }
        
        /// <remarks/>
        public void SendEFileConfirmation3Async(string key, EFileInfo einfo, string CompName, object userState) {
            // The confirmation call has its own cached delegate, so its completion never fires a
            // store event by mistake.
            if ((this.SendEFileConfirmation3OperationCompleted == null)) {
                this.SendEFileConfirmation3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEFileConfirmation3OperationCompleted);
            }
            // Queues the confirmation request with the cached callback and the caller's state and
            // returns immediately.
            this.InvokeAsync("SendEFileConfirmation3", new object[] {
                        key,
                        einfo,
                        CompName}, this.SendEFileConfirmation3OperationCompleted, userState);
        }
        
        private void OnSendEFileConfirmation3OperationCompleted(object arg) {
            if ((this.SendEFileConfirmation3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The confirmation returns nothing, so plain AsyncCompletedEventArgs carries only
                // the outcome flags and state.
                this.SendEFileConfirmation3Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetLastEFileSubmission", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetLastEFileSubmission(string key, EFileInfo einfo) {
            // Sends key and einfo as two wrapper children; the reply array carries the server's
            // result as its single leading element.
            object[] results = this.Invoke("GetLastEFileSubmission", new object[] {
                        key,
                        einfo});
            // Element 0 is the return value; the cast unboxes it to DateTime, so the element must
            // hold a boxed DateTime for this to succeed.
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void GetLastEFileSubmissionAsync(string key, EFileInfo einfo) {
            // Supplies null for userState; the DateTime result is still delivered, inside the
            // event args rather than as a return value.
            this.GetLastEFileSubmissionAsync(key, einfo, null);
        }
        
        /// <remarks/>
        public void GetLastEFileSubmissionAsync(string key, EFileInfo einfo, object userState) {
            // Builds this operation's completion delegate once per proxy instance and reuses it
            // afterwards.
            if ((this.GetLastEFileSubmissionOperationCompleted == null)) {
                this.GetLastEFileSubmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLastEFileSubmissionOperationCompleted);
            }
            // Returns at once; the DateTime is only available later, in the completed event.
            this.InvokeAsync("GetLastEFileSubmission", new object[] {
                        key,
                        einfo}, this.GetLastEFileSubmissionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unpacks the library's completion data when the asynchronous last-submission query ends.
        /// </summary>
        private void OnGetLastEFileSubmissionOperationCompleted(object arg) {
            if ((this.GetLastEFileSubmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes invokeArgs.Results, the whole reply
                // array, into the typed args, so a handler reads the DateTime from element 0 of
                // that array.
                this.GetLastEFileSubmissionCompleted(this, new GetLastEFileSubmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/StartServerAppRunning", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool StartServerAppRunning(string key, string appName, string appFullPath) {
            // Sends three strings in the order key, appName, appFullPath; swapping them would
            // place each value under the wrong wrapper child.
            object[] results = this.Invoke("StartServerAppRunning", new object[] {
                        key,
                        appName,
                        appFullPath});
            // The reply's first element is unboxed to bool and returned directly.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void StartServerAppRunningAsync(string key, string appName, string appFullPath) {
            // Forwards with a null userState to the full overload.
            this.StartServerAppRunningAsync(key, appName, appFullPath, null);
        }
        
        /// <remarks/>
        public void StartServerAppRunningAsync(string key, string appName, string appFullPath, object userState) {
            // Creates and caches this operation's callback on first use so repeated starts share
            // one delegate.
            if ((this.StartServerAppRunningOperationCompleted == null)) {
                this.StartServerAppRunningOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartServerAppRunningOperationCompleted);
            }
            // Starts the request without blocking; the bool result later reaches subscribers
            // through the event args, not as a return value.
            this.InvokeAsync("StartServerAppRunning", new object[] {
                        key,
                        appName,
                        appFullPath}, this.StartServerAppRunningOperationCompleted, userState);
        }
        
        private void OnStartServerAppRunningOperationCompleted(object arg) {
            if ((this.StartServerAppRunningCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the whole Results array to the typed args, whose first element holds the
                // bool the blocking form would have returned.
                this.StartServerAppRunningCompleted(this, new StartServerAppRunningCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetGenericStatusNew", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetGenericStatusNew() {
            // new object[0] sends an empty wrapper element because the operation takes no
            // parameters; the reply is still an array whose element 0 is the bool.
            object[] results = this.Invoke("GetGenericStatusNew", new object[0]);
            // Unboxes the single result element to bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetGenericStatusNewAsync() {
            // The parameterless asynchronous form only adds a null userState.
            this.GetGenericStatusNewAsync(null);
        }
        
        /// <remarks/>
        public void GetGenericStatusNewAsync(object userState) {
            // Caches the completion delegate for the parameterless status call on first use.
            if ((this.GetGenericStatusNewOperationCompleted == null)) {
                this.GetGenericStatusNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGenericStatusNewOperationCompleted);
            }
            // An empty argument array is sent here as well, so the asynchronous request matches
            // the blocking one exactly.
            this.InvokeAsync("GetGenericStatusNew", new object[0], this.GetGenericStatusNewOperationCompleted, userState);
        }
        
        private void OnGetGenericStatusNewOperationCompleted(object arg) {
            if ((this.GetGenericStatusNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the full Results array in typed args so subscribers can read the bool from
                // element 0.
                this.GetGenericStatusNewCompleted(this, new GetGenericStatusNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetGenericEFileStatus", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetGenericEFileStatus(string submissionid, out string[] names, out string[] vals) {
            // Only submissionid is sent. names and vals are out parameters, which come back in the
            // reply but are not part of the request array.
            object[] results = this.Invoke("GetGenericEFileStatus", new object[] {
                        submissionid});
            // The reply array holds the return value first and then the out parameters in
            // declaration order, so index 1 is names and index 2 is vals. For a reply of true plus
            // two string arrays, results has three elements and names receives results[1].
            names = ((string[])(results[1]));
            // vals comes from index 2, after names; if the out parameters were reordered in the
            // signature, these indexes would have to change with them.
            vals = ((string[])(results[2]));
            // The bool at index 0 is read last, once both out parameters have been assigned as
            // every return path requires.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetGenericEFileStatusAsync(string submissionid) {
            // Forwards with a null userState; the asynchronous form has no out parameters, so
            // names and vals arrive inside the event's results instead.
            this.GetGenericEFileStatusAsync(submissionid, null);
        }
        
        /// <remarks/>
        public void GetGenericEFileStatusAsync(string submissionid, object userState) {
            // Caches this status operation's completion delegate on first use.
            if ((this.GetGenericEFileStatusOperationCompleted == null)) {
                this.GetGenericEFileStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGenericEFileStatusOperationCompleted);
            }
            // Sends only submissionid, matching the blocking form's one-element request.
            this.InvokeAsync("GetGenericEFileStatus", new object[] {
                        submissionid}, this.GetGenericEFileStatusOperationCompleted, userState);
        }
        
        private void OnGetGenericEFileStatusOperationCompleted(object arg) {
            if ((this.GetGenericEFileStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The reply array passed on still carries the bool at index 0, names at index 1
                // and vals at index 2, since no out parameters exist on this path.
                this.GetGenericEFileStatusCompleted(this, new GetGenericEFileStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/Upload94xSubmission", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Upload94xSubmission(string key, EFileInfo einfo, string themedCompanyName, string themedSupportName) {
            // Sends four wrapper children in the order key, einfo, themedCompanyName,
            // themedSupportName; the two themed strings must not be swapped, as they are matched
            // by position.
            object[] results = this.Invoke("Upload94xSubmission", new object[] {
                        key,
                        einfo,
                        themedCompanyName,
                        themedSupportName});
            // Element 0 is unboxed to int, so the reply must carry an integer result for the cast
            // to succeed.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void Upload94xSubmissionAsync(string key, EFileInfo einfo, string themedCompanyName, string themedSupportName) {
            // Forwards with a null userState, keeping all four arguments in the same order.
            this.Upload94xSubmissionAsync(key, einfo, themedCompanyName, themedSupportName, null);
        }
        
        /// <remarks/>
        public void Upload94xSubmissionAsync(string key, EFileInfo einfo, string themedCompanyName, string themedSupportName, object userState) {
            // Creates this upload operation's delegate on first use and reuses it for later calls.
            if ((this.Upload94xSubmissionOperationCompleted == null)) {
                this.Upload94xSubmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpload94xSubmissionOperationCompleted);
            }
            // Queues the four-argument request and returns; the integer result reaches subscribers
            // later.
            this.InvokeAsync("Upload94xSubmission", new object[] {
                        key,
                        einfo,
                        themedCompanyName,
                        themedSupportName}, this.Upload94xSubmissionOperationCompleted, userState);
        }
        
        private void OnUpload94xSubmissionOperationCompleted(object arg) {
            if ((this.Upload94xSubmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the whole Results array, whose first element holds the
                // int that the blocking form returns.
                this.Upload94xSubmissionCompleted(this, new Upload94xSubmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/Cancel94xSubsmission", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Cancel94xSubsmission(string key, string GSid) {
            // Sends key and GSid; the operation name string keeps the method's exact spelling,
            // since Invoke looks the method up by that name.
            object[] results = this.Invoke("Cancel94xSubsmission", new object[] {
                        key,
                        GSid});
            // Unboxes the bool at index 0 and returns it.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void Cancel94xSubsmissionAsync(string key, string GSid) {
            // Supplies a null userState to the full overload.
            this.Cancel94xSubsmissionAsync(key, GSid, null);
        }
        
        /// <remarks/>
        public void Cancel94xSubsmissionAsync(string key, string GSid, object userState) {
            // This cancel operation gets its own cached delegate, separate from the upload's, so
            // completions stay routed correctly.
            if ((this.Cancel94xSubsmissionOperationCompleted == null)) {
                this.Cancel94xSubsmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancel94xSubsmissionOperationCompleted);
            }
            // Starts the cancel request without blocking; its bool result arrives through the
            // completed event.
            this.InvokeAsync("Cancel94xSubsmission", new object[] {
                        key,
                        GSid}, this.Cancel94xSubsmissionOperationCompleted, userState);
        }
        
        private void OnCancel94xSubsmissionOperationCompleted(object arg) {
            if ((this.Cancel94xSubsmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the full Results array so a handler can read the bool from element 0.
                this.Cancel94xSubsmissionCompleted(this, new Cancel94xSubsmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/Get94xSubStatus", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get94xSubStatus(string key, string GSid, out string errorString) {
            // Sends key and GSid; the reply carries the status as its return value and errorString
            // as a trailing out value.
            object[] results = this.Invoke("Get94xSubStatus", new object[] {
                        key,
                        GSid});
            // errorString is index 1, the first out parameter after the return value; because it
            // is a reference type, a null element simply yields null.
            errorString = ((string)(results[1]));
            // The status string at index 0 is returned; as with errorString, a null element passes
            // through as null rather than failing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Get94xSubStatusAsync(string key, string GSid) {
            // Forwards with a null userState; on this path errorString is only reachable through
            // the event's result array.
            this.Get94xSubStatusAsync(key, GSid, null);
        }
        
        /// <remarks/>
        public void Get94xSubStatusAsync(string key, string GSid, object userState) {
            // Caches this status query's completion delegate on first use.
            if ((this.Get94xSubStatusOperationCompleted == null)) {
                this.Get94xSubStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet94xSubStatusOperationCompleted);
            }
            // Queues the two-argument request and returns immediately.
            this.InvokeAsync("Get94xSubStatus", new object[] {
                        key,
                        GSid}, this.Get94xSubStatusOperationCompleted, userState);
        }
        
        private void OnGet94xSubStatusOperationCompleted(object arg) {
            if ((this.Get94xSubStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the full reply array on, so the status sits at index 0 and errorString at
                // index 1.
                this.Get94xSubStatusCompleted(this, new Get94xSubStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFieldMap401kInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FieldMap401kInfo[] GetFieldMap401kInfo(string key) {
            // Sends only key; the reply's single element is the deserialized array.
            object[] results = this.Invoke("GetFieldMap401kInfo", new object[] {
                        key});
            // Casting to an array type does not unbox, so a null element yields a null array
            // rather than throwing; callers should allow for that.
            return ((FieldMap401kInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFieldMap401kInfoAsync(string key) {
            // Forwards with a null userState.
            this.GetFieldMap401kInfoAsync(key, null);
        }
        
        /// <remarks/>
        public void GetFieldMap401kInfoAsync(string key, object userState) {
            // Builds this operation's delegate once per proxy and reuses it.
            if ((this.GetFieldMap401kInfoOperationCompleted == null)) {
                this.GetFieldMap401kInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFieldMap401kInfoOperationCompleted);
            }
            // Sends the one-element request asynchronously; the array arrives later in the event's
            // results.
            this.InvokeAsync("GetFieldMap401kInfo", new object[] {
                        key}, this.GetFieldMap401kInfoOperationCompleted, userState);
        }
        
        private void OnGetFieldMap401kInfoOperationCompleted(object arg) {
            if ((this.GetFieldMap401kInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the whole Results array, with the array the blocking form
                // returns at index 0.
                this.GetFieldMap401kInfoCompleted(this, new GetFieldMap401kInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSupported401kBanks", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Bank401kInfo[] GetSupported401kBanks(string key) {
            // Sends only key, like the field-map query, and reads one array from the reply.
            object[] results = this.Invoke("GetSupported401kBanks", new object[] {
                        key});
            // A null first element becomes a null array here, the same as in the other
            // array-returning calls.
            return ((Bank401kInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSupported401kBanksAsync(string key) {
            // Forwards with a null userState.
            this.GetSupported401kBanksAsync(key, null);
        }
        
        /// <remarks/>
        public void GetSupported401kBanksAsync(string key, object userState) {
            // Caches the completion delegate for this query on first use.
            if ((this.GetSupported401kBanksOperationCompleted == null)) {
                this.GetSupported401kBanksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSupported401kBanksOperationCompleted);
            }
            // Starts the one-argument request and returns without waiting.
            this.InvokeAsync("GetSupported401kBanks", new object[] {
                        key}, this.GetSupported401kBanksOperationCompleted, userState);
        }
        
        private void OnGetSupported401kBanksOperationCompleted(object arg) {
            if ((this.GetSupported401kBanksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the reply array to the typed args for subscribers to read.
                this.GetSupported401kBanksCompleted(this, new GetSupported401kBanksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSupportedNewHireStates", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StateJurisdictionInfo[] GetSupportedNewHireStates(string key) {
            // Another key-only query; the reply's first element is the state array.
            object[] results = this.Invoke("GetSupportedNewHireStates", new object[] {
                        key});
            // As with the other array results, a missing element comes back as null, not as an
            // empty array.
            return ((StateJurisdictionInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSupportedNewHireStatesAsync(string key) {
            // Supplies a null userState to the full overload.
            this.GetSupportedNewHireStatesAsync(key, null);
        }
        
        /// <remarks/>
        public void GetSupportedNewHireStatesAsync(string key, object userState) {
            // Creates and keeps this operation's callback delegate on first use.
            if ((this.GetSupportedNewHireStatesOperationCompleted == null)) {
                this.GetSupportedNewHireStatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSupportedNewHireStatesOperationCompleted);
            }
            // Queues the request; the result array is delivered only through the completed event.
            this.InvokeAsync("GetSupportedNewHireStates", new object[] {
                        key}, this.GetSupportedNewHireStatesOperationCompleted, userState);
        }
        
        private void OnGetSupportedNewHireStatesOperationCompleted(object arg) {
            if ((this.GetSupportedNewHireStatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the whole reply array in the typed args.
                this.GetSupportedNewHireStatesCompleted(this, new GetSupportedNewHireStatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetAgencyInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AgencyInfo GetAgencyInfo(string key, int AgencyID) {
            // AgencyID is an int, boxed into the object array and sent as an integer element after
            // key.
            object[] results = this.Invoke("GetAgencyInfo", new object[] {
                        key,
                        AgencyID});
            // Returns element 0 cast to AgencyInfo; a reference cast, so a null element yields
            // null.
            return ((AgencyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetAgencyInfoAsync(string key, int AgencyID) {
            // Forwards with a null userState.
            this.GetAgencyInfoAsync(key, AgencyID, null);
        }
        
        /// <remarks/>
        public void GetAgencyInfoAsync(string key, int AgencyID, object userState) {
            // Caches this operation's delegate on first use.
            if ((this.GetAgencyInfoOperationCompleted == null)) {
                this.GetAgencyInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAgencyInfoOperationCompleted);
            }
            // Sends key and the boxed AgencyID asynchronously, in the same order as the blocking
            // form.
            this.InvokeAsync("GetAgencyInfo", new object[] {
                        key,
                        AgencyID}, this.GetAgencyInfoOperationCompleted, userState);
        }
        
        private void OnGetAgencyInfoOperationCompleted(object arg) {
            if ((this.GetAgencyInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the reply array, with the AgencyInfo at index 0.
                this.GetAgencyInfoCompleted(this, new GetAgencyInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/NHrequiresSUTAid", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool NHrequiresSUTAid(string key, string state) {
            // Sends key and state as two wrapper children in that order.
            object[] results = this.Invoke("NHrequiresSUTAid", new object[] {
                        key,
                        state});
            // Unboxes the bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void NHrequiresSUTAidAsync(string key, string state) {
            // Forwards with a null userState.
            this.NHrequiresSUTAidAsync(key, state, null);
        }
        
        /// <remarks/>
        public void NHrequiresSUTAidAsync(string key, string state, object userState) {
            // Creates this operation's delegate on first use and reuses it afterwards.
            if ((this.NHrequiresSUTAidOperationCompleted == null)) {
                this.NHrequiresSUTAidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNHrequiresSUTAidOperationCompleted);
            }
            // Starts the two-string request and returns immediately.
            this.InvokeAsync("NHrequiresSUTAid", new object[] {
                        key,
                        state}, this.NHrequiresSUTAidOperationCompleted, userState);
        }
        
        private void OnNHrequiresSUTAidOperationCompleted(object arg) {
            if ((this.NHrequiresSUTAidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply array so subscribers can read the bool from element 0.
                this.NHrequiresSUTAidCompleted(this, new NHrequiresSUTAidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetNewHireInstructionsFromAbbre" +
            "v", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NHInstructions[] GetNewHireInstructionsFromAbbrev(string key, string jurAbbr) {
            // The action string in the attribute above is split with a plus across two lines;
            // constant strings are joined at compile time, so the header is one unbroken value.
            // The name passed here must still match the method name exactly.
            object[] results = this.Invoke("GetNewHireInstructionsFromAbbrev", new object[] {
                        key,
                        jurAbbr});
            // Returns the array at index 0; a null element gives a null array.
            return ((NHInstructions[])(results[0]));
        }
        
        /// <remarks/>
        public void GetNewHireInstructionsFromAbbrevAsync(string key, string jurAbbr) {
            // Forwards with a null userState.
            this.GetNewHireInstructionsFromAbbrevAsync(key, jurAbbr, null);
        }
        
        /// <remarks/>
        public void GetNewHireInstructionsFromAbbrevAsync(string key, string jurAbbr, object userState) {
            // Caches the completion delegate for this abbreviation-based lookup on first use.
            if ((this.GetNewHireInstructionsFromAbbrevOperationCompleted == null)) {
                this.GetNewHireInstructionsFromAbbrevOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewHireInstructionsFromAbbrevOperationCompleted);
            }
            // Sends key and jurAbbr in order without blocking.
            this.InvokeAsync("GetNewHireInstructionsFromAbbrev", new object[] {
                        key,
                        jurAbbr}, this.GetNewHireInstructionsFromAbbrevOperationCompleted, userState);
        }
        
        private void OnGetNewHireInstructionsFromAbbrevOperationCompleted(object arg) {
            if ((this.GetNewHireInstructionsFromAbbrevCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the reply array, with the instructions array at index 0, to the typed
                // args.
                this.GetNewHireInstructionsFromAbbrevCompleted(this, new GetNewHireInstructionsFromAbbrevCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetNewHireInstructions", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NHInstructions[] GetNewHireInstructions(string key, int JurisdictionID) {
            // JurisdictionID is boxed as an int and sent after key; this is the numeric
            // counterpart of the abbreviation lookup above.
            object[] results = this.Invoke("GetNewHireInstructions", new object[] {
                        key,
                        JurisdictionID});
            // Returns the instructions array from index 0, or null if that element is null.
            return ((NHInstructions[])(results[0]));
        }
        
        /// <remarks/>
        public void GetNewHireInstructionsAsync(string key, int JurisdictionID) {
            // Forwards with a null userState.
            this.GetNewHireInstructionsAsync(key, JurisdictionID, null);
        }
        
        /// <remarks/>
        public void GetNewHireInstructionsAsync(string key, int JurisdictionID, object userState) {
            // Creates and reuses this operation's own callback delegate, separate from the
            // abbreviation lookup's.
            if ((this.GetNewHireInstructionsOperationCompleted == null)) {
                this.GetNewHireInstructionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewHireInstructionsOperationCompleted);
            }
            // Queues the key and JurisdictionID request and returns at once.
            this.InvokeAsync("GetNewHireInstructions", new object[] {
                        key,
                        JurisdictionID}, this.GetNewHireInstructionsOperationCompleted, userState);
        }
        
        private void OnGetNewHireInstructionsOperationCompleted(object arg) {
            if ((this.GetNewHireInstructionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the full reply array so a handler can read the instructions array from
                // index 0.
                this.GetNewHireInstructionsCompleted(this, new GetNewHireInstructionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
