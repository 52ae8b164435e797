/*
 * A SOAP client for the InitiatePaymentGST operation, following the same pattern as the
 * execute-payment client. The synchronous method sends an Input of six string elements and returns
 * an Output that also carries a company name. The async method posts the call and completes
 * through a lazily created callback that raises the event. The event args hold the result array
 * and expose it as a typed Output, which throws first if the call failed or was cancelled. The
 * endpoint comes from the settings when the client is constructed.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.GST.InitiatePayment
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the bank's InitiatePaymentGST service, in the shape of the StatusInquiry proxy beside
    /// it (the generated proxy of this service is not part of the project). Its address is a
    /// setting (Properties.Settings); callers may set Url.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="InitiatePaymentGSTSoapBinding", Namespace="https://www.cimb.bizchannel.com.my")]
    public class InitiatePaymentGST : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Set on the first async call and kept, so each later call reuses one callback instance.
        /// </summary>
        private System.Threading.SendOrPostCallback CallInitiatePaymentGSTOperationCompleted;

        public InitiatePaymentGST() {
            // Taken from an App.config key, with a local fallback, at construction. Assigning Url
            // afterwards redirects this client only.
            this.Url = global::CYDETOR.TelroNex.GST.Properties.Settings.Default.CYDETOR_TelroNex_GST_InitiatePayment_InitiatePaymentGST;
        }

        /// <summary>
        /// A call that completes with no handler attached has its output discarded.
        /// </summary>
        public event CallInitiatePaymentGSTCompletedEventHandler CallInitiatePaymentGSTCompleted;

        /// <summary>
        /// Wrapped literal: the body is one InitiatePaymentGST element around the input. The
        /// reply's "output" element becomes the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="InitiatePaymentGST", RequestNamespace="http://10.104.20.172", ResponseElementName="InitiatePaymentGSTResponse", ResponseNamespace="http://10.104.20.172", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("output")]
        public Output CallInitiatePaymentGST(Input input) {
            // A fault from the service surfaces as a SoapException. On success the array holds one
            // element, the Output.
            object[] results = this.Invoke("CallInitiatePaymentGST", new object[] { input });
            return ((Output)(results[0]));
        }

        /// <summary>
        /// Pass a distinct userState for each call that may overlap another. It is returned in the
        /// event args, and reusing one while a call is pending makes InvokeAsync throw.
        /// </summary>
        public void CallInitiatePaymentGSTAsync(Input input, object userState) {
            if ((this.CallInitiatePaymentGSTOperationCompleted == null)) {
                this.CallInitiatePaymentGSTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallInitiatePaymentGSTOperationCompleted);
            }
            this.InvokeAsync("CallInitiatePaymentGST", new object[] { input }, this.CallInitiatePaymentGSTOperationCompleted, userState);
        }

        /// <summary>
        /// Posted back to the synchronization context captured when the call began, so a form's
        /// handler can touch its controls directly.
        /// </summary>
        private void OnCallInitiatePaymentGSTOperationCompleted(object arg) {
            if ((this.CallInitiatePaymentGSTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CallInitiatePaymentGSTCompleted(this, new CallInitiatePaymentGSTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    /// <summary>
    /// Each property maps to a nillable element, so a null string is sent as an explicit nil value.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="java:prismagateway.service.InitiatePaymentGST")]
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
    }

    /// <summary>
    /// Properties stay null for any element the reply omits; MyGST_Company_Name is the one field
    /// the execute-payment reply lacks.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="java:prismagateway.service.InitiatePaymentGST")]
    public class Output {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusDesc { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MyGST_Company_Name { get; set; }
    }

    public class CallInitiatePaymentGSTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Holds the results from InvokeCompletedEventArgs; only index 0 is read.
        /// </summary>
        private object[] results;

        internal CallInitiatePaymentGSTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Output Result {
            get {
                // If the call failed or was cancelled, reading Result throws instead of returning
                // a partial output.
                this.RaiseExceptionIfNecessary();
                return ((Output)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
