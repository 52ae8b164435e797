/*
 * Builds the SQL fragments for a monthly purchase analysis from the saved criteria, runs the query
 * through MonthlyPurchaseAnalysis and keeps the returned data set for the form and the report
 * designer. The constructor, reached through Create, loads the criteria and report options.
 * Inquire then chooses a grouping type and collects the filters, and GenerateSQLs fills shared
 * string fields: select, join, group-by, order-by and where clauses, plus grid captions and a
 * group counter. After that, Inquire merges in the filter and agent conditions and runs the query.
 * The report methods read the stored data set, so Inquire or InquireReportBuilder has to run
 * before GetReportDataSource, GetReportDesignerDataSource or DesignReport.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
	public class MonthlyPurchaseAnalysisFormHelper
	{
        // Report Type
        public const string ReportType = "Monthly Purchase Analysis";

		protected DBSetting myDBSetting;
		protected MonthlyPurchaseAnalysisCriteria myCriteria;
		private BasicReportOption myReportOption;
        private DataTable mydtblPurchase;
        private System.Data.DataSet mydsPurchase;
        /// <summary>
        /// Caption list filled in pairs (code, description) as each group column is generated;
        /// Inquire replaces it with a new list and returns it.
        /// </summary>
        private ArrayList gridColNameList = new ArrayList();

        DateTime myFromDate;
        DateTime myToDate;

        /// <summary>
        /// The fragments below act as accumulators: GenerateSQLs clears them and the generator
        /// methods append with +=, so the order of the calls decides the column order in the query.
        /// </summary>
        string whereSQL;
        string selectedColSQL;
        string selectedColSQL1;
        string filterSQL;
        string groupBySQL;
        string orderbySQL;
        string joinSQL;
        /// <summary>
        /// Month labels for the analysis columns; ReportOptions turns each one into a LocalMonth
        /// column.
        /// </summary>
        ArrayList myDateRange = new ArrayList();

        System.Data.SqlClient.SqlCommand cmd;

        int mySQLType;
        /// <summary>
        /// Number the next GroupID column will get. Counting starts at 1, so after generation count
        /// - 1 is the number of group columns produced.
        /// </summary>
        int count;

		protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

		public MonthlyPurchaseAnalysisCriteria Criteria
		{
			get
			{
				return myCriteria;
			}
			set
			{
				myCriteria = value;
			}
		}
		public BasicReportOption ReportOption
		{
			get
			{
				return myReportOption;
			}
		}
        public DataTable dtblPurchase
        {
            get
            {
                return mydtblPurchase;
            }
        }
        public DataSet dsMonthlyPurchaseAnalysis
        {
            get
            {
                return mydsPurchase;
            }
        }

        /// <summary>
        /// Internal, so callers go through Create. The criteria are loaded per database setting and
        /// the report option per user; each falls back to a fresh default object when nothing was
        /// saved.
        /// </summary>
        internal MonthlyPurchaseAnalysisFormHelper(DBSetting pDBSetting)
		{
			myDBSetting = pDBSetting;
			myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(pDBSetting);

			//get MonthlyPurchaseAnalysisCriteria from setting file
			myCriteria = (MonthlyPurchaseAnalysisCriteria) PersistenceUtil.LoadCriteriaData(myDBSetting, "MonthlyPurchaseAnalysisCriteria.setting");
			if (myCriteria == null)
			{
				myCriteria = new MonthlyPurchaseAnalysisCriteria();
			}

			myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("MonthlyPurchaseAnalysisOption.setting");
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		/// <summary>
		/// Accepts only DBServerType.SQL2000; any other server type throws ArgumentException, and
		/// the message names the type.
		/// </summary>
		public static MonthlyPurchaseAnalysisFormHelper Create(DBSetting dbSetting)
		{
            MonthlyPurchaseAnalysisFormHelper helper;
			if (dbSetting.ServerType == DBServerType.SQL2000)
			{
                helper = new MonthlyPurchaseAnalysisFormHelper(dbSetting);
			}
			else
			{
				throw new ArgumentException( String.Format("Server type: {0} not supported.", dbSetting.ServerType));
			}
            return helper;
		}

		/// <summary>
		/// Stores the criteria under the current DB setting, the same file name the constructor
		/// loads from.
		/// </summary>
		public void SaveSetting()
		{
			//save Monthly Purchase Analysis
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MonthlyPurchaseAnalysisCriteria.setting");
		}
		/// <summary>
		/// Saved as a user setting rather than per database, which matches how the constructor
		/// loads it.
		/// </summary>
		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "MonthlyPurchaseAnalysisOption.setting");
		}

        /// <summary>
        /// Runs one analysis and returns the grid captions. The steps must stay in this order: the
        /// SQL type first, because both the filter switch and GenerateSQLs depend on it; filterSQL
        /// before GenerateSQLs, because the generators copy it into whereSQL; the where merge last.
        /// </summary>
        public ArrayList Inquire(DateTime fromDate, DateTime toDate, ArrayList dateRange)
		{
            myFromDate = fromDate;
			myToDate = toDate;
            // A new list for each call keeps captions from a previous inquiry from piling up.
            gridColNameList = new ArrayList();
            myDateRange = dateRange;

			cmd = new System.Data.SqlClient.SqlCommand();
			SearchCriteria mySC = new SearchCriteria();

			mySQLType = GetSQLType();

			switch (mySQLType)
			{
				// Creditor grouping takes only creditor-side filters and item grouping only
				// item-side filters, so a filter that does not belong to the chosen grouping is
				// left out. GroupByAll takes both sets.
				case (int) MonthlyPurchaseAnalysisType.GroupByCreditor:
                    mySC.AddFilter(myCriteria.CreditorCodeFilter);
                    mySC.AddFilter(myCriteria.AgentFilter);
                    mySC.AddFilter(myCriteria.AreaFilter);
                    mySC.AddFilter(myCriteria.CreditorTypeFilter);
                    mySC.AddFilter(myCriteria.PurchaseLocationFilter);
					break;

				case (int) MonthlyPurchaseAnalysisType.GroupByItem:
					mySC.AddFilter(myCriteria.ItemLocationFilter);
					mySC.AddFilter(myCriteria.ItemCodeFilter);
					mySC.AddFilter(myCriteria.ItemGroupFilter);
					mySC.AddFilter(myCriteria.ItemTypeFilter);
					break;

				case (int) MonthlyPurchaseAnalysisType.GroupByAll:
                    mySC.AddFilter(myCriteria.CreditorCodeFilter);
                    mySC.AddFilter(myCriteria.AgentFilter);
                    mySC.AddFilter(myCriteria.AreaFilter);
                    mySC.AddFilter(myCriteria.CreditorTypeFilter);
                    mySC.AddFilter(myCriteria.ItemLocationFilter);
					mySC.AddFilter(myCriteria.ItemCodeFilter);
					mySC.AddFilter(myCriteria.ItemGroupFilter);
					mySC.AddFilter(myCriteria.ItemTypeFilter);
                    mySC.AddFilter(myCriteria.PurchaseLocationFilter);
					break;
			}
			// The currency filter is added for every grouping type.
			mySC.AddFilter(myCriteria.CurrencyCodeFilter);

			// Receives the command, and the returned condition text becomes filterSQL. The
			// generators may embed that text in whereSQL, and the merge below prefixes it with
			// AND.
			filterSQL = mySC.BuildSQL(cmd); 
			// Restricts rows by purchase agent on the i.PurchaseAgent column, based on the current
			// user's authentication.
			string agentFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "i.PurchaseAgent");

			cmd.Parameters.AddWithValue("@FromDate", fromDate);
			cmd.Parameters.AddWithValue("@ToDate", toDate);
			
			GenerateSQLs();

            // Merge: if no generator set whereSQL, it becomes "AND " plus filterSQL, or stays
            // empty when there is no filter. A generator's whereSQL already holds filterSQL
            // followed by " AND ... IS NOT NULL". When filterSQL is empty that text already begins
            // with AND; otherwise it needs the prefix. For example, filter X with batch
            // restriction gives "AND X AND v.BatchNo IS NOT NULL".
            if (whereSQL == "")
            {
                if (filterSQL != "")
                {
                    whereSQL = "AND " + filterSQL;
                }
            }
            else
            {
                if (filterSQL != "")
                    whereSQL = "AND " + whereSQL;
            }
            // Appended with a leading AND, so whereSQL is either empty or starts with AND, even
            // when only the agent filter is present.
            if (agentFilter != "")
            {
                whereSQL = whereSQL + " AND " + agentFilter;
            }

            MonthlyPurchaseAnalysis monthlyPurchaseAnalysis = MonthlyPurchaseAnalysis.Create(myDBSetting);
			// count - 1 is passed as the number of group columns. For example, two levels plus
			// branch detail take count from 1 to 4, so 3 is passed. The final false marks this
			// call as the normal inquiry; InquireReportBuilder passes true.
			monthlyPurchaseAnalysis.Inquire(cmd, fromDate, toDate, myDateRange, selectedColSQL, selectedColSQL1,
                joinSQL, whereSQL, groupBySQL, orderbySQL, mySQLType, Criteria.IncludePR,
                Criteria.ShowLocalCurrency, count - 1, Criteria.IncludeUOM, Criteria.UOMOption, false);

            // The analysis table is looked up by the name "PurchaseAnalysis". When no data set
            // comes back, the table is cleared too, so stale rows are not kept.
            mydsPurchase = monthlyPurchaseAnalysis.MonthlyPurchaseAnalysisDataSet;
            if (mydsPurchase != null)
            {
                mydtblPurchase = mydsPurchase.Tables["PurchaseAnalysis"];
            }
            else
            {
                mydtblPurchase = null;
            }

            return gridColNameList;
		}
        /// <summary>
        /// Fills the data set for the report builder with a fixed layout. It covers twelve months
        /// from the fiscal year's actual data start and always groups by creditor, item, branch and
        /// batch. The current criteria filters, grid captions and agent filter are not applied.
        /// </summary>
        public void InquireReportBuilder()
        {
            DateTime fromDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // toDate falls one whole year after the start, the day after the last month in the
            // range. Twelve "MMM-yyyy" labels are made; a start in January gives Jan through Dec
            // of that year.
            DateTime toDate = fromDate.AddMonths(12);
            ArrayList dateRange = new ArrayList();
            DateTime currentDate = fromDate;
            while (dateRange.Count < 12)
            {
                dateRange.Add(currentDate.ToString("MMM-yyyy"));
                currentDate = currentDate.AddMonths(1);
            }

            cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);
            // Column aliases GroupID1 to GroupID4 follow the same naming the generator methods
            // produce, so the analysis code can read either layout.
            selectedColSQL = "ISNULL(i.CreditorCode,'') AS GroupID1, ISNULL(d.CompanyName,'') AS GroupIDDescription1, 'Creditor Code' AS GroupIDName1" +
                 ", ISNULL(v.ItemCode,'') AS GroupID2, ISNULL(m.Description,'') AS GroupIDDescription2, 'Item Code' AS GroupIDName2" +
                 ", ISNULL(i.BranchCode,'') AS GroupID3, ISNULL(b.BranchName,'') AS GroupIDDescription3, 'Show Branch' AS GroupIDName3" +
                 ", ISNULL(v.BatchNo,'') AS GroupID4, ISNULL(b1.Description,'') AS GroupIDDescription4, 'Show Batch' AS GroupIDName4";
            selectedColSQL1 = "t.GroupID1, t.GroupIDDescription1, t.GroupIDName1, t.GroupID2, t.GroupIDDescription2, t.GroupIDName2, t.GroupID3, t.GroupIDDescription3, t.GroupIDName3,t.GroupID4, t.GroupIDDescription4, t.GroupIDName4";
            joinSQL = "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.CreditorCode " +
                "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";
            groupBySQL = "i.CreditorCode, d.CompanyName, v.ItemCode, m.Description, i.BranchCode, b.BranchName, v.BatchNo, b1.Description";
            orderbySQL = "i.CreditorCode, v.ItemCode, i.BranchCode, v.BatchNo";

            MonthlyPurchaseAnalysis monthlyPurchaseAnalysis = MonthlyPurchaseAnalysis.Create(myDBSetting);
            // The where clause is empty and the group count is the literal 4, matching the four
            // GroupID triples above. The SQL type, UOM and trailing arguments are passed as
            // literals.
            monthlyPurchaseAnalysis.Inquire(cmd, fromDate, toDate, dateRange, selectedColSQL, selectedColSQL1, joinSQL, "", groupBySQL,
                orderbySQL, 3, false, false, 4, true, 0, true);

            mydsPurchase = monthlyPurchaseAnalysis.MonthlyPurchaseAnalysisDataSet;
            if (mydsPurchase != null)
            {
                mydtblPurchase = mydsPurchase.Tables["PurchaseAnalysis"];
            }
            else
            {
                mydtblPurchase = null;
            }
        }
		/// <summary>
		/// Clears every fragment before regenerating, because the generators only append. If
		/// mySQLType matches no case, all fragments stay empty.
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
                case (int)MonthlyPurchaseAnalysisType.GroupByCreditor:
                    GenerateCreditorGroupSQLs();
                    break;

                case (int)MonthlyPurchaseAnalysisType.GroupByItem:
                    GenerateItemGroupSQLs();
                    break;

                case (int)MonthlyPurchaseAnalysisType.GroupByAll:
                    GenerateAllGroupSQLs();
                    break;

            }
		}

		/// <summary>
		/// A GroupLevel2 of 0 means there is no second level; the choice then depends only on
		/// GroupType, and any value other than creditor gives GroupByItem. With two levels, level-1
		/// indexes above 4 and level-2 indexes above 5 count as item groups. Level 2 is shifted by
		/// one because its index 0 means none. For example, levels 2 and 7 mix both sides, giving
		/// GroupByAll.
		/// </summary>
		public int GetSQLType()
		{
            if (Criteria.GroupLevel2 == 0)
            {
                if (Criteria.GroupType == (int)MonthlyPurchaseAnalysisType.GroupByCreditor)
                {
                    return (int)MonthlyPurchaseAnalysisType.GroupByCreditor;
                }
                else
                {
                    return (int)MonthlyPurchaseAnalysisType.GroupByItem;
                }
            }
            else
            {
                bool boolCreditor = false;
                bool boolItem = false;

                if (Criteria.GroupLevel1 > 4)
                {
                    boolItem = true;
                }
                else
                {
                    boolCreditor = true;
                }

                if (Criteria.GroupLevel2 > 5)
                {
                    boolItem = true;
                }
                else
                {
                    boolCreditor = true;
                }

                if ((boolItem == true) && (boolCreditor == true))
                {
                    return (int)MonthlyPurchaseAnalysisType.GroupByAll;
                }
                else if (boolItem == true)
                {
                    return (int)MonthlyPurchaseAnalysisType.GroupByItem;
                }
                else
                {
                    return (int)MonthlyPurchaseAnalysisType.GroupByCreditor;
                }
            }
		}

        /// <summary>
        /// Builds one or two creditor group columns, plus branch detail when either ShowDetail flag
        /// is set. Only one branch column is added even when both flags are set.
        /// </summary>
        public void GenerateCreditorGroupSQLs()
		{
			count = 1;
            count = DetermineCreditorGroup(Criteria.GroupLevel1, count);

            if (Criteria.GroupLevel2 != 0)
            {
                // The separators are added before the second group because each Determine method
                // writes its fragments without a leading comma.
                selectedColSQL += ", ";
                selectedColSQL1 += ", ";
                groupBySQL += ", ";
                orderbySQL += ", ";
                // Minus one converts the level-2 index, where 0 means none, to the same index
                // scale as level 1.
                count = DetermineCreditorGroup(Criteria.GroupLevel2 - 1, count);
            }

                if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
                {
                    count = GenerateBranchSQL(count);
                }

                if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
                {
                    // Empty branches are excluded only when both levels turn off IncludeEmpty.
                    // whereSQL then carries filterSQL, so the merge in Inquire does not add it
                    // again.
                    if (Criteria.IncludeEmpty1 == false && Criteria.IncludeEmpty2 == false)
                    {
                        whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                    }
                }

		}
        /// <summary>
        /// Appends one group as a GroupID, GroupIDDescription and GroupIDName triple numbered by
        /// count. GroupIDName holds a fixed label, and joins are added for lookups that need them.
        /// For example, count 1 with PurchAgent yields GroupID1 from i.PurchaseAgent and returns 2.
        /// </summary>
        public int DetermineCreditorGroup(int selectedIndex, int count)
        {
            // The outer select list is appended before the switch, so it gets the triple for every
            // index. count only advances when a case matches.
            selectedColSQL1 += "t.GroupID" + count + ", t.GroupIDDescription" + count + ", t.GroupIDName" + count;
            switch (selectedIndex)
            {
                case ((int)MonthlyPurchaseAnalysisCreditorGroup.CreditorCode):
                    selectedColSQL += "ISNULL(i.CreditorCode,'') AS GroupID" + count + ", ISNULL(d.CompanyName,'') AS GroupIDDescription" + count + ", 'Creditor Code' AS GroupIDName" + count;
                    groupBySQL += "i.CreditorCode, d.CompanyName";
                    orderbySQL += "i.CreditorCode";
                    gridColNameList.Add("Creditor Code");
                    gridColNameList.Add("Company Name");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisCreditorGroup.PurchAgent):
                    selectedColSQL += "ISNULL(i.PurchaseAgent,'') AS GroupID" + count + ", ISNULL(s.Description,'') AS GroupIDDescription" + count + ", 'Purchase Agent' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN PurchaseAgent s ON s.PurchaseAgent = i.PurchaseAgent ";
                    groupBySQL += "i.PurchaseAgent, s.Description";
                    orderbySQL += "i.PurchaseAgent";
                    gridColNameList.Add("Purchase Agent");
                    gridColNameList.Add("Agent Desc");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisCreditorGroup.Area):
                    selectedColSQL += "ISNULL(d.AreaCode,'') AS GroupID" + count + ", ISNULL(a.Description,'') AS GroupIDDescription" + count + ", 'Area' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN Area a ON a.AreaCode = d.AreaCode ";
                    groupBySQL += "d.AreaCode, a.Description";
                    orderbySQL += "d.AreaCode";
                    gridColNameList.Add("Area Code");
                    gridColNameList.Add("Area Desc");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisCreditorGroup.CreditorType):
                    selectedColSQL += "ISNULL(d.CreditorType,'') AS GroupID" + count + ", ISNULL(t.Description,'') AS GroupIDDescription" + count + ", 'Creditor Type' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN CreditorType t ON t.CreditorType = d.CreditorType ";
                    groupBySQL += "d.CreditorType, t.Description";
                    orderbySQL += "d.CreditorType";
                    gridColNameList.Add("Creditor Type");
                    gridColNameList.Add("Creditor Type Desc");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisCreditorGroup.PurchaseLocation):
                    selectedColSQL += "ISNULL(i.PurchaseLocation,'') AS GroupID" + count + ", ISNULL(l.Description,'') AS GroupIDDescription" + count + ", 'Purchase Location' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN Location l ON l.Location = i.PurchaseLocation ";
                    groupBySQL += "i.PurchaseLocation, l.Description";
                    orderbySQL += "i.PurchaseLocation";
                    gridColNameList.Add("Purchase Location");
                    gridColNameList.Add("Purchase Location Desc");
                    count++;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Same shape as the creditor version, but with item groups and batch detail. Here
        /// GroupLevel1 is passed unchanged, just as GenerateAllGroupSQLs does for item indexes.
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
                count = DetermineItemGroup(Criteria.GroupLevel2 - 1, count);
            }

			if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
			{
                count = GenerateBatchSQL(count);
			}

            if (Criteria.ShowDetail1 || Criteria.ShowDetail2)
			{
                // Empty batches are excluded only when neither level asks to include them.
                if (Criteria.IncludeEmpty1 == false && Criteria.IncludeEmpty2 == false)
				{
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
				}
			}

		}
        /// <summary>
        /// Item counterpart of DetermineCreditorGroup. The ItemCode case adds no join and uses
        /// m.Description directly. The location case joins Location under the alias il, so it
        /// cannot clash with the l alias the purchase location group uses.
        /// </summary>
        public int DetermineItemGroup(int selectedIndex, int count)
        {
            selectedColSQL1 += "t.GroupID" + count + ", t.GroupIDDescription" + count + ", t.GroupIDName" + count;
            switch (selectedIndex)
            {
                case ((int)MonthlyPurchaseAnalysisItemGroup.ItemGroup):
                    selectedColSQL += "ISNULL(m.ItemGroup,'') AS GroupID" + count + ", ISNULL(g.Description,'') AS GroupIDDescription" + count + ", 'Item Group' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = m.ItemGroup ";
                    groupBySQL += "m.ItemGroup, g.Description";
                    orderbySQL += "m.ItemGroup";
                    gridColNameList.Add("Item Group");
                    gridColNameList.Add("Item Group Desc");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisItemGroup.ItemCode):
                    selectedColSQL += "ISNULL(v.ItemCode,'') AS GroupID" + count + ", ISNULL(m.Description,'') AS GroupIDDescription" + count + ", 'Item Code' AS GroupIDName" + count;
                    groupBySQL += "v.ItemCode, m.Description";
                    orderbySQL += "v.ItemCode";
                    gridColNameList.Add("Item Code");
                    gridColNameList.Add("Item Desc");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisItemGroup.ItemType):
                    selectedColSQL += "ISNULL(m.ItemType,'') AS GroupID" + count + ", ISNULL(it.Description,'') AS GroupIDDescription" + count + ", 'Item Type' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN ItemType it ON it.ItemType = m.ItemType ";
                    groupBySQL += "m.ItemType, it.Description";
                    orderbySQL += "m.ItemType";
                    gridColNameList.Add("Item Type");
                    gridColNameList.Add("Item Type Desc");
                    count++;
                    break;

                case ((int)MonthlyPurchaseAnalysisItemGroup.ItemLocation):
                    selectedColSQL += "ISNULL(v.Location,'') AS GroupID" + count + ", ISNULL(il.Description,'') AS GroupIDDescription" + count + ", 'Location' AS GroupIDName" + count;
                    joinSQL += "LEFT OUTER JOIN Location il ON v.Location = il.Location ";
                    groupBySQL += "v.Location, il.Description";
                    orderbySQL += "v.Location";
                    gridColNameList.Add("Location");
                    gridColNameList.Add("Location Desc");
                    count++;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Routes each level to the creditor or item generator by its index range, with level 1
        /// below 5 and level 2 below 6 as creditor. These are the same limits GetSQLType uses.
        /// Detail columns follow each level's side, so a creditor level 1 and an item level 2 with
        /// both details set get a branch column and a batch column.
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
                selectedColSQL1 += ", ";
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
            if (Criteria.ShowDetail1)
            {
                if (Criteria.GroupLevel1 < 5)
                {
                    count = GenerateBranchSQL(count);
                }
                else
                {
                    count = GenerateBatchSQL(count);
                }
            }
            if (Criteria.ShowDetail2)
            {
                if (Criteria.GroupLevel2 < 6)
                {
                    count = GenerateBranchSQL(count);
                }
                else
                {
                    count = GenerateBatchSQL(count);
                }
            }

            // Level 1 sets whereSQL first, starting from filterSQL. Level 2 then either starts it
            // the same way or appends its restriction. Both levels excluding empties on different
            // sides give filterSQL + " AND i.BranchCode IS NOT NULL AND v.BatchNo IS NOT NULL".
            if (Criteria.ShowDetail1 && !Criteria.IncludeEmpty1)
            {
                if (Criteria.GroupLevel1 < 5)
                {
                    whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                }
                else
                {
                    whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                }

            }
            if (Criteria.ShowDetail2 && !Criteria.IncludeEmpty2)
            {
                if (whereSQL == "")
                {
                    if (Criteria.GroupLevel2 < 6)
                    {
                        whereSQL = filterSQL + " AND i.BranchCode IS NOT NULL";
                    }
                    else
                    {
                        whereSQL = filterSQL + " AND v.BatchNo IS NOT NULL";
                    }
                }
                else
                {
                    if (Criteria.GroupLevel2 < 6)
                    {
                        whereSQL += " AND i.BranchCode IS NOT NULL";
                    }
                    else
                    {
                        whereSQL += " AND v.BatchNo IS NOT NULL";
                    }
                }


            }
        }
        /// <summary>
        /// Every fragment begins with ", " because batch detail always follows at least one group
        /// column. The batch join matches on batch number and item code together.
        /// </summary>
        private int GenerateBatchSQL(int count)
        {
            selectedColSQL += ", ISNULL(v.BatchNo,'') AS GroupID" + count + ", ISNULL(b1.Description,'') AS GroupIDDescription" + count + ", 'Show Batch' AS GroupIDName" + count;
            selectedColSQL1 += ", t.GroupID" + count + ", t.GroupIDDescription" + count + ", t.GroupIDName" + count;
            joinSQL += "LEFT OUTER JOIN ItemBatch b1 ON b1.BatchNo = v.BatchNo AND b1.ItemCode = v.ItemCode ";
            groupBySQL += ", v.BatchNo, b1.Description";
            orderbySQL += ", v.BatchNo";
            gridColNameList.Add("Batch No");
            gridColNameList.Add("Batch Desc");
            count++;
            return count;
        }
        /// <summary>
        /// Adds the branch triple after existing groups. The branch join matches on both branch
        /// code and creditor code (AccNo), so branches are taken per creditor.
        /// </summary>
        private int GenerateBranchSQL(int count)
        {
            selectedColSQL += ", ISNULL(i.BranchCode,'') AS GroupID" + count + ", ISNULL(b.BranchName,'') AS GroupIDDescription" + count + ", 'Show Branch' AS GroupIDName" + count;
            selectedColSQL1 += ", GroupID" + count + ", GroupIDDescription" + count + ", GroupIDName" + count;
            joinSQL += "LEFT OUTER JOIN Branch b ON b.BranchCode = i.BranchCode AND b.AccNo = i.CreditorCode ";
            groupBySQL += ", i.BranchCode, b.BranchName";
            orderbySQL += ", i.BranchCode";
            gridColNameList.Add("Branch Code");
            gridColNameList.Add("Branch Name");
            count++;
            return count;
        }
        /// <summary>
        /// Public entry for the report designer. It needs a prior inquiry, because the data source
        /// reads dsMonthlyPurchaseAnalysis.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
		private object GetReportDataSource()
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
			
            // Copying is needed because a DataTable can belong to only one DataSet. The copy also
            // lets the rename to "Master" leave the helper's own table unchanged.
            reportDataSet.Tables.Add(dsMonthlyPurchaseAnalysis.Tables["PurchaseAnalysis"].Copy());
			reportDataSet.Tables["PurchaseAnalysis"].TableName = "Master";
            // The one-row options table is added under the name "Report Option".
            reportDataSet.Tables.Add(ReportOptions());
            reportDataSet.AddDefaultTables();
			return reportDataSet;
		}

        /// <summary>
        /// Builds one row describing the run for the report. Optional columns exist only when the
        /// matching Visible flag is set, and each row assignment is guarded by the same flag, since
        /// writing to an absent column throws.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblSelected = new DataTable();
            dtblSelected.TableName = "Report Option";
            DataColumn col = new DataColumn();
            createNewColumn(dtblSelected, "Criteria", "Criteria", "System.String");
            createNewColumn(dtblSelected, "FromDate", "From Date", "System.DateTime");
            createNewColumn(dtblSelected, "ToDate", "To Date", "System.DateTime");
            createNewColumn(dtblSelected, "IncludePR", "Include Purchase Return", "System.String");
            createNewColumn(dtblSelected, "GroupLevel1", "Group Level 1", "System.String");
            createNewColumn(dtblSelected, "GroupLevel2", "Group Level 2", "System.String");
            createNewColumn(dtblSelected, "ShowBranch", "Show Branch", "System.String");
            createNewColumn(dtblSelected, "IncludeEmptyBranch", "Include Empty Branch", "System.String");
            if (Criteria.BatchNoVisible)
            {
                createNewColumn(dtblSelected, "ShowBatch", "Show Batch", "System.String");
                createNewColumn(dtblSelected, "IncludeEmptyBatch", "Include Empty Batch", "System.String");
            }
            if (Criteria.UOMVisible)
            {
                createNewColumn(dtblSelected, "MultiUOM", "Multi UOM", "System.String");
                createNewColumn(dtblSelected, "UOMOptions", "UOM Options", "System.String");
            }
            if (Criteria.CurrencyVisible)
            {
                createNewColumn(dtblSelected, "ShowLocalCurrency", "Show Local Currency", "System.String");
            }
            createNewColumn(dtblSelected, "ShowCriteria", "Show Criteria", "System.String");

            // Adds one column per month label, numbered from 1. DefaultValue carries the label, so
            // the row created below picks it up without an explicit assignment.
            for (int i = 0; i < myDateRange.Count; i++)
            {
                col = new DataColumn();
                col.DataType = typeof(System.String);
                col.ColumnName = "LocalMonth" + (i + 1);
                col.Caption = "LocalMonth" + (i + 1);
                col.DefaultValue = myDateRange[i].ToString();
                dtblSelected.Columns.Add(col);
            }
            DataRow row = dtblSelected.NewRow();
            row.BeginEdit();
            row["Criteria"] = Criteria.ReadableText;
            row["FromDate"] = Criteria.FromDate;
            row["ToDate"] = Criteria.ToDate;
            row["IncludePR"] = (Criteria.IncludePR ? "Yes" : "No");
            // The raw group-level indexes are stored as text, not as captions.
            row["GroupLevel1"] = Criteria.GroupLevel1;
            row["GroupLevel2"] = Criteria.GroupLevel2;
            // Branch and batch flags default to "No" and change only when a level index equals the
            // specific values tested below. When both levels match, the level-2 checks run later
            // and their values win.
            row["ShowBranch"] = "No";
            row["IncludeEmptyBranch"] = "No";
            if (Criteria.BatchNoVisible)
            {
                row["ShowBatch"] = "No";
                row["IncludeEmptyBatch"] = "No";
            }
            if (Criteria.UOMVisible)
            {
                row["MultiUOM"] = (Criteria.IncludeUOM ? "Yes" : "No");
                row["UOMOptions"] = Criteria.UOMOption;
            }
            
            if (Criteria.GroupLevel1 ==0)
            {
                row["ShowBranch"] = (Criteria.ShowDetail1 ? "Yes" : "No");
                row["IncludeEmptyBranch"] = (Criteria.IncludeEmpty1 ? "Yes" : "No");
            }
            if (Criteria.GroupLevel2 == 1)
            {
                row["ShowBranch"] = (Criteria.ShowDetail2 ? "Yes" : "No");
                row["IncludeEmptyBranch"] = (Criteria.IncludeEmpty2 ? "Yes" : "No");
            }
            if (Criteria.GroupLevel1 == 5 && Criteria.BatchNoVisible)
            {
                row["ShowBatch"] = (Criteria.ShowDetail1 ? "Yes" : "No");
                row["IncludeEmptyBatch"] = (Criteria.IncludeEmpty1 ? "Yes" : "No");
            }
            if (Criteria.GroupLevel2 == 6 && Criteria.BatchNoVisible)
            {
                row["ShowBatch"] = (Criteria.ShowDetail2 ? "Yes" : "No");
                row["IncludeEmptyBatch"] = (Criteria.IncludeEmpty2 ? "Yes" : "No");
            }
            if (Criteria.CurrencyVisible)
            {
                row["ShowLocalCurrency"] = (Criteria.ShowLocalCurrency ? "Yes" : "No");
            }
            row["ShowCriteria"] = (Criteria.showCriteriaInReport ? "Yes" : "No");

            row.EndEdit();
            dtblSelected.Rows.Add(row);
            return dtblSelected;
        }
        /// <summary>
        /// The type name must be one that System.Type.GetType can resolve, such as the
        /// "System.String" and "System.DateTime" used here.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType(ColumnType);
            col.ColumnName = ColumnName;
            col.Caption = ColumnCaption;
            dtblSelected.Columns.Add(col);
        }
		/// <summary>
		/// Builds a fresh data source for each design session, so it needs an earlier inquiry just
		/// as GetReportDesignerDataSource does.
		/// </summary>
		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
	}
}
