using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace CYDETOR.TelroNex.MainEntry.LicenseService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "LicenseService.ILicenseService")]
    public interface ILicenseService
    {
        [OperationContract(Action = "http://tempuri.org/ILicenseService/SubmitLicenseInfo", ReplyAction = "http://tempuri.org/ILicenseService/SubmitLicenseInfoResponse")]
        void SubmitLicenseInfo(Guid dbGuid, string productName, string version, string productID, 
                               string companyName, string companyAddress1, string serverName, 
                               string clientHostname, string clientInternalIpAddress);

        [OperationContract(Action = "http://tempuri.org/ILicenseService/SubmitLicenseInfo2", ReplyAction = "http://tempuri.org/ILicenseService/SubmitLicenseInfo2Response")]
        void SubmitLicenseInfo2(Guid dbGuid, string productName, string version, string productID,
                               string regCode, string companyName, string companyAddress1, string serverName, 
                               string clientHostname, string clientInternalIpAddress);

        [OperationContract(Action = "http://tempuri.org/ILicenseService/CheckDBGuid", ReplyAction = "http://tempuri.org/ILicenseService/CheckDBGuidResponse")]
        bool CheckDBGuid(Guid dbGuid);

        [OperationContract(Action = "http://tempuri.org/ILicenseService/CheckDBGuid2", ReplyAction = "http://tempuri.org/ILicenseService/CheckDBGuid2Response")]
        int CheckDBGuid2(Guid dbGuid);
    }
}
