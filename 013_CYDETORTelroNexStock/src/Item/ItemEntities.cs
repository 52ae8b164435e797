/*
 * Keeps an in-memory item table consistent while it is edited, with one row per unit of measure of
 * an item, and wraps single item UOM and batch rows in typed properties. ItemEntities takes a
 * DataSet holding ItemTable and attaches a ColumnChanging handler. That handler rejects bad values
 * by throwing ItemValidationException before they are stored. ItemEntities also adds a new item
 * row, adds further UOM rows copied from an existing item row, and deletes newly added UOM rows
 * once no other row of the item still names that UOM. Rows added by NewUom share ItemCode and
 * DocKey with the row they were copied from, and item-level columns are repeated on each of them.
 * ItemUomEntity and ItemBatchEntity each read and write one DataRow, so their writes pass through
 * whatever ColumnChanging handler that row's table carries.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Stock.StockBalance;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Owns the item table inside a caller-supplied DataSet and enforces its editing rules. The
    /// DBSetting given to the constructor is used for registry defaults, the login user and
    /// user-defined field lookups.
    /// </summary>
    public class ItemEntities
    {
        /// <summary>
        /// Name under which the constructor looks up the item table, so the DataSet must already
        /// contain a table with this name.
        /// </summary>
        public const string ItemTableName = "ItemTable";

        private DataSet myDataSet;
        private DBSetting myDBSetting;
        /// <summary>
        /// Rows of the item table. Each row is one UOM of an item, carrying UOM and Rate plus
        /// copies of item-level columns such as BaseUOM, SalesUOM, PurchaseUOM and ReportUOM.
        /// </summary>
        private DataTable myItemTable;
        private DataTable myOriginalItemTable;
        private ItemDataAccess myItemDataAccess;

        /// <summary>
        /// The DataSet given to the constructor, which PrepareForDispose clears and disposes.
        /// </summary>
        public DataSet Data
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// Setting a different table leaves the ColumnChanging handler on the table the constructor
        /// found, while later scans and deletions read the new table.
        /// </summary>
        public DataTable ItemTable
        {
            get { return myItemTable; }
            set { myItemTable = value; }
        }

        /// <summary>
        /// The table is looked up by name and the handler attached here, so the rules in
        /// myItemTable_ColumnChanging apply from construction on. If the DataSet has no ItemTable,
        /// the lookup yields null and attaching the handler fails.
        /// </summary>
        public ItemEntities(DataSet dataSet, DBSetting dbSetting)
        {
            myDataSet = dataSet;
            myDBSetting = dbSetting;
            myItemDataAccess = ItemDataAccess.Create(myDBSetting);

            myItemTable = myDataSet.Tables[ItemTableName];
            myItemTable.ColumnChanging += new DataColumnChangeEventHandler(myItemTable_ColumnChanging);
        }
        /// <summary>
        /// Runs before each column value is stored and throws ItemValidationException to reject it,
        /// so the row keeps its old value. The new value is e.ProposedValue, while e.Row still
        /// shows the current values. Detached rows, such as those filled between NewRow and
        /// Rows.Add, skip every check below.
        /// </summary>
        void myItemTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Checks for rows already in the table, whether loaded or newly added. All names and
            // codes are matched case-insensitively after trimming.
            if (e.Row.RowState == DataRowState.Unchanged || e.Row.RowState == DataRowState.Modified || e.Row.RowState == DataRowState.Added)
            {
                #region Check for Modified Column

                // A new base UOM is refused if any row of the same item with that UOM has a rate
                // other than one. Example: item A has rows PCS rate 1 and BOX rate 12. Setting
                // BaseUOM to BOX finds the BOX row with rate 12 and throws, while setting it to
                // PCS passes.
                if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "BaseUOM"))
                {
                    foreach (DataRow tempRow in myItemTable.Rows)
                    {
                        if (Convert.ToDecimal(tempRow["Rate"]) != decimal.One && IsStringCaseInSensitiveEqual(tempRow["UOM"].ToString(), e.ProposedValue.ToString()) && IsStringCaseInSensitiveEqual(tempRow["ItemCode"].ToString(), e.Row["ItemCode"].ToString()))
                        {
                            throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BaseUomRateNotEqualOne, e.ProposedValue.ToString()));
                        }
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "DutyRate"))
                {
                    // DutyRate and the quantity, level, bonus, weight and volume columns below
                    // share one rule: zero is allowed, and any negative value throws with a
                    // column-specific message.
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_InvalidDutyRate));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Cost"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_StandardCostCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "MinQty"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_MinQtyCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "MaxQty"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_MaxQtyCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "NormalLevel"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_NormalLevelCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ReOLevel"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ReorderLevelCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ReOQty"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ReorderQtyCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "FOCLevel"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_FOCLevelCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "FOCQty"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_FOCQtyCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "BonusPointQty"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointQtyCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "BonusPoint"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Weight"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_WeightCannotLessThan0));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Volume"))
                {
                    if (Convert.ToDecimal(e.ProposedValue) < 0)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_VolumeCannotLessThan0));
                    }
                }
                #endregion
            }

            // These rules apply only to rows in Added state. Unchanged and Modified rows are not
            // checked here on ItemCode, UOM or Rate.
            if (e.Row.RowState == DataRowState.Added)
            {
                if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ItemCode"))
                {
                    // An empty code throws. A non-empty code conflicts only with rows whose Dockey
                    // differs, so other UOM rows of the same item, which NewUom gives the same
                    // key, can share the code.
                    if (!e.ProposedValue.ToString().Equals(""))
                    {
                        foreach (DataRow tempRow in myItemTable.Rows)
                        {
                            if (Convert.ToDecimal(tempRow["Dockey"]) != Convert.ToDecimal(e.Row["Dockey"]) && IsStringCaseInSensitiveEqual(tempRow["ItemCode"].ToString().ToUpper(), e.ProposedValue.ToString().ToUpper()))
                            {
                                throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeAlreadyExist));
                            }
                        }
                    }
                    else
                    {
                        throw new ItemValidationException(Localizer.GetString(AllStockItemStringId.ErrorMessage_EmptyItemCode));
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "UOM"))
                {
                    // A UOM may appear once per item: another row with the same ItemCode and the
                    // proposed UOM throws. Example: item A already has BOX, so renaming its PCS
                    // row to box throws.
                    foreach (DataRow tempRow in myItemTable.Rows)
                    {
                        if (!ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.ProposedValue.ToString(), tempRow["UOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameUOM, e.ProposedValue.ToString(), e.Row["ItemCode"].ToString()));
                        }
                    }
                    // Only e.Row itself passes the ReferenceEquals test, so this loop renames that
                    // row's own BaseUOM, SalesUOM, PurchaseUOM and ReportUOM when they name its
                    // current UOM, keeping them on the renamed unit. Each of these writes raises
                    // ColumnChanging again for that column, so a changed BaseUOM also goes through
                    // the base rate check above.
                    foreach (DataRow tempRow in myItemTable.Rows)
                    {
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["BaseUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["BaseUOM"] = e.ProposedValue.ToString();
                        }
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["SalesUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["SalesUOM"] = e.ProposedValue.ToString();
                        }
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["PurchaseUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["PurchaseUOM"] = e.ProposedValue.ToString();
                        }
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["ReportUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["ReportUOM"] = e.ProposedValue.ToString();
                        }
                    }
                }
                else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Rate"))
                {
                    // A rate must be positive, and a row whose UOM is its own BaseUOM must keep a
                    // rate of exactly one. Example: on row PCS with BaseUOM PCS, 12 throws; on row
                    // BOX, 12 is accepted; 0 or -1 throws on any row.
                    if (Convert.ToDecimal(e.ProposedValue) <= decimal.Zero)
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ShowMessage_FillUOMRate));
                    }

                    if (Convert.ToDecimal(e.ProposedValue) != decimal.One && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), e.Row["BaseUOM"].ToString()))
                    {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BaseUomRateNotEqualOne, e.Row["BaseUOM"].ToString()));
                    }
                }
            }
            if (e.Row.RowState == DataRowState.Deleted)
            {
                if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "UOM"))
                {
                    foreach (DataRow tempRow in myItemTable.Rows)
                    {
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["BaseUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["BaseUOM"] = "";
                        }
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["SalesUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["SalesUOM"] = "";
                        }
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["PurchaseUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["PurchaseUOM"] = "";
                        }
                        if (ReferenceEquals(tempRow, e.Row) && IsStringCaseInSensitiveEqual(e.Row["UOM"].ToString(), tempRow["ReportUOM"].ToString()) && IsStringCaseInSensitiveEqual(e.Row["ItemCode"].ToString(), tempRow["ItemCode"].ToString()))
                        {
                            tempRow["ReportUOM"] = "";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Trims both strings and compares them ignoring case with the current culture, so " pcs"
        /// and "PCS " count as equal. A null argument throws on Trim, so callers pass ToString()
        /// results.
        /// </summary>
        private bool IsStringCaseInSensitiveEqual(string string1, string string2)
        {
            if (string.Compare(string1.Trim(), string2.Trim(), true) == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Empties and disposes both the item table and the DataSet, so afterwards neither holds
        /// any rows.
        /// </summary>
        public void PrepareForDispose()
        {

            myItemTable.Clear();
            myDataSet.Clear();
            myItemTable.Dispose();
            myDataSet.Dispose();
            myItemTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemTable_ColumnChanging);
        }

        /// <summary>
        /// Looks only at the item table, not at other tables in the DataSet. GetChanges returns
        /// null when no row is added, modified or deleted.
        /// </summary>
        public bool HasChanged()
        {
            if (myItemTable.GetChanges() != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes the UOM row at position index of the table's DefaultView, which follows the
        /// view's sort and filter rather than Rows order. An index outside the view does nothing.
        /// The reference checks read dtRow, while the state check, messages and deletion use the
        /// view row, so the caller passes the same row both ways.
        /// </summary>
        public void DeleteItemUom(int index, DataRow dtRow)
        {
            if (index >= 0 && index < myItemTable.DefaultView.Count)
            {
                // Only rows still in Added state can be removed. Any loaded row throws with the
                // UOM-has-transaction message, naming its UOM.
                if (myItemTable.DefaultView[index].Row.RowState != DataRowState.Added)
                {
                    throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_UOMHaveTransaction, myItemTable.DefaultView[index]["UOM"]));
                }
                // Every row of an item carries a copy of the item's BaseUOM, so more than one row
                // naming this UOM as base means other rows still refer to it. Example: item A has
                // PCS (base PCS) and BOX (base PCS). Deleting PCS finds two rows and throws, while
                // deleting BOX finds none and passes. The sales, purchase and report checks below
                // work the same way.
                if (myItemTable.Select("BaseUOM='" + StringHelper.ToSingleQuoteString(dtRow["UOM"].ToString()) + "'" + " And ItemCode='" + StringHelper.ToSingleQuoteString(dtRow["ItemCode"].ToString()) + "'").Length > 1)
                {
                    throw new ItemValidationException(Localizer.GetString(AllStockItemStringId.ErrorMessage_CannotDeleteItemForBaseUOM, myItemTable.DefaultView[index]["ItemCode"]));
                }
               
                if (myItemTable.Select("SalesUOM='" + StringHelper.ToSingleQuoteString(dtRow["UOM"].ToString()) + "'" + " And ItemCode='" + StringHelper.ToSingleQuoteString(dtRow["ItemCode"].ToString()) + "'").Length > 1)
                {
                    throw new ItemValidationException(Localizer.GetString(AllStockItemStringId.ErrorMessage_CannotDeleteItemForSalesUOM, myItemTable.DefaultView[index]["ItemCode"]));
                }
                if (myItemTable.Select("PurchaseUOM='" + StringHelper.ToSingleQuoteString(dtRow["UOM"].ToString()) + "'" + " And ItemCode='" + StringHelper.ToSingleQuoteString(dtRow["ItemCode"].ToString()) + "'").Length > 1)
                {
                    throw new ItemValidationException(Localizer.GetString(AllStockItemStringId.ErrorMessage_CannotDeleteItemForPurchaseUOM, myItemTable.DefaultView[index]["ItemCode"]));
                }
                if (myItemTable.Select("ReportUOM='" + StringHelper.ToSingleQuoteString(dtRow["UOM"].ToString()) + "'" + " And ItemCode='" + StringHelper.ToSingleQuoteString(dtRow["ItemCode"].ToString()) + "'").Length > 1)
                {
                    throw new ItemValidationException(Localizer.GetString(AllStockItemStringId.ErrorMessage_CannotDeleteItemForReportUOM, myItemTable.DefaultView[index]["ItemCode"]));
                }
               
                // Deleting a row in Added state removes it from the table outright rather than
                // leaving it marked Deleted.
                myItemTable.DefaultView[index].Delete();
            }
        }
        /// <summary>
        /// Appends the first row of a new item. Its only UOM is uom with rate 1, so it is the
        /// item's base row and meets the rate rule. The values are assigned while the row is still
        /// detached, so none of the ColumnChanging checks run on them, including the ItemCode
        /// duplicate and empty checks.
        /// </summary>
        public void NewItemEntities(string itemcode,string uom)
        {
            DataRow dr = myItemTable.NewRow();
            dr.BeginEdit();
            dr["ItemCode"] = itemcode;
            DBRegistry dbregistry = DBRegistry.Create(myDBSetting);
            // Each new item takes its DocKey from the registry counter. NewUom copies this key to
            // every further UOM row, which is how the ItemCode check tells rows of the same item
            // from another item's rows.
            dr["DocKey"] = dbregistry.IncOne(new GlobalUniqueKey());
            // Default group and type come from the registry and are set only when non-empty;
            // otherwise the columns keep their table defaults.
            string itemgroup = dbregistry.GetString(new ItemGroupID());
            if (itemgroup.Length > 0)
            {
                dr["ItemGroup"] = itemgroup;
            }
            string itemtype = dbregistry.GetString(new ItemTypeID());
            if (itemtype.Length > 0)
            {
                dr["ItemType"] = itemtype;
            }
            dr["ItemBrand"] = System.DBNull.Value;
            dr["ItemModel"] = System.DBNull.Value;
            dr["StockControl"] = Convert.BooleanToText(true);
            // Costing method is read from the registry, and any value outside 0 to 4 falls back to
            // 1. Example: 7 or -1 become 1, while 3 stays 3.
            sbyte int16 = dbregistry.GetSByte(new CYDETOR.TelroNex.RegistryID.CostingMethod());
            if (int16 < 0 || int16 > 4)
            {
                int16 = 1;
            }
            dr["CostingMethod"] = int16;
            // All four role UOMs start as the single given UOM, so DeleteItemUom refuses to remove
            // this row while other rows of the item still name it.
            dr["BaseUOM"] = uom;
            dr["SalesUOM"] = uom;
            dr["PurchaseUOM"] = uom;
            dr["ReportUOM"] = uom;
            dr["HasSerialNo"] = Convert.BooleanToText(false);
            dr["HasBatchNo"] = Convert.BooleanToText(false);
            dr["IsCalcBonusPoint"] = Convert.BooleanToText(true);
            dr["DutyRate"] = 0;
            dr["LastModified"] = DateTime.Now;
            dr["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            dr["IsActive"] = Convert.BooleanToText(true);
            dr["Discontinued"] = Convert.BooleanToText(false);
            dr["BackOrderControl"] = Convert.BooleanToText(true);
            dr["LastUpdate"] = 0;
            dr["CreatedTimeStamp"] = DateTime.Now;
            dr["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            // These two columns are written only when the table has them.
            if (dr.Table.Columns.Contains("HasPromoter"))
                dr["HasPromoter"] = Convert.BooleanToText(false);
            if (dr.Table.Columns.Contains("AutoUOMConversion"))
                dr["AutoUOMConversion"] = Convert.BooleanToText(true);
            dr["UOM"] = uom;
            dr["Rate"] = decimal.One;
            dr["BalQty"] = 0;
            // Price limits start at -1, the same values NewUom gives each added UOM row.
            dr["MinSalePrice"] = -1;
            dr["MaxSalePrice"] = -1;
            dr["MinPurchasePrice"] = -1;
            dr["MaxPurchasePrice"] = -1;
            dr["LastUpdate1"] = 0;
            dr.EndEdit();
            myItemTable.Rows.Add(dr);

        }
        /// <summary>
        /// Adds another UOM to the item in itemRow. Item-level columns, including dockey and the
        /// four role UOMs, are copied so the new row stays part of the same item, and then UOM,
        /// rate and per-UOM defaults are set. As in NewItemEntities, the row is filled while
        /// detached, so ColumnChanging rules such as the positive rate and unique UOM checks do not
        /// run here.
        /// </summary>
        public void NewUom(string uom,decimal rate,DataRow itemRow) 
        {
            DataRow dr = myItemTable.NewRow();
            dr.BeginEdit();
            dr["ItemCode"] = itemRow["ItemCode"];
            dr["Description"] = itemRow["Description"];
            dr["Desc2"] = itemRow["Desc2"];
            dr["dockey"] = itemRow["dockey"];
            dr["LeadTime"] = itemRow["LeadTime"];
            dr["DutyRate"] = itemRow["DutyRate"];
            dr["ItemGroup"] = itemRow["ItemGroup"];
            dr["ItemType"] = itemRow["ItemType"];
            dr["ItemBrand"] = itemRow["ItemBrand"];
            dr["ItemModel"] = itemRow["ItemModel"];
            dr["Taxtype"] = itemRow["Taxtype"];
            dr["PurchaseTaxType"] = itemRow["PurchaseTaxType"];
            dr["BaseUOM"] = itemRow["BaseUOM"];
            dr["SalesUOM"] = itemRow["SalesUOM"];
            dr["PurchaseUOM"] = itemRow["PurchaseUOM"];
            dr["ReportUOM"] = itemRow["ReportUOM"];
            dr["CostingMethod"] = itemRow["CostingMethod"];
            dr["IsActive"] = itemRow["IsActive"];
            dr["HasPromoter"] = itemRow["HasPromoter"];
            dr["Discontinued"] = itemRow["Discontinued"];
            dr["AutoUOMConversion"] = itemRow["AutoUOMConversion"];
            dr["BackOrderControl"] = itemRow["BackOrderControl"];
            dr["StockControl"] = itemRow["StockControl"];
            dr["HasBatchNo"] = itemRow["HasBatchNo"];
            dr["HasSerialNo"] = itemRow["HasSerialNo"];
            dr["IsCalcBonusPoint"] = itemRow["IsCalcBonusPoint"];
            dr["ImageFileName"] = itemRow["ImageFileName"];
            dr["FurtherDescription"] = itemRow["FurtherDescription"];
            dr["Note"] = itemRow["Note"];
            dr["ExternalLink"] = itemRow["ExternalLink"];
            dr["LastModified"] = itemRow["LastModified"];
            dr["CreatedTimeStamp"] = itemRow["CreatedTimeStamp"];
            dr["LastModifiedUserID"] = itemRow["LastModifiedUserID"];
            dr["CreatedUserID"] = itemRow["CreatedUserID"];
            dr["LastUpdate"] = itemRow["LastUpdate"];
            dr["TotalBalQty"] = itemRow["TotalBalQty"];
            // Every user-defined field registered for Item is copied by its field name, so both
            // itemRow and the item table need a column for each.
            UDFUtil udfutil= new UDFUtil(myDBSetting);
            UDFColumn[] columns=udfutil.GetUDF("Item");
            string key="";
            foreach (UDFColumn column in columns)
            {
                key=column.FieldName;
                dr[key] = itemRow[key];
            }
            // Per-UOM values: the balance starts at zero and the price limits at -1, matching
            // NewItemEntities.
            dr["UOM"] = uom;
            dr["Rate"] = rate;
            dr["BalQty"] =0;
            dr["MinSalePrice"] = -1;
            dr["MaxSalePrice"] = -1;
            dr["MinPurchasePrice"] = -1;
            dr["MaxPurchasePrice"] = -1;
            dr["LastUpdate1"] = 0;
            dr.EndEdit();
            myItemTable.Rows.Add(dr);
        }
    }

    /// <summary>
    /// Typed view of one item UOM row. Getters convert the stored value with CYDETOR.Data.Convert.
    /// Setters write through the DataRow indexer, so the row's ColumnChanging handler, such as the
    /// one ItemEntities attaches, can still reject a value by throwing.
    /// </summary>
    public class ItemUomEntity
    {
       
        public const string ItemUomTableName = "ItemUomTable";

        /// <summary>
        /// User-defined field access built over the same row.
        /// </summary>
        private UDFRecord myUDF;

        private DataRow myRow;

        /// <summary>
        /// Read-only here; the code can only be changed on the underlying row.
        /// </summary>
        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
        }

        public string Uom
        {
            get { return myRow["UOM"].ToString(); }
            set { myRow["UOM"] = value; }
        }

        /// <summary>
        /// A rate below one is rejected with ArgumentException before the row is touched. For
        /// example, 0.5 throws and 12 is stored.
        /// </summary>
        public decimal Rate
        {
            get { return Convert.ToDecimal(myRow["Rate"]); }
            set
            {
                if (Convert.ToDecimal(value) < decimal.One)
                {
                    throw new ArgumentException("Please enter an UOM rate larger than zero.");
                }
                myRow["Rate"] = value;
            }
        }

        public string Shelf
        {
            get { return myRow["Shelf"].ToString(); }
            set { myRow["Shelf"] = DBValue(value); }
        }

        /// <summary>
        /// Maps to the Price column, as StandardSellingPrice2 maps to Price2 and StandardCost to
        /// Cost.
        /// </summary>
        public decimal StandardSellingPrice
        {
            get { return Convert.ToDecimal(myRow["Price"]); }
            set { myRow["Price"] = DBValue(value); }
        }

        public decimal StandardSellingPrice2
        {
            get { return Convert.ToDecimal(myRow["Price2"]); }
            set { myRow["Price2"] = DBValue(value); }
        }

        public decimal StandardCost
        {
            get { return Convert.ToDecimal(myRow["Cost"]); }
            set { myRow["Cost"] = DBValue(value); }
        }

        public decimal RealCost
        {
            get { return Convert.ToDecimal(myRow["RealCost"]); }
            set { myRow["RealCost"] = DBValue(value); }
        }
        /// <summary>
        /// Read-only, like BalQty, CSGNQty and LastUpdate below; this class never writes them.
        /// </summary>
        public decimal MostRecentlyCost
        {
            get { return Convert.ToDecimal(myRow["MostRecentlyCost"]); }
        }
        public decimal MinSalePrice
        {
            get { return Convert.ToDecimal(myRow["MinSalePrice"]); }
            set { myRow["MinSalePrice"] = DBValue(value); }
        }

        public decimal MaxSalePrice
        {
            get { return Convert.ToDecimal(myRow["MaxSalePrice"]); }
            set { myRow["MaxSalePrice"] = DBValue(value); }
        }

        public decimal MinPurchasePrice
        {
            get { return Convert.ToDecimal(myRow["MinPurchasePrice"]); }
            set { myRow["MinPurchasePrice"] = DBValue(value); }
        }

        public decimal MaxPurchasePrice
        {
            get { return Convert.ToDecimal(myRow["MaxPurchasePrice"]); }
            set { myRow["MaxPurchasePrice"] = DBValue(value); }
        }

        public decimal BalQty
        {
            get { return Convert.ToDecimal(myRow["BalQty"]); }
        }

        public decimal CSGNQty
        {
            get { return Convert.ToDecimal(myRow["CSGNQty"]); }
        }

        public decimal MinQty
        {
            get { return Convert.ToDecimal(myRow["MinQty"]); }
            set { myRow["MinQty"] = DBValue(value); }
        }

        public decimal MaxQty
        {
            get { return Convert.ToDecimal(myRow["MaxQty"]); }
            set { myRow["MaxQty"] = DBValue(value); }
        }

        public decimal NormalLevel
        {
            get { return Convert.ToDecimal(myRow["NormalLevel"]); }
            set { myRow["NormalLevel"] = DBValue(value); }
        }

        /// <summary>
        /// 取得或設定<貨品>項目的再訂購水平。
        /// </summary>
        public decimal ReOLevel
        {
            get { return Convert.ToDecimal(myRow["ReOLevel"]); }
            set { myRow["ReOLevel"] = DBValue(value); }
        }

        /// <summary>
        /// 取得或設定<貨品>項目的再訂購數量。
        /// </summary>
        public decimal ReOQty
        {
            get { return Convert.ToDecimal(myRow["ReOQty"]); }
            set { myRow["ReOQty"] = DBValue(value); }
        }

        public decimal FOCLevel
        {
            get { return Convert.ToDecimal(myRow["FOCLevel"]); }
            set { myRow["FOCLevel"] = DBValue(value); }
        }

        public decimal FOCQty
        {
            get { return Convert.ToDecimal(myRow["FOCQty"]); }
            set { myRow["FOCQty"] = DBValue(value); }
        }

        public decimal BonusPointQty
        {
            get { return Convert.ToDecimal(myRow["BonusPointQty"]); }
            set { myRow["BonusPointQty"] = DBValue(value); }
        }

        public decimal BonusPoint
        {
            get { return Convert.ToDecimal(myRow["BonusPoint"]); }
            set { myRow["BonusPoint"] = DBValue(value); }
        }

        public decimal Weight
        {
            get { return Convert.ToDecimal(myRow["Weight"]); }
            set { myRow["Weight"] = DBValue(value); }
        }

        public string WeightUOM
        {
            get { return myRow["WeightUOM"].ToString(); }
            set { myRow["WeightUOM"] = DBValue(value); }
        }

        public decimal Volume
        {
            get { return Convert.ToDecimal(myRow["Volume"]); }
            set { myRow["Volume"] = DBValue(value); }
        }

        public string VolumeUOM
        {
            get { return myRow["VolumeUOM"].ToString(); }
            set { myRow["VolumeUOM"] = DBValue(value); }
        }

        public string BarCode
        {
            get { return myRow["BarCode"].ToString(); }
            set { myRow["BarCode"] = DBValue(value); }
        }

        public int LastUpdate
        {
            get { return Convert.ToInt32(myRow["LastUpdate"]); }
        }

        /// <summary>
        /// Stored and read as an integer, unlike the decimal bonus columns above.
        /// </summary>
        public int RedeemBonusPoint
        {
            get { return Convert.ToInt32(myRow["RedeemBonusPoint"]); }
            set { myRow["RedeemBonusPoint"] = DBValue(value); }
        }

        public UDFRecord UDF
        {
            get { return myUDF; }
        }

        /// <summary>
        /// Keeps a reference to the caller's DataRow, so reads and writes see and change that row
        /// directly.
        /// </summary>
        public ItemUomEntity(DataRow row)
        {
            myRow = row;
            myUDF = new UDFRecord(row);
        }

        /// <summary>
        /// Turns null into DBNull.Value for the DataRow. Boxed decimals and ints are never null, so
        /// only the string setters can store DBNull through it.
        /// </summary>
        private object DBValue(object obj)
        {
            if (obj != null)
                return obj;
            else
                return System.DBNull.Value;
        }
    }

    /// <summary>
    /// Typed view of one item batch row, built over the caller's DataRow in the same way as
    /// ItemUomEntity.
    /// </summary>
    public class ItemBatchEntity
    {
        public const string ItemBatchTableName = "ItemBatchTable";

        private UDFRecord myUDF;

        private DataRow myRow;

        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
        }

        public string BatchNo
        {
            get { return myRow["BatchNo"].ToString(); }
            set { myRow["BatchNo"] = value; }
        }

        public string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }

        /// <summary>
        /// The setter keeps only the date part, so a value at 14:30 is stored as midnight of that
        /// day. ExpiryDate and LastSaleDate do the same.
        /// </summary>
        public DateTime ManufacturedDate
        {
            get { return Convert.ToDateTime(myRow["ManufacturedDate"]); }
            set { myRow["ManufacturedDate"] = value.Date; }
        }

        public DateTime ExpiryDate
        {
            get { return Convert.ToDateTime(myRow["ExpiryDate"]); }
            set { myRow["ExpiryDate"] = value.Date; }
        }

        public DateTime LastSaleDate
        {
            get { return Convert.ToDateTime(myRow["LastSaleDate"]); }
            set { myRow["LastSaleDate"] = value.Date; }
        }

        /// <summary>
        /// Read-only here; this class never writes the batch balance.
        /// </summary>
        public decimal BalQty
        {
            get { return Convert.ToDecimal(myRow["BalQty"]); }
        }

        public UDFRecord UDF
        {
            get { return myUDF; }
        }

        /// <summary>
        /// Keeps a reference to the caller's row, so property writes change that row and are seen
        /// by its table's handlers.
        /// </summary>
        public ItemBatchEntity(DataRow row)
        {
            myRow = row;
            myUDF = new UDFRecord(row);
        }

        private object DBValue(object obj)
        {
            if (obj != null)
                return obj;
            else
                return System.DBNull.Value;
        }
    }
}
