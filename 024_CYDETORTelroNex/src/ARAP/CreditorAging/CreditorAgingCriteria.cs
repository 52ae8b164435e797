/*
 * Holds the user-chosen settings for a creditor aging report: a date-only report date, five string
 * filters, display flags, a multi-currency method and a table of local currencies with their
 * rates. The constructor gives every filter an empty instance, a default for every flag and an
 * empty currency table. Callers then edit the currency table only through AddLocalCurrency and
 * RemoveLocalCurrency, because the table has no setter. InternalCreditorAgingCriteria.AssignFrom
 * reads the filters, date, flags and currency method from this object, but not the currency table.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using System.Diagnostics.CodeAnalysis;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ReportFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    [Serializable]
    public class CreditorAgingCriteria : CustomSetting
    {
        /// <summary>
        /// Always holds a date with no time part, because the ReportDate setter strips the time.
        /// </summary>
        private DateTime myReportDate;
        /// <summary>
        /// These five filters are created empty in the constructor, so a new instance never returns
        /// null here unless a caller assigns null through a setter.
        /// </summary>
        private StringFilter myCreditorFilter;
        private StringFilter myPurchaseAgentFilter;
        private StringFilter myAreaFilter;
        private StringFilter myCurrencyFilter;
        private StringFilter myCreditorTypeFilter;
        
        /// <summary>
        /// Each of these flags is copied to InternalCreditorAgingCriteria by AssignFrom.
        /// </summary>
        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myUseDocDate2;
        private bool myShowMultiCurrencyByUserDefine;
        private bool myShowCreditorCurrency;
        private bool myShowLocalCurrency;
        //separate local currency in document level
        private MultiCurrencyMethod myMultiCurrencyMethod;
        /// <summary>
        /// Each row holds a currency code and its "BankSellRate". The table is created once in the
        /// constructor and is never replaced afterwards.
        /// </summary>
        private DataTable myLocalCurrencyTable;

        public DateTime ReportDate
        {
            get { return myReportDate; }
            // Only the date is kept. A value at 15:30 is stored as midnight of the same day, so
            // later comparisons with document dates ignore the time of day.
            set { myReportDate = value.Date; }
        }

        public StringFilter CreditorFilter
        {
            get { return myCreditorFilter; }
            set { myCreditorFilter = value; }
        }

        public StringFilter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
        }

        public StringFilter AreaFilter
        {
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
        }

        public StringFilter CurrencyFilter
        {
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
        }

        public StringFilter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
        }

        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value; }
        }

        public bool ShowGroupCompany
        {
            get { return myShowGroupCompany; }
            set { myShowGroupCompany = value; }
        }

        public bool ShowSubCompany
        {
            get { return myShowSubCompany; }
            set { myShowSubCompany = value; }
        }

        public bool UseDocDate2
        {
            get { return myUseDocDate2; }
            set { myUseDocDate2 = value; }
        }
        public bool ShowMultiCurrencyByUserDefine
        {
            get { return myShowMultiCurrencyByUserDefine; }
            set { myShowMultiCurrencyByUserDefine = value; }
        }

        public bool ShowCreditorCurrency
        {
            get { return myShowCreditorCurrency; }
            set { myShowCreditorCurrency = value; }
        }

        //local currency in creditor level (similar design to statement builder)
        public bool ShowLocalCurrency
        {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }

      

        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }

        /// <summary>
        /// This property is read-only, so callers cannot swap the table. They change rows through
        /// AddLocalCurrency and RemoveLocalCurrency, or by editing the returned table directly.
        /// </summary>
        public DataTable LocalCurrencyTable
        {
            get { return myLocalCurrencyTable; }
        }
        

        /// <summary>
        /// Sets the defaults used before the user changes anything.
        /// </summary>
        public CreditorAgingCriteria()
        {
            myCreditorFilter = new StringFilter();
            myPurchaseAgentFilter = new StringFilter();
            myAreaFilter = new StringFilter();
            myCurrencyFilter = new StringFilter();
            myCreditorTypeFilter = new StringFilter();

            myIncludeZeroBalance = false;
            myShowGroupCompany = false;
            myShowSubCompany = false;
            myUseDocDate2 = false;
            myShowMultiCurrencyByUserDefine = false;
            // By default amounts are shown in each account's currency, and the creditor currency
            // is shown while the local currency is not.
            myMultiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;
            myShowCreditorCurrency = true;
            myShowLocalCurrency = false;

            // The lookups below use DataRowCollection.Find, which searches by the table's primary
            // key. They rely on this table having a key that matches currency codes.
            myLocalCurrencyTable = LocalCurrency.GetEmptyLocalCurrencyTable(false);
        }

        /// <summary>
        /// Adds a currency with its rate, or updates the rate if the code already exists, so each
        /// code has at most one row. Calling it with "USD", 4.2 and then with "USD", 4.3 leaves one
        /// USD row at 4.3.
        /// </summary>
        public void AddLocalCurrency(string currencyCode, decimal rate)
        {
            DataRow row = myLocalCurrencyTable.Rows.Find(currencyCode);
            if (row != null)
            {
                // BeginEdit and EndEdit group the change so that the row's change events and
                // validation run once for the whole edit.
                row.BeginEdit();
                row["BankSellRate"] = rate;
                row.EndEdit();
            }
            else
            {
                // A new row is filled in before Rows.Add, so the key column already holds the code
                // when the row joins the table.
                row = myLocalCurrencyTable.NewRow();
                row.BeginEdit();
                row["CurrencyCode"] = currencyCode;
                row["BankSellRate"] = rate;
                row.EndEdit();
                myLocalCurrencyTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Does nothing if the code is not in the table.
        /// </summary>
        public void RemoveLocalCurrency(string currencyCode)
        {
            DataRow row = myLocalCurrencyTable.Rows.Find(currencyCode);
            if (row != null)
            {
                // Delete marks the row as deleted. A row that was added and never accepted is
                // removed outright.
                row.Delete();
            }
        }
    }
}
