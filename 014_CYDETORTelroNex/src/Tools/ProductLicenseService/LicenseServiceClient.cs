namespace CYDETOR.TelroNex.Tools.ProductLicenseService {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicenseServiceClient : System.ServiceModel.ClientBase<CYDETOR.TelroNex.Tools.ProductLicenseService.ILicenseService>, CYDETOR.TelroNex.Tools.ProductLicenseService.ILicenseService {
        
        public LicenseServiceClient() {
        }
        
        public LicenseServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicenseServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string RequestLicense(byte[] regInfoBytes, string userID, string password) {
            return base.Channel.RequestLicense(regInfoBytes, userID, password);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.LicenseStatusResponse GetLicenseStatus(string ticketID) {
            return base.Channel.GetLicenseStatus(ticketID);
        }
        
        public byte[] GetLicenseInfo(string ticketID) {
            return base.Channel.GetLicenseInfo(ticketID);
        }
        
        public void CancelRequest(string ticketID) {
            base.Channel.CancelRequest(ticketID);
        }
        
        public byte[] GetTempLicenseForVersion1_8(string productID, string companyName, string address1, string regCode) {
            return base.Channel.GetTempLicenseForVersion1_8(productID, companyName, address1, regCode);
        }
        
        public byte[] ExtendTempLicense(string productID, string companyName, string address1, string regCode) {
            return base.Channel.ExtendTempLicense(productID, companyName, address1, regCode);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.AuthenticatedInfo AuthenticateDealerIdentity(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.DealerAccessRight dar) {
            return base.Channel.AuthenticateDealerIdentity(userID, password, dar);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.AuthenticatedInfo AuthenticateDealerIDAndPassword(string userID, 
                    string password) {
            return base.Channel.AuthenticateDealerIDAndPassword(userID, password);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.RequestedLicenseRecord[] GetRequestedLicenseList(string userID, string password) {
            return base.Channel.GetRequestedLicenseList(userID, password);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.LicenseResponse GetRequestedLicense(string userID, string password, string ticketID) {
            return base.Channel.GetRequestedLicense(userID, password, ticketID);
        }
        
        public void SaveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, byte[] regInfoBytes, int lastUpdate) {
            base.Channel.SaveRequestedLicense(userID, password, ticketID, computerName, userName, regInfoBytes, lastUpdate);
        }
        
        public void ApproveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, int lastUpdate) {
            base.Channel.ApproveRequestedLicense(userID, password, ticketID, computerName, userName, lastUpdate);
        }
        
        public void RejectRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, string rejectReason, int lastUpdate) {
            base.Channel.RejectRequestedLicense(userID, password, ticketID, computerName, userName, rejectReason, lastUpdate);
        }
        
        public object GetAllRegisteredProductList(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInquiryCriteria criteria, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetAllRegisteredProductList(userID, password, criteria, returnFormat);
        }
        
        public byte[] GetAllRegisteredProductList2(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInquiryCriteria criteria) {
            return base.Channel.GetAllRegisteredProductList2(userID, password, criteria);
        }
        
        public object GetAllRegisteredProductDetailList(string userID, string password, bool includeSubDealers, 
                    CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInquiryCriteria criteria, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetAllRegisteredProductDetailList(userID, password, includeSubDealers, criteria, returnFormat);
        }
        
        public byte[] GetAllRegisteredProductDetailList2(string userID, string password, bool includeSubDealers, CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInquiryCriteria criteria) {
            return base.Channel.GetAllRegisteredProductDetailList2(userID, password, includeSubDealers, criteria);
        }
        
        public object GetAllUnregisteredProductList(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetAllUnregisteredProductList(userID, password, returnFormat);
        }
        
        public byte[] GetAllUnregisteredProductList2(string userID, string password) {
            return base.Channel.GetAllUnregisteredProductList2(userID, password);
        }
        
        public object SearchRegisteredSubCompanyList(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInquiryCriteria criteria, 
                    string keyword, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.SearchRegisteredSubCompanyList(userID, password, criteria, keyword, returnFormat);
        }
        
        public byte[] SearchRegisteredSubCompanyList2(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInquiryCriteria criteria, string keyword) {
            return base.Channel.SearchRegisteredSubCompanyList2(userID, password, criteria, keyword);
        }
        
        public object GetAllRegisteredSubCompanyList(string userID, string password, string productID, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetAllRegisteredSubCompanyList(userID, password, productID, returnFormat);
        }
        
        public byte[] GetAllRegisteredSubCompanyList2(string userID, string password, string productID) {
            return base.Channel.GetAllRegisteredSubCompanyList2(userID, password, productID);
        }
        
        public object GetAllProductLicenseList(string userID, string password, string productID, string subProductID, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetAllProductLicenseList(userID, password, productID, subProductID, returnFormat);
        }
        
        public byte[] GetAllProductLicenseList2(string userID, string password, string productID, string subProductID) {
            return base.Channel.GetAllProductLicenseList2(userID, password, productID, subProductID);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.ProductLicenseResponse GetLastProductLicenseInfo(string userID, string password, string productID, string subProductID) {
            return base.Channel.GetLastProductLicenseInfo(userID, password, productID, subProductID);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.ProductLicenseResponse GetProductLicenseInfo(string userID, string password, long regTransKey) {
            return base.Channel.GetProductLicenseInfo(userID, password, regTransKey);
        }
        
        public bool SubmitGSTeVoucherRedemption(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherRedemptionRecord data) {
            return base.Channel.SubmitGSTeVoucherRedemption(userID, password, data);
        }
        
        public bool SubmitGSTeVoucherRedemption2(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherRedemptionRecord data) {
            return base.Channel.SubmitGSTeVoucherRedemption2(userID, password, data);
        }
        
        public bool ReSubmitGSTeVoucherRedemption(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherRedemptionRecord data) {
            return base.Channel.ReSubmitGSTeVoucherRedemption(userID, password, data);
        }
        
        public bool ReSubmitGSTeVoucherRedemption2(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherRedemptionRecord data) {
            return base.Channel.ReSubmitGSTeVoucherRedemption2(userID, password, data);
        }
        
        public object GetGSTeVoucherRedemptionList(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetGSTeVoucherRedemptionList(userID, password, filterLockStatusOption, filterStatusOption, filterIsDraftOption, returnFormat);
        }
        
        public byte[] GetGSTeVoucherRedemptionList2(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption) {
            return base.Channel.GetGSTeVoucherRedemptionList2(userID, password, filterLockStatusOption, filterStatusOption, filterIsDraftOption);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.ProductInformation GetProductInformation(string dealerCode, string productID, string subProductID) {
            return base.Channel.GetProductInformation(dealerCode, productID, subProductID);
        }
        
        public byte[] GetAttachment(string eVoucherNo, int fileType) {
            return base.Channel.GetAttachment(eVoucherNo, fileType);
        }
        
        public bool SubmitGSTeVoucherLock(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherLockRecord data) {
            return base.Channel.SubmitGSTeVoucherLock(userID, password, data);
        }
        
        public bool SubmitGSTeVoucherLock2(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherLockRecord data) {
            return base.Channel.SubmitGSTeVoucherLock2(userID, password, data);
        }
        
        public bool ReSubmitGSTeVoucherLock(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherLockRecord data) {
            return base.Channel.ReSubmitGSTeVoucherLock(userID, password, data);
        }
        
        public bool ReSubmitGSTeVoucherLock2(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.GSTeVoucherLockRecord data) {
            return base.Channel.ReSubmitGSTeVoucherLock2(userID, password, data);
        }
        
        public object GetGSTeVoucherLockList(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetGSTeVoucherLockList(userID, password, returnFormat);
        }
        
        public byte[] GetGSTeVoucherLockList2(string userID, string password) {
            return base.Channel.GetGSTeVoucherLockList2(userID, password);
        }
        
        public bool DeleteGSTeVoucherLock(string userID, string eVoucherNo) {
            return base.Channel.DeleteGSTeVoucherLock(userID, eVoucherNo);
        }
        
        public string GetDealerConsoleNotice(string userID) {
            return base.Channel.GetDealerConsoleNotice(userID);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.DealerInformation GetDealerInformation(string userID, string password) {
            return base.Channel.GetDealerInformation(userID, password);
        }
        
        public bool EditDealerInformation(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.DealerInformation data) {
            return base.Channel.EditDealerInformation(userID, password, data);
        }
        
        public object GetDealerStaffInformation(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetDealerStaffInformation(userID, password, returnFormat);
        }
        
        public bool AddDealerStaffInformation(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.DealerStaffInformation data) {
            return base.Channel.AddDealerStaffInformation(userID, password, data);
        }
        
        public bool EditDealerStaffInformation(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.DealerStaffInformation data) {
            return base.Channel.EditDealerStaffInformation(userID, password, data);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.ServerInfo GetServerInfo() {
            return base.Channel.GetServerInfo();
        }
        
        public System.DateTime GetNow() {
            return base.Channel.GetNow();
        }
        
        public bool IsAlive() {
            return base.Channel.IsAlive();
        }
        
        public string AllocateNewProductID(string userID, string password, bool isExpressEdition) {
            return base.Channel.AllocateNewProductID(userID, password, isExpressEdition);
        }
        
        public void UpdateProductIDRemark(string productID, string remark) {
            base.Channel.UpdateProductIDRemark(productID, remark);
        }
        
        public void UpdateProductIDExtendTempLicenseExpiryDate(string productID, System.DateTime extendTempLicenseExpiryDate) {
            base.Channel.UpdateProductIDExtendTempLicenseExpiryDate(productID, extendTempLicenseExpiryDate);
        }
        
        public object GetMyProductIDList(string userID, string password, CYDETOR.TelroNex.Tools.ProductLicenseService.ReturnFormat returnFormat) {
            return base.Channel.GetMyProductIDList(userID, password, returnFormat);
        }
        
        public CYDETOR.TelroNex.Tools.ProductLicenseService.AllocatedProductIDInfo GetAllocatedProductIDInfo(string userID, string password) {
            return base.Channel.GetAllocatedProductIDInfo(userID, password);
        }
        
        public byte[] LoadAllProductID() {
            return base.Channel.LoadAllProductID();
        }
        
        public byte[] LoadLevel1ProductID() {
            return base.Channel.LoadLevel1ProductID();
        }
        
        public bool CheckLicenseKeyPaid1_9(string productID, string regCode) {
            return base.Channel.CheckLicenseKeyPaid1_9(productID, regCode);
        }
        
        public string CheckLicenseKeyRegister(string productID, string regCode, System.Guid dbGuid, string upgradeVersion) {
            return base.Channel.CheckLicenseKeyRegister(productID, regCode, dbGuid, upgradeVersion);
        }
        
        public bool SubmitLicenseKey(string productID, string regCode, System.Guid dbGuid, string upgradeVersion, string licenseKey) {
            return base.Channel.SubmitLicenseKey(productID, regCode, dbGuid, upgradeVersion, licenseKey);
        }
        
        public string GetZeroRateSupplyTaxCode() {
            return base.Channel.GetZeroRateSupplyTaxCode();
        }
        
        public string GetZeroRatePurchaseTaxCode() {
            return base.Channel.GetZeroRatePurchaseTaxCode();
        }
    }
}
