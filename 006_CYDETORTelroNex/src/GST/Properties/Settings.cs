namespace CYDETOR.TelroNex.GST.Properties
{
    /// <summary>
    /// The settings the GST web-service proxies read their address from (the settings file that
    /// came with them is not part of the project). The bank's address is a setting: the program's
    /// App.config keys "CIMBStatusInquiryGSTUrl", "CIMBInitiatePaymentGSTUrl" and
    /// "CIMBExecutePaymentGSTUrl", else a service on this machine.
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string CYDETOR_TelroNex_GST_StatusInquiry_StatusInquiryGST
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["CIMBStatusInquiryGSTUrl"] ?? "http://localhost/CIMB/StatusInquiryGST"; }
        }

        public string CYDETOR_TelroNex_GST_InitiatePayment_InitiatePaymentGST
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["CIMBInitiatePaymentGSTUrl"] ?? "http://localhost/CIMB/InitiatePaymentGST"; }
        }

        public string CYDETOR_TelroNex_GST_ExecutePayment_ExecutePaymentGST
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["CIMBExecutePaymentGSTUrl"] ?? "http://localhost/CIMB/ExecutePaymentGST"; }
        }
    }
}
