/*
 * Maintains stock item records in SQL Server. It loads one item's master row and its detail tables
 * into inherited DataTables, then validates and saves them all in one transaction. It also toggles
 * the active flag, deletes an item with its dependent rows, answers lookups the editor needs and
 * steps through items in code order. LoadData must run before Save, ValidateBarCode, SetInActive
 * and QuerySubItemCodeCost, because they read the cached tables it fills. Save writes copies of
 * those tables through command-builder adapters in a fixed order, and calls AcceptChanges on the
 * originals only after the transaction ends. The Query methods each open and dispose their own
 * connection and pass SQL errors to DataError.HandleSqlException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.CommonAccounting.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using DataConvert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// SQL Server implementation of StockItemMaintenance. It fills the inherited table fields and
    /// command texts (cmdTxtItem, cmdtxtOpenBal and the rest) and saves them back to the database.
    /// </summary>
    public class ItemMaintenanceSQL : StockItemMaintenance
    {
        protected override void LoadData(string itemCode)
        {
            string itemCodeSearch = itemCode;

            // If a parameter's Value is null, ADO.NET treats the parameter as not supplied and the
            // query fails, so a null code becomes an empty string instead.
            if (itemCode == null)
                itemCodeSearch = "";

            // One connection serves all ten fills. Fill leaves a connection open if it was already
            // open, so the explicit Open here avoids reopening it for each adapter.
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                myConnection.Open();

                SqlDataAdapter myAdapter3 = new SqlDataAdapter(
                    new SqlCommand(cmdTxtItem, myConnection));

                myAdapter3.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);
              
                myItemTable = new DataTable("Item");
                // AddWithKey also brings the primary key and column constraints from the database
                // into the table, not only the columns. The same setting is used for every table
                // except ItemBOM.
                myAdapter3.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter3.Fill(myItemTable);

                SqlDataAdapter myAdapter4 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtOpenBal, myConnection));

                myAdapter4.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemOpeningTable = new DataTable("OpeningBalance");
                myAdapter4.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter4.Fill(myItemOpeningTable);

                SqlDataAdapter myAdapter = new SqlDataAdapter(
                    new SqlCommand(cmdtxtItemPrice, myConnection));

                myAdapter.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemPriceTable = new DataTable("ItemPrice");
                myAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter.Fill(myItemPriceTable);                

                SqlDataAdapter myAdapter5 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtItemUOM, myConnection));

                myAdapter5.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemUOMTable = new DataTable("ItemUOM");
                myAdapter5.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter5.Fill(myItemUOMTable);

                SqlDataAdapter myAdapter6 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtItemPriceCust, myConnection));

                myAdapter6.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemPriceCustTable = new DataTable("CustomerItemPrice");
                myAdapter6.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter6.Fill(myItemPriceCustTable);

                SqlDataAdapter myAdapter1 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtItemPriceSupp, myConnection));

                myAdapter1.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemPriceSuppTable = new DataTable("SupplierItemPrice");
                myAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter1.Fill(myItemPriceSuppTable);

                SqlDataAdapter myAdapter7 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtItemBatch, myConnection));

                myAdapter7.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemBatchTable = new DataTable("ItemBatch");
                myAdapter7.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter7.Fill(myItemBatchTable);

                SqlDataAdapter myAdapter8 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtReplacement, myConnection));

                myAdapter8.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemReplacementTable = new DataTable("ItemReplacement");
                myAdapter8.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter8.Fill(myItemReplacementTable);

                SqlDataAdapter myAdapter9 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtSubCode, myConnection));

                myAdapter9.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);

                myItemSubCodeTable = new DataTable("ItemSubCode");
                myAdapter9.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myAdapter9.Fill(myItemSubCodeTable);

                SqlDataAdapter myAdapter2 = new SqlDataAdapter(
                    new SqlCommand(cmdtxtItemBOM, myConnection));

                myAdapter2.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCodeSearch);
                
                myItemBOMTable = new DataTable("ItemBOM");
                // ItemBOM is filled with MissingSchemaAction.Add, which creates the columns only.
                // This table gets no primary key in memory, so rows that repeat a key are not
                // rejected on the client.
                myAdapter2.MissingSchemaAction = MissingSchemaAction.Add;
                myAdapter2.Fill(myItemBOMTable);
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            // These views are made after the finally block, so they rely on the fills above having
            // created the tables. Only opening balance and the three price tables get views here.
            myItemOpeningView = myItemOpeningTable.DefaultView;
            myItemPriceView = myItemPriceTable.DefaultView;
            myItemPriceCustView = myItemPriceCustTable.DefaultView;
            myItemPriceSuppView = myItemPriceSuppTable.DefaultView;

            myItemOpeningView.AllowEdit = true;
            myItemPriceView.AllowEdit = true;
            myItemPriceCustView.AllowEdit = true;
            myItemPriceSuppView.AllowEdit = true;

            // Converts each UOM balance to the base unit and adds them up. Example: BOX with
            // BalQty 2 and Rate 12, plus PCS with BalQty 5 and Rate 1, gives 2*12 + 5*1 = 29.
            decimal balanceQty = 0;
            foreach (DataRow row in myItemUOMTable.Rows)
                balanceQty += DataConvert.ToDecimal(row["BalQty"]) * DataConvert.ToDecimal(row["Rate"]);

            // This column exists only in memory and is added after Fill. It gets a value only when
            // exactly one master row was loaded; otherwise it stays DBNull. AcceptChanges keeps
            // the row Unchanged, so setting the total does not look like a user edit when Save
            // checks row states.
            myItemTable.Columns.Add("TotalBalQty", typeof(decimal));
            if (myItemTable.Rows.Count == 1)
            {
                myItemTable.Rows[0]["TotalBalQty"] = balanceQty;
                myItemTable.AcceptChanges();
            }
        }


        /// <summary>
        /// Passes the document key straight to SerialNumberHelper, using this instance's database
        /// setting.
        /// </summary>
        internal override DataTable LoadSerialNoData(long docKey)
        {
            return SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey);
        }

        /// <summary>
        /// Validates the cached tables and then writes every table of the item in one transaction.
        /// After commit it accepts changes on the originals and may recalculate stock costing. The
        /// ref flag reports how that recalculation went, separately from the return value.
        /// </summary>
        public override bool Save(string itemCode, ref DBBoolean isSuccessRecalculate)
        {
            // DBNull means the recalculation outcome is not known yet. If any validation below
            // throws, the caller is left with this value.
            isSuccessRecalculate = System.DBNull.Value;

            CheckOpeningBalanceNotEqualZero();
            CheckSerialNumberQuantityNotMatch();

            // Save and the audit log work on copies. This keeps the original tables' row states
            // and Original versions intact until after the transaction, and the costing-method
            // check near the end reads those versions.
            DataTable myItemTable1 = ItemTable.Copy();
            DataTable myItemUOMTable1 = ItemUOMTable.Copy();
            DataTable myItemPriceTable1 = ItemPriceTable.Copy();
            DataTable myItemPriceCustTable1 = ItemPriceCustTable.Copy();
            DataTable myItemPriceSuppTable1 = ItemPriceSuppTable.Copy();
            DataTable myItemBatchTable1 = ItemBatchTable.Copy();
            DataTable myItemBOMTable1 = ItemBOMTable.Copy();
            DataTable myItemReplacementTable1 = ItemReplacementTable.Copy();
            DataTable myItemSubCodeTable1 = ItemSubCodeTable.Copy();

            // There must be exactly one master row. Zero rows and two or more rows each raise
            // their own localized error.
            if (myItemTable1.Rows.Count < 1)
                throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_MissingMasterItemRow));
            if (myItemTable1.Rows.Count > 1)
                throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_ExtraMasterItemRow));

            // For a new item, every UOM row must itself be Added and there must be at least one. A
            // new master row with UOM rows loaded from the database is rejected.
            if (myItemTable1.Rows[0].RowState == DataRowState.Added)
            { // New item
                bool allNewUOMRow = true;
                foreach (DataRow row in myItemUOMTable1.Select())
                    if (row.RowState != DataRowState.Added)
                        allNewUOMRow = false;

                if (myItemUOMTable1.Rows.Count < 1 || !allNewUOMRow)
                    throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_MissingDetailItemUOMForNewItem));
            }
            else
            {
                // Select() with no arguments returns current rows only, so deleted rows are not
                // counted. An existing item whose UOM rows are all marked deleted fails here.
                if (myItemUOMTable1.Select().Length < 1)
                    throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_MissingDetailItemUOMForExistingItem));
            }

            // Among the rows that are not deleted, at least one UOM must have Rate 1. The UOMs are
            // not otherwise limited.
            if (myItemUOMTable1.Select("Rate = 1").Length == 0)
                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_NoUomRateOne));

            // Each LastUpdate call with "add" has a matching LastUpdate call with "" in the
            // SqlException handler. Tables handled here need both calls.
            LastUpdate(myItemTable1, "add");
            LastUpdate(myItemUOMTable1, "add");
            LastUpdate(myItemPriceTable1, "add");
            LastUpdate(myItemPriceCustTable1, "add");
            LastUpdate(myItemPriceSuppTable1, "add");

            // Every command and adapter below is created from this transaction. EndTransaction is
            // called both in the finally block and in the barcode failure path before the try.
            DBSetting myTransaction = myDBSetting.StartTransaction();

            // The SqlCommandBuilder is never stored. Constructing it binds it to the adapter,
            // which lets Update produce insert, update and delete commands from the select. Each
            // adapter below is set up the same way.
            SqlDataAdapter myAdapter = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdTxtItem));
            myAdapter.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter);

            UDFColumn[] cols1 = new UDFUtil(myTransaction).GetUDF("ItemUOM");
            // Builds a list with a leading comma, which fills the placeholder in
            // cmdtxtUpdateItemUOM. Example: UDF fields UDF_A and UDF_B give ", UDF_A, UDF_B". With
            // no UDF fields the list is empty and the select keeps only its fixed columns.
            String sUDFColumn1 = String.Empty;
            foreach (UDFColumn col in cols1)
                sUDFColumn1 = sUDFColumn1 + ", " + col.FieldName;

            SqlDataAdapter myAdapter2 = new SqlDataAdapter(
                myTransaction.CreateCommand(String.Format(cmdtxtUpdateItemUOM, sUDFColumn1)));
            myAdapter2.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter2);

            SqlDataAdapter myAdapter3 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtOpenBal));
            myAdapter3.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter3);

            SqlDataAdapter myAdapter4 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtItemPrice));
            myAdapter4.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter4);

            SqlDataAdapter myAdapter5 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtItemPrice));
            myAdapter5.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter5);

            SqlDataAdapter myAdapter6 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtItemPrice));
            myAdapter6.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter6);

            // ItemBatch gets its own UDF list in the same format, for cmdtxtUpdateItemBatch.
            UDFColumn[] cols = new UDFUtil(myTransaction).GetUDF("ItemBatch");
            String sUDFColumn = String.Empty;
            foreach (UDFColumn col in cols)
                sUDFColumn = sUDFColumn + ", " + col.FieldName;

            SqlDataAdapter myAdapter7 = new SqlDataAdapter(
                myTransaction.CreateCommand(String.Format(cmdtxtUpdateItemBatch,sUDFColumn)));
            myAdapter7.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter7);

            SqlDataAdapter myAdapter8 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtReplacement));
            myAdapter8.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter8);

            SqlDataAdapter myAdapter9 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtSubCode));
            myAdapter9.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter9);

            SqlDataAdapter myAdapter1 = new SqlDataAdapter(
                myTransaction.CreateCommand(cmdtxtItemBOM));
            myAdapter1.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            new SqlCommandBuilder(myAdapter1);

            // The item group and item type of the saved row are prepared here as the last-saved
            // registry values. They are written inside the try, after the audit log.
            DBRegistry myRegistry = DBRegistry.Create(myTransaction);
            TelroNex.RegistryID.LastSavedID.ItemGroupID myItemGroupID = new TelroNex.RegistryID.LastSavedID.ItemGroupID();
            myItemGroupID.NewValue = myItemTable1.Rows[0]["ItemGroup"].ToString();
            TelroNex.RegistryID.LastSavedID.ItemTypeID myItemTypeID = new TelroNex.RegistryID.LastSavedID.ItemTypeID();
            myItemTypeID.NewValue = myItemTable1.Rows[0]["ItemType"].ToString();
            
            // Barcode and sub-code uniqueness is checked only when the registry setting does not
            // allow duplicate bar codes.
            if (!myRegistry.GetBoolean(new TelroNex.RegistryID.BarCode.AllowDuplicateBarCode()))
            {
                try
                {
                    ValidateBarCode();
                }
                catch
                {
                    // This runs before the try whose finally ends the transaction, so a failed
                    // validation has to end the transaction itself before rethrowing.
                    myTransaction.EndTransaction();
                    throw;
                }
            }

            // For each UOM being removed, these commands purge only balance rows that are empty
            // for that item and UOM: BalQty 0 for the three balance tables, UTDQty 0 for
            // UTDStockCost. cmd4 keeps the default timeout.
            SqlCommand cmd1 = myTransaction.CreateCommand("DELETE FROM ItemBalQty WHERE ItemCode = @ItemCode AND UOM = @UOM AND BalQty = 0");
            cmd1.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd2 = myTransaction.CreateCommand("DELETE FROM ItemBatchBalQty WHERE ItemCode = @ItemCode AND UOM = @UOM AND BalQty = 0");
            cmd2.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd3 = myTransaction.CreateCommand("DELETE FROM CSGNItemBalQty WHERE ItemCode = @ItemCode AND UOM = @UOM AND BalQty = 0");
            cmd3.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd4 = myTransaction.CreateCommand("DELETE FROM UTDStockCost WHERE ItemCode = @ItemCode AND UOM = @UOM AND UTDQty = 0");

            // Declared outside the try so the SqlException handler can tell whether the
            // opening-balance copy was made before the failure.
            DataTable itemOpeningDataTable = null;
            try
            {
                // The audit log gets the copies before any adapter runs. Update accepts changes on
                // each row it writes, which would clear the Added, Modified and Deleted states and
                // the original values passed to the log.
                PostAuditLog(myItemTable1, myItemUOMTable1, myItemBatchTable1, myItemReplacementTable1, myItemSubCodeTable1, myItemBOMTable1, 
                    myItemPriceTable1, myItemPriceCustTable1, myItemPriceSuppTable1, ItemOpeningTable.Copy(), myTransaction);

                myRegistry.SetValue(myItemGroupID);
                myRegistry.SetValue(myItemTypeID);

                // Only deleted UOM rows are visited. A deleted row has no Current version, so item
                // code and UOM must be read from the Original version. This runs before
                // myAdapter2.Update deletes those ItemUOM rows.
                foreach (DataRow row in myItemUOMTable1.Select("", "", DataViewRowState.Deleted))
                {
                    cmd1.Parameters.Clear();
                    cmd2.Parameters.Clear();
                    cmd3.Parameters.Clear();
                    cmd4.Parameters.Clear();

                    cmd1.Parameters.AddWithValue("@ItemCode", row["ItemCode", DataRowVersion.Original]);
                    cmd2.Parameters.AddWithValue("@ItemCode", row["ItemCode", DataRowVersion.Original]);
                    cmd3.Parameters.AddWithValue("@ItemCode", row["ItemCode", DataRowVersion.Original]);
                    cmd4.Parameters.AddWithValue("@ItemCode", row["ItemCode", DataRowVersion.Original]);

                    cmd1.Parameters.AddWithValue("@UOM", row["UOM", DataRowVersion.Original]);
                    cmd2.Parameters.AddWithValue("@UOM", row["UOM", DataRowVersion.Original]);
                    cmd3.Parameters.AddWithValue("@UOM", row["UOM", DataRowVersion.Original]);
                    cmd4.Parameters.AddWithValue("@UOM", row["UOM", DataRowVersion.Original]);

                    cmd1.ExecuteNonQuery();
                    cmd2.ExecuteNonQuery();
                    cmd3.ExecuteNonQuery();
                    cmd4.ExecuteNonQuery();
                }

                // Writes in order: master, UOM, the three price tables, then batch. Stock costing
                // is posted next, then opening balance, replacement, sub-code and BOM, and serial
                // numbers come last, just before commit.
                myAdapter.Update(myItemTable1);
                myAdapter2.Update(myItemUOMTable1);
                myAdapter4.Update(myItemPriceTable1);
                myAdapter5.Update(myItemPriceCustTable1);
                myAdapter6.Update(myItemPriceSuppTable1);
                myAdapter7.Update(myItemBatchTable1);

                PostToStockCosting(myTransaction);

                // The opening-balance copy is taken only now, after stock costing has been posted,
                // so any changes made to ItemOpeningTable up to this point are included in the
                // write.
                itemOpeningDataTable = ItemOpeningTable.Copy();
                LastUpdate(itemOpeningDataTable, "add");
                myAdapter3.Update(itemOpeningDataTable);

                myAdapter8.Update(myItemReplacementTable1);
                myAdapter9.Update(myItemSubCodeTable1);
                myAdapter1.Update(myItemBOMTable1);

                PostToSerialNumber(myTransaction);

                myTransaction.Commit();

                // The POS price plan is saved after Commit, so it is not part of the item
                // transaction.
                if (POSHelper.IsPOSPlugInsInstalled()) { UCPOSPricePlan.SavePricePlan(POSPricePlanTable); }
            }
            catch (SqlException sqlE)
            {
                // LastUpdate(table, "") is applied to every copy that got the "add" call. The
                // opening-balance copy only gets it if it had been created before the error.
                LastUpdate(myItemTable1, "");
                LastUpdate(myItemUOMTable1, "");
                if (itemOpeningDataTable != null)
                    LastUpdate(itemOpeningDataTable, "");
                LastUpdate(myItemPriceTable1, "");
                LastUpdate(myItemPriceCustTable1, "");
                LastUpdate(myItemPriceSuppTable1, "");
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myTransaction.EndTransaction();
            }

            // Despite its name, this holds the item code only when the costing method changed.
            // Example: CostingMethod originally 0 and now 1 puts the code here. An unchanged
            // method, or a new item, leaves it empty.
            string itemCodeHasChanged = "";

            if (ItemTable.Rows[0].RowState == DataRowState.Modified)
            {
                sbyte methodBefore = DataConvert.ToSByte(ItemTable.Rows[0]["CostingMethod", DataRowVersion.Original]);
                sbyte methodAfter = DataConvert.ToSByte(ItemTable.Rows[0]["CostingMethod"]);
                if (methodBefore != methodAfter)
                {
                    itemCodeHasChanged = ItemTable.Rows[0]["ItemCode"].ToString();
                }
            }

            // The originals are accepted only now, so the Original version read just above stays
            // available up to this point.
            ItemTable.AcceptChanges();
            ItemUOMTable.AcceptChanges();
            ItemOpeningTable.AcceptChanges();
            ItemPriceTable.AcceptChanges();
            ItemPriceCustTable.AcceptChanges();
            ItemPriceSuppTable.AcceptChanges();
            ItemReplacementTable.AcceptChanges();
            ItemSubCodeTable.AcceptChanges();
            ItemBOMTable.AcceptChanges();
            ItemBatchTable.AcceptChanges();

            // Recalculation runs after the transaction has ended and with the main setting, not
            // the transaction. A failure here sets the flag to false but does not undo the save,
            // and Save still returns true.
            if (itemCodeHasChanged.Length > 0)
            {
                try
                {
                    RecalculateStockCosting(myDBSetting, itemCodeHasChanged);
                    isSuccessRecalculate = true;                    
                }
                catch
                {
                    isSuccessRecalculate = false;
                }
            }
            else
                isSuccessRecalculate = true;

            return true;
        }

        /// <summary>
        /// Checks that the item code, each sub-code and each non-empty UOM barcode do not clash
        /// with other items' item codes, sub-codes or barcodes. itemArray collects the codes
        /// already used by this item, to catch repeats within the item itself.
        /// </summary>
        protected override void ValidateBarCode()
        {
            List<string> itemArray = new List<string>();

            // Item Code
            itemArray.Add(myItemTable.Rows[0]["ItemCode"].ToString());

            // The item code must not be the barcode of any UOM row in the database. This query
            // does not exclude the item's own UOM rows.
            DataTable dtblSearch;

            // Find same Item Code / Sub Code
            dtblSearch = myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ?", false, myItemTable.Rows[0]["ItemCode"]);
            if (dtblSearch.Rows.Count > 0)
            {
                DataRow dr = dtblSearch.Rows[0];
                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeBarCodeDuplicated,
                    myItemTable.Rows[0]["ItemCode"],
                    dr["ItemCode"],
                    dr["UOM"]));
            }

            // The item code must not be a sub-code of any item, including this one.
            dtblSearch = myDBSetting.GetDataTable("SELECT ItemCode FROM ItemSubCode WHERE SubCode = ?", false, myItemTable.Rows[0]["ItemCode"]);
            if (dtblSearch.Rows.Count > 0)
            {
                DataRow dr = dtblSearch.Rows[0];
                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeSubCodeDuplicated,
                    myItemTable.Rows[0]["ItemCode"],
                    dr["ItemCode"]));
            }


            // Item SubCode
            foreach (DataRow itemSubCodeRow in myItemSubCodeTable.Select())
            {
                // Each current sub-code must not be an existing item code, nor a sub-code or
                // barcode of another item. It must also not repeat a code already in itemArray.
                // Example: item A100 with sub-code A100 passes the database checks against other
                // items, then fails the itemArray check with ErrorMessage_SubCodeDuplicated.
                string subCode = itemSubCodeRow["SubCode"].ToString();

                // Sub Item Code / Item Code
                dtblSearch = myDBSetting.GetDataTable("SELECT ItemCode FROM Item WHERE ItemCode = ?", false, subCode);
                if (dtblSearch.Rows.Count > 0) 
                {
                    DataRow dr = dtblSearch.Rows[0];
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeItemCodeDuplicated,
                        subCode,
                        dr["ItemCode"]));
                }

                // Sub Item Code / Sub Code
                dtblSearch = myDBSetting.GetDataTable("SELECT ItemCode FROM ItemSubCode WHERE SubCode = ? AND ItemCode != ?", 
                    false, subCode, itemSubCodeRow["ItemCode"]);
                if (dtblSearch.Rows.Count > 0)
                {
                    DataRow dr = dtblSearch.Rows[0];
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeDuplicated,                        
                        subCode,
                        dr["ItemCode"]));
                }


                // Sub Item Code / Bar Code
                dtblSearch = myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ? AND ItemCode != ?",
                    false, subCode, itemSubCodeRow["ItemCode"]);
                if (dtblSearch.Rows.Count > 0)
                {
                    DataRow dr = dtblSearch.Rows[0];
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeBarCodeDuplicated,                        
                        subCode,
                        dr["ItemCode"], dr["UOM"]));
                }

                // Same Item SubCode
                if (itemArray.Contains(subCode))
                    throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SubCodeDuplicated,                        
                        subCode, 
                        itemSubCodeRow["ItemCode"]));

                // Adds each sub-code after it passes, so a second row with the same sub-code fails
                // the Contains check.
                itemArray.Add(subCode);
            }


            // Item UOM
            foreach (DataRow itemUOMRow in myItemUOMTable.Select())
            {
                string uom = itemUOMRow["UOM"].ToString();
                string barCode = itemUOMRow["BarCode"].ToString();

                // UOMs with an empty barcode are skipped entirely and never added to itemArray.
                if (barCode.Length > 0)
                {
                    // Bar Code / Item Code
                    if (DataConvert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM Item WHERE ItemCode = ?", barCode)) > 0)
                        throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_BarCodeAlreadyUsedInUOM,                            
                            barCode, uom));

                    // Bar Code / Sub Code
                    object result= myDBSetting.ExecuteScalar("SELECT ItemCode FROM ItemSubCode WHERE SubCode = ? AND ItemCode != ?", barCode, itemUOMRow["ItemCode"]);
                    // ExecuteScalar returns the first column of the first row, or null when no
                    // sub-code matches. The item code it returns is shown in the error.
                    if (result != null)
                        throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_BarCodeAlreadyUsedInSubCode,                            
                            barCode,uom, result));

                    dtblSearch = myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ? AND ItemCode != ?", false, barCode, itemUOMRow["ItemCode"]);
                    // No duplicate bar code between items
                    if (dtblSearch.Rows.Count > 0)
                    {
                        // The query already excludes the current row's item code. Any returned row
                        // whose item code differs from the master row's, or whose UOM differs from
                        // this one, raises ErrorMessage_BarCodeAlreadyUsedInUOM2.
                        foreach (DataRow dr in dtblSearch.Rows)
                        {
                            if (dr["ItemCode"].ToString() != myItemTable.Rows[0]["ItemCode"].ToString() ||
                                dr["UOM"].ToString() != uom)
                                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_BarCodeAlreadyUsedInUOM2,                                   
                                    barCode, uom,
                                    dr["ItemCode"], dr["UOM"]));
                        }
                    }

                    // Same barcode between UOM
                    if (itemArray.Contains(barCode))
                        throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_SameBarCode,                            
                            barCode, itemUOMRow["ItemCode"]));

                    // itemArray then holds the item code, sub-codes and earlier barcodes. Example:
                    // PCS and BOX both using barcode 111 fail on BOX with
                    // ErrorMessage_SameBarCode.
                    itemArray.Add(barCode);
                }
            }
        }

        /// <summary>
        /// Flips the active flag using the cached master row, not the database. "T" becomes 'F';
        /// any other value, DBNull included, becomes 'T'. LoadData must have loaded the row first.
        /// </summary>
        public override void SetInActive(string itemCode)
        {
            string sqlStr;
            string newValue;
            string message = Localizer.GetString(OldItemString.EditItem, itemCode);

            if (myItemTable.Rows[0]["IsActive"].ToString() == "T")
            {
                sqlStr = "UPDATE Item SET IsActive = 'F' WHERE ItemCode = @ItemCode";
                newValue =Localizer.GetString(OldItemString.ActiveToFalse);
            }
            else
            {
                sqlStr = "UPDATE Item SET IsActive = 'T' WHERE ItemCode = @ItemCode";
                newValue =Localizer.GetString( OldItemString.ActiveToTrue);
            }

            // The audit entry and the update run in one transaction. If no Item row has this code,
            // the audit entry is skipped and the UPDATE changes no rows, but the transaction is
            // still committed.
            using (DBSetting myTransaction = myDBSetting.StartTransaction())
            {
                object itemKey = myTransaction.ExecuteScalar(
                    "SELECT DocKey FROM Item WHERE ItemCode = ?", itemCode);
                if (itemKey != null)
                {
                    AuditTrail.Log(myTransaction, "I1", DataConvert.ToInt64(itemKey),
                        AuditTrail.EventType.Edit, message, newValue);
                }

                SqlCommand cmd = myTransaction.CreateCommand(sqlStr);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                cmd.ExecuteNonQuery();

                myTransaction.Commit();
            }
        }

        /// <summary>
        /// Reports whether any Item row has this code. If the SQL error is handled and execution
        /// continues, count stays 0 and the result is false.
        /// </summary>
        public override bool QueryItemCode(string ItemCode)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            int count = 0;

            try
            {
                myConnection.Open();
                SqlCommand myCmd = new SqlCommand("SELECT COUNT(*) From Item WHERE ItemCode = @ItemCode",
                			myConnection);
                myCmd.Parameters.AddWithValue("@ItemCode", ItemCode);

                count = (int)myCmd.ExecuteScalar();
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            if (count > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Returns every column of the BOM rows of the item given, so a BOM can be copied from
        /// another item. On a handled SQL error the table comes back empty.
        /// </summary>
        public override DataTable QueryCopyFromOtherBOM(string itemCode)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand myCommand = new SqlCommand("SELECT * FROM ItemBOM WHERE ItemCode = @ItemCode",
                myConnection);
            myCommand.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);

            DataTable myDataTable = new DataTable();

            try
            {
                myConnection.Open();
                myAdapter.Fill(myDataTable);
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
            
            return myDataTable;
        }

        /// <summary>
        /// Looks up the Cost of the Rate-1 UOM of each sub-item named in dtblBOM. Rows are skipped
        /// by checking myItemBOMTable at the same index, so the two tables must line up row for
        /// row, and myItemBOMTable needs at least as many rows.
        /// </summary>
        public override DataTable QuerySubItemCodeCost(string itemCodeList, DataTable dtblBOM)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;
            List<string> subItemParamNames = new List<string>();

            // Each kept row becomes its own parameter named by its row index. Example: rows 0 and
            // 2 kept gives "IN (@SubItemCode0, @SubItemCode2)".
            for (int i = 0; i < dtblBOM.Rows.Count; i++)
            {
                // Item Code cannot deleted state & not empty
                if (myItemBOMTable.Rows[i].RowState != DataRowState.Deleted
                    && myItemBOMTable.Rows[i]["SubItemCode"].ToString().Length != 0)
                {
                    myCommand.Parameters.AddWithValue("@SubItemCode" + i,
                        dtblBOM.Rows[i]["SubItemCode"].ToString());
                    subItemParamNames.Add("@SubItemCode" + i);
                }   
            }

            // With no parameters the list becomes IN (NULL), which matches no row, so the result
            // is an empty table rather than a syntax error.
            string strSQLBalQty ="SELECT ItemCode, Cost " +
                               "FROM ITEMUOM WHERE RATE='1' " +
                               "AND ITEMCODE IN (" +
                               (subItemParamNames.Count > 0 ? String.Join(", ", subItemParamNames) : "NULL") + ")";
            myCommand.CommandText = strSQLBalQty;

            SqlDataAdapter myAdapter;

            myAdapter = new SqlDataAdapter(myCommand);

            DataTable myDataTable = new DataTable();

            try
            {
                myConnection.Open();               
                myAdapter.Fill(myDataTable);
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            return myDataTable;
        }

        /// <summary>
        /// Returns true when this item and UOM appear in IPHist, StockDTL or UpdateCostDTL.
        /// </summary>
        public override bool QueryItemUomRateRestriction(string itemCode, object uom)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            int count = 0;

            try
            {
                myConnection.Open();
                // A SELECT COUNT(*) with no FROM clause returns 1 when the WHERE clause holds and
                // 0 when it does not, so count is never greater than 1 here.
                SqlCommand myCmd = new SqlCommand(
                    "SELECT COUNT(*) WHERE EXISTS " +
                    "(SELECT ItemCode, UOM FROM IPHist WHERE ItemCode = @ItemCode AND UOM = @UOM) " +
                    "OR EXISTS " +
                    "(SELECT ItemCode, UOM FROM StockDTL WHERE ItemCode = @ItemCode AND UOM = @UOM) " +
                    "OR EXISTS " +
                    "(SELECT ItemCode, UOM FROM UpdateCostDTL WHERE ItemCode = @ItemCode AND UOM = @UOM) " +
                    "",
                    myConnection);

                myCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                myCmd.Parameters.AddWithValue("@UOM", uom);

                count = (int)myCmd.ExecuteScalar();
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when StockDTL has a row for the item with a batch number, leaving out rows of the
        /// given document type.
        /// </summary>
        public override bool QueryBatchRestriction(string docType, string itemCode)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            int count = 0;

            try
            {
                myConnection.Open();
                SqlCommand myCmd = new SqlCommand(
                    "SELECT COUNT(*) FROM StockDTL WHERE BatchNo IS NOT NULL AND DocType != @DocType AND ItemCode = @ItemCode",
                    myConnection);

                myCmd.Parameters.AddWithValue("@DocType", docType);
                myCmd.Parameters.AddWithValue("@ItemCode", itemCode);

                count = (int)myCmd.ExecuteScalar();
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when this item and batch number appear in StockDTL or IPHist. It uses the same
        /// COUNT(*)-without-FROM form, so count is 0 or 1.
        /// </summary>
        public override bool QueryBatchRenameRestriction(string itemCode, string batchNo)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            int count = 0;

            try
            {
                myConnection.Open();
                SqlCommand myCmd = new SqlCommand(
                    "SELECT COUNT(*) WHERE EXISTS " +
                    "(SELECT ItemCode, BatchNo FROM StockDTL WHERE ItemCode = @ItemCode AND BatchNo = @BatchNo) " +
                    "OR EXISTS " +
                    "(SELECT ItemCode, BatchNo FROM IPHist WHERE ItemCode = @ItemCode AND BatchNo = @BatchNo)",
                    myConnection);

                myCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                myCmd.Parameters.AddWithValue("@BatchNo", batchNo);

                count = (int)myCmd.ExecuteScalar();
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the item has any ItemOpening row.
        /// </summary>
        public override bool QueryItemOpeningForItemCode(string itemCode)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            int count = 0;

            try
            {
                myConnection.Open();
                SqlCommand myCmd = new SqlCommand(
                    "SELECT COUNT(*) FROM ItemOpening WHERE ItemCode=@ItemCode",
                    myConnection);
                myCmd.Parameters.AddWithValue("@ItemCode", itemCode);

                count = (int)myCmd.ExecuteScalar();
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Covers the whole database, not the loaded item. It lists every item code with more than
        /// one UOM of Rate 1, one entry per item because of GROUP BY.
        /// </summary>
        public override ArrayList QueryUOMRateOne()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand("SELECT ItemCode FROM ItemUOM WHERE RATE = '1' GROUP BY ItemCode HAVING COUNT(*) > 1",
                			myConnection);

            SqlDataReader myReader;
            ArrayList uomArray = new ArrayList();

            try
            {
                myConnection.Open();
                myReader = myCmd.ExecuteReader();

                while (myReader.Read())
                {
                    uomArray.Add(myReader.GetString(0));
                }
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            return uomArray;
        }


        /// <summary>
        /// Deletes the item and its dependent rows in one transaction. It returns false only on a
        /// handled SqlException; other exceptions propagate after the transaction ends.
        /// </summary>
        public override bool DeleteItem(string itemCode)
        {
            bool success;

            DBSetting myTransaction = myDBSetting.StartTransaction();
            SqlCommand getItemKeyCommand = myTransaction.CreateCommand(
                "SELECT DocKey FROM Item WHERE ItemCode = @ItemCode");
            SqlCommand cmd = myTransaction.CreateCommand("DELETE FROM Item WHERE ItemCode = @ItemCode");
            cmd.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd2 = myTransaction.CreateCommand("DELETE FROM ItemOpening WHERE ItemCode = @ItemCode");
            cmd2.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd3 = myTransaction.CreateCommand("DELETE FROM ItemUOM WHERE ItemCode = @ItemCode");
            cmd3.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd4 = myTransaction.CreateCommand("DELETE FROM ItemPrice WHERE ItemCode = @ItemCode");
            cmd4.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd5 = myTransaction.CreateCommand("DELETE FROM ItemBOM WHERE ItemCode = @ItemCode");
            cmd5.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd6 = myTransaction.CreateCommand("DELETE FROM ItemBatch WHERE ItemCode = @ItemCode");
            cmd6.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd7 = myTransaction.CreateCommand("DELETE FROM ItemReplacement WHERE ItemCode = @ItemCode");
            cmd7.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd8 = myTransaction.CreateCommand("DELETE FROM ItemSubCode WHERE ItemCode = @ItemCode");
            cmd8.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd9 = myTransaction.CreateCommand("DELETE FROM ItemBalQty WHERE ItemCode = @ItemCode");
            cmd9.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd10 = myTransaction.CreateCommand("DELETE FROM ItemBatchBalQty WHERE ItemCode = @ItemCode");
            cmd10.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd11 = myTransaction.CreateCommand("DELETE FROM CSGNItemBalQty WHERE ItemCode = @ItemCode");
            cmd11.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlCommand cmd12 = myTransaction.CreateCommand("DELETE FROM UTDStockCost WHERE ItemCode = @ItemCode");
            // Only price history dated before the fiscal year's actual data start date is deleted.
            // Later IPHist rows for the item remain.
            SqlCommand cmdIPHist = myTransaction.CreateCommand("DELETE FROM IPHist WHERE ItemCode = @ItemCode AND DocDate < @DocDate");

            SqlCommand cmdItemSerialNo = myTransaction.CreateCommand("DELETE FROM ItemSerialNo WHERE ItemCode = @ItemCode");
            SqlCommand cmdItemSerialNoDtl = myTransaction.CreateCommand("DELETE FROM ItemSerialNoDtl WHERE ItemCode = @ItemCode");
            // Counts SerialNoTrans rows that match the item's serial numbers. ItemSerialNo and
            // ItemSerialNoDtl are cleared only when this count is 0.
            SqlCommand cmdCheckSerialNoTrans = myTransaction.CreateCommand(
                "SELECT COUNT(*) " +
                "FROM ItemSerialNo B " +
                "INNER JOIN SerialNoTrans A ON A.ItemCode = B.ItemCode AND (A.FromSerialNo <= B.SerialNumber AND A.ToSerialNo >= B.SerialNumber) OR A.FromSerialNo = B.SerialNumber " +
                "WHERE A.ItemCode = @ItemCode");

            getItemKeyCommand.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd2.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd3.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd4.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd5.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd6.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd7.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd8.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd9.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd10.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd11.Parameters.AddWithValue("@ItemCode", itemCode);
            cmd12.Parameters.AddWithValue("@ItemCode", itemCode);
            cmdIPHist.Parameters.AddWithValue("@ItemCode", itemCode);
            cmdIPHist.Parameters.AddWithValue("@DocDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate);
            cmdItemSerialNo.Parameters.AddWithValue("@ItemCode", itemCode);
            cmdItemSerialNoDtl.Parameters.AddWithValue("@ItemCode", itemCode);
            cmdCheckSerialNoTrans.Parameters.AddWithValue("@ItemCode", itemCode);

            string message = Localizer.GetString(OldItemString.DeleteItem, itemCode);

            try
            {
                // The DocKey is read before any delete, because the audit log and
                // DeleteFromStockCosting both need it. If the item does not exist, both steps are
                // skipped and the deletes below remove nothing.
                object itemKey = getItemKeyCommand.ExecuteScalar();
                if (itemKey != null)
                {
                    AuditTrail.Log(myTransaction, "I1", DataConvert.ToInt64(itemKey),
                        AuditTrail.EventType.Delete, message, "");
                    DeleteFromStockCosting(DataConvert.ToInt64(itemKey), myTransaction);
                }

                if (DataConvert.ToInt32(cmdCheckSerialNoTrans.ExecuteScalar()) == 0)
                {
                    // Detail rows are removed before their ItemSerialNo parent rows.
                    cmdItemSerialNoDtl.ExecuteNonQuery();
                    cmdItemSerialNo.ExecuteNonQuery();
                }

                if (POSHelper.IsPOSPlugInsInstalled()) { UCPOSPricePlan.DeletePricePlan(itemCode); }

                // Order: price history, the four balance and cost tables, BOM, batch, replacement,
                // sub-code, opening, price, UOM, and the master Item row last.
                cmdIPHist.ExecuteNonQuery();
                cmd9.ExecuteNonQuery();
                cmd10.ExecuteNonQuery();
                cmd11.ExecuteNonQuery();
                cmd12.ExecuteNonQuery();
                cmd5.ExecuteNonQuery();
                cmd6.ExecuteNonQuery();
                cmd7.ExecuteNonQuery();
                cmd8.ExecuteNonQuery();
                cmd2.ExecuteNonQuery();
                cmd4.ExecuteNonQuery();
                cmd3.ExecuteNonQuery();
                cmd.ExecuteNonQuery();

                myTransaction.Commit();
                success = true;
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
                success = false;
            }
            finally
            {
                myTransaction.EndTransaction();
            }

            return success;
        }

        /// <summary>
        /// Returns the lowest item code, or null when the Item table is empty. LoadLast does the
        /// same in descending order.
        /// </summary>
        public override string LoadFirst()
        {
            object value = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item ORDER BY ItemCode");
            if (value == null)
                return null;

            return value.ToString();
        }

        public override string LoadLast()
        {
            object value = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item ORDER BY ItemCode DESC");
            if (value == null)
                return null;

            return value.ToString();
        }

        /// <summary>
        /// Returns the next higher code in ItemCode order, or null past the end. The code passed in
        /// need not exist. Example: codes A, B, C give LoadNext("B") = "C" and LoadNext("C") =
        /// null.
        /// </summary>
        public override string LoadNext(string itemCode)
        {
            object value = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item WHERE ItemCode > ? ORDER BY ItemCode", itemCode);
            if (value == null)
                return null;

            return value.ToString();
        }

        /// <summary>
        /// Mirror of LoadNext: the nearest lower code, or null before the first item.
        /// </summary>
        public override string LoadPrev(string itemCode)
        {
            object value = myDBSetting.ExecuteScalar("SELECT TOP 1 ItemCode FROM Item WHERE ItemCode < ? ORDER BY ItemCode DESC", itemCode);
            if (value == null)
                return null;

            return value.ToString();
        }

    }
}
