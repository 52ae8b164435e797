using System;
using System.Data;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.ItemPackage;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn {
  /// <summary>
  /// DeliveryReturnEventArgs represents event data for Delivery Return form.
  /// </summary>
  [Serializable]
  public class DeliveryReturnEventArgs {
    /// <summary>
    /// The document is kept by reference, so every property reads its live state when called, not a
    /// snapshot taken at construction.
    /// </summary>
    private DeliveryReturn myDeliveryReturn;

    internal DeliveryReturnEventArgs(DeliveryReturn doc) {
      this.myDeliveryReturn = doc;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      // A new record object is built on every get, so two reads give two separate instances over
      // the same document.
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
  }
  /// <summary>
  /// Represents event data for BeforeSave event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnBeforeSaveEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// Stored apart from the base DBSetting; this DBSetting hides the inherited one, so the value
    /// seen depends on whether the object is typed as this class or as the base.
    /// </summary>
    private DBSetting myDBSetting;
    /// <summary>
    /// Internal so the calling code can read it after the handlers run; it is only ever set to true
    /// here and never reset.
    /// </summary>
    internal bool myAbort = false;
    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    private string myErrorMessage = "";

    internal DeliveryReturnBeforeSaveEventArgs(DeliveryReturn doc, DBSetting dbSetting)
      : base(doc) {
      myDBSetting = dbSetting;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
    /// <summary>
    /// Prompt error message if any when the event is handled by event handler
    /// </summary>
    public string ErrorMessage {
      get { return myErrorMessage; }
      set { myErrorMessage = value; }
    }
    /// <summary>
    /// When user called this method, the Save Delivery Return will be canceled, while display error message if the ErrorMessage field is not empty string.
    /// </summary>
    public void AbortSave() {
      myAbort = true;
    }
  }
  /// <summary>
  /// Represents event data for OnSave event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnOnSaveEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// This hides the inherited DBSetting, so the value returned depends on the static type used to
    /// reach it.
    /// </summary>
    private DBSetting myDBSetting;

    internal DeliveryReturnOnSaveEventArgs(DeliveryReturn doc, DBSetting dbSetting)
      : base(doc) {
      myDBSetting = dbSetting;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
  }
  /// <summary>
  /// Represents event data for BeforeEdit event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnBeforeEditEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// Internal so the caller can read the result directly; handlers change it through Cancel.
    /// </summary>
    internal bool myCancel;

    internal DeliveryReturnBeforeEditEventArgs(DeliveryReturn doc)
      : base(doc) {
    }
    /// <summary>
    /// Set if you want to cancel the Edit Delivery Return action
    /// </summary>
    public bool Cancel {
      get { return myCancel; }
      set { myCancel = value; }
    }
  }
  /// <summary>
  /// Represents event data for BeforeDelete event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnBeforeDeleteEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// This hides the inherited DBSetting, as in the save event data.
    /// </summary>
    private DBSetting myDBSetting;
    /// <summary>
    /// Only ever set to true, so once a handler aborts, later handlers cannot undo it.
    /// </summary>
    internal bool myAbort = false;
    private string myErrorMessage = "";

    internal DeliveryReturnBeforeDeleteEventArgs(DeliveryReturn doc, DBSetting dbSetting)
      : base(doc) {
      myDBSetting = dbSetting;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
    /// <summary>
    /// Prompt error message if any when the event is handled by event handler
    /// </summary>
    public string ErrorMessage {
      get { return myErrorMessage; }
      set { myErrorMessage = value; }
    }
    /// <summary>
    /// When user called this method, the Delete Delivery Return will be canceled, while display error message if the ErrorMessage field is not empty string.
    /// </summary>
    public void AbortDelete() {
      myAbort = true;
    }
  }
  /// <summary>
  /// Represents event data for OnDelete event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnOnDeleteEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// This hides the inherited DBSetting, as in the other OnSave/OnDelete event data.
    /// </summary>
    private DBSetting myDBSetting;

    internal DeliveryReturnOnDeleteEventArgs(DeliveryReturn doc, DBSetting dbSetting)
      : base(doc) {
      myDBSetting = dbSetting;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
  }
  /// <summary>
  /// Represents event data for MasterColumnChanged event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnMasterColumnChangedEventArgs {
    private DeliveryReturn myDeliveryReturn;
    private string myColumnName;

    internal DeliveryReturnMasterColumnChangedEventArgs(string columnName, DeliveryReturn doc) {
      myColumnName = columnName;
      myDeliveryReturn = doc;
    }
    /// <summary>
    /// Current triggered column name
    /// </summary>
    public string ChangedColumnName { get { return myColumnName; } }

    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }

    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.Command.DBSetting; } }
  }
  /// <summary>
  /// Represents event data for BeforeNewDetail event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnBeforeNewDetailEventArgs {
    private DeliveryReturn myDeliveryReturn;
    /// <summary>
    /// False by default, so adding the line goes ahead unless a handler sets Cancel.
    /// </summary>
    private bool myCancel;

    internal DeliveryReturnBeforeNewDetailEventArgs(DeliveryReturn doc) {
      myDeliveryReturn = doc;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// Set if you want to cancel adding new item to detail.
    /// </summary>
    public bool Cancel {
      get { return myCancel; }
      set { myCancel = value; }
    }

  }
  /// <summary>
  /// Represents event data for NewDetail, DetailDeleting event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnNewDetailEventArgs {
    private DeliveryReturn myDeliveryReturn;
    /// <summary>
    /// The line is held as a raw DataRow, so changes made through CurrentDetailRecord go straight
    /// into that row.
    /// </summary>
    private DataRow myDetailRow;
    internal DeliveryReturnNewDetailEventArgs(DeliveryReturn doc, DataRow detailRow) {
      myDetailRow = detailRow;

      myDeliveryReturn = doc;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// DeliveryReturnDetailRecord represents a row in the document's detail section in Delivery Return form.
    /// </summary>
    public DeliveryReturnDetailRecord CurrentDetailRecord {
      // Wrapped anew on each get; every wrapper edits the same row.
      get { return new DeliveryReturnDetailRecord(DBSetting, myDetailRow); }
    }
  }
  /// <summary>
  /// Represents event data for DetailDeleting event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnDetailDeletingEventArgs : DeliveryReturnNewDetailEventArgs {
    /// <summary>
    /// Reuses the new-line data unchanged, so handlers get the line that is about to be removed.
    /// </summary>
    internal DeliveryReturnDetailDeletingEventArgs(DeliveryReturn doc, DataRow detailRow)
      : base(doc, detailRow) {
    }
  }
  /// <summary>
  /// Represents event data for DetailDeleted event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnDetailDeletedEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// Carries only the document, because the line has already been removed when this is raised.
    /// </summary>
    internal DeliveryReturnDetailDeletedEventArgs(DeliveryReturn doc)
      : base(doc) {
    }
  }
  /// <summary>
  /// Represents event data for DetailColumnChanged event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnDetailColumnChangedEventArgs {
    private DeliveryReturn myDeliveryReturn;
    private string myColumnName;
    private DataRow myDetailRow;

    internal DeliveryReturnDetailColumnChangedEventArgs(string columnName, DeliveryReturn doc, DataRow detailRow) {
      myColumnName = columnName;

      myDetailRow = detailRow;

      myDeliveryReturn = doc;
    }
    /// <summary>
    /// Current triggered column name
    /// </summary>
    public string ChangedColumnName { get { return myColumnName; } }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// DeliveryReturnDetailRecord represents a row in the document's detail section in Delivery Return form.
    /// </summary>
    public DeliveryReturnDetailRecord CurrentDetailRecord {
      get { return new DeliveryReturnDetailRecord(DBSetting, myDetailRow); }
    }
  }
  /// <summary>
  /// Represents event data for RecalculateDetail event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnRecalculateDetailEventArgs : DeliveryReturnNewDetailEventArgs {
    /// <summary>
    /// Inherits the line access from the new-line data; only the event name differs.
    /// </summary>
    internal DeliveryReturnRecalculateDetailEventArgs(DeliveryReturn doc, DataRow detailRow)
      : base(doc, detailRow) {
    }
  }
  /// <summary>
  /// Represents event data for CalcSubTotal event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnCalcSubTotalEventArgs : DeliveryReturnNewDetailEventArgs {
    internal DeliveryReturnCalcSubTotalEventArgs(DeliveryReturn doc, DataRow detailRow)
      : base(doc, detailRow) {
    }
    /// <summary>
    /// False by default, so the standard subtotal calculation runs unless a handler marks the event
    /// as handled.
    /// </summary>
    private bool myHandled = false;
    /// <summary>
    /// Set if this CalcSubTotal event is handled manually.
    /// </summary>
    public bool Handled {
      get { return myHandled; }
      set { myHandled = value; }
    }
  }

  /// <summary>
  /// Represents event data for NewItemPackage event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnNewItemPackageEventArgs {
    private DBSetting myDBSetting;
    private DataRow myDetailRow;
    private DataRow[] myPackageDetailRows;

    /// <summary>
    /// Takes no document, so unlike most event data here it has no MasterRecord.
    /// </summary>
    internal DeliveryReturnNewItemPackageEventArgs(DataRow detailRow, DataRow[] packageDetailRows, DBSetting dbSetting) {
      myDBSetting = dbSetting;
      myDetailRow = detailRow;
      myPackageDetailRows = packageDetailRows;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
    /// <summary>
    /// DeliveryReturnPackageMasterRecord represents the package master information of Delivery Return (Item Package form）
    /// </summary>
    public DeliveryReturnPackageMasterRecord PackageMasterRecord {
      // The package master record is built over the detail row, so package header fields are read
      // from and written to that line.
      get { return new DeliveryReturnPackageMasterRecord(DBSetting, myDetailRow); }
    }
    /// <summary>
    /// This method to get information of the Item package  from each row in package detail section of Delivery Return (Item Package form）
    /// </summary>
    /// <param name="index">specific index (0~(PackageDetailCount-1))</param>
    /// <returns>DeliveryReturnPackageDetailRecord</returns>
    public DeliveryReturnPackageDetailRecord GetPackageDetailRecord(int index) {
      return new DeliveryReturnPackageDetailRecord(DBSetting, myPackageDetailRows[index]);
    }
    /// <summary>
    /// This method to get information of the total number of the rows in package detail section of Delivery Return (Item Package form）
    /// </summary>
    public int PackageDetailCount { get { return myPackageDetailRows.Length; } }
  }
  /// <summary>
  /// Represents event data for AssignNewItemPackageDetail event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnAssignNewItemPackageDetailEventArgs {
    private DBSetting myDBSetting;
    private DataRow myPackageMasterRow;
    private ItemPackageMaintainanceDetail myIPDetail;
    private DeliveryReturnPackageDetailRecord myPackageDetail;

    internal DeliveryReturnAssignNewItemPackageDetailEventArgs(DataRow packageMasterRow, DeliveryReturnPackageDetailRecord packageDetail, ItemPackageMaintainanceDetail ipDetail, DBSetting dbSetting) {
      myDBSetting = dbSetting;
      myPackageMasterRow = packageMasterRow;
      myIPDetail = ipDetail;
      myPackageDetail = packageDetail;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
    /// <summary>
    /// DeliveryReturnPackageMasterRecord represents the package master information of Delivery Return (Item Package form）
    /// </summary>
    public DeliveryReturnPackageMasterRecord PackageMasterRecord {
      get { return new DeliveryReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
    }
    /// <summary>
    /// This method to get information of the Item package  from specific row in package detail section of Delivery Return (Item Package form）
    /// </summary>
    /// <returns>DeliveryReturnPackageDetailRecord</returns>
    public DeliveryReturnPackageDetailRecord CurrentPackageDetailRecord {
      // Returns the same instance it was given, not a new wrapper like the other records here.
      get { return myPackageDetail; }
    }
    /// <summary>
    /// ItemPackageMaintainanceDetail represents the detail information of ItemPackageMaintainance packages.
    /// </summary>
    public ItemPackageMaintainanceDetail PackageMaintenanceDetail {
      get { return myIPDetail; }
    }
  }
  /// <summary>
  /// Represents event data for BeforeNewPackageDetail event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnBeforeNewPackageDetailEventArgs {
    private DeliveryReturn myDeliveryReturn;
    /// <summary>
    /// False by default, so the package line is added unless a handler cancels it.
    /// </summary>
    private bool myCancel;
    internal DeliveryReturnBeforeNewPackageDetailEventArgs(DeliveryReturn doc) {
      myDeliveryReturn = doc;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// Set if you want to cancel adding new package detail.
    /// </summary>
    public bool Cancel {
      get { return myCancel; }
      set { myCancel = value; }
    }
  }
  /// <summary>
  /// Represents event data for NewPackageDetail, PackageDetailDeleting event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnNewPackageDetailEventArgs {
    private DeliveryReturn myDeliveryReturn;
    private DataRow myDetailRow;
    private DataRow myPackageMasterRow;

    internal DeliveryReturnNewPackageDetailEventArgs(DeliveryReturn doc, DataRow detailRow, DataRow packageMasterRow) {
      myDetailRow = detailRow;

      myDeliveryReturn = doc;

      myPackageMasterRow = packageMasterRow;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// This method to get information of the Item package  from the row which contain focus in package detail section of Delivery Return (Item Package form）
    /// </summary>
    /// <returns>DeliveryReturnPackageDetailRecord</returns>
    public DeliveryReturnPackageDetailRecord CurrentPackageDetailRecord {
      // Built over the package line row passed as detailRow, not over a document line.
      get { return new DeliveryReturnPackageDetailRecord(DBSetting, myDetailRow); }
    }
    /// <summary>
    /// This method to get information of the package master  he package master information of Delivery Return (Item Package form）
    /// </summary>
    public DeliveryReturnPackageMasterRecord PackageMasterRecord {
      get { return new DeliveryReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
    }
  }
  /// <summary>
  /// Represents event data for PackageDetailDeleting event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnPackageDetailDeletingEventArgs : DeliveryReturnNewPackageDetailEventArgs {
    /// <summary>
    /// Same data as a new package line, given for the line that is about to be deleted.
    /// </summary>
    internal DeliveryReturnPackageDetailDeletingEventArgs(DeliveryReturn doc, DataRow detailRow, DataRow packageMasterRow)
      : base(doc, detailRow, packageMasterRow) {
    }
  }
  /// <summary>
  /// Represents event data for PackageDetailDeleted event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnPackageDetailDeletedEventArgs : DeliveryReturnEventArgs {
    /// <summary>
    /// Carries only the document, because the package line has already been removed.
    /// </summary>
    internal DeliveryReturnPackageDetailDeletedEventArgs(DeliveryReturn doc)
      : base(doc) {
    }
  }
  /// <summary>
  /// Represents event data for PackageDetailColumnChanged event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnPackageDetailColumnChangedEventArgs {
    /// <summary>
    /// Despite its name, this field holds a DeliveryReturn.
    /// </summary>
    private DeliveryReturn myDeliveryOrder;
    private string myColumnName;
    private DataRow myDetailRow;
    private DataRow myPackageMasterRow;

    internal DeliveryReturnPackageDetailColumnChangedEventArgs(string columnName, DeliveryReturn doc, DataRow detailRow, DataRow packageMasterRow) {
      myDeliveryOrder = doc;
      myColumnName = columnName;
      myDetailRow = detailRow;

      myPackageMasterRow = packageMasterRow;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryOrder.DeliveryReturnCommand.DBSetting; } }
    /// <summary>
    /// Current triggered column name
    /// </summary>
    public string ChangedColumnName { get { return myColumnName; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryOrder); }
    }
    /// <summary>
    /// This method to get information of the Item package
    /// </summary>
    /// <returns>DeliveryReturnPackageDetailRecord</returns>
    public DeliveryReturnPackageDetailRecord CurrentPackageDetailRecord {
      get { return new DeliveryReturnPackageDetailRecord(DBSetting, myDetailRow); }
    }
    /// <summary>
    /// This method to get information of the package master
    /// </summary>
    public DeliveryReturnPackageMasterRecord PackageMasterRecord {
      get { return new DeliveryReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
    }
  }

  /// <summary>
  /// Represents event data for PartialTransfer event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnPartialTransferEventArgs {
    private DeliveryReturn myDeliveryReturn;
    private DataRow myDetailRow;
    private string myFromDocType;
    private DataRow myFromDetailRow;
    private DataRow myFromMasterRow;

    internal DeliveryReturnPartialTransferEventArgs(DeliveryReturn doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
      myDeliveryReturn = doc;
      myDetailRow = detailRow;
      myFromDocType = fromDocType;
      myFromDetailRow = fromDetailRow;
      myFromMasterRow = fromMasterRow;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.Command.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// DeliveryReturnDetailRecord represents a row in the document's detail section in Delivery Return form.
    /// </summary>
    public DeliveryReturnDetailRecord CurrentDetailRecord {
      get { return new DeliveryReturnDetailRecord(DBSetting, myDetailRow); }
    }
    /// <summary>
    /// Source document type of the Partial Transfer.
    /// </summary>
    public string FromDocType {
      get { return myFromDocType; }
    }
    /// <summary>
    /// Return the detail row of Source Document for user reference when "Partial Transfer" be process.
    /// </summary>
    public DataRow FromDetailRow {
      // Returned as the raw source row, so a handler writing to it changes the source document's
      // data.
      get { return myFromDetailRow; }
    }
    /// <summary>
    /// Return the master row of Source Document for user reference when "Partial Transfer" be process. User can use such as  (string)FromMasterRow["DocNo"], for user reference
    /// </summary>
    public DataRow FromMasterRow {
      // Returned as the raw source row, so a handler writing to it changes the source document's
      // data.
      get { return myFromMasterRow; }
    }
  }
  /// <summary>
  /// Represents event data for FullTransferOption1 event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnFullTransferOption1EventArgs {
    private DeliveryReturn myDeliveryReturn;
    private DataRow myDetailRow;
    private string myFromDocType;
    private DataRow myFromDetailRow;
    private DataRow myFromMasterRow;

    internal DeliveryReturnFullTransferOption1EventArgs(DeliveryReturn doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
      myDeliveryReturn = doc;
      myDetailRow = detailRow;
      myFromDocType = fromDocType;
      myFromDetailRow = fromDetailRow;
      myFromMasterRow = fromMasterRow;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.Command.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// DeliveryReturnDetailRecord represents a row in the document's detail section in Delivery Return form.
    /// </summary>
    public DeliveryReturnDetailRecord CurrentDetailRecord {
      get { return new DeliveryReturnDetailRecord(DBSetting, myDetailRow); }
    }

    /// <summary>
    /// Source document type of the Full Transfer to Option 1.
    /// </summary>
    public string FromDocType {
      get { return myFromDocType; }
    }
    /// <summary>
    /// Return the detail row of Source Document for user reference when "Full Transfer" to Option 1 be process.
    /// </summary>
    public DataRow FromDetailRow {
      get { return myFromDetailRow; }
    }
    /// <summary>
    /// Return the master row of Source Document for user reference when "Full Transfer" to Option 1 be process. User can use such as  (string)FromMasterRow["DocNo"], for user reference
    /// </summary>
    public DataRow FromMasterRow {
      get { return myFromMasterRow; }
    }
  }
  /// <summary>
  /// Represents event data for FullTransferOption2 event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnFullTransferOption2EventArgs {
    private DeliveryReturn myDeliveryReturn;
    private DataRow myDetailRow;
    private string myFromDocType;
    private DataRow myFromMasterRow;

    /// <summary>
    /// Option 2 gives a source master row but no source detail row.
    /// </summary>
    internal DeliveryReturnFullTransferOption2EventArgs(DeliveryReturn doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow) {
      myDeliveryReturn = doc;
      myDetailRow = detailRow;
      myFromDocType = fromDocType;
      myFromMasterRow = fromMasterRow;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.Command.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// DeliveryReturnDetailRecord represents a row in the document's detail section in Delivery Return form.
    /// </summary>
    public DeliveryReturnDetailRecord CurrentDetailRecord {
      get { return new DeliveryReturnDetailRecord(DBSetting, myDetailRow); }
    }
    /// <summary>
    /// Source document type of the Full Transfer to Option 2.
    /// </summary>
    public string FromDocType {
      get { return myFromDocType; }
    }
    /// <summary>
    /// Return the master row of Source Document for user reference when "Full Transfer" to Option 2 be process. User can use such as  (string)FromMasterRow["DocNo"], for user reference
    /// </summary>
    public DataRow FromMasterRow {
      get { return myFromMasterRow; }
    }
  }

  /// <summary>
  /// Represents event data for FullTransferOption3 event on DeliveryReturn
  /// </summary>
  [Serializable]
  public class DeliveryReturnFullTransferOption3EventArgs {
    private DeliveryReturn myDeliveryReturn;
    private DataRow myDetailRow;
    private string myFromDocType;

    /// <summary>
    /// Option 3 gives no source rows at all, only the source document type.
    /// </summary>
    internal DeliveryReturnFullTransferOption3EventArgs(DeliveryReturn doc, DataRow detailRow, string fromDocType) {
      myDeliveryReturn = doc;
      myDetailRow = detailRow;
      myFromDocType = fromDocType;
    }
    /// <summary>
    /// Database setting
    /// </summary>
    public DBSetting DBSetting { get { return myDeliveryReturn.Command.DBSetting; } }
    /// <summary>
    /// DeliveryReturnRecord represents the document in master section of the Delivery Return form.
    /// (Cloned in InvoicingBaseDocRecord)
    /// </summary>
    public DeliveryReturnRecord MasterRecord {
      get { return new DeliveryReturnRecord(myDeliveryReturn); }
    }
    /// <summary>
    /// DeliveryReturnDetailRecord represents a row in the document's detail section in Delivery Return form.
    /// </summary>
    public DeliveryReturnDetailRecord CurrentDetailRecord {
      get { return new DeliveryReturnDetailRecord(DBSetting, myDetailRow); }
    }

    /// <summary>
    /// Source document type of the Full Transfer to Option 3.
    /// </summary>
    public string FromDocType {
      get { return myFromDocType; }
    }
  }

  /// <summary>
  /// Represents event data for BeforePreviewDocument
  /// </summary>
  public class BeforePreviewDocumentEventArgs {
    private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
    private long myDocKey;
    private CYDETOR.Data.DBSetting myDBSetting;

    /// <summary>
    /// All three allow flags start true, so print, preview and export stay available unless a
    /// handler turns them off.
    /// </summary>
    private bool myAllowPrint = true;
    private bool myAllowPreview = true;
    private bool myAllowExport = true;

    public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting) {
      myEmailAndFaxInfo = emailAndFaxInfo;
      myDocKey = docKey;
      myDBSetting = dbSetting;
    }
    /// <summary>
    /// Email And Fax Info
    /// </summary>
    public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
    /// <summary>
    /// DocKey which want to print
    /// </summary>
    public long DocKey { get { return myDocKey; } }
    /// <summary>
    /// Allow print to user
    /// </summary>
    public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }
    /// <summary>
    /// Allow preview to user
    /// </summary>
    public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }
    /// <summary>
    /// Allow export to user
    /// </summary>
    public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }
    
    /// <summary>
    /// DBSetting
    /// </summary>
    public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
  }
}
