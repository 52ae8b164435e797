/*
 * Reads and writes stock items and their related rows in SQL Server. A single-item load fills five
 * named tables (item, UOM, batch, replacement, sub code) into one DataSet. Save writes a copy of
 * that DataSet back through SqlCommandBuilder-generated commands inside one transaction, clearing
 * balance rows of removed UOMs first and recalculating stock costing afterwards when the costing
 * method changed. SaveAllItem merges edited and added rows of a joined item/UOM grid into freshly
 * loaded Item and ItemUOM tables and saves both in one transaction. Validation, usage checks and
 * navigation are single-query lookups, and Delete removes an item and its dependent rows between
 * before- and after-delete script hooks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID.LastSavedID;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Runs each multi-statement operation on a DBSetting returned by StartTransaction, and every
    /// such operation closes it with EndTransaction in a finally block.
    /// </summary>
    class ItemDataAccessSql : ItemDataAccess
    {
        protected const string LoadItemSql = "SELECT * FROM Item WHERE ItemCode = @ItemCode";
        /// <summary>
        /// Select command from which SqlCommandBuilder derives the Item insert, update and delete
        /// statements in Save.
        /// </summary>
        protected const string SaveItemSql = "SELECT * FROM Item";
        /// <summary>
        /// Ordering by Rate puts the UOM with the smallest Rate first in ItemUomTable.
        /// </summary>
        protected const string LoadItemUomSql = "SELECT * FROM ItemUOM WHERE ItemCode = @ItemCode ORDER BY Rate";
        /// <summary>
        /// Only the listed columns plus the UDF columns put into the {0} slot are selected, so the
        /// commands the builder generates from this select write no other ItemUOM column, such as
        /// BalQty or RealCost.
        /// </summary>
        protected const string SaveItemUomSql = "SELECT ItemCode, UOM, Rate, Price, Price2, Shelf, Cost, MinQty, MaxQty, NormalLevel, ReOLevel, ReOQty, Weight, WeightUOM, Volume, VolumeUOM, BarCode, MinSalePrice, MaxSalePrice, MinPurchasePrice, MaxPurchasePrice, LastUpdate, FOCLevel, FOCQty, RedeemBonusPoint, BonusPointQty, BonusPoint{0} FROM ItemUOM WHERE ItemCode = @ItemCode ORDER BY Rate";
        protected const string LoadItemBatchSql = "SELECT * FROM ItemBatch WHERE ItemCode = @ItemCode";
        /// <summary>
        /// Same pattern as the UOM save select: fixed batch columns followed by the ItemBatch UDF
        /// column list in the {0} slot.
        /// </summary>
        protected const string SaveItemBatchSql = "SELECT ItemCode, BatchNo, Description, ManufacturedDate, ExpiryDate, LastSaleDate{0} FROM ItemBatch WHERE ItemCode = @ItemCode";
        /// <summary>
        /// Also serves as the select command of the replacement adapter in Save, so every
        /// ItemReplacement column is written back.
        /// </summary>
        protected const string LoadItemReplacementSql = "SELECT * FROM ItemReplacement WHERE ItemCode = @ItemCode";
        /// <summary>
        /// Also used as the sub code adapter's select in Save, so every ItemSubCode column is
        /// written back.
        /// </summary>
        protected const string LoadItemSubCodeSql = "SELECT * FROM ItemSubCode WHERE ItemCode = @ItemCode";
		
		/// <summary>
		/// Joins each requested item to its UOM rows, giving one row per item/UOM pair, or one row
		/// with null UOM columns for an item with no UOM. Both tables are selected with *, so the
		/// adapter renames the second copy of each repeated column by appending a number. That is
		/// why SaveAllItem reads the ItemUOM LastUpdate from LastUpdate1. The item codes arrive as
		/// one string parameter handed to List2.
		/// </summary>
		protected string LoadAllItemSql = "SELECT * FROM Item a Left Outer Join ItemUOM b on a.itemcode=b.itemcode Where a.ItemCode IN (Select * From List2(@ItemCode))";
		/// <summary>
		/// Whole-table selects used only to let SqlCommandBuilder generate the Item and ItemUOM
		/// write commands for SaveAllItem; no rows are read through them.
		/// </summary>
		protected string SaveAllItemSql = "SELECT * FROM Item";
		protected string SaveAllItemUomSql = "SELECT * FROM ItemUOM";

        internal ItemDataAccessSql()
        {
        }

        /// <summary>
        /// Fills ItemTable, ItemUomTable, ItemBatchTable, ItemReplacementTable and ItemSubCodeTable
        /// for one item code, all through one transaction's DBSetting. An unknown code yields five
        /// empty tables with their schema rather than null.
        /// </summary>
        protected override DataSet LoadItem(string itemCode)
        {
            DataSet ds = new DataSet();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand(LoadItemSql);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey copies the database primary key into each filled table, so rows can
                // later be located and compared by key.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(ds, "ItemTable");

                cmd = dbSetting.CreateCommand(LoadItemUomSql);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(ds, "ItemUomTable");

                cmd = dbSetting.CreateCommand(LoadItemBatchSql);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(ds, "ItemBatchTable");

                cmd = dbSetting.CreateCommand(LoadItemReplacementSql);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(ds, "ItemReplacementTable");

                cmd = dbSetting.CreateCommand(LoadItemSubCodeSql);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(ds, "ItemSubCodeTable");

                // Runs after all five fills, passing the loaded ItemTable to the UDF helper with
                // the Item table's name; only ItemTable is given UDF defaults here.
                myUDFUtil.SetDefaultValue("Item", ds.Tables["ItemTable"]);
                // The commit closes a transaction in which only reads took place.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return ds;
        }


		/// <summary>
		/// Loads many items at once as a single joined item/UOM table named ItemTable, for the grid
		/// that SaveAllItem later writes back.
		/// </summary>
		public override DataSet LoadItemEntities(string[] ItemCodeList)
		{
            DataSet ds = new DataSet();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // A null list leaves the parameter as an empty string rather than DBNull.
                string ItemCodeListCsv = "";
				if (ItemCodeList!=null) {
					ItemCodeListCsv = CYDETOR.Misc.StringHelper.ToList2String(ItemCodeList);
				}
				 
                SqlCommand cmd = dbSetting.CreateCommand(LoadAllItemSql);
                cmd.Parameters.AddWithValue("@ItemCode", ItemCodeListCsv);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(ds, "ItemTable");
				// When Fill supplies no primary key for the joined result, a key of the Item
				// ItemCode column plus UOM is set so each item/UOM pair can be identified.
				// Example: item A100 with UOMs PCS and BOX gives two rows keyed (A100, PCS) and
				// (A100, BOX).
				if (ds.Tables["ItemTable"].PrimaryKey.Length==0) {
					ds.Tables["ItemTable"].PrimaryKey = new DataColumn[2]{ds.Tables["ItemTable"].Columns["ItemCode"],ds.Tables["ItemTable"].Columns["UOM"]};
				}
				dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return ds;
		}

        /// <summary>
        /// Writes one item entity and returns true once the steps below finish;
        /// isSuccessRecalculate reports whether a follow-up stock costing recalculation ran without
        /// error. All writes use a copy of the entity's DataSet. Each adapter Update accepts
        /// changes on the rows it writes, so working on the copy keeps the entity's own row states
        /// and Original values for the costing method check after the transaction.
        /// </summary>
        protected override bool Save(ItemEntity itemEntity, ref bool isSuccessRecalculate, bool saveLastItemGroupItemType)
        {
            // Copy keeps row states, so the Added, Modified and Deleted rows in the copy drive the
            // adapters exactly as they stand in the entity.
            DataSet originalDataSet = itemEntity.Data.Copy();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand itemCmd = dbSetting.CreateCommand(SaveItemSql);
                SqlDataAdapter itemDA = new SqlDataAdapter(itemCmd);
                itemCmd.Parameters.AddWithValue("@ItemCode", itemEntity.ItemCode);
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                // The builder attaches itself to the adapter and supplies its insert, update and
                // delete commands, so the variable is never read, hence the suppressed warning.
                SqlCommandBuilder itemCB = new SqlCommandBuilder(itemDA);
                #pragma warning restore 168

                // The UDF column lists are read through the transaction's DBSetting and extend the
                // ItemUOM and ItemBatch select lists below, so user-defined fields are saved along
                // with the fixed columns.
                UDFColumn[] itemUomUDFs = new UDFUtil(dbSetting).GetUDF("ItemUOM");
                UDFColumn[] itemBatchUDFs = new UDFUtil(dbSetting).GetUDF("ItemBatch");
                // The audit log is posted from the copy before any Update call, while row states
                // and Original values still describe the pending changes; Delete passes true in
                // the position where false is passed here.
                PostAuditLog(originalDataSet, dbSetting, false, itemUomUDFs);
                // Commands that clear per-UOM balance and cost rows, reused for each deleted UOM
                // row below; UTDStockCost rows are removed only when their UTDQty is zero.
                SqlCommand deleteCmd = dbSetting.CreateCommand("DELETE FROM ItemBalQty WHERE ItemCode = @ItemCode AND UOM = @UOM");
                deleteCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteBatchCmd = dbSetting.CreateCommand("DELETE FROM ItemBatchBalQty WHERE ItemCode = @ItemCode AND UOM = @UOM");
                deleteBatchCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteCSGNBalCmd = dbSetting.CreateCommand("DELETE FROM CSGNItemBalQty WHERE ItemCode = @ItemCode AND UOM = @UOM");
                deleteCSGNBalCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteUTDStockCostCmd = dbSetting.CreateCommand("DELETE FROM UTDStockCost WHERE ItemCode = @ItemCode AND UOM = @UOM AND UTDQty = 0");
                string itemUomUdfStr = string.Empty;
                foreach (UDFColumn udf in itemUomUDFs) itemUomUdfStr += ", " + udf.FieldName;
                // Example: UDFs named UDF_Color and UDF_Size make the select end with "BonusPoint,
                // UDF_Color, UDF_Size FROM ItemUOM"; with no UDFs the {0} slot stays empty.
                SqlCommand itemUomCmd = dbSetting.CreateCommand(string.Format(SaveItemUomSql, itemUomUdfStr));
                SqlDataAdapter itemUomDA = new SqlDataAdapter(itemUomCmd);
                itemUomCmd.Parameters.AddWithValue("@ItemCode", itemEntity.ItemCode);
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                SqlCommandBuilder itemUomCB = new SqlCommandBuilder(itemUomDA);
                #pragma warning restore 168

                string itemBatchUdfStr = string.Empty;
                foreach (UDFColumn udf in itemBatchUDFs) itemBatchUdfStr += ", " + udf.FieldName;
                SqlCommand itemBatchCmd = dbSetting.CreateCommand(string.Format(SaveItemBatchSql, itemBatchUdfStr));
                SqlDataAdapter itemBatchDA = new SqlDataAdapter(itemBatchCmd);
                itemBatchCmd.Parameters.AddWithValue("@ItemCode", itemEntity.ItemCode);
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                SqlCommandBuilder itemBatchCB = new SqlCommandBuilder(itemBatchDA);
                #pragma warning restore 168

                // The replacement and sub code adapters reuse the load queries, so their generated
                // commands cover every column of those tables.
                SqlCommand itemReplacementCmd = dbSetting.CreateCommand(LoadItemReplacementSql);
                SqlDataAdapter itemReplacementDA = new SqlDataAdapter(itemReplacementCmd);
                itemReplacementCmd.Parameters.AddWithValue("@ItemCode", itemEntity.ItemCode);
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                SqlCommandBuilder itemReplacementCB = new SqlCommandBuilder(itemReplacementDA);
                #pragma warning restore 168

                SqlCommand itemSubCodeCmd = dbSetting.CreateCommand(LoadItemSubCodeSql);
                SqlDataAdapter itemSubCodeDA = new SqlDataAdapter(itemSubCodeCmd);
                itemSubCodeCmd.Parameters.AddWithValue("@ItemCode", itemEntity.ItemCode);
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                SqlCommandBuilder itemSubCodeCB = new SqlCommandBuilder(itemSubCodeDA);
                #pragma warning restore 168

                // The group and type come from the first ItemTable row of the copy and are stored
                // as last saved values through the transaction's DBSetting, but only when
                // saveLastItemGroupItemType is set.
                DBRegistry registry = DBRegistry.Create(dbSetting);
                ItemGroupID itemGroupID = new ItemGroupID();
                itemGroupID.NewValue = originalDataSet.Tables["ItemTable"].Rows[0]["ItemGroup"].ToString();
                ItemTypeID itemTypeID = new ItemTypeID();
                itemTypeID.NewValue = originalDataSet.Tables["ItemTable"].Rows[0]["ItemType"].ToString();
                if (saveLastItemGroupItemType)
                {
                    registry.SetValue(itemGroupID);
                    registry.SetValue(itemTypeID);
                }

                // Selecting with DataViewRowState.Deleted returns UOM rows removed in the entity.
                // Their values are readable only through DataRowVersion.Original, which is why
                // every parameter below asks for it. For each row the matching ItemBalQty,
                // ItemBatchBalQty, CSGNItemBalQty and zero-quantity UTDStockCost rows are deleted
                // before the ItemUOM adapter deletes the UOM row itself.
                foreach (DataRow dr in originalDataSet.Tables["ItemUomTable"].Select("", "", DataViewRowState.Deleted))
                {
                    // Parameters are cleared on each pass because AddWithValue appends; without
                    // the clear, the second deleted UOM would add a second @ItemCode to the same
                    // command.
                    deleteCmd.Parameters.Clear();
                    deleteBatchCmd.Parameters.Clear();
                    deleteCSGNBalCmd.Parameters.Clear();
                    deleteUTDStockCostCmd.Parameters.Clear();
                    deleteCmd.Parameters.AddWithValue("@ItemCode", dr["ItemCode", DataRowVersion.Original]);
                    deleteBatchCmd.Parameters.AddWithValue("@ItemCode", dr["ItemCode", DataRowVersion.Original]);
                    deleteCSGNBalCmd.Parameters.AddWithValue("@ItemCode", dr["ItemCode", DataRowVersion.Original]);
                    deleteUTDStockCostCmd.Parameters.AddWithValue("@ItemCode", dr["ItemCode", DataRowVersion.Original]);
                    deleteCmd.Parameters.AddWithValue("@UOM", dr["UOM", DataRowVersion.Original]);
                    deleteBatchCmd.Parameters.AddWithValue("@UOM", dr["UOM", DataRowVersion.Original]);
                    deleteCSGNBalCmd.Parameters.AddWithValue("@UOM", dr["UOM", DataRowVersion.Original]);
                    deleteUTDStockCostCmd.Parameters.AddWithValue("@UOM", dr["UOM", DataRowVersion.Original]);
                    deleteCmd.ExecuteNonQuery();
                    deleteBatchCmd.ExecuteNonQuery();
                    deleteCSGNBalCmd.ExecuteNonQuery();
                    deleteUTDStockCostCmd.ExecuteNonQuery();
                }

                // Updates run Item first, then UOM, batch, replacement and sub code, so a newly
                // added item row is inserted before its child rows; each adapter sends only rows
                // in Added, Modified or Deleted state.
                itemDA.Update(originalDataSet.Tables["ItemTable"]);
                itemUomDA.Update(originalDataSet.Tables["ItemUomTable"]);
                itemBatchDA.Update(originalDataSet.Tables["ItemBatchTable"]);
                itemReplacementDA.Update(originalDataSet.Tables["ItemReplacementTable"]);
                itemSubCodeDA.Update(originalDataSet.Tables["ItemSubCodeTable"]);
                // The commit covers the audit log, registry values, balance deletions and all five
                // adapter updates.
                dbSetting.Commit();

                // The POS price plan is saved after Commit, outside the transaction above, and
                // only when the POS plug-in check passes.
                if (POSHelper.IsPOSPlugInsInstalled())
                    CommonAccounting.Stock.UCPOSPricePlan.SavePricePlan(itemEntity.POSPricePlanTable);
                
                // Reached only when no exception interrupted the block, so a caught SqlException
                // leaves the entry action unchanged.
                itemEntity.ItemEntryAction = ItemEntryAction.View;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The costing method check reads the entity's own ItemTable, whose row still has
            // Modified state and its Original version because the writes went through the copy.
            // Example: an original CostingMethod of 0 and a current one of 2 sets itemCode and
            // triggers recalculation. An Added row or an unchanged value leaves itemCode empty and
            // isSuccessRecalculate true.
            string itemCode = string.Empty;
            if (itemEntity.ItemTable.Rows[0].RowState == DataRowState.Modified)
            {
                sbyte originalCostingMethod = CYDETOR.Data.Convert.ToSByte(itemEntity.ItemTable.Rows[0]["CostingMethod", DataRowVersion.Original]);
                sbyte currentCostingMethod = CYDETOR.Data.Convert.ToSByte(itemEntity.ItemTable.Rows[0]["CostingMethod"]);
                if (originalCostingMethod != currentCostingMethod) itemCode = itemEntity.ItemCode;
            }
            // Changes are accepted only after the Original version has been read. This resets
            // every row to Unchanged and drops deleted UOM rows, so the next save sends only new
            // edits.
            itemEntity.Data.AcceptChanges();
            if (itemCode.Length > 0)
            {
                // Recalculation runs on the non-transactional myDBSetting after the save has
                // committed. Any exception it throws is swallowed and reported only as
                // isSuccessRecalculate false, and Save still returns true.
                try
                {
                    RecalculateStockCosting(myDBSetting, itemEntity.ShowRecalculateStockCostingProgressWindow, itemCode);
                    isSuccessRecalculate = true;
                }
                catch
                {
                    isSuccessRecalculate = false;
                }
            }
            else
            {
                isSuccessRecalculate = true;
            }
            return true;
        }

        /// <summary>
        /// Merges grid rows shaped like LoadItemEntities output into the full Item and ItemUOM
        /// tables and saves both in one transaction. Only rows in ModifiedCurrent or Added state
        /// are handled; deleted grid rows take part in neither loop. Each grid row carries both
        /// item and UOM columns, with the ItemUOM LastUpdate under LastUpdate1.
        /// </summary>
        public override bool SaveAllItem(ItemEntities itemEntities)
        {
            // Both whole tables are loaded so rows can be located with Rows.Find, which needs a
            // primary key on each table that matches the key arrays used below: ItemCode for Item,
            // and ItemCode plus UOM for ItemUOM.
            DataTable itemTable = myDBSetting.GetDataTable("Select * from Item", true);
            DataTable itemUomTable = myDBSetting.GetDataTable("Select * from ItemUOM", true);

            UDFColumn[] itemUDFs = new UDFUtil(myDBSetting).GetUDF("Item");
            UDFColumn[] itemUomUDFs = new UDFUtil(myDBSetting).GetUDF("ItemUOM");
            // Read once, so every modified Item row gets the same LastModifiedUserID.
            string loginUserID = myUserAuthentication.LoginUserID;

            // An item with several modified UOM rows appears several times here, so its Item row
            // is rewritten once per such row with the same item values.
            foreach (DataRow dr in itemEntities.ItemTable.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                // Find returns null when no stored row matches, and the modified path then skips
                // that table for the row instead of inserting.
                DataRow drItemTable = itemTable.Rows.Find(new object[] { dr["ItemCode"].ToString() });
                DataRow drItemUomTable = itemUomTable.Rows.Find(new object[] { dr["ItemCode"].ToString(), dr["UOM"].ToString() });
                if (drItemTable != null)
                {
                    drItemTable.BeginEdit();
                    drItemTable["Description"] = dr["Description"];
                    drItemTable["Desc2"] = dr["Desc2"];
                    drItemTable["LeadTime"] = dr["LeadTime"];
                    drItemTable["DutyRate"] = dr["DutyRate"];
                    drItemTable["ItemGroup"] = dr["ItemGroup"];
                    drItemTable["ItemType"] = dr["ItemType"];
                    drItemTable["Taxtype"] = dr["Taxtype"];
                    drItemTable["PurchaseTaxType"] = dr["PurchaseTaxType"];
                    drItemTable["BaseUOM"] = dr["BaseUOM"];
                    drItemTable["SalesUOM"] = dr["SalesUOM"];
                    drItemTable["PurchaseUOM"] = dr["PurchaseUOM"];
                    drItemTable["ReportUOM"] = dr["ReportUOM"];
                    drItemTable["CostingMethod"] = dr["CostingMethod"];
                    drItemTable["IsActive"] = dr["IsActive"];
                    drItemTable["HasPromoter"] = dr["HasPromoter"];
                    drItemTable["Discontinued"] = dr["Discontinued"];
                    drItemTable["AutoUOMConversion"] = dr["AutoUOMConversion"];
                    drItemTable["BackOrderControl"] = dr["BackOrderControl"];
                    drItemTable["StockControl"] = dr["StockControl"];
                    drItemTable["HasBatchNo"] = dr["HasBatchNo"];
                    drItemTable["HasSerialNo"] = dr["HasSerialNo"];
                    drItemTable["IsCalcBonusPoint"] = dr["IsCalcBonusPoint"];
                    drItemTable["ImageFileName"] = dr["ImageFileName"];
                    drItemTable["FurtherDescription"] = dr["FurtherDescription"];
                    drItemTable["Note"] = dr["Note"];
                    drItemTable["ExternalLink"] = dr["ExternalLink"];
                    drItemTable["ItemBrand"] = dr["ItemBrand"];
                    drItemTable["ItemModel"] = dr["ItemModel"];
                    // LastModified takes the current local time and LastUpdate is raised by one (a
                    // grid value of 7 is stored as 8); the created fields are copied through as
                    // they are.
                    drItemTable["LastModified"] = DateTime.Now;
                    drItemTable["CreatedTimeStamp"] = dr["CreatedTimeStamp"];
                    drItemTable["LastModifiedUserID"] = loginUserID;
                    drItemTable["CreatedUserID"] = dr["CreatedUserID"];
                    drItemTable["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(dr["LastUpdate"]) + 1;            
                    // Every Item UDF column is read by name from the grid row, so each must exist
                    // there.
                    foreach (UDFColumn udf in itemUDFs) drItemTable[udf.FieldName] = dr[udf.FieldName];
                    drItemTable.EndEdit();
                }

                if (drItemUomTable != null)
                {
                    drItemTable.BeginEdit();	
                    drItemUomTable["UOM"] = dr["UOM"];
                    drItemUomTable["Rate"] = dr["Rate"];
                    drItemUomTable["Price"] = dr["Price"];
                    drItemUomTable["Price2"] = dr["Price2"];
                    drItemUomTable["MinSalePrice"] = dr["MinSalePrice"];
                    drItemUomTable["MaxSalePrice"] = dr["MaxSalePrice"];
                    drItemUomTable["MinPurchasePrice"] = dr["MinPurchasePrice"];
                    drItemUomTable["MaxPurchasePrice"] = dr["MaxPurchasePrice"];
                    drItemUomTable["MinQty"] = dr["MinQty"];
                    drItemUomTable["ReOLevel"] = dr["ReOLevel"];
                    drItemUomTable["Normallevel"] = dr["Normallevel"];
                    drItemUomTable["MaxQty"] = dr["MaxQty"];
                    drItemUomTable["BalQty"] = dr["BalQty"];
                    drItemUomTable["ReOQty"] = dr["ReOQty"];
                    drItemUomTable["Cost"] = dr["Cost"];
                    drItemUomTable["RealCost"] = dr["RealCost"];
                    drItemUomTable["Shelf"] = dr["Shelf"];
                    drItemUomTable["BarCode"] = dr["BarCode"];
                    drItemUomTable["RedeemBonusPoint"] = dr["RedeemBonusPoint"];
                    drItemUomTable["FOCLevel"] = dr["FOCLevel"];
                    drItemUomTable["FOCQty"] = dr["FOCQty"];
                    drItemUomTable["BonusPointQty"] = dr["BonusPointQty"];
                    drItemUomTable["BonusPoint"] = dr["BonusPoint"];
                    drItemUomTable["Weight"] = dr["Weight"];
                    drItemUomTable["Volume"] = dr["Volume"];
                    drItemUomTable["WeightUOM"] = dr["WeightUOM"];
                    drItemUomTable["VolumeUOM"] = dr["VolumeUOM"];
                    // The ItemUOM LastUpdate comes from LastUpdate1, the renamed duplicate column
                    // in the joined grid; example: 3 is stored as 4.
                    drItemUomTable["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(dr["LastUpdate1"]) + 1;
                    foreach (UDFColumn udf in itemUomUDFs) drItemUomTable[udf.FieldName] = dr[udf.FieldName];
                    drItemTable.EndEdit();
                }
            }

            //add item and ItemUom
            foreach (DataRow dr in itemEntities.ItemTable.Select("", "", DataViewRowState.Added))
            {
                // For added grid rows the lookups decide what to insert: the Item row only when
                // its code is not stored yet, and the ItemUOM row only when the code/UOM pair is
                // new. Example: a new item X with PCS and BOX rows inserts Item X on the first
                // row. On the second row, Find sees the row just added to itemTable, so only the
                // BOX UOM row is added.
                DataRow drItemTable = itemTable.Rows.Find(new object[] { dr["ItemCode"].ToString() });
                DataRow drItemUomTable = itemUomTable.Rows.Find(new object[] { dr["ItemCode"].ToString(), dr["UOM"].ToString() });
                if (drItemTable == null)
                {
                    DataRow newdr = itemTable.NewRow();
                    newdr["ItemCode"] = dr["ItemCode"];
                    newdr["Description"] = dr["Description"];
                    newdr["Desc2"] = dr["Desc2"];
                    // dockey is copied only for new rows; the modified path leaves the stored
                    // value alone.
                    newdr["dockey"] = dr["dockey"];
                    newdr["LeadTime"] = dr["LeadTime"];
                    newdr["DutyRate"] = dr["DutyRate"];
                    newdr["ItemGroup"] = dr["ItemGroup"];
                    newdr["ItemType"] = dr["ItemType"];
                    newdr["Taxtype"] = dr["Taxtype"];
                    newdr["PurchaseTaxType"] = dr["PurchaseTaxType"];
                    newdr["BaseUOM"] = dr["BaseUOM"];
                    newdr["SalesUOM"] = dr["SalesUOM"];
                    newdr["PurchaseUOM"] = dr["PurchaseUOM"];
                    newdr["ReportUOM"] = dr["ReportUOM"];
                    newdr["CostingMethod"] = dr["CostingMethod"];
                    newdr["IsActive"] = dr["IsActive"];
                    newdr["HasPromoter"] = dr["HasPromoter"];
                    newdr["Discontinued"] = dr["Discontinued"];
                    newdr["AutoUOMConversion"] = dr["AutoUOMConversion"];
                    newdr["BackOrderControl"] = dr["BackOrderControl"];
                    newdr["StockControl"] = dr["StockControl"];
                    newdr["HasBatchNo"] = dr["HasBatchNo"];
                    newdr["HasSerialNo"] = dr["HasSerialNo"];
                    newdr["IsCalcBonusPoint"] = dr["IsCalcBonusPoint"];
                    newdr["ImageFileName"] = dr["ImageFileName"];
                    newdr["FurtherDescription"] = dr["FurtherDescription"];
                    newdr["Note"] = dr["Note"];
                    newdr["ExternalLink"] = dr["ExternalLink"];
                    newdr["ItemBrand"] = dr["ItemBrand"];
                    newdr["ItemModel"] = dr["ItemModel"];
                    newdr["LastModified"] = dr["LastModified"];
                    newdr["CreatedTimeStamp"] = dr["CreatedTimeStamp"];
                    newdr["LastModifiedUserID"] = dr["LastModifiedUserID"];
                    newdr["CreatedUserID"] = dr["CreatedUserID"];
                    // Unlike the modified path, added rows keep their grid LastUpdate and
                    // LastModified values, with no increment and no fresh timestamp.
                    newdr["LastUpdate"] = dr["LastUpdate"];

                    foreach (UDFColumn udf in itemUDFs) newdr[udf.FieldName] = dr[udf.FieldName];
                    itemTable.Rows.Add(newdr);

                }
                    // This check runs whether or not the Item row was new, so a new UOM for an
                    // existing item is also inserted.
                    if (drItemUomTable == null)
                    {
                        DataRow newdr = itemUomTable.NewRow();
                        newdr["ItemCode"] = dr["ItemCode"];
                        newdr["UOM"] = dr["UOM"];
                        newdr["Rate"] = dr["Rate"];
                        newdr["Price"] = dr["Price"];
                        newdr["Price2"] = dr["Price2"];
                        newdr["MinSalePrice"] = dr["MinSalePrice"];
                        newdr["MaxSalePrice"] = dr["MaxSalePrice"];
                        newdr["MinPurchasePrice"] = dr["MinPurchasePrice"];
                        newdr["MaxPurchasePrice"] = dr["MaxPurchasePrice"];
                        newdr["MinQty"] = dr["MinQty"];
                        newdr["ReOLevel"] = dr["ReOLevel"];
                        newdr["Normallevel"] = dr["Normallevel"];
                        newdr["MaxQty"] = dr["MaxQty"];
                        newdr["BalQty"] = dr["BalQty"];
                        newdr["ReOQty"] = dr["ReOQty"];
                        newdr["Cost"] = dr["Cost"];
                        newdr["RealCost"] = dr["RealCost"];
                        newdr["Shelf"] = dr["Shelf"];
                        newdr["BarCode"] = dr["BarCode"];
                        newdr["RedeemBonusPoint"] = dr["RedeemBonusPoint"];
                        newdr["FOCLevel"] = dr["FOCLevel"];
                        newdr["FOCQty"] = dr["FOCQty"];
                        newdr["BonusPointQty"] = dr["BonusPointQty"];
                        newdr["BonusPoint"] = dr["BonusPoint"];
                        newdr["Weight"] = dr["Weight"];
                        newdr["Volume"] = dr["Volume"];
                        newdr["WeightUOM"] = dr["WeightUOM"];
                        newdr["VolumeUOM"] = dr["VolumeUOM"];
                        // LastUpdate1 again supplies the ItemUOM LastUpdate value.
                        newdr["LastUpdate"] = dr["LastUpdate1"];
                        
                        foreach (UDFColumn udf in itemUomUDFs) newdr[udf.FieldName] = dr[udf.FieldName];
                        itemUomTable.Rows.Add(newdr);
                    }
            }
            // The two tables are wrapped in a DataSet for the audit log call; the adapters below
            // update the tables directly.
            DataSet ds = new DataSet();
            ds.Tables.Add(itemTable);
            ds.Tables.Add(itemUomTable);
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // The audit log is posted before either Update, while row states still show what
                // is about to change.
                PostAuditLog(ds, dbSetting);
                SqlDataAdapter itemDA = new SqlDataAdapter(dbSetting.CreateCommand(SaveAllItemSql));
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                SqlCommandBuilder itemCB = new SqlCommandBuilder(itemDA);
                #pragma warning restore 168
                // Item rows are written before ItemUOM rows, so new items exist before their units
                // are inserted; only rows marked Added or Modified are sent.
                itemDA.Update(itemTable);

                SqlDataAdapter itemUomDA = new SqlDataAdapter(dbSetting.CreateCommand(SaveAllItemUomSql));
                #pragma warning disable 168 //avoid warning that this declared variable is not used
                SqlCommandBuilder itemUomCB = new SqlCommandBuilder(itemUomDA);
                #pragma warning restore 168
                itemUomDA.Update(itemUomTable);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // Accepting changes on the grid clears its Modified and Added marks, so a repeat call
            // does not resend the same rows.
            itemEntities.Data.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Throws an AppException with a localized message at the first clash among the item code,
        /// its sub codes and its UOM bar codes. Each is checked against stored items, sub codes and
        /// bar codes, and against codes already seen in this entity. codeList gathers the item
        /// code, then each sub code, then each non-empty bar code, so a code repeated inside the
        /// entity is caught before anything is stored.
        /// </summary>
        protected override void ValidateBarCode(ItemEntity itemEntity)
        {
            List<string> codeList = new List<string>();
            codeList.Add(itemEntity.ItemCode);
            #region check if itemCode exist in BarCode
            // The item code must not already be the bar code of any UOM, including this item's own
            // stored UOMs, because this query has no ItemCode filter.
            DataTable dt = myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ?", false, itemEntity.ItemCode);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeBarCodeDuplicated, itemEntity.ItemCode, dr["ItemCode"], dr["UOM"]));
            }
            #endregion

            #region check ItemCode in ItemSubCode
            // Likewise, the item code must not be any item's sub code.
            dt = myDBSetting.GetDataTable("SELECT ItemCode FROM ItemSubCode WHERE SubCode = ?", false, itemEntity.ItemCode);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeSubCodeDuplicated, itemEntity.ItemCode, dr["ItemCode"]));
            }
            #endregion

            // Each sub code is compared with stored item codes, then with other items' sub codes
            // and bar codes, and last with codeList.
            foreach(DataRow dr in itemEntity.ValidItemSubCodeRows)
            {
                string subCode = dr["SubCode"].ToString();
                #region check duplicate SubCode in 'Item'
                dt = myDBSetting.GetDataTable("SELECT ItemCode FROM Item WHERE ItemCode = ?", false, subCode);
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeItemCodeDuplicated, subCode, row["ItemCode"]));
                }
                #endregion

                #region check duplicate SubCode in 'ItemSubCode'
                // Rows of the same item are excluded, so re-saving an item with its existing sub
                // codes passes.
                dt = myDBSetting.GetDataTable("SELECT ItemCode FROM ItemSubCode WHERE SubCode = ? AND ItemCode != ?", false, subCode, dr["ItemCode"]);
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeDuplicated, subCode, row["ItemCode"]));
                }
                #endregion

                dt = myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ? AND ItemCode != ?", false, subCode, dr["ItemCode"]);
                if(dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeBarCodeDuplicated, subCode, row["ItemCode"], row["UOM"]));
                }

                // Example: item A100 listing sub code A100, or listing sub code S1 twice, fails
                // here because A100 or S1 is already in codeList.
                if (codeList.Contains(subCode))
                {
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeDuplicated, subCode, itemEntity.ItemCode));
                }
                codeList.Add(subCode);
            }

            // Bar codes are checked only for UOM rows with a non-empty BarCode, so any number of
            // UOMs may leave it blank.
            foreach (DataRow dr in itemEntity.ValidItemUomRows)
            {
                string uom = dr["UOM"].ToString();
                string barCode = dr["BarCode"].ToString();
                if (barCode.Length > 0)
                {
                    #region check barCode duplicate in 'Item', 'ItemSubCode' and 'ItemUom'
                    // COUNT(*) comes back as an int, which the direct cast relies on; a bar code
                    // equal to any stored item code fails.
                    if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM Item WHERE ItemCode = ?", barCode) > 0)
                    {
                        throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_BarCodeAlreadyUsedInUOM, barCode, uom));
                    }

                    // ExecuteScalar gives null when no other item uses the bar code as a sub code;
                    // otherwise the first matching item code goes into the message.
                    object subCode = myDBSetting.ExecuteScalar("SELECT ItemCode FROM ItemSubCode WHERE SubCode = ? AND ItemCode != ?", barCode, itemEntity.ItemCode);
                    if (subCode != null)
                        throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_BarCodeAlreadyUsedInSubCode, barCode, uom, subCode));

                    // Any other item's UOM already using the bar code fails; rows of the entity's
                    // own item are filtered out by the query.
                    dt = myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ? AND ItemCode != ?", false, barCode, itemEntity.ItemCode);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                            if (row["ItemCode"].ToString() != itemEntity.ItemCode || row["UOM"].ToString() != uom)
                                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_BarCodeAlreadyUsedInUOM2, barCode, uom, row["ItemCode"], row["UOM"]));
                    }

                    // Example: UOMs PCS and BOX both given bar code B1 fail on BOX, as does a bar
                    // code equal to the item code or to one of its sub codes.
                    if (codeList.Contains(barCode))
                        throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SameBarCode, barCode, itemEntity.ItemCode));

                    codeList.Add(barCode);
                    #endregion
                }
            }
        }

        /// <summary>
        /// True when an Item row with this code exists, compared under the column's collation.
        /// </summary>
        public override bool IsItemCodeUsed(string itemCode)
        {
            return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Item WHERE ItemCode = ?", itemCode) > 0;
        }

        /// <summary>
        /// The EXISTS tests sit in a SELECT with no FROM clause, so COUNT(*) is 1 when the item/UOM
        /// pair appears in IPHist, StockDTL or UpdateCostDTL, and 0 otherwise; the method returns
        /// true only for 0.
        /// </summary>
        public override bool IsAllowItemUomChanged(string itemCode, string uom)
        {
            return (int)myDBSetting.ExecuteScalar(
                "SELECT COUNT(*) WHERE EXISTS (SELECT ItemCode, UOM FROM IPHist WHERE ItemCode = @ItemCode AND UOM = @UOM)"
                + " OR EXISTS (SELECT ItemCode, UOM FROM StockDTL WHERE ItemCode = @ItemCode AND UOM = @UOM)"
                + " OR EXISTS (SELECT ItemCode, UOM FROM UpdateCostDTL WHERE ItemCode = @ItemCode AND UOM = @UOM) ",
                new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom)) == 0;
        }

        /// <summary>
        /// Same shape for a batch: true only when neither StockDTL nor IPHist has a row for this
        /// item and batch number.
        /// </summary>
        public override bool IsAllowBatchChanged(string itemCode, string batchNo)
        {
            return (int)myDBSetting.ExecuteScalar(
                "SELECT COUNT(*) WHERE EXISTS (SELECT ItemCode, BatchNo FROM StockDTL WHERE ItemCode = @ItemCode AND BatchNo = @BatchNo)"
                + " OR EXISTS (SELECT ItemCode, BatchNo FROM IPHist WHERE ItemCode = @ItemCode AND BatchNo = @BatchNo)",
                new SqlParameter("@ItemCode", itemCode), new SqlParameter("@BatchNo", batchNo)) == 0;
        }

        /// <summary>
        /// True only when no StockDTL row for the item carries a non-null BatchNo.
        /// </summary>
        public override bool IsAllowItemBatchDisable(string itemCode)
        {
            return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM StockDTL WHERE BatchNo IS NOT NULL AND ItemCode = ?", itemCode) == 0;
        }

        /// <summary>
        /// True when the item has at least one ItemOpening row.
        /// </summary>
        public override bool IsItemCodeInItemOpening(string itemCode)
        {
            return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From ItemOpening WHERE ItemCode=?", itemCode) > 0;
        }

        /// <summary>
        /// Deletes an item and its dependent rows in one transaction. A missing item throws
        /// ItemValidationException before any transaction starts. The BeforeDelete script can veto:
        /// a non-empty ErrorMessage throws with that text, and setting myAbort throws with an empty
        /// message. AfterDelete runs only after the commit was reached.
        /// </summary>
        public override bool Delete(string itemCode)
        {
            bool isDeletionDone = false;
            ItemEntity itemEntity = LoadItem(itemCode, ItemEntryAction.View);
            if (itemEntity == null)
                throw new ItemValidationException(Localizer.GetString(OldItemStringId.ShowMessage_RecordDoesNotExist));

            StockItemBeforeDeleteEventArgs handler = new StockItemBeforeDeleteEventArgs(itemEntity.ItemTable.Rows[0], itemEntity.ValidItemUomRows, myDBSetting);
            itemEntity.ScriptObject.RunMethod("BeforeDelete", new Type[] { handler.GetType() }, new object[] { handler });
            if (!string.IsNullOrEmpty(handler.ErrorMessage))
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(handler.ErrorMessage);
            if (handler.myAbort) throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                UDFColumn[] itemUomUDFs = new UDFUtil(dbSetting).GetUDF("ItemUOM");
                // The audit log is posted from the loaded entity before any row is deleted, with
                // true in the position where Save passes false.
                PostAuditLog(itemEntity.Data, dbSetting, true, itemUomUDFs);
                // Despite the command's name, it reads the item's DocKey; a non-null result is
                // passed as Int64 to DeleteFromStockCosting within this transaction.
                SqlCommand deleteFromStockCostingCmd = dbSetting.CreateCommand("SELECT DocKey FROM Item WHERE ItemCode = @ItemCode");
                SqlCommand deleteItemCmd = dbSetting.CreateCommand("DELETE FROM Item WHERE ItemCode = @ItemCode");
                deleteItemCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemOpeningCmd = dbSetting.CreateCommand("DELETE FROM ItemOpening WHERE ItemCode = @ItemCode");
                deleteItemOpeningCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemUomCmd = dbSetting.CreateCommand("DELETE FROM ItemUOM WHERE ItemCode = @ItemCode");
                deleteItemUomCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemPriceCmd = dbSetting.CreateCommand("DELETE FROM ItemPrice WHERE ItemCode = @ItemCode");
                deleteItemPriceCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemBomCmd = dbSetting.CreateCommand("DELETE FROM ItemBOM WHERE ItemCode = @ItemCode");
                deleteItemBomCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemBatchCmd = dbSetting.CreateCommand("DELETE FROM ItemBatch WHERE ItemCode = @ItemCode");
                deleteItemBatchCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemReplacementCmd = dbSetting.CreateCommand("DELETE FROM ItemReplacement WHERE ItemCode = @ItemCode");
                deleteItemReplacementCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteItemSubCodeCmd = dbSetting.CreateCommand("DELETE FROM ItemSubCode WHERE ItemCode = @ItemCode");
                deleteItemSubCodeCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteBalQtyCmd = dbSetting.CreateCommand("DELETE FROM ItemBalQty WHERE ItemCode = @ItemCode");
                deleteBalQtyCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteBatchBalQtyCmd = dbSetting.CreateCommand("DELETE FROM ItemBatchBalQty WHERE ItemCode = @ItemCode");
                deleteBatchBalQtyCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteCSGNItemBalQtyCmd = dbSetting.CreateCommand("DELETE FROM CSGNItemBalQty WHERE ItemCode = @ItemCode");
                deleteCSGNItemBalQtyCmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlCommand deleteUTDStockCostCmd = dbSetting.CreateCommand("DELETE FROM UTDStockCost WHERE ItemCode = @ItemCode");
                // IPHist rows are deleted only when dated before the fiscal year's
                // ActualDataStartDate; rows on or after that date remain.
                SqlCommand deleteIPHistCmd = dbSetting.CreateCommand("DELETE FROM IPHist WHERE ItemCode = @ItemCode AND DocDate < @DocDate");
                SqlCommand deleteItemSerialNoCmd = dbSetting.CreateCommand("DELETE FROM ItemSerialNo WHERE ItemCode = @ItemCode");
                SqlCommand deleteItemSerialNoDetailCmd = dbSetting.CreateCommand("DELETE FROM ItemSerialNoDtl WHERE ItemCode = @ItemCode");
                // Counts this item's ItemSerialNo rows matched to SerialNoTrans rows by From/To
                // range or by FromSerialNo; the serial number tables are cleared only when that
                // count is zero and are kept otherwise.
                SqlCommand countSerialNumberCmd = dbSetting.CreateCommand(
                    "SELECT COUNT(*) FROM ItemSerialNo B INNER JOIN SerialNoTrans A ON A.ItemCode = B.ItemCode " +
                    "AND (A.FromSerialNo <= B.SerialNumber AND A.ToSerialNo >= B.SerialNumber) " +
                    "OR A.FromSerialNo = B.SerialNumber WHERE A.ItemCode = @ItemCode");

                deleteFromStockCostingCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemOpeningCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemUomCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemPriceCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemBomCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemBatchCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemReplacementCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemSubCodeCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteBalQtyCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteBatchBalQtyCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteCSGNItemBalQtyCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteUTDStockCostCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteIPHistCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteIPHistCmd.Parameters.AddWithValue("@DocDate", FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate);
                deleteItemSerialNoCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                deleteItemSerialNoDetailCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                countSerialNumberCmd.Parameters.AddWithValue("@ItemCode", itemCode);

                object deleteStockCostingDockey = deleteFromStockCostingCmd.ExecuteScalar();
                if (deleteStockCostingDockey != null)
                    DeleteFromStockCosting(CYDETOR.Data.Convert.ToInt64(deleteStockCostingDockey), dbSetting);    

                // Detail rows are removed before the ItemSerialNo rows they belong to.
                if (CYDETOR.Data.Convert.ToInt32(countSerialNumberCmd.ExecuteScalar()) == 0)
                {
                    deleteItemSerialNoDetailCmd.ExecuteNonQuery();
                    deleteItemSerialNoCmd.ExecuteNonQuery();
                }

                // The POS price plan is removed inside the try block, but through its own call
                // rather than through this DBSetting.
                if (POSHelper.IsPOSPlugInsInstalled())
                    CommonAccounting.Stock.UCPOSPricePlan.DeletePricePlan(itemCode);

                #region Delete ItemCode
                // Dependent tables are cleared first, and ItemUOM and Item last, so the item's own
                // row is the final delete before the commit.
                deleteIPHistCmd.ExecuteNonQuery();
                deleteBalQtyCmd.ExecuteNonQuery();
                deleteBatchBalQtyCmd.ExecuteNonQuery();
                deleteCSGNItemBalQtyCmd.ExecuteNonQuery();
                deleteUTDStockCostCmd.ExecuteNonQuery();
                deleteItemBomCmd.ExecuteNonQuery();
                deleteItemBatchCmd.ExecuteNonQuery();
                deleteItemReplacementCmd.ExecuteNonQuery();
                deleteItemSubCodeCmd.ExecuteNonQuery();
                deleteItemOpeningCmd.ExecuteNonQuery();
                deleteItemPriceCmd.ExecuteNonQuery();
                deleteItemUomCmd.ExecuteNonQuery();
                deleteItemCmd.ExecuteNonQuery();
                #endregion

                dbSetting.Commit();
                // Set only after Commit, so AfterDelete and a true result both depend on reaching
                // the commit.
                isDeletionDone = true;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            if (isDeletionDone)
            {
                // The after-delete arguments are built from the entity loaded before deletion,
                // since its database rows are gone.
                StockItemEventArgs handler2 = new StockItemEventArgs(itemEntity.ItemTable.Rows[0], itemEntity.ValidItemUomRows, myDBSetting);
                itemEntity.ScriptObject.RunMethod("AfterDelete", new Type[] { handler2.GetType() }, new object[] { handler2 });
            }
            return isDeletionDone;
        }

        /// <summary>
        /// The four navigation methods browse items in ItemCode order and return null when no row
        /// qualifies. Example: with codes A, B and C, LoadNext("B") gives "C", LoadNext("C") gives
        /// null and LoadPrev("A") gives null.
        /// </summary>
        public override string LoadFirst()
        {
            object itemCode = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item ORDER BY ItemCode");
            if (itemCode == null) return null;
            return itemCode.ToString();
        }

        /// <summary>
        /// Returns the highest item code, or null for an empty Item table.
        /// </summary>
        public override string LoadLast()
        {
            object itemCode = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item ORDER BY ItemCode DESC");
            if (itemCode == null) return null;
            return itemCode.ToString();
        }

        /// <summary>
        /// Strictly greater than the given code, so the current item is never returned again.
        /// </summary>
        public override string LoadNext(string itemCode)
        {
            object newItemCode = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item WHERE ItemCode > ? ORDER BY ItemCode", itemCode);
            if (newItemCode == null) return null;
            return newItemCode.ToString();
        }

        /// <summary>
        /// Strictly smaller than the given code, taking the largest such one.
        /// </summary>
        public override string LoadPrev(string itemCode)
        {
            object newItemCode = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item WHERE ItemCode < ? ORDER BY ItemCode DESC", itemCode);
            if (newItemCode == null) return null;
            return newItemCode.ToString();
        }
    }
}
