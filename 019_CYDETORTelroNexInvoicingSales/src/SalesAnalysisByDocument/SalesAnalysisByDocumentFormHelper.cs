/*
 * Builds and runs a sales analysis query grouped by one or two chosen levels, then packages the
 * result for a grid and for reports. Inquire classifies the saved criteria with GetSQLType, puts
 * the matching search filters and date parameters onto one SqlCommand, and calls GenerateSQLs. The
 * GenerateSQLs helpers append select, join, group-by, order-by and outer-select fragments to
 * shared fields, numbering column sets through the shared count. Those fragments, the where text
 * and count - 1 go to SalesAnalysisByDocument.Inquire, and its SalesAnalysis table is exposed
 * through dtblStock. The report data source and the option table read that result and the
 * criteria, so an inquiry must run before them.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Xml.Serialization;
using System.IO;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using System.Collections;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument {
    public class SalesAnalysisByDocumentFormHelper {
        /// <summary>
        /// Shared by GetReportDataSource and DesignReport, so the data set and the designer use one
        /// report name.
        /// </summary>
        public const string ReportType = @"Sales Analysis By Document";
        protected DBSetting myDBSetting;
        protected SalesAnalysisByDocumentCriteria myCriteria;
        /// <summary>
        /// Loaded from a per-user setting file, unlike the criteria, which are stored against the
        /// database setting.
        /// </summary>
        private BasicReportOption myReportOption;

        /// <summary>
        /// Holds the SalesAnalysis table of the last query, or null when that query returned no
        /// data set.
        /// </summary>
        private DataTable mydtblStock;
        private DataSet mydsStockMovement;

        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// After GenerateSQLs this is either empty or filterSQL followed by IS NOT NULL tests.
        /// Inquire then prefixes AND and may append the agent restriction.
        /// </summary>
        private string whereSQL;
        private string selectedColSQL;
        private string filterSQL;
        private string groupBySQL;
        private string orderbySQL;
        private string joinSQL;
        /// <summary>
        /// Column list for the outer query. Each entry the helpers write ends with a comma.
        /// </summary>
        private string outerSelectedColSQL;

        /// <summary>
        /// One command per inquiry carries both the filter text's command and the date parameters,
        /// and the same object is passed to the query.
        /// </summary>
        private System.Data.SqlClient.SqlCommand cmd;

        /// <summary>
        /// Query type set by GetSQLType. When both levels are set: 1 is debtor side only, 2 is item
        /// side without item code, 3 is debtor and item, 4 is item code only, 5 is item code with
        /// another item level, and 6 is debtor with item code.
        /// </summary>
        private int mySQLType;
        /// <summary>
        /// Grid captions, two per column set in the order the sets are generated. Inquire replaces
        /// this list and returns it.
        /// </summary>
        private ArrayList GridColName = new ArrayList();
        private ArrayList myDateRange = new ArrayList();
        /// <summary>
        /// Next GroupID suffix. It starts at 1 and each generated column set raises it by one, so
        /// count - 1 is the number of sets.
        /// </summary>
        private int count;

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;


        public SalesAnalysisByDocumentCriteria Criteria {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }
        public DataTable dtblStock {
            get { return mydtblStock; }
        }

        public DataSet dsSalesAnalysisByDocument {
            get { return mydsStockMovement; }
        }

        /// <summary>
        /// Loads the saved criteria for this database, creating defaults when none exist. A loaded
        /// object is rebound to dbSetting so later queries use the current one.
        /// </summary>
        internal SalesAnalysisByDocumentFormHelper(DBSetting dbSetting) {
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myCriteria = (SalesAnalysisByDocumentCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, @"SalesAnalysisByDocumentCriteria.setting");
            if (myCriteria == null) {
                myCriteria = new SalesAnalysisByDocumentCriteria(dbSetting);
            }
            else {
                myCriteria.DBSetting = dbSetting;
            }
            // Falls back to a new BasicReportOption when no user setting has been saved.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(@"SalesAnalysisByDocumentOption.setting");
            if (null != myReportOption) {
            }
            else {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Writes the criteria under the same file name the constructor reads, so the next helper
        /// for this database starts from them.
        /// </summary>
        public void SaveSetting() {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, @"SalesAnalysisByDocumentCriteria.setting");
        }

        /// <summary>
        /// Writes the option under the file name the constructor reads it from.
        /// </summary>
        public void SaveReportOption() {
            PersistenceUtil.SaveUserSetting(myReportOption, @"SalesAnalysisByDocumentOption.setting");
        }

        #region Inquire Sales Analysis
        /// <summary>
        /// Runs the analysis for fromDate to toDate and returns the grid captions built along the
        /// way. The rows themselves are left in dsSalesAnalysisByDocument and dtblStock. The order
        /// matters: filterSQL must exist before GenerateSQLs copies it into whereSQL, and the where
        /// text must be finished before the agent restriction is appended.
        /// </summary>
        public ArrayList Inquire(DateTime fromDate, DateTime toDate) {
            myFromDate = fromDate;
            myToDate = toDate;
            // Cleared here rather than in GenerateSQLs, so captions from a previous run do not
            // carry over.
            GridColName = new ArrayList();

            cmd = new System.Data.SqlClient.SqlCommand();
            CYDETOR.TelroNex.SearchFilter.SearchCriteria filter = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();

            #region
            // Only the filters for the sides the grouping uses are added: debtor filters for type
            // 1, item filters for types 2, 4 and 5, and both sets for types 3 and 6.
            mySQLType = GetSQLType();
            switch (mySQLType) {
                case 1:
                    filter.AddFilter(myCriteria.DebtorCodeFilter);
                    filter.AddFilter(myCriteria.AgentFilter);
                    filter.AddFilter(myCriteria.AreaFilter);
                    filter.AddFilter(myCriteria.DebtorTypeFilter);
                    filter.AddFilter(myCriteria.SalesLocationFilter);
                    break;
                case 2:
                case 4:
                case 5:
                    filter.AddFilter(myCriteria.ItemLocationFilter);
                    filter.AddFilter(myCriteria.ItemCodeFilter);
                    filter.AddFilter(myCriteria.ItemGroupFilter);
                    filter.AddFilter(myCriteria.ItemTypeFilter);
                    break;
                case 3:
                case 6:
                    filter.AddFilter(myCriteria.DebtorCodeFilter);
                    filter.AddFilter(myCriteria.AgentFilter);
                    filter.AddFilter(myCriteria.AreaFilter);
                    filter.AddFilter(myCriteria.DebtorTypeFilter);
                    filter.AddFilter(myCriteria.SalesLocationFilter);
                    filter.AddFilter(myCriteria.ItemLocationFilter);
                    filter.AddFilter(myCriteria.ItemCodeFilter);
                    filter.AddFilter(myCriteria.ItemGroupFilter);
                    filter.AddFilter(myCriteria.ItemTypeFilter);
                    break;
            }
            // The currency filter applies to every query type.
            filter.AddFilter(myCriteria.CurrencyCodeFilter);

            // BuildSQL is given cmd, the same command that later gets the date parameters and is
            // passed to the query.
            filterSQL = filter.BuildSQL(cmd);
            #endregion

            FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
            // With this option, the balance start is the start of the fiscal year containing
            // fromDate. Otherwise it is FiscalYear's own start date.
            if (myCriteria.CalculateBalanceBFForThisFiscalYearOnly) {
                DateTime fyStartDate = fy.GetStartDateOfThisFiscalYear(fromDate);
                cmd.Parameters.AddWithValue("@FiscalStartDate", fyStartDate);
            } else {
                cmd.Parameters.AddWithValue("@FiscalStartDate", fy.FiscalYearStartDate);
            }
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            // One day past toDate. For example, a toDate on day 15 of a month gives day 16.
            cmd.Parameters.AddWithValue("@POSToDate", toDate.AddDays(1));

            // Clears and rebuilds every SQL fragment, and count, from mySQLType and the criteria.
            GenerateSQLs();
            // Prefixing AND makes the fragment begin with AND in every non-empty case. When
            // filterSQL is empty, any generated text already starts with " AND". Example:
            // filterSQL "x" with no detail test gives "AND x"; with a branch test it gives "AND x
            // AND i.BranchCode IS NOT NULL".
            if (whereSQL == "") {
                if (filterSQL != "") {
                    whereSQL = "AND " + filterSQL;
                }
            }
            else {
                if (filterSQL != "") {
                    whereSQL = "AND " + whereSQL;
                }
            }

            // The user's sales-agent restriction on i.SalesAgent is added after the where text is
            // settled. When whereSQL is empty, the result still begins with " AND".
            string userAgentSQL = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "i.SalesAgent");
            if (userAgentSQL.Length > 0) {
                whereSQL = string.Format("{0} AND {1}", whereSQL, userAgentSQL);
            }

            SalesAnalysisByDocument qb = SalesAnalysisByDocument.Create(myDBSetting);

            // count - 1 is the number of GroupID column sets. For example, a debtor-code level
            // with branch detail leaves count at 3 and passes 2.
            qb.Inquire(cmd, fromDate, toDate, selectedColSQL, joinSQL, whereSQL, groupBySQL, orderbySQL, mySQLType, myCriteria.IncludeIV, myCriteria.IncludeCS, myCriteria.IncludeCN, myCriteria.IncludeDN, myCriteria.ShowLocalCurrency, (count - 1), false, outerSelectedColSQL, myCriteria.IncludeOS);

            mydsStockMovement = qb.SalesAnalysisByDocumentDataSet;

            if (mydsStockMovement != null) {
                // A null data set clears dtblStock, so it never keeps rows from an earlier run.
                this.mydtblStock = this.mydsStockMovement.Tables["SalesAnalysis"];
            } else {
                this.mydtblStock = null;
            }
            return GridColName;
        }

        /// <summary>
        /// Runs a fixed query that ignores the saved group levels and filters. It uses debtor code,
        /// item code, branch and batch as GroupID1 to GroupID4 over twelve months from
        /// ActualDataStartDate. GridColName is left untouched here.
        /// </summary>
        public void InquireReportBuilder() {
            FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
            DateTime fromDate = fy.ActualDataStartDate;
            // For example, a start on day 1 of a month ends on day 1 twelve months later, and
            // @POSToDate is one day after that.
            DateTime toDate = fromDate.AddMonths(12);

            cmd = new System.Data.SqlClient.SqlCommand();
            if (myCriteria.CalculateBalanceBFForThisFiscalYearOnly) {
                DateTime fyStartDate = fy.GetStartDateOfThisFiscalYear(fromDate);
                cmd.Parameters.AddWithValue("@FiscalStartDate", fyStartDate);
            } else {
                cmd.Parameters.AddWithValue("@FiscalStartDate", fy.FiscalYearStartDate);
            }
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            cmd.Parameters.AddWithValue("@POSToDate", toDate.AddDays(1));

            // The aliases follow the GroupIDn, GroupIDDescriptionn and GroupIDNamen pattern the
            // generators produce, numbered 1 to 4 to match the set count passed below.
            selectedColSQL = "ISNULL(i.DebtorCode,'') AS GroupID1, ISNULL(d.CompanyName,'') AS GroupIDDescription1, 'Debtor Code' AS GroupIDName1, " +
                   "ISNULL(v.ItemCode,'') AS GroupID2, ISNULL(m.Description,'') AS GroupIDDescription2, 'Item Code' AS GroupIDName2, " +
                   "ISNULL(i.BranchCode,'') AS GroupID3, ISNULL(b.BranchName,'') AS GroupIDDescription3, 'Show Branch' AS GroupIDName3, " +
                   "ISNULL(v.BatchNo,'') AS GroupID4, ISNULL(b1.Description,'') AS GroupIDDescription4, 'Show Batch' AS GroupIDName4";
            // These joins supply the b and b1 aliases that the branch and batch columns above
            // refer to.
            joinSQL = "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.DebtorCode " +
                   "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";
            groupBySQL = "i.DebtorCode, d.CompanyName, v.ItemCode, m.Description, i.BranchCode, b.BranchName, v.BatchNo, b1.Description";
            orderbySQL = "i.DebtorCode, v.ItemCode, i.BranchCode, v.BatchNo";

            SalesAnalysisByDocument qb = SalesAnalysisByDocument.Create(myDBSetting);
            // Arguments line up with the call in Inquire: no where text and type 3. In the
            // positions where Inquire passes IncludeIV, IncludeCS, IncludeCN and IncludeDN, only
            // the fourth is true. Four sets are passed, and outerSelectedColSQL is taken from the
            // field as it stands.
            qb.Inquire(cmd, fromDate, toDate, selectedColSQL, joinSQL, "", groupBySQL, orderbySQL, 3, false, false, false, true, false, 4, true, outerSelectedColSQL, false);

            mydsStockMovement = qb.SalesAnalysisByDocumentDataSet;

            if (mydsStockMovement != null) {
                this.mydtblStock = this.mydsStockMovement.Tables["SalesAnalysis"];

            } else {
                this.mydtblStock = null;
            }
        }

        #region GenerateSQLs
        /// <summary>
        /// Empties every fragment first, so repeated inquiries do not stack text. It then
        /// dispatches on mySQLType: type 1 to the debtor generator, 2 and 4 to the item generator,
        /// and 3, 5 and 6 to the combined one. Any other type leaves all fragments empty, so
        /// mySQLType must be set beforehand.
        /// </summary>
        public void GenerateSQLs() {
            groupBySQL = "";
            whereSQL = "";
            selectedColSQL = "";
            orderbySQL = "";
            joinSQL = "";
            outerSelectedColSQL = "";

            switch (mySQLType) {
                case 1:
                    GenerateDebtorGroupSQLs();
                    break;
                case 2:
                    GenerateItemGroupSQLs();
                    break;
                case 3:
                    GenerateAllGroupSQLs();
                    break;
                case 4:
                    GenerateItemGroupSQLs();
                    break;
                case 5:
                    GenerateAllGroupSQLs();
                    break;
                case 6:
                    GenerateAllGroupSQLs();
                    break;
            }
        }

        /// <summary>
        /// Level 1 is passed as is and level 2 minus one, because the level 2 option values sit one
        /// step above level 1's. The Determine methods write no leading comma, so the separators
        /// are added here before the second set.
        /// </summary>
        public void GenerateItemGroupSQLs() {
            count = 1;
            count = DetermineItemGroup((int)myCriteria.GroupLevel1, count);
            if (myCriteria.GroupLevel2 != SalesAnalysisByDocumentGroupBy2Option.None) {
                selectedColSQL = selectedColSQL + ", ";
                groupBySQL = groupBySQL + ", ";
                orderbySQL = orderbySQL + ", ";
                count = DetermineItemGroup((int)(Criteria.GroupLevel2 - 1), count);
            }

            // One batch column set serves both levels' detail flags.
            if (myCriteria.ShowDetail1 || myCriteria.ShowDetail2) {
                count = GenerateBatchSQL(count);
            }

            // Rows without a batch are dropped only when neither level includes empty ones. The
            // where text then starts from filterSQL, for example "x AND v.BatchNo IS NOT NULL".
            if (myCriteria.ShowDetail1 || myCriteria.ShowDetail2) {
                if (!myCriteria.IncludeEmpty1 && !myCriteria.IncludeEmpty2) {
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                }
            }
        }

        /// <summary>
        /// Debtor-side twin of the item generator: it uses debtor sets, a single branch detail set,
        /// and a branch null test under the same flag rules.
        /// </summary>
        public void GenerateDebtorGroupSQLs() {
            count = 1;
            count = DetermineDebtorGroup((int)Criteria.GroupLevel1, count);
            if (Criteria.GroupLevel2 != SalesAnalysisByDocumentGroupBy2Option.None) {
                selectedColSQL = selectedColSQL + ", ";
                groupBySQL = groupBySQL + ", ";
                orderbySQL = orderbySQL + ", ";
                count = DetermineDebtorGroup((int)(Criteria.GroupLevel2 - 1), count);
            }

            if (Criteria.ShowDetail1 || Criteria.ShowDetail2) {
                count = GenerateBranchSQL(count);
            }

            if (Criteria.ShowDetail1 || Criteria.ShowDetail2) {
                if (!Criteria.IncludeEmpty1 && !Criteria.IncludeEmpty2) {
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                }
            }
        }

        /// <summary>
        /// Handles levels that may come from different sides. Level 1 values below 5 and level 2
        /// values below 6 are debtor side, the same one-step shift the minus one corrects. Example:
        /// level 1 at 2 adds the area set as GroupID1; level 2 at 7 is passed as 6 and adds the
        /// item code set as GroupID2, leaving count at 3.
        /// </summary>
        public void GenerateAllGroupSQLs() {
            count = 1;
            if ((int)Criteria.GroupLevel1 < 5) {
                count = DetermineDebtorGroup((int)Criteria.GroupLevel1, count);
            } else {
                count = DetermineItemGroup((int)Criteria.GroupLevel1, count);
            }

            if (Criteria.GroupLevel2 != SalesAnalysisByDocumentGroupBy2Option.None) {
                selectedColSQL = selectedColSQL + ", ";
                groupBySQL = groupBySQL + ", ";
                orderbySQL = orderbySQL + ", ";
                if ((int)Criteria.GroupLevel2 < 6) {
                    count = DetermineDebtorGroup((int)(Criteria.GroupLevel2 - 1), count);
                } else {
                    count = DetermineItemGroup((int)(Criteria.GroupLevel2 - 1), count);
                }
            }

            // Each level adds its own detail column for its side. If both levels ask for detail on
            // the same side, the column set and its join are added only once.
            if (Criteria.ShowDetail1) {
                if ((int)Criteria.GroupLevel1 < 5) {
                    count = GenerateBranchSQL(count);
                } else {
                    count = GenerateBatchSQL(count);
                }
            }

            if (Criteria.ShowDetail2) {
                if ((int)Criteria.GroupLevel2 < 6) {
                    if (!(Criteria.ShowDetail1 && (int)Criteria.GroupLevel1 < 5)) {
                        count = GenerateBranchSQL(count);
                    }
                } else {
                    if (!(Criteria.ShowDetail1 && (int)Criteria.GroupLevel1 >= 5)) {
                        count = GenerateBatchSQL(count);
                    }
                }
            }
            // Each level's null test follows its own side and IncludeEmpty flag. Level 1 sets
            // whereSQL from filterSQL; level 2 appends to it, or starts from filterSQL when level
            // 1 added nothing. Example: both levels exclude empties, level 1 is below 5 and level
            // 2 is 6 or above, giving filterSQL + " AND i.BranchCode IS NOT NULL AND v.BatchNo IS
            // NOT NULL".
            if (Criteria.ShowDetail1 && !Criteria.IncludeEmpty1) {
                if ((int)Criteria.GroupLevel1 < 5) {
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                }
                else {
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                }
            }

            if (Criteria.ShowDetail2 && !Criteria.IncludeEmpty2) {
                if (whereSQL == "") {
                    if ((int)Criteria.GroupLevel2 < 6) {
                        whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                    }
                    else {
                        whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                    }
                }
                else {
                    if ((int)Criteria.GroupLevel2 < 6) {
                        whereSQL = whereSQL + " AND i.BranchCode IS NOT NULL";
                    }
                    else {
                        whereSQL = whereSQL + " AND v.BatchNo IS NOT NULL";
                    }
                }
            }
        }

        /// <summary>
        /// Appends a batch column set, with a leading comma, at suffix count and joins ItemBatch as
        /// b1 on batch and item code. Its columns go into group-by and order-by, and it returns
        /// count plus one. Each generator calls it at most once per run, so the b1 alias is never
        /// joined twice in one query.
        /// </summary>
        private int GenerateBatchSQL(int count) {
            selectedColSQL = selectedColSQL + string.Format(", ISNULL(v.BatchNo,'') AS GroupID{0}, ISNULL(b1.Description,'') AS GroupIDDescription{0}, 'Show Batch' AS GroupIDName{0}", count);

            joinSQL = joinSQL + "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";

            outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},",count);

            groupBySQL = groupBySQL + ", v.BatchNo, b1.Description";
            orderbySQL = orderbySQL + ", v.BatchNo";
            GridColName.Add("Batch No");
            GridColName.Add("Batch Desc");
            count++;
            return count;
        }

        /// <summary>
        /// Branch counterpart of GenerateBatchSQL. Branch b is matched on both branch code and the
        /// document's debtor, so a branch is only found under its own debtor. Like the batch set,
        /// it is added at most once per run.
        /// </summary>
        private int GenerateBranchSQL(int count) {
            selectedColSQL = selectedColSQL + string.Format(", ISNULL(i.BranchCode,'') AS GroupID{0}, ISNULL(b.BranchName,'') AS GroupIDDescription{0}, 'Show Branch' AS GroupIDName{0}", count);

            joinSQL = joinSQL + "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.DebtorCode ";
            
            outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},", count);
            groupBySQL = groupBySQL + ", i.BranchCode, b.BranchName";
            orderbySQL = orderbySQL + ", i.BranchCode";
            GridColName.Add("Branch Code");
            GridColName.Add("Branch Name");

            count++;
            return count;
        }

        /// <summary>
        /// With no second level, GroupType alone decides: 1 gives 1, 3 gives 4, and anything else
        /// gives 2. Otherwise each level is marked debtor side, item code or other item, with level
        /// 2's thresholds one higher, and the marks are combined. Two item-code levels mark only
        /// itemCode and give 4; two debtor-side levels give 1.
        /// </summary>
        public int GetSQLType() {
            if (Criteria.GroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.None) {
                if (Criteria.GroupType == 1) {
                    return 1;
                }
                else if (Criteria.GroupType == 3) {
                    return 4;
                }
                else {
                    return 2;
                }
            }
            bool debtor = false;
            bool item = false;
            bool itemCode = false;

            if ((int)Criteria.GroupLevel1 <= 4) {
                debtor = true;
            } else if (Criteria.GroupLevel1 == SalesAnalysisByDocumentGroupBy1Option.ItemCode) {
                itemCode = true;
            }
            else {
                item = true;
            }
            if ((int)Criteria.GroupLevel2 <= 5) {
                debtor = true;
            } else if (Criteria.GroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.ItemCode) {
                itemCode = true;
            }
            else {
                item = true;
            }

            // The checks run in order, so a debtor-side level paired with any item level other
            // than ItemCode returns 3 before the item-code cases are tried.
            if (item && debtor) {
                return 3;
            } else if (item && itemCode) {
                return 5;
            } else if (debtor && itemCode) {
                return 6;
            } else if (itemCode) {
                return 4;
            }
            else if (item) {
                return 2;
            } else {
                return 1;
            }
        }

        /// <summary>
        /// Appends one debtor-side column set for index 0 to 4 at suffix count and returns count
        /// plus one. Any other index changes nothing and returns count unchanged. No leading comma
        /// is written, so callers add the separator.
        /// </summary>
        public int DetermineDebtorGroup(int selectedIndex, int count) {
            switch (selectedIndex) {
                case 0:
                    // The debtor code set also carries d.AreaCode as a plain AreaCode column.
                    // AreaCode appears in group-by and in the outer column list as well.
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(i.DebtorCode,'') AS GroupID{0}, ISNULL(d.CompanyName,'') AS GroupIDDescription{0}, 'Debtor Code' AS GroupIDName{0} , ISNULL(d.AreaCode,'') AS AreaCode", count);
                    groupBySQL = groupBySQL + "i.DebtorCode, d.CompanyName, d.AreaCode ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0}, AreaCode,", count);
                    orderbySQL = orderbySQL + "i.DebtorCode";
                    GridColName.Add("Debtor Code");
                    GridColName.Add("Company Name");
                    count++;
                    break;
                case 1:
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(i.SalesAgent,'') AS GroupID{0}, ISNULL(s.Description,'') AS GroupIDDescription{0}, 'Sales Agent' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent = i.SalesAgent ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},",count);
                    groupBySQL = groupBySQL + "i.SalesAgent, s.Description";
                    orderbySQL = orderbySQL + "i.SalesAgent";
                    GridColName.Add("Sales Agent");
                    GridColName.Add("Agent Desc");
                    count++;
                    break;
                case 2:
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(d.AreaCode,'') AS GroupID{0}, ISNULL(a.Description,'') AS GroupIDDescription{0}, 'Area' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN Area a ON a.AreaCode = d.AreaCode ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},",count);
                    groupBySQL = groupBySQL + "d.AreaCode, a.Description";
                    orderbySQL = orderbySQL + "d.AreaCode";
                    GridColName.Add("Area Code");
                    GridColName.Add("Area Desc");
                    count++;
                    break;
                case 3:
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(d.DebtorType,'') AS GroupID{0}, ISNULL(t.Description,'') AS GroupIDDescription{0}, 'Debtor Type' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN DebtorType t ON t.DebtorType = d.DebtorType ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},", count);
                    groupBySQL = groupBySQL + "d.DebtorType, t.Description";
                    orderbySQL = orderbySQL + "d.DebtorType";
                    GridColName.Add("Debtor Type");
                    GridColName.Add("Debtor Type Desc");
                    count++;
                    break;
                case 4:
                    selectedColSQL = selectedColSQL + string.Format("ISNULL(i.SalesLocation,'') AS GroupID{0}, ISNULL(sl.Description,'') AS GroupIDDescription{0}, 'Sales Location' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN Location sl ON i.SalesLocation = sl.Location ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},",count);
                    groupBySQL = groupBySQL + "i.SalesLocation, sl.Description";
                    orderbySQL = orderbySQL + "i.SalesLocation";
                    GridColName.Add("Sales Location");
                    GridColName.Add("Sales Location Desc");
                    count++;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Item-side counterpart for indexes 5 to 8. Any other index, including the debtor range,
        /// leaves the fragments and count unchanged.
        /// </summary>
        public int DetermineItemGroup(int selectedIndex, int count) {
            switch (selectedIndex) {
                case 5:
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(g.ItemGroup,'') AS GroupID{0}, ISNULL(g.Description,'') AS GroupIDDescription{0}, 'Item Group' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = m.ItemGroup ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},", count);
                    groupBySQL = groupBySQL + "g.ItemGroup, g.Description";
                    orderbySQL = orderbySQL + "g.ItemGroup";
                    GridColName.Add("Item Group");
                    GridColName.Add("Item Group Desc");
                    count++;
                    break;
                case 6:
                    // Item code adds no join and uses the v and m aliases directly.
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(v.ItemCode,'') AS GroupID{0}, ISNULL(m.Description,'') AS GroupIDDescription{0}, 'Item Code' AS GroupIDName{0}", count);
                    groupBySQL = groupBySQL + "v.ItemCode, m.Description";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},", count);
                    orderbySQL = orderbySQL + "v.ItemCode";
                    GridColName.Add("Item Code");
                    GridColName.Add("Item Desc");
                    count++;
                    break;
                case 7:
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(it.ItemType,'') AS GroupID{0}, ISNULL(it.Description,'') AS GroupIDDescription{0}, 'Item Type' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN ItemType it ON it.ItemType = m.ItemType ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},", count);
                    groupBySQL = groupBySQL + "it.ItemType, it.Description";
                    orderbySQL = orderbySQL + "it.ItemType";
                    GridColName.Add("Item Type");
                    GridColName.Add("Item Type Desc");
                    count++;
                    break;
                case 8:
                    selectedColSQL = selectedColSQL + string.Format(@"ISNULL(v.Location,'') AS GroupID{0}, ISNULL(l.Description,'') AS GroupIDDescription{0}, 'Location' AS GroupIDName{0}", count);
                    joinSQL = joinSQL + "LEFT OUTER JOIN Location l ON v.Location = l.Location ";
                    outerSelectedColSQL = outerSelectedColSQL + string.Format("GroupID{0}, GroupIDDescription{0}, groupIDName{0},", count);
                    groupBySQL = groupBySQL + "v.Location, l.Description";
                    orderbySQL = orderbySQL + "v.Location";
                    GridColName.Add("Location");
                    GridColName.Add("Location Desc");
                    count++;
                    break;
                default:
                    break;
            }
            return count;
        }
        #endregion

        #endregion

        /// <summary>
        /// Public entry for the report designer. It returns the same kind of data set DesignReport
        /// builds.
        /// </summary>
        public object GetReportDesignerDataSource() {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Reads the SalesAnalysis table from dsSalesAnalysisByDocument, so an inquiry must have
        /// run first. The table is copied because a DataTable can belong to only one DataSet. The
        /// copy is renamed Master to match the master name given to DocumentReportDataSet, and the
        /// option table is added before the default tables.
        /// </summary>
        private object GetReportDataSource() {
            DocumentReportDataSet dsDocumentReportDataSet = new DocumentReportDataSet(myDBSetting, SalesAnalysisByDocumentFormHelper.ReportType, "Master");
            dsDocumentReportDataSet.Tables.Add(dsSalesAnalysisByDocument.Tables["SalesAnalysis"].Copy());
            dsDocumentReportDataSet.Tables["SalesAnalysis"].TableName = "Master";

            dsDocumentReportDataSet.Tables.Add(ReportOptions());
            dsDocumentReportDataSet.AddDefaultTables();
            return dsDocumentReportDataSet;
        }

        /// <summary>
        /// Builds a one-row table named Report Option, with string columns describing the criteria
        /// for the report. IncludeOS and the two batch columns exist only under their flags. Each
        /// write to them is guarded by the same flag, because setting a column the table lacks
        /// throws.
        /// </summary>
        public DataTable ReportOptions() {
            DataTable Analysis = new DataTable();
            Analysis.TableName = "Report Option";

            createNewColumn(Analysis, "Criteria", "Criteria", "System.String");
            createNewColumn(Analysis, "IncludeIV", "Include IV", "System.String");
            createNewColumn(Analysis, "IncludeCS", "Include CS", "System.String");
            createNewColumn(Analysis, "IncludeCN", "Include CN", "System.String");
            createNewColumn(Analysis, "IncludeDN", "Include DN", "System.String");
            if (myCriteria.IsPOSTableInstalled) {
                createNewColumn(Analysis, "IncludeOS", "Include OS", "System.String");
            }
            createNewColumn(Analysis, "GroupLevel1", "Group Level 1", "System.String");
            createNewColumn(Analysis, "GroupLevel2", "Group Level 2", "System.String");
            createNewColumn(Analysis, "ShowBranch", "Show Branch", "System.String");
            createNewColumn(Analysis, "IncludeEmptyBranch", "Include Empty Branch", "System.String");
            createNewColumn(Analysis, "FromDate", "From Date", "System.String");
            createNewColumn(Analysis, "ToDate", "To Date", "System.String");
            createNewColumn(Analysis, "ShowAsSalesSummary", "Show As Sales Summary", "System.String");
            if (myCriteria.BatchNoVisible) {
                createNewColumn(Analysis, "ShowBatch", "Show Batch", "System.String");
                createNewColumn(Analysis, "IncludeEmptyBatch", "Include Empty Batch", "System.String");
            }
            createNewColumn(Analysis, "ShowLocalCurrency", "Show Local Currency", "System.String");
            createNewColumn(Analysis, "ShowCriteria", "Show Criteria", "System.String");

            DataRow dr = Analysis.NewRow();
            dr.BeginEdit();
            dr["Criteria"] = Criteria.ReadableText;
            dr["IncludeIV"] = (Criteria.IncludeIV) ? "Yes" : "No";
            dr["IncludeCS"] = (Criteria.IncludeCS) ? "Yes" : "No";
            dr["IncludeCN"] = (Criteria.IncludeCN) ? "Yes" : "No";
            dr["IncludeDN"] = (Criteria.IncludeDN) ? "Yes" : "No";
            if (myCriteria.IsPOSTableInstalled) {
                dr["IncludeOS"] = (Criteria.IncludeOS) ? "Yes" : "No";
            }
            dr["GroupLevel1"] = Criteria.GroupLevel1;
            dr["GroupLevel2"] = Criteria.GroupLevel2;
            dr["FromDate"] = Criteria.FromDate;
            dr["ToDate"] = Criteria.ToDate;
            // Branch and batch values default to No and are overwritten by matching levels. When
            // both levels match, level 2's flags win because they are written last.
            dr["ShowBranch"] = "No";
            dr["IncludeEmptyBranch"] = "No";
            if (myCriteria.BatchNoVisible) {
                dr["ShowBatch"] = "No";
                dr["IncludeEmptyBatch"] = "No";
            }
            if (myCriteria.GroupLevel1 == SalesAnalysisByDocumentGroupBy1Option.DebtorCode) {
                dr["ShowBranch"] = (Criteria.ShowDetail1) ? "Yes" : "No";
                dr["IncludeEmptyBranch"] = (Criteria.IncludeEmpty1) ? "Yes" : "No";
            }
            if (myCriteria.GroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.DebtorCode) {
                dr["ShowBranch"] = (Criteria.ShowDetail2) ? "Yes" : "No";
                dr["IncludeEmptyBranch"] = (Criteria.IncludeEmpty2) ? "Yes" : "No";
            }
            if (myCriteria.GroupLevel1 == SalesAnalysisByDocumentGroupBy1Option.ItemGroup && myCriteria.BatchNoVisible) {
                dr["ShowBatch"] = (Criteria.ShowDetail1) ? "Yes" : "No";
                dr["IncludeEmptyBatch"] = (Criteria.IncludeEmpty1) ? "Yes" : "No";
            }
            if (myCriteria.GroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.ItemGroup && myCriteria.BatchNoVisible) {
                dr["ShowBatch"] = (Criteria.ShowDetail2) ? "Yes" : "No";
                dr["IncludeEmptyBatch"] = (Criteria.IncludeEmpty2) ? "Yes" : "No";
            }
            dr["ShowLocalCurrency"] = (Criteria.ShowLocalCurrency) ? "Yes" : "No";
            dr["ShowCriteria"] = (Criteria.IsShowCriteria) ? "Yes" : "No";
            dr["ShowAsSalesSummary"] = (Criteria.showAsSalesSummary) ? "Yes" : "No";

            dr.EndEdit();
            Analysis.Rows.Add(dr);

            return Analysis;
        }

        /// <summary>
        /// ColumnType is resolved with Type.GetType, so it must be a full type name such as
        /// System.String.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType) {
            DataColumn dt = new DataColumn();
            dt.DataType = System.Type.GetType(ColumnType);
            dt.ColumnName = ColumnName;
            dt.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dt);
        }

        /// <summary>
        /// Opens the designer under ReportType with a freshly built data source, so an inquiry must
        /// have run first.
        /// </summary>
        public void DesignReport() {
            ReportTool.DesignReport(SalesAnalysisByDocumentFormHelper.ReportType, this.GetReportDataSource(), myDBSetting);
        }
    }
}
