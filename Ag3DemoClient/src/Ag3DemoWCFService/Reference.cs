namespace Ag3DemoClient.Ag3DemoWCFService {
    using System;
    using Ag3DemoControllers.Ag3DemoWCFService;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CreateRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Ag3DemoDataModels.MembershipDataModel Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ag3DemoDataModels.MembershipDataModel)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ValidateLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ValidateLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Ag3DemoDataModels.MembershipDataModel Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ag3DemoDataModels.MembershipDataModel)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateMembershipInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UpdateMembershipInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Ag3DemoDataModels.MembershipDataModel Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ag3DemoDataModels.MembershipDataModel)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetMembershipInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetMembershipInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Ag3DemoDataModels.MembershipDataModel Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ag3DemoDataModels.MembershipDataModel)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Ag3DemoWCFServiceClient : System.ServiceModel.ClientBase<IAg3DemoWCFService>, IAg3DemoWCFService {
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate onBeginCreateRegistrationDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate onEndCreateRegistrationDelegate;
        
        private System.Threading.SendOrPostCallback onCreateRegistrationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate onBeginValidateLoginDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate onEndValidateLoginDelegate;
        
        private System.Threading.SendOrPostCallback onValidateLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate onBeginUpdateMembershipInformationDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate onEndUpdateMembershipInformationDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMembershipInformationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate onBeginGetMembershipInformationDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate onEndGetMembershipInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetMembershipInformationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public Ag3DemoWCFServiceClient() {
        }
        
        public Ag3DemoWCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Ag3DemoWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Ag3DemoWCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Ag3DemoWCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Occurs when the CreateRegistration operation completes.
        /// </summary>
        public event System.EventHandler<CreateRegistrationCompletedEventArgs> CreateRegistrationCompleted;
        
        /// <summary>
        /// Occurs when the ValidateLogin operation completes.
        /// </summary>
        public event System.EventHandler<ValidateLoginCompletedEventArgs> ValidateLoginCompleted;
        
        /// <summary>
        /// Occurs when the UpdateMembershipInformation operation completes.
        /// </summary>
        public event System.EventHandler<UpdateMembershipInformationCompletedEventArgs> UpdateMembershipInformationCompleted;
        
        /// <summary>
        /// Occurs when the GetMembershipInformation operation completes.
        /// </summary>
        public event System.EventHandler<GetMembershipInformationCompletedEventArgs> GetMembershipInformationCompleted;
        
        /// <summary>
        /// Occurs when the Open operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <summary>
        /// Occurs when the Close operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAg3DemoWCFService.BeginCreateRegistration(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateRegistration(membershipInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Ag3DemoDataModels.MembershipDataModel IAg3DemoWCFService.EndCreateRegistration(System.IAsyncResult result) {
            return base.Channel.EndCreateRegistration(result);
        }
        
        private System.IAsyncResult OnBeginCreateRegistration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Ag3DemoDataModels.MembershipDataModel membershipInformation = ((Ag3DemoDataModels.MembershipDataModel)(inValues[0]));
            return ((IAg3DemoWCFService)(this)).BeginCreateRegistration(membershipInformation, callback, asyncState);
        }
        
        private object[] OnEndCreateRegistration(System.IAsyncResult result) {
            Ag3DemoDataModels.MembershipDataModel retVal = ((IAg3DemoWCFService)(this)).EndCreateRegistration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateRegistrationCompleted(object state) {
            if ((this.CreateRegistrationCompleted != null)) {
                System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateRegistrationCompleted(this, new CreateRegistrationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateRegistrationAsync(Ag3DemoDataModels.MembershipDataModel membershipInformation) {
            this.CreateRegistrationAsync(membershipInformation, null);
        }
        
        public void CreateRegistrationAsync(Ag3DemoDataModels.MembershipDataModel membershipInformation, object userState) {
            if ((this.onBeginCreateRegistrationDelegate == null)) {
                this.onBeginCreateRegistrationDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate(this.OnBeginCreateRegistration);
            }
            if ((this.onEndCreateRegistrationDelegate == null)) {
                this.onEndCreateRegistrationDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate(this.OnEndCreateRegistration);
            }
            if ((this.onCreateRegistrationCompletedDelegate == null)) {
                this.onCreateRegistrationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateRegistrationCompleted);
            }
            base.InvokeAsync(this.onBeginCreateRegistrationDelegate, new object[] {
                        membershipInformation}, this.onEndCreateRegistrationDelegate, this.onCreateRegistrationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAg3DemoWCFService.BeginValidateLogin(string emailAddress, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginValidateLogin(emailAddress, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Ag3DemoDataModels.MembershipDataModel IAg3DemoWCFService.EndValidateLogin(System.IAsyncResult result) {
            return base.Channel.EndValidateLogin(result);
        }
        
        private System.IAsyncResult OnBeginValidateLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string emailAddress = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return ((IAg3DemoWCFService)(this)).BeginValidateLogin(emailAddress, password, callback, asyncState);
        }
        
        private object[] OnEndValidateLogin(System.IAsyncResult result) {
            Ag3DemoDataModels.MembershipDataModel retVal = ((IAg3DemoWCFService)(this)).EndValidateLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnValidateLoginCompleted(object state) {
            if ((this.ValidateLoginCompleted != null)) {
                System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs)(state));
                this.ValidateLoginCompleted(this, new ValidateLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ValidateLoginAsync(string emailAddress, string password) {
            this.ValidateLoginAsync(emailAddress, password, null);
        }
        
        public void ValidateLoginAsync(string emailAddress, string password, object userState) {
            if ((this.onBeginValidateLoginDelegate == null)) {
                this.onBeginValidateLoginDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate(this.OnBeginValidateLogin);
            }
            if ((this.onEndValidateLoginDelegate == null)) {
                this.onEndValidateLoginDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate(this.OnEndValidateLogin);
            }
            if ((this.onValidateLoginCompletedDelegate == null)) {
                this.onValidateLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateLoginCompleted);
            }
            base.InvokeAsync(this.onBeginValidateLoginDelegate, new object[] {
                        emailAddress, 
                        password}, this.onEndValidateLoginDelegate, this.onValidateLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAg3DemoWCFService.BeginUpdateMembershipInformation(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMembershipInformation(membershipInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Ag3DemoDataModels.MembershipDataModel IAg3DemoWCFService.EndUpdateMembershipInformation(System.IAsyncResult result) {
            return base.Channel.EndUpdateMembershipInformation(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMembershipInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Ag3DemoDataModels.MembershipDataModel membershipInformation = ((Ag3DemoDataModels.MembershipDataModel)(inValues[0]));
            return ((IAg3DemoWCFService)(this)).BeginUpdateMembershipInformation(membershipInformation, callback, asyncState);
        }
        
        private object[] OnEndUpdateMembershipInformation(System.IAsyncResult result) {
            Ag3DemoDataModels.MembershipDataModel retVal = ((IAg3DemoWCFService)(this)).EndUpdateMembershipInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateMembershipInformationCompleted(object state) {
            if ((this.UpdateMembershipInformationCompleted != null)) {
                System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMembershipInformationCompleted(this, new UpdateMembershipInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMembershipInformationAsync(Ag3DemoDataModels.MembershipDataModel membershipInformation) {
            this.UpdateMembershipInformationAsync(membershipInformation, null);
        }
        
        public void UpdateMembershipInformationAsync(Ag3DemoDataModels.MembershipDataModel membershipInformation, object userState) {
            if ((this.onBeginUpdateMembershipInformationDelegate == null)) {
                this.onBeginUpdateMembershipInformationDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate(this.OnBeginUpdateMembershipInformation);
            }
            if ((this.onEndUpdateMembershipInformationDelegate == null)) {
                this.onEndUpdateMembershipInformationDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate(this.OnEndUpdateMembershipInformation);
            }
            if ((this.onUpdateMembershipInformationCompletedDelegate == null)) {
                this.onUpdateMembershipInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMembershipInformationCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMembershipInformationDelegate, new object[] {
                        membershipInformation}, this.onEndUpdateMembershipInformationDelegate, this.onUpdateMembershipInformationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAg3DemoWCFService.BeginGetMembershipInformation(string emailAddress, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMembershipInformation(emailAddress, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Ag3DemoDataModels.MembershipDataModel IAg3DemoWCFService.EndGetMembershipInformation(System.IAsyncResult result) {
            return base.Channel.EndGetMembershipInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetMembershipInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string emailAddress = ((string)(inValues[0]));
            return ((IAg3DemoWCFService)(this)).BeginGetMembershipInformation(emailAddress, callback, asyncState);
        }
        
        private object[] OnEndGetMembershipInformation(System.IAsyncResult result) {
            Ag3DemoDataModels.MembershipDataModel retVal = ((IAg3DemoWCFService)(this)).EndGetMembershipInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMembershipInformationCompleted(object state) {
            if ((this.GetMembershipInformationCompleted != null)) {
                System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMembershipInformationCompleted(this, new GetMembershipInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMembershipInformationAsync(string emailAddress) {
            this.GetMembershipInformationAsync(emailAddress, null);
        }
        
        public void GetMembershipInformationAsync(string emailAddress, object userState) {
            if ((this.onBeginGetMembershipInformationDelegate == null)) {
                this.onBeginGetMembershipInformationDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate(this.OnBeginGetMembershipInformation);
            }
            if ((this.onEndGetMembershipInformationDelegate == null)) {
                this.onEndGetMembershipInformationDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate(this.OnEndGetMembershipInformation);
            }
            if ((this.onGetMembershipInformationCompletedDelegate == null)) {
                this.onGetMembershipInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMembershipInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetMembershipInformationDelegate, new object[] {
                        emailAddress}, this.onEndGetMembershipInformationDelegate, this.onGetMembershipInformationCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IAg3DemoWCFService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IAg3DemoWCFService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IAg3DemoWCFService CreateChannel() {
            return new Ag3DemoWCFServiceClientChannel(this);
        }
        
        private class Ag3DemoWCFServiceClientChannel : ChannelBase<IAg3DemoWCFService>, IAg3DemoWCFService {
            
            public Ag3DemoWCFServiceClientChannel(System.ServiceModel.ClientBase<IAg3DemoWCFService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCreateRegistration(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = membershipInformation;
                System.IAsyncResult _result = base.BeginInvoke("CreateRegistration", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndCreateRegistration(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("CreateRegistration", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginValidateLogin(string emailAddress, string password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = emailAddress;
                _args[1] = password;
                System.IAsyncResult _result = base.BeginInvoke("ValidateLogin", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndValidateLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("ValidateLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMembershipInformation(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = membershipInformation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMembershipInformation", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndUpdateMembershipInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("UpdateMembershipInformation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetMembershipInformation(string emailAddress, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = emailAddress;
                System.IAsyncResult _result = base.BeginInvoke("GetMembershipInformation", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndGetMembershipInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("GetMembershipInformation", _args, result)));
                return _result;
            }
        }
    }
}
