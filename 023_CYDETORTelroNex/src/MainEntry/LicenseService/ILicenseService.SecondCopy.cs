namespace CYDETOR.TelroNex.MainEntry.LicenseService {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicenseService.ILicenseService")]
    public interface ILicenseService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitLicenseInfo", ReplyAction="http://tempuri.org/ILicenseService/SubmitLicenseInfoResponse")]
        void SubmitLicenseInfo(System.Guid dbGuid, string productName, string version, string productID, string companyName, string companyAddress1, string serverName, string clientHostname, string clientInternalIpAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitLicenseInfo2", ReplyAction="http://tempuri.org/ILicenseService/SubmitLicenseInfo2Response")]
        void SubmitLicenseInfo2(System.Guid dbGuid, string productName, string version, string productID, string regCode, string companyName, string companyAddress1, string serverName, string clientHostname, string clientInternalIpAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/CheckDBGuid", ReplyAction="http://tempuri.org/ILicenseService/CheckDBGuidResponse")]
        bool CheckDBGuid(System.Guid dbGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/CheckDBGuid2", ReplyAction="http://tempuri.org/ILicenseService/CheckDBGuid2Response")]
        int CheckDBGuid2(System.Guid dbGuid);
    }
}
