/*
 * Wraps the data rows of a credit note document in typed record classes and defines the event
 * argument objects given to handlers of document events. Record getters convert the column value
 * through the Convert helpers, and setters write straight back into the same DataRow, so each
 * change lands in the document's own data. CreditNoteRecord binds to a live CreditNote and keeps a
 * snapshot of its valid detail rows, which it refreshes after each add or delete it performs.
 * Event argument objects keep the document and the relevant rows, and build a new record wrapper
 * each time a record property is read. Abort and cancel flags are plain fields that handlers set.
 */
using System;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote {
  /// <summary>
  /// Adds the credit-note-specific master columns on top of the shared sales master record; every
  /// member reads or writes a named column of the row passed to the constructor.
  /// </summary>
  public class CreditNoteCommonMasterRecord : SalesCommonMasterRecord {
    internal CreditNoteCommonMasterRecord(DBSetting dbSetting, System.Data.DataRow row) : base(dbSetting, row) {
    }
    
    public DBString OurInvoiceNo {
      get { return Convert.ToDBString(myRow["OurInvoiceNo"]); }
      set { myRow["OurInvoiceNo"] = Convert.ToDBObject(value); }
    }
    
    public DBString CNType {
      get { return Convert.ToDBString(myRow["CNType"]); }
      set { myRow["CNType"] = Convert.ToDBObject(value); }
    }
    /// <summary>
    /// The column holds a text form of the flag: the getter parses it with TextToBoolean and the
    /// setter stores BooleanToText of the value, so callers never see the raw text.
    /// </summary>
    public bool PostToStock {
      get { return Convert.TextToBoolean(myRow["PostToStock"]); }
      set { myRow["PostToStock"] = Convert.BooleanToText(value); }
    }
    public bool PostToGL {
      get { return Convert.TextToBoolean(myRow["PostToGL"]); }
      set { myRow["PostToGL"] = Convert.BooleanToText(value); }
    }
    
    /// <summary>
    /// Read-only through this record; the column value is converted with Convert.ToInt64.
    /// </summary>
    public long ReferDocKey {
      get { return Convert.ToInt64(myRow["ReferDocKey"]); }
    }
    
    public bool CalcDiscountOnUnitPrice {
      get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
      set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
    }
    
    public DBString TaxDocNo {
      get { return Convert.ToDBString(myRow["TaxDocNo"]); }
      set { myRow["TaxDocNo"] = Convert.ToDBObject(value); }
    }
    
    public DBString Reason {
      get { return Convert.ToDBString(myRow["Reason"]); }
      set { myRow["Reason"] = Convert.ToDBObject(value); }
    }
  }

  
  /// <summary>
  /// Master record tied to a live CreditNote, so detail operations act on the document rather than
  /// on a detached copy of its rows.
  /// </summary>
  public class CreditNoteRecord : CreditNoteCommonMasterRecord {
    private CreditNote myCreditNote;
    /// <summary>
    /// Snapshot of the document's valid detail rows; every index taken by this class refers to this
    /// array, not to the detail table itself.
    /// </summary>
    protected System.Data.DataRow[] myDetailRows;

    internal CreditNoteRecord(CreditNote doc) : base(doc.Command.DBSetting, doc.MasterRow) {
      myCreditNote = doc;
      // The snapshot is taken once here, so details added or removed through the CreditNote
      // directly are not seen until NewDetail or a delete through this record refreshes it.
      myDetailRows = doc.GetValidDetailRows();
    }

    //Detail related D_Start
    public CreditNoteDetailRecord GetDetailRecord(int index) {
      // No range check here: an index outside the snapshot throws the array's
      // IndexOutOfRangeException, unlike DeleteDetailRecord, which checks first.
      return new CreditNoteDetailRecord(myDetailRows[index], myCreditNote);
    }
    
    public CreditNoteDetailRecord NewDetail() {
      CreditNoteDetail detail = myCreditNote.AddDetail();
      // When AddDetail returns null the snapshot is left as it was and null is passed back to the
      // caller.
      if (detail == null)
        return null;
      // Refreshed so that DetailCount and later index lookups include the row just added.
      myDetailRows = myCreditNote.GetValidDetailRows();
      return new CreditNoteDetailRecord(detail.DetailRow, myCreditNote);
    }
    
    public bool DeleteDetailRecord(int index) {
      // Bounds are checked against the snapshot; with 3 rows, index 3 or -1 throws
      // ArgumentException.
      if (index<0 || index >= myDetailRows.Length)
        throw new ArgumentException("index not in valid range.");
      
      // The row is resolved to its DtlKey and the delete is delegated by key. The snapshot is
      // refreshed only when DeleteDetail reports success, and later rows shift down: deleting
      // index 0 of 3 makes the old index 1 the new index 0.
      long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
      if (myCreditNote.DeleteDetail(dtlKey)) {
        myDetailRows = myCreditNote.GetValidDetailRows();
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// No range check is needed because the key goes straight to DeleteDetail; when it returns
    /// false the snapshot is left unchanged.
    /// </summary>
    public bool DeleteDetailRecordByDtlKey(long dtlKey) {
      if (myCreditNote.DeleteDetail(dtlKey)) {
        myDetailRows = myCreditNote.GetValidDetailRows();
        return true;
      }
      return false;
    }
    //Detail related D_End

    public void SetDocNoFormatName(string formatName) {
      myCreditNote.DocNoFormatName = formatName;
    }
    
    /// <summary>
    /// Length of the snapshot, which can lag behind the document if it was changed directly.
    /// </summary>
    public int DetailCount { get { return myDetailRows.Length; } }

    public bool IsInPartialTransfer() {
      return myCreditNote.IsInPartialTransfer();
    }
    public bool IsInFullTransfer() {
      return myCreditNote.IsInFullTransfer();
    }

    /// <summary>
    /// Passes through to the document, so every record and event argument object built on the same
    /// CreditNote sees and sets the same value.
    /// </summary>
    public object UserData {
      get { return myCreditNote.UserData; }
      set { myCreditNote.UserData = value; }
    }
  }
  
  
  /// <summary>
  /// Adds credit-note detail columns to the shared sales-with-stock detail record; the base
  /// constructor receives both the row and the document.
  /// </summary>
  public class CreditNoteDetailRecord : SalesWithStockCommonDetailRecord {
    internal CreditNoteDetailRecord(System.Data.DataRow row, CreditNote doc) : base(row, doc) {
    }

    public DBString YourPONo {
      get { return Convert.ToDBString(myRow["YourPONo"]); }
      set { myRow["YourPONo"] = Convert.ToDBObject(value); }
    }

    public DBDateTime YourPODate {
      get { return Convert.ToDBDateTime(myRow["YourPODate"]); }
      // Only the date part is kept: a value with time 14:30 is stored with time 00:00. A value
      // with no date stores DBNull.
      set {
        if (value.HasValue) {
          DBDateTime date = value.Value.Date;
          myRow["YourPODate"] = Convert.ToDBObject(date);
        } else
          myRow["YourPODate"] = System.DBNull.Value;
      }
    }

    public DBString BatchNo {
      get { return Convert.ToDBString(myRow["BatchNo"]); }
      set { myRow["BatchNo"] = Convert.ToDBObject(value); }
    }
    
    /// <summary>
    /// Read-only through this record.
    /// </summary>
    public DBString SerialNoList { get { return Convert.ToDBString(myRow["SerialNoList"]); } }
    
    public DBString AccNo {
      get { return Convert.ToDBString(myRow["AccNo"]); }
      set { myRow["AccNo"] = Convert.ToDBObject(value); }
    }

    public DBDecimal FOCUnitCost {
      get { return Convert.ToDBDecimal(myRow["FOCUnitCost"]); }
      // The value is rounded by the decimal setting's cost rounding before storage, so reading it
      // back can give a value different from the one assigned.
      set { myRow["FOCUnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
    }

    public DBDecimal UnitCost {
      get { return Convert.ToDBDecimal(myRow["UnitCost"]); }
      set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
    }
    
    /// <summary>
    /// These columns name the document and detail line this row came from, and can only be read
    /// through this record.
    /// </summary>
    public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } }
    public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } }
    public long FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); } }
    
    public DBString SupplyPurchase {
      get { return Convert.ToDBString(myRow["SupplyPurchase"]); }
      set { myRow["SupplyPurchase"] = Convert.ToDBObject(value); }
    }
    
    public DBString TaxExportCountry {
      get { return Convert.ToDBString(myRow["TaxExportCountry"]); }
      set { myRow["TaxExportCountry"] = Convert.ToDBObject(value); }
    }

    public DBString TaxPermitNo {
      get { return Convert.ToDBString(myRow["TaxPermitNo"]); }
      set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); }
    }
    
    /// <summary>
    /// Stored as text in the same way as the boolean flags on the master record.
    /// </summary>
    public bool GoodsReturn {
      get { return Convert.TextToBoolean(myRow["GoodsReturn"]); }
      set { myRow["GoodsReturn"] = Convert.BooleanToText(value); }
    }
  }

  
  
  
  /// <summary>
  /// Package master record. The event argument classes build it over a credit note detail row, so
  /// its columns are columns of that detail row.
  /// </summary>
  public class CreditNotePackageMasterRecord : InvoicingPackageMasterRecord {
    internal CreditNotePackageMasterRecord(DBSetting dbSetting, System.Data.DataRow row) : base(dbSetting, row) {
    }

    public DBString YourPONo {
      get { return Convert.ToDBString(myRow["YourPONo"]); }
      set { myRow["YourPONo"] = Convert.ToDBObject(value); }
    }

    /// <summary>
    /// Same date-only handling as the detail record: the time part is dropped and a value with no
    /// date stores DBNull.
    /// </summary>
    public DBDateTime YourPODate {
      get { return Convert.ToDBDateTime(myRow["YourPODate"]); }
      set {
        if (value.HasValue) {
          DBDateTime date = value.Value.Date;
          myRow["YourPODate"] = Convert.ToDBObject(date);
        } else
          myRow["YourPODate"] = System.DBNull.Value;
      }
    }

    public DBString AccNo {
      get { return Convert.ToDBString(myRow["AccNo"]); }
      set { myRow["AccNo"] = Convert.ToDBObject(value); }
    }

    /// <summary>
    /// Cost columns are rounded with the cost setting here as well.
    /// </summary>
    public DBDecimal FOCUnitCost {
      get { return Convert.ToDBDecimal(myRow["FOCUnitCost"]); }
      set { myRow["FOCUnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
    }

    public DBDecimal UnitCost {
      get { return Convert.ToDBDecimal(myRow["UnitCost"]); }
      set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
    }

    public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } }
    public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } }
    public long FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); } }

    public DBString TaxExportCountry {
      get { return Convert.ToDBString(myRow["TaxExportCountry"]); }
      set { myRow["TaxExportCountry"] = Convert.ToDBObject(value); }
    }

    public DBString TaxPermitNo {
      get { return Convert.ToDBString(myRow["TaxPermitNo"]); }
      set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); }
    }
  }



  /// <summary>
  /// Wraps a single row of an item package's detail lines, adding batch, serial list, account and
  /// supply columns to the shared package detail record.
  /// </summary>
  public class CreditNotePackageDetailRecord : InvoicingPackageDetailRecord {
    internal CreditNotePackageDetailRecord(DBSetting dbSetting, System.Data.DataRow row) : base(dbSetting, row) {
    }

    public DBString BatchNo {
      get { return Convert.ToDBString(myRow["BatchNo"]); }
      set { myRow["BatchNo"] = Convert.ToDBObject(value); }
    }
    
    /// <summary>
    /// Read-only through this record.
    /// </summary>
    public DBString SerialNoList { get { return Convert.ToDBString(myRow["SerialNoList"]); } }

    public DBString AccNo {
      get { return Convert.ToDBString(myRow["AccNo"]); }
      set { myRow["AccNo"] = Convert.ToDBObject(value); }
    }
    public DBString SupplyPurchase {
      get { return Convert.ToDBString(myRow["SupplyPurchase"]); }
      set { myRow["SupplyPurchase"] = Convert.ToDBObject(value); }
    }
  }



  
  /// <summary>
  /// Base event argument class that holds only the document; DBSetting comes from the document's
  /// CreditNoteCommand.
  /// </summary>
  [Serializable]
  public class CreditNoteEventArgs {
    private CreditNote myCreditNote;

    internal CreditNoteEventArgs(CreditNote doc) {
      myCreditNote = doc;
    }

    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }

    /// <summary>
    /// A new CreditNoteRecord, with its own detail snapshot taken at that moment, is built on every
    /// read, so keep one instance if you need stable indices across several calls.
    /// </summary>
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
  }

  
  /// <summary>
  /// Arguments for the before-save event; handlers can stop the save with AbortSave and supply a
  /// message.
  /// </summary>
  [Serializable]
  public class CreditNoteBeforeSaveEventArgs : CreditNoteEventArgs {
    /// <summary>
    /// This DBSetting comes from the constructor and hides the inherited property, so it can differ
    /// from the setting on the document's command.
    /// </summary>
    private DBSetting myDBSetting;
    /// <summary>
    /// Set only by AbortSave, and no public member clears it, so once a handler aborts the flag
    /// stays set for this object.
    /// </summary>
    internal bool myAbort = false;
    /// <summary>
    /// Starts empty; handlers set it, typically alongside AbortSave.
    /// </summary>
    private string myErrorMessage = "";

    internal CreditNoteBeforeSaveEventArgs(CreditNote doc, DBSetting dbSetting) : base(doc) {
      myDBSetting = dbSetting;
    }
    
    public DBSetting DBSetting { get { return myDBSetting; } }

    public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
    
    public void AbortSave() {
      myAbort = true;
    }
  }
  

  [Serializable]
  public class CreditNoteOnSaveEventArgs : CreditNoteEventArgs {
    private DBSetting myDBSetting;
    internal CreditNoteOnSaveEventArgs(CreditNote doc, DBSetting dbSetting) : base(doc) {
      myDBSetting = dbSetting;
    }

    public DBSetting DBSetting { get { return myDBSetting; } }
  }


  /// <summary>
  /// Unlike the save and delete arguments, cancellation here goes through a public read/write
  /// property, so a later handler can clear an earlier handler's cancel.
  /// </summary>
  [Serializable]
  public class CreditNoteBeforeEditEventArgs : CreditNoteEventArgs {
    internal bool myCancel = false;
    
    internal CreditNoteBeforeEditEventArgs(CreditNote doc) : base(doc) {
    }

    public bool Cancel { get { return myCancel; } set { myCancel = value; } }
  }

  
  /// <summary>
  /// Same pattern as the before-save arguments: a caller-supplied DBSetting, an internal abort flag
  /// set once by AbortDelete, and an error message.
  /// </summary>
  [Serializable]
  public class CreditNoteBeforeDeleteEventArgs : CreditNoteEventArgs {
    private DBSetting myDBSetting;
    internal bool myAbort = false;
    private string myErrorMessage = "";

    internal CreditNoteBeforeDeleteEventArgs(CreditNote doc, DBSetting dbSetting) : base(doc) {
      myDBSetting = dbSetting;
    }
    
    public DBSetting DBSetting { get { return myDBSetting; } }

    public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
    
    public void AbortDelete() {
      myAbort = true;
    }
  }
  

  /// <summary>
  /// Carries the DBSetting supplied by the caller, which hides the inherited one, as in the on-save
  /// arguments.
  /// </summary>
  [Serializable]
  public class CreditNoteOnDeleteEventArgs : CreditNoteEventArgs {
    private DBSetting myDBSetting;
    internal CreditNoteOnDeleteEventArgs(CreditNote doc, DBSetting dbSetting) : base(doc) {
      myDBSetting = dbSetting;
    }

    public DBSetting DBSetting { get { return myDBSetting; } }
  }
  
  

  /// <summary>
  /// Not derived from CreditNoteEventArgs; its DBSetting comes from the document's Command property
  /// rather than CreditNoteCommand.
  /// </summary>
  [Serializable]
  public class CreditNoteMasterColumnChangedEventArgs  {
    private CreditNote myCreditNote;
    private string myColumnName;

    internal CreditNoteMasterColumnChangedEventArgs(string columnName, CreditNote doc) {
      myColumnName = columnName;
      myCreditNote = doc;
    }

    public string ChangedColumnName { get { return myColumnName; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public DBSetting DBSetting { get { return myCreditNote.Command.DBSetting; } }
  }


  /// <summary>
  /// Cancel defaults to false; a handler sets it to true to cancel the new detail.
  /// </summary>
  [Serializable]
  public class CreditNoteBeforeNewDetailEventArgs  {
    private CreditNote myCreditNote;
    private bool myCancel;
    
    internal CreditNoteBeforeNewDetailEventArgs(CreditNote doc) {
      myCreditNote = doc;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }

    public bool Cancel { get { return myCancel; } set { myCancel = value; } }  
  }


  /// <summary>
  /// Holds the specific detail row, and CurrentDetailRecord wraps that row anew on each read.
  /// </summary>
  [Serializable]
  public class CreditNoteNewDetailEventArgs {
    private CreditNote myCreditNote;
    private System.Data.DataRow myDetailRow;
    
    internal CreditNoteNewDetailEventArgs(CreditNote doc, System.Data.DataRow detailRow) {
      myDetailRow = detailRow;
      myCreditNote = doc;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public CreditNoteDetailRecord CurrentDetailRecord { get { return new CreditNoteDetailRecord(myDetailRow, myCreditNote); } }
  }

  /// <summary>
  /// Same data as the new-detail arguments: the document and the row being deleted.
  /// </summary>
  [Serializable]
  public class CreditNoteDetailDeletingEventArgs : CreditNoteNewDetailEventArgs {
    internal CreditNoteDetailDeletingEventArgs(CreditNote doc, System.Data.DataRow detailRow) : base(doc, detailRow) {
    }
  }


  /// <summary>
  /// Carries no row, only the document, so handlers can inspect the remaining details through
  /// MasterRecord.
  /// </summary>
  [Serializable]
  public class CreditNoteDetailDeletedEventArgs : CreditNoteEventArgs {
    internal CreditNoteDetailDeletedEventArgs(CreditNote doc)
      : base(doc) {
    }
  }


  /// <summary>
  /// Pairs the changed column's name with the detail row it belongs to; the record wrappers are
  /// built fresh on each read.
  /// </summary>
  [Serializable]
  public class CreditNoteDetailColumnChangedEventArgs {
    private CreditNote myCreditNote;
    private string myColumnName;
    private System.Data.DataRow myDetailRow;

    internal CreditNoteDetailColumnChangedEventArgs(string columnName, CreditNote doc, System.Data.DataRow detailRow) {
      myColumnName = columnName;
      myDetailRow = detailRow;
      myCreditNote = doc;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public string ChangedColumnName { get { return myColumnName; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public CreditNoteDetailRecord CurrentDetailRecord { get { return new CreditNoteDetailRecord(myDetailRow, myCreditNote); } }
  }



  /// <summary>
  /// Arguments for a new item package: the detail row plays the package master, and the package's
  /// own lines come as an array of rows.
  /// </summary>
  [Serializable]
  public class CreditNoteNewItemPackageEventArgs {
    private CreditNote myCreditNote;
    private System.Data.DataRow myDetailRow;
    private System.Data.DataRow[] myPackageDetailRows;

    internal CreditNoteNewItemPackageEventArgs(CreditNote doc, System.Data.DataRow detailRow, System.Data.DataRow[] packageDetailRows) {
      myCreditNote = doc;
      myDetailRow = detailRow;
      myPackageDetailRows = packageDetailRows;
    }

    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    /// <summary>
    /// Wraps the credit note detail row itself as the package master, so writes through this record
    /// change that detail line.
    /// </summary>
    public CreditNotePackageMasterRecord PackageMasterRecord { get { return new CreditNotePackageMasterRecord(DBSetting, myDetailRow); } }
    /// <summary>
    /// No bounds check: the index must be in 0 to PackageDetailCount - 1, or the array access
    /// throws.
    /// </summary>
    public CreditNotePackageDetailRecord GetPackageDetailRecord(int index) { return new CreditNotePackageDetailRecord(DBSetting, myPackageDetailRows[index]); }
    public int PackageDetailCount { get { return myPackageDetailRows.Length; } }
  }


  /// <summary>
  /// Arguments for filling a newly added package line from the package maintenance detail it was
  /// created from.
  /// </summary>
  [Serializable]
  public class CreditNoteAssignNewItemPackageDetailEventArgs {
    private CreditNote myCreditNote;
    private System.Data.DataRow myPackageMasterRow;
    private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
    private CreditNotePackageDetailRecord myPackageDetail;

    internal CreditNoteAssignNewItemPackageDetailEventArgs(CreditNote doc, System.Data.DataRow packageMasterRow, CreditNotePackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail) {
      myCreditNote = doc;
      myPackageMasterRow = packageMasterRow;
      myIPDetail = ipDetail;
      myPackageDetail = packageDetail;
    }

    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public CreditNotePackageMasterRecord PackageMasterRecord { get { return new CreditNotePackageMasterRecord(DBSetting, myPackageMasterRow); } }
    /// <summary>
    /// Returns the instance passed to the constructor, not a new wrapper, so every read gives the
    /// same object.
    /// </summary>
    public CreditNotePackageDetailRecord CurrentPackageDetailRecord { get { return myPackageDetail; } }
    public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail { get { return myIPDetail; } }
  }


  /// <summary>
  /// Cancel defaults to false, as in the before-new-detail arguments.
  /// </summary>
  [Serializable]
  public class CreditNoteBeforeNewPackageDetailEventArgs {
    private CreditNote myCreditNote;
    private bool myCancel;

    internal CreditNoteBeforeNewPackageDetailEventArgs(CreditNote doc) {
      myCreditNote = doc;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public bool Cancel { get { return myCancel; } set { myCancel = value; } }
  }


  /// <summary>
  /// Here the detail row is a package line and is wrapped as a package detail record, while the
  /// package master row is wrapped separately.
  /// </summary>
  [Serializable]
  public class CreditNoteNewPackageDetailEventArgs {
    private CreditNote myCreditNote;
    private System.Data.DataRow myDetailRow;
    private System.Data.DataRow myPackageMasterRow;

    internal CreditNoteNewPackageDetailEventArgs(CreditNote doc, System.Data.DataRow detailRow, System.Data.DataRow packageMasterRow) {
      myDetailRow = detailRow;
      myCreditNote = doc;
      myPackageMasterRow = packageMasterRow;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public CreditNotePackageDetailRecord CurrentPackageDetailRecord { get { return new CreditNotePackageDetailRecord(DBSetting, myDetailRow); } }
    public CreditNotePackageMasterRecord PackageMasterRecord { get { return new CreditNotePackageMasterRecord(DBSetting, myPackageMasterRow); } }
  }


  /// <summary>
  /// Reuses the shape of the new-package-detail arguments for the package line about to be deleted.
  /// </summary>
  [Serializable]
  public class CreditNotePackageDetailDeletingEventArgs : CreditNoteNewPackageDetailEventArgs {
    internal CreditNotePackageDetailDeletingEventArgs(CreditNote doc, System.Data.DataRow detailRow, System.Data.DataRow packageMasterRow)
      : base(doc, detailRow, packageMasterRow) {
    }
  }


  /// <summary>
  /// Like the detail-deleted arguments, only the document is carried after the package line is
  /// gone.
  /// </summary>
  [Serializable]
  public class CreditNotePackageDetailDeletedEventArgs : CreditNoteEventArgs {
    internal CreditNotePackageDetailDeletedEventArgs(CreditNote doc)
      : base(doc) {
    }
  }


  /// <summary>
  /// Carries the changed column's name with the package line row and its package master row; each
  /// record property builds a new wrapper over the stored row.
  /// </summary>
  [Serializable]
  public class CreditNotePackageDetailColumnChangedEventArgs {
    private CreditNote myCreditNote;
    private string myColumnName;
    private System.Data.DataRow myDetailRow;
    private System.Data.DataRow myPackageMasterRow;

    internal CreditNotePackageDetailColumnChangedEventArgs(string columnName, CreditNote doc, System.Data.DataRow detailRow, System.Data.DataRow packageMasterRow) {
      myCreditNote = doc;
      myColumnName = columnName;
      myDetailRow = detailRow;
      myPackageMasterRow = packageMasterRow;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.CreditNoteCommand.DBSetting; } }
    public string ChangedColumnName { get { return myColumnName; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public CreditNotePackageDetailRecord CurrentPackageDetailRecord { get { return new CreditNotePackageDetailRecord(DBSetting, myDetailRow); } }
    public CreditNotePackageMasterRecord PackageMasterRecord { get { return new CreditNotePackageMasterRecord(DBSetting, myPackageMasterRow); } }
  }


  
  /// <summary>
  /// Both flags start true; handlers set them to false to turn off the minimum or maximum price
  /// display.
  /// </summary>
  [Serializable]
  public class CreditNoteValidateMinMaxSalesPriceEventArgs : CreditNoteEventArgs {
    private bool myShowMinPrice = true;
    private bool myShowMaxPrice = true;

    internal CreditNoteValidateMinMaxSalesPriceEventArgs(CreditNote doc) : base(doc) {}
    
    public bool ShowMinPrice { get { return myShowMinPrice; } set { myShowMinPrice = value; } }
    public bool ShowMaxPrice { get { return myShowMaxPrice; } set { myShowMaxPrice = value; } }
  }


  /// <summary>
  /// Same shape as the new-detail arguments, carrying the detail row being recalculated.
  /// </summary>
  [Serializable]
  public class CreditNoteRecalculateDetailEventArgs : CreditNoteNewDetailEventArgs {
    internal CreditNoteRecalculateDetailEventArgs(CreditNote doc, System.Data.DataRow detailRow)
      : base(doc, detailRow) {
    }
  }


  /// <summary>
  /// Handled starts false; a handler sets it to true to mark the subtotal calculation as done.
  /// </summary>
  [Serializable]
  public class CreditNoteCalcSubTotalEventArgs : CreditNoteNewDetailEventArgs {
    private bool myHandled = false;
    internal CreditNoteCalcSubTotalEventArgs(CreditNote doc, System.Data.DataRow detailRow)
      : base(doc, detailRow) {
    }

    public bool Handled { get { return myHandled; } set { myHandled = value; } }
  }

  
  /// <summary>
  /// Arguments for a partial transfer into the credit note: the target detail row plus the source
  /// document type and its source detail and master rows.
  /// </summary>
  [Serializable]
  public class CreditNotePartialTransferEventArgs  {
    private CreditNote myCreditNote;
    private System.Data.DataRow myDetailRow;
    private string myFromDocType;
    private System.Data.DataRow myFromDetailRow;
    private System.Data.DataRow myFromMasterRow;

    internal CreditNotePartialTransferEventArgs(CreditNote doc, System.Data.DataRow detailRow, string fromDocType, System.Data.DataRow fromDetailRow, System.Data.DataRow fromMasterRow) {
      myCreditNote = doc;
      myDetailRow = detailRow;
      myFromDocType = fromDocType;
      myFromDetailRow = fromDetailRow;
      myFromMasterRow = fromMasterRow;
    }
    
    public DBSetting DBSetting { get { return myCreditNote.Command.DBSetting; } }
    public CreditNoteRecord MasterRecord { get { return new CreditNoteRecord(myCreditNote); } }
    public CreditNoteDetailRecord CurrentDetailRecord { get { return new CreditNoteDetailRecord(myDetailRow, myCreditNote); } }
    public string FromDocType { get { return myFromDocType; } }
    /// <summary>
    /// The source rows are exposed as raw DataRows, not typed records, because they belong to
    /// whatever document type FromDocType names.
    /// </summary>
    public System.Data.DataRow FromDetailRow { get { return myFromDetailRow; } }
    public System.Data.DataRow FromMasterRow { get { return myFromMasterRow; } }
  }

}
