namespace BrareVik.Droid.NorrivioService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServicesSoap", Namespace="http://tempuri.org/")]
    public class Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAllEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllWorkShopsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSpeakersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSessionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProgramOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSponsorsOperationCompleted;
        
        public Services() {
            this.Url = "https://mobile.eventclub.example/mobile/services.asmx";
        }
        
        public Services(string url) {
            this.Url = url;
        }
        
        public event GetAllEventsCompletedEventHandler GetAllEventsCompleted;
        
        public event GetAllWorkShopsCompletedEventHandler GetAllWorkShopsCompleted;
        
        public event GetAllSpeakersCompletedEventHandler GetAllSpeakersCompleted;
        
        public event GetAllSessionsCompletedEventHandler GetAllSessionsCompleted;
        
        public event GetProgramCompletedEventHandler GetProgramCompleted;
        
        public event GetSponsorsCompletedEventHandler GetSponsorsCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllEvents", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllEvents(string MyUsername, string MyPassword) {
            object[] results = this.Invoke("GetAllEvents", new object[] {
                        MyUsername,
                        MyPassword});
            return ((string)(results[0]));
        }
        
        public void GetAllEventsAsync(string MyUsername, string MyPassword) {
            this.GetAllEventsAsync(MyUsername, MyPassword, null);
        }
        
        public void GetAllEventsAsync(string MyUsername, string MyPassword, object userState) {
            if ((this.GetAllEventsOperationCompleted == null)) {
                this.GetAllEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllEventsOperationCompleted);
            }
            this.InvokeAsync("GetAllEvents", new object[] {
                        MyUsername,
                        MyPassword}, this.GetAllEventsOperationCompleted, userState);
        }
        
        private void OnGetAllEventsOperationCompleted(object arg) {
            if ((this.GetAllEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllEventsCompleted(this, new GetAllEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllWorkShops", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllWorkShops(string SubSite, string LanguageValue, string MyUsername, string MyPassword) {
            object[] results = this.Invoke("GetAllWorkShops", new object[] {
                        SubSite,
                        LanguageValue,
                        MyUsername,
                        MyPassword});
            return ((string)(results[0]));
        }
        
        public void GetAllWorkShopsAsync(string SubSite, string LanguageValue, string MyUsername, string MyPassword) {
            this.GetAllWorkShopsAsync(SubSite, LanguageValue, MyUsername, MyPassword, null);
        }
        
        public void GetAllWorkShopsAsync(string SubSite, string LanguageValue, string MyUsername, string MyPassword, object userState) {
            if ((this.GetAllWorkShopsOperationCompleted == null)) {
                this.GetAllWorkShopsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWorkShopsOperationCompleted);
            }
            this.InvokeAsync("GetAllWorkShops", new object[] {
                        SubSite,
                        LanguageValue,
                        MyUsername,
                        MyPassword}, this.GetAllWorkShopsOperationCompleted, userState);
        }
        
        private void OnGetAllWorkShopsOperationCompleted(object arg) {
            if ((this.GetAllWorkShopsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllWorkShopsCompleted(this, new GetAllWorkShopsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllSpeakers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllSpeakers(string SubSite, string LanguageValue, string MyUsername, string MyPassword) {
            object[] results = this.Invoke("GetAllSpeakers", new object[] {
                        SubSite,
                        LanguageValue,
                        MyUsername,
                        MyPassword});
            return ((string)(results[0]));
        }
        
        public void GetAllSpeakersAsync(string SubSite, string LanguageValue, string MyUsername, string MyPassword) {
            this.GetAllSpeakersAsync(SubSite, LanguageValue, MyUsername, MyPassword, null);
        }
        
        public void GetAllSpeakersAsync(string SubSite, string LanguageValue, string MyUsername, string MyPassword, object userState) {
            if ((this.GetAllSpeakersOperationCompleted == null)) {
                this.GetAllSpeakersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSpeakersOperationCompleted);
            }
            this.InvokeAsync("GetAllSpeakers", new object[] {
                        SubSite,
                        LanguageValue,
                        MyUsername,
                        MyPassword}, this.GetAllSpeakersOperationCompleted, userState);
        }
        
        private void OnGetAllSpeakersOperationCompleted(object arg) {
            if ((this.GetAllSpeakersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllSpeakersCompleted(this, new GetAllSpeakersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllSessions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllSessions(string SubSite, string LanguageValue, string MyUsername, string MyPassword) {
            object[] results = this.Invoke("GetAllSessions", new object[] {
                        SubSite,
                        LanguageValue,
                        MyUsername,
                        MyPassword});
            return ((string)(results[0]));
        }
        
        public void GetAllSessionsAsync(string SubSite, string LanguageValue, string MyUsername, string MyPassword) {
            this.GetAllSessionsAsync(SubSite, LanguageValue, MyUsername, MyPassword, null);
        }
        
        public void GetAllSessionsAsync(string SubSite, string LanguageValue, string MyUsername, string MyPassword, object userState) {
            if ((this.GetAllSessionsOperationCompleted == null)) {
                this.GetAllSessionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSessionsOperationCompleted);
            }
            this.InvokeAsync("GetAllSessions", new object[] {
                        SubSite,
                        LanguageValue,
                        MyUsername,
                        MyPassword}, this.GetAllSessionsOperationCompleted, userState);
        }
        
        private void OnGetAllSessionsOperationCompleted(object arg) {
            if ((this.GetAllSessionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllSessionsCompleted(this, new GetAllSessionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProgram", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetProgram(string SubSite, string SessionTitle, string LanguageValue, string MyUsername, string MyPassword) {
            object[] results = this.Invoke("GetProgram", new object[] {
                        SubSite,
                        SessionTitle,
                        LanguageValue,
                        MyUsername,
                        MyPassword});
            return ((string)(results[0]));
        }
        
        public void GetProgramAsync(string SubSite, string SessionTitle, string LanguageValue, string MyUsername, string MyPassword) {
            this.GetProgramAsync(SubSite, SessionTitle, LanguageValue, MyUsername, MyPassword, null);
        }
        
        public void GetProgramAsync(string SubSite, string SessionTitle, string LanguageValue, string MyUsername, string MyPassword, object userState) {
            if ((this.GetProgramOperationCompleted == null)) {
                this.GetProgramOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProgramOperationCompleted);
            }
            this.InvokeAsync("GetProgram", new object[] {
                        SubSite,
                        SessionTitle,
                        LanguageValue,
                        MyUsername,
                        MyPassword}, this.GetProgramOperationCompleted, userState);
        }
        
        private void OnGetProgramOperationCompleted(object arg) {
            if ((this.GetProgramCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProgramCompleted(this, new GetProgramCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSponsors", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSponsors(string SubSite, string MyUsername, string MyPassword) {
            object[] results = this.Invoke("GetSponsors", new object[] {
                        SubSite,
                        MyUsername,
                        MyPassword});
            return ((string)(results[0]));
        }
        
        public void GetSponsorsAsync(string SubSite, string MyUsername, string MyPassword) {
            this.GetSponsorsAsync(SubSite, MyUsername, MyPassword, null);
        }
        
        public void GetSponsorsAsync(string SubSite, string MyUsername, string MyPassword, object userState) {
            if ((this.GetSponsorsOperationCompleted == null)) {
                this.GetSponsorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSponsorsOperationCompleted);
            }
            this.InvokeAsync("GetSponsors", new object[] {
                        SubSite,
                        MyUsername,
                        MyPassword}, this.GetSponsorsOperationCompleted, userState);
        }
        
        private void OnGetSponsorsOperationCompleted(object arg) {
            if ((this.GetSponsorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSponsorsCompleted(this, new GetSponsorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    public delegate void GetAllEventsCompletedEventHandler(object sender, GetAllEventsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAllEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAllEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    public delegate void GetAllWorkShopsCompletedEventHandler(object sender, GetAllWorkShopsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAllWorkShopsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAllWorkShopsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    public delegate void GetAllSpeakersCompletedEventHandler(object sender, GetAllSpeakersCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAllSpeakersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAllSpeakersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    public delegate void GetAllSessionsCompletedEventHandler(object sender, GetAllSessionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAllSessionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAllSessionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    public delegate void GetProgramCompletedEventHandler(object sender, GetProgramCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetProgramCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetProgramCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    public delegate void GetSponsorsCompletedEventHandler(object sender, GetSponsorsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSponsorsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSponsorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
