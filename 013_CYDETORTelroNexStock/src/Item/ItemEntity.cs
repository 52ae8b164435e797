/*
 * Holds one stock item in memory as a DataSet with a single header row in ItemTable and four child
 * tables for units of measure, batches, replacement items and sub-codes, and lets callers read,
 * edit, copy and paste that item. The header properties read and write the header row directly.
 * The constructor hooks ColumnChanging handlers that reject invalid edits, some of them by asking
 * ItemDataAccess whether existing transactions allow the change. It also hooks ColumnChanged
 * handlers that trim keys, cascade ItemCode to child rows, raise this class's events and call the
 * item script. Bulk loads unhook these handlers through BeginLoad…/EndLoad… pairs, and
 * PrepareForDispose detaches everything and disposes the DataSet.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.Item {
   /// <summary>
   /// ItemEntryAction starts as New and callers change it after construction. While it is New, the
   /// checks against recorded transactions are skipped, and IsItemModified and IsUOMModified
   /// compare against blank defaults instead of row states.
   /// </summary>
   public class ItemEntity {
      /// <summary>
      /// BooleanEventArgs carries the flag parsed from the written column text, and StringEventArgs
      /// carries a localized error message.
      /// </summary>
      public delegate void HasBatchNoEventHandler(object sender, BooleanEventArgs e);
      public delegate void HasBatchNoInvalidValueExceptionEventHandler(object sender, StringEventArgs e);
      public delegate void StockControlEventHandler(object sender, BooleanEventArgs e);

      /// <summary>
      /// StockControlChanged and HasBatchNoChanged are raised from the ItemTable ColumnChanged
      /// handler, so subscribers run after the header row already holds the new value.
      /// </summary>
      public event StockControlEventHandler StockControlChanged = null;
      public event HasBatchNoEventHandler HasBatchNoChanged = null;
      /// <summary>
      /// When at least one handler is attached, an attempt to clear HasBatchNo that the database
      /// check refuses raises this event and quietly reverts the value. With no handler attached,
      /// the same case throws ItemValidationException.
      /// </summary>
      public event HasBatchNoInvalidValueExceptionEventHandler HasBatchNoInvalidValueException = null;

      /// <summary>
      /// Name of the header table in the DataSet; the constructor reads the item row from row 0 of
      /// this table.
      /// </summary>
      public const string ItemTableName = "ItemTable";

      private DataSet myDataSet = null;
      private DBSetting myDBSetting;
      /// <summary>
      /// Row 0 of ItemTable, taken once in the constructor; every header property and the UDF
      /// record work on this row.
      /// </summary>
      private DataRow myRow;
      private DataTable myItemTable;
      private DataTable myPOSPricePlanTable;
      private DataTable myItemUomTable;
      private DataTable myItemBatchTable;
      private DataTable myItemReplacementTable;
      private DataTable myItemSubCodeTable;
      private ItemDataAccess myItemDataAccess = null;
      /// <summary>
      /// Starts at New, which disables the transaction checks in the delete methods and in the
      /// ColumnChanging handlers until a caller sets another action.
      /// </summary>
      private ItemEntryAction myItemEntryAction = ItemEntryAction.New;
      private bool myShowRecalculateStockCostingProgressWindow = true;
      /// <summary>
      /// When true, the SubCode ColumnChanging handler lets a sub-code equal the item's own code.
      /// </summary>
      private bool myAllowDuplicateItemCode = false;
      private bool myDisableUomRateOneChecking = false;
      private bool myDisableUomExistedChecking = false;
      private bool myDisableMissingDetailUomChecking = false;
      /// <summary>
      /// Built over myRow, so user-defined field values live in the same header row as the fixed
      /// columns.
      /// </summary>
      private UDFRecord myUDF;
      /// <summary>
      /// Item script whose OnItemColumnChanged, OnItemUomColumnChanged and OnNewItemUom methods are
      /// called from the table event handlers.
      /// </summary>
      internal ScriptObject myScriptObject;
      /// <summary>
      /// Both objects are fetched per DBSetting through GetOrCreate. Module control decides whether
      /// several units of measure are enabled, and authentication supplies the creating user for
      /// copies.
      /// </summary>
      private ModuleControl myModuleControl;
      private UserAuthentication myUserAuthentication;

      /// <summary>
      /// The setter writes the value unchanged, unlike the other string setters. The ColumnChanged
      /// handler then trims trailing spaces and copies the code into every child row.
      /// </summary>
      public string ItemCode {
         get { return myRow["ItemCode"].ToString(); }
         set { myRow["ItemCode"] = value; }
      }

      /// <summary>
      /// Read-only here; a new key is assigned only in CopyToNewItem.
      /// </summary>
      public long DocKey {
         get { return Convert.ToInt64(myRow["DocKey"]); }
      }

      /// <summary>
      /// For the string properties, the getter returns an empty string when the column holds
      /// DBNull, because DBNull.ToString() is empty. The setter stores DBNull for a null value
      /// through DBValue.
      /// </summary>
      public string Description {
         get { return myRow["Description"].ToString(); }
         set { myRow["Description"] = DBValue(value); }
      }

      public string Desc2 {
         get { return myRow["Desc2"].ToString(); }
         set { myRow["Desc2"] = DBValue(value); }
      }

      public string FurtherDescription {
         get { return myRow["FurtherDescription"].ToString(); }
         set { myRow["FurtherDescription"] = DBValue(value); }
      }

      public string ItemGroup {
         get { return myRow["ItemGroup"].ToString(); }
         set { myRow["ItemGroup"] = DBValue(value); }
      }

      public string ItemType {
         get { return myRow["ItemType"].ToString(); }
         set { myRow["ItemType"] = DBValue(value); }
      }

      /// <summary>
      /// The decimal value is stored as given; no range is checked here.
      /// </summary>
      public decimal AssemblyCost {
         get { return Convert.ToDecimal(myRow["AssemblyCost"]); }
         set { myRow["AssemblyCost"] = value; }
      }

      public string LeadTime {
         get { return myRow["LeadTime"].ToString(); }
         set { myRow["LeadTime"] = DBValue(value); }
      }

      /// <summary>
      /// Flags are stored as text through Convert.BooleanToText and read back with
      /// Convert.TextToBoolean. Writing StockControl raises StockControlChanged through the column
      /// handler.
      /// </summary>
      public bool StockControl {
         get { return Convert.TextToBoolean(myRow["StockControl"]); }
         set { myRow["StockControl"] = Convert.BooleanToText(value); }
      }

      public bool HasSerialNo {
         get { return Convert.TextToBoolean(myRow["HasSerialNo"]); }
         set { myRow["HasSerialNo"] = Convert.BooleanToText(value); }
      }

      /// <summary>
      /// Setting this to false on a saved item runs the ColumnChanging check, which can throw or
      /// revert the value when batches already have transactions.
      /// </summary>
      public bool HasBatchNo {
         get { return Convert.TextToBoolean(myRow["HasBatchNo"]); }
         set { myRow["HasBatchNo"] = Convert.BooleanToText(value); }
      }

      public bool IsActive {
         get { return Convert.TextToBoolean(myRow["IsActive"]); }
         set { myRow["IsActive"] = Convert.BooleanToText(value); }
      }

      public bool Discontinued {
         get { return Convert.TextToBoolean(myRow["Discontinued"]); }
         set { myRow["Discontinued"] = Convert.BooleanToText(value); }
      }

      public bool BackOrderControl {
         get { return Convert.TextToBoolean(myRow["BackOrderControl"]); }
         set { myRow["BackOrderControl"] = Convert.BooleanToText(value); }
      }

      public decimal DutyRate {
         get { return Convert.ToDecimal(myRow["DutyRate"]); }
         set { myRow["DutyRate"] = value; }
      }

      public string TaxType {
         get { return myRow["TaxType"].ToString(); }
         set { myRow["TaxType"] = DBValue(value); }
      }

      public string PurchaseTaxType {
         get { return myRow["PurchaseTaxType"].ToString(); }
         set { myRow["PurchaseTaxType"] = DBValue(value); }
      }

      public string Note {
         get { return myRow["Note"].ToString(); }
         set { myRow["Note"] = DBValue(value); }
      }

      public string ExternalLink {
         get { return myRow["ExternalLink"].ToString(); }
         set { myRow["ExternalLink"] = DBValue(value); }
      }

      public string ImageFileName {
         get { return myRow["ImageFileName"].ToString(); }
         set { myRow["ImageFileName"] = DBValue(value); }
      }

      public int CostingMethod {
         get { return Convert.ToInt32(myRow["CostingMethod"]); }
         set { myRow["CostingMethod"] = value; }
      }

      /// <summary>
      /// The four UOM fields are also filled automatically by the UOM ColumnChanged handler when a
      /// unit is named, so manual values can be overwritten there.
      /// </summary>
      public string BaseUom {
         get { return myRow["BaseUOM"].ToString(); }
         set { myRow["BaseUOM"] = value; }
      }

      public string SalesUom {
         get { return myRow["SalesUOM"].ToString(); }
         set { myRow["SalesUOM"] = value; }
      }

      public string PurchaseUom {
         get { return myRow["PurchaseUOM"].ToString(); }
         set { myRow["PurchaseUOM"] = value; }
      }

      public string ReportUom {
         get { return myRow["ReportUOM"].ToString(); }
         set { myRow["ReportUOM"] = value; }
      }

      /// <summary>
      /// The audit fields are read-only here and are filled elsewhere; CopyToNewItem sets
      /// CreatedTimeStamp and CreatedUserID for the copy.
      /// </summary>
      public DateTime LastModified {
         get { return Convert.ToDateTime(myRow["LastModified"]); }
      }

      public string LastModifiedUserID {
         get { return myRow["LastModifiedUserID"].ToString(); }
      }

      public DateTime CreatedTimeStamp {
         get { return Convert.ToDateTime(myRow["CreatedTimeStamp"]); }
      }

      public string CreatedUserID {
         get { return myRow["CreatedUserID"].ToString(); }
      }

      public int LastUpdate {
         get { return Convert.ToInt32(myRow["LastUpdate"]); }
      }

      public string SNFormatName {
         get { return myRow["SNFormatName"].ToString(); }
         set { myRow["SNFormatName"] = DBValue(value); }
      }

      public bool IsCalcBonusPoint {
         get { return Convert.TextToBoolean(myRow["IsCalcBonusPoint"]); }
         set { myRow["IsCalcBonusPoint"] = Convert.BooleanToText(value); }
      }

      /// <summary>
      /// The UDF record shares myRow, so UDF edits also go through the ItemTable column handlers.
      /// </summary>
      public UDFRecord UDF {
         get { return myUDF; }
      }

      /// <summary>
      /// Returns the first row whose Rate is 1, in Select order, or null. That row need not be the
      /// unit named in BaseUom.
      /// </summary>
      [Obsolete("Please use BaseUomRecord instead.")]
      public ItemUomEntity DefaultUom {
         get {
            DataRow[] aRows = myItemUomTable.Select("Rate = 1");
            if (aRows.Length == 0) return null;
            return new ItemUomEntity(aRows[0]);
         }
      }

      /// <summary>
      /// The BaseUom name goes through StringHelper.ToSingleQuoteString before it is embedded in
      /// the filter. The property returns null when no UOM row has that name.
      /// </summary>
      public ItemUomEntity BaseUomRecord {
         get {
            DataRow[] aRows = myItemUomTable.Select(string.Format("UOM = '{0}'", StringHelper.ToSingleQuoteString(this.BaseUom)));
            if (aRows.Length == 0) return null;
            return new ItemUomEntity(aRows[0]);
         }
      }

      /// <summary>
      /// Counts only current rows, so units deleted but not yet saved are not included.
      /// </summary>
      public int UomCount {
         get { return this.ValidItemUomRows.Length; }
      }

      /// <summary>
      /// The table setters swap only the reference. The handlers wired in the constructor stay on
      /// the tables first found in the DataSet, and myRow still points into the original ItemTable.
      /// </summary>
      public DataTable ItemUomTable {
         get { return myItemUomTable; }
         set { myItemUomTable = value; }
      }

      public DataTable ItemBatchTable {
         get { return myItemBatchTable; }
         set { myItemBatchTable = value; }
      }

      public DataTable ItemReplacementTable {
         get { return myItemReplacementTable; }
         set { myItemReplacementTable = value; }
      }

      public DataTable ItemSubCodeTable {
         get { return myItemSubCodeTable; }
         set { myItemSubCodeTable = value; }
      }

      public DataTable ItemTable {
         get { return myItemTable; }
         set { myItemTable = value; }
      }

      public DataTable POSPricePlanTable {
         get { return myPOSPricePlanTable; }
         set { myPOSPricePlanTable = value; }
      }

      public ItemEntryAction ItemEntryAction {
         get { return myItemEntryAction; }
         set { myItemEntryAction = value; }
      }

      public DataSet Data {
         get { return myDataSet; }
         set { myDataSet = value; }
      }

      public ScriptObject ScriptObject {
         get { return myScriptObject; }
      }

      /// <summary>
      /// DataViewRowState.CurrentRows leaves out deleted rows. GetUom and the script event
      /// arguments index and pass these arrays.
      /// </summary>
      internal DataRow[] ValidItemUomRows {
         get { return myItemUomTable.Select("", "", DataViewRowState.CurrentRows); }
      }

      internal DataRow[] ValidItemBatchRows {
         get { return myItemBatchTable.Select("", "", DataViewRowState.CurrentRows); }
      }

      internal DataRow[] ValidItemReplacementRows {
         get { return myItemReplacementTable.Select("", "", DataViewRowState.CurrentRows); }
      }

      internal DataRow[] ValidItemSubCodeRows {
         get { return myItemSubCodeTable.Select("", "", DataViewRowState.CurrentRows); }
      }

      public bool ShowRecalculateStockCostingProgressWindow {
         get { return myShowRecalculateStockCostingProgressWindow; }
         set { myShowRecalculateStockCostingProgressWindow = value; }
      }

      public bool AllowDuplicateItemCode {
         get { return myAllowDuplicateItemCode; }
         set { myAllowDuplicateItemCode = value; }
      }

      public bool DisableRateOneChecking {
         get { return myDisableUomRateOneChecking; }
         set { myDisableUomRateOneChecking = value; }
      }

      public bool DisableUomExistedChecking {
         get { return myDisableUomExistedChecking; }
         set { myDisableUomExistedChecking = value; }
      }

      public bool DisableMissingDetailUomChecking {
         get { return myDisableMissingDetailUomChecking; }
         set { myDisableMissingDetailUomChecking = value; }
      }

      public DBSetting DBSetting { get { return myDBSetting; } }

      /// <summary>
      /// Creates the item script from the "Item" script name for this database and then delegates
      /// to the full constructor.
      /// </summary>
      public ItemEntity(DataSet dataset, DBSetting dbSetting)
         : this(dataset, dbSetting, ScriptManager.CreateObject(dbSetting, "Item")) {
      }
      /// <summary>
      /// The DataSet must contain ItemTable with at least one row, plus ItemUomTable,
      /// ItemBatchTable, ItemReplacementTable and ItemSubCodeTable; a missing table or an empty
      /// header table makes the lookups below fail.
      /// </summary>
      public ItemEntity(DataSet dataset, DBSetting dbSetting, ScriptObject itemScriptObject) {
         this.Data = dataset;
         myDBSetting = dbSetting;

         myModuleControl = ModuleControl.GetOrCreate(myDBSetting);
         myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

         // Only row 0 is used as the item; any further header rows are ignored by this class.
         myRow = this.Data.Tables[ItemTableName].Rows[0];
         myUDF = new UDFRecord(myRow);
         myItemTable = this.Data.Tables[ItemTableName];
         myItemUomTable = this.Data.Tables["ItemUomTable"];
         myItemBatchTable = this.Data.Tables["ItemBatchTable"];
         myItemReplacementTable = this.Data.Tables["ItemReplacementTable"];
         myItemSubCodeTable = this.Data.Tables["ItemSubCodeTable"];
         myItemDataAccess = ItemDataAccess.Create(myDBSetting);

         // Each table gets a ColumnChanged handler for follow-up work and a ColumnChanging handler
         // for validation. The BeginLoad…/EndLoad… methods remove and re-add exactly these pairs.
         myItemTable.ColumnChanged += new DataColumnChangeEventHandler(myItemTable_ColumnChanged);
         myItemUomTable.ColumnChanged += new DataColumnChangeEventHandler(myItemUomTable_ColumnChanged);
         myItemBatchTable.ColumnChanged += new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanged);
         myItemReplacementTable.ColumnChanged += new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanged);
         myItemSubCodeTable.ColumnChanged += new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanged);
         myItemTable.ColumnChanging += new DataColumnChangeEventHandler(myItemTable_ColumnChanging);
         myItemUomTable.ColumnChanging += new DataColumnChangeEventHandler(myItemUomTable_ColumnChanging);
         myItemBatchTable.ColumnChanging += new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanging);
         myItemReplacementTable.ColumnChanging += new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanging);
         myItemSubCodeTable.ColumnChanging += new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanging);
         // Only the UOM table gets a RowChanged handler, used to tell the script that a unit was
         // added.
         myItemUomTable.RowChanged += new DataRowChangeEventHandler(myItemUomTable_RowChanged);

         // The handlers call myScriptObject, so the constructor writes nothing to the tables
         // before this assignment.
         myScriptObject = itemScriptObject;
      }

      /// <summary>
      /// Clears all subscribers to this class's events, unhooks the column handlers, and then
      /// clears and disposes the DataSet. The entity and its tables are not usable afterwards.
      /// </summary>
      public void PrepareForDispose() {
         this.StockControlChanged = null;
         this.HasBatchNoChanged = null;
         this.HasBatchNoInvalidValueException = null;
         myItemTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemTable_ColumnChanged);
         myItemUomTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemUomTable_ColumnChanged);
         myItemBatchTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanged);
         myItemReplacementTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanged);
         myItemSubCodeTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanged);
         myItemTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemTable_ColumnChanging);
         myItemUomTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemUomTable_ColumnChanging);
         myItemBatchTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanging);
         myItemReplacementTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanging);
         myItemSubCodeTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanging);
         myDataSet.Clear();
         myDataSet.Dispose();
      }

      /// <summary>
      /// Only allowed while the item is being viewed. It flips IsActive and returns the new value;
      /// for example, an active item returns false. The write goes through the column handlers, so
      /// the OnItemColumnChanged script runs.
      /// </summary>
      public bool Activate() {
         if (myItemEntryAction != ItemEntryAction.View)
            throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_OnlyViewItem));

         myRow.BeginEdit();
         myRow["IsActive"] = Convert.BooleanToText(!this.IsActive);
         myRow.EndEdit();
         return this.IsActive;
      }

      /// <summary>
      /// The index counts current UOM rows only. An index outside 0 to UomCount-1 throws from the
      /// array access.
      /// </summary>
      public ItemUomEntity GetUom(int index) {
         return new ItemUomEntity(this.ValidItemUomRows[index]);
      }

      public ItemUomEntity[] GetUomByRate(decimal rate) {
         // The rate is formatted with the invariant culture, which the expression parser expects.
         // The method returns null, not an empty array, when nothing matches.
         DataRow[] aRows = myItemUomTable.Select(string.Format(CultureInfo.InvariantCulture, "Rate = {0}", rate));
         if (aRows.Length == 0) return null;
         ItemUomEntity[] aResult = new ItemUomEntity[aRows.Length];
         // Each position is filled from the same position, so the result keeps the order Select
         // returned.
         for (int i = aRows.Length - 1; i >= 0; i--) {
            aResult[i] = new ItemUomEntity(aRows[i]);
         }
         return aResult;
      }

      /// <summary>
      /// Returns the first row whose UOM matches the filter, or null; the name is quoted through
      /// the same helper as BaseUomRecord.
      /// </summary>
      public ItemUomEntity GetUomByName(string name) {
         DataRow[] aRows = myItemUomTable.Select(string.Format("UOM = '{0}'", StringHelper.ToSingleQuoteString(name)));
         if (aRows.Length == 0) return null;
         return new ItemUomEntity(aRows[0]);
      }

      /// <summary>
      /// Adds a unit with an empty name. The duplicate-name check in the UOM ColumnChanging handler
      /// also applies to empty names.
      /// </summary>
      public ItemUomEntity NewUom(decimal rate) {
         return this.NewUom(string.Empty, rate);
      }

      /// <summary>
      /// Assigning UOM runs the UOM column handlers on the new row, so the duplicate check applies,
      /// and the Base, Sales, Purchase and Report UOM fields can be filled from it. The -1 price
      /// limits are the value CopyFromUOM skips and IsUOMModified treats as untouched. Rows.Add
      /// raises RowChanged with Add, which calls the OnNewItemUom script.
      /// </summary>
      public ItemUomEntity NewUom(string uom, decimal rate) {
         DataRow aNewRow = myItemUomTable.NewRow();
         aNewRow.BeginEdit();
         aNewRow["ItemCode"] = this.ItemCode;
         aNewRow["UOM"] = uom;
         aNewRow["Rate"] = rate;
         aNewRow["BalQty"] = 0m;
         aNewRow["MinSalePrice"] = -1;
         aNewRow["MaxSalePrice"] = -1;
         aNewRow["MinPurchasePrice"] = -1;
         aNewRow["MaxPurchasePrice"] = -1;
         aNewRow["LastUpdate"] = 0;
         aNewRow.EndEdit();
         myItemUomTable.Rows.Add(aNewRow);
         return new ItemUomEntity(aNewRow);
      }

      /// <summary>
      /// Refuses to add a batch while any live batch row still has a blank BatchNo, so at most one
      /// blank placeholder exists. Rows that are deleted or detached are ignored by this check.
      /// </summary>
      public ItemBatchEntity NewItemBatch() {
         foreach (DataRow aRow in myItemBatchTable.Rows) {
            if (aRow.RowState != System.Data.DataRowState.Deleted && aRow.RowState != System.Data.DataRowState.Detached && aRow["BatchNo"].ToString().Length == 0) {
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillBatchNo));
            }
         }
         DataRow aNewRow = myItemBatchTable.NewRow();
         aNewRow.BeginEdit();
         aNewRow["ItemCode"] = this.ItemCode;
         aNewRow["BatchNo"] = "";
         aNewRow["BalQty"] = 0m;
         aNewRow.EndEdit();
         myItemBatchTable.Rows.Add(aNewRow);
         return new ItemBatchEntity(aNewRow);
      }

      /// <summary>
      /// Works like NewItemBatch for blank replacement codes. The default degree is 100, the top of
      /// the allowed range. Because the row is still detached while these values are set, the
      /// replacement ColumnChanging checks skip them.
      /// </summary>
      public ItemReplacementEntity NewItemReplacement() {
         foreach (DataRow aRow in myItemReplacementTable.Rows) {
            if (aRow.RowState != System.Data.DataRowState.Deleted && aRow.RowState != System.Data.DataRowState.Detached && aRow["ReplacementItemCode"].ToString().Length == 0)
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillReplacementItemCode));

         }
         DataRow aNewRow = myItemReplacementTable.NewRow();
         aNewRow.BeginEdit();
         aNewRow["ItemCode"] = this.ItemCode;
         aNewRow["ReplacementItemCode"] = "";
         aNewRow["ReplacementDegree"] = 100;
         aNewRow.EndEdit();
         myItemReplacementTable.Rows.Add(aNewRow);
         return new ItemReplacementEntity(aNewRow);
      }

      /// <summary>
      /// Blocks a second blank sub-code in the same way. The blank SubCode is set while the row is
      /// detached, so it bypasses the same-as-item-code check.
      /// </summary>
      public ItemSubCodeEntity NewItemSubCode() {
         foreach (DataRow aRow in myItemSubCodeTable.Rows) {
            if (aRow.RowState != System.Data.DataRowState.Deleted && aRow.RowState != System.Data.DataRowState.Detached && aRow["SubCode"].ToString().Length == 0)
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillSubCode));

         }
         DataRow aNewRow = myItemSubCodeTable.NewRow();
         aNewRow.BeginEdit();
         aNewRow["ItemCode"] = this.ItemCode;
         aNewRow["SubCode"] = "";
         aNewRow.EndEdit();
         myItemSubCodeTable.Rows.Add(aNewRow);
         return new ItemSubCodeEntity(aNewRow);
      }

      /// <summary>
      /// Throws a plain Exception in View mode. An index outside the DefaultView range is ignored
      /// silently.
      /// </summary>
      public void DeleteItemUom(int index) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItemUOM));

         if (index >= 0 && index < myItemUomTable.DefaultView.Count) {
            // Saved rows are checked against the database using their Original ItemCode and UOM,
            // because the current values may already be edited. Added rows are skipped first,
            // because they have no Original version to read.
            if (this.ItemEntryAction != ItemEntryAction.New
                && myItemUomTable.DefaultView[index].Row.RowState != System.Data.DataRowState.Added
                && !myItemDataAccess.IsAllowItemUomChanged(myItemUomTable.DefaultView[index].Row["ItemCode", DataRowVersion.Original].ToString(), myItemUomTable.DefaultView[index].Row["UOM", DataRowVersion.Original].ToString())) {
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_UOMHaveTransaction, myItemUomTable.DefaultView[index]["UOM"]));
            }
            // DataRowView.Delete marks a saved row as Deleted so the save can remove it, and takes
            // an Added row out of the table at once.
            myItemUomTable.DefaultView[index].Delete();
         }
      }

      /// <summary>
      /// Looks the row up by the (ItemCode, UOM) key. When no row matches, nothing happens and no
      /// error is raised. The same transaction rule applies as in the index overload.
      /// </summary>
      public void DeleteItemUom(string UOM) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItemUOM));

         object[] keyObjects = new object[2];
         keyObjects[0] = this.ItemCode;
         keyObjects[1] = UOM;
         DataRow aRow = myItemUomTable.Rows.Find(keyObjects);
         if (aRow != null) {
            if (this.ItemEntryAction != ItemEntryAction.New && aRow.RowState != System.Data.DataRowState.Added
                && !myItemDataAccess.IsAllowItemUomChanged(aRow["ItemCode", DataRowVersion.Original].ToString(), aRow["UOM", DataRowVersion.Original].ToString())) {
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_UOMHaveTransaction, aRow["UOM"]));
            }
            aRow.Delete();
         }
      }

      /// <summary>
      /// Same rules as DeleteItemUom(int), checked with IsAllowBatchChanged against the Original
      /// ItemCode and BatchNo.
      /// </summary>
      public void DeleteItemBatch(int index) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItem));

         if (index >= 0 && index < myItemBatchTable.DefaultView.Count) {
            if (this.ItemEntryAction != ItemEntryAction.New
                && myItemBatchTable.DefaultView[index].Row.RowState != System.Data.DataRowState.Added
                && !myItemDataAccess.IsAllowBatchChanged(myItemBatchTable.DefaultView[index].Row["ItemCode", DataRowVersion.Original].ToString(), myItemBatchTable.DefaultView[index].Row["BatchNo", DataRowVersion.Original].ToString())) {
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BatchNoHaveTransaction));
            }
            myItemBatchTable.DefaultView[index].Delete();
         }
      }

      /// <summary>
      /// Finds the row by the (ItemCode, BatchNo) key and applies the same transaction check; a
      /// missing batch is ignored silently.
      /// </summary>
      public void DeleteItemBatch(string BatchNo) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItem));

         object[] keyObjects = new object[2];
         keyObjects[0] = this.ItemCode;
         keyObjects[1] = BatchNo;
         DataRow aRow = myItemBatchTable.Rows.Find(keyObjects);
         if (aRow != null) {
            if (this.ItemEntryAction != ItemEntryAction.New && aRow.RowState != System.Data.DataRowState.Added
                && !myItemDataAccess.IsAllowBatchChanged(aRow["ItemCode", DataRowVersion.Original].ToString(), aRow["BatchNo", DataRowVersion.Original].ToString())) {
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BatchNoHaveTransaction));
            }
            aRow.Delete();
         }
      }

      /// <summary>
      /// Replacement rows carry no transaction check. The result reports whether the index was in
      /// range and a row was deleted.
      /// </summary>
      public bool DeleteItemReplacement(int index) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItem));

         if (index >= 0 && index < myItemReplacementTable.DefaultView.Count) {
            myItemReplacementTable.DefaultView[index].Delete();
            return true;
         }
         else
            return false;
      }

      /// <summary>
      /// Returns false when the (ItemCode, ReplacementItemCode) key is not found.
      /// </summary>
      public bool DeleteItemReplacement(string ReplacementItemCode) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItem));

         object[] keyObjects = new object[2];
         keyObjects[0] = this.ItemCode;
         keyObjects[1] = ReplacementItemCode;
         DataRow aRow = myItemReplacementTable.Rows.Find(keyObjects);
         if (aRow != null) {
            aRow.Delete();
            return true;
         }
         else
            return false;
      }

      /// <summary>
      /// Same pattern as DeleteItemReplacement(int) for sub-code rows.
      /// </summary>
      public bool DeleteItemSubCode(int index) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItem));

         if (index >= 0 && index < myItemSubCodeTable.DefaultView.Count) {
            myItemSubCodeTable.DefaultView[index].Delete();
            return true;
         }
         else
            return false;
      }

      /// <summary>
      /// Returns false when the (ItemCode, SubCode) key is not found.
      /// </summary>
      public bool DeleteItemSubCode(string SubCode) {
         if (this.ItemEntryAction == ItemEntryAction.View)
            throw new Exception(Localizer.GetString(OldItemStringId.ErrorMessage_CannotDeleteStockItem));

         object[] keyObjects = new object[2];
         keyObjects[0] = this.ItemCode;
         keyObjects[1] = SubCode;
         DataRow aRow = myItemSubCodeTable.Rows.Find(keyObjects);
         if (aRow != null) {
            aRow.Delete();
            return true;
         }
         else
            return false;
      }

      /// <summary>
      /// Any row that is added, deleted, detached or modified counts as a change. A table that is
      /// empty or all Unchanged returns false.
      /// </summary>
      public bool IsModified(DataTable dt1) {
         foreach (DataRow aRow in dt1.Rows) {
            if (aRow.RowState == System.Data.DataRowState.Added || aRow.RowState == System.Data.DataRowState.Deleted
                || aRow.RowState == System.Data.DataRowState.Detached || aRow.RowState == System.Data.DataRowState.Modified)
               return true;
         }
         return false;
      }

      /// <summary>
      /// A new item's header row counts as unmodified only while every field still matches the
      /// blank defaults. For existing items the row state decides the result.
      /// </summary>
      public bool IsItemModified() {
         if (this.ItemEntryAction == ItemEntryAction.New) {
            // The registry's default UOM counts as untouched, as an empty value does, so a new
            // item whose UOM fields were prefilled with it still reads as unmodified.
            string vDefaultUOM = DBRegistry.Create(myDBSetting).GetString(new DefaultUOM()).ToString();
            DataRow vRow = myItemTable.Rows[0];

            // Each listed column must hold its default: empty ItemCode, null texts and costs,
            // StockControl and IsCalcBonusPoint "T", and later HasSerialNo and HasBatchNo "F" and
            // IsActive "T". Entering just a Description makes the method return true.
            if (vRow["ItemCode"].ToString() == "" && vRow["Description"] == DBNull.Value && vRow["Desc2"] == DBNull.Value && vRow["FurtherDescription"] == DBNull.Value && vRow["AssemblyCost"] == DBNull.Value && vRow["LeadTime"] == DBNull.Value && vRow["StockControl"].ToString() == "T" && vRow["IsCalcBonusPoint"].ToString() == "T") {
               if (vRow["SalesUOM"].ToString().Length == 0 || vRow["SalesUOM"].ToString() == vDefaultUOM) {
                  if (vRow["PurchaseUOM"].ToString().Length == 0 || vRow["PurchaseUOM"].ToString() == vDefaultUOM) {
                     if (vRow["ReportUOM"].ToString().Length == 0 || vRow["ReportUOM"].ToString() == vDefaultUOM) {
                        if (vRow["HasSerialNo"].ToString() == "F" && vRow["HasBatchNo"].ToString() == "F" && vRow["Taxtype"] == DBNull.Value && vRow["PurchaseTaxtype"] == DBNull.Value && vRow["Note"] == DBNull.Value && vRow["ImageFileName"] == DBNull.Value && vRow["IsActive"].ToString() == "T") {
                           return false;
                        }
                     }
                  }
               }
            }
            return true;
         }

         foreach (DataRow aRow in myItemTable.Rows) {
            if (aRow.RowState == System.Data.DataRowState.Added || aRow.RowState == System.Data.DataRowState.Deleted || aRow.RowState == System.Data.DataRowState.Detached || aRow.RowState == System.Data.DataRowState.Modified)
               return true;
         }
         return false;
      }

      /// <summary>
      /// The comparison with blank defaults applies only to a new item with exactly one UOM row. A
      /// new item with two units falls through to the row-state loop.
      /// </summary>
      public bool IsUOMModified() {
         if (myItemUomTable.Rows.Count == 1 && this.ItemEntryAction == ItemEntryAction.New) {
            DBRegistry aRegistry = DBRegistry.Create(myDBSetting);
            DataRow vRow = myItemUomTable.Rows[0];
            if (vRow["ItemCode"].ToString() == "") {
               if (vRow["UOM"].ToString() == "" || vRow["UOM"].ToString() == aRegistry.GetString(new DefaultUOM()).ToString()) {
                  // The unit is untouched only with Rate 1, every optional quantity, price,
                  // measure and barcode column null, and all four price limits at the -1 that
                  // NewUom writes.
                  if (Convert.ToDecimal(vRow["Rate"]) == 1 && vRow["Price"] == DBNull.Value && vRow["Price2"] == DBNull.Value
                      && vRow["Shelf"] == DBNull.Value && vRow["Cost"] == DBNull.Value && vRow["RealCost"] == DBNull.Value
                      && vRow["MinQty"] == DBNull.Value && vRow["MaxQty"] == DBNull.Value && vRow["NormalLevel"] == DBNull.Value
                      && vRow["ReOLevel"] == DBNull.Value && vRow["ReOQty"] == DBNull.Value && vRow["Weight"] == DBNull.Value
                      && vRow["WeightUOM"] == DBNull.Value && vRow["Volume"] == DBNull.Value && vRow["VolumeUOM"] == DBNull.Value
                      && vRow["BarCode"] == DBNull.Value && Convert.ToDecimal(vRow["MinSalePrice"]) == -1 && Convert.ToDecimal(vRow["MaxSalePrice"]) == -1
                      && Convert.ToDecimal(vRow["MinPurchasePrice"]) == -1 && Convert.ToDecimal(vRow["MaxPurchasePrice"]) == -1
                      && vRow["FOCLevel"] == DBNull.Value && vRow["FOCQty"] == DBNull.Value && vRow["BonusPointQty"] == DBNull.Value && vRow["BonusPoint"] == DBNull.Value) {
                        return false;
                     }
               }
            }
            return true;
         }

         foreach (DataRow aRow in myItemUomTable.Rows) {
            if (aRow.RowState == System.Data.DataRowState.Added || aRow.RowState == System.Data.DataRowState.Deleted || aRow.RowState == System.Data.DataRowState.Detached || aRow.RowState == System.Data.DataRowState.Modified)
               return true;
         }
         return false;
      }

      /// <summary>
      /// Copies another item's data into this item while keeping this item's identity. The header
      /// takes every column except DocKey, CreatedTimeStamp, CreatedUserID and ItemCode, and child
      /// rows are keyed and stamped with this item's code.
      /// </summary>
      public void PasteFromItem(DataSet aFormItem) {
         // Load mode plus unhooked handlers mean no validation, no ItemCode cascade, no events and
         // no script calls run while the paste writes rows. The source tables must have columns
         // with the same names, because values are copied by column name.
         foreach (DataTable aTable in myDataSet.Tables) {
            aTable.BeginLoadData();
         }
         this.BeginLoadItemData();
         this.BeginLoadItemUomData();
         this.BeginLoadItemBatchData();
         this.BeginLoadItemReplacementData();
         this.BeginLoadItemSubCodeData();
         DBRegistry vRegistry = DBRegistry.Create(myDBSetting);
         DataRow vRow = myItemTable.Rows[0];
         vRow.BeginEdit();
         foreach (DataColumn vColumn in aFormItem.Tables[ItemTableName].Columns) {
            if (vColumn.ColumnName != "DocKey" && vColumn.ColumnName != "CreatedTimeStamp" && vColumn.ColumnName != "CreatedUserID" && vColumn.ColumnName != "ItemCode") {
               vRow[vColumn.ColumnName] = aFormItem.Tables[ItemTableName].Rows[0][vColumn.ColumnName];
            }
         }
         vRow.EndEdit();

         // With multiple UOMs disabled, both items are assumed to have a UOM row 0. The source
         // row's values, including UOM and Rate, overwrite this item's single unit; only ItemCode,
         // BalQty, RealCost and RowVer are kept.
         if (!myModuleControl.ModuleController.MultiUOM.Enable) {
            DataRow vUomRow = myItemUomTable.Rows[0];
            vUomRow.BeginEdit();
            foreach (DataColumn vColumn in aFormItem.Tables["ItemUomTable"].Columns) {
               if (vColumn.ColumnName != "ItemCode" && vColumn.ColumnName != "BalQty" && vColumn.ColumnName != "RealCost" && vColumn.ColumnName != "RowVer") {
                  vUomRow[vColumn.ColumnName] = aFormItem.Tables["ItemUomTable"].Rows[0][vColumn.ColumnName];
               }
            }
            vUomRow.EndEdit();
         }
         else {
            // With multiple UOMs enabled, units are merged by name. An existing unit keeps its
            // UOM, Rate, BalQty, RealCost and RowVer and takes the remaining values. A missing
            // unit is added with the source values and BalQty 0.
            foreach (DataRow aUomRow in aFormItem.Tables["ItemUomTable"].Rows) {
               object[] keyObjects = new object[2];
               keyObjects[0] = myItemTable.Rows[0]["ItemCode"];
               keyObjects[1] = aUomRow["UOM"];
               DataRow aOldUomRow = myItemUomTable.Rows.Find(keyObjects);
               if (aOldUomRow != null) {
                  aOldUomRow.BeginEdit();
                  foreach (DataColumn vColumn in aFormItem.Tables["ItemUomTable"].Columns) {
                     if (vColumn.ColumnName != "UOM" && vColumn.ColumnName != "Rate" && vColumn.ColumnName != "ItemCode" && vColumn.ColumnName != "BalQty" && vColumn.ColumnName != "RealCost" && vColumn.ColumnName != "RowVer") {
                        aOldUomRow[vColumn.ColumnName] = aUomRow[vColumn.ColumnName];
                     }
                  }
                  // The key lookup already used this item's code, so rewriting it keeps the row's
                  // ItemCode aligned with the header.
                  aOldUomRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                  aOldUomRow.EndEdit();
               }
               else {
                  DataRow aNewRow = myItemUomTable.NewRow();
                  aNewRow.BeginEdit();
                  foreach (DataColumn vColumn in aFormItem.Tables["ItemUomTable"].Columns) {
                     if (vColumn.ColumnName != "ItemCode" && vColumn.ColumnName != "BalQty" && vColumn.ColumnName != "RealCost" && vColumn.ColumnName != "RowVer") {
                        aNewRow[vColumn.ColumnName] = aUomRow[vColumn.ColumnName];
                     }
                  }
                  aNewRow["BalQty"] = 0m;
                  aNewRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
                  aNewRow.EndEdit();
                  myItemUomTable.Rows.Add(aNewRow);
               }
            }
         }

         // Batches are merged by BatchNo. A matched batch takes every column except BatchNo and
         // ItemCode, BalQty included. An unmatched batch is copied whole and then given this
         // item's code.
         foreach (DataRow aItemBatch in aFormItem.Tables["ItemBatchTable"].Rows) {
            object[] keyObjects = new object[2];
            keyObjects[0] = myItemTable.Rows[0]["ItemCode"];
            keyObjects[1] = aItemBatch["BatchNo"];
            DataRow aOldItemBatchRow = myItemBatchTable.Rows.Find(keyObjects);
            if (aOldItemBatchRow != null) {
               aOldItemBatchRow.BeginEdit();
               foreach (DataColumn vColumn in aFormItem.Tables["ItemBatchTable"].Columns) {
                  if (vColumn.ColumnName != "BatchNo" && vColumn.ColumnName != "ItemCode") {
                     aOldItemBatchRow[vColumn.ColumnName] = aItemBatch[vColumn.ColumnName];
                  }
               }
               aOldItemBatchRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
               aOldItemBatchRow.EndEdit();
            }
            else {
               DataRow aNewItemBatchRow = myItemBatchTable.NewRow();
               aNewItemBatchRow.BeginEdit();
               foreach (DataColumn vColumn in aFormItem.Tables["ItemBatchTable"].Columns) {
                  aNewItemBatchRow[vColumn.ColumnName] = aItemBatch[vColumn.ColumnName];
               }
               aNewItemBatchRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
               aNewItemBatchRow.EndEdit();
               myItemBatchTable.Rows.Add(aNewItemBatchRow);
            }
         }

         // Replacements are merged by ReplacementItemCode in the same way as batches.
         foreach (DataRow aReplacementItem in aFormItem.Tables["ItemReplacementTable"].Rows) {
            object[] keyObjects = new object[2];
            keyObjects[0] = myItemTable.Rows[0]["ItemCode"];
            keyObjects[1] = aReplacementItem["ReplacementItemCode"];
            DataRow aOldReplacementItemRow = myItemReplacementTable.Rows.Find(keyObjects);
            if (aOldReplacementItemRow != null) {
               aOldReplacementItemRow.BeginEdit();
               foreach (DataColumn vColumn in aFormItem.Tables["ItemReplacementTable"].Columns) {
                  if (vColumn.ColumnName != "ReplacementItemCode" && vColumn.ColumnName != "ItemCode") {
                     aOldReplacementItemRow[vColumn.ColumnName] = aReplacementItem[vColumn.ColumnName];
                  }
               }
               aOldReplacementItemRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
               aOldReplacementItemRow.EndEdit();
            }
            else {
               DataRow aNewReplacementItem = myItemReplacementTable.NewRow();
               aNewReplacementItem.BeginEdit();
               foreach (DataColumn vColumn in aFormItem.Tables["ItemReplacementTable"].Columns) {
                  aNewReplacementItem[vColumn.ColumnName] = aReplacementItem[vColumn.ColumnName];
               }
               aNewReplacementItem["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
               aNewReplacementItem.EndEdit();
               myItemReplacementTable.Rows.Add(aNewReplacementItem);
            }
         }

         // Sub-codes are only added when missing, because a sub-code row holds no data besides its
         // key.
         foreach (DataRow aSubCode in aFormItem.Tables["ItemSubCodeTable"].Rows) {
            object[] keyObjects = new object[2];
            keyObjects[0] = myItemTable.Rows[0]["ItemCode"];
            keyObjects[1] = aSubCode["SubCode"];
            DataRow aOldSubCodeRow = myItemSubCodeTable.Rows.Find(keyObjects);
            if (aOldSubCodeRow == null) {
               DataRow aNewSubCodeRow = myItemSubCodeTable.NewRow();
               aNewSubCodeRow.BeginEdit();
               aNewSubCodeRow["ItemCode"] = myItemTable.Rows[0]["ItemCode"];
               aNewSubCodeRow["SubCode"] = aSubCode["SubCode"];
               aNewSubCodeRow.EndEdit();
               myItemSubCodeTable.Rows.Add(aNewSubCodeRow);
            }
         }

         // The handlers are re-added in the reverse order of removal, and every table leaves load
         // mode before the batch check below writes through the live handlers.
         this.EndLoadItemSubCodeData();
         this.EndLoadItemReplacementData();
         this.EndLoadItemBatchData();
         this.EndLoadItemUomData();
         this.EndLoadItemData();
         foreach (DataTable aTable in myDataSet.Tables) {
            aTable.EndLoadData();
         }

         // A paste that turns batches off is undone when the item's batches have transactions.
         // HasBatchNo is set back to true and the paste ends with ItemValidationException, leaving
         // the other pasted values in place.
         if (!this.HasBatchNo) {
            if (!myItemDataAccess.IsAllowItemBatchDisable(this.ItemCode)) {
               // The write now goes through the hooked handlers. ColumnChanging acts only on a
               // change to false, so true passes; ColumnChanged raises HasBatchNoChanged and the
               // item script.
               myRow.BeginEdit();
               myRow["HasBatchNo"] = Convert.BooleanToText(true);
               myRow.EndEdit();
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemBatchHaveTransaction));
            }
         }
      }

      /// <summary>
      /// Builds a separate entity for a new item from this item's current data.
      /// </summary>
      public ItemEntity CopyToNewItem() {
         // Copy followed by Clear keeps the schema, keys and constraints of every table but none
         // of the rows, so the rows below are the only content.
         DataSet vDataSetResult = myDataSet.Copy();
         foreach (DataTable aTable in vDataSetResult.Tables)
            aTable.BeginLoadData();

         vDataSetResult.Clear();
         DBRegistry vRegistry = DBRegistry.Create(myDBSetting);

         DataRow vRowResult = vDataSetResult.Tables[ItemTableName].NewRow();
         vRowResult.BeginEdit();
         foreach (DataColumn vColumn in myItemTable.Columns) {
            vRowResult[vColumn.ColumnName] = myItemTable.Rows[0][vColumn.ColumnName];
         }
         // Only the identity and creation fields differ from the source header. DocKey comes from
         // incrementing the registry's GlobalUniqueKey, and the creator is the logged-in user;
         // ItemCode is copied unchanged.
         vRowResult["DocKey"] = vRegistry.IncOne(new GlobalUniqueKey());
         vRowResult["CreatedTimeStamp"] = DateTime.Now;
         vRowResult["CreatedUserID"] = myUserAuthentication.LoginUserID;
         vRowResult.EndEdit();
         vDataSetResult.Tables[ItemTableName].Rows.Add(vRowResult);

         // Select() without arguments returns current rows, so units deleted here are not copied.
         // RealCost is left at the column default and BalQty is set to 0.
         foreach (DataRow aUomRow in myItemUomTable.Select()) {
            DataRow vUomRow = vDataSetResult.Tables["ItemUomTable"].NewRow();
            vUomRow.BeginEdit();
            foreach (DataColumn vColumn in myItemUomTable.Columns) {
               if (vColumn.ColumnName != "BalQty" && vColumn.ColumnName != "RealCost") {
                  vUomRow[vColumn.ColumnName] = aUomRow[vColumn.ColumnName];
               }
            }
            vUomRow["BalQty"] = 0m;
            vUomRow.EndEdit();
            vDataSetResult.Tables["ItemUomTable"].Rows.Add(vUomRow);
         }

         // Batches keep every value except BalQty, which starts at 0 for the new item.
         foreach (DataRow aItemBatch in myItemBatchTable.Select()) {
            DataRow vItemBatch = vDataSetResult.Tables["ItemBatchTable"].NewRow();
            vItemBatch.BeginEdit();
            foreach (DataColumn vColumn in myItemBatchTable.Columns) {
               vItemBatch[vColumn.ColumnName] = aItemBatch[vColumn.ColumnName];
            }
            vItemBatch["BalQty"] = 0m;
            vItemBatch.EndEdit();
            vDataSetResult.Tables["ItemBatchTable"].Rows.Add(vItemBatch);
         }

         foreach (DataRow aReplacementItem in myItemReplacementTable.Select()) {
            DataRow aNewReplacementItem = vDataSetResult.Tables["ItemReplacementTable"].NewRow();
            aNewReplacementItem.BeginEdit();
            foreach (DataColumn vColumn in myItemReplacementTable.Columns) {
               aNewReplacementItem[vColumn.ColumnName] = aReplacementItem[vColumn.ColumnName];
            }
            aNewReplacementItem.EndEdit();
            vDataSetResult.Tables["ItemReplacementTable"].Rows.Add(aNewReplacementItem);
         }

         foreach (DataRow aSubCode in myItemSubCodeTable.Select()) {
            DataRow aNewSubCode = vDataSetResult.Tables["ItemSubCodeTable"].NewRow();
            aNewSubCode.BeginEdit();
            foreach (DataColumn vColumn in myItemSubCodeTable.Columns) {
               aNewSubCode[vColumn.ColumnName] = aSubCode[vColumn.ColumnName];
            }
            aNewSubCode.EndEdit();
            vDataSetResult.Tables["ItemSubCodeTable"].Rows.Add(aNewSubCode);
         }

         foreach (DataTable aTable in vDataSetResult.Tables)
            aTable.EndLoadData();

         // The two-argument constructor creates a fresh item script for the copy and hooks its own
         // handlers. Setting New afterwards turns off the transaction checks for the copy.
         return new ItemEntity(vDataSetResult, myDBSetting) {
            ItemEntryAction = ItemEntryAction.New
         };
      }

      /// <summary>
      /// Both units must already exist as rows of this item, because the rows from Find are used
      /// without a null check. The target's UOM, Rate, ItemCode and columns not listed below stay
      /// unchanged.
      /// </summary>
      public void CopyFromUOM(string fromUOM, string toUOM) {
         object[] keyObjects = new object[2];
         keyObjects[0] = this.ItemCode;
         keyObjects[1] = fromUOM;
         DataRow vOldUom = myItemUomTable.Rows.Find(keyObjects);
         decimal vOldRate = Convert.ToDecimal(vOldUom["Rate"]);

         keyObjects = new object[2];
         keyObjects[0] = this.ItemCode;
         keyObjects[1] = toUOM;
         DataRow vNewUom = myItemUomTable.Rows.Find(keyObjects);
         decimal vNewRate = Convert.ToDecimal(vNewUom["Rate"]);

         vNewUom.BeginEdit();
         foreach (DataColumn vColumn in vOldUom.Table.Columns) {
            // Quantities, levels, shelf, points, measure units, barcode and LastUpdate are copied
            // as they are, with no rate conversion.
            if (vColumn.ColumnName == "MinQty" || vColumn.ColumnName == "MaxQty" || vColumn.ColumnName == "NormalLevel"
                || vColumn.ColumnName == "ReOLevel" || vColumn.ColumnName == "ReOQty" || vColumn.ColumnName == "Shelf"
                || vColumn.ColumnName == "FOCLevel" || vColumn.ColumnName == "FOCQty" || vColumn.ColumnName == "BonusPointQty"
                || vColumn.ColumnName == "BonusPoint" || vColumn.ColumnName == "WeightUOM" || vColumn.ColumnName == "VolumeUOM"
                || vColumn.ColumnName == "BarCode" || vColumn.ColumnName == "LastUpdate") {

               vNewUom[vColumn.ColumnName] = vOldUom[vColumn.ColumnName];

            }
            else if (vColumn.ColumnName == "Weight" || vColumn.ColumnName == "Volume") {
               if (vOldUom[vColumn.ColumnName] != DBNull.Value) {
                  vNewUom[vColumn.ColumnName] = Convert.ToDecimal(vOldUom[vColumn.ColumnName]) * vNewRate;
               }
            }
            else if (vColumn.ColumnName == "Price" || vColumn.ColumnName == "Price2" || vColumn.ColumnName == "Cost"
                     || vColumn.ColumnName == "MinSalePrice" || vColumn.ColumnName == "MaxSalePrice" || vColumn.ColumnName == "MinPurchasePrice"
                     || vColumn.ColumnName == "MaxPurchasePrice") {

               // Prices and costs are converted through the base unit. A 10.00 price on a unit of
               // rate 1, copied to a unit of rate 12, gives 10 / 1 * 12 = 120.00. Null values and
               // the -1 limit marker are not copied.
               if (vOldUom[vColumn.ColumnName] != DBNull.Value && Convert.ToDecimal(vOldUom[vColumn.ColumnName]) != -1) {
                  vNewUom[vColumn.ColumnName] = Convert.ToDecimal(vOldUom[vColumn.ColumnName]) / vOldRate * vNewRate;
               }
            }
         }
         vNewUom.EndEdit();
      }

      /// <summary>
      /// Each BeginLoad… must be matched by its EndLoad…. An EndLoad… without a prior BeginLoad…
      /// adds the handlers a second time, so they would run twice per change.
      /// </summary>
      public void BeginLoadItemData() {
         myItemTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemTable_ColumnChanged);
         myItemTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemTable_ColumnChanging);
         myItemTable.BeginLoadData();
      }

      public void EndLoadItemData() {
         myItemTable.EndLoadData();
         myItemTable.ColumnChanging += new DataColumnChangeEventHandler(myItemTable_ColumnChanging);
         myItemTable.ColumnChanged += new DataColumnChangeEventHandler(myItemTable_ColumnChanged);
      }

      public void BeginLoadItemUomData() {
         myItemUomTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemUomTable_ColumnChanged);
         myItemUomTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemUomTable_ColumnChanging);
         myItemUomTable.BeginLoadData();
      }

      public void EndLoadItemUomData() {
         myItemUomTable.EndLoadData();
         myItemUomTable.ColumnChanging += new DataColumnChangeEventHandler(myItemUomTable_ColumnChanging);
         myItemUomTable.ColumnChanged += new DataColumnChangeEventHandler(myItemUomTable_ColumnChanged);
      }

      public void BeginLoadItemBatchData() {
         myItemBatchTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanged);
         myItemBatchTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanging);
         myItemBatchTable.BeginLoadData();
      }

      public void EndLoadItemBatchData() {
         myItemBatchTable.EndLoadData();
         myItemBatchTable.ColumnChanging += new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanging);
         myItemBatchTable.ColumnChanged += new DataColumnChangeEventHandler(myItemBatchTable_ColumnChanged);
      }

      public void BeginLoadItemReplacementData() {
         myItemReplacementTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanged);
         myItemReplacementTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanging);
         myItemReplacementTable.BeginLoadData();
      }

      public void EndLoadItemReplacementData() {
         myItemReplacementTable.EndLoadData();
         myItemReplacementTable.ColumnChanging += new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanging);
         myItemReplacementTable.ColumnChanged += new DataColumnChangeEventHandler(myItemReplacementTable_ColumnChanged);
      }

      public void BeginLoadItemSubCodeData() {
         myItemSubCodeTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanged);
         myItemSubCodeTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanging);
         myItemSubCodeTable.BeginLoadData();
      }

      public void EndLoadItemSubCodeData() {
         myItemSubCodeTable.EndLoadData();
         myItemSubCodeTable.ColumnChanging += new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanging);
         myItemSubCodeTable.ColumnChanged += new DataColumnChangeEventHandler(myItemSubCodeTable_ColumnChanged);
      }

      /// <summary>
      /// Runs after any header column changes and ends by passing the column name, header row and
      /// current UOM rows to the OnItemColumnChanged script.
      /// </summary>
      private void myItemTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ItemCode")) {
            // The handlers are taken off before the trimmed code is written back, so that write
            // does not re-enter this method. The finally block re-adds them even if the write
            // throws.
            this.BeginLoadItemData();
            try {
               e.Row.BeginEdit();
               e.Row["ItemCode"] = e.ProposedValue.ToString().TrimEnd();
               e.Row.EndEdit();
            }
            finally {
               this.EndLoadItemData();
            }
            // Every child row is stamped with the new code so that child rows share the item's
            // code. Each of these writes raises that table's own column handlers.
            foreach (DataRow aUOMRow in myItemUomTable.Rows) {
               aUOMRow.BeginEdit();
               aUOMRow["ItemCode"] = e.Row["ItemCode"];
               aUOMRow.EndEdit();
            }
            foreach (DataRow aItemBatchRow in myItemBatchTable.Rows) {
               aItemBatchRow.BeginEdit();
               aItemBatchRow["ItemCode"] = e.Row["ItemCode"];
               aItemBatchRow.EndEdit();
            }
            foreach (DataRow aItemReplacementRow in myItemReplacementTable.Rows) {
               aItemReplacementRow.BeginEdit();
               aItemReplacementRow["ItemCode"] = e.Row["ItemCode"];
               aItemReplacementRow.EndEdit();
            }
            foreach (DataRow aItemSubCodeRow in myItemSubCodeTable.Rows) {
               aItemSubCodeRow.BeginEdit();
               aItemSubCodeRow["ItemCode"] = e.Row["ItemCode"];
               aItemSubCodeRow.EndEdit();
            }
         }
         else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "StockControl")) {
            // The event gets the written text parsed as a Boolean.
            if (this.StockControlChanged != null)
               this.StockControlChanged(this, new BooleanEventArgs(Convert.TextToBoolean(e.ProposedValue)));
         }
         else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "HasBatchNo")) {
            if (this.HasBatchNoChanged != null)
               this.HasBatchNoChanged(this, new BooleanEventArgs(Convert.TextToBoolean(e.ProposedValue)));
         }

         // The script runs for every header column, including ItemCode after the cascade has
         // finished.
         StockItemColumnChangedEventArgs vEventArgs = new StockItemColumnChangedEventArgs(e.Column.ColumnName, myRow, this.ValidItemUomRows, myDBSetting);
         myScriptObject.RunMethod("OnItemColumnChanged", new Type[] { vEventArgs.GetType() }, new object[] { vEventArgs });
      }

      /// <summary>
      /// Trims a newly written unit name and uses it to fill the item's unit fields, then calls the
      /// OnItemUomColumnChanged script for every UOM column change.
      /// </summary>
      private void myItemUomTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "UOM")) {
            this.BeginLoadItemUomData();
            try {
               e.Row.BeginEdit();
               e.Row["UOM"] = e.ProposedValue.ToString().TrimEnd();
               e.Row.EndEdit();
            }
            finally {
               this.EndLoadItemUomData();
            }
            // With multiple UOMs disabled, all four item unit fields follow the last unit name
            // written. With them enabled, only empty fields are filled, so a first unit "PCS"
            // becomes the default everywhere and a later "BOX" changes nothing.
            if (this.BaseUom.Length == 0 || !myModuleControl.ModuleController.MultiUOM.Enable)
               this.BaseUom = e.Row["UOM"].ToString();

            if (this.SalesUom.Length == 0 || !myModuleControl.ModuleController.MultiUOM.Enable)
               this.SalesUom = e.Row["UOM"].ToString();

            if (this.PurchaseUom.Length == 0 || !myModuleControl.ModuleController.MultiUOM.Enable)
               this.PurchaseUom = e.Row["UOM"].ToString();

            if (this.ReportUom.Length == 0 || !myModuleControl.ModuleController.MultiUOM.Enable)
               this.ReportUom = e.Row["UOM"].ToString();
         }

         StockItemUomColumnChangedEventArgs vEventArgs = new StockItemUomColumnChangedEventArgs(e.Column.ColumnName, myRow, this.ValidItemUomRows, e.Row, myDBSetting);
         myScriptObject.RunMethod("OnItemUomColumnChanged", new Type[] { vEventArgs.GetType() }, new object[] { vEventArgs });
      }

      /// <summary>
      /// Fires after Rows.Add, not on NewRow, so the script sees the unit only once it is part of
      /// the table.
      /// </summary>
      private void myItemUomTable_RowChanged(object sender, DataRowChangeEventArgs e) {
         if (e.Action == DataRowAction.Add) {
            StockItemNewUomEventArgs vEventArgs = new StockItemNewUomEventArgs(myRow, this.ValidItemUomRows, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnNewItemUom", new Type[] { vEventArgs.GetType() }, new object[] { vEventArgs });
         }
      }

      /// <summary>
      /// Writing ExpiryDate copies the same value into LastSaleDate. Writing LastSaleDate directly
      /// triggers nothing further.
      /// </summary>
      private void myItemBatchTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ExpiryDate")) {
            e.Row.BeginEdit();
            e.Row["LastSaleDate"] = e.ProposedValue;
            e.Row.EndEdit();
         }
      }

      private void myItemReplacementTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {

      }

      private void myItemSubCodeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {

      }

      /// <summary>
      /// Turning HasBatchNo off is checked against the database only for saved items, and only when
      /// the value really differs from the row's Original text. Added rows have no Original version
      /// and are not checked.
      /// </summary>
      private void myItemTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "HasBatchNo")) {
            if (this.ItemEntryAction != ItemEntryAction.New) {
               if (!Convert.TextToBoolean(e.ProposedValue)) {
                  if (e.Row.RowState == System.Data.DataRowState.Modified || e.Row.RowState == System.Data.DataRowState.Unchanged) {
                     if (e.ProposedValue.ToString().ToUpper() != e.Row["HasBatchNo", DataRowVersion.Original].ToString().ToUpper()) {
                        if (!myItemDataAccess.IsAllowItemBatchDisable(this.ItemCode)) {
                           if (this.HasBatchNoInvalidValueException != null) {
                              this.HasBatchNoInvalidValueException(this, new StringEventArgs(Localizer.GetString(OldItemStringId.ErrorMessage_ItemBatchHaveTransaction)));
                              // The proposed value here is false, so negating it writes true back
                              // and the column keeps batches enabled.
                              e.ProposedValue = Convert.BooleanToText(!Convert.TextToBoolean(e.ProposedValue));
                           }
                           else
                              throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ItemBatchHaveTransaction));
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// On rows that already exist in the database, a unit cannot be renamed, and its rate can
      /// change only while the unit has no transactions.
      /// </summary>
      private void myItemUomTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
         if (e.Row.RowState == System.Data.DataRowState.Modified || e.Row.RowState == System.Data.DataRowState.Unchanged) {
            if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "UOM")) {
               // The comparison ignores case, so changing "pcs" to "PCS" passes, while "PCS" to
               // "BOX" throws.
               if (e.Row["UOM", DataRowVersion.Original].ToString().ToUpper() != e.ProposedValue.ToString().ToUpper()) {
                  throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ChangeUomAtToolsChangeCode, e.Row["UOM"]));
               }
            }
            else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Rate")) {
               if (Convert.ToDecimal(e.Row["Rate", DataRowVersion.Original]) != Convert.ToDecimal(e.ProposedValue)) {
                  if (!myItemDataAccess.IsAllowItemUomChanged(e.Row["ItemCode"].ToString(), e.Row["UOM", DataRowVersion.Original].ToString())) {
                     throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_UOMRateHaveTransactionNotAllowChange, e.Row["UOM"], e.Row["ItemCode"]));
                  }
               }
            }
         }
         // The duplicate check covers new and existing rows alike. Names are trimmed and compared
         // without case, so "BOX " clashes with "box". Deleted and detached rows are skipped.
         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "UOM")) {
            foreach (DataRow aRow in myItemUomTable.Rows) {
               if (aRow.RowState != System.Data.DataRowState.Deleted && aRow.RowState != System.Data.DataRowState.Detached && aRow != e.Row && IsStringCaseInSensitiveEqual(e.ProposedValue.ToString(), aRow["UOM"].ToString())) {
                  throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameUOM, e.ProposedValue.ToString(), this.ItemCode));
               }
            }
         }
      }

      /// <summary>
      /// For saved items, renaming a stored batch is refused once IsAllowBatchChanged reports
      /// transactions for its Original BatchNo; a change of letter case alone is not checked.
      /// </summary>
      private void myItemBatchTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "BatchNo")) {
            if (this.ItemEntryAction != ItemEntryAction.New) {
               if (e.Row.RowState == System.Data.DataRowState.Modified || e.Row.RowState == System.Data.DataRowState.Unchanged) {
                  if (e.ProposedValue.ToString().ToUpper() != e.Row["BatchNo", DataRowVersion.Original].ToString().ToUpper()) {
                     if (!myItemDataAccess.IsAllowBatchChanged(this.ItemCode, e.Row["BatchNo", DataRowVersion.Original].ToString())) {
                        throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_BatchNoHaveTransaction2));
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Detached rows return early, so NewItemReplacement can set its initial blank code and
      /// default degree without validation.
      /// </summary>
      private void myItemReplacementTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
         if (e.Row.RowState == System.Data.DataRowState.Detached)
            return;

         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ReplacementDegree")) {
            // The degree must lie above 0 and at most 100: 0 and 100.5 throw, while 0.5 and 100
            // pass.
            if (Convert.ToDecimal(e.ProposedValue) <= 0 || Convert.ToDecimal(e.ProposedValue) > 100)
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_ReplacementDegreeRange));
         }
         else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ReplacementItemCode")) {
            // This comparison is exact: it respects case and does not trim, unlike the UOM checks.
            if (this.ItemCode == e.ProposedValue.ToString())
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameReplacementItemCodeName));
         }
      }

      /// <summary>
      /// Detached rows skip the check. Otherwise a sub-code equal to the item code, compared
      /// exactly, is refused unless AllowDuplicateItemCode is set.
      /// </summary>
      private void myItemSubCodeTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
         if (e.Row.RowState == System.Data.DataRowState.Detached)
            return;

         if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "SubCode")) {
            if (!myAllowDuplicateItemCode && this.ItemCode == e.ProposedValue.ToString())
               throw new ItemValidationException(Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameSubCode));
         }
      }

      /// <summary>
      /// Trims both strings and compares them ignoring case; a null argument throws at Trim.
      /// </summary>
      private bool IsStringCaseInSensitiveEqual(string string1, string string2) {
         if (string.Compare(string1.Trim(), string2.Trim(), true) == 0)
            return true;
         return false;
      }

      /// <summary>
      /// Turns null into DBNull.Value for the header setters; any other value, including an empty
      /// string, is stored as given.
      /// </summary>
      private object DBValue(object obj) {
         if (obj != null)
            return obj;
         return DBNull.Value;
      }

   }
}
