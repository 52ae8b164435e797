/*
 * Defines the argument objects for purchase invoice events: column changes on master, detail and
 * package detail rows, adding and deleting detail and package detail rows, item package expansion,
 * copying lines from another document, and report preview. Each class stores the PurchaseInvoice
 * and DataRows given to its constructor and builds a new record wrapper over them on every
 * property read. The Cancel, Handled and Allow flags are the only members a handler can set, and
 * they stay on the object for whoever raised the event to read. All constructors except the
 * preview one are internal, so only this assembly creates those objects.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock.ItemPackage;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice {

    #region PurchaseInvoiceMasterColumnChangedEventArgs

    /// <summary>
    /// Carries the name of a changed master column together with the invoice it belongs to.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceMasterColumnChangedEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private string myColumnName = null;

        /// <summary>
        /// Stores both references without checking them; a null doc shows up only later, as a
        /// NullReferenceException when DBSetting is read.
        /// </summary>
        internal PurchaseInvoiceMasterColumnChangedEventArgs(string columnName, PurchaseInvoice doc) {
            this.myColumnName = columnName;
            this.myPurchaseInvoice = doc;
        }

        public string ChangedColumnName {
            get { return myColumnName; }
        }

        public PurchaseInvoiceRecord MasterRecord {
            // Makes a new PurchaseInvoiceRecord on every read, so two reads return two distinct
            // objects; keep one in a local when it is used repeatedly.
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public DBSetting DBSetting {
            // Reached through the invoice's Command property, while most classes below use
            // PurchaseInvoiceCommand; check both paths when changing how the setting is obtained.
            get { return myPurchaseInvoice.Command.DBSetting; }
        }
    }

    #endregion PurchaseInvoiceMasterColumnChangedEventArgs

    #region PurchaseInvoiceBeforeNewDetailEventArgs

    /// <summary>
    /// Given before a detail row is added; it holds no row, only the invoice and a flag the handler
    /// may set.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceBeforeNewDetailEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        /// <summary>
        /// Starts false, so a detail is not cancelled unless a handler sets Cancel.
        /// </summary>
        private bool myCancel = false;

        internal PurchaseInvoiceBeforeNewDetailEventArgs(PurchaseInvoice doc) {
            this.myPurchaseInvoice = doc;
        }
        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }

        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        /// <summary>
        /// Only stores the value; this class never acts on it, so any effect depends on the code
        /// that raised the event reading it back.
        /// </summary>
        public bool Cancel {
            get { return myCancel; }
            set { myCancel = value; }
        }

    }

    #endregion PurchaseInvoiceBeforeNewDetailEventArgs

    #region PurchaseInvoiceNewDetailEventArgs

    /// <summary>
    /// Base for the detail-deleting, recalculate and subtotal arguments, which therefore expose the
    /// same DBSetting, MasterRecord and CurrentDetailRecord.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceNewDetailEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow;

        internal PurchaseInvoiceNewDetailEventArgs(PurchaseInvoice doc, DataRow detailRow) {
            this.myDetailRow = detailRow;
            this.myPurchaseInvoice = doc;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }
        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoiceDetailRecord CurrentDetailRecord {
            // Builds the detail wrapper from the row and the invoice, in that order, and builds a
            // new one on every read.
            get { return new PurchaseInvoiceDetailRecord(myDetailRow, myPurchaseInvoice); }
        }

    }

    #endregion PurchaseInvoiceNewDetailEventArgs

    #region PurchaseInvoiceDetailDeletingEventArgs

    /// <summary>
    /// Adds nothing to its base; the row being deleted is still reachable through
    /// CurrentDetailRecord.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceDetailDeletingEventArgs : PurchaseInvoiceNewDetailEventArgs {
        internal PurchaseInvoiceDetailDeletingEventArgs(PurchaseInvoice doc, DataRow detailRow)
            : base(doc, detailRow) {

        }
    }
    #endregion PurchaseInvoiceDetailDeletingEventArgs

    #region PurchaseInvoiceDetailDeletedEventArgs

    /// <summary>
    /// Derives from PurchaseInvoiceEventArgs and takes only the invoice, so after a deletion no
    /// detail row is exposed.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceDetailDeletedEventArgs : PurchaseInvoiceEventArgs {

        internal PurchaseInvoiceDetailDeletedEventArgs(PurchaseInvoice doc)
            : base(doc) {

        }
    }

    #endregion PurchaseInvoiceDetailDeletedEventArgs

    #region PurchaseInvoiceDetailColumnChangedEventArgs

    /// <summary>
    /// Like the master column-changed arguments, plus the detail row whose column changed.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceDetailColumnChangedEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private string myColumnName = null;
        private System.Data.DataRow myDetailRow = null;

        internal PurchaseInvoiceDetailColumnChangedEventArgs(string columnName, PurchaseInvoice doc, DataRow detailRow) {
            this.myColumnName = columnName;
            this.myDetailRow = detailRow;
            this.myPurchaseInvoice = doc;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }
        public string ChangedColumnName {
            get { return myColumnName; }
        }

        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoiceDetailRecord CurrentDetailRecord {
            get { return new PurchaseInvoiceDetailRecord(myDetailRow, myPurchaseInvoice); }
        }
    }

    #endregion PurchaseInvoiceDetailColumnChangedEventArgs

    #region PurchaseInvoiceRecalculateDetailEventArgs

    /// <summary>
    /// Adds nothing to its base; it exists so the recalculation event gets its own argument type.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceRecalculateDetailEventArgs : PurchaseInvoiceNewDetailEventArgs {

        internal PurchaseInvoiceRecalculateDetailEventArgs(PurchaseInvoice doc, DataRow detailRow)
            : base(doc, detailRow) {

        }
    }
    #endregion PurchaseInvoiceRecalculateDetailEventArgs

    #region PurchaseInvoiceCalcSubTotalEventArgs

    /// <summary>
    /// Subtotal arguments with one extra flag a handler can set.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceCalcSubTotalEventArgs : PurchaseInvoiceNewDetailEventArgs {

        /// <summary>
        /// Starts false; a handler sets Handled to report that it did the subtotal work itself.
        /// </summary>
        private bool myHandled = false;

        internal PurchaseInvoiceCalcSubTotalEventArgs(PurchaseInvoice doc, DataRow detailRow)
            : base(doc, detailRow) {
        }

        public bool Handled {
            get { return myHandled; }
            set { myHandled = value; }
        }

    }

    #endregion PurchaseInvoiceCalcSubTotalEventArgs

    #region PurchaseInvoiceNewItemPackageEventArgs

    /// <summary>
    /// Holds the invoice detail row that acts as the package master and an array of that package's
    /// detail rows.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceNewItemPackageEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow = null;
        /// <summary>
        /// Both the count and the indexer read this array, so a null array makes both throw
        /// NullReferenceException.
        /// </summary>
        private System.Data.DataRow[] myPackageDetailRows = null;

        internal PurchaseInvoiceNewItemPackageEventArgs(PurchaseInvoice doc, DataRow detailRow, DataRow[] packageDetailRows) {
            this.myPurchaseInvoice = doc;
            this.myDetailRow = detailRow;
            this.myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }
        public PurchaseInvoicePackageMasterRecord PackageMasterRecord {
            // The package master wrapper is built over the invoice detail row kept in myDetailRow,
            // not over a separate master row.
            get { return new PurchaseInvoicePackageMasterRecord(DBSetting, myDetailRow); }
        }

        /// <summary>
        /// Index must run from 0 to PackageDetailCount minus 1; with three rows, 0, 1 and 2 are
        /// valid and 3 throws IndexOutOfRangeException. A new wrapper is made per call.
        /// </summary>
        public PurchaseInvoicePackageDetailRecord GetPackageDetailRecord(int index) {
            return new PurchaseInvoicePackageDetailRecord(DBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount {
            // Returns the array length directly; an empty array gives 0, so a loop up to this
            // count reads no rows.
            get { return myPackageDetailRows.Length; }
        }

    }

    #endregion PurchaseInvoiceNewItemPackageEventArgs

    #region PurchaseInvoiceAssignNewItemPackageDetailEventArgs

    /// <summary>
    /// Unlike the other classes, it receives a ready-made package detail record together with an
    /// ItemPackageMaintainanceDetail.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceAssignNewItemPackageDetailEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myPackageMasterRow = null;
        private ItemPackageMaintainanceDetail myIPDetail = null;
        /// <summary>
        /// Kept as the given reference and never rebuilt.
        /// </summary>
        private PurchaseInvoicePackageDetailRecord myPackageDetail = null;

        internal PurchaseInvoiceAssignNewItemPackageDetailEventArgs(PurchaseInvoice doc, DataRow packageMasterRow, PurchaseInvoicePackageDetailRecord packageDetail, ItemPackageMaintainanceDetail ipDetail) {
            this.myPurchaseInvoice = doc;
            this.myPackageMasterRow = packageMasterRow;
            this.myIPDetail = ipDetail;
            this.myPackageDetail = packageDetail;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }
        public PurchaseInvoicePackageMasterRecord PackageMasterRecord {
            get { return new PurchaseInvoicePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
        public PurchaseInvoicePackageDetailRecord CurrentPackageDetailRecord {
            // Returns the same instance on every read, so changes a handler makes through it reach
            // the object the raising code passed in.
            get { return myPackageDetail; }
        }

        /// <summary>
        /// Passed through unchanged from the constructor, with no copy or null check.
        /// </summary>
        public ItemPackageMaintainanceDetail PackageMaintenanceDetail {
            get { return myIPDetail; }
        }

    }

    #endregion PurchaseInvoiceAssignNewItemPackageDetailEventArgs

    #region PurchaseInvoiceBeforeNewPackageDetailEventArgs

    /// <summary>
    /// Package counterpart of the before-new-detail arguments, with the same Cancel flag starting
    /// false.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceBeforeNewPackageDetailEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private bool myCancel = false;

        internal PurchaseInvoiceBeforeNewPackageDetailEventArgs(PurchaseInvoice doc) {
            this.myPurchaseInvoice = doc;
        }
        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }

        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public bool Cancel {
            get { return myCancel; }
            set { myCancel = value; }
        }

    }

    #endregion PurchaseInvoiceBeforeNewPackageDetailEventArgs

    #region PurchaseInvoiceNewPackageDetailEventArgs

    /// <summary>
    /// Holds both the package detail row and its package master row, alongside the invoice.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceNewPackageDetailEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow = null;
        private System.Data.DataRow myPackageMasterRow = null;

        /// <summary>
        /// Parameter order is detailRow then packageMasterRow; callers and subclasses must keep
        /// that order, because both parameters are DataRow and a swap still compiles.
        /// </summary>
        internal PurchaseInvoiceNewPackageDetailEventArgs(PurchaseInvoice doc, DataRow detailRow, DataRow packageMasterRow) {
            this.myDetailRow = detailRow;
            this.myPurchaseInvoice = doc;
            this.myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }
        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoicePackageDetailRecord CurrentPackageDetailRecord {
            // Package wrappers take DBSetting first and the row second, the reverse of how the
            // invoice detail wrapper is built from row and invoice.
            get { return new PurchaseInvoicePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public PurchaseInvoicePackageMasterRecord PackageMasterRecord {
            get { return new PurchaseInvoicePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    #endregion PurchaseInvoiceNewPackageDetailEventArgs

    #region PurchaseInvoicePackageDetailDeletingEventArgs

    /// <summary>
    /// Adds nothing to its base; the package detail row and its master row stay reachable through
    /// the inherited properties.
    /// </summary>
    [Serializable]
    public class PurchaseInvoicePackageDetailDeletingEventArgs : PurchaseInvoiceNewPackageDetailEventArgs {
        internal PurchaseInvoicePackageDetailDeletingEventArgs(PurchaseInvoice doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow) {
        }
    }

    #endregion PurchaseInvoicePackageDetailDeletingEventArgs

    #region PurchaseInvoicePackageDetailDeletedEventArgs

    /// <summary>
    /// Takes only the invoice, so no package row is available after the deletion.
    /// </summary>
    [Serializable]
    public class PurchaseInvoicePackageDetailDeletedEventArgs : PurchaseInvoiceEventArgs {
        internal PurchaseInvoicePackageDetailDeletedEventArgs(PurchaseInvoice doc)
            : base(doc) {
        }
    }

    #endregion PurchaseInvoicePackageDetailDeletedEventArgs

    #region PurchaseInvoicePackageDetailColumnChangedEventArgs

    /// <summary>
    /// Package counterpart of the detail column-changed arguments, also carrying the package master
    /// row.
    /// </summary>
    [Serializable]
    public class PurchaseInvoicePackageDetailColumnChangedEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private string myColumnName = null;
        private System.Data.DataRow myDetailRow = null;
        private System.Data.DataRow myPackageMasterRow = null;

        internal PurchaseInvoicePackageDetailColumnChangedEventArgs(string columnName, PurchaseInvoice doc, DataRow detailRow, DataRow packageMasterRow) {
            this.myPurchaseInvoice = doc;
            this.myColumnName = columnName;
            this.myDetailRow = detailRow;
            this.myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }
        public string ChangedColumnName {
            get { return myColumnName; }
        }

        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoicePackageDetailRecord CurrentPackageDetailRecord {
            get { return new PurchaseInvoicePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public PurchaseInvoicePackageMasterRecord PackageMasterRecord {
            get { return new PurchaseInvoicePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    #endregion PurchaseInvoicePackageDetailColumnChangedEventArgs

    #region PurchaseInvoicePartialTransferEventArgs

    /// <summary>
    /// Carries the line being filled in on this invoice together with the source document type,
    /// master row and detail row it is taken from.
    /// </summary>
    [Serializable]
    public class PurchaseInvoicePartialTransferEventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow = null;
        /// <summary>
        /// The empty default is always replaced by the constructor argument, so FromDocType can
        /// still be null if null is passed.
        /// </summary>
        private string myFromDocType = "";
        private System.Data.DataRow myFromDetailRow = null;
        private System.Data.DataRow myFromMasterRow = null;

        internal PurchaseInvoicePartialTransferEventArgs(PurchaseInvoice doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
            this.myPurchaseInvoice = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
            this.myFromDetailRow = fromDetailRow;
            this.myFromMasterRow = fromMasterRow;
        }

        /// <summary>
        /// Uses Command, like the master column-changed arguments, rather than
        /// PurchaseInvoiceCommand.
        /// </summary>
        public DBSetting DBSetting {
            get { return myPurchaseInvoice.Command.DBSetting; }
        }
        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoiceDetailRecord CurrentDetailRecord {
            get { return new PurchaseInvoiceDetailRecord(myDetailRow, myPurchaseInvoice); }
        }

        public string FromDocType {
            get { return myFromDocType; }
        }

        /// <summary>
        /// Source rows are returned as raw DataRow objects, not wrapped in record classes, so
        /// handlers read them by column name.
        /// </summary>
        public DataRow FromDetailRow {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow {
            get { return myFromMasterRow; }
        }
    }

    #endregion PurchaseInvoicePartialTransferEventArgs

    #region PurchaseInvoiceFullTransferOption1EventArgs

    /// <summary>
    /// Same members and constructor shape as the partial transfer arguments.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceFullTransferOption1EventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow = null;
        private string myFromDocType = "";
        private System.Data.DataRow myFromDetailRow = null;
        private System.Data.DataRow myFromMasterRow = null;

        internal PurchaseInvoiceFullTransferOption1EventArgs(PurchaseInvoice doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
            this.myPurchaseInvoice = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
            this.myFromDetailRow = fromDetailRow;
            this.myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.Command.DBSetting; }
        }
        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoiceDetailRecord CurrentDetailRecord {
            get { return new PurchaseInvoiceDetailRecord(myDetailRow, myPurchaseInvoice); }
        }

        public string FromDocType {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow {
            get { return myFromMasterRow; }
        }

    }

    #endregion PurchaseInvoiceFullTransferOption1EventArgs

    #region PurchaseInvoiceFullTransferOption2EventArgs

    /// <summary>
    /// Carries no source detail row, only the source master row and document type.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceFullTransferOption2EventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow = null;
        private string myFromDocType = "";
        private System.Data.DataRow myFromMasterRow = null;

        internal PurchaseInvoiceFullTransferOption2EventArgs(PurchaseInvoice doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow) {
            this.myPurchaseInvoice = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
            this.myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.Command.DBSetting; }
        }
        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoiceDetailRecord CurrentDetailRecord {
            get { return new PurchaseInvoiceDetailRecord(myDetailRow, myPurchaseInvoice); }
        }

        public string FromDocType {
            get { return myFromDocType; }
        }

        public DataRow FromMasterRow {
            get { return myFromMasterRow; }
        }

    }

    #endregion PurchaseInvoiceFullTransferOption2EventArgs

    #region PurchaseInvoiceFullTransferOption3EventArgs

    /// <summary>
    /// Carries neither source row, only the source document type.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceFullTransferOption3EventArgs {

        private PurchaseInvoice myPurchaseInvoice = null;
        private System.Data.DataRow myDetailRow = null;
        private string myFromDocType = "";

        internal PurchaseInvoiceFullTransferOption3EventArgs(PurchaseInvoice doc, DataRow detailRow, string fromDocType) {
            this.myPurchaseInvoice = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
        }

        public DBSetting DBSetting {
            get { return myPurchaseInvoice.Command.DBSetting; }
        }
        public PurchaseInvoiceRecord MasterRecord {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }

        public PurchaseInvoiceDetailRecord CurrentDetailRecord {
            get { return new PurchaseInvoiceDetailRecord(myDetailRow, myPurchaseInvoice); }
        }

        public string FromDocType {
            get { return myFromDocType; }
        }
    }

    #endregion PurchaseInvoiceFullTransferOption3EventArgs
}

#region BeforePreviewDocumentEventArgs

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice {

    /// <summary>
    /// Public constructor and no Serializable attribute, unlike the classes above; it also holds
    /// the DBSetting directly instead of reaching it through an invoice.
    /// </summary>
    public class BeforePreviewDocumentEventArgs {

        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo = null;
        /// <summary>
        /// Key of the document to preview, stored as given; zero is not rejected here.
        /// </summary>
        private long myDocKey = 0;
        private CYDETOR.Data.DBSetting myDBSetting = null;

        /// <summary>
        /// All three permissions start true, so print, preview and export stay allowed unless a
        /// handler turns one off.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// Keeps the references as given; EmailAndFaxInfo and DBSetting may be null and are
        /// returned that way.
        /// </summary>
        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting) {
            this.myEmailAndFaxInfo = emailAndFaxInfo;
            this.myDocKey = docKey;
            this.myDBSetting = dbSetting;
        }

        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo {
            get { return myEmailAndFaxInfo; }
        }

        public long DocKey {
            get { return myDocKey; }
        }

        public bool AllowPrint {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }

        public bool AllowPreview {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }

        public bool AllowExport {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }

        /// <summary>
        /// Returns the setting passed to the constructor rather than going through a Command
        /// object.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting {
            get { return myDBSetting; }
        }
    }

    #endregion BeforePreviewDocumentEventArgs
}
