/*
 * Runs the asset disposal report. It loads the saved criteria and report options, falling back to
 * new defaults, and runs an inquiry through GainLossAssetDisposal. It then turns the resulting
 * data set into a Master/Detail report data source. Inquire uses the user's criteria, and
 * InquireReportBuilder uses a fixed range for the designer. One of the two must run before
 * GetReportDataSource or DesignReport, because both read the data set kept from the last inquiry.
 * The sort used in that inquiry is remembered so the SortID column can be rewritten later if the
 * criteria's sort has changed since.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
    public class GLAssetDisposalFormHelper
    {
        /// <summary>
        /// This one string is the report type key for both DocumentReportDataSet and
        /// ReportTool.DesignReport.
        /// </summary>
        public const string ReportType = "Gain Loss On Asset Disposal";

        protected DBSetting myDBSetting;
        protected GLAssetDisposalCriteria myCriteria;
        private BasicReportOption myReportOption;

        private DataTable myDtblGLAssetDisposal;
        private DataSet myDsGLAssetDisposal;

        /// <summary>
        /// Integer value of the sort option that built the SortID column in the last inquiry;
        /// FilterByReportOptions compares it with the current criteria.
        /// </summary>
        private int sortIDWhenInquiry;

        public GLAssetDisposalCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>
        /// Master table from the last inquiry, or null if that inquiry produced no data set.
        /// </summary>
        public DataTable DtblCommission
        {
            get { return myDtblGLAssetDisposal; }
        }

        /// <summary>
        /// The whole data set from the last inquiry, holding both the master and the detail tables.
        /// </summary>
        public DataSet dsOverdueLetter
        {
            get { return myDsGLAssetDisposal; }
        }
        /// <summary>
        /// createNewColumn replaces this value on every call, so it holds only the column most
        /// recently created.
        /// </summary>
        DataColumn myColumn = new DataColumn();

        internal GLAssetDisposalFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Criteria are loaded with the database setting, while report options are loaded as a
            // user setting; if either load gives null, a default object is used instead.
            myCriteria = (GLAssetDisposalCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "GLAssetDisposalCriteria.setting");
            if (myCriteria == null)
            {
                myCriteria = new GLAssetDisposalCriteria();
            }

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GLAssetDisposalReportOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "GLAssetDisposalCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "GLAssetDisposalReportOption.setting");
        }

        public void Inquire()
        {
            SqlCommand cmd = new SqlCommand();
            // Remembered so that a later change to Criteria.SortBy can be detected when the report
            // data source is built.
            sortIDWhenInquiry = (int)Criteria.SortBy;
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.BuildSQL(cmd);
            // These two parameters stay on the command and are reused by every query that
            // GainLossAssetDisposal runs with it, including the per-account sold-value queries.
            cmd.Parameters.AddWithValue("@FromDate", Criteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", Criteria.ToDate);
            GainLossAssetDisposal detailsCount = GainLossAssetDisposal.Create(myDBSetting);
            // Passing false marks this as a normal inquiry rather than a report-builder one;
            // ToDate is passed separately and is the end date for the balance figures.
            detailsCount.Inquire(cmd, false, Criteria.InLocalCurrency, Criteria.ToDate, Criteria.SortBy, myDBSetting);
            myDsGLAssetDisposal = detailsCount.GLAssetDisposalDataSet;
            if (myDsGLAssetDisposal != null)
            {
                myDtblGLAssetDisposal = myDsGLAssetDisposal.Tables[GainLossAssetDisposal.GLASSETDISPOSAL];
            }
            else
            {
                myDtblGLAssetDisposal = null;
            }
        }

        public void InquireReportBuilder()
        {
            // The designer range runs from the current fiscal year start to today, in local
            // currency, sorted by account number; sortIDWhenInquiry is set to 0 rather than taken
            // from the criteria.
            DateTime reportDate = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate;
            DateTime toDate = DateTime.Today.Date;
            sortIDWhenInquiry = 0;
            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", reportDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            GainLossAssetDisposal detailsCount = GainLossAssetDisposal.Create(myDBSetting);
            detailsCount.Inquire(cmd, true, true, toDate, AccountOptions.AccountNo, myDBSetting);
            myDsGLAssetDisposal = detailsCount.GLAssetDisposalDataSet;
            if (myDsGLAssetDisposal != null)
            {
                myDtblGLAssetDisposal = myDsGLAssetDisposal.Tables[GainLossAssetDisposal.GLASSETDISPOSAL];
            }
            else
            {
                myDtblGLAssetDisposal = null;
            }
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// If the sort option changed after the inquiry, this rewrites SortID from the matching
        /// column so the report sorts correctly without querying again. For example, an inquiry by
        /// AccountNo followed by a switch to AccountDescription copies each row's Description into
        /// SortID. A null or empty table, or any other sort option, leaves the rows untouched.
        /// </summary>
        private void FilterByReportOptions(DataTable tblDepreNetBook)
        {
            if((int)Criteria.SortBy !=  sortIDWhenInquiry)
            {
                string myField = "";

                if ((tblDepreNetBook != null) && (tblDepreNetBook.Rows.Count != 0))
                {
                    switch (Criteria.SortBy)
                    {
                        case AccountOptions.AccountNo:
                            myField = "AccNo";
                            break;
                        case AccountOptions.AccountDescription:
                            myField = "Description";
                            break;
                    }

                    if (myField != "")
                    {
                        foreach (DataRow row in tblDepreNetBook.Rows)
                        {
                            row["SortID"] = row[myField].ToString();
                        }
                    }
                }
            }
        }

        private object GetReportDataSource()
        {
            // An inquiry must have run first, since dsOverdueLetter is null until one does. The
            // tables are copied because a DataTable can belong to only one DataSet, and the copies
            // leave the inquiry's own tables and names unchanged.
            DocumentReportDataSet datasource = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            datasource.Tables.Add(dsOverdueLetter.Tables[GainLossAssetDisposal.GLASSETDISPOSAL].Copy());
            datasource.Tables.Add(dsOverdueLetter.Tables[GainLossAssetDisposal.ASSETDISPOSAL].Copy());

            datasource.Tables[GainLossAssetDisposal.GLASSETDISPOSAL].TableName = "Master";
            datasource.Tables[GainLossAssetDisposal.ASSETDISPOSAL].TableName = "Detail";
            // The depreciation account number is needed only to compute balances, so it is dropped
            // from the data given to report layouts.
            datasource.Tables["Master"].Columns.Remove("AssetDeprnAccNo");

            // Without multi-currency, the foreign currency columns are removed and
            // LocalDisposalValue takes the name DisposalValue, so a layout bound to DisposalValue
            // shows the local amount.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                datasource.Tables["Master"].Columns.Remove("CurrencyCode");
                datasource.Tables["Detail"].Columns.Remove("DisposalValue");
                datasource.Tables["Detail"].Columns.Remove("CurrencyRate");
                datasource.Tables["Detail"].Columns["LocalDisposalValue"].ColumnName = "DisposalValue";
            }
            // Passing false creates no foreign key constraint, so detail disposals whose
            // FixedAssetAccNo matches no master account row do not raise an error.
            DataRelation relation = new DataRelation("GLAssetDisposalRelation", datasource.Tables["Master"].Columns["AccNo"], datasource.Tables["Detail"].Columns["FixedAssetAccNo"],false);

            datasource.Relations.Add(relation);

            datasource.Tables.Add(ReportOptions());

            // This runs on the renamed copy, so any rewrite of SortID affects only the report
            // data, not the inquiry's data set.
            FilterByReportOptions(datasource.Tables["Master"]);

            datasource.AddDefaultTables();

            return datasource;
           
        }

        /// <summary>
        /// Builds a one-row table with the readable criteria text, "Yes" or "No" for showing
        /// criteria, and the criteria's ToDate as the report date.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblReportOption = new DataTable();
            dtblReportOption.TableName = "Report Option";

            // ======================================
            // Add additional required columns here..
            // ======================================
            this.createNewColumn(dtblReportOption, "Criteria", "Criteria", "System.String");
            this.createNewColumn(dtblReportOption, "Date", "Report Date", "System.DateTime");
            this.createNewColumn(dtblReportOption, "ShowCriteria", "Show Criteria", "System.String");

            DataRow dr = dtblReportOption.NewRow();
            dr.BeginEdit();

            // ======================================
            // Add additional required colum here..
            // ======================================
            dr["Criteria"] = this.Criteria.ReadableText;
            dr["ShowCriteria"] = (this.Criteria.IsShowCriteria == true ? "Yes" : "No");
            dr["Date"] = this.Criteria.ToDate.Date;
            dr.EndEdit();

            dtblReportOption.Rows.Add(dr);

            return dtblReportOption;
        }

        /// <summary>
        /// ColumnType is resolved with Type.GetType, so it must be a full type name such as
        /// "System.String".
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            myColumn = new System.Data.DataColumn();
            myColumn.DataType = System.Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(myColumn);
        }

        /// <summary>
        /// Builds a fresh data source from the last inquiry's data each time the designer opens.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        
        public virtual string GetParentDebtorSQL(bool IsGetAll)
        {
            return null;
        }
    }
}
