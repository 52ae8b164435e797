namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    #region ARInvoiceDebtorData
    /// <summary>
    /// Debtor Data Struct For TelroNex APP.
    /// </summary>
    public class ARInvoiceDebtorData
    {
        #region private variable

        /// <summary>
        /// Plain holder of a debtor's defaults; every value is fixed at construction and exposed
        /// read-only.
        /// </summary>
        string myCompanyName;
        string[] myDeliveryAddress = new string[4];
        string myCurrencyCode;
        decimal myCurrencyRate;
        string myDisplayTerm;
        string myAgent;

        #endregion

        #region Public Properties

        /// <summary>
        /// Debtor Company Name
        /// </summary>
        public string CompanyName { get { return myCompanyName; } }
        /// <summary>
        /// Debtor Delivery Address. It Consists Of 4 Lines
        /// </summary>
        public string[] DeliveryAddress { get { return myDeliveryAddress; } }
        /// <summary>
        /// Default Currency
        /// </summary>
        public string CurrencyCode { get { return myCurrencyCode; } }
        /// <summary>
        /// Default CurrencyRate
        /// </summary>
        public decimal CurrencyRate { get { return myCurrencyRate; } }
        /// <summary>
        /// Default Term Code
        /// </summary>
        public string DisplayTerm { get { return myDisplayTerm; } }
        /// <summary>
        /// Default Agent Code
        /// </summary>
        public string Agent { get { return myAgent; } }

        #endregion

        #region Constructors

        /// <summary>
        /// TelroNex internal use only.
        /// </summary>
        public ARInvoiceDebtorData(string companyName,string[] deliveryAddress, string currencyCode,decimal currencyRate,string displayTerm,string agent)
        {
            myCompanyName = companyName;
            // The caller's array is kept by reference, so the four-line default from the field
            // initializer is replaced and later changes to that array show through
            // DeliveryAddress.
            myDeliveryAddress = deliveryAddress;
            myCurrencyCode = currencyCode;
            myCurrencyRate = currencyRate;
            myDisplayTerm = displayTerm;
            myAgent = agent;

        }
        
        #endregion  
    }
    #endregion
}
