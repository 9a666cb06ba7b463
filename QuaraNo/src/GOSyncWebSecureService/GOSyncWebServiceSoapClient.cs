#pragma warning disable 1591

namespace QuaraNo.GOSyncWebSecureService {
    
    
    public partial class GOSyncWebServiceSoapClient : System.ServiceModel.ClientBase<QuaraNo.GOSyncWebSecureService.GOSyncWebServiceSoap>, QuaraNo.GOSyncWebSecureService.GOSyncWebServiceSoap {
        
        /// <summary>
        /// Completes a maintenance-mode query that was started with the matching Begin call, by
        /// passing its IAsyncResult to the channel. Any service fault or transport exception
        /// surfaces here, at End, rather than at Begin. The attribute hides this member from
        /// default editor completion lists, which steers callers toward the event-based Async form.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetIsInMaintainenceMode(System.IAsyncResult result) {
            return base.Channel.EndGetIsInMaintainenceMode(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate signature that InvokeAsync requires. This
        /// operation has no parameters, so inValues is ignored; GetIsInMaintainenceModeAsync passes
        /// null for it.
        /// </summary>
        private System.IAsyncResult OnBeginGetIsInMaintainenceMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetIsInMaintainenceMode(callback, asyncState);
        }
        
        /// <summary>
        /// Adapter with the EndOperationDelegate signature. It calls End and boxes the bool into a
        /// one-element array. For example, a reply of true becomes { true }, and InvokeAsync later
        /// exposes that array as e.Results to OnGetIsInMaintainenceModeCompleted. An exception
        /// thrown by End is caught by ClientBase and delivered as e.Error instead.
        /// </summary>
        private object[] OnEndGetIsInMaintainenceMode(System.IAsyncResult result) {
            bool retVal = this.EndGetIsInMaintainenceMode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback that InvokeAsync posts once the call ends, so state
        /// is the InvokeAsyncCompletedEventArgs that ClientBase built. The results, error, cancel
        /// flag and user state are copied into the operation's own event-args type. If nothing is
        /// subscribed, the result and any error are dropped without notice.
        /// </summary>
        private void OnGetIsInMaintainenceModeCompleted(object state) {
            if ((this.GetIsInMaintainenceModeCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetIsInMaintainenceModeCompleted(this, new GetIsInMaintainenceModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that starts the call with a null user state. Completions of
        /// overlapping calls made this way cannot be told apart by UserState.
        /// </summary>
        public void GetIsInMaintainenceModeAsync() {
            this.GetIsInMaintainenceModeAsync(null);
        }
        
        /// <summary>
        /// Starts the maintenance-mode query without blocking and returns at once. The bool arrives
        /// only through GetIsInMaintainenceModeCompleted.
        /// </summary>
        public void GetIsInMaintainenceModeAsync(object userState) {
            // Each of the three delegates is built only when its field is still null. The first
            // Async call allocates them, and every later call on this client reuses the same
            // instances.
            if ((this.onBeginGetIsInMaintainenceModeDelegate == null)) {
                this.onBeginGetIsInMaintainenceModeDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginGetIsInMaintainenceMode);
            }
            if ((this.onEndGetIsInMaintainenceModeDelegate == null)) {
                this.onEndGetIsInMaintainenceModeDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndGetIsInMaintainenceMode);
            }
            if ((this.onGetIsInMaintainenceModeCompletedDelegate == null)) {
                this.onGetIsInMaintainenceModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIsInMaintainenceModeCompleted);
            }
            // The argument order is begin adapter, packed inputs, end adapter, completion
            // callback, user state. Because the operation takes no arguments, the inputs slot is
            // null, which matches OnBeginGetIsInMaintainenceMode ignoring inValues.
            base.InvokeAsync(this.onBeginGetIsInMaintainenceModeDelegate, null, this.onEndGetIsInMaintainenceModeDelegate, this.onGetIsInMaintainenceModeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form: it waits on the channel for the reply and returns the bool. Service
        /// faults and communication exceptions reach the caller directly, unlike the Async form,
        /// which routes them to e.Error.
        /// </summary>
        public bool IsGPClient() {
            return base.Channel.IsGPClient();
        }
        
        /// <summary>
        /// Starts the IsGPClient call on the channel and returns the IAsyncResult. That result must
        /// later be passed to EndIsGPClient to get the answer. callback and asyncState are handed
        /// to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsGPClient(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsGPClient(callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the call has not finished yet, then returns the bool reply or rethrows the
        /// call's failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsGPClient(System.IAsyncResult result) {
            return base.Channel.EndIsGPClient(result);
        }
        
        /// <summary>
        /// No arguments travel with IsGPClient, so the packed inValues array, which IsGPClientAsync
        /// passes as null, is not read.
        /// </summary>
        private System.IAsyncResult OnBeginIsGPClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginIsGPClient(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply so ClientBase can carry it untyped. A reply of false becomes { false }
        /// in e.Results.
        /// </summary>
        private object[] OnEndIsGPClient(System.IAsyncResult result) {
            bool retVal = this.EndIsGPClient(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the completion to IsGPClientCompleted subscribers with
        /// IsGPClientCompletedEventArgs built from ClientBase's generic args. With no handler
        /// attached, the call's outcome is lost.
        /// </summary>
        private void OnIsGPClientCompleted(object state) {
            if ((this.IsGPClientCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IsGPClientCompleted(this, new IsGPClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Same as IsGPClientAsync(object) with no user state.
        /// </summary>
        public void IsGPClientAsync() {
            this.IsGPClientAsync(null);
        }
        
        /// <summary>
        /// Event-based IsGPClient call. The three delegates are created once and cached, then
        /// InvokeAsync runs Begin, End and the completion post in that order.
        /// </summary>
        public void IsGPClientAsync(object userState) {
            if ((this.onBeginIsGPClientDelegate == null)) {
                this.onBeginIsGPClientDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginIsGPClient);
            }
            if ((this.onEndIsGPClientDelegate == null)) {
                this.onEndIsGPClientDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndIsGPClient);
            }
            if ((this.onIsGPClientCompletedDelegate == null)) {
                this.onIsGPClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsGPClientCompleted);
            }
            // A null inputs array is passed here because the contract method takes no parameters.
            base.InvokeAsync(this.onBeginIsGPClientDelegate, null, this.onEndIsGPClientDelegate, this.onIsGPClientCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking query of whether the service treats this client as ACA. Any fault is thrown
        /// straight to the caller.
        /// </summary>
        public bool IsACAClient() {
            return base.Channel.IsACAClient();
        }
        
        /// <summary>
        /// Starts the ACA check on the channel and returns at once. The IAsyncResult it returns
        /// must be handed to EndIsACAClient.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsACAClient(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsACAClient(callback, asyncState);
        }
        
        /// <summary>
        /// Waits, if needed, for the ACA check and returns its bool, or rethrows the call's
        /// failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsACAClient(System.IAsyncResult result) {
            return base.Channel.EndIsACAClient(result);
        }
        
        /// <summary>
        /// Matches BeginOperationDelegate. inValues goes unused because IsACAClientAsync sends
        /// null.
        /// </summary>
        private System.IAsyncResult OnBeginIsACAClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginIsACAClient(callback, asyncState);
        }
        
        /// <summary>
        /// Puts the bool reply at index 0 of a new array. For example, true becomes { true }, which
        /// is the Results the completion handler forwards.
        /// </summary>
        private object[] OnEndIsACAClient(System.IAsyncResult result) {
            bool retVal = this.EndIsACAClient(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Rebuilds ClientBase's completion data as IsACAClientCompletedEventArgs for
        /// IsACAClientCompleted handlers. The result is not delivered anywhere when no handler is
        /// attached.
        /// </summary>
        private void OnIsACAClientCompleted(object state) {
            if ((this.IsACAClientCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IsACAClientCompleted(this, new IsACAClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the ACA check with a null user state.
        /// </summary>
        public void IsACAClientAsync() {
            this.IsACAClientAsync(null);
        }
        
        /// <summary>
        /// Lazily builds and caches the begin, end and completion delegates for the ACA check. It
        /// then hands them to InvokeAsync, and the answer arrives only via IsACAClientCompleted.
        /// </summary>
        public void IsACAClientAsync(object userState) {
            if ((this.onBeginIsACAClientDelegate == null)) {
                this.onBeginIsACAClientDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginIsACAClient);
            }
            if ((this.onEndIsACAClientDelegate == null)) {
                this.onEndIsACAClientDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndIsACAClient);
            }
            if ((this.onIsACAClientCompletedDelegate == null)) {
                this.onIsACAClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsACAClientCompleted);
            }
            // The inputs slot is null since the check takes no arguments.
            base.InvokeAsync(this.onBeginIsACAClientDelegate, null, this.onEndIsACAClientDelegate, this.onIsACAClientCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking request for a decimal per-form upload price for the given uploadYear. The year
        /// goes to the service as is, with no range check on this side.
        /// </summary>
        public decimal GetYEFUploadPricePerForm(int uploadYear) {
            return base.Channel.GetYEFUploadPricePerForm(uploadYear);
        }
        
        /// <summary>
        /// Starts the price request for uploadYear and returns the IAsyncResult for
        /// EndGetYEFUploadPricePerForm.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetYEFUploadPricePerForm(int uploadYear, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetYEFUploadPricePerForm(uploadYear, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the decimal price once the call completes, or rethrows its failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public decimal EndGetYEFUploadPricePerForm(System.IAsyncResult result) {
            return base.Channel.EndGetYEFUploadPricePerForm(result);
        }
        
        /// <summary>
        /// Recovers uploadYear from index 0 of the array built in GetYEFUploadPricePerFormAsync.
        /// The (int) cast is an unbox, so it works only because that array stores a boxed int
        /// there. A boxed long or a null at index 0 would throw instead.
        /// </summary>
        private System.IAsyncResult OnBeginGetYEFUploadPricePerForm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int uploadYear = ((int)(inValues[0]));
            return this.BeginGetYEFUploadPricePerForm(uploadYear, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the decimal price into a one-element array. For example, a price of 1.25 becomes {
        /// 1.25m } in e.Results.
        /// </summary>
        private object[] OnEndGetYEFUploadPricePerForm(System.IAsyncResult result) {
            decimal retVal = this.EndGetYEFUploadPricePerForm(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetYEFUploadPricePerFormCompleted with typed args built from e.Results, e.Error,
        /// e.Cancelled and e.UserState. Without a subscriber the price is discarded.
        /// </summary>
        private void OnGetYEFUploadPricePerFormCompleted(object state) {
            if ((this.GetYEFUploadPricePerFormCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetYEFUploadPricePerFormCompleted(this, new GetYEFUploadPricePerFormCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the price request with a null user state.
        /// </summary>
        public void GetYEFUploadPricePerFormAsync(int uploadYear) {
            this.GetYEFUploadPricePerFormAsync(uploadYear, null);
        }
        
        /// <summary>
        /// Non-blocking form of GetYEFUploadPricePerForm. It reports the price through
        /// GetYEFUploadPricePerFormCompleted and does not return it.
        /// </summary>
        public void GetYEFUploadPricePerFormAsync(int uploadYear, object userState) {
            if ((this.onBeginGetYEFUploadPricePerFormDelegate == null)) {
                this.onBeginGetYEFUploadPricePerFormDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginGetYEFUploadPricePerForm);
            }
            if ((this.onEndGetYEFUploadPricePerFormDelegate == null)) {
                this.onEndGetYEFUploadPricePerFormDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndGetYEFUploadPricePerForm);
            }
            if ((this.onGetYEFUploadPricePerFormCompletedDelegate == null)) {
                this.onGetYEFUploadPricePerFormCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetYEFUploadPricePerFormCompleted);
            }
            // uploadYear is boxed as element 0 here and read back as element 0 in
            // OnBeginGetYEFUploadPricePerForm. The packing and unpacking positions must stay in
            // step.
            base.InvokeAsync(this.onBeginGetYEFUploadPricePerFormDelegate, new object[] {
                        uploadYear}, this.onEndGetYEFUploadPricePerFormDelegate, this.onGetYEFUploadPricePerFormCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a company identifier and a sync key to the service and waits for the channel call
        /// to return. There is no result, so success means only that no exception was thrown.
        /// </summary>
        public void SendSyncKey(string TheirCompanyID, string SyncKey) {
            base.Channel.SendSyncKey(TheirCompanyID, SyncKey);
        }
        
        /// <summary>
        /// Starts sending the sync key. Both strings are passed to the channel in the same order as
        /// the blocking form.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendSyncKey(string TheirCompanyID, string SyncKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendSyncKey(TheirCompanyID, SyncKey, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the send and rethrows any failure. There is no value to return.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSendSyncKey(System.IAsyncResult result) {
            base.Channel.EndSendSyncKey(result);
        }
        
        /// <summary>
        /// Unpacks the two strings in the order SendSyncKeyAsync packed them. For example, { "A",
        /// "B" } gives TheirCompanyID = "A" and SyncKey = "B". A null element casts to a null
        /// string without error.
        /// </summary>
        private System.IAsyncResult OnBeginSendSyncKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string TheirCompanyID = ((string)(inValues[0]));
            string SyncKey = ((string)(inValues[1]));
            return this.BeginSendSyncKey(TheirCompanyID, SyncKey, callback, asyncState);
        }
        
        /// <summary>
        /// The operation is void, so after End runs this returns null instead of an array.
        /// Returning null is acceptable because OnSendSyncKeyCompleted never reads Results.
        /// </summary>
        private object[] OnEndSendSyncKey(System.IAsyncResult result) {
            this.EndSendSyncKey(result);
            return null;
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs, with no Results argument, because there is
        /// nothing to report beyond error, cancellation and user state.
        /// </summary>
        private void OnSendSyncKeyCompleted(object state) {
            if ((this.SendSyncKeyCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SendSyncKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts sending the sync key with a null user state.
        /// </summary>
        public void SendSyncKeyAsync(string TheirCompanyID, string SyncKey) {
            this.SendSyncKeyAsync(TheirCompanyID, SyncKey, null);
        }
        
        /// <summary>
        /// Event-based send of the sync key. Success or failure is reported only through
        /// SendSyncKeyCompleted.
        /// </summary>
        public void SendSyncKeyAsync(string TheirCompanyID, string SyncKey, object userState) {
            if ((this.onBeginSendSyncKeyDelegate == null)) {
                this.onBeginSendSyncKeyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginSendSyncKey);
            }
            if ((this.onEndSendSyncKeyDelegate == null)) {
                this.onEndSendSyncKeyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndSendSyncKey);
            }
            if ((this.onSendSyncKeyCompletedDelegate == null)) {
                this.onSendSyncKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendSyncKeyCompleted);
            }
            // Element 0 is TheirCompanyID and element 1 is SyncKey. Swapping them here without
            // also swapping OnBeginSendSyncKey would send each value in the other's place.
            base.InvokeAsync(this.onBeginSendSyncKeyDelegate, new object[] {
                        TheirCompanyID,
                        SyncKey}, this.onEndSendSyncKeyDelegate, this.onSendSyncKeyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking verification that sends a CompanySyncKey object and returns the service's
        /// CompanySyncKeyResult. The argument is passed through unchanged.
        /// </summary>
        public CompanySyncKeyResult VerifySyncKey(CompanySyncKey CompanySyncKey) {
            return base.Channel.VerifySyncKey(CompanySyncKey);
        }
        
        /// <summary>
        /// Starts verification of the given CompanySyncKey and returns the IAsyncResult for
        /// EndVerifySyncKey.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginVerifySyncKey(QuaraNo.GOSyncWebSecureService.CompanySyncKey CompanySyncKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVerifySyncKey(CompanySyncKey, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the CompanySyncKeyResult when the verification finishes, or rethrows its
        /// failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public CompanySyncKeyResult EndVerifySyncKey(System.IAsyncResult result) {
            return base.Channel.EndVerifySyncKey(result);
        }
        
        private System.IAsyncResult OnBeginVerifySyncKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casts element 0 back to CompanySyncKey. A null element yields a null argument, and
            // the call still goes ahead.
            CompanySyncKey CompanySyncKey = ((CompanySyncKey)(inValues[0]));
            return this.BeginVerifySyncKey(CompanySyncKey, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the CompanySyncKeyResult reference as the sole element of the results array.
        /// </summary>
        private object[] OnEndVerifySyncKey(System.IAsyncResult result) {
            CompanySyncKeyResult retVal = this.EndVerifySyncKey(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the verification outcome to VerifySyncKeyCompleted as
        /// VerifySyncKeyCompletedEventArgs. The outcome is dropped when no one is subscribed.
        /// </summary>
        private void OnVerifySyncKeyCompleted(object state) {
            if ((this.VerifySyncKeyCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.VerifySyncKeyCompleted(this, new VerifySyncKeyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts verification with a null user state.
        /// </summary>
        public void VerifySyncKeyAsync(CompanySyncKey CompanySyncKey) {
            this.VerifySyncKeyAsync(CompanySyncKey, null);
        }
        
        /// <summary>
        /// Non-blocking verification. It caches the three delegates on first use, and the result
        /// comes back only through VerifySyncKeyCompleted.
        /// </summary>
        public void VerifySyncKeyAsync(CompanySyncKey CompanySyncKey, object userState) {
            if ((this.onBeginVerifySyncKeyDelegate == null)) {
                this.onBeginVerifySyncKeyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginVerifySyncKey);
            }
            if ((this.onEndVerifySyncKeyDelegate == null)) {
                this.onEndVerifySyncKeyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndVerifySyncKey);
            }
            if ((this.onVerifySyncKeyCompletedDelegate == null)) {
                this.onVerifySyncKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnVerifySyncKeyCompleted);
            }
            // The single CompanySyncKey is packed at index 0, which is the index
            // OnBeginVerifySyncKey reads.
            base.InvokeAsync(this.onBeginVerifySyncKeyDelegate, new object[] {
                        CompanySyncKey}, this.onEndVerifySyncKeyDelegate, this.onVerifySyncKeyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking yes/no query about the sync key of the company named by TheirCompanyID. The
        /// service decides what counts as blank; this method only returns the bool it sends.
        /// </summary>
        public bool DoesCompanyHaveBlankSyncKey(string TheirCompanyID) {
            return base.Channel.DoesCompanyHaveBlankSyncKey(TheirCompanyID);
        }
        
        /// <summary>
        /// Starts the blank-key query for TheirCompanyID and returns the IAsyncResult for the
        /// matching End call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDoesCompanyHaveBlankSyncKey(string TheirCompanyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDoesCompanyHaveBlankSyncKey(TheirCompanyID, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool answer once the query completes, or rethrows its failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDoesCompanyHaveBlankSyncKey(System.IAsyncResult result) {
            return base.Channel.EndDoesCompanyHaveBlankSyncKey(result);
        }
        
        /// <summary>
        /// Reads TheirCompanyID from index 0, where DoesCompanyHaveBlankSyncKeyAsync placed it.
        /// </summary>
        private System.IAsyncResult OnBeginDoesCompanyHaveBlankSyncKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string TheirCompanyID = ((string)(inValues[0]));
            return this.BeginDoesCompanyHaveBlankSyncKey(TheirCompanyID, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the answer. For example, true becomes { true } for the completion event.
        /// </summary>
        private object[] OnEndDoesCompanyHaveBlankSyncKey(System.IAsyncResult result) {
            bool retVal = this.EndDoesCompanyHaveBlankSyncKey(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DoesCompanyHaveBlankSyncKeyCompleted with typed args. Without a subscriber, the
        /// answer and any error are lost.
        /// </summary>
        private void OnDoesCompanyHaveBlankSyncKeyCompleted(object state) {
            if ((this.DoesCompanyHaveBlankSyncKeyCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DoesCompanyHaveBlankSyncKeyCompleted(this, new DoesCompanyHaveBlankSyncKeyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the blank-key query with a null user state.
        /// </summary>
        public void DoesCompanyHaveBlankSyncKeyAsync(string TheirCompanyID) {
            this.DoesCompanyHaveBlankSyncKeyAsync(TheirCompanyID, null);
        }
        
        /// <summary>
        /// Event-based blank-key query. The answer is delivered through
        /// DoesCompanyHaveBlankSyncKeyCompleted.
        /// </summary>
        public void DoesCompanyHaveBlankSyncKeyAsync(string TheirCompanyID, object userState) {
            if ((this.onBeginDoesCompanyHaveBlankSyncKeyDelegate == null)) {
                this.onBeginDoesCompanyHaveBlankSyncKeyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginDoesCompanyHaveBlankSyncKey);
            }
            if ((this.onEndDoesCompanyHaveBlankSyncKeyDelegate == null)) {
                this.onEndDoesCompanyHaveBlankSyncKeyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndDoesCompanyHaveBlankSyncKey);
            }
            if ((this.onDoesCompanyHaveBlankSyncKeyCompletedDelegate == null)) {
                this.onDoesCompanyHaveBlankSyncKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDoesCompanyHaveBlankSyncKeyCompleted);
            }
            // A one-element inputs array carries TheirCompanyID at index 0.
            base.InvokeAsync(this.onBeginDoesCompanyHaveBlankSyncKeyDelegate, new object[] {
                        TheirCompanyID}, this.onEndDoesCompanyHaveBlankSyncKeyDelegate, this.onDoesCompanyHaveBlankSyncKeyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking check of whether Feature is enabled for the child company TheirCompanyID. Both
        /// strings go to the service unchanged.
        /// </summary>
        public bool IsFeatureEnabledForChildCompany(string TheirCompanyID, string Feature) {
            return base.Channel.IsFeatureEnabledForChildCompany(TheirCompanyID, Feature);
        }
        
        /// <summary>
        /// Starts the feature check with both strings and returns the IAsyncResult for the End
        /// call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsFeatureEnabledForChildCompany(string TheirCompanyID, string Feature, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsFeatureEnabledForChildCompany(TheirCompanyID, Feature, callback, asyncState);
        }
        
        /// <summary>
        /// Returns whether the feature is enabled once the check completes, or rethrows its
        /// failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsFeatureEnabledForChildCompany(System.IAsyncResult result) {
            return base.Channel.EndIsFeatureEnabledForChildCompany(result);
        }
        
        /// <summary>
        /// Index 0 is the company and index 1 is the feature name. This matches the order in
        /// IsFeatureEnabledForChildCompanyAsync, and because both values are strings, a swap would
        /// not throw but would silently query the wrong thing.
        /// </summary>
        private System.IAsyncResult OnBeginIsFeatureEnabledForChildCompany(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string TheirCompanyID = ((string)(inValues[0]));
            string Feature = ((string)(inValues[1]));
            return this.BeginIsFeatureEnabledForChildCompany(TheirCompanyID, Feature, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into a one-element results array.
        /// </summary>
        private object[] OnEndIsFeatureEnabledForChildCompany(System.IAsyncResult result) {
            bool retVal = this.EndIsFeatureEnabledForChildCompany(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Re-raises the completion as IsFeatureEnabledForChildCompanyCompletedEventArgs. With no
        /// handler, the outcome is discarded.
        /// </summary>
        private void OnIsFeatureEnabledForChildCompanyCompleted(object state) {
            if ((this.IsFeatureEnabledForChildCompanyCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IsFeatureEnabledForChildCompanyCompleted(this, new IsFeatureEnabledForChildCompanyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the feature check with a null user state.
        /// </summary>
        public void IsFeatureEnabledForChildCompanyAsync(string TheirCompanyID, string Feature) {
            this.IsFeatureEnabledForChildCompanyAsync(TheirCompanyID, Feature, null);
        }
        
        /// <summary>
        /// Non-blocking feature check. The three cached delegates are created on first use, and the
        /// answer comes through IsFeatureEnabledForChildCompanyCompleted.
        /// </summary>
        public void IsFeatureEnabledForChildCompanyAsync(string TheirCompanyID, string Feature, object userState) {
            if ((this.onBeginIsFeatureEnabledForChildCompanyDelegate == null)) {
                this.onBeginIsFeatureEnabledForChildCompanyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginIsFeatureEnabledForChildCompany);
            }
            if ((this.onEndIsFeatureEnabledForChildCompanyDelegate == null)) {
                this.onEndIsFeatureEnabledForChildCompanyDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndIsFeatureEnabledForChildCompany);
            }
            if ((this.onIsFeatureEnabledForChildCompanyCompletedDelegate == null)) {
                this.onIsFeatureEnabledForChildCompanyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsFeatureEnabledForChildCompanyCompleted);
            }
            // Packs TheirCompanyID then Feature. The positions are what
            // OnBeginIsFeatureEnabledForChildCompany relies on.
            base.InvokeAsync(this.onBeginIsFeatureEnabledForChildCompanyDelegate, new object[] {
                        TheirCompanyID,
                        Feature}, this.onEndIsFeatureEnabledForChildCompanyDelegate, this.onIsFeatureEnabledForChildCompanyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking request that passes a company ID and a year to the service's
        /// SetDMFWorkspaceOffline operation. It returns nothing, so completion without an exception
        /// is the only signal of success.
        /// </summary>
        public void SetDMFWorkspaceOffline(string theirCompanyID, int year) {
            base.Channel.SetDMFWorkspaceOffline(theirCompanyID, year);
        }
        
        /// <summary>
        /// Starts the request with the company ID and year, and returns the IAsyncResult for the
        /// End call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDMFWorkspaceOffline(string theirCompanyID, int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDMFWorkspaceOffline(theirCompanyID, year, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and rethrows any failure. There is no return value.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetDMFWorkspaceOffline(System.IAsyncResult result) {
            base.Channel.EndSetDMFWorkspaceOffline(result);
        }
        
        /// <summary>
        /// Reads the company ID from index 0 and unboxes year from index 1. The unbox succeeds
        /// because SetDMFWorkspaceOfflineAsync always stores a boxed int there.
        /// </summary>
        private System.IAsyncResult OnBeginSetDMFWorkspaceOffline(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string theirCompanyID = ((string)(inValues[0]));
            int year = ((int)(inValues[1]));
            return this.BeginSetDMFWorkspaceOffline(theirCompanyID, year, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null after End because a void operation has no results to carry.
        /// </summary>
        private object[] OnEndSetDMFWorkspaceOffline(System.IAsyncResult result) {
            this.EndSetDMFWorkspaceOffline(result);
            return null;
        }
        
        /// <summary>
        /// Reports completion with plain AsyncCompletedEventArgs, since there is no result payload.
        /// </summary>
        private void OnSetDMFWorkspaceOfflineCompleted(object state) {
            if ((this.SetDMFWorkspaceOfflineCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetDMFWorkspaceOfflineCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the request with a null user state.
        /// </summary>
        public void SetDMFWorkspaceOfflineAsync(string theirCompanyID, int year) {
            this.SetDMFWorkspaceOfflineAsync(theirCompanyID, year, null);
        }
        
        /// <summary>
        /// Event-based form of SetDMFWorkspaceOffline. Failures appear only as e.Error on
        /// SetDMFWorkspaceOfflineCompleted.
        /// </summary>
        public void SetDMFWorkspaceOfflineAsync(string theirCompanyID, int year, object userState) {
            if ((this.onBeginSetDMFWorkspaceOfflineDelegate == null)) {
                this.onBeginSetDMFWorkspaceOfflineDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginSetDMFWorkspaceOffline);
            }
            if ((this.onEndSetDMFWorkspaceOfflineDelegate == null)) {
                this.onEndSetDMFWorkspaceOfflineDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndSetDMFWorkspaceOffline);
            }
            if ((this.onSetDMFWorkspaceOfflineCompletedDelegate == null)) {
                this.onSetDMFWorkspaceOfflineCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDMFWorkspaceOfflineCompleted);
            }
            // Element 0 is theirCompanyID and element 1 is the boxed year, in the order
            // OnBeginSetDMFWorkspaceOffline expects.
            base.InvokeAsync(this.onBeginSetDMFWorkspaceOfflineDelegate, new object[] {
                        theirCompanyID,
                        year}, this.onEndSetDMFWorkspaceOfflineDelegate, this.onSetDMFWorkspaceOfflineCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking request like SetDMFWorkspaceOffline, with a FormTypeID string added as a third
        /// argument. It has no return value.
        /// </summary>
        public void SetDMFWorkspaceOfflineForFormType(string theirCompanyID, int year, string FormTypeID) {
            base.Channel.SetDMFWorkspaceOfflineForFormType(theirCompanyID, year, FormTypeID);
        }
        
        /// <summary>
        /// Starts the form-type request with all three values and returns the IAsyncResult for the
        /// End call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDMFWorkspaceOfflineForFormType(string theirCompanyID, int year, string FormTypeID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDMFWorkspaceOfflineForFormType(theirCompanyID, year, FormTypeID, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the form-type request and rethrows any failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetDMFWorkspaceOfflineForFormType(System.IAsyncResult result) {
            base.Channel.EndSetDMFWorkspaceOfflineForFormType(result);
        }
        
        /// <summary>
        /// Unpacks three positions. Index 0 is the company string, index 1 is the year and must be
        /// a boxed int, and index 2 is the form type string. For example, { "C1", 7, "F" } yields
        /// theirCompanyID = "C1", year = 7 and FormTypeID = "F".
        /// </summary>
        private System.IAsyncResult OnBeginSetDMFWorkspaceOfflineForFormType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string theirCompanyID = ((string)(inValues[0]));
            int year = ((int)(inValues[1]));
            string FormTypeID = ((string)(inValues[2]));
            return this.BeginSetDMFWorkspaceOfflineForFormType(theirCompanyID, year, FormTypeID, callback, asyncState);
        }
        
        /// <summary>
        /// Void operation: End is called to surface any failure, then null is returned because
        /// there are no results.
        /// </summary>
        private object[] OnEndSetDMFWorkspaceOfflineForFormType(System.IAsyncResult result) {
            this.EndSetDMFWorkspaceOfflineForFormType(result);
            return null;
        }
        
        /// <summary>
        /// Uses AsyncCompletedEventArgs without Results, because the operation has none.
        /// </summary>
        private void OnSetDMFWorkspaceOfflineForFormTypeCompleted(object state) {
            if ((this.SetDMFWorkspaceOfflineForFormTypeCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetDMFWorkspaceOfflineForFormTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the form-type request with a null user state.
        /// </summary>
        public void SetDMFWorkspaceOfflineForFormTypeAsync(string theirCompanyID, int year, string FormTypeID) {
            this.SetDMFWorkspaceOfflineForFormTypeAsync(theirCompanyID, year, FormTypeID, null);
        }
        
        /// <summary>
        /// Non-blocking form-type request, reported through
        /// SetDMFWorkspaceOfflineForFormTypeCompleted.
        /// </summary>
        public void SetDMFWorkspaceOfflineForFormTypeAsync(string theirCompanyID, int year, string FormTypeID, object userState) {
            if ((this.onBeginSetDMFWorkspaceOfflineForFormTypeDelegate == null)) {
                this.onBeginSetDMFWorkspaceOfflineForFormTypeDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.BeginOperationDelegate(this.OnBeginSetDMFWorkspaceOfflineForFormType);
            }
            if ((this.onEndSetDMFWorkspaceOfflineForFormTypeDelegate == null)) {
                this.onEndSetDMFWorkspaceOfflineForFormTypeDelegate = new System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.EndOperationDelegate(this.OnEndSetDMFWorkspaceOfflineForFormType);
            }
            if ((this.onSetDMFWorkspaceOfflineForFormTypeCompletedDelegate == null)) {
                this.onSetDMFWorkspaceOfflineForFormTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDMFWorkspaceOfflineForFormTypeCompleted);
            }
            // Three-element inputs array in the order company, year, form type.
            // OnBeginSetDMFWorkspaceOfflineForFormType reads indexes 0, 1 and 2 in that same
            // order.
            base.InvokeAsync(this.onBeginSetDMFWorkspaceOfflineForFormTypeDelegate, new object[] {
                        theirCompanyID,
                        year,
                        FormTypeID}, this.onEndSetDMFWorkspaceOfflineForFormTypeDelegate, this.onSetDMFWorkspaceOfflineForFormTypeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking parameterless query that returns the service's bool for whether the parent
        /// company has cloud sync settings.
        /// </summary>
        public bool DoesParentCompanyHaveCloudSyncSettings() {
            return base.Channel.DoesParentCompanyHaveCloudSyncSettings();
        }
        
        /// <summary>
        /// Starts the cloud-sync-settings query and returns the IAsyncResult for the End call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDoesParentCompanyHaveCloudSyncSettings(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDoesParentCompanyHaveCloudSyncSettings(callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool once the query finishes, or rethrows its failure.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDoesParentCompanyHaveCloudSyncSettings(System.IAsyncResult result) {
            return base.Channel.EndDoesParentCompanyHaveCloudSyncSettings(result);
        }
        
        /// <summary>
        /// The query has no parameters, so inValues is not read.
        /// </summary>
        private System.IAsyncResult OnBeginDoesParentCompanyHaveCloudSyncSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginDoesParentCompanyHaveCloudSyncSettings(callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the answer. For example, false becomes { false } in e.Results.
        /// </summary>
        private object[] OnEndDoesParentCompanyHaveCloudSyncSettings(System.IAsyncResult result) {
            bool retVal = this.EndDoesParentCompanyHaveCloudSyncSettings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DoesParentCompanyHaveCloudSyncSettingsCompleted with typed args built from
        /// ClientBase's completion data. Nothing is reported when there is no subscriber.
        /// </summary>
        private void OnDoesParentCompanyHaveCloudSyncSettingsCompleted(object state) {
            if ((this.DoesParentCompanyHaveCloudSyncSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GOSyncWebServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DoesParentCompanyHaveCloudSyncSettingsCompleted(this, new DoesParentCompanyHaveCloudSyncSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the cloud-sync-settings query through the overload that takes a user state,
        /// passing null.
        /// </summary>
        public void DoesParentCompanyHaveCloudSyncSettingsAsync() {
            this.DoesParentCompanyHaveCloudSyncSettingsAsync(null);
        }
    }
}

#pragma warning restore 1591
