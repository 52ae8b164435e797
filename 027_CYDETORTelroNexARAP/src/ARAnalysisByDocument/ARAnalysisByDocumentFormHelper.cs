/*
 * Stores the criteria for an accounts-receivable analysis by document, finds the debtor accounts
 * that match them, runs the analysis and shapes the result into a data source for the report
 * tools. Callers get a helper from Create, which picks the SQL subclass by server type. The
 * helper's constructor loads the saved criteria and report options, or falls back to new ones if
 * loading fails. Inquire asks the subclass for matching account numbers, passes them and the
 * criteria to ARAnalysisByDocument, and keeps the returned dataset. GetReportDataSource then
 * copies its Summary and New tables into a Master/Detail dataset, adds grouping and sorting
 * columns, and appends a one-row options table.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.ARAnalysisByDocument
{
    /// <summary>
    /// Serializable so PersistenceUtil can save and reload the criteria. The database setting is
    /// excluded from serialization, so the helper reassigns it after every load.
    /// </summary>
    [Serializable]
    public class ARAnalysisByDocumentFormCriteria : ReportCriteria
    {
        /// <summary>
        /// The FromDate and ToDate setters keep only the date part, so a value of 14:30 on a given
        /// day is stored as midnight of that day.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myEndDate;
        /// <summary>
        /// Read by ReportOptions to label the report and by GetReportDataSource to fill the SortID
        /// and GroupID columns.
        /// </summary>
        protected DebtorGroupByOption2 myGroupByOption;
        protected DebtorSortByOption2 mySortByOption;
        /// <summary>
        /// All three display flags start false, so a freshly created criteria object hides zero
        /// balances, group companies and sub-companies.
        /// </summary>
        private bool myIncludeZeroBalance = false;
        private bool myShowGroupCompany = false;
        private bool myShowSubCompany = false;
        private bool myShowInLocalCurrency;
        private bool myAdvancedOptions;

        /// <summary>
        /// Not serialized, so it is null right after deserialization until the DBSetting setter is
        /// called.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting = null;


        /// <summary>
        /// Every filter targets a column on table alias "A", which matches the "Debtor A" alias in
        /// the SQL built by GetDebtorCode. The localized label is what the readable criteria text
        /// shows.
        /// </summary>
        private Filter myDebtorFilter = new Filter("A", "AccNo", Localizer.GetString(ARAPStringId.AccNo),
                FilterControlType.Debtor);
       
        private Filter mySalesAgentFilter = new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent),
                FilterControlType.SalesAgent);

        private Filter myAreaFilter = new Filter("A", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode),
                FilterControlType.Area);

        private Filter myCurrencyFilter = new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode),
                FilterControlType.Currency);


        private Filter myDebtorTypeFilter = new Filter("A", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType),
                FilterControlType.DebtorType);

 

        #region ""
        /// <summary>
        /// The version set here and the current version set in InitCurrentVersion both hold 3, so
        /// the two stay in step.
        /// </summary>
        public ARAnalysisByDocumentFormCriteria(DBSetting dbSetting)
            : base()
        {
            myDBSetting = dbSetting;

            myVersion = 3;
        }
        #endregion

        #region ""
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }
        #endregion

        #region ""
        /// <summary>
        /// Settable so the helper can attach its own database setting to criteria that were just
        /// deserialized.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }


        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        public DebtorGroupByOption2 GroupBy
        {
            get { return myGroupByOption; }
            set { myGroupByOption = value; }
        }

        public DebtorSortByOption2 SortBy
        {
            get { return mySortByOption; }
            set { mySortByOption = value; }
        }


        /// <summary>
        /// Drops the time of day, so later comparisons work on whole dates.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value;  }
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

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }

        #region shared properties
        /// <summary>
        /// Exposes the base class's myShowCriteria flag, which ReportOptions turns into a Yes/No
        /// text.
        /// </summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        #endregion
#endregion
        #region ""
        /// <summary>
        /// Adds the from and to dates as long date strings after the base entries. Each filter's
        /// readable text is added only when it is non-empty, in the order debtor, sales agent,
        /// currency, area, debtor type. If only the area filter is set, the list holds the base
        /// items, two date lines and one area line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList arrResult = base.GetFilterOptionsText();

            arrResult.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            arrResult.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string strFilterString = myDebtorFilter.BuildReadableText(false);
            if (strFilterString.Length > 0) arrResult.Add(strFilterString);

            strFilterString = mySalesAgentFilter.BuildReadableText(false);
            if (strFilterString.Length > 0) arrResult.Add(strFilterString);

            strFilterString = myCurrencyFilter.BuildReadableText(false);
            if (strFilterString.Length > 0) arrResult.Add(strFilterString);

            strFilterString = myAreaFilter.BuildReadableText(false);
            if (strFilterString.Length > 0) arrResult.Add(strFilterString);     

            strFilterString = myDebtorTypeFilter.BuildReadableText(false);
            if (strFilterString.Length > 0) arrResult.Add(strFilterString);

            return arrResult;
        }

        /// <summary>
        /// Adds the localized sort option and then the group option, so the sort line always comes
        /// first.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList arrResult = base.GetReportOptionsText();
            arrResult.Add(GetSortByText(Localizer.GetString(mySortByOption)));
            arrResult.Add(GetGroupByText(Localizer.GetString(myGroupByOption)));
            return arrResult;
        }

        /// <summary>
        /// The local-currency line appears only when the licensed modules enable multi-currency.
        /// That check uses myDBSetting, which is one reason the helper reassigns it after loading
        /// saved criteria.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList arrResult = base.GetOtherOptionsText();
            arrResult.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroBalance), myIncludeZeroBalance));
            arrResult.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            arrResult.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));

            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                arrResult.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
            }
            return arrResult;
        }
        #endregion
    }

    /// <summary>
    /// Holds the criteria, report options and last query result for one report session. Subclasses
    /// supply GetDebtorCode for a given server type.
    /// </summary>
    public class ARAnalysisByDocumentFormHelper
    {
        /// <summary>
        /// Passed to both DocumentReportDataSet and ReportTool.DesignReport, which ties the
        /// generated data source to the designed report layout.
        /// </summary>
        public const string ReportType = "A/R Analysis By Document";

        protected DBSetting myDBSetting;
        protected ARAnalysisByDocumentFormCriteria myCriteria;

        private BasicReportOption myReportOption;

        /// <summary>
        /// Filled by Inquire or InquireReportBuilder. It is null before any inquiry, or when the
        /// report object returns no dataset.
        /// </summary>
        private DataTable mydtblARAnalysisByDocument;
        private DataSet mydsARAnalysisByDocument;
        
        /// <summary>
        /// Hold the dates of the last inquiry. These, not the criteria's dates, are what
        /// ReportOptions writes into the options row.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myEndDate;

        public ARAnalysisByDocumentFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable dtblARAnalysisByDocument
        {
            get { return mydtblARAnalysisByDocument; }
        }

        public DataSet dsARAnalysisByDocument
        {
            get { return mydsARAnalysisByDocument; }
        }

        #region ""
        /// <summary>
        /// Any exception while loading is swallowed, so a missing or unreadable settings file
        /// simply yields fresh defaults. Criteria are loaded per database setting, and report
        /// options through the user-setting store.
        /// </summary>
        internal ARAnalysisByDocumentFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
                       
            try
            {
                myCriteria = (ARAnalysisByDocumentFormCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, @"ARAnalysisByDocumentFormCriteria.setting");
            }
            catch (Exception)
            {
            }

            if (myCriteria == null)
            {
                myCriteria = new ARAnalysisByDocumentFormCriteria(this.myDBSetting);
            }
            else
            {
                // Reattaches the database setting, which deserialization leaves null.
                myCriteria.DBSetting = this.myDBSetting;
            }

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(@"ARAnalysisByDocumentReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }
        #endregion

        #region ""
        /// <summary>
        /// Only the SQL server type is supported. Any other type throws ArgumentException naming
        /// that type. The constructors are internal, so outside code has to come through here.
        /// </summary>
        public static ARAnalysisByDocumentFormHelper Create(DBSetting dbSetting)
        {
            ARAnalysisByDocumentFormHelper result;
            switch (dbSetting.ServerType)
            {
                case (DBServerType.SQL):
                    result = new ARAnalysisByDocumentFormHelperSQL(dbSetting);
                    break;
                default:
                    throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            return result;
        }
        #endregion

        #region ""
        /// <summary>
        /// Writes to the same file names the constructor reads, so saved values come back the next
        /// time a helper is created.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, @"ARAnalysisByDocumentFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, @"ARAnalysisByDocumentReportOption.setting");
        }
        #endregion

        #region ""
        /// <summary>
        /// The dates are stored as given; the criteria setters that strip the time are not involved
        /// here. Debtor codes come from GetDebtorCode with the WHERE clause applied, and their
        /// AccNo values are passed as strings to the report along with the criteria flags and
        /// filters. Only the dataset's Summary table is kept as the direct table result.
        /// </summary>
        public void Inquire(DateTime FromDate, DateTime ToDate)
        {
            myFromDate = FromDate;
            myEndDate = ToDate;

            DataTable dtblAR = GetDebtorCode(false);

            ArrayList arrCodes = new ArrayList();
            // Presizing the list to the row count avoids growing it while the account numbers are
            // copied in.
            arrCodes.Capacity = dtblAR.Rows.Count;
            foreach (DataRow row in dtblAR.Rows)
            {
                arrCodes.Add(row["AccNo"].ToString());
            }

            ARAnalysisByDocument ARAnalysisByDocumentReport = ARAnalysisByDocument.Create(myDBSetting);
            ARAnalysisByDocumentReport.Inquire(
                arrCodes,
                myFromDate,
                myEndDate,
                Criteria.IncludeZeroBalance,
                Criteria.ShowGroupCompany,
                Criteria.ShowSubCompany,
                false,
                Criteria.DebtorFilter,
                Criteria.SalesAgentFilter,
                Criteria.AreaFilter,
                Criteria.CurrencyFilter,
                Criteria.DebtorTypeFilter);
            mydsARAnalysisByDocument = ARAnalysisByDocumentReport.DsARAnalysisByDocument;

            if (mydsARAnalysisByDocument != null)
            {
                mydtblARAnalysisByDocument = mydsARAnalysisByDocument.Tables["Summary"];
            }
            else
            {
                mydtblARAnalysisByDocument = null;
            }
        }
        #endregion

        #region ""
        /// <summary>
        /// Asks for every debtor with no WHERE clause and uses the current moment, including time
        /// of day, as both dates. The three display flags are forced false and the eighth argument
        /// is true, unlike Inquire. The criteria filters are still passed to the report.
        /// </summary>
        public void InquireReportBuilder()
        {
            DataTable dtblAR = GetDebtorCode(true);
            myFromDate = DateTime.Now;
            myEndDate = DateTime.Now;

            ArrayList arrCodes = new ArrayList();
            arrCodes.Capacity = dtblAR.Rows.Count;
            foreach (DataRow row in dtblAR.Rows)
            {
                arrCodes.Add(row["AccNo"].ToString());
            }

            ARAnalysisByDocument ARAnalysisByDocumentReport = ARAnalysisByDocument.Create(myDBSetting);
            ARAnalysisByDocumentReport.Inquire(
                arrCodes,
                myFromDate,
                myEndDate,
                false,
                false,
                false,
                true,
                myCriteria.DebtorFilter,
                myCriteria.SalesAgentFilter,
                myCriteria.AreaFilter,
                myCriteria.CurrencyFilter,
                myCriteria.DebtorTypeFilter);
            mydsARAnalysisByDocument = ARAnalysisByDocumentReport.DsARAnalysisByDocument;

            if (mydsARAnalysisByDocument != null)
            {
                mydtblARAnalysisByDocument = mydsARAnalysisByDocument.Tables["Summary"];
            }
            else
            {
                mydtblARAnalysisByDocument = null;
            }
        }
        #endregion

        #region ""
        /// <summary>
        /// Builds a one-row table named "Report Option" for the report header. Without criteria,
        /// only the criteria text, sort, group and dates are filled, and the other columns stay
        /// DBNull.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblResult = new DataTable("Report Option");
            dtblResult.Columns.Add("FromDate", typeof(System.DateTime));
            dtblResult.Columns.Add("ToDate", typeof(System.DateTime));
            dtblResult.Columns.Add("Criteria", typeof(System.String));
            dtblResult.Columns.Add("IncludeZeroBalance", typeof(System.String));
            dtblResult.Columns.Add("ShowGroupCompany", typeof(System.String));
            dtblResult.Columns.Add("ShowSubCompany", typeof(System.String));
            dtblResult.Columns.Add("ShowInLocalCurrency", typeof(System.String));
            dtblResult.Columns.Add("SortBy", typeof(System.String));
            dtblResult.Columns.Add("GroupBy", typeof(System.String));
            dtblResult.Columns.Add("ShowCriteria", typeof(System.String));


            if (Criteria != null)
            {                
                DataRow row = dtblResult.NewRow();

                string strCriteria = "";
                // Each readable line is followed by "\n", so lines "A" and "B" give "A\nB\n", with
                // a trailing newline.
                foreach (string strTmp in Criteria.ReadableTextArray)
                {
                    strCriteria += strTmp + "\n";
                }

                row["Criteria"] = strCriteria;
                row["IncludeZeroBalance"] = myCriteria.IncludeZeroBalance ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                
                

                // If SortBy holds none of the five listed values, the SortBy column stays DBNull.
                if (Criteria.SortBy == DebtorSortByOption2.DebtorCode)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorCode);
                }
                else if (Criteria.SortBy == DebtorSortByOption2.CompanyName)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.CompanyName);
                }
                else if (Criteria.SortBy == DebtorSortByOption2.SalesAgent)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.SalesAgent);
                }
                else if (Criteria.SortBy == DebtorSortByOption2.Area)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Area);
                }
                else if (Criteria.SortBy == DebtorSortByOption2.DebtorType)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorType);
                }

                // The final else covers DebtorType and any value not listed above, so GroupBy
                // always gets a text.
                if (myCriteria.GroupBy == DebtorGroupByOption2.DebtorGroupCompany)
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.DebtorGroupCompany);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption2.SalesAgent)
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.SalesAgent);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption2.Area)
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.Area);
                }
                else
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.DebtorType);
                }

                // Taken from the last inquiry. If no inquiry has run, these hold the default
                // DateTime value.
                row["FromDate"] = myFromDate;
                row["ToDate"] = myEndDate;

                
                row["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                dtblResult.Rows.Add(row);

            }
            else
            {
                DataRow row = dtblResult.NewRow();
                // The text is a fixed English string, not a localized one.
                row["Criteria"] = "Default criteria";
                row["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorCode);
                row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.DebtorGroupCompany);

                row["FromDate"] = myFromDate;
                row["ToDate"] = myEndDate;

                dtblResult.Rows.Add(row);
            }

            return dtblResult;
        }
        #endregion

        #region ""
        /// <summary>
        /// Public entry for report designers. It builds a new data source on every call.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs an earlier inquiry that produced a dataset, since dsARAnalysisByDocument is read
        /// directly. The tables are copied, so the renaming and added columns below leave the
        /// helper's own dataset unchanged.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet resultDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            
            if ((dsARAnalysisByDocument.Tables["Summary"] != null)
                && (dsARAnalysisByDocument.Tables["New"]!=null))
            {
                resultDataSet.Tables.Add( dsARAnalysisByDocument.Tables["Summary"].Copy());
                resultDataSet.Tables.Add( dsARAnalysisByDocument.Tables["New"].Copy());

                // The new names match the "Master" and "Detail" names given to
                // DocumentReportDataSet.
                resultDataSet.Tables["Summary"].TableName = "Master";
                resultDataSet.Tables["New"].TableName = "Detail";

                // Links Master.DebtorCode to Detail.GroupDebtorCode with createConstraints false.
                // No unique or foreign-key constraints are added, so unmatched detail rows are
                // allowed.
                DataRelation r_SummaryControlRelation =
                    new DataRelation("SummaryControlRelation", resultDataSet.Tables["Master"].Columns["DebtorCode"],
                        resultDataSet.Tables["Detail"].Columns["GroupDebtorCode"], false);
                resultDataSet.Relations.Add(r_SummaryControlRelation);

                              
                // These columns start empty and are filled row by row in the loop below.
                resultDataSet.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
                resultDataSet.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
                resultDataSet.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));

                resultDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

              
                // SortID takes the value of the column chosen by SortBy as a string. Group columns
                // are filled only for SalesAgent, Area and DebtorType and stay empty for
                // DebtorGroupCompany. Grouping by Area with AreaCode "N1" gives GroupID "N1",
                // GroupIDName "Area Code:" and GroupIDDescription "N1".
                foreach (DataRow row in resultDataSet.Tables[0].Rows)
                {
                    if (Criteria != null)
                    {
                        if (Criteria.SortBy == DebtorSortByOption2.DebtorCode)
                        {
                            row["SortID"] = row["DebtorCode"].ToString();
                        }
                        else if (Criteria.SortBy == DebtorSortByOption2.CompanyName)
                        {
                            row["SortID"] = row["CompanyName"].ToString();
                        }
                        else if (Criteria.SortBy == DebtorSortByOption2.SalesAgent)
                        {
                            row["SortID"] = row["SalesAgent"].ToString();
                        }
                        else if (Criteria.SortBy == DebtorSortByOption2.Area)
                        {
                            row["SortID"] = row["AreaCode"].ToString();
                        }
                        else if (Criteria.SortBy == DebtorSortByOption2.DebtorType)
                        {
                            row["SortID"] = row["DebtorType"].ToString();
                        }

                        if (Criteria.GroupBy == DebtorGroupByOption2.SalesAgent)
                        {
                            row["GroupID"] = row["SalesAgent"];
                            row["GroupIDName"] = "Sales Agent :";
                            row["GroupIDDescription"] = row["SalesAgent"].ToString();
                            row.EndEdit();
                        }
                        else if (Criteria.GroupBy == DebtorGroupByOption2.Area)
                        {
                            row["GroupID"] = row["AreaCode"];
                            row["GroupIDName"] = "Area Code:";
                            row["GroupIDDescription"] = row["AreaCode"].ToString();
                            row.EndEdit();
                        }
                        else if(Criteria.GroupBy == DebtorGroupByOption2.DebtorType)
                        {
                            row["GroupID"] = row["DebtorType"];
                            row["GroupIDName"] = "Debtor Type :";
                            row["GroupIDDescription"] = row["DebtorType"].ToString();
                            row.EndEdit();
                        }
                    }
                }

            }
            // The options table is added even when the summary or detail table was missing, and
            // AddDefaultTables runs after it.
            resultDataSet.Tables.Add(ReportOptions());


            resultDataSet.AddDefaultTables();
            return resultDataSet;
        }
        #endregion

        /// <summary>
        /// Builds a fresh data source, so the designer sees the result of the latest inquiry.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// The base version returns null. ARAnalysisByDocumentFormHelperSQL overrides it with a
        /// real query.
        /// </summary>
        public virtual DataTable GetDebtorCode(bool IsGetAll)
        {
            return null;
        }
    }

    /// <summary>
    /// SQL Server implementation. It builds the debtor query from the criteria filters and the
    /// user's sales-agent restriction.
    /// </summary>
    public class ARAnalysisByDocumentFormHelperSQL : ARAnalysisByDocumentFormHelper
    {
        #region
        internal ARAnalysisByDocumentFormHelperSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }
        #endregion

        #region ""
        /// <summary>
        /// Combines the five criteria filters into one condition through SearchCriteria, which
        /// receives the command while building it. Then it adds the group-company and sales-agent
        /// conditions. With no filters, ShowGroupCompany false and an empty agent condition, the
        /// result is " WHERE IsGroupCompany = 'F'". With a filter condition X, ShowGroupCompany
        /// true and the flag false, the result is "WHERE X AND 1=1".
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd, bool IsBuildSalesAgentSql)
        {
            // This local variable hides the myCriteria field, so the form criteria are reached
            // through this.myCriteria.
            SearchCriteria myCriteria = new SearchCriteria();

            myCriteria.AddFilter(this.myCriteria.DebtorFilter);
            myCriteria.AddFilter(this.myCriteria.AreaFilter);
            myCriteria.AddFilter(this.myCriteria.CurrencyFilter);
            myCriteria.AddFilter(this.myCriteria.DebtorTypeFilter);
            myCriteria.AddFilter(this.myCriteria.SalesAgentFilter);

            string strWhereSQL = myCriteria.BuildSQL(cmd);

            string strSourceSalesAgent = "";

            if (IsBuildSalesAgentSql)
            {
                // The authenticated user's agent restriction is built against the same command. A
                // non-empty result is widened so that debtors without a sales agent also match.
                strSourceSalesAgent = UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd);
                if (strSourceSalesAgent != "")
                {
                    strSourceSalesAgent = "( " + strSourceSalesAgent + "OR SalesAgent IS NULL )";
                }
            }
            else
            {
                // An always-true condition, so the joining code below can append it like any
                // other.
                strSourceSalesAgent = "1=1";
            }

            if (strWhereSQL.Length > 0)
            {
                // Group companies are excluded unless the criteria ask to show them.
                if (!this.myCriteria.ShowGroupCompany)
                {
                    strWhereSQL += " AND IsGroupCompany = 'F'";

                }
                if (strSourceSalesAgent.Length > 0)
                {

                    strWhereSQL += " AND " + strSourceSalesAgent;
                }

                return "WHERE " + strWhereSQL;
            }
            else
            {
                // With no filter text, the clause is built from the group-company and agent
                // conditions alone. An empty string is returned only when both are absent.
                if (!this.myCriteria.ShowGroupCompany)
                {
                    string strInner = " WHERE IsGroupCompany = 'F'";
                    if (strSourceSalesAgent.Length > 0)
                    {
                        strInner += " AND " + strSourceSalesAgent;

                    }
                    return strInner;
                }
                else
                {
                    if (strSourceSalesAgent.Length > 0)
                    {
                        return " WHERE " + strSourceSalesAgent;
                    }
                    else
                    {
                        return "";
                    }

                }
            }
        }
        #endregion

        #region ""
        /// <summary>
        /// Queries Debtor with alias "A", which the filter columns expect. IsGetAll true skips the
        /// WHERE clause entirely. The caller that passes false also turns on the sales-agent
        /// restriction.
        /// </summary>
        public override DataTable GetDebtorCode(bool IsGetAll)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = myConnection;

            string strSQL = "SELECT AccNo FROM Debtor A ";
            if (!IsGetAll)
            {
                // Called before CommandText is set and given the command itself, because the
                // filter builders work against it.
                strSQL += GetWhereSQL(cmd, true);
            }


            cmd.CommandText = strSQL;
            SqlDataAdapter myAdapter = new SqlDataAdapter(cmd);
            DataTable resultTable = new DataTable();

            // The connection is opened before the try, so a failure to open is not caught here. A
            // SqlException during Fill goes to DataError.HandleSqlException, and the table,
            // possibly empty, is still returned. The connection is closed and disposed in all
            // cases once filling starts.
            myConnection.Open();
            try
            {
                myAdapter.Fill(resultTable);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
            return resultTable;
        }

        #endregion
    }
}
