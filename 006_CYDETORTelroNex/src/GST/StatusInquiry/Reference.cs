#pragma warning disable 1591

namespace CYDETOR.TelroNex.GST.StatusInquiry
{
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="StatusInquiryGSTSoapBinding", Namespace="https://www.cimb.bizchannel.com.my")]
    public class StatusInquiryGST : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CallStatusInquiryGSTOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public StatusInquiryGST() {
            this.Url = global::CYDETOR.TelroNex.GST.Properties.Settings.Default.CYDETOR_TelroNex_GST_StatusInquiry_StatusInquiryGST;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event CallStatusInquiryGSTCompletedEventHandler CallStatusInquiryGSTCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="StatusInquiryGST", RequestNamespace="http://10.104.20.172", ResponseElementName="StatusInquiryGSTResponse", ResponseNamespace="http://10.104.20.172", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("output")]
        public Output CallStatusInquiryGST(Input input) {
            object[] results = this.Invoke("CallStatusInquiryGST", new object[] {
                        input});
            return ((Output)(results[0]));
        }
        
        public void CallStatusInquiryGSTAsync(Input input) {
            this.CallStatusInquiryGSTAsync(input, null);
        }
        
        public void CallStatusInquiryGSTAsync(Input input, object userState) {
            if ((this.CallStatusInquiryGSTOperationCompleted == null)) {
                this.CallStatusInquiryGSTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallStatusInquiryGSTOperationCompleted);
            }
            this.InvokeAsync("CallStatusInquiryGST", new object[] {
                        input}, this.CallStatusInquiryGSTOperationCompleted, userState);
        }
        
        private void OnCallStatusInquiryGSTOperationCompleted(object arg) {
            if ((this.CallStatusInquiryGSTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CallStatusInquiryGSTCompleted(this, new CallStatusInquiryGSTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1087.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="java:prismagateway.service.StatusInquiryGST")]
    public class Input {
        
        private string rTB_CorpIDField;
        
        private string rTB_SystemIDField;
        
        private string rTB_AuthKeyField;
        
        private string requestIDField;
        
        private string serviceIDField;
        
        private string rTB_RefNoField;
        
        public string RTB_CorpID {
            get {
                return this.rTB_CorpIDField;
            }
            set {
                this.rTB_CorpIDField = value;
            }
        }
        
        public string RTB_SystemID {
            get {
                return this.rTB_SystemIDField;
            }
            set {
                this.rTB_SystemIDField = value;
            }
        }
        
        public string RTB_AuthKey {
            get {
                return this.rTB_AuthKeyField;
            }
            set {
                this.rTB_AuthKeyField = value;
            }
        }
        
        public string RequestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
            }
        }
        
        public string ServiceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
            }
        }
        
        public string RTB_RefNo {
            get {
                return this.rTB_RefNoField;
            }
            set {
                this.rTB_RefNoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1087.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="java:prismagateway.service.StatusInquiryGST")]
    public class Output {
        
        private string requestIDField;

        private string statusCodeField;

        private string statusDescField;

        private string trxStatusCodeField;

        private string trxStatusDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusDesc {
            get {
                return this.statusDescField;
            }
            set {
                this.statusDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TrxStatusCode {
            get {
                return this.trxStatusCodeField;
            }
            set {
                this.trxStatusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TrxStatusDesc {
            get {
                return this.trxStatusDescField;
            }
            set {
                this.trxStatusDescField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CallStatusInquiryGSTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CallStatusInquiryGSTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Output Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Output)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
