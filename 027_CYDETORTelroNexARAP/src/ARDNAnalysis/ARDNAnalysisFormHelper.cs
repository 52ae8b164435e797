/*
 * Drives the AR debit note analysis report for the form. The constructor restores saved criteria
 * and report options from setting files, or falls back to new defaults. Inquire copies the dates
 * into the criteria, runs an ARDNAnalysis and keeps its data set and main table.
 * GetReportDataSource copies that table, adds group and sort columns, and appends the one-row
 * options table from ReportOptions. If Inquire has not run, the master table is empty and the
 * debit note type column names stay blank.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
    public class ARDNAnalysisFormHelper
    {
        #region "Data Members"
        /// <summary>
        /// Report type name passed to DocumentReportDataSet and to the report designer.
        /// </summary>
        public const string ReportType = "AR Debit Note Analysis";
        protected DBSetting myDBSetting;
        protected ARDNAnalysisFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblARDNAnalysis;
        private DataSet mydsARDNAnalysis;
        private DateTime myFromDate;
        private DateTime myToDate;
        #endregion

        #region "Public Properties"
        public ARDNAnalysisFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable dtblARDNAnalysis
        {
            get { return mydtblARDNAnalysis; }
        }

        public DataSet dsARDNAnalysis
        {
            get { return mydsARDNAnalysis; }
        }
        #endregion

        #region "Constructors"
        internal ARDNAnalysisFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // Load errors are swallowed, so a missing or unreadable settings file leads to a new
            // default criteria object.
            try
            {
                myCriteria = (ARDNAnalysisFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "ARDNAnalysisFormCriteria.setting");
            }
            catch (Exception)
            { }

            if (myCriteria == null)
            {
                myCriteria = new ARDNAnalysisFormCriteria(myDBSetting);
            }
            else
            {
                // The loaded criteria lack their non-serialized database setting, so the current
                // one is attached here.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Report options load through the user-setting call, which takes no DBSetting, and
                // also fall back to a new object on any failure.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARDNAnalysisReportOption.setting");
            }
            catch (Exception)
            { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Accepts only SQLSERVER, like ARDNAnalysis.Create, but throws with a localized message.
        /// </summary>
        public static ARDNAnalysisFormHelper Create(DBSetting dbSetting)
        {
            ARDNAnalysisFormHelper tmpHelper;
            if (dbSetting.ServerType == DBServerType.SQLSERVER)
            {
                tmpHelper = new ARDNAnalysisFormHelper(dbSetting);
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }

            return tmpHelper;
        }
        #endregion

        public void SaveSetting()
        {
            // Saves the whole criteria object, filters included, under the same file name that the
            // constructor loads.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ARDNAnalysisFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ARDNAnalysisReportOption.setting");
        }

        /// <summary>
        /// The criteria setters trim the times from the dates. myFromDate and myToDate keep the
        /// values as passed, and those are what the query receives.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            myCriteria.FromDate = fromDate;
            myCriteria.ToDate = toDate;

            ARDNAnalysis myARDNAnalysis = ARDNAnalysis.Create(myDBSetting);
            myARDNAnalysis.Inquire(myFromDate, myToDate, myCriteria.ShowInLocalCurrency, myCriteria.DebtorFilter, 
                myCriteria.SalesAgentFilter, myCriteria.AreaFilter, myCriteria.DebtorTypeFilter, myCriteria.CurrencyFilter,
                myCriteria.ShowTotalWithTax);
            mydsARDNAnalysis = myARDNAnalysis.DsARDNAnalysis;
            // With no data set, the table is cleared so that no stale result remains.
            if (mydsARDNAnalysis != null)
            {
                mydtblARDNAnalysis = mydsARDNAnalysis.Tables[ARDNAnalysis.ARDNANALYSISTABLENAME];
            }
            else
            {
                mydtblARDNAnalysis = null;
            }
        }

        /// <summary>
        /// Builds a one-row table of report settings. Besides the option fields it has 20 slots,
        /// column1 Name to column20 Name, that label the column1..column20 amount columns produced
        /// by the SQL query.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable optionsTable = new DataTable("Report Option");

            optionsTable.Columns.Add("FromDate", typeof(DateTime));
            optionsTable.Columns.Add("ToDate", typeof(DateTime));
            optionsTable.Columns.Add("Criteria", typeof(string));
            optionsTable.Columns.Add("ShowCriteria", typeof(string));
            optionsTable.Columns.Add("SortBy", typeof(string));
            optionsTable.Columns.Add("GroupBy", typeof(string));
            optionsTable.Columns.Add("ShowInLocalCurrency", typeof(string));
            optionsTable.Columns.Add("ShowTotalWithTax", typeof(string));

            for (int a = 1; a < 21; a++)
            {
                optionsTable.Columns.Add(@"column" + a + " Name", typeof(string));
            }
            if (this.Criteria != null)
            {
                DataRow optionsRow = optionsTable.NewRow();
                
                string tmpStr = "";
                // Joins the criteria lines with a newline after each one, the last one included.
                foreach (string str in this.Criteria.ReadableTextArray)
                {
                    tmpStr = tmpStr + str + "\n";
                }
                optionsRow["Criteria"] = tmpStr;
                optionsRow["FromDate"] = myCriteria.FromDate;
                optionsRow["ToDate"] = myCriteria.ToDate;
                optionsRow["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                optionsRow["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                optionsRow["ShowTotalWithTax"] = myCriteria.ShowTotalWithTax ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No); 
                
                // Only DocNo and DocDate are mapped; any other sort value leaves SortBy as DBNull.
                if (this.Criteria.SortBy == ListingSortByOption.DocNo)
                {
                    optionsRow["SortBy"] = Localizer.GetString(ListingSortByOption.DocNo);
                }
                else if (this.Criteria.SortBy == ListingSortByOption.DocDate)
                {
                    optionsRow["SortBy"] = Localizer.GetString(ListingSortByOption.DocDate);
                }
                // None is checked on its own, then the chain below covers the grouping options. A
                // value matched by neither leaves GroupBy as DBNull.
                if (myCriteria.GroupBy == ARAnalysisGroupByOption2.None)
                {
                    optionsRow["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.None);
                }

                if (myCriteria.GroupBy == ARAnalysisGroupByOption2.DebtorCode)
                {
                    optionsRow["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode);
                }
                else if (myCriteria.GroupBy == ARAnalysisGroupByOption2.DebtorAgent)
                {
                    optionsRow["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorAgent);
                }
                else if (myCriteria.GroupBy == ARAnalysisGroupByOption2.Area)
                {
                    optionsRow["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.Area);
                }
                else if (myCriteria.GroupBy == ARAnalysisGroupByOption2.DebtorType)
                {
                    optionsRow["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorType);
                }

                int i = 1;
                // Without an inquiry the data set is null and the names stay empty.
                if (mydsARDNAnalysis != null)
                {
                    // Names are taken in the row order of DNTypeTable, which is the order the
                    // query used to number its columns. Example: with three types, column1 Name to
                    // column3 Name are set and the other 17 slots stay DBNull. Filling stops after
                    // 20 names.
                    foreach (DataRow dnTypeRow in mydsARDNAnalysis.Tables["DNTypeTable"].Rows)
                    {
                        if (i > 20)
                            break;
                        optionsRow[@"column" + i + " Name"] = dnTypeRow["DNType"];
                        i++;
                    }
                }

                optionsTable.Rows.Add(optionsRow);
            }
            else
            {
                // Default values used when no criteria object is set.
                DataRow optionsRow = optionsTable.NewRow();
                optionsRow["Criteria"] = "Default criteria";
                optionsRow["FromDate"] = myCriteria.FromDate;
                optionsRow["ToDate"] = myCriteria.ToDate;
                optionsRow["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                optionsRow["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                optionsRow["ShowTotalWithTax"] = Localizer.GetString(ARAPStringId.No);
                optionsRow["SortBy"] = Localizer.GetString(ListingSortByOption.DocNo);
                optionsRow["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode);

                int i = 1;
                if (mydsARDNAnalysis != null)
                {
                    foreach (DataRow dnTypeRow in mydsARDNAnalysis.Tables["DNTypeTable"].Rows)
                    {
                        if (i > 20)
                            break;
                        optionsRow[@"column" + i + " Name"] = dnTypeRow["DNType"];
                        i++;
                    }
                }
                optionsTable.Rows.Add(optionsRow);
            }

            return optionsTable;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        public object GetReportDataSource()
        {
            DocumentReportDataSet myReportDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // A copy is added, so the columns added and the rename below leave the helper's own
            // table unchanged. Without an inquiry, an empty table with the same name is used and
            // the row loop does nothing.
            myReportDataSet.Tables.Add(dsARDNAnalysis != null ? dsARDNAnalysis.Tables[ARDNAnalysis.ARDNANALYSISTABLENAME].Copy() : new DataTable(ARDNAnalysis.ARDNANALYSISTABLENAME));
            // The report reads the analysis rows under the name Master.
            myReportDataSet.Tables[ARDNAnalysis.ARDNANALYSISTABLENAME].TableName = "Master";
            myReportDataSet.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            myReportDataSet.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            myReportDataSet.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            myReportDataSet.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            myReportDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            foreach (DataRow reportRow in myReportDataSet.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    if (Criteria.SortBy == ListingSortByOption.DocDate)
                    {
                        // Formats as year, month and day with fixed widths, so sorting the text
                        // gives the same order as sorting the dates.
                        DateTime datetime = CYDETOR.Data.Convert.ToDateTime(reportRow["DocDate"]);
                        string docdate = datetime.ToString("yyyyMMdd");
                        reportRow["SortID"] = docdate;
                    }
                    else
                    {
                        reportRow["SortID"] = reportRow["DocNo"].ToString();
                    }

                    // Each grouping copies a key column into GroupID, a localized label ending in
                    // a colon into GroupIDName, and the matching description. Grouping by None
                    // leaves these columns DBNull, and GroupIDDisplay is not filled here.
                    if (Criteria.GroupBy == ARAnalysisGroupByOption2.DebtorCode)
                    {
                        reportRow["GroupID"] = reportRow["DebtorCode"];
                        reportRow["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode) + ":";
                        reportRow["GroupIDDescription"] = reportRow["DebtorCompanyName"].ToString();
                        reportRow.EndEdit();
                    }
                    else if (Criteria.GroupBy == ARAnalysisGroupByOption2.DebtorAgent)
                    {
                        reportRow["GroupID"] = reportRow["DebtorSalesAgent"];
                        reportRow["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorAgent) + ":";
                        reportRow["GroupIDDescription"] = reportRow["DebtorSalesAgentDescription"].ToString();
                        reportRow.EndEdit();
                    }
                    else if (Criteria.GroupBy == ARAnalysisGroupByOption2.Area)
                    {
                        reportRow["GroupID"] = reportRow["DebtorAreaCode"];
                        reportRow["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.Area) + ":";
                        reportRow["GroupIDDescription"] = reportRow["DebtorAreaDescription"].ToString();
                        reportRow.EndEdit();
                    }
                    else if (Criteria.GroupBy == ARAnalysisGroupByOption2.DebtorType)
                    {
                        reportRow["GroupID"] = reportRow["DebtorType"];
                        reportRow["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorType) + ":";
                        reportRow["GroupIDDescription"] = reportRow["DebtorTypeDescription"].ToString();
                        reportRow.EndEdit();
                    }
                }
                else
                {
                    // With no criteria, rows are grouped by debtor code and sorted by document
                    // date.
                    reportRow["GroupID"] = reportRow["DebtorCode"];
                    reportRow["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode) + ":";
                    reportRow["GroupIDDescription"] = reportRow["DebtorCompanyName"].ToString();

                    DateTime datetime = CYDETOR.Data.Convert.ToDateTime(reportRow["DocDate"]);
                    string docdate = datetime.ToString("yyyyMMdd");
                    reportRow["SortID"] = docdate;

                    reportRow.EndEdit();
                }
            }

            // The options table goes after the master table; its column name slots depend on the
            // data set from the last Inquire.
            myReportDataSet.Tables.Add(ReportOptions());

            myReportDataSet.AddDefaultTables();
            return myReportDataSet;
        }

        public void DesignReport()
        {
            // Opens the designer with a freshly built data source, so it reflects the current
            // criteria and the last inquiry.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
}
