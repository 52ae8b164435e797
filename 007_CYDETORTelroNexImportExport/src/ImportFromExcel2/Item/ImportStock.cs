/*
 * Imports stock items from a spreadsheet into stock item and item-UOM records. Create builds the
 * SQL-backed instance, defines the import columns (including both UDF sets) and loads foreign-key
 * data. Process then loads the matching database rows, fills in missing UOMs, validates each row
 * through UpdateDataSet and flags items that have no rate-1 UOM. ValidateDataSet repeats that
 * validation for rows the user edited, and Save writes the data only when every row passed or the
 * user agrees to skip the failed ones. Whether an item or UOM counts as new depends on lookups in
 * StockTable and UOMTable, keyed by ItemCode and by (ItemCode, UOM).
 */
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item
{
    public class ImportStock : ImportMaster
    {
        #region Param
        protected const string DEFAULTSTOCKTABLENAME = "DefaultStock";
        /// <summary>
        /// Holds the database copies of the default stock, item and item-UOM tables, which the
        /// table properties below look up by name.
        /// </summary>
        protected DataSet myDBStockDataSet;
        /// <summary>
        /// Passed to SaveData on each save path in Save; false unless a caller sets
        /// IsSetPriceToZero.
        /// </summary>
        private bool myIsSetPriceToZero = false;

        /// <summary>
        /// Set true by UpdateDataSet when an imported ItemCode has no row in StockTable; nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool myHasNewItem;

        private UDFTable myItemUDFTable;
        private UDFTable myItemUOMUDFTable;
        #endregion // Param

        #region Property
        /// <summary>
        /// Returns the master table built by AssignIntoTable, which holds the validated rows with
        /// status columns, not the raw myImportTable.
        /// </summary>
        public DataTable ImportStockTable
        {
            get { return myMasterTable; }
        }

        public DataTable DefaultStockTable
        {
            // Looked up by name on each access; the DataTableCollection string indexer returns
            // null when no table has that name.
            get { return myDBStockDataSet.Tables[DEFAULTSTOCKTABLENAME]; }
        }

        public DataTable StockTable
        {
            get { return myDBStockDataSet.Tables[ITEMTABLENAME]; }
        }

        public DataTable UOMTable
        {
            get { return myDBStockDataSet.Tables[ITEMUOMTABLENAME]; }
        }

        public bool IsSetPriceToZero
        {
            get { return myIsSetPriceToZero; }
            set { myIsSetPriceToZero = value; }
        }

        public bool HasNewItem
        {
            get { return myHasNewItem; }
        }

        #endregion // Property

        #region Constructor
        /// <summary>
        /// Only the SQL server type gets an instance (ImportStockSql); any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ImportStock Create(DBSetting dbSetting)
        {
            ImportStock importStock = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                importStock = new ImportStockSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The setting is stored before the calls below, which build tables and load data for
            // this database.
            importStock.myDBSetting = dbSetting;

            // ITEMCODE is the only column the import requires.
            importStock.myFieldMustHave = new string[] { "ITEMCODE" };
            // Both UDF tables must exist before CreateInternalTable, which adds their fields to
            // the import columns.
            importStock.myItemUDFTable = new UDFTable(ITEMTABLENAME, dbSetting);
            importStock.myItemUOMUDFTable = new UDFTable(ITEMUOMTABLENAME , dbSetting);
            importStock.CreateInternalTable();
            // Cached here and used in UpdateDataSet to decide whether all import rows for an item
            // are gathered to look for a rate-1 UOM.
            importStock.myIsMultiUOMEnabled = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiUOM.Enable;

            importStock.LoadFKDataSet();
            return importStock;
        }
        #endregion

        #region Methods
        #region "Create"
        /// <summary>
        /// Internal, so instances come from Create, which also sets the database fields this list
        /// alone does not provide.
        /// </summary>
        internal ImportStock()
        {
            // Each field is optional and, where given, carries a default, such as StockControl
            // false, IsActive true and DutyRate 0.
            ColumnField[] fields = new ColumnField[]{new StringField("ItemCode", true, null, ""),
                                                     new StringField("UOM", true, null, ""),
                                                     new StringField(ITEMGROUPTABLENAME, true, null, ""),
                                                     new StringField("Description", true, null, ""),
                                                     new StringField("Desc2", true, null, ""),
                                                     new StringField("FurtherDescription", true, null, ""),
                                                     new StringField(ITEMTYPETABLENAME, true, null, ""),
                                                     new DecimalField("AssemblyCost", true, null, ""),
                                                     new StringField("LeadTime", true, null, ""),
                                                     new BoolField("StockControl", true, false, ""),
                                                     new BoolField("HasSerialNo", true, null, ""),
                                                     new BoolField("HasBatchNo", true, false, ""),
                                                     new DecimalField("DutyRate", true, 0, ""),
                                                     new StringField(TAXTYPETABLENAME, true, null, ""),
                                                     new StringField("Note", true, null, ""),
                                                     new StringField("ImageFileName", true, null, ""),
                                                     new Int32Field("CostingMethod", true, null, ""),
                                                     new StringField("BaseUOM", true, null, ""),
                                                     new StringField("SalesUOM", true, null, ""),
                                                     new StringField("PurchaseUOM", true, null, ""),
                                                     new StringField("ReportUOM", true, null, ""),
                                                     new BoolField("IsActive", true, true, ""),
                                                     new BoolField("IsCalcBonusPoint", true, true, ""),
                                                     new BoolField("HasPromoter", true, false, ""),
                                                     new BoolField("Discontinued", true, false, ""),
                                                     new BoolField("AutoUOMConversion", true, null, ""),                                                     
                                                     new BoolField("BackOrderControl", true, true, ""),
                                                     new StringField("PurchaseTaxType", true, null, ""),
                                                     new DecimalField("Rate", true, null, ""),
                                                     new StringField("Shelf", true, null, ""),
                                                     new DecimalField("Price", true, null, ""),
                                                     new DecimalField("Price2", true, null, ""),
                                                     new DecimalField("Cost", true, null, ""),
                                                     new DecimalField("RealCost", true, null, ""),
                                                     new DecimalField("MostRecentlyCost", true, null, ""),
                                                     new DecimalField("MinSalePrice", true, null, ""),
                                                     new DecimalField("MaxSalePrice", true, null, ""),
                                                     new DecimalField("MinPurchasePrice", true, null, ""),
                                                     new DecimalField("MaxPurchasePrice", true, null, ""),
                                                     new DecimalField("MinQty", true, null, ""),
                                                     new DecimalField("MaxQty", true, null, ""),
                                                     new DecimalField("NormalLevel", true, null, ""),
                                                     new DecimalField("ReOLevel", true, null, ""),
                                                     new DecimalField("ReOQty", true, null, ""),
                                                     new DecimalField("FOCLevel", true, null, ""),
                                                     new DecimalField("FOCQty", true, null, ""),
                                                     new DecimalField("BonusPointQty", true, null, ""),
                                                     new Int32Field("BonusPoint", true, null, ""),
                                                     new DecimalField("Weight", true, null, ""),
                                                     new StringField("WeightUOM", true, null, ""),
                                                     new DecimalField("Volume", true, null, ""),
                                                     new StringField("VolumeUOM", true, null, ""),
                                                     new StringField("BarCode", true, null, ""),
                                                     new DecimalField("RedeemBonusPoint", true, null, ""),
                                                     new Int32Field("RowNo", true, null, "")};
            this.myFields.AddRange(fields);
        }

        /// <summary>
        /// Runs once from Create; builds the empty myImportTable whose columns match myFields.
        /// </summary>
        private void CreateInternalTable()
        {
            // The prefixes UDF_ and UDF_UOM_ keep item-level and UOM-level UDF columns apart;
            // SetUDFField and CheckUDFRequiredField later use the same prefix for the UOM set.
            AddUDFFields(myItemUDFTable, "UDF_");
            AddUDFFields(myItemUOMUDFTable, "UDF_UOM_");

            // In this base class LoadTableScheme returns null; the schema it gives is used to size
            // string columns.
            DataSet schemaDataSet = LoadTableScheme();

            myImportTable = new DataTable();

            foreach (ColumnField field in this.myFields)
            {
                myImportTable.Columns.Add(this.AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

                if (field.Type == typeof(string))
                {
                    // Only string columns get a length from the schema, so that text longer than
                    // the database column can be caught later by CheckMasterStringLength.
                    SetFieldsLength(schemaDataSet, field);
                }
            }
        }
        #endregion // Create

        /// <summary>
        /// The order matters: database rows must be loaded before SetBaseUOM and validation read
        /// UOMTable and StockTable, and CheckUOMRate runs last so it sees the final UOM rows.
        /// Returns true when the master table has at least one row.
        /// </summary>
        protected override bool Process()
        {
            this.LoadStockItemTable();
            this.SetBaseUOM();

            this.InsertIntoDataSet();
            this.CheckUOMRate();

            if (myMasterTable.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gathers the trimmed ItemCode of every non-deleted import row and hands the joined list
        /// to the virtual overload, so only the items being imported are loaded. Repeated codes are
        /// passed on as they appear.
        /// </summary>
        private void LoadStockItemTable()
        {
            List<string> itemCodes = new List<string>();

            foreach (DataRow dr in myImportTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    itemCodes.Add(dr["ItemCode"].ToString().Trim());
                }
            }

            this.LoadStockItemTable(Misc.StringHelper.ToList2String(itemCodes.ToArray()));
        }

        /// <summary>
        /// Runs only when the sheet has no UOM column. For each row it looks in UOMTable for the
        /// item's row whose UOM equals its BaseUOM and copies that UOM in; rows with no match keep
        /// their UOM value.
        /// </summary>
        private void SetBaseUOM()
        {
            if (this.IsUOMPresent == false)
            {
                foreach (DataRow dr in myImportTable.Rows)
                {
                    // The code goes through ToSingleQuoteString because it is placed inside a
                    // quoted filter expression.
                    string itemCode = Misc.StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString());

                    DataRow[] strs = UOMTable.Select(string.Format("ItemCode = '{0}' AND UOM = BaseUOM", itemCode));

                    if (strs.Length > 0)
                    {
                        dr["UOM"] = strs[0]["UOM"];
                    }
                }
            }
        }

        /// <summary>
        /// The master table takes the DefaultStock schema (Clone copies columns, not rows), with
        /// columns opened to null so partly filled rows can be added.
        /// </summary>
        protected override void AssignIntoTable()
        {
            myMasterTable = this.DefaultStockTable.Clone();

            this.SetColumnAllowNull(myMasterTable);

            this.AddInfoColumnToMasterTable();

            // Set true by CheckUOMRate on rows of items that lack a rate-1 UOM.
            myMasterTable.Columns.Add(AddColumn("NotAllowEditItemCodeUOM", typeof(bool), true, null));

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                InsertIntoTable(rCurrent);
            }
        }

        /// <summary>
        /// Copies the listed columns from one import row into a new master row, then the item UDF
        /// values, then the UOM UDF values under the UDF_UOM_ prefix.
        /// </summary>
        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow rNew = myMasterTable.NewRow();

            string[] arrFields ={"ItemCode", "UOM", ITEMGROUPTABLENAME, "Description", "Desc2", "FurtherDescription",
                                    ITEMTYPETABLENAME, "AssemblyCost", "LeadTime", "StockControl", "HasSerialNo", "HasBatchNo", "DutyRate", 
                                    "Taxtype", "Note", "ImageFileName", "CostingMethod", "BaseUOM", "SalesUOM", "PurchaseUOM", "ReportUOM",
                                    "IsActive", "IsCalcBonusPoint" , "HasPromoter", "Discontinued" , "AutoUOMConversion", "BackOrderControl", "PurchaseTaxType", 
                                    "Rate", "Shelf", "Price", "Price2", "Cost", "RealCost", "MostRecentlyCost", 
                                    "MinSalePrice", "MaxSalePrice", "MinPurchasePrice", "MaxPurchasePrice", 
                                    "MinQty", "MaxQty", "NormalLevel", "ReOLevel", "ReOQty", "FOCLevel", "FOCQty", 
                                    "BonusPointQty", "BonusPoint", "Weight", "WeightUOM", "Volume", "VolumeUOM", 
                                    "BarCode", "RedeemBonusPoint" , "RowNo"};

            this.AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, arrFields);
            this.SetUDFField(myItemUDFTable, rCurrent, rNew);
            this.SetUDFField(myItemUOMUDFTable, rCurrent, rNew, "UDF_UOM_", true);
            myMasterTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Validates one master row and records the result through UpdateStatus. rDB is the item's
        /// database row and rUOMDB its (ItemCode, UOM) row; either is null when not found, and
        /// which is null picks the branch below.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            DataRow rDB = StockTable.Rows.Find(rCurrent["ItemCode"]);
            DataRow rUOMDB = UOMTable.Rows.Find(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] });

            bool hasPassed = true;
            bool isNew = false;
            bool isHeaderNew = false;

            // HasRateOne and RateOneUOM are reset on every call so a result from an earlier row
            // does not carry over.
            HasRateOne = false;
            RateOneUOM = "";
            DataRow[] rList = null;

            // With multi-UOM on, all import rows of the same item are gathered, and the first with
            // Rate 1 sets RateOneUOM. For example rows A/BOX rate 12 and A/PCS rate 1 give
            // HasRateOne true and RateOneUOM "PCS".
            if (myIsMultiUOMEnabled)
            {
                DataView dv = new DataView(this.ImportStockTable, "", "ItemCode", DataViewRowState.CurrentRows);
                DataRowView[] drvList = dv.FindRows(rCurrent["ItemCode"]);
                List<DataRow> tmp = new List<DataRow>();

                foreach (DataRowView drv in drvList)
                {
                    tmp.Add(drv.Row);
                }

                rList = tmp.ToArray();

                foreach (DataRow drItem in rList)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(drItem["Rate"]) == decimal.One)
                    {
                        HasRateOne = true;
                        RateOneUOM = drItem["UOM"].ToString();
                        break;
                    }
                }
            }

            DataRow[] drUomRow = null;

            // Database UOM rows are read only with multi-UOM on; with it off drUomRow and rList
            // stay null and HasRateOne stays false.
            if (myIsMultiUOMEnabled)
            {
                drUomRow = UOMTable.Select("ItemCode = '" + Misc.StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "'");
            }
            // The database rows are only a fallback, checked when no import row for the item has
            // Rate 1.
            if (!HasRateOne && drUomRow != null)
            {
                foreach (DataRow row in drUomRow)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(row["Rate"]) == decimal.One)
                    {
                        HasRateOne = true;
                        RateOneUOM = row["UOM"].ToString();
                        break;
                    }
                }
            }

            // Messages below are appended with +=, so the old text is removed first to keep
            // repeated validation from stacking messages.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0)
            {
                rCurrent["StatusDesc"] = DBNull.Value; //to clear the error msg                
            }

            // The item is not in the database, so both the item and its UOM are new and the
            // new-item fields are checked.
            if (rDB == null)
            {
                myHasNewItem = true;
                isNew = true;
                isHeaderNew = true;

                string[] arrFields = { "UOM", "Rate", "StockControl", "HasSerialNo", "HasBatchNo", "DutyRate", "CostingMethod", "SetRate", "IsCalcBonusPoint" };
                this.CheckNewDocument(arrFields, rCurrent, false);
            }
            else if (rUOMDB == null && this.HasItemUOMColumn())
            {
                isNew = false;
                isHeaderNew = true;

                string[] arrFields = { "UOM", "Rate" };
                this.CheckNewDocument(arrFields, rCurrent, false);

                if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable == false)
                {
                    hasPassed = false;

                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateItemCodeFound) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            else if (rDB != null && !CYDETOR.Data.Convert.ToBoolean(rCurrent["IsNew"]) && rDB.RowState == DataRowState.Added)
            {
                isNew = true;
                isHeaderNew = true;
                hasPassed = false;

                rCurrent.BeginEdit();
                rCurrent["IsNewDuplicate"] = true;
                rCurrent["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateItemForItemCode) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            else if (rUOMDB != null && !CYDETOR.Data.Convert.ToBoolean(rCurrent["IsNew"]) && rUOMDB.RowState == DataRowState.Added)
            {
                isNew = false;
                isHeaderNew = true;
                hasPassed = false;

                rCurrent.BeginEdit();
                rCurrent["IsNewDuplicate"] = true;
                rCurrent["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateUOMForItemCode) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            else
            {
                isNew = false;
                isHeaderNew = false;

                // A changed rate is reverted to the database rate when the UOM has transactions;
                // the base IsUOMHasTransaction returns true, so here every rate change is
                // reverted.
                if (this.CheckFieldVisible("RATE") && CYDETOR.Data.Convert.ToDecimal(rCurrent["Rate"]) != CYDETOR.Data.Convert.ToDecimal(rUOMDB["Rate"])
                    && this.IsUOMHasTransaction(rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()))
                {
                    rCurrent.BeginEdit();
                    rCurrent["Rate"] = rUOMDB["Rate"];
                    rCurrent["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_AutoChangeRateToOldRate) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Each check below can only set hasPassed to false, never back to true, so one failure
            // anywhere keeps the row failed.
            string[] FKList = { "ItemGroupForeignKey", "ItemTypeForeignKey", TAXTYPETABLENAME, "PurchaseTaxType", "ItemCodeLength", "UOMLength","Rate" };
            this.CheckMasterColumns(FKList, rCurrent, ref hasPassed);

            string[] uomFKList = { "BaseUOM", "SalesUOM", "PurchaseUOM", "ReportUOM" };
            this.ValidateFKItemUOM(uomFKList, rCurrent, rList, ref hasPassed, isNew);

            this.ValidateBaseUomIsRateOne(rCurrent, rList, ref hasPassed);

            string[] lengthList = { "ITEMCODE", "DESCRIPTION", "DESC2", "ITEMGROUP", "ITEMTYPE", "LEADTIME", "TAXTYPE", "PURCHASETAXTYPE", "IMAGEFILENAME",
                                    "BASEUOM", "SALESUOM", "REPORTUOM", "PURCHASEUOM", "UOM", "SHELF" ,"WEIGHTUOM", "VOLUMEUOM", "BARCODE" };
            this.CheckMasterStringLength(lengthList, rCurrent, ref hasPassed);

            this.CheckUDFRequiredField(myItemUDFTable, rCurrent, ref hasPassed);
            this.CheckUDFRequiredField(myItemUOMUDFTable, "UDF_UOM_", rCurrent, ref hasPassed);

            // Receives the flags from the branches above and both database rows, which may be
            // null.
            this.UpdateStatus(rCurrent, hasPassed, isNew, isHeaderNew, StockTable, UOMTable, rDB, rUOMDB, myItemUDFTable, myItemUOMUDFTable);
        }

        /// <summary>
        /// Walks UOMTable.DefaultView and treats consecutive rows with the same ItemCode as one
        /// group. When a group ends with no Rate 1, every import row of that item is marked as an
        /// error. For example rows A/BOX 12, A/PCS 1, B/CTN 6: at row 2 group A closes with a
        /// rate-1 UOM, and at the last row group B has none, so B's rows are failed.
        /// </summary>
        private void CheckUOMRate()
        {
            string itemCode = string.Empty;
            bool hasUOMRate = false;

            for (int i = 0; i < UOMTable.DefaultView.Count; i++)
            {
                if (itemCode != UOMTable.DefaultView[i]["ItemCode"].ToString())
                {
                    // The i != 0 test skips the first pass, where itemCode is still empty and no
                    // group has closed yet.
                    if (i != 0 && !hasUOMRate)
                    {
                        DataRow[] drs = ImportStockTable.Select("ItemCode = '" + Misc.StringHelper.ToSingleQuoteString(itemCode) + "'");
                        foreach (DataRow row in drs)
                        {
                            row.BeginEdit();
                            row["Successed"] = false;
                            row["NotAllowEditItemCodeUOM"] = true;
                            row["Status"] = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error);
                            row["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_NoUOMRate) + Environment.NewLine;
                            row.EndEdit();
                        }
                    }

                    itemCode = UOMTable.DefaultView[i]["ItemCode"].ToString();
                    hasUOMRate = false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(UOMTable.DefaultView[i]["Rate"]) == decimal.One)
                {
                    hasUOMRate = true;
                }

                // The last group never sees a code change, so it is checked here on the final row;
                // an empty view leaves the loop without marking anything.
                if (i == UOMTable.DefaultView.Count - 1 && !hasUOMRate)
                {
                    DataRow[] drs = ImportStockTable.Select("ItemCode = '" + Misc.StringHelper.ToSingleQuoteString(itemCode) + "'");
                    foreach (DataRow row in drs)
                    {
                        row.BeginEdit();
                        row["Successed"] = false;
                        row["NotAllowEditItemCodeUOM"] = true;
                        row["Status"] = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error);
                        row["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_NoUOMRate) + Environment.NewLine;
                        row.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Revalidates only rows the user changed since the last AcceptChanges, then accepts the
        /// changes so the same rows are not picked again next time.
        /// </summary>
        public void ValidateDataSet()
        {
            foreach (DataRow rCurrent in ImportStockTable.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                this.UpdateDataSet(rCurrent);
            }

            ImportStockTable.AcceptChanges();

            // Runs over all UOM rows again, since edits can change which items have a rate-1 UOM.
            CheckUOMRate();
        }

        /// <summary>
        /// Three outcomes: no failed rows saves at once; some failed asks the user to go on and
        /// saves only after confirmation; all failed shows an error and saves nothing. An empty
        /// table has no failed rows, so it takes the first path.
        /// </summary>
        protected override bool Save()
        {
            DataRow[] rList = ImportStockTable.Select("Successed = false");

            if (rList.Length == 0)
            {
                SaveData(myIsSetPriceToZero);
                // Runs after SaveData, removing the rows that succeeded from the import table.
                this.CleanSuccessedRow(ImportStockTable);
                return true;
            }
            else if (rList.Length < ImportStockTable.Rows.Count)
            {
                if (CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemImportGetError, CYDETOR.Application.OEM.GetCurrentOEM().ProductName)))
                {
                    SaveData(myIsSetPriceToZero);
                    this.CleanSuccessedRow(ImportStockTable);
                    return true;
                }
                return false;
            }
            else
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CorrectAllError));
                return false;
            }
        }

        /// <summary>
        /// True when any UOM-level column (UOM, rate, prices, quantities, weight, volume, bar code
        /// and similar) is visible; UpdateDataSet uses it to decide whether a missing UOM row means
        /// a new UOM.
        /// </summary>
        private bool HasItemUOMColumn()
        {
            if (this.CheckFieldVisible("UOM") || this.CheckFieldVisible("RATE") || this.CheckFieldVisible("SHELF")
                || this.CheckFieldVisible("PRICE") || this.CheckFieldVisible("COST") || this.CheckFieldVisible("MOSTRECENTLYCOST")
                || this.CheckFieldVisible("MINSALEPRICE") || this.CheckFieldVisible("MAXSALEPRICE") || this.CheckFieldVisible("MINPURCHASEPRICE")
                || this.CheckFieldVisible("MAXPURCHASEPRICE") || this.CheckFieldVisible("MINQTY") || this.CheckFieldVisible("MAXQTY")
                || this.CheckFieldVisible("NORMALLEVEL") || this.CheckFieldVisible("REOLEVEL") || this.CheckFieldVisible("FOCLEVEL")
                || this.CheckFieldVisible("FOCQTY") || this.CheckFieldVisible("BONUSPOINT") || this.CheckFieldVisible("BONUSPOINTQTY")
                || this.CheckFieldVisible("WEIGHT") || this.CheckFieldVisible("WEIGHTUOM") || this.CheckFieldVisible("VOLUME")
                || this.CheckFieldVisible("VOLUMEUOM") || this.CheckFieldVisible("BARCODE"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The base class gives no schema; CreateInternalTable passes the result to
        /// SetFieldsLength.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        protected virtual void LoadStockItemTable(string itemCodeList)
        {
        }

        /// <summary>
        /// Returning true here makes UpdateDataSet treat every UOM as having transactions.
        /// </summary>
        protected virtual bool IsUOMHasTransaction(string itemCode, string uom)
        {
            return true;
        }

        protected virtual void SaveData(bool isSetPriceToZero)
        {

        }
        #endregion //Methods
    }
}
