/*
 * A SOAP client for the ExecutePaymentGST operation. CallExecutePaymentGST serializes an Input,
 * posts it to Url, blocks, and returns the Output read from the response. The async method starts
 * the same call and later raises the completed event through a callback, with event args that hand
 * back the Output or rethrow the call's error. Input and Output are XML types in the same
 * namespace; each of their elements is marked nillable. Url is taken from the settings once, at
 * construction.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.GST.ExecutePayment
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the bank's ExecutePaymentGST service, in the shape of the StatusInquiry proxy beside
    /// it (the generated proxy of this service is not part of the project). Its address is a
    /// setting (Properties.Settings); callers may set Url.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ExecutePaymentGSTSoapBinding", Namespace="https://www.cimb.bizchannel.com.my")]
    public class ExecutePaymentGST : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Created on the first async call and reused by every later one.
        /// </summary>
        private System.Threading.SendOrPostCallback CallExecutePaymentGSTOperationCompleted;

        public ExecutePaymentGST() {
            // The setting reads an App.config key and falls back to a local default. The value is
            // read only here, so a config change does not reach an existing client unless Url is
            // set.
            this.Url = global::CYDETOR.TelroNex.GST.Properties.Settings.Default.CYDETOR_TelroNex_GST_ExecutePayment_ExecutePaymentGST;
        }

        /// <summary>
        /// Raised only if a handler is attached when the call completes; with no handler, the
        /// result is dropped.
        /// </summary>
        public event CallExecutePaymentGSTCompletedEventHandler CallExecutePaymentGSTCompleted;

        /// <summary>
        /// Wrapped literal style: the request body is one ExecutePaymentGST element holding the
        /// input. The response's "output" child element is deserialized into Output.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="ExecutePaymentGST", RequestNamespace="http://10.104.20.172", ResponseElementName="ExecutePaymentGSTResponse", ResponseNamespace="http://10.104.20.172", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("output")]
        public Output CallExecutePaymentGST(Input input) {
            // Invoke throws a SoapException on a SOAP fault. Otherwise index 0 holds the single
            // return value.
            object[] results = this.Invoke("CallExecutePaymentGST", new object[] { input });
            return ((Output)(results[0]));
        }

        /// <summary>
        /// The userState given here comes back in the event args, so it tells concurrent calls
        /// apart. Two pending calls with the same state make InvokeAsync throw.
        /// </summary>
        public void CallExecutePaymentGSTAsync(Input input, object userState) {
            if ((this.CallExecutePaymentGSTOperationCompleted == null)) {
                this.CallExecutePaymentGSTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallExecutePaymentGSTOperationCompleted);
            }
            this.InvokeAsync("CallExecutePaymentGST", new object[] { input }, this.CallExecutePaymentGSTOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the synchronization context captured when the call started, so in a Windows
        /// Forms caller that is the UI thread.
        /// </summary>
        private void OnCallExecutePaymentGSTOperationCompleted(object arg) {
            if ((this.CallExecutePaymentGSTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the results, error, cancel flag and user state into the typed args that
                // the handler receives.
                this.CallExecutePaymentGSTCompleted(this, new CallExecutePaymentGSTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    /// <summary>
    /// The request body. String fields left null are sent as nil elements rather than left out.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="java:prismagateway.service.ExecutePaymentGST")]
    public class Input {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RTB_CorpID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RTB_SystemID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RTB_AuthKey { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MyGST_Acct_No { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MediaNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FilingPeriod { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public decimal MyGST_Amount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DebitAcctNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InstructionDate { get; set; }
    }

    /// <summary>
    /// The response body. An element missing from the reply leaves its property null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="java:prismagateway.service.ExecutePaymentGST")]
    public class Output {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusDesc { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RTB_RefNo { get; set; }
    }

    public class CallExecutePaymentGSTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// The result array from the completed call; index 0 is the Output.
        /// </summary>
        private object[] results;

        internal CallExecutePaymentGSTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Output Result {
            get {
                // Throws a TargetInvocationException wrapping the call's error, or an
                // InvalidOperationException if the call was cancelled, before any result is read.
                this.RaiseExceptionIfNecessary();
                return ((Output)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
