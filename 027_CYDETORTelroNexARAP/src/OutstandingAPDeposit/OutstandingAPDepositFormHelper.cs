/*
 * Drives the outstanding AP deposit report from the form side. It restores the saved criteria and
 * report options and collects creditor account numbers from a database-specific subclass. It then
 * runs an OutstandingAPDeposit inquiry and keeps its DataSet. That data is reshaped into a report
 * dataset with master and detail tables, sort and group columns, and a one-row table of report
 * options. An inquiry must run before the report data source is built, and settings are saved
 * under the same file names used when loading.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
    public class OutstandingAPDepositFormHelper
    {
        /// <summary>
        /// Name passed to the report designer to identify this report.
        /// </summary>
        public const string ReportType = "Outstanding AP Deposit";

        protected DBSetting myDBSetting;
        protected OutstandingAPDepositFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblOutstandingAPDeposit;
        private DataSet mydsOutstandingAPDeposit;
        /// <summary>
        /// As-of date of the last inquiry; ReportOptions writes it into the options table.
        /// </summary>
        private DateTime myReportDateTo;

        public OutstandingAPDepositFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable dtblOutstandingAPDeposit
        {
            get
            {
                return mydtblOutstandingAPDeposit;
            }
        }

        public DataSet dsOutstandingAPDeposit
        {
            get
            {
                return mydsOutstandingAPDeposit;
            }
        }

        /// <summary>
        /// Load failures of any kind are swallowed and fall back to a fresh criteria object with
        /// default values. A loaded object gets the current DBSetting because that field isn't
        /// serialized.
        /// </summary>
        internal OutstandingAPDepositFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                myCriteria = (OutstandingAPDepositFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "OutstandingAPDepositFormCriteria.setting");
            }
            catch (Exception)
            {
            }
            if (myCriteria == null)
                myCriteria = new OutstandingAPDepositFormCriteria(myDBSetting);
            else
                myCriteria.DBSetting = myDBSetting;

            try
            {
                // Same fallback for the per-user report options: any failure or missing file gives
                // a new BasicReportOption.
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingAPDepositReportOption.setting");
            }
            catch (Exception) //do nothing, set to default
            {
            }
            if (this.myReportOption == null)
                this.myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only SQL servers are supported; other server types throw ArgumentException.
        /// </summary>
        public static OutstandingAPDepositFormHelper Create(DBSetting dbSetting)
        {
            OutstandingAPDepositFormHelper obj;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new OutstandingAPDepositFormHelperSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            return obj;
        }

        /// <summary>
        /// Saves under the same file name the constructor loads from, so the next helper created
        /// sees these criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "OutstandingAPDepositFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "OutstandingAPDepositReportOption.setting");
        }
        #region Query For Report Engine
        /// <summary>
        /// Turns the creditor table from GetCreditorCode into a list of AccNo strings, runs a new
        /// OutstandingAPDeposit inquiry up to ToDate, and keeps its DataSet and master table. An
        /// empty creditor table still runs and takes the inquiry's no-creditor path.
        /// </summary>
        public void Inquire(DateTime ToDate)
        {
            // The base GetCreditorCode returns null, so this depends on a subclass override that
            // returns a table with an AccNo column.
            DataTable dt = GetCreditorCode(false);
            this.myReportDateTo = ToDate;
            OutstandingAPDeposit rpt;
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            arr.Capacity = (int)dt.Rows.Count;
            foreach (DataRow rw in dt.Rows)
            {
                arr.Add(rw["AccNo"].ToString());
            }
            rpt = OutstandingAPDeposit.Create(myDBSetting);
            rpt.Inquire(arr, myReportDateTo, Criteria.ShowInLocalCurrency, myCriteria.AreaFilter, myCriteria.CreditorFilter, myCriteria.CreditorTypeFilter, myCriteria.CurrencyFilter, myCriteria.PurchaseAgentFilter, myCriteria.ProjectFilter);

            this.mydsOutstandingAPDeposit = rpt.DsOutstandingAPDeposit;
            if (mydsOutstandingAPDeposit != null)
            {
                this.mydtblOutstandingAPDeposit = mydsOutstandingAPDeposit.Tables["OutstandingAPDeposit"];
            }
            else
                this.mydtblOutstandingAPDeposit = null;
        }

        /// <summary>
        /// Same flow as Inquire, but it asks GetCreditorCode for all creditors, uses the current
        /// time as the as-of date and exposes the table named Summary.
        /// </summary>
        public void InquireReportBuilder()
        {
            DataTable dt = GetCreditorCode(true);
            this.myReportDateTo = DateTime.Now;
            OutstandingAPDeposit rpt;
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            arr.Capacity = (int)dt.Rows.Count;
            foreach (DataRow rw in dt.Rows)
            {
                arr.Add(rw["AccNo"].ToString());
            }
            rpt = OutstandingAPDeposit.Create(myDBSetting);
            rpt.Inquire(arr, myReportDateTo, Criteria.ShowInLocalCurrency, myCriteria.AreaFilter, myCriteria.CreditorFilter, myCriteria.CreditorTypeFilter, myCriteria.CurrencyFilter, myCriteria.PurchaseAgentFilter, myCriteria.ProjectFilter);

            this.mydsOutstandingAPDeposit = rpt.DsOutstandingAPDeposit;
            if (mydsOutstandingAPDeposit != null)
            {
                this.mydtblOutstandingAPDeposit = mydsOutstandingAPDeposit.Tables["Summary"];
            }
            else
                this.mydtblOutstandingAPDeposit = null;
        }

        /// <summary>
        /// Builds a one-row table describing the report settings for the report layout. Criteria
        /// lines are joined with a newline after each one, and any sort or group option not matched
        /// earlier falls to the creditor type text. ToDate is the date of the last inquiry, or the
        /// default DateTime if none has run; without criteria the row holds fixed defaults.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtbl = new DataTable("Report Option");
            dtbl.Columns.Add("SortBy", typeof(String));
            dtbl.Columns.Add("GroupBy", typeof(String));
            dtbl.Columns.Add("ToDate", typeof(DateTime));
            dtbl.Columns.Add("Criteria", typeof(String));
            dtbl.Columns.Add("ShowInLocalCurrency", typeof(String));
            dtbl.Columns.Add("ShowCriteria", typeof(String));

            if (Criteria != null)
            {
                DataRow rw = dtbl.NewRow();
                String criteriaText = "";
                foreach (String s in Criteria.ReadableTextArray)
                {
                    criteriaText += s + "\n";
                }
                rw["Criteria"] = criteriaText;
                if (Criteria.SortBy == CreditorSortByOption3.CreditorCode)
                {
                    rw["SortBy"] = Localizer.GetString(CreditorSortByOption3.CreditorCode);
                }
                else if (Criteria.SortBy == CreditorSortByOption3.CompanyName)
                {
                    rw["SortBy"] = Localizer.GetString(CreditorSortByOption3.CompanyName);
                }
                else if (Criteria.SortBy == CreditorSortByOption3.DocumentAgent)
                {
                    rw["SortBy"] = Localizer.GetString(CreditorSortByOption3.DocumentAgent);
                }
                else if (Criteria.SortBy == CreditorSortByOption3.Area)
                {
                    rw["SortBy"] = Localizer.GetString(CreditorSortByOption3.Area);
                }
                else
                    rw["SortBy"] = Localizer.GetString(CreditorSortByOption3.CreditorType);

                if (Criteria.GroupBy == APAnalysisGroupByOption3.None)
                {
                    rw["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption3.None);
                }
                else if (Criteria.GroupBy == APAnalysisGroupByOption3.CreditorCode)
                {
                    rw["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption3.CreditorCode);
                }
                else if (Criteria.GroupBy == APAnalysisGroupByOption3.DocumentAgent)
                {
                    rw["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption3.DocumentAgent);
                }
                else if (Criteria.GroupBy == APAnalysisGroupByOption3.Area)
                {
                    rw["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption3.Area);
                }
                else
                    rw["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption3.CreditorType);

                rw["ToDate"] = this.myReportDateTo;
                rw["ShowInLocalCurrency"] = Criteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                if (Criteria.ShowCriteria)
                {
                    rw["ShowCriteria"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                    rw["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                dtbl.Rows.Add(rw);
            }
            else
            {
                DataRow rw = dtbl.NewRow();
                rw["Criteria"] = "Default criteria";
                rw["SortBy"] = Localizer.GetString(CreditorSortByOption3.CreditorCode);
                rw["GroupBy"] = Localizer.GetString(APAnalysisGroupByOption3.None);
                rw["ToDate"] = this.myReportDateTo;
                rw["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                rw["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                dtbl.Rows.Add(rw);
            }
            return dtbl;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Copies the inquiry's master and detail tables so report changes leave the inquiry
        /// DataSet untouched, renames them Master and Detail, and relates them by deposit key. It
        /// then adds sort and group columns filled per row from the criteria. It must be called
        /// after Inquire, since it reads dsOutstandingAPDeposit.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet rs = new DocumentReportDataSet(myDBSetting, "Creditor Deposit", "Master", "Detail");
            rs.Tables.Add(this.dsOutstandingAPDeposit.Tables["OutstandingAPDeposit"].Copy());
            rs.Tables.Add(this.dsOutstandingAPDeposit.Tables["OutstandingAPDepositDetail"].Copy());

            // The copies keep their original names, which is why they can be found by those names
            // before renaming.
            rs.Tables["OutstandingAPDeposit"].TableName = "Master";
            rs.Tables["OutstandingAPDepositDetail"].TableName = "Detail";

            DataRelation relSummaryControl = new DataRelation(
               "SummaryControlRelation",
               rs.Tables["Master"].Columns["DocKey"],
               rs.Tables["Detail"].Columns["DepositDocKey"],
            false);
            rs.Relations.Add(relSummaryControl);
            // SortID holds the text of the chosen sort column. GroupID, GroupIDName and
            // GroupIDDescription hold the group key, a localized label ending in a colon, and the
            // group's description. With grouping set to None, the group columns stay null.
            rs.Tables[0].Columns.Add("GroupID", Type.GetType("System.String"));
            rs.Tables[0].Columns.Add("GroupIDName", Type.GetType("System.String"));
            rs.Tables[0].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
            rs.Tables[0].Columns.Add("SortID", Type.GetType("System.String"));
            foreach (DataRow row in rs.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    if (Criteria.SortBy == CreditorSortByOption3.CreditorCode)
                    {
                        row["SortID"] = row["CreditorCode"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption3.CompanyName)
                    {
                        row["SortID"] = row["CompanyName"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption3.DocumentAgent)
                    {
                        row["SortID"] = row["PurchaseAgent"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption3.Area)
                    {
                        row["SortID"] = row["AreaCode"].ToString();
                    }
                    else
                        row["SortID"] = row["CreditorType"].ToString();
                }
                if (Criteria.GroupBy == APAnalysisGroupByOption3.None)
                {

                }
                else if (Criteria.GroupBy == APAnalysisGroupByOption3.CreditorCode)
                {
                    row["GroupID"] = row["CreditorCode"];
                    row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption3.CreditorCode) + ":";
                    row["GroupIDDescription"] = row["CompanyName"].ToString();
                    row.EndEdit();
                }
                else if (Criteria.GroupBy == APAnalysisGroupByOption3.DocumentAgent)
                {
                    row["GroupID"] = row["PurchaseAgent"];
                    row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption3.DocumentAgent) + ":";
                    row["GroupIDDescription"] = row["PurchaseAgentDescription"].ToString();
                    row.EndEdit();
                }
                else if (Criteria.GroupBy == APAnalysisGroupByOption3.Area)
                {
                    row["GroupID"] = row["AreaCode"];
                    row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption3.Area) + ":";
                    row["GroupIDDescription"] = row["AreaDescription"].ToString();
                    row.EndEdit();
                }
                else
                {
                    row["GroupID"] = row["CreditorType"];
                    row["GroupIDName"] = Localizer.GetString(APAnalysisGroupByOption3.CreditorType) + ":";
                    row["GroupIDDescription"] = row["CreditorTypeDescription"].ToString();
                    row.EndEdit();
                }

            }
            // The options table and the default tables are added last, after the rows have been
            // filled.
            rs.Tables.Add(ReportOptions());
            rs.AddDefaultTables();
            return rs;
        }

        public void DesignReport()
        {
            // Builds a fresh data source on each call, so the designer sees the data of the last
            // inquiry.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        #endregion

        /// <summary>
        /// Subclasses return the creditors to report on, with an AccNo column. IsGetAll is true on
        /// the report-builder path and false on the Inquire path.
        /// </summary>
        public virtual DataTable GetCreditorCode(bool IsGetAll)
        {
            return null;
        }
    }
}
