/*
 * Defines typed wrappers for the item-package rows of a debit note, along with the argument
 * objects passed to debit note event handlers. The two package record classes read and write named
 * columns of a DataRow through the Convert helpers, so every change goes straight into the row
 * they wrap. Most argument classes keep only a reference to the DebitNote. On each property read
 * they build a new DebitNoteRecord, detail record or package record over it, so handlers see the
 * document's current data rather than a copy. Handler decisions such as Cancel, Handled, the abort
 * flags and the Allow/Show switches live in fields that start at fixed defaults. The internal
 * abort and cancel fields can also be read by code in the same assembly.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using System.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote {
	/// <summary>
	/// Gives named access to package-level columns of a row. The constructor only passes the
	/// setting and row to InvoicingPackageMasterRecord, which supplies the myRow and
	/// myDecimalSetting members used by every property here.
	/// </summary>
	public class DebitNotePackageMasterRecord : InvoicingPackageMasterRecord {
        internal DebitNotePackageMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row) { }
		public DBString AccNo
		{
			get { return Convert.ToDBString(myRow["AccNo"]); }
			set { myRow["AccNo"] = Convert.ToDBObject(value); }
		}

        /// <summary>
        /// Unlike the other setters in this class, the int is written to the row as is, without
        /// Convert.ToDBObject. The getter reads it back through Convert.ToInt32.
        /// </summary>
        public int BonusPoint {
            get { return Convert.ToInt32(myRow["BonusPoint"]); }
            set { myRow["BonusPoint"] = value; }
        }

		public DBDecimal LocalFOCTotalCost
		{
			get { return Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]); }
			// Both cost setters round through myDecimalSetting.RoundToCostDBObject before storing.
			// Reading the property back can therefore return fewer decimals than were assigned,
			// depending on the cost precision held in that setting.
			set { myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
		}

		public DBDecimal LocalTotalCost
		{
			get { return Convert.ToDBDecimal(myRow["LocalTotalCost"]); }
			set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
		}

	

		public DBString YourPONo
		{
			get { return Convert.ToDBString(myRow["YourPONo"]); }
			set { myRow["YourPONo"] = Convert.ToDBObject(value); }
		}


		public DBDateTime YourPODate
		{
			get { return Convert.ToDBDateTime(myRow["YourPODate"]); }
			// Only the date part is stored: assigning a value at 14:30 on a day stores midnight of
			// that day. A value without HasValue writes DBNull.Value, which clears the column.
			set {
				if (value.HasValue)
					myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
				else
					myRow["YourPODate"] = DBNull.Value;
			}
		}

        #region Export
        /// <summary>
        /// Export tax fields are plain string columns, converted with Convert.ToDBObject on the way
        /// in like AccNo and YourPONo.
        /// </summary>
        public DBString TaxExportCountry {
            get { return Convert.ToDBString(myRow["TaxExportCountry"]); }
            set { myRow["TaxExportCountry"] = Convert.ToDBObject(value); }
        }

        public DBString TaxPermitNo {
            get { return Convert.ToDBString(myRow["TaxPermitNo"]); }
            set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); }
        }
        #endregion
    }

	/// <summary>
	/// Wraps a package detail row in the same way, handing the setting and row to
	/// InvoicingPackageDetailRecord.
	/// </summary>
	public class DebitNotePackageDetailRecord : InvoicingPackageDetailRecord {
		internal DebitNotePackageDetailRecord(DBSetting dbSetting, DataRow row)
			: base(dbSetting, row) { }

		public DBString BatchNo
		{
			get { return Convert.ToDBString(myRow["BatchNo"]); }
			set { myRow["BatchNo"] = Convert.ToDBObject(value); }
		}

        /// <summary>
        /// No setter is declared, so this class only reads the serial number list and cannot change
        /// it.
        /// </summary>
        public DBString SerialNoList {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }

        public DBString AccNo {
            get { return Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Stored and read like BatchNo and AccNo, through the same string conversions.
        /// </summary>
        public DBString SupplyPurchase {
            get { return Convert.ToDBString(myRow["SupplyPurchase"]); }
            set { myRow["SupplyPurchase"] = Convert.ToDBObject(value); }
        }
	}


    /// <summary>
    /// Base for most document-level arguments. It holds only the DebitNote, and both properties are
    /// resolved through it at read time.
    /// </summary>
    [Serializable]
    public class DebitNoteEventArgs {
        private DebitNote myDebitNote;

        internal DebitNoteEventArgs(DebitNote doc) {
            myDebitNote = doc;
        }

        public DBSetting DBSetting {
            // The setting is taken from the document's DebitNoteCommand on each read, not copied
            // when the arguments are built.
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNoteRecord MasterRecord {
            // Each read builds a new DebitNoteRecord over the same document. Two reads give
            // different wrapper objects whose changes go to the same underlying data.
            get { return new DebitNoteRecord(myDebitNote); }
        }
    }



    /// <summary>
    /// Carries a handler's request to stop a save, with a message for it.
    /// </summary>
    [Serializable]
    public class DebitNoteBeforeSaveEventArgs : DebitNoteEventArgs {
        private DBSetting myDBSetting;
        /// <summary>
        /// Internal, so code in this assembly can read it. Handlers elsewhere can only raise it
        /// through AbortSave, and no public member resets it to false.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal DebitNoteBeforeSaveEventArgs(DebitNote doc, DBSetting dbSetting) : base(doc) {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Declared with the same name as the inherited DBSetting, so it hides that property. Read
        /// through this type, it returns the setting given to the constructor. Read through a
        /// DebitNoteEventArgs reference, it returns the document command's setting instead.
        /// </summary>
        public DBSetting DBSetting {
            get { return myDBSetting; }
        }

        /// <summary>
        /// ErrorMessage starts as an empty string rather than null, so reading it without a handler
        /// having set it needs no null check.
        /// </summary>
        public string ErrorMessage {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave() {
            myAbort = true;
        }
    }

    /// <summary>
    /// Uses the same DBSetting hiding as the before-save arguments, but has no abort flag or
    /// message.
    /// </summary>
    [Serializable]
    public class DebitNoteOnSaveEventArgs : DebitNoteEventArgs {
        private DBSetting myDBSetting;
        internal DebitNoteOnSaveEventArgs(DebitNote doc, DBSetting dbSetting) : base(doc) {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting {
            get { return myDBSetting; }
        }
    }

    [Serializable]
    public class DebitNoteBeforeEditEventArgs : DebitNoteEventArgs {
        /// <summary>
        /// Cancel below is a plain read-write view of this field, so a handler can both set and
        /// clear it.
        /// </summary>
        internal bool myCancel = false;

        internal DebitNoteBeforeEditEventArgs(DebitNote doc) : base(doc) { }

        public bool Cancel {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Mirrors the before-save arguments for deletion. AbortDelete only sets the internal flag,
    /// ErrorMessage starts empty, and DBSetting again hides the inherited property.
    /// </summary>
    [Serializable]
    public class DebitNoteBeforeDeleteEventArgs : DebitNoteEventArgs {
        private DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal DebitNoteBeforeDeleteEventArgs(DebitNote doc, DBSetting dbSetting)
            : base(doc) {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting {
            get { return myDBSetting; }
        }

        public string ErrorMessage {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete() {
            myAbort = true;
        }
    }

    /// <summary>
    /// Like the on-save arguments, it carries only the document and its own hiding DBSetting.
    /// </summary>
    [Serializable]
    public class DebitNoteOnDeleteEventArgs : DebitNoteEventArgs {
        private DBSetting myDBSetting;

        internal DebitNoteOnDeleteEventArgs(DebitNote doc, DBSetting dbSetting)
            : base(doc) {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting {
            get { return myDBSetting; }
        }
    }



    /// <summary>
    /// Stands alone rather than deriving from DebitNoteEventArgs, and adds the name of the master
    /// column that changed.
    /// </summary>
    [Serializable]
    public class DebitNoteMasterColumnChangedEventArgs {
        private DebitNote myDebitNote;
        private string myColumnName;

        internal DebitNoteMasterColumnChangedEventArgs(string columnName, DebitNote doc) {
            myColumnName = columnName;
            myDebitNote = doc;
        }

        public string ChangedColumnName {
            get { return myColumnName; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        public DBSetting DBSetting {
            // Reads the setting through the document's Command property, while the other argument
            // classes here go through DebitNoteCommand.
            get { return myDebitNote.Command.DBSetting; }
        }
    }

    /// <summary>
    /// Cancel starts false. Because the field is private, the property is the only way to read or
    /// change it.
    /// </summary>
    [Serializable]
    public class DebitNoteBeforeNewDetailEventArgs {
        private DebitNote myDebitNote;
        private bool myCancel = false;

        internal DebitNoteBeforeNewDetailEventArgs(DebitNote doc) {
            myDebitNote = doc;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        public bool Cancel {
            get { return myCancel; }
            // The flag takes the assigned value, so a later handler can clear it by assigning
            // false.
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Adds a detail row to the document. CurrentDetailRecord wraps that same DataRow again on each
    /// read, so edits made through any of the wrappers go into the one row. The deleting,
    /// recalculate and subtotal arguments reuse this shape.
    /// </summary>
    [Serializable]
    public class DebitNoteNewDetailEventArgs {
        private DebitNote myDebitNote;
        private DataRow myDetailRow;

        internal DebitNoteNewDetailEventArgs(DebitNote doc, DataRow detailRow) {
            myDetailRow = detailRow;
            myDebitNote = doc;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        public DebitNoteDetailRecord CurrentDetailRecord {
            get { return new DebitNoteDetailRecord(myDetailRow, myDebitNote); }
        }
    }

    /// <summary>
    /// Adds no members to its base: it is a separate type carrying the same document and detail
    /// row.
    /// </summary>
    [Serializable]
    public class DebitNoteDetailDeletingEventArgs : DebitNoteNewDetailEventArgs {
        internal DebitNoteDetailDeletingEventArgs(DebitNote doc, DataRow detailRow)
            : base(doc, detailRow) {
        }
    }

    /// <summary>
    /// Carries only the document, with no detail row attached.
    /// </summary>
    [Serializable]
    public class DebitNoteDetailDeletedEventArgs : DebitNoteEventArgs {
        internal DebitNoteDetailDeletedEventArgs(DebitNote doc)
            : base(doc) {
        }
    }

    /// <summary>
    /// Combines the changed column name with the document and the detail row, and builds new record
    /// wrappers on each read.
    /// </summary>
    [Serializable]
    public class DebitNoteDetailColumnChangedEventArgs {
        private DebitNote myDebitNote;
        private string myColumnName;
        private DataRow myDetailRow;

        internal DebitNoteDetailColumnChangedEventArgs(string columnName, DebitNote doc, DataRow detailRow) {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myDebitNote = doc;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public string ChangedColumnName {
            get { return myColumnName; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        /// <summary>
        /// Among these argument classes, only this one hands out the DebitNote object itself
        /// instead of a record wrapper.
        /// </summary>
        public DebitNote DebitNote {
            get { return myDebitNote; }
        }

        public DebitNoteDetailRecord CurrentDetailRecord {
            get { return new DebitNoteDetailRecord(myDetailRow, myDebitNote); }
        }
    }

    [Serializable]
    public class DebitNoteRecalculateDetailEventArgs : DebitNoteNewDetailEventArgs {
        internal DebitNoteRecalculateDetailEventArgs(DebitNote doc, DataRow detailRow) : base(doc, detailRow) { }
    }

    /// <summary>
    /// Handled starts false and can be set either way by a handler.
    /// </summary>
    [Serializable]
    public class DebitNoteCalcSubTotalEventArgs : DebitNoteNewDetailEventArgs {
        private bool myHandled = false;

        internal DebitNoteCalcSubTotalEventArgs(DebitNote doc, DataRow detailRow) : base(doc, detailRow) { }

        public bool Handled {
            get { return myHandled; }
            set { myHandled = value; }
        }
    }

    #region Item Package
    /// <summary>
    /// PackageMasterRecord is built from the debit note's detail row, so that row's columns are
    /// read through the package master wrapper.
    /// </summary>
    [Serializable]
    public class DebitNoteNewItemPackageEventArgs {
        private DebitNote myDebitNote;
        private DataRow myDetailRow;
        private DataRow[] myPackageDetailRows;

        internal DebitNoteNewItemPackageEventArgs(DebitNote doc, DataRow detailRow, DataRow[] packageDetailRows) {
            myDebitNote = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNotePackageMasterRecord PackageMasterRecord {
            get { return new DebitNotePackageMasterRecord(DBSetting, myDetailRow); }
        }

        public DebitNotePackageDetailRecord GetPackageDetailRecord(int index) {
            // index must lie from 0 to PackageDetailCount - 1. With 3 package rows, index 3 throws
            // IndexOutOfRangeException from the array access. Each call builds a new wrapper over
            // the chosen row.
            return new DebitNotePackageDetailRecord(DBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount {
            get { return myPackageDetailRows.Length; }
        }
    }

    /// <summary>
    /// Unlike the other package arguments, CurrentPackageDetailRecord returns the instance given to
    /// the constructor. Every read therefore yields the same object, not a fresh wrapper.
    /// </summary>
    [System.Serializable]
    public class DebitNoteAssignNewItemPackageDetailEventArgs {
        private DebitNote myDebitNote;
        private DataRow myPackageMasterRow;
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        private DebitNotePackageDetailRecord myPackageDetail;

        internal DebitNoteAssignNewItemPackageDetailEventArgs(DebitNote doc, DataRow packageMasterRow
                              , DebitNotePackageDetailRecord packageDetail
                              , CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail) {
            myDebitNote = doc;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNotePackageMasterRecord PackageMasterRecord {
            get { return new DebitNotePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }

        public DebitNotePackageDetailRecord CurrentPackageDetailRecord {
            get { return myPackageDetail; }
        }

        /// <summary>
        /// The item package maintenance detail is handed back exactly as received, with no
        /// wrapping.
        /// </summary>
        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail {
            get { return myIPDetail; }
        }
    }

    [Serializable]
    public class DebitNoteBeforeNewPackageDetailEventArgs {
        private DebitNote myDebitNote;
        private bool myCancel = false;

        /// <summary>
        /// Built from the document alone. Cancel starts false and, as in the detail variant, can be
        /// set either way.
        /// </summary>
        internal DebitNoteBeforeNewPackageDetailEventArgs(DebitNote doc) {
            myDebitNote = doc;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        public bool Cancel {
            get { return myCancel; }
            // The flag takes the assigned value, so a later handler can clear it by assigning
            // false.
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Holds two rows: the detail row, exposed as the package detail record, and the package master
    /// row. Both are wrapped anew with the command's setting on each read.
    /// </summary>
    [Serializable]
    public class DebitNoteNewPackageDetailEventArgs {
        private DebitNote myDebitNote;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal DebitNoteNewPackageDetailEventArgs(DebitNote doc, DataRow detailRow, DataRow packageMasterRow) {
            myDetailRow = detailRow;
            myDebitNote = doc;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        public DebitNotePackageDetailRecord CurrentPackageDetailRecord {
            get { return new DebitNotePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public DebitNotePackageMasterRecord PackageMasterRecord {
            get { return new DebitNotePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    /// <summary>
    /// Adds no members; it carries the same document, detail row and package master row as its
    /// base.
    /// </summary>
    [Serializable]
    public class DebitNotePackageDetailDeletingEventArgs : DebitNoteNewPackageDetailEventArgs {
        internal DebitNotePackageDetailDeletingEventArgs(DebitNote doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow) {
        }
    }

    /// <summary>
    /// Carries only the document, like the detail-deleted arguments.
    /// </summary>
    [Serializable]
    public class DebitNotePackageDetailDeletedEventArgs : DebitNoteEventArgs {
        internal DebitNotePackageDetailDeletedEventArgs(DebitNote doc)
            : base(doc) {
        }
    }

    /// <summary>
    /// Adds the changed column name to the package detail and package master rows. Each is wrapped
    /// anew per read using the setting from DebitNoteCommand.
    /// </summary>
    [Serializable]
    public class DebitNotePackageDetailColumnChangedEventArgs {
        private DebitNote myDebitNote;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal DebitNotePackageDetailColumnChangedEventArgs(string columnName, DebitNote doc, DataRow detailRow, DataRow packageMasterRow) {
            myDebitNote = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting {
            get { return myDebitNote.DebitNoteCommand.DBSetting; }
        }

        public string ChangedColumnName {
            get { return myColumnName; }
        }

        public DebitNoteRecord MasterRecord {
            get { return new DebitNoteRecord(myDebitNote); }
        }

        public DebitNotePackageDetailRecord CurrentPackageDetailRecord {
            get { return new DebitNotePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public DebitNotePackageMasterRecord PackageMasterRecord {
            get { return new DebitNotePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }
    #endregion

    /// <summary>
    /// Handled starts false; a handler sets it to mark the quantity check as dealt with on this
    /// object.
    /// </summary>
    [Serializable]
    public class DebitNoteValidateItemQtyEventArgs : DebitNoteEventArgs {
        private bool myHandled = false;

        internal DebitNoteValidateItemQtyEventArgs(DebitNote doc) : base(doc) { }

        public bool Handled {
            get { return myHandled; }
            set { myHandled = value; }
        }
    }

    [Serializable]
    public class DebitNoteValidateMinMaxSalesPriceEventArgs : DebitNoteEventArgs {
        /// <summary>
        /// Both flags start true, so a handler that changes nothing leaves both set.
        /// </summary>
        private bool myShowMinPrice = true;
        private bool myShowMaxPrice = true;

        internal DebitNoteValidateMinMaxSalesPriceEventArgs(DebitNote doc) : base(doc) { }

        public bool ShowMinPrice {
            get { return myShowMinPrice; }
            set { myShowMinPrice = value; }
        }

        public bool ShowMaxPrice {
            get { return myShowMaxPrice; }
            set { myShowMaxPrice = value; }
        }
    }

    /// <summary>
    /// Unlike the debit note arguments, this class has a public constructor, no Serializable
    /// attribute and no link to a DebitNote. It carries only the email and fax info, document key
    /// and setting given to it.
    /// </summary>
    public class BeforePreviewDocumentEventArgs {
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        /// <summary>
        /// All three permissions default to true. A handler must set one to false to change it.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting) {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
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

        public DBSetting DBSetting {
            get { return myDBSetting; }
        }
    }
}
