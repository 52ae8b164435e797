namespace CYDETOR.TelroNex.Tools.ProductLicenseService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProductLicenseService.ILicenseService")]
    public interface ILicenseService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/RequestLicense", ReplyAction="http://tempuri.org/ILicenseService/RequestLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/RequestLicenseValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        string RequestLicense(byte[] regInfoBytes, string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetLicenseStatus", ReplyAction="http://tempuri.org/ILicenseService/GetLicenseStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetLicenseStatusValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        LicenseStatusResponse GetLicenseStatus(string ticketID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetLicenseInfo", ReplyAction="http://tempuri.org/ILicenseService/GetLicenseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetLicenseInfoValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetLicenseInfo(string ticketID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/CancelRequest", ReplyAction="http://tempuri.org/ILicenseService/CancelRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/CancelRequestValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        void CancelRequest(string ticketID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetTempLicenseForVersion1_8", ReplyAction="http://tempuri.org/ILicenseService/GetTempLicenseForVersion1_8Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetTempLicenseForVersion1_8ValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetTempLicenseForVersion1_8(string productID, string companyName, string address1, string regCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/ExtendTempLicense", ReplyAction="http://tempuri.org/ILicenseService/ExtendTempLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/ExtendTempLicenseValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] ExtendTempLicense(string productID, string companyName, string address1, string regCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/AuthenticateDealerIdentity", ReplyAction="http://tempuri.org/ILicenseService/AuthenticateDealerIdentityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/AuthenticateDealerIdentityAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        AuthenticatedInfo AuthenticateDealerIdentity(string userID, string password, DealerAccessRight dar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/AuthenticateDealerIDAndPassword", ReplyAction="http://tempuri.org/ILicenseService/AuthenticateDealerIDAndPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/AuthenticateDealerIDAndPasswordAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        AuthenticatedInfo AuthenticateDealerIDAndPassword(string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetRequestedLicenseList", ReplyAction="http://tempuri.org/ILicenseService/GetRequestedLicenseListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetRequestedLicenseListAuthenticationFaultFau" +
            "lt", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetRequestedLicenseListValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        RequestedLicenseRecord[] GetRequestedLicenseList(string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetRequestedLicense", ReplyAction="http://tempuri.org/ILicenseService/GetRequestedLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetRequestedLicenseAuthenticationFaultFaul" +
            "t", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetRequestedLicenseValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        LicenseResponse GetRequestedLicense(string userID, string password, string ticketID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SaveRequestedLicense", ReplyAction="http://tempuri.org/ILicenseService/SaveRequestedLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SaveRequestedLicenseAuthenticationFaultFa" +
            "ult", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SaveRequestedLicenseValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        void SaveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, byte[] regInfoBytes, int lastUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/ApproveRequestedLicense", ReplyAction="http://tempuri.org/ILicenseService/ApproveRequestedLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/ApproveRequestedLicenseAuthenticationFault" +
            "Fault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/ApproveRequestedLicenseValidationFaultFault" +
            "", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        void ApproveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, int lastUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/RejectRequestedLicense", ReplyAction="http://tempuri.org/ILicenseService/RejectRequestedLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/RejectRequestedLicenseAuthenticationFaul" +
            "tFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/RejectRequestedLicenseValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        void RejectRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, string rejectReason, int lastUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductList", ReplyAction="http://tempuri.org/ILicenseService/GetAllRegisteredProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductListAuthenticationFa" +
            "ultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductListValidationFaultFaul" +
            "t", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetAllRegisteredProductList(string userID, string password, ProductInquiryCriteria criteria, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductList2", ReplyAction="http://tempuri.org/ILicenseService/GetAllRegisteredProductList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductList2Authentication" +
            "FaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductList2ValidationFaultFa" +
            "ult", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetAllRegisteredProductList2(string userID, string password, ProductInquiryCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailList", ReplyAction="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailListAuth" +
            "enticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailListValidat" +
            "ionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetAllRegisteredProductDetailList(string userID, string password, bool includeSubDealers, ProductInquiryCriteria criteria, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailList2", ReplyAction="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailList2Authe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredProductDetailList2Valida" +
            "tionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetAllRegisteredProductDetailList2(string userID, string password, bool includeSubDealers, ProductInquiryCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllUnregisteredProductList", ReplyAction="http://tempuri.org/ILicenseService/GetAllUnregisteredProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllUnregisteredProductListAuthenti" +
            "cationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllUnregisteredProductListValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetAllUnregisteredProductList(string userID, string password, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllUnregisteredProductList2", ReplyAction="http://tempuri.org/ILicenseService/GetAllUnregisteredProductList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllUnregisteredProductList2Authe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllUnregisteredProductList2Validat" +
            "ionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetAllUnregisteredProductList2(string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyList", ReplyAction="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyListAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyListValidati" +
            "onFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object SearchRegisteredSubCompanyList(string userID, string password, ProductInquiryCriteria criteria, string keyword, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyList2", ReplyAction="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyList2Au" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SearchRegisteredSubCompanyList2Val" +
            "idationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] SearchRegisteredSubCompanyList2(string userID, string password, ProductInquiryCriteria criteria, string keyword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyList", ReplyAction="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyListA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyListVal" +
            "idationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetAllRegisteredSubCompanyList(string userID, string password, string productID, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyList2", ReplyAction="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyList2Au" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllRegisteredSubCompanyList2Val" +
            "idationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetAllRegisteredSubCompanyList2(string userID, string password, string productID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllProductLicenseList", ReplyAction="http://tempuri.org/ILicenseService/GetAllProductLicenseListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllProductLicenseListAuthentica" +
            "tionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllProductLicenseListValidationFault" +
            "Fault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetAllProductLicenseList(string userID, string password, string productID, string subProductID, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllProductLicenseList2", ReplyAction="http://tempuri.org/ILicenseService/GetAllProductLicenseList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllProductLicenseList2Authen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllProductLicenseList2Validatio" +
            "nFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetAllProductLicenseList2(string userID, string password, string productID, string subProductID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetLastProductLicenseInfo", ReplyAction="http://tempuri.org/ILicenseService/GetLastProductLicenseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetLastProductLicenseInfoAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetLastProductLicenseInfoValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        ProductLicenseResponse GetLastProductLicenseInfo(string userID, string password, string productID, string subProductID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetProductLicenseInfo", ReplyAction="http://tempuri.org/ILicenseService/GetProductLicenseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetProductLicenseInfoAuthenticat" +
            "ionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetProductLicenseInfoValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        ProductLicenseResponse GetProductLicenseInfo(string userID, string password, long regTransKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemption", ReplyAction="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemptionAuth" +
            "enticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemptionValid" +
            "ationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool SubmitGSTeVoucherRedemption(string userID, string password, GSTeVoucherRedemptionRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemption2", ReplyAction="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemption2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemption2Authe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherRedemption2Valida" +
            "tionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool SubmitGSTeVoucherRedemption2(string userID, string password, GSTeVoucherRedemptionRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemption", ReplyAction="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemptionA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemptionVa" +
            "lidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool ReSubmitGSTeVoucherRedemption(string userID, string password, GSTeVoucherRedemptionRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemption2", ReplyAction="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemption2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemption2Au" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherRedemption2Val" +
            "idationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool ReSubmitGSTeVoucherRedemption2(string userID, string password, GSTeVoucherRedemptionRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionList", ReplyAction="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionListAu" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionListVal" +
            "idationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetGSTeVoucherRedemptionList(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionList2", ReplyAction="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionList" +
            "2AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherRedemptionList" +
            "2ValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetGSTeVoucherRedemptionList2(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetProductInformation", ReplyAction="http://tempuri.org/ILicenseService/GetProductInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetProductInformationAuthentica" +
            "tionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetProductInformationValidationFault" +
            "Fault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        ProductInformation GetProductInformation(string dealerCode, string productID, string subProductID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAttachment", ReplyAction="http://tempuri.org/ILicenseService/GetAttachmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAttachmentAuthenticationFaultF" +
            "ault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAttachmentValidationFaultFault" +
            "", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetAttachment(string eVoucherNo, int fileType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLock", ReplyAction="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLockAuthenticat" +
            "ionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLockValidationFau" +
            "ltFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool SubmitGSTeVoucherLock(string userID, string password, GSTeVoucherLockRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLock2", ReplyAction="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLock2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLock2Authen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SubmitGSTeVoucherLock2Validatio" +
            "nFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool SubmitGSTeVoucherLock2(string userID, string password, GSTeVoucherLockRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLock", ReplyAction="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLockAuthe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLockValidat" +
            "ionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool ReSubmitGSTeVoucherLock(string userID, string password, GSTeVoucherLockRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLock2", ReplyAction="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLock2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLock2Auth" +
            "enticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/ReSubmitGSTeVoucherLock2Valid" +
            "ationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool ReSubmitGSTeVoucherLock2(string userID, string password, GSTeVoucherLockRecord data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetGSTeVoucherLockList", ReplyAction="http://tempuri.org/ILicenseService/GetGSTeVoucherLockListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherLockListAuthent" +
            "icationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherLockListValidationF" +
            "aultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetGSTeVoucherLockList(string userID, string password, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetGSTeVoucherLockList2", ReplyAction="http://tempuri.org/ILicenseService/GetGSTeVoucherLockList2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherLockList2Authe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetGSTeVoucherLockList2Valida" +
            "tionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] GetGSTeVoucherLockList2(string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/DeleteGSTeVoucherLock", ReplyAction="http://tempuri.org/ILicenseService/DeleteGSTeVoucherLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/DeleteGSTeVoucherLockAuthe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/DeleteGSTeVoucherLockValidat" +
            "ionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool DeleteGSTeVoucherLock(string userID, string eVoucherNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetDealerConsoleNotice", ReplyAction="http://tempuri.org/ILicenseService/GetDealerConsoleNoticeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetDealerConsoleNoticeAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetDealerConsoleNoticeValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        string GetDealerConsoleNotice(string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetDealerInformation", ReplyAction="http://tempuri.org/ILicenseService/GetDealerInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetDealerInformationAuthenticat" +
            "ionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetDealerInformationValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        DealerInformation GetDealerInformation(string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/EditDealerInformation", ReplyAction="http://tempuri.org/ILicenseService/EditDealerInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/EditDealerInformationAuthentica" +
            "tionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/EditDealerInformationValidationFau" +
            "ltFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool EditDealerInformation(string userID, string password, DealerInformation data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetDealerStaffInformation", ReplyAction="http://tempuri.org/ILicenseService/GetDealerStaffInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetDealerStaffInformation" +
            "AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetDealerStaffInformationVali" +
            "dationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetDealerStaffInformation(string userID, string password, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/AddDealerStaffInformation", ReplyAction="http://tempuri.org/ILicenseService/AddDealerStaffInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/AddDealerStaffInformation" +
            "AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/AddDealerStaffInformationVa" +
            "lidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool AddDealerStaffInformation(string userID, string password, DealerStaffInformation data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/EditDealerStaffInformation", ReplyAction="http://tempuri.org/ILicenseService/EditDealerStaffInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/EditDealerStaffInformationA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/EditDealerStaffInformation" +
            "ValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool EditDealerStaffInformation(string userID, string password, DealerStaffInformation data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetServerInfo", ReplyAction="http://tempuri.org/ILicenseService/GetServerInfoResponse")]
        ServerInfo GetServerInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetNow", ReplyAction="http://tempuri.org/ILicenseService/GetNowResponse")]
        System.DateTime GetNow();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/IsAlive", ReplyAction="http://tempuri.org/ILicenseService/IsAliveResponse")]
        bool IsAlive();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/AllocateNewProductID", ReplyAction="http://tempuri.org/ILicenseService/AllocateNewProductIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/AllocateNewProductIDAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/AllocateNewProductIDValidationFault" +
            "Fault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        string AllocateNewProductID(string userID, string password, bool isExpressEdition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/UpdateProductIDRemark", ReplyAction="http://tempuri.org/ILicenseService/UpdateProductIDRemarkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/UpdateProductIDRemarkAuthenti" +
            "cationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/UpdateProductIDRemarkValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        void UpdateProductIDRemark(string productID, string remark);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/UpdateProductIDExtendTempLicenseExpiryDate", ReplyAction="http://tempuri.org/ILicenseService/UpdateProductIDExtendTempLicenseExpiryDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/UpdateProductIDExtendTempLicens" +
            "eExpiryDateAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/UpdateProductIDExtendTempLicen" +
            "seExpiryDateValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        void UpdateProductIDExtendTempLicenseExpiryDate(string productID, System.DateTime extendTempLicenseExpiryDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetMyProductIDList", ReplyAction="http://tempuri.org/ILicenseService/GetMyProductIDListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetMyProductIDListAuthenticat" +
            "ionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetMyProductIDListValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseStatusResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseRequestStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerAccessRight))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatedInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestedLicenseRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInquiryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnFormat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductLicenseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherRedemptionRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GSTeVoucherLockRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DealerStaffInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServerInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AllocatedProductIDInfo))]
        object GetMyProductIDList(string userID, string password, ReturnFormat returnFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetAllocatedProductIDInfo", ReplyAction="http://tempuri.org/ILicenseService/GetAllocatedProductIDInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/GetAllocatedProductIDInfoAuthe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetAllocatedProductIDInfoValida" +
            "tionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        AllocatedProductIDInfo GetAllocatedProductIDInfo(string userID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/LoadAllProductID", ReplyAction="http://tempuri.org/ILicenseService/LoadAllProductIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/LoadAllProductIDAuthenticatio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/LoadAllProductIDValidationFaultF" +
            "ault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] LoadAllProductID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/LoadLevel1ProductID", ReplyAction="http://tempuri.org/ILicenseService/LoadLevel1ProductIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://tempuri.org/ILicenseService/LoadLevel1ProductIDAuthentica" +
            "tionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/LoadLevel1ProductIDValidationFault" +
            "Fault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        byte[] LoadLevel1ProductID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/CheckLicenseKeyPaid1_9", ReplyAction="http://tempuri.org/ILicenseService/CheckLicenseKeyPaid1_9Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/CheckLicenseKeyPaid1_9ValidationFa" +
            "ultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool CheckLicenseKeyPaid1_9(string productID, string regCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/CheckLicenseKeyRegister", ReplyAction="http://tempuri.org/ILicenseService/CheckLicenseKeyRegisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/CheckLicenseKeyRegisterValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        string CheckLicenseKeyRegister(string productID, string regCode, System.Guid dbGuid, string upgradeVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/SubmitLicenseKey", ReplyAction="http://tempuri.org/ILicenseService/SubmitLicenseKeyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/SubmitLicenseKeyValidationFaultFau" +
            "lt", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        bool SubmitLicenseKey(string productID, string regCode, System.Guid dbGuid, string upgradeVersion, string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetZeroRateSupplyTaxCode", ReplyAction="http://tempuri.org/ILicenseService/GetZeroRateSupplyTaxCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetZeroRateSupplyTaxCodeValidat" +
            "ionFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        string GetZeroRateSupplyTaxCode();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseService/GetZeroRatePurchaseTaxCode", ReplyAction="http://tempuri.org/ILicenseService/GetZeroRatePurchaseTaxCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://tempuri.org/ILicenseService/GetZeroRatePurchaseTaxCodeValid" +
            "ationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
        string GetZeroRatePurchaseTaxCode();
    }
}
