/*
 * Provides the command object for delivery return documents, stored under the document type "DR"
 * in the DR and DRDTL tables. Create checks login and returns a SQL-specific subclass. AddNew,
 * View, Edit and the navigation methods build or load a DataSet and wrap it in a DeliveryReturn
 * object. The protected posting helpers all read Master row 0 plus the Detail and PackageDetail
 * tables of that DataSet. Depending on the master's flags and dates, they either write stock
 * costing, price history, audit trail and serial number records, or remove the ones already stored
 * for the document's DocKey. Several virtual members here have empty bodies or return null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn {
  /// <summary>
  /// Command for "DR" documents, built on the shared sales-with-stock command base. Instances come
  /// from Create, because the constructor is internal.
  /// </summary>
  public class DeliveryReturnCommand : SalesWithStockCommonCommand {
    /// <summary>
    /// The Branch join matches on both BranchCode and the debtor's account number, so the branch
    /// name comes only from a branch of that debtor. LEFT OUTER keeps the DR row when no branch
    /// matches, leaving BranchName null.
    /// </summary>
    protected const string myMasterCommandSQL = @" Select DR.*, Branch.BranchName From DR LEFT OUTER JOIN Branch ON (DR.BranchCode = Branch.BranchCode) AND (DR.DebtorCode = Branch.AccNo) Where DocKey = @DocKey ";
    /// <summary>
    /// Selects only top-level lines (ParentDtlKey null). Package component lines, which point to a
    /// parent line, are loaded separately by myPackageDetailCommandSQL.
    /// </summary>
    protected const string myDetailCommandSQL = @" Select * From DRDTL Where DocKey = @DocKey AND ParentDtlKey is null ";
    public const string myPackageDetailCommandSQL = @" Select * From DRDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

    /// <summary>
    /// Loads by document number instead of key. The detail queries below join DR to turn DocNo into
    /// DocKey, and order lines by Seq.
    /// </summary>
    protected const string LoadMasterDataSQL = "SELECT * FROM DR WHERE DocNo= @DocNo";
    protected const string LoadDetailDataSQL = "SELECT A.* FROM DRDTL A, DR B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
    /// <summary>
    /// Returns package component rows of the document found by DocNo, i.e. rows whose ParentDtlKey
    /// is set, in Seq order.
    /// </summary>
    public const string LoadPackageDetailDataSQL = " SELECT A.* FROM DRDTL A, DR B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

    protected const string LoadTransferedDOSQL = @"SELECT * FROM DO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
      
    /// <summary>
    /// Static, so one instance is shared by every DeliveryReturnCommand. It stays null until the
    /// DataSetUpdate getter first creates it.
    /// </summary>
    private static AsyncDataSetUpdate myDataSetUpdate = null;
    /// <summary>
    /// Holds whatever the caller assigns through CmdFormStartupSetting; nothing else in this class
    /// reads it.
    /// </summary>
    private CmdFormStartupSetting myCmdFormStartupSetting;

    /// <summary>
    /// Passes "DR" to the base as the document type. Callers should use Create, which checks login
    /// and picks the server-specific subclass.
    /// </summary>
    internal DeliveryReturnCommand(DBSetting dbSetting)
      : base(dbSetting, "DR") {
    }

    /// <summary>
    /// Login is checked before any object is built, so an unauthenticated caller gets no command.
    /// Only DBServerType.SQL produces an instance; for any other server type the not-supported
    /// helper is called and cmd stays null.
    /// </summary>
    public static DeliveryReturnCommand Create(DBSetting dbSetting) {
      UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

      DeliveryReturnCommand cmd = null;

      if (dbSetting.ServerType == DBServerType.SQL)
        cmd = new DeliveryReturnCommandSQL(dbSetting);
      else
        dbSetting.ThrowServerTypeNotSupportedException();

      return cmd;
    }

    /// <summary>
    /// Creates the shared AsyncDataSetUpdate on first read and returns the same object on later
    /// reads, from any instance.
    /// </summary>
    public static AsyncDataSetUpdate DataSetUpdate {
      get {
        if (DeliveryReturnCommand.myDataSetUpdate == null)
          DeliveryReturnCommand.myDataSetUpdate = new AsyncDataSetUpdate();

        return myDataSetUpdate;
      }
    }

    public CmdFormStartupSetting CmdFormStartupSetting {
      get { return this.myCmdFormStartupSetting; }
      set { this.myCmdFormStartupSetting = value; }
    }

    /// <summary>
    /// Filename under which report options for this document type are kept.
    /// </summary>
    protected override string GetReportOptionFilename() {
      return @"DeliveryReturnReportOption.setting";
    }

    /// <summary>
    /// The View and Edit overloads below cast the base result with 'as DeliveryReturn'. They depend
    /// on documents being of this type, and would return null for any other.
    /// </summary>
    protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action) {
      return new DeliveryReturn(this, newDataSet, action);
    }

    /// <summary>
    /// Runs the base checks first, then adds a "FullTransferred" table if the DataSet lacks one.
    /// The Contains guard keeps repeated calls from adding a second table of the same name, which
    /// DataSet.Tables.Add would reject.
    /// </summary>
    protected override void CheckAndFixDocumentStructure(DataSet ds) {
      base.CheckAndFixDocumentStructure(ds);

      if (!ds.Tables.Contains("FullTransferred")) {
        // Needs a Master table with at least one row. The helper is asked about "DR" document
        // DocKey against source type "DO", and the result is renamed so later lookups by
        // "FullTransferred" find it.
        DataTable dtFullTransferred = FullTransferHelper.GetFullTransferredTable(this.myDBSetting, "DR", CYDETOR.Data.Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "DO" });
        dtFullTransferred.TableName = "FullTransferred";
        ds.Tables.Add(dtFullTransferred);
      }
    }

    /// <summary>
    /// Base body returns null; search and load-all behaviour exists only where a subclass overrides
    /// these members.
    /// </summary>
    public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema) {
      return null;
    }

    /// <summary>
    /// Base body does nothing, so resultDataTable is left unchanged unless a subclass fills it.
    /// </summary>
    public virtual void BasicSearch(DeliveryReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) { }
    
    /// <summary>
    /// Advanced-criteria counterpart of BasicSearch; the base body likewise leaves resultDataTable
    /// untouched.
    /// </summary>
    public virtual void AdvanceSearch(DeliveryReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) { }

    #region Internal_Function
    /// <summary>
    /// Base body is empty; saving takes effect only through an override.
    /// </summary>
    internal virtual void SaveData(CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn.DeliveryReturn deliveryReturn) {
    }

    /// <summary>
    /// Base returns null. isLockRow is passed through for overrides that read the source DO line
    /// quantities.
    /// </summary>
    internal virtual DataTable LoadDeliveryOrderItemQty(object FromDocDtlKey, bool isLockRow) {
      return null;
    }

    internal virtual DataTable LoadTransferedFullDO(long docKey, string DocType) {
      return null;
    }

    /// <summary>
    /// Fills the TransferFrom columns of cmdTable for one DR, and only when both TransferFrom and
    /// TransferFromDetail columns exist. Otherwise the method does nothing. It runs two lookups,
    /// one at header level and one at line level. Both results are passed to UpdateTransferFrom
    /// with source type "DO".
    /// </summary>
    internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey) {
      if (cmdTable.Columns.Contains("TransferFrom") &&
          cmdTable.Columns.Contains("TransferFromDetail")) {
        //for master level
        DataTable dtMaster = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
                                                               "FROM DO A " +
                                                               "WHERE A.ToDocType='DR' AND A.ToDocKey=? " +
                                                               "ORDER BY A.ToDocKey",
                                                               false, docKey);
        InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtMaster, "DO");

        // Line-level links: DO documents reached from this DR's lines through FromDocDtlKey =
        // DODTL.DtlKey. Cancelled DOs ('T') and lines that carry a FullTransferOption are left
        // out, so lines linked by full transfer are not picked up here.
        dtMaster = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                                                       "FROM DO A, DODTL B, DRDTL C " +
                                                       "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='DO' AND C.DocKey=? " +
                                                       "ORDER BY C.DocKey",
                                                       false, docKey);
        // Second pass over the same cmdTable, so both header and line sources are applied to it in
        // this order.
        InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtMaster, "DO");
      }
    }

    #endregion

    #region Public_Function
    /// <summary>
    /// Builds a new unsaved document. LoadData(-1) is expected to return a DataSet containing a
    /// Master table. The new master row gets its defaults before it is added, then the
    /// DeliveryReturn is created in New mode. The "OnNewDocument" script runs last, so it sees the
    /// defaulted row and can change the document before it is returned.
    /// </summary>
    public DeliveryReturn AddNew() {
      DataSet ds = this.LoadData(-1);
      
      DataRow newMasterRow = ds.Tables["Master"].NewRow();
      // Defaults are set while the row is still detached, so the row enters the table already
      // populated.
      this.InitNewMasterRow(newMasterRow);
      ds.Tables["Master"].Rows.Add(newMasterRow);

      DeliveryReturn dr = new DeliveryReturn(this, ds, Action.New);

      // ScriptObject : OnNewDocument
      DeliveryReturnEventArgs doReturnEventArgs = new DeliveryReturnEventArgs(dr);
      // The script method is looked up by name and parameter types. The Type array must match the
      // event-args type exactly for the hook to be found.
      dr.ScriptObject.RunMethod("OnNewDocument", new Type[] { doReturnEventArgs.GetType() }, new object[] { doReturnEventArgs });
      return dr;
    }

    /// <summary>
    /// Kept only as an alias; it forwards to AddNew with no other behaviour.
    /// </summary>
    [Obsolete("Use AddNew() method.")]
    public DeliveryReturn AddNewMasterRow() {
      return this.AddNew();
    }

    /// <summary>
    /// The base defaults are applied first, then two are overridden. Description becomes the last
    /// description saved for delivery returns, read from the registry. PostToStock comes from the
    /// delivery return system option, stored as the text flag that TextToBoolean reads back
    /// elsewhere.
    /// </summary>
    protected override void InitNewMasterRow(DataRow row) {
      base.InitNewMasterRow(row);

      // BeginEdit/EndEdit wrap both assignments, so they are committed to the row as one edit.
      row.BeginEdit();
      row["Description"] = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.DeliveryReturnDescriptionID());
      row["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).DeliveryReturnSystemOptionPolicy.PostToStock);
      row.EndEdit();
    }

    /// <summary>
    /// Wraps base.View by key. A null or non-DeliveryReturn base result gives null.
    /// </summary>
    public DeliveryReturn View(long docKey) {
      DeliveryReturn returnDo = base.View(docKey) as DeliveryReturn;
      return returnDo;
    }

    /// <summary>
    /// Same as the key overload, but the document is located by DocNo.
    /// </summary>
    public DeliveryReturn View(string docNo) {
      return base.View(docNo) as DeliveryReturn;
    }

    /// <summary>
    /// Opens the document for editing. The 'as' cast gives null when the base does not return a
    /// DeliveryReturn.
    /// </summary>
    public DeliveryReturn Edit(long docKey) {
      return base.Edit(docKey) as DeliveryReturn;
    }

    public DeliveryReturn Edit(string docNo) {
      return base.Edit(docNo) as DeliveryReturn;
    }

    /// <summary>
    /// A negative key from LoadFirst means there is no document, and null is returned instead of
    /// calling View.
    /// </summary>
    public DeliveryReturn ViewFirst() {
      long docKey = this.LoadFirst();
      if (docKey < 0)
        return null;
      return this.View(docKey);
    }

    /// <summary>
    /// Mirrors ViewFirst using the last document key.
    /// </summary>
    public DeliveryReturn ViewLast() {
      long docKey = this.LoadLast();
      if (docKey < 0)
        return null;
      return this.View(docKey);
    }

    /// <summary>
    /// Moves relative to docNo. A negative key means no next document, so null is returned.
    /// </summary>
    public DeliveryReturn ViewNext(string docNo) {
      long docKey = this.LoadNext(docNo);
      if (docKey < 0)
        return null;
      return this.View(docKey);
    }

    /// <summary>
    /// Same as ViewNext, moving backwards. A negative key gives null.
    /// </summary>
    public DeliveryReturn ViewPrev(string docNo) {
      long docKey = this.LoadPrev(docNo);
      if (docKey < 0)
        return null;
      return this.View(docKey);
    }
    #endregion

    /// <summary>
    /// Posts stock movements for the document, or removes them. Posting happens only when DocDate
    /// is on or after the fiscal ActualDataStartDate, the document is not cancelled and PostToStock
    /// is true. All lines are collected into one StockTrans and added in a single call. In any
    /// other case, for example a cancelled document or a DocDate before the start date, the
    /// document's "DR" costing entries are removed.
    /// </summary>
    protected void PostToStockCosting(System.Data.DataSet ds, DBSetting dbSetting)
    {
      System.Data.DataTable dtDetail = ds.Tables["Detail"];
      System.Data.DataTable dtMaster = ds.Tables["Master"];
      System.Data.DataTable dtPackageDetail = ds.Tables["PackageDetail"];
      System.Data.DataRow row = dtMaster.Rows[0];
      DateTime dtActual = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
      long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
      // The comparison is inclusive, so a document dated exactly on ActualDataStartDate is still
      // posted.
      bool isAfterActualDataStart = dtActual >= this.FiscalYear.ActualDataStartDate;
      bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]);
      bool postToStock = CYDETOR.Data.Convert.TextToBoolean(row["PostToStock"]);
      if (isAfterActualDataStart && !cancelled && postToStock)
      {
        // The module flag chooses between posting in base UOM from SmallestQty and posting in the
        // line's own UOM.
        bool advancedMultiUOM = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedMultiUOM.Enable;
        CYDETOR.TelroNex.Stock.StockCosting stockCosting = CYDETOR.TelroNex.Stock.StockCosting.Create(dbSetting);
        CYDETOR.TelroNex.Stock.StockTrans stockTrans = new CYDETOR.TelroNex.Stock.StockTrans(dbSetting, "DR", docKey);
        CYDETOR.TelroNex.Stock.StockHelper stockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(dbSetting);
        // Plain item lines only: ItemCode set and Qty or FocQty non-zero, taken in Seq order.
        // Package parent lines have no ItemCode and are handled in the second loop.
        foreach (System.Data.DataRow dataRow in dtDetail.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
        {
          // A line's PostToStockDate, when present, replaces DocDate as the movement date. Unit
          // cost lookups below still use the master DocDate.
          DateTime dtPostStock = dtActual;
          if (dataRow["PostToStockDate"] != DBNull.Value)
            dtPostStock = CYDETOR.Data.Convert.ToDateTime(dataRow["PostToStockDate"]);
          decimal rate = CYDETOR.Data.Convert.ToDecimal(dataRow["Rate"]);
          long fromDocDtlKey = CYDETOR.Data.Convert.ToInt64(dataRow["FromDocDtlKey"]);
          long relatedStockDtlKey = 0;
          // The link back to the source stock line is looked up only when at least one of the four
          // source columns is non-null. Otherwise the movement is posted with related key 0.
          if (dataRow["FromDocType"] != DBNull.Value || dataRow["FromDocNo"] != DBNull.Value || dataRow["FromDocDtlKey"] != DBNull.Value || dataRow["FullTransferOption"] != DBNull.Value)
            relatedStockDtlKey = stockCosting.GetStockDTLKeyForDtlKey(fromDocDtlKey);
          // Without advanced multi-UOM and with a non-zero rate, the line is posted in base UOM.
          // Example: SmallestQty 12 and FOCQty 2 round and sum to 14, posted under DtlKey in the
          // item's base UOM.
          if (!advancedMultiUOM && rate != 0M)
          {
            string itemCode = dataRow["ItemCode"].ToString();
            // Both parts pass through RoundQuantity before adding, so the posted quantity follows
            // the configured quantity decimals.
            decimal quantity = this.myDecimalSetting.RoundQuantity(dataRow["SmallestQty"]) + this.myDecimalSetting.RoundQuantity(dataRow["FOCQty"]);
            string baseUom = stockHelper.GetBaseUOM(dataRow["ItemCode"].ToString());
            decimal unitCost = stockHelper.GetUpToDateUnitCost(itemCode, baseUom, quantity, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
            stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]), itemCode, baseUom, dataRow["Location"].ToString(), dataRow["BatchNo"], dataRow["ProjNo"], dataRow["DeptNo"], dtPostStock, quantity, unitCost, relatedStockDtlKey);
          }
          else
          {
            // Reached when advanced multi-UOM is on, or when rate is 0. Quantities here are the
            // raw Qty and FOCQty, without rounding.
            decimal focQty = CYDETOR.Data.Convert.ToDecimal(dataRow["FOCQty"]);
            decimal quantity1 = CYDETOR.Data.Convert.ToDecimal(dataRow["Qty"]);
            // With free goods and a rate other than 1, two movements are posted. Example: Qty 3,
            // FOCQty 1, rate 12 posts 1 in base UOM under FOCDtlKey and 3 in the line UOM under
            // DtlKey. Both share the same related stock key.
            if (focQty != 0M && rate != 1M)
            {
              string baseUom = stockHelper.GetBaseUOM(dataRow["ItemCode"].ToString());
              decimal unitCost1 = stockHelper.GetUpToDateUnitCost(dataRow["ItemCode"].ToString(), baseUom, focQty, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
              decimal unitCost2 = stockHelper.GetUpToDateUnitCost(dataRow["ItemCode"].ToString(), dataRow["UOM"].ToString(), quantity1, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
              stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dataRow["FOCDtlKey"]), dataRow["ItemCode"].ToString(), baseUom, dataRow["Location"].ToString(), dataRow["BatchNo"], dataRow["ProjNo"], dataRow["DeptNo"], dtPostStock, focQty, unitCost1, relatedStockDtlKey);
              stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]), dataRow["ItemCode"].ToString(), dataRow["UOM"].ToString(), dataRow["Location"].ToString(), dataRow["BatchNo"], dataRow["ProjNo"], dataRow["DeptNo"], dtPostStock, quantity1, unitCost2, relatedStockDtlKey);
            }
            else
            {
              // Otherwise free and charged quantities are merged into one movement in the line
              // UOM. Example: Qty 5 and FOCQty 2 post 7 under DtlKey. A total of 0 posts nothing.
              decimal quantity2 = focQty + quantity1;
              if (quantity2 != 0M)
              {
                decimal unitCost = stockHelper.GetUpToDateUnitCost(dataRow["ItemCode"].ToString(), dataRow["UOM"].ToString(), quantity2, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]), dataRow["ItemCode"].ToString(), dataRow["UOM"].ToString(), dataRow["Location"].ToString(), dataRow["BatchNo"], dataRow["ProjNo"], dataRow["DeptNo"], dtPostStock, quantity2, unitCost, relatedStockDtlKey);
              }
            }
          }
        }
        // Package parent lines: no ItemCode, a PackageDocKey, and a non-zero Qty or FocQty. Stock
        // moves through their component rows in PackageDetail, not through the parent itself.
        foreach (System.Data.DataRow detailRow in dtDetail.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
        {
          DateTime dtPostStock = dtActual;
          if (detailRow["PostToStockDate"] != DBNull.Value)
            dtPostStock = CYDETOR.Data.Convert.ToDateTime(detailRow["PostToStockDate"]);
          // Declared per parent but outside the component loop. A key found for one component
          // carries over to later components of the same parent that do not set their own.
          long relatedStockDtlKey = 0;
          // Components are matched by ParentDtlKey equal to the parent's DtlKey, inserted as text
          // into the filter. Rows with no ItemCode or zero Qty are skipped.
          foreach (System.Data.DataRow packageRow in dtPackageDetail.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", (object)detailRow["DtlKey"].ToString()), "Seq"))
          {
            decimal rate = CYDETOR.Data.Convert.ToDecimal(packageRow["Rate"]);
            // The source link needs both the parent's FromDocType and the component's own
            // FromDocDtlKey.
            if (detailRow["FromDocType"] != DBNull.Value && packageRow["FromDocDtlKey"] != DBNull.Value)
            {
              long fromDocDtlKey = CYDETOR.Data.Convert.ToInt64(packageRow["FromDocDtlKey"]);
              relatedStockDtlKey = stockCosting.GetStockDTLKeyForDtlKey(fromDocDtlKey);
            }
            // The base-UOM branch for components uses only their rounded SmallestQty; free
            // quantity is not added here.
            if (!advancedMultiUOM && rate != 0M)
            {
              string itemCode = packageRow["ItemCode"].ToString();
              string baseUom = stockHelper.GetBaseUOM(itemCode);
              decimal quantity = this.myDecimalSetting.RoundQuantity(packageRow["SmallestQty"]);
              decimal unitCost = stockHelper.GetUpToDateUnitCost(itemCode, baseUom, quantity, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
              // Location, ProjNo and DeptNo come from the parent line, while BatchNo comes from
              // the component.
              stockTrans.Add(CYDETOR.Data.Convert.ToInt64(packageRow["DtlKey"]), itemCode, baseUom, detailRow["Location"].ToString(), packageRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], dtPostStock, quantity, unitCost, relatedStockDtlKey);
            }
            else
            {
              // The line-UOM branch posts the component's rounded Qty and skips components whose
              // rounded Qty is 0.
              decimal quantity = this.myDecimalSetting.RoundQuantity(packageRow["Qty"]);
              if (quantity != 0M)
              {
                decimal unitCost = stockHelper.GetUpToDateUnitCost(packageRow["ItemCode"].ToString(), packageRow["UOM"].ToString(), quantity, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                stockTrans.Add(CYDETOR.Data.Convert.ToInt64(packageRow["DtlKey"]), packageRow["ItemCode"].ToString(), packageRow["UOM"].ToString(), detailRow["Location"].ToString(), packageRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], dtPostStock, quantity, unitCost, relatedStockDtlKey);
              }
            }
          }
        }
        // Every collected movement for the document is handed to stock costing in this one call.
        stockCosting.Add(stockTrans);
      }
      else
        this.DeleteFromStockCosting(docKey, dbSetting);
    }

    /// <summary>
    /// Removes every costing entry recorded under type "DR" and this key. PostToStockCosting calls
    /// it when the document must not be posted.
    /// </summary>
    protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
    {
      CYDETOR.TelroNex.Stock.StockCosting.Create(newDBSetting).Remove("DR", docKey);
    }

    /// <summary>
    /// Writes the audit trail for a create, update or delete. It first maps master and detail
    /// columns to localized captions and value types. The trail is then posted, and the change text
    /// is built into content. A Create, Update or Delete event is also logged to the activity
    /// stream with a localized summary. Any other event type stops after the audit trail is posted.
    /// </summary>
    protected void PostAuditLog(DataSet ds, DBSetting dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
    {
      System.Data.DataRow dataRow = ds.Tables["Master"].Rows[0];
      CYDETOR.TelroNex.Common.AuditColumnMap masterColumnMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryReturn, new object[0]), ds.Tables["Master"]);
      // DocNo is the only master column passed true in the last argument. In the detail map only
      // ItemCode and UOM are.
      masterColumnMap.AddColumn("DocNo", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DocumentNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, true);
      masterColumnMap.AddColumn("DocDate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Date, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cDate, false);
      masterColumnMap.AddColumn("DebtorCode", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DebtorCode, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DebtorName", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DebtorName, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("BranchCode", Localizer.GetString((Enum) DeliveryReturnColumnStringId.BranchCode, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DisplayTerm", Localizer.GetString((Enum) DeliveryReturnColumnStringId.CreditTerm, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("SalesAgent", Localizer.GetString((Enum) DeliveryReturnColumnStringId.SalesAgent, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("CurrencyCode", Localizer.GetString((Enum) DeliveryReturnColumnStringId.CurrencyCode, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("CurrencyRate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.CurrencyRate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cDecimal, false);
      masterColumnMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.ToTaxCurrencyRate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cDecimal, false);
      masterColumnMap.AddColumn("InvAddr1", Localizer.GetString((Enum) DeliveryReturnColumnStringId.InvoiceAddress1, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("InvAddr2", Localizer.GetString((Enum) DeliveryReturnColumnStringId.InvoiceAddress2, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("InvAddr3", Localizer.GetString((Enum) DeliveryReturnColumnStringId.InvoiceAddress3, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("InvAddr4", Localizer.GetString((Enum) DeliveryReturnColumnStringId.InvoiceAddress4, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Phone1", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Phone1, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Fax1", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Fax1, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Attention", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Attention, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverAddr1", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryAddress1, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverAddr2", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryAddress2, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverAddr3", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryAddress3, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverAddr4", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryAddress4, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverPhone1", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryPhone1, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverFax1", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryFax1, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("DeliverContact", Localizer.GetString((Enum) DeliveryReturnColumnStringId.DeliveryContact, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Footer1TaxType", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer1TaxType, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Footer1TaxRate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer1TaxRate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cFloat, false);
      masterColumnMap.AddColumn("Footer1Param", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer1Param, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cMoney, false);
      masterColumnMap.AddColumn("Footer2TaxType", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer2TaxType, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Footer2TaxRate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer2TaxRate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cFloat, false);
      masterColumnMap.AddColumn("Footer2Param", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer2Param, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cMoney, false);
      masterColumnMap.AddColumn("Footer3TaxType", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer3TaxType, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Footer3TaxRate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer3TaxRate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cFloat, false);
      masterColumnMap.AddColumn("Footer3Param", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Footer3Param, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cMoney, false);
      masterColumnMap.AddColumn("Description", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Description, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Ref", Localizer.GetString((Enum) DeliveryReturnColumnStringId.Ref, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("RefDocNo", Localizer.GetString((Enum) DeliveryReturnColumnStringId.RefDocNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("SalesExemptionNo", Localizer.GetString((Enum) DeliveryReturnColumnStringId.SalesExemptionNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("SalesExemptionExpiryDate", Localizer.GetString((Enum) DeliveryReturnColumnStringId.SalesExemptionExpiryDate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cDate, false);
      masterColumnMap.AddColumn("PostToStock", Localizer.GetString((Enum) DeliveryReturnColumnStringId.PostToStock, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cBoolean, false);
      masterColumnMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString((Enum) DeliveryReturnColumnStringId.CalcDiscountOnUnitPrice, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cBoolean, false);
      masterColumnMap.AddColumn("RoundingMethod", Localizer.GetString((Enum) DeliveryReturnColumnStringId.RoundingMethod, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cRoundingMethod, false);
      // The captions for Remark1 to Remark4 come from the remark names registered under "IV".
      CYDETOR.TelroNex.Common.RemarkNameEntity remarkName = CYDETOR.TelroNex.Common.RemarkName.Create(dbSetting).GetRemarkName("IV");
      masterColumnMap.AddColumn("Remark1", remarkName.GetRemarkName(1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Remark2", remarkName.GetRemarkName(2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Remark3", remarkName.GetRemarkName(3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      masterColumnMap.AddColumn("Remark4", remarkName.GetRemarkName(4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      // The detail map covers the Detail table only. PackageDetail rows are not mapped in this
      // audit log.
      CYDETOR.TelroNex.Common.AuditColumnMap auditColumnMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Detail, new object[0]), ds.Tables["Detail"]);
      auditColumnMap.AddColumn("ItemCode", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.ItemCode, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, true);
      auditColumnMap.AddColumn("UOM", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.UOM, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, true);
      auditColumnMap.AddColumn("Description", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Description, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("Location", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Location, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("BatchNo", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.BatchNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("ProjNo", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.ProjectNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("DeptNo", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.DepartmentNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("DeliveryDate", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.DeliveryDate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cDate, false);
      auditColumnMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.EstimatedDeliveryDate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("PostToStockDate", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.PostToStockDate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cDate, false);
      auditColumnMap.AddColumn("Qty", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Quantity, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cQty, false);
      auditColumnMap.AddColumn("FOCQty", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Quantity, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cQty, false);
      auditColumnMap.AddColumn("UnitPrice", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.UnitCost, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cCurrency, false);
      auditColumnMap.AddColumn("Discount", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Discount, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("TaxType", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.TaxType, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("TaxRate", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.TaxRate, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cFloat, false);
      auditColumnMap.AddColumn("SubTotal", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.SubTotal, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cMoney, false);
      auditColumnMap.AddColumn("PrintOut", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.Print, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cBoolean, false);
      auditColumnMap.AddColumn("FromDocType", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.FromDocType, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("FromDocNo", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.FromDocNo, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("UserUOM", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.UserUOM, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("SerialNoList", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.SerialNoList, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cString, false);
      auditColumnMap.AddColumn("SubQty", Localizer.GetString((Enum) DeliveryReturnDetailColumnStringId.PackageUnitQuantity, new object[0]), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.cQty, false);
      CYDETOR.TelroNex.Common.DocumentAuditTrail documentAuditTrail = new CYDETOR.TelroNex.Common.DocumentAuditTrail(dbSetting, "DR");
      // Posting happens before the activity-stream checks, so the audit trail is written even for
      // event types that then return early.
      documentAuditTrail.PostAuditLog(masterColumnMap, auditColumnMap, dbSetting, eventType);
      string content = "";
      // BuildAuditLog fills content by ref. Its length decides below whether an update is logged
      // at all.
      documentAuditTrail.BuildAuditLog(masterColumnMap, auditColumnMap, eventType, ref content);
      long eventLinkID;
      // Reading the current version of a deleted DataRow throws, so the key of a deleted master
      // row is taken from its Original version.
      if (dataRow.RowState == DataRowState.Deleted)
        eventLinkID = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey", DataRowVersion.Original]);
      else
        eventLinkID = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
      string summary = "";
      if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Create)
      {
        // A create logs the current DocNo together with the login user ID.
        summary = Localizer.GetString((Enum) DeliveryReturnString.CreateNewDeliveryReturn, this.myUserAuthentication.LoginUserID, dataRow["DocNo"].ToString());
        CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "DR", eventLinkID, 0L, summary, content);
      }
      else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Update)
      {
        // An update that produced no change text is not logged to the activity stream.
        if (content.Length <= 0)
          return;
        // Update and delete summaries use the Original DocNo, so the entry shows the number as it
        // was stored before this save.
        summary = Localizer.GetString((Enum) DeliveryReturnString.UpdatedDeliveryReturn, this.myUserAuthentication.LoginUserID, dataRow["DocNo", DataRowVersion.Original].ToString());
        CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "DR", eventLinkID, 0L, summary, content);
      }
      else
      {
        if (eventType != CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete)
          return;
        summary = Localizer.GetString((Enum) DeliveryReturnString.DeletedDeliveryReturn, this.myUserAuthentication.LoginUserID, dataRow["DocNo", DataRowVersion.Original].ToString());
        CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "DR", eventLinkID, 0L, summary, content);
      }
    }

    /// <summary>
    /// Records every current line in the price history when DocDate is on or after
    /// ActualDataStartDate; otherwise the document's entries are removed. Cancelled documents are
    /// still posted, with the cancelled flag carried on each entry. Detail rows pass PackageDocKey
    /// with no parent, and package rows pass no package key with their ParentDtlKey.
    /// </summary>
    protected void PostToIPHIST(System.Data.DataSet ds, DBSetting newDBSetting)
    {
      System.Data.DataTable dtDetail = ds.Tables["Detail"];
      System.Data.DataRow masterRow = ds.Tables["Master"].Rows[0];
      System.Data.DataTable dtPackageDetail = ds.Tables["PackageDetail"];
      DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
      long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
      if (docDate >= this.FiscalYear.ActualDataStartDate)
      {
        PriceHistoryTrans priceHistoryTrans = new PriceHistoryTrans("DR", docKey);
        // An empty filter with CurrentRows takes every non-deleted row in Seq order, with no
        // ItemCode or quantity filter, unlike the stock posting.
        foreach (System.Data.DataRow detailRow in dtDetail.Select("", "Seq", DataViewRowState.CurrentRows))
        {
          long dtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);
          // Casting masterRow["Guid"] to System.Guid needs a real Guid value; DBNull there would
          // throw InvalidCastException.
          priceHistoryTrans.Add(dtlKey, masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"], detailRow["Description"], detailRow["FurtherDescription"], detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"], detailRow["FocQty"], detailRow["UnitPrice"], detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"], masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), detailRow["PackageDocKey"], (object) DBNull.Value, (object) DBNull.Value, (System.Guid) masterRow["Guid"], detailRow["TaxRate"]);
        }
        foreach (System.Data.DataRow packageRow in dtPackageDetail.Select("", "Seq", DataViewRowState.CurrentRows))
        {
          long dtlKey = CYDETOR.Data.Convert.ToInt64(packageRow["DtlKey"]);
          priceHistoryTrans.Add(dtlKey, masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"], packageRow["Description"], packageRow["FurtherDescription"], packageRow["ItemCode"], packageRow["UOM"], packageRow["Location"], packageRow["BatchNo"], packageRow["ProjNo"], packageRow["DeptNo"], packageRow["Qty"], packageRow["Rate"], packageRow["SmallestQty"], packageRow["FocQty"], packageRow["UnitPrice"], packageRow["Discount"], packageRow["TaxType"], packageRow["SubTotal"], masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), (object) DBNull.Value, packageRow["ParentDtlKey"], (object) DBNull.Value, (System.Guid) masterRow["Guid"], packageRow["TaxRate"]);
        }
        // All detail and package entries for the document go to price history in one Add.
        PriceHistoryCommand.Create(newDBSetting).Add(priceHistoryTrans);
      }
      else
        this.DeleteFromIPHIST(docKey, newDBSetting);
    }

    /// <summary>
    /// Removes all price history recorded under "DR" and this key.
    /// </summary>
    protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
    {
      PriceHistoryCommand.Create(newDBSetting).Remove("DR", dockey);
    }

    /// <summary>
    /// Saves serial numbers when the master has PostToStock true and is not cancelled. If
    /// PostToStock is false, the stored serials are deleted instead. A cancelled document with
    /// PostToStock true is left unchanged. Both detail and package rows are passed to the helper
    /// with the shared SerialNoTrans table.
    /// </summary>
    protected void SaveSerialNo(System.Data.DataSet ds, DBSetting newDBSetting)
    {
      System.Data.DataTable dtDetail = ds.Tables["Detail"];
      System.Data.DataTable dtSerialNoTrans = ds.Tables["SerialNoTrans"];
      System.Data.DataTable pdtDetail = ds.Tables["PackageDetail"];

      // Without detail rows or SerialNoTrans rows there is nothing to save or delete, so the
      // PostToStock and Cancelled checks below are skipped as well.
      if (dtDetail.Rows.Count == 0) return;
      if (dtSerialNoTrans.Rows.Count == 0) return;

      System.Data.DataRow rowMaster = ds.Tables["Master"].Rows[0];
      long docKey = CYDETOR.Data.Convert.ToInt64(rowMaster["DocKey"]);
      //if (PostToStock = "F") then delete serial no
      if (!CYDETOR.Data.Convert.TextToBoolean(rowMaster["PostToStock"]))
      {
        this.DeleteSerialNo(ds, newDBSetting);
        return;
      }

      //if (Cancelled = "T") then don't save
      if (CYDETOR.Data.Convert.TextToBoolean(rowMaster["Cancelled"])) return;

      //if (PostToStock = "T")then save SN
      CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DR");
      // DataTable.Rows holds rows in every state, including Deleted. The helper receives them all
      // and decides what to do per row.
      foreach (System.Data.DataRow rowDtl in dtDetail.Rows)
      {
        //save SN
        snHelper.SaveSerialNo(rowMaster, rowDtl, dtSerialNoTrans);
      }

      // Package component rows go through the same helper call as the top-level lines.
      foreach (System.Data.DataRow rowPDtl in pdtDetail.Rows)
      {
        //save SN
        snHelper.SaveSerialNo(rowMaster, rowPDtl, dtSerialNoTrans);
      }
    }

    /// <summary>
    /// Passes isCancelled to the helper for every detail and package row, using the same
    /// empty-table guards as SaveSerialNo. The master row is not read here.
    /// </summary>
    protected void CancelUncancelSerialNo(System.Data.DataSet ds, DBSetting newDBSetting, bool isCancelled)
    {
      System.Data.DataTable dtDetail = ds.Tables["Detail"];
      System.Data.DataTable dtSerialNoTrans = ds.Tables["SerialNoTrans"];
      System.Data.DataTable pdtDetail = ds.Tables["PackageDetail"];

      if (dtDetail.Rows.Count == 0) return;
      if (dtSerialNoTrans.Rows.Count == 0) return;

      CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DR");
      foreach (System.Data.DataRow rowDtl in dtDetail.Rows)
      {
        snHelper.CancellationSN(rowDtl, dtSerialNoTrans, isCancelled);        
      }

      foreach (System.Data.DataRow rowPDtl in pdtDetail.Rows)
      {
        snHelper.CancellationSN(rowPDtl, dtSerialNoTrans, isCancelled);
      }
    }

    /// <summary>
    /// Deletes the serial numbers stored for this document. The flags handed to the helper come
    /// from the Original master values, so they describe the last saved state rather than the
    /// pending edit.
    /// </summary>
    protected void DeleteSerialNo(System.Data.DataSet ds, DBSetting newDBSetting)
    {
      System.Data.DataTable dtDetail = ds.Tables["Detail"];
      System.Data.DataTable dtSerialNoTrans = ds.Tables["SerialNoTrans"];
      System.Data.DataTable pdtDetail = ds.Tables["PackageDetail"];

      // Same guards as SaveSerialNo: no lines or no serial rows means nothing to delete.
      if (dtDetail.Rows.Count == 0) return;
      if (dtSerialNoTrans.Rows.Count == 0) return;

      System.Data.DataRow rowMaster = ds.Tables["Master"].Rows[0];
      //if the row is added, don't need to delete serial No.
      if (rowMaster.RowState == DataRowState.Added) return;
      long docKey = CYDETOR.Data.Convert.ToInt64(rowMaster["DocKey"]);

      // Cancelled and PostToStock are read from the Original version so the helper works from the
      // values the stored serial records were saved under.
      bool cancelled = CYDETOR.Data.Convert.TextToBoolean(rowMaster["Cancelled", DataRowVersion.Original]);
      bool postToStock = CYDETOR.Data.Convert.TextToBoolean(rowMaster["PostToStock", DataRowVersion.Original]);

      CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DR");
      // Each detail row is handed over with the document key and the two original flags; package
      // rows follow in the next loop.
      foreach (System.Data.DataRow rowDtl in dtDetail.Rows)
      {
        //delete SN
        snHelper.DeleteSN(docKey, rowDtl, dtSerialNoTrans, cancelled, postToStock);        
      }

      foreach (System.Data.DataRow rowPDtl in pdtDetail.Rows)
      {
        //delete SN
        snHelper.DeleteSN(docKey, rowPDtl, dtSerialNoTrans, cancelled, postToStock);
      }
    }
  }
}
