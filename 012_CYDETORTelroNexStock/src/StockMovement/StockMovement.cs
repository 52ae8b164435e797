/*
 * Builds the Item table of a stock movement report: one row per item, location, UOM and batch,
 * with opening balance, movement by document type, totals and closing balance. Create returns the
 * SQL subclass, whose query hooks fill three tables in one shared DataSet: Item, SumStockTemp
 * (movements) and StockBF (opening balances). Inquire stores its arguments in fields, runs the
 * hooks and then, if any movement or opening rows came back, folds movements into Item rows and
 * merges rows into the chosen UOM. It then drops the columns for hidden modules.
 * StockMovementDataSet is only filled after Inquire.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockMovement
{
    /// <summary>
    /// The query hooks here are empty, so a usable instance comes from Create, which only builds
    /// StockMovementSql.
    /// </summary>
    public class StockMovement
    {
        protected DBSetting myDBSetting;

        /// <summary>
        /// Set on each Inquire call; ReportBuilderString turns it into a row cap.
        /// </summary>
        private bool IsReportBuilder;

        protected DataSet myStockMovementDataSet;
        protected ArrayList myDebtorCode;
        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected string myWhereSQL;
        protected string myGroupingSQL;
        protected string myDateSQL;
        protected string myGroupByFields;
        protected decimal BFBalance;
        protected bool myIncludeZeroBalance;
        protected bool myIncludeNonTransactionItem;
        // For Table Name

        public const string ITEMTABLENAME = "Item";
        public const string SUMSTOCKTEMPTABLENAME = "SumStockTemp";
        public const string STOCKBFTABLENAME = "StockBF";
        public DataSet StockMovementDataSet { get { return myStockMovementDataSet; } }

        /// <summary>
        /// Replaced by Inquire's ArrCol argument. Each name becomes a decimal column of Item, and
        /// these are the only columns UOMConvert rescales.
        /// </summary>
        string[] myArrCol = new string[26];

        protected StockMovement(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Only DBServerType.SQL produces an instance; every other server type is passed to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static StockMovement Create(DBSetting dbSetting)
        {
            StockMovement result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new StockMovementSql(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }
        /// <summary>
        /// Yields "TOP 50 " with its trailing space for report builder runs, limiting a query to 50
        /// rows; otherwise it yields an empty string, which leaves the query unchanged.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
            {
                return "TOP 50 ";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Each call starts a new DataSet, so nothing from an earlier call carries over. The flags
        /// and SQL fragments are kept in fields because the query hooks and later steps read them
        /// instead of parameters.
        /// </summary>
        public void Inquire(SqlCommand cmd, string dateSQL, string whereSQL, string groupingSQL,
            string groupByFields, DateTime fromDate, DateTime toDate, ShowUOMOption ShowUOMOption, 
            GroupByItemGroupTypeLocationOption GroupBy, string[] ArrCol, bool LocationVisible, 
            bool BatchVisible, bool UOMVisible, bool IsReportBuilder, bool includeZeroBalance, bool includeNonTransactionItem)
        {
            this.IsReportBuilder = IsReportBuilder;
            myStockMovementDataSet = new DataSet();
            myFromDate = fromDate;
            myToDate = toDate;
            myDateSQL = dateSQL;
            myWhereSQL = whereSQL;
            myGroupingSQL = groupingSQL;
            myGroupByFields = groupByFields;
            myArrCol = ArrCol;
            myIncludeZeroBalance = includeZeroBalance;
            myIncludeNonTransactionItem = includeNonTransactionItem;

            // With no movement and no opening rows, the summary and UOM steps are skipped, but the
            // quantity columns are still added so Item has the same shape either way.
            if (GetInquiry(cmd))
            {
                SummaryTables();
                UOMConvert(ShowUOMOption);
            }
            else
            {
                AddNewColumns(myStockMovementDataSet.Tables[ITEMTABLENAME]);
            }

            FilterByModuleController(LocationVisible, BatchVisible, UOMVisible);
        }

        /// <summary>
        /// The primary key is cleared first because UOMConvert may have keyed Item on Location, UOM
        /// and BatchNo, and a column in a key constraint cannot be removed.
        /// </summary>
        private void FilterByModuleController(bool LocationVisible, bool BatchVisible, bool UOMVisible)
        {
            //Warehouse
            DataTable Item = myStockMovementDataSet.Tables[ITEMTABLENAME];
            Item.PrimaryKey = null;
            if (!LocationVisible)
            {
                Item.Columns.Remove("Location");
                Item.Columns.Remove("LocationDesc");
            }

            if (!BatchVisible)
            {
                Item.Columns.Remove("BatchNo");
            }
            //UOM,Rate & ReportUOMRate
            if (!UOMVisible)
            {
                Item.Columns.Remove("ReportUOM");
                Item.Columns.Remove("SmallestUOM");
                Item.Columns.Remove("Rate");
                Item.Columns.Remove("ReportUOMRate");
            }

            Item.AcceptChanges();
        }

        /// <summary>
        /// Merges every row into one UOM per item, location and batch. Converted quantities are
        /// summed into rows of a cloned table, which then replace the matching Item rows.
        /// ShowMultiUOM leaves the table untouched.
        /// </summary>
        private void UOMConvert(ShowUOMOption ShowUOMOption)
        {
            //UOM Filter, convert main Table data
            if (ShowUOMOption != ShowUOMOption.ShowMultiUOM)
            {
                DataTable itemDt = myStockMovementDataSet.Tables[ITEMTABLENAME];
                DataTable tempItemDt = itemDt.Clone();
                // The four-column key lets Rows.Find locate a row by item, location, UOM and
                // batch; setting it throws if two rows share that combination.
                DataColumn[] dc1 = { itemDt.Columns["ItemCode"], itemDt.Columns["Location"], itemDt.Columns["UOM"], itemDt.Columns["BatchNo"] };
                DataColumn[] dc2 = { tempItemDt.Columns["ItemCode"], tempItemDt.Columns["Location"], tempItemDt.Columns["UOM"], tempItemDt.Columns["BatchNo"] };
                itemDt.PrimaryKey = dc1;
                tempItemDt.PrimaryKey = dc2;
                if (ShowUOMOption == ShowUOMOption.ShowDefaultReportUOM)
                {
                    //to Report UOM
                    foreach (DataRow sourceRow in itemDt.Select("UOM <> ReportUOM"))
                    {
                        DataRow tempRow = SearchMatchRc(itemDt, tempItemDt, sourceRow, sourceRow["ReportUOM"].ToString());
                        tempRow.BeginEdit();
                        foreach (string Col in myArrCol)
                        {
                            // DBNull cells (whose ToString is "") and zeros are skipped; a total
                            // that nets to zero is stored as DBNull, the same way empty quantities
                            // are held.
                            if (sourceRow[Col].ToString() != "" && sourceRow[Col].ToString() != "0")
                            {
                                // Example: 2 in a UOM of Rate 12, converted to a report UOM of
                                // rate 6, gives 2 * 12 / 6 = 4, which is added to the target row's
                                // value.
                                tempRow[Col] = Convert.ToDecimal(sourceRow[Col]) * Convert.ToDecimal(sourceRow["Rate"]) / Convert.ToDecimal(sourceRow["ReportUOMRate"]) + Convert.ToDecimal(tempRow[Col]);
                                if (Convert.ToDecimal(tempRow[Col]) == 0)
                                {
                                    tempRow[Col] = DBNull.Value;
                                }
                            }
                        }
                        tempRow.EndEdit();
                        // Select returned an array rather than a live view, so deleting the row
                        // does not disturb this loop.
                        sourceRow.Delete();
                    }
                }
                else if (ShowUOMOption == ShowUOMOption.ShowSmallestUOM)
                {
                    //to Smallest UOM
                    foreach (DataRow sourceRow in itemDt.Select("Rate <> 1"))
                    {
                        DataRow tempRow = SearchMatchRc(itemDt, tempItemDt, sourceRow, sourceRow["SmallestUOM"].ToString());
                        tempRow.BeginEdit();
                        foreach (string Col in myArrCol)
                        {
                            if (sourceRow[Col].ToString() != "" && sourceRow[Col].ToString() != "0")
                            {
                                tempRow[Col] = Convert.ToDecimal(sourceRow[Col]) * Convert.ToDecimal(sourceRow["Rate"]) + Convert.ToDecimal(tempRow[Col]);
                                if (Convert.ToDecimal(tempRow[Col]) == 0)
                                {
                                    tempRow[Col] = DBNull.Value;
                                }
                            }
                        }
                        tempRow.EndEdit();
                        sourceRow.Delete();
                    }
                }
                // Committing removes the converted source rows, so the lookups below only find
                // rows that were already in their target UOM.
                itemDt.AcceptChanges();
                tempItemDt.AcceptChanges();
                string[] tempKey = new string[4];
                foreach (DataRow tempRow in tempItemDt.Rows)
                {
                    tempKey[0] = tempRow["ItemCode"].ToString();
                    tempKey[1] = tempRow["Location"].ToString();
                    tempKey[2] = tempRow["UOM"].ToString();
                    tempKey[3] = tempRow["BatchNo"].ToString();
                    // A target-UOM row still in Item was copied into the temporary row when that
                    // row was seeded, so it is deleted before the import to avoid counting it
                    // twice.
                    DataRow sourceRow = itemDt.Rows.Find(tempKey);
                    if (sourceRow != null)
                    {
                        sourceRow.Delete();
                    }
                    itemDt.ImportRow(tempRow);
                }
                itemDt.AcceptChanges();
            }
        }

        /// <summary>
        /// Returns the accumulating row in tempItemDt for the source row's item, location and batch
        /// at SelectedUOM. When that row does not exist yet, it is seeded from Item's existing row
        /// at that UOM, keeping its quantities. If Item has no such row, it is seeded from the
        /// source row with all quantity columns emptied.
        /// </summary>
        private DataRow SearchMatchRc(DataTable itemDt, DataTable tempItemDt, DataRow myRow, string SelectedUOM)
        {
            string[] C_Key = new string[4];
            C_Key[0] = myRow["ItemCode"].ToString();
            C_Key[1] = myRow["Location"].ToString();
            C_Key[2] = SelectedUOM;
            C_Key[3] = myRow["BatchNo"].ToString();
            DataRow tempRow = tempItemDt.Rows.Find(C_Key);
            if (tempRow == null)
            {
                DataRow sourceRow = itemDt.Rows.Find(C_Key);
                DataRow dr = tempItemDt.NewRow();
                if (sourceRow != null)
                {
                    dr = CreateNewRow(sourceRow, tempItemDt, SelectedUOM, false);
                }
                else
                {
                    dr = CreateNewRow(myRow, tempItemDt, SelectedUOM, true);
                }
                return dr;
            }
            else
            {
                return tempRow;
            }
        }

        /// <summary>
        /// Copies every column of tempItemDt by name, so myRow must have the same columns. It then
        /// overwrites UOM, adds the row and commits it, so a later Find sees it.
        /// </summary>
        private DataRow CreateNewRow(DataRow myRow, DataTable tempItemDt, string SelectedUOM, bool emptyAll)
        {
            DataRow dr = tempItemDt.NewRow();
            dr.BeginEdit();
            foreach (DataColumn dc in tempItemDt.Columns)
            {
                dr[dc.ColumnName] = myRow[dc.ColumnName];
            }
            dr["UOM"] = SelectedUOM;
            if (emptyAll)
            {
                foreach (String Col in myArrCol)
                {
                    dr[Col] = DBNull.Value;
                }
            }
            dr.EndEdit();
            tempItemDt.Rows.Add(dr);
            tempItemDt.AcceptChanges();

            return dr;
        }

        /// <summary>
        /// Adds an Item row for an opening balance that had no matching Item row. Only the StockBF
        /// columns are copied, so each of them must also exist in Item. With no movement, the
        /// opening quantity is also the closing quantity.
        /// </summary>
        private void CreateNewRow(DataRow myRow, DataTable tempItemDt, DataTable BFDt)
        {
            // When zero balances are excluded, an opening quantity of 0 adds no row.
            if (myIncludeZeroBalance == false && Convert.ToDecimal(myRow["BFQty"]) == 0)
            {
                return;
            }

            DataRow dr = tempItemDt.NewRow();
            dr.BeginEdit();
            foreach (DataColumn dc in BFDt.Columns)
            {
                dr[dc.ToString()] = myRow[dc.ToString()];
            }
            if (myRow["BFQty"] != DBNull.Value)
            {
                dr["BFQty"] = Convert.ToDecimal(myRow["BFQty"].ToString());
                dr["CFQty"] = Convert.ToDecimal(myRow["BFQty"].ToString());
            }

            tempItemDt.Rows.Add(dr);
            tempItemDt.AcceptChanges();
        }

        /// <summary>
        /// For each Item row, the matching movement rows are spread into per-document-type columns
        /// and totals, then CFQty = BFQty + in + out is computed. Opening balances without an Item
        /// row are appended at the end. Positive quantities count as in; zero and negative
        /// quantities count as out and stay negative in TotalOutQty.
        /// </summary>
        private void SummaryTables()
        {
            //Import & Process SumStockTemp into item table
            string myDebtor = "AS";
            string myCreditor = "SA";
            string myStock = "ST";
            string myUpdateCost = "UC";
            string myGoodsReceived = "GR";
            string myPurchaseInvoice = "PI";
            string myPurchaseCreditNote = "CP";
            string myDO = "DO";
            string myInvoice = "IV";
            string myCS = "CS";
            string myOS = "OS";

            DataTable itemDataTable = myStockMovementDataSet.Tables[ITEMTABLENAME];
            // The quantity columns must exist before the rows are filled; their values start as
            // DBNull.
            AddNewColumns(itemDataTable);//add new columns of column name with DocType in the array

            DataTable summaryDt = StockMovementDataSet.Tables[SUMSTOCKTEMPTABLENAME];
            DataTable stockBFDt = StockMovementDataSet.Tables[STOCKBFTABLENAME];
            string CalculatedCol = "";
            Decimal summaryDtQty = new Decimal();
            string[] c_key = new string[4];
            // StockBF BatchNo was already changed from null to "" in GetInquiry, so this key
            // matches the "" batch built from Item rows.
            DataColumn[] rc = { stockBFDt.Columns["ItemCode"], stockBFDt.Columns["Location"], stockBFDt.Columns["UOM"], stockBFDt.Columns["BatchNo"] };
            stockBFDt.PrimaryKey = rc;
            foreach (DataRow ItemRow in itemDataTable.Rows)
            {
                Decimal TotalInQty, TotalOutQty, CFQty, purchaseQty, POSSalesQty, salesQty;
                TotalInQty = 0;
                TotalOutQty = 0;
                CFQty = 0;
                purchaseQty = 0;
                POSSalesQty = 0;
                salesQty = 0;

                DataRow[] drItem = summaryDt.AsEnumerable().
                    Where(sRow => sRow.Field<string>("ItemCode") == ItemRow["ItemCode"].ToString() &&
                        sRow.Field<string>("UOM") == ItemRow["UOM"].ToString() &&
                        sRow.Field<string>("Location") == ItemRow["Location"].ToString() &&
                        (ItemRow["BatchNo"].ToString() == "" ? sRow.Field<string>("BatchNo") == null : sRow.Field<string>("BatchNo") == ItemRow["BatchNo"].ToString())).
                        ToArray();
                if (drItem.Length != 0)
                {
                    ItemRow.BeginEdit();
                    foreach (DataRow sRow in drItem)
                    {
                        summaryDtQty = Convert.ToDecimal(sRow["Qty"]);
                        if (summaryDtQty > 0)
                        {
                            TotalInQty = TotalInQty + summaryDtQty;
                            if (sRow["DocType"].ToString() == myGoodsReceived || sRow["DocType"].ToString() == myPurchaseInvoice
                                || sRow["DocType"].ToString() == myPurchaseCreditNote)
                            {
                                purchaseQty = purchaseQty + summaryDtQty;
                            }
                        }
                        else
                        {
                            TotalOutQty = TotalOutQty + summaryDtQty;
                            // OS counts toward SalesQty but not toward SalesQtyExcludedPOS; DO, IV
                            // and CS count toward both.
                            if (sRow["DocType"].ToString() == myDO || sRow["DocType"].ToString() == myInvoice || sRow["DocType"].ToString() == myCS || sRow["DocType"].ToString() == myOS)
                            {
                                POSSalesQty = POSSalesQty + summaryDtQty;
                            }
                            if (sRow["DocType"].ToString() == myDO || sRow["DocType"].ToString() == myInvoice || sRow["DocType"].ToString() == myCS)
                            {
                                salesQty = salesQty + summaryDtQty;
                            }
                        }
                        // Most document types map to DocType + "Qty", for example GR to GRQty. AS,
                        // SA, ST and UC are split by sign: ST with -4 goes to STOQty as 4, and ST
                        // with 4 goes to STIQty.
                        if (sRow["DocType"].ToString() != myDebtor
                            && sRow["DocType"].ToString() != myCreditor
                            && sRow["DocType"].ToString() != myStock
                            && sRow["DocType"].ToString() != myUpdateCost)
                        {
                            CalculatedCol = sRow["DocType"].ToString() + "Qty";
                        }
                        else
                        {
                            if (sRow["DocType"].ToString() == myDebtor)
                            {
                                CalculatedCol = myDebtor;
                            }
                            else if (sRow["DocType"].ToString() == myCreditor)
                            {
                                CalculatedCol = myCreditor;
                            }
                            else if (sRow["DocType"].ToString() == myStock)
                            {
                                CalculatedCol = myStock;
                            }
                            else if (sRow["DocType"].ToString() == myUpdateCost)
                            {
                                CalculatedCol = myUpdateCost;
                            }
                            if (summaryDtQty > 0)
                            {
                                CalculatedCol += "IQty";
                            }
                            else
                            {
                                CalculatedCol += "OQty";
                            }
                        }

                        // Names not in myArrCol are skipped, so a document type without a column
                        // only affects the totals.
                        if (itemDataTable.Columns.Contains(CalculatedCol))
                        {
                            ItemRow[CalculatedCol] = Math.Abs(summaryDtQty);
                        }
                    }
                    // Zero totals are stored as DBNull, not 0.
                    if (purchaseQty != 0)
                    {
                        ItemRow["PurchaseQty"] = purchaseQty;
                    }
                    else
                    {
                        ItemRow["PurchaseQty"] = DBNull.Value;
                    }
                    if (POSSalesQty != 0)
                    {
                        ItemRow["SalesQty"] = POSSalesQty;
                    }
                    else
                    {
                        ItemRow["SalesQty"] = DBNull.Value;
                    }
                    if (salesQty != 0)
                    {
                        ItemRow["SalesQtyExcludedPOS"] = salesQty;
                    }
                    else
                    {
                        ItemRow["SalesQtyExcludedPOS"] = DBNull.Value;
                    }
                    if (TotalInQty != 0)
                    {
                        ItemRow["TotalInQty"] = TotalInQty;
                    }
                    else
                    {
                        ItemRow["TotalInQty"] = DBNull.Value;
                    }
                    if (TotalOutQty != 0)
                    {
                        ItemRow["TotalOutQty"] = TotalOutQty;
                    }
                    else
                    {
                        ItemRow["TotalOutQty"] = DBNull.Value;
                    }
                    ItemRow.EndEdit();
                }

                c_key[0] = ItemRow["ItemCode"].ToString();
                c_key[1] = ItemRow["Location"].ToString();
                c_key[2] = ItemRow["UOM"].ToString();
                c_key[3] = ItemRow["BatchNo"].ToString();
                DataRow stockBFRow = stockBFDt.Rows.Find(c_key);
                ItemRow.BeginEdit();
                if (stockBFRow != null)
                {
                    if (stockBFRow["BFQty"] != DBNull.Value)
                    {
                        ItemRow["BFQty"] = Convert.ToDecimal(stockBFRow["BFQty"]);
                        CFQty = Convert.ToDecimal(stockBFRow["BFQty"]);
                    }
                    // Deleting marks this opening row as used, so after AcceptChanges only opening
                    // rows with no Item row remain.
                    stockBFRow.Delete();
                }

                // Out quantities are negative, so BF 10, in 5 and out -3 give CF 12. Without an
                // opening row, BF counts as 0.
                CFQty = CFQty + TotalInQty + TotalOutQty;
                ItemRow["CFQty"] = CFQty;


                ItemRow.EndEdit();

                // The row is only marked deleted here because it is not a new row, so the loop
                // goes on; AcceptChanges below removes it.
                if (myIncludeZeroBalance == false && CFQty == 0)
                {
                    ItemRow.Delete();
                }
            }

            itemDataTable.AcceptChanges();
            stockBFDt.AcceptChanges();

            // These rows have no Item row, so they become new rows.
            if (stockBFDt.Rows.Count != 0)
            {
                foreach (DataRow dr in stockBFDt.Rows)
                {
                    CreateNewRow(dr, itemDataTable, stockBFDt);
                }
            }
        }

        /// <summary>
        /// Add throws if Item already has a column with one of these names, so the Item query must
        /// not return them.
        /// </summary>
        private void AddNewColumns(DataTable dtblSelected)
        {
            //Add Column with name that found in the array
            foreach (String Col in myArrCol)
            {
                DataColumn coln = new DataColumn();
                coln.DataType = typeof(System.Decimal);
                coln.ColumnName = Col;
                coln.DefaultValue = DBNull.Value;
                dtblSelected.Columns.Add(coln);
            }
        }


        /// <summary>
        /// Same as above, but it starts at the second name and leaves out myArrCol[0].
        /// </summary>
        private void AddNewColumns(DataTable dtblSelected, Boolean fieldExcept)
        {
            for (int i = 1; i < myArrCol.Length; i++)
            {
                DataColumn coln = new DataColumn();
                coln.DataType = typeof(System.Decimal);
                coln.ColumnName = myArrCol[i];
                coln.DefaultValue = DBNull.Value;
                dtblSelected.Columns.Add(coln);
            }
        }

        /// <summary>
        /// The order matters: Item's batches are normalized before the other tables load, and
        /// StockBF's batches are normalized after the optional non-transaction query. The method
        /// returns true when there is at least one movement row or opening row.
        /// </summary>
        private bool GetInquiry(SqlCommand cmd)
        {
            QueryItem(cmd);
            DataTable itemDataTable = myStockMovementDataSet.Tables[ITEMTABLENAME];
            NullToEmpty(itemDataTable);

            QuerySumStock(cmd);

            QueryBF(cmd);

            if (myIncludeNonTransactionItem)
            {
                QueryNonTransactionItem(cmd);
            }

            DataTable stockBFDataTable = myStockMovementDataSet.Tables[STOCKBFTABLENAME];
            NullToEmpty(stockBFDataTable);

            if (myStockMovementDataSet.Tables[SUMSTOCKTEMPTABLENAME].Rows.Count != 0 || stockBFDataTable.Rows.Count != 0)
            { return true; }
            else { return false; }
        }

        /// <summary>
        /// Null batches become "", because keys built with ToString give "" for DBNull, and Find
        /// would not match a null cell.
        /// </summary>
        private void NullToEmpty(DataTable selectedTable)
        {
            foreach (DataRow dr in selectedTable.Select("BatchNo IS NULL"))
            {
                dr.BeginEdit();
                dr["BatchNo"] = "";
                dr.EndEdit();
            }
            selectedTable.AcceptChanges();
        }

        /// <summary>
        /// GetInquiry reads the Item table right after this call, so an override has to add it to
        /// myStockMovementDataSet.
        /// </summary>
        protected virtual void QueryItem(SqlCommand cmd)
        {
        }

        /// <summary>
        /// SummaryTables reads ItemCode, UOM, Location, BatchNo, DocType and Qty from the table
        /// this hook loads.
        /// </summary>
        protected virtual void QuerySumStock(SqlCommand cmd)
        {
        }

        protected virtual void QueryZeroDebtorCodeProvided()
        {
        }

        /// <summary>
        /// SummaryTables keys this table on ItemCode, Location, UOM and BatchNo, and reads BFQty
        /// from it.
        /// </summary>
        protected virtual void QueryBF(SqlCommand cmd)
        {
        }

        /// <summary>
        /// Inquiry For Item BF and CF
        /// </summary>
        protected virtual void QueryNonTransactionItem(SqlCommand cmd)
        {

        }

        protected virtual DataTable QueryItemDetail(ArrayList myItemCode)
        {
            return null;
        }
    }
}
