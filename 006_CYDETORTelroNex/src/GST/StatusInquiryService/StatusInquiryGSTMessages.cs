namespace CYDETOR.TelroNex.GST.StatusInquiryService {
    // The message contracts of the StatusInquiryGST service contract beside this file (its generated
    // types are not part of the project): the request wraps the gateway's Input, the response its
    // Output, the same types the SOAP proxy in GST/StatusInquiry exchanges.

    [System.ServiceModel.MessageContractAttribute(WrapperName="StatusInquiryGST", WrapperNamespace="http://203.0.113.10", IsWrapped=true)]
    public class StatusInquiryGSTRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://203.0.113.10", Order=0)]
        public CYDETOR.TelroNex.GST.StatusInquiry.Input input;

        public StatusInquiryGSTRequest() {
        }

        public StatusInquiryGSTRequest(CYDETOR.TelroNex.GST.StatusInquiry.Input input) {
            this.input = input;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="StatusInquiryGSTResponse", WrapperNamespace="http://203.0.113.10", IsWrapped=true)]
    public class StatusInquiryGSTResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://203.0.113.10", Order=0)]
        public CYDETOR.TelroNex.GST.StatusInquiry.Output output;

        public StatusInquiryGSTResponse() {
        }

        public StatusInquiryGSTResponse(CYDETOR.TelroNex.GST.StatusInquiry.Output output) {
            this.output = output;
        }
    }
}
