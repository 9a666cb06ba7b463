/*
 * Wraps a SOAP web service in a typed client. Each remote operation has a blocking method that
 * packs its arguments into an object array, passes them to the base class Invoke under the
 * operation's name, and unboxes the reply array. Each operation also has a pair of Async overloads
 * that start the same call without blocking. On the async path, an operation lazily builds one
 * SendOrPostCallback field and passes it to InvokeAsync; its private On...OperationCompleted
 * method then receives the finished call and raises the operation's Completed event. In every
 * reply array the return value sits at index 0 and any out parameter follows it.
 */
namespace XLS_GOConnector.GSServiceSpace {
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when an asynchronous GetSSNVFailuresFromBatch call finishes and forwards its
        /// outcome to subscribers of GetSSNVFailuresFromBatchCompleted. Every handler below follows
        /// the same three steps: check for subscribers, cast the argument, then raise the event
        /// with a typed argument object.
        /// </summary>
        private void OnGetSSNVFailuresFromBatchOperationCompleted(object arg) {
            // With no subscriber the method does nothing, so the outcome is dropped without
            // notice. That includes any exception the call produced, which is then never rethrown
            // anywhere.
            if ((this.GetSSNVFailuresFromBatchCompleted != null)) {
                // The base class hands every InvokeAsync callback an InvokeCompletedEventArgs, so
                // this cast holds for any callback registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on, not just index 0, so the typed event
                // argument can read both the return value and any out values. Error, Cancelled and
                // UserState are copied unchanged so a caller can match the completion to its
                // request.
                this.GetSSNVFailuresFromBatchCompleted(this, new GetSSNVFailuresFromBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SSNVGetPlaceInLine", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SSNVGetPlaceInLine(int batchid, out int employeesahead) {
            // The operation name must equal the name of this method, because the base class finds
            // the SOAP action and namespaces from this method's attribute. The array order must
            // follow the parameter list. Only batchid is sent, because the out parameter exists
            // only in the reply. A SOAP fault from the service surfaces here as an exception
            // instead of a result.
            object[] results = this.Invoke("SSNVGetPlaceInLine", new object[] {
                        batchid});
            // Out values follow the return value in the reply array. If the service answers with a
            // place of 3 and 40 employees ahead, results is {3, 40}: 40 goes to employeesahead
            // here and 3 is returned below. Reading index 1 is only valid because this operation
            // declares exactly one out parameter.
            employeesahead = ((int)(results[1]));
            // Unboxing to int matches the declared return type. The reply is deserialized against
            // this method's signature, so index 0 holds a boxed int whenever the call succeeds.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SSNVGetPlaceInLineAsync(int batchid) {
            // A null user state is passed on. To run several of these calls at once, use the
            // overload with a distinct state object per call so each completion can be told apart
            // and cancelled separately.
            this.SSNVGetPlaceInLineAsync(batchid, null);
        }
        
        /// <remarks/>
        public void SSNVGetPlaceInLineAsync(int batchid, object userState) {
            // The delegate is created only on first use and then kept. This avoids a new
            // allocation per call, and every call reaches the same handler.
            if ((this.SSNVGetPlaceInLineOperationCompleted == null)) {
                this.SSNVGetPlaceInLineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSSNVGetPlaceInLineOperationCompleted);
            }
            // InvokeAsync returns at once. The outcome, including any SOAP fault, arrives later
            // through the callback instead of being thrown here. The callback runs on the
            // synchronization context that was current when this method was called, such as the UI
            // thread in a forms application.
            this.InvokeAsync("SSNVGetPlaceInLine", new object[] {
                        batchid}, this.SSNVGetPlaceInLineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished place-in-line request to SSNVGetPlaceInLineCompleted. Both the
        /// place and the employees-ahead value stay inside the Results array that is passed on.
        /// </summary>
        private void OnSSNVGetPlaceInLineOperationCompleted(object arg) {
            if ((this.SSNVGetPlaceInLineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed argument wraps the full Results array, where index 0 is the returned
                // place and index 1 is the out count, in the same order the blocking method reads
                // them.
                this.SSNVGetPlaceInLineCompleted(this, new SSNVGetPlaceInLineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SSNVBatchCompletedCount", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SSNVBatchCompletedCount(int batchid) {
            // Sends the batch id alone. The service returns a single count, and there are no out
            // values.
            object[] results = this.Invoke("SSNVBatchCompletedCount", new object[] {
                        batchid});
            // Index 0 is the only entry in the reply, because this operation has no out
            // parameters.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SSNVBatchCompletedCountAsync(int batchid) {
            // Passes a null user state, so a caller that starts several counts at once cannot tell
            // their completions apart from the event arguments.
            this.SSNVBatchCompletedCountAsync(batchid, null);
        }
        
        /// <remarks/>
        public void SSNVBatchCompletedCountAsync(int batchid, object userState) {
            // Creates the callback on the first use only, so repeated polling of the count reuses
            // one delegate.
            if ((this.SSNVBatchCompletedCountOperationCompleted == null)) {
                this.SSNVBatchCompletedCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSSNVBatchCompletedCountOperationCompleted);
            }
            // The arguments sent here must match those of the blocking SSNVBatchCompletedCount,
            // since both calls use the same operation description.
            this.InvokeAsync("SSNVBatchCompletedCount", new object[] {
                        batchid}, this.SSNVBatchCompletedCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SSNVBatchCompletedCountCompleted with the count wrapped in a typed argument.
        /// Without subscribers the result is discarded.
        /// </summary>
        private void OnSSNVBatchCompletedCountOperationCompleted(object arg) {
            if ((this.SSNVBatchCompletedCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SSNVBatchCompletedCountCompleted(this, new SSNVBatchCompletedCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SSNVCancelBatch", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SSNVCancelBatch(string key, int batchid) {
            // Key comes before batchid in the array because the wire order follows the method's
            // parameters. The void return means the reply array is ignored, so success shows only
            // as the absence of an exception.
            this.Invoke("SSNVCancelBatch", new object[] {
                        key,
                        batchid});
        }

        /// <remarks/>
        public void SSNVCancelBatchAsync(string key, int batchid) {
            // Passes a null user state to the full overload.
            this.SSNVCancelBatchAsync(key, batchid, null);
        }
        
        /// <remarks/>
        public void SSNVCancelBatchAsync(string key, int batchid, object userState) {
            // Creates the cancel callback on first use, as for the other operations.
            if ((this.SSNVCancelBatchOperationCompleted == null)) {
                this.SSNVCancelBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSSNVCancelBatchOperationCompleted);
            }
            // Passes the same two-element array as the blocking cancel, in the same order.
            this.InvokeAsync("SSNVCancelBatch", new object[] {
                        key,
                        batchid}, this.SSNVCancelBatchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome of the cancel request to SSNVCancelBatchCompleted.
        /// </summary>
        private void OnSSNVCancelBatchOperationCompleted(object arg) {
            if ((this.SSNVCancelBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs is enough here, because a void operation has no
                // Results to expose. Subscribers can only inspect Error, Cancelled and UserState.
                this.SSNVCancelBatchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SubmitSSNVBatch", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SubmitSSNVBatch(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees) {
            // Sends the company id, key, EIN and the employee array as four wrapped elements, in
            // this order. The array is serialized into the request as it is at the moment of the
            // call.
            object[] results = this.Invoke("SubmitSSNVBatch", new object[] {
                        companyID,
                        key,
                        EIN,
                        briefemployees});
            // The integer reply at index 0 is returned as it is, with no check on its value.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SubmitSSNVBatchAsync(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees) {
            // Passes a null user state to the five-argument overload.
            this.SubmitSSNVBatchAsync(companyID, key, EIN, briefemployees, null);
        }
        
        /// <remarks/>
        public void SubmitSSNVBatchAsync(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees, object userState) {
            // Creates the submit callback once and reuses it for every later asynchronous
            // submission.
            if ((this.SubmitSSNVBatchOperationCompleted == null)) {
                this.SubmitSSNVBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitSSNVBatchOperationCompleted);
            }
            // The argument order must stay identical to the blocking SubmitSSNVBatch, because the
            // request layout is described by that method's attribute and parameters.
            this.InvokeAsync("SubmitSSNVBatch", new object[] {
                        companyID,
                        key,
                        EIN,
                        briefemployees}, this.SubmitSSNVBatchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SubmitSSNVBatchCompleted with the integer reply wrapped in a typed argument.
        /// </summary>
        private void OnSubmitSSNVBatchOperationCompleted(object arg) {
            if ((this.SubmitSSNVBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitSSNVBatchCompleted(this, new SubmitSSNVBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/ProcessBriefTypicaEmployeeBatch1", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBriefTypicaEmployee[] ProcessBriefTypicaEmployeeBatch1(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees, out string retstring) {
            // Sends the same four arguments as SubmitSSNVBatch, but this operation returns an
            // employee array and an out string instead of an integer.
            object[] results = this.Invoke("ProcessBriefTypicaEmployeeBatch1", new object[] {
                        companyID,
                        key,
                        EIN,
                        briefemployees});
            // The out string sits at index 1, after the returned array, because out values follow
            // the return value in the reply.
            retstring = ((string)(results[1]));
            // Index 0 holds the returned employee array. It is a new array built from the reply,
            // not the instance that was passed in as briefemployees.
            return ((WSBriefTypicaEmployee[])(results[0]));
        }
        
        /// <remarks/>
        public void ProcessBriefTypicaEmployeeBatch1Async(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees) {
            // Passes a null user state to the full overload.
            this.ProcessBriefTypicaEmployeeBatch1Async(companyID, key, EIN, briefemployees, null);
        }
        
        /// <remarks/>
        public void ProcessBriefTypicaEmployeeBatch1Async(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees, object userState) {
            // Creates the callback for this operation on first use only.
            if ((this.ProcessBriefTypicaEmployeeBatch1OperationCompleted == null)) {
                this.ProcessBriefTypicaEmployeeBatch1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnProcessBriefTypicaEmployeeBatch1OperationCompleted);
            }
            // Passes the four input arguments. The out string is absent here because it comes back
            // only in the reply.
            this.InvokeAsync("ProcessBriefTypicaEmployeeBatch1", new object[] {
                        companyID,
                        key,
                        EIN,
                        briefemployees}, this.ProcessBriefTypicaEmployeeBatch1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished call to ProcessBriefTypicaEmployeeBatch1Completed. The typed
        /// argument receives both the array at index 0 and the string at index 1.
        /// </summary>
        private void OnProcessBriefTypicaEmployeeBatch1OperationCompleted(object arg) {
            if ((this.ProcessBriefTypicaEmployeeBatch1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ProcessBriefTypicaEmployeeBatch1Completed(this, new ProcessBriefTypicaEmployeeBatch1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/CreateSSNVInvoice", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateSSNVInvoice(string key, int parentcompanyid, string theircompanyname, string digitalsignature, int quantity) {
            // Sends five values in parameter order. The quantity goes over the wire as an int
            // exactly as given, and the void return means nothing is read from the reply.
            this.Invoke("CreateSSNVInvoice", new object[] {
                        key,
                        parentcompanyid,
                        theircompanyname,
                        digitalsignature,
                        quantity});
        }
        
        /// <remarks/>
        public void CreateSSNVInvoiceAsync(string key, int parentcompanyid, string theircompanyname, string digitalsignature, int quantity) {
            // Passes a null user state to the six-argument overload.
            this.CreateSSNVInvoiceAsync(key, parentcompanyid, theircompanyname, digitalsignature, quantity, null);
        }
        
        /// <remarks/>
        public void CreateSSNVInvoiceAsync(string key, int parentcompanyid, string theircompanyname, string digitalsignature, int quantity, object userState) {
            // Creates the invoice callback once, on the first asynchronous invoice request.
            if ((this.CreateSSNVInvoiceOperationCompleted == null)) {
                this.CreateSSNVInvoiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSSNVInvoiceOperationCompleted);
            }
            // Passes the same five values, in the same order, as the blocking CreateSSNVInvoice.
            this.InvokeAsync("CreateSSNVInvoice", new object[] {
                        key,
                        parentcompanyid,
                        theircompanyname,
                        digitalsignature,
                        quantity}, this.CreateSSNVInvoiceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the invoice request's outcome to CreateSSNVInvoiceCompleted.
        /// </summary>
        private void OnCreateSSNVInvoiceOperationCompleted(object arg) {
            if ((this.CreateSSNVInvoiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, the cancel flag and the user state are passed on, since the
                // operation returns nothing.
                this.CreateSSNVInvoiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/LogProVoyeur2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LogProVoyeur2(string webkey, int companyid, string action, int emps, string regkey, int totalRAM, string OS, string DotNetVersion, string ProductVersion, int CPUMhz, string[] otherVals) {
            // Eleven values are sent in the order of the parameter list. Swapping two ints such as
            // totalRAM and CPUMhz would still compile but would report the wrong figures. The
            // otherVals array is sent as one repeated element.
            this.Invoke("LogProVoyeur2", new object[] {
                        webkey,
                        companyid,
                        action,
                        emps,
                        regkey,
                        totalRAM,
                        OS,
                        DotNetVersion,
                        ProductVersion,
                        CPUMhz,
                        otherVals});
        }
        
        /// <remarks/>
        public void LogProVoyeur2Async(string webkey, int companyid, string action, int emps, string regkey, int totalRAM, string OS, string DotNetVersion, string ProductVersion, int CPUMhz, string[] otherVals) {
            // Passes a null user state to the twelve-argument overload.
            this.LogProVoyeur2Async(webkey, companyid, action, emps, regkey, totalRAM, OS, DotNetVersion, ProductVersion, CPUMhz, otherVals, null);
        }
        
        /// <remarks/>
        public void LogProVoyeur2Async(string webkey, int companyid, string action, int emps, string regkey, int totalRAM, string OS, string DotNetVersion, string ProductVersion, int CPUMhz, string[] otherVals, object userState) {
            // Creates the logging callback once and reuses it for every later asynchronous log
            // call.
            if ((this.LogProVoyeur2OperationCompleted == null)) {
                this.LogProVoyeur2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogProVoyeur2OperationCompleted);
            }
            // Passes the same eleven values as the blocking LogProVoyeur2. Because the call
            // returns at once, the caller does not wait on the log write.
            this.InvokeAsync("LogProVoyeur2", new object[] {
                        webkey,
                        companyid,
                        action,
                        emps,
                        regkey,
                        totalRAM,
                        OS,
                        DotNetVersion,
                        ProductVersion,
                        CPUMhz,
                        otherVals}, this.LogProVoyeur2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the logging outcome to LogProVoyeur2Completed. With no subscriber, a failed log
        /// call goes unnoticed.
        /// </summary>
        private void OnLogProVoyeur2OperationCompleted(object arg) {
            if ((this.LogProVoyeur2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, the cancel flag and the user state are passed on, since the
                // operation returns nothing.
                this.LogProVoyeur2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/LogCalculate", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LogCalculate(string webkey, string action, int companyid, string regkey, int emps) {
            // The order here is webkey, action, companyid. That differs from LogProVoyeur2, where
            // companyid comes before action, so values cannot simply be copied across positionally
            // between the two calls.
            this.Invoke("LogCalculate", new object[] {
                        webkey,
                        action,
                        companyid,
                        regkey,
                        emps});
        }
        
        /// <remarks/>
        public void LogCalculateAsync(string webkey, string action, int companyid, string regkey, int emps) {
            // Passes a null user state to the six-argument overload.
            this.LogCalculateAsync(webkey, action, companyid, regkey, emps, null);
        }
        
        /// <remarks/>
        public void LogCalculateAsync(string webkey, string action, int companyid, string regkey, int emps, object userState) {
            // Creates the callback on the first asynchronous LogCalculate call.
            if ((this.LogCalculateOperationCompleted == null)) {
                this.LogCalculateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogCalculateOperationCompleted);
            }
            // Passes the same five values, in the same order, as the blocking LogCalculate.
            this.InvokeAsync("LogCalculate", new object[] {
                        webkey,
                        action,
                        companyid,
                        regkey,
                        emps}, this.LogCalculateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the logging outcome to LogCalculateCompleted. Any error is visible only to a
        /// subscriber.
        /// </summary>
        private void OnLogCalculateOperationCompleted(object arg) {
            if ((this.LogCalculateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogCalculateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetProRegistrationInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceProRegistrationInfo GetProRegistrationInfo(string webkey, string regkey) {
            // Sends the two keys in the order webkey, regkey. The reply is deserialized into a
            // single registration object.
            object[] results = this.Invoke("GetProRegistrationInfo", new object[] {
                        webkey,
                        regkey});
            // The cast to ServiceProRegistrationInfo matches the declared return type. If the
            // reply element is empty, the value returned can be null, so callers should check it.
            return ((ServiceProRegistrationInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetProRegistrationInfoAsync(string webkey, string regkey) {
            // Passes a null user state to the three-argument overload.
            this.GetProRegistrationInfoAsync(webkey, regkey, null);
        }
        
        /// <remarks/>
        public void GetProRegistrationInfoAsync(string webkey, string regkey, object userState) {
            // Creates the registration callback once and reuses it afterwards.
            if ((this.GetProRegistrationInfoOperationCompleted == null)) {
                this.GetProRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProRegistrationInfoOperationCompleted);
            }
            // Passes the same two keys as the blocking call.
            this.InvokeAsync("GetProRegistrationInfo", new object[] {
                        webkey,
                        regkey}, this.GetProRegistrationInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetProRegistrationInfoCompleted with the registration object wrapped in a typed
        /// argument.
        /// </summary>
        private void OnGetProRegistrationInfoOperationCompleted(object arg) {
            if ((this.GetProRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProRegistrationInfoCompleted(this, new GetProRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSpecialInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object[] GetSpecialInfo(string key, int packageid) {
            // Sends the key and the package id. The reply is an untyped array.
            object[] results = this.Invoke("GetSpecialInfo", new object[] {
                        key,
                        packageid});
            // The return is declared as object[], so each element comes back as whatever the
            // serializer built from the reply. Callers must test and cast each element themselves.
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSpecialInfoAsync(string key, int packageid) {
            // Passes a null user state to the three-argument overload.
            this.GetSpecialInfoAsync(key, packageid, null);
        }
        
        /// <remarks/>
        public void GetSpecialInfoAsync(string key, int packageid, object userState) {
            // Creates the callback for this operation on first use only.
            if ((this.GetSpecialInfoOperationCompleted == null)) {
                this.GetSpecialInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpecialInfoOperationCompleted);
            }
            // Passes the key and the package id, in that order, as in the blocking call.
            this.InvokeAsync("GetSpecialInfo", new object[] {
                        key,
                        packageid}, this.GetSpecialInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSpecialInfoCompleted with the untyped array wrapped in a typed argument.
        /// </summary>
        private void OnGetSpecialInfoOperationCompleted(object arg) {
            if ((this.GetSpecialInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSpecialInfoCompleted(this, new GetSpecialInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetWSGarnishmentRegistrationInfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGarnishmentRegistrationInfo GetWSGarnishmentRegistrationInfo(string webkey, string regkey) {
            // Sends webkey and regkey and expects a WSGarnishmentRegistrationInfo in reply.
            object[] results = this.Invoke("GetWSGarnishmentRegistrationInfo", new object[] {
                        webkey,
                        regkey});
            // Unlike the numbered variant below, this call sends no employee count and returns the
            // older registration type.
            return ((WSGarnishmentRegistrationInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetWSGarnishmentRegistrationInfoAsync(string webkey, string regkey) {
            // Passes a null user state to the three-argument overload.
            this.GetWSGarnishmentRegistrationInfoAsync(webkey, regkey, null);
        }
        
        /// <remarks/>
        public void GetWSGarnishmentRegistrationInfoAsync(string webkey, string regkey, object userState) {
            // Creates this callback apart from the one for the numbered variant, so the two
            // operations report to their own events.
            if ((this.GetWSGarnishmentRegistrationInfoOperationCompleted == null)) {
                this.GetWSGarnishmentRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWSGarnishmentRegistrationInfoOperationCompleted);
            }
            // Passes the two keys, in that order, as in the blocking call.
            this.InvokeAsync("GetWSGarnishmentRegistrationInfo", new object[] {
                        webkey,
                        regkey}, this.GetWSGarnishmentRegistrationInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetWSGarnishmentRegistrationInfoCompleted with the registration object wrapped in
        /// a typed argument.
        /// </summary>
        private void OnGetWSGarnishmentRegistrationInfoOperationCompleted(object arg) {
            if ((this.GetWSGarnishmentRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWSGarnishmentRegistrationInfoCompleted(this, new GetWSGarnishmentRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetWSGarnishmentRegistrationInfo2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSGarnishmentRegistrationInfo2 GetWSGarnishmentRegistrationInfo2(string webkey, string regkey, int employees) {
            // Adds the employee count as a third argument after the two keys. The count is sent as
            // given, with no range check on this side.
            object[] results = this.Invoke("GetWSGarnishmentRegistrationInfo2", new object[] {
                        webkey,
                        regkey,
                        employees});
            // The cast is to WSGarnishmentRegistrationInfo2, a different type from the one the
            // unnumbered call returns, so the two results cannot be used interchangeably.
            return ((WSGarnishmentRegistrationInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void GetWSGarnishmentRegistrationInfo2Async(string webkey, string regkey, int employees) {
            // Passes a null user state to the four-argument overload.
            this.GetWSGarnishmentRegistrationInfo2Async(webkey, regkey, employees, null);
        }
        
        /// <remarks/>
        public void GetWSGarnishmentRegistrationInfo2Async(string webkey, string regkey, int employees, object userState) {
            // Creates the callback for the numbered registration call on first use.
            if ((this.GetWSGarnishmentRegistrationInfo2OperationCompleted == null)) {
                this.GetWSGarnishmentRegistrationInfo2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWSGarnishmentRegistrationInfo2OperationCompleted);
            }
            // Passes the two keys and the count, in the same order as the blocking call.
            this.InvokeAsync("GetWSGarnishmentRegistrationInfo2", new object[] {
                        webkey,
                        regkey,
                        employees}, this.GetWSGarnishmentRegistrationInfo2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetWSGarnishmentRegistrationInfo2Completed with the numbered registration type
        /// wrapped in a typed argument.
        /// </summary>
        private void OnGetWSGarnishmentRegistrationInfo2OperationCompleted(object arg) {
            if ((this.GetWSGarnishmentRegistrationInfo2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWSGarnishmentRegistrationInfo2Completed(this, new GetWSGarnishmentRegistrationInfo2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetGarnishmentRules", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GarnishmentRules GetGarnishmentRules(string webkey, string state, int garType, int payFrequency) {
            // The state string and the two integer codes are sent unchanged. Nothing here checks
            // whether garType or payFrequency is a value the service accepts, so an unknown code
            // is caught, if at all, only by the service.
            object[] results = this.Invoke("GetGarnishmentRules", new object[] {
                        webkey,
                        state,
                        garType,
                        payFrequency});
            // The reply is deserialized into a GarnishmentRules object for this state, type and
            // pay frequency combination.
            return ((GarnishmentRules)(results[0]));
        }
        
        /// <remarks/>
        public void GetGarnishmentRulesAsync(string webkey, string state, int garType, int payFrequency) {
            // Passes a null user state to the five-argument overload.
            this.GetGarnishmentRulesAsync(webkey, state, garType, payFrequency, null);
        }
        
        /// <remarks/>
        public void GetGarnishmentRulesAsync(string webkey, string state, int garType, int payFrequency, object userState) {
            // Creates the rules callback once and reuses it for every later lookup.
            if ((this.GetGarnishmentRulesOperationCompleted == null)) {
                this.GetGarnishmentRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGarnishmentRulesOperationCompleted);
            }
            // Passes the four lookup values in the same order as the blocking call.
            this.InvokeAsync("GetGarnishmentRules", new object[] {
                        webkey,
                        state,
                        garType,
                        payFrequency}, this.GetGarnishmentRulesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetGarnishmentRulesCompleted with the rules object wrapped in a typed argument.
        /// </summary>
        private void OnGetGarnishmentRulesOperationCompleted(object arg) {
            if ((this.GetGarnishmentRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGarnishmentRulesCompleted(this, new GetGarnishmentRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetGarnishmentFeeRules", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GarnishmentFeeRules GetGarnishmentFeeRules(string webkey, string state, int garType, int payFrequency) {
            // Takes exactly the same four lookup values as GetGarnishmentRules, but asks the fee
            // operation instead.
            object[] results = this.Invoke("GetGarnishmentFeeRules", new object[] {
                        webkey,
                        state,
                        garType,
                        payFrequency});
            // Returns the fee rules type. The numbered fee operation below uses the same inputs
            // but returns a different type.
            return ((GarnishmentFeeRules)(results[0]));
        }
        
        /// <remarks/>
        public void GetGarnishmentFeeRulesAsync(string webkey, string state, int garType, int payFrequency) {
            // Passes a null user state to the five-argument overload.
            this.GetGarnishmentFeeRulesAsync(webkey, state, garType, payFrequency, null);
        }
        
        /// <remarks/>
        public void GetGarnishmentFeeRulesAsync(string webkey, string state, int garType, int payFrequency, object userState) {
            // Creates the fee-rules callback on first use.
            if ((this.GetGarnishmentFeeRulesOperationCompleted == null)) {
                this.GetGarnishmentFeeRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGarnishmentFeeRulesOperationCompleted);
            }
            // Passes the four lookup values in the same order as the blocking call.
            this.InvokeAsync("GetGarnishmentFeeRules", new object[] {
                        webkey,
                        state,
                        garType,
                        payFrequency}, this.GetGarnishmentFeeRulesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetGarnishmentFeeRulesCompleted with the fee rules wrapped in a typed argument.
        /// </summary>
        private void OnGetGarnishmentFeeRulesOperationCompleted(object arg) {
            if ((this.GetGarnishmentFeeRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGarnishmentFeeRulesCompleted(this, new GetGarnishmentFeeRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetGarnishmentFeeRules2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GarnishmentFeeRules2 GetGarnishmentFeeRules2(string webkey, string state, int garType, int payFrequency) {
            // Uses the same four lookup values as GetGarnishmentFeeRules, but calls the numbered
            // operation, whose reply has a different shape.
            object[] results = this.Invoke("GetGarnishmentFeeRules2", new object[] {
                        webkey,
                        state,
                        garType,
                        payFrequency});
            // The cast is to GarnishmentFeeRules2, so a caller switching between the two fee
            // lookups must also switch the result type it reads.
            return ((GarnishmentFeeRules2)(results[0]));
        }
        
        /// <remarks/>
        public void GetGarnishmentFeeRules2Async(string webkey, string state, int garType, int payFrequency) {
            // Passes a null user state to the five-argument overload.
            this.GetGarnishmentFeeRules2Async(webkey, state, garType, payFrequency, null);
        }
        
        /// <remarks/>
        public void GetGarnishmentFeeRules2Async(string webkey, string state, int garType, int payFrequency, object userState) {
            // Creates the callback for the numbered fee lookup on first use.
            if ((this.GetGarnishmentFeeRules2OperationCompleted == null)) {
                this.GetGarnishmentFeeRules2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGarnishmentFeeRules2OperationCompleted);
            }
            // Passes the four lookup values in the same order as the blocking call.
            this.InvokeAsync("GetGarnishmentFeeRules2", new object[] {
                        webkey,
                        state,
                        garType,
                        payFrequency}, this.GetGarnishmentFeeRules2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetGarnishmentFeeRules2Completed with the numbered fee rules wrapped in a typed
        /// argument.
        /// </summary>
        private void OnGetGarnishmentFeeRules2OperationCompleted(object arg) {
            if ((this.GetGarnishmentFeeRules2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGarnishmentFeeRules2Completed(this, new GetGarnishmentFeeRules2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetDailyFreq", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetDailyFreq() {
            // An empty array, not null, is passed because the operation has no parameters. The
            // request then carries only the wrapper element.
            object[] results = this.Invoke("GetDailyFreq", new object[0]);
            // The single integer reply is unboxed from index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetDailyFreqAsync() {
            // Passes a null user state to the one-argument overload.
            this.GetDailyFreqAsync(null);
        }
        
        /// <remarks/>
        public void GetDailyFreqAsync(object userState) {
            // Creates the callback for this operation on first use only.
            if ((this.GetDailyFreqOperationCompleted == null)) {
                this.GetDailyFreqOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailyFreqOperationCompleted);
            }
            // Starts the parameterless call with the same empty argument array as the blocking
            // form.
            this.InvokeAsync("GetDailyFreq", new object[0], this.GetDailyFreqOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetDailyFreqCompleted with the integer reply wrapped in a typed argument.
        /// </summary>
        private void OnGetDailyFreqOperationCompleted(object arg) {
            if ((this.GetDailyFreqCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDailyFreqCompleted(this, new GetDailyFreqCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GarnishmentSetup2", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GarnishmentSetup2(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns) {
            // Sends the webkey, one current garnishment record and the full array of records as
            // three elements, in this order. CurGarn is serialized separately from AllGarns, so it
            // goes over the wire twice if it is also an element of the array.
            object[] results = this.Invoke("GarnishmentSetup2", new object[] {
                        webkey,
                        CurGarn,
                        AllGarns});
            // The reply is a single string at index 0, returned without inspection. Any meaning in
            // its contents is left to the caller.
            return ((string)(results[0]));
        }
    }
}
