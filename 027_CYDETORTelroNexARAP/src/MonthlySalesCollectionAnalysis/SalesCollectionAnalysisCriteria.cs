/*
 * Holds the user's choices for the monthly sales and collection analysis report, and turns them
 * into report data. The choices are a date range, six column filters, sort and group options and
 * display flags, and the criteria class turns them into readable option lines through three
 * ReportCriteria overrides. The form helper loads saved criteria and report options, with new
 * defaults when nothing is stored. It builds two parameterised WHERE strings from the filters and
 * passes them to SalesCollectionAnalysis.Inquire, keeping the returned data set and date range.
 * GetReportDataSource then copies those tables into a linked report data set, adds a one-row
 * option table and rewrites sort or group columns changed since the inquiry. Inquire or
 * InquireReportBuilder must run first, because later steps read the data set and date range they
 * fill.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Data;
using DevExpress.XtraReports;
using CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    #region SalesCollectionAnalysisCriteria

    /// <summary>
    /// The helper saves and reloads instances of this class through PersistenceUtil under the name
    /// SalesCollectionAnalysisCriteria.setting, one per DBSetting.
    /// </summary>
    [Serializable]
    public class SalesCollectionAnalysisCriteria : ReportCriteria {
        protected DebtorSortByOption2 mySortBy;
        protected DebtorGroupByOption2 myGroupBy;
        protected CancelledDocumentOption mySalesCancellationStatus;

        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myShowCollection;
        protected SalesAnalysisStringId myReportType;
        private bool myShowInLocalCurrency;
        private string myLocalCurrencyInfo;

        //-- Report Date
        private DateTime myFromDate;
        private DateTime myToDate;

        /// <summary>
        /// Every filter targets a column on table alias A and takes a localized caption;
        /// SearchCriteria in the helper turns them into SQL conditions.
        /// </summary>
        private Filter myDebtorFilter = new Filter("A", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Debtor);
        /// <summary>
        /// The two sales agent filters target the same column; Inquire adds the first one to the
        /// sales query and the second one to the collection query.
        /// </summary>
        private Filter mySalesAgentFilter = new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter mySalesAgentFilter2 = new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("A", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myDebtorTypeFilter = new Filter("A", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

        /// <summary>
        /// Defaults to true, so credit and debit notes are included until the user turns them off.
        /// </summary>
        private bool myIncludeCNDN = true;

        private bool myShowSalesAnalysis = true;

        private ArrayList arrReadableTextList = new ArrayList();

        private bool myCurrencyVisible = true;

        private bool myShowTotalWithTax = false;

        /// <summary>
        /// The default matches the helper's ReportTypeSalesAnalysis constant; the helper passes
        /// this name to DocumentReportDataSet and ReportTool.DesignReport.
        /// </summary>
        private string myReportTypeName = "A/R Monthly Sales Analysis";

        private  bool myBasicView=true;

        /// <summary>
        /// Sets the inherited version field to 4, the same value that InitCurrentVersion sets as
        /// current.
        /// </summary>
        public SalesCollectionAnalysisCriteria() {
            myVersion = 4;
        }

        public override void InitCurrentVersion() {
            myCurrentVersion = 4;
        }

        #region Properties
        public DateTime FromDate
        {
            get { return myFromDate; }
            // Only the date part is kept, so 15 March 14:30 is stored as 15 March 00:00; the
            // helper's Inquire takes its dates as arguments rather than from here.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; } 
            set { myToDate = value.Date; }
        }

        public Filter DebtorFilter {
            get {
                return myDebtorFilter;
            }
        }

        public Filter SalesAgentFilter
        {
            get
            {
                return mySalesAgentFilter;
            }
        }

        public Filter SalesAgentFilter2
        {
            get
            {
                return mySalesAgentFilter2;
            }
        }

        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }

        public Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
        }

        public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
        }

        public DebtorSortByOption2 SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public DebtorGroupByOption2 GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public CancelledDocumentOption SalesCancellationStatus
        {
            get { return mySalesCancellationStatus; }
            set { mySalesCancellationStatus = value; }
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

        public bool ShowSalesAnalysis
        {
            get { return myShowSalesAnalysis; }
            set { myShowSalesAnalysis = value; }
        }

        public bool IncludeCNDN
        {
            get { return myIncludeCNDN; }
            set { myIncludeCNDN = value; }
        }

        public bool ShowCollection
        {
            get { return myShowCollection; }
            set { myShowCollection = value; }
        }

        public SalesAnalysisStringId ReportType
        {
            get { return myReportType; }
            set { myReportType = value; }
        }

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }

        /// <summary>
        /// Shown as a currency info line in the other options, but only when both CurrencyVisible
        /// and ShowInLocalCurrency are true.
        /// </summary>
        public string localCurrencyInfo
        {
            get { return myLocalCurrencyInfo; }
            set { myLocalCurrencyInfo = value; }
        }


        /// <summary>
        /// When false, the local currency lines are left out of the option text and the helper's
        /// option table gets no ShowLocalCurrency column.
        /// </summary>
        public bool CurrencyVisible {
            get { return myCurrencyVisible; }
            set { myCurrencyVisible = value; }
        }

        public string ReportTypeName {
            get { return myReportTypeName; }
            set { myReportTypeName = value; }
        }

        public bool BasicView
        {
            get { return myBasicView; }
            set { myBasicView = value; }
        }

        public bool ShowTotalWithTax
        {
            get { return myShowTotalWithTax; }
            set { myShowTotalWithTax = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts from the base list and appends both dates as long date strings. It then adds each
        /// filter's readable text in a fixed order, and ends with one line for the cancellation
        /// status.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterInfo = base.GetFilterOptionsText();
            filterInfo.Add(Localizer.GetString(ARAPStringId.Code_FromDate, this.myFromDate.ToLongDateString()));
            filterInfo.Add(Localizer.GetString(ARAPStringId.Code_ToDate, this.myToDate.ToLongDateString()));

            // An empty readable text is skipped, so a filter that yields no text adds no line.
            string debtorFilterText = myDebtorFilter.BuildReadableText(false);
            if (debtorFilterText.Length > 0)
                filterInfo.Add(debtorFilterText);

            string salesAgentFilterText = mySalesAgentFilter.BuildReadableText(false);
            if (salesAgentFilterText.Length > 0)
                filterInfo.Add(salesAgentFilterText);

            string salesAgentFilterText2 = mySalesAgentFilter2.BuildReadableText(false);
            if (salesAgentFilterText2.Length > 0)
                filterInfo.Add(salesAgentFilterText2);

            string areaFilterText = myAreaFilter.BuildReadableText(false);
            if (areaFilterText.Length > 0)
                filterInfo.Add(areaFilterText);

            string currencyFilterText = myCurrencyFilter.BuildReadableText(false);
            if (currencyFilterText.Length > 0)
                filterInfo.Add(currencyFilterText);

            string debtorTypeFilterText = myDebtorTypeFilter.BuildReadableText(false);
            if (debtorTypeFilterText.Length > 0)
                filterInfo.Add(debtorTypeFilterText);
  
            // Only the three listed status values add a line; any other value adds nothing.
            switch (mySalesCancellationStatus)
            {
                case CancelledDocumentOption.NonCancelled: filterInfo.Add(Localizer.GetString(ARAPStringId.SalesCollectionStatus,Localizer.GetString(CancelledDocumentOption.NonCancelled))); break;
                case CancelledDocumentOption.Cancelled: filterInfo.Add(Localizer.GetString(ARAPStringId.SalesCollectionStatus, Localizer.GetString(CancelledDocumentOption.Cancelled))); break;
                case CancelledDocumentOption.Both: filterInfo.Add(Localizer.GetString(ARAPStringId.SalesCollectionStatus,Localizer.GetString(CancelledDocumentOption.Both))); break;
            }

            return filterInfo;
        }

        /// <summary>
        /// Appends the localized group-by text first and then the sort-by text, after whatever the
        /// base class returns.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();
            reportOptions.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            reportOptions.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            return reportOptions;
        }

        /// <summary>
        /// Appends yes/no lines for the boolean options and then one report type line. After those
        /// come the credit and debit note line and, when allowed, the local currency lines.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList result = base.GetOtherOptionsText();
            result.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroBalance), myIncludeZeroBalance));
            result.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            result.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            result.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowTotalWithTaxAmount), myShowTotalWithTax));
            // A report type outside the three listed values adds no line.
            switch (myReportType)
            {
                case SalesAnalysisStringId.SalesAnalysisReport:
                    result.Add(Localizer.GetString(ARAPStringId.ReportType,Localizer.GetString(SalesAnalysisStringId.SalesAnalysisReport)));
                    break;
                case SalesAnalysisStringId.SalesCollectionAnalysisReport:
                    result.Add(Localizer.GetString(ARAPStringId.ReportType, Localizer.GetString(SalesAnalysisStringId.SalesCollectionAnalysisReport)));
                    break;
                case SalesAnalysisStringId.CollectionAnalysisReport:
                    result.Add(Localizer.GetString(ARAPStringId.ReportType, Localizer.GetString(SalesAnalysisStringId.CollectionAnalysisReport)));
                    break;
            }
            result.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeCNDN), IncludeCNDN));
            // The local currency line and its nested currency info line are both hidden when
            // CurrencyVisible is false.
            if (myCurrencyVisible)
            {
                result.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
                if (myShowInLocalCurrency)
                {
                    result.Add(Localizer.GetString(ARAPStringId.CurrencyInfo, myLocalCurrencyInfo));
                }
            }
            return result;
        }

        #endregion

    }
    #endregion

    #region SalesCollectionAnalysisFormHelper

    public class SalesCollectionAnalysisFormHelper
    {
        /// <summary>
        /// These three names are public constants for the report types; the second one equals the
        /// criteria's default ReportTypeName.
        /// </summary>
        public const string ReportType = "A/R Monthly Sales and Collection Analysis";
        public const string ReportTypeSalesAnalysis = "A/R Monthly Sales Analysis";
        public const string ReportTypeCollectionAnalysis = "A/R Monthly Collection Analysis";

        /// <summary>
        /// Set from SalesCollectionAnalysis.DateRange by each inquiry; ReportOptions makes one pair
        /// of month columns per entry.
        /// </summary>
        private ArrayList myDateRange;
       
        protected DBSetting myDBSetting;
        protected SalesCollectionAnalysisCriteria myCriteria;

        private BasicReportOption myReportOption;

        private DataTable mydtblDebtor;
        private DataSet mydsDebtorSales;

        private DateTime FromDate, ToDate;
        /// <summary>
        /// The sort and group seen at the last inquiry; FilterByReportOption compares the current
        /// criteria with these to decide whether to rewrite the SortID and group columns.
        /// </summary>
        private int mySortIDWhenInquiry;
        private int myGroupingIDWhenInquiry;

        #region Properties
        public SalesCollectionAnalysisCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public ArrayList DateRange
        {
            get { return myDateRange; }
        }

        public DataTable dtblDebtor
        {
            get { return mydtblDebtor; }
        }

        public DataSet dsDebtorSales
        {
            get { return mydsDebtorSales; }
        }

        #endregion

        /// <summary>
        /// A shared scratch column, replaced each time createNewColumn or the month loop in
        /// ReportOptions builds a column.
        /// </summary>
        private DataColumn myColumn = new DataColumn();

        /// <summary>
        /// Criteria are loaded per DBSetting, while the report option is loaded as a user setting
        /// without one. A null load gives new default instances, so both fields are set once
        /// construction ends.
        /// </summary>
        internal SalesCollectionAnalysisFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myCriteria = (SalesCollectionAnalysisCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "SalesCollectionAnalysisCriteria.setting");
            if (myCriteria == null)
            {
                myCriteria = new SalesCollectionAnalysisCriteria();
            }

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SalesCollectionAnalysisReportOption.setting");
            if (myReportOption == null) myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only the SQL server type is supported; any other type throws ArgumentException with the
        /// type in its message.
        /// </summary>
        public static SalesCollectionAnalysisFormHelper Create(DBSetting dbSetting)
        {
            SalesCollectionAnalysisFormHelper helper;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                helper = new SalesCollectionAnalysisFormHelperSQL(dbSetting);
            }
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            return helper;
        }

        public void SaveSetting()
        {
            // The file name must match the one the constructor loads from, or saved criteria will
            // not be read back.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "SalesCollectionAnalysisCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "SalesCollectionAnalysisReportOption.setting");
        }

        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            FromDate = fromDate;
            ToDate = toDate;
            //To check sorting and group if need to refresh
            mySortIDWhenInquiry = (int)Criteria.SortBy;
            myGroupingIDWhenInquiry = (int)Criteria.GroupBy;

            SqlCommand cmd = new SqlCommand();
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myCriteria.DebtorFilter);
            sc.AddFilter(myCriteria.AreaFilter);
            sc.AddFilter(myCriteria.CurrencyFilter);
            sc.AddFilter(myCriteria.DebtorTypeFilter);
            sc.AddFilter(myCriteria.SalesAgentFilter);
            UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "A.SalesAgent");
            cmd.Parameters.AddWithValue("@FromDate", FromDate);
            cmd.Parameters.AddWithValue("@ToDate", ToDate);
            String SQLString = (sc.BuildSQL(cmd));
            // With filter SQL present, the group-company test is appended with AND; with none, it
            // stands alone so the condition has no leading AND. For example, no filters and
            // ShowGroupCompany false give "A.IsGroupCompany = 'F'", while ShowGroupCompany true
            // leaves "".
            if (SQLString != "")
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    SQLString = SQLString + " AND A.IsGroupCompany = 'F'";
                }
            }
            else
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    SQLString = "A.IsGroupCompany = 'F'";
                }
            }

            SqlCommand cmdCollection = new SqlCommand();
            SearchCriteria scCollection = new SearchCriteria();
            scCollection.AddFilter(myCriteria.DebtorFilter);
            scCollection.AddFilter(myCriteria.AreaFilter);
            scCollection.AddFilter(myCriteria.CurrencyFilter);
            scCollection.AddFilter(myCriteria.DebtorTypeFilter);
            scCollection.AddFilter(myCriteria.SalesAgentFilter2);
            // The SQL text returned for the collection command is the salesAgentFilter argument
            // passed to SalesCollectionAnalysis.Inquire below.
            string salesAgentFilter = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmdCollection, "A.SalesAgent");
            cmdCollection.Parameters.AddWithValue("@FromDate", FromDate);
            cmdCollection.Parameters.AddWithValue("@ToDate", ToDate);
            string SQLStringCollection = (scCollection.BuildSQL(cmdCollection));
            if (SQLStringCollection != "")
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    SQLStringCollection = SQLStringCollection + " AND A.IsGroupCompany = 'F'";
                }
            }
            else
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    SQLStringCollection = "A.IsGroupCompany = 'F'";
                }
            }

            SalesCollectionAnalysis salesAnalysis = SalesCollectionAnalysis.Create(myDBSetting);
            // The method's own fromDate and toDate arguments are passed on, together with every
            // criteria option in the order this Inquire overload takes them.
            salesAnalysis.Inquire(SQLString, SQLStringCollection, cmd, cmdCollection, fromDate, toDate, Criteria.IncludeZeroBalance, Criteria.ShowGroupCompany, Criteria.ShowSubCompany, Criteria.ShowInLocalCurrency, Criteria.ShowSalesAnalysis, Criteria.IncludeCNDN, Criteria.ShowCollection, Criteria.SalesCancellationStatus, false, Criteria.SortBy, Criteria.CurrencyVisible, Criteria.GroupBy, salesAgentFilter, Criteria.ShowTotalWithTax);

            mydsDebtorSales = salesAnalysis.SalesAnalisisDataSet;

            myDateRange = salesAnalysis.DateRange;

            // When the analysis returns no data set, dtblDebtor is reset to null so a table from
            // an earlier inquiry is not kept.
            if (mydsDebtorSales != null)
            {
                mydtblDebtor = mydsDebtorSales.Tables["Debtor"];
            }
            else
            {
                mydtblDebtor = null;
            }

        }

        //*************** Report Builder ***************
        public void InquireReportBuilder()
        {
            // Fills the same data set with no user filters. Both dates are now, both WHERE strings
            // are empty and one command is used for both queries. Fixed values replace most
            // criteria: non-cancelled documents, sort by account number and no grouping.
            DateTime fromDate = System.DateTime.Now;
            DateTime toDate = System.DateTime.Now;

            //To check sorting and group if need to refresh
            mySortIDWhenInquiry = (int)Criteria.SortBy;
            myGroupingIDWhenInquiry = (int)Criteria.GroupBy;


            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);

            SalesCollectionAnalysis salesAnalysis = SalesCollectionAnalysis.Create(myDBSetting);
            salesAnalysis.Inquire("", "", cmd, cmd, fromDate, toDate, true, false, true, false, myCriteria.ShowSalesAnalysis, myCriteria.IncludeCNDN, myCriteria.ShowCollection, CancelledDocumentOption.NonCancelled, true, DebtorSortByOption2.AccNo, Criteria.CurrencyVisible, DebtorGroupByOption2.NoGrouping, "", Criteria.ShowTotalWithTax);

            mydsDebtorSales = salesAnalysis.SalesAnalisisDataSet;

            myDateRange = salesAnalysis.DateRange;

            if (mydsDebtorSales != null)
            {
                mydtblDebtor = mydsDebtorSales.Tables["Debtor"];
            }
            else
            {
                mydtblDebtor = null;
            }

        }

        #region ReportDesigner
        /// <summary>
        /// Returns the same data set as GetReportDataSource.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            //************************* Report Builder *************************
                return GetReportDataSource();
            
        }
        /// <summary>
        /// Copies tables from dsDebtorSales, so an inquiry must have filled it first.
        /// DataTable.Copy duplicates structure and rows, so renaming the copies leaves the helper's
        /// own tables unchanged.
        /// </summary>
        public Object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, myCriteria.ReportTypeName, "Master", "Detail");

            // Debtor always becomes Master. SalesPayment becomes SalesAnalysis when sales analysis
            // is shown, and CollectionAnalysis otherwise.
            if (Criteria.ShowSalesAnalysis)
            {
                //Duplicate Debtor Table
                ds.Tables.Add(dsDebtorSales.Tables["Debtor"].Copy());
                //Duplicate SalesPayment Analysis Table
                ds.Tables.Add(dsDebtorSales.Tables["SalesPayment"].Copy());
                ds.Tables["SalesPayment"].TableName = "SalesAnalysis";
                ds.Tables["Debtor"].TableName = "Master";

                // Links each debtor's AccNo to GroupDebtorCode; passing false creates no
                // constraints, so analysis rows without a matching debtor are still accepted.
                DataRelation SalesRelation = new DataRelation("DebtorSalesRelation",
                    ds.Tables["Master"].Columns["AccNo"],
                    ds.Tables["SalesAnalysis"].Columns["GroupDebtorCode"], false);
                ds.Relations.Add(SalesRelation);
            }
            else
            {
                //Duplicate Debtor Table
                ds.Tables.Add(dsDebtorSales.Tables["Debtor"].Copy());
                //Duplicate Collection Analysis Table
                ds.Tables.Add(dsDebtorSales.Tables["SalesPayment"].Copy());
                ds.Tables["SalesPayment"].TableName = "CollectionAnalysis";
                ds.Tables["Debtor"].TableName = "Master";

                DataRelation CollectionRelation = new DataRelation("DebtorCollectionRelation",
                    ds.Tables["Master"].Columns["AccNo"],
                    ds.Tables["CollectionAnalysis"].Columns["GroupDebtorCode"], false);
                ds.Relations.Add(CollectionRelation);
            }

            // Only in this case is Payment added as CollectionAnalysis. The name cannot clash,
            // because with ShowSalesAnalysis true the SalesPayment copy was named SalesAnalysis
            // above.
            if (Criteria.ShowSalesAnalysis && Criteria.ShowCollection)
            {
                //Duplicate Collection Analysis Table
                ds.Tables.Add(dsDebtorSales.Tables["Payment"].Copy());
                ds.Tables["Payment"].TableName = "CollectionAnalysis";
                DataRelation CollectionRelation = new DataRelation("DebtorCollectionRelation",
                    ds.Tables["Master"].Columns["AccNo"],
                    ds.Tables["CollectionAnalysis"].Columns["GroupDebtorCode"], false);
                ds.Relations.Add(CollectionRelation);
            }

            // The option table is added next. Only the Master copy is then passed to
            // FilterByReportOption, so sort and group rewrites affect debtor rows alone.
            ds.Tables.Add(ReportOptions());
            FilterByReportOption(ds.Tables["Master"]);

            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// Rewrites the SortID and grouping columns of the given table when the sort or group
        /// differs from the last inquiry.
        /// </summary>
        private void FilterByReportOption(DataTable tblEditTable)
        {
            //Filter if sorting is changed
            if ((tblEditTable != null) && (Criteria.SortBy != (DebtorSortByOption2)mySortIDWhenInquiry)

                && (Criteria.SortBy != (DebtorSortByOption2)mySortIDWhenInquiry))
            {
                // Maps the sort option to the column whose value each row copies into SortID; Area
                // maps to the AreaCode column.
                string SortID = "";
                //When sorting use filter
                switch (Criteria.SortBy)
                {
                    case DebtorSortByOption2.AccNo:
                        SortID = "AccNo";
                        break;
                    case DebtorSortByOption2.CompanyName:
                        SortID = "CompanyName";
                        break;
                    case DebtorSortByOption2.SalesAgent:
                        SortID = "SalesAgent";
                        break;
                    case DebtorSortByOption2.Area:
                        SortID = "AreaCode";
                        break;
                    case DebtorSortByOption2.DebtorType:
                        SortID = "DebtorType";
                        break;
                }

                foreach (DataRow r in tblEditTable.Rows)
                {
                    r.BeginEdit();
                    // For example, after a change from AccNo to Area, each row's SortID takes that
                    // row's AreaCode.
                    r["SortID"] = r[SortID];
                    r.EndEdit();
                }
            }

            // A changed group rewrites GroupID, GroupIDDescription and GroupIDName on every row,
            // using the code column, its description column and the localized option name.
            if (((int)Criteria.GroupBy) != myGroupingIDWhenInquiry)
            {
                string strGroupID = "";
                string strGroupIDDescription = "";
                string strGroupIDName = "";
                switch (Criteria.GroupBy)
                {
                    case DebtorGroupByOption2.SalesAgent:
                        strGroupID = "SalesAgent";
                        strGroupIDDescription = "SalesAgentDesc";
                        strGroupIDName = Localizer.GetString(DebtorGroupByOption2.SalesAgent);
                        break;
                    case DebtorGroupByOption2.Area:
                        strGroupID = "AreaCode";
                        strGroupIDDescription = "AreaDesc";
                        strGroupIDName = Localizer.GetString(DebtorGroupByOption2.Area);
                        break;
                    case DebtorGroupByOption2.DebtorType:
                        strGroupID = "DebtorType";
                        strGroupIDDescription = "DebtorTypeDesc";
                        strGroupIDName = Localizer.GetString(DebtorGroupByOption2.DebtorType);
                        break;
                }

                if (Criteria.GroupBy != DebtorGroupByOption2.NoGrouping)
                {
                    foreach (DataRow r in tblEditTable.Rows)
                    {
                        r.BeginEdit();
                        r["GroupID"] = r[strGroupID];
                        r["GroupIDDescription"] = r[strGroupIDDescription];
                        r["GroupIDName"] = strGroupIDName;
                        r.EndEdit();
                    }
                }
                else
                {
                    // With no grouping, the ID and description are cleared to empty strings, so
                    // every row falls into a single group named by the localized NoGrouping text.
                    foreach (DataRow r in tblEditTable.Rows)
                    {
                        r.BeginEdit();
                        r["GroupID"] = "";
                        r["GroupIDDescription"] = "";
                        r["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.NoGrouping);
                        r.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a one-row table named "Report Option" that carries the criteria into the report.
        /// Fixed columns come first, then a Month and LocalMonth column for each date range entry.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable tblReport = new DataTable();
            tblReport.TableName = "Report Option";

            createNewColumn(tblReport, "Criteria", "Criteria", "System.String");
            createNewColumn(tblReport, "FromDate", "From Date", "System.DateTime");
            createNewColumn(tblReport, "ToDate", "To Date", "System.DateTime");
            createNewColumn(tblReport, "IncludeZeroBalance", "Include Zero Balance", "System.String");
            createNewColumn(tblReport, "SalesCollectionStatusOption", "Sales Collection Status Option", "System.String");
            createNewColumn(tblReport, "ShowGroupCompany", "Show Group Company", "System.String");
            createNewColumn(tblReport, "ShowSubCompany", "Show Sub Company", "System.String");
            createNewColumn(tblReport, "ShowSalesAnalysis", "Show Sales Analysis", "System.String");
            createNewColumn(tblReport, "ShowCollection", "Show Collection", "System.String");
            createNewColumn(tblReport, "IncludeCNDN", "Include CNDN", "System.String");
            createNewColumn(tblReport, "ReportType", "Report Type", "System.String");

            // The ShowLocalCurrency column and its value below use the same CurrencyVisible test,
            // so the row never writes to a column that was not created.
            if (Criteria.CurrencyVisible)
            {
                createNewColumn(tblReport, "ShowLocalCurrency", "Show Local Currency", "System.String");
            }
            createNewColumn(tblReport, "ShowCriteria", "Show Criteria", "System.String");

            //add Monthly Column according to monthly days
            for (int i = 0; i < myDateRange.Count; i++)
            {
                myColumn = new DataColumn();
                myColumn.DataType = typeof(System.String);
                myColumn.ColumnName = "Month" + (i + 1);
                myColumn.Caption = "Month" + (i + 1);
                myColumn.DefaultValue = myDateRange[i].ToString();
                tblReport.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = typeof(System.String);
                myColumn.ColumnName = "LocalMonth" + (i + 1);
                myColumn.Caption = "LocalMonth" + (i + 1);
                myColumn.DefaultValue = "(local)" + myDateRange[i].ToString();
                tblReport.Columns.Add(myColumn);
            }

            DataRow rowReport = tblReport.NewRow();
            rowReport.BeginEdit();
            rowReport["Criteria"] = Criteria.ReadableText;
            rowReport["FromDate"] = Criteria.FromDate;
            rowReport["ToDate"] = Criteria.ToDate;
            rowReport["SalesCollectionStatusOption"] = Criteria.SalesCancellationStatus;
            rowReport["IncludeZeroBalance"] = (Criteria.IncludeZeroBalance ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            rowReport["ShowGroupCompany"] = (Criteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            rowReport["ShowSubCompany"] = (Criteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            rowReport["ShowSalesAnalysis"] = (Criteria.ShowSalesAnalysis ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            rowReport["ShowCollection"] = (Criteria.ShowCollection ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            rowReport["IncludeCNDN"] = (Criteria.IncludeCNDN ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            if (Criteria.CurrencyVisible)
            {
                rowReport["ShowLocalCurrency"] = (Criteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            }
            rowReport["ShowCriteria"] = (Criteria.IsShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
            rowReport["ReportType"] = myCriteria.ReportType;
            rowReport.EndEdit();

            tblReport.Rows.Add(rowReport);

            return tblReport;
        }

        /// <summary>
        /// Resolves the type from a name such as "System.String" and adds a column with the given
        /// name and caption; it reuses the shared myColumn field.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(myColumn);
        }

        public void DesignReport()
        {
            // Builds a fresh data source for the designer, so an inquiry must already have run.
            ReportTool.DesignReport(myCriteria.ReportTypeName, GetReportDataSource(), myDBSetting);
        }
        #endregion

    }

    #endregion

}
