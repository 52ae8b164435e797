/*
 * Holds the price history criteria, turns them into SQL fragments, hands those to
 * PriceHistory.Create(...).Inquire and keeps the data set that comes back. The constructor loads
 * the criteria and report option from setting files, and only SaveSetting and SaveReportOption
 * write them back. Each inquiry replaces the two commands, adds the date parameters, and then
 * ConstructWhereSQL and ConstructGroupIDSQL fill the fragment fields that the inquiry passes on.
 * The report data source copies the inquired table and adds a one-row table describing the
 * options, so an inquiry must run before any report is built or designed.
 */
using System;
using System.Data;

using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    public class PriceHistoryFormHelper
    {
        /// <summary>
        /// Passed to both DocumentReportDataSet and ReportTool.DesignReport, so the data source and
        /// the designer name the same report.
        /// </summary>
        public const string ReportType = "Price History";

        protected DBSetting myDBSetting;
        protected PriceHistoryCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblPriceHistory;
        private DataSet myDsPriceHistory;
        /// <summary>
        /// Copied from Criteria only by Inquire; InquireReportBuilder works from its own local
        /// dates instead.
        /// </summary>
        private DateTime myFromDate, myToDate;
        /// <summary>
        /// myWhereSQL holds the debtor-side conditions and myWhereSQL1 the creditor-side ones; each
        /// is either empty or begins with " AND ", so it can follow the date condition directly.
        /// </summary>
        private String myWhereSQL;
        private String myWhereSQL1;
        private String myGroupBySQL;
        private string myFilterSalesAgentSQL;
        private string myFilterPurchaseAgentSQL;
        /// <summary>
        /// An extra sub group column for the SELECT and its matching GROUP BY expression; only
        /// ConstructWhereSQL sets them, and only when ShowDetail1 is on.
        /// </summary>
        private string mySubGroupSQL;
        private string myMostRecentlyGroupBy;

        /// <summary>
        /// Both commands are replaced on each inquiry and collect the parameters that the date
        /// range, agent restriction and filters add.
        /// </summary>
        private SqlCommand cmd;
        private SqlCommand cmd1;

        protected UserAuthentication myUserAuthentication;

        public PriceHistoryCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable dtblPriceHistory
        {
            get { return mydtblPriceHistory; }
        }

        public DataSet DsPriceHistory
        {
            get { return myDsPriceHistory; }
        }


        public PriceHistoryFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Saved criteria are read with the database setting and the report option without it;
            // a null result falls back to a new default object.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCriteria = (PriceHistoryCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "PriceHistoryCriteria.setting");
            if (myCriteria == null)
            {
                myCriteria = new PriceHistoryCriteria();
            }

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("PriceHistoryOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "PriceHistoryCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "PriceHistoryOption.setting");
        }

        public void Inquire()
        {
            myFromDate = Criteria.FromDate;
            myToDate = Criteria.ToDate;

            // New commands each time keep parameters from an earlier inquiry from piling up, and
            // they must exist before ConstructWhereSQL, which adds its filter parameters to them.
            cmd = new SqlCommand();
            cmd1 = new SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", myFromDate);
            cmd.Parameters.AddWithValue("@ToDate", myToDate);
            cmd1.Parameters.AddWithValue("@FromDate", myFromDate);
            cmd1.Parameters.AddWithValue("@ToDate", myToDate);

            ConstructWhereSQL();
            ConstructGroupIDSQL();

            PriceHistory priceHistory = PriceHistory.Create(myDBSetting);
            // ShowMostRecently comes from the criteria here; the last argument is false, where
            // InquireReportBuilder passes true.
            priceHistory.Inquire(cmd, cmd1, myFilterSalesAgentSQL, myFilterPurchaseAgentSQL, myWhereSQL, myWhereSQL1, myGroupBySQL, Criteria.ShowMostRecently, myCriteria.GroupBy, Criteria.ShowDetail1, Criteria.SelectedSalesDocType, Criteria.SelectedPurchaseDocType, mySubGroupSQL, myMostRecentlyGroupBy, false);
            myDsPriceHistory = priceHistory.CustomerPriceHistoryDataSet;

            // A null data set leaves the table null too, so callers must check dtblPriceHistory
            // before use.
            if (myDsPriceHistory != null)
            {
                mydtblPriceHistory = myDsPriceHistory.Tables["PriceHistory"];
            }
            else
            {
                mydtblPriceHistory = null;
            }
        }

        public void InquireReportBuilder()
        {
            // Covers twelve months from the first date holding data: the end is the same day of
            // the month a year later (AddMonths clamps it to the month's last day when that day
            // does not exist), and the queries in PriceHistorySql include both ends.
            DateTime fromDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            DateTime toDate = fromDate.AddMonths(12);

            cmd = new SqlCommand();
            cmd1 = new SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            cmd1.Parameters.AddWithValue("@FromDate", fromDate);
            cmd1.Parameters.AddWithValue("@ToDate", toDate);

            ConstructWhereSQL();
            ConstructGroupIDSQL();

            PriceHistory priceHistory = PriceHistory.Create(myDBSetting);
            // ShowMostRecently is passed as false whatever the criteria hold.
            priceHistory.Inquire(cmd, cmd1, myFilterSalesAgentSQL, myFilterPurchaseAgentSQL, myWhereSQL, myWhereSQL1, myGroupBySQL, false, myCriteria.GroupBy, Criteria.ShowDetail1, Criteria.SelectedSalesDocType, Criteria.SelectedPurchaseDocType, mySubGroupSQL, myMostRecentlyGroupBy, true);
            myDsPriceHistory = priceHistory.CustomerPriceHistoryDataSet;

            if (myDsPriceHistory != null)
            {
                mydtblPriceHistory = myDsPriceHistory.Tables["PriceHistory"];
            }
            else
            {
                mydtblPriceHistory = null;
            }
        }

        public void ConstructWhereSQL()
        {
            // Reset here because each branch below sets only the agent fragments it needs, and a
            // stale one would otherwise carry over from the previous inquiry.
            myFilterSalesAgentSQL = "";
            myFilterPurchaseAgentSQL = "";
            SearchCriteria sc = new SearchCriteria();

            String sb = "";
            String sb1 = "";

            // GroupBy 0 filters only the debtor side and 1 only the creditor side; any other value
            // (2 and 3 in this class) builds both sides through GetFilterSQL.
            switch (myCriteria.GroupBy)
            {
                case 0: //Debtor Code
                    sc.AddFilter(myCriteria.DebtorCodeFilter);
                    sc.AddFilter(myCriteria.DebtorTypeFilter);
                    sc.AddFilter(myCriteria.SalesAgentFilter);
                    sc.AddFilter(myCriteria.AreaFilter);
                    sc.AddFilter(myCriteria.ItemCodeFilter);
                    sc.AddFilter(myCriteria.ItemGroupFilter);
                    sc.AddFilter(myCriteria.ItemTypeFilter);
                    sc.AddFilter(myCriteria.ItemLocationFilter);

                    // Both the agent restriction and the filters add their parameters to cmd.
                    myFilterSalesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "d.Agent");
                    sb = sc.BuildSQL(cmd);
                    break;
                case 1: //Creditor Code
                    sc.AddFilter(myCriteria.CreditorCodeFilter);
                    sc.AddFilter(myCriteria.CreditorTypeFilter);
                    sc.AddFilter(myCriteria.PurchaseAgentFilter);
                    sc.AddFilter(myCriteria.AreaFilter);
                    sc.AddFilter(myCriteria.ItemCodeFilter);
                    sc.AddFilter(myCriteria.ItemGroupFilter);
                    sc.AddFilter(myCriteria.ItemTypeFilter);
                    sc.AddFilter(myCriteria.ItemLocationFilter);

                    myFilterPurchaseAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "d.Agent");
                    sb1 = sc.BuildSQL(cmd);
                    break;
                default:
                    // Sales-side parameters go to cmd and purchase-side ones to cmd1, the same
                    // split GetFilterSQL uses.
                    myFilterSalesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "d.Agent");
                    myFilterPurchaseAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd1, "d.Agent");
                    sb = GetFilterSQL("Debtor");
                    sb1 = GetFilterSQL("Creditor");
                    break;
            }

            // Each non-empty fragment gets a leading " AND " so it can be appended straight after
            // the date condition; an empty one stays empty and adds nothing.
            if (myFilterSalesAgentSQL != "")
            {
                myFilterSalesAgentSQL = " AND " + myFilterSalesAgentSQL;
            }
            if (myFilterPurchaseAgentSQL != "")
            {
                myFilterPurchaseAgentSQL = " AND " + myFilterPurchaseAgentSQL;
            }

            if (sb != "")
            {
                myWhereSQL = " AND " + sb;
            }
            else
            {
                myWhereSQL = "";
            }

            if (sb1 != "")
            {
                myWhereSQL1 = " AND " + sb1;
            }
            else
            {
                myWhereSQL1 = "";
            }

            // The cancel condition is added to both sides whatever GroupBy is; any other option
            // adds none, so cancelled and uncancelled rows both come back.
            if (myCriteria.CancelledOption == CancelledDocumentOption.CancelledOnly)
            {
                myWhereSQL = myWhereSQL + " AND d.Cancelled = 'T'";
                myWhereSQL1 = myWhereSQL1 + " AND d.Cancelled = 'T'";
            }
            else if (myCriteria.CancelledOption == CancelledDocumentOption.NonCancelledOnly)
            {
                myWhereSQL = myWhereSQL + " AND d.Cancelled = 'F'";
                myWhereSQL1 = myWhereSQL1 + " AND d.Cancelled = 'F'";
            }

            // With a sub group shown and empty values excluded, rows with no branch are dropped,
            // or rows with no batch when grouping by item (3); for GroupBy 2 the branch condition
            // goes on both sides.
            if (Criteria.ShowDetail1)
            {
                if (!Criteria.IncludeEmpty1)
                {
                    if (myCriteria.GroupBy != 3)
                    {
                        myWhereSQL += " AND d.BranchCode IS NOT NULL";
                        if (myCriteria.GroupBy == 2)
                        {
                            myWhereSQL1 += " AND d.BranchCode IS NOT NULL";
                        }
                    }
                    else
                    {
                        myWhereSQL += " AND d.BatchNo IS NOT NULL";
                    }
                }

                // The SELECT column and the GROUP BY expression must stay the same ISNULL(...)
                // expression, or the grouped query fails on a column missing from its GROUP BY;
                // ISNULL turns a missing value into '' so those rows share one sub group.
                if (myCriteria.GroupBy != 3)
                {
                    mySubGroupSQL = ", ISNULL(d.BranchCode,'') AS BranchCode";
                    myMostRecentlyGroupBy = ", ISNULL(d.BranchCode,'')";
                }
                else
                {
                    mySubGroupSQL = ", ISNULL(d.BatchNo,'') AS BatchNo";
                    myMostRecentlyGroupBy = ", ISNULL(d.BatchNo,'')";
                }
            }
        }

        /// <summary>
        /// Builds one side's filter: Debtor puts its parameters on cmd and Creditor on cmd1, and
        /// any other FilterType returns an empty string.
        /// </summary>
        private String GetFilterSQL(string FilterType)
        {
            String sb = "";
            SearchCriteria sc = new SearchCriteria();

            switch (FilterType)
            {
                case "Debtor":
                    sc.AddFilter(myCriteria.DebtorCodeFilter);
                    sc.AddFilter(myCriteria.DebtorTypeFilter);
                    sc.AddFilter(myCriteria.SalesAgentFilter);
                    sc.AddFilter(myCriteria.AreaFilter);
                    sc.AddFilter(myCriteria.ItemCodeFilter);
                    sc.AddFilter(myCriteria.ItemGroupFilter);
                    sc.AddFilter(myCriteria.ItemTypeFilter);
                    sc.AddFilter(myCriteria.ItemLocationFilter);
                    sb = sc.BuildSQL(cmd);
                    break;
                case "Creditor":
                    sc.AddFilter(myCriteria.CreditorCodeFilter);
                    sc.AddFilter(myCriteria.CreditorTypeFilter);
                    sc.AddFilter(myCriteria.PurchaseAgentFilter);
                    sc.AddFilter(myCriteria.AreaFilter);
                    sc.AddFilter(myCriteria.ItemCodeFilter);
                    sc.AddFilter(myCriteria.ItemGroupFilter);
                    sc.AddFilter(myCriteria.ItemTypeFilter);
                    sc.AddFilter(myCriteria.ItemLocationFilter);

                    sb = sc.BuildSQL(cmd1);
                    break;
            }

            return sb;
        }

        /// <summary>
        /// Builds the grouping columns of the detail SELECT: for account groupings GroupID1 is the
        /// account with a literal label and the company name, sorted by item; for item grouping (3)
        /// it is the item, sorted by account. GroupID2 is the branch whenever ShowDetail1 is set.
        /// The aliases d, a and b are those of the FROM clauses in PriceHistorySql.
        /// </summary>
        public void ConstructGroupIDSQL()
        {
            String sbGroupName = "";

            if (myCriteria.GroupBy != 3)
            {
                switch (myCriteria.GroupBy)
                {
                    case 0:
                        sbGroupName = "Debtor Code";
                        break;
                    case 1:
                        sbGroupName = "Creditor Code";
                        break;
                    case 2:
                        sbGroupName = "Debtor And Creditor Code";
                        break;
                }

                // With GroupBy 1 this yields "d.AccNo AS GroupID1, 'Creditor Code' AS
                // GroupIDName1, a.CompanyName AS GroupIDDescription1"; for any value outside 0 to
                // 2 the label is ''.
                myGroupBySQL = "d.AccNo AS GroupID1, '" + sbGroupName + "' AS GroupIDName1, a.CompanyName AS GroupIDDescription1";

                if (myCriteria.ShowDetail1)
                {
                    myGroupBySQL = myGroupBySQL + ", d.BranchCode AS GroupID2, 'Branch Code' AS GroupIDName2, b.BranchName AS GroupIDDescription2";
                }
                myGroupBySQL = myGroupBySQL + ", d.ItemCode AS SortID";

            }
            else
            {
                myGroupBySQL = "d.ItemCode AS GroupID1, 'Item Code' AS GroupIDName1, d.Description AS GroupIDDescription1";

                if (myCriteria.ShowDetail1)
                {
                    myGroupBySQL = myGroupBySQL + ", d.BranchCode AS GroupID2, 'Branch Code' AS GroupIDName2, b.BranchName AS GroupIDDescription2";
                }

                myGroupBySQL = myGroupBySQL + ", d.AccNo AS SortID";
            }
        }

        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Needs a prior inquiry, because DsPriceHistory is null before one and the table lookup
        /// then throws. The table is copied because a DataTable can belong to only one DataSet, and
        /// renaming the copy to Master leaves the helper's own table still named PriceHistory.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            ds.Tables.Add(DsPriceHistory.Tables["PriceHistory"].Copy());
            ds.Tables["PriceHistory"].TableName = "Master";

            ds.Tables.Add(ReportOptions());

            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Builds a one-row table named Report Option that records the criteria for printing: the
        /// fixed columns first, then one Yes/No column for each sales and each purchase document
        /// type.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblSelected = new DataTable();
            dtblSelected.TableName = "Report Option";

            createNewColumn(dtblSelected, "Criteria", "Criteria", "System.String");

            createNewColumn(dtblSelected, "GroupBy", "Group By", "System.String");
            createNewColumn(dtblSelected, "SubGroupBy", "Sub Group By", "System.String");
            createNewColumn(dtblSelected, "IncludeEmpty", "Include Empty", "System.String");
            createNewColumn(dtblSelected, "ShowOnlyMostRecently", "Show Only Most Recently", "System.String");
            
            createNewColumn(dtblSelected, "ShowCriteria", "Show Criteria", "System.String");
            createNewColumn(dtblSelected, "FromDate", "From Date", "System.DateTime");
            createNewColumn(dtblSelected, "ToDate", "To Date", "System.DateTime");

            DataRow dr = dtblSelected.NewRow();
            dr.BeginEdit();

            dr["Criteria"] = Criteria.ReadableText;

            // The number itself is stored, as its text, in a string column.
            dr["GroupBy"] = Criteria.GroupBy;
            // SubGroupBy and IncludeEmpty are always filled for account groupings, but for item
            // grouping only when BatchNoVisible is set; otherwise they stay DBNull.
            if (Criteria.BatchNoVisible && myCriteria.GroupBy == 3)
            {
                dr["SubGroupBy"] = myCriteria.ShowDetail1 ? "Yes" : "No";
                dr["IncludeEmpty"] = myCriteria.IncludeEmpty1 ? "Yes" : "No";
            }
            if (myCriteria.GroupBy != 3)
            {
                dr["SubGroupBy"] = myCriteria.ShowDetail1 ? "Yes" : "No";
                dr["IncludeEmpty"] = myCriteria.IncludeEmpty1 ? "Yes" : "No";
            }

            if (myCriteria.GroupBy != 1)
            {
                // Each list is a two-column array, so Length / 2 is its row count (six strings
                // give three rows). Entry [i, 1] serves as both column name and caption, so it
                // must not repeat another column's name, or Columns.Add throws.
                for (int i = 0; i < myCriteria.SalesDocTypeList.Length / 2; i++)
                {
                    createNewColumn(dtblSelected, myCriteria.SalesDocTypeList[i, 1], myCriteria.SalesDocTypeList[i, 1], "System.String");
                    dr[myCriteria.SalesDocTypeList[i, 1]] = CYDETOR.Data.Convert.ToBoolean(myCriteria.SalesDocTypeValue[i]) ? "Yes" : "No";
                }
            }
            else 
            {
                for (int i = 0; i < myCriteria.SalesDocTypeList.Length / 2; i++)
                {
                    createNewColumn(dtblSelected, myCriteria.SalesDocTypeList[i, 1], myCriteria.SalesDocTypeList[i, 1], "System.String");
                    dr[myCriteria.SalesDocTypeList[i, 1]] = CYDETOR.Data.Convert.ToDBBoolean(myCriteria.SalesDocTypeValue[i]) ? "Yes" : "No";
                }
            }

            for (int i = 0; i < myCriteria.PurchaseDocTypeList.Length / 2; i++)
            {
                createNewColumn(dtblSelected, myCriteria.PurchaseDocTypeList[i, 1], myCriteria.PurchaseDocTypeList[i, 1], "System.String");
                dr[myCriteria.PurchaseDocTypeList[i, 1]] = CYDETOR.Data.Convert.ToDBBoolean(myCriteria.PurchaseDocTypeValue[i]) ? "Yes" : "No";
            }

            dr["ShowOnlyMostRecently"] = myCriteria.ShowMostRecently ? "Yes" : "No";
            dr["ShowCriteria"] = myCriteria.showCriteriaInReport ? "Yes" : "No";
            dr["FromDate"] = myCriteria.FromDate;
            dr["ToDate"] = myCriteria.ToDate;
            
            dr.EndEdit();

            dtblSelected.Rows.Add(dr);
            return dtblSelected;
        }

        /// <summary>
        /// ColumnType is a type name resolved by Type.GetType, such as "System.String" or
        /// "System.DateTime".
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, String ColumnName, String ColumnCaption, String ColumnType)
        {
            DataColumn dtcOutputOption = new DataColumn();

            dtcOutputOption.DataType = System.Type.GetType(ColumnType);
            dtcOutputOption.ColumnName = ColumnName;
            dtcOutputOption.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dtcOutputOption);
        }

        /// <summary>
        /// Opens the designer on a freshly built data source, so it too needs a prior inquiry.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

    }
}
