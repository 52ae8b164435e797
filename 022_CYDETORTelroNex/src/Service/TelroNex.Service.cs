/*
 * Declares a WCF contract with one operation, GetServerID, which takes no arguments and returns a
 * string; the attributes bind it to a client configuration name and to its request and reply
 * actions.
 */
namespace CYDETOR.TelroNex.Service {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="USBKeyServiceReference.IUSBKeyService")]
    public interface IUSBKeyService {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSBKeyService/GetServerID", ReplyAction="http://tempuri.org/IUSBKeyService/GetServerIDResponse")]
        string GetServerID();
    }
}
