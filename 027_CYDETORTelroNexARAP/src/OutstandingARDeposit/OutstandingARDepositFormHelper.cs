/*
 * Drives the outstanding AR deposit report: it keeps the saved criteria and report option, gathers
 * debtor codes, runs the deposit inquiry and turns the result into a data source for the report
 * designer. Create returns the SQL Server subclass, which supplies the debtor codes through
 * GetDebtorCode. Inquire or InquireReportBuilder must run first, because the data-source methods
 * read the data set they store. GetReportDataSource copies the master and detail tables under the
 * names Master and Detail, adds sort and group columns driven by the criteria and appends a
 * one-row options table.
 */
using System;
using System.Collections;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.OutstandingARDeposit
{

    public class OutstandingARDepositFormHelper
    {
        #region Constants

        /// <summary>
        /// Report type name handed to ReportTool when the report is designed.
        /// </summary>
        public const string ReportType = "Outstanding AR Deposit";
        #endregion

        #region Members

        protected DBSetting myDBSetting;

        /// <summary>
        /// Shared with the form; its filters, sort, group and currency flag are read on every
        /// inquiry and every report build.
        /// </summary>
        protected OutstandingARDepositFormCriteria myCriteria;
        private BasicReportOption myReportOption;

        /// <summary>
        /// Set by the inquiry methods to the chosen table, or to null when no data set came back.
        /// </summary>
        private DataTable mydtblOutstandingARDeposit;
        private DataSet mydsOutstandingARDeposit;

        /// <summary>
        /// Date written into the options table; Inquire takes it from its argument, and
        /// InquireReportBuilder uses the current time.
        /// </summary>
        private DateTime myReportDateTo;       

        #endregion


        #region Properties
        public OutstandingARDepositFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Loads the saved criteria and report option, ignoring any load error, and creates
        /// defaults when nothing usable was loaded. A loaded criteria object gets the current
        /// database setting because that field is not serialized.
        /// </summary>
        internal OutstandingARDepositFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            //Try to load report criteria given
            try
            {
                // The criteria file is loaded together with the database setting, unlike the
                // report option below, which is loaded as a plain user setting.
                myCriteria = (OutstandingARDepositFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "OutstandingARDepositFormCriteria.setting");

            }
            catch (Exception)
            {
                //ignore
            }
            if (myCriteria == null)
            {
                myCriteria = new OutstandingARDepositFormCriteria(myDBSetting);
            }
            else
            {
                myCriteria.DBSetting = myDBSetting;
            }

            //Try to load report option given
            try
            {
                // Errors here are swallowed the same way, and a new BasicReportOption takes the
                // place of anything that failed to load.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingARDepositReportOption.setting");
            }
            catch (Exception)
            {
                //ignore
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }
        #endregion

        /// <summary>
        /// Only MSSQL is supported; any other server type throws ArgumentException.
        /// </summary>
        public static OutstandingARDepositFormHelper Create(DBSetting dbSetting)
        {
            OutstandingARDepositFormHelper d;
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                d = new OutstandingARDepositFormHelperSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            return d;
        }

        #region Methods

        /// <summary>
        /// Saves under the same file name the constructor loads, so the next helper starts with
        /// these criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "OutstandingARDepositFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OutstandingARDepositReportOption.setting");
        }       

        /// <summary>
        /// Collects the AccNo of each row returned by GetDebtorCode(false) as a string and runs a
        /// new OutstandingARDeposit inquiry with the criteria's filters and currency flag. An empty
        /// code list sends the inquiry down its zero-debtor path. The base GetDebtorCode returns
        /// null, so this needs the subclass override.
        /// </summary>
        public void Inquire(DateTime ToDate)
        {
            DataTable dtDebtorCode = GetDebtorCode(false);

            myReportDateTo = ToDate;

            ArrayList alDebtorCode = new ArrayList();
            // Capacity is set to the row count up front, since the list gets exactly one entry per
            // row.
            alDebtorCode.Capacity = dtDebtorCode.Rows.Count;
            foreach (DataRow dr in dtDebtorCode.Rows)
            {
                alDebtorCode.Add(dr["AccNo"].ToString());
            }

            OutstandingARDeposit d = OutstandingARDeposit.Create(myDBSetting);
            d.Inquire(alDebtorCode, myReportDateTo, Criteria.ShowInLocalCurrency, myCriteria.AreaFilter, myCriteria.DebtorFilter, myCriteria.DebtorTypeFilter, myCriteria.CurrencyFilter, myCriteria.SalesAgentFilter, myCriteria.ProjectFilter);
            // Keeps the whole data set for the report source and the master table for direct
            // display.
            mydsOutstandingARDeposit = d.DsOutstandingARDeposit;
            if (mydsOutstandingARDeposit != null)
            {
                mydtblOutstandingARDeposit = this.mydsOutstandingARDeposit.Tables["OutstandingARDeposit"];
            }
            else
            {
                mydtblOutstandingARDeposit = null;
            }
        }

        /// <summary>
        /// Works like Inquire, but asks GetDebtorCode for all codes, stamps the current time as the
        /// report date and keeps the table named Summary instead of the master table.
        /// </summary>
        public void InquireReportBuilder()
        {
            DataTable dtDebtorCode = GetDebtorCode(true);
            myReportDateTo = DateTime.Now;

            ArrayList alDebtorCode = new ArrayList();
            alDebtorCode.Capacity = dtDebtorCode.Rows.Count;
            foreach (DataRow dr in dtDebtorCode.Rows)
            {
                alDebtorCode.Add(dr["AccNo"].ToString());
            }

            OutstandingARDeposit d = OutstandingARDeposit.Create(myDBSetting);
            d.Inquire(alDebtorCode, myReportDateTo, Criteria.ShowInLocalCurrency, myCriteria.AreaFilter, myCriteria.DebtorFilter, myCriteria.DebtorTypeFilter, myCriteria.CurrencyFilter, myCriteria.SalesAgentFilter, myCriteria.ProjectFilter);
            mydsOutstandingARDeposit = d.DsOutstandingARDeposit;
            if (mydsOutstandingARDeposit != null)
            {
                mydtblOutstandingARDeposit = this.mydsOutstandingARDeposit.Tables["Summary"];
            }
            else
            {
                mydtblOutstandingARDeposit = null;
            }
        }

        /// <summary>
        /// Builds a one-row table describing the options for the printed report. The criteria text
        /// is each readable line followed by a newline, so lines A and B give A\nB\n. Any sort or
        /// group value not matched explicitly falls back to DebtorType.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("SortBy", typeof(String));
            dt.Columns.Add("GroupBy", typeof(String));
            dt.Columns.Add("ToDate", typeof(DateTime));
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ShowInLocalCurrency", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));

            if (this.Criteria != null)
            {
                DataRow dr = dt.NewRow();
                string CriteriaText = "";
                foreach (string c in Criteria.ReadableTextArray)
                    CriteriaText += c + "\n";

                dr["Criteria"] = CriteriaText;

                if (Criteria.SortBy == DebtorSortByOption3.DebtorCode)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption3.DebtorCode);
                }
                else if (Criteria.SortBy == DebtorSortByOption3.CompanyName)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption3.CompanyName);
                }
                else if (Criteria.SortBy == DebtorSortByOption3.SalesAgent)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption3.SalesAgent);
                }
                else if (Criteria.SortBy == DebtorSortByOption3.AreaCode)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption3.AreaCode);
                }
                else
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption3.DebtorType);
                }

                if (myCriteria.GroupBy == ARAnalysisGroupByOption3.None)
                {
                    dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption3.None);
                }
                else if (myCriteria.GroupBy == ARAnalysisGroupByOption3.DebtorCode)
                {
                    dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption3.DebtorCode);
                }
                else if (myCriteria.GroupBy == ARAnalysisGroupByOption3.DocumentAgent)
                {
                    dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption3.DocumentAgent);
                }
                else if (myCriteria.GroupBy == ARAnalysisGroupByOption3.Area)
                {
                    dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption3.Area);
                }
                else
                {
                    dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption3.DebtorType);
                }

                // The date comes from the last inquiry; before any inquiry it is DateTime's
                // default value.
                dr["ToDate"] = myReportDateTo;
                dr["ShowInLocalCurrency"] = ((myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No)));

                if (myCriteria.ShowCriteria)
                    dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.Yes);
                else
                    dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);

                dt.Rows.Add(dr);
            }
            else
            {
                // Fixed default row written when no criteria object is set.
                DataRow dr = dt.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["SortBy"] = Localizer.GetString(DebtorSortByOption3.DebtorCode);
                dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption3.None);
                dr["ToDate"] = myReportDateTo;
                dr["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);

                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataTable dtblOutstandingARDeposit
        {
            get { return mydtblOutstandingARDeposit; }
        }

        public DataSet dsOutstandingARDeposit
        {
            get { return mydsOutstandingARDeposit; }
        }

        /// <summary>
        /// Public entry to the private builder; each call builds a new data set from the last
        /// inquiry.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs a prior inquiry. It copies both tables of the stored data set, so renaming them to
        /// Master and Detail and adding columns leave the stored data untouched.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "Debtor Deposit", "Master", "Detail");
            ds.Tables.Add(dsOutstandingARDeposit.Tables["OutstandingARDeposit"].Copy());
            ds.Tables.Add(dsOutstandingARDeposit.Tables["OutstandingARDepositDetail"].Copy());
            ds.Tables["OutstandingARDeposit"].TableName = "Master";
            ds.Tables["OutstandingARDepositDetail"].TableName = "Detail";

            // Repeats the master-detail link on the copies, again without constraints, keyed on
            // DocKey and DepositDocKey.
            DataRelation drs = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["DocKey"], ds.Tables["Detail"].Columns["DepositDocKey"],  false);
            ds.Relations.Add(drs);

            // These four text columns are added to Tables[0] and filled per row below; rows keep
            // null group values when the grouping is None.
            ds.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
            // SortID gets the text of the column chosen by SortBy, for example CompanyName when
            // sorting by company name, so the report can sort on a single column whatever the
            // choice.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (this.Criteria != null)
                {
                    if (Criteria.SortBy == DebtorSortByOption3.DebtorCode)
                    {
                        dr["SortID"] = dr["DebtorCode"].ToString();
                    }
                    else if (Criteria.SortBy == DebtorSortByOption3.CompanyName)
                    {
                        dr["SortID"] = dr["CompanyName"].ToString();
                    }
                    else if (Criteria.SortBy == DebtorSortByOption3.SalesAgent)
                    {
                        dr["SortID"] = dr["SalesAgent"].ToString();
                    }
                    else if (Criteria.SortBy == DebtorSortByOption3.AreaCode)
                    {
                        dr["SortID"] = dr["AreaCode"].ToString();
                    }
                    else
                    {
                        dr["SortID"] = dr["DebtorType"].ToString();
                    }
                }

                // For each grouping, GroupID holds the code, GroupIDName the localized group label
                // plus a colon, and GroupIDDescription its description. For Area these are
                // AreaCode, the Area label and AreaDescription.
                if (Criteria.GroupBy != ARAnalysisGroupByOption3.None)
                {
                    if (Criteria.GroupBy == ARAnalysisGroupByOption3.DebtorCode)
                    {
                        dr["GroupID"] = dr["DebtorCode"];
                        dr["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption3.DebtorCode) + ":";
                        dr["GroupIDDescription"] = dr["CompanyName"].ToString();
                        dr.EndEdit();
                    }
                    else if (Criteria.GroupBy == ARAnalysisGroupByOption3.DocumentAgent)
                    {
                        dr["GroupID"] = dr["SalesAgent"];
                        dr["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption3.DocumentAgent) + ":";
                        dr["GroupIDDescription"] = dr["SalesAgentDescription"].ToString();
                        dr.EndEdit();
                    }
                    else if (Criteria.GroupBy == ARAnalysisGroupByOption3.Area)
                    {
                        dr["GroupID"] = dr["AreaCode"];
                        dr["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption3.Area) + ":";
                        dr["GroupIDDescription"] = dr["AreaDescription"].ToString();
                        dr.EndEdit();
                    }
                    else
                    {
                        dr["GroupID"] = dr["DebtorType"];
                        dr["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption3.DebtorType) + ":";
                        dr["GroupIDDescription"] = dr["DebtorTypeDescription"].ToString();
                        dr.EndEdit();
                    }
                }
            }

            // The options table and the default tables are added last, after the copied tables and
            // their relation.
            ds.Tables.Add(ReportOptions());
            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// Opens the designer on a freshly built data source, so an inquiry must have run first.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Supplies the debtor rows, each of which needs an AccNo column; Inquire passes false and
        /// InquireReportBuilder passes true. The base returns null, so a subclass has to override
        /// it.
        /// </summary>
        public virtual DataTable GetDebtorCode(bool IsGetAll)
        {
            return null;
        }
        #endregion
    }
}
