namespace CYDETOR.TelroNex.GST.InitiatePaymentService {
    // The message contracts of the InitiatePaymentGST service contract beside this file (its generated
    // types are not part of the project): the request wraps the gateway's Input, the response its
    // Output, the same types the SOAP proxy in GST/InitiatePayment exchanges.

    [System.ServiceModel.MessageContractAttribute(WrapperName="InitiatePaymentGST", WrapperNamespace="http://203.0.113.10", IsWrapped=true)]
    public class InitiatePaymentGSTRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://203.0.113.10", Order=0)]
        public CYDETOR.TelroNex.GST.InitiatePayment.Input input;

        public InitiatePaymentGSTRequest() {
        }

        public InitiatePaymentGSTRequest(CYDETOR.TelroNex.GST.InitiatePayment.Input input) {
            this.input = input;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="InitiatePaymentGSTResponse", WrapperNamespace="http://203.0.113.10", IsWrapped=true)]
    public class InitiatePaymentGSTResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://203.0.113.10", Order=0)]
        public CYDETOR.TelroNex.GST.InitiatePayment.Output output;

        public InitiatePaymentGSTResponse() {
        }

        public InitiatePaymentGSTResponse(CYDETOR.TelroNex.GST.InitiatePayment.Output output) {
            this.output = output;
        }
    }
}
