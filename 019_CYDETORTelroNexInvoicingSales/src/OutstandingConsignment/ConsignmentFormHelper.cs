/*
 * Drives the outstanding consignment form and its report. It holds the criteria and report options
 * that persist between sessions, asks the SQL subclass for the debtor codes that match the
 * debtor-level filters, and passes them to Consignment.Inquire. The resulting DataSet is kept in
 * dsConsignment. The print, preview and design paths then copy its Consignment table and a
 * single-row options table into a report data set. An inquiry must run before any report method,
 * because GetReportDataSource reads dsConsignment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraPrinting;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;
using CYDETOR.Localization;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment {

    public class ConsignmentFormHelper {


        public const string ReportType = "Outstanding Consignment";
        protected DBSetting myDBSetting;
        protected ConsignmentFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataSet mydsConsignment;

        public ConsignmentFormCriteria Criteria {
            get { return this.myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }


        public DataSet dsConsignment {
            get { return mydsConsignment; }
            set { mydsConsignment = value; }
        }

        /// <summary>
        /// Restores the user's last criteria and report option, or falls back to defaults when no
        /// setting exists.
        /// </summary>
        internal ConsignmentFormHelper() {
            myCriteria = (ConsignmentFormCriteria)PersistenceUtil.LoadUserSetting("ConsignmentFormCriteria.setting");
            if (myCriteria == null) {
                myCriteria = new ConsignmentFormCriteria();
            }
            // Any exception while loading the report option is ignored. The option then stays null
            // and a new BasicReportOption is created below.
            try {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ConsignmentReportOption.setting");
            } catch {
            }
            if (myReportOption == null) {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Same factory pattern as Consignment.Create: SQL only, and the DB setting is assigned
        /// after construction.
        /// </summary>
        public static ConsignmentFormHelper Create(DBSetting aDBSetting) {
            ConsignmentFormHelper ssah;

            if (aDBSetting.ServerType == DBServerType.SQL) {
                ssah = new ConsignmentFormHelperSQL();
            } else {
                throw new ArgumentException(string.Format("Server type: {0} not supported.", aDBSetting.ServerType));
            }

            ssah.myDBSetting = aDBSetting;
            return ssah;
        }

        /// <summary>
        /// Applies the debtor filters to get the codes. If no debtor matches, the empty list makes
        /// Consignment return empty tables rather than every debtor.
        /// </summary>
        public void Inquire(bool isShowAll) {
            DataTable debtorCodes = this.GetDebtorCode(false);
            List<string> debtorList = new List<string>(debtorCodes.Rows.Count);
            foreach (DataRow drow in debtorCodes.Rows) {
                debtorList.Add(drow["DebtorCode"].ToString());
            }
            Consignment ssa = Consignment.Create(this.myDBSetting);
            this.dsConsignment = ssa.Inquire(debtorList, isShowAll, this.myCriteria);
        }
        /// <summary>
        /// Used by the report designer: it ignores the debtor filters, but isShowAll is false, so
        /// debtors without outstanding consignment are still pruned.
        /// </summary>
        public void InquireReportBuilder() {
            DataTable debtorCodes = this.GetDebtorCode(true);
            List<string> debtorList = new List<string>(debtorCodes.Rows.Count);
            foreach (DataRow drow in debtorCodes.Rows) {
                debtorList.Add(drow["DebtorCode"].ToString());
            }
            Consignment ssa = Consignment.Create(this.myDBSetting);
            this.dsConsignment = ssa.Inquire(debtorList, false, this.myCriteria);
        }

        public void SaveSetting() {
            PersistenceUtil.SaveUserSetting(myCriteria, "ConsignmentFormCriteria.setting");
        }
        public void SaveReportOption() {
            PersistenceUtil.SaveUserSetting(myReportOption, "ConsignmentReportOption.setting");
        }

        /// <summary>
        /// Builds a one-row table that describes the options for the report layout. A null Criteria
        /// gives fixed default values instead.
        /// </summary>
        public DataTable ReportOptions() {
            //	SortBy, Criteria, ShowCriteria 
            DataTable dtableOption = new DataTable("Report Option");
            dtableOption.Columns.Add("SortBy", typeof(string));
            dtableOption.Columns.Add("Criteria", typeof(string));
            dtableOption.Columns.Add("ShowCriteria", typeof(string));

            if (this.Criteria != null) {
                DataRow dr = dtableOption.NewRow();
                string strCriteria = "";
                strCriteria = this.Criteria.ReadableText;
                dr["Criteria"] = strCriteria;

                // Matches the SortBy rule in ConsignmentFormCriteria: 0 is debtor code and
                // anything else is debtor name.
                if (this.Criteria.SortBy == 0) {
                    dr["SortBy"] = "Debtor Code";
                } else {
                    dr["SortBy"] = "Debtor Name";
                }
                dr["ShowCriteria"] = (this.myCriteria.ShowCriteria ? "Yes" : "No");
                dtableOption.Rows.Add(dr);
            } else {
                DataRow dr = dtableOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["SortBy"] = "Debtor Code";
                dr["ShowCriteria"] = "No";
                dtableOption.Rows.Add(dr);
            }

            return dtableOption;
        }

        public object GetReportDesignerDataSource() {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Requires dsConsignment to be filled by Inquire or InquireReportBuilder first. Only the
        /// Consignment table is passed on; the debtor columns reach the report through C.* in the
        /// consignment query.
        /// </summary>
        public object GetReportDataSource() {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Consignment Master", "Consignment Detail");
            // Copy is needed because a DataTable can belong to only one DataSet, and the original
            // remains in dsConsignment, where it takes part in the relation.
            dataSet.Tables.Add(this.dsConsignment.Tables["Consignment"].Copy());
            dataSet.Tables.Add(this.ReportOptions());
            dataSet.AddDefaultTables();
            return dataSet;
        }

        public void PrintReport(bool useDefaultReport) {
            // The two string arguments are passed to ReportInfo unchanged; the criteria's readable
            // text goes along with the report title.
            ReportInfo aInfo = new ReportInfo(Localizer.GetString(OutstandingConsignmentStringId.OutstandingConsignmentReport), "INV_SALES_REPORT_OUTCSGN_PRINT", "INV_SALES_REPORT_OUTCSGN_EXPORT", this.Criteria.ReadableText);
            ReportTool.PrintReport(ReportType, this.GetReportDataSource(), myDBSetting, useDefaultReport, this.myReportOption, aInfo);
        }

        //Preview report
        public void PreviewReport(bool useDefaultReport) {
            ReportInfo aInfo = new ReportInfo(Localizer.GetString(OutstandingConsignmentStringId.OutstandingConsignmentReport), "INV_SALES_REPORT_OUTCSGN_PRINT", "INV_SALES_REPORT_OUTCSGN_EXPORT", this.Criteria.ReadableText);
            ReportTool.PreviewReport(ReportType, this.GetReportDataSource(), myDBSetting, useDefaultReport, false, this.myReportOption, aInfo);
        }
        //Design report
        public void DesignReport() {
            ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Subclasses return a table with a DebtorCode column. Both Inquire methods read that
        /// column and do not check for null.
        /// </summary>
        public virtual DataTable GetDebtorCode(bool IsGetAll) {
            return null;
        }
    }

    public class ConsignmentFormHelperSQL : ConsignmentFormHelper {
        /// <summary>
        /// Collects only the debtor-level filters, all aliased "C". BuildSQL receives the same
        /// command that GetDebtorCode later runs, so any parameters it adds are attached to that
        /// command.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd) {
            SearchFilter.SearchCriteria crt = new SearchFilter.SearchCriteria();
            crt.AddFilter(this.myCriteria.DebtorFilter);
            crt.AddFilter(this.myCriteria.AreaFilter);
            crt.AddFilter(this.myCriteria.CurrencyFilter);
            crt.AddFilter(this.myCriteria.DebtorTypeFilter);
            crt.AddFilter(this.myCriteria.SalesAgentFilter);

            // An empty result means no debtor filter is set, and no WHERE clause is added.
            string result = crt.BuildSQL(cmd);

            if (result.Length > 0) {
                return "WHERE " + result;
            }
            return "";
        }

        /// <summary>
        /// IsGetAll true selects every code in vDebtor. False restricts the codes to the debtor,
        /// area, currency, debtor type and sales agent filters.
        /// </summary>
        public override DataTable GetDebtorCode(bool IsGetAll) {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            string sql = "SELECT DebtorCode FROM vDebtor C ";

            if (IsGetAll != true) {
                sql += this.GetWhereSQL(sqlCmd);
            }
            sqlCmd.CommandText = sql;
            SqlDataAdapter myAdapter = new SqlDataAdapter(sqlCmd);
            DataTable dtableDebtor = new DataTable();
            sqlConn.Open();

            // After DataError.HandleSqlException the method does not rethrow, so it returns
            // whatever rows were filled, possibly none. The finally block closes and disposes the
            // connection in both cases.
            try {
                myAdapter.Fill(dtableDebtor);
            } catch (SqlException e) {
                DataError.HandleSqlException(e);
            } finally {
                sqlConn.Close();
                sqlConn.Dispose();
            }
            return dtableDebtor;
        }
    }
}
