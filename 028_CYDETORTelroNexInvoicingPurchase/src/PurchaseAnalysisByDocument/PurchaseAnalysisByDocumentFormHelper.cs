/*
 * Builds and runs a grouped purchase-analysis-by-document query from saved criteria, then hands
 * the result to the grid and to reports. Inquire picks a query type from the two group levels and
 * turns the criteria filters into a filter on one SqlCommand. GenerateSQLs then rebuilds the
 * select, join, group-by, order-by, outer-select and where fragments in shared fields, and
 * PurchaseAnalysisByDocument.Inquire receives and runs them. Each group level, and each branch or
 * batch detail, appends one numbered GroupID, GroupIDDescription and GroupIDName triple and two
 * grid headers, with count tracking the next number. The resulting DataSet is then copied,
 * together with a one-row options table, into a report data source for printing or design.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using System.Data.OleDb;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    /// <summary>
    /// State is shared between calls: the SQL fragment fields are only meaningful after
    /// GenerateSQLs, and the report methods read the DataSet left by the last inquiry.
    /// </summary>
    public class PurchaseAnalysisByDocumentFormHelper
    {
        /// <summary>
        /// Used as the report type name both when building the report data set and when opening the
        /// designer.
        /// </summary>
        public const string ReportType = "Purchase Analysis By Document";
        #region Private Fields
        /// <summary>
        /// Grid column headers, two per group level or detail (code, then description), rebuilt
        /// from empty by every Inquire and returned by it.
        /// </summary>
        private ArrayList GridColName = new ArrayList();
        private ArrayList myDateRange = new ArrayList();
        #endregion
        #region protected Fields
        protected DBSetting myDBSetting;
        protected PurchaseAnalysisByDocumentCriteria myCriteria;
        #endregion
        #region Public Properties
        public PurchaseAnalysisByDocumentCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }
        private BasicReportOption myReportOption;
        public BasicReportOption ReportOption { get { return myReportOption; } }
        private DataTable mydtblPurchase;
        /// <summary>
        /// Holds the PurchaseAnalysis table of the last inquiry, or null when that inquiry produced
        /// no DataSet.
        /// </summary>
        public DataTable dtblPurchase { get { return mydtblPurchase; } }

        private DataSet mydsPurchaseAnalysis;
        public DataSet dsPurchaseAnalysisByDocument { get { return mydsPurchaseAnalysis; } }
        #endregion

        private DateTime myFromDate;
        private DateTime myToDate;

        /// <summary>
        /// The generators store filterSQL followed by IS NOT NULL tests here, and Inquire then adds
        /// a leading AND, so the text is only complete after both steps.
        /// </summary>
        private string whereSQL;
        private string selectedColSQL;
        private string filterSQL;
        private string groupBySQL;
        private string orderbySQL;
        private string joinSQL;
        /// <summary>
        /// Comma-separated GroupID aliases passed as the last argument to
        /// PurchaseAnalysisByDocument.Inquire; every entry, the last included, ends in a comma.
        /// </summary>
        private string outerSelectedColSQL;
        private SqlCommand cmd;
        /// <summary>
        /// Query type from GetSQLType: 1 creditor levels, 2 item levels, 3 creditor and item, 4
        /// batch only, 5 item and batch, 6 creditor and batch.
        /// </summary>
        private int mySQLType;
        /// <summary>
        /// Next GroupID suffix, starting at 1 and raised by one per level or detail added, so after
        /// generation it is one more than the number of groups.
        /// </summary>
        private int count;

        internal PurchaseAnalysisByDocumentFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Criteria are stored per database; a restored object is rebound to the DBSetting
            // passed in, and a missing file gives fresh defaults.
            myCriteria = (PurchaseAnalysisByDocumentCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "PurchaseAnalysisByDocumentCriteria.setting");
            if (myCriteria == null)
                myCriteria = new PurchaseAnalysisByDocumentCriteria(dbSetting);
            else
                myCriteria.DBSetting = dbSetting;
            // Report options are loaded per user, with no database setting, and default to a new
            // object when nothing was saved.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("PurchaseAnalysisByDocumentOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Writes the criteria under the same file name the constructor loads them from.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "PurchaseAnalysisByDocumentCriteria.setting");
        }

        /// <summary>
        /// Counterpart of the LoadUserSetting call in the constructor, saving options per user.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "PurchaseAnalysisByDocumentOption.setting");
        }

        /// <summary>
        /// Runs the analysis for the given range, refreshes dsPurchaseAnalysisByDocument and
        /// dtblPurchase, and returns the grid headers.
        /// </summary>
        public ArrayList Inquire(DateTime fromDate, DateTime toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            // Cleared here because the generators only ever append headers.
            GridColName = new ArrayList();

            cmd = new SqlCommand();
            SearchCriteria searchCriteria = new SearchCriteria();
            // The query type decides the filters: creditor filters for type 1, item filters for 2,
            // 4 and 5, both sets for 3 and 6; the currency filter is added in every case.
            mySQLType = GetSQLType();
            switch (mySQLType)
            {
                case 1:
                    searchCriteria.AddFilter(myCriteria.CreditorCodeFilter);
                    searchCriteria.AddFilter(myCriteria.AgentFilter);
                    searchCriteria.AddFilter(myCriteria.AreaFilter);
                    searchCriteria.AddFilter(myCriteria.CreditorTypeFilter);
                    searchCriteria.AddFilter(myCriteria.PurchaseLocationFilter); break;
                case 2:
                case 4:
                case 5:
                    searchCriteria.AddFilter(myCriteria.ItemLocationFilter);
                    searchCriteria.AddFilter(myCriteria.ItemCodeFilter);
                    searchCriteria.AddFilter(myCriteria.ItemGroupFilter);
                    searchCriteria.AddFilter(myCriteria.ItemTypeFilter);
                    break;
                case 3:
                case 6:
                    searchCriteria.AddFilter(myCriteria.CreditorCodeFilter);
                    searchCriteria.AddFilter(myCriteria.AgentFilter);
                    searchCriteria.AddFilter(myCriteria.AreaFilter);
                    searchCriteria.AddFilter(myCriteria.CreditorTypeFilter);
                    searchCriteria.AddFilter(myCriteria.PurchaseLocationFilter);
                    searchCriteria.AddFilter(myCriteria.ItemLocationFilter);
                    searchCriteria.AddFilter(myCriteria.ItemCodeFilter);
                    searchCriteria.AddFilter(myCriteria.ItemGroupFilter);
                    searchCriteria.AddFilter(myCriteria.ItemTypeFilter);
                    break;
            }
            searchCriteria.AddFilter(myCriteria.CurrencyCodeFilter);
            // BuildSQL is given cmd, so whatever it needs goes onto the same command that later
            // runs the query.
            filterSQL = searchCriteria.BuildSQL(cmd);

            // No fragment built in this class refers to these parameters; they travel on cmd to
            // the query object.
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);

            // Must follow BuildSQL, because the generators copy filterSQL into whereSQL when they
            // add IS NOT NULL tests.
            GenerateSQLs();

            // Gives whereSQL a leading AND. An empty filter leaves a generated test already
            // starting with ' AND', so the prefix is added only when filterSQL is non-empty; e.g.
            // filter 'x=@p' with a branch test gives 'AND x=@p AND i.BranchCode IS NOT NULL'.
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

            PurchaseAnalysisByDocument purAnalysis = PurchaseAnalysisByDocument.Create(myDBSetting);
            // count-1 is the number of GroupID triples: creditor code, then item code, then branch
            // takes count from 1 to 4, so 3 is passed.
            purAnalysis.Inquire(cmd, fromDate, toDate, selectedColSQL, joinSQL, whereSQL, groupBySQL, orderbySQL, mySQLType,
                Criteria.IncludePI, Criteria.IncludeCP, Criteria.IncludePR, Criteria.ShowLocalCurrency,
                count-1, false, outerSelectedColSQL);
            mydsPurchaseAnalysis = purAnalysis.PurchaseAnalysisByDocumentDataSet;
            // A null DataSet leaves dtblPurchase null instead of keeping the previous table.
            if (mydsPurchaseAnalysis != null)
            {
                mydtblPurchase = mydsPurchaseAnalysis.Tables["PurchaseAnalysis"];
            }
            else
            {
                mydtblPurchase = null;
            }
            return GridColName;
        }

        /// <summary>
        /// Fills the DataSet with a fixed layout rather than the saved criteria: twelve months from
        /// the fiscal year's actual data start, four groups (creditor, item, branch, batch), type
        /// 3, with only IncludePI set.
        /// </summary>
        public void InquireReportBuilder()
        {
            DateTime fromDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            DateTime toDate = fromDate.AddMonths(12);

            cmd = new SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);

            // Only the Branch and ItemBatch joins are supplied; i, d, v and m are referenced
            // without a join here, as in every generator below.
            selectedColSQL = "ISNULL(i.CreditorCode,'') AS GroupID1, ISNULL(d.CompanyName,'') AS GroupIDDescription1, 'Creditor Code' AS GroupIDName1, " +
            "ISNULL(v.ItemCode,'') AS GroupID2, ISNULL(m.Description,'') AS GroupIDDescription2, 'Item Code' AS GroupIDName2, " +
            "ISNULL(i.BranchCode,'') AS GroupID3, ISNULL(b.BranchName,'') AS GroupIDDescription3, 'Show Branch' AS GroupIDName3, " +
            "ISNULL(v.BatchNo,'') AS GroupID4, ISNULL(b1.Description,'') AS GroupIDDescription4, 'Show Batch' AS GroupIDName4";

            joinSQL = "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.CreditorCode " +
                "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";

            groupBySQL = "i.CreditorCode, d.CompanyName, v.ItemCode, m.Description, i.BranchCode, b.BranchName, v.BatchNo, b1.Description";

            orderbySQL = "i.CreditorCode, v.ItemCode, i.BranchCode, v.BatchNo";

            PurchaseAnalysisByDocument purAnalysis = PurchaseAnalysisByDocument.Create(myDBSetting);
            // Empty where text means no filters and no non-null tests; outerSelectedColSQL is not
            // rebuilt here and holds whatever the last GenerateSQLs left.
            purAnalysis.Inquire(cmd, fromDate, toDate, selectedColSQL, joinSQL, "", groupBySQL, orderbySQL, 3,
                true, false, false, false, 4, true, outerSelectedColSQL);
            mydsPurchaseAnalysis = purAnalysis.PurchaseAnalysisByDocumentDataSet;
            if (mydsPurchaseAnalysis != null)
            {
                mydtblPurchase = mydsPurchaseAnalysis.Tables["PurchaseAnalysis"];
            }
            else
            {
                mydtblPurchase = null;
            }
        }

        #region User Friendly Functions
        /// <summary>
        /// Clears every fragment so a second call does not stack onto the first; GridColName is
        /// cleared only by Inquire, so calling this alone adds headers again.
        /// </summary>
        public void GenerateSQLs()
        {
            groupBySQL = "";
            whereSQL = "";
            selectedColSQL = "";
            orderbySQL = "";
            joinSQL = "";
            outerSelectedColSQL = "";
            // Types 3, 5 and 6 mix kinds of level and share GenerateAllGroupSQLs, 2 and 4 share
            // the item generator, and any other value leaves every fragment empty.
            switch (mySQLType)
            {
                case 1: GenerateCreditorGroupSQLs(); break;
                case 2: GenerateItemGroupSQLs(); break;
                case 3: GenerateAllGroupSQLs(); break;
                case 4: GenerateItemGroupSQLs(); break; // Batch
                case 5: GenerateAllGroupSQLs(); break;
                case 6: GenerateAllGroupSQLs(); break;
            }
        }

        /// <summary>
        /// GroupLevel2 uses 0 for 'none' and runs one ahead of GroupLevel1, so its creditor range
        /// ends at 5 and its batch index is 7, where GroupLevel1 uses 4 and 6.
        /// </summary>
        public int GetSQLType()
        {
            // With a single level, GroupType decides: 1 gives type 1, 3 gives type 4, and anything
            // else gives type 2.
            if (Criteria.GroupLevel2 == 0)
            {
                if (Criteria.GroupType == 1)
                    return 1;
                if (Criteria.GroupType == 3)
                    return 4;
                return 2;
            }

            bool hasCreditorGroup = false;
            bool hasItemGroup = false;
            bool hasBatch = false;  // Batch
            if (Criteria.GroupLevel1 <= 4)
                hasCreditorGroup = true;
            else if (Criteria.GroupLevel1 == 6)
                hasBatch = true;
            else
                hasItemGroup = true;
            if (Criteria.GroupLevel2 <= 5)  // Batch
                hasCreditorGroup = true;
            else if (Criteria.GroupLevel2 == 7)
                hasBatch = true;
            else
                hasItemGroup = true;
            // At most two flags are set, one per level, and creditor with item is tested first.
            // Example: GroupLevel1 0 and GroupLevel2 7 give creditor and batch, so 6; GroupLevel1
            // 6 and GroupLevel2 7 set only batch, so 4.
            if (hasItemGroup && hasCreditorGroup)
                return 3;
            if (hasItemGroup && hasBatch)   // Batch
                return 5;
            if (hasCreditorGroup && hasBatch)
                return 6;
            if (hasBatch)   // Batch
                return 4;
            if (hasItemGroup)
                return 2;
            return 1;
        }

        /// <summary>
        /// Builds the fragments when both levels are creditor kinds; GroupLevel2 is shifted down by
        /// one to reach GroupLevel1's numbering.
        /// </summary>
        public void GenerateCreditorGroupSQLs()
        {
            count = 1;
            count = DetermineCreditorGroup(Criteria.GroupLevel1, count);
            if (Criteria.GroupLevel2 != 0)
            {
                // Separators go in before the second level because each Determine case appends
                // without a leading comma.
                selectedColSQL = selectedColSQL + ", ";
                groupBySQL = groupBySQL + ", ";
                orderbySQL = orderbySQL + ", ";
                count = DetermineCreditorGroup(Criteria.GroupLevel2 - 1, count);
            }
            // Either detail flag adds the branch columns, once for the whole query.
            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                count = GenerateBranchSQL(count);
            }
            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                // Rows without a branch are dropped only when neither level asks for empties; the
                // text starts from filterSQL, and Inquire later prefixes AND.
                if (!Criteria.IncludeEmpty1 && !Criteria.IncludeEmpty2)
                {
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                }
            }
        }

        /// <summary>
        /// Appends one creditor-side group for index 0 to 4 and returns count plus one; any other
        /// index appends nothing and returns count unchanged. Example: count 2 with index 2 gives
        /// GroupID2, GroupIDDescription2 and 'Area' AS GroupIDName2, plus the Area join.
        /// </summary>
        public int DetermineCreditorGroup(int selectedIndex, int count)
        {
            switch (selectedIndex)
            {
                case 0:
                    // Creditor code also selects and groups AreaCode as an extra unnumbered
                    // column, which is listed in the outer select too, and it adds no join of its
                    // own.
                    selectedColSQL = selectedColSQL + "ISNULL(i.CreditorCode,'') AS GroupID" + count + ", " +
                        "ISNULL(d.CompanyName,'') AS GroupIDDescription" + count + ", 'Creditor Code' AS GroupIDName" + count + " , " +
                        "ISNULL(d.AreaCode,'') AS AreaCode";
                    groupBySQL = groupBySQL + "i.CreditorCode, d.CompanyName, d.AreaCode ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ", AreaCode,";
                    orderbySQL = orderbySQL + "i.CreditorCode";
                    GridColName.Add("Creditor Code");
                    GridColName.Add("Company Name");
                    count++;
                    break;
                case 1:
                    selectedColSQL = selectedColSQL + "ISNULL(i.PurchaseAgent,'') AS GroupID" + count + ", " +
                        "ISNULL(s.Description,'') AS GroupIDDescription" + count + ", 'Purchase Agent' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN PurchaseAgent s ON s.PurchaseAgent = i.PurchaseAgent ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "i.PurchaseAgent, s.Description";
                    orderbySQL = orderbySQL + "i.PurchaseAgent";
                    GridColName.Add("Purchase Agent");
                    GridColName.Add("Agent Desc");
                    count++;
                    break;
                case 2:
                    selectedColSQL = selectedColSQL + "ISNULL(d.AreaCode,'') AS GroupID" + count + ", " +
                        "ISNULL(a.Description,'') AS GroupIDDescription" + count + ", 'Area' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN Area a ON a.AreaCode = d.AreaCode ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "d.AreaCode, a.Description";
                    orderbySQL = orderbySQL + "d.AreaCode";
                    GridColName.Add("Area Code");
                    GridColName.Add("Area Desc");
                    count++;
                    break;
                case 3:
                    selectedColSQL = selectedColSQL + "ISNULL(d.CreditorType,'') AS GroupID" + count + ", " +
                        "ISNULL(t.Description,'') AS GroupIDDescription" + count + ", 'Creditor Type' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN CreditorType t ON t.CreditorType = d.CreditorType ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "d.CreditorType, t.Description";
                    orderbySQL = orderbySQL + "d.CreditorType";
                    GridColName.Add("Creditor Type");
                    GridColName.Add("Creditor Type Desc");
                    count++;
                    break;
                case 4:
                    selectedColSQL = selectedColSQL + "ISNULL(i.PurchaseLocation,'') AS GroupID" + count + ", " +
                        "ISNULL(pl.Description,'') AS GroupIDDescription" + count + ", 'Purchase Location' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN Location pl ON i.PurchaseLocation = pl.Location ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "i.PurchaseLocation, pl.Description";
                    orderbySQL = orderbySQL + "i.PurchaseLocation";
                    GridColName.Add("Purchase Location");
                    GridColName.Add("Purchase Location Desc");
                    count++;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Item-side counterpart of GenerateCreditorGroupSQLs; its detail is batch, so rows without
        /// a batch are dropped when neither level includes empties.
        /// </summary>
        public void GenerateItemGroupSQLs()
        {
            count = 1;
            count = DetermineItemGroup(Criteria.GroupLevel1, count);
            if (Criteria.GroupLevel2 != 0)
            {
                selectedColSQL = selectedColSQL + ", ";
                groupBySQL = groupBySQL + ", ";
                orderbySQL = orderbySQL + ", ";
                count = DetermineItemGroup(Criteria.GroupLevel2 - 1, count);
            }
            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                count = GenerateBatchSQL(count);    // Batch
            }
            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
            {
                if (!Criteria.IncludeEmpty1 && !Criteria.IncludeEmpty2)
                {
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";              // Batch
                }
            }
        }

        /// <summary>
        /// Handles indexes 5 to 8, GroupLevel1's numbering, so callers pass GroupLevel2 minus one;
        /// other indexes append nothing and leave count as it is.
        /// </summary>
        public int DetermineItemGroup(int selectedIndex, int count)
        {
            switch (selectedIndex)
            {
                case 5:
                    selectedColSQL = selectedColSQL + "ISNULL(m.ItemGroup,'') AS GroupID" + count + ", " +
                        "ISNULL(g.Description,'') AS GroupIDDescription" + count + ", 'Item Group' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = m.ItemGroup ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "m.ItemGroup, g.Description";
                    orderbySQL = orderbySQL + "m.ItemGroup";
                    GridColName.Add("Item Group");
                    GridColName.Add("Item Group Desc");
                    count++;
                    break;
                case 6:
                    // Item code adds no join; it reads v and m unjoined, like the other cases.
                    selectedColSQL = selectedColSQL + "ISNULL(v.ItemCode,'') AS GroupID" + count + ", " +
                        "ISNULL(m.Description,'') AS GroupIDDescription" + count + ", 'Item Code' AS GroupIDName" + count + "";
                    groupBySQL = groupBySQL + "v.ItemCode, m.Description";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    orderbySQL = orderbySQL + "v.ItemCode";
                    GridColName.Add("Item Code");
                    GridColName.Add("Item Desc");
                    count++;
                    break;
                case 7:
                    selectedColSQL = selectedColSQL + "ISNULL(m.ItemType,'') AS GroupID" + count + ", " +
                        "ISNULL(it.Description,'') AS GroupIDDescription" + count + ", 'Item Type' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN ItemType it ON it.ItemType = m.ItemType ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "m.ItemType, it.Description";
                    orderbySQL = orderbySQL + "m.ItemType";
                    GridColName.Add("Item Type");
                    GridColName.Add("Item Type Desc");
                    count++;
                    break;
                case 8:
                    selectedColSQL = selectedColSQL + "ISNULL(v.Location,'') AS GroupID" + count + ", " +
                        "ISNULL(l.Description,'') AS GroupIDDescription" + count + ", 'Location' AS GroupIDName" + count + "";
                    joinSQL = joinSQL + "LEFT OUTER JOIN Location l ON v.Location = l.Location ";
                    outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
                    groupBySQL = groupBySQL + "v.Location, l.Description";
                    orderbySQL = orderbySQL + "v.Location";
                    GridColName.Add("Location");
                    GridColName.Add("Location Desc");
                    count++;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Used when the levels differ in kind; each level is routed by its own range, with
        /// GroupLevel1 below 5 and GroupLevel2 below 6 counting as creditor levels.
        /// </summary>
        public void GenerateAllGroupSQLs()
        {
            count = 1;
            if (Criteria.GroupLevel1 < 5)
            {
                count = DetermineCreditorGroup(Criteria.GroupLevel1, count);
            }
            else
            {
                count = DetermineItemGroup(Criteria.GroupLevel1, count);
            }

            if (Criteria.GroupLevel2 != 0)
            {
                selectedColSQL += ", ";
                groupBySQL += ", ";
                orderbySQL += ", ";
                if (Criteria.GroupLevel2 < 6)
                {
                    count = DetermineCreditorGroup(Criteria.GroupLevel2 - 1, count);
                }
                else
                {
                    count = DetermineItemGroup(Criteria.GroupLevel2 - 1, count);
                }
            }

            // Each level's detail follows its kind: branch under a creditor level, batch under an
            // item level.
            if (Criteria.ShowDetail1)
            {
                if (Criteria.GroupLevel1 < 5)
                {
                    count = GenerateBranchSQL(count);
                }
                else
                {
                    count = GenerateBatchSQL(count);    // Batch
                }
            }

            if (Criteria.ShowDetail2)
            {
                if (Criteria.GroupLevel2 < 6)
                {
                    count = GenerateBranchSQL(count);
                }
                else if (!(Criteria.ShowDetail1 && Criteria.GroupLevel1 >= 5))
                {
                    count = GenerateBatchSQL(count);    // Batch
                }
            }

            // Non-null tests apply per level here, unlike the single-kind generators, which need
            // both IncludeEmpty flags off.
            if (Criteria.ShowDetail1 && !Criteria.IncludeEmpty1)
            {
                if (Criteria.GroupLevel1 < 5)
                {
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                }
                else
                {
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";    // Batch
                }
            }

            if (Criteria.ShowDetail2 && !Criteria.IncludeEmpty2)
            {
                // Starts from filterSQL only if the first level set nothing, so the filter appears
                // once. Example: item then creditor, both with detail and no empties, gives
                // filterSQL + ' AND v.BatchNo IS NOT NULL AND i.BranchCode IS NOT NULL'.
                if (whereSQL == "")
                {
                    if (Criteria.GroupLevel2 < 6)
                    {
                        whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                    }
                    else
                    {
                        whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";    // Batch
                    }
                }
                else
                {
                    if (Criteria.GroupLevel2 < 6)
                    {
                        whereSQL = whereSQL + " AND i.BranchCode IS NOT NULL";
                    }
                    else
                    {
                        whereSQL = whereSQL + " AND v.BatchNo IS NOT NULL"; // Batch
                    }
                }
            }
        }

        // Batch
        private int GenerateBatchSQL(int count)
        {
            // Batch columns come after existing groups, so each fragment starts with a comma; the
            // ItemBatch join matches on item code as well as batch number.
            selectedColSQL = selectedColSQL + ", ISNULL(v.BatchNo,'') AS GroupID" + count + ", " +
                "ISNULL(b1.Description,'') AS GroupIDDescription" + count + ", 'Show Batch' AS GroupIDName" + count + "";
            joinSQL = joinSQL + "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";
            outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
            groupBySQL = groupBySQL + ", v.BatchNo, b1.Description";
            orderbySQL = orderbySQL + ", v.BatchNo";
            GridColName.Add("Batch No");
            GridColName.Add("Batch Desc");
            count++;
            return count;
        }

        private int GenerateBranchSQL(int count)
        {
            // The Branch join matches both branch code and creditor account, so a branch is looked
            // up within its creditor.
            selectedColSQL = selectedColSQL + ", ISNULL(i.BranchCode,'') AS GroupID" + count + ", " +
                "ISNULL(b.BranchName,'') AS GroupIDDescription" + count + ", 'Show Branch' AS GroupIDName" + count + "";
            joinSQL = joinSQL + "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.CreditorCode ";
            outerSelectedColSQL += "GroupID" + count + ", GroupIDDescription" + count + ", groupIDName" + count + ",";
            groupBySQL = groupBySQL + ", i.BranchCode, b.BranchName";
            orderbySQL = orderbySQL + ", i.BranchCode";
            GridColName.Add("Branch Code");
            GridColName.Add("Branch Name");
            count++;
            return count;
        }

        /// <summary>
        /// Public entry for the designer, returning the same data source that DesignReport uses.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        private object GetReportDataSource()
        {
            // Needs a prior inquiry, since it reads the last DataSet. The table is copied because
            // a DataTable can belong to only one DataSet, then renamed Master to match the name
            // given to DocumentReportDataSet.
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            ds.Tables.Add(dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Copy());
            ds.Tables["PurchaseAnalysis"].TableName = "Master";
            ds.Tables.Add(ReportOptions());            
            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Builds a one-row table of the current settings for the report; every column is a string,
        /// so numbers and dates are stored as text.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblReportOption = new DataTable();
            dtblReportOption.TableName = "Report Option";

            DataColumn dtblSelectedColumn = new DataColumn();
            createNewColumn(dtblReportOption, "Criteria", "Criteria", "System.String");
            createNewColumn(dtblReportOption, "IncludePI", "Include PI", "System.String");
            createNewColumn(dtblReportOption, "IncludeCP", "Include CP", "System.String");
            createNewColumn(dtblReportOption, "IncludePR", "Include PR", "System.String");
            createNewColumn(dtblReportOption, "GroupLevel1", "Group Level 1", "System.String");
            createNewColumn(dtblReportOption, "GroupLevel2", "Group Level 2", "System.String");            
            createNewColumn(dtblReportOption, "ShowBranch", "Show Branch", "System.String");
            createNewColumn(dtblReportOption, "IncludeEmptyBranch", "Include Empty Branch", "System.String");
            createNewColumn(dtblReportOption, "FromDate", "From Date", "System.String");
            createNewColumn(dtblReportOption, "ToDate", "To Date", "System.String");
            createNewColumn(dtblReportOption, "ShowAsPurchaseSummary", "Show As Purchase Summary", "System.String");
            // Batch
            if (Criteria.BatchNoVisible)
            {
                createNewColumn(dtblReportOption, "ShowBatch", "Show Batch", "System.String");
                createNewColumn(dtblReportOption, "IncludeEmptyBatch", "Include Empty Batch", "System.String");
            }
            // End Of Batch
            createNewColumn(dtblReportOption, "ShowLocalCurrency", "Show Local Currency", "System.String");
            createNewColumn(dtblReportOption, "ShowCriteria", "Show Criteria", "System.String");

            DataRow dtblNewRow = dtblReportOption.NewRow();

            dtblNewRow.BeginEdit();
            dtblNewRow["Criteria"] = Criteria.ReadableText;
            dtblNewRow["IncludePI"] = Criteria.IncludePI ? "Yes" : "No";
            dtblNewRow["IncludeCP"] = Criteria.IncludeCP ? "Yes" : "No";
            dtblNewRow["IncludePR"] = Criteria.IncludePR ? "Yes" : "No";
            // Levels are written as their numeric indexes, not their names.
            dtblNewRow["GroupLevel1"] = Criteria.GroupLevel1;
            dtblNewRow["GroupLevel2"] = Criteria.GroupLevel2;            
            // Dates come from the criteria, not from the range last passed to Inquire.
            dtblNewRow["FromDate"] = Criteria.FromDate;
            dtblNewRow["ToDate"] = Criteria.ToDate;
            // Defaults to No, then filled from the level whose index is creditor code, 0 for
            // GroupLevel1 and 1 for GroupLevel2; if both match, the second level's flags win.
            dtblNewRow["ShowBranch"] = "No";
            dtblNewRow["IncludeEmptyBranch"] = "No";
            // Batch
            if (Criteria.BatchNoVisible)
            {
                dtblNewRow["ShowBatch"] = "No";
                dtblNewRow["IncludeEmptyBatch"] = "No";
            }
            // End Of Batch
            if (Criteria.GroupLevel1 == 0)
            {
                dtblNewRow["ShowBranch"] = Criteria.ShowDetail1 ? "Yes" : "No";
                dtblNewRow["IncludeEmptyBranch"] = Criteria.IncludeEmpty1 ? "Yes" : "No";
            }
            if (Criteria.GroupLevel2 == 1)
            {
                dtblNewRow["ShowBranch"] = Criteria.ShowDetail2 ? "Yes" : "No";
                dtblNewRow["IncludeEmptyBranch"] = Criteria.IncludeEmpty2 ? "Yes" : "No";
            }
            // Batch
            if (Criteria.GroupLevel1 == 6 && Criteria.BatchNoVisible)
            {
                // Batch flags come from the level GetSQLType treats as batch, index 6 for the
                // first level and 7 for the second.
                dtblNewRow["ShowBatch"] = Criteria.ShowDetail1 ? "Yes" : "No";
                dtblNewRow["IncludeEmptyBatch"] = Criteria.IncludeEmpty1 ? "Yes" : "No";
            }
            if (Criteria.GroupLevel2 == 7 && Criteria.BatchNoVisible)
            {
                dtblNewRow["ShowBatch"] = Criteria.ShowDetail2 ? "Yes" : "No";
                dtblNewRow["IncludeEmptyBatch"] = Criteria.IncludeEmpty2 ? "Yes" : "No";
            }
            // End Of Batch
            dtblNewRow["ShowLocalCurrency"] = Criteria.ShowLocalCurrency ? "Yes" : "No";
            dtblNewRow["ShowCriteria"] = Criteria.showCriteriaInReport ? "Yes" : "No";
            dtblNewRow.EndEdit();

            dtblReportOption.Rows.Add(dtblNewRow);

            return dtblReportOption;
        }

        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn dtblColumn = new DataColumn();
            // Type.GetType resolves the name at run time, so ColumnType must be a full type name
            // such as System.String.
            dtblColumn.DataType = System.Type.GetType(ColumnType);
            dtblColumn.ColumnName = ColumnName;
            dtblColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dtblColumn);
        }

        public void DesignReport()
        {
            // Builds a fresh data source from the last inquiry and opens it in the designer under
            // ReportType.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        #endregion
    }
}
