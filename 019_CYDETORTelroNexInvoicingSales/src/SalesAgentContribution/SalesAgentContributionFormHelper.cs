/*
 * Backs the sales agent contribution report form. The constructor restores the saved criteria and
 * report options, falling back to new default objects when loading fails or returns nothing.
 * Inquire runs the SalesAgentContribution query using the given dates, the criteria and the
 * commission list, then keeps the resulting DataSet and its "Master" table. GetReportDataSource
 * builds the report data from those kept tables plus a one-row option table, so Inquire must run
 * before DesignReport or GetReportDesignerDataSource. SaveSetting and SaveReportOption write the
 * criteria and options back to the same setting files.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution
{
    public class SalesAgentContributionFormHelper
    {
        /// <summary>
        /// Passed to ReportTool.DesignReport to identify this report.
        /// </summary>
        public const string ReportType = "Sales Agent Contribution";
        protected DBSetting myDBSetting;
        protected SalesAgentContributionFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Holds the "Master" table of the last inquiry, or null when that inquiry returned no
        /// DataSet.
        /// </summary>
        private DataTable mydtblSalesAgentContribution;
	    private DataSet mydsSalesAgentContribution;
	    
        /// <summary>
        /// Dates of the last Inquire call; ReportOptions prints the criteria's dates instead of
        /// these.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myEndDate;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Passed unchanged as the last argument of each inquiry; starts empty, so an inquiry
        /// before the setter is used sends an empty string.
        /// </summary>
        protected string myCommissionList="";

        public SalesAgentContributionFormCriteria Criteria
        {
            get
            {
                return myCriteria;
            }
            set
            {
                myCriteria = value;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }

        public DataTable dtblSalesAgentContribution
        {
            get
            {
                return mydtblSalesAgentContribution;
            }
        }
        public string CommissionList
        {
            get
            {
                return myCommissionList;
            }

            set
            {
                myCommissionList = value;
            }
        }
        public DataSet dsSalesAgentContribution
        {
            get
            {
                return mydsSalesAgentContribution;
            }
        }

        /// <summary>
        /// Internal, so callers go through Create, which returns the SQL subclass.
        /// </summary>
        internal SalesAgentContributionFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // Kept for the subclass, which reads its FilterAgent to limit which agents a user
            // sees.
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            try
            {
                // A failed load and a stored object of the wrong type, which makes the cast throw,
                // are both swallowed here, so the null check below supplies the default.
                myCriteria = (SalesAgentContributionFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "SalesAgentContributionFormCriteria.setting");
            }
            catch (Exception)
            {
                //Ignore Exception
            }
            if (myCriteria == null)
                myCriteria = new SalesAgentContributionFormCriteria();

            try
            {
                // Unlike the criteria, the options are loaded as a user setting without the
                // DBSetting, and fall back the same way.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SalesAgentContributionReportOption.setting");
            }
            catch (Exception)
            {
                //Ignore Exception                
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();

            
        }

        /// <summary>
        /// Only DBServerType.SQL is handled; any other server type throws ArgumentException with
        /// the type in the message.
        /// </summary>
        public static SalesAgentContributionFormHelper Create(DBSetting dbSetting)
        {
            if (dbSetting.ServerType == DBServerType.SQL)
                return new SalesAgentContributionFormHelperSQL(dbSetting);
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
        }

        /// <summary>
        /// Each call replaces the previous results, so the helper keeps just one inquiry at a time.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime endDate)
        {
            myFromDate = fromDate;
            myEndDate = endDate;
            SalesAgentContribution apAging = SalesAgentContribution.Create(myDBSetting);
            apAging.Inquire( myFromDate, myEndDate, false,
                myCriteria.SalesAgentFilter, myCriteria.IsPrintCancelled, myCriteria.ShowSalesDetail, myCriteria.ShowExpensesDetail, myCriteria.ShowCommissionsDetail, myCommissionList);

            // The query object's DataSet is kept whole, because GetReportDataSource later needs
            // its detail tables as well as "Master".
            mydsSalesAgentContribution = apAging.DsSalesAgentContribution;
            if (mydsSalesAgentContribution != null)
            {
                mydtblSalesAgentContribution = mydsSalesAgentContribution.Tables["Master"];
            }
            else
            {
                mydtblSalesAgentContribution = null;
            }
        }

        /// <summary>
        /// Writes to the same file the constructor reads, so the saved criteria come back the next
        /// time a helper is created.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "SalesAgentContributionFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "SalesAgentContributionReportOption.setting");
        }

        /// <summary>
        /// Builds a one-row table named "Report Option" that describes the active criteria in
        /// readable text for printing with the report.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblReportOption = new DataTable("Report Option");
            DataColumn dclmFilter = new DataColumn("Criteria", typeof(string));
            dtblReportOption.Columns.Add(dclmFilter);
            DataColumn DetailSortBy = new DataColumn("DetailSortBy", typeof(string));
            dtblReportOption.Columns.Add(DetailSortBy);
            DataColumn dclmFromDate = new DataColumn("FromDate", typeof(DateTime));
            dtblReportOption.Columns.Add(dclmFromDate);
            DataColumn dclmToDate = new DataColumn("ToDate", typeof(DateTime));
            dtblReportOption.Columns.Add(dclmToDate);
            DataColumn dclmShowCriteria = new DataColumn("ShowCriteria", typeof(string));
            dtblReportOption.Columns.Add(dclmShowCriteria);
            DataColumn dclmShowSalesDetail= new DataColumn("ShowSalesDetail", typeof(string));
            dtblReportOption.Columns.Add(dclmShowSalesDetail);
            DataColumn dclmShowExpensesDetail = new DataColumn("ShowExpensesDetail", typeof(string));
            dtblReportOption.Columns.Add(dclmShowExpensesDetail);
            DataColumn dclmShowCommissionsDetail = new DataColumn("ShowCommissionsDetail", typeof(string));
            dtblReportOption.Columns.Add(dclmShowCommissionsDetail);
            DataColumn dclmCancelledStatus = new DataColumn("CancelledStatus", typeof(string));
            dtblReportOption.Columns.Add(dclmCancelledStatus);

            

            // The constructor leaves the criteria non-null, but the public setter can replace
            // them.
            if (Criteria != null)
            {
                string str = "";
                DataRow dr;
                str = Criteria.ReadableText;
                dr = dtblReportOption.NewRow();

                dr["Criteria"] = str;
                // When DetailSortBy is neither option, the column is left unset and stays DBNull.
                if (Criteria.DetailSortBy == SalesAgentContributionSortByOption.DocumentNo)
                {
                    dr["DetailSortBy"] = "Document No";
                }
                else if (Criteria.DetailSortBy == SalesAgentContributionSortByOption.DocumentDate)
                {
                    dr["DetailSortBy"] = "Document Date";
                }
                // Any value other than UnCancelled or Cancelled prints as "Show All".
                if (myCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    dr["CancelledStatus"] = "Print: Show UnCancelled";
                }
                else if (myCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    dr["CancelledStatus"] = "Print: Show Cancelled";
                }
                else
                {
                    dr["CancelledStatus"] = "Print: Show All";
                }
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.EndDate;
                // Flags are printed as the strings "Yes" or "No", matching the column types
                // declared above.
                dr["ShowCriteria"] = (myCriteria.ShowCriteria == true) ? "Yes" : "No";
                dr["ShowSalesDetail"] = (myCriteria.ShowSalesDetail == true) ? "Yes" : "No";
                dr["ShowExpensesDetail"] = (myCriteria.ShowExpensesDetail == true) ? "Yes" : "No";
                dr["ShowCommissionsDetail"] = (myCriteria.ShowCommissionsDetail == true) ? "Yes" : "No";

                dtblReportOption.Rows.Add(dr);
            }
            else
            {
                DataRow dr;
                dr = dtblReportOption.NewRow();
                dr["Criteria"] = "Default criteria";
                // This fallback row leaves CancelledStatus unset, so that column is DBNull.
                dr["DetailSortBy"] = "Document No";
                
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.EndDate;
                dr["ShowCriteria"] = "No";
                dr["ShowSalesDetail"] = "No";
                dr["ShowExpensesDetail"] = "No";
                dr["ShowCommissionsDetail"] = "No";

                dtblReportOption.Rows.Add(dr);
            }
            return dtblReportOption;
        }

        /// <summary>
        /// Public entry for the report designer; it returns the same object that DesignReport
        /// builds.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Depends on Inquire having filled dsSalesAgentContribution; each detail table is added
        /// only when its Show flag is set.
        /// </summary>
        private object GetReportDataSource()
        {
            // The base dataset is given "Master" and "Detail" as its table names.
            DocumentReportDataSet expensesds = new DocumentReportDataSet(myDBSetting,
                 "Profit Loss Of Document", "Master", "Detail");
            // A DataTable can belong to only one DataSet, so a copy is added and the inquiry's own
            // tables are left as they are.
            expensesds.Tables.Add(dsSalesAgentContribution.Tables["Master"].Copy());
            expensesds.Tables["Master"].TableName = "Master";
            if (myCriteria.ShowSalesDetail == true)
            {
                // The "Main" table is renamed "SalesDetail", the name the relation below and the
                // report layout use.
                expensesds.Tables.Add(dsSalesAgentContribution.Tables["Main"].Copy());
                expensesds.Tables["Main"].TableName = "SalesDetail";
                // Detail rows are linked to master rows by SalesAgent; passing false creates no
                // constraints, so a detail row whose agent has no master row does not raise an
                // error.
                DataRelation drSalesDetail = new DataRelation("SalesDetail",

                                                    expensesds.Tables["Master"].Columns["SalesAgent"],
                                                    expensesds.Tables["SalesDetail"].Columns["SalesAgent"],
                                                    false);
                expensesds.Relations.Add(drSalesDetail);
            }
            if (myCriteria.ShowExpensesDetail == true)
            {
                expensesds.Tables.Add(dsSalesAgentContribution.Tables["ExpensesDetail"].Copy());
                expensesds.Tables["ExpensesDetail"].TableName = "ExpensesDetail";

                // Same SalesAgent link, applied to the expense rows.
                DataRelation drExpensesDetail = new DataRelation("ExpensesDetail",

                                                    expensesds.Tables["Master"].Columns["SalesAgent"],
                                                    expensesds.Tables["ExpensesDetail"].Columns["SalesAgent"],
                                                    false);
                expensesds.Relations.Add(drExpensesDetail);
            }
            if (myCriteria.ShowCommissionsDetail == true)
            {
                expensesds.Tables.Add(dsSalesAgentContribution.Tables["CommissionsDetail"].Copy());
                expensesds.Tables["CommissionsDetail"].TableName = "CommissionsDetail";

                // Same SalesAgent link, applied to the commission rows.
                DataRelation drCommissionsDetail = new DataRelation("CommissionsDetail",

                                                    expensesds.Tables["Master"].Columns["SalesAgent"],
                                                    expensesds.Tables["CommissionsDetail"].Columns["SalesAgent"],
                                                    false);
                expensesds.Relations.Add(drCommissionsDetail);
            }
            // Added after the data tables, under the name "Report Option".
            expensesds.Tables.Add(ReportOptions());
            expensesds.AddDefaultTables();
            return expensesds;
        }

        /// <summary>
        /// Builds a new data source on every call, using the results of the most recent Inquire.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

    }
}
