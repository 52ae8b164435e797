/*
 * Connects the report form to the profit and loss calculation and to report output. The
 * constructor loads the saved criteria and report options, and uses defaults when loading fails.
 * Inquire runs the calculation with the form's dates and the stored criteria. InquireReportBuilder
 * runs it with default dates for the designer. The report data source combines a copy of the
 * resulting main table, renamed Master, with a one-row options table and the default tables. An
 * inquire call must come before GetReportDesignerDataSource or DesignReport, since both read the
 * stored dataset.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections.Generic;
using CYDETOR.Misc;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss
{
    public class TransactionalProfitAndLossFormHelper
    {
        /// <summary>
        /// Passed as the report type name to DocumentReportDataSet and to ReportTool.DesignReport.
        /// </summary>
        public const string ReportType = "Transactional Profit And Loss";

        #region Private Members
        protected DBSetting myDBSetting;
        protected TransactionalProfitAndLossFormCriteria myCriteria;
        BasicReportOption myReportOption;
        /// <summary>
        /// Null until an inquire call stores the calculation's dataset.
        /// </summary>
        DataSet mydsTransactionalProfitAndLoss;        
        DateEdit myFromDate;
        DateEdit myToDate;

        //Master
        protected DataTable myMasterDataTable;
        #endregion

        #region Attribute
        public TransactionalProfitAndLossFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable MasterDataTable
        {
            get { return myMasterDataTable; }
            set { myMasterDataTable = value; }
        }

        #endregion

        public DataSet dsTransactionalProfitAndLoss
        {
            get { return mydsTransactionalProfitAndLoss; }
        }

        #region Constructors
        /// <summary>
        /// Any exception while loading, including a failed cast, is swallowed, and a null result
        /// falls back to defaults. After construction, both criteria and report option are
        /// therefore non-null.
        /// </summary>
        internal TransactionalProfitAndLossFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                myCriteria = (TransactionalProfitAndLossFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "TransactionalProfitAndLossFormCriteria.setting");
            }
            catch (Exception)
            { }

            if ( myCriteria == null)
            {
                myCriteria = new TransactionalProfitAndLossFormCriteria();
            }

            try
            {
                // The report option is saved as a user setting with no DB setting, while the
                // criteria are saved per DB setting.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("TransactionalProfitAndLossReportOption.setting");
            }
            catch (Exception)
            { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only SQL server types get an instance. Any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static TransactionalProfitAndLossFormHelper Create(DBSetting dbSetting)
        {
            TransactionalProfitAndLossFormHelper instance = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                instance = new TransactionalProfitAndLossFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return instance;
        }
        #endregion

        #region Save Setting

        /// <summary>
        /// Writes the current criteria, including the dates copied in by Inquire, to the same file
        /// name the constructor reads.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "TransactionalProfitAndLossFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "TransactionalProfitAndLossReportOption.setting");
        }
        #endregion

        #region Inquire
        /// <summary>
        /// Inquires the data for the given date range.
        /// </summary>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        public void Inquire(DateEdit fromDate, DateEdit toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;

            // The criteria setters drop the time of day, so the report options show only the date
            // part. The DateEdit controls themselves are passed on to the calculation.
            myCriteria.FromDate = fromDate.DateTime;
            myCriteria.ToDate = toDate.DateTime;

            TransactionalProfitAndLoss transactionalProfitAndLoss = TransactionalProfitAndLoss.Create(myDBSetting);

            transactionalProfitAndLoss.Inquire(myFromDate, myToDate, myCriteria.ProjectNoFilter, myCriteria.DepartmentNoFilter, myCriteria.ShowTransactionDescription, myCriteria.ShowDEAccDescription);

            mydsTransactionalProfitAndLoss = transactionalProfitAndLoss.DsTransactionalProfitAndLoss;

            // MasterDataTable is kept in step with the dataset: it is the main table, or null when
            // there is no dataset.
            if (mydsTransactionalProfitAndLoss != null)
            {
                myMasterDataTable = mydsTransactionalProfitAndLoss.Tables[TransactionalProfitAndLoss.TRANSACTIONALPROFITANDLOSSTABLENAME];
            }
            else
            {
                myMasterDataTable = null;
            }
        }

        /// <summary>
        /// Uses January 1 of the current year as the from date, moved up to the fiscal actual data
        /// start date when that is later. The to date is today. For example, if data starts in
        /// March of the current year, the from date becomes that March date. These dates are not
        /// copied into the criteria, so ReportOptions still shows the criteria's stored dates.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = new DateEdit();            
            myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime actualStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < actualStartDate)
            {
                myFromDate.DateTime = actualStartDate;
            }

            myToDate = new DateEdit();            
            myToDate.DateTime = DateTime.Now.Date;
            
            TransactionalProfitAndLoss transactionalProfitAndLoss = TransactionalProfitAndLoss.Create(myDBSetting);

            transactionalProfitAndLoss.Inquire(myFromDate, myToDate, myCriteria.ProjectNoFilter, myCriteria.DepartmentNoFilter, myCriteria.ShowTransactionDescription, myCriteria.ShowDEAccDescription);
            mydsTransactionalProfitAndLoss = transactionalProfitAndLoss.DsTransactionalProfitAndLoss;

            if (mydsTransactionalProfitAndLoss != null)
            {
                myMasterDataTable = mydsTransactionalProfitAndLoss.Tables[TransactionalProfitAndLoss.TRANSACTIONALPROFITANDLOSSTABLENAME];
            }
            else
            {
                myMasterDataTable = null;
            }
        }

       #endregion

        #region Report

        /// <summary>
        /// Builds a table named "Report Option" with exactly one row, holding the dates, the
        /// criteria text, the show-criteria flag, the title and the two filter captions.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable rptOpt = new DataTable("Report Option");

            rptOpt.Columns.Add("FromDate", typeof(DateTime));
            rptOpt.Columns.Add("ToDate", typeof(DateTime));
            rptOpt.Columns.Add("Criteria", typeof(string));
            rptOpt.Columns.Add("ShowCriteria", typeof(string));
            rptOpt.Columns.Add("ReportTitle", typeof(string));
            rptOpt.Columns.Add("ProjectTitle", typeof(string));
            rptOpt.Columns.Add("DepartmentTitle", typeof(string));

            if (Criteria != null)
            {
                DataRow row = rptOpt.NewRow();

                string critStr = "";
                // Each readable criteria line is followed by a newline, trailing one included:
                // lines X and Y give "X\nY\n".
                foreach (string s in Criteria.ReadableTextArray)
                {
                    critStr = critStr + s + "\n";
                }
                row["Criteria"] = critStr;
                row["FromDate"] = myCriteria.FromDate;
                row["ToDate"] = myCriteria.ToDate;

                // The flag is stored as the text "Yes" or "No", since the column is a string
                // column.
                if (myCriteria.IsShowCriteria)
                {
                    row["ShowCriteria"] = "Yes";
                }
                else
                {
                    row["ShowCriteria"] = "No";
                }

                row["ReportTitle"] = myCriteria.ReportTitle;
                row["ProjectTitle"] = BuildFilterString(myCriteria.ProjectNoFilter, "Project:");
                row["DepartmentTitle"] = BuildFilterString(myCriteria.DepartmentNoFilter, "Department:");
                rptOpt.Rows.Add(row);
            }
            else
            {

                DataRow row = rptOpt.NewRow();
                row["Criteria"] = "Default criteria";
                row["FromDate"] = myCriteria.FromDate;
                row["ToDate"] = myCriteria.ToDate;
                row["ShowCriteria"] = "No";
                row["ReportTitle"] = myCriteria.ReportTitle;
                row["ProjectTitle"] = BuildFilterString(myCriteria.ProjectNoFilter, "Project:");
                row["DepartmentTitle"] = BuildFilterString(myCriteria.DepartmentNoFilter, "Department:");
                rptOpt.Rows.Add(row);
            }

            return rptOpt;

        }

        /// <summary>
        /// A null filter, a None type, or a Range with a missing bound gives an empty string. A
        /// Range gives "Project: 100 - 200". A list gives its items comma-separated, as in
        /// "Project: P1,P2". An empty list gives the prefix followed by a single space.
        /// </summary>
        public string BuildFilterString(Filter filter,  string preTxt)
        {
            if (filter == null)
                return "";

            if (filter.Type == FilterType.None)
                return "";

            if (filter.Type == FilterType.Range)
            {
                if ((filter.To == null) || (filter.From == null))
                {
                    return "";
                }
                else
                {
                    return preTxt + " " + filter.From.ToString() + " - " + filter.To.ToString();
                }
            }

            if (filter.Type == FilterType.ListItems)
            {
                string pretext = preTxt + " ";
                for (int i = 0; i < filter.Count; i++)
                {
                    pretext = pretext +  filter[i].ToString() + ",";
                }
                // Removes the comma left after the last item.
                if( pretext.EndsWith(",") )
                    pretext = pretext.Remove(pretext.Length - 1, 1);

                return pretext;
            }
            return "";

        }

        public object GetReportDesignerDataSource()
         {
             return GetReportDataSource();
         }

        /// <summary>
        /// The main table is copied so that renaming it to Master does not rename the helper's own
        /// table. The dataset must not be null, so an inquire call has to come first.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            result.Tables.Add(dsTransactionalProfitAndLoss.Tables[TransactionalProfitAndLoss.TRANSACTIONALPROFITANDLOSSTABLENAME].Copy());
            result.Tables[TransactionalProfitAndLoss.TRANSACTIONALPROFITANDLOSSTABLENAME].TableName = "Master";
            result.Tables.Add(ReportOptions());
            result.AddDefaultTables();

            return result;
        }
        

        public void DesignReport()
        {
            // Opens the designer for this report type, using freshly built data from the last
            // inquiry.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        #endregion
    }
}
