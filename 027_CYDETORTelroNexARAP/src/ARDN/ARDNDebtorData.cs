/*
 * Holds a debtor's company name, delivery address lines, currency code and rate, display term and
 * agent; all are set once in the constructor and only read afterward.
 */
namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public class ARDNDebtorData
    {
        private string myCompanyName;

        public string CompanyName { get { return myCompanyName; } }

        /// <summary>
        /// The four-slot array is replaced by whatever array the constructor receives, so its
        /// length follows the caller's array and may even be null; the getter returns this same
        /// array, so element changes are shared.
        /// </summary>
        private string[] myDeliveryAddress = new string[4];

        public string[] DeliveryAddress { get { return myDeliveryAddress; } }

        private string myCurrencyCode;

        public string CurrencyCode { get { return myCurrencyCode; } }

        private decimal myCurrencyRate;

        public decimal CurrencyRate { get { return myCurrencyRate; } }

        private string myDisplayTerm;

        public string DisplayTerm { get { return myDisplayTerm; } }

        private string myAgent;

        public string Agent { get { return myAgent; } }

        public ARDNDebtorData(string companyName, string[] deliveryAddress, string currencyCode, decimal currencyRate, string displayTerm, string agent)
        {
            myCompanyName = companyName;
            myDeliveryAddress = deliveryAddress;
            myCurrencyCode = currencyCode;
            myCurrencyRate = currencyRate;
            myDisplayTerm = displayTerm;
            myAgent = agent;
        }
    }
}
