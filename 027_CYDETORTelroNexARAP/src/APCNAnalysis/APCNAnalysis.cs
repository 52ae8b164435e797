/*
 * Builds the AP credit note analysis report. APCNAnalysisFormHelper holds the user's saved
 * criteria, runs a query through APCNAnalysis, and turns the result into the data set that the
 * report tool prints or designs. APCNAnalysis.Create picks the SQL Server subclass. Its Inquire
 * stores the dates, filters and flags in fields, then calls QueryCNType and then
 * QueryAPCNAnalysis, and both fill one shared DataSet. APCNAnalysisFormCriteria is serialized to a
 * settings file and also supplies the readable criteria lines shown on the report. The helper's
 * Inquire must run before ReportOptions or GetReportDataSource, because both read the result set
 * it stores.
 */
using System;
using System.Collections;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.APCNAnalysis
{
    /// <summary>
    /// Base type for the query object. Subclasses fill myDSAPCNAnalysis by overriding the two
    /// virtual query methods. The protected constructor stops outside code from creating the base
    /// type directly, so Create is the public entry point.
    /// </summary>
    public class APCNAnalysis
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds both result tables, CNTypeTable and APCNAnalysis. Inquire replaces it with a new
        /// DataSet on each call, so results from an earlier call are not kept.
        /// </summary>
        protected DataSet myDSAPCNAnalysis;
        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected Filter myCreditorFilter;
        protected Filter myPurchaseAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCreditorTypeFilter;
        protected Filter myCurrencyFilter;
        protected bool myIsShowLocalCurrency = false;
        protected bool myIsShowTotalWithTax;

        public const string CNTYPETABLENAME = "CNTypeTable";
        public const string APCNANALYSISTABLENAME = "APCNAnalysis";

        public DataSet DsAPCNAnalysis
        {
            get { return myDSAPCNAnalysis; }
        }

        protected APCNAnalysis() { }

        /// <summary>
        /// Only SQL Server settings are accepted, and any other server type throws
        /// ArgumentException before an instance is returned. The setting is assigned after
        /// construction because the subclass constructor takes no arguments.
        /// </summary>
        public static APCNAnalysis Create(DBSetting aDBSetting)
        {
            APCNAnalysis result;
            if (aDBSetting.ServerType == DBServerType.SQL)
                result = new APCNAnalysisSQL();
            else
                throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");

            result.myDBSetting = aDBSetting;
            return result;
        }

        public void Inquire(DateTime fromDate, DateTime toDate, bool IsInLocalCurrency, Filter creditorFilter, Filter purchaseagentFilter, Filter areaFilter, Filter creditortypeFilter, Filter currencyFilter, bool IsShowTotalWithTax)
        {
            // The DataSet is created before either query runs, so both queries add their tables to
            // this same object.
            myDSAPCNAnalysis = new DataSet(APCNANALYSISTABLENAME);
            // The queries read these fields rather than taking parameters, so every field must be
            // set before the two query calls below.
            myFromDate = fromDate;
            myToDate = toDate;
            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseagentFilter;
            myAreaFilter = areaFilter;
            myCreditorTypeFilter = creditortypeFilter;
            myCurrencyFilter = currencyFilter;
            myIsShowLocalCurrency = IsInLocalCurrency;
            myIsShowTotalWithTax = IsShowTotalWithTax;
            // Order matters: QueryCNType fills CNTypeTable, and QueryAPCNAnalysis builds one
            // amount column per row of that table. The return values are ignored, and callers read
            // the result through DsAPCNAnalysis.
            QueryCNType();
            QueryAPCNAnalysis();
        }

        /// <summary>
        /// These base versions query nothing and return null, so an instance of the base type
        /// leaves the DataSet with no tables.
        /// </summary>
        protected virtual DataTable QueryCNType()
        { return null; }
        public virtual DataSet QueryAPCNAnalysis()
        { return null; }
    }

    /// <summary>
    /// Report criteria that APCNAnalysisFormHelper saves to and loads from a settings file. All
    /// five filters name columns of the vAPCreditNote view and are passed unchanged to the query.
    /// The overridden Get...OptionsText methods produce the readable criteria lines.
    /// </summary>
    [Serializable()]
    public class APCNAnalysisFormCriteria : ReportCriteria
    {
        private Filter myCreditorFilter = new Filter("vAPCreditNote", "CreditorCode", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor);
        private Filter myPurchaseAgentFilter = new Filter("vAPCreditNote", "CreditorPurchaseAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("vAPCreditNote", "CreditorAreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCreditorTypeFilter = new Filter("vAPCreditNote", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
        private Filter myCurrencyFilter = new Filter("vAPCreditNote", "CreditorCurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        protected DateTime myFromDate;
        protected DateTime myEndDate;
        protected APAnalysisGroupByOption2 myAPAnalysisGroupByOption;
        protected ListingSortByOption myListingSortByOption;
        private bool myShowInLocalCurrency = false;
        private bool myShowTotalWithTax;

        /// <summary>
        /// Not serialized, so a loaded criteria object has no DBSetting until the DBSetting
        /// property is set. The helper constructor sets it right after loading.
        /// </summary>
        [NonSerialized()]
        private DBSetting myDBSetting;

        public APCNAnalysisFormCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // InitCurrentVersion sets the current version to this same value, 4.
            myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        public DBSetting DBSetting
        {
            set { myDBSetting = value; }
            get { return myDBSetting; }
        }

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public DateTime FromDate
        {
            // The time of day is dropped on assignment, so dates set through FromDate and ToDate
            // hold only the date part.
            set { myFromDate = value.Date; }
            get { return myFromDate; }
        }

        public DateTime ToDate
        {
            set { myEndDate = value.Date; }
            get { return myEndDate; }
        }

        public bool ShowCriteria
        {
            set { myShowCriteria = value; }
            get { return myShowCriteria; }
        }

        public APAnalysisGroupByOption2 GroupBy
        {
            set { myAPAnalysisGroupByOption = value; }
            get { return myAPAnalysisGroupByOption; }
        }

        public ListingSortByOption SortBy
        {
            set { myListingSortByOption = value; }
            get { return myListingSortByOption; }
        }

        public bool ShowInLocalCurrency
        {
            set { myShowInLocalCurrency = value; }
            get { return myShowInLocalCurrency; }
        }

        public bool ShowTotalWithTax
        {
            set { myShowTotalWithTax = value; }
            get { return myShowTotalWithTax; }
        }

        /// <summary>
        /// Adds the from and to dates first. Then it adds the readable text of each filter in the
        /// order creditor, purchase agent, currency, area, creditor type. A filter whose text is
        /// empty adds no line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList result = base.GetFilterOptionsText();
            result.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            result.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string tempText = myCreditorFilter.BuildReadableText(false);
            if (tempText.Length > 0)
                result.Add(tempText);

            tempText = myPurchaseAgentFilter.BuildReadableText(false);
            if (tempText.Length > 0)
                result.Add(tempText);

            tempText = myCurrencyFilter.BuildReadableText(false);
            if (tempText.Length > 0)
                result.Add(tempText);

            tempText = myAreaFilter.BuildReadableText(false);
            if (tempText.Length > 0)
                result.Add(tempText);

            tempText = myCreditorTypeFilter.BuildReadableText(false);
            if (tempText.Length > 0)
                result.Add(tempText);

            return result;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList result = base.GetReportOptionsText();

            // The enum values are passed to Localizer to get their display captions before the
            // base class wraps them as sort and group lines.
            result.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            result.Add(GetGroupByText(Localizer.GetString(myAPAnalysisGroupByOption)));

            return result;
        }

        /// <summary>
        /// The local currency line is added only when the multi-currency module is enabled for this
        /// database, so myDBSetting must be set before this runs. The tax line is always added.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList result = base.GetOtherOptionsText();

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
            }

            result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowTotalWithTaxAmount), myShowTotalWithTax));

            return result;
        }
    }

    /// <summary>
    /// Loads the saved criteria and report options, runs the inquiry, and shapes its result into
    /// report data sources. Create accepts only SQL Server settings.
    /// </summary>
    public class APCNAnalysisFormHelper
    {
        public const string ReportType = "AP Credit Note Analysis";
        protected DBSetting myDBSetting;
        protected APCNAnalysisFormCriteria myCriteria;
        private BasicReportOption myReportOption;

        /// <summary>
        /// The result set and its APCNAnalysis table from the last Inquire call. Both stay null
        /// until Inquire has run.
        /// </summary>
        private DataTable mydtblAPCNAnalysis;
        private DataSet mydsAPCNAnalysis;
        private DateTime myFromDate;
        private DateTime myToDate;

        public APCNAnalysisFormCriteria Criteria
        {
            set { myCriteria = value; }
            get { return myCriteria; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        public DataTable dtblAPCNAnalysis { get { return mydtblAPCNAnalysis; } }
        public DataSet dsAPCNAnalysis { get { return mydsAPCNAnalysis; } }

        internal APCNAnalysisFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // A missing or unreadable settings file is only written to debug output. The null
            // check below then falls back to fresh criteria.
            try
            {
                myCriteria = (APCNAnalysisFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "APCNAnalysisFormCriteria.setting");
            }
            catch (Exception error)
            {
                System.Diagnostics.Debug.WriteLine(error.Message);
            }

            // A loaded object is given the current DBSetting because that field is not serialized.
            if (myCriteria == null)
                myCriteria = new APCNAnalysisFormCriteria(myDBSetting);
            else
                myCriteria.DBSetting = myDBSetting;

            try
            {
                // Report options are loaded in the same way, with any failure falling back to a
                // new BasicReportOption.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("APCNAnalysisReportOption.setting");
            }
            catch (Exception error)
            {
                System.Diagnostics.Debug.WriteLine(error.Message);
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static APCNAnalysisFormHelper Create(DBSetting dbSetting)
        {
            APCNAnalysisFormHelper result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new APCNAnalysisFormHelper(dbSetting);
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            return result;
        }

        /// <summary>
        /// Criteria are saved per database because the DBSetting is passed in. Report options are
        /// saved through SaveUserSetting without one.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "APCNAnalysisFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "APCNAnalysisReportOption.setting");
        }
        
        public void Inquire(DateTime fromDate, DateTime toDate)
        {           
            myFromDate = fromDate;
            myToDate = toDate;
            // The criteria receive the dates stored without time of day, for saving and for the
            // report header. The query below still gets fromDate and toDate exactly as passed in.
            myCriteria.FromDate = fromDate;
            myCriteria.ToDate = toDate;

            // A new query object is created on each call, so no results carry over between
            // inquiries.
            APCNAnalysis APCNAnalysis = APCNAnalysis.Create(myDBSetting);
            APCNAnalysis.Inquire(myFromDate, myToDate,myCriteria.ShowInLocalCurrency, myCriteria.CreditorFilter, myCriteria.PurchaseAgentFilter, myCriteria.AreaFilter, myCriteria.CreditorTypeFilter, myCriteria.CurrencyFilter, myCriteria.ShowTotalWithTax);
            mydsAPCNAnalysis = APCNAnalysis.DsAPCNAnalysis;

            // A null result leaves dtblAPCNAnalysis null instead of throwing.
            if (mydsAPCNAnalysis != null)
                mydtblAPCNAnalysis = mydsAPCNAnalysis.Tables[APCNAnalysis.APCNANALYSISTABLENAME];
            else
                mydtblAPCNAnalysis = null;
        }

        /// <summary>
        /// Builds a one-row table that describes the run for the report header: dates, criteria
        /// text, yes/no flags, sort and group captions, and the names of the twenty pivot columns.
        /// It reads CNTypeTable from the last Inquire result, so Inquire must have run first.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblOption = new DataTable("Report Option");
            dtblOption.Columns.Add("FromDate", typeof(DateTime));
            dtblOption.Columns.Add("ToDate", typeof(DateTime));
            dtblOption.Columns.Add("Criteria", typeof(string));
            dtblOption.Columns.Add("ShowCriteria", typeof(string));
            dtblOption.Columns.Add("SortBy", typeof(string));
            dtblOption.Columns.Add("GroupBy", typeof(string));
            dtblOption.Columns.Add("ShowInLocalCurrency", typeof(string));
            dtblOption.Columns.Add("ShowTotalWithTax", typeof(string));
            // The twenty name columns pair with column1 to column20 of the query result.
            for (int i = 1; i < 21; i++)
            {
                dtblOption.Columns.Add("column" + i + " Name", typeof(string));
            }

            if (Criteria != null)
            {
                DataRow toRow = dtblOption.NewRow();
                string sCriteria = "";
                // Every readable criteria line is followed by a line break, so two lines become
                // one string with two breaks.
                foreach (string sc in Criteria.ReadableTextArray)
                {
                    sCriteria += sc + "\n";
                }

                toRow["Criteria"] = sCriteria;
                toRow["FromDate"] = myCriteria.FromDate;
                toRow["ToDate"] = myCriteria.ToDate;
                toRow["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                toRow["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                toRow["ShowTotalWithTax"] = myCriteria.ShowTotalWithTax ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                // Only Code and Date are mapped. Any other sort option leaves SortBy as DBNull.
                if (Criteria.SortBy == ListingSortByOption.Code)
                {
                    toRow["SortBy"] = Localizer.GetString(ListingSortByOption.Code);
                }
                else if (Criteria.SortBy == ListingSortByOption.Date)
                {
                    toRow["SortBy"] = Localizer.GetString(ListingSortByOption.Date);
                }

                // None is checked on its own, and the remaining options are checked in an else-if
                // chain. A value outside these five leaves GroupBy as DBNull.
                if (myCriteria.GroupBy == APAnalysisGroupByOption2.None)
                {
                    toRow["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.None);
                }
                if (myCriteria.GroupBy == APAnalysisGroupByOption2.CreditorCode)
                {
                    toRow["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode);
                }
                else if (myCriteria.GroupBy == APAnalysisGroupByOption2.CreditorAgent)
                {
                    toRow["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorAgent);
                }
                else if (myCriteria.GroupBy == APAnalysisGroupByOption2.Area)
                {
                    toRow["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.Area);
                }
                else if (myCriteria.GroupBy == APAnalysisGroupByOption2.CreditorType)
                {
                    toRow["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorType);
                }
                int i = 1;
                // Names are filled in CNTypeTable row order, the same order the query used to
                // number its columns. For example, the second credit note type names column2.
                foreach (DataRow dtblRow in mydsAPCNAnalysis.Tables["CNTypeTable"].Rows)
                {
                    toRow["column" + i + " Name"] = dtblRow["CNType"];
                    i = i + 1;
                }

                dtblOption.Rows.Add(toRow);
            }
            else
            {
                DataRow toRow = dtblOption.NewRow();
                // Fixed captions: every flag No, sort by code, group by creditor code, and a
                // literal English criteria text.
                toRow["Criteria"] = "Default criteria";
                toRow["FromDate"] = myCriteria.FromDate;
                toRow["ToDate"] = myCriteria.ToDate;
                toRow["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                toRow["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                toRow["ShowTotalWithTax"] = Localizer.GetString(ARAPStringId.No);
                toRow["SortBy"] = Localizer.GetString(ListingSortByOption.Code);
                toRow["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode);
                int i = 1;
                foreach (DataRow dtblRow in mydsAPCNAnalysis.Tables["CNTypeTable"].Rows)
                {
                    toRow["column" + i + " Name"] = dtblRow["CNType"];
                    i = i + 1;
                }
                dtblOption.Rows.Add(toRow);
            }
            return dtblOption;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Copies the analysis table into a DocumentReportDataSet, renames the copy to Master, and
        /// adds five string columns for grouping and sorting. It then appends the ReportOptions
        /// table and the default tables. Because it copies, dsAPCNAnalysis is unchanged and this
        /// can run more than once after one Inquire.
        /// </summary>
        public object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master");
            ds.Tables.Add(dsAPCNAnalysis.Tables["APCNAnalysis"].Copy());
            ds.Tables["APCNAnalysis"].TableName = "Master";
            ds.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
            foreach (DataRow toRow in ds.Tables[0].Rows)
            {
                 if (Criteria!=null)
                 {
                     // The date is written as yyyyMMdd, zero-padded, with year first, so comparing
                     // SortID as text gives the same order as comparing the dates.
                     if (Criteria.SortBy == ListingSortByOption.Date)
                     {
                         DateTime DocDate = CYDETOR.Data.Convert.ToDateTime(toRow["DocDate"]);
                         string myReverseDate = DocDate.ToString("yyyyMMdd");
                         toRow["SortID"] = myReverseDate;
                     }
                     else
                         toRow["SortID"] = toRow["DocNo"].ToString();
                     // Each grouping puts a code in GroupID, a localized caption plus colon in
                     // GroupIDName, and a description in GroupIDDescription. With GroupBy None no
                     // branch matches, and the three group columns stay null.
                     if (Criteria.GroupBy == APAnalysisGroupByOption2.CreditorCode)
                     {
                         toRow["GroupID"] = toRow["CreditorCode"];
                         toRow["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode) + ":";
                         toRow["GroupIDDescription"] = toRow["CreditorCompanyName"].ToString();
                         toRow.EndEdit();
                     }
                     else if (Criteria.GroupBy == APAnalysisGroupByOption2.CreditorAgent)
                     {
                         toRow["GroupID"] = toRow["CreditorPurchaseAgent"];
                         toRow["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorAgent) + ":";
                         toRow["GroupIDDescription"] = toRow["CreditorPurchaseAgentDescription"].ToString();
                         toRow.EndEdit();
                     }
                     else if (Criteria.GroupBy == APAnalysisGroupByOption2.Area)
                     {
                         toRow["GroupID"] = toRow["CreditorAreaCode"];
                         toRow["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.Area) + ":";
                         toRow["GroupIDDescription"] = toRow["CreditorAreaDescription"].ToString();
                         toRow.EndEdit();
                     }
                    
                     else if (Criteria.GroupBy == APAnalysisGroupByOption2.CreditorType)
                     {
                         toRow["GroupID"] = toRow["CreditorType"];
                         toRow["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorType) + ":";
                         toRow["GroupIDDescription"] = toRow["CreditorTypeDescription"].ToString();
                         toRow.EndEdit();
                     }
                 }
                 else
                 {
                    // Without criteria, rows are grouped by creditor code and sorted by document
                    // date.
                    toRow["GroupID"] = toRow["CreditorCode"];
                    toRow["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode) + ":";
                     toRow["GroupIDDescription"] = toRow["CreditorCompanyName"].ToString();
                     DateTime DocDate = CYDETOR.Data.Convert.ToDateTime(toRow["DocDate"]);
                     string myReverseDate = DocDate.ToString("yyyyMMdd");
                     toRow["SortID"] = myReverseDate;
                     toRow.EndEdit();
                 }
             }
            ds.Tables.Add(ReportOptions());
            ds.AddDefaultTables();
            return ds;
        }

        public void DesignReport()
        {
            // Builds a fresh data source on each call, so Inquire must have run first.
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(APCNAnalysisFormHelper.ReportType, GetReportDataSource(), myDBSetting);
        }
    }
}
