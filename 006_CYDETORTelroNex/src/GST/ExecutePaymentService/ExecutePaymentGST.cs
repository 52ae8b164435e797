namespace CYDETOR.TelroNex.GST.ExecutePaymentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://203.0.113.10", ConfigurationName="ExecutePaymentService.ExecutePaymentGST")]
    public interface ExecutePaymentGST {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        ExecutePaymentGSTResponse ExecutePaymentGST(ExecutePaymentGSTRequest request);
    }
}
