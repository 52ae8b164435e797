/*
 * Defines the typed record wrappers, event-argument classes and data holders used by the sales
 * order document. The two package record classes read and write named columns of a DataRow through
 * the CYDETOR Convert helpers. Most event-argument classes keep a reference to the SalesOrder plus
 * any detail, package or source rows. Each time a record property is read, they wrap those rows in
 * new record objects. Some classes expose flags such as Cancel, Handled, AbortSave or AllowPrint;
 * the code that creates them reads those flags afterwards. SalesOrderData and SalesOrderDetailData
 * hold a DataSet or a pair of keys for passing order data around.
 */
using System;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder {
    /// <summary>
    /// Wraps a detail row that acts as a package master, adding sales-order columns on top of the
    /// base invoicing package record; every property reads or writes myRow directly, so changes
    /// land in the underlying DataRow at once.
    /// </summary>
    public class SalesOrderPackageMasterRecord : InvoicingPackageMasterRecord {
		internal SalesOrderPackageMasterRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }
		
		/// <summary>
		/// The getter and setter both go through Convert, so a null DBString is stored as whatever
		/// ToDBObject produces for it rather than being special-cased here.
		/// </summary>
		public DBString YourPONo { get { return Convert.ToDBString(myRow["YourPONo"]); } set { myRow["YourPONo"] = Convert.ToDBObject(value); } } 
		/// <summary>
		/// The setter keeps only the date part: a value at 14:30 is stored as midnight of the same
		/// day, and a value with no date writes DBNull.Value so the column becomes empty instead of
		/// holding a default date.
		/// </summary>
		public DBDateTime YourPODate { get { return Convert.ToDBDateTime(myRow["YourPODate"]); } set { if (value.HasValue) myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date); else myRow["YourPODate"] = DBNull.Value; } } 
		public DBDateTime DeliveryDate { get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); } set { if (value.HasValue) myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date); else myRow["DeliveryDate"] = DBNull.Value; } } 
		/// <summary>
		/// Unlike DeliveryDate, this column is a DBString, so any free text is stored as given and
		/// no date truncation happens.
		/// </summary>
		public DBString EstimatedDeliveryDate { get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); } } 
		/// <summary>
		/// The column holds text, not a bool; BooleanToText and TextToBoolean convert in both
		/// directions, so the stored form must stay one that TextToBoolean understands.
		/// </summary>
		public bool Transferable { get { return Convert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = Convert.BooleanToText(value); } } 
		/// <summary>
		/// The source-document and transferred-quantity properties from here down are read-only;
		/// this wrapper only reads those columns and never writes them.
		/// </summary>
		public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } } 
		public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } } 
		public long FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); } } 
		public DBDecimal TransferedQty { get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } } 
		public DBDecimal TransferedAOQty { get { return Convert.ToDBDecimal(myRow["TransferedAOQty"]); } } 
		public DBDecimal FOCTransferedQty { get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); } } 
    }

    /// <summary>
    /// Adds no members of its own; it exists so sales order events can hand out a sales-specific
    /// package detail type built from the same DataRow.
    /// </summary>
    public class SalesOrderPackageDetailRecord : InvoicingPackageDetailRecord {
		internal SalesOrderPackageDetailRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }
    }

    /// <summary>
    /// Base for events that need only the document; MasterRecord wraps the SalesOrder itself rather
    /// than a particular row.
    /// </summary>
    [Serializable]
    public class SalesOrderEventArgs {
        private SalesOrder mySalesOrder;

        internal SalesOrderEventArgs(SalesOrder doc) {
            mySalesOrder = doc;
        }

        /// <summary>
        /// Resolved through the document's SalesOrderCommand on every read, so it reflects whatever
        /// setting that command holds at the time.
        /// </summary>
        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }

        /// <summary>
        /// A new SalesOrderRecord is built on every access, so handlers that read this twice get
        /// two distinct wrapper objects over the same document.
        /// </summary>
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
    }

    /// <summary>
    /// Passed to handlers before a save; a handler can call AbortSave and set ErrorMessage, and the
    /// code that raised the event reads myAbort afterwards.
    /// </summary>
    [Serializable]
    public class SalesOrderBeforeSaveEventArgs : SalesOrderEventArgs {
        /// <summary>
        /// Internal so the raising code can read it directly; handlers outside the assembly can
        /// only set it through AbortSave.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Starts as an empty string rather than null, so callers can test or show it without a
        /// null check.
        /// </summary>
        private string myErrorMessage = "";
        private DBSetting myDBSetting;

        internal SalesOrderBeforeSaveEventArgs(SalesOrder doc, DBSetting dbSetting) : base(doc) {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// This property hides the base DBSetting: it returns the setting passed to the
        /// constructor, while code holding the object as SalesOrderEventArgs still gets the
        /// command's setting.
        /// </summary>
        public DBSetting DBSetting { get { return myDBSetting; } }

        public string ErrorMessage {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Only sets the flag to true; nothing here resets it, so once one handler aborts, later
        /// handlers cannot undo it through this class.
        /// </summary>
        public void AbortSave() {
            myAbort = true;
        }
    }

    /// <summary>
    /// Raised as part of saving, carrying the same explicit DBSetting as the before-save args; it
    /// has no abort flag.
    /// </summary>
    [Serializable]
    public class SalesOrderOnSaveEventArgs : SalesOrderEventArgs {
        private DBSetting myDBSetting;

        internal SalesOrderOnSaveEventArgs(SalesOrder doc, DBSetting dbSetting) : base(doc) {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    /// <summary>
    /// Lets a handler veto entering edit mode by setting Cancel to true.
    /// </summary>
    [Serializable]
    public class SalesOrderBeforeEditEventArgs : SalesOrderEventArgs {
        /// <summary>
        /// Internal as well as backing the public Cancel property, so the raising code can read it
        /// either way.
        /// </summary>
        internal bool myCancel;

        internal SalesOrderBeforeEditEventArgs(SalesOrder doc) : base(doc) {
        }

        public bool Cancel {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Mirrors the before-save args for deletion: AbortDelete sets myAbort, and ErrorMessage
    /// carries the reason, starting empty.
    /// </summary>
    [Serializable]
    public class SalesOrderBeforeDeleteEventArgs : SalesOrderEventArgs {
		internal bool myAbort;
		private string myErrorMessage = "";
        private DBSetting myDBSetting;

        internal SalesOrderBeforeDeleteEventArgs(SalesOrder doc, DBSetting dbSetting) : base(doc) {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }

		public string ErrorMessage {
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

        /// <summary>
        /// A one-way switch, like AbortSave; no member here clears it.
        /// </summary>
        public void AbortDelete() {
            myAbort = true;
        }
    }

    /// <summary>
    /// Raised as part of deleting, with the explicit DBSetting given by the caller and no abort
    /// option.
    /// </summary>
    [Serializable]
    public class SalesOrderOnDeleteEventArgs : SalesOrderEventArgs {
        private DBSetting myDBSetting;

        internal SalesOrderOnDeleteEventArgs(SalesOrder doc, DBSetting dbSetting) : base(doc) {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    /// <summary>
    /// Carries the name of the master column that changed along with the document, so a handler can
    /// react per column.
    /// </summary>
    [Serializable]
    public class SalesOrderMasterColumnChangedEventArgs {
        private SalesOrder mySalesOrder;
        private string myColumnName;

        internal SalesOrderMasterColumnChangedEventArgs(string columnName, SalesOrder doc) {
            myColumnName = columnName;
            mySalesOrder = doc;
		}

		public string ChangedColumnName { get { return myColumnName; } }
		public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
		/// <summary>
		/// Reads the setting through the document's Command property, not SalesOrderCommand as most
		/// other args in this file do.
		/// </summary>
		public DBSetting DBSetting { get { return mySalesOrder.Command.DBSetting; } }
	}

    /// <summary>
    /// Raised before a detail row is added; setting Cancel to true lets the raising code skip the
    /// new row.
    /// </summary>
    [Serializable]
    public class SalesOrderBeforeNewDetailEventArgs {
        private SalesOrder mySalesOrder;
        private bool myCancel;

        internal SalesOrderBeforeNewDetailEventArgs(SalesOrder doc) {
            mySalesOrder = doc;
        }

        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public bool Cancel {
            get {
                return myCancel;
            }
            set {
                myCancel = value;
            }
        }
    }
    /// <summary>
    /// Pairs the document with one detail row; several later args classes inherit from it to reuse
    /// its MasterRecord and CurrentDetailRecord accessors.
    /// </summary>
    [Serializable]
	public class SalesOrderNewDetailEventArgs {
		private SalesOrder mySalesOrder;
		private DataRow myDetailRow;

		internal SalesOrderNewDetailEventArgs(SalesOrder doc, DataRow detailRow) {
			myDetailRow = detailRow;
			mySalesOrder = doc;
		}
        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
		/// <summary>
		/// Wraps the stored row using the DBSetting property, which comes from SalesOrderCommand,
		/// so it depends on the document's command being available.
		/// </summary>
		public SalesOrderDetailRecord CurrentDetailRecord { get { return new SalesOrderDetailRecord(DBSetting, myDetailRow); } }
	}

    /// <summary>
    /// Reuses the new-detail shape so a handler sees the row that is about to be deleted while it
    /// still exists.
    /// </summary>
    [Serializable]
	public class SalesOrderDetailDeletingEventArgs : SalesOrderNewDetailEventArgs {
		internal SalesOrderDetailDeletingEventArgs(SalesOrder doc, DataRow detailRow) : base(doc, detailRow) {}
	}

    /// <summary>
    /// Carries no row, only the document, since the deleted detail is no longer available.
    /// </summary>
    [Serializable]
	public class SalesOrderDetailDeletedEventArgs : SalesOrderEventArgs {
		internal SalesOrderDetailDeletedEventArgs(SalesOrder doc) : base(doc) { }
	}

    /// <summary>
    /// Like the new-detail args but also names the changed column; CurrentDetailRecord wraps the
    /// row that changed.
    /// </summary>
    [Serializable]
    public class SalesOrderDetailColumnChangedEventArgs {
        private SalesOrder mySalesOrder;
		private string myColumnName;
        private DataRow myDetailRow;

		internal SalesOrderDetailColumnChangedEventArgs(string columnName, SalesOrder doc, DataRow detailRow) {
			myColumnName = columnName;
			myDetailRow = detailRow;
			mySalesOrder = doc;
		}
        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public string ChangedColumnName { get { return myColumnName; } }
		public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
		public SalesOrderDetailRecord CurrentDetailRecord { get { return new SalesOrderDetailRecord(DBSetting, myDetailRow); } }
    }

    /// <summary>
    /// Same members as the new-detail args, used to point at the detail row being recalculated.
    /// </summary>
    [Serializable]
	public class SalesOrderRecalculateDetailEventArgs : SalesOrderNewDetailEventArgs {
		internal SalesOrderRecalculateDetailEventArgs(SalesOrder doc, DataRow detailRow) : base(doc, detailRow) { }
	}

    /// <summary>
    /// Adds a Handled flag to the detail-row args; a handler that computes the subtotal itself sets
    /// it to true.
    /// </summary>
    [Serializable]
    public class SalesOrderCalcSubTotalEventArgs : SalesOrderNewDetailEventArgs {
        /// <summary>
        /// Defaults to false, so the subtotal is treated as not handled unless some handler says
        /// otherwise.
        /// </summary>
        private bool myHandled;
        internal SalesOrderCalcSubTotalEventArgs(SalesOrder doc, DataRow detailRow) : base(doc, detailRow) { }

        public bool Handled {
            get {
                return myHandled;
            }
            set {
                myHandled = value;
            }
        }
    }

    /// <summary>
    /// Describes a newly added item package: the sales order detail row is the package master, and
    /// the array holds its package detail rows.
    /// </summary>
    [Serializable]
    public class SalesOrderNewItemPackageEventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myDetailRow;
        private DataRow[] myPackageDetailRows;

        internal SalesOrderNewItemPackageEventArgs(SalesOrder doc, DataRow detailRow, DataRow[] packageDetailRows) {
            mySalesOrder = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }
        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        /// <summary>
        /// The same detail row is wrapped as a package master record, which is how package-level
        /// columns such as YourPONo are reached from a detail line.
        /// </summary>
        public SalesOrderPackageMasterRecord PackageMasterRecord { get { return new SalesOrderPackageMasterRecord(DBSetting, myDetailRow); } }
        /// <summary>
        /// Index must be from 0 to PackageDetailCount minus 1; anything outside that range makes
        /// the array access throw IndexOutOfRangeException.
        /// </summary>
        public SalesOrderPackageDetailRecord GetPackageDetailRecord(int index) {
            return new SalesOrderPackageDetailRecord(DBSetting, myPackageDetailRows[index]);
        }
        public int PackageDetailCount { get { return myPackageDetailRows.Length; } }
    }

    /// <summary>
    /// Raised while one package detail is filled from an item package maintenance detail, exposing
    /// both the target record and its source.
    /// </summary>
    [Serializable]
    public class SalesOrderAssignNewItemPackageDetailEventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myPackageMasterRow;
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        private SalesOrderPackageDetailRecord myPackageDetail;

        internal SalesOrderAssignNewItemPackageDetailEventArgs(SalesOrder doc, 
            DataRow packageMasterRow, 
            SalesOrderPackageDetailRecord packageDetail, 
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail
            ) {
            mySalesOrder = doc;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }
        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public SalesOrderPackageMasterRecord PackageMasterRecord { get { return new SalesOrderPackageMasterRecord(DBSetting, myPackageMasterRow); } }
        /// <summary>
        /// Returns the record instance passed to the constructor, not a new wrapper, so every read
        /// gives back the same object the caller is filling.
        /// </summary>
        public SalesOrderPackageDetailRecord CurrentPackageDetailRecord { get { return myPackageDetail; } }
        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail { get { return myIPDetail; } }
    }

    /// <summary>
    /// Raised before a package detail is added; Cancel works like the one on the before-new-detail
    /// args.
    /// </summary>
    [Serializable]
    public class SalesOrderBeforeNewPackageDetailEventArgs {
        private SalesOrder mySalesOrder;
        private bool myCancel;

        internal SalesOrderBeforeNewPackageDetailEventArgs(SalesOrder doc) {
            mySalesOrder = doc;
        }

        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public bool Cancel {
            get {
                return myCancel;
            }
            set {
                myCancel = value;
            }
        }
    }
    /// <summary>
    /// Pairs one package detail row with its package master row; the deleting and column-changed
    /// package args keep this same layout.
    /// </summary>
    [Serializable]
    public class SalesOrderNewPackageDetailEventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal SalesOrderNewPackageDetailEventArgs(SalesOrder doc, DataRow detailRow, DataRow packageMasterRow) {
            myDetailRow = detailRow;
            mySalesOrder = doc;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        /// <summary>
        /// Wraps the detail row as a package detail record, and PackageMasterRecord below wraps the
        /// master row, both using the command's DBSetting.
        /// </summary>
        public SalesOrderPackageDetailRecord CurrentPackageDetailRecord { get { return new SalesOrderPackageDetailRecord(DBSetting, myDetailRow); } }
        public SalesOrderPackageMasterRecord PackageMasterRecord { get { return new SalesOrderPackageMasterRecord(DBSetting, myPackageMasterRow); } }
    }

    /// <summary>
    /// Inherits the package-detail shape so handlers see both rows before the package detail is
    /// removed.
    /// </summary>
    [Serializable]
    public class SalesOrderPackageDetailDeletingEventArgs : SalesOrderNewPackageDetailEventArgs {
        internal SalesOrderPackageDetailDeletingEventArgs(SalesOrder doc, DataRow detailRow, DataRow packageMasterRow) : base(doc, detailRow, packageMasterRow) {}
    }

    /// <summary>
    /// Only the document is carried, as for detail deletion.
    /// </summary>
    [Serializable]
    public class SalesOrderPackageDetailDeletedEventArgs : SalesOrderEventArgs {
        internal SalesOrderPackageDetailDeletedEventArgs(SalesOrder doc) : base(doc) { }
    }

    /// <summary>
    /// Adds the changed column name to the package detail and package master rows.
    /// </summary>
    [Serializable]
    public class SalesOrderPackageDetailColumnChangedEventArgs {
        private SalesOrder mySalesOrder;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal SalesOrderPackageDetailColumnChangedEventArgs(string columnName, SalesOrder doc, DataRow detailRow, DataRow packageMasterRow) {
            mySalesOrder = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting { get { return mySalesOrder.SalesOrderCommand.DBSetting; } }
        public string ChangedColumnName { get { return myColumnName; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public SalesOrderPackageDetailRecord CurrentPackageDetailRecord { get { return new SalesOrderPackageDetailRecord(DBSetting, myDetailRow); } }
        public SalesOrderPackageMasterRecord PackageMasterRecord { get { return new SalesOrderPackageMasterRecord(DBSetting, myPackageMasterRow); } }
    }

    /// <summary>
    /// Lets handlers choose whether the minimum and maximum sales price are shown during price
    /// validation.
    /// </summary>
    [Serializable]
    public class SalesOrderValidateMinMaxSalesPriceEventArgs : SalesOrderEventArgs {
        /// <summary>
        /// Both flags start true, so prices are shown unless a handler turns them off.
        /// </summary>
        private bool myShowMinPrice = true;
        private bool myShowMaxPrice = true;

        internal SalesOrderValidateMinMaxSalesPriceEventArgs(SalesOrder doc) : base(doc) { }

        public bool ShowMinPrice {
            get {
                return myShowMinPrice;
            }
            set {
                myShowMinPrice = value;
            }
        }
        public bool ShowMaxPrice {
            get {
                return myShowMaxPrice;
            }
            set {
                myShowMaxPrice = value;
            }
        }
    }

    /// <summary>
    /// Carries the target detail row plus the source document type, source detail row and source
    /// master row for a partial transfer.
    /// </summary>
    [Serializable]
    public class SalesOrderPartialTransferEventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal SalesOrderPartialTransferEventArgs(SalesOrder doc, DataRow detailRow, 
                                            string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
            mySalesOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting { get { return mySalesOrder.Command.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public SalesOrderDetailRecord CurrentDetailRecord { get { return new SalesOrderDetailRecord(DBSetting, myDetailRow); } }
        public string FromDocType { get { return myFromDocType; } }
        /// <summary>
        /// The source rows are exposed as raw DataRows, not wrapped records, so handlers read their
        /// columns by name.
        /// </summary>
        public DataRow FromDetailRow { get { return myFromDetailRow; } }
        public DataRow FromMasterRow { get { return myFromMasterRow; } }
    }

    /// <summary>
    /// Same members as the partial transfer args, for the first full-transfer option.
    /// </summary>
    [Serializable]
    public class SalesOrderFullTransferOption1EventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal SalesOrderFullTransferOption1EventArgs(SalesOrder doc, DataRow detailRow,
                                            string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
            mySalesOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting { get { return mySalesOrder.Command.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public SalesOrderDetailRecord CurrentDetailRecord { get { return new SalesOrderDetailRecord(DBSetting, myDetailRow); } }
        public string FromDocType { get { return myFromDocType; } }
        public DataRow FromDetailRow { get { return myFromDetailRow; } }
        public DataRow FromMasterRow { get { return myFromMasterRow; } }
    }

    /// <summary>
    /// Like option one but without a source detail row, so only the source master row is available.
    /// </summary>
    [Serializable]
    public class SalesOrderFullTransferOption2EventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal SalesOrderFullTransferOption2EventArgs(SalesOrder doc, DataRow detailRow,
                                            string fromDocType, DataRow fromMasterRow) {
            mySalesOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting { get { return mySalesOrder.Command.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public SalesOrderDetailRecord CurrentDetailRecord { get { return new SalesOrderDetailRecord(DBSetting, myDetailRow); } }
        public string FromDocType { get { return myFromDocType; } }
        public DataRow FromMasterRow { get { return myFromMasterRow; } }
    }

    /// <summary>
    /// Carries only the source document type; no source row of any kind is available.
    /// </summary>
    [Serializable]
    public class SalesOrderFullTransferOption3EventArgs {
        private SalesOrder mySalesOrder;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal SalesOrderFullTransferOption3EventArgs(SalesOrder doc, DataRow detailRow,
                                            string fromDocType) {
            mySalesOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting { get { return mySalesOrder.Command.DBSetting; } }
        public SalesOrderRecord MasterRecord { get { return new SalesOrderRecord(mySalesOrder); } }
        public SalesOrderDetailRecord CurrentDetailRecord { get { return new SalesOrderDetailRecord(DBSetting, myDetailRow); } }
        public string FromDocType { get { return myFromDocType; } }
    }

    /// <summary>
    /// Not marked Serializable, and public to construct; handlers can turn off print, preview or
    /// export for the document identified by DocKey.
    /// </summary>
    public class BeforePreviewDocumentEventArgs {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        /// <summary>
        /// All three permissions default to true, so a handler must clear a flag to block that
        /// action.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting) {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
        public long DocKey { get { return myDocKey; } }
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
        public DBSetting DBSetting { get { return myDBSetting; } }

    }

    /// <summary>
    /// A narrower version of the preview args with only AllowPrint, which also defaults to true.
    /// </summary>
    public class BeforePrintDocumentEventArgs {
        private EmailAndFaxInfo myEmailAndFaxInfo; 
        private long myDocKey; 
        private DBSetting myDBSetting;
        private bool myAllowPrint = true;

        public BeforePrintDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting) {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }
        public EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
        public long DocKey { get { return myDocKey; } }
        public bool AllowPrint {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }
        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    /// <summary>
    /// Holds a DataSet whose master table is named Master and detail table Detail; the constructor
    /// taking a DataSet looks both up by those names.
    /// </summary>
    [Serializable]
    public class SalesOrderData {
        public const string MasterTableName = "Master";
        public const string DetailTableName = "Detail";
        private DataSet myDataSet;
        private DataTable myMasterTable;
        private DataTable myDetailTable;

        private int myCount;

        /// <summary>
        /// Creates an empty DataSet and leaves both table fields null, so CanTransferByValue and
        /// DocDate throw here until a Master table with a row is added, because the name lookup
        /// returns null.
        /// </summary>
        public SalesOrderData() {
            myDataSet = new DataSet();
        }

        /// <summary>
        /// Stores the given DataSet and picks the tables by name; a missing table leaves the
        /// matching field null.
        /// </summary>
        public SalesOrderData(DataSet ds) {
			myDataSet = ds;
			myMasterTable = myDataSet.Tables[MasterTableName];
			myDetailTable = myDataSet.Tables[DetailTableName];
        }

        /// <summary>
        /// A plain stored number that nothing here keeps in step with the row counts of the tables.
        /// </summary>
        public int Count { get { return myCount; } set { myCount = value; } } 
        /// <summary>
        /// Reads and writes the first row of the Master table, stored as text; an empty Master
        /// table makes Rows[0] throw.
        /// </summary>
        public bool CanTransferByValue { get { return Convert.TextToBoolean(myDataSet.Tables[MasterTableName].Rows[0]["CanTransferByValue"]); } set { myDataSet.Tables[MasterTableName].Rows[0]["CanTransferByValue"] = Convert.BooleanToText(value); } } 
		/// <summary>
		/// Same first-row access; the setter keeps only the date part, and a value with no date
		/// writes DBNull.Value.
		/// </summary>
		public DBDateTime DocDate { get { return Convert.ToDBDateTime(myDataSet.Tables[MasterTableName].Rows[0]["DocDate"]); } set { if (value.HasValue) myDataSet.Tables[MasterTableName].Rows[0]["DocDate"] = Convert.ToDBObject(((DateTime)value).Date); else myDataSet.Tables[MasterTableName].Rows[0]["DocDate"] = DBNull.Value; } }
    }
    
    /// <summary>
    /// Keeps the detail and document keys of one detail row as plain longs.
    /// </summary>
    [Serializable]
    public class SalesOrderDetailData {
        private long myDtlKey;

        private long myDocKey;

        /// <summary>
        /// Copies both keys when constructed, so later changes to the row do not reach this object.
        /// </summary>
        internal SalesOrderDetailData(DataRow row) {
            myDtlKey = Convert.ToInt64(row["DtlKey"]);

            myDocKey = Convert.ToInt64(row["DocKey"]);
        }

        public long DtlKey { get { return myDtlKey; } }
        public long DocKey { get { return myDocKey; } }
    }
}
