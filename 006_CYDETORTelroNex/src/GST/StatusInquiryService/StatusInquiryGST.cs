namespace CYDETOR.TelroNex.GST.StatusInquiryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://203.0.113.10", ConfigurationName="StatusInquiryService.StatusInquiryGST")]
    public interface StatusInquiryGST {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        StatusInquiryGSTResponse StatusInquiryGST(StatusInquiryGSTRequest request);
    }
}
