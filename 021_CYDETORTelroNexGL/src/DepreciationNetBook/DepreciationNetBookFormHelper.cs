/*
 * Loads the saved depreciation and net book value criteria and report option, runs the inquiry
 * through a DepreciationNetBook instance and reshapes its result into the data set used by the
 * report designer. Inquire or InquireReportBuilder must run before GetReportDataSource,
 * DesignReport or GetReportDesignerDataSource, since those read the stored data set. The sort in
 * effect at inquiry time is kept so that a later change to Criteria.SortBy can be applied to the
 * copied rows without querying again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.DepreciationNetBook
{
    public class DepreciationNetBookFormHelper
    {
        public const string ReportType = "Depreciation & Net Book Value";
        protected DBSetting myDBSetting;
        protected DepreciationNetBookCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable myDtblDepreciationNetBook;
        private DataSet mydsDepreciationNetBook;
        /// <summary>
        /// Integer value of Criteria.SortBy at the last inquiry; FilterByReportOptions compares
        /// against it to decide whether SortID must be rewritten.
        /// </summary>
        private int sortIDWhenInquiry;

        public DepreciationNetBookCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
        
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        
        public DataTable DtblCommission
        {
            get { return myDtblDepreciationNetBook; }
        }

        public DataSet dsOverdueLetter
        {
            get { return mydsDepreciationNetBook; }
        }

        internal DepreciationNetBookFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // A null result from either load falls back to a new default object, so both are set
            // once construction ends.
            myCriteria = (DepreciationNetBookCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DepreciationNetBookValueCriteria.setting");
            if (myCriteria == null)
                myCriteria = new DepreciationNetBookCriteria();

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DepreciationNetBookValueReportOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DepreciationNetBookValueCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "DepreciationNetBookValueReportOption.setting");
        }

        public void Inquire()
        {
            // Captured before the query so a later SortBy change on the form can be detected
            // without re-running the inquiry.
            sortIDWhenInquiry = (int)Criteria.SortBy;

            // A new, empty SearchCriteria writes its SQL into cmd, and the report date is then
            // added as a parameter on the same command.
            SearchCriteria mySearchCriteria = new SearchCriteria();
            SqlCommand cmd = new SqlCommand();
            mySearchCriteria.BuildSQL(cmd);

            cmd.Parameters.AddWithValue("@ReportDate", Criteria.ReportDate);
            DepreciationNetBook depreciationNetBook = DepreciationNetBook.Create(myDBSetting);
            depreciationNetBook.Inquire(cmd, false, Criteria.InLocalCurrency, Criteria.ReportDate, Criteria.SortBy, myDBSetting);
            mydsDepreciationNetBook = depreciationNetBook.DepreciationNetBookDataSet;

            // When the inquiry returns no data set the table is cleared too, so DtblCommission
            // never keeps a previous result.
            if (mydsDepreciationNetBook != null)
            {
                myDtblDepreciationNetBook = mydsDepreciationNetBook.Tables["DepreciationNetBook"];
            }
            else
            {
                myDtblDepreciationNetBook = null;
            }
        }

        public void InquireReportBuilder()
        {
            // Design-time inquiry: 1 January of the current year, local currency and
            // account-number sort are fixed here instead of read from Criteria, and the stored
            // sort ID is reset to 0.
            DateTime reportDate = new DateTime(DateTime.Now.Year, 1, 1);
            this.sortIDWhenInquiry = 0;
            
            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.AddWithValue("@ReportDate", reportDate);
            DepreciationNetBook depreciationNetBook = DepreciationNetBook.Create(myDBSetting);
            depreciationNetBook.Inquire(cmd, true, true, reportDate, AccountOptions.AccountNo, myDBSetting);
            mydsDepreciationNetBook = depreciationNetBook.DepreciationNetBookDataSet;

            if (mydsDepreciationNetBook != null)
            {
                myDtblDepreciationNetBook = mydsDepreciationNetBook.Tables["DepreciationNetBook"];
            }
            else
            {
                myDtblDepreciationNetBook = null;
            }
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        private void FilterByReportOptions(DataTable tblDepreNetBook)
        {
            #region GetSortID

            // Runs only when the sort chosen now differs from the one used for the query; a null
            // or empty table, or a sort other than account number or description, leaves SortID as
            // it is. Example: queried by account number, then switched to description, each row's
            // SortID becomes its Description text.
            if ((int)Criteria.SortBy != sortIDWhenInquiry)
            {
                string fieldName = "";

                if (tblDepreNetBook != null && tblDepreNetBook.Rows.Count != 0)
                {
                    switch (Criteria.SortBy)
                    {
                        case AccountOptions.AccountNo:
                            fieldName = "AccNo";
                            break;
                        case AccountOptions.AccountDescription:
                            fieldName = "Description";
                            break;
                        default:
                            break;
                    }

                    if (fieldName != "")
                    {
                        foreach (DataRow dr in tblDepreNetBook.Rows)
                        {
                            dr["SortID"] = dr[fieldName].ToString();
                        }
                    }
                }
            }
            #endregion
            
        }

        private object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Works on a copy so the rename and column removal leave the inquiry's data set
            // untouched; dsOverdueLetter is null until an inquiry has run, so calling this first
            // throws.
            ds.Tables.Add(dsOverdueLetter.Tables["DepreciationNetBook"].Copy());
            ds.Tables["DepreciationNetBook"].TableName = "Master";
            // The rename must come first, since the column is looked up through the new name
            // Master.
            ds.Tables["Master"].Columns.Remove("AssetDeprnAccNo");
            ds.Tables.Add(ReportOptions());
            FilterByReportOptions(ds.Tables["Master"]);
            ds.AddDefaultTables();
            return ds;
        }

        DataColumn myColumn = new DataColumn();
        /// <summary>
        /// Builds a one-row table named Report Option with the readable criteria text, the report
        /// date without its time part, and Yes or No for showing criteria.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable tblReportOption = new DataTable();
            tblReportOption.TableName = "Report Option";
            createNewColumn(tblReportOption, "Criteria", "Criteria", "System.String");
            createNewColumn(tblReportOption, "ReportDate", "Report Date", "System.DateTime");
            createNewColumn(tblReportOption, "ShowCriteria", "Show Criteria", "System.String");

            DataRow row = tblReportOption.NewRow();
            row.BeginEdit();

            row["Criteria"] = Criteria.ReadableText;
            row["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes":"No";
            row["ReportDate"] = Criteria.ReportDate.Date;
            
            row.EndEdit();
            tblReportOption.Rows.Add(row);
            return tblReportOption;
        }

        /// <summary>
        /// ColumnType is resolved with Type.GetType, so it needs a full name such as System.String;
        /// the shared myColumn field is replaced on each call.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(myColumn);
        }


        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        
        /// <summary>
        /// Returns null here; being virtual, a derived class can supply its own SQL.
        /// </summary>
        public virtual string GetParentDebtorSQL(bool IsGetAll)
        {
            return null;
        }
    }
}
