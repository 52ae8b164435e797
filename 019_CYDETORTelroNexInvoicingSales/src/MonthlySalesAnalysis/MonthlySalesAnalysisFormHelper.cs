/*
 * Builds the SQL fragments for a monthly sales analysis from saved grouping and filter criteria,
 * runs the query through MonthlySalesAnalysis, and shapes the result into report data. Inquire is
 * the main path. It picks a query type from the two group levels and gathers the matching filters
 * into one SqlCommand. GenerateSQLs then appends SELECT, outer SELECT, JOIN, GROUP BY and ORDER BY
 * text to shared string fields, while the grouping helpers number each group column and record its
 * grid captions. The data set and its SalesAnalysis table stay on the instance until
 * GetReportDataSource copies the table, with a one-row options table, for the report tools.
 * InquireReportBuilder fills the same fields with a fixed four-level grouping over twelve months
 * from the fiscal year's data start date.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Common;
using System.Collections;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    /// <summary>
    /// Every inquiry overwrites the instance's SQL fragment fields, date range, grid captions and
    /// result, so only the latest inquiry's data is available to the report methods.
    /// </summary>
    public class MonthlySalesAnalysisFormHelper
    {
        /// <summary>
        /// Key passed to DocumentReportDataSet and ReportTool.DesignReport to identify this
        /// report's layouts.
        /// </summary>
        public const string ReportType = "Monthly Sales Analysis";
        /// <summary>
        /// Connection settings used to load and save criteria, build the analysis object and read
        /// the fiscal year.
        /// </summary>
        protected DBSetting myDBSetting;

        protected MonthlySalesAnalysisCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// SalesAnalysis table of the latest result, or null when the analysis produced no data
        /// set.
        /// </summary>
        private DataTable mydtblStock;
        
        /// <summary>
        /// Data set produced by the latest Inquire or InquireReportBuilder call, exposed as
        /// dsMonthlySalesAnalysis.
        /// </summary>
        private DataSet mydsStockMovement;
        /// <summary>
        /// Caption string ids, added in code and description pairs, one pair per generated group
        /// column in column order; Inquire returns this list.
        /// </summary>
        private ArrayList myGridColName = new ArrayList();
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// Month labels from the last Inquire call. ReportOptions adds two columns per label, and
        /// InquireReportBuilder leaves this list unchanged.
        /// </summary>
        private ArrayList myDateRange = new ArrayList ();

        public MonthlySalesAnalysisCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable dtblStock
        {
            get { return mydtblStock; }
        }

        public DataSet dsMonthlySalesAnalysis
        {
            get { return mydsStockMovement; }
        }

        /// <summary>
        /// Extra WHERE text. After Inquire it is either empty or starts with AND, so it can follow
        /// an existing condition.
        /// </summary>
        private string whereSQL;
        private string selectedColSQL;
        /// <summary>
        /// Column list for the outer query over the aliased result, using the names GroupIDn,
        /// GroupIDDescriptionn and GroupIDNamen.
        /// </summary>
        private string selectedColSQL1;
        private string filterSQL;
        private string groupBySQL;
        private string orderbySQL;
        private string joinSQL;
        /// <summary>
        /// Command shared by the filter builders and the date parameters, so every parameter named
        /// in the fragments ends up on the command that is run.
        /// </summary>
        private SqlCommand cmd;
        /// <summary>
        /// Query type from GetSQLType: 1 uses only debtor groupings, 2 only item groupings, 3 mixes
        /// the two.
        /// </summary>
        private int mySQLType;
        /// <summary>
        /// Next group number to assign. After generation, count - 1 is the number of group columns;
        /// for example, three columns leave it at 4.
        /// </summary>
        private int count;

        /// <summary>
        /// Restores the user's last criteria and report options, and falls back to defaults when
        /// nothing was saved.
        /// </summary>
        internal MonthlySalesAnalysisFormHelper(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;

            myCriteria = (MonthlySalesAnalysisCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "MonthlySalesAnalysisCriteria.setting");
            if (myCriteria == null)
                myCriteria = new MonthlySalesAnalysisCriteria();

            myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("MonthlySalesAnalysisOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only the MSSQL server type is supported. Any other type throws ArgumentException, naming
        /// the type.
        /// </summary>
        public static MonthlySalesAnalysisFormHelper Create(DBSetting dbSetting)
        {
            switch (dbSetting.ServerType)
            {
                case DBServerType.MSSQL:
                    return new MonthlySalesAnalysisFormHelper(dbSetting);
                default:
                    throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
        }

        public void SaveSetting()
        {
            // Persists the current criteria per database under the same file name the constructor
            // reads.
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MonthlySalesAnalysisCriteria.setting");
        }

        public void SaveReportOption()
        {
            // Persists report options as a user setting rather than per database, matching how the
            // constructor loads them.
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "MonthlySalesAnalysisOption.setting");
        }

        /// <summary>
        /// Runs the analysis for the given period and month labels. The order matters: the query
        /// type is set first, then the filters, then the fragments. It returns the grid captions
        /// collected while the fragments were built, two per group column.
        /// </summary>
        public ArrayList Inquire(DateTime fromDate, DateTime toDate, ArrayList dateRange)
        {
            // To determine the WHERE Condition
            myFromDate = fromDate;
            myToDate = toDate ;
            myGridColName = new ArrayList();
            myDateRange = dateRange ;

            cmd = new SqlCommand();
            SearchFilter.SearchCriteria myCriteria1 = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            // Must be set before the filters and GenerateSQLs, because both branch on it; a stale
            // value would pick the wrong filters and columns.
            mySQLType = GetSQLType();
            switch (mySQLType)
            {
                // Debtor-only grouping gets debtor-side filters, item-only grouping gets item-side
                // filters, and mixed grouping gets both sets.
                case 1:
                    myCriteria1.AddFilter(myCriteria.DebtorCodeFilter);
                    myCriteria1.AddFilter(myCriteria.AgentFilter);
                    myCriteria1.AddFilter(myCriteria.AreaFilter);
                    myCriteria1.AddFilter(myCriteria.DebtorTypeFilter);
                    myCriteria1.AddFilter(myCriteria.SalesLocationFilter);
                    break;
                case 2:
                    myCriteria1.AddFilter(myCriteria.ItemLocationFilter);
                    myCriteria1.AddFilter(myCriteria.ItemCodeFilter);
                    myCriteria1.AddFilter(myCriteria.ItemGroupFilter);
                    myCriteria1.AddFilter(myCriteria.ItemTypeFilter);
                    break;
                case 3:
                    myCriteria1.AddFilter(myCriteria.DebtorCodeFilter);
                    myCriteria1.AddFilter(myCriteria.AgentFilter);
                    myCriteria1.AddFilter(myCriteria.AreaFilter);
                    myCriteria1.AddFilter(myCriteria.DebtorTypeFilter);
                    myCriteria1.AddFilter(myCriteria.SalesLocationFilter);
                    myCriteria1.AddFilter(myCriteria.ItemLocationFilter);
                    myCriteria1.AddFilter(myCriteria.ItemCodeFilter);
                    myCriteria1.AddFilter(myCriteria.ItemGroupFilter);
                    myCriteria1.AddFilter(myCriteria.ItemTypeFilter);
                    break;
            }
            // The currency filter is applied whatever the grouping type.
            myCriteria1.AddFilter(myCriteria.CurrencyCodeFilter);
            // Built before GenerateSQLs because the branch and batch conditions embed filterSQL's
            // text. Passing cmd lets the filter put its parameters on the same command.
            filterSQL = myCriteria1.BuildSQL(cmd);
            // Adds the current user's sales agent restriction on the i.SalesAgent column, with any
            // parameters placed on the same command.
            string bSalesAgentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "i.SalesAgent");
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            // One day past toDate; a toDate at the start of the 31st of a month gives the 1st of
            // the next month.
            cmd.Parameters.AddWithValue("@POSToDate", toDate.AddDays(1));
            GenerateSQLs();

            // whereSQL is either empty or filterSQL followed by " AND ... IS NOT NULL". With no
            // branch or batch condition, filterSQL alone gets the AND prefix. With a condition but
            // an empty filterSQL, the text already starts with " AND". For example, filterSQL "x"
            // plus a branch condition becomes "AND x AND i.BranchCode IS NOT NULL".
            if (whereSQL == "")
            {
                if (filterSQL != "")
                    whereSQL = "AND " + filterSQL;
            }
            else
            {
                if (filterSQL != "")
                    whereSQL = "AND " + whereSQL;
            }

            // The agent restriction is appended last, so it applies whether or not any other
            // condition exists.
            if (bSalesAgentSQL != "")
                whereSQL = whereSQL + " AND " + bSalesAgentSQL;

            MonthlySalesAnalysis monthlySalesAnalysis = MonthlySalesAnalysis.Create(myDBSetting);
            // count - 1 is the number of group columns. Debtor code at level 1, item code at level
            // 2 and one detail column gives count 4, so 3 is passed.
            monthlySalesAnalysis.Inquire(cmd,fromDate,toDate,myDateRange, selectedColSQL,selectedColSQL1, joinSQL, whereSQL,
            groupBySQL, orderbySQL, mySQLType, Criteria.IncludeCNDN, Criteria.ShowLocalCurrency, count - 1, Criteria.IncludeUOM,
            Criteria.UOMOption,false, Criteria.IncludePOS);

            mydsStockMovement = monthlySalesAnalysis.MonthlySalesAnalysisDataSet;
            // A missing data set clears the cached table, so callers see null instead of an older
            // result.
            if (mydsStockMovement != null)
            {
                mydtblStock = mydsStockMovement.Tables["SalesAnalysis"];
            }
            else
            {
                mydtblStock = null;
            }
            return myGridColName;
        }

        /// <summary>
        /// Runs a fixed analysis grouped by debtor code, item code, branch and batch over twelve
        /// months from the fiscal year's data start date. It ignores the saved criteria and fills
        /// the same result fields as Inquire.
        /// </summary>
        public void InquireReportBuilder()
        {
            DateTime fromDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            DateTime toDate = fromDate.AddMonths(12);

            System.Collections.ArrayList dateRange = new System.Collections.ArrayList();
            DateTime localdate = fromDate;
            // Yields twelve "MMM yyyy" labels, one per month starting at fromDate's month, so the
            // labels run into the next year when fromDate is not in January.
            while (dateRange.Count < 12)
            {
                dateRange.Add(localdate.ToString("MMM yyyy"));
                localdate = localdate.AddMonths(1);
            }
            cmd = new SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            cmd.Parameters.AddWithValue("@POSToDate", toDate.AddDays(1));

            // The fixed fragments match what the grouping helpers would build for GroupID1 to
            // GroupID4, including both the branch and the batch joins.
            selectedColSQL = "ISNULL(i.DebtorCode,'') AS GroupID1, ISNULL(d.CompanyName,'') AS GroupIDDescription1, 'Debtor Code' AS GroupIDName1, ISNULL(v.ItemCode,'') AS GroupID2, ISNULL(m.Description,'') AS GroupIDDescription2, 'Item Code' AS GroupIDName2, ISNULL(i.BranchCode,'') AS GroupID3, ISNULL(b.BranchName,'') AS GroupIDDescription3, 'Show Branch' AS GroupIDName3, ISNULL(v.BatchNo,'') AS GroupID4, ISNULL(b1.Description,'') AS GroupIDDescription4, 'Show Batch' AS GroupIDName4";
            selectedColSQL1 = "t.GroupID1, t.GroupIDDescription1, t.GroupIDName1, t.GroupID2, t.GroupIDDescription2, t.GroupIDName2, t.GroupID3, t.GroupIDDescription3, t.GroupIDName3,t.GroupID4, t.GroupIDDescription4, t.GroupIDName4";
            joinSQL = "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.DebtorCode LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";
            groupBySQL = "i.DebtorCode, d.CompanyName, v.ItemCode, m.Description, i.BranchCode, b.BranchName, v.BatchNo, b1.Description";
            orderbySQL = "i.DebtorCode, v.ItemCode, i.BranchCode, v.BatchNo";
            MonthlySalesAnalysis monthlySalesAnalysis = MonthlySalesAnalysis.Create(myDBSetting);
            // Uses no extra WHERE text, query type 3 and four group columns. No filters or sales
            // agent restriction are added to cmd here.
            monthlySalesAnalysis.Inquire(cmd, fromDate, toDate, dateRange, selectedColSQL, selectedColSQL1, joinSQL, "", groupBySQL, orderbySQL, 3, false, false, 4, true,0,true,false);

            mydsStockMovement = monthlySalesAnalysis.MonthlySalesAnalysisDataSet;
            if (mydsStockMovement != null)
            {
                mydtblStock = mydsStockMovement.Tables["SalesAnalysis"];
            }
            else
            {
                mydtblStock = null;
            }
        }

        /// <summary>
        /// Clears every fragment and then rebuilds it for mySQLType. Any type other than 1, 2 or 3
        /// leaves all fragments empty.
        /// </summary>
        public void GenerateSQLs()
        {
            groupBySQL = "";
            whereSQL = "";
            selectedColSQL = "";
            selectedColSQL1 = "";
            orderbySQL = "";
            joinSQL = "";
            switch (mySQLType)
            {
                case 1:
                    GenerateDebtorGroupSQLs();
                    break;
                case 2:
                    GenerateItemGroupSQLs();
                    break;
                case 3:
                    GenerateAllGroupSQLs();
                    break;
            }
        }

        /// <summary>
        /// Level 1 indices 0 to 4 are debtor groupings and 5 up are item groupings. Level 2 is
        /// shifted by one because 0 means none. For example, level 1 = 0 with level 2 = 7 (index 6)
        /// sets both flags and returns 3. Level 1 = 6 with level 2 = 6 sets only itemError and
        /// returns 2.
        /// </summary>
        public int GetSQLType()
        {
            // With a single level, GroupType decides: 1 gives debtor, anything else gives item.
            if (Criteria.GroupLevel2 == 0)
            {
                if (Criteria.GroupType == 1)
                {
                    return 1;
                }
                return 2;
            }
            else
            {
                bool debtorError = false;
                bool itemError = false;

                if (Criteria.GroupLevel1 > 4)
                    itemError = true;
                else
                    debtorError = true;

                // Level 2 above 5 means index 5 or more after the shift, which is an item
                // grouping.
                if (Criteria.GroupLevel2 > 5)
                    itemError = true;
                else
                    debtorError = true;

                if (debtorError & itemError)
                {
                    return 3;
                }
                else if (itemError)
                {
                    return 2;
                }
                return 1;
            }
        }

        /// <summary>
        /// Appends the debtor-side groupings for one or two levels, and one branch column when
        /// either level asks for detail. Group numbers are taken from count, starting at 1.
        /// </summary>
        public void GenerateDebtorGroupSQLs()
        {
            count = 1;
            count = DetermineDebtorGroup(Criteria.GroupLevel1, count);

            if (Criteria.GroupLevel2 != 0)
            {
                // The grouping helpers write no leading separator, so the comma must be appended
                // before the second level.
                selectedColSQL += ", ";
                selectedColSQL1 += ", ";
                groupBySQL += ", ";
                orderbySQL += ", ";
                count = DetermineDebtorGroup(Criteria.GroupLevel2 - 1, count);
            }
            // Only one branch column is added even when both detail flags are set.
            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                count = GenerateBranchSQL(count);
            }

            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                // Empty branches are excluded only when neither level allows them; if either level
                // includes empty branches, no branch condition is added.
                if (!Criteria.IncludeEmpty1 && !Criteria.IncludeEmpty2)
                {
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                }
            }
        }

        /// <summary>
        /// Item-side counterpart of GenerateDebtorGroupSQLs. It uses the unshifted level 1 index
        /// and the shifted level 2 index, and a batch column instead of a branch column.
        /// </summary>
        public void GenerateItemGroupSQLs()
        {
            count = 1;
            count = DetermineItemGroup(Criteria.GroupLevel1, count);

            if (Criteria.GroupLevel2 != 0)
            {
                selectedColSQL += ", ";
                selectedColSQL1 += ", ";
                groupBySQL += ", ";
                orderbySQL += ", ";
                count = DetermineItemGroup(Criteria.GroupLevel2-1, count);
            }

            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                count = GenerateBatchSQL(count);
            }

            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                if (!Criteria.IncludeEmpty1 && !Criteria.IncludeEmpty2)
                {
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                }
            }
        }

        /// <summary>
        /// Builds mixed groupings level by level, choosing the debtor or item helper for each level
        /// by its index. It adds a branch or batch column per level that asks for detail, so up to
        /// four group columns can result.
        /// </summary>
        public void GenerateAllGroupSQLs()
        {
            count = 1;
            
            // Group Level 1
            if (Criteria.GroupLevel1 < 5)
                count = DetermineDebtorGroup(Criteria.GroupLevel1, count);
            else
                count = DetermineItemGroup(Criteria.GroupLevel1, count);

            // Add , if group level 2 is chosen
            if (Criteria.GroupLevel2 != 0)
            {
                selectedColSQL += ", ";
                selectedColSQL1 += ", ";
                groupBySQL += ", ";
                orderbySQL += ", ";

                // Group Level 2
                if (Criteria.GroupLevel2 < 6)
                    count = DetermineDebtorGroup(Criteria.GroupLevel2-1, count);
                else
                    count = DetermineItemGroup(Criteria.GroupLevel2-1, count);
            }

            // To determine either to generate the Branch SQL Statement or the Batch SQL Statement
            if (Criteria.ShowDetail1)
            {
                if (Criteria.GroupLevel1 < 5)
                    count = GenerateBranchSQL(count);
                else
                    count = GenerateBatchSQL(count);
            }

            // To determine either to generate the Branch SQL Statement or the Batch SQL Statement
            if (Criteria.ShowDetail2)
            {
                // Level 2 detail is tested against the shifted 6 also used when choosing the
                // level 2 grouping.
                if (Criteria.GroupLevel2 < 6)
                    count = GenerateBranchSQL(count);
                else
                    count = GenerateBatchSQL(count);
            }

            // To determine either the Branch or the Batch SQL Statement will be included in the WHERE Condition
            if (Criteria.ShowDetail1 && !Criteria.IncludeEmpty1)
            {
                // The level 1 condition starts whereSQL from filterSQL, in the same shape Inquire
                // expects.
                if (Criteria.GroupLevel1 < 5)
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                else
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
            }

            // To determine either the Branch or the Batch SQL Statement will be included in the WHERE Condition
            if (Criteria.ShowDetail2 && !Criteria.IncludeEmpty2)
            {
                // When level 1 already set a condition, only the level 2 clause is appended, so
                // filterSQL is not repeated.
                if (whereSQL == "")
                {
                    if (Criteria.GroupLevel2 < 6)
                        whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                    else
                        whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                }
                else
                {
                    if (Criteria.GroupLevel2 < 6)
                        whereSQL += " AND i.BranchCode IS NOT NULL";
                    else
                        whereSQL += " AND v.BatchNo IS NOT NULL";
                }
            }
        }

        /// <summary>
        /// Adds batch number and description as the next group column. It writes its own leading
        /// separator because it always follows at least one grouping, and returns count plus one.
        /// </summary>
        private int GenerateBatchSQL(int count)
        {
            selectedColSQL += ", ISNULL(v.BatchNo,'') AS GroupID" + count + ", ISNULL(b1.Description,'') AS GroupIDDescription" + count + ", 'Show Batch' AS GroupIDName" + count;
            selectedColSQL1 += ", t.GroupID" + count + ", t.GroupIDDescription" + count + ", t.GroupIDName" + count;
            
            // JOIN fragments end in a space so the next appended join stays separate.
            joinSQL += "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";
            
            groupBySQL += ", v.BatchNo, b1.Description";
            orderbySQL += ", v.BatchNo";
            myGridColName.Add(MonthlySalesAnalysisStringId.BatchNo);
            myGridColName.Add(MonthlySalesAnalysisStringId.BatchDesc);
            count++;
            return count;
        }

        /// <summary>
        /// Adds branch code and name as the next group column, joined on both the branch code and
        /// the debtor account. Like GenerateBatchSQL, it writes its own leading separator and
        /// returns count plus one.
        /// </summary>
        private int GenerateBranchSQL(int count)
        {
            selectedColSQL += ", ISNULL(i.BranchCode,'') AS GroupID" + count + ", ISNULL(b.BranchName,'') AS GroupIDDescription" + count + ", 'Show Branch' AS GroupIDName" + count;
            selectedColSQL1 += ", GroupID" + count + ", GroupIDDescription" + count + ", GroupIDName" + count;
            joinSQL += "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.DebtorCode ";
            groupBySQL += ", i.BranchCode, b.BranchName";
            orderbySQL += ", i.BranchCode";
            myGridColName.Add(MonthlySalesAnalysisStringId.BranchCode);
            myGridColName.Add(MonthlySalesAnalysisStringId.BranchName);
            count++;
            return count;
        }

        /// <summary>
        /// Appends one debtor-side grouping numbered by count and returns the next number. An index
        /// outside 0 to 4 adds only the outer column names and returns count unchanged.
        /// </summary>
        public int DetermineDebtorGroup(int selectedIndex, int count)
        {
            // The outer column names are appended before the switch, whatever selectedIndex is.
            selectedColSQL1 += "t.GroupID" + count + ", t.GroupIDDescription" + count + ", t.GroupIDName" + count;
            
            switch (selectedIndex)
            {
                case 0:     // Debtor Code and Company Name are grouped
                    selectedColSQL += "ISNULL(i.DebtorCode,'') AS GroupID" + count + ", ISNULL(d.CompanyName,'') AS GroupIDDescription" + count + ", 'Debtor Code' AS GroupIDName" + count;
                    groupBySQL += "i.DebtorCode, d.CompanyName";
                    orderbySQL += "i.DebtorCode";
                    myGridColName.Add(MonthlySalesAnalysisStringId.DebtorCode);
                    myGridColName.Add(MonthlySalesAnalysisStringId.CompanyName);
                    count++;
                    break;
                case 1:     // Sales Agent and Description are grouped 
                    selectedColSQL += "ISNULL(i.SalesAgent,'') AS GroupID" + count + ", ISNULL(s.Description,'') AS GroupIDDescription" + count + ", 'Sales Agent' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent = i.SalesAgent ";
                    groupBySQL += "i.SalesAgent, s.Description";
                    orderbySQL += "i.SalesAgent";
                    myGridColName.Add(MonthlySalesAnalysisStringId.SalesAgent);
                    myGridColName.Add(MonthlySalesAnalysisStringId.AgentDesc);
                    count++;
                    break;
                case 2:     // Area and Description are grouped
                    selectedColSQL += "ISNULL(d.AreaCode,'') AS GroupID" + count + ", ISNULL(a.Description,'') AS GroupIDDescription" + count + ", 'Area' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN Area a ON a.AreaCode = d.AreaCode ";
                    groupBySQL += "d.AreaCode, a.Description";
                    orderbySQL += "d.AreaCode";
                    myGridColName.Add(MonthlySalesAnalysisStringId.AreaCode);
                    myGridColName.Add(MonthlySalesAnalysisStringId.AreaDesc);
                    count++;
                    break;
                case 3:     // Debtor Type and Description are grouped
                    selectedColSQL += "ISNULL(d.DebtorType,'') AS GroupID" + count + ", ISNULL(t.Description,'') AS GroupIDDescription" + count +", 'Debtor Type' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN DebtorType t ON t.DebtorType = d.DebtorType ";
                    groupBySQL += "d.DebtorType, t.Description";
                    orderbySQL += "d.DebtorType";
                    myGridColName.Add(MonthlySalesAnalysisStringId.DebtorType);
                    myGridColName.Add(MonthlySalesAnalysisStringId.DebtorTypeDesc);
                    count++;
                    break;
                /////// Additional for Monthly Sales Analysis /////////
                case 4:     // Sales Location and Description are grouped
                    selectedColSQL += "ISNULL(i.SalesLocation,'') AS GroupID" + count + ", ISNULL(l.Description,'') AS GroupIDDescription" + count + ", 'Sales Location' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN Location l ON l.Location = i.SalesLocation ";
                    groupBySQL += "i.SalesLocation, l.Description";
                    orderbySQL += "i.SalesLocation";
                    myGridColName.Add(MonthlySalesAnalysisStringId.SalesLocation);
                    myGridColName.Add(MonthlySalesAnalysisStringId.SalesLocationDesc);
                    count++;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Appends one item-side grouping for indices 5 to 8, numbered by count, and returns the
        /// next number. As in DetermineDebtorGroup, an unmatched index adds only the outer column
        /// names.
        /// </summary>
        public int DetermineItemGroup(int selectedIndex, int count)
        {
            selectedColSQL1 += "t.GroupID" + count + ", t.GroupIDDescription" + count + ", t.GroupIDName" + count;
            switch (selectedIndex)
            {
                case 5:     // ItemGroup and Description are grouped
                    selectedColSQL += "ISNULL(m.ItemGroup,'') AS GroupID" + count + ", ISNULL(g.Description,'') AS GroupIDDescription" + count + ", 'Item Group' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = m.ItemGroup ";
                    groupBySQL += "m.ItemGroup, g.Description";
                    orderbySQL += "m.ItemGroup";
                    myGridColName.Add(MonthlySalesAnalysisStringId.ItemGroup);
                    myGridColName.Add(MonthlySalesAnalysisStringId.ItemGroupDesc);
                    count++;
                    break;

                case 6:     // ItemCode and Description are grouped
                    selectedColSQL += "ISNULL(v.ItemCode,'') AS GroupID" + count + ", ISNULL(m.Description,'') AS GroupIDDescription" + count + ", 'Item Code' AS GroupIDName" + count;
                    groupBySQL += "v.ItemCode, m.Description";
                    orderbySQL += "v.ItemCode";
                    myGridColName.Add(MonthlySalesAnalysisStringId.ItemCode);
                    myGridColName.Add(MonthlySalesAnalysisStringId.ItemDesc);
                    count++;
                    break;

                case 7:     // ItemType and Description are grouped
                    selectedColSQL += "ISNULL(m.ItemType,'') AS GroupID" + count + ", ISNULL(it.Description,'') AS GroupIDDescription" + count + ", 'Item Type' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN ItemType it ON it.ItemType = m.ItemType ";
                    groupBySQL += "m.ItemType, it.Description";
                    orderbySQL += "m.ItemType";
                    myGridColName.Add(MonthlySalesAnalysisStringId.ItemType);
                    myGridColName.Add(MonthlySalesAnalysisStringId.ItemTypeDesc);
                    count++;
                    break;
                /////// Additional for Monthly Sales Analysis /////////
                case 8:     // Location and Description are grouped
                    selectedColSQL += "ISNULL(v.Location,'') AS GroupID" + count + ", ISNULL(il.Description,'') AS GroupIDDescription" + count + ", 'Location' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN Location il ON v.Location = il.Location ";
                    groupBySQL += "v.Location, il.Description";
                    orderbySQL += "v.Location";
                    myGridColName.Add(MonthlySalesAnalysisStringId.Location);
                    myGridColName.Add(MonthlySalesAnalysisStringId.LocationDesc);
                    count++;
                    break;
            }
            return count;
        }


        /// <summary>
        /// Gives the designer the same data source as DesignReport, so Inquire or
        /// InquireReportBuilder must have run first.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs a result in dsMonthlySalesAnalysis, or indexing its tables fails. It bundles the
        /// analysis rows as "Master" with the one-row options table and the default tables.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet dtsReportSource = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // A DataTable can belong to only one DataSet, so a copy is added and the cached result
            // keeps its own table.
            dtsReportSource.Tables.Add(dsMonthlySalesAnalysis.Tables["SalesAnalysis"].Copy());
            dtsReportSource.Tables["SalesAnalysis"].TableName = "Master";

            dtsReportSource.Tables.Add(ReportOptions());
            dtsReportSource.AddDefaultTables();

            return dtsReportSource;
        }

        /// <summary>
        /// Builds a single-row table describing the current criteria. Some columns appear only when
        /// their feature is visible, and there are two text columns per month label from the last
        /// Inquire.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblSelectedRecord = new DataTable();
            dtblSelectedRecord.TableName = "Report Option";

            DataColumn dtcolColumn = new DataColumn();
         
          
            createNewColumn(dtblSelectedRecord, "Criteria", "Criteria", "System.String");
            createNewColumn(dtblSelectedRecord, "FromDate", "From Date", "System.DateTime");
            createNewColumn(dtblSelectedRecord, "ToDate", "To Date", "System.DateTime");
            createNewColumn(dtblSelectedRecord, "IncludeCNDN", "Include CN & DN", "System.String");
            createNewColumn(dtblSelectedRecord, "GroupLevel1", "Group Level 1", "System.String");
            createNewColumn(dtblSelectedRecord, "GroupLevel2", "Group Level 2", "System.String");
            createNewColumn(dtblSelectedRecord, "ShowBranch", "Show Branch", "System.String");
            createNewColumn(dtblSelectedRecord, "IncludeEmptyBranch", "Include Empty Branch", "System.String");

            if (Criteria.BatchNoVisible)
            {
                createNewColumn(dtblSelectedRecord, "ShowBatch", "Show Batch", "System.String");
                createNewColumn(dtblSelectedRecord, "IncludeEmptyBatch", "Include Empty Batch", "System.String");
            }

            if (Criteria.UOMVisible)
            {
                createNewColumn(dtblSelectedRecord, "MultiUOM", "Multi UOM", "System.String");
                createNewColumn(dtblSelectedRecord, "UOMOptions", "UOM Options", "System.String");
            }

            if (Criteria.CurrencyVisible)
            {
                createNewColumn(dtblSelectedRecord, "ShowLocalCurrency", "Show Local Currency", "System.String");
            }

            createNewColumn(dtblSelectedRecord, "ShowCriteria", "Show Criteria", "System.String");
            /////////// Additional for Monthly Sales Analysis ////////////
            for (int loop = 0; loop < myDateRange.Count; loop++)
            {
                // Each month column's default value is its label. For example, three labels give
                // LocalMonth1 to LocalMonth3 and LocalMonthQty1 to LocalMonthQty3.
                dtcolColumn = new DataColumn();
                dtcolColumn.DataType = typeof(string);
                dtcolColumn.ColumnName = "LocalMonth" + (loop + 1);
                dtcolColumn.Caption = "LocalMonth" + (loop + 1);
                dtcolColumn.DefaultValue = myDateRange[loop].ToString();
                dtblSelectedRecord.Columns.Add(dtcolColumn);
            }
            for (int loop = 0; loop < myDateRange.Count; loop++)
            {
                dtcolColumn = new DataColumn();
                dtcolColumn.DataType = typeof(string);
                dtcolColumn.ColumnName = "LocalMonthQty" + (loop + 1);
                dtcolColumn.Caption = "LocalMonthQuantity" + (loop + 1);
                dtcolColumn.DefaultValue = myDateRange[loop].ToString();
                dtblSelectedRecord.Columns.Add(dtcolColumn);
            }

            // The row is created after all columns exist, so the month defaults fill it without
            // explicit assignment.
            DataRow dtrow = dtblSelectedRecord.NewRow();
            dtrow.BeginEdit();

            dtrow["Criteria"] = Criteria.ReadableText;
            dtrow["FromDate"] = Criteria.FromDate;
            dtrow["ToDate"] = Criteria.ToDate;
            dtrow["IncludeCNDN"] = Criteria.IncludeCNDN ? "Yes" : "No";
            // Group level indices are stored as their numeric text, not as names.
            dtrow["GroupLevel1"] = Criteria.GroupLevel1;
            dtrow["GroupLevel2"] = Criteria.GroupLevel2;
            // Defaults to "No" and is overwritten below only when a level groups by index 0
            // (debtor code); level 2 wins when both do.
            dtrow["ShowBranch"] = "No";
            dtrow["IncludeEmptyBranch"] = "No";
            if (Criteria.BatchNoVisible)
            {
                dtrow["ShowBatch"] = "No";
                dtrow["IncludeEmptyBatch"] = "No";
            }

            if (Criteria.UOMVisible)
            {
                dtrow["MultiUOM"] = Criteria.IncludeUOM ? "Yes" : "No";
                dtrow["UOMOptions"] = Criteria.UOMOption;
            }

            if (Criteria.GroupLevel1 == 0)
            {
                dtrow["ShowBranch"] = Criteria.ShowDetail1 ? "Yes" : "No";
                dtrow["IncludeEmptyBranch"] = Criteria.IncludeEmpty1 ? "Yes" : "No";
            }
            if (Criteria.GroupLevel2 == 1)
            {
                dtrow["ShowBranch"] = Criteria.ShowDetail2 ? "Yes" : "No";
                dtrow["IncludeEmptyBranch"] = Criteria.IncludeEmpty2 ? "Yes" : "No";
            }
            // Batch flags are set only when level 1 is 5 or level 2 is 6, and only if the batch
            // columns were created above.
            if (Criteria.GroupLevel1 == 5)
            {
                if (Criteria.BatchNoVisible)
                {
                    dtrow["ShowBatch"] = Criteria.ShowDetail1 ? "Yes" : "No";
                    dtrow["IncludeEmptyBatch"] = Criteria.IncludeEmpty1 ? "Yes" : "No";
                }
            }
            if (Criteria.GroupLevel2 == 6)
            {
                if (Criteria.BatchNoVisible)
                {
                    dtrow["ShowBatch"] = Criteria.ShowDetail2 ? "Yes" : "No";
                    dtrow["IncludeEmptyBatch"] = Criteria.IncludeEmpty2 ? "Yes" : "No";
                }
            }

            if (Criteria.CurrencyVisible)
            {
                dtrow["ShowLocalCurrency"] = Criteria.ShowLocalCurrency ? "Yes" : "No";
            }

            dtrow["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes" : "No";

            dtrow.EndEdit();
            dtblSelectedRecord.Rows.Add(dtrow);
            return dtblSelectedRecord;
        }

        public void DesignReport()
        {
            // Opens the designer with a fresh copy of the current result as its data source.
            ReportTool.DesignReport(ReportType, GetReportDataSource() ,myDBSetting);
        }

        /// <summary>
        /// ColumnType must be a full type name such as "System.String" for Type.GetType to resolve
        /// it.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn dtcolColumn = new DataColumn();
            dtcolColumn.DataType = System.Type.GetType(ColumnType);
            dtcolColumn.ColumnName = ColumnName;
            dtcolColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dtcolColumn);
        }
    }
}
