/*
 * Runs the AP debit note analysis inquiry. A caller gets an instance through Create, which picks
 * the database-specific subclass for the server type, and then calls Inquire with the date range,
 * filters and display flags. Inquire stores these in protected fields, starts a fresh DataSet and
 * calls QueryDNType before QueryAPDNAnalysis. That order matters because the second query builds
 * one amount column for each row of the debit note type table that the first one fills. The result
 * is read through DsAPDNAnalysis.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARAnalysisByDocument;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDNAnalysis
{
    public class APDNAnalysis
    {
        #region TableName
        /// <summary>
        /// Key of the table that lists the debit note types, one DNType per row. The form helper
        /// reads it to name the report's amount columns.
        /// </summary>
        public const string DNTYPETABLENAME = "DNTypeTable";

        public const string APDNANALYSISTABLENAME = "APCNAnalysis";
        #endregion

        #region Members
        protected DBSetting myDBSetting;
        protected DataSet myDSAPDNAnalysis;

        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected Filter myCreditorFilter;
        protected Filter myPurchaseAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCreditorTypeFilter;
        protected Filter myCurrencyFilter;
        protected bool myIsShowLocalCurrency;
        protected bool myIsShowTotalWithTax;
        #endregion
        #region Properties
        public DataSet DsAPDNAnalysis
        {
            get { return myDSAPDNAnalysis; }
        }
        #endregion
        /// <summary>
        /// Protected, so instances come only from Create or from a subclass.
        /// </summary>
        protected APDNAnalysis()
        {
        }
        public static APDNAnalysis Create(DBSetting aDBSetting)
        {            
            APDNAnalysis analysis;
            // Only SQL Server is handled. Any other server type raises ArgumentException before a
            // query runs.
            if (aDBSetting.ServerType == DBServerType.SQLSERVER)
            {
                analysis = new APDNAnalysisSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
            }
            analysis.myDBSetting = aDBSetting;
            return analysis;
        }
        public void Inquire(DateTime fromDate, DateTime toDate, bool IsInLocalCurrency, Filter creditorFilter, Filter purchaseagentFilter,
                Filter areaFilter, Filter creditortypeFilter, Filter currencyFilter,bool IsShowTotalWithTax)
        {
            // Each inquiry starts a new DataSet, so the results of an earlier call are replaced,
            // not merged.
            myDSAPDNAnalysis = new DataSet("APDNAnalysis"); 
            myFromDate = fromDate;
			myToDate = toDate;
			myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseagentFilter;
            myAreaFilter = areaFilter;
            myCreditorTypeFilter = creditortypeFilter;
            myCurrencyFilter = currencyFilter;
            myIsShowLocalCurrency = IsInLocalCurrency;
            myIsShowTotalWithTax = IsShowTotalWithTax;                        
            QueryDNType();
            QueryAPDNAnalysis();
        }

       	/// <summary>
       	/// These base versions return null and fill nothing. The subclass returned by Create
       	/// supplies the real queries.
       	/// </summary>
       	protected virtual DataTable QueryDNType()
		{
			return null;
        }

		public virtual DataSet QueryAPDNAnalysis()
		{
			return null;
		}

    }
}
