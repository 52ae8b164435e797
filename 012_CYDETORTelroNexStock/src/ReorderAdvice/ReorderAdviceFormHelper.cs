/*
 * Runs the reorder advice inquiry and turns its result into report data. The constructor loads
 * saved criteria and report options, and creates new ones when nothing was saved. Inquire and
 * InquireReportBuilder both call GenerateSQLs, which calls GetGroupingSQL, to build select, join
 * and group-by fragments in private fields. They pass those fragments with one SqlCommand to
 * ReorderAdvice.Inquire and keep the ReorderItem table it produces. The report methods need one of
 * those inquiries to have run first: they copy that table, reapply any sort or grouping changed
 * since the inquiry, and add a one-row table of option values.
 */
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    public class ReorderAdviceFormHelper
    {
        public const string ReportType = "Reorder Advice";
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected ReorderAdviceCriteria myCriteria;
        private BasicReportOption myReportOption;
        private System.Data.DataTable mydtblReorderAdvice;
        private System.Data.DataSet mydsReorderAdvice;
        /// <summary>
        /// These fragment fields keep their values between calls and are rebuilt by each inquiry,
        /// so GetGroupingSQL has to reset the join and detail-column fields before GenerateSQLs
        /// extends them.
        /// </summary>
        private string myWhereSQL;
        private string mySelectedColSQL;
        private string mySelectedColSQL1;
        private string myFilterSQL;
        private string myGroupBySQL;
        private string myJoinSQL;
        private string myJoinSQL1;
        private string myTempItemDtlColName;
        /// <summary>
        /// A new command is created on each inquiry. In Inquire the filter builder writes into it
        /// before it is passed on, so the filter SQL and this command belong together.
        /// </summary>
        private SqlCommand cmd1;
        /// <summary>
        /// Sort and grouping as they were at inquiry time; FilterByReportOption compares the
        /// current criteria with these to tell whether the fetched SortID and GroupID values are
        /// out of date.
        /// </summary>
        protected InventorySortByOption mySortIDWhenInquiry;
        protected GroupByItemGroupTypeOption myGroupingIDWhenInquiry;
        #region Property
        public ReorderAdviceCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        public System.Data.DataTable DtblReorderAdvice
        {
            get { return mydtblReorderAdvice; }
        }
        public System.Data.DataSet dsReorderAdvice
        {
            get { return mydsReorderAdvice; }
        }
        #endregion

        public ReorderAdviceFormHelper(CYDETOR.Data.DBSetting pDBSetting)
        {
            this.myDBSetting = pDBSetting;

            // Criteria are stored per database setting, while report options are stored as a user
            // setting with no DBSetting argument.
            this.myCriteria = (ReorderAdviceCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "ReorderAdviceCriteria.setting");
            if (this.myCriteria == null)
            {
                this.myCriteria = new ReorderAdviceCriteria(pDBSetting);
            }
            else
            {
                // A loaded criteria object is given this helper's DBSetting, so it works against
                // the same database as the helper.
                this.myCriteria.DBSetting = this.myDBSetting;
            }

            this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ReorderAdviceOption.setting");
            if (this.myReportOption == null)
                this.myReportOption = new BasicReportOption();
        }

        public void SaveSetting()
        {
            // Uses the same file name the constructor reads, so the next helper created picks
            // these criteria up.
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "ReorderAdviceCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "ReorderAdviceOption.setting");
        }

        #region Inquiry
        public void Inquire()
        {
            // Snapshot taken before any SQL is built; the report methods rely on it later.
            mySortIDWhenInquiry = Criteria.SortBy;
            myGroupingIDWhenInquiry = Criteria.GroupBy;

            cmd1 = new SqlCommand();
            SearchCriteria scf = new SearchCriteria();
            scf.AddFilter(myCriteria.ItemCodeFilter);
            scf.AddFilter(myCriteria.ItemGroupFilter);
            scf.AddFilter(myCriteria.ItemTypeFilter);
            scf.AddFilter(myCriteria.ItemLocationFilter);
            myFilterSQL = scf.BuildSQL(cmd1);

            myWhereSQL = "";
            // The fragment starts with " AND ", so it must follow an existing WHERE condition
            // rather than start one.
            if (myFilterSQL != "")
                myWhereSQL = " AND " + myFilterSQL;

            // Active status filters only when one flag is off: both on adds nothing, active-only
            // adds 'T', and in every other case the else branch adds 'F', which includes both
            // flags being off.
            if (Criteria.PrintActiveItem == false || Criteria.PrintInactiveItem == false)
            {
                if (Criteria.PrintActiveItem == true)
                    myWhereSQL += " AND i.IsActive='T'";
                else
                    myWhereSQL += " AND i.IsActive='F'";
            }
            // Items whose BackOrderControl is NULL or 'T' stay in; every other value is excluded.
            myWhereSQL += " AND (i.BackOrderControl IS NULL OR i.BackOrderControl='T')";

            GenerateSQLs();

            ReorderAdvice myrsReorderAdvice = ReorderAdvice.Create(myDBSetting);
            // The last argument is false here and true in InquireReportBuilder; everything else
            // comes from the criteria and the fragments built above.
            myrsReorderAdvice.Inquire(cmd1, mySelectedColSQL, mySelectedColSQL1, myTempItemDtlColName, myJoinSQL, myJoinSQL1, myWhereSQL, myGroupBySQL, this.Criteria.ByLocation, this.Criteria.CalculateAllUOM, this.Criteria.IncludePOSO, false);

            mydsReorderAdvice = myrsReorderAdvice.ReorderAdviceDataSet;
            // When no dataset comes back, DtblReorderAdvice becomes null as well.
            if (mydsReorderAdvice != null)
            {
                mydtblReorderAdvice = mydsReorderAdvice.Tables["ReorderItem"];
            }
            else
            {
                mydtblReorderAdvice = null;
            }
        }

        public void InquireReportBuilder()
        {
            cmd1 = new SqlCommand();

            // ByLocation is forced to follow whether the multi-location stock module is enabled,
            // overriding any saved choice.
            Criteria.LocationVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiLocationStock.Enable;
            Criteria.ByLocation = Criteria.LocationVisible;

            GenerateSQLs();

            ReorderAdvice myrsReorderAdvice = ReorderAdvice.Create(myDBSetting);
            // An empty where clause is passed, so no item filters, active status or back-order
            // condition apply. LocationVisible is passed in place of ByLocation, and the two are
            // equal after the lines above.
            myrsReorderAdvice.Inquire(cmd1, mySelectedColSQL, mySelectedColSQL1, myTempItemDtlColName, myJoinSQL, myJoinSQL1, "", myGroupBySQL, this.Criteria.LocationVisible, Criteria.CalculateAllUOM, this.Criteria.IncludePOSO, true);

            mydsReorderAdvice = myrsReorderAdvice.ReorderAdviceDataSet;
            if (mydsReorderAdvice != null)
            {
                mydtblReorderAdvice = mydsReorderAdvice.Tables["ReorderItem"];
            }
            else
            {
                mydtblReorderAdvice = null;
            }
        }

        public void GenerateSQLs()
        {
            // Example: CalculateAllUOM off and ByLocation on gives the group-by "i.ItemCode,
            // i.BaseUOM, i.PurchaseUOM, b.Location".
            myGroupBySQL = "i.ItemCode, i.BaseUOM";
            mySelectedColSQL1 = "i.ItemCode, i.BaseUOM";
            myJoinSQL1 = "";

            // This must run first because it overwrites myJoinSQL and myTempItemDtlColName, which
            // the lines below prepend to and extend.
            mySelectedColSQL = GetGroupingSQL();

            // With all UOMs, every ItemUOM row of the item is joined and grouping adds UOM and
            // rate, giving one row per unit of measure.
            if (Criteria.CalculateAllUOM)
            {
                mySelectedColSQL = mySelectedColSQL + ", u.Rate AS UOMRate";
                myJoinSQL1 = "INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode " + myJoinSQL;
                myJoinSQL = "INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode " + myJoinSQL;
                myGroupBySQL += ", u.UOM,u.Rate";
                mySelectedColSQL1 = mySelectedColSQL1 + ", u.UOM AS UOM, u.Rate";
            }
            else
            {
                mySelectedColSQL = mySelectedColSQL + ", u.Rate AS PurchaseUOMRate";
                // myJoinSQL1 is built from myJoinSQL before myJoinSQL is reassigned. As a result,
                // the first fragment joins every UOM row of the item, while the second restricts u
                // to the item's purchase UOM; both still carry the group and type joins.
                myJoinSQL1 = "INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode " + myJoinSQL;
                myJoinSQL = "INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode AND u.UOM = i.PurchaseUOM " + myJoinSQL;
                myGroupBySQL += ", i.PurchaseUOM";
                mySelectedColSQL1 = mySelectedColSQL1 + ", i.PurchaseUOM AS UOM";
            }

            // Balances are matched on item and the joined UOM. The outer join keeps items that
            // have no balance row.
            myJoinSQL = myJoinSQL + "LEFT OUTER JOIN ItemBalQty b ON b.ItemCode = i.ItemCode AND b.UOM = u.UOM ";
            myJoinSQL1 = myJoinSQL1 + "LEFT OUTER JOIN ItemBalQty b ON b.ItemCode = i.ItemCode AND b.UOM = u.UOM ";

            // Location columns, the location join, the grouping and the detail column list are all
            // extended together, so each fragment carries the location.
            if (Criteria.ByLocation)
            {
                mySelectedColSQL = mySelectedColSQL +
                ", l.Location, l.LocationDescription, l.LocationDesc2, l.LocationAddr1, l.LocationAddr2, l.LocationAddr3, l.LocationAddr4, l.LocationPostCode, l.LocationPhone1, l.LocationPhone2, l.LocationFax1, l.LocationFax2, l.LocationContact ";
                myJoinSQL = myJoinSQL + "LEFT OUTER JOIN vLocation l ON l.Location = b.Location ";
                myJoinSQL1 = myJoinSQL1 + "LEFT OUTER JOIN vLocation l ON l.Location = b.Location ";
                myGroupBySQL += ", b.Location";
                mySelectedColSQL1 = mySelectedColSQL1 + ", b.Location";
                myTempItemDtlColName = myTempItemDtlColName + ",d.LocationDescription, d.LocationDesc2, d.LocationAddr1, d.LocationAddr2, d.LocationAddr3, d.LocationAddr4, d.LocationPostCode, d.LocationPhone1, d.LocationPhone2, d.LocationFax1, d.LocationFax2, d.LocationContact";
            }
            else
            {
                mySelectedColSQL = mySelectedColSQL + " ";
            }
        }

        /// <summary>
        /// Builds the start of the detail select list: the GroupID, GroupIDName and
        /// GroupIDDescription columns, then SortID. For example, grouping by item type and sorting
        /// by description gives "i.ItemType AS GroupID, 'Item Type' AS GroupIDName, t.Description
        /// AS GroupIDDescription, i.Description AS SortID".
        /// </summary>
        public string GetGroupingSQL()
        {
            string result = "";

            if (Criteria.GroupBy == GroupByItemGroupTypeOption.None)
            {
                // Constant values keep the same three columns present when no grouping is chosen.
                result = "' ' AS GroupID, 'None' AS GroupIDName, ' ' AS GroupIDDescription";
            }
            else if (Criteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
            {
                result = "i.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, g.Description AS GroupIDDescription";
            }
            else
            {
                result = "i.ItemType AS GroupID, 'Item Type' AS GroupIDName, t.Description AS GroupIDDescription";
            }

            // Both joins are added whatever the grouping, so the g and t aliases are always
            // available. The field is assigned here, not appended to, which discards the previous
            // inquiry's joins.
            myJoinSQL = "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup ";
            myJoinSQL = myJoinSQL + "LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType ";

            if (Criteria.SortBy == InventorySortByOption.ItemCode)
            {
                result = result + ", i.itemCode AS SortID";
            }
            else
            {
                result = result + ", i.Description AS SortID";
            }

            // Reset here so location columns appended in GenerateSQLs do not pile up across
            // inquiries.
            myTempItemDtlColName = "d.GroupID, d.GroupIDName, d.GroupIDDescription, d.SortID";

            return result; 
        }

        #endregion

        #region Report

        /// <summary>
        /// Public entry point used by ReportTypeHandler after InquireReportBuilder.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        private object GetReportDataSource()
        {
            DocumentReportDataSet dsMasterData = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // A copy is taken so the rewrites below leave DtblReorderAdvice untouched.
            // dsReorderAdvice must already be filled by an inquiry.
            dsMasterData.Tables.Add(dsReorderAdvice.Tables["ReorderItem"].Copy());
            dsMasterData.Tables["ReorderItem"].TableName = "Master";
            // Added under the name "Report Option", which BeforePrint reads back.
            dsMasterData.Tables.Add(this.ReportOptions());

            // Called after the rename, so the "Master" lookup finds the copied table.
            FilterByReportOption(dsMasterData.Tables["Master"]);
            dsMasterData.AddDefaultTables();
            return dsMasterData;
        }

        /// <summary>
        /// Applies a sort or grouping change made after the inquiry by copying the matching columns
        /// into SortID and GroupID in each row of the fresh copy it is given.
        /// </summary>
        private void FilterByReportOption(System.Data.DataTable tblEditTable)
        {
            if (tblEditTable != null && tblEditTable.Rows.Count > 0)
            {
                #region Sort By
                string _sortBy = "";
                // Rows are rewritten only when the sort changed after the inquiry; otherwise the
                // SortID from the query stands.
                if (Criteria.SortBy != mySortIDWhenInquiry)
                {
                    // These names are the column aliases of the detail query: ItemCode and
                    // ItemDesc.
                    switch (Criteria.SortBy)
                    {
                        case InventorySortByOption.ItemCode: _sortBy = "ItemCode"; break;
                        case InventorySortByOption.ItemDescription: _sortBy = "ItemDesc"; break;
                    }

                    foreach (DataRow dr in tblEditTable.Rows)
                    {
                        dr.BeginEdit();
                        dr["SortID"] = dr[_sortBy];
                        dr.EndEdit();
                    }
                }
                #endregion

                #region Group By

                string _groupBy = "";
                string _groupByDesc = "";
                string _groupName = "";

                // The same check for grouping. The GroupID columns are rewritten only when the
                // choice differs from the one used at inquiry time.
                if (Criteria.GroupBy != myGroupingIDWhenInquiry)
                {
                    switch (Criteria.GroupBy)
                    {
                        case GroupByItemGroupTypeOption.ItemGroup:
                            _groupBy = "ItemGroup";
                            _groupByDesc = "ItemGroupDesc";
                            _groupName = "Item Group";
                            break;
                        case GroupByItemGroupTypeOption.ItemType:
                            _groupBy = "ItemType";
                            _groupByDesc = "ItemTypeDesc";
                            _groupName = "Item Type";
                            break;
                        case GroupByItemGroupTypeOption.None:
                            break;
                    }

                    if (Criteria.GroupBy != GroupByItemGroupTypeOption.None)
                    {
                        foreach (DataRow dr in tblEditTable.Rows)
                        {
                            dr.BeginEdit();
                            // Item group or item type code and its description are copied from the
                            // row's own columns.
                            dr["GroupID"] = dr[_groupBy];
                            dr["GroupIDDescription"] = dr[_groupByDesc];
                            dr["GroupIDName"] = _groupName;
                            dr.EndEdit();
                        }
                    }
                    else
                    {
                        // Switching to no grouping blanks the group values and labels every row
                        // "None".
                        foreach (DataRow dr in tblEditTable.Rows)
                        {
                            dr.BeginEdit();
                            dr["GroupID"] = "";
                            dr["GroupIDDescription"] = "";
                            dr["GroupIDName"] = "None";
                            dr.EndEdit();
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds a one-row table of Yes/No strings describing the criteria. The by-location and
        /// all-UOM columns exist only when their options are visible, so readers must check that a
        /// column exists, as BeforePrint does.
        /// </summary>
        public System.Data.DataTable ReportOptions()
        {
            DataTable tblReportOption = new DataTable();
            tblReportOption.TableName = "Report Option";
            CreateNewColumn(tblReportOption, "Criteria", "Criteria", "System.String");
            CreateNewColumn(tblReportOption, "IncludeOutstandingPOSO", "Include Outstanding P/O && Outstanding S/O", "System.String");
            CreateNewColumn(tblReportOption, "PrintActiveItem", "Print Active Item", "System.String");
            CreateNewColumn(tblReportOption, "PrintInactiveItem", "Print Inactive Item", "System.String");
            CreateNewColumn(tblReportOption, "ShowCriteria", "Show Criteria", "System.String");

            DataRow dr = tblReportOption.NewRow();
            dr.BeginEdit();
            dr["Criteria"] = Criteria.ReadableText;
            dr["IncludeOutstandingPOSO"] = Criteria.IncludePOSO ? "Yes" : "No";
            dr["PrintActiveItem"] = Criteria.PrintActiveItem ? "Yes" : "No";
            dr["PrintInactiveItem"] = Criteria.PrintInactiveItem ? "Yes" : "No";
            dr["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes" : "No";

            // These columns are added after the row was created but before it is added to the
            // table.
            if (Criteria.LocationVisible)
            {
                CreateNewColumn(tblReportOption, "ByLocation", "By Location", "System.String");
                dr["ByLocation"] = Criteria.ByLocation ? "Yes" : "No";
            }

            if (Criteria.UOMVisible)
            {
                CreateNewColumn(tblReportOption, "CalculateAllUOMs", "Calculate All UOMs", "System.String");
                dr["CalculateAllUOMs"] = Criteria.CalculateAllUOM ? "Yes" : "No";
            }

            dr.EndEdit();
            tblReportOption.Rows.Add(dr);

            return tblReportOption;
        }

        /// <summary>
        /// The column type is resolved from a type name string such as "System.String". The caption
        /// carries the display text, while ColumnName is what the report binds to.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType(ColumnType);
            dc.ColumnName = ColumnName;
            dc.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dc);
        } 
        #endregion

        public void DesignReport()
        {
            // Builds a fresh data source from the last inquiry and opens the report designer for
            // this report type.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }


}
