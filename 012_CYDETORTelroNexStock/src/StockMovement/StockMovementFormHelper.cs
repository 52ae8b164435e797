/*
 * Holds the stock movement report's criteria and report options, saving both between sessions, and
 * turns the criteria into SQL fragments for a stock movement inquiry. Inquire builds a
 * parameterised SqlCommand, a date fragment, a where fragment and a grouping select fragment. It
 * hands them to StockMovement.Create(...).Inquire and keeps the resulting DataSet and its "Item"
 * table. InquireReportBuilder runs the same inquiry with fixed dates, no filters and no grouping.
 * GetReportDataSource later copies the Item table into a report dataset. If the sort or grouping
 * in Criteria changed since the last inquiry, it rewrites the sort and group columns in memory
 * instead of querying again.
 */
using System;
using System.Linq;
using CYDETOR.TelroNex.Invoicing;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.IO;
using CYDETOR.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Stock.StockMovement
{
    /// <summary>
    /// The fields keep the state of the last inquiry, and the report methods read that state, so an
    /// inquiry must run before a report data source is built.
    /// </summary>
    public class StockMovementFormHelper
    {
        /// <summary>
        /// Used both for DocumentReportDataSet and for ReportTool.DesignReport, so the data source
        /// and the designer refer to the same report type.
        /// </summary>
        public const string ReportType = "Stock Movement";

        protected DBSetting myDBSetting;
        protected StockMovementCriteria myCriteria;
        private BasicReportOption myReportOption;

        private DataTable mydtblStock;
        private DataSet mydsStockMovement;

        private DateTime myFromDate, myToDate;
        /// <summary>
        /// These are the SQL fragments of the last inquiry. GetWhereSQL reads filterSQL, and
        /// getGroupingSQL sets groupByFields as a side effect.
        /// </summary>
        private string whereSQL, groupingSQL, filterSQL, dateSQL;
        private string groupByFields;
        /// <summary>
        /// The search filters and the date fragment add their parameters to this command, so the
        /// fragments only work together with it.
        /// </summary>
        private SqlCommand cmd;

        private string[] myArrCol = StockMovementCols.ArrCol;

        /// <summary>
        /// These are the sort and grouping in effect at the last inquiry. FilterByReportOption
        /// compares Criteria against them to decide whether the rows need their SortID and group
        /// columns rewritten.
        /// </summary>
        protected InventorySortByOption mySortIDWhenInquiry;
        protected GroupByItemGroupTypeLocationOption myGroupingIDWhenInquiry;

        #region StockMovementCriteria
        public StockMovementCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
        #endregion

        #region StockMovementReportOption
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        #endregion

        public DataTable dtblStock
        {
            get
            {
                return mydtblStock;
            }
        }

        public DataSet dsStockMovement
        {
            get
            {
                return mydsStockMovement;
            }
        }

        public StockMovementFormHelper(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;
            //myCriteria
            try
            {
                // Criteria are loaded per database setting. Any exception while loading is
                // swallowed and leads to default criteria below.
                myCriteria = (StockMovementCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "StockMovementCriteria.setting");
            }
            catch
            {
                myCriteria = null;
            }
            if (myCriteria == null)
            {
                myCriteria = new StockMovementCriteria();
            }
            //myReportOption
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockMovementReportOption.setting");
            // The report option is a per-user setting, loaded without the database setting and
            // outside any catch, so only a null result falls back to defaults.
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        #region SaveSetting
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "StockMovementCriteria.setting");
        }
        #endregion

        #region SaveReportOption
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockMovementReportOption.setting");
        }
        #endregion

        #region Search
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            this.mySortIDWhenInquiry = this.Criteria.SortBy;
            this.myGroupingIDWhenInquiry = this.Criteria.GroupBy;

            cmd = new SqlCommand();

            SearchCriteria search = new SearchCriteria();
            search.AddFilter(myCriteria.LocationFilter);
            search.AddFilter(myCriteria.StockItemFilter);
            search.AddFilter(myCriteria.StockGroupFilter);
            search.AddFilter(myCriteria.StockItemTypeFilter);
            // BuildSQL returns the combined location, item, group and type filter text and adds
            // its parameters to cmd. GetWhereSQL reads filterSQL afterwards, so this step must
            // come first.
            filterSQL = search.BuildSQL(cmd);

            cmd.Parameters.AddWithValue("@FromDate", fromDate);

            dateSQL = "";
            dateSQL += "s.DocDate >= @FromDate";
            // @ToDate is bound only when the end date is on or after the fiscal year's actual data
            // start date. An earlier end date leaves the range open above @FromDate.
            if (toDate >= FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate)
            {
                dateSQL += " AND s.DocDate <= @ToDate";
                cmd.Parameters.AddWithValue("@ToDate", toDate);
            }

            whereSQL = this.GetWhereSQL();
            // The trailing " AND " lets the date fragment be joined directly to the where
            // fragment. For example, this gives "s.DocDate >= @FromDate AND s.DocDate <= @ToDate
            // AND i.IsActive = 'T'". With no where text the date fragment must end cleanly, so
            // nothing is added.
            if (whereSQL != "")
            {
                dateSQL += " AND ";
            }

            groupingSQL = this.getGroupingSQL();

            StockMovement mov = StockMovement.Create(myDBSetting);
            mov.Inquire(cmd, dateSQL, whereSQL, groupingSQL, groupByFields, fromDate, toDate, this.Criteria.ShowUOMOption, this.Criteria.GroupBy, myArrCol, this.Criteria.LocationVisible, this.Criteria.BatchVisible, this.Criteria.UOMVisible, false, this.Criteria.IncludeZeroBalance, this.Criteria.IncludeNonTransactionItem);

            mydsStockMovement = mov.StockMovementDataSet;
            if (mydsStockMovement != null)
            {
                // A null dataset clears dtblStock as well, so the previous inquiry's rows are not
                // left exposed.
                mydtblStock = mydsStockMovement.Tables["Item"];
            }
            else
            {
                mydtblStock = null;
            }
        }


        public void InquireReportBuilder()
        {
            // Covers the fiscal year's actual data start date up to now, with no where filter and
            // no grouping, sorted by item code. Unlike Inquire, it forces the default report UOM
            // and passes true for the flag that follows UOMVisible.
            DateTime actDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            DateTime fromDate = actDate;
            DateTime toDate = DateTime.Now;
            this.mySortIDWhenInquiry = this.Criteria.SortBy;
            this.myGroupingIDWhenInquiry = this.Criteria.GroupBy;

            cmd = new SqlCommand();

            cmd.Parameters.AddWithValue("@FromDate", fromDate);

            dateSQL = "";
            dateSQL += "s.DocDate >= @FromDate";
            if (toDate >= actDate)
            {
                dateSQL += " AND s.DocDate <= @ToDate";
                cmd.Parameters.AddWithValue("@ToDate", toDate);
            }

            // Same shape as getGroupingSQL's output for no grouping and item-code sort.
            // groupByFields is set here because getGroupingSQL is not called.
            groupingSQL = " '' AS GroupID, 'None' AS GroupIDName, '' AS GroupIDDescription, s.ItemCode AS SortID ";
            groupByFields = "s.ItemCode";

            StockMovement mov = StockMovement.Create(myDBSetting);
            mov.Inquire(cmd, dateSQL, "", groupingSQL, groupByFields, fromDate, toDate, ShowUOMOption.ShowDefaultReportUOM, GroupByItemGroupTypeLocationOption.None, myArrCol, this.Criteria.LocationVisible, this.Criteria.BatchVisible, this.Criteria.UOMVisible, true, Criteria.IncludeZeroBalance, Criteria.IncludeNonTransactionItem);

            mydsStockMovement = mov.StockMovementDataSet;
            if (mydsStockMovement != null)
            {
                mydtblStock = mydsStockMovement.Tables["Item"];
            }
            else
            {
                mydtblStock = null;
            }
        }

        public string GetWhereSQL()
        {
            string sql = "";

            string itemFilterSql = "";
            if (Criteria.PrintActiveItem && Criteria.PrintInactiveItem)
            {
                itemFilterSql = itemFilterSql ?? "";
            }
            else if (Criteria.PrintActiveItem)
            {
                itemFilterSql += "i.IsActive = 'T'";
            }
            else
            {
                itemFilterSql += "i.IsActive = 'F'";
            }
            if (itemFilterSql != "")
            {
                sql = itemFilterSql;
            }
            itemFilterSql = "";
            // Expiry is judged against @FromDate, the start of the range. Batch options other than
            // these three add no condition.
            if (Criteria.PrintBatchOptions == PrintBatchOption.PrintEmptyBatch)
            {
                itemFilterSql += "s.BatchNo IS NULL";
            }
            else if (Criteria.PrintBatchOptions == PrintBatchOption.PrintAllBatch)
            {
                itemFilterSql += "(s.BatchNo IS NULL OR b.ExpiryDate >= @FromDate)";
            }
            else if (Criteria.PrintBatchOptions == PrintBatchOption.PrintExpiredBatch)
            {
                itemFilterSql += "b.ExpiryDate < @FromDate";
            }

            if (itemFilterSql != "" && sql != "")
            {
                sql = sql + " AND " + itemFilterSql;
            }
            else if (itemFilterSql != "" && sql == "")
            {
                sql = itemFilterSql;
            }
            

            if (filterSQL != "" && sql != "")
            {
                sql = sql + " AND " + filterSQL;
            }
            else if ((filterSQL != "") && (sql == ""))
            {
                sql = filterSQL;
            }

            return sql;
        }

        /// <summary>
        /// Returns a select-list fragment that follows a comma and ends with SortID, and sets
        /// groupByFields to the matching GROUP BY columns. For example, Location grouping with
        /// description sort gives "... l.Description AS GroupIDDescription, i.Description AS SortID
        /// " and "s.Location, l.Description, i.Description". groupByFields is never empty, because
        /// a sort column is always appended.
        /// </summary>
        private string getGroupingSQL()
        {
            string sql = "";
            groupByFields = "";
            if (Criteria.GroupBy == GroupByItemGroupTypeLocationOption.None)
            {
                sql = " '' AS GroupID, 'None' AS GroupIDName, '' AS GroupIDDescription, ";
                groupByFields = "";
            }
            else if (Criteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup)
            {
                sql = " i.ItemGroup AS GroupID, 'Stock Group' AS GroupIDName, g.Description AS GroupIDDescription, ";
                groupByFields = "i.ItemGroup, g.Description";
            }
            else if (Criteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType)
            {
                sql = " i.ItemType AS GroupID, 'Item Type' AS GroupIDName, t.Description AS GroupIDDescription, ";
                groupByFields = "i.ItemType, t.Description";
            }
            else if (Criteria.GroupBy == GroupByItemGroupTypeLocationOption.Location)
            {
                sql = " s.Location AS GroupID, 'Location' AS GroupIDName, l.Description AS GroupIDDescription, ";
                groupByFields = "s.Location, l.Description";
            }
            if (groupByFields != "")
            {
                groupByFields = groupByFields + ", ";
            }
            if (Criteria.SortBy == InventorySortByOption.ItemCode)
            {
                sql = sql + "s.ItemCode AS SortID ";
                groupByFields = groupByFields + "s.ItemCode";
            }
            else
            {
                sql = sql + "i.Description AS SortID ";
                groupByFields = groupByFields + "i.Description";
            }
            return sql;
        }


        #endregion

        #region GetReportDesignerDataSource

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }


        #endregion



        #region GetReportDataSource


        /// <summary>
        /// The Item table is copied, so renaming it to Master and rewriting its columns leave
        /// dsStockMovement untouched. A prior inquiry must have produced a dataset with an Item
        /// table.
        /// </summary>
        private object GetReportDataSource()
        {
            
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

            ds.Tables.Add(dsStockMovement.Tables["Item"].Copy());
            ds.Tables["Item"].TableName = "Master";
            ds.Tables.Add(this.ReportOptions());

            FilterByReportOption(ds.Tables["Master"]);
            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// Regroups or resorts the report without another query by copying values already present
        /// in each row. The labels match those that getGroupingSQL writes into the SQL: "Stock
        /// Group", "Item Type", "Location" and "None". A null or empty table is left as it is.
        /// </summary>
        private void FilterByReportOption(DataTable tblEditTable)
        {
            if (tblEditTable != null && tblEditTable.Rows.Count != 0)
            {
                if (this.Criteria.SortBy != mySortIDWhenInquiry)
                {
                    string itemCode = "";
                    switch (Criteria.SortBy)
                    {
                        case InventorySortByOption.ItemCode: itemCode = "ItemCode"; break;
                        case InventorySortByOption.ItemDescription: itemCode = "ItemDesc"; break;
                    }
                    foreach (DataRow row in tblEditTable.Rows)
                    {
                        row.BeginEdit();

                        // SortID comes from the row's ItemCode or ItemDesc column.
                        row["SortID"] = row[itemCode];

                        row.EndEdit();
                    }
                }

                if (this.Criteria.GroupBy != myGroupingIDWhenInquiry)
                {
                    string col = "";
                    string desc = "";
                    string groupValue = "";
                    
                    switch (Criteria.GroupBy)
                    {
                        case GroupByItemGroupTypeLocationOption.ItemGroup: col = "ItemGroup"; desc = "ItemGroupDesc"; groupValue = "Stock Group"; break;
                        case GroupByItemGroupTypeLocationOption.ItemType: col = "ItemType"; desc = "ItemTypeDesc"; groupValue = "Item Type"; break;
                        case GroupByItemGroupTypeLocationOption.Location: col = "Location"; desc = "LocationDesc"; groupValue = "Location"; break;
                        case GroupByItemGroupTypeLocationOption.None: break;
                    }
                    if (Criteria.GroupBy != GroupByItemGroupTypeLocationOption.None)
                    {
                        foreach (DataRow row in tblEditTable.Rows)
                        {
                            row.BeginEdit();

                            row["GroupID"] = row[col];
                            row["GroupIDDescription"] = row[desc];
                            row["GroupIDName"] = groupValue;

                            row.EndEdit();
                        }
                    }
                    else
                    {
                        foreach (DataRow row in tblEditTable.Rows)
                        {
                            row.BeginEdit();

                            row["GroupID"] = "";
                            row["GroupIDDescription"] = "";
                            row["GroupIDName"] = "None";

                            row.EndEdit();
                        }
                    }
                }
            }
        }


        #endregion

        /// <summary>
        /// The column type comes from Type.GetType on a type name such as "System.String".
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
        /// Builds a one-row "Report Option" table that describes the criteria for printing.
        /// PrintUOMOption and BatchOption exist only when the UOM or batch columns are visible, and
        /// they are filled under the same conditions, so the row never writes to a missing column.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dt = new DataTable();
            dt.TableName = "Report Option";

            DataColumn col = new DataColumn();

            createNewColumn(dt, "Criteria", "Criteria", "System.String");
            createNewColumn(dt, "PrintActiveItem", "Print Active Item", "System.String");
            createNewColumn(dt, "PrintInactiveItem", "Print Inactive Item", "System.String");
            createNewColumn(dt, "GroupBy", "Group By", "System.String");
            createNewColumn(dt, "SortBy", "Sort By", "System.String");

            if (Criteria.UOMVisible)
            {
                col = new DataColumn();
                col.DataType = typeof(string);
                col.ColumnName = "PrintUOMOption";
                col.Caption = "Print UOM Option";
                dt.Columns.Add(col);
            }

            if (Criteria.BatchVisible)
            {
                col = new DataColumn();
                col.DataType = typeof(string);
                col.ColumnName = "BatchOption";
                col.Caption = "BatchOption";
                dt.Columns.Add(col);
            }

            col = new DataColumn();
            col.DataType = typeof(string);
            col.ColumnName = "ShowCriteria";
            col.Caption = "Show Criteria";
            dt.Columns.Add(col);

            DataRow dr = dt.NewRow();
            dr.BeginEdit();

            {
                string tmpStr = "";
                // Each readable criteria line is followed by a newline, so lines A and B give
                // "A\nB\n".
                foreach (string criStr in Criteria.ReadableTextArray)
                {
                    tmpStr += criStr + "\n";
                }
                dr["Criteria"] = tmpStr;
            }

            dr["PrintActiveItem"] = Criteria.PrintActiveItem ? "Yes" : "No";
            dr["PrintInactiveItem"] = Criteria.PrintInactiveItem ? "Yes" : "No";
            dr["GroupBy"] = Criteria.GroupBy;
            dr["SortBy"] = Criteria.SortBy;

            if (Criteria.UOMVisible)
            {
                dr["PrintUOMOption"] = Criteria.ShowUOMOption;
            }

            if (Criteria.BatchVisible)
            {
                dr["BatchOption"] = Criteria.PrintBatchOptions;
            }

            dr["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes" : "No";

            dr.EndEdit();
            dt.Rows.Add(dr);
            return dt;
        }

        #region DesignReport
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
        }
        #endregion

    }
}
