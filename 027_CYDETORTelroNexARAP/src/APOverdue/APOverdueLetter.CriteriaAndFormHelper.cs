/*
 * Holds the choices for an AP overdue letter report and turns them into the data a report prints
 * from or is designed against. APOverdueLetterCriteria stores the creditor filters, display flags
 * and sort choices, and supplies the readable option text that its ReportCriteria base combines.
 * APOverdueLetterFormHelper loads saved criteria and report options when built, and Inquire (or
 * InquireReportBuilder, with fixed settings) builds the query and passes it to APOverdueLetter.
 * The helper keeps the resulting data set, and GetReportDataSource copies it into a master-detail
 * set with an options table. One of the two inquiry methods must run before GetReportDataSource or
 * DesignReport, because they read dsOverdueLetter without a null check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Inquiry.UserControls;

namespace CYDETOR.TelroNex.ARAP.APOverdue
{
    /// <summary>
    /// Serializable; the helper saves and restores instances through PersistenceUtil under the name
    /// APOverdueLetterCriteria.setting.
    /// </summary>
    [Serializable]
    public class APOverdueLetterCriteria : ReportCriteria
    {
        /// <summary>
        /// Each filter targets a column of the Creditor table and has a localized caption and an
        /// input control type. Inquire feeds all five into the SQL, and GetFilterOptionsText turns
        /// them into readable lines.
        /// </summary>
        private SearchFilter.Filter myCreditorFilter = new SearchFilter.Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor);
        private SearchFilter.Filter myPurchaseAgentFilter = new SearchFilter.Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        private SearchFilter.Filter myAreaFilter = new SearchFilter.Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private SearchFilter.Filter myCurrencyFilter = new SearchFilter.Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private SearchFilter.Filter myCreditorTypeFilter = new SearchFilter.Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);

        /// <summary>
        /// Sort choice for creditors. In the option text, 0 means code and any other value means
        /// name. FilterByReportOptions maps 0 to AccNo and 1 to CompanyName, and leaves SortID
        /// untouched for any other value.
        /// </summary>
        private int mySortBy;
        /// <summary>
        /// Detail sort choice: 0 invoice number, 1 invoice date, 2 age, 3 amount due. Any other
        /// value adds no text line.
        /// </summary>
        private int myDetailSortBy;

        private bool myPostDatedCheque = true; // Be default, Include Cheque-in-hand
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myShowInLocalCurrency;
        private string myLocalCurrencyInfo;
        private DateTime myReportDate;
        private DataTable myLocalCurrencyTable;
        private UCLocalCurrency myLocalCurrencyUC;
        private bool myShowCriteriaInReport = true;
        private ArrayList arrReadableTextList = new ArrayList();
        /// <summary>
        /// Decides whether the local-currency flag is listed in the option text and whether
        /// ReportOptions adds a ShowLocalCurrency column.
        /// </summary>
        private bool myCurrencyVisible = true;
        private bool myBasicView = true;

        /// <summary>
        /// The setter drops the time of day, so an assigned value of 14:30 on some day is stored as
        /// midnight of that day.
        /// </summary>
        public DateTime ReportDate { get { return myReportDate; } set { myReportDate = value.Date; } }
        public DataTable LocalCurrencyTable { get { return myLocalCurrencyTable; } set { myLocalCurrencyTable = value; } }
        public SearchFilter.Filter CreditorFilter { get { return myCreditorFilter; } set { myCreditorFilter = value; } }
        public SearchFilter.Filter PurchaseAgentFilter { get { return myPurchaseAgentFilter; } set { myPurchaseAgentFilter = value; } }
        public SearchFilter.Filter AreaFilter { get { return myAreaFilter; } set { myAreaFilter = value; } }
        public SearchFilter.Filter CurrencyFilter { get { return myCurrencyFilter; } set { myCurrencyFilter = value; } }
        public SearchFilter.Filter CreditorTypeFilter { get { return myCreditorTypeFilter; } set { myCreditorTypeFilter = value; } }
        public UCLocalCurrency LocalCurrencyUC { get { return myLocalCurrencyUC; } set { myLocalCurrencyUC = value; } }

        public int SortBy { get { return mySortBy; } set { mySortBy = value; } }
        public int DetailSortBy { get { return myDetailSortBy; } set { myDetailSortBy = value; } }
        public bool showCriteriaInReport { get { return myShowCriteriaInReport; } set { myShowCriteriaInReport = value; } }
        public bool ShowGroupCompany { get { return myShowGroupCompany; } set { myShowGroupCompany = value; } }
        public bool ShowSubCompany { get { return myShowSubCompany; } set { myShowSubCompany = value; } }
        public bool ShowPostDatedCheque { get { return myPostDatedCheque; } set { myPostDatedCheque = value; } }
        public bool ShowInLocalCurrency { get { return myShowInLocalCurrency; } set { myShowInLocalCurrency = value; } }
        public string localCurrencyInfo { get { return myLocalCurrencyInfo; } set { myLocalCurrencyInfo = value; } }
        public bool CurrencyVisible { get { return myCurrencyVisible; } set { myCurrencyVisible = value; } }
        public bool BasicView { get { return myBasicView; } set { myBasicView = value; } }

        /// <summary>
        /// Starts from the base list and adds the report date. It then adds each filter's readable
        /// text only when that text is non-empty, in the order creditor, purchase agent, area,
        /// creditor type, currency.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList arrList = base.GetFilterOptionsText();

            arrList.Add(Localizer.GetString(ARAPStringId.ReportDate, myReportDate.ToLongDateString()));

            String arStr = myCreditorFilter.BuildReadableText(false);
            if (arStr.Length > 0)
                arrList.Add(arStr);

            arStr = myPurchaseAgentFilter.BuildReadableText(false);
            if (arStr.Length > 0)
                arrList.Add(arStr);

            arStr = myAreaFilter.BuildReadableText(false);
            if (arStr.Length > 0)
                arrList.Add(arStr);

            arStr = myCreditorTypeFilter.BuildReadableText(false);
            if (arStr.Length > 0)
                arrList.Add(arStr);

            arStr = myCurrencyFilter.BuildReadableText(false);
            if (arStr.Length > 0)
                arrList.Add(arStr);

            return arrList;
        }

        /// <summary>
        /// The three yes/no lines for group company, sub company and post-dated cheques are always
        /// added. The local-currency flag line is added only when CurrencyVisible is set, but the
        /// currency info line depends only on ShowInLocalCurrency, so it can appear without the
        /// flag line.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList arrList = base.GetOtherOptionsText();

            arrList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            arrList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            arrList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludePostDatedCheque), ShowPostDatedCheque));

            if (myCurrencyVisible)
            {
                arrList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
            }

            if (myShowInLocalCurrency)
            {
                arrList.Add(Localizer.GetString(ARAPStringId.CurrencyInfo, myLocalCurrencyInfo));
            }

            return arrList;
        }

        /// <summary>
        /// Adds one sort line for creditors and, when DetailSortBy is 0 to 3, one line naming the
        /// detail sort key.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList arrList = base.GetReportOptionsText();

            if (mySortBy == 0)
                arrList.Add(GetSortByText(Localizer.GetString(ARAPStringId.CreditorCode)));
            else
                arrList.Add(GetSortByText(Localizer.GetString(ARAPStringId.CreditorName)));

            switch (myDetailSortBy)
            {
                case 0:
                    arrList.Add(Localizer.GetString(ARAPStringId.DetailSortBy, Localizer.GetString(ARAPStringId.InvoiceNo)));
                    break;
                case 1:
                    arrList.Add(Localizer.GetString(ARAPStringId.DetailSortBy, Localizer.GetString(ARAPStringId.InvoiceDate)));
                    break;
                case 2:
                    arrList.Add(Localizer.GetString(ARAPStringId.DetailSortBy, Localizer.GetString(ARAPStringId.Age)));
                    break;
                case 3:
                    arrList.Add(Localizer.GetString(ARAPStringId.DetailSortBy, Localizer.GetString(ARAPStringId.AmountDue)));
                    break;
            }

            return arrList;
        }
    }

    /// <summary>
    /// Runs the overdue letter inquiry for a database setting and prepares master-detail data for
    /// printing or the report designer.
    /// </summary>
    public class APOverdueLetterFormHelper
    {

        /// <summary>
        /// Passed both to DocumentReportDataSet and to the report designer as the report type name.
        /// </summary>
        public const string ReportType = "Overdue Letter";
        protected DBSetting myDBSetting;
        protected APOverdueLetterCriteria myCriteria;
        CYDETOR.TelroNex.BasicReportOption myReportOption;

        private DataTable mydtblCreditor = null;
        private DataSet mydsOverdueLetter = null;
        private DateTime ReportDate;
        /// <summary>
        /// Copied from APOverdueLetter after Inquire. InquireReportBuilder does not update it.
        /// </summary>
        private bool myGotCurrencyConvert;
        /// <summary>
        /// These two fields record the sort choices in effect when the data was fetched.
        /// FilterByReportOptions compares them with the current criteria to decide whether the sort
        /// keys must be rebuilt.
        /// </summary>
        private int sortIDWhenInquiry;
        private int detailSortIDWhenInquiry;

        public APOverdueLetterCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }
        public bool GotCurrencyConvert { get { return myGotCurrencyConvert; } }
        public CYDETOR.TelroNex.BasicReportOption ReportOption { get { return myReportOption; } }
        public DataTable dtblCreditor { get { return mydtblCreditor; } }
        public DataSet dsOverdueLetter { get { return mydsOverdueLetter; } }

        /// <summary>
        /// Replaced on every CreateNewColumn call, so it only ever holds the last column created.
        /// </summary>
        DataColumn myColumn = new DataColumn();

        /// <summary>
        /// Loads the saved criteria and the saved report option. Either one falls back to a new
        /// default object when nothing is loaded.
        /// </summary>
        internal APOverdueLetterFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCriteria = (APOverdueLetterCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "APOverdueLetterCriteria.setting");
            if (myCriteria == null)
            {
                myCriteria = new APOverdueLetterCriteria();
            }

            myReportOption = (CYDETOR.TelroNex.BasicReportOption)PersistenceUtil.LoadUserSetting("OverdueLetterReportOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new CYDETOR.TelroNex.BasicReportOption();
            }
        }

        /// <summary>
        /// Accepts only the SQL2000 server type. Any other type throws an ArgumentException whose
        /// message names the type.
        /// </summary>
        public static APOverdueLetterFormHelper Create(DBSetting aDBSetting)
        {
            if (aDBSetting.ServerType == DBServerType.SQL2000)
                return new APOverdueLetterFormHelper(aDBSetting);
            else
            {
                throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "APOverdueLetterCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OverdueLetterReportOption.setting");
        }

        /// <summary>
        /// Builds the query from the current criteria, runs it through APOverdueLetter and keeps
        /// the results. It also records the report date and the sort choices so later sort changes
        /// can be detected.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable dtblLocalCurrency)
        {
            DateTime dateTo = reportDate;
            SqlCommand queryCommand = new SqlCommand();
            // These are captured before the query so that FilterByReportOptions can later tell
            // whether the user changed the sort after fetching.
            sortIDWhenInquiry = Criteria.SortBy;
            detailSortIDWhenInquiry = Criteria.DetailSortBy;

            SearchCriteria mySearchCriterial = new SearchCriteria();
            mySearchCriterial.AddFilter(myCriteria.CreditorFilter);
            mySearchCriterial.AddFilter(myCriteria.AreaFilter);
            mySearchCriterial.AddFilter(myCriteria.CurrencyFilter);
            mySearchCriterial.AddFilter(myCriteria.CreditorTypeFilter);
            mySearchCriterial.AddFilter(myCriteria.PurchaseAgentFilter);
            // BuildSQL adds its parameters to queryCommand, so the returned SQL text only works
            // together with this same command object.
            string sql = mySearchCriterial.BuildSQL(queryCommand);

            // Adds the current user's purchase-agent restriction on I.PurchaseAgent, binding any
            // parameters to the same queryCommand. It is passed separately instead of being merged
            // into sql.
            string strPurchaseAgent = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(queryCommand, "I.PurchaseAgent");

            queryCommand.Parameters.AddWithValue("@ReportDate", dateTo);

            // Appends the group-company exclusion when needed. For example, an empty filter string
            // with ShowGroupCompany false becomes "IsGroupCompany = 'F'".
            sql = GetWhereSQL(sql);
            APOverdueLetter myAPOverdueLetter = APOverdueLetter.Create(myDBSetting);
            myAPOverdueLetter.Inquire(sql, queryCommand,
                                 myCriteria.CreditorFilter, myCriteria.PurchaseAgentFilter, myCriteria.AreaFilter, myCriteria.CurrencyFilter, myCriteria.CreditorTypeFilter,
                                 reportDate, dtblLocalCurrency,
                                 Criteria.ShowGroupCompany, Criteria.ShowSubCompany, Criteria.ShowInLocalCurrency, Criteria.ShowPostDatedCheque, false, Criteria.SortBy, Criteria.DetailSortBy, Criteria.CurrencyVisible, strPurchaseAgent);

            mydsOverdueLetter = myAPOverdueLetter.OverdueLetterDataSet;
            ReportDate = reportDate;
            // Creditor is left null when the inquiry produced no data set, so callers must check
            // both properties.
            if (mydsOverdueLetter != null)
                mydtblCreditor = mydsOverdueLetter.Tables["Creditor"];
            else
                mydtblCreditor = null;

            myGotCurrencyConvert = myAPOverdueLetter.GotCurrencyConvert;
        }

        /// <summary>
        /// Returns the filter SQL, plus the group-company exclusion when ShowGroupCompany is false.
        /// With "A = 1" and group companies hidden the result is "A = 1 AND IsGroupCompany = 'F'".
        /// An empty input with group companies shown returns "".
        /// </summary>
        public string GetWhereSQL(string sql)
        {
            if (sql.Length > 0)
            {
                if (myCriteria.ShowGroupCompany == false)
                    sql += " AND IsGroupCompany = 'F'";

                return sql;
            }

            if (myCriteria.ShowGroupCompany == false)
            return "IsGroupCompany = 'F'";
            return "";
        }

        /// <summary>
        /// Fetches data for the report designer. It uses the current time, no where clause, no
        /// local-currency table and fixed flags, including group and sub companies. Because the
        /// recorded sort IDs are set to 0, any non-zero sort in the criteria triggers re-keying in
        /// FilterByReportOptions.
        /// </summary>
        public void InquireReportBuilder()
        {
            System.DateTime dateTo = System.DateTime.Now;
            sortIDWhenInquiry = 0;
            detailSortIDWhenInquiry = 0;
            SqlCommand queryCommand = new SqlCommand();
            queryCommand.Parameters.AddWithValue("@ReportDate", dateTo);

            APOverdueLetter myAPOverdueLetter = APOverdueLetter.Create(myDBSetting);
            myAPOverdueLetter.Inquire("", queryCommand,
                                 myCriteria.CreditorFilter, myCriteria.PurchaseAgentFilter, myCriteria.AreaFilter, myCriteria.CurrencyFilter, myCriteria.CreditorTypeFilter,
                                 dateTo, null,
                                 true, true, false, true, true, 0, 0, Criteria.CurrencyVisible, "");

            mydsOverdueLetter = myAPOverdueLetter.OverdueLetterDataSet;
            if (mydsOverdueLetter != null)
                mydtblCreditor = mydsOverdueLetter.Tables["Creditor"];
            else
                mydtblCreditor = null;
        }

        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Rebuilds sort keys in the copied tables only for the sort choices that differ from those
        /// used at inquiry time. This lets a changed sort take effect without querying again.
        /// </summary>
        void FilterByReportOptions(DataTable tblCreditor, DataTable tblDoc)
        {
            if (Criteria.SortBy != sortIDWhenInquiry)
            {
                string colName = "";
                // An empty or null master table is skipped. SortID is overwritten with the text of
                // AccNo or CompanyName for each row.
                if ((tblCreditor != null) && (tblCreditor.Rows.Count > 0))
                {
                    switch (Criteria.SortBy)
                    {
                        case 0:
                            colName = "AccNo";
                            break;
                        case 1:
                            colName = "CompanyName";
                            break;
                    }
                    if (colName != "")
                    {
                        foreach (DataRow dtbRow in tblCreditor.Rows)
                        {
                            dtbRow["SortID"] = dtbRow[colName].ToString();
                        }
                    }
                }
            }
            if (Criteria.DetailSortBy != detailSortIDWhenInquiry)
            {

                string colName = "";
                if ((tblDoc != null) && (tblDoc.Rows.Count > 0))
                {
                    // The detail table must already contain DetailSortID, because the column is
                    // removed and re-created. The new column's type matches the chosen key, so
                    // case 2 makes it Int32 and ages sort as numbers, with 9 before 10, rather
                    // than as text.
                    tblDoc.Columns.Remove("DetailSortID");
                    switch (Criteria.DetailSortBy)
                    {
                        case 0:
                            CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.String");
                            colName = "DocNo";
                            break;
                        case 1:
                            CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.DateTime");
                            colName = "DocDate";
                            break;
                        case 2:
                            CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.Int32");
                            colName = "Age";
                            break;
                        case 3:
                            CreateNewColumn(tblDoc, "DetailSortID", "DetailSortID", "System.Decimal");
                            colName = "AmountDue";
                            break;
                    }
                    foreach (DataRow dtbRow in tblDoc.Rows)
                    {
                        // The value is assigned as a string and converted by the DataRow into the
                        // new column's type, for example a DocDate string back into a DateTime.
                        dtbRow["DetailSortID"] = dtbRow[colName].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Works on copies of the Creditor and SubDetail tables, so the renaming and sort re-keying
        /// never touch dsOverdueLetter. Requires Inquire or InquireReportBuilder to have filled
        /// dsOverdueLetter first.
        /// </summary>
        private object GetReportDataSource()
        {
            TelroNex.Report.DocumentReportDataSet dataSet = new TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            dataSet.Tables.Add(dsOverdueLetter.Tables["Creditor"].Copy());
            dataSet.Tables.Add(dsOverdueLetter.Tables["SubDetail"].Copy());
            // The renames to Master and Detail match the table names given to the
            // DocumentReportDataSet constructor above.
            dataSet.Tables["SubDetail"].TableName = "Detail";
            dataSet.Tables["Creditor"].TableName = "Master";
            // Links each creditor's AccNo to the detail rows' GroupCreditorCode. The false
            // argument creates no constraints, so detail rows without a matching master row are
            // still accepted.
            DataRelation r = new DataRelation("OverdueLetterRelation", dataSet.Tables["Master"].Columns["AccNo"], dataSet.Tables["Detail"].Columns["GroupCreditorCode"], false);
            dataSet.Relations.Add(r);
            dataSet.Tables.Add(this.ReportOptions());
            // Runs after the renaming and the relation, on the copied Master and Detail tables.
            FilterByReportOptions(dataSet.Tables["Master"], dataSet.Tables["Detail"]);
            dataSet.AddDefaultTables();
            return dataSet;
        }

        /// <summary>
        /// Builds a one-row table of the report options as "Yes"/"No" strings, together with the
        /// criteria's readable text. The ShowLocalCurrency column exists only when CurrencyVisible
        /// is true, so a layout that binds to it has no column to read otherwise.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtbl = new DataTable();
            dtbl.TableName = "Report Option";
            CreateNewColumn(dtbl, "Criteria", "Criteria", "System.String");
            CreateNewColumn(dtbl, "ShowGroupCompany", "Show Group Company", "System.String");
            CreateNewColumn(dtbl, "ShowSubCompany", "Show Sub Company", "System.String");
            CreateNewColumn(dtbl, "IncludePostDatedCheque", "Include Post Dated Cheque", "System.String");
            if (Criteria.CurrencyVisible)
            {
                CreateNewColumn(dtbl, "ShowLocalCurrency", "Show Local Currency", "System.String");
            }
            CreateNewColumn(dtbl, "ShowCriteria", "Show Criteria", "System.String");

            DataRow row = dtbl.NewRow();
            row.BeginEdit();
            row["Criteria"] = Criteria.ReadableText;
            row["ShowGroupCompany"] = Criteria.ShowGroupCompany ? "Yes" : "No";
            row["ShowSubCompany"] = Criteria.ShowSubCompany ? "Yes" : "No";
            row["IncludePostDatedCheque"] = Criteria.ShowPostDatedCheque ? "Yes" : "No";
            if (Criteria.CurrencyVisible)
            {
                row["ShowLocalCurrency"] = Criteria.ShowInLocalCurrency ? "Yes" : "No";
            }
            row["ShowCriteria"] = Criteria.showCriteriaInReport ? "Yes" : "No";
            row.EndEdit();
            dtbl.Rows.Add(row);
            return dtbl;
        }

        /// <summary>
        /// Creates a column whose type is resolved from its name through Type.GetType, for example
        /// "System.Decimal", and adds it to the given table. The column name and caption are set
        /// separately.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            myColumn = new DataColumn();
            myColumn.DataType = Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(myColumn);
        }

        /// <summary>
        /// Opens the designer for this report type with a freshly built data source, so an inquiry
        /// must have run first.
        /// </summary>
        public void DesignReport()
        {
            TelroNex.Report.ReportTool.DesignReport(APOverdueLetterFormHelper.ReportType, this.GetReportDataSource(), myDBSetting);
        }
    }
}
