namespace CYDETOR.TelroNex.GST.ExecutePaymentService {
    // The message contracts of the ExecutePaymentGST service contract beside this file (its generated
    // types are not part of the project): the request wraps the gateway's Input, the response its
    // Output, the same types the SOAP proxy in GST/ExecutePayment exchanges.

    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecutePaymentGST", WrapperNamespace="http://203.0.113.10", IsWrapped=true)]
    public class ExecutePaymentGSTRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://203.0.113.10", Order=0)]
        public CYDETOR.TelroNex.GST.ExecutePayment.Input input;

        public ExecutePaymentGSTRequest() {
        }

        public ExecutePaymentGSTRequest(CYDETOR.TelroNex.GST.ExecutePayment.Input input) {
            this.input = input;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecutePaymentGSTResponse", WrapperNamespace="http://203.0.113.10", IsWrapped=true)]
    public class ExecutePaymentGSTResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://203.0.113.10", Order=0)]
        public CYDETOR.TelroNex.GST.ExecutePayment.Output output;

        public ExecutePaymentGSTResponse() {
        }

        public ExecutePaymentGSTResponse(CYDETOR.TelroNex.GST.ExecutePayment.Output output) {
            this.output = output;
        }
    }
}
