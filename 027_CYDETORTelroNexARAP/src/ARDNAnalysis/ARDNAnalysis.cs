/*
 * Runs the AR debit note analysis inquiry. Create picks a database-specific subclass from the
 * server type. Inquire stores the date range, five filters and two display flags in protected
 * fields, then calls QueryDNType and after it QueryARDNAnalysis. Here both query methods return
 * null; the subclass overrides them, reads those fields and fills the data set that DsARDNAnalysis
 * exposes.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
    public class ARDNAnalysis
    {
        #region "Data Members"
        protected DBSetting myDBSetting;
        protected DataSet myDSARDNAnalysis;
        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected SearchFilter.Filter myDebtorFilter;
        protected SearchFilter.Filter mySalesAgentFilter;
        protected SearchFilter.Filter myAreaFilter;
        protected SearchFilter.Filter myDebtorTypeFilter;
        protected SearchFilter.Filter myCurrencyFilter;
        protected bool myIsShowLocalCurrency;
        protected bool myIsShowTotalWithTax;
        /// <summary>
        /// Table names inside the result data set: one holds the debit note type names, the other
        /// the analysis rows; the form helper reads both by these names.
        /// </summary>
        public const string DNTYPETABLENAME = "DNTypeTable";
        public const string ARDNANALYSISTABLENAME = "ARDNAnalysis";
        #endregion

        public DataSet DsARDNAnalysis
        {
            get { return myDSARDNAnalysis; }
        }

        /// <summary>
        /// The constructor is protected, so instances come from Create.
        /// </summary>
        protected ARDNAnalysis() { }

        public static ARDNAnalysis Create(DBSetting aDBSetting)
        {
            ARDNAnalysis tmpObj;

            // Only SQLSERVER is accepted; any other server type throws.
            if (aDBSetting.ServerType == DBServerType.SQLSERVER)
            {
                tmpObj = new ARDNAnalysisSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
            }

            // The setting is assigned after construction, so subclass constructors cannot use
            // myDBSetting yet.
            tmpObj.myDBSetting = aDBSetting;

            return tmpObj;
        }

        public void Inquire(DateTime fromDate, DateTime toDate, bool IsInLocalCurrency, SearchFilter.Filter debtorFilter, 
            SearchFilter.Filter salesagentFilter, SearchFilter.Filter areaFilter, SearchFilter.Filter debtortypeFilter, SearchFilter.Filter currencyFilter , 
            bool IsShowTotalWithTax)
        {
            // A fresh data set on each call discards the tables of any earlier inquiry.
            myDSARDNAnalysis = new DataSet(ARDNAnalysis.ARDNANALYSISTABLENAME);
            myFromDate = fromDate;
            myToDate = toDate;
            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesagentFilter;
            myAreaFilter = areaFilter;
            myDebtorTypeFilter = debtortypeFilter;
            myCurrencyFilter = currencyFilter;
            myIsShowLocalCurrency = IsInLocalCurrency;
            myIsShowTotalWithTax = IsShowTotalWithTax;

            // Order matters: the analysis query builds one amount column per row of the type
            // table, so the types must be loaded first.
            QueryDNType();
            QueryARDNAnalysis();
        }

        protected virtual DataTable QueryDNType()
        {
            return null;
        }

        public virtual DataSet QueryARDNAnalysis()
        {
            return null;
        }
    }
}
