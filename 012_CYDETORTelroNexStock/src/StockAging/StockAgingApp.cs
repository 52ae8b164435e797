/*
 * Holds the user's choices for the stock aging report and runs the inquiry that produces its data.
 * StockAgingCriteria keeps the filters and display flags and turns them into readable text lines
 * for the report header. StockAgingFormHelper loads the saved criteria, builds a WHERE fragment
 * and a grouping and sort select list from them, and passes these with a SqlCommand to
 * StockAging.Create(...).Inquire, then keeps the returned "StockAging" table. For printing or
 * design, that table is copied into a report dataset as "Master", regrouped or resorted in memory
 * when the choices changed after the inquiry, and paired with a one-row "Report Option" table. An
 * inquiry must run before any report data source is built.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.Stock.StockAging
{
    #region StockAgingCriteria
    /// <summary>
    /// Serializable so it can be persisted by PersistenceUtil; the database setting is excluded and
    /// must be set again after loading.
    /// </summary>
    [Serializable]
    public class StockAgingCriteria : ReportCriteria
    {        
        #region Member Variables
        /// <summary>
        /// Not persisted, so after deserialization it is null until the helper's constructor
        /// assigns it.
        /// </summary>
        [NonSerialized]
        protected DBSetting myDBSetting;
        private bool myByLocation;
        protected ShowUOMOption myUOMOption;
        /// <summary>
        /// GetOtherOptionsText treats 0 as a six-month aging and any other value as twelve months.
        /// </summary>
        private int myAgingMonths;
        /// <summary>
        /// By default only active items are printed; inactive items must be turned on.
        /// </summary>
        private bool myPrintActiveItem = true;
        private bool myPrintInactiveItem;       
        protected GroupByItemGroupTypeOption myGroupBy;
        protected InventorySortByOption mySortBy;
        private bool myLocationVisible;
        private bool myUOMVisible;
        private bool myBatchVisible;
        private DateTime myDate;
        private bool myShowBatch;
        private bool myIncludeEmptyBatch;
        private bool myShowQuantity = true;
        private bool myShowCost;

        /// <summary>
        /// The first argument matches the table aliases used by the helper's own SQL fragments,
        /// such as s1.BatchNo and i.IsActive, so location and item code filter on the s1 rows while
        /// item group and type filter on the item table i.
        /// </summary>
        private Filter myItemLocationFilter = new Filter("s1", "Location", Localizer.GetString(StockStringId.LocationCode), FilterControlType.Location);
        private Filter myItemCodeFilter = new Filter("s1", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.Item);
        private Filter myItemGroupFilter = new Filter("i", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter myItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(StockStringId.StockItemType), FilterControlType.ItemType);
        #endregion

        #region Public Properties

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public Filter ItemLocationFilter
        {
            get { return myItemLocationFilter; }
        }

        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
        }

        public Filter ItemGroupFilter
        {
            get { return myItemGroupFilter; }
        }

        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
        }

        public bool ByLocation
        {
            get { return myByLocation; }
            set { myByLocation = value; }
        }

        public bool LocationVisible
        {
            get { return myLocationVisible; }
            set { myLocationVisible = value; }
        }

        public bool UOMVisible
        {
            get { return myUOMVisible; }
            set { myUOMVisible = value; }
        }

        public bool BatchVisible
        {
            get { return myBatchVisible; }
            set { myBatchVisible = value; }
        }

        public ShowUOMOption UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        public int AgingMonths
        {
            get { return myAgingMonths; }
            set { myAgingMonths = value; }
        }

        public bool PrintActiveItem
        {
            get { return myPrintActiveItem; }
            set { myPrintActiveItem = value; }
        }

        public bool PrintInactiveItem
        {
            get { return myPrintInactiveItem; }
            set { myPrintInactiveItem = value; }
        }

        public GroupByItemGroupTypeOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public InventorySortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public DateTime Date
        {
            get { return myDate; }
            // Only the date part is kept, so the @Date parameter and the printed date always hold
            // midnight.
            set { myDate = value.Date; }
        }

        public bool ShowBatch
        {
            get { return myShowBatch; }
            set { myShowBatch = value; }
        }

        public bool IncludeEmptyBatch
        {
            get { return myIncludeEmptyBatch; }
            set { myIncludeEmptyBatch = value; }
        }

        public bool ShowQuantity
        {
            get { return myShowQuantity; }
            set { myShowQuantity = value; }
        }

        public bool ShowCost
        {
            get { return myShowCost; }
            set { myShowCost = value; }
        }
        #endregion

        #region Constructor
        public StockAgingCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }		
		#endregion

        #region ReadableText Methods
        /// <summary>
        /// Adds the date line, then one line for each filter whose readable text is not empty, then
        /// the location and batch flags only when those modules are enabled, then the active and
        /// inactive item flags.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ModuleController oModuleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            ArrayList oList = base.GetFilterOptionsText();

            oList.Add(Localizer.GetString(StockStringId.Date, GeneralSetting.GetOrCreate(myDBSetting).FormatDate(myDate)));

            string sText = myItemCodeFilter.BuildReadableText(false);
            if (sText.Length > 0)
                oList.Add(sText);

            sText = myItemGroupFilter.BuildReadableText(false);
            if (sText.Length > 0)
                oList.Add(sText);

            sText = myItemTypeFilter.BuildReadableText(false);
            if (sText.Length > 0)
                oList.Add(sText);

            sText = myItemLocationFilter.BuildReadableText(false);
            if (sText.Length > 0)
                oList.Add(sText);

            if (oModuleController.MultiLocationStock.Enable)
                oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ByLocation), myByLocation));

            if (oModuleController.BatchNo.Enable)
            {
                oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowBatch), myShowBatch));
                oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeEmptyBatch), myIncludeEmptyBatch));
            }

            oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myPrintActiveItem));
            oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myPrintInactiveItem));	

            if (oList.Count == 0)
                oList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return oList;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList oList = base.GetOtherOptionsText();
            // Only these three UOM options add a line; any other value adds nothing.
            switch (myUOMOption)
            {
                case ShowUOMOption.BasicUOM:
                    oList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.BasicUOM)));
                    break;
                case ShowUOMOption.ShowMultiUOM:
                    oList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowMultiUOM)));
                    break;
                case ShowUOMOption.ReportUOM:
                    oList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ReportUOM)));
                    break;
            }

            // For example, AgingMonths 0 prints "6" and a value of 1 or more prints "12".
            if (myAgingMonths == 0)
                oList.Add(Localizer.GetString(StockStringId.GridOptionsAgingMonths, "6"));  //Localization not done intentionally
            else
                oList.Add(Localizer.GetString(StockStringId.GridOptionsAgingMonths, "12")); //Localization not done intentionally

            oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowQuantity), myShowQuantity));
            oList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowCost), myShowCost));

            return oList;
        }

        /// <summary>
        /// Adds the localized group-by and sort-by names to the inherited report option lines.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList oList = base.GetReportOptionsText();
            oList.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            oList.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            return oList;
        }
        #endregion
    }
    #endregion

    #region StockAgingFormHelper
    /// <summary>
    /// Connects the criteria, the saved settings, the StockAging inquiry and the report tools for
    /// one stock aging form.
    /// </summary>
    public class StockAgingFormHelper
    {
        /// <summary>
        /// Report type name passed to both the report dataset and the report designer.
        /// </summary>
        public const string ReportType = "Stock Aging";

        protected DBSetting myDBSetting;
        protected StockAgingCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblStockAging;
        private DataSet mydsStockAging;
        private string myWhereSQL;
        private string myItemGroupBySQL;
        /// <summary>
        /// Replaced by a new command on each inquiry, so parameters from an earlier run are not
        /// reused.
        /// </summary>
        private SqlCommand cmd;
        /// <summary>
        /// Snapshot of the sort and grouping used in the last Inquire call; FilterByReportOption
        /// compares against it to decide whether rows need rewriting. InquireReportBuilder does not
        /// update it.
        /// </summary>
        protected InventorySortByOption mySortIDWhenInquiry;
        protected GroupByItemGroupTypeOption myGroupingIDWhenInquiry;

        #region Public Properties

        public StockAgingCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>
        /// Returns the "StockAging" table from the last inquiry, or null if none was returned.
        /// </summary>
        public DataTable dtblPurchase
        {
            get { return mydtblStockAging; }
        }

        public DataSet dsStockAging
        {
            get { return mydsStockAging; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Criteria are loaded per database and the options per user; when nothing is saved, new
        /// defaults are created. A loaded criteria object gets its database setting back, since
        /// that field is not serialized.
        /// </summary>
        public StockAgingFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
          
            myCriteria = PersistenceUtil.LoadCriteriaData(myDBSetting, "StockAgingCriteria.setting") as StockAgingCriteria;
            if (myCriteria == null)
                    myCriteria = new StockAgingCriteria(dbSetting);
                else
                    myCriteria.DBSetting = myDBSetting;

            myReportOption = PersistenceUtil.LoadUserSetting("StockAgingOption.setting") as BasicReportOption;
            if (myReportOption == null)
                myReportOption = new BasicReportOption();           
        }
        #endregion

        /// <summary>
        /// Stores the current criteria per database under the same name the constructor loads from.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "StockAgingCriteria.setting");
        }

        /// <summary>
        /// Stores the report option per user under the same name the constructor loads from.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockAgingOption.setting");
        }

        #region Inquire
        /// <summary>
        /// Builds the WHERE fragment from the filters and flags, adds the grouping select list, and
        /// runs the inquiry, storing the resulting dataset and table.
        /// </summary>
        public void Inquire()
        {
            // Recorded so later changes to sort or grouping can be applied to the fetched rows
            // without a new query.
            mySortIDWhenInquiry = Criteria.SortBy;
            myGroupingIDWhenInquiry = Criteria.GroupBy;

            cmd = new SqlCommand();
            SearchCriteria oSearch = new SearchCriteria();

            // Search Filter
            oSearch.AddFilter(myCriteria.ItemCodeFilter);
            oSearch.AddFilter(myCriteria.ItemGroupFilter);
            oSearch.AddFilter(myCriteria.ItemTypeFilter);
            oSearch.AddFilter(myCriteria.ItemLocationFilter);

            // BuildSQL writes the filter values as parameters on cmd and returns the condition
            // text, which is compared with an empty string below.
            string sWhere = oSearch.BuildSQL(cmd);
            
            cmd.Parameters.AddWithValue("@Date", myCriteria.Date);            
            myWhereSQL = "";
            // The fragment starts with " AND " so it can be appended after the query's own
            // conditions.
            if (sWhere != "")
                myWhereSQL = " AND " + sWhere;

            // Print Active and inactive Items
            if (!(myCriteria.PrintActiveItem && myCriteria.PrintInactiveItem))
            {
                // When both flags are set nothing is added; active only adds 'T'; every other
                // case, including both unset, adds 'F'.
                if (myCriteria.PrintActiveItem)
                    myWhereSQL += " AND i.IsActive='T'";
                else
                    myWhereSQL += " AND i.IsActive='F'";
            }

            //Include Empty Batch
            if (!myCriteria.IncludeEmptyBatch && myCriteria.ShowBatch)
                myWhereSQL += " AND s1.BatchNo IS NOT NULL";

            //Group By
            myItemGroupBySQL = GetGroupingSQL();

            //Set Parameters
            StockAging oStockSummary = StockAging.Create(myDBSetting);
            // The WHERE fragment and grouping list are passed as text, while filter values and
            // @Date travel as parameters on cmd; the last argument is false here and true in
            // InquireReportBuilder.
            oStockSummary.Inquire(cmd, myWhereSQL, myItemGroupBySQL, myCriteria.ByLocation, 
                                  myCriteria.ShowBatch, myCriteria.UOMOption, false);

            // The dataset may be null, in which case the table reference is cleared too.
            mydsStockAging = oStockSummary.StockAgingDataSet;
            if (mydsStockAging != null)
                mydtblStockAging = mydsStockAging.Tables["StockAging"];
            else
                mydtblStockAging = null;
            
        }

        /// <summary>
        /// Runs an unfiltered inquiry for the report builder, dated at the current time, with
        /// location and batch shown only when their modules are enabled and quantities in the basic
        /// UOM. It overwrites LocationVisible, ByLocation and BatchVisible on the criteria, which
        /// later decide the optional columns in ReportOptions.
        /// </summary>
        public void InquireReportBuilder()
        {
            cmd = new SqlCommand();

            cmd.Parameters.AddWithValue("@Date", DateTime.Now);
            Criteria.LocationVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable;
            Criteria.ByLocation = Criteria.LocationVisible;
            Criteria.BatchVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable;
            //Group By
            myItemGroupBySQL = GetGroupingSQL();

            //Set Parameters
            StockAging oStockSummary = StockAging.Create(myDBSetting);
            oStockSummary.Inquire(cmd, "", myItemGroupBySQL, Criteria.LocationVisible, Criteria.BatchVisible,
                                  ShowUOMOption.BasicUOM, true);

            mydsStockAging = oStockSummary.StockAgingDataSet;
            if (mydsStockAging != null)
                mydtblStockAging = mydsStockAging.Tables["StockAging"];
            else
                mydtblStockAging = null;

        }

        /// <summary>
        /// Returns the GroupID, GroupIDName, GroupIDDescription and SortID select list; the aliases
        /// i, g and t must exist in the query it is spliced into. For example, grouping by
        /// ItemGroup and sorting by ItemCode gives "i.ItemGroup AS GroupID, 'Item Group' AS
        /// GroupIDName, g.Description AS GroupIDDescription, i.itemCode AS SortID".
        /// </summary>
        public string GetGroupingSQL()
        {
            string sGroupBySQL = "";
            if (Criteria.GroupBy == GroupByItemGroupTypeOption.None)
                sGroupBySQL = "' ' AS GroupID, 'None' AS GroupIDName, ' ' AS GroupIDDescription";
            else if (Criteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
                sGroupBySQL = "i.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, g.Description AS GroupIDDescription";
            else
                sGroupBySQL = "i.ItemType AS GroupID, 'Item Type' AS GroupIDName, t.Description AS GroupIDDescription";

            // Any sort option other than ItemCode sorts by item description.
            if (Criteria.SortBy == InventorySortByOption.ItemCode)
                sGroupBySQL += ", i.itemCode AS SortID";
            else
                sGroupBySQL += ", i.Description AS SortID";

            return sGroupBySQL;
        }
        #endregion

        #region Report
        /// <summary>
        /// Public entry point for designers; returns the same dataset that DesignReport uses.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }        
        /// <summary>
        /// Requires an earlier inquiry, since it reads dsStockAging. The table is copied so that
        /// renaming it and rewriting its rows leave the inquiry result unchanged.
        /// </summary>
        private object GetReportDataSource()
        {

            CYDETOR.TelroNex.Report.DocumentReportDataSet oDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master");
            oDataSet.Tables.Add(dsStockAging.Tables["StockAging"].Copy());
            oDataSet.Tables["StockAging"].TableName = "Master";

            oDataSet.Tables.Add(ReportOptions());
            // Runs after the copy has been renamed, so it edits the "Master" table.
            FilterByReportOption(oDataSet.Tables["Master"]);           
         
            oDataSet.AddDefaultTables();
            return oDataSet;
        }
        /// <summary>
        /// Applies sort and grouping changes made after the inquiry by copying values from columns
        /// already in each row, so no new query is needed. Empty or null tables are left as they
        /// are.
        /// </summary>
        private void FilterByReportOption(DataTable tblEditTable)
        {
            if (tblEditTable != null && tblEditTable.Rows.Count != 0)
            {
                if (Criteria.SortBy != mySortIDWhenInquiry)
                {
                    string sSortColumn = "";

                    // SortID is refilled from ItemCode or ItemDesc, both selected by the main
                    // query.
                    switch (Criteria.SortBy)
                    {
                        case InventorySortByOption.ItemCode:
                            sSortColumn = "ItemCode";
                            break;
                        case InventorySortByOption.ItemDescription:
                            sSortColumn = "ItemDesc";
                            break;
                    }

                    foreach (DataRow drow in tblEditTable.Rows)
                    {
                        drow.BeginEdit();
                        drow["SortID"] = drow[sSortColumn];
                        drow.EndEdit();
                    }
                }

                if (Criteria.GroupBy != myGroupingIDWhenInquiry)
                {
                    string sGroupIDColumn = "", sGroupIDDescColumn = "", sGroupIDNameColumn = "";

                    switch (Criteria.GroupBy)
                    {
                        case GroupByItemGroupTypeOption.ItemGroup:
                            sGroupIDColumn = "ItemGroup";
                            sGroupIDDescColumn = "ItemGroupDesc";
                            sGroupIDNameColumn = "Item Group";
                            break;
                        case GroupByItemGroupTypeOption.ItemType:
                            sGroupIDColumn = "ItemType";
                            sGroupIDDescColumn = "ItemTypeDesc";
                            sGroupIDNameColumn = "Item Type";
                            break;
                        case GroupByItemGroupTypeOption.None:
                            break;
                    }

                    // With no grouping every row gets an empty GroupID and description and the
                    // name "None"; otherwise the ID and description come from the item group or
                    // item type columns.
                    if (Criteria.GroupBy != GroupByItemGroupTypeOption.None)
                        foreach (DataRow drow in tblEditTable.Rows)
                        {
                            drow.BeginEdit();
                            drow["GroupID"] = drow[sGroupIDColumn];
                            drow["GroupIDDescription"] = drow[sGroupIDDescColumn];
                            drow["GroupIDName"] = sGroupIDNameColumn;
                            drow.EndEdit();
                        }
                    else
                        foreach (DataRow drow in tblEditTable.Rows)
                        {
                            drow.BeginEdit();
                            drow["GroupID"] = "";
                            drow["GroupIDDescription"] = "";
                            drow["GroupIDName"] = "None";
                            drow.EndEdit();
                        }
                }
            }
        }
        /// <summary>
        /// Builds a one-row table of report settings as "Yes"/"No" strings. Location, batch and UOM
        /// columns are added only when their visible flags are set, followed by the aging label
        /// columns.
        /// </summary>
        public DataTable ReportOptions()
        {
            #region setting the report option table

            DataTable oReportOptionTable = new DataTable();
            oReportOptionTable.TableName = "Report Option";

            CreateNewColumn(oReportOptionTable, "Criteria", "System.String");
            CreateNewColumn(oReportOptionTable, "PrintActiveItem", "System.String");
            CreateNewColumn(oReportOptionTable, "PrintInactiveItem", "System.String");
            CreateNewColumn(oReportOptionTable, "ShowCriteria", "System.String");
            CreateNewColumn(oReportOptionTable, "AgingMonths", "System.String");

            DataRow drow = oReportOptionTable.NewRow();
            drow.BeginEdit();

            drow["Criteria"] = Criteria.ReadableText;
            drow["PrintActiveItem"] = Criteria.PrintActiveItem ? "Yes" : "No";
            drow["PrintInactiveItem"] = Criteria.PrintInactiveItem ? "Yes" : "No";
            drow["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes" : "No";
            drow["AgingMonths"] = Criteria.AgingMonths;

            if (Criteria.LocationVisible)
            {
                CreateNewColumn(oReportOptionTable, "ByLocation", "System.String");
                drow["ByLocation"] = Criteria.ByLocation ? "Yes" : "No";
            }
            if (Criteria.BatchVisible)
            {
                CreateNewColumn(oReportOptionTable, "ShowBatch", "System.String");
                CreateNewColumn(oReportOptionTable, "IncludeEmptyBatch", "System.String");
                drow["ShowBatch"] = Criteria.ShowBatch ? "Yes" : "No";
                drow["IncludeEmptyBatch"] = Criteria.IncludeEmptyBatch ? "Yes" : "No";
            }
            if (Criteria.UOMVisible)
            {
                CreateNewColumn(oReportOptionTable, "UOMOption", "System.String");
                drow["UOMOption"] = Criteria.UOMOption;
            }

            // Adds 23 rounds of four label columns, 92 in total, each with its text as the default
            // value. For example, n=0 gives AgingQty0 "Current Qty" and AgingQty1&Above "1 & Above
            // Qty"; n=1 gives "1 Month Qty"; n=5 gives "5 Months Qty" and AgingQty6&Above "6 &
            // Above Qty"; the last round, n=22, gives AgingQty22 and AgingQty23&Above.
            for (int n = 0; n < 23; n++)
            {
                string sAgingQty = "AgingQty" + n.ToString();
                string sAgingCost = "AgingCost" + n.ToString();
                string sAgingQtyAboveParameter = "AgingQty" + (n + 1).ToString() + "&Above";
                string sAgingCostAboveParameter = "AgingCost" + (n + 1).ToString() + "&Above";																
                string sAgingQtyString ="";
                string sAgingCostString = "";
                if (n == 0)
                {
                    sAgingQtyString = "Current Qty";
                    sAgingCostString = "Current Cost";
                }
                else if (n == 1)
                {
                    sAgingQtyString = n.ToString()+" Month Qty";
                    sAgingCostString = n.ToString() + " Month Cost";
                }
                else
                {
                    sAgingQtyString = n.ToString() + " Months Qty";
                    sAgingCostString = n.ToString() + " Months Cost";
                }
                string sAgingQtyAboveParameterString = (n + 1).ToString() + " & Above Qty";
                string sAgingCostAboveParameterString = (n + 1).ToString() + " & Above Cost";

                CreateNewColumn(oReportOptionTable, sAgingQty, sAgingQtyString, "System.String");
                CreateNewColumn(oReportOptionTable, sAgingCost, sAgingCostString, "System.String");
                CreateNewColumn(oReportOptionTable, sAgingQtyAboveParameter, sAgingQtyAboveParameterString, "System.String");
                CreateNewColumn(oReportOptionTable, sAgingCostAboveParameter, sAgingCostAboveParameterString, "System.String");
            }
            
            drow.EndEdit();
            oReportOptionTable.Rows.Add(drow);
            #endregion

            return oReportOptionTable;

        }
        /// <summary>
        /// The type name is resolved with Type.GetType, so it must be a full name such as
        /// "System.String".
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        {
            DataColumn objColumn = new DataColumn();
            objColumn.DataType = System.Type.GetType(ColumnType);
            objColumn.ColumnName = ColumnName;
            dtblSelected.Columns.Add(objColumn);
        }
        /// <summary>
        /// Same as the overload above but also sets the column's default value, which ReportOptions
        /// uses for the aging labels.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnValue, string ColumnType)
        {
            DataColumn objColumn = new DataColumn();
            objColumn.DataType = System.Type.GetType(ColumnType);
            objColumn.ColumnName = ColumnName;
            objColumn.DefaultValue = ColumnValue;
            dtblSelected.Columns.Add(objColumn);
        }       
        /// <summary>
        /// Builds the same data source as printing and opens it in the report designer under
        /// ReportType.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

       
        #endregion
    }
#endregion
}
