/*
 * Saves imported stock items and their units of measure to a SQL Server database. For items whose
 * costing method changed, it also recalculates stock and sales document costs. LoadStockItemTable
 * fills myDBStockDataSet with the schema of the joined item/UOM query, the requested Item rows and
 * every ItemUOM row, and the import then edits that data set. SaveData writes a copy of it in one
 * transaction, Item before ItemUOM. RecalculateStockCosting then compares the original and current
 * CostingMethod of modified Item rows, so AcceptChanges on the loaded set has to come after it.
 * Progress events from the costing tool go to a progress form held in a field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item 
{
    class ImportStockSql : ImportStock
    {
        /// <summary>
        /// Created fresh for each recalculation run on the save connection.
        /// UpdateSalesLocalTotalCost forwards document costs to it, so it must exist before the
        /// costing tool raises UpdateDocumentCost.
        /// </summary>
        private CYDETOR.TelroNex.Tools.RecalculateSalesDocumentCosting myRecalculateSalesDocumentCosting;
        private FormRecalculateStockCostingProgress myRecalculateStockCostingProgress;

        /// <summary>
        /// Used only to load a schema. {0} receives the Item UDF column list and {1} the ItemUOM
        /// UDF list with the UDF_UOM_ prefix, so the column set follows whatever user-defined
        /// fields exist.
        /// </summary>
        private const string LoadDefaultStockTable = "SELECT {0} ItemCode, ItemGroup, Description, Desc2, FurtherDescription, ItemType, AssemblyCost, LeadTime, StockControl, HasSerialNo, HasBatchNo, DutyRate, Taxtype, Note, ImageFileName, CostingMethod, BaseUOM, SalesUOM, PurchaseUOM, ReportUOM, IsActive, IsCalcBonusPoint, HasPromoter, Discontinued, AutoUOMConversion, BackOrderControl, PurchaseTaxType, ItemUOM.* FROM Item, (SELECT {1} UOM, Rate, Shelf, Price, Price2, Cost, RealCost, MostRecentlyCost, MinSalePrice, MaxSalePrice, MinPurchasePrice, MaxPurchasePrice, MinQty, MaxQty, NormalLevel, ReOLevel, ReOQty, FOCLevel, FOCQty, BonusPointQty, BonusPoint, Weight, WeightUOM, Volume, VolumeUOM, BarCode, RedeemBonusPoint FROM ItemUOM) ItemUOM ";     
        /// <summary>
        /// The single ? parameter receives the whole item code list as one value, passed to LIST2
        /// inside the IN subquery.
        /// </summary>
        private const string LoadItem_Table = "SELECT * FROM Item WHERE ItemCode IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// Every UOM row is loaded, not only those of the listed items, with the owning item's
        /// BaseUOM joined on.
        /// </summary>
        private const string LoadItemUOM_Table = @"SELECT A.*, B.BaseUOM FROM ItemUOM A INNER JOIN Item B ON A.ItemCode = B.ItemCode";
        private const string SaveItemTable = "SELECT * FROM Item";
        private const string SaveItemUOMTable = "SELECT * FROM ItemUOM";

        protected override DataSet LoadTableScheme()
        {
            DataSet ds = new DataSet();      
            //Load Table Scheme For Creating Empty Table
            myDBSetting.LoadSchema(ds, ITEMTABLENAME,
                string.Format(ImportStockSql.LoadDefaultStockTable, GetUDFColumn(ITEMTABLENAME), GetUDFColumn(ITEMUOMTABLENAME, "UDF_UOM_")));

            return ds;
        }

        protected override void LoadStockItemTable(string itemCodeList)
        {
            if (myDBStockDataSet == null)
            {
                myDBStockDataSet = new DataSet();
            }
            // Clear empties an existing set, so a second call does not add rows on top of an
            // earlier load.
            myDBStockDataSet.Clear();

            //Load Table Scheme For Competitor Checking 
            myDBSetting.LoadSchema(myDBStockDataSet, DEFAULTSTOCKTABLENAME, 
                string.Format(ImportStockSql.LoadDefaultStockTable, GetUDFColumn(ITEMTABLENAME), GetUDFColumn(ITEMUOMTABLENAME, "UDF_UOM_")));

            // An empty list skips the Item query and leaves that table without rows, but the UOM
            // rows still load.
            if (itemCodeList.Length != 0)
            {
                myDBSetting.LoadDataSet(myDBStockDataSet, ITEMTABLENAME, LoadItem_Table, true, itemCodeList);
            }

            myDBSetting.LoadDataSet(myDBStockDataSet, ITEMUOMTABLENAME, LoadItemUOM_Table, true);            

            // The sort applies to the default view only; the order of rows in the table itself is
            // unchanged.
            myDBStockDataSet.Tables[ITEMUOMTABLENAME].DefaultView.Sort = "ItemCode";
        }

        protected override void AutoCreate(string tableName, string columnName, string createValue)
        {
            // LastUpdate gets the literal 1 and the value is bound as a parameter, while the table
            // and column names are formatted into the SQL text. LoadFKDataSet is called afterwards
            // so foreign key data is read again after the insert.
            string saveAutoCreate = "INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)";
            string cmdSQL = string.Format(saveAutoCreate, tableName, columnName);
            myDBSetting.ExecuteNonQuery(cmdSQL, new SqlParameter("@value", createValue));            

            //Reload DataSet
            LoadFKDataSet();
        }

        protected override bool IsUOMHasTransaction(string itemCode, string uom)
        {
            // The query has no FROM, so COUNT(*) yields 1 when IPHist or StockDTL holds a row for
            // this item and UOM, and 0 otherwise. The cast result is then compared with 0.
            string isUOMHasTransaction = "SELECT COUNT(*) WHERE EXISTS (SELECT ItemCode, UOM FROM IPHist WHERE ItemCode = @ItemCode AND UOM = @UOM) OR EXISTS (SELECT ItemCode, UOM FROM StockDTL WHERE ItemCode = @ItemCode AND UOM = @UOM)";
            return (int)myDBSetting.ExecuteScalar(isUOMHasTransaction, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom)) > 0;
        }

        protected override void SaveData(bool isSetPriceToZero)
        {
            //Copy the changes to another table for updating stock costing
            DataSet dsTemp = myDBStockDataSet.Copy();

            //ChangePriceWithZero:if price not specified, set it to 0
            if (isSetPriceToZero)
            {
                // Only rows the import left unchanged are zeroed, and only where they already have
                // a price. The copy that is saved is zeroed; the loaded set keeps its prices.
                foreach (DataRow rUOM in dsTemp.Tables[ITEMUOMTABLENAME].Rows)
                {
                    if (rUOM.RowState == DataRowState.Unchanged)
                    {
                        rUOM.BeginEdit();
                        if (rUOM["Price"] != DBNull.Value)
                        {
                            rUOM["Price"] = 0;
                        }
                        rUOM.EndEdit();
                    }
                }
            }

            //SaveData
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {                
                // Item rows are saved before ItemUOM rows on the same transaction. Commit is
                // reached only after both saves return.
                newDBSetting.SimpleSaveDataSet(dsTemp, ITEMTABLENAME, SaveItemTable);
                newDBSetting.SimpleSaveDataSet(dsTemp, ITEMUOMTABLENAME, SaveItemUOMTable);
                newDBSetting.Commit();
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                // EndTransaction runs whether or not Commit was reached.
                newDBSetting.EndTransaction();
            }

            //Recalculate StockCosting after save successfully
            try
            {
                // Recalculation runs after the transaction has ended. Any failure in it is
                // passed on to the caller, while the saved import stands.
                RecalculateStockCosting(newDBSetting);
            }
            catch
            {
                throw;
            } 
            finally
            {
                // AcceptChanges runs even when recalculation throws, and only after it.
                // RecalculateStockCosting selects ModifiedCurrent rows and reads their Original
                // CostingMethod, and accepting earlier would leave it nothing to compare.
                myDBStockDataSet.AcceptChanges();
            }
        }

        private void RecalculateStockCosting(DBSetting newDBSetting)
        {
            // Only Item rows count here, so a change to ItemUOM alone starts no recalculation.
            // Rows come from the loaded set, not from the saved copy.
            DataRow[] rowUpdates = myDBStockDataSet.Tables[ITEMTABLENAME].Select("", "", DataViewRowState.ModifiedCurrent);
             
            // With no modified items the method returns before any costing tool or progress form
            // is created.
            if (rowUpdates.Length == 0)
            {
                return;
            }

            try
            {
                myRecalculateSalesDocumentCosting = new CYDETOR.TelroNex.Tools.RecalculateSalesDocumentCosting(newDBSetting);

                //Create instance of RecalculateStockCosting tools
                CYDETOR.TelroNex.Tools.RecalculateStockCosting recalculateStockCosting = CYDETOR.TelroNex.Tools.RecalculateStockCosting.Create(newDBSetting);

                //Hook Event for Stock Costing Adjustment checking                
                recalculateStockCosting.TransactionProgressEvent += new CYDETOR.TelroNex.Tools.TransactionProgressDelegate(ShowTransactionProgress);
                recalculateStockCosting.ItemProgressEvent += new CYDETOR.TelroNex.Tools.ItemProgressDelegate(ShowItemProgress);

                myRecalculateStockCostingProgress = new FormRecalculateStockCostingProgress();
                myRecalculateStockCostingProgress.Show();

                foreach (DataRow dr in rowUpdates)
                {
                    // Example: CostingMethod changed from 1 to 2 gives 1 != 2, so the item is
                    // recalculated. An item edited only in other columns keeps equal values and is
                    // passed over.
                    sbyte originalCostingMethod = CYDETOR.Data.Convert.ToSByte(dr["CostingMethod", DataRowVersion.Original]);
                    sbyte currentCostingMethod = CYDETOR.Data.Convert.ToSByte(dr["CostingMethod"]);

                    if (originalCostingMethod != currentCostingMethod)
                    {
                        recalculateStockCosting.UpdateDocumentCost += new CYDETOR.TelroNex.Tools.UpdateDocumentCostDelegate(UpdateSalesLocalTotalCost);

                        // For each changed item, stock costing is recalculated first, then sales
                        // document detail and master local total costs are updated, in that order.
                        recalculateStockCosting.Recalculate(dr["ItemCode"].ToString());
                        myRecalculateSalesDocumentCosting.UpdateDetailLocalTotalCost();
                        myRecalculateSalesDocumentCosting.UpdateMasterLocalTotalCost();
                    }
                }
            }
            finally
            {
                // Hiding in finally keeps the form from staying on screen when recalculation
                // throws.
                myRecalculateStockCostingProgress.Hide();
            }
        }

        private void UpdateSalesLocalTotalCost(string docType, long dtlKey, decimal localTotalCost)
        {
            myRecalculateSalesDocumentCosting.CalculateDetailLocalTotalCost(docType, dtlKey, localTotalCost);
        }

        private void ShowItemProgress(int maxItem, string progressDesc, int currentItem)
        {
            myRecalculateStockCostingProgress.SetItemProgress(maxItem, progressDesc, currentItem);
        }

        private void ShowTransactionProgress(int maxTransaction, int currentTransaction)
        {
            // The delegate supplies the maximum first, but SetTransactionProgress receives the
            // current count first.
            myRecalculateStockCostingProgress.SetTransactionProgress(currentTransaction, maxTransaction);
        }
    }
}
