/*
 * Keeps one stock item and its detail rows (units of measure, opening balances, general, customer
 * and supplier price books, batches, replacements, sub-codes, bill of materials and serial
 * numbers) in DataTables, and makes the in-memory edits an item form needs. Create returns an
 * ItemMaintenanceSQL instance; NewItem and EditItem have its LoadData fill the tables.
 * CreateItemRelation then puts them in one DataSet, linked to the Item row by ItemCode and to
 * ItemUOM by UOM. SubSubTabFilter narrows the four DataViews over opening and price rows to one
 * UOM, and UOMChanged, UOMDelete and InitialOBalNewRow work on whatever rows those views show.
 * Protected helpers post opening balances to stock costing and serial numbers, check quantities
 * and write the audit log from the same shared tables.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Tools;
using CYDETOR.Controls;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.ActivityStream;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// Base class for item maintenance. Its constructor is protected, so instances come from
    /// Create. In this class LoadData is empty and every other virtual method returns a fixed
    /// default (null, false or true). Loading, saving and querying therefore depend on the subclass
    /// that Create builds.
    /// </summary>
    public class StockItemMaintenance
    {
        /// <summary>
        /// Set to FormEntryAction.View by the ViewFirst, ViewLast, ViewNext and ViewPrev navigators
        /// after they load an item. Nothing else in this class reads it.
        /// </summary>
        protected FormEntryAction myBaseAction;

        /// <summary>
        /// These settings objects are filled by Create from the same DBSetting and stay null on an
        /// instance built any other way. Audit formatting reads myGeneralSetting and
        /// myDecimalSetting. New rows take the login user from myUserAuthentication, and the
        /// navigators use myScriptObject.
        /// </summary>
        protected DBSetting myDBSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        protected DecimalSetting myDecimalSetting;
        protected ScriptObject myScriptObject;

        /// <summary>
        /// Rebuilt by CreateItemRelation on every NewItem and EditItem. The table fields below are
        /// added to it by reference, so a change through a field and a change through the DataSet
        /// affect the same rows.
        /// </summary>
        protected DataSet myItemDataSet;
        protected DataTable myItemTable;
        protected DataTable myItemOpeningTable;
        protected DataTable myItemPriceTable;
        protected DataTable myItemPriceCustTable;
        protected DataTable myItemPriceSuppTable;
        protected DataTable myPOSPricePlanTable;
        protected DataTable myItemUOMTable;
        protected DataTable myItemBatchTable;
        protected DataTable myItemReplacementTable;
        protected DataTable myItemSubCodeTable;
        protected DataTable myItemBOMTable;
        /// <summary>
        /// Replaced by LoadSerialNoData in NewItem and EditItem. Each row belongs to an opening
        /// balance row through DtlKey = ItemOpeningKey and carries a Count of serial numbers in its
        /// range. CreateItemRelation adds this table to the DataSet but gives it no relation.
        /// </summary>
        protected DataTable myItemSerialNoTable;

        /// <summary>
        /// These views over the opening and price tables are assigned only through their
        /// properties. SubSubTabFilter sets their RowFilter, and UOMChanged, UOMDelete and
        /// InitialOBalNewRow act on the rows they currently show.
        /// </summary>
        protected DataView myItemOpeningView;
        protected DataView myItemPriceView;
        protected DataView myItemPriceCustView;
        protected DataView myItemPriceSuppView;

        protected string cmdTxtItem = "SELECT * FROM Item WHERE ItemCode = @ItemCode";
        protected string cmdtxtItemUOM = "SELECT * FROM ItemUOM WHERE ItemCode = @ItemCode ORDER BY Rate";
        /// <summary>
        /// The {0} slot sits right after Price2 with no comma, so text formatted into it has to
        /// start with its own separator to add more columns. The rows come sorted by Rate.
        /// </summary>
        protected string cmdtxtUpdateItemUOM = "SELECT ItemCode, UOM, Rate, Price, Shelf, Cost, MinQty, MaxQty, NormalLevel, " +
            "ReOLevel, ReOQty, Weight, WeightUOM, Volume, VolumeUOM, BarCode, MinSalePrice, MaxSalePrice, " +
            "MinPurchasePrice, MaxPurchasePrice, LastUpdate, FOCLevel, FOCQty, RedeemBonusPoint, BonusPointQty, BonusPoint, Price2{0} FROM ItemUOM WHERE ItemCode = @ItemCode ORDER BY Rate";
        protected string cmdtxtOpenBal = "SELECT * FROM ItemOpening WHERE ItemCode = @ItemCode";
        /// <summary>
        /// AccNo is NULL keeps only the general price book rows. The customer and supplier queries
        /// below take rows whose AccNo matches a Debtor or a Creditor instead, and add that
        /// account's CompanyName and CurrencyCode.
        /// </summary>
        protected string cmdtxtItemPrice = "SELECT * FROM ItemPrice WHERE ItemCode = @ItemCode AND AccNo is NULL";
        protected string cmdtxtItemPriceCust = "SELECT A.*, B.CompanyName, B.CurrencyCode FROM ItemPrice A INNER JOIN Debtor B ON A.AccNo = B.AccNo WHERE " +
            "A.ItemCode = @ItemCode";
        protected string cmdtxtItemPriceSupp = "SELECT A.*, B.CompanyName, B.CurrencyCode FROM ItemPrice A INNER JOIN Creditor B ON A.AccNo = B.AccNo WHERE " +
            "A.ItemCode = @ItemCode";
        protected string cmdtxtItemBatch = "SELECT * FROM ItemBatch WHERE ItemCode = @ItemCode";
        /// <summary>
        /// Same {0} column slot as the UOM update query, here placed after LastSaleDate. BalQty is
        /// not among the listed batch columns.
        /// </summary>
        protected string cmdtxtUpdateItemBatch = "SELECT ItemCode, BatchNo, Description, ManufacturedDate, ExpiryDate, LastSaleDate{0} " +
            "FROM ItemBatch WHERE ItemCode = @ItemCode";
        protected string cmdtxtReplacement = "SELECT * FROM ItemReplacement WHERE ItemCode = @ItemCode";
        protected string cmdtxtSubCode = "SELECT * FROM ItemSubCode WHERE ItemCode = @ItemCode";
        protected string cmdtxtItemBOM = "SELECT * FROM ItemBOM WHERE ItemCode = @ItemCode";

        /// <summary>
        /// When true, RecalculateStockCosting wires the progress event and shows a progress form
        /// for the length of the recalculation.
        /// </summary>
        private bool myShowRecalculateStockCostingProgressWindow;

        /// <summary>
        /// Raised by CheckSerialNumberQuantityNotMatch with a table of opening rows whose serial
        /// number count differs from their quantity. A false return aborts the operation.
        /// </summary>
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;

        /// <summary>
        /// Both are created fresh by RecalculateStockCosting and read by its
        /// UpdateSalesLocalTotalCost and ShowTransactionProgress callbacks. The form field stays
        /// unset unless the progress window flag is on.
        /// </summary>
        private RecalculateSalesDocumentCosting myRecalculateSalesDocumentCosting;
        private FormRecalculateStockCostingProgress myRecalculateStockCostingProgress;

        /// <summary>
        /// Plain properties over the protected fields. Setting a table or view here replaces the
        /// field that the methods below read, and the change is not reflected in the DataSet until
        /// CreateItemRelation runs again.
        /// </summary>
        public FormEntryAction BaseAction
        {
            get { return myBaseAction; }
            set { myBaseAction = value; }
        }

        public DataSet ItemDataSet
        {
            get { return myItemDataSet; }
            set { myItemDataSet = value; }
        }

        public DataTable ItemTable
        {
            get { return myItemTable; }
            set { myItemTable = value; }
        }

        public DataTable ItemOpeningTable
        {
            get { return myItemOpeningTable; }
            set { myItemOpeningTable = value; }
        }

        public DataTable ItemPriceTable
        {
            get { return myItemPriceTable; }
            set { myItemPriceTable = value; }
        }

        public DataTable ItemPriceCustTable
        {
            get { return myItemPriceCustTable; }
            set { myItemPriceCustTable = value; }
        }

        public DataTable ItemPriceSuppTable
        {
            get { return myItemPriceSuppTable; }
            set { myItemPriceSuppTable = value; }
        }

        public DataTable POSPricePlanTable
        {
            get { return myPOSPricePlanTable; }
            set { myPOSPricePlanTable = value; }
        }

        public DataTable ItemUOMTable
        {
            get { return myItemUOMTable; }
            set { myItemUOMTable = value; }
        }

        public DataTable ItemBatchTable
        {
            get { return myItemBatchTable; }
            set { myItemBatchTable = value; }
        }

        public DataTable ItemReplacementTable
        {
            get { return myItemReplacementTable; }
            set { myItemReplacementTable = value; }
        }

        public DataTable ItemSubCodeTable
        {
            get { return myItemSubCodeTable; }
            set { myItemSubCodeTable = value; }
        }

        public DataTable ItemBOMTable
        {
            get { return myItemBOMTable; }
            set { myItemBOMTable = value; }
        }

        public DataTable ItemSerialNoTable
        {
            get { return myItemSerialNoTable; }
            set { myItemSerialNoTable = value; }
        }

        public DataView ItemOpeningView
        {
            get { return myItemOpeningView; }
            set { myItemOpeningView = value; }
        }

        public DataView ItemPriceView
        {
            get { return myItemPriceView; }
            set { myItemPriceView = value; }
        }

        public DataView ItemPriceCustView
        {
            get { return myItemPriceCustView; }
            set { myItemPriceCustView = value; }
        }

        public DataView ItemPriceSuppView
        {
            get { return myItemPriceSuppView; }
            set { myItemPriceSuppView = value; }
        }

        public bool ShowRecalculateStockCostingProgressWindow
        {
            get { return myShowRecalculateStockCostingProgressWindow; }
            set { myShowRecalculateStockCostingProgressWindow = value; }
        }

        /// <summary>
        /// Adds up the Count column of every serial number row whose DtlKey equals dtlKey, giving
        /// the number of serial numbers tied to one opening balance row. For example, ranges with
        /// Count 5 and 3 give 8, and no matching rows give 0. ItemSerialNoTable must already be
        /// loaded.
        /// </summary>
        public long GetSerialNumberCount(long dtlKey)
        {
            long count = 0;
            foreach (DataRow dr in ItemSerialNoTable.Select("DtlKey = " + dtlKey.ToString()))
            {
                count += Convert.ToInt64(dr["Count"]);
            }
            return count;
        }

        /// <summary>
        /// Protected and empty, so the settings fields are filled only when an instance comes
        /// through Create.
        /// </summary>
        protected StockItemMaintenance()
        {
        }

        /// <summary>
        /// Factory that picks the data access subclass by server type and then injects the settings
        /// shared by all methods.
        /// </summary>
        public static StockItemMaintenance Create(DBSetting dbSetting)
        {
            StockItemMaintenance itemMaintenance = null;
            // Only DBServerType.SQL produces an instance. Any other type goes to
            // dbSetting.ThrowServerTypeNotSupportedException instead of building one.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                itemMaintenance = new ItemMaintenanceSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The settings are assigned after construction because the constructor takes no
            // arguments. Each GetOrCreate call is given the same dbSetting.
            itemMaintenance.myDBSetting = dbSetting;
            itemMaintenance.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            itemMaintenance.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            itemMaintenance.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // This script object runs the OnNavigate hook in the View navigators, so a script can
            // change which item is shown next.
            itemMaintenance.myScriptObject = ScriptManager.CreateObject(dbSetting, "OldItemDataAccess");
            return itemMaintenance;
        }

        /// <summary>
        /// Clears every table in the DataSet and then disposes the DataSet. Because the fields hold
        /// the same tables, they are left empty afterwards.
        /// </summary>
        public void PrepareForDispose()
        {
            myItemDataSet.Clear();
            myItemDataSet.Dispose();
        }

        #region for confirm copy to new item

        /// <summary>
        /// This fills the tables with a copy of another item. The copy gets a new DocKey and
        /// creation stamp, and UOM and batch balances are reset.
        /// </summary>
        public void CopyToNewItem(DataSet aCopyItem, bool isIncludeOpeningBalance)
        {
            // BeginLoadData turns off notifications, index upkeep and constraint checks on every
            // table until the EndLoadData loop at the end. Rows can be filled in any order
            // meanwhile, and an exception partway through leaves the tables in load mode.
            foreach (DataTable dt in ItemDataSet.Tables)
            {
                dt.BeginLoadData();
            }

            // Ten tables are emptied before copying. The serial number table is not in this list
            // and keeps its rows.
            myItemTable.Clear();
            myItemUOMTable.Clear();
            myItemOpeningTable.Clear();
            myItemPriceTable.Clear();
            myItemPriceCustTable.Clear();
            myItemPriceSuppTable.Clear();
            myItemBatchTable.Clear();
            myItemReplacementTable.Clear();
            myItemSubCodeTable.Clear();
            myItemBOMTable.Clear();

            // Each registry.IncOne(new GlobalUniqueKey()) call below returns a new key, used for
            // the new DocKey and for every copied opening and price row.
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            // Copies every Item column by name from the first row of the source, including
            // ItemCode. The target table needs each source column, and the source Item table needs
            // at least one row.
            DataRow masterRow = myItemTable.NewRow();
            masterRow.BeginEdit();
            foreach (DataColumn column in aCopyItem.Tables["Item"].Columns)
            {
                masterRow[column.ColumnName] = aCopyItem.Tables["Item"].Rows[0][column.ColumnName];
            }

            // These three fields are overwritten after the column loop so the copy gets its own
            // DocKey and creation stamp rather than the source's.
            masterRow["DocKey"] = registry.IncOne(new GlobalUniqueKey());
            masterRow["CreatedTimeStamp"] = DateTime.Now;
            masterRow["CreatedUserID"] = myUserAuthentication.LoginUserID;
            masterRow.EndEdit();

            myItemTable.Rows.Add(masterRow);

            // Each source UOM row is copied except BalQty and RealCost. BalQty then starts at 0,
            // and RealCost keeps the new row's column default.
            foreach (DataRow seldr in aCopyItem.Tables["ItemUOM"].Select())
            {
                DataRow dr = myItemUOMTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["ItemUOM"].Columns)
                {
                    if (column.ColumnName != "BalQty" && column.ColumnName != "RealCost")
                    {
                        dr[column.ColumnName] = seldr[column.ColumnName];
                    }
                }
                dr["BalQty"] = 0;
                dr.EndEdit();
                myItemUOMTable.Rows.Add(dr);
            }

            // Opening balance rows are copied only when isIncludeOpeningBalance is true. Each
            // copied row gets a fresh ItemOpeningKey.
            if (isIncludeOpeningBalance)
            {
                foreach (DataRow seldr in aCopyItem.Tables["OpeningBalance"].Select())
                {
                    DataRow dr = myItemOpeningTable.NewRow();
                    dr.BeginEdit();
                    foreach (DataColumn column in aCopyItem.Tables["OpeningBalance"].Columns)
                    {
                        dr[column.ColumnName] = seldr[column.ColumnName];
                    }
                    dr["ItemOpeningKey"] = registry.IncOne(new GlobalUniqueKey());
                    dr.EndEdit();
                    myItemOpeningTable.Rows.Add(dr);
                }
            }

            // The general, customer and supplier price rows are all copied, and each row gets a
            // fresh ItemPriceKey so no key is shared with the source rows.
            foreach (DataRow seldr in aCopyItem.Tables["ItemPrice"].Select())
            {
                DataRow dr = myItemPriceTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["ItemPrice"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr.EndEdit();
                myItemPriceTable.Rows.Add(dr);
            }

            foreach (DataRow seldr in aCopyItem.Tables["CustomerItemPrice"].Select())
            {
                DataRow dr = myItemPriceCustTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["CustomerItemPrice"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr.EndEdit();
                myItemPriceCustTable.Rows.Add(dr);
            }

            foreach (DataRow seldr in aCopyItem.Tables["SupplierItemPrice"].Select())
            {
                DataRow dr = myItemPriceSuppTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["SupplierItemPrice"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr.EndEdit();
                myItemPriceSuppTable.Rows.Add(dr);
            }

            // Batch, BOM, replacement and sub-code rows are copied unchanged, including their
            // ItemCode, except that a batch's BalQty starts at 0. None of them has a generated key.
            foreach (DataRow seldr in aCopyItem.Tables["ItemBatch"].Select())
            {
                DataRow dr = myItemBatchTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["ItemBatch"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["BalQty"] = 0;
                dr.EndEdit();
                myItemBatchTable.Rows.Add(dr);
            }

            foreach (DataRow seldr in aCopyItem.Tables["ItemBom"].Select())
            {
                DataRow dr = myItemBOMTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["ItemBom"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr.EndEdit();
                myItemBOMTable.Rows.Add(dr);
            }

            foreach (DataRow seldr in aCopyItem.Tables["ItemReplacement"].Select())
            {
                DataRow dr = myItemReplacementTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["ItemReplacement"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr.EndEdit();
                myItemReplacementTable.Rows.Add(dr);
            }

            foreach (DataRow seldr in aCopyItem.Tables["ItemSubCode"].Select())
            {
                DataRow dr = myItemSubCodeTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aCopyItem.Tables["ItemSubCode"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr.EndEdit();
                myItemSubCodeTable.Rows.Add(dr);
            }

            // EndLoadData re-enables constraints, so a duplicate key or an orphaned detail row
            // created by the copy surfaces here as a constraint exception.
            foreach (DataTable dt in ItemDataSet.Tables)
            {
                dt.EndLoadData();
            }
        }

        /// <summary>
        /// Merges another item's data into the item already loaded while keeping its identity.
        /// Detail rows matched by their key columns are updated and the rest are inserted, all
        /// rebound to the current ItemCode. Opening and price rows are appended with new keys
        /// rather than matched. Existing rows that match nothing in the paste source are left as
        /// they are, except for the opening and price rows deleted when a single-UOM item changes
        /// its UOM.
        /// </summary>
        public void PasteFromItem(DataSet aPasteItem)
        {
            foreach (DataTable dt in ItemDataSet.Tables)
            {
                dt.BeginLoadData();
            }
            // The registry supplies a fresh key for every appended opening and price row below.
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            //Item
            DataRow masterRow = myItemTable.Rows[0];
            // The target is the first Item row, so an item must be loaded. DocKey,
            // CreatedTimeStamp, CreatedUserID and ItemCode are kept, and every other source column
            // overwrites the master.
            masterRow.BeginEdit();
            foreach (DataColumn column in aPasteItem.Tables["Item"].Columns)
            {
                if (column.ColumnName != "DocKey" && column.ColumnName != "CreatedTimeStamp" && column.ColumnName != "CreatedUserID" && column.ColumnName != "ItemCode")
                {
                    masterRow[column.ColumnName] = aPasteItem.Tables["Item"].Rows[0][column.ColumnName];
                }
            }
            masterRow.EndEdit();

            //Item UOM
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                // Without multi-UOM the item has one UOM row. The first row is overwritten from
                // the first source UOM row, keeping its own ItemCode, BalQty, RealCost and RowVer.
                DataRow dr = myItemUOMTable.Rows[0];
                dr.BeginEdit();
                foreach (DataColumn column in aPasteItem.Tables["ItemUOM"].Columns)
                {
                    if (column.ColumnName != "ItemCode" && column.ColumnName != "BalQty" && column.ColumnName != "RealCost" &&
                        column.ColumnName != "RowVer")
                    {
                        dr[column.ColumnName] = aPasteItem.Tables["ItemUOM"].Rows[0][column.ColumnName];
                    }
                }
                dr.EndEdit();

                // Applies only to a UOM row loaded from the database (not Added) whose UOM name
                // changed, compared case-insensitively. All existing opening and price rows are
                // then deleted because they refer to the old UOM. For example, PCS to pcs deletes
                // nothing, while PCS to BOX deletes them all. The pasted rows are appended after
                // this, so they remain.
                if (dr.RowState != DataRowState.Added && aPasteItem.Tables["ItemUOM"].Rows[0]["UOM"].ToString().ToUpper() != myItemUOMTable.Rows[0]["UOM", DataRowVersion.Original].ToString().ToUpper())
                {
                    foreach (DataRow deleteRow in myItemOpeningTable.Rows)
                    {
                        deleteRow.Delete();
                    }
                    foreach (DataRow deleteRow in myItemPriceTable.Rows)
                    {
                        deleteRow.Delete();
                    }
                    foreach (DataRow deleteRow in myItemPriceCustTable.Rows)
                    {
                        deleteRow.Delete();
                    }
                    foreach (DataRow deleteRow in myItemPriceSuppTable.Rows)
                    {
                        deleteRow.Delete();
                    }
                }
            }
            else
            {
                // With multi-UOM each source UOM is matched on (ItemCode, UOM), which needs
                // ItemUOM's primary key to be those two columns. A matched row keeps its own UOM,
                // Rate, BalQty and RealCost. An unmatched UOM is inserted with BalQty 0.
                foreach (DataRow seldr in aPasteItem.Tables["ItemUOM"].Rows)
                {
                    object[] keys = { myItemTable.Rows[0]["ItemCode"], seldr["UOM"] };
                    DataRow itemUOMRow = myItemUOMTable.Rows.Find(keys);
                    if (itemUOMRow != null) //existing uom need update
                    {
                        itemUOMRow.BeginEdit();

                        foreach (DataColumn column in aPasteItem.Tables["ItemUOM"].Columns)
                        {
                            if (column.ColumnName != "UOM" && column.ColumnName != "Rate" &&
                                column.ColumnName != "ItemCode" && column.ColumnName != "BalQty" &&
                                column.ColumnName != "RealCost")
                            {
                                itemUOMRow[column.ColumnName] = seldr[column.ColumnName];
                            }
                        }
                        itemUOMRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];

                        itemUOMRow.EndEdit();
                    }
                    else // new uom then insert
                    {
                        // New UOM rows take every pasted column except ItemCode, BalQty and
                        // RealCost, so unlike matched rows they also take the source Rate.
                        DataRow newItemUOMRow = myItemUOMTable.NewRow();
                        newItemUOMRow.BeginEdit();

                        foreach (DataColumn column in aPasteItem.Tables["ItemUOM"].Columns)
                        {
                            if (column.ColumnName != "ItemCode" && column.ColumnName != "BalQty" && column.ColumnName != "RealCost")
                            {
                                newItemUOMRow[column.ColumnName] = seldr[column.ColumnName];
                            }
                        }
                        newItemUOMRow["BalQty"] = 0;
                        newItemUOMRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                        newItemUOMRow.EndEdit();

                        myItemUOMTable.Rows.Add(newItemUOMRow);
                    }
                }
            }

            //Item Opening Balance
            foreach (DataRow seldr in aPasteItem.Tables["OpeningBalance"].Rows)
            {
                // Opening rows are appended without matching: each gets a new ItemOpeningKey and
                // the current ItemCode, so every paste adds another set of rows.
                DataRow dr = myItemOpeningTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aPasteItem.Tables["OpeningBalance"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemOpeningKey"] = registry.IncOne(new GlobalUniqueKey());
                dr["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                dr.EndEdit();
                myItemOpeningTable.Rows.Add(dr);
            }

            //Item Price
            foreach (DataRow seldr in aPasteItem.Tables["ItemPrice"].Rows)
            {
                // Price rows of all three kinds are appended the same way: a new ItemPriceKey, the
                // current ItemCode, and all other columns as pasted, with no matching against
                // existing rows.
                DataRow dr = myItemPriceTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aPasteItem.Tables["ItemPrice"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                dr.EndEdit();
                myItemPriceTable.Rows.Add(dr);
            }

            //Customer Item Price
            foreach (DataRow seldr in aPasteItem.Tables["CustomerItemPrice"].Rows)
            {
                DataRow dr = myItemPriceCustTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aPasteItem.Tables["CustomerItemPrice"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                dr.EndEdit();
                myItemPriceCustTable.Rows.Add(dr);
            }

            //Supplier Item Price
            foreach (DataRow seldr in aPasteItem.Tables["SupplierItemPrice"].Rows)
            {
                DataRow dr = myItemPriceSuppTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in aPasteItem.Tables["SupplierItemPrice"].Columns)
                {
                    dr[column.ColumnName] = seldr[column.ColumnName];
                }
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                dr.EndEdit();
                myItemPriceSuppTable.Rows.Add(dr);
            }

            //Item Batch
            foreach (DataRow seldr in aPasteItem.Tables["ItemBatch"].Rows)
            {
                // Batches are matched on (ItemCode, BatchNo) through the table's primary key. A
                // matched batch takes every pasted column except its key columns, BalQty included.
                // An unmatched one is inserted as a full copy under the current ItemCode.
                object[] keys = { myItemTable.Rows[0]["ItemCode"], seldr["BatchNo"] };
                DataRow itemBatchRow = myItemBatchTable.Rows.Find(keys);
                if (itemBatchRow != null)   //existing batch need edit
                {
                    itemBatchRow.BeginEdit();

                    foreach (DataColumn column in aPasteItem.Tables["ItemBatch"].Columns)
                    {
                        if (column.ColumnName != "BatchNo" && column.ColumnName != "ItemCode")
                        {
                            itemBatchRow[column.ColumnName] = seldr[column.ColumnName];
                        }
                    }
                    itemBatchRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];

                    itemBatchRow.EndEdit();
                }
                else
                {
                    //	New
                    DataRow drow = myItemBatchTable.NewRow();
                    drow.BeginEdit();

                    foreach (DataColumn column in aPasteItem.Tables["ItemBatch"].Columns)
                    {
                        drow[column.ColumnName] = seldr[column.ColumnName];
                    }
                    drow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];

                    drow.EndEdit();

                    myItemBatchTable.Rows.Add(drow);
                }
            }

            //Item BOM
            DataColumn[] thePrimKey = new DataColumn[2];
            // The BOM table gets a temporary primary key on (ItemCode, SubItemCode) so that
            // Rows.Find works. Assigning it throws if existing rows already repeat a pair.
            thePrimKey[0] = myItemBOMTable.Columns["ItemCode"];
            thePrimKey[1] = myItemBOMTable.Columns["SubItemCode"];
            myItemBOMTable.PrimaryKey = thePrimKey;

            foreach (DataRow seldr in aPasteItem.Tables["ItemBom"].Rows)
            {
                // A BOM line with the same sub item is updated in place. Otherwise a new line is
                // added with every pasted column, Seq included.
                object[] keys = { myItemTable.Rows[0]["ItemCode"], seldr["SubItemCode"] };
                DataRow itemBOMRow = myItemBOMTable.Rows.Find(keys);
                if (itemBOMRow != null) //existing item code need update
                {
                    itemBOMRow.BeginEdit();

                    foreach (DataColumn column in aPasteItem.Tables["ItemBom"].Columns)
                    {
                        if (column.ColumnName != "SubItemCode" && column.ColumnName != "ItemCode")
                        {
                            itemBOMRow[column.ColumnName] = seldr[column.ColumnName];
                        }
                    }
                    itemBOMRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];

                    itemBOMRow.EndEdit();
                }
                else
                {
                    //	New
                    DataRow newItemBOMRow = myItemBOMTable.NewRow();
                    newItemBOMRow.BeginEdit();

                    foreach (DataColumn column in aPasteItem.Tables["ItemBom"].Columns)
                    {
                        newItemBOMRow[column.ColumnName] = seldr[column.ColumnName];
                    }
                    newItemBOMRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                    newItemBOMRow.EndEdit();

                    myItemBOMTable.Rows.Add(newItemBOMRow);
                }
            }
            // Dropping the key again lets later rows repeat a pair, as the blank SubItemCode rows
            // from InitialItemBOM may.
            myItemBOMTable.PrimaryKey = null;


            //Item Replacement
            foreach (DataRow seldr in aPasteItem.Tables["ItemReplacement"].Rows)
            {
                // Replacements are matched on (ItemCode, ReplacementItemCode) and updated or
                // inserted like batches.
                object[] keys = { myItemTable.Rows[0]["ItemCode"], seldr["ReplacementItemCode"] };
                DataRow itemReplacementRow = myItemReplacementTable.Rows.Find(keys);
                if (itemReplacementRow != null) //existing replaced item code need update
                {
                    itemReplacementRow.BeginEdit();

                    foreach (DataColumn column in aPasteItem.Tables["ItemReplacement"].Columns)
                    {
                        if (column.ColumnName != "ReplacementItemCode" && column.ColumnName != "ItemCode")
                        {
                            itemReplacementRow[column.ColumnName] = seldr[column.ColumnName];
                        }
                    }
                    itemReplacementRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];

                    itemReplacementRow.EndEdit();
                }
                else
                {
                    //	New
                    DataRow replacementItemRow = myItemReplacementTable.NewRow();
                    replacementItemRow.BeginEdit();

                    foreach (DataColumn column in aPasteItem.Tables["ItemReplacement"].Columns)
                    {
                        replacementItemRow[column.ColumnName] = seldr[column.ColumnName];
                    }
                    replacementItemRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                    replacementItemRow.EndEdit();

                    myItemReplacementTable.Rows.Add(replacementItemRow);
                }
            }

            //Item SubCode
            foreach (DataRow seldr in aPasteItem.Tables["ItemSubCode"].Rows)
            {
                // A sub-code row holds only its two key columns, so a matched row has nothing to
                // update. Only missing sub-codes are added.
                object[] keys = { myItemTable.Rows[0]["ItemCode"], seldr["SubCode"] };
                DataRow itemSubCodeRow = myItemSubCodeTable.Rows.Find(keys);
                if (itemSubCodeRow == null) //sub code not found, insert it
                {
                    //	New
                    DataRow newItemSubCodeRow = myItemSubCodeTable.NewRow();
                    newItemSubCodeRow.BeginEdit();
                    newItemSubCodeRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                    newItemSubCodeRow["SubCode"] = seldr["SubCode"];
                    newItemSubCodeRow.EndEdit();

                    myItemSubCodeTable.Rows.Add(newItemSubCodeRow);
                }
            }

            // Leaving load mode re-checks constraints against the pasted rows.
            foreach (DataTable dt in ItemDataSet.Tables)
            {
                dt.EndLoadData();
            }
        }

        #endregion

        #region for UOM Update others about UOM data

        /// <summary>
        /// Makes toUOM a converted copy of fromUOM. Settings are copied straight across, weight and
        /// volume are scaled, and prices are rescaled through the base unit. With deleteOldData,
        /// the old toUOM price rows are deleted first. Then every price, customer price and
        /// supplier price row of fromUOM is cloned into toUOM with new keys. Both UOM rows must
        /// exist under itemCode.
        /// </summary>
        public void CopyFromUOM(string itemCode, string fromUOM, string toUOM, bool deleteOldData)
        {
            //copy data from ItemUOM to new ItemUOM
            object[] keysfrom = new object[] { itemCode, fromUOM };
            // The rates are the number of base units per UOM. They drive every conversion below.
            DataRow fromrow = myItemUOMTable.Rows.Find(keysfrom);
            decimal fromrate = Convert.ToDecimal(fromrow["Rate"]);

            object[] keysto = new object[] { itemCode, toUOM };
            DataRow torow = myItemUOMTable.Rows.Find(keysto);
            decimal torate = Convert.ToDecimal(torow["Rate"]);

            torow.BeginEdit();
            foreach (DataColumn column in fromrow.Table.Columns)
            {
                if (column.ColumnName == "MinQty" ||
                    column.ColumnName == "MaxQty" ||
                    column.ColumnName == "NormalLevel" ||
                    column.ColumnName == "ReOLevel" ||
                    column.ColumnName == "ReOQty" ||
                    column.ColumnName == "Shelf" ||
                    column.ColumnName == "FOCLevel" ||
                    column.ColumnName == "FOCQty" ||
                    column.ColumnName == "BonusPointQty" ||
                    column.ColumnName == "BonusPoint" ||
                    column.ColumnName == "WeightUOM" ||
                    column.ColumnName == "VolumeUOM" ||
                    column.ColumnName == "BarCode" ||
                    column.ColumnName == "LastUpdate")
                {
                    // Quantity levels, shelf, bonus, FOC, barcode and LastUpdate are copied
                    // unchanged, not converted by rate.
                    torow[column.ColumnName] = fromrow[column.ColumnName];
                }
                else if (column.ColumnName == "Weight" ||
                        column.ColumnName == "Volume")
                {
                    // Weight and Volume are multiplied by the target rate only, with no division
                    // by fromrate. For example, 0.5 becomes 6 when torate is 12. A null source
                    // leaves the target value as it was.
                    if (fromrow[column.ColumnName] != DBNull.Value)
                    {
                        torow[column.ColumnName] = Convert.ToDecimal(fromrow[column.ColumnName]) * torate;
                    }
                }
                else if (column.ColumnName == "Price" ||
                        column.ColumnName == "Price2" ||
                        column.ColumnName == "Cost" ||
                        column.ColumnName == "MinSalePrice" ||
                        column.ColumnName == "MaxSalePrice" ||
                        column.ColumnName == "MinPurchasePrice" ||
                        column.ColumnName == "MaxPurchasePrice")
                {
                    // A price of -1 is the blank marker set by InitialItemUOMNewRow. It and null
                    // are skipped, so the target keeps its own value. Other prices go through the
                    // base unit: 24 at rate 12 copied to rate 6 gives 24 / 12 * 6 = 12.
                    if (fromrow[column.ColumnName] != DBNull.Value &&
                        Convert.ToDecimal(fromrow[column.ColumnName]) != (decimal)-1)
                    {
                        torow[column.ColumnName] = Convert.ToDecimal(fromrow[column.ColumnName]) / fromrate * torate;
                    }
                }
            }
            torow.EndEdit();

            //delete old data of price book , purchase price book and sales price book
            if (deleteOldData)
            {
                // Deleting the old toUOM price rows before cloning means the clones replace them
                // instead of sitting beside them. The UOM text is escaped for the filter
                // expression.
                foreach (DataRow deleteRow in myItemPriceTable.Select("UOM = '" + StringHelper.ToSingleQuoteString(toUOM) + "'"))
                {
                    deleteRow.Delete();
                }
                foreach (DataRow deleteRow in myItemPriceCustTable.Select("UOM = '" + StringHelper.ToSingleQuoteString(toUOM) + "'"))
                {
                    deleteRow.Delete();
                }
                foreach (DataRow deleteRow in myItemPriceSuppTable.Select("UOM = '" + StringHelper.ToSingleQuoteString(toUOM) + "'"))
                {
                    deleteRow.Delete();
                }
            }

            //copy from  existing pricebook to new uom
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            // Select returns a fixed array, so rows added inside the loop are not visited. They
            // also carry toUOM and would not match anyway. Listed columns are copied, FixedPrice
            // and Price1 to Price4 are rescaled as above (Price1 10 at rate 1 to rate 12 gives
            // 120), and other columns keep their defaults.
            foreach (DataRow seldr in myItemPriceTable.Select("UOM = '" + StringHelper.ToSingleQuoteString(fromUOM) + "'"))
            {
                DataRow dr = myItemPriceTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in seldr.Table.Columns)
                {
                    if (column.ColumnName == "PriceCategory" ||
                        column.ColumnName == "AccNo" ||
                        column.ColumnName == "SuppCustItemCode" ||
                        column.ColumnName == "Ref" ||
                        column.ColumnName == "UseFixedPrice" ||
                        column.ColumnName == "Qty1" ||
                        column.ColumnName == "Qty2" ||
                        column.ColumnName == "Qty3" ||
                        column.ColumnName == "Qty4" ||
                        column.ColumnName == "BonusPointQty" ||
                        column.ColumnName == "FixedDetailDiscount" ||
                        column.ColumnName == "DetailDiscount1" ||
                        column.ColumnName == "DetailDiscount2" ||
                        column.ColumnName == "DetailDiscount3" ||
                        column.ColumnName == "DetailDiscount4" ||
                        column.ColumnName == "FOCLevel" ||
                        column.ColumnName == "FOCQty" ||
                        column.ColumnName == "BonusPointQty" ||
                        column.ColumnName == "BonusPoint" ||
                        column.ColumnName == "ItemCode" ||
                        column.ColumnName == "LastUpdate")
                    {
                        dr[column.ColumnName] = seldr[column.ColumnName];
                    }
                    else if (column.ColumnName == "FixedPrice" ||
                        column.ColumnName == "Price1" ||
                        column.ColumnName == "Price2" ||
                        column.ColumnName == "Price3" ||
                        column.ColumnName == "Price4")
                    {
                        if (seldr[column.ColumnName] != DBNull.Value)
                        {
                            dr[column.ColumnName] = Convert.ToDecimal(seldr[column.ColumnName]) / fromrate * torate;
                        }
                    }
                }
                dr["UOM"] = toUOM;
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr.EndEdit();
                myItemPriceTable.Rows.Add(dr);
            }

            // Customer price rows are cloned the same way, with CompanyName also copied from the
            // joined debtor data.
            foreach (DataRow seldr in myItemPriceCustTable.Select("UOM = '" + StringHelper.ToSingleQuoteString(fromUOM) + "'"))
            {
                DataRow dr = myItemPriceCustTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in seldr.Table.Columns)
                {
                    if (column.ColumnName == "PriceCategory" ||
                        column.ColumnName == "AccNo" ||
                        column.ColumnName == "SuppCustItemCode" ||
                        column.ColumnName == "Ref" ||
                        column.ColumnName == "UseFixedPrice" ||
                        column.ColumnName == "Qty1" ||
                        column.ColumnName == "Qty2" ||
                        column.ColumnName == "Qty3" ||
                        column.ColumnName == "Qty4" ||
                        column.ColumnName == "BonusPointQty" ||
                        column.ColumnName == "FixedDetailDiscount" ||
                        column.ColumnName == "DetailDiscount1" ||
                        column.ColumnName == "DetailDiscount2" ||
                        column.ColumnName == "DetailDiscount3" ||
                        column.ColumnName == "DetailDiscount4" ||
                        column.ColumnName == "FOCLevel" ||
                        column.ColumnName == "FOCQty" ||
                        column.ColumnName == "BonusPointQty" ||
                        column.ColumnName == "BonusPoint" ||
                        column.ColumnName == "ItemCode" ||
                        column.ColumnName == "LastUpdate" ||
                        column.ColumnName == "CompanyName")
                    {
                        dr[column.ColumnName] = seldr[column.ColumnName];
                    }
                    else if (column.ColumnName == "FixedPrice" ||
                        column.ColumnName == "Price1" ||
                        column.ColumnName == "Price2" ||
                        column.ColumnName == "Price3" ||
                        column.ColumnName == "Price4")
                    {
                        if (seldr[column.ColumnName] != DBNull.Value)
                        {
                            dr[column.ColumnName] = Convert.ToDecimal(seldr[column.ColumnName]) / fromrate * torate;
                        }
                    }
                }
                dr["UOM"] = toUOM;
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr.EndEdit();
                myItemPriceCustTable.Rows.Add(dr);
            }

            // Supplier price rows also keep CompanyName and CurrencyCode from the joined creditor
            // data.
            foreach (DataRow seldr in myItemPriceSuppTable.Select("UOM = '" + StringHelper.ToSingleQuoteString(fromUOM) + "'"))
            {
                DataRow dr = myItemPriceSuppTable.NewRow();
                dr.BeginEdit();
                foreach (DataColumn column in seldr.Table.Columns)
                {
                    if (column.ColumnName == "PriceCategory" ||
                        column.ColumnName == "AccNo" ||
                        column.ColumnName == "SuppCustItemCode" ||
                        column.ColumnName == "Ref" ||
                        column.ColumnName == "UseFixedPrice" ||
                        column.ColumnName == "Qty1" ||
                        column.ColumnName == "Qty2" ||
                        column.ColumnName == "Qty3" ||
                        column.ColumnName == "Qty4" ||
                        column.ColumnName == "BonusPointQty" ||
                        column.ColumnName == "FixedDetailDiscount" ||
                        column.ColumnName == "DetailDiscount1" ||
                        column.ColumnName == "DetailDiscount2" ||
                        column.ColumnName == "DetailDiscount3" ||
                        column.ColumnName == "DetailDiscount4" ||
                        column.ColumnName == "FOCLevel" ||
                        column.ColumnName == "FOCQty" ||
                        column.ColumnName == "BonusPointQty" ||
                        column.ColumnName == "BonusPoint" ||
                        column.ColumnName == "ItemCode" ||
                        column.ColumnName == "LastUpdate" ||
                        column.ColumnName == "CompanyName" ||
                        column.ColumnName == "CurrencyCode")
                    {
                        dr[column.ColumnName] = seldr[column.ColumnName];
                    }
                    else if (column.ColumnName == "FixedPrice" ||
                        column.ColumnName == "Price1" ||
                        column.ColumnName == "Price2" ||
                        column.ColumnName == "Price3" ||
                        column.ColumnName == "Price4")
                    {
                        if (seldr[column.ColumnName] != DBNull.Value)
                        {
                            dr[column.ColumnName] = Convert.ToDecimal(seldr[column.ColumnName]) / fromrate * torate;
                        }
                    }
                }
                dr["UOM"] = toUOM;
                dr["ItemPriceKey"] = registry.IncOne(new GlobalUniqueKey());
                dr.EndEdit();
                myItemPriceSuppTable.Rows.Add(dr);
            }
        }

        #endregion

        #region For constructor

        /// <summary>
        /// Puts the eleven loaded tables into a new DataSet and links them. DataTableCollection.Add
        /// throws if a table still belongs to another DataSet, so it relies on the tables being
        /// fresh or detached. NewItem and EditItem call it after the tables are loaded.
        /// </summary>
        public void CreateItemRelation()
        {
            myItemDataSet = new DataSet();
            myItemDataSet.Tables.Add(myItemTable);
            myItemDataSet.Tables.Add(myItemUOMTable);
            myItemDataSet.Tables.Add(myItemOpeningTable);
            myItemDataSet.Tables.Add(myItemPriceTable);
            myItemDataSet.Tables.Add(myItemPriceCustTable);
            myItemDataSet.Tables.Add(myItemPriceSuppTable);
            myItemDataSet.Tables.Add(myItemReplacementTable);
            myItemDataSet.Tables.Add(myItemSubCodeTable);
            myItemDataSet.Tables.Add(myItemBatchTable);
            myItemDataSet.Tables.Add(myItemBOMTable);
            myItemDataSet.Tables.Add(myItemSerialNoTable);

            // Relations are looked up by TableName, so the loaded tables must be named Item,
            // ItemUOM, OpeningBalance, ItemPrice, CustomerItemPrice, SupplierItemPrice, ItemBatch,
            // ItemBom, ItemReplacement and ItemSubCode. With constraints on, Item.ItemCode must be
            // unique and each detail ItemCode must match it, and by the default update rule a
            // changed ItemCode cascades to the details.
            DataColumn masterRelCol = myItemDataSet.Tables["Item"].Columns["ItemCode"];
            DataColumn detailRelCol1 = myItemDataSet.Tables["ItemUOM"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeItemUOM", masterRelCol, detailRelCol1, true);

            DataColumn detailRelCol2 = myItemDataSet.Tables["OpeningBalance"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeOpeningBalance", masterRelCol, detailRelCol2, true);

            DataColumn detailRelCol3 = myItemDataSet.Tables["ItemPrice"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeItemPrice", masterRelCol, detailRelCol3, true);

            DataColumn detailRelCol5 = myItemDataSet.Tables["CustomerItemPrice"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeCustomerItemPrice", masterRelCol, detailRelCol5, true);

            DataColumn detailRelCol6 = myItemDataSet.Tables["SupplierItemPrice"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeSupplierItemPrice", masterRelCol, detailRelCol6, true);

            DataColumn detailRelCol7 = myItemDataSet.Tables["ItemBatch"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeItemBatch", masterRelCol, detailRelCol7, true);

            DataColumn detailRelCol8 = myItemDataSet.Tables["ItemBom"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeItemBom", masterRelCol, detailRelCol8, true);

            DataColumn detailRelCol9 = myItemDataSet.Tables["ItemReplacement"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeItemReplacement", masterRelCol, detailRelCol9, true);

            DataColumn detailRelCol10 = myItemDataSet.Tables["ItemSubCode"].Columns["ItemCode"];
            myItemDataSet.Relations.Add("ItemCodeItemSubCode", masterRelCol, detailRelCol10, true);

            CreateItemUOMRelation();
        }

        /// <summary>
        /// Links ItemUOM.UOM to the UOM of opening and price rows. The constraint makes UOM alone
        /// unique within ItemUOM, and every non-null detail UOM must exist there. By the default
        /// cascade rule, renaming a UOM row renames its detail rows.
        /// </summary>
        private void CreateItemUOMRelation()
        {
            // ItemUOM.UOM is the parent column for all four relations below.
            DataColumn masterRelCol = myItemDataSet.Tables["ItemUOM"].Columns["UOM"];
            DataColumn detailRelCol = myItemDataSet.Tables["OpeningBalance"].Columns["UOM"];
            DataRelation relation = new DataRelation("UOMOpeningBalance", masterRelCol, detailRelCol, true);
            myItemDataSet.Relations.Add(relation);

            detailRelCol = myItemDataSet.Tables["ItemPrice"].Columns["UOM"];
            relation = new DataRelation("UOMItemPrice", masterRelCol, detailRelCol, true);
            myItemDataSet.Relations.Add(relation);

            detailRelCol = myItemDataSet.Tables["CustomerItemPrice"].Columns["UOM"];
            relation = new DataRelation("UOMCustomerItemPrice", masterRelCol, detailRelCol, true);
            myItemDataSet.Relations.Add(relation);

            detailRelCol = myItemDataSet.Tables["SupplierItemPrice"].Columns["UOM"];
            relation = new DataRelation("UOMSupplierItemPrice", masterRelCol, detailRelCol, true);
            myItemDataSet.Relations.Add(relation);
        }

        #endregion

        #region For UOM Tab functionality

        /// <summary>
        /// Writes the new code into every row of the nine detail tables. The serial number table
        /// and the Item row itself are not touched here.
        /// </summary>
        public void ItemCodeChanged(string itemCode)
        {
            //modify othe item related  code
            foreach (DataRow dr in myItemUOMTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemOpeningTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemPriceTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemPriceCustTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemPriceSuppTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemBatchTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemBOMTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemReplacementTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
            //modify othe item related  code
            foreach (DataRow dr in myItemSubCodeTable.Rows)
            {
                dr.BeginEdit();
                dr["ItemCode"] = itemCode;
                dr.EndEdit();
            }
        }

        /// <summary>
        /// Renames the UOM on the opening and price rows the views currently show, which after
        /// SubSubTabFilter are the old UOM's rows. Walking each view from its last index matters: a
        /// changed row no longer matches the filter and drops out, so a forward walk would skip
        /// rows.
        /// </summary>
        public void UOMChanged(string uom)
        {
            //modify othe item related  code
            for (int x = myItemOpeningView.Count - 1; x >= 0; x--)
            {
                myItemOpeningView[x].BeginEdit();
                myItemOpeningView[x]["UOM"] = uom;
                myItemOpeningView[x].EndEdit();
            }

            //modify othe item related  code
            for (int x = myItemPriceView.Count - 1; x >= 0; x--)
            {
                myItemPriceView[x].BeginEdit();
                myItemPriceView[x]["UOM"] = uom;
                myItemPriceView[x].EndEdit();
            }

            //modify othe item related  code
            for (int x = myItemPriceCustView.Count - 1; x >= 0; x--)
            {
                myItemPriceCustView[x].BeginEdit();
                myItemPriceCustView[x]["UOM"] = uom;
                myItemPriceCustView[x].EndEdit();
            }

            //modify othe item related  code
            for (int x = myItemPriceSuppView.Count - 1; x >= 0; x--)
            {
                myItemPriceSuppView[x].BeginEdit();
                myItemPriceSuppView[x]["UOM"] = uom;
                myItemPriceSuppView[x].EndEdit();
            }
        }

        #endregion

        #region For Database operation

        /// <summary>
        /// Resets every table to a single blank item built from registry defaults, with one UOM
        /// row. LoadData(null) is expected to supply empty tables with the schema.
        /// </summary>
        public void NewItem()
        {
            // After loading, the details are cleared before ItemUOM, and ItemUOM before Item, the
            // same child-before-parent order as the relations built later.
            LoadData(null);
            myItemOpeningTable.Clear();
            myItemPriceTable.Clear();
            myItemPriceCustTable.Clear();
            myItemPriceSuppTable.Clear();
            myItemBatchTable.Clear();
            myItemReplacementTable.Clear();
            myItemSubCodeTable.Clear();
            myItemBOMTable.Clear();
            myItemUOMTable.Clear();
            myItemTable.Clear();

            // ItemCode starts empty and is filled by the user. The new DocKey is allocated
            // immediately from the global key counter.
            DataRow newRow = myItemTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemCode"] = "";
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            newRow["DocKey"] = registry.IncOne(new GlobalUniqueKey());
            // The registry's default item group and type are used only when non-empty. Otherwise
            // the columns keep their defaults.
            string temp = registry.GetString(new ItemGroupID());
            if (temp.Length > 0)
            {
                newRow["ItemGroup"] = temp;
            }
            temp = registry.GetString(new ItemTypeID());
            if (temp.Length > 0)
            {
                newRow["ItemType"] = temp;
            }
            newRow["StockControl"] = Convert.BooleanToText(true);
            // A registry costing method outside 0 to 4 falls back to 1. For example, 7 becomes 1
            // and 3 stays 3.
            sbyte costingMethod = registry.GetSByte(new CYDETOR.TelroNex.RegistryID.CostingMethod());
            if (costingMethod < 0 || costingMethod > 4)
                costingMethod = 1;
            newRow["CostingMethod"] = costingMethod;
            // The registry default UOM fills the base, sales, purchase and report UOM, and later
            // the first ItemUOM row.
            temp = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultUOM());
            newRow["BaseUOM"] = temp;
            newRow["SalesUOM"] = temp;
            newRow["PurchaseUOM"] = temp;
            newRow["ReportUOM"] = temp;
            newRow["HasSerialNo"] = Convert.BooleanToText(false);
            newRow["HasBatchNo"] = Convert.BooleanToText(false);
            newRow["IsCalcBonusPoint"] = Convert.BooleanToText(true);

            newRow["DutyRate"] = 0;
            newRow["LastModified"] = DateTime.Now;
            newRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
            newRow["IsActive"] = Convert.BooleanToText(true);
            newRow["Discontinued"] = Convert.BooleanToText(false);
            newRow["BackOrderControl"] = Convert.BooleanToText(true);
            newRow["LastUpdate"] = 0;
            newRow["CreatedTimeStamp"] = DateTime.Now;
            newRow["CreatedUserID"] = myUserAuthentication.LoginUserID;
            if (newRow.Table.Columns.Contains("HasPromoter"))
                newRow["HasPromoter"] = Convert.BooleanToText(false);
            if (newRow.Table.Columns.Contains("AutoUOMConversion"))
                newRow["AutoUOMConversion"] = Convert.BooleanToText(true);
            newRow.EndEdit();
            myItemTable.Rows.Add(newRow);
            // The row was just added, so this is true. Serial rows are then loaded for the new
            // DocKey.
            if (myItemTable.Rows.Count > 0)
            {
                myItemSerialNoTable = LoadSerialNoData(Convert.ToInt64(myItemTable.Rows[0]["DocKey"]));
            }

            // Relations are built once the blank Item row exists. The UOM row added next has
            // ItemCode "" to match that row.
            CreateItemRelation();
            InitialItemUOMNewRow("", "", 1);
            // The UOM row was created with an empty UOM and is given the default UOM afterwards.
            // It is row 0 because ItemUOM was cleared above.
            myItemUOMTable.Rows[0]["UOM"] = temp;
        }

        /// <summary>
        /// Appends a UOM row with zero balance. CopyFromUOM and IsUOMModified treat the -1 price
        /// limits as unset.
        /// </summary>
        public void InitialItemUOMNewRow(string ItemCode, string uom, decimal rate)
        {
            DataRow newRow = myItemUOMTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemCode"] = ItemCode;
            newRow["UOM"] = uom;
            newRow["Rate"] = rate;
            newRow["BalQty"] = 0;
            newRow["MinSalePrice"] = -1;// show empty if -1
            newRow["MaxSalePrice"] = -1;// show empty if -1
            newRow["MinPurchasePrice"] = -1;// show empty if -1
            newRow["MaxPurchasePrice"] = -1;// show empty if -1
            newRow["LastUpdate"] = 0;
            newRow.EndEdit();
            myItemUOMTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends an opening balance row under a new global key. It gets quantity and cost 0 and
        /// is dated the day before the fiscal year start.
        /// </summary>
        public void InitialOBalNewRow(string ItemCode, object uom)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            GlobalUniqueKey key = new GlobalUniqueKey();
            long n = registry.IncOne(key);
            DataRow newRow = myItemOpeningTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemOpeningKey"] = n;
            newRow["ItemCode"] = ItemCode;
            newRow["UOM"] = uom;
            // With multi-location stock the user's main location is used. Otherwise the location
            // is the fixed text HQ.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                newRow["Location"] = myUserAuthentication.MainLocation;
            }
            else
            {
                newRow["Location"] = "HQ";
            }
            newRow["BatchNo"] = DBNull.Value;
            newRow["DocDate"] = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate.AddDays(-1);
            // Seq follows the last row of the opening view, so it counts only the rows the view
            // shows, in the view's order. For example, visible Seq 0, 1, 2 gives 3, and an empty
            // view gives 0.
            if (myItemOpeningView.Count == 0)
            {
                newRow["Seq"] = 0;
            }
            else
            {
                int n1 = Convert.ToInt32(myItemOpeningView[myItemOpeningView.Count - 1]["Seq"]);
                newRow["Seq"] = n1 + 1;
            }
            newRow["Qty"] = 0;
            newRow["Cost"] = 0;
            newRow["LastUpdate"] = 0;
            // The Guid column is optional and is set only when the table has it.
            if (newRow.Table.Columns.Contains("Guid"))
                newRow["Guid"] = System.Guid.NewGuid();
            newRow.EndEdit();
            myItemOpeningTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a general price book row with a new key, an empty price category, UseFixedPrice
        /// "T" and LastUpdate 0.
        /// </summary>
        public void InitialPriceBookNewRow(string ItemCode, object uom)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            GlobalUniqueKey key = new GlobalUniqueKey();
            long n = registry.IncOne(key);
            DataRow newRow = myItemPriceTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemPriceKey"] = n;
            newRow["ItemCode"] = ItemCode;
            newRow["UOM"] = uom;
            newRow["PriceCategory"] = "";
            newRow["UseFixedPrice"] = "T";
            newRow["LastUpdate"] = 0;
            newRow.EndEdit();
            myItemPriceTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a supplier price row with empty AccNo and CurrencyCode for the user to fill,
        /// under a new ItemPriceKey.
        /// </summary>
        public void InitialItemPriceSupp(string ItemCode, object uom)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            GlobalUniqueKey key = new GlobalUniqueKey();
            long n = registry.IncOne(key);
            DataRow newRow = myItemPriceSuppTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemPriceKey"] = n;
            newRow["ItemCode"] = ItemCode;
            newRow["UOM"] = uom;
            newRow["AccNo"] = "";
            newRow["CurrencyCode"] = "";
            newRow["UseFixedPrice"] = "T";
            newRow["LastUpdate"] = 0;
            newRow.EndEdit();
            myItemPriceSuppTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a customer price row with the same blank AccNo and CurrencyCode starting values
        /// and a new ItemPriceKey.
        /// </summary>
        public void InitialItemPriceCust(string ItemCode, object uom)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            GlobalUniqueKey key = new GlobalUniqueKey();
            long n = registry.IncOne(key);
            DataRow newRow = myItemPriceCustTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemPriceKey"] = n;
            newRow["ItemCode"] = ItemCode;
            newRow["UOM"] = uom;
            newRow["AccNo"] = "";
            newRow["CurrencyCode"] = "";
            newRow["UseFixedPrice"] = "T";
            newRow["LastUpdate"] = 0;
            newRow.EndEdit();
            myItemPriceCustTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a batch with an empty BatchNo and a zero balance. Batches have no generated key.
        /// </summary>
        public void InitialItemBatch(string itemCode)
        {
            DataRow newRow = myItemBatchTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemCode"] = itemCode;
            newRow["BatchNo"] = "";
            newRow["BalQty"] = 0;
            newRow.EndEdit();
            myItemBatchTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a replacement row with an empty replacement code and degree 0.
        /// </summary>
        public void InitialItemReplacement(string itemCode)
        {
            DataRow newRow = myItemReplacementTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemCode"] = itemCode;
            newRow["ReplacementItemCode"] = "";
            newRow["ReplacementDegree"] = 0;
            newRow.EndEdit();
            myItemReplacementTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a sub-code row with an empty SubCode.
        /// </summary>
        public void InitialItemSubCode(string itemCode)
        {
            DataRow newRow = myItemSubCodeTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemCode"] = itemCode;
            newRow["SubCode"] = "";
            newRow.EndEdit();
            myItemSubCodeTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Appends a BOM line with quantity 1, no overhead, and Seq one past the highest Seq among
        /// non-deleted rows.
        /// </summary>
        public void InitialItemBOM(string itemCode)
        {
            DataRow newRow = myItemBOMTable.NewRow();
            newRow.BeginEdit();
            newRow["ItemCode"] = itemCode;
            newRow["SubItemCode"] = "";
            newRow["Qty"] = 1;
            newRow["OverheadCost"] = 0;
            // Select() skips deleted rows. Sorting by Seq puts the highest last: rows with Seq 0,
            // 3, 1 give 4, and no rows give 0.
            if (myItemBOMTable.Select().Length == 0)
            {
                newRow["Seq"] = 0;
            }
            else
            {
                DataRow[] maxSeqRow = myItemBOMTable.Select("", "Seq");
                int n1 = Convert.ToInt32(maxSeqRow[maxSeqRow.Length - 1]["Seq"]);
                newRow["Seq"] = n1 + 1;
            }
            newRow.EndEdit();
            myItemBOMTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Loads an existing item, then its serial numbers, then builds the relations and renumbers
        /// the BOM when needed.
        /// </summary>
        public void EditItem(string itemCode)
        {
            LoadData(itemCode);
            // An item code with no Item row raises the localized not-found error before anything
            // else is built.
            if (myItemTable.Rows.Count == 0)
            {
                throw new AppException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemNotFound));
            }

            if (myItemTable.Rows.Count > 0)
            {
                myItemSerialNoTable = LoadSerialNoData(Convert.ToInt64(myItemTable.Rows[0]["DocKey"]));
            }

            CreateItemRelation();

            FixBomSequence();
        }

        /// <summary>
        /// Renumbers the BOM lines only when every line's Seq is -1 (an empty table changes
        /// nothing).
        /// </summary>
        private void FixBomSequence()
        {
            // renumber Seq when every BOM row still has Seq -1
            bool isSeqNeedFixInvalid = true;
            foreach (DataRow dr in myItemBOMTable.Rows)
            {
                if (Convert.ToInt32(dr["Seq"]) != -1)
                {
                    isSeqNeedFixInvalid = false;
                    break;
                }
            }
            // Lines are numbered 0, 1, 2 in table order, so -1, -1, -1 becomes 0, 1, 2. A table
            // such as -1, 5 is left as it is.
            if (isSeqNeedFixInvalid)
            {
                int seqNo = 0;
                foreach (DataRow dr in myItemBOMTable.Rows)
                {
                    dr.BeginEdit();
                    dr["Seq"] = seqNo++;
                    dr.EndEdit();
                }
            }
        }

        #endregion

        #region For dataview Filter

        /// <summary>
        /// Points all four views at one UOM. The value is escaped for the filter expression.
        /// UOMChanged, UOMDelete and InitialOBalNewRow rely on this filter to pick their rows.
        /// </summary>
        public void SubSubTabFilter(string uom)
        {
            myItemPriceView.RowFilter = "UOM = '" + StringHelper.ToSingleQuoteString(uom) + "'";
            myItemPriceCustView.RowFilter = "UOM = '" + StringHelper.ToSingleQuoteString(uom) + "'";
            myItemPriceSuppView.RowFilter = "UOM = '" + StringHelper.ToSingleQuoteString(uom) + "'";
            myItemOpeningView.RowFilter = "UOM = '" + StringHelper.ToSingleQuoteString(uom) + "'";
        }

        #endregion

        #region Check Modification
        /// <summary>
        /// True as soon as one row is added, deleted, detached or modified. An empty table or all
        /// Unchanged rows give false.
        /// </summary>
        public bool IsModified(DataTable dt1)
        {
            foreach (DataRow dr in dt1.Rows)
            {
                if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Deleted ||
                    dr.RowState == DataRowState.Detached || dr.RowState == DataRowState.Modified)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For a new item, the first row is compared with the values NewItem sets. It counts as
        /// unmodified only while the code is empty, the texts are null, the flags still read T or F
        /// as set, and each UOM field is empty or the registry default. For an existing item any
        /// row state change counts.
        /// </summary>
        public bool IsItemModified(DataTable dtblItem, bool isNew)
        {
            // Locally check is item master table info Modified
            if (isNew)
            {
                // The default UOM is read from the registry on each call, because a UOM field
                // equal to it still counts as untouched.
                string defaultUom = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultUOM()).ToString();
                DataRow dr = dtblItem.Rows[0];
                if (dr["ItemCode"].ToString() == "" && dr["Description"] == DBNull.Value &&
                    dr["Desc2"] == DBNull.Value && dr["FurtherDescription"] == DBNull.Value &&
                    dr["AssemblyCost"] == DBNull.Value && dr["LeadTime"] == DBNull.Value && dr["StockControl"].ToString() == "T" &&
                    dr["IsCalcBonusPoint"].ToString() == "T" && (dr["SalesUOM"].ToString().Length == 0 || dr["SalesUOM"].ToString() == defaultUom) &&
                    (dr["PurchaseUOM"].ToString().Length == 0 || dr["PurchaseUOM"].ToString() == defaultUom) &&
                    (dr["ReportUOM"].ToString().Length == 0 || dr["ReportUOM"].ToString() == defaultUom) && dr["HasSerialNo"].ToString() == "F" &&
                    dr["HasBatchNo"].ToString() == "F" && dr["Taxtype"] == DBNull.Value && dr["PurchaseTaxtype"] == DBNull.Value &&
                    dr["Note"] == DBNull.Value && dr["ImageFileName"] == DBNull.Value && dr["IsActive"].ToString() == "T")
                {
                    return false;
                }
                return true;
            }
            else
            {
                foreach (DataRow dr in dtblItem.Rows)
                {
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Deleted ||
                        dr.RowState == DataRowState.Detached || dr.RowState == DataRowState.Modified)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same idea for UOM rows. A new item with exactly one UOM row is compared field by field
        /// with InitialItemUOMNewRow's values. Otherwise any changed row state counts as modified.
        /// </summary>
        public bool IsUOMModified(DataTable dtblUOM, bool isNew)
        {
            // Locally check is UOM table info Modified
            if (dtblUOM.Rows.Count == 1 & isNew)
            {
                // The row counts as untouched only with an empty ItemCode, an empty or default
                // UOM, rate 1, all optional fields null and the four price limits still -1.
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                DataRow dr = dtblUOM.Rows[0];
                if (dr["ItemCode"].ToString() == "")
                {
                    if (dr["UOM"].ToString() == "" || dr["UOM"].ToString() == registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultUOM()).ToString())
                    {
                        if (Convert.ToDecimal(dr["Rate"]) == 1 && dr["Price"] == DBNull.Value &&
                            dr["Price2"] == DBNull.Value && dr["Shelf"] == DBNull.Value && 
                            dr["Cost"] == DBNull.Value && dr["RealCost"] == DBNull.Value && dr["MinQty"] == DBNull.Value && 
                            dr["MaxQty"] == DBNull.Value && dr["NormalLevel"] == DBNull.Value &&
                            dr["ReOLevel"] == DBNull.Value && dr["ReOQty"] == DBNull.Value && dr["Weight"] == DBNull.Value &&
                            dr["WeightUOM"] == DBNull.Value && dr["Volume"] == DBNull.Value && dr["VolumeUOM"] == DBNull.Value &&
                            dr["BarCode"] == DBNull.Value && Convert.ToDecimal(dr["MinSalePrice"]) == (decimal)-1 &&
                            Convert.ToDecimal(dr["MaxSalePrice"]) == (decimal)-1 && Convert.ToDecimal(dr["MinPurchasePrice"]) == (decimal)-1 &&
                            Convert.ToDecimal(dr["MaxPurchasePrice"]) == (decimal)-1 && dr["FOCLevel"] == DBNull.Value && dr["FOCQty"] == DBNull.Value &&
                            dr["BonusPointQty"] == DBNull.Value && dr["BonusPoint"] == DBNull.Value)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                foreach (DataRow dr in dtblUOM.Rows)
                {
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Deleted ||
                        dr.RowState == DataRowState.Detached || dr.RowState == DataRowState.Modified)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region private operation

        /// <summary>
        /// With op "add" the LastUpdate counter of each Modified row goes up by one, and any other
        /// op lowers it by one. For example, 4 becomes 5, and the reverse call brings it back to 4.
        /// Rows in other states are left alone.
        /// </summary>
        protected void LastUpdate(DataTable dt1, string op)
        {
            if (op.Equals("add"))
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        dr.BeginEdit();
                        dr["LastUpdate"] = int.Parse(dr["LastUpdate"].ToString()) + 1;
                        dr.EndEdit();
                    }
                }
            }
            else
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        dr.BeginEdit();
                        dr["LastUpdate"] = int.Parse(dr["LastUpdate"].ToString()) - 1;
                        dr.EndEdit();
                    }
                }
            }
        }

        #endregion

        #region Delete UOM all relevant

        /// <summary>
        /// Deletes the opening and price rows the views currently show, which after SubSubTabFilter
        /// are one UOM's rows. Each view is walked from its end because deleted rows leave it and
        /// shift later indices.
        /// </summary>
        public void UOMDelete(string uom)
        {
            // delete opening
            for (int x = myItemOpeningView.Count - 1; x >= 0; x--)
            {
                myItemOpeningView[x].Delete();
            }

            //delete ItemPrice
            for (int x = myItemPriceView.Count - 1; x >= 0; x--)
            {
                myItemPriceView[x].Delete();
            }

            //Delete CustomerItemPrice
            for (int x = myItemPriceCustView.Count - 1; x >= 0; x--)
            {
                myItemPriceCustView[x].Delete();
            }

            //Delte Supplier Item Price
            for (int x = myItemPriceSuppView.Count - 1; x >= 0; x--)
            {
                myItemPriceSuppView[x].Delete();
            }
        }
        #endregion

        #region Update Bom Cost

        /// <summary>
        /// Computes the assembled cost as assemblyCost plus, for each live BOM line, sub item cost
        /// times Qty plus OverheadCost. It writes rate times that total as each UOM's Cost and
        /// returns the total rounded as a cost. Example: 5 + 2 × 3 + 1 = 12, and a UOM at rate 12
        /// gets 144.
        /// </summary>
        public decimal UpdateBOMCost(decimal assemblyCost)
        {
            string itemCodeList = "";
            bool hasSubItemCode = true;
            // Builds parameter names from row indexes, skipping deleted lines and blank sub items.
            // Rows 0 and 2 give "@SubItemCode0, @SubItemCode2". The list goes to
            // QuerySubItemCodeCost together with the BOM table.
            for (int x = 0; x < myItemBOMTable.Rows.Count; x++)
            {
                if (myItemBOMTable.Rows[x].RowState != DataRowState.Deleted && myItemBOMTable.Rows[x]["SubItemCode"].ToString().Length != 0)
                {
                    if (hasSubItemCode)
                    {
                        itemCodeList = "@SubItemCode" + x;
                        hasSubItemCode = false;
                    }
                    else
                    {
                        itemCodeList = itemCodeList + ", @SubItemCode" + x;
                    }
                }
            }

            decimal totalCost = assemblyCost;
            if (itemCodeList != "")
            {
                // need join with current table to get cost
                DataTable subItemCodeCostTable = QuerySubItemCodeCost(itemCodeList, myItemBOMTable);
                // Each sub item code of a counted line must appear in the returned table, since
                // its first match is read. A null cost counts as 0.
                foreach (DataRow dr in myItemBOMTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr["SubItemCode"].ToString().Length != 0)
                    {
                        DataRow[] rtrnDrs = subItemCodeCostTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(dr["SubItemCode"].ToString()) + "'");
                        decimal itemCost;
                        if (rtrnDrs[0]["Cost"] is DBNull)
                        {
                            itemCost = 0;
                        }
                        else
                        {
                            itemCost = Convert.ToDecimal(rtrnDrs[0]["Cost"]);
                        }
                        totalCost += itemCost * Convert.ToDecimal(dr["Qty"]) + Convert.ToDecimal(dr["OverHeadCost"]);
                    }
                }
            }

            // UOM costs get the unrounded total, while the return value is rounded. Select() skips
            // deleted UOM rows.
            foreach (DataRow dr in ItemUOMTable.Select())
            {
                dr["Cost"] = Convert.ToDecimal(dr["Rate"]) * totalCost;
            }

            return ((BaseDecimalSetting)DecimalSetting.GetOrCreate(myDBSetting)).RoundCost(totalCost);
        }

        #endregion

        #region Post to Stock Costing

        /// <summary>
        /// Sends every live opening balance row to stock costing as one transaction of type OB
        /// under the item's DocKey. Keys that are out of order are first reassigned, and their
        /// serial rows are moved with them.
        /// </summary>
        protected void PostToStockCosting(DBSetting newDBSetting)
        {
            long docKey = Convert.ToInt64(myItemTable.Rows[0]["DocKey"]);
            StockTrans item = new StockTrans(newDBSetting, "OB", docKey);

            // Select with an empty filter skips deleted rows. The sort order matches the order
            // used for reassigned keys.
            DataRow[] dtRows = myItemOpeningTable.Select("", "UOM, Location, BatchNo, Seq");

            // Detect key duplicates
            bool hasDuplicates = false;
            // A key smaller than the one before it in this order triggers renumbering. Keys 10,
            // 12, 11 trigger it, and 10, 11, 12 do not.
            long prevKey = -1;
            foreach (DataRow dr in dtRows)
            {
                long newID = Convert.ToInt64(dr["ItemOpeningKey"]);
                if (newID < prevKey)
                {
                    hasDuplicates = true;
                    break;
                }
                prevKey = newID;
            }

            // Process dupilcates deduplicating of keys
            if (hasDuplicates)
            {
                // Every sorted row gets a new global key in turn. Serial rows pointing at the old
                // key (or with a null DtlKey when the old key was empty) are moved to the new one,
                // so they stay attached.
                DBRegistry dbRegistry = DBRegistry.Create(newDBSetting);
                GlobalUniqueKey dbRegOpeningKey = new GlobalUniqueKey();
                foreach (DataRow dr in dtRows)
                {
                    long oldDrKey = -1;
                    // remember the key belongs to old SN
                    if (dr["ItemOpeningKey"].ToString().Trim().Length != 0)
                    {
                        oldDrKey = Convert.ToInt64(dr["ItemOpeningKey"]);
                    }

                    dr.BeginEdit();
                    dr["ItemOpeningKey"] = dbRegistry.IncOne(dbRegOpeningKey);
                    dr.EndEdit();
                    //Update expired SN information.
                    //SO: Originalkey are unvalid, update to the new key.
                    string drFilter;
                    if (oldDrKey > -1)
                    {
                        drFilter = "DtlKey = " + oldDrKey;
                    }
                    else
                    {
                        drFilter = "DtlKey IS NULL";
                    }
                    foreach (DataRow dtRow in myItemSerialNoTable.Select(drFilter))
                    {
                        dtRow.BeginEdit();
                        dtRow["DtlKey"] = dr["ItemOpeningKey"];
                        dtRow.EndEdit();
                    }
                }
            }

            // Start Post to new Stock Costing table

            foreach (DataRow dr in dtRows)
            {
                // With basic multi-UOM on and advanced off, a row in a non-base UOM is posted in
                // the base UOM (the Rate 1 row) as Qty × rate at Cost / rate. For example, 2 BOX
                // at rate 12 costing 24 posts 24 units at 2. Otherwise rows post as entered. The
                // row's UOM must exist in ItemUOM.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
                {
                    DataRow[] drsuom = myItemUOMTable.Select(string.Format("UOM = '{0}'", StringHelper.ToSingleQuoteString(dr["UOM"].ToString()))); // Find UOM infor about rate
                    if (Convert.ToDecimal(drsuom[0]["Rate"]) == 1)//Normal Uom return false
                    {
                        AddNormalUomTransaction(Convert.ToDateTime(dr["DocDate"]), item, dr);
                    }
                    else
                    {
                        // Converted rows need an ItemUOM row with Rate 1, whose UOM becomes the
                        // posted unit.
                        DataRow[] drs1 = myItemUOMTable.Select(string.Format("Rate = 1"));// Find Rate = 1   base UOM infor for transaction conversion  
                        item.Add(Convert.ToInt64(dr["ItemOpeningKey"]), System.Convert.ToString(dr["ItemCode"]), System.Convert.ToString(drs1[0]["UOM"]), System.Convert.ToString(dr["Location"]), dr["BatchNo"], dr["ProjNo"], dr["DeptNo"], Convert.ToDateTime(dr["DocDate"]), Convert.ToDecimal(dr["Qty"]) * Convert.ToDecimal(drsuom[0]["Rate"]), Convert.ToDecimal(dr["Cost"]) / Convert.ToDecimal(drsuom[0]["Rate"]), 0);
                    }
                }
                else
                {
                    AddNormalUomTransaction(Convert.ToDateTime(dr["DocDate"]), item, dr);
                }
            }
            // All lines are handed to stock costing together, after every row has been added.
            StockCosting.Create(newDBSetting).Add(item);
        }

        /// <summary>
        /// Posts one opening row unchanged: its key, code, UOM, location, batch, project,
        /// department, quantity and cost, dated openingDate.
        /// </summary>
        private static void AddNormalUomTransaction(DateTime openingDate, StockTrans stockTrans, DataRow dtRow)
        {
            stockTrans.Add(Convert.ToInt64(dtRow["ItemOpeningKey"]), System.Convert.ToString(dtRow["ItemCode"]), System.Convert.ToString(dtRow["UOM"]), System.Convert.ToString(dtRow["Location"]), dtRow["BatchNo"], dtRow["ProjNo"], dtRow["DeptNo"], openingDate, Convert.ToDecimal(dtRow["Qty"]), Convert.ToDecimal(dtRow["Cost"]), 0);
        }

        /// <summary>
        /// Removes the item's OB stock costing entries under docKey.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove("OB", docKey);
        }

        #endregion

        #region Check

        /// <summary>
        /// Deletes every opening row whose Qty is 0, after first deleting the serial rows attached
        /// to it by DtlKey. Select returns a fixed array, so deleting while looping does not
        /// disturb it.
        /// </summary>
        protected void CheckOpeningBalanceNotEqualZero()
        {
            DataRow[] itemOpeningRows = ItemOpeningTable.Select();
            for (int i = itemOpeningRows.Length - 1; i >= 0; i--)
            {
                DataRow itemOpeningRow = itemOpeningRows[i];
                if (Convert.ToDecimal(itemOpeningRow["Qty"]) == 0)
                {
                    DataRow[] rowsSN = ItemSerialNoTable.Select("DtlKey = " + itemOpeningRow["ItemOpeningKey"]);
                    for (int j = rowsSN.Length - 1; j >= 0; j--)
                    {
                        rowsSN[j].Delete();
                    }
                    itemOpeningRow.Delete();
                }
            }
        }

        /// <summary>
        /// Items without serial numbers skip the check. A null mismatch table, or no handler
        /// attached, lets the caller continue. A handler returning false throws AbortException.
        /// </summary>
        protected void CheckSerialNumberQuantityNotMatch()
        {
            if (!Convert.TextToBoolean(myItemTable.Rows[0]["HasSerialNo"]))
            {
                return;
            }
            DataTable dt = GetSerialNumberNotMatchTable();
            if (dt != null && ConfirmSerialNumberQuantityNotMatchEvent != null)
            {
                if (!ConfirmSerialNumberQuantityNotMatchEvent(myDBSetting, dt))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// Returns one row for each current opening row whose serial count differs from its
        /// quantity in base units, or null when all agree. The result columns are untyped, so
        /// values are stored as text.
        /// </summary>
        private DataTable GetSerialNumberNotMatchTable()
        {
            DataTable dtSN = myItemSerialNoTable;
            DataTable dtOB = myItemOpeningTable;

            DataTable dtRtn = new DataTable();
            dtRtn.Columns.Add("ItemCode");
            dtRtn.Columns.Add("UOM");
            dtRtn.Columns.Add("Location");
            dtRtn.Columns.Add("BatchNo");
            dtRtn.Columns.Add("Qty");
            dtRtn.Columns.Add("SNQty");

            foreach (DataRow dr in dtOB.Select("", "ItemCode, UOM, Location, BatchNo, Seq", DataViewRowState.CurrentRows))
            {
                // The serial count is the sum of Count over serial rows whose DtlKey is this row's
                // ItemOpeningKey.
                long qty = Convert.ToInt64(dtSN.Compute("Sum(Count)", "DtlKey = " + dr["ItemOpeningKey"].ToString()));
                decimal rate = 1;
                // The rate comes from the row's UOM and defaults to 1 when no ItemUOM row matches.
                DataRow itemUom = myItemUOMTable.Rows.Find(new object[] { dr["ItemCode"].ToString(), dr["UOM"].ToString() });
                if (itemUom != null)
                {
                    rate = Convert.ToDecimal(itemUom["Rate"]);
                }

                // Quantity is converted to base units, rounded and made positive. For example, Qty
                // -2 in a UOM of rate 12 gives 24, so 20 serial numbers produce a mismatch row
                // with Qty 24 and SNQty 20.
                long backupQty = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(rate * Convert.ToDecimal(dr["Qty"])));
                if (backupQty < 0)
                {
                    backupQty = -backupQty;
                }

                if (backupQty != qty)
                {
                    DataRow drRtn = dtRtn.NewRow();
                    drRtn["ItemCode"] = dr["ItemCode"];
                    drRtn["UOM"] = dr["UOM"];
                    drRtn["Location"] = dr["Location"];
                    drRtn["BatchNo"] = dr["BatchNo"];
                    drRtn["Qty"] = backupQty;
                    drRtn["SNQty"] = qty;
                    dtRtn.Rows.Add(drRtn);
                }
            }

            if (dtRtn.Rows.Count == 0)
            {
                return null;
            }

            return dtRtn;
        }

        #endregion

        #region Serial Number Operations

        /// <summary>
        /// Syncs serial number ranges with the opening balance rows through a helper for document
        /// type OB. Added ranges are posted. Changed ranges or changed opening rows are updated.
        /// Deleted ranges, and ranges under deleted opening rows, are removed.
        /// </summary>
        public void PostToSerialNumber(DBSetting dbSetting)
        {
            SerialNumberHelper snHelper = new SerialNumberHelper(dbSetting, "OB");

            // Rows still in the table are handled by the first branch and deleted ones by the
            // second. Detached rows are skipped.
            foreach (DataRow rOBal in myItemOpeningTable.Rows)
            {
                if (rOBal.RowState != DataRowState.Deleted && rOBal.RowState != DataRowState.Detached)
                {
                    DataRow[] snList = myItemSerialNoTable.Select("DtlKey = " + rOBal["ItemOpeningKey"].ToString());

                    if (snList != null && snList.Length > 0)
                    {
                        foreach (DataRow rSN in snList)
                        {
                            // A new range is posted, and its TransKey is read back into the row.
                            if (rSN.RowState == DataRowState.Added)
                            {
                                AddSerialNo(rOBal, rSN, snHelper, dbSetting);
                            }
                            else if (rSN.RowState == DataRowState.Modified)
                            {
                                // If dtlKey changed then update all related SN to the new value, remove from inventory, then add them again.
                                // Every SN is modified because SNTrans uses original dtlKey
                                if (Convert.ToInt64(rOBal["ItemOpeningKey", DataRowVersion.Current]) != Convert.ToInt64(rOBal["ItemOpeningKey", DataRowVersion.Original]))
                                {
                                    // When the opening key changed, the range is taken out under
                                    // the original key and posted again under the new one, because
                                    // the stored transaction still refers to the original key.
                                    UpdateDeletedSerialNo(rOBal, new DataRow[] { rSN }, snHelper);
                                    AddSerialNo(rOBal, rSN, snHelper, dbSetting);
                                    continue;
                                }

                                // With the key unchanged, the range is updated only if its from or
                                // to number, dates, remarks or note differ from the original
                                // values.
                                if ((rSN["FromSerialNo", DataRowVersion.Original].ToString() != rSN["FromSerialNo", DataRowVersion.Current].ToString() || rSN["ToSerialNo", DataRowVersion.Original].ToString() != rSN["ToSerialNo", DataRowVersion.Current].ToString())
                                    || !rSN["ManufacturedDate", DataRowVersion.Original].Equals(rSN["ManufacturedDate", DataRowVersion.Current])
                                    || !rSN["ExpiryDate", DataRowVersion.Original].Equals(rSN["ExpiryDate", DataRowVersion.Current])
                                    || !rSN["LastSalesDate", DataRowVersion.Original].Equals(rSN["LastSalesDate", DataRowVersion.Current])
                                    || rSN["Remarks", DataRowVersion.Original].ToString() != rSN["Remarks", DataRowVersion.Current].ToString()
                                    || rSN["Note", DataRowVersion.Original].ToString() != rSN["Note", DataRowVersion.Current].ToString())
                                {
                                    UpdateSerialNumber(snHelper, rOBal, rSN);
                                }
                            }
                            else if (rSN.RowState == DataRowState.Unchanged && rOBal.RowState == DataRowState.Modified)
                            {
                                // An untouched range under a modified opening row is still
                                // updated, so changes to location, batch, cost or date reach it.
                                UpdateSerialNumber(snHelper, rOBal, rSN);
                            }
                        }
                    }
                    // For deleted rows the filter is checked against their original values, so
                    // this finds ranges removed under the row's current key.
                    DataRow[] deletedSN = myItemSerialNoTable.Select("DtlKey = " + rOBal["ItemOpeningKey"].ToString(), "", DataViewRowState.Deleted);
                    UpdateDeletedSerialNo(rOBal, deletedSN, snHelper);
                }
                else if (rOBal.RowState == DataRowState.Deleted)
                {
                    // Delete SN with parent DtlKey deleted
                    DataRow[] deletedSN = myItemSerialNoTable.Select("DtlKey = " + rOBal["ItemOpeningKey", DataRowVersion.Original].ToString(), "", DataViewRowState.Deleted);
                    // Under a deleted opening row, both deleted ranges and ones still present are
                    // removed, each found by the row's original key.
                    UpdateDeletedSerialNo(rOBal, deletedSN, snHelper);

                    deletedSN = myItemSerialNoTable.Select("DtlKey = " + rOBal["ItemOpeningKey", DataRowVersion.Original].ToString());
                    UpdateDeletedSerialNo(rOBal, deletedSN, snHelper);
                }
            }
        }

        /// <summary>
        /// Updates one posted range. The new details come from current values. The old details come
        /// from original values, taken from both rows when the opening row is modified, and from
        /// the range alone when it is unchanged. If the opening Qty flips sign, the range is taken
        /// out and posted again. Otherwise it is updated in place.
        /// </summary>
        private void UpdateSerialNumber(SerialNumberHelper snHelper, DataRow rOBal, DataRow rSN)
        {
            SerialNumberInfo snNew = new SerialNumberInfo(rOBal["ItemCode"].ToString(), rOBal["BatchNo"].ToString(), rOBal["Location"].ToString(), rSN["Remarks"].ToString(),
                Convert.ToDBDateTime(rSN["ManufacturedDate"]), Convert.ToDBDateTime(rSN["ExpiryDate"]), Convert.ToDBDateTime(rSN["LastSalesDate"]), Convert.ToInt64(myItemTable.Rows[0]["DocKey"]),
                Convert.ToInt64(rOBal["ItemOpeningKey"]), DBNull.Value, Convert.ToGuid(rSN["Guid"]),
                rSN["Note"].ToString(),
                Convert.ToDBDecimal(rOBal["Cost"]), Convert.ToDBDateTime(rOBal["DocDate"]), true);

            SerialNumberInfo snInfoOld = null;

            // A positive Qty posts serial numbers as an increase, and zero or negative as the
            // reverse.
            bool isIncrease = Convert.ToDecimal(rOBal["Qty"]) > 0;
            bool isDeleteOriginal = false;
            if (rOBal.RowState == DataRowState.Modified)
            {
                snInfoOld = new SerialNumberInfo(rOBal["ItemCode", DataRowVersion.Original].ToString(), rOBal["BatchNo", DataRowVersion.Original].ToString(), rOBal["Location", DataRowVersion.Original].ToString(),
                    rSN["Remarks", DataRowVersion.Original].ToString(),
                    Convert.ToDBDateTime(rSN["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["LastSalesDate", DataRowVersion.Original]),
                    Convert.ToInt64(myItemTable.Rows[0]["DocKey"]), Convert.ToInt64(rOBal["ItemOpeningKey", DataRowVersion.Original]), DBNull.Value, Convert.ToGuid(rSN["Guid", DataRowVersion.Original]),
                    rSN["Note", DataRowVersion.Original].ToString(),
                    Convert.ToDBDecimal(rOBal["Cost", DataRowVersion.Original]), Convert.ToDBDateTime(rOBal["DocDate", DataRowVersion.Original]), true);

                // A sign change means the original and new directions differ. For example, Qty 5
                // changed to -5 takes the remove-and-repost path, while 5 changed to 3 updates in
                // place.
                isDeleteOriginal = (Convert.ToDecimal(rOBal["Qty", DataRowVersion.Original]) > 0) != isIncrease;
            }
            else if (rOBal.RowState == DataRowState.Unchanged)
            {
                // For an unchanged opening row only the range has changed, so the opening fields
                // are read at their current values.
                snInfoOld = new SerialNumberInfo(rOBal["ItemCode"].ToString(), rOBal["BatchNo"].ToString(), rOBal["Location"].ToString(),
                    rSN["Remarks", DataRowVersion.Original].ToString(),
                    Convert.ToDBDateTime(rSN["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rSN["LastSalesDate", DataRowVersion.Original]),
                    Convert.ToInt64(myItemTable.Rows[0]["DocKey"]), Convert.ToInt64(rOBal["ItemOpeningKey"]), DBNull.Value, Convert.ToGuid(rSN["Guid", DataRowVersion.Original]),
                    rSN["Note", DataRowVersion.Original].ToString(),
                    Convert.ToDBDecimal(rOBal["Cost"]), Convert.ToDBDateTime(rOBal["DocDate"]), true);
            }

            // The in-place path hands both original and current from/to numbers to UpdateSNRange
            // under the existing TransKey.
            if (!isDeleteOriginal)
            {
                snHelper.UpdateSNRange(Convert.ToInt64(rSN["TransKey"]), rSN["FromSerialNo", DataRowVersion.Original].ToString(), rSN["FromSerialNo", DataRowVersion.Current].ToString(), rSN["ToSerialNo", DataRowVersion.Original].ToString(), rSN["ToSerialNo", DataRowVersion.Current].ToString(),
                    false, false, true,
                    isIncrease, snNew, snInfoOld);
            }
            else
            {
                // The old range is managed with the opposite of its original direction, the new
                // range with the new direction, and then the transaction is repointed to the new
                // range.
                bool isDeleteOriginalIncrease = Convert.ToDecimal(rOBal["Qty", DataRowVersion.Original]) > 0;
                snHelper.ManageSNRange(
                    rSN["FromSerialNo", DataRowVersion.Original].ToString(), rSN["ToSerialNo", DataRowVersion.Original].ToString(), snInfoOld,
                    !isDeleteOriginalIncrease,
                    false, false, false,
                    true);
                snHelper.ManageSNRange(
                    rSN["FromSerialNo"].ToString(), rSN["ToSerialNo"].ToString(), snNew,
                    isIncrease,
                    false, false, false,
                    true);
                snHelper.UpdateSNTrans(Convert.ToInt64(rSN["TransKey"]), rSN["FromSerialNo"].ToString(), rSN["ToSerialNo"].ToString(), snNew, false);
            }
        }

        /// <summary>
        /// Posts a new range for an opening row, with the direction taken from the sign of Qty.
        /// </summary>
        private void AddSerialNo(DataRow rOBal, DataRow rSN, SerialNumberHelper snHelper, DBSetting dbSetting)
        {
            SerialNumberInfo sn = new SerialNumberInfo(rOBal["ItemCode"].ToString(), rOBal["BatchNo"].ToString(), rOBal["Location"].ToString(), rSN["Remarks"].ToString(),
                Convert.ToDBDateTime(rSN["ManufacturedDate"]), Convert.ToDBDateTime(rSN["ExpiryDate"]), Convert.ToDBDateTime(rSN["LastSalesDate"]), Convert.ToInt64(myItemTable.Rows[0]["DocKey"]),
                Convert.ToInt64(rOBal["ItemOpeningKey"]), DBNull.Value, Convert.ToGuid(rSN["Guid"]),
                rSN["Note"].ToString(),
                Convert.ToDBDecimal(rOBal["Cost"]), Convert.ToDBDateTime(rOBal["DocDate"]), true);

            bool isIncrease = Convert.ToDecimal(rOBal["Qty"]) > 0;
            snHelper.ManageSNRange(rSN["FromSerialNo"].ToString(), rSN["ToSerialNo"].ToString(),
                sn, isIncrease, false, false, true, true);

            // Looks up the transaction just written by FromSerialNo, DtlKey and DocKey and stores
            // its TransKey in the range row. UpdateSerialNumber and UpdateDeletedSerialNo address
            // it by that key. If nothing is found, TransKey stays as it was.
            object obj = dbSetting.ExecuteScalar("SELECT TransKey FROM SerialNoTrans WHERE FromSerialNo=? AND DtlKey=? AND DocKey=?", rSN["FromSerialNo"].ToString(), sn.DtlKey, sn.DocKey);
            if (obj != null)
            {
                rSN["TransKey"] = Convert.ToInt64(obj);
            }
        }

        /// <summary>
        /// Removes each given range using only original values, so it works on deleted rows. Cost
        /// and date are passed as DBNull.
        /// </summary>
        private void UpdateDeletedSerialNo(DataRow rOBal, DataRow[] rSNListDeleted, SerialNumberHelper snHelper)
        {
            if (rSNListDeleted != null && rSNListDeleted.Length != 0)
            {
                foreach (DataRow r in rSNListDeleted)
                {
                    SerialNumberInfo snInfoOld = new SerialNumberInfo(rOBal["ItemCode", DataRowVersion.Original].ToString(), rOBal["BatchNo", DataRowVersion.Original].ToString(), rOBal["Location", DataRowVersion.Original].ToString(),
                        r["Remarks", DataRowVersion.Original].ToString(),
                        Convert.ToDBDateTime(r["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(r["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(r["LastSalesDate", DataRowVersion.Original]),
                        Convert.ToInt64(myItemTable.Rows[0]["DocKey"]),
                        Convert.ToInt64(rOBal["ItemOpeningKey", DataRowVersion.Original]), DBNull.Value, Convert.ToGuid(r["Guid", DataRowVersion.Original]), r["Note", DataRowVersion.Original].ToString(),
                        DBNull.Value, DBNull.Value, false);

                    // The direction is the opposite of the one AddSerialNo used. A range posted
                    // under Qty 5 as an increase is removed with isIncrease false.
                    bool isIncrease = Convert.ToDecimal(rOBal["Qty", DataRowVersion.Original]) < 0;
                    snHelper.ManageSNRange(r["FromSerialNo", DataRowVersion.Original].ToString(), r["ToSerialNo", DataRowVersion.Original].ToString(),
                        snInfoOld, isIncrease, false, false, false, true);
                    // The transaction record is deleted by the TransKey saved when the range was
                    // posted.
                    snHelper.DeleteSNTrans(Convert.ToInt64(r["TransKey", DataRowVersion.Original]));
                }
            }
        }

        #endregion

        #region Recalculate Stock Costing

        /// <summary>
        /// Recalculates stock costing for one item code. Each document cost it reports is collected
        /// by the sales costing helper, which then updates detail totals and then master totals.
        /// </summary>
        protected void RecalculateStockCosting(DBSetting newDBSetting, string itemCode)
        {
            // A new helper for each call, so costs collected by an earlier run are not carried
            // over.
            myRecalculateSalesDocumentCosting = new RecalculateSalesDocumentCosting(newDBSetting);

            RecalculateStockCosting recalculateStockCosting = CYDETOR.TelroNex.Tools.RecalculateStockCosting.Create(newDBSetting);
            // The callbacks are attached to a recalculator created for this call only, so they are
            // not attached twice.
            recalculateStockCosting.UpdateDocumentCost += new UpdateDocumentCostDelegate(UpdateSalesLocalTotalCost);

            // The progress form exists only while this flag is on, and ShowTransactionProgress
            // needs it.
            if (myShowRecalculateStockCostingProgressWindow)
            {
                recalculateStockCosting.TransactionProgressEvent += new TransactionProgressDelegate(this.ShowTransactionProgress);
                myRecalculateStockCostingProgress = new FormRecalculateStockCostingProgress();
                myRecalculateStockCostingProgress.Show();
            }

            // The finally block hides the progress form even if Recalculate throws. In that case
            // the two total updates below are skipped.
            try
            {
                recalculateStockCosting.Recalculate(itemCode);
            }
            finally
            {
                if (myShowRecalculateStockCostingProgressWindow)
                {
                    myRecalculateStockCostingProgress.Hide();
                }
            }

            // Detail totals are written before master totals.
            myRecalculateSalesDocumentCosting.UpdateDetailLocalTotalCost();
            myRecalculateSalesDocumentCosting.UpdateMasterLocalTotalCost();
        }

        /// <summary>
        /// Passes each document line cost reported during recalculation to the sales costing
        /// helper.
        /// </summary>
        private void UpdateSalesLocalTotalCost(string docType, long dtlKey, decimal localTotalCost)
        {
            myRecalculateSalesDocumentCosting.CalculateDetailLocalTotalCost(docType, dtlKey, localTotalCost);
        }

        /// <summary>
        /// Forwards progress to the form, with the current count first and the maximum second.
        /// </summary>
        private void ShowTransactionProgress(int maxTransaction, int currentTransaction)
        {
            myRecalculateStockCostingProgress.SetProgress(currentTransaction, maxTransaction);
        }

        #endregion

        #region Audit Log

        /// <summary>
        /// Writes one audit entry for the item. The event type comes from the master row's state:
        /// Added is a new item, Deleted is a delete, anything else is an edit. Column maps list the
        /// audited fields of each table with localized names and formats. The assembled text is
        /// logged under type I1 with the DocKey and also to the activity stream.
        /// </summary>
        protected void PostAuditLog(DataTable itemTable, DataTable uomTable, DataTable batchTable, DataTable replacementTable, DataTable subCodeTable, DataTable bomTable, DataTable priceTable, DataTable custTable, DataTable suppTable, DataTable openingTable, DBSetting dbSetting)
        {
            AuditTrail.EventType eventType;
            // The master row must exist, including for a delete, because its state decides the
            // event type.
            DataRow masterRow = itemTable.Rows[0];
            if (masterRow.RowState == DataRowState.Added)
            {
                eventType = AuditTrail.EventType.CreateNew;
            }
            else if (masterRow.RowState == DataRowState.Deleted)
            {
                eventType = AuditTrail.EventType.Delete;
            }
            else
            {
                eventType = AuditTrail.EventType.Edit;
            }

            AuditColumnMap masterColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceColumnStringId.Item), itemTable);
            masterColMap.AddColumn("ItemCode", Localizer.GetString(StockItemMaintenanceColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Description", Localizer.GetString(StockItemMaintenanceColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Desc2", Localizer.GetString(StockItemMaintenanceColumnStringId.Description2), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("FurtherDescription", Localizer.GetString(StockItemMaintenanceColumnStringId.FurtherDescription), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemGroup", Localizer.GetString(StockItemMaintenanceColumnStringId.ItemGroup), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemType", Localizer.GetString(StockItemMaintenanceColumnStringId.ItemType), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("AssemblyCost", Localizer.GetString(StockItemMaintenanceColumnStringId.AssemblyCost), DocumentAuditTrail.ColumnType.Cost);
            masterColMap.AddColumn("LeadTime", Localizer.GetString(StockItemMaintenanceColumnStringId.LeadTime), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("StockControl", Localizer.GetString(StockItemMaintenanceColumnStringId.StockControl), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("HasSerialNo", Localizer.GetString(StockItemMaintenanceColumnStringId.HasSerialNo), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("HasBatchNo", Localizer.GetString(StockItemMaintenanceColumnStringId.HasBatchNo), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("DutyRate", Localizer.GetString(StockItemMaintenanceColumnStringId.DutyRate), DocumentAuditTrail.ColumnType.Percentage);
            masterColMap.AddColumn("TaxType", Localizer.GetString(StockItemMaintenanceColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchaseTaxType", Localizer.GetString(StockItemMaintenanceColumnStringId.PurchaseTaxType), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Note", Localizer.GetString(StockItemMaintenanceColumnStringId.Note), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ImageFileName", Localizer.GetString(StockItemMaintenanceColumnStringId.ImageFileName), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("CostingMethod", Localizer.GetString(StockItemMaintenanceColumnStringId.CostingMethod), DocumentAuditTrail.ColumnType.Int32);
            masterColMap.AddColumn("SalesUOM", Localizer.GetString(StockItemMaintenanceColumnStringId.SalesUOM), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchaseUOM", Localizer.GetString(StockItemMaintenanceColumnStringId.PurchaseUOM), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ReportUOM", Localizer.GetString(StockItemMaintenanceColumnStringId.ReportUOM), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("IsActive", Localizer.GetString(StockItemMaintenanceColumnStringId.IsActive), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("SNFormatName", Localizer.GetString(StockItemMaintenanceColumnStringId.SNFormatName), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("IsCalcBonusPoint", Localizer.GetString(StockItemMaintenanceColumnStringId.IsCalculateBonusPoint), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("MarkupRatio", Localizer.GetString(StockItemMaintenanceColumnStringId.MarkupRatio), DocumentAuditTrail.ColumnType.Percentage);
            masterColMap.AddColumn("HasPromoter", Localizer.GetString(StockItemMaintenanceColumnStringId.HasPromoter), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("GlobalCode", Localizer.GetString(StockItemMaintenanceColumnStringId.GlobalCode), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemBrand", Localizer.GetString(StockItemMaintenanceColumnStringId.ItemBrand), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemModel", Localizer.GetString(StockItemMaintenanceColumnStringId.ItemModel), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("LeadTimeDay", Localizer.GetString(StockItemMaintenanceColumnStringId.LeadTimeDay), DocumentAuditTrail.ColumnType.Int32);
            masterColMap.AddColumn("AutoUOMConversion", Localizer.GetString(StockItemMaintenanceColumnStringId.AutoUOMConversion), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("ExternalLink", Localizer.GetString(StockItemMaintenanceColumnStringId.ExternalLink), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Discontinued", Localizer.GetString(StockItemMaintenanceColumnStringId.Discontinued), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("BackOrderControl", Localizer.GetString(StockItemMaintenanceColumnStringId.BackOrderControl), DocumentAuditTrail.ColumnType.Boolean);
            // UDF columns are audited too, except Image, Memo and System types. The UDF type is
            // mapped to an audit format by GetType.
            UDFColumn[] udfs = new UDFUtil(dbSetting).GetUDF("Item");
            for (int i = 0; i < udfs.Length; i++)
            {
                if (udfs[i].Type != UDFType.Image && udfs[i].Type != UDFType.Memo && udfs[i].Type != UDFType.System)
                {
                    masterColMap.AddColumn(udfs[i].FieldName, Localizer.GetString(StockItemMaintenanceColumnStringId.UDF, udfs[i].Caption), GetType(udfs[i].Type));
                }
            }

            // For detail maps, columns added with true are key columns. They name the changed row
            // in an edit entry's header.
            AuditColumnMap uomColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceDetailColumnStringId.ItemUOM), uomTable);
            uomColMap.AddColumn("UOM", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            uomColMap.AddColumn("Rate", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.Rate), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("Shelf", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.Shelf), DocumentAuditTrail.ColumnType.String);
            uomColMap.AddColumn("Price", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.StandardSellingPrice), DocumentAuditTrail.ColumnType.Price);
            uomColMap.AddColumn("Price2", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.StandardSellingPrice), DocumentAuditTrail.ColumnType.Price);
            uomColMap.AddColumn("Cost", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.StandardCost), DocumentAuditTrail.ColumnType.Cost);
            uomColMap.AddColumn("RealCost", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.RealCost), DocumentAuditTrail.ColumnType.Cost);
            uomColMap.AddColumn("MostRecentlyCost", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MostRecentlyCost), DocumentAuditTrail.ColumnType.Cost);
            uomColMap.AddColumn("MinSalePrice", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MinSalePrice), DocumentAuditTrail.ColumnType.Price);
            uomColMap.AddColumn("MaxSalePrice", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MaxSalePrice), DocumentAuditTrail.ColumnType.Price);
            uomColMap.AddColumn("MinPurchasePrice", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MinPurchasePrice), DocumentAuditTrail.ColumnType.Price);
            uomColMap.AddColumn("MaxPurchasePrice", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MaxPurchasePrice), DocumentAuditTrail.ColumnType.Price);
            uomColMap.AddColumn("MinQty", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MinQty), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("MaxQty", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.MaxQty), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("NormalLevel", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.NormalLevel), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("ReOLevel", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.ReorderLevel), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("ReOQty", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.ReorderQty), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("FOCLevel", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.FOCLevel), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("FOCQty", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.FOCQty), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("BonusPointQty", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.BonusPointQty), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("BonusPoint", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.Amount);
            uomColMap.AddColumn("Weight", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.Weight), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("WeightUOM", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.WeightUOM), DocumentAuditTrail.ColumnType.String);
            uomColMap.AddColumn("Volume", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.Volume), DocumentAuditTrail.ColumnType.Quantity);
            uomColMap.AddColumn("VolumeUOM", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.VolumeUOM), DocumentAuditTrail.ColumnType.String);
            uomColMap.AddColumn("BarCode", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.BarCode), DocumentAuditTrail.ColumnType.String);
            uomColMap.AddColumn("RedeemBonusPoint", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.RedeemBonusPoint), DocumentAuditTrail.ColumnType.Int32);
            uomColMap.AddColumn("CSGNQty", Localizer.GetString(StockItemMaintenanceDetailColumnStringId.CSGNQty), DocumentAuditTrail.ColumnType.Quantity);
            udfs = new UDFUtil(dbSetting).GetUDF("ItemUOM");
            for (int i = 0; i < udfs.Length; i++)
            {
                if (udfs[i].Type != UDFType.Image && udfs[i].Type != UDFType.Memo && udfs[i].Type != UDFType.System)
                {
                    uomColMap.AddColumn(udfs[i].FieldName, Localizer.GetString(StockItemMaintenanceDetailColumnStringId.UDF, udfs[i].Caption), GetType(udfs[i].Type));
                }
            }

            // Batch, replacement, sub-code and BOM maps follow the same pattern, each with its
            // identifying column marked as key.
            AuditColumnMap batchColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceBatchColumnStringId.ItemBatch), batchTable);
            batchColMap.AddColumn("BatchNo", Localizer.GetString(StockItemMaintenanceBatchColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String, true);
            batchColMap.AddColumn("Description", Localizer.GetString(StockItemMaintenanceBatchColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            batchColMap.AddColumn("ManufacturedDate", Localizer.GetString(StockItemMaintenanceBatchColumnStringId.ManufacturedDate), DocumentAuditTrail.ColumnType.Date);
            batchColMap.AddColumn("ExpiryDate", Localizer.GetString(StockItemMaintenanceBatchColumnStringId.ExpiryDate), DocumentAuditTrail.ColumnType.Date);
            batchColMap.AddColumn("LastSaleDate", Localizer.GetString(StockItemMaintenanceBatchColumnStringId.LastSaleDate), DocumentAuditTrail.ColumnType.Date);
            udfs = new UDFUtil(dbSetting).GetUDF("ItemBatch");
            for (int i = 0; i < udfs.Length; i++)
            {
                if (udfs[i].Type != UDFType.Image && udfs[i].Type != UDFType.Memo && udfs[i].Type != UDFType.System)
                {
                    batchColMap.AddColumn(udfs[i].FieldName, Localizer.GetString(StockItemMaintenanceBatchColumnStringId.UDF, udfs[i].Caption), GetType(udfs[i].Type));
                }
            }

            AuditColumnMap replacementColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceReplacementColumnStringId.ItemReplacement), replacementTable);
            replacementColMap.AddColumn("ReplacementItemCode", Localizer.GetString(StockItemMaintenanceReplacementColumnStringId.ReplacementItemCode), DocumentAuditTrail.ColumnType.String, true);
            replacementColMap.AddColumn("ReplacementDegree", Localizer.GetString(StockItemMaintenanceReplacementColumnStringId.ReplacementDegree), DocumentAuditTrail.ColumnType.Percentage);
            replacementColMap.AddColumn("Note", Localizer.GetString(StockItemMaintenanceReplacementColumnStringId.Note), DocumentAuditTrail.ColumnType.String);

            AuditColumnMap subCodeColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceSubCodeColumnStringId.ItemSubCode), subCodeTable);
            subCodeColMap.AddColumn("SubCode", Localizer.GetString(StockItemMaintenanceSubCodeColumnStringId.AlternativeItemCode), DocumentAuditTrail.ColumnType.String, true);

            AuditColumnMap bomColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceBOMColumnStringId.ItemBOM), bomTable);
            bomColMap.AddColumn("SubItemCode", Localizer.GetString(StockItemMaintenanceBOMColumnStringId.SubItemCode), DocumentAuditTrail.ColumnType.String, true);
            bomColMap.AddColumn("Qty", Localizer.GetString(StockItemMaintenanceBOMColumnStringId.Qty), DocumentAuditTrail.ColumnType.Quantity);
            bomColMap.AddColumn("OverheadCost", Localizer.GetString(StockItemMaintenanceBOMColumnStringId.OverheadCost), DocumentAuditTrail.ColumnType.Cost);
            bomColMap.AddColumn("Seq", Localizer.GetString(StockItemMaintenanceBOMColumnStringId.Seq), DocumentAuditTrail.ColumnType.Int32);

            // The same builder serves all three price tables, so their entries share one display
            // name.
            AuditColumnMap priceColMap = GetPriceColMap(priceTable);

            AuditColumnMap custColMap = GetPriceColMap(custTable);

            AuditColumnMap suppColMap = GetPriceColMap(suppTable);

            AuditColumnMap openingColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.ItemOpening), openingTable);
            openingColMap.AddColumn("UOM", Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            openingColMap.AddColumn("Location", Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            openingColMap.AddColumn("BatchNo", Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            openingColMap.AddColumn("Seq", Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.Seq), DocumentAuditTrail.ColumnType.Int32);
            openingColMap.AddColumn("Qty", Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.Qty), DocumentAuditTrail.ColumnType.Quantity);
            openingColMap.AddColumn("Cost", Localizer.GetString(StockItemMaintenanceOpeningColumnStringId.Cost), DocumentAuditTrail.ColumnType.Cost);

            // The master table and the UOM table form the first part of the message. The other
            // details are appended in a fixed order: batch, replacement, sub-code, BOM, prices,
            // customer prices, supplier prices, opening.
            string logMessage = "";
            AuditTrail auditTrail = new AuditTrail(dbSetting);
            string actionLog = BuildAuditLog(auditTrail, masterColMap, uomColMap, eventType, out logMessage);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, batchColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, replacementColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, subCodeColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, bomColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, priceColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, custColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, suppColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, openingColMap, eventType);

            // The audit trail gets an entry for every event, even with an empty message.
            AuditTrail.Log(dbSetting, "I1", Convert.ToInt64(itemTable.Rows[0]["DocKey"]), eventType, actionLog, logMessage);
            // The activity stream gets new items and deletes every time, and edits only when the
            // message shows a change.
            if (eventType == AuditTrail.EventType.CreateNew)
            {
                Activity.Log(myDBSetting, "", 0, 0, actionLog, logMessage);
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                if (logMessage.Length > 0)
                {
                    Activity.Log(myDBSetting, "", 0, 0, actionLog, logMessage);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                Activity.Log(myDBSetting, "", 0, 0, actionLog, logMessage);
            }
        }

        /// <summary>
        /// Builds the audit map shared by the three price tables. UOM, PriceCategory and AccNo are
        /// key columns, so an edited price row is named by them.
        /// </summary>
        private AuditColumnMap GetPriceColMap(DataTable priceTable)
        {
            AuditColumnMap priceColMap = new AuditColumnMap(Localizer.GetString(StockItemMaintenancePriceColumnStringId.ItemPrice), priceTable);
            priceColMap.AddColumn("UOM", Localizer.GetString(StockItemMaintenancePriceColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            priceColMap.AddColumn("PriceCategory", Localizer.GetString(StockItemMaintenancePriceColumnStringId.PriceCategory), DocumentAuditTrail.ColumnType.String, true);
            priceColMap.AddColumn("AccNo", Localizer.GetString(StockItemMaintenancePriceColumnStringId.AccNo), DocumentAuditTrail.ColumnType.String, true);
            priceColMap.AddColumn("SuppCustItemCode", Localizer.GetString(StockItemMaintenancePriceColumnStringId.SuppCustItemCode), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("Ref", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Reference), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("UseFixedPrice", Localizer.GetString(StockItemMaintenancePriceColumnStringId.UseFixedPrice), DocumentAuditTrail.ColumnType.Boolean);
            priceColMap.AddColumn("FixedPrice", Localizer.GetString(StockItemMaintenancePriceColumnStringId.FixedPrice), DocumentAuditTrail.ColumnType.Price);
            priceColMap.AddColumn("FixedDetailDiscount", Localizer.GetString(StockItemMaintenancePriceColumnStringId.FixedDetailDiscount), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("Qty1", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Qty1), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("Price1", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Price1), DocumentAuditTrail.ColumnType.Price);
            priceColMap.AddColumn("DetailDiscount1", Localizer.GetString(StockItemMaintenancePriceColumnStringId.DetailDiscount1), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("Qty2", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Qty2), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("Price2", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Price2), DocumentAuditTrail.ColumnType.Price);
            priceColMap.AddColumn("DetailDiscount2", Localizer.GetString(StockItemMaintenancePriceColumnStringId.DetailDiscount2), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("Qty3", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Qty3), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("Price3", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Price3), DocumentAuditTrail.ColumnType.Price);
            priceColMap.AddColumn("DetailDiscount3", Localizer.GetString(StockItemMaintenancePriceColumnStringId.DetailDiscount3), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("Qty4", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Qty4), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("Price4", Localizer.GetString(StockItemMaintenancePriceColumnStringId.Price4), DocumentAuditTrail.ColumnType.Price);
            priceColMap.AddColumn("DetailDiscount4", Localizer.GetString(StockItemMaintenancePriceColumnStringId.DetailDiscount4), DocumentAuditTrail.ColumnType.String);
            priceColMap.AddColumn("FOCLevel", Localizer.GetString(StockItemMaintenancePriceColumnStringId.FOCLevel), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("FOCQty", Localizer.GetString(StockItemMaintenancePriceColumnStringId.FOCQty), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("BonusPointQty", Localizer.GetString(StockItemMaintenancePriceColumnStringId.BonusPointQty), DocumentAuditTrail.ColumnType.Quantity);
            priceColMap.AddColumn("BonusPoint", Localizer.GetString(StockItemMaintenancePriceColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.Amount);
            return priceColMap;
        }

        /// <summary>
        /// Returns the action line (New, Edit or Delete plus the display name and item code) and
        /// puts the master and UOM detail text in message. For CreateNew, neither this method nor
        /// BuildAuditLogFromAuditColumnMap adds text, so a new item's message is empty.
        /// </summary>
        private string BuildAuditLog(AuditTrail auditTrail, AuditColumnMap masterColMap, AuditColumnMap detailColMap, AuditTrail.EventType eventType, out string message)
        {
            // A deleted row has only original values, so the item code and the deleted values are
            // read from that version.
            DataRowVersion ver;
            DataRow dr = masterColMap.Table.Rows[0];
            if (dr.RowState == DataRowState.Deleted)
            {
                ver = DataRowVersion.Original;
            }
            else
            {
                ver = DataRowVersion.Current;
            }

            string itemCode = dr["ItemCode", ver].ToString();
            string actionLog = "";
            StringBuilder logMessage = new StringBuilder();
            switch (eventType)
            {
                case AuditTrail.EventType.CreateNew:
                    actionLog = "New " + masterColMap.DisplayName + ": " + itemCode;
                    break;

                // An edit lists only the master columns that changed. A line break separates them
                // from the UOM changes when there are any.
                case AuditTrail.EventType.Edit:
                    actionLog = "Edit " + masterColMap.DisplayName + ": " + itemCode;
                    bool hasEditMaster = false;
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        string str = GetEditColumnValue(auditTrail, masterColMap[i], dr);
                        if (str.Length > 0)
                        {
                            logMessage.Append(str);
                            hasEditMaster = true;
                        }
                    }
                    if (hasEditMaster)
                    {
                        logMessage.Append(Environment.NewLine);
                    }
                    logMessage.Append(this.BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    break;

                // A delete lists every non-empty master column at its original value, followed by
                // every UOM row.
                case AuditTrail.EventType.Delete:
                    actionLog = "Delete " + masterColMap.DisplayName + ": " + itemCode;
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        string str = GetColumnValue(masterColMap[i], dr, DataRowVersion.Original);
                        if (str.Length > 0)
                        {
                            logMessage.Append(str);
                        }
                    }
                    logMessage.Append(this.BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    break;
            }

            message = logMessage.ToString();
            return actionLog;
        }

        /// <summary>
        /// Builds the text for one detail table. For Delete, every row is listed with its values.
        /// For Edit, added rows are listed with their values, modified rows with a header naming
        /// their keys and the changed columns, and deleted rows with their original values. Other
        /// event types return an empty string.
        /// </summary>
        private string BuildAuditLogFromAuditColumnMap(AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType)
        {
            string str;
            StringBuilder logMessage = new StringBuilder();
            if (eventType == AuditTrail.EventType.Delete)
            {
                foreach (DataRow dr in columnMap.Table.Rows)
                {
                    logMessage.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                    string pad = "";
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            str = GetColumnValue(columnMap[i], dr, DataRowVersion.Original);
                        }
                        else
                        {
                            str = GetColumnValue(columnMap[i], dr);
                        }
                        if (str.Length > 0)
                        {
                            logMessage.Append(pad + str);
                        }
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                // Unchanged and detached rows are skipped, so an edit logs only rows that changed.
                foreach (DataRow dr in columnMap.Table.Rows)
                {
                    if (dr.RowState != DataRowState.Unchanged && dr.RowState != DataRowState.Detached)
                    {
                        string pad = "";
                        if (dr.RowState == DataRowState.Added)
                        {
                            logMessage.Append("Add " + columnMap.DisplayName + Environment.NewLine);
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                str = GetColumnValue(columnMap[i], dr);
                                if (str.Length > 0)
                                {
                                    logMessage.Append(pad + str);
                                }
                            }
                            logMessage.Append(Environment.NewLine);
                        }
                        else if (dr.RowState == DataRowState.Modified)
                        {
                            // The header joins the key columns' original values. Example: UOM BOX,
                            // an empty PriceCategory and AccNo A1 give "UOM: BOX, AccNo: A1",
                            // because the comma added before an empty key is removed again.
                            string header;
                            string keyColumns = "";
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                if (columnMap[i].IsKeyColumn)
                                {
                                    if (keyColumns.Length > 0 && !keyColumns.EndsWith(", "))
                                    {
                                        keyColumns += ", ";
                                    }
                                    str = GetColumnValue(columnMap[i], dr, DataRowVersion.Original);
                                    // Drops the last two characters, the line break GetColumnValue
                                    // appends (Environment.NewLine, two characters on Windows).
                                    if (str.Length >= 2)
                                    {
                                        str = str.Substring(0, str.Length - 2);
                                    }
                                    else if (str.Length == 0 && keyColumns.Length >= 2)
                                    {
                                        keyColumns = keyColumns.Substring(0, keyColumns.Length - 2);
                                    }
                                    keyColumns += str;
                                }
                            }
                            if (keyColumns.Length > 0)
                            {
                                header = "Edit " + columnMap.DisplayName + ": " + keyColumns + Environment.NewLine;
                            }
                            else
                            {
                                header = "Edit " + columnMap.DisplayName + Environment.NewLine;
                            }

                            // The header is written only if at least one column actually changed.
                            // A row whose state is Modified with no audited difference leaves no
                            // text.
                            bool hasDetailChange = false;
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                str = GetEditColumnValue(auditTrail, columnMap[i], dr);
                                if (str.Length > 0)
                                {
                                    header += pad + str;
                                    hasDetailChange = true;
                                }
                            }
                            if (hasDetailChange)
                            {
                                logMessage.Append(header + Environment.NewLine);
                            }
                        }
                        else
                        {
                            logMessage.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                str = GetColumnValue(columnMap[i], dr, DataRowVersion.Original);
                                if (str.Length > 0)
                                {
                                    logMessage.Append(pad + str);
                                }
                            }
                            logMessage.Append(Environment.NewLine);
                        }
                    }
                }
            }
            return logMessage.ToString();
        }

        /// <summary>
        /// Shortcut that reads the current version.
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }

        /// <summary>
        /// Formats one column as "display text: value" followed by a line break. It returns an
        /// empty string for ItemCode (already in the action line), for null values and for empty
        /// strings. Numbers and dates use the decimal and general settings, so they appear as the
        /// user would see them.
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row, DataRowVersion version)
        {
            string value;
            string columnName = col.Name;
            // ItemCode is skipped in every map, so it is not repeated in detail lines.
            if (columnName == "ItemCode" || row[columnName, version] == DBNull.Value)
            {
                return "";
            }
            string displayName = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    value = Convert.TextToBoolean(row[columnName, version]) ? "True" : "False";
                    break;

                case DocumentAuditTrail.ColumnType.Date:
                    value = myGeneralSetting.FormatDate(Convert.ToDateTime(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.Int32:
                    value = Convert.ToInt32(row[columnName, version]).ToString();
                    break;

                case DocumentAuditTrail.ColumnType.String:
                    value = row[columnName, version].ToString();
                    if (value.Length == 0)
                        return "";
                    break;

                case DocumentAuditTrail.ColumnType.Cost:
                    value = myDecimalSetting.FormatCost(Convert.ToDecimal(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.Amount:
                    value = myDecimalSetting.FormatCurrency(Convert.ToDecimal(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.ExchangeRate:
                    value = myDecimalSetting.FormatCurrencyRate(Convert.ToDecimal(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.Percentage:
                    value = myDecimalSetting.FormatPercent(Convert.ToDecimal(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.Price:
                    value = myDecimalSetting.FormatSalesPrice(Convert.ToDecimal(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.Quantity:
                    value = myDecimalSetting.FormatQuantity(Convert.ToDecimal(row[columnName, version]));
                    break;

                default:
                    value = row[columnName, version].ToString();
                    if (value.Length == 0)
                        return "";
                    break;
            }
            return displayName + ": " + value + Environment.NewLine;
        }

        /// <summary>
        /// For edits, AuditTrail compares the row's original and current values in the given
        /// format. Types without a case give an empty string and are not logged.
        /// </summary>
        private string GetEditColumnValue(AuditTrail auditTrail, AuditColumn col, DataRow row)
        {
            string columnName = col.Name;
            string displayName = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    return auditTrail.GetAuditBoolean(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Date:
                    return auditTrail.GetAuditDate(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Int32:
                    return auditTrail.GetAuditInt32(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.String:
                    return auditTrail.GetAuditString(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Cost:
                    return auditTrail.GetAuditCost(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Amount:
                    return auditTrail.GetAuditCurrency(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.ExchangeRate:
                    return auditTrail.GetAuditCurrencyRate(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Percentage:
                    return auditTrail.GetAuditPercent(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Price:
                    return auditTrail.GetAuditPrice(row, columnName, displayName);

                case DocumentAuditTrail.ColumnType.Quantity:
                    return auditTrail.GetAuditQuantity(row, columnName, displayName);

                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a UDF type to an audit format: Bool to Boolean, DateTime to Date, Float to Amount
        /// (formatted as currency), Integer to Int32, and any other type to String. This overload
        /// takes a parameter, so it does not hide object.GetType().
        /// </summary>
        private DocumentAuditTrail.ColumnType GetType(UDFType type)
        {
            if (type == UDFType.Bool)
            {
                return DocumentAuditTrail.ColumnType.Boolean;
            }
            else if (type == UDFType.DateTime)
            {
                return DocumentAuditTrail.ColumnType.Date;
            }
            else if (type == UDFType.Float)
            {
                return DocumentAuditTrail.ColumnType.Amount;
            }
            else if (type == UDFType.Integer)
            {
                return DocumentAuditTrail.ColumnType.Int32;
            }
            else
            {
                return DocumentAuditTrail.ColumnType.String;
            }
        }
        #endregion

        #region Item Viewer
		
		/// <summary>
		/// Gets the first item code, lets the OnNavigate script change it through NextItemCode, and
		/// then loads that item. A null or empty code loads nothing and leaves BaseAction as it
		/// was. Otherwise EditItem runs and BaseAction becomes View.
		/// </summary>
		public void ViewFirst()
        {
            string ItemCode = LoadFirst();
            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.First, string.Empty, ItemCode, myDBSetting);
            // The script receives the button type, the current code (empty here) and the proposed
            // code. Its choice is read back from the same event args object.
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });
            ItemCode = e.NextItemCode;
            if (ItemCode == null || ItemCode.Length == 0)
            {
                return;
            }
            EditItem(ItemCode);
            myBaseAction = FormEntryAction.View;
        }

        /// <summary>
        /// Same flow as ViewFirst, starting from LoadLast.
        /// </summary>
        public void ViewLast()
        {
            string ItemCode = LoadLast();
            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.Last, string.Empty, ItemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });
            ItemCode = e.NextItemCode;
            if (ItemCode == null || ItemCode.Length == 0)
            {
                return;
            }
            EditItem(ItemCode);
            myBaseAction = FormEntryAction.View;
        }

        /// <summary>
        /// Same flow, with the next code after currentItemCode proposed and currentItemCode given
        /// to the script.
        /// </summary>
        public void ViewNext(string currentItemCode)
        {
            string ItemCode = LoadNext(currentItemCode);
            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.Next, currentItemCode, ItemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });
            ItemCode = e.NextItemCode;
            if (ItemCode == null || ItemCode.Length == 0)
            {
                return;
            }
            EditItem(ItemCode);
            myBaseAction = FormEntryAction.View;
        }

        public void ViewPrev(string currentItemCode)
        {
            string ItemCode = LoadPrev(currentItemCode);
            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.Prev, currentItemCode, ItemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });
            ItemCode = e.NextItemCode;
            if (ItemCode == null || ItemCode.Length == 0)
            {
                return;
            }
            EditItem(ItemCode);
            myBaseAction = FormEntryAction.View;
        }
        #endregion

        #region Virtual Method
        /// <summary>
        /// Does nothing in this base class. NewItem passes null and EditItem passes a code, and
        /// both expect the table fields to be filled afterwards.
        /// </summary>
        protected virtual void LoadData(string itemCode)
        {
        }

        /// <summary>
        /// Returns null in this base class. NewItem and EditItem store the result as the serial
        /// number table, matched to an item by DocKey.
        /// </summary>
        internal virtual DataTable LoadSerialNoData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Returns false in this base class. isSuccessRecalculate is passed by reference for the
        /// save to report on stock cost recalculation.
        /// </summary>
        public virtual bool Save(String itemCode, ref DBBoolean isSuccessRecalculate)
        {
            return false;
        }

        protected virtual void ValidateBarCode()
        {
        }
        
		public virtual void SetInActive(String itemCode)
        {
        }
        
		/// <summary>
		/// In this base class the query methods return neutral values: QueryItemCode and
		/// QueryItemOpeningForItemCode return false, and QueryCopyFromOtherBOM returns null.
		/// </summary>
		public virtual bool QueryItemCode(string itemCode)
        {
            return false;
        }
        
		public virtual DataTable QueryCopyFromOtherBOM(string itemCode)
        {
            return null;
        }
        
		/// <summary>
		/// UpdateBOMCost reads a Cost per ItemCode from this result. The base version returns null.
		/// </summary>
		public virtual DataTable QuerySubItemCodeCost(string itemCodeList, DataTable dtblBOM)
        {
            return null;
        }
        
		/// <summary>
		/// The restriction queries return true in this base class.
		/// </summary>
		public virtual bool QueryItemUomRateRestriction(String itemCode, object uom)
        {
            return true;
        }
        
		public virtual bool QueryBatchRestriction(string docType, String itemCode)
        {
            return true;
        }
        
		public virtual bool QueryBatchRenameRestriction(String itemCode, String batchNo)
        {
            return true;
        }
        
		/// <summary>
		/// Returns null in this base class.
		/// </summary>
		public virtual ArrayList QueryUOMRateOne()
        {
            return null;
        }
        
		/// <summary>
		/// Returns false in this base class, so nothing is deleted.
		/// </summary>
		public virtual bool DeleteItem(String ItemCode)
        {
            return false;
        }
        
		public virtual bool QueryItemOpeningForItemCode(string itemCode)
        {
            return false;
        }
        
		/// <summary>
		/// The Load navigation methods return null in this base class. ViewFirst, ViewLast,
		/// ViewNext and ViewPrev hand their result to the OnNavigate script before deciding whether
		/// to load.
		/// </summary>
		public virtual String LoadFirst()
        {
            return null;
        }
        
		public virtual String LoadLast()
        {
            return null;
        }

        public virtual String LoadNext(String itemCode)
        {
            return null;
        }
        
		public virtual String LoadPrev(String itemCode)
        {
            return null;
        }
        #endregion
    }
}
