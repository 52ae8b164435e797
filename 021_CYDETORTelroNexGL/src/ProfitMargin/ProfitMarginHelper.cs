/*
 * Ties the profit-margin criteria and report options to the report tools. The constructor loads
 * saved criteria and options or falls back to new ones, Inquiry runs ProfitMargin and keeps its
 * DataSet, and the report methods copy that result into a report data set with a one-row option
 * table. Inquiry must run before GetReportDesignerDataSource or DesignReport, since both read
 * DsResult, which only Inquiry assigns.
 */
namespace CYDETOR.TelroNex.GL.ProfitMargin {
    public class ProfitMarginHelper {
        /// <summary>
        /// These names pick the report layout in DesignReport.
        /// </summary>
        public const string ProjectReportType = "Project Profit Margin";
        public const string DepartmentReportType = "Department Profit Margin";
        private CYDETOR.TelroNex.BasicReportOption myReportOption;
        private ProfitMarginCriteria myCriteria;
        private CYDETOR.Data.DBSetting myDBSetting;
        private System.Data.DataSet myDSResult;

        public CYDETOR.TelroNex.BasicReportOption ReportOption {
            get {
                return myReportOption;
            }
        }
        public ProfitMarginCriteria Criteria {
            get {
                return myCriteria;
            }
            set {
                myCriteria = value;
            }
        }
        public System.Data.DataSet DsResult {
            get {
                return myDSResult;
            }
        }

        public ProfitMarginHelper(CYDETOR.Data.DBSetting dbSetting) {

            try {
                // Criteria are read per database setting, while the report option below is a user
                // setting with no database argument.
                myCriteria = (ProfitMarginCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(dbSetting, "ProfitMarginCriteria.setting");
            } catch (System.Exception) {
                //it is allowed that there is no saved setting for profit margin criteria
            }

            // A failed or empty load still leaves a usable default criteria.
            if (myCriteria == null) {
                myCriteria = new ProfitMarginCriteria();
            }


            try {
                myReportOption = (CYDETOR.TelroNex.BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("ProfitMarginReportOption.setting");
            } catch (System.Exception) { }
            if (myReportOption == null)
                myReportOption = new CYDETOR.TelroNex.BasicReportOption();


            myDBSetting = dbSetting;
        }

        public void Inquiry() {
            ProfitMargin pm = ProfitMargin.Create(myDBSetting);

            pm.Inquiry(myCriteria);
            myDSResult = pm.DsResult;
        }

        /// <summary>
        /// Saves the current criteria, including date range and type, under the same file name the
        /// constructor reads.
        /// </summary>
        public void SaveSetting() {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ProfitMarginCriteria.setting");
        }

        public void SaveReportOption() {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "ProfitMarginReportOption.setting");
        }

        #region Report
        public object GetReportDesignerDataSource() {
            return GetReportDataSource();
        }

        private object GetReportDataSource() {
            CYDETOR.TelroNex.Report.DocumentReportDataSet retVal = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, myCriteria.ProfitMarginType.ToString() + " Report", ProfitMargin.MASTERTABLE);

            //Apply field mapping to DsResult.
            System.Data.DataTable dtMaster = DsResult.Tables[ProfitMargin.MASTERTABLE].Copy();
            // The Master table is copied so that renaming its column leaves DsResult, which keeps
            // ProfitMarginNo, unchanged.
            retVal.Tables.Add(dtMaster);
            dtMaster.TableName = ProfitMargin.MASTERTABLE;
            // The key column becomes ProjectNo or DepartmentNo: the enum name plus 'No', the same
            // prefix used for the data set name 'Project Report' or 'Department Report'.
            dtMaster.Columns["ProfitMarginNo"].ColumnName = myCriteria.ProfitMarginType.ToString() + "No";

            

            retVal.Tables.Add(ReportOptions());
            
            retVal.AddDefaultTables();
            
            return retVal;
        }

        public System.Data.DataTable ReportOptions() {
            System.Data.DataTable dtReportOption = new System.Data.DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(System.DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(System.DateTime));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));

            System.Data.DataRow dr = dtReportOption.NewRow();
            string criteria = "";
            // Each criteria line is followed by a newline, so the lines 'A' and 'B' give 'A\nB\n'
            // with a trailing break.
            foreach (string lineCriteria in this.Criteria.ReadableTextArray) {
                criteria += lineCriteria + "\n";
            }
            dr["Criteria"] = criteria;

            dr["FromDate"] = myCriteria.FromDate;
            dr["ToDate"] = myCriteria.ToDate;
            // ShowCriteria is stored as a 'Yes' or 'No' string rather than a boolean.
            dr["ShowCriteria"] = (this.Criteria.IsShowCriteria ? "Yes" : "No");

            dtReportOption.Rows.Add(dr);
            return dtReportOption;
        }

        /// <summary>
        /// Project is the fallback layout; only the Department type switches it.
        /// </summary>
        public void DesignReport() {
            string reportType = ProjectReportType;
            if (myCriteria.ProfitMarginType == ProfitMargin.Type.Department) {
                reportType = DepartmentReportType;
            }
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(reportType, this.GetReportDataSource(), myDBSetting);
        }


        #endregion
    }
}
