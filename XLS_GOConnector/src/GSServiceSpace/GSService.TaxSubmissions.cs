/*
 * Wraps each remote operation of the gsservice SOAP endpoint in up to four members: a blocking
 * call that sends its arguments and casts the reply, a short async starter that passes a null
 * userState, a full async starter, and a private handler that turns the framework's generic
 * completion data into a typed event. Blocking calls go through Invoke, which finds the SOAP
 * metadata on the method named by the string and serialises the object array in position order.
 * Element 0 of the returned array is the return value and later elements are the out parameters.
 * Each async starter creates one SendOrPostCallback for its operation on first use, stores it in a
 * field and reuses it. The framework posts that callback back through the caller's synchronization
 * context when the reply arrives, and the handler raises the matching Completed event only when
 * something has subscribed.
 */
namespace XLS_GOConnector.GSServiceSpace {
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts DumnWeather3 and returns at once without sending any parameters. The userState
        /// object comes back unchanged as UserState in the completion args, so a handler can tell
        /// which call a reply belongs to.
        /// </summary>
        public void DumnWeather3Async(object userState) {
            // The delegate is created only on the first async call for this client instance and
            // cached in the field. Later calls reuse it instead of allocating a new callback each
            // time.
            if ((this.DumnWeather3OperationCompleted == null)) {
                this.DumnWeather3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDumnWeather3OperationCompleted);
            }
            // The array is empty because the operation takes no parameters. The string is the key
            // the framework uses to look up the operation's SOAP action and namespaces on this
            // class, so it must match a method name here exactly, including case.
            this.InvokeAsync("DumnWeather3", new object[0], this.DumnWeather3OperationCompleted, userState);
        }

        /// <summary>
        /// Runs after the framework has posted the finished call back. Under Windows Forms it runs
        /// on the thread that started the call if that thread had a synchronization context, so a
        /// handler can touch controls without marshalling.
        /// </summary>
        private void OnDumnWeather3OperationCompleted(object arg) {
            // With no subscriber the reply is dropped without notice, and so is any exception the
            // call produced.
            if ((this.DumnWeather3Completed != null)) {
                // The cast holds because the framework always hands an InvokeCompletedEventArgs to
                // a callback registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged, and this
                // client is the sender, so one handler can serve several client instances.
                this.DumnWeather3Completed(this, new DumnWeather3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal style means the request body is one element named after the operation in
        /// the given namespace, with one child element per parameter in declaration order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/DebugGetWeather", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DebugGetWeather(string zip) {
            // Blocks the calling thread until the reply arrives or the client's Timeout elapses. A
            // SOAP fault from the server surfaces here as a thrown exception, not as a return
            // value.
            object[] results = this.Invoke("DebugGetWeather", new object[] {
                        zip});
            // The operation has no out parameters, so the reply array carries only the return
            // value, which is plain text here rather than a structured object.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload: passes a null userState, which leaves the completion handler
        /// unable to tell overlapping DebugGetWeather calls apart.
        /// </summary>
        public void DebugGetWeatherAsync(string zip) {
            this.DebugGetWeatherAsync(zip, null);
        }
        
        /// <summary>
        /// Sends the same zip argument as the blocking call but returns before the reply arrives.
        /// The text reply is delivered later through DebugGetWeatherCompleted.
        /// </summary>
        public void DebugGetWeatherAsync(string zip, object userState) {
            // Same lazy, once-only creation of the completion delegate as the other starters,
            // using this operation's own field, so different operations never share a callback.
            if ((this.DebugGetWeatherOperationCompleted == null)) {
                this.DebugGetWeatherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebugGetWeatherOperationCompleted);
            }
            // The argument array must list the values in the same order as the parameters of
            // DebugGetWeather, because the serialiser matches them by position, not by name.
            this.InvokeAsync("DebugGetWeather", new object[] {
                        zip}, this.DebugGetWeatherOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for DebugGetWeatherAsync. A failed call arrives here with Error set
        /// rather than being thrown.
        /// </summary>
        private void OnDebugGetWeatherOperationCompleted(object arg) {
            // Subscribing after a call has started still catches its completion, because the event
            // field is read only when the reply is posted back.
            if ((this.DebugGetWeatherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is passed into the typed args object as it is; its element
                // 0 holds the string reply when the call succeeded.
                this.DebugGetWeatherCompleted(this, new DebugGetWeatherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped literal binding as the other operations. Only the action name differs, and
        /// it must match what the server expects for GetWeather.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetWeather", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WeatherStruct GetWeather(string zip) {
            // Sends the same zip argument as DebugGetWeather, but the serialiser builds the reply
            // into a WeatherStruct instead of returning text.
            object[] results = this.Invoke("GetWeather", new object[] {
                        zip});
            // The cast works because the return type of this method tells the serialiser to
            // deserialise element 0 as a WeatherStruct.
            return ((WeatherStruct)(results[0]));
        }
        
        /// <summary>
        /// Short form that passes a null userState.
        /// </summary>
        public void GetWeatherAsync(string zip) {
            this.GetWeatherAsync(zip, null);
        }
        
        /// <summary>
        /// Queues the GetWeather request and returns at once. The WeatherStruct arrives through
        /// GetWeatherCompleted.
        /// </summary>
        public void GetWeatherAsync(string zip, object userState) {
            // The completion delegate is created once for this client and then reused by every
            // GetWeatherAsync call.
            if ((this.GetWeatherOperationCompleted == null)) {
                this.GetWeatherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWeatherOperationCompleted);
            }
            // Only the zip is sent. Changing the parameter list of GetWeather without changing
            // this array would put a mismatched request on the wire.
            this.InvokeAsync("GetWeather", new object[] {
                        zip}, this.GetWeatherOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for GetWeatherAsync. It does nothing unless GetWeatherCompleted has a
        /// subscriber.
        /// </summary>
        private void OnGetWeatherOperationCompleted(object arg) {
            if ((this.GetWeatherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results array, whose element 0 is the deserialised WeatherStruct when
                // Error is null.
                this.GetWeatherCompleted(this, new GetWeatherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetWeatherFromRSS. It takes the same zip input and returns the same
        /// WeatherStruct shape as GetWeather, but under a separate operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetWeatherFromRSS", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WeatherStruct GetWeatherFromRSS(string zip) {
            // Blocking call. A fault or transport error is thrown here, so callers on the Windows
            // Forms UI thread freeze until it returns or fails.
            object[] results = this.Invoke("GetWeatherFromRSS", new object[] {
                        zip});
            // The reply is deserialised into a WeatherStruct through the declared return type,
            // exactly as in GetWeather.
            return ((WeatherStruct)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetWeatherFromRSSAsync(string zip) {
            this.GetWeatherFromRSSAsync(zip, null);
        }
        
        /// <summary>
        /// Non-blocking form of GetWeatherFromRSS. The result arrives through
        /// GetWeatherFromRSSCompleted on the starting thread's synchronization context.
        /// </summary>
        public void GetWeatherFromRSSAsync(string zip, object userState) {
            // Lazily creates and caches the delegate that routes this operation's completion to
            // its handler.
            if ((this.GetWeatherFromRSSOperationCompleted == null)) {
                this.GetWeatherFromRSSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWeatherFromRSSOperationCompleted);
            }
            // The single zip argument is packed in the same position it has in the blocking call.
            this.InvokeAsync("GetWeatherFromRSS", new object[] {
                        zip}, this.GetWeatherFromRSSOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework's generic completion data for GetWeatherFromRSS into its typed
        /// event.
        /// </summary>
        private void OnGetWeatherFromRSSOperationCompleted(object arg) {
            if ((this.GetWeatherFromRSSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancellation flag and userState are forwarded unchanged.
                this.GetWeatherFromRSSCompleted(this, new GetWeatherFromRSSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetSoftwareFeeVisible. The two parameters become child elements key and
        /// accountingPackageID, in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetSoftwareFeeVisible", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetSoftwareFeeVisible(string key, int accountingPackageID) {
            // The array order, key first and then accountingPackageID, must match the parameter
            // order of the method, because the serialiser pairs them by position.
            object[] results = this.Invoke("GetSoftwareFeeVisible", new object[] {
                        key,
                        accountingPackageID});
            // The reply element is deserialised as a bool and unboxed from element 0.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSoftwareFeeVisibleAsync(string key, int accountingPackageID) {
            this.GetSoftwareFeeVisibleAsync(key, accountingPackageID, null);
        }
        
        /// <summary>
        /// Starts GetSoftwareFeeVisible without blocking. The bool result is delivered through
        /// GetSoftwareFeeVisibleCompleted.
        /// </summary>
        public void GetSoftwareFeeVisibleAsync(string key, int accountingPackageID, object userState) {
            // Created once per client instance, then reused for every later call to this
            // operation.
            if ((this.GetSoftwareFeeVisibleOperationCompleted == null)) {
                this.GetSoftwareFeeVisibleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSoftwareFeeVisibleOperationCompleted);
            }
            // Same two values in the same order as the blocking call.
            this.InvokeAsync("GetSoftwareFeeVisible", new object[] {
                        key,
                        accountingPackageID}, this.GetSoftwareFeeVisibleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetSoftwareFeeVisibleAsync. It is a no-op when no subscriber is
        /// attached.
        /// </summary>
        private void OnGetSoftwareFeeVisibleOperationCompleted(object arg) {
            if ((this.GetSoftwareFeeVisibleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The boxed bool sits in element 0 of Results when the call succeeded.
                this.GetSoftwareFeeVisibleCompleted(this, new GetSoftwareFeeVisibleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The action URI is split over two string literals that are joined into one constant.
        /// Editing either half changes the SOAP action the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetDMFTaxFormUploadOrConsentFeeC" +
            "ost", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetDMFTaxFormUploadOrConsentFeeCost(string key, int accountingPackageID, int taxYear) {
            // Three values are sent in order: key, accountingPackageID, then taxYear, for example
            // a key, package 3 and tax year 2020.
            object[] results = this.Invoke("GetDMFTaxFormUploadOrConsentFeeCost", new object[] {
                        key,
                        accountingPackageID,
                        taxYear});
            // The amount comes back as a decimal, so it is not subject to the binary rounding that
            // a double would add.
            return ((decimal)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetDMFTaxFormUploadOrConsentFeeCostAsync(string key, int accountingPackageID, int taxYear) {
            this.GetDMFTaxFormUploadOrConsentFeeCostAsync(key, accountingPackageID, taxYear, null);
        }
        
        /// <summary>
        /// Queues the fee-cost request. The decimal reply arrives through
        /// GetDMFTaxFormUploadOrConsentFeeCostCompleted.
        /// </summary>
        public void GetDMFTaxFormUploadOrConsentFeeCostAsync(string key, int accountingPackageID, int taxYear, object userState) {
            // Lazy, once-per-client creation of this operation's completion delegate.
            if ((this.GetDMFTaxFormUploadOrConsentFeeCostOperationCompleted == null)) {
                this.GetDMFTaxFormUploadOrConsentFeeCostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDMFTaxFormUploadOrConsentFeeCostOperationCompleted);
            }
            // Argument order must stay identical to the blocking method's parameters.
            this.InvokeAsync("GetDMFTaxFormUploadOrConsentFeeCost", new object[] {
                        key,
                        accountingPackageID,
                        taxYear}, this.GetDMFTaxFormUploadOrConsentFeeCostOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the typed completion event for the fee-cost call, but only when it has
        /// subscribers.
        /// </summary>
        private void OnGetDMFTaxFormUploadOrConsentFeeCostOperationCompleted(object arg) {
            if ((this.GetDMFTaxFormUploadOrConsentFeeCostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The decimal amount is carried unconverted in element 0 of Results.
                this.GetDMFTaxFormUploadOrConsentFeeCostCompleted(this, new GetDMFTaxFormUploadOrConsentFeeCostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for HaveAd. Unlike most operations here it takes no key, only a company
        /// identifier.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/HaveAd", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HaveAd(int companyid) {
            // The only argument is companyid, serialised as an int element.
            object[] results = this.Invoke("HaveAd", new object[] {
                        companyid});
            // The reply is unboxed as a bool from element 0.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void HaveAdAsync(int companyid) {
            this.HaveAdAsync(companyid, null);
        }
        
        /// <summary>
        /// Non-blocking HaveAd. The bool result is delivered through HaveAdCompleted.
        /// </summary>
        public void HaveAdAsync(int companyid, object userState) {
            // The delegate is built once and reused by later HaveAdAsync calls on this client.
            if ((this.HaveAdOperationCompleted == null)) {
                this.HaveAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHaveAdOperationCompleted);
            }
            // The companyid argument is sent in the same single-element form as the blocking call.
            this.InvokeAsync("HaveAd", new object[] {
                        companyid}, this.HaveAdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for HaveAdAsync. The result is lost if no handler is attached.
        /// </summary>
        private void OnHaveAdOperationCompleted(object arg) {
            if ((this.HaveAdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw results and the error status into HaveAdCompletedEventArgs.
                this.HaveAdCompleted(this, new HaveAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetAds. It takes the same companyid input as HaveAd but returns records
        /// instead of a flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetAds", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AdInfo[] GetAds(int companyid) {
            // Sends the company id. The serialiser reads the repeated reply items into an array.
            object[] results = this.Invoke("GetAds", new object[] {
                        companyid});
            // Element 0 holds the AdInfo array built by the serialiser from the reply.
            return ((AdInfo[])(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetAdsAsync(int companyid) {
            this.GetAdsAsync(companyid, null);
        }
        
        /// <summary>
        /// Starts GetAds without blocking. The array arrives through GetAdsCompleted.
        /// </summary>
        public void GetAdsAsync(int companyid, object userState) {
            // Created on first use and cached, like every other completion delegate in this class.
            if ((this.GetAdsOperationCompleted == null)) {
                this.GetAdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAdsOperationCompleted);
            }
            // The single companyid argument matches the blocking call.
            this.InvokeAsync("GetAds", new object[] {
                        companyid}, this.GetAdsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion data for GetAds into the typed event.
        /// </summary>
        private void OnGetAdsOperationCompleted(object arg) {
            if ((this.GetAdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The AdInfo array reaches the typed args unconverted inside Results.
                this.GetAdsCompleted(this, new GetAdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetFICAInfo. It takes a key and a year.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetFICAInfo", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FICAInfo GetFICAInfo(string key, int year) {
            // Arguments are key then year, both in the positions the method declares.
            object[] results = this.Invoke("GetFICAInfo", new object[] {
                        key,
                        year});
            // The reply is deserialised as a FICAInfo object, driven by the method's return type.
            return ((FICAInfo)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetFICAInfoAsync(string key, int year) {
            this.GetFICAInfoAsync(key, year, null);
        }
        
        /// <summary>
        /// Queues GetFICAInfo. The FICAInfo result is delivered through GetFICAInfoCompleted.
        /// </summary>
        public void GetFICAInfoAsync(string key, int year, object userState) {
            // One delegate per client instance, created on the first call.
            if ((this.GetFICAInfoOperationCompleted == null)) {
                this.GetFICAInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFICAInfoOperationCompleted);
            }
            // Same key and year order as the blocking call.
            this.InvokeAsync("GetFICAInfo", new object[] {
                        key,
                        year}, this.GetFICAInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetFICAInfoAsync, which raises its event only when there are
        /// subscribers.
        /// </summary>
        private void OnGetFICAInfoOperationCompleted(object arg) {
            if ((this.GetFICAInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The FICAInfo reply travels in element 0 of Results.
                this.GetFICAInfoCompleted(this, new GetFICAInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetMinimumWage. Both parameters are strings, and state is sent as text
        /// rather than as a number.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetMinimumWage", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetMinimumWage(string key, string state) {
            // Sends key then state. Swapping the two would still serialise without error, because
            // both are strings, but the values would reach the wrong elements.
            object[] results = this.Invoke("GetMinimumWage", new object[] {
                        key,
                        state});
            // The wage comes back as a decimal unboxed from element 0.
            return ((decimal)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetMinimumWageAsync(string key, string state) {
            this.GetMinimumWageAsync(key, state, null);
        }
        
        /// <summary>
        /// Non-blocking GetMinimumWage. The decimal arrives through GetMinimumWageCompleted.
        /// </summary>
        public void GetMinimumWageAsync(string key, string state, object userState) {
            // Lazily created, then cached for reuse.
            if ((this.GetMinimumWageOperationCompleted == null)) {
                this.GetMinimumWageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinimumWageOperationCompleted);
            }
            // Keep this order in step with the blocking call, because the serialiser pairs values
            // with parameters by position.
            this.InvokeAsync("GetMinimumWage", new object[] {
                        key,
                        state}, this.GetMinimumWageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetMinimumWageCompleted with the finished call's data, if anything subscribed.
        /// </summary>
        private void OnGetMinimumWageOperationCompleted(object arg) {
            if ((this.GetMinimumWageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The decimal result is carried in element 0 of Results.
                this.GetMinimumWageCompleted(this, new GetMinimumWageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The most detailed upload operation: the UploadSubmission parameters plus workspaceType,
        /// workspaceID, filingHistoryID and theirCompanyID. The base64Binary attribute makes
        /// fileToSubmit travel as base64 text inside its XML element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/UploadSubmission2", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadSubmission2(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileToSubmit, string themedCompanyName, string themedSupportName, string workspaceType, int workspaceID, int filingHistoryID, string theirCompanyID, out string error) {
            // Seventeen values in declaration order. Because they are matched by position, adding
            // or reordering a parameter means changing this array identically, or values land in
            // the wrong elements.
            object[] results = this.Invoke("UploadSubmission2", new object[] {
                        key,
                        isTest,
                        CompanyID,
                        CompanyName,
                        repDate,
                        taxType,
                        subType,
                        contactName,
                        contactEmail,
                        contactPhone,
                        fileToSubmit,
                        themedCompanyName,
                        themedSupportName,
                        workspaceType,
                        workspaceID,
                        filingHistoryID,
                        theirCompanyID});
            // The out parameter error comes back as element 1, right after the return value at
            // element 0, so both must be read from the same results array.
            error = ((string)(results[1]));
            // The string return value is read last, after error has been set. The out parameter is
            // assigned before the method returns normally, as the language requires.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState. There is no out error here; it has to be read from the
        /// completion results instead.
        /// </summary>
        public void UploadSubmission2Async(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName, string workspaceType, int workspaceID, int filingHistoryID, string theirCompanyID) {
            this.UploadSubmission2Async(key, isTest, CompanyID, CompanyName, repDate, taxType, subType, contactName, contactEmail, contactPhone, fileToSubmit, themedCompanyName, themedSupportName, workspaceType, workspaceID, filingHistoryID, theirCompanyID, null);
        }
        
        /// <summary>
        /// Starts the upload without blocking. The file bytes are serialised in full into the
        /// request, so a large file makes the whole request large.
        /// </summary>
        public void UploadSubmission2Async(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName, string workspaceType, int workspaceID, int filingHistoryID, string theirCompanyID, object userState) {
            // Created once and reused, so overlapping uploads share one callback and are told
            // apart only by userState.
            if ((this.UploadSubmission2OperationCompleted == null)) {
                this.UploadSubmission2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadSubmission2OperationCompleted);
            }
            // Same seventeen values in the same order as the blocking call.
            this.InvokeAsync("UploadSubmission2", new object[] {
                        key,
                        isTest,
                        CompanyID,
                        CompanyName,
                        repDate,
                        taxType,
                        subType,
                        contactName,
                        contactEmail,
                        contactPhone,
                        fileToSubmit,
                        themedCompanyName,
                        themedSupportName,
                        workspaceType,
                        workspaceID,
                        filingHistoryID,
                        theirCompanyID}, this.UploadSubmission2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for UploadSubmission2Async. Both the return string and the error
        /// string are carried inside Results.
        /// </summary>
        private void OnUploadSubmission2OperationCompleted(object arg) {
            if ((this.UploadSubmission2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the full results array, so element 1, the error string,
                // is still available to whoever reads it.
                this.UploadSubmission2Completed(this, new UploadSubmission2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The thirteen-parameter upload. It is identical to UploadSubmission2 up to
        /// themedSupportName and sends no workspace or filing-history fields.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/UploadSubmission", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadSubmission(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileToSubmit, string themedCompanyName, string themedSupportName, out string error) {
            // The file bytes in fileToSubmit are base64-encoded into the request body. repDate is
            // written as an xs:dateTime, with an offset when its Kind is Local, a trailing Z when
            // Utc, and no zone when Unspecified.
            object[] results = this.Invoke("UploadSubmission", new object[] {
                        key,
                        isTest,
                        CompanyID,
                        CompanyName,
                        repDate,
                        taxType,
                        subType,
                        contactName,
                        contactEmail,
                        contactPhone,
                        fileToSubmit,
                        themedCompanyName,
                        themedSupportName});
            // Element 1 is the out error string, set from the reply before the return value is
            // read.
            error = ((string)(results[1]));
            // Element 0 is the string return value of the upload.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void UploadSubmissionAsync(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName) {
            this.UploadSubmissionAsync(key, isTest, CompanyID, CompanyName, repDate, taxType, subType, contactName, contactEmail, contactPhone, fileToSubmit, themedCompanyName, themedSupportName, null);
        }
        
        /// <summary>
        /// Non-blocking form of UploadSubmission. Its results go through UploadSubmissionCompleted
        /// and never through the UploadSubmission2 event.
        /// </summary>
        public void UploadSubmissionAsync(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName, object userState) {
            // This operation has its own cached delegate, separate from UploadSubmission2's.
            if ((this.UploadSubmissionOperationCompleted == null)) {
                this.UploadSubmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadSubmissionOperationCompleted);
            }
            // The same thirteen values in the same order as the blocking call.
            this.InvokeAsync("UploadSubmission", new object[] {
                        key,
                        isTest,
                        CompanyID,
                        CompanyName,
                        repDate,
                        taxType,
                        subType,
                        contactName,
                        contactEmail,
                        contactPhone,
                        fileToSubmit,
                        themedCompanyName,
                        themedSupportName}, this.UploadSubmissionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for UploadSubmissionAsync. It is silent when nothing is subscribed.
        /// </summary>
        private void OnUploadSubmissionOperationCompleted(object arg) {
            if ((this.UploadSubmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Both the return value and the out error value reach the typed args through
                // Results.
                this.UploadSubmissionCompleted(this, new UploadSubmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The action name is spelled CancelSubsmission. Because the string must match the server's
        /// operation name character for character, correcting the spelling here alone would break
        /// the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/CancelSubsmission", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CancelSubsmission(string key, string GSid) {
            // Sends key and GSid in that order.
            object[] results = this.Invoke("CancelSubsmission", new object[] {
                        key,
                        GSid});
            // The reply is a single bool unboxed from element 0.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void CancelSubsmissionAsync(string key, string GSid) {
            this.CancelSubsmissionAsync(key, GSid, null);
        }
        
        /// <summary>
        /// Queues the cancel request. The bool arrives through CancelSubsmissionCompleted.
        /// </summary>
        public void CancelSubsmissionAsync(string key, string GSid, object userState) {
            // Created once per client and reused.
            if ((this.CancelSubsmissionOperationCompleted == null)) {
                this.CancelSubsmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelSubsmissionOperationCompleted);
            }
            // Keep this order aligned with the blocking call.
            this.InvokeAsync("CancelSubsmission", new object[] {
                        key,
                        GSid}, this.CancelSubsmissionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CancelSubsmissionCompleted for a finished cancel, if anything subscribed.
        /// </summary>
        private void OnCancelSubsmissionOperationCompleted(object arg) {
            if ((this.CancelSubsmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool reply is carried inside Results.
                this.CancelSubsmissionCompleted(this, new CancelSubsmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetSubStatus. Same key and GSid inputs as CancelSubsmission, plus an out
        /// error string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetSubStatus", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSubStatus(string key, string GSid, out string errorString) {
            // Only the two in-parameters are sent; errorString exists only in the reply.
            object[] results = this.Invoke("GetSubStatus", new object[] {
                        key,
                        GSid});
            // errorString is element 1 of the reply.
            errorString = ((string)(results[1]));
            // The status text is element 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSubStatusAsync(string key, string GSid) {
            this.GetSubStatusAsync(key, GSid, null);
        }
        
        /// <summary>
        /// Non-blocking status query. The status and error string both arrive through
        /// GetSubStatusCompleted.
        /// </summary>
        public void GetSubStatusAsync(string key, string GSid, object userState) {
            // Lazily created callback for this operation.
            if ((this.GetSubStatusOperationCompleted == null)) {
                this.GetSubStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubStatusOperationCompleted);
            }
            // The same two arguments as the blocking call.
            this.InvokeAsync("GetSubStatus", new object[] {
                        key,
                        GSid}, this.GetSubStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetSubStatusAsync.
        /// </summary>
        private void OnGetSubStatusOperationCompleted(object arg) {
            if ((this.GetSubStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Element 0, the status, and element 1, the error string, both reach the typed
                // args.
                this.GetSubStatusCompleted(this, new GetSubStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetAgencyEFileID. It has the same shape as GetSubStatus: key and GSid in,
        /// a string back and an error string out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetAgencyEFileID", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAgencyEFileID(string key, string GSid, out string errorString) {
            // Only key and GSid are serialised into the request.
            object[] results = this.Invoke("GetAgencyEFileID", new object[] {
                        key,
                        GSid});
            // The out errorString is read from element 1.
            errorString = ((string)(results[1]));
            // The string result is element 0 of the reply.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetAgencyEFileIDAsync(string key, string GSid) {
            this.GetAgencyEFileIDAsync(key, GSid, null);
        }
        
        /// <summary>
        /// Queues GetAgencyEFileID. The results arrive through GetAgencyEFileIDCompleted.
        /// </summary>
        public void GetAgencyEFileIDAsync(string key, string GSid, object userState) {
            // Created on the first call and cached.
            if ((this.GetAgencyEFileIDOperationCompleted == null)) {
                this.GetAgencyEFileIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAgencyEFileIDOperationCompleted);
            }
            // The argument order matches the blocking method.
            this.InvokeAsync("GetAgencyEFileID", new object[] {
                        key,
                        GSid}, this.GetAgencyEFileIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the typed completion event for GetAgencyEFileID.
        /// </summary>
        private void OnGetAgencyEFileIDOperationCompleted(object arg) {
            if ((this.GetAgencyEFileIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Both the return value and the out value travel in Results.
                this.GetAgencyEFileIDCompleted(this, new GetAgencyEFileIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetCRMContactID. Three contact strings and a company id go in, and an int
        /// comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetCRMContactID", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCRMContactID(string key, string contactName, string contactEmail, string contactPhone, int companyID) {
            // Sends key, contactName, contactEmail, contactPhone, then companyID. Three of these
            // are strings, so a misordering would not fail to serialise but would send the wrong
            // values.
            object[] results = this.Invoke("GetCRMContactID", new object[] {
                        key,
                        contactName,
                        contactEmail,
                        contactPhone,
                        companyID});
            // The reply is unboxed as an int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetCRMContactIDAsync(string key, string contactName, string contactEmail, string contactPhone, int companyID) {
            this.GetCRMContactIDAsync(key, contactName, contactEmail, contactPhone, companyID, null);
        }
        
        /// <summary>
        /// Non-blocking form. The int arrives through GetCRMContactIDCompleted.
        /// </summary>
        public void GetCRMContactIDAsync(string key, string contactName, string contactEmail, string contactPhone, int companyID, object userState) {
            // One cached delegate per client instance.
            if ((this.GetCRMContactIDOperationCompleted == null)) {
                this.GetCRMContactIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCRMContactIDOperationCompleted);
            }
            // The same five values in the same order as the blocking call.
            this.InvokeAsync("GetCRMContactID", new object[] {
                        key,
                        contactName,
                        contactEmail,
                        contactPhone,
                        companyID}, this.GetCRMContactIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetCRMContactIDAsync.
        /// </summary>
        private void OnGetCRMContactIDOperationCompleted(object arg) {
            if ((this.GetCRMContactIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The int result sits in element 0 of Results.
                this.GetCRMContactIDCompleted(this, new GetCRMContactIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetEfileDeadline. The parameter name Jurisdiciton is used as the request
        /// element name, so it has to keep this spelling.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetEfileDeadline", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetEfileDeadline(string key, System.DateTime RepDate, string Jurisdiciton, string taxtype, string subtype) {
            // RepDate is serialised as an xs:dateTime, so its Kind decides whether a zone offset,
            // a Z, or no zone is written into the request.
            object[] results = this.Invoke("GetEfileDeadline", new object[] {
                        key,
                        RepDate,
                        Jurisdiciton,
                        taxtype,
                        subtype});
            // The deadline comes back as a DateTime unboxed from element 0.
            return ((System.DateTime)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetEfileDeadlineAsync(string key, System.DateTime RepDate, string Jurisdiciton, string taxtype, string subtype) {
            this.GetEfileDeadlineAsync(key, RepDate, Jurisdiciton, taxtype, subtype, null);
        }
        
        /// <summary>
        /// Queues the deadline lookup. The DateTime arrives through GetEfileDeadlineCompleted.
        /// </summary>
        public void GetEfileDeadlineAsync(string key, System.DateTime RepDate, string Jurisdiciton, string taxtype, string subtype, object userState) {
            // Created on first use and reused afterwards.
            if ((this.GetEfileDeadlineOperationCompleted == null)) {
                this.GetEfileDeadlineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEfileDeadlineOperationCompleted);
            }
            // The five values follow the blocking method's parameter order.
            this.InvokeAsync("GetEfileDeadline", new object[] {
                        key,
                        RepDate,
                        Jurisdiciton,
                        taxtype,
                        subtype}, this.GetEfileDeadlineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetEfileDeadlineCompleted for a finished lookup, if it has subscribers.
        /// </summary>
        private void OnGetEfileDeadlineOperationCompleted(object arg) {
            if ((this.GetEfileDeadlineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The DateTime result is carried in Results.
                this.GetEfileDeadlineCompleted(this, new GetEfileDeadlineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action URI for GetSutaAutoSpec. The return attribute below makes the reply element
        /// decode from base64 text into raw bytes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.example/webservices/gsservice/GetSutaAutoSpec", RequestNamespace="http://www.syvetix.example/webservices/gsservice/", ResponseNamespace="http://www.syvetix.example/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSutaAutoSpec(string key, int specid) {
            // Sends key then specid, the second as an int element.
            object[] results = this.Invoke("GetSutaAutoSpec", new object[] {
                        key,
                        specid});
            // Element 0 is already a decoded byte array, so no further base64 handling is needed
            // by the caller.
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSutaAutoSpecAsync(string key, int specid) {
            this.GetSutaAutoSpecAsync(key, specid, null);
        }
        
        /// <summary>
        /// Queues the spec download. The byte array is delivered in the completion results once the
        /// whole reply has been read.
        /// </summary>
        public void GetSutaAutoSpecAsync(string key, int specid, object userState) {
            // Lazily creates and caches this operation's completion delegate.
            if ((this.GetSutaAutoSpecOperationCompleted == null)) {
                this.GetSutaAutoSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSutaAutoSpecOperationCompleted);
            }
            // The same key and specid order as the blocking call.
            this.InvokeAsync("GetSutaAutoSpec", new object[] {
                        key,
                        specid}, this.GetSutaAutoSpecOperationCompleted, userState);
        }
    }
}
