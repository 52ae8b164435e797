/*
 * Holds the AP debit note analysis form's criteria and turns an inquiry into a report data source.
 * APDNAnalysisFormCriteria keeps the date range, five creditor-side filters, grouping, sorting and
 * two display flags; it is saved and reloaded between sessions and supplies the readable option
 * text printed on the report. APDNAnalysisFormHelper loads or creates those criteria, passes them
 * to APDNAnalysis in Inquire and keeps the DataSet it returns. GetReportDataSource copies the
 * result table as Master, fills grouping and sort columns for each row, and adds the one-row table
 * from ReportOptions, whose column name fields label the per-type amount columns. Until Inquire
 * has run, the report gets an empty table.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Web;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controls;


using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.APDNAnalysis
{
	/// <summary>
	/// Serializable so that PersistenceUtil can store it. The DBSetting field is excluded, so after
	/// loading it has to be set again, which the helper's constructor does.
	/// </summary>
	[Serializable]
	public class APDNAnalysisFormCriteria : ReportCriteria
	{
		protected DateTime myFromDate;
		protected DateTime myEndDate;

        protected APAnalysisGroupByOption2 myAPAnalysisGroupByOption;
        protected ListingSortByOption myListingSortByOption;

        /// <summary>
        /// Each filter names a column of the vAPDebitNote view, the same view the SQL query selects
        /// from, so the SQL these filters build fits that query.
        /// </summary>
        private Filter myCreditorFilter = new Filter("vAPDebitNote", "CreditorCode", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor);
        private Filter myPurchaseAgentFilter = new Filter("vAPDebitNote", "CreditorPurchaseAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.PurchaseAgent);
        private Filter myAreaFilter = new Filter("vAPDebitNote", "CreditorAreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCreditorTypeFilter = new Filter("vAPDebitNote", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
        private Filter myCurrencyFilter = new Filter("vAPDebitNote", "CreditorCurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);   
    
        /// <summary>
        /// Both flags are passed to the SQL query. The local currency flag picks the Local amount
        /// columns, and the tax flag picks the net totals.
        /// </summary>
        private bool myShowInLocalCurrency;
        private bool myShowTotalWithTax;

        [NonSerialized] 
        private DBSetting myDBSetting;
        public APDNAnalysisFormCriteria(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            // Sets myVersion to 4, the same value InitCurrentVersion gives myCurrentVersion.
            myVersion = 4;
        }
        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 4;
        }
        public DBSetting DBSetting 
        { 
            get { return myDBSetting; } 
            set { myDBSetting = value; }
        }
        public Filter CreditorFilter
        {
            get { return this.myCreditorFilter; }
        }
        public Filter PurchaseAgentFilter
        {
            get { return this.myPurchaseAgentFilter; }
        }
        public Filter AreaFilter
        {
            get { return this.myAreaFilter; }
        }
        public Filter CreditorTypeFilter
        {
            get { return this.myCreditorTypeFilter; }
        }
        public Filter CurrencyFilter
        {
            get { return this.myCurrencyFilter; }
        }
        public DateTime FromDate
        {
            get { return myFromDate; }
            // Keeps only the date part, so any time of day passed in is dropped before saving or
            // printing.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }
        public bool ShowCriteria
        {
            get { return this.myShowCriteria; }
            set { this.myShowCriteria = value; }
        }

        public APAnalysisGroupByOption2 GroupBy
        {
            get { return this.myAPAnalysisGroupByOption; }
            set { this.myAPAnalysisGroupByOption = value; }
        }
        public ListingSortByOption SortBy
        {
            get { return this.myListingSortByOption; }
            set { this.myListingSortByOption = value; }
        }
        public bool ShowInLocalCurrency
        {
            get { return this.myShowInLocalCurrency; }
            set { this.myShowInLocalCurrency = value; }
        }
        public bool ShowTotalWithTax
        {
            get { return this.myShowTotalWithTax; }
            set { this.myShowTotalWithTax = value; }
        }

        /// <summary>
        /// Starts from the base list, adds both dates in long form, then adds the readable text of
        /// each filter that produces any. A filter with empty text adds no line. Lines appear in
        /// the order creditor, purchase agent, currency, area, creditor type.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList list = base.GetFilterOptionsText();
            list.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            list.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string readableText = this.myCreditorFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);

            readableText = this.myPurchaseAgentFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);

            readableText = this.myCurrencyFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText); 

            readableText = this.myAreaFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);

            readableText = this.myCreditorTypeFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);

            return list;
        }
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList list = base.GetReportOptionsText();
            // The sort and group lines use the localized names of the two enum values.
            list.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            list.Add(GetGroupByText(Localizer.GetString(myAPAnalysisGroupByOption)));
            return list;
        }
        /// <summary>
        /// The local currency line appears only when the module control reports multi-currency as
        /// enabled. The tax line is always added.
        /// </summary>
        protected override System.Collections.ArrayList GetOtherOptionsText()
        {
            System.Collections.ArrayList list = base.GetOtherOptionsText();
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), this.myShowInLocalCurrency));
            }
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowTotalWithTaxAmount), this.myShowTotalWithTax));

            return list;
        }
    
 

	}
    /// <summary>
    /// Created through Create, which checks the server type before calling the internal
    /// constructor.
    /// </summary>
    public class APDNAnalysisFormHelper
    {
        /// <summary>
        /// Report type key passed both to DocumentReportDataSet and to the report designer call.
        /// </summary>
        public const string ReportType = "AP Debit Note Analysis";

		#region Member Variables
		protected DBSetting myDBSetting;
        protected APDNAnalysisFormCriteria myCriteria;
        private BasicReportOption myReportOption;


        /// <summary>
        /// Both hold the last inquiry's result and stay null until Inquire runs. The table is the
        /// analysis table taken from that DataSet.
        /// </summary>
        private DataTable mydtblAPDNAnalysis;
        private DataSet mydsAPDNAnalysis;

        private DateTime myFromDate;
        private DateTime myToDate;
 
		#endregion
		#region Properties
        public APDNAnalysisFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption { get { return myReportOption; } }

        public DataTable dtblAPDNAnalysis { get { return mydtblAPDNAnalysis; } }
        public DataSet dsAPDNAnalysis { get { return mydsAPDNAnalysis; } }
        #endregion

		#region Constructor
		/// <summary>
		/// Any exception while loading the saved criteria or report option is caught and leaves the
		/// field null, which then falls through to new defaults. A failed load does not stop
		/// construction.
		/// </summary>
		internal APDNAnalysisFormHelper(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            try
            {
                myCriteria = (APDNAnalysisFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "APDNAnalysisFormCriteria.setting");
            }
            catch (Exception)
            {
            }
            if (myCriteria == null)
                myCriteria = new APDNAnalysisFormCriteria(myDBSetting);
            else
            {
                // The stored criteria do not carry their DBSetting, so it is set again here.
                myCriteria.DBSetting = myDBSetting;
            }
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("APDNAnalysisReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();

		}

        /// <summary>
        /// Mirrors APDNAnalysis.Create: only SQL Server is accepted, and anything else throws
        /// ArgumentException.
        /// </summary>
        public static APDNAnalysisFormHelper Create(DBSetting dbSetting)
		{
            APDNAnalysisFormHelper helper;
			if (dbSetting.ServerType == DBServerType.SQLSERVER)
            {
                helper = new APDNAnalysisFormHelper(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
			return helper;
		}
		#endregion
	    #region Save Setting
        /// <summary>
        /// Criteria are saved with the DBSetting, while the report option goes to the user
        /// settings. Each uses the same file name the constructor reads it from.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "APDNAnalysisFormCriteria.setting");
        }
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "APDNAnalysisReportOption.setting");
        }
        #endregion
        /// <summary>
        /// Also stores the dates in the criteria, so a later SaveSetting or the report's option
        /// text reflects this inquiry. It then runs a fresh APDNAnalysis with the criteria's
        /// filters and flags.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            myCriteria.FromDate = fromDate;
            myCriteria.ToDate = toDate;
 

            APDNAnalysis analysis = APDNAnalysis.Create(myDBSetting);

            analysis.Inquire(myFromDate, myToDate, myCriteria.ShowInLocalCurrency, myCriteria.CreditorFilter, myCriteria.PurchaseAgentFilter,
            myCriteria.AreaFilter, myCriteria.CreditorTypeFilter, myCriteria.CurrencyFilter, myCriteria.ShowTotalWithTax);

            this.mydsAPDNAnalysis = analysis.DsAPDNAnalysis;

            // A null DataSet leaves both result fields null, so the report methods fall back to
            // empty data.
            if (this.mydsAPDNAnalysis != null)            
                this.mydtblAPDNAnalysis = this.mydsAPDNAnalysis.Tables[APDNAnalysis.APDNANALYSISTABLENAME];            
            else            
                this.mydtblAPDNAnalysis = null;
            
        }  

        /// <summary>
        /// Builds the single-row options table that travels with the report: dates, readable
        /// criteria, yes/no text for the flags, sort and group labels, and twenty column name
        /// fields. Names come from the DN type table in the same order the SQL query numbered its
        /// amount columns, so columnN Name labels columnN. For example, with types A, B and C,
        /// column1 to column3 Name get A, B and C and the rest stay empty.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("FromDate", typeof(DateTime));
            dt.Columns.Add("ToDate", typeof(DateTime));
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));
            dt.Columns.Add("SortBy", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("ShowInLocalCurrency", typeof(string));
            dt.Columns.Add("ShowTotalWithTax", typeof(string));

            // Twenty slots, column1 Name to column20 Name, matching the twenty amount columns the
            // SQL query pads to.
            for (int i = 1; i < 21; i++)
            {
                 dt.Columns.Add("column" + i + " Name", typeof(string));
            }

            if (this.Criteria != null)
            {
                DataRow dr = dt.NewRow();

                string condition = "";
                // Each readable criteria line is followed by a newline, giving one line per option
                // inside a single text cell.
                foreach (String c in this.Criteria.ReadableTextArray)
                {
                    condition = condition + c + "\n";
                }
                dr["Criteria"] = condition;
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;

                dr["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                dr["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                dr["ShowTotalWithTax"] = myCriteria.ShowTotalWithTax ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
 
                #region SortBy
                // Only DocNo and DocDate get a label. Any other sort option leaves SortBy empty.
                if (this.Criteria.SortBy == ListingSortByOption.DocNo)
                {
                    dr["SortBy"] = Localizer.GetString(ListingSortByOption.DocNo);
                }
                else if (this.Criteria.SortBy == ListingSortByOption.DocDate)
                {
                    dr["SortBy"] = Localizer.GetString(ListingSortByOption.DocDate);
                }
                #endregion


                #region GroupBy                
                // None is tested on its own, and the chain below covers the other four options.
                // Each test compares a single value, so at most one branch writes GroupBy.
                if (myCriteria.GroupBy == APAnalysisGroupByOption2.None)
                {
                    dr["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.None);
                }


                if (myCriteria.GroupBy == APAnalysisGroupByOption2.CreditorCode)
                {
                    dr["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode);
                }
                else if (myCriteria.GroupBy == APAnalysisGroupByOption2.CreditorAgent)
                {
                    dr["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorAgent);
                }
                else if (myCriteria.GroupBy == APAnalysisGroupByOption2.Area)
                {
                    dr["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.Area);
                }
                else if (myCriteria.GroupBy == APAnalysisGroupByOption2.CreditorType)
                {
                    dr["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorType);
                }
                #endregion
                int tCount = 1;
                // Without an inquiry the names stay empty; type rows past the twentieth have no
                // name column and are left out.
                if (this.mydsAPDNAnalysis != null)
                {
                    foreach (DataRow row in this.mydsAPDNAnalysis.Tables[APDNAnalysis.DNTYPETABLENAME].Rows)
                    {
                        if (tCount > 20)
                            break;
                        dr["column" + tCount + " Name"] = row["DNType"];
                        tCount++;
                    }
                }

                dt.Rows.Add(dr);
            }
            else
            {
                // Used when Criteria is null. It writes fixed defaults: DocNo sort, creditor code
                // grouping and No for every flag. Creditor code is also the grouping
                // GetReportDataSource uses without criteria.
                DataRow dr = dt.NewRow();

                dr["Criteria"] = "Default criteria";
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;

                dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowTotalWithTax"] = Localizer.GetString(ARAPStringId.No);
                dr["SortBy"] = Localizer.GetString(ListingSortByOption.DocNo);
 
                dr["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode);


                int tCount = 1;
                if (this.mydsAPDNAnalysis != null)
                {
                    foreach (DataRow row in this.mydsAPDNAnalysis.Tables[APDNAnalysis.DNTYPETABLENAME].Rows)
                    {
                        if (tCount > 20)
                            break;
                        dr["column" + tCount + " Name"] = row["DNType"];
                        tCount++;
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        #region DesignReport
        /// <summary>
        /// The designer gets the same data source as printing, so the fields seen while designing
        /// match the printed report.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
                return this.GetReportDataSource();
        }
        public object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

            // Without an inquiry dsAPDNAnalysis is null and the report gets an empty table.
            ds.Tables.Add(this.dsAPDNAnalysis != null ? this.dsAPDNAnalysis.Tables[APDNAnalysis.APDNANALYSISTABLENAME].Copy() : new DataTable(APDNAnalysis.APDNANALYSISTABLENAME));
            // Renamed Master, the name given to the DocumentReportDataSet. Because a copy was
            // added, the grouping columns and values below do not change the helper's own table.
            ds.Tables[APDNAnalysis.APDNANALYSISTABLENAME].TableName = "Master";

            // GroupID and SortID are plain strings the report can group and order on. They are
            // filled for each row below.
            ds.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String") );
            ds.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));


            #region Group by and order by function
            // Sets each row's SortID and group values. An empty table skips the loop.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                #region SortBy
                if (this.Criteria != null)
                {

                    #region sort by
                    // Dates become yyyyMMdd text so that string order equals date order, since
                    // year, month and day have fixed widths. Any other sort option uses the
                    // document number text.
                    if (this.Criteria.SortBy == ListingSortByOption.DocDate)
                    {
                        DateTime dt = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                        string sortString = dt.ToString("yyyyMMdd");
                        row["SortID"] = sortString;
                    }
                    else
                    {
                        row["SortID"] = row["DocNo"].ToString();
                    }
                    #endregion

                    // Each grouping copies a code into GroupID, a localized label plus a colon
                    // into GroupIDName, and the matching description into GroupIDDescription. With
                    // None none of these is set, so every row has an empty group.
                    if (this.Criteria.GroupBy == APAnalysisGroupByOption2.CreditorCode)
                    {
                        row["GroupID"] = row["CreditorCode"];
                        row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode) + ":";
                        row["GroupIDDescription"] = row["CreditorCompanyName"].ToString();
                        row.EndEdit();
                    }
                    else if (this.Criteria.GroupBy == APAnalysisGroupByOption2.CreditorAgent)
                    {
                        row["GroupID"] = row["CreditorPurchaseAgent"];
                        row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorAgent) + ":";
                        row["GroupIDDescription"] = row["CreditorPurchaseAgentDescription"].ToString();
                        row.EndEdit();
                    }
                    else if (this.Criteria.GroupBy == APAnalysisGroupByOption2.Area)
                    {
                        row["GroupID"] = row["CreditorAreaCode"];
                        row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.Area) + ":";
                        row["GroupIDDescription"] = row["CreditorAreaDescription"].ToString();
                        row.EndEdit();
                    }
                    else if (this.Criteria.GroupBy == APAnalysisGroupByOption2.CreditorType)
                    {
                        row["GroupID"] = row["CreditorType"];
                        row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorType) + ":";
                        row["GroupIDDescription"] = row["CreditorTypeDescription"].ToString();
                        row.EndEdit();
                    }
                }
                else
                {
                    // Without criteria, rows are grouped by creditor code and sorted by document
                    // date.
                    row["GroupID"] = row["CreditorCode"];
                    row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption2.CreditorCode) + ":";
                    row["GroupIDDescription"] = row["CreditorCompanyName"].ToString();

                    DateTime dt = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                    string sortString = dt.ToString("yyyyMMdd");
                    row["SortID"] = sortString;
                    row.EndEdit();
                }
                #endregion
            }


            DocumentReportDataSet reportDataSource = ds;
            #endregion

            // The options table is added to the same data set after the rows are grouped, and then
            // the data set's default tables are added.
            reportDataSource.Tables.Add(this.ReportOptions());

            reportDataSource.AddDefaultTables();
            return reportDataSource;
        }

        public void DesignReport()
        {
            // Opens the designer on the current inquiry data, or on an empty Master table if no
            // inquiry has run.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }



        #endregion

    }
}
