namespace CYDETOR.TelroNex.GST.InitiatePaymentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://203.0.113.10", ConfigurationName="InitiatePaymentService.InitiatePaymentGST")]
    public interface InitiatePaymentGST {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        InitiatePaymentGSTResponse InitiatePaymentGST(InitiatePaymentGSTRequest request);
    }
}
