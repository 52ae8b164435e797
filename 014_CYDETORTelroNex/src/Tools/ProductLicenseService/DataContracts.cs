// Data contracts of the product licence service that ILicenseService and LicenseServiceClient name
// (the service reference's generated types were not part of the project), written from their callers:
// only the members the licence-control and dealer-console proxies read or set.
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.Tools.ProductLicenseService
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReturnFormat", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public enum ReturnFormat
    {
        [EnumMember()]
        CompressedByteArray = 0,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LicenseRequestStatus", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public enum LicenseRequestStatus
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ValidationFault", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class ValidationFault
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AuthenticationFault", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class AuthenticationFault
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AuthenticatedInfo", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class AuthenticatedInfo
    {
        [DataMember()]
        public string ErrorMessage { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RequestedLicenseRecord", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class RequestedLicenseRecord
    {
        [DataMember()]
        public string TicketID { get; set; }
        [DataMember()]
        public string ProductID { get; set; }
        [DataMember()]
        public string DealerCode { get; set; }
        [DataMember()]
        public string CurrencyCode { get; set; }
        [DataMember()]
        public string CompanyName { get; set; }
        [DataMember()]
        public int NoOfExpiredMonths { get; set; }
        [DataMember()]
        public int NoOfExpiredWeeks { get; set; }
        [DataMember()]
        public string Edition { get; set; }
        [DataMember()]
        public string Version { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LicenseStatusResponse", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class LicenseStatusResponse
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LicenseResponse", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class LicenseResponse
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProductLicenseResponse", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class ProductLicenseResponse
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProductInquiryCriteria", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class ProductInquiryCriteria
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProductInformation", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class ProductInformation
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AllocatedProductIDInfo", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class AllocatedProductIDInfo
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DealerInformation", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class DealerInformation
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DealerStaffInformation", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class DealerStaffInformation
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GSTeVoucherRedemptionRecord", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class GSTeVoucherRedemptionRecord
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GSTeVoucherLockRecord", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class GSTeVoucherLockRecord
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ServerInfo", Namespace = "http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
    public class ServerInfo
    {
    }
}
