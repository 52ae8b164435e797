/*
 * Holds a debtor's company name, currency code and a table of documents, set once by the
 * constructor and only readable afterwards; Documents returns the same table instance, so its rows
 * can still change.
 */
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public class ARRefundDebtorData
    {
        private string myCompanyName;
        private string myCurrencyCode;
        private DataTable myDocuments;

        public string CompanyName { get { return myCompanyName; } }

        public string CurrencyCode { get { return myCurrencyCode; } }

        public DataTable Documents { get { return myDocuments; } }

        public ARRefundDebtorData(string companyName, string currencyCode, DataTable documents)
        {
            myCompanyName = companyName;
            myCurrencyCode = currencyCode;
            myDocuments = documents;
        }
    }

}
