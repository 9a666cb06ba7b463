#pragma warning disable 1591

namespace XLS_GOConnector.GSServiceSpace {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Binds GetEFileURLinfo to the SOAP action URI sent with the request and to the namespace
        /// of the request and response elements. Literal use with Wrapped style means the arguments
        /// go out as child elements of one element named after the operation, and the reply is read
        /// back the same way. If the action or either namespace stops matching what the server
        /// publishes, the server will not recognise the call or the reply will not deserialize.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEFileURLinfo", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AutoSubURL[] GetEFileURLinfo(string key, int SpecID) {
            // Invoke looks up this method's SOAP metadata by the name in its first argument, so
            // the string must stay equal to the C# method name. The array must list the arguments
            // in the same order as the parameters, here key and then SpecID.
            object[] results = this.Invoke("GetEFileURLinfo", new object[] {
                        key,
                        SpecID});
            // Slot 0 of the result array carries the operation's return value. A cast to a
            // reference type lets null through, so if the slot is null the caller gets null and
            // not an empty array.
            return ((AutoSubURL[])(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state, so handlers for this operation cannot tell two calls started
        /// this way apart by UserState.
        /// </summary>
        public void GetEFileURLinfoAsync(string key, int SpecID) {
            this.GetEFileURLinfoAsync(key, SpecID, null);
        }
        
        public void GetEFileURLinfoAsync(string key, int SpecID, object userState) {
            // The callback delegate is built on first use and cached in the field, so later calls
            // reuse the same instance instead of allocating a new one. If two threads reach this
            // check together, each stores an equivalent delegate, so either one works.
            if ((this.GetEFileURLinfoOperationCompleted == null)) {
                this.GetEFileURLinfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEFileURLinfoOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or an error arrives, the base class
            // calls the cached callback, which hands control to
            // OnGetEFileURLinfoOperationCompleted, and userState comes back unchanged in the event
            // args.
            this.InvokeAsync("GetEFileURLinfo", new object[] {
                        key,
                        SpecID}, this.GetEFileURLinfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// The argument is typed as object because SendOrPostCallback has a single object
        /// parameter.
        /// </summary>
        private void OnGetEFileURLinfoOperationCompleted(object arg) {
            // With no subscriber, the result and any error the call ended with are discarded.
            // Subscribe before starting the call so the outcome is not lost.
            if ((this.GetEFileURLinfoCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, which is why the
                // downcast is made.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on together with Error, Cancelled and
                // UserState, so the typed event args receive the AutoSubURL array that sits in
                // slot 0.
                this.GetEFileURLinfoCompleted(this, new GetEFileURLinfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same binding scheme as the other operations. Because the method has no
        /// parameters, the wrapped request element is sent with no children.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/DummyToGetURLinput", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AutoSubURL DummyToGetURLinput() {
            // An empty array, not null, is passed because the operation takes no arguments. Its
            // length must equal this method's parameter count, which is zero.
            object[] results = this.Invoke("DummyToGetURLinput", new object[0]);
            // The single return value is read from slot 0 and cast to one AutoSubURL, not an
            // array.
            return ((AutoSubURL)(results[0]));
        }
        
        public void DummyToGetURLinputAsync() {
            // Forwards with a null user state, the same way the other parameterless overloads do.
            this.DummyToGetURLinputAsync(null);
        }
        
        public void DummyToGetURLinputAsync(object userState) {
            if ((this.DummyToGetURLinputOperationCompleted == null)) {
                // Creates the delegate only on the first asynchronous call and reuses it on every
                // later call.
                this.DummyToGetURLinputOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDummyToGetURLinputOperationCompleted);
            }
            // A zero-length argument array matches the empty request; the cached callback picks up
            // the reply.
            this.InvokeAsync("DummyToGetURLinput", new object[0], this.DummyToGetURLinputOperationCompleted, userState);
        }
        
        private void OnDummyToGetURLinputOperationCompleted(object arg) {
            if ((this.DummyToGetURLinputCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the operation-specific args type so subscribers get the AutoSubURL result
                // instead of the raw object array.
                this.DummyToGetURLinputCompleted(this, new DummyToGetURLinputCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A void operation: the reply carries no return value. The request holds webkey, companyid
        /// and password as wrapped child elements, in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SetTypicaPassword", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTypicaPassword(string webkey, int companyid, string password) {
            // The array returned by Invoke is ignored because nothing comes back. A failure still
            // surfaces as an exception thrown from Invoke, such as a SoapException when the server
            // returns a fault.
            this.Invoke("SetTypicaPassword", new object[] {
                        webkey,
                        companyid,
                        password});
        }
        
        public void SetTypicaPasswordAsync(string webkey, int companyid, string password) {
            // Forwards the three arguments unchanged and adds a null user state.
            this.SetTypicaPasswordAsync(webkey, companyid, password, null);
        }
        
        public void SetTypicaPasswordAsync(string webkey, int companyid, string password, object userState) {
            // The completion delegate is cached on first use, as it is for the other operations.
            if ((this.SetTypicaPasswordOperationCompleted == null)) {
                this.SetTypicaPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTypicaPasswordOperationCompleted);
            }
            // The argument order here must match the blocking form and the parameter list, or the
            // values are sent under the wrong element names.
            this.InvokeAsync("SetTypicaPassword", new object[] {
                        webkey,
                        companyid,
                        password}, this.SetTypicaPasswordOperationCompleted, userState);
        }
        
        private void OnSetTypicaPasswordOperationCompleted(object arg) {
            if ((this.SetTypicaPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation has no result to carry, so the plain AsyncCompletedEventArgs is
                // raised and invokeArgs.Results is not used. Subscribers learn only about failure,
                // cancellation and their own user state.
                this.SetTypicaPasswordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends eleven parameters as wrapped elements whose names and order come from this
        /// signature. Renaming a parameter changes the element name on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/SubmitTypicaVoyeur", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitTypicaVoyeur(string RegistrationKey, string CompanyNameUsed, string IntegrationName, string PluginName, string Action, string Version, int IncludedRecords, int ExtractedRecords, string OperatingSystem, int TotalRAM, int Processor) {
            // Lists all eleven values in signature order: six strings through Version, the two
            // record counts, OperatingSystem, then TotalRAM and Processor. Swapping two values of
            // the same type sends each one under the other's element name.
            this.Invoke("SubmitTypicaVoyeur", new object[] {
                        RegistrationKey,
                        CompanyNameUsed,
                        IntegrationName,
                        PluginName,
                        Action,
                        Version,
                        IncludedRecords,
                        ExtractedRecords,
                        OperatingSystem,
                        TotalRAM,
                        Processor});
        }
        
        public void SubmitTypicaVoyeurAsync(string RegistrationKey, string CompanyNameUsed, string IntegrationName, string PluginName, string Action, string Version, int IncludedRecords, int ExtractedRecords, string OperatingSystem, int TotalRAM, int Processor) {
            // Forwards all eleven arguments and adds a null user state as the twelfth.
            this.SubmitTypicaVoyeurAsync(RegistrationKey, CompanyNameUsed, IntegrationName, PluginName, Action, Version, IncludedRecords, ExtractedRecords, OperatingSystem, TotalRAM, Processor, null);
        }
        
        public void SubmitTypicaVoyeurAsync(string RegistrationKey, string CompanyNameUsed, string IntegrationName, string PluginName, string Action, string Version, int IncludedRecords, int ExtractedRecords, string OperatingSystem, int TotalRAM, int Processor, object userState) {
            // Same lazy one-time creation of the completion delegate as the other operations.
            if ((this.SubmitTypicaVoyeurOperationCompleted == null)) {
                this.SubmitTypicaVoyeurOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitTypicaVoyeurOperationCompleted);
            }
            // The asynchronous array must keep exactly the same eleven-value order as the blocking
            // call.
            this.InvokeAsync("SubmitTypicaVoyeur", new object[] {
                        RegistrationKey,
                        CompanyNameUsed,
                        IntegrationName,
                        PluginName,
                        Action,
                        Version,
                        IncludedRecords,
                        ExtractedRecords,
                        OperatingSystem,
                        TotalRAM,
                        Processor}, this.SubmitTypicaVoyeurOperationCompleted, userState);
        }
        
        private void OnSubmitTypicaVoyeurOperationCompleted(object arg) {
            if ((this.SubmitTypicaVoyeurCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Nothing is returned, so only error, cancellation and user state reach
                // subscribers.
                this.SubmitTypicaVoyeurCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes two string keys and returns one TypicaRegistration object built from the response
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetTypicaRegistration", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TypicaRegistration GetTypicaRegistration(string webkey, string regkey) {
            // The request holds webkey and then regkey, matching the parameter order.
            object[] results = this.Invoke("GetTypicaRegistration", new object[] {
                        webkey,
                        regkey});
            // Casts slot 0 to TypicaRegistration. A slot of another type throws
            // InvalidCastException here, and a null slot comes back as null.
            return ((TypicaRegistration)(results[0]));
        }
        
        public void GetTypicaRegistrationAsync(string webkey, string regkey) {
            // Forwards both keys and adds a null user state.
            this.GetTypicaRegistrationAsync(webkey, regkey, null);
        }
        
        public void GetTypicaRegistrationAsync(string webkey, string regkey, object userState) {
            // The completion delegate is cached on first use and reused afterwards.
            if ((this.GetTypicaRegistrationOperationCompleted == null)) {
                this.GetTypicaRegistrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTypicaRegistrationOperationCompleted);
            }
            this.InvokeAsync("GetTypicaRegistration", new object[] {
                        webkey,
                        regkey}, this.GetTypicaRegistrationOperationCompleted, userState);
        }
        
        private void OnGetTypicaRegistrationOperationCompleted(object arg) {
            if ((this.GetTypicaRegistrationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the full Results array, so the TypicaRegistration in slot
                // 0 is available to subscribers.
                this.GetTypicaRegistrationCompleted(this, new GetTypicaRegistrationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The out parameter error is not sent. It returns as a second element of the response,
        /// which Invoke places in the result array after the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/AddTypicaEmployees", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddTypicaEmployees(string webkey, string regkey, string[] empids, out string error) {
            // Only the three input values go into the request array; the out parameter has no slot
            // here.
            object[] results = this.Invoke("AddTypicaEmployees", new object[] {
                        webkey,
                        regkey,
                        empids});
            // Slot 1 holds the out value and slot 0 holds the int return. Error is assigned before
            // the return, so the out parameter is set on every path that gets past Invoke.
            error = ((string)(results[1]));
            // Unboxing slot 0 to int throws NullReferenceException if the slot is null, because an
            // int cannot hold null.
            return ((int)(results[0]));
        }
        
        public void AddTypicaEmployeesAsync(string webkey, string regkey, string[] empids) {
            this.AddTypicaEmployeesAsync(webkey, regkey, empids, null);
        }
        
        /// <summary>
        /// The asynchronous form has no out parameter. The error text arrives inside the Results
        /// array given to the completion handler.
        /// </summary>
        public void AddTypicaEmployeesAsync(string webkey, string regkey, string[] empids, object userState) {
            if ((this.AddTypicaEmployeesOperationCompleted == null)) {
                this.AddTypicaEmployeesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddTypicaEmployeesOperationCompleted);
            }
            // The empids array is sent as one argument and serialized as a repeated element inside
            // the request.
            this.InvokeAsync("AddTypicaEmployees", new object[] {
                        webkey,
                        regkey,
                        empids}, this.AddTypicaEmployeesOperationCompleted, userState);
        }
        
        private void OnAddTypicaEmployeesOperationCompleted(object arg) {
            if ((this.AddTypicaEmployeesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passing the whole Results array lets the typed args offer both the int in slot 0
                // and the error string in slot 1.
                this.AddTypicaEmployeesCompleted(this, new AddTypicaEmployeesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The EEOFile parameter is marked base64Binary, so the serializer writes the bytes as
        /// base64 text. Every 3 bytes become 4 characters, so a 3,000-byte file adds 4,000
        /// characters to the request body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/EmailEEOFile", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EmailEEOFile(string webkey, int companyid, string companyname, string contactname, string contactemail, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] EEOFile) {
            // Six values go out in signature order, with the byte array last. Nothing is returned,
            // and a server fault surfaces as an exception from Invoke.
            this.Invoke("EmailEEOFile", new object[] {
                        webkey,
                        companyid,
                        companyname,
                        contactname,
                        contactemail,
                        EEOFile});
        }
        
        public void EmailEEOFileAsync(string webkey, int companyid, string companyname, string contactname, string contactemail, byte[] EEOFile) {
            // Forwards all six arguments and adds a null user state.
            this.EmailEEOFileAsync(webkey, companyid, companyname, contactname, contactemail, EEOFile, null);
        }
        
        public void EmailEEOFileAsync(string webkey, int companyid, string companyname, string contactname, string contactemail, byte[] EEOFile, object userState) {
            if ((this.EmailEEOFileOperationCompleted == null)) {
                this.EmailEEOFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEmailEEOFileOperationCompleted);
            }
            // Sends the same six values through the asynchronous path; the base64 encoding is the
            // same as in the blocking call.
            this.InvokeAsync("EmailEEOFile", new object[] {
                        webkey,
                        companyid,
                        companyname,
                        contactname,
                        contactemail,
                        EEOFile}, this.EmailEEOFileOperationCompleted, userState);
        }
        
        private void OnEmailEEOFileOperationCompleted(object arg) {
            if ((this.EmailEEOFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Completion carries only error, cancellation and user state, because the
                // operation returns nothing.
                this.EmailEEOFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A single-argument request: key is the only wrapped child element, and a string comes
        /// back in slot 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSSAPassword", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSSAPassword(string key) {
            object[] results = this.Invoke("GetSSAPassword", new object[] {
                        key});
            // The string is returned as received. A null slot yields null, which callers should
            // check before using the value.
            return ((string)(results[0]));
        }
        
        public void GetSSAPasswordAsync(string key) {
            this.GetSSAPasswordAsync(key, null);
        }
        
        public void GetSSAPasswordAsync(string key, object userState) {
            if ((this.GetSSAPasswordOperationCompleted == null)) {
                // The completion delegate is cached on first use, like every other operation here.
                this.GetSSAPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSSAPasswordOperationCompleted);
            }
            this.InvokeAsync("GetSSAPassword", new object[] {
                        key}, this.GetSSAPasswordOperationCompleted, userState);
        }
        
        private void OnGetSSAPasswordOperationCompleted(object arg) {
            if ((this.GetSSAPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the Results array so subscribers can read the returned
                // string.
                this.GetSSAPasswordCompleted(this, new GetSSAPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This is a separate operation from GetSSAPassword even though the parameter and return
        /// types are the same. Only the action URI and the method name, and so the wrapper element
        /// name, tell the two apart on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSSAlogin", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSSAlogin(string key) {
            // The string passed to Invoke is case-sensitive and matches this method's own
            // spelling, including the lowercase l.
            object[] results = this.Invoke("GetSSAlogin", new object[] {
                        key});
            return ((string)(results[0]));
        }
        
        public void GetSSAloginAsync(string key) {
            this.GetSSAloginAsync(key, null);
        }
        
        public void GetSSAloginAsync(string key, object userState) {
            if ((this.GetSSAloginOperationCompleted == null)) {
                this.GetSSAloginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSSAloginOperationCompleted);
            }
            this.InvokeAsync("GetSSAlogin", new object[] {
                        key}, this.GetSSAloginOperationCompleted, userState);
        }
        
        private void OnGetSSAloginOperationCompleted(object arg) {
            if ((this.GetSSAloginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSSAloginCompleted(this, new GetSSAloginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFsetPassword", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFsetPassword(string key) {
            // Follows the same request-then-slot-0 pattern as the other single-key getters. Only
            // the name string differs, and it must match the enclosing method.
            object[] results = this.Invoke("GetFsetPassword", new object[] {
                        key});
            return ((string)(results[0]));
        }
        
        public void GetFsetPasswordAsync(string key) {
            this.GetFsetPasswordAsync(key, null);
        }
        
        public void GetFsetPasswordAsync(string key, object userState) {
            if ((this.GetFsetPasswordOperationCompleted == null)) {
                this.GetFsetPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFsetPasswordOperationCompleted);
            }
            this.InvokeAsync("GetFsetPassword", new object[] {
                        key}, this.GetFsetPasswordOperationCompleted, userState);
        }
        
        private void OnGetFsetPasswordOperationCompleted(object arg) {
            if ((this.GetFsetPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFsetPasswordCompleted(this, new GetFsetPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetFsetLogin", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFsetLogin(string key) {
            // The name string must match this method's spelling, with a capital L, unlike
            // GetSSAlogin.
            object[] results = this.Invoke("GetFsetLogin", new object[] {
                        key});
            return ((string)(results[0]));
        }
        
        public void GetFsetLoginAsync(string key) {
            this.GetFsetLoginAsync(key, null);
        }
        
        public void GetFsetLoginAsync(string key, object userState) {
            if ((this.GetFsetLoginOperationCompleted == null)) {
                this.GetFsetLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFsetLoginOperationCompleted);
            }
            this.InvokeAsync("GetFsetLogin", new object[] {
                        key}, this.GetFsetLoginOperationCompleted, userState);
        }
        
        private void OnGetFsetLoginOperationCompleted(object arg) {
            if ((this.GetFsetLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFsetLoginCompleted(this, new GetFsetLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEServicesPassword", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEServicesPassword(string key) {
            object[] results = this.Invoke("GetEServicesPassword", new object[] {
                        key});
            // Returns the string from slot 0 without any checks; null passes through.
            return ((string)(results[0]));
        }
        
        public void GetEServicesPasswordAsync(string key) {
            this.GetEServicesPasswordAsync(key, null);
        }
        
        public void GetEServicesPasswordAsync(string key, object userState) {
            if ((this.GetEServicesPasswordOperationCompleted == null)) {
                this.GetEServicesPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEServicesPasswordOperationCompleted);
            }
            this.InvokeAsync("GetEServicesPassword", new object[] {
                        key}, this.GetEServicesPasswordOperationCompleted, userState);
        }
        
        private void OnGetEServicesPasswordOperationCompleted(object arg) {
            if ((this.GetEServicesPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEServicesPasswordCompleted(this, new GetEServicesPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEServicesLogin", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEServicesLogin(string key) {
            // Same one-key request and string reply as its neighbours.
            object[] results = this.Invoke("GetEServicesLogin", new object[] {
                        key});
            return ((string)(results[0]));
        }
        
        public void GetEServicesLoginAsync(string key) {
            this.GetEServicesLoginAsync(key, null);
        }
        
        public void GetEServicesLoginAsync(string key, object userState) {
            if ((this.GetEServicesLoginOperationCompleted == null)) {
                this.GetEServicesLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEServicesLoginOperationCompleted);
            }
            this.InvokeAsync("GetEServicesLogin", new object[] {
                        key}, this.GetEServicesLoginOperationCompleted, userState);
        }
        
        private void OnGetEServicesLoginOperationCompleted(object arg) {
            if ((this.GetEServicesLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEServicesLoginCompleted(this, new GetEServicesLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetEServicesPin", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEServicesPin(string key) {
            // The value is returned as a string, exactly as the response element held it.
            object[] results = this.Invoke("GetEServicesPin", new object[] {
                        key});
            return ((string)(results[0]));
        }
        
        public void GetEServicesPinAsync(string key) {
            this.GetEServicesPinAsync(key, null);
        }
        
        public void GetEServicesPinAsync(string key, object userState) {
            if ((this.GetEServicesPinOperationCompleted == null)) {
                this.GetEServicesPinOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEServicesPinOperationCompleted);
            }
            this.InvokeAsync("GetEServicesPin", new object[] {
                        key}, this.GetEServicesPinOperationCompleted, userState);
        }
        
        private void OnGetEServicesPinOperationCompleted(object arg) {
            if ((this.GetEServicesPinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEServicesPinCompleted(this, new GetEServicesPinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The action URI is split across two literals joined with +. The compiler folds them into
        /// one constant, so the action sent is the single unbroken name, and any edit must keep the
        /// two halves joined exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/RequestSSNVerificationPe" +
            "rmission", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RequestSSNVerificationPermission(string key, int companyid) {
            // The request holds key and then companyid, in parameter order.
            object[] results = this.Invoke("RequestSSNVerificationPermission", new object[] {
                        key,
                        companyid});
            // Unboxes slot 0 to bool. A null slot throws NullReferenceException instead of reading
            // as false.
            return ((bool)(results[0]));
        }
        
        public void RequestSSNVerificationPermissionAsync(string key, int companyid) {
            this.RequestSSNVerificationPermissionAsync(key, companyid, null);
        }
        
        public void RequestSSNVerificationPermissionAsync(string key, int companyid, object userState) {
            if ((this.RequestSSNVerificationPermissionOperationCompleted == null)) {
                this.RequestSSNVerificationPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestSSNVerificationPermissionOperationCompleted);
            }
            this.InvokeAsync("RequestSSNVerificationPermission", new object[] {
                        key,
                        companyid}, this.RequestSSNVerificationPermissionOperationCompleted, userState);
        }
        
        private void OnRequestSSNVerificationPermissionOperationCompleted(object arg) {
            if ((this.RequestSSNVerificationPermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the Results array so subscribers can read the bool in
                // slot 0.
                this.RequestSSNVerificationPermissionCompleted(this, new RequestSSNVerificationPermissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns a string, so the request is an empty wrapper element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/TestSSNV", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestSSNV() {
            // The empty argument array matches the zero parameters of this method.
            object[] results = this.Invoke("TestSSNV", new object[0]);
            return ((string)(results[0]));
        }
        
        public void TestSSNVAsync() {
            this.TestSSNVAsync(null);
        }
        
        public void TestSSNVAsync(object userState) {
            if ((this.TestSSNVOperationCompleted == null)) {
                this.TestSSNVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestSSNVOperationCompleted);
            }
            this.InvokeAsync("TestSSNV", new object[0], this.TestSSNVOperationCompleted, userState);
        }
        
        private void OnTestSSNVOperationCompleted(object arg) {
            if ((this.TestSSNVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestSSNVCompleted(this, new TestSSNVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only an int and no key, so the request element holds just companyID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/CanIProcessSSNV", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CanIProcessSSNV(int companyID) {
            object[] results = this.Invoke("CanIProcessSSNV", new object[] {
                        companyID});
            // Unboxes slot 0 to bool; a null slot here would throw rather than read as false.
            return ((bool)(results[0]));
        }
        
        public void CanIProcessSSNVAsync(int companyID) {
            this.CanIProcessSSNVAsync(companyID, null);
        }
        
        public void CanIProcessSSNVAsync(int companyID, object userState) {
            if ((this.CanIProcessSSNVOperationCompleted == null)) {
                this.CanIProcessSSNVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCanIProcessSSNVOperationCompleted);
            }
            this.InvokeAsync("CanIProcessSSNV", new object[] {
                        companyID}, this.CanIProcessSSNVOperationCompleted, userState);
        }
        
        private void OnCanIProcessSSNVOperationCompleted(object arg) {
            if ((this.CanIProcessSSNVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CanIProcessSSNVCompleted(this, new CanIProcessSSNVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. The request is an empty wrapper, and completion
        /// carries only error, cancellation and user state.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/FinishedProcessingSSNV", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void FinishedProcessingSSNV() {
            // Invoke still blocks until the response arrives, so a normal return means the server
            // replied without a fault.
            this.Invoke("FinishedProcessingSSNV", new object[0]);
        }
        
        public void FinishedProcessingSSNVAsync() {
            this.FinishedProcessingSSNVAsync(null);
        }
        
        public void FinishedProcessingSSNVAsync(object userState) {
            if ((this.FinishedProcessingSSNVOperationCompleted == null)) {
                this.FinishedProcessingSSNVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFinishedProcessingSSNVOperationCompleted);
            }
            this.InvokeAsync("FinishedProcessingSSNV", new object[0], this.FinishedProcessingSSNVOperationCompleted, userState);
        }
        
        private void OnFinishedProcessingSSNVOperationCompleted(object arg) {
            if ((this.FinishedProcessingSSNVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Nothing is returned, so the plain AsyncCompletedEventArgs is raised, as for the
                // other void operations.
                this.FinishedProcessingSSNVCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a key and a batch id and receives an array of WSBriefTypicaEmployee from the
        /// response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.syvetix.com/webservices/gsservice/GetSSNVFailuresFromBatch", RequestNamespace="http://www.syvetix.com/webservices/gsservice/", ResponseNamespace="http://www.syvetix.com/webservices/gsservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSBriefTypicaEmployee[] GetSSNVFailuresFromBatch(string key, int batchid) {
            // Argument order is key and then batchid, matching the parameter list.
            object[] results = this.Invoke("GetSSNVFailuresFromBatch", new object[] {
                        key,
                        batchid});
            // Casts slot 0 to a WSBriefTypicaEmployee array. If the slot is null the caller gets
            // null, so check it before iterating.
            return ((WSBriefTypicaEmployee[])(results[0]));
        }
        
        public void GetSSNVFailuresFromBatchAsync(string key, int batchid) {
            this.GetSSNVFailuresFromBatchAsync(key, batchid, null);
        }
        
        public void GetSSNVFailuresFromBatchAsync(string key, int batchid, object userState) {
            // The completion delegate is cached on first use and reused by later calls.
            if ((this.GetSSNVFailuresFromBatchOperationCompleted == null)) {
                this.GetSSNVFailuresFromBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSSNVFailuresFromBatchOperationCompleted);
            }
            // Starts the call and returns at once; the callback named here takes over when the
            // reply or an error arrives.
            this.InvokeAsync("GetSSNVFailuresFromBatch", new object[] {
                        key,
                        batchid}, this.GetSSNVFailuresFromBatchOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
