/*
 * Exposes each remote SOAP operation of the service as a blocking method plus an event-based
 * asynchronous pair on one client class. The blocking form calls Invoke with the operation name
 * and an argument array, then casts the first element of the returned array to the declared result
 * type. The asynchronous form creates a SendOrPostCallback field on first use and starts
 * InvokeAsync with it. When the call ends, the library posts that callback, and a private handler
 * wraps the InvokeCompletedEventArgs into the operation's own event args and raises the Completed
 * event. The callback fields and events belong to the client instance, so concurrent calls of one
 * operation share a handler and are told apart only by the userState they carry. Every argument
 * array must list values in the attributed method's parameter order, because the wrapped literal
 * binding maps array positions to parameters.
 */
namespace XLS_GOConnector.GSServiceSpace {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void AddValidSupportMembersToCancelsyncsAsync(string key, string username, object userState) {
            // The callback delegate is built only on the first asynchronous call of this operation
            // on this client instance. It is then kept in the field, so later calls reuse the same
            // delegate instead of allocating one each time.
            if ((this.AddValidSupportMembersToCancelsyncsOperationCompleted == null)) {
                // The delegate targets the private handler below, which is the one place the
                // completion event for this operation is raised.
                this.AddValidSupportMembersToCancelsyncsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddValidSupportMembersToCancelsyncsOperationCompleted);
            }
            // The client finds the method whose SoapDocumentMethodAttribute describes the message
            // by this name string, so it must match that method name exactly. InvokeAsync returns
            // at once and later posts the callback through the synchronization context captured at
            // this call. On a UI thread, that means the event fires back on that thread.
            this.InvokeAsync("AddValidSupportMembersToCancelsyncs", new object[] {
                        key,
                        username}, this.AddValidSupportMembersToCancelsyncsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync posts back; the parameter is
        /// typed object only because SendOrPostCallback requires that signature.
        /// </summary>
        private void OnAddValidSupportMembersToCancelsyncsOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped without error, including any exception
            // carried in Error, because nothing else reads it.
            if ((this.AddValidSupportMembersToCancelsyncsCompleted != null)) {
                // The cast holds because this handler is handed only to InvokeAsync, which
                // supplies InvokeCompletedEventArgs to its callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results holds the deserialized return values in response order. Error, Cancelled
                // and UserState are copied through so a subscriber can check for a fault or a
                // cancellation before reading the result, and can match the event to the userState
                // it passed.
                this.AddValidSupportMembersToCancelsyncsCompleted(this, new AddValidSupportMembersToCancelsyncsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/RemoveFromValidPersonnel", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveFromValidPersonnel(string key, string userName) {
            // Blocks the calling thread until the service answers. The operation returns void, so
            // the array Invoke returns is ignored. A SOAP fault or a transport failure surfaces
            // here as an exception thrown by Invoke.
            this.Invoke("RemoveFromValidPersonnel", new object[] {
                        key,
                        userName});
        }
        
        /// <remarks/>
        public void RemoveFromValidPersonnelAsync(string key, string userName) {
            // Passing null as userState leaves the event's UserState null, so a caller that starts
            // several removals at once cannot tell their completions apart.
            this.RemoveFromValidPersonnelAsync(key, userName, null);
        }
        
        /// <remarks/>
        public void RemoveFromValidPersonnelAsync(string key, string userName, object userState) {
            // The delegate is created lazily and once per instance, as with every other operation
            // in this class.
            if ((this.RemoveFromValidPersonnelOperationCompleted == null)) {
                this.RemoveFromValidPersonnelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveFromValidPersonnelOperationCompleted);
            }
            // The key goes first and userName second, matching the parameter order of
            // RemoveFromValidPersonnel, because array positions are bound to parameters by index.
            this.InvokeAsync("RemoveFromValidPersonnel", new object[] {
                        key,
                        userName}, this.RemoveFromValidPersonnelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a removal started by RemoveFromValidPersonnelAsync finishes, whether it
        /// succeeded, failed or was cancelled.
        /// </summary>
        private void OnRemoveFromValidPersonnelOperationCompleted(object arg) {
            if ((this.RemoveFromValidPersonnelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs instead of a result-carrying type because
                // the operation returns nothing. Results is therefore never read, and subscribers
                // learn only whether the call failed or was cancelled.
                this.RemoveFromValidPersonnelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/Hello20", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Hello20() {
            // An empty argument array sends a request whose wrapper element has no children;
            // results[0] is the deserialized return value.
            object[] results = this.Invoke("Hello20", new object[0]);
            // A cast to string accepts null, so an absent value reaches the caller as null rather
            // than failing at this line.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Hello20Async() {
            // Forwards with a null userState; use the overload below when more than one call may
            // be outstanding.
            this.Hello20Async(null);
        }
        
        /// <remarks/>
        public void Hello20Async(object userState) {
            // The callback field is filled once and reused for every later Hello20Async call on
            // this instance.
            if ((this.Hello20OperationCompleted == null)) {
                this.Hello20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnHello20OperationCompleted);
            }
            // Both Hello20Async overloads end here; the empty array matches the parameterless
            // remote operation.
            this.InvokeAsync("Hello20", new object[0], this.Hello20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises Hello20Completed after the library posts the finished call to the captured
        /// context.
        /// </summary>
        private void OnHello20OperationCompleted(object arg) {
            // Skipped entirely when nobody subscribed, so the returned string is lost.
            if ((this.Hello20Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hello20CompletedEventArgs receives the whole Results array, and the string is
                // read from it later by subscribers.
                this.Hello20Completed(this, new Hello20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/WebServiceVersion", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WebServiceVersion() {
            // Same shape as Hello20: no arguments, and one string element in the response.
            object[] results = this.Invoke("WebServiceVersion", new object[0]);
            // results[0] is the only return value; the cast leaves a null reply as null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void WebServiceVersionAsync() {
            // The null userState makes every completion from this overload indistinguishable by
            // state.
            this.WebServiceVersionAsync(null);
        }
        
        /// <remarks/>
        public void WebServiceVersionAsync(object userState) {
            // Lazily binds the completion callback to the handler below, once per client instance.
            if ((this.WebServiceVersionOperationCompleted == null)) {
                this.WebServiceVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWebServiceVersionOperationCompleted);
            }
            // Starts the request without blocking; a failure is not thrown here but arrives later
            // in the event args' Error.
            this.InvokeAsync("WebServiceVersion", new object[0], this.WebServiceVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the library callback to the public WebServiceVersionCompleted event.
        /// </summary>
        private void OnWebServiceVersionOperationCompleted(object arg) {
            // No subscriber means the version string is never delivered.
            if ((this.WebServiceVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw completion data in WebServiceVersionCompletedEventArgs so
                // subscribers read a typed result.
                this.WebServiceVersionCompleted(this, new WebServiceVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetMinimumRequiredGPVersion", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MinGPVersionInfo GetMinimumRequiredGPVersion(string key, string GPVersion) {
            // Sends key and GPVersion as two wrapped string elements, in that order.
            object[] results = this.Invoke("GetMinimumRequiredGPVersion", new object[] {
                        key,
                        GPVersion});
            // The response element is deserialized into a MinGPVersionInfo object by the XML
            // serializer, and the cast exposes that type to the caller.
            return ((MinGPVersionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetMinimumRequiredGPVersionAsync(string key, string GPVersion) {
            // Delegates with a null userState to the three-argument overload.
            this.GetMinimumRequiredGPVersionAsync(key, GPVersion, null);
        }
        
        /// <remarks/>
        public void GetMinimumRequiredGPVersionAsync(string key, string GPVersion, object userState) {
            // The first asynchronous call creates the callback; later calls find the field set and
            // skip this step.
            if ((this.GetMinimumRequiredGPVersionOperationCompleted == null)) {
                this.GetMinimumRequiredGPVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinimumRequiredGPVersionOperationCompleted);
            }
            // The argument order must match GetMinimumRequiredGPVersion, since the same attributed
            // method defines the message for both paths.
            this.InvokeAsync("GetMinimumRequiredGPVersion", new object[] {
                        key,
                        GPVersion}, this.GetMinimumRequiredGPVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the posted completion and hands it to GetMinimumRequiredGPVersionCompleted
        /// subscribers.
        /// </summary>
        private void OnGetMinimumRequiredGPVersionOperationCompleted(object arg) {
            // A missing handler silently discards the MinGPVersionInfo result and any error.
            if ((this.GetMinimumRequiredGPVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args carry Results, so subscribers obtain the MinGPVersionInfo
                // from them instead of from a return value.
                this.GetMinimumRequiredGPVersionCompleted(this, new GetMinimumRequiredGPVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/ThrowException", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ThrowException() {
            // This method only invokes the remote operation and returns its string. An exception
            // here comes from Invoke when the service answers with a fault, which the base class
            // raises as a SoapException.
            object[] results = this.Invoke("ThrowException", new object[0]);
            // When the call succeeds, the single string element of the response is returned as is.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ThrowExceptionAsync() {
            // Forwards with null state to the overload that takes userState.
            this.ThrowExceptionAsync(null);
        }
        
        /// <remarks/>
        public void ThrowExceptionAsync(object userState) {
            // Lazily creates the shared completion callback for ThrowException calls.
            if ((this.ThrowExceptionOperationCompleted == null)) {
                this.ThrowExceptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnThrowExceptionOperationCompleted);
            }
            // A service fault in this asynchronous form does not throw; it is captured and later
            // exposed through invokeArgs.Error.
            this.InvokeAsync("ThrowException", new object[0], this.ThrowExceptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context once the ThrowException call finishes or faults.
        /// </summary>
        private void OnThrowExceptionOperationCompleted(object arg) {
            // With no subscriber, even a faulted result is dropped here.
            if ((this.ThrowExceptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is passed into the event args, so a subscriber sees the fault rather than
                // an exception on this thread.
                this.ThrowExceptionCompleted(this, new ThrowExceptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetGarCalculationErrorResolutionSteps" +
            "", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetGarCalculationErrorResolutionSteps(string webkey, string friendlyErrorMessage, string privateErrorMessage, int parentCompanyID) {
            // Four values go out as wrapped elements in this fixed order. The int parentCompanyID
            // is boxed into the object array and serialized as an integer element.
            object[] results = this.Invoke("GetGarCalculationErrorResolutionSteps", new object[] {
                        webkey,
                        friendlyErrorMessage,
                        privateErrorMessage,
                        parentCompanyID});
            // The response's repeated string elements are collected into one array; the cast
            // requires results[0] to hold a string array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetGarCalculationErrorResolutionStepsAsync(string webkey, string friendlyErrorMessage, string privateErrorMessage, int parentCompanyID) {
            // Passes a null userState, leaving every other argument unchanged.
            this.GetGarCalculationErrorResolutionStepsAsync(webkey, friendlyErrorMessage, privateErrorMessage, parentCompanyID, null);
        }
        
        /// <remarks/>
        public void GetGarCalculationErrorResolutionStepsAsync(string webkey, string friendlyErrorMessage, string privateErrorMessage, int parentCompanyID, object userState) {
            // One SendOrPostCallback per client serves every concurrent call of this operation.
            if ((this.GetGarCalculationErrorResolutionStepsOperationCompleted == null)) {
                this.GetGarCalculationErrorResolutionStepsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGarCalculationErrorResolutionStepsOperationCompleted);
            }
            // The same four values in the same order as the blocking call, followed by the
            // callback and the caller's state.
            this.InvokeAsync("GetGarCalculationErrorResolutionSteps", new object[] {
                        webkey,
                        friendlyErrorMessage,
                        privateErrorMessage,
                        parentCompanyID}, this.GetGarCalculationErrorResolutionStepsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the posted completion into GetGarCalculationErrorResolutionStepsCompleted for
        /// subscribers.
        /// </summary>
        private void OnGetGarCalculationErrorResolutionStepsOperationCompleted(object arg) {
            // Skips the work when the event has no handlers attached.
            if ((this.GetGarCalculationErrorResolutionStepsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string array result stays inside Results until a subscriber reads it from
                // the typed event args.
                this.GetGarCalculationErrorResolutionStepsCompleted(this, new GetGarCalculationErrorResolutionStepsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/IsInHouse", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsInHouse(string webkey, int parentcompanyid) {
            // Sends webkey as a string element and parentcompanyid as an integer element.
            object[] results = this.Invoke("IsInHouse", new object[] {
                        webkey,
                        parentcompanyid});
            // This is an unboxing cast, so results[0] must hold a boxed bool, which the serializer
            // produces for a boolean return element.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsInHouseAsync(string webkey, int parentcompanyid) {
            // Null userState forwarding, as for the other operations.
            this.IsInHouseAsync(webkey, parentcompanyid, null);
        }
        
        /// <remarks/>
        public void IsInHouseAsync(string webkey, int parentcompanyid, object userState) {
            // The callback is created at most once per instance, on the first IsInHouseAsync call.
            if ((this.IsInHouseOperationCompleted == null)) {
                this.IsInHouseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsInHouseOperationCompleted);
            }
            // Both parameters keep the blocking method's order: the web key first, then the
            // company id.
            this.InvokeAsync("IsInHouse", new object[] {
                        webkey,
                        parentcompanyid}, this.IsInHouseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked through the captured context when the IsInHouse request completes.
        /// </summary>
        private void OnIsInHouseOperationCompleted(object arg) {
            // An unsubscribed event means the boolean answer is discarded.
            if ((this.IsInHouseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // IsInHouseCompletedEventArgs receives Results so subscribers can read the boolean
                // from it.
                this.IsInHouseCompleted(this, new IsInHouseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetAuthorizedSpecInfos2", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SpecInfoWS2[] GetAuthorizedSpecInfos2(string key, int companyID) {
            // Requests the entries for one companyID; the int is serialized as an integer element
            // after the key.
            object[] results = this.Invoke("GetAuthorizedSpecInfos2", new object[] {
                        key,
                        companyID});
            // The serializer builds the array from repeated child elements of the response, so its
            // length equals the number of entries the service returned.
            return ((SpecInfoWS2[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAuthorizedSpecInfos2Async(string key, int companyID) {
            // Null state forwarding to the full overload.
            this.GetAuthorizedSpecInfos2Async(key, companyID, null);
        }
        
        /// <remarks/>
        public void GetAuthorizedSpecInfos2Async(string key, int companyID, object userState) {
            // Lazy, per-instance creation of the callback shared by all
            // GetAuthorizedSpecInfos2Async calls.
            if ((this.GetAuthorizedSpecInfos2OperationCompleted == null)) {
                this.GetAuthorizedSpecInfos2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAuthorizedSpecInfos2OperationCompleted);
            }
            // Key and companyID in declaration order, then the shared callback and this call's
            // state.
            this.InvokeAsync("GetAuthorizedSpecInfos2", new object[] {
                        key,
                        companyID}, this.GetAuthorizedSpecInfos2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted completion into the public GetAuthorizedSpecInfos2Completed event.
        /// </summary>
        private void OnGetAuthorizedSpecInfos2OperationCompleted(object arg) {
            // No subscribers means the returned SpecInfoWS2 array is dropped.
            if ((this.GetAuthorizedSpecInfos2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args expose the SpecInfoWS2 array taken from Results.
                this.GetAuthorizedSpecInfos2Completed(this, new GetAuthorizedSpecInfos2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/CreateAxaptaAuthorization", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateAxaptaAuthorization(string webkey, string payrollType, string companyName, string axaptaSerialNumber, string axaptaVersionNumber, System.DateTime expirationDate) {
            // Six values are sent in the declared order: five strings and expirationDate, which
            // the serializer writes as an XML dateTime. Reordering any of them would bind values
            // to the wrong remote parameters.
            object[] results = this.Invoke("CreateAxaptaAuthorization", new object[] {
                        webkey,
                        payrollType,
                        companyName,
                        axaptaSerialNumber,
                        axaptaVersionNumber,
                        expirationDate});
            // The service's answer for the new authorization comes back as a single string, which
            // is returned unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateAxaptaAuthorizationAsync(string webkey, string payrollType, string companyName, string axaptaSerialNumber, string axaptaVersionNumber, System.DateTime expirationDate) {
            // Adds a null userState and forwards all six values untouched.
            this.CreateAxaptaAuthorizationAsync(webkey, payrollType, companyName, axaptaSerialNumber, axaptaVersionNumber, expirationDate, null);
        }
        
        /// <remarks/>
        public void CreateAxaptaAuthorizationAsync(string webkey, string payrollType, string companyName, string axaptaSerialNumber, string axaptaVersionNumber, System.DateTime expirationDate, object userState) {
            // The first call on this instance creates the callback; every later one reuses it.
            if ((this.CreateAxaptaAuthorizationOperationCompleted == null)) {
                this.CreateAxaptaAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAxaptaAuthorizationOperationCompleted);
            }
            // Repeats the blocking call's six-value order exactly, because the attributed blocking
            // method defines the message shape for both paths.
            this.InvokeAsync("CreateAxaptaAuthorization", new object[] {
                        webkey,
                        payrollType,
                        companyName,
                        axaptaSerialNumber,
                        axaptaVersionNumber,
                        expirationDate}, this.CreateAxaptaAuthorizationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the authorization request finishes on the asynchronous path.
        /// </summary>
        private void OnCreateAxaptaAuthorizationOperationCompleted(object arg) {
            // Without a subscriber the returned string is never seen.
            if ((this.CreateAxaptaAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // CreateAxaptaAuthorizationCompletedEventArgs receives Results along with Error,
                // Cancelled and UserState.
                this.CreateAxaptaAuthorizationCompleted(this, new CreateAxaptaAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetCanadaForms", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CanadaForm[] GetCanadaForms(string key, string formname) {
            // Sends the key and a form name string, and gets back a list of CanadaForm objects.
            object[] results = this.Invoke("GetCanadaForms", new object[] {
                        key,
                        formname});
            // The repeated response elements become a CanadaForm array via the XML serializer.
            return ((CanadaForm[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCanadaFormsAsync(string key, string formname) {
            // Forwards with a null userState.
            this.GetCanadaFormsAsync(key, formname, null);
        }
        
        /// <remarks/>
        public void GetCanadaFormsAsync(string key, string formname, object userState) {
            // Lazily creates the callback used by every GetCanadaFormsAsync call on this client.
            if ((this.GetCanadaFormsOperationCompleted == null)) {
                this.GetCanadaFormsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCanadaFormsOperationCompleted);
            }
            // The key goes first and formname second, matching the attributed method.
            this.InvokeAsync("GetCanadaForms", new object[] {
                        key,
                        formname}, this.GetCanadaFormsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers finished GetCanadaForms calls to subscribers of GetCanadaFormsCompleted.
        /// </summary>
        private void OnGetCanadaFormsOperationCompleted(object arg) {
            // The form list is discarded when no handler is attached.
            if ((this.GetCanadaFormsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers get the CanadaForm array through the typed event args built from
                // Results.
                this.GetCanadaFormsCompleted(this, new GetCanadaFormsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetCanadaMetaFile", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCanadaMetaFile(string key, int canadaformid, System.DateTime lastmodified) {
            // Three values go out: the key, an integer form id and lastmodified written as an XML
            // dateTime.
            object[] results = this.Invoke("GetCanadaMetaFile", new object[] {
                        key,
                        canadaformid,
                        lastmodified});
            // The XmlElementAttribute on the return marks the element as base64Binary, so the
            // serializer decodes it into raw bytes and callers get binary content rather than
            // text.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCanadaMetaFileAsync(string key, int canadaformid, System.DateTime lastmodified) {
            // Null userState forwarding for the three-argument form.
            this.GetCanadaMetaFileAsync(key, canadaformid, lastmodified, null);
        }
        
        /// <remarks/>
        public void GetCanadaMetaFileAsync(string key, int canadaformid, System.DateTime lastmodified, object userState) {
            // Creates the completion callback once and stores it for reuse.
            if ((this.GetCanadaMetaFileOperationCompleted == null)) {
                this.GetCanadaMetaFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCanadaMetaFileOperationCompleted);
            }
            // Values in the same order as GetCanadaMetaFile; the DateTime is boxed like the int.
            this.InvokeAsync("GetCanadaMetaFile", new object[] {
                        key,
                        canadaformid,
                        lastmodified}, this.GetCanadaMetaFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of GetCanadaMetaFileAsync and raises the public event.
        /// </summary>
        private void OnGetCanadaMetaFileOperationCompleted(object arg) {
            // Returns early in effect when the event has no handlers, dropping the byte array.
            if ((this.GetCanadaMetaFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The decoded bytes reach subscribers inside GetCanadaMetaFileCompletedEventArgs.
                this.GetCanadaMetaFileCompleted(this, new GetCanadaMetaFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetCanadaFormSpec", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCanadaFormSpec(string key, int canadaformid) {
            // Sends only the key and the integer form id.
            object[] results = this.Invoke("GetCanadaFormSpec", new object[] {
                        key,
                        canadaformid});
            // The return is base64Binary decoded to bytes, so the byte array cast always matches a
            // successful response.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCanadaFormSpecAsync(string key, int canadaformid) {
            // Delegates with a null userState.
            this.GetCanadaFormSpecAsync(key, canadaformid, null);
        }
        
        /// <remarks/>
        public void GetCanadaFormSpecAsync(string key, int canadaformid, object userState) {
            // One callback per instance for GetCanadaFormSpec completions, made on first use.
            if ((this.GetCanadaFormSpecOperationCompleted == null)) {
                this.GetCanadaFormSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCanadaFormSpecOperationCompleted);
            }
            // Key and canadaformid are passed in the blocking call's order.
            this.InvokeAsync("GetCanadaFormSpec", new object[] {
                        key,
                        canadaformid}, this.GetCanadaFormSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the library's completion callback to GetCanadaFormSpecCompleted.
        /// </summary>
        private void OnGetCanadaFormSpecOperationCompleted(object arg) {
            // Unsubscribed completions are ignored, bytes and errors alike.
            if ((this.GetCanadaFormSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The spec bytes reach subscribers through the typed event args.
                this.GetCanadaFormSpecCompleted(this, new GetCanadaFormSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetCanadaEFiler", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCanadaEFiler(string key, string taxtype, int major, int minor, int build) {
            // major, minor and build are sent as three separate integer elements; for example 2,
            // 1, 0 produces three child elements with those values after key and taxtype.
            object[] results = this.Invoke("GetCanadaEFiler", new object[] {
                        key,
                        taxtype,
                        major,
                        minor,
                        build});
            // The decoded base64 content of the response is returned as raw bytes.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCanadaEFilerAsync(string key, string taxtype, int major, int minor, int build) {
            // Forwards all five values with a null userState.
            this.GetCanadaEFilerAsync(key, taxtype, major, minor, build, null);
        }
        
        /// <remarks/>
        public void GetCanadaEFilerAsync(string key, string taxtype, int major, int minor, int build, object userState) {
            // The callback is created on the first GetCanadaEFilerAsync call and reused
            // afterwards.
            if ((this.GetCanadaEFilerOperationCompleted == null)) {
                this.GetCanadaEFilerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCanadaEFilerOperationCompleted);
            }
            // Five values in declaration order; swapping major and minor would send the wrong
            // numbers to the service.
            this.InvokeAsync("GetCanadaEFiler", new object[] {
                        key,
                        taxtype,
                        major,
                        minor,
                        build}, this.GetCanadaEFilerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the e-filer download started asynchronously.
        /// </summary>
        private void OnGetCanadaEFilerOperationCompleted(object arg) {
            // With no subscriber the downloaded bytes are thrown away.
            if ((this.GetCanadaEFilerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, carrying the byte array, goes into GetCanadaEFilerCompletedEventArgs
                // for subscribers.
                this.GetCanadaEFilerCompleted(this, new GetCanadaEFilerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetCanadaSchemas", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[][] GetCanadaSchemas(string key, System.DateTime modifiedAfter) {
            // Sends the key and modifiedAfter, which the serializer writes as an XML dateTime.
            object[] results = this.Invoke("GetCanadaSchemas", new object[] {
                        key,
                        modifiedAfter});
            // Each element of the returned jagged array is a separate byte array taken from one
            // entry of the response, so the outer length is the number of entries returned.
            return ((byte[][])(results[0]));
        }
        
        /// <remarks/>
        public void GetCanadaSchemasAsync(string key, System.DateTime modifiedAfter) {
            // Null userState forwarding.
            this.GetCanadaSchemasAsync(key, modifiedAfter, null);
        }
        
        /// <remarks/>
        public void GetCanadaSchemasAsync(string key, System.DateTime modifiedAfter, object userState) {
            // Lazily creates the callback for GetCanadaSchemasAsync, once per client.
            if ((this.GetCanadaSchemasOperationCompleted == null)) {
                this.GetCanadaSchemasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCanadaSchemasOperationCompleted);
            }
            // Key first, then the date, matching the attributed method's parameter list.
            this.InvokeAsync("GetCanadaSchemas", new object[] {
                        key,
                        modifiedAfter}, this.GetCanadaSchemasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCanadaSchemasCompleted once the asynchronous schema request ends.
        /// </summary>
        private void OnGetCanadaSchemasOperationCompleted(object arg) {
            // Without a handler the array of schema byte arrays is discarded.
            if ((this.GetCanadaSchemasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers read the jagged byte array from the typed event args.
                this.GetCanadaSchemasCompleted(this, new GetCanadaSchemasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetQuebecSchemas", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[][] GetQuebecSchemas(string key, System.DateTime modifiedAfter) {
            // Same request shape as GetCanadaSchemas, a key and a date, sent to the
            // GetQuebecSchemas operation instead.
            object[] results = this.Invoke("GetQuebecSchemas", new object[] {
                        key,
                        modifiedAfter});
            // Returns one byte array per schema entry in the response, as for the Canada schemas.
            return ((byte[][])(results[0]));
        }
        
        /// <remarks/>
        public void GetQuebecSchemasAsync(string key, System.DateTime modifiedAfter) {
            // Forwards with a null userState.
            this.GetQuebecSchemasAsync(key, modifiedAfter, null);
        }
        
        /// <remarks/>
        public void GetQuebecSchemasAsync(string key, System.DateTime modifiedAfter, object userState) {
            // The first asynchronous call creates this operation's own callback, separate from the
            // Canada schema callback.
            if ((this.GetQuebecSchemasOperationCompleted == null)) {
                this.GetQuebecSchemasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuebecSchemasOperationCompleted);
            }
            // Because the arguments and order match the blocking method, the same message shape is
            // used on both paths.
            this.InvokeAsync("GetQuebecSchemas", new object[] {
                        key,
                        modifiedAfter}, this.GetQuebecSchemasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles the posted completion of a Quebec schema request.
        /// </summary>
        private void OnGetQuebecSchemasOperationCompleted(object arg) {
            // A missing subscriber means the schemas are never delivered.
            if ((this.GetQuebecSchemasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args carry the jagged byte array from Results.
                this.GetQuebecSchemasCompleted(this, new GetQuebecSchemasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/GetCanadaAuthorization", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CanadaAuthorization GetCanadaAuthorization(string webkey, string regkey) {
            // Sends webkey and regkey as two string elements and receives a single
            // CanadaAuthorization object.
            object[] results = this.Invoke("GetCanadaAuthorization", new object[] {
                        webkey,
                        regkey});
            // The XML serializer builds the CanadaAuthorization from the response element, and
            // this cast exposes it to the caller.
            return ((CanadaAuthorization)(results[0]));
        }
        
        /// <remarks/>
        public void GetCanadaAuthorizationAsync(string webkey, string regkey) {
            // Null userState forwarding for the authorization lookup.
            this.GetCanadaAuthorizationAsync(webkey, regkey, null);
        }
        
        /// <remarks/>
        public void GetCanadaAuthorizationAsync(string webkey, string regkey, object userState) {
            // Per-instance, create-once callback for GetCanadaAuthorizationAsync.
            if ((this.GetCanadaAuthorizationOperationCompleted == null)) {
                this.GetCanadaAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCanadaAuthorizationOperationCompleted);
            }
            // webkey then regkey, in the order the service expects them.
            this.InvokeAsync("GetCanadaAuthorization", new object[] {
                        webkey,
                        regkey}, this.GetCanadaAuthorizationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCanadaAuthorizationCompleted when the lookup finishes asynchronously.
        /// </summary>
        private void OnGetCanadaAuthorizationOperationCompleted(object arg) {
            // Skipped when nothing subscribes, so the authorization object is dropped.
            if ((this.GetCanadaAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers get the CanadaAuthorization from the typed event args built from
                // Results.
                this.GetCanadaAuthorizationCompleted(this, new GetCanadaAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/Dum5", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Dum5() {
            // A parameterless operation that returns one string, like Hello20.
            object[] results = this.Invoke("Dum5", new object[0]);
            // The first result element is cast to string, which passes a null through.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Dum5Async() {
            // Forwards with a null userState.
            this.Dum5Async(null);
        }
        
        /// <remarks/>
        public void Dum5Async(object userState) {
            // Lazily creates the Dum5 completion callback on first use.
            if ((this.Dum5OperationCompleted == null)) {
                this.Dum5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDum5OperationCompleted);
            }
            // Sends an empty argument list and returns without waiting for the response.
            this.InvokeAsync("Dum5", new object[0], this.Dum5OperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the posted completion into the Dum5Completed event.
        /// </summary>
        private void OnDum5OperationCompleted(object arg) {
            // Drops the result when no handler is attached.
            if ((this.Dum5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string result travels to subscribers inside Dum5CompletedEventArgs.
                this.Dum5Completed(this, new Dum5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binds DumnWeather3 to the same request and response namespaces as every other operation
        /// here. The Wrapped literal style means the reply is one wrapper element holding the
        /// string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/peldarel/DumnWeather3", RequestNamespace="http://www.syvetix.com/webservices/peldarel/", ResponseNamespace="http://www.syvetix.com/webservices/peldarel/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DumnWeather3() {
            // Blocks until the reply arrives; the empty array reflects the operation's lack of
            // parameters.
            object[] results = this.Invoke("DumnWeather3", new object[0]);
            // The single string element of the reply is returned, or null when the value is
            // absent.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DumnWeather3Async() {
            // Passes a null userState on to the overload that takes one.
            this.DumnWeather3Async(null);
        }
    }
}
