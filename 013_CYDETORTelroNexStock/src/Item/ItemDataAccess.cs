/*
 * Creates, loads, validates and saves stock items held as an ItemEntity over a DataSet with an
 * item master table and UOM detail rows, and writes audit-trail text describing each change.
 * NewItem and LoadItem get a DataSet from the virtual LoadItem(string), wrap it, run script hooks
 * and add a computed TotalBalQty column. SaveData checks the master row and UOM rows, runs the
 * BeforeSave script, stamps modification counters and user fields, calls the virtual Save, then
 * runs AfterSave. The View methods ask a virtual lookup for a neighbouring item code, let the
 * OnNavigate script replace it, then load that item for viewing. Instances must come from Create,
 * which fills the settings and script fields every other member reads; the base virtual members
 * only return null, false or fixed flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Data;

using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Controls;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;


namespace CYDETOR.TelroNex.Stock.Item
{


    /// <summary>
    /// Public members hold the item workflow: validation order, script events and audit formatting.
    /// Storage and lookups sit in the virtual members at the end, which the instance returned by
    /// Create supplies.
    /// </summary>
    public class ItemDataAccess
    {
        /// <summary>
        /// Created by RecalculateStockCosting before the recalculation starts and read by the
        /// UpdateSalesLocalTotalCost callback during it. It collects detail costs and is flushed
        /// once Recalculate returns.
        /// </summary>
        protected CYDETOR.TelroNex.Tools.RecalculateSalesDocumentCosting myRecalculateSalesDocumentCosting;
        /// <summary>
        /// Assigned and shown only when RecalculateStockCosting is asked for a progress window.
        /// ShowTransactionProgress is subscribed only in that same case, so the callback never runs
        /// while this field is unset.
        /// </summary>
        protected FormRecalculateStockCostingProgress myRecalculateStockCostingProgress;

        /// <summary>
        /// Assigned only in Create, together with the fields below. Members that read these fields
        /// fail on an instance built any other way.
        /// </summary>
        protected DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Script object registered under the name "ItemDataAccess" and used only for the
        /// OnNavigate hook. Item-level events such as OnNewItem, BeforeSave and AfterSave go
        /// through the ItemEntity's own ScriptObject instead.
        /// </summary>
        protected ScriptObject myScriptObject;
        protected UDFUtil myUDFUtil;

        /// <summary>
        /// Not public, so outside code cannot build an instance that skips the field wiring done in
        /// Create.
        /// </summary>
        protected internal ItemDataAccess() { }

        /// <summary>
        /// Factory that picks the implementation from dbSetting.ServerType, then wires settings,
        /// user authentication, the "ItemDataAccess" script object and a UDF helper into the new
        /// instance. Every public workflow method depends on these fields.
        /// </summary>
        public static ItemDataAccess Create(DBSetting dbSetting)
        {
            ItemDataAccess itemDataAccess = null;

            // Only DBServerType.SQL produces an instance. Every other server type goes to
            // dbSetting.ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                itemDataAccess = new ItemDataAccessSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The fields are set after the branch, on the base type, so whichever subclass was
            // chosen gets the same settings.
            itemDataAccess.myDBSetting = dbSetting;
            itemDataAccess.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            itemDataAccess.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            itemDataAccess.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            itemDataAccess.myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemDataAccess");
            itemDataAccess.myUDFUtil = new UDFUtil(dbSetting);

            return itemDataAccess;
        }

        /// <summary>
        /// Convenience overload that creates a fresh "Item" script object, so each new entity gets
        /// its own script instance.
        /// </summary>
        public ItemEntity NewItem()
        {
            return NewItem(ScriptManager.CreateObject(myDBSetting, "Item"));
        }

        /// <summary>
        /// Builds an unsaved item: the DataSet from LoadItem(string.Empty) supplies the table
        /// shapes, all its rows are dropped, and one master row with default values is added.
        /// Returns null when LoadItem returns null, as the base implementation does.
        /// </summary>
        public ItemEntity NewItem(ScriptObject itemScriptObject)
        {
            // Item code string.Empty is passed only to obtain the schema and related tables. Any
            // rows that come back are discarded below.
            DataSet dataSet = this.LoadItem(string.Empty);

            if (dataSet != null)
            {
                #region Clear Default Data Set
                // Every table is emptied, details included, so the new item cannot inherit rows
                // from whatever the empty-code load returned.
                foreach (DataTable datatable in dataSet.Tables)
                {
                    datatable.Clear();
                }
                #endregion

                #region Add Init Row
                DataRow itemRow = dataSet.Tables["ItemTable"].NewRow();
                itemRow.BeginEdit();
                itemRow["ItemCode"] = string.Empty;

                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // The primary key comes from incrementing a registry counter, so each new item
                // takes a fresh DocKey before it is saved, even if it is later abandoned.
                itemRow["DocKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());

                // The group and type saved last are reused as defaults. An empty registry value
                // leaves the column at its table default.
                string lastItemGroup = registry.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ItemGroupID());
                if (lastItemGroup.Length > 0) itemRow["ItemGroup"] = lastItemGroup;

                string lastItemType = registry.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ItemTypeID());
                if (lastItemType.Length > 0) itemRow["ItemType"] = lastItemType;

                itemRow["StockControl"] = CYDETOR.Data.Convert.BooleanToText(true);

                // Registry values outside 0 to 4 are replaced by 1. For example a stored -1 or 7
                // becomes 1, and a stored 3 is kept as 3.
                sbyte defaultCostingMethod = registry.GetSByte(new CYDETOR.TelroNex.RegistryID.CostingMethod());
                if (defaultCostingMethod < 0 || defaultCostingMethod > 4)
                {
                    defaultCostingMethod = 1;
                }
                itemRow["CostingMethod"] = defaultCostingMethod;

                itemRow["BaseUOM"] = "";
                itemRow["SalesUOM"] = "";
                itemRow["PurchaseUOM"] = "";
                itemRow["ReportUOM"] = "";
                itemRow["HasSerialNo"] = CYDETOR.Data.Convert.BooleanToText(false);
                itemRow["HasBatchNo"] = CYDETOR.Data.Convert.BooleanToText(false);
                itemRow["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(true);
                itemRow["DutyRate"] = 0;
                itemRow["LastModified"] = DateTime.Now;
                itemRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                itemRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
                itemRow["Discontinued"] = CYDETOR.Data.Convert.BooleanToText(false);
                itemRow["BackOrderControl"] = CYDETOR.Data.Convert.BooleanToText(true);
                itemRow["LastUpdate"] = 0;
                itemRow["CreatedTimeStamp"] = DateTime.Now;
                itemRow["CreatedUserID"] = myUserAuthentication.LoginUserID;
                // These two columns are set only when the table schema contains them, because
                // assigning an absent column would throw.
                if (itemRow.Table.Columns.Contains("HasPromoter"))
                {
                    itemRow["HasPromoter"] = CYDETOR.Data.Convert.BooleanToText(false);
                }
                if (itemRow.Table.Columns.Contains("AutoUOMConversion"))
                {
                    itemRow["AutoUOMConversion"] = CYDETOR.Data.Convert.BooleanToText(true);
                }
                itemRow.EndEdit();

                // The row must be in the table before ItemEntity is built and before the script
                // runs, so both see it. It stays in the Added state, which SaveData and the audit
                // log later rely on.
                dataSet.Tables["ItemTable"].Rows.Add(itemRow);
                #endregion

                #region Instantiate & fire OnNewItem Script Event
                // OnNewItem runs before the default UOM is added, so the script sees the master
                // defaults but not yet the UOM row created below. Its changes to the master row
                // persist into the returned entity.
                ItemEntity itemEntity = new ItemEntity(dataSet, myDBSetting, itemScriptObject);
                StockItemEventArgs scriptEventArgs = new StockItemEventArgs(itemRow, itemEntity.ValidItemUomRows, myDBSetting);
                itemEntity.ScriptObject.RunMethod("OnNewItem", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
                #endregion

                // Adds the registry's default UOM with rate 1. SaveData later requires at least
                // one Added UOM row for a new item and a row with Rate = 1.
                itemEntity.NewUom(registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultUOM()), decimal.One);

                itemEntity.ItemEntryAction = ItemEntryAction.New;

                // For a New entity this only adds the TotalBalQty column. The total is not
                // computed and the master row keeps its Added state.
                CalculateTotalBalanceQty(itemEntity);
                return itemEntity;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Convenience overload that supplies a fresh "Item" script object.
        /// </summary>
        public ItemEntity LoadItem(string itemCode, ItemEntryAction itemEntryAction)
        {
            return this.LoadItem(itemCode, itemEntryAction, ScriptManager.CreateObject(myDBSetting, "Item"));
        }

        /// <summary>
        /// Loads an existing item for the given action. Returns null when LoadItem returns no
        /// DataSet or the master table has no rows, so callers must test for null instead of
        /// catching an exception for an unknown code.
        /// </summary>
        public ItemEntity LoadItem(string itemCode, ItemEntryAction itemEntryAction, ScriptObject itemScriptObject)
        {
            #region Check ItemEntryAction
            // New items must come from NewItem, which builds the defaults, the DocKey and the
            // first UOM row. Passing New here always throws.
            if (itemEntryAction == ItemEntryAction.New)
            {
                throw new System.ArgumentException("Please use NewItem() method for New Item.");
            }
            #endregion

            DataSet dataSet = this.LoadItem(itemCode);

            if (dataSet != null)
            {
                // An empty master table means no item matched itemCode.
                if (dataSet.Tables["ItemTable"].Rows.Count > 0)
                {
                    ItemEntity itemEntity = new ItemEntity(dataSet, myDBSetting, itemScriptObject);
                    itemEntity.ItemEntryAction = itemEntryAction;

                    // Adds TotalBalQty and then accepts changes on the master table, so the
                    // freshly loaded row starts Unchanged.
                    CalculateTotalBalanceQty(itemEntity);
                    return itemEntity;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Bulk load for several item codes. TotalBalQty is added once for the whole set. Returns
        /// null when LoadItemEntities returns no DataSet.
        /// </summary>
        public ItemEntities LoadAllItem(string[] ItemCodeList)
        {
            DataSet dataSet = this.LoadItemEntities(ItemCodeList);

            if (dataSet != null)
            {
                ItemEntities itemEntities = new ItemEntities(dataSet, myDBSetting);
                CalculateTotalBalanceQty(itemEntities);
                return itemEntities;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Saves as the currently logged-in user.
        /// </summary>
        public bool SaveData(ItemEntity itemEntity, ref bool isSuccessRecalculate)
        {
            return SaveData(itemEntity, ref isSuccessRecalculate, myUserAuthentication.LoginUserID);
        }

        /// <summary>
        /// Saves with the given user and records the last item group and type.
        /// </summary>
        public bool SaveData(ItemEntity itemEntity, ref bool isSuccessRecalculate, string userID)
        {
            return SaveData(itemEntity, ref isSuccessRecalculate, userID, true);
        }

        /// <summary>
        /// Full save pipeline: validate the entity, run the BeforeSave script, stamp counters and
        /// user fields, call Save, then run AfterSave. The validation exceptions are thrown before
        /// any row is touched. isSuccessRecalculate is passed by reference to Save so the costing
        /// recalculation outcome reaches the caller.
        /// </summary>
        public bool SaveData(ItemEntity itemEntity, ref bool isSuccessRecalculate, string userID, bool saveLastItemGroupItemType)
        {
            #region Validate Item Entity
            // The master table must hold exactly one row. Zero and more than one row each throw
            // their own message.
            if (itemEntity.ItemTable.Rows.Count < 1)
            {
                throw new System.Exception(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_MissingMasterItemRow));
            }
            else if (itemEntity.ItemTable.Rows.Count > 1)
            {
                throw new System.Exception(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_ExtraMasterItemRow));
            }

            // A master row in the Added state means a brand-new item. Every non-deleted UOM row
            // must then also be Added, and at least one must exist.
            if (itemEntity.ItemTable.Rows[0].RowState == DataRowState.Added)
            {
                bool allRowAdded = true;
                // Select() with no arguments returns only current rows, so UOM rows already marked
                // deleted are not counted here.
                foreach (DataRow row in itemEntity.ItemUomTable.Select())
                {
                    if (row.RowState != DataRowState.Added) allRowAdded = false;
                }

                if (allRowAdded == false || itemEntity.ItemUomTable.Rows.Count < 1)
                {
                    throw new System.Exception(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_MissingDetailItemUOMForNewItem));
                }
            }
            else
            {
                // For an existing item at least one non-deleted UOM row is required, unless the
                // entity turns this check off.
                if (!itemEntity.DisableMissingDetailUomChecking && itemEntity.ItemUomTable.Select().Length < 1)
                {
                    throw new System.Exception(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_MissingDetailItemUOMForExistingItem));
                }
            }

            // At least one UOM row must have Rate = 1. For example, rows PCS at rate 1 and BOX at
            // rate 12 pass, while only BOX at rate 12 throws.
            if (!itemEntity.DisableRateOneChecking && itemEntity.ItemUomTable.Select("Rate = 1").Length == 0)
            {
                throw new ItemValidationException(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_NoUomRateOne));
            }

            // The validator is called first and always runs, because it is the left operand. It
            // may fill an empty BaseUOM from the single rate-one row, and with rate checking on it
            // throws when BaseUOM names a UOM whose rate is not 1. The exception here is raised
            // only when the result is false and the UOM-existence check is enabled.
            if (ValidateItemTableUomField(itemEntity, "BaseUOM", !itemEntity.DisableRateOneChecking) == false && !itemEntity.DisableUomExistedChecking)
            {
                throw new ItemValidationException(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_InvalidBaseUOM));
            }

            // Sales, purchase and report UOMs are checked only when existence checking is on. An
            // empty value is filled from the single rate-one row, and a value must match some UOM
            // row case-insensitively.
            if (!itemEntity.DisableUomExistedChecking)
            {
                if (ValidateItemTableUomField(itemEntity, "SalesUOM") == false)
                {
                    throw new ItemValidationException(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_InvalidSalesUOM));
                }
                if (ValidateItemTableUomField(itemEntity, "PurchaseUOM") == false)
                {
                    throw new ItemValidationException(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_InvalidPurchaseUOM));
                }
                if (ValidateItemTableUomField(itemEntity, "ReportUOM") == false)
                {
                    throw new ItemValidationException(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_InvalidReportUOM));
                }
            }

            // Barcode validation is skipped if the registry allows duplicate barcodes or the
            // entity allows duplicate item codes.
            if (!DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.AllowDuplicateBarCode()) && !itemEntity.AllowDuplicateItemCode)
            {
                ValidateBarCode(itemEntity);
            }

            #endregion

            #region Before Save Script Event
            // BeforeSave gets the master row and the valid UOM rows, and can veto the save by
            // setting ErrorMessage or the abort flag.
            StockItemBeforeSaveEventArgs scriptEventArgs = new StockItemBeforeSaveEventArgs(itemEntity.ItemTable.Rows[0], itemEntity.ValidItemUomRows, myDBSetting);
            itemEntity.ScriptObject.RunMethod("BeforeSave", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
            // A non-empty script error message is thrown as-is. No row has been stamped yet, so
            // the entity is left as it was.
            if (!string.IsNullOrEmpty(scriptEventArgs.ErrorMessage))
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(scriptEventArgs.ErrorMessage);
            }

            // An abort without a message throws with an empty message, so the caller still leaves
            // the save path.
            if (scriptEventArgs.myAbort)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
            }
            #endregion

            itemEntity.ItemTable.Rows[0].BeginEdit();
            // Modification counter on the master row. A stored 4 becomes 5 on each save attempt
            // that passes validation.
            itemEntity.ItemTable.Rows[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(itemEntity.ItemTable.Rows[0]["LastUpdate"]) + 1;
            itemEntity.ItemTable.Rows[0]["LastModified"] = DateTime.Now;
            itemEntity.ItemTable.Rows[0]["LastModifiedUserID"] = userID;
            // Creation fields are overwritten only for entities in the New action, so an edit
            // keeps the original creator and timestamp.
            if (itemEntity.ItemEntryAction == ItemEntryAction.New)
            {
                itemEntity.ItemTable.Rows[0]["CreatedTimeStamp"] = DateTime.Now;
                itemEntity.ItemTable.Rows[0]["CreatedUserID"] = userID;
            }
            itemEntity.ItemTable.Rows[0].EndEdit();

            // Only UOM rows already Modified get their LastUpdate raised by one. Added rows keep
            // their initial value and unchanged rows are left alone, so their state is not
            // altered.
            foreach (DataRow itemUomRow in itemEntity.ItemUomTable.Select())
            {
                if (itemUomRow.RowState == DataRowState.Modified)
                {
                    itemUomRow.BeginEdit();
                    itemUomRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(itemUomRow["LastUpdate"]) + 1;
                    itemUomRow.EndEdit();
                }
            }

            // Stamping must happen first so the stored values carry the new counters and user. If
            // Save throws, AfterSave below does not run.
            bool isSuccess = Save(itemEntity, ref isSuccessRecalculate, saveLastItemGroupItemType);

            #region After Save Script Event
            // AfterSave runs whenever Save returns, including when it returns false, and receives
            // the same master row and UOM rows.
            StockItemEventArgs afterSaveScriptEventArgs = new StockItemEventArgs(itemEntity.ItemTable.Rows[0], itemEntity.ValidItemUomRows, myDBSetting);
            itemEntity.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveScriptEventArgs.GetType() }, new object[] { afterSaveScriptEventArgs });
            #endregion

            return isSuccess;
        }

        /// <summary>
        /// Bulk save of several loaded items. No per-item validation or script events run here; the
        /// work is left to SaveAllItem.
        /// </summary>
        public bool SaveAllData(ItemEntities itemEntities)
        {
            bool isSuccess = SaveAllItem(itemEntities);
            return isSuccess;
        }

        /// <summary>
        /// Adds TotalBalQty to the bulk master table and, for each row, sums BalQty times Rate over
        /// every row of the same table sharing its ItemCode. A row with BalQty 5 and Rate 2 and no
        /// other row of its code gets 10. The column add means this can run only once per DataSet.
        /// </summary>
        private void CalculateTotalBalanceQty(ItemEntities itemEntities)
        {
            // DataColumnCollection.Add throws if a column with this name already exists.
            itemEntities.ItemTable.Columns.Add("TotalBalQty", typeof(decimal));

            if (itemEntities.ItemTable.Rows.Count >= 1)
            {
                decimal totalBalQty = 0;
                foreach (DataRow dr in itemEntities.ItemTable.Rows)
                {
                    totalBalQty = 0;
                    foreach (DataRow itemUomDr in itemEntities.ItemTable.Rows)
                    {
                        if (dr["ItemCode"].ToString().Equals(itemUomDr["ItemCode"].ToString()))
                        {
                            totalBalQty += CYDETOR.Data.Convert.ToDecimal(itemUomDr["BalQty"]) * CYDETOR.Data.Convert.ToDecimal(itemUomDr["Rate"]);
                        }
                    }
                    dr["TotalBalQty"] = totalBalQty;
                }
                // Accepting changes keeps the computed totals from marking the loaded rows as
                // Modified, which would otherwise show up as edits in the audit log.
                itemEntities.ItemTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Adds TotalBalQty and, for non-new single-row items, sets it to the sum of BalQty times
        /// Rate over all UOM rows. Example: PCS BalQty 10 at rate 1 plus BOX BalQty 2 at rate 12
        /// gives 10 + 24 = 34.
        /// </summary>
        private void CalculateTotalBalanceQty(ItemEntity itemEntity)
        {
            // The column is added without checking for it first, so calling this twice on the same
            // entity throws.
            itemEntity.ItemTable.Columns.Add("TotalBalQty", typeof(decimal));

            // New items are skipped, which also skips AcceptChanges and leaves the master row
            // Added for SaveData's new-item checks.
            if (itemEntity.ItemEntryAction != ItemEntryAction.New && itemEntity.ItemTable.Rows.Count == 1)
            {
                decimal totalBalQty = 0;

                // Iterates the table's Rows collection directly, so UOM rows of a loaded item are
                // counted whatever their row state.
                foreach (DataRow itemUomDr in itemEntity.ItemUomTable.Rows)
                {
                    totalBalQty += CYDETOR.Data.Convert.ToDecimal(itemUomDr["BalQty"]) * CYDETOR.Data.Convert.ToDecimal(itemUomDr["Rate"]);
                }

                itemEntity.ItemTable.Rows[0]["TotalBalQty"] = totalBalQty;
                // Only the master table is accepted. UOM rows keep whatever row state they had.
                itemEntity.ItemTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Moves to the first item. The script's OnNavigate may replace the code found. A null or
        /// empty result gives null instead of an entity, and the item found is loaded in View mode.
        /// </summary>
        public ItemEntity ViewFirst()
        {
            string itemCode = LoadFirst();

            // The event starts with the looked-up code as NextItemCode. The script may change it,
            // and only the value after the script runs is used.
            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.First, string.Empty, itemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });

            itemCode = e.NextItemCode;
            if (itemCode == null || itemCode.Length == 0)
            {
                return null;
            }
            return LoadItem(itemCode, ItemEntryAction.View);
        }

        /// <summary>
        /// Same flow as ViewFirst, starting from the code returned by LoadLast.
        /// </summary>
        public ItemEntity ViewLast()
        {
            string itemCode = LoadLast();

            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.Last, string.Empty, itemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });

            itemCode = e.NextItemCode;
            if (itemCode == null || itemCode.Length == 0)
            {
                return null;
            }
            return LoadItem(itemCode, ItemEntryAction.View);
        }

        /// <summary>
        /// Same flow, with LoadNext relative to currentItemCode. The current code is also passed to
        /// the script so it can choose its own neighbour.
        /// </summary>
        public ItemEntity ViewNext(string currentItemCode)
        {
            string itemCode = LoadNext(currentItemCode);

            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.Next, currentItemCode, itemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });

            itemCode = e.NextItemCode;
            if (itemCode == null || itemCode.Length == 0)
            {
                return null;
            }
            return LoadItem(itemCode, ItemEntryAction.View);
        }

        /// <summary>
        /// Same flow as ViewNext but moving backwards through LoadPrev.
        /// </summary>
        public ItemEntity ViewPrev(string currentItemCode)
        {
            string itemCode = LoadPrev(currentItemCode);

            StockItemOnNavigateEventArgs e = new StockItemOnNavigateEventArgs(NavigatorButtonType.Prev, currentItemCode, itemCode, myDBSetting);
            myScriptObject.RunMethod("OnNavigate", new Type[] { e.GetType() }, new object[] { e });

            itemCode = e.NextItemCode;
            if (itemCode == null || itemCode.Length == 0)
            {
                return null;
            }
            return LoadItem(itemCode, ItemEntryAction.View);
        }

        /// <summary>
        /// Checks a master UOM column without requiring its UOM row to have rate 1.
        /// </summary>
        public static bool ValidateItemTableUomField(ItemEntity itemEntity, string columnName)
        {
            return ValidateItemTableUomField(itemEntity, columnName, false);
        }
        /// <summary>
        /// Returns whether the master column names an existing UOM row. An empty (DBNull) column is
        /// filled with the UOM of the only Rate = 1 row, and the row is changed as a side effect.
        /// Called from SaveData before saving.
        /// </summary>
        public static bool ValidateItemTableUomField(ItemEntity itemEntity, string columnName, bool checkIsRateOne)
        {
            if (itemEntity.ItemTable.Rows[0][columnName] == DBNull.Value)
            {
                // Filling requires exactly one rate-one row. Zero rows or two or more rows give
                // false and leave the column DBNull.
                DataRow[] rows = itemEntity.ItemUomTable.Select("Rate = 1");
                if (rows.Length == 1)
                {
                    itemEntity.ItemTable.Rows[0][columnName] = rows[0]["UOM"];
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Comparison ignores case under the invariant culture, so a stored "pcs" matches a
                // UOM row "PCS". Only the first matching row is checked for its rate.
                string uomCode = itemEntity.ItemTable.Rows[0][columnName].ToString();
                bool isUomCodeExist = false;
                foreach (DataRow row in itemEntity.ItemUomTable.Select())
                {
                    if (string.Compare(row["UOM"].ToString(), uomCode, true, CultureInfo.InvariantCulture) == 0)
                    {
                        isUomCodeExist = true;
                        // Used for BaseUOM: a match whose rate is not 1 throws at once instead of
                        // returning false, so callers get the more specific message.
                        if (checkIsRateOne && CYDETOR.Data.Convert.ToDecimal(row["Rate"]) != 1)
                        {
                            throw new ItemValidationException(Localization.Localizer.GetString(OldItemStringId.ErrorMessage_BaseUomRateNotEqualOne, uomCode));
                        }
                        break;
                    }
                }
                return isUomCodeExist;
            }
        }

        /// <summary>
        /// Writes one audit entry for each Added or Modified master row of a multi-item DataSet
        /// that uses the table names "Item" and "ItemUOM". Deleted and unchanged master rows get no
        /// entry. Detail rows are matched to each master row by ItemCode.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Common.AuditTrail.EventType eventType;

            #region Build Master Column List
            // The column map gives each audited column a localized caption and a type, and that
            // type controls how values are formatted in the log text.
            CYDETOR.TelroNex.Common.AuditColumnMap masterColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localization.Localizer.GetString(ItemDataAccessColumnStringId.Item),
                ds.Tables["Item"]);

            masterColMap.AddColumn("ItemCode", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Description", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Desc2", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Description2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("FurtherDescription", Localization.Localizer.GetString(ItemDataAccessColumnStringId.FurtherDescription), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemGroup", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemGroup), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemType", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("AssemblyCost", Localization.Localizer.GetString(ItemDataAccessColumnStringId.AssemblyCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            masterColMap.AddColumn("LeadTime", Localization.Localizer.GetString(ItemDataAccessColumnStringId.LeadTime), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("StockControl", Localization.Localizer.GetString(ItemDataAccessColumnStringId.StockControl), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("HasSerialNo", Localization.Localizer.GetString(ItemDataAccessColumnStringId.HasSerialNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("HasBatchNo", Localization.Localizer.GetString(ItemDataAccessColumnStringId.HasBatchNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("DutyRate", Localization.Localizer.GetString(ItemDataAccessColumnStringId.DutyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent);
            masterColMap.AddColumn("TaxType", Localization.Localizer.GetString(ItemDataAccessColumnStringId.TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchaseTaxType", Localization.Localizer.GetString(ItemDataAccessColumnStringId.PurchaseTaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Note", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Note), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ImageFileName", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ImageFileName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("CostingMethod", Localization.Localizer.GetString(ItemDataAccessColumnStringId.CostingMethod), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32);
            masterColMap.AddColumn("SalesUOM", Localization.Localizer.GetString(ItemDataAccessColumnStringId.SalesUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchaseUOM", Localization.Localizer.GetString(ItemDataAccessColumnStringId.PurchaseUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ReportUOM", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ReportUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("IsActive", Localization.Localizer.GetString(ItemDataAccessColumnStringId.IsActive), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("SNFormatName", Localization.Localizer.GetString(ItemDataAccessColumnStringId.SNFormatName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("IsCalcBonusPoint", Localization.Localizer.GetString(ItemDataAccessColumnStringId.IsCalculateBonusPoint), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);

            masterColMap.AddColumn("MarkupRatio", Localization.Localizer.GetString(ItemDataAccessColumnStringId.MarkupRatio), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent);
            masterColMap.AddColumn("HasPromoter", Localization.Localizer.GetString(ItemDataAccessColumnStringId.HasPromoter), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("GlobalCode", Localization.Localizer.GetString(ItemDataAccessColumnStringId.GlobalCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemBrand", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemBrand), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemModel", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemModel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("LeadTimeDay", Localization.Localizer.GetString(ItemDataAccessColumnStringId.LeadTimeDay), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32);
            masterColMap.AddColumn("AutoUOMConversion", Localization.Localizer.GetString(ItemDataAccessColumnStringId.AutoUOMConversion), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("ExternalLink", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ExternalLink), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Discontinued", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Discontinued), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("BackOrderControl", Localization.Localizer.GetString(ItemDataAccessColumnStringId.BackOrderControl), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);

            // User-defined fields are added to the audit map except image, system and RTF types.
            // Their column types come from GetType below.
            UDFColumn[] masterUDFColumn = new UDFUtil(dbSetting).GetUDF("Item");
            for (int i = 0; i < masterUDFColumn.Length; i++)
            {
                if (masterUDFColumn[i].Type != UDFType.Image && masterUDFColumn[i].Type != UDFType.System && masterUDFColumn[i].Type != UDFType.RTF)
                {
                    masterColMap.AddColumn(masterUDFColumn[i].FieldName, Localization.Localizer.GetString(ItemDataAccessColumnStringId.UDF, masterUDFColumn[i].Caption), GetType(masterUDFColumn[i].Type));
                }
            }
            #endregion

            #region Build Detail Column List
            CYDETOR.TelroNex.Common.AuditColumnMap detailColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.ItemUOM),
                ds.Tables["ItemUOM"]);

            detailColMap.AddColumn("UOM", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.UOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Rate", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Rate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("Shelf", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Shelf), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Price", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.StandardSellingPrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("Price2", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.StandardSellingPrice2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("Cost", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.StandardCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            detailColMap.AddColumn("RealCost", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.RealCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            detailColMap.AddColumn("MostRecentlyCost", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MostRecentlyCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            detailColMap.AddColumn("MinSalePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MinSalePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MaxSalePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MaxSalePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MinPurchasePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MinPurchasePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MaxPurchasePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MaxPurchasePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MinQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MinQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("MaxQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MaxQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("NormalLevel", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.NormalLevel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("ReOLevel", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.ReorderLevel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("ReOQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.ReorderQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("FOCLevel", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.FOCLevel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("FOCQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.FOCQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("BonusPointQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.BonusPointQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("BonusPoint", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.BonusPoint), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailColMap.AddColumn("Weight", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Weight), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("WeightUOM", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.WeightUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Volume", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Volume), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("VolumeUOM", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.VolumeUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("BarCode", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.BarCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("RedeemBonusPoint", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.RedeemBonusPoint), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailColMap.AddColumn("CSGNQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.CSGNQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);

            UDFColumn[] uomUDFColumn = new UDFUtil(dbSetting).GetUDF("ItemUOM");
            for (int i = 0; i < uomUDFColumn.Length; i++)
            {
                if (uomUDFColumn[i].Type != UDFType.Image && uomUDFColumn[i].Type != UDFType.System && uomUDFColumn[i].Type != UDFType.RTF)
                {
                    detailColMap.AddColumn(uomUDFColumn[i].FieldName, Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.UDF, uomUDFColumn[i].Caption), GetType(uomUDFColumn[i].Type));
                }
            }
            #endregion

            #region Master Detail Information
            string auditSubject = "";

            CYDETOR.TelroNex.Common.AuditTrail auditTrail = new CYDETOR.TelroNex.Common.AuditTrail(dbSetting);

            // Each master row is logged separately under its own DocKey. The subject and message
            // come from BuildAllItemAuditLog.
            foreach (DataRow row in masterColMap.Table.Rows)
            {
                string logMessage = "";
                if (row.RowState == DataRowState.Added)
                {
                    eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.New;
                    // For a New event, BuildAllItemAuditLog returns only the subject line and an
                    // empty message.
                    auditSubject = BuildAllItemAuditLog(auditTrail, masterColMap, detailColMap, eventType, row, out logMessage);
                    // DocKey is read as text, trimmed of trailing spaces and converted to Int64
                    // before logging.
                    CYDETOR.TelroNex.Common.AuditTrail.Log(dbSetting, ("I1"),
                        CYDETOR.Data.Convert.ToInt64(row["Dockey"].ToString().TrimEnd()), eventType, auditSubject, logMessage);
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit;
                    auditSubject = BuildAllItemAuditLog(auditTrail, masterColMap, detailColMap, eventType, row, out logMessage);
                    CYDETOR.TelroNex.Common.AuditTrail.Log(dbSetting, ("I1"),
                        CYDETOR.Data.Convert.ToInt64(row["Dockey"].ToString().TrimEnd()), eventType, auditSubject, logMessage);
                }
            }
            #endregion
        }

        /// <summary>
        /// Writes one audit entry for a single item DataSet with tables "ItemTable",
        /// "ItemUomTable", "ItemBatchTable", "ItemReplacementTable" and "ItemSubCodeTable". UOM UDF
        /// definitions come from the caller, while item and batch UDFs are read here.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, bool isDelete, UDFColumn[] uomUDF)
        {
            CYDETOR.TelroNex.Common.AuditTrail.EventType eventType;
            DataRow masterRow = ds.Tables["ItemTable"].Rows[0];
            // isDelete takes priority, so the caller can log a deletion even when the master row
            // is not yet marked Deleted. Otherwise Added means New and any other state means Edit.
            if (isDelete || masterRow.RowState == DataRowState.Deleted)
            {
                eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete;
            }
            else if (masterRow.RowState == DataRowState.Added)
            {
                eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.New;
            }
            else
            {
                eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit;
            }

            #region Build Master Column List
            CYDETOR.TelroNex.Common.AuditColumnMap masterColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localization.Localizer.GetString(ItemDataAccessColumnStringId.Item),
                ds.Tables["ItemTable"]);

            masterColMap.AddColumn("ItemCode", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Description", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Desc2", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Description2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("FurtherDescription", Localization.Localizer.GetString(ItemDataAccessColumnStringId.FurtherDescription), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemGroup", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemGroup), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemType", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("AssemblyCost", Localization.Localizer.GetString(ItemDataAccessColumnStringId.AssemblyCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            masterColMap.AddColumn("LeadTime", Localization.Localizer.GetString(ItemDataAccessColumnStringId.LeadTime), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("StockControl", Localization.Localizer.GetString(ItemDataAccessColumnStringId.StockControl), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("HasSerialNo", Localization.Localizer.GetString(ItemDataAccessColumnStringId.HasSerialNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("HasBatchNo", Localization.Localizer.GetString(ItemDataAccessColumnStringId.HasBatchNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("DutyRate", Localization.Localizer.GetString(ItemDataAccessColumnStringId.DutyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent);
            masterColMap.AddColumn("TaxType", Localization.Localizer.GetString(ItemDataAccessColumnStringId.TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchaseTaxType", Localization.Localizer.GetString(ItemDataAccessColumnStringId.PurchaseTaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Note", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Note), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ImageFileName", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ImageFileName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("CostingMethod", Localization.Localizer.GetString(ItemDataAccessColumnStringId.CostingMethod), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32);
            masterColMap.AddColumn("SalesUOM", Localization.Localizer.GetString(ItemDataAccessColumnStringId.SalesUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchaseUOM", Localization.Localizer.GetString(ItemDataAccessColumnStringId.PurchaseUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ReportUOM", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ReportUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("IsActive", Localization.Localizer.GetString(ItemDataAccessColumnStringId.IsActive), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("SNFormatName", Localization.Localizer.GetString(ItemDataAccessColumnStringId.SNFormatName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("IsCalcBonusPoint", Localization.Localizer.GetString(ItemDataAccessColumnStringId.IsCalculateBonusPoint), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);

            masterColMap.AddColumn("MarkupRatio", Localization.Localizer.GetString(ItemDataAccessColumnStringId.MarkupRatio), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent);
            masterColMap.AddColumn("HasPromoter", Localization.Localizer.GetString(ItemDataAccessColumnStringId.HasPromoter), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("GlobalCode", Localization.Localizer.GetString(ItemDataAccessColumnStringId.GlobalCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemBrand", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemBrand), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ItemModel", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ItemModel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("LeadTimeDay", Localization.Localizer.GetString(ItemDataAccessColumnStringId.LeadTimeDay), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32);
            masterColMap.AddColumn("AutoUOMConversion", Localization.Localizer.GetString(ItemDataAccessColumnStringId.AutoUOMConversion), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("ExternalLink", Localization.Localizer.GetString(ItemDataAccessColumnStringId.ExternalLink), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("Discontinued", Localization.Localizer.GetString(ItemDataAccessColumnStringId.Discontinued), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("BackOrderControl", Localization.Localizer.GetString(ItemDataAccessColumnStringId.BackOrderControl), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);

            // UDF types image, system and RTF are excluded, as in the other overload.
            UDFColumn[] masterUDFColumn = new UDFUtil(dbSetting).GetUDF("Item");
            for (int i = 0; i < masterUDFColumn.Length; i++)
            {
                if (masterUDFColumn[i].Type != UDFType.Image && masterUDFColumn[i].Type != UDFType.System && masterUDFColumn[i].Type != UDFType.RTF)
                {
                    masterColMap.AddColumn(masterUDFColumn[i].FieldName, Localization.Localizer.GetString(ItemDataAccessColumnStringId.UDF, masterUDFColumn[i].Caption), GetType(masterUDFColumn[i].Type));
                }
            }
            #endregion

            #region Build Detail Column List
            CYDETOR.TelroNex.Common.AuditColumnMap detailColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.ItemUOM),
                ds.Tables["ItemUomTable"]);

            detailColMap.AddColumn("UOM", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.UOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Rate", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Rate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("Shelf", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Shelf), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Price", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.StandardSellingPrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("Price2", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.StandardSellingPrice2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("Cost", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.StandardCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            detailColMap.AddColumn("RealCost", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.RealCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            detailColMap.AddColumn("MostRecentlyCost", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MostRecentlyCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5);
            detailColMap.AddColumn("MinSalePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MinSalePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MaxSalePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MaxSalePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MinPurchasePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MinPurchasePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MaxPurchasePrice", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MaxPurchasePrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("MinQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MinQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("MaxQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.MaxQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("NormalLevel", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.NormalLevel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("ReOLevel", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.ReorderLevel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("ReOQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.ReorderQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("FOCLevel", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.FOCLevel), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("FOCQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.FOCQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("BonusPointQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.BonusPointQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("BonusPoint", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.BonusPoint), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailColMap.AddColumn("Weight", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Weight), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("WeightUOM", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.WeightUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Volume", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.Volume), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("VolumeUOM", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.VolumeUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("BarCode", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.BarCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("RedeemBonusPoint", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.RedeemBonusPoint), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailColMap.AddColumn("CSGNQty", Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.CSGNQty), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);

            // Uses the caller-supplied uomUDF array rather than reading UOM UDFs again.
            for (int i = 0; i < uomUDF.Length; i++)
            {
                if (uomUDF[i].Type != UDFType.Image && uomUDF[i].Type != UDFType.System && uomUDF[i].Type != UDFType.RTF)
                {
                    detailColMap.AddColumn(uomUDF[i].FieldName, Localization.Localizer.GetString(ItemDataAccessDetailColumnStringId.UDF, uomUDF[i].Caption), GetType(uomUDF[i].Type));
                }
            }
            #endregion

            #region Build Item Batch Column List
            // Batch, replacement and sub-code tables get their own maps. They are appended to the
            // message after the master and UOM sections.
            CYDETOR.TelroNex.Common.AuditColumnMap itemBatchColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.ItemBatch),
                ds.Tables["ItemBatchTable"]);

            itemBatchColMap.AddColumn("BatchNo", Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.BatchNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            itemBatchColMap.AddColumn("Description", Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            itemBatchColMap.AddColumn("ManufacturedDate", Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.ManufacturedDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            itemBatchColMap.AddColumn("ExpiryDate", Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.ExpiryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            itemBatchColMap.AddColumn("LastSaleDate", Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.LastSaleDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);

            UDFColumn[] batchUDFColumn = new UDFUtil(dbSetting).GetUDF("ItemBatch");
            for (int i = 0; i < batchUDFColumn.Length; i++)
            {
                if (batchUDFColumn[i].Type != UDFType.Image && batchUDFColumn[i].Type != UDFType.System && batchUDFColumn[i].Type != UDFType.RTF)
                {
                    itemBatchColMap.AddColumn(batchUDFColumn[i].FieldName, Localization.Localizer.GetString(ItemDataAccessBatchColumnStringId.UDF, batchUDFColumn[i].Caption), GetType(batchUDFColumn[i].Type));
                }
            }
            #endregion

            #region Build ItemReplacement Column List
            CYDETOR.TelroNex.Common.AuditColumnMap itemReplacementColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localization.Localizer.GetString(ItemDataAccessReplacementColumnStringId.ItemReplacement),
                ds.Tables["ItemReplacementTable"]);

            itemReplacementColMap.AddColumn("ReplacementItemCode", Localization.Localizer.GetString(ItemDataAccessReplacementColumnStringId.ReplacementItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            itemReplacementColMap.AddColumn("ReplacementDegree", Localization.Localizer.GetString(ItemDataAccessReplacementColumnStringId.ReplacementDegree), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent);
            itemReplacementColMap.AddColumn("Note", Localization.Localizer.GetString(ItemDataAccessReplacementColumnStringId.Note), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            #endregion

            #region Build ItemSubCode Column List
            CYDETOR.TelroNex.Common.AuditColumnMap itemSubCodeColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localization.Localizer.GetString(ItemDataAccessSubCodeColumnStringId.ItemSubCode),
                ds.Tables["ItemSubCodeTable"]);

            itemSubCodeColMap.AddColumn("SubCode", Localization.Localizer.GetString(ItemDataAccessSubCodeColumnStringId.AlternativeItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            #endregion

            #region Master Detail Information
            string logMessage = "";

            CYDETOR.TelroNex.Common.AuditTrail auditTrail = new CYDETOR.TelroNex.Common.AuditTrail(dbSetting);

            // The subject comes only from the master section. The batch, replacement and sub-code
            // text is appended to the message in that fixed order. For New, all these builders
            // return empty text, so only the subject is logged.
            string auditSubject = BuildAuditLog(auditTrail, masterColMap, detailColMap, eventType, out logMessage);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, itemBatchColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, itemReplacementColMap, eventType);
            logMessage += BuildAuditLogFromAuditColumnMap(auditTrail, itemSubCodeColMap, eventType);

            // The entry is logged under the master row's DocKey, converted to Int64.
            CYDETOR.TelroNex.Common.AuditTrail.Log(dbSetting, ("I1"),
                CYDETOR.Data.Convert.ToInt64(ds.Tables["ItemTable"].Rows[0]["DocKey"]), eventType, auditSubject, logMessage);
            #endregion
        }

        /// <summary>
        /// Builds the subject line and message for the single master row and its details. Edit
        /// lists changed master values, then per-row detail changes. Delete lists every non-empty
        /// master value, then each detail row.
        /// </summary>
        private string BuildAuditLog(CYDETOR.TelroNex.Common.AuditTrail auditTrail, CYDETOR.TelroNex.Common.AuditColumnMap masterColMap, CYDETOR.TelroNex.Common.AuditColumnMap detailColMap, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType, out string message)
        {
            // Only row 0 is read. This overload assumes a single-item DataSet.
            DataRow masterRow = masterColMap.Table.Rows[0];
            DataRowVersion dataRowVersion;
            string strValue;
            // A deleted DataRow can only be read through its Original version, so the code and the
            // deleted values are taken from it.
            if (masterRow.RowState == DataRowState.Deleted)
            {
                dataRowVersion = DataRowVersion.Original;
            }
            else
            {
                dataRowVersion = DataRowVersion.Current;
            }
            string code = masterRow["ItemCode", dataRowVersion].ToString();

            string eventLog = "";
            StringBuilder messageSB = new StringBuilder();
            switch (eventType)
            {
                case CYDETOR.TelroNex.Common.AuditTrail.EventType.New:
                    eventLog = "New " + masterColMap.DisplayName + ": " + code;
                    break;
                case CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit:
                    eventLog = "Edit " + masterColMap.DisplayName + ": " + code;

                    bool isMasterRowHasValueChanges = false;
                    // Each column's text is appended only when non-empty. Unchanged columns add
                    // nothing.
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        strValue = GetEditColumnValue(auditTrail, masterColMap[i], masterRow);
                        if (strValue.Length > 0)
                        {
                            messageSB.Append(strValue);
                            isMasterRowHasValueChanges = true;
                        }
                    }

                    // A line break separates the master changes from the detail section, and it is
                    // added only when some master value changed.
                    if (isMasterRowHasValueChanges)
                    {
                        messageSB.Append(Environment.NewLine);
                    }

                    messageSB.Append(BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    break;
                // A deletion records every master value with GetColumnValue, so the log keeps the
                // removed data and not just the fact of deletion.
                case CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete:
                    eventLog = "Delete " + masterColMap.DisplayName + ": " + code;
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        strValue = GetColumnValue(masterColMap[i], masterRow, dataRowVersion);
                        if (strValue.Length > 0) messageSB.Append(strValue);
                    }

                    messageSB.Append(BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    break;
            }

            message = messageSB.ToString();
            return eventLog;
        }
        /// <summary>
        /// Per-row version of BuildAuditLog for multi-item DataSets. It reads the given row instead
        /// of row 0 and filters the detail map to rows whose ItemCode equals that row's code.
        /// </summary>
        private string BuildAllItemAuditLog(CYDETOR.TelroNex.Common.AuditTrail auditTrail, CYDETOR.TelroNex.Common.AuditColumnMap masterColMap, CYDETOR.TelroNex.Common.AuditColumnMap detailColMap, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType, DataRow row, out string message)
        {
            string strValue;
            DataRowVersion dataRowVersion;
            if (row.RowState == DataRowState.Deleted)
            {
                dataRowVersion = DataRowVersion.Original;
            }
            else
            {
                dataRowVersion = DataRowVersion.Current;
            }
            string code = row["ItemCode", dataRowVersion].ToString();

            string eventLog = "";
            StringBuilder messageSB = new StringBuilder();
            switch (eventType)
            {
                case CYDETOR.TelroNex.Common.AuditTrail.EventType.New:
                    eventLog = "New " + masterColMap.DisplayName + ": " + code;
                    break;
                case CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit:
                    eventLog = "Edit " + masterColMap.DisplayName + ": " + code;

                    bool isMasterRowHasValueChanges = false;
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        strValue = GetEditColumnValue(auditTrail, masterColMap[i], row);
                        if (strValue.Length > 0)
                        {
                            messageSB.Append(strValue);
                            isMasterRowHasValueChanges = true;
                        }
                    }

                    if (isMasterRowHasValueChanges)
                    {
                        messageSB.Append(Environment.NewLine);
                    }

                    messageSB.Append(BuildAuditLogFromAllAuditColumnMap(auditTrail, detailColMap, eventType, code));
                    break;
                case CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete:
                    eventLog = "Delete " + masterColMap.DisplayName + ": " + code;
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        strValue = GetColumnValue(masterColMap[i], row, dataRowVersion);
                        if (strValue.Length > 0) messageSB.Append(strValue);
                    }

                    messageSB.Append(BuildAuditLogFromAllAuditColumnMap(auditTrail, detailColMap, eventType, code));
                    break;
            }

            message = messageSB.ToString();
            return eventLog;
        }
        /// <summary>
        /// Builds detail-table audit text for one item code. Delete lists every selected row. Edit
        /// reports added rows, rows with changed values and deleted rows, and skips unchanged ones.
        /// </summary>
        private string BuildAuditLogFromAllAuditColumnMap(CYDETOR.TelroNex.Common.AuditTrail auditTrail, CYDETOR.TelroNex.Common.AuditColumnMap columnMap, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType, string itemCode)
        {
            string strValue;
            StringBuilder message = new StringBuilder();
            if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete)
            {
                // The item code goes through StringHelper.ToSingleQuoteString before it is
                // embedded in the Select filter.
                foreach (DataRow row in columnMap.Table.Select("ItemCode='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(itemCode) + "'"))
                {
                    message.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        if (row.RowState == DataRowState.Deleted)
                        {
                            strValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                        }
                        else
                        {
                            strValue = GetColumnValue(columnMap[i], row);
                        }
                        if (strValue.Length > 0) message.Append(strValue);
                    }
                }
            }
            else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit)
            {
                // The explicit row-state filter includes Deleted rows, which a plain Select would
                // leave out, so removed details appear in an edit log.
                foreach (DataRow row in columnMap.Table.Select("ItemCode='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(itemCode) + "'", "", DataViewRowState.CurrentRows | DataViewRowState.Deleted))
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Detached:
                        case DataRowState.Unchanged:
                            break;
                        case DataRowState.Added:
                            message.Append("Add " + columnMap.DisplayName + Environment.NewLine);
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                strValue = GetColumnValue(columnMap[i], row);
                                if (strValue.Length > 0) message.Append(strValue);
                            }
                            message.Append(Environment.NewLine);

                            break;
                        case DataRowState.Modified:
                            string log, header;
                            // The header names the changed row by its key columns' original
                            // values. GetColumnValue returns "Caption: value" plus a line break,
                            // so each value is trimmed and joined with ", ".
                            string key = "";//KeyColumn
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                if (columnMap[i].IsKeyColumn)
                                {
                                    if (key.Length > 0 && !key.EndsWith(", "))
                                        key = key + ", ";

                                    string curValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                                    // The last two characters are cut, which removes the line
                                    // break when it is two characters long. Example: keys "UOM:
                                    // PCS" and "Rate: 1" join as "UOM: PCS, Rate: 1". An empty
                                    // value for a later key removes the ", " just added.
                                    if (curValue.Length >= 2)
                                        curValue = curValue.Substring(0, curValue.Length - 2);
                                    else if (curValue.Length == 0 && key.Length >= 2)
                                        key = key.Substring(0, key.Length - 2);

                                    key = key + curValue;
                                }
                            }

                            if (key.Length > 0)
                                header = "Edit " + columnMap.DisplayName + ": " + key + Environment.NewLine;
                            else
                                header = "Edit " + columnMap.DisplayName + Environment.NewLine;

                            bool isDetailRowHasValueChanges = false;
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                log = GetEditColumnValue(auditTrail, columnMap[i], row);
                                if (log.Length > 0)
                                {
                                    header += log;
                                    isDetailRowHasValueChanges = true;
                                }
                            }

                            // A modified row whose audited columns all return empty adds no text,
                            // so changes limited to columns outside the map leave no header
                            // behind.
                            if (isDetailRowHasValueChanges)
                            {
                                message.Append(header);
                            }
                            break;
                        // Deleted rows are read through their Original version, because the
                        // current version of a deleted row cannot be read.
                        case DataRowState.Deleted:
                            message.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                strValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                                if (strValue.Length > 0) message.Append(strValue);
                            }
                            message.Append(Environment.NewLine);
                            break;
                    }
                }
            }
            return message.ToString();
        }
        /// <summary>
        /// Same logic as BuildAuditLogFromAllAuditColumnMap but over every row of the table, with
        /// no ItemCode filter. It serves the single-item overload, where all rows belong to one
        /// item.
        /// </summary>
        private string BuildAuditLogFromAuditColumnMap(CYDETOR.TelroNex.Common.AuditTrail auditTrail, CYDETOR.TelroNex.Common.AuditColumnMap columnMap, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            string strValue;
            StringBuilder message = new StringBuilder();
            if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete)
            {
                // Rows is the raw collection, so deleted rows are included and read through
                // Original in the branch below. In this branch no blank line follows each row,
                // unlike the Edit branches.
                foreach (DataRow row in columnMap.Table.Rows)
                {
                    message.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        if (row.RowState == DataRowState.Deleted)
                        {
                            strValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                        }
                        else
                        {
                            strValue = GetColumnValue(columnMap[i], row);
                        }
                        if (strValue.Length > 0) message.Append(strValue);
                    }
                }
            }
            else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit)
            {
                // Row state alone decides the output. Any other event type, such as New, falls
                // through both branches and returns an empty string.
                foreach (DataRow row in columnMap.Table.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Detached:
                        case DataRowState.Unchanged:
                            break;
                        case DataRowState.Added:
                            message.Append("Add " + columnMap.DisplayName + Environment.NewLine);
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                strValue = GetColumnValue(columnMap[i], row);
                                if (strValue.Length > 0) message.Append(strValue);
                            }
                            message.Append(Environment.NewLine);

                            break;
                        case DataRowState.Modified:
                            string log, header;
                            string key = "";//KeyColumn
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                if (columnMap[i].IsKeyColumn)
                                {
                                    if (key.Length > 0 && !key.EndsWith(", "))
                                        key = key + ", ";

                                    string curValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                                    if (curValue.Length >= 2)
                                        curValue = curValue.Substring(0, curValue.Length - 2);
                                    else if (curValue.Length == 0 && key.Length >= 2)
                                        key = key.Substring(0, key.Length - 2);

                                    key = key + curValue;
                                }
                            }

                            if (key.Length > 0)
                                header = "Edit " + columnMap.DisplayName + ": " + key + Environment.NewLine;
                            else
                                header = "Edit " + columnMap.DisplayName + Environment.NewLine;

                            bool isDetailRowHasValueChanges = false;
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                log = GetEditColumnValue(auditTrail, columnMap[i], row);
                                if (log.Length > 0)
                                {
                                    header += log;
                                    isDetailRowHasValueChanges = true;
                                }
                            }

                            if (isDetailRowHasValueChanges)
                            {
                                message.Append(header);
                            }
                            break;
                        case DataRowState.Deleted:
                            message.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                strValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                                if (strValue.Length > 0) message.Append(strValue);
                            }
                            message.Append(Environment.NewLine);
                            break;
                    }
                }
            }
            return message.ToString();
        }
        /// <summary>
        /// Reads the Current version, which is suitable only for rows that are not deleted.
        /// </summary>
        private string GetColumnValue(CYDETOR.TelroNex.Common.AuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }
        /// <summary>
        /// Formats one column as "Caption: value" followed by a line break. An empty string means
        /// nothing should be logged: the ItemCode column, a DBNull value, or empty text. Numbers
        /// use the decimal settings for their column type, and dates use the general setting's date
        /// format.
        /// </summary>
        private string GetColumnValue(CYDETOR.TelroNex.Common.AuditColumn col, DataRow row, DataRowVersion dataRowVersion)
        {
            string colName = col.Name;
            // ItemCode is left out because it already appears in the subject line.
            if (colName == "ItemCode") return "";
            if (row[colName, dataRowVersion] == DBNull.Value) return "";
            string colCaption = col.DisplayText;
            string strValue;

            switch (col.ColumnType)
            {
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean:
                    // Boolean columns hold text, and it is turned into the words "True" or
                    // "False".
                    strValue = CYDETOR.Data.Convert.TextToBoolean(row[colName, dataRowVersion]) == true ? "True" : "False";
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date:
                    // GeneralSetting is fetched again from myDBSetting for each date value.
                    strValue = GeneralSetting.GetOrCreate(myDBSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row[colName, dataRowVersion]));
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32:
                    strValue = CYDETOR.Data.Convert.ToInt32(row[colName, dataRowVersion]).ToString();
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String:
                    strValue = row[colName, dataRowVersion].ToString();
                    if (strValue.Length == 0) return "";
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5:
                    // Cost5 columns use the cost format, Currency the currency format, Price the
                    // sales price format, and so on. Each is taken from the decimal settings
                    // loaded in Create.
                    strValue = ((BaseDecimalSetting)myDecimalSetting).FormatCost(CYDETOR.Data.Convert.ToDecimal(row[colName, dataRowVersion]));
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency:
                    strValue = ((BaseDecimalSetting)myDecimalSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(row[colName, dataRowVersion]));
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.CurrencyRate:
                    strValue = ((BaseDecimalSetting)myDecimalSetting).FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(row[colName, dataRowVersion]));
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent:
                    strValue = ((BaseDecimalSetting)myDecimalSetting).FormatPercent(CYDETOR.Data.Convert.ToDecimal(row[colName, dataRowVersion]));
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price:
                    strValue = ((BaseDecimalSetting)myDecimalSetting).FormatSalesPrice(CYDETOR.Data.Convert.ToDecimal(row[colName, dataRowVersion]));
                    break;
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity:
                    strValue = ((BaseDecimalSetting)myDecimalSetting).FormatQuantity(CYDETOR.Data.Convert.ToDecimal(row[colName, dataRowVersion]));
                    break;
                default:
                    strValue = row[colName, dataRowVersion].ToString();
                    if (strValue.Length == 0) return "";
                    break;
            }

            return colCaption + ": " + strValue + Environment.NewLine;
        }
        /// <summary>
        /// Picks the AuditTrail comparison helper for the column's type. Callers treat an empty
        /// result as no change, and types not listed always return empty.
        /// </summary>
        private string GetEditColumnValue(CYDETOR.TelroNex.Common.AuditTrail auditTrail, CYDETOR.TelroNex.Common.AuditColumn col, DataRow row)
        {
            string colName = col.Name;
            string colCaption = col.DisplayText;

            switch (col.ColumnType)
            {
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean:
                    return auditTrail.GetAuditBoolean(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date:
                    return auditTrail.GetAuditDate(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32:
                    return auditTrail.GetAuditInt32(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String:
                    return auditTrail.GetAuditString(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Cost5:
                    return auditTrail.GetAuditCost(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency:
                    return auditTrail.GetAuditCurrency(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.CurrencyRate:
                    return auditTrail.GetAuditCurrencyRate(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percent:
                    return auditTrail.GetAuditPercent(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Price:
                    return auditTrail.GetAuditPrice(row, colName, colCaption);
                case CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity:
                    return auditTrail.GetAuditQuantity(row, colName, colCaption);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a UDF type to an audit column type: Boolean, Date and Integer map directly, Decimal
        /// is formatted as Currency, and anything else is treated as String. This is a private
        /// overload with a parameter, so the parameterless GetType calls on event args still reach
        /// object.GetType.
        /// </summary>
        private CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType GetType(CYDETOR.TelroNex.UDF.UDFType type)
        {
            if (type == UDFType.Boolean)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean;
            }
            else if (type == UDFType.Date)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date;
            }
            else if (type == UDFType.Decimal)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency;
            }
            else if (type == UDFType.Integer)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Int32;
            }
            else
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String;
            }
        }

        /// <summary>
        /// Reruns stock costing for one item, then pushes the recalculated costs into sales
        /// documents. The sales helper must exist before Recalculate starts, because the
        /// UpdateDocumentCost callback feeds it during the run.
        /// </summary>
        protected void RecalculateStockCosting(DBSetting newDBSetting, bool showRecalculateStockCostingProgressWindow, string itemCode)
        {
            myRecalculateSalesDocumentCosting = new CYDETOR.TelroNex.Tools.RecalculateSalesDocumentCosting(newDBSetting);
            CYDETOR.TelroNex.Tools.RecalculateStockCosting recalculateStockCosting = CYDETOR.TelroNex.Tools.RecalculateStockCosting.Create(newDBSetting);
            // Each cost update raised by the recalculation is forwarded to
            // UpdateSalesLocalTotalCost, which stores it in the sales helper created above.
            recalculateStockCosting.UpdateDocumentCost += new CYDETOR.TelroNex.Tools.UpdateDocumentCostDelegate(UpdateSalesLocalTotalCost);
            if (showRecalculateStockCostingProgressWindow)
            {
                recalculateStockCosting.TransactionProgressEvent += new CYDETOR.TelroNex.Tools.TransactionProgressDelegate(ShowTransactionProgress);
                myRecalculateStockCostingProgress = new FormRecalculateStockCostingProgress();
                myRecalculateStockCostingProgress.Show();
            }
            // finally hides the progress window even when Recalculate throws. The sales totals
            // below are then skipped and the exception goes to the caller.
            try
            {
                recalculateStockCosting.Recalculate(itemCode);
            }
            finally
            {
                if (showRecalculateStockCostingProgressWindow) myRecalculateStockCostingProgress.Hide();
            }

            // Detail totals are applied before master totals, in that order.
            myRecalculateSalesDocumentCosting.UpdateDetailLocalTotalCost();
            myRecalculateSalesDocumentCosting.UpdateMasterLocalTotalCost();
        }
        /// <summary>
        /// Callback for UpdateDocumentCost. It records one sales detail's new local total cost,
        /// keyed by document type and detail key.
        /// </summary>
        private void UpdateSalesLocalTotalCost(string docType, long dtlKey, decimal localTotalCost)
        {
            myRecalculateSalesDocumentCosting.CalculateDetailLocalTotalCost(docType, dtlKey, localTotalCost);
        }
        /// <summary>
        /// Progress callback. The arguments arrive as maximum then current, and SetProgress takes
        /// them the other way round.
        /// </summary>
        private void ShowTransactionProgress(int maxTransaction, int currentTransaction)
        {
            myRecalculateStockCostingProgress.SetProgress(currentTransaction, maxTransaction);
        }
        /// <summary>
        /// Removes the stock costing entries stored under the fixed document type "OB" for this
        /// docKey.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            CYDETOR.TelroNex.Stock.StockCosting stockCosting = CYDETOR.TelroNex.Stock.StockCosting.Create(newDBSetting);
            stockCosting.Remove("OB", docKey);
        }


        /// <summary>
        /// Returns the item DataSet for a code. The base returns null, which makes NewItem and
        /// LoadItem return null.
        /// </summary>
        protected virtual DataSet LoadItem(string itemCode)
        {
            return null;
        }

        /// <summary>
        /// Returns a DataSet for several item codes. The base returns null, so LoadAllItem returns
        /// null.
        /// </summary>
        public virtual DataSet LoadItemEntities(string[] ItemCodeList)
        {
            return null;
        }

        /// <summary>
        /// Writes the entity. Called by SaveData only after validation, the BeforeSave script and
        /// stamping. The base reports failure.
        /// </summary>
        protected virtual bool Save(ItemEntity itemEntity, ref bool isSuccessRecalculate, bool saveLastItemGroupItemType)
        {
            return false;
        }

        /// <summary>
        /// Saves a set of items. The base returns false, so SaveAllData reports failure.
        /// </summary>
        public virtual bool SaveAllItem(ItemEntities itemEntities)
        {
            return false;
        }

        /// <summary>
        /// Called by SaveData when duplicate barcodes are not allowed. The base performs no check.
        /// </summary>
        protected virtual void ValidateBarCode(ItemEntity itemEntity)
        {
        }

        /// <summary>
        /// The base deletes nothing and returns false.
        /// </summary>
        public virtual bool Delete(string itemCode)
        {
            return false;
        }

        /// <summary>
        /// The base does not allow a UOM change for any item.
        /// </summary>
        public virtual bool IsAllowItemUomChanged(string itemCode, string uom)
        {
            return false;
        }

        /// <summary>
        /// The base reports every batch number as used.
        /// </summary>
        public virtual bool IsBatchNoUsed(string docType, string itemCode)
        {
            return true;
        }

        /// <summary>
        /// Checks whether the batch no changing for the item is allowed.
        /// </summary>
        /// <param name="itemCode">The item code to check.</param>
        /// <param name="batchNo">The batch no to check.</param>
        /// <returns>TRUE if the batch no changing is allowed. Otherwise FALSE.</returns>
        public virtual bool IsAllowBatchChanged(string itemCode, string batchNo)
        {
            return true;
        }

        /// <summary>
        /// The base never allows batch tracking to be disabled.
        /// </summary>
        public virtual bool IsAllowItemBatchDisable(string itemCode)
        {
            return false;
        }

        /// <summary>
        /// The base reports every item code as used.
        /// </summary>
        public virtual bool IsItemCodeUsed(string itemCode)
        {
            return true;
        }

        /// <summary>
        /// The base reports no item code as present in item opening.
        /// </summary>
        public virtual bool IsItemCodeInItemOpening(string itemCode)
        {
            return false;
        }

        /// <summary>
        /// The base returns null, so the View methods pass null to OnNavigate. They return null
        /// unless the script supplies a code.
        /// </summary>
        public virtual string LoadFirst()
        {
            return null;
        }

        public virtual string LoadLast()
        {
            return null;
        }

        public virtual string LoadNext(string itemCode)
        {
            return null;
        }

        public virtual string LoadPrev(string itemCode)
        {
            return null;
        }
    }
}
