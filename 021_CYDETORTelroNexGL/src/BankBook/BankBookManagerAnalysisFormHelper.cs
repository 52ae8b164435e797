/*
 * Runs the bank book manager analysis through BankBookManagerAnalysis2 and turns its DataSet into
 * a data source for the report designer. The constructor loads the saved criteria and report
 * options and falls back to new instances when loading fails or returns null. Inquire stores the
 * end date in myEndDate and keeps the result set, and ReportOptions later reads that same date.
 * GetReportDataSource reads dsBankBookManagerAnalysis directly, so an inquiry must run before it.
 * Both public report methods make that inquiry first.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL.BankBook2;

namespace CYDETOR.TelroNex.GL.BankBook
{
    public class BankBookManagerAnalysisFormHelper
    {
        public const string ReportType = "Bank Book Manager Analysis";

        protected DBSetting myDBSetting;

        protected BankBookManagerAnalysisFormCriteria myCriteria;
        public BankBookManagerAnalysisFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        private BasicReportOption myReportOption;
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        private DataTable mydtblBankBookManagerAnalysis;
        public DataTable dtblBankBookManagerAnalysis
        {
            get { return mydtblBankBookManagerAnalysis; }
        }

        private DataSet mydsBankBookManagerAnalysis;
        public DataSet dsBankBookManagerAnalysis
        {
            get { return mydsBankBookManagerAnalysis; }
        }

        protected DateTime myEndDate;

        #region Constructor

        /// <summary>
        /// Exceptions from loading are swallowed on purpose, so a missing or unreadable setting
        /// file gives default criteria or options instead of a failed construction.
        /// </summary>
        internal BankBookManagerAnalysisFormHelper(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            try
            {
                this.myCriteria = (BankBookManagerAnalysisFormCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "BankBookManagerAnalysisFormCriteria.setting");
            }
            catch (Exception)
            {
            }

            if (this.myCriteria == null)
            {
                this.myCriteria = new BankBookManagerAnalysisFormCriteria();
            }

            try
            {
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("BankBookManagerAnalysisReportOption.setting");
            }
            catch (Exception)
            {
            }

            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        public static BankBookManagerAnalysisFormHelper Create(DBSetting dbSetting)
        {
            BankBookManagerAnalysisFormHelper result = null;
            // Only MSSQL builds a helper. Any other server type goes to
            // ThrowServerTypeNotSupportedException, and result stays null in that branch.
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                result = new BankBookManagerAnalysisFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return result;
        }
        #endregion

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "BankBookManagerAnalysisFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "BankBookManagerAnalysisReportOption.setting");
        }

        /// <summary>
        /// The date is kept in myEndDate so that ReportOptions can report it later. The exposed
        /// table is "BankBookManagerAnalysis", and it is reset to null when no DataSet comes back,
        /// so a stale table from an earlier call is never kept.
        /// </summary>
        public void Inquire(DateTime ToDate)
        {
            myEndDate = ToDate;

            BankBookManagerAnalysis2 bankBookManagerAnalysis2 = BankBookManagerAnalysis2.Create(myDBSetting);
            bankBookManagerAnalysis2.Inquire(myEndDate);
            this.mydsBankBookManagerAnalysis = bankBookManagerAnalysis2.DsBankBookManagerAnalysis;
            if (this.mydsBankBookManagerAnalysis != null)
            {
                this.mydtblBankBookManagerAnalysis = mydsBankBookManagerAnalysis.Tables["BankBookManagerAnalysis"];
            }
            else
            {
                this.mydtblBankBookManagerAnalysis = null;
            }
        }

        /// <summary>
        /// This uses the current date and time instead of the criteria date, so the time of day is
        /// passed on as well. It exposes the "Summary" table rather than "BankBookManagerAnalysis".
        /// </summary>
        public void InquireReportBuilder()
        {
            myEndDate = System.DateTime.Now;

            BankBookManagerAnalysis2 bankBookManagerAnalysis2 = BankBookManagerAnalysis2.Create(myDBSetting);
            bankBookManagerAnalysis2.Inquire(myEndDate);
            this.mydsBankBookManagerAnalysis = bankBookManagerAnalysis2.DsBankBookManagerAnalysis;
            if (this.mydsBankBookManagerAnalysis != null)
            {
                this.mydtblBankBookManagerAnalysis = mydsBankBookManagerAnalysis.Tables["Summary"];
            }
            else
            {
                this.mydtblBankBookManagerAnalysis = null;
            }
        }

        /// <summary>
        /// Builds a one-row table describing the run. ToDate comes from the last inquiry, so before
        /// any inquiry it is DateTime.MinValue, the default value of the field. The null branch
        /// matters because the Criteria setter accepts null.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtbl = new DataTable("Report Option");
            dtbl.Columns.Add("ToDate", typeof(DateTime));
            dtbl.Columns.Add("Criteria", typeof(string));
            dtbl.Columns.Add("ShowCriteria", typeof(string));

            if (this.Criteria != null)
            {
                DataRow row = dtbl.NewRow();

                string criteria = "";
                criteria = this.Criteria.ReadableText;

                row["Criteria"] = criteria;

                row["ToDate"] = myEndDate;

                if (this.myCriteria.IsShowCriteria)
                {
                    row["ShowCriteria"] = "Yes";
                }
                else
                {
                    row["ShowCriteria"] = "No";
                }
                dtbl.Rows.Add(row);
            }
            else
            {
                DataRow row = dtbl.NewRow();
                row["Criteria"] = "Default criteria";
                row["ToDate"] = myEndDate;
                row["ShowCriteria"] = "No";

                dtbl.Rows.Add(row);
            }
            return dtbl;
        }

        #region Report

        /// <summary>
        /// The inquiry runs with the saved criteria date, so the data always reflects the current
        /// ToDate before the source is built.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            this.Inquire(myCriteria.ToDate);

            return this.GetReportDataSource();
        }

        private object GetReportDataSource()
        {
            Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(this.myDBSetting, ReportType, "Master");
            // Tables are copied because a DataTable can belong to only one DataSet. Copying also
            // means the renames below leave the helper's own DataSet unchanged.
            ds.Tables.Add(dsBankBookManagerAnalysis.Tables["BankBookManagerAnalysis"].Copy());

            // The number of source tables decides which detail tables are copied. Two tables bring
            // in the issued cheques, and three also bring in the received cheques.
            if (dsBankBookManagerAnalysis.Tables.Count > 1)
            {
                ds.Tables.Add(dsBankBookManagerAnalysis.Tables["PDChequeIssuedDetail"].Copy());
            }

            if (dsBankBookManagerAnalysis.Tables.Count > 2)
            {
                ds.Tables.Add(dsBankBookManagerAnalysis.Tables["PDChequeReceivedDetail"].Copy());
            }

            // The master table is renamed to "Master", which is the name the relations below look
            // up.
            ds.Tables["BankBookManagerAnalysis"].TableName = "Master";

            if (ds.Tables.Count > 1)
            {
                ds.Tables["PDChequeIssuedDetail"].TableName = "PDChequeIssued";
            }

            if (ds.Tables.Count > 2)
            {
                ds.Tables["PDChequeReceivedDetail"].TableName = "PDChequeReceived";
            }

            // Each relation links a master bank account row to its cheque detail rows through
            // BankAccount. The false argument creates no constraints, so a detail row without a
            // matching master row does not fail.
            if (ds.Tables.IndexOf("PDChequeIssued") >= 0)
            {
                DataRelation relation = new DataRelation("PDChequeIssuedDetail", ds.Tables["Master"].Columns["BankAccount"], ds.Tables["PDChequeIssued"].Columns["BankAccount"], false);
                ds.Relations.Add(relation);
            }

            if (ds.Tables.IndexOf("PDChequeReceived") >= 0)
            {
                DataRelation relation = new DataRelation("PDChequeReceivedDetail", ds.Tables["Master"].Columns["BankAccount"], ds.Tables["PDChequeReceived"].Columns["BankAccount"], false);
                ds.Relations.Add(relation);
            }

            // The report option row is added after the data tables, and then the default tables of
            // the DocumentReportDataSet are appended.
            ds.Tables.Add(this.ReportOptions());

            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// The data is refreshed with the criteria date before the designer opens, so the designer
        /// receives the same data source as GetReportDesignerDataSource.
        /// </summary>
        public void DesignReport()
        {
            this.Inquire(myCriteria.ToDate);

            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, this.GetReportDataSource(), this.myDBSetting);
        }
        #endregion
    }
}
