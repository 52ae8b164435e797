/*
 * Carries a company name, a currency code and a table of documents for one creditor. All three are
 * set once in the constructor and are only readable after that. The table is kept by reference, so
 * later changes to it show here.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class APPaymentCreditorData
    {
        private String myCompanyName;
        private String myCurrencyCode;
        private DataTable myDocuments;

        public String CompanyName { get { return myCompanyName; } }
        public String CurrencyCode { get { return myCurrencyCode; } }
        public DataTable Documents { get { return myDocuments; } }

        public APPaymentCreditorData(String companyName, String currencyCode, DataTable documents)
        {
            myCompanyName = companyName;
            myCurrencyCode = currencyCode;
            myDocuments = documents;
        }
    }
}
