/*
 * Bundles a debtor's company name, currency code and currency rate with a table of documents in
 * one read-only holder. The constructor fixes every value and there are no setters. The DataTable
 * reference is kept as passed, so later changes to its rows show through Documents.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public class ARCNDebtorData
    {
        private string myCompanyName;
        private string myCurrencyCode;
        private decimal myCurrencyRate;
        private DataTable myDocuments;

        public string CompanyName
        {
            get { return myCompanyName; }
        }

        public string CurrencyCode
        {
            get { return myCurrencyCode; }
        }

        public decimal CurrencyRate
        {
            get { return myCurrencyRate; }
        }

        public DataTable Documents
        {
            get { return myDocuments; }
        }

        public ARCNDebtorData(string companyName, string currencyCode, decimal currencyRate, DataTable documents)
        {
            this.myCompanyName = companyName;
            this.myCurrencyCode = currencyCode;
            this.myCurrencyRate = currencyRate;
            this.myDocuments = documents;
        }
    }
}
