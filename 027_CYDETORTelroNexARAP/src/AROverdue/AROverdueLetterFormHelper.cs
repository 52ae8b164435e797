/*
 * Drives the overdue letter report: it loads and saves the user's criteria and report options,
 * runs the inquiry, and shapes the results into the data set that the report and its designer bind
 * to. Inquire or InquireReportBuilder must run first, since they fill the overdue letter data set
 * that GetReportDataSource copies. Inquire also records the sort options in force;
 * FilterByReportOptions later compares the current options with them and rebuilds sort keys on the
 * copied tables without querying again. ReportOptions and CreateNewColumn build the one-row option
 * table that sits next to the master and detail tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using DevExpress.XtraReports.Parameters;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using System.IO;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    public class AROverdueLetterFormHelper
    {
        /// <summary>
        /// Used as the report type key both for the report data set and for the report designer.
        /// </summary>
        public const string ReportType = "Overdue Letter";

        protected DBSetting myDBSetting;
        protected AROverdueLetterCriteria myCriteria;
        private BasicReportOption myReportOption;

        private DataTable mydtblDebtor;
        private DataSet mydsOverdueLetter;
        private DateTime ReportDate;
        private bool myGotCurrencyConvert;
        private DataColumn myColumn = new DataColumn();
        /// <summary>
        /// These hold the sort options, as ints, from the last inquiry; FilterByReportOptions
        /// rebuilds sort keys only when the current options differ from them.
        /// </summary>
        private int sortIDWhenInquiry;
        private int detailSortIDWhenInquiry;

        public AROverdueLetterCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public Boolean GotCurrencyConvert
        {
            get { return myGotCurrencyConvert; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable dtblDebtor
        {
            get { return mydtblDebtor; }
        }

        public DataSet dsOverdueLetter
        {
            get { return mydsOverdueLetter; }
        }

        /// <summary>
        /// Loads the last saved criteria and report option, and falls back to fresh defaults when
        /// loading returns null, so neither field is null after construction.
        /// </summary>
        internal AROverdueLetterFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // Criteria are stored against the database setting, while the report option is a plain
            // user setting; SaveSetting and SaveReportOption write back under the same names.
            myCriteria = (AROverdueLetterCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "AROverdueLetterCriteria.setting");
            if (myCriteria == null)
                myCriteria = new AROverdueLetterCriteria();

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OverdueLetterReportOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only SQL2000 servers are supported; any other server type throws ArgumentException with
        /// the type in its message.
        /// </summary>
        public static AROverdueLetterFormHelper Create(DBSetting dbSetting)
        {
            AROverdueLetterFormHelper helper;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                helper = new OverdueLetterFormHelperSQL(dbSetting);
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            return helper;
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "AROverdueLetterCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OverdueLetterReportOption.setting");
        }

        /// <summary>
        /// Runs the filtered inquiry for reportDate and keeps its result. The debtor filters and
        /// the group company rule form the WHERE text, a sales agent restriction for the current
        /// user is built separately, and both go to AROverdueLetter with the shared command.
        /// Afterwards dsOverdueLetter, dtblDebtor and GotCurrencyConvert reflect this run.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable dtblLocalCurrency)
        {
            DateTime convertDate = reportDate;
            System.Data.SqlClient.SqlCommand lCmd = new System.Data.SqlClient.SqlCommand();

            // store the off the current option for comparing up later
            this.sortIDWhenInquiry = (int)this.Criteria.SortBy;
            this.detailSortIDWhenInquiry = (int)this.Criteria.DetailSortBy;

            SearchCriteria searchCriteria = new SearchCriteria();

            // BUILD UP THE WHERE TEXT WITH THE FILTERS //
            searchCriteria.AddFilter(myCriteria.DebtorFilter);
            searchCriteria.AddFilter(myCriteria.AreaFilter);
            searchCriteria.AddFilter(myCriteria.CurrencyFilter);
            searchCriteria.AddFilter(myCriteria.DebtorTypeFilter);
            searchCriteria.AddFilter(myCriteria.SalesAgentFilter);

            // The same command object is handed to the filter SQL, to the sales agent SQL and to
            // the inquiry, so whatever they put on it travels together; @ReportDate is added to it
            // below.
            string whereTextDocFilter = searchCriteria.BuildSQL(lCmd);

            //So select "I."
            string strSalesAgentCriteriaSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(lCmd, "I.SalesAgent");


            // pass the parameters
            lCmd.Parameters.AddWithValue("@ReportDate", convertDate);

            string whereSQL = this.GetWhereSQL(whereTextDocFilter);

            AROverdueLetter overdueletter = AROverdueLetter.Create(myDBSetting);
            // The filters are passed both as WHERE text and as objects; the literal false and the
            // two sort options fill the same slots that InquireReportBuilder sets to true and to
            // fixed defaults.
            overdueletter.Inquire(whereSQL, lCmd,
                   myCriteria.DebtorFilter, myCriteria.SalesAgentFilter, myCriteria.AreaFilter,
                   myCriteria.CurrencyFilter, myCriteria.DebtorTypeFilter, reportDate, dtblLocalCurrency,
                   myCriteria.ShowGroupCompany, myCriteria.ShowSubCompany, myCriteria.ShowInLocalCurrency,
                   myCriteria.ShowPostDatedCheque, false, myCriteria.SortBy, myCriteria.DetailSortBy,myCriteria.CurrencyVisible,strSalesAgentCriteriaSQL);

            mydsOverdueLetter = overdueletter.OverdueLetterDataSet;

            ReportDate = reportDate;

            // A null data set leaves dtblDebtor null rather than keeping the previous run's table.
            if (mydsOverdueLetter != null)
                mydtblDebtor = mydsOverdueLetter.Tables["Debtor"];
            else
                mydtblDebtor = null;

            myGotCurrencyConvert = overdueletter.GotCurrencyConvert;
        }

        /// <summary>
        /// Adds the rule that leaves out group companies when ShowGroupCompany is off. For input
        /// text X with the flag off, the result is "X AND IsGroupCompany = 'F'", and empty input
        /// becomes "IsGroupCompany = 'F'". With the flag on, the text is returned unchanged,
        /// including when it is empty. sql must not be null, since its Length is read first.
        /// </summary>
        public string GetWhereSQL(string sql)
        {         
            if (sql.Length > 0)
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    sql += " AND IsGroupCompany = 'F'";
                }
                return sql;
            }
            else
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    return "IsGroupCompany = 'F'";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Runs an inquiry with fixed defaults for the report designer: the current date and time,
        /// no WHERE text, no local currency table, group companies, sub companies and post-dated
        /// cheques included, and sorting by debtor code and invoice number. It does not update
        /// ReportDate or GotCurrencyConvert.
        /// </summary>
        public void InquireReportBuilder()
        {           
            //Set all option to default to inquire
            DateTime reportDate = System.DateTime.Now;
            // Resetting the recorded sort IDs to 0 makes FilterByReportOptions rebuild sort keys
            // whenever the current criteria's options are not 0 as ints.
            this.sortIDWhenInquiry = 0;
            this.detailSortIDWhenInquiry = 0;
            System.Data.SqlClient.SqlCommand lCmd = new System.Data.SqlClient.SqlCommand();

            // pass the parameters
            lCmd.Parameters.AddWithValue("@ReportDate", reportDate);

            AROverdueLetter overdueletter = AROverdueLetter.Create(myDBSetting);
            overdueletter.Inquire("", lCmd,
                   myCriteria.DebtorFilter, myCriteria.SalesAgentFilter, myCriteria.AreaFilter,
                   myCriteria.CurrencyFilter, myCriteria.DebtorTypeFilter, reportDate, null,
                   true, true, false,
                   true, true, OverdueLetterSortOption.DebtorCode,OverdueLetterDetailSortOption.InvoiceNo,myCriteria.CurrencyVisible,"");

            mydsOverdueLetter = overdueletter.OverdueLetterDataSet;

         

            if (mydsOverdueLetter != null)
                mydtblDebtor = mydsOverdueLetter.Tables["Debtor"];
            else
                mydtblDebtor = null;
        }

        /// <summary>
        /// Returns the same data set the report uses, so designed layouts bind to the same table
        /// and column names.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Sort keys from the query only reflect the options in force at inquiry time. This
        /// rewrites SortID and DetailSortID of the given copies when the options have changed
        /// since then.
        /// </summary>
        private void FilterByReportOptions(DataTable tblDebtor, DataTable tblDoc)
        {
            // ---------- if current sort by is not the same as the last inquiry, sort by the current 
            if ((int)this.Criteria.SortBy != this.sortIDWhenInquiry)
            {
                #region if current sort by criteria is not the same as the lastest inquiry 
                
                string strField = "";

                // add the sort ID field to the debtor table
                if (tblDebtor != null && tblDebtor.Rows.Count > 0)
                {
                    // Only debtor code and debtor name have a key field; any other option leaves
                    // strField empty and SortID untouched.
                    switch (this.Criteria.SortBy)
                    {
                        case OverdueLetterSortOption.DebtorCode:
                            strField = "AccNo";
                            break;

                        case OverdueLetterSortOption.DebtorName:
                            strField = "CompanyName";
                            break;


                    }

                    if (strField != "")
                    {
                        // The key is written as text, so a debtor code sort orders by the string
                        // form of AccNo.
                        foreach (DataRow drow in tblDebtor.Rows)
                            drow["SortID"] = drow[strField].ToString();
                    }
                }
                #endregion
            }
            // ---------- if current Detail Sort by is not the same as the last inquiry, sort by the current 
            if ((int)this.Criteria.DetailSortBy != this.detailSortIDWhenInquiry)
            {
                #region if current Detail sort by criteria is not the same as the lastest inquiry 
                
                string strField = "";

                // An empty or missing detail table is skipped, so the column removal below only
                // runs when there are rows.
                if (tblDoc != null && tblDoc.Rows.Count > 0)
                {
                    // add the sort ID field to the doc table  
                    tblDoc.Columns.Remove("DetailSortID");

                    // The removed column is replaced by one whose type follows the chosen field,
                    // so sorting on it follows that type; for Age, Int32 orders 9 before 10,
                    // whereas text would put "10" first.
                    switch (this.Criteria.DetailSortBy)
                    {
                        case OverdueLetterDetailSortOption.InvoiceNo:
                            this.CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.String");
                            strField = "DocNo";
                            break;

                        case OverdueLetterDetailSortOption.InvoiceDate:
                            this.CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.DateTime");
                            strField = "DocDate";
                            break;

                        case OverdueLetterDetailSortOption.Age:
                            this.CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.Int32");
                            strField = "Age";
                            break;
                        
                        case OverdueLetterDetailSortOption.AmountDue:
                            this.CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.Decimal");
                            strField = "AmountDue";
                            break;



                    }

                    foreach (DataRow drow in tblDoc.Rows)
                        drow["DetailSortID"] = drow[strField].ToString();
                }
                #endregion

            }

        }

        /// <summary>
        /// Builds the report data set from copies of the Debtor and SubDetail tables, renamed
        /// Master and Detail, so the sort key rewrite below never touches dsOverdueLetter. This
        /// needs a prior inquiry: with no data set, the first Tables access throws.
        /// </summary>
        private object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet dataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, AROverdueLetterFormHelper.ReportType, "Master", "Detail");

            dataSet.Tables.Add(dsOverdueLetter.Tables["Debtor"].Copy());
            dataSet.Tables.Add(dsOverdueLetter.Tables["SubDetail"].Copy());
            dataSet.Tables["SubDetail"].TableName = "Detail";
            dataSet.Tables["Debtor"].TableName = "Master";

            
            // Links each debtor's AccNo to the detail rows' GroupDebtorCode. With constraints off,
            // detail rows without a matching master, or duplicate AccNo values, raise no error
            // when the relation is added.
            DataRelation relDoc = new DataRelation("OverdueLetterRelation",
                dataSet.Tables["Master"].Columns["AccNo"], dataSet.Tables["Detail"].Columns["GroupDebtorCode"], false);

            dataSet.Relations.Add(relDoc);
            dataSet.Tables.Add(this.ReportOptions());
            dataSet.AddDefaultTables();
            
            // Runs on the renamed copies, so the key rewrite acts on the Master and Detail tables
            // the report binds to.
            FilterByReportOptions(dataSet.Tables["Master"], dataSet.Tables["Detail"]);

            return dataSet;
        }

        /// <summary>
        /// Builds a one-row table named Report Option, holding the criteria text, the criteria's
        /// report date and a localized yes or no string for each flag. The ShowLocalCurrency column
        /// exists only when CurrencyVisible is true, and its value is set under the same check, so
        /// the row never writes to a missing column.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dt = new DataTable();
            dt.TableName = "Report Option";

            this.CreateNewColumn(dt, "Criteria", "Criteria", "System.String");
            this.CreateNewColumn(dt, "ReportDate", "Report Date", "System.DateTime");
            this.CreateNewColumn(dt, "ShowGroupCompany", "Show Group Company", "System.String");
            this.CreateNewColumn(dt, "ShowSubCompany", "Show Sub Company", "System.String");
            this.CreateNewColumn(dt, "IncludePostDatedCheque", "Include Post Dated Cheque", "System.String");
            if (this.Criteria.CurrencyVisible)
            {
                this.CreateNewColumn(dt, "ShowLocalCurrency", "Show Local Currency", "System.String");
            }                      
            this.CreateNewColumn(dt, "ShowCriteria", "Show Criteria", "System.String");

            DataRow dr = dt.NewRow();
            dr.BeginEdit();
            dr["Criteria"] = Criteria.ReadableText;
            dr["ReportDate"] = Criteria.ReportDate;
            dr["ShowGroupCompany"] = this.Criteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
            dr["ShowSubCompany"] = this.Criteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
            dr["IncludePostDatedCheque"] = this.Criteria.ShowPostDatedCheque ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
            if (this.Criteria.CurrencyVisible)
            {
                dr["ShowLocalCurrency"] = this.Criteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
            }            
            dr["ShowCriteria"] = this.Criteria.IsShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
            dr.EndEdit();
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Resolves the type from its full name, such as "System.Int32", and adds the new column to
        /// the table; the column is also kept in myColumn, which each call replaces. Adding a name
        /// the table already has throws, which is why FilterByReportOptions removes DetailSortID
        /// first.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            this.myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;

            dtblSelected.Columns.Add(myColumn);

        }

        /// <summary>
        /// Opens the report designer on a freshly built data source, so it reflects the latest
        /// inquiry and the current sort options.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(AROverdueLetterFormHelper.ReportType, this.GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// The base version always returns null; OverdueLetterFormHelperSQL does not override it.
        /// </summary>
        public virtual string GetParentDebtorSQL(Boolean IsGetAll)
        {
            return null;
        }
    }
}
