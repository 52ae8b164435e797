/*
 * Defines the argument objects passed to handlers of the cancel-sales-order document's events:
 * detail lines being added, changed, deleted or recalculated, item packages and their detail
 * lines, transfers from another document, and report preview. Most of them keep a reference to the
 * live CancelSO document and the DataRow involved, and build record wrappers over them each time a
 * property is read, so handlers see the current data rather than a copy taken when the event was
 * raised. Every constructor except the preview one is internal, so only the assembly that raises
 * these events can create them. A few carry writable flags (Handled, Cancel, AllowPrint,
 * AllowPreview, AllowExport) that handlers set and the raising code can read back after they
 * return.
 */
using System;
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
	/// <summary>
	/// Arguments for events about one detail line of the document, and the base for the deleting,
	/// recalculate and subtotal arguments, which reuse its document, row and record properties
	/// unchanged.
	/// </summary>
	[Serializable]
	public class CancelSONewDetailEventArgs
	{
        /// <summary>
        /// Kept as a reference, not copied, so every property below reflects the document as it is
        /// when read.
        /// </summary>
        private CancelSO myCancelSO;
        /// <summary>
        /// The detail row the event concerns; it is wrapped on demand rather than converted once in
        /// the constructor.
        /// </summary>
        private DataRow myDetailRow;

        internal CancelSONewDetailEventArgs(CancelSO doc, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myCancelSO = doc;
        }

        /// <summary>
        /// Resolved through the document's command on every read instead of being captured at
        /// construction.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        /// <summary>
        /// Builds a new wrapper over the document on each read, so two reads give two distinct
        /// objects over the same data; compare their values, not the references.
        /// </summary>
        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        /// <summary>
        /// Wraps the stored detail row with the current DBSetting; a new wrapper is made on each
        /// read, but all of them sit over the same DataRow.
        /// </summary>
        public CancelSODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelSODetailRecord(this.DBSetting, myDetailRow);
            }
        }

	}

    /// <summary>
    /// Adds no members; only the type tells handlers this is the deleting event, and the row and
    /// document come through the inherited properties.
    /// </summary>
    [Serializable]
    public class CancelSODetailDeletingEventArgs : CancelSONewDetailEventArgs
    {
        internal CancelSODetailDeletingEventArgs(CancelSO doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Derives from CancelSOEventArgs rather than the detail-line base and passes only the
    /// document, so it carries no detail row.
    /// </summary>
    [Serializable]
    public class CancelSODetailDeletedEventArgs : CancelSOEventArgs
    {
        internal CancelSODetailDeletedEventArgs(CancelSO doc)
            : base(doc)
        {
        }
    }

    /// <summary>
    /// Not derived from the detail-line base; it repeats the same document, row and record
    /// properties and adds the name of the changed column.
    /// </summary>
    [Serializable]
    public class CancelSODetailColumnChangedEventArgs
    {
        private CancelSO myCancelSO;
        private string myColumnName;
        private DataRow myDetailRow;

        internal CancelSODetailColumnChangedEventArgs(string columnName, CancelSO doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myCancelSO = doc;
        }

        /// <summary>
        /// Returned exactly as passed to the constructor, with no check against the row's columns.
        /// </summary>
        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public CancelSODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelSODetailRecord(this.DBSetting, myDetailRow);
            }
        }

    }

    /// <summary>
    /// Adds nothing to the base; the type alone marks this as the recalculate-detail event.
    /// </summary>
    [Serializable]
    public class CancelSORecalculateDetailEventArgs : CancelSONewDetailEventArgs
    {
        internal CancelSORecalculateDetailEventArgs(CancelSO doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Subtotal arguments that let a handler mark the calculation as done through Handled.
    /// </summary>
    [Serializable]
    public class CancelSOCalcSubTotalEventArgs : CancelSONewDetailEventArgs
    {
        internal CancelSOCalcSubTotalEventArgs(CancelSO doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }

        /// <summary>
        /// Starts false because no constructor sets it, so it stays false unless a handler assigns
        /// true.
        /// </summary>
        private bool myHandled;

        public bool Handled
        {
            get
            {
                return myHandled;
            }

            set
            {
                myHandled = value;
            }
        }
    }

    /// <summary>
    /// Package arguments hold their own DBSetting instead of a document, so DBSetting here does not
    /// go through any command.
    /// </summary>
    [Serializable]
    public class CancelSONewItemPackageEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private DataRow myDetailRow;
        /// <summary>
        /// One entry per package detail line; PackageDetailCount and GetPackageDetailRecord both
        /// index this array directly.
        /// </summary>
        private DataRow[] myPackageDetailRows;

        internal CancelSONewItemPackageEventArgs(DataRow detailRow, DataRow[] packageDetailRows, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Wraps the stored detail row, so the same row that was passed in serves as the package
        /// master.
        /// </summary>
        public CancelSOPackageMasterRecord PackageMasterRecord
        {
            get { return new CancelSOPackageMasterRecord(this.DBSetting, myDetailRow); }
        }

        /// <summary>
        /// The index must lie from 0 to PackageDetailCount minus 1; with three package rows, index
        /// 3 throws IndexOutOfRangeException. Each call builds a new wrapper.
        /// </summary>
        public CancelSOPackageDetailRecord GetPackageDetailRecord(int index)
        {
            return new CancelSOPackageDetailRecord(this.DBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount
        {
            get
            {
                return myPackageDetailRows.Length;
            }
        }
    }

    /// <summary>
    /// Arguments for filling one new package detail line from an item package maintenance detail.
    /// </summary>
    [Serializable]
    public class CancelSOAssignNewItemPackageDetailEventArgs{
        private CYDETOR.Data.DBSetting myDBSetting;
        private DataRow myPackageMasterRow;
        private TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        /// <summary>
        /// Unlike the row-based fields elsewhere, this is an already-built record that is handed
        /// back as is.
        /// </summary>
        private CancelSOPackageDetailRecord myPackageDetail;

        internal CancelSOAssignNewItemPackageDetailEventArgs(DataRow packageMasterRow, CancelSOPackageDetailRecord packageDetail, TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public CancelSOPackageMasterRecord PackageMasterRecord
        {
            get { return new CancelSOPackageMasterRecord(this.DBSetting, myPackageMasterRow); }
        }

        /// <summary>
        /// Returns the stored instance rather than a new wrapper, so every read gives the same
        /// object that the constructor received.
        /// </summary>
        public CancelSOPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return myPackageDetail;
            }
        }

        /// <summary>
        /// The item package maintenance detail supplied by the caller, returned without change.
        /// </summary>
        public TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get
            {
                return myIPDetail;
            }
        }
    }

    /// <summary>
    /// Arguments raised before a package detail line is added; it holds only the document and a
    /// Cancel flag.
    /// </summary>
    [Serializable]
    public class CancelSOBeforeNewPackageDetailEventArgs
    {
        private CancelSO myCancelSO;
        /// <summary>
        /// Starts false, since the constructor leaves it unset; it becomes true only if a handler
        /// sets it.
        /// </summary>
        private bool myCancel;

        internal CancelSOBeforeNewPackageDetailEventArgs(CancelSO doc)
        {
            myCancelSO = doc;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public bool Cancel
        {
            get
            {
                return myCancel;
            }

            set
            {
                myCancel = value;
            }
        }

    }

    /// <summary>
    /// Arguments for a new package detail line, carrying both that line's row and its package
    /// master row.
    /// </summary>
    [Serializable]
    public class CancelSONewPackageDetailEventArgs
    {
        private CancelSO myCancelSO;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal CancelSONewPackageDetailEventArgs(CancelSO doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDetailRow = detailRow;
            myCancelSO = doc;
            myPackageMasterRow = packageMasterRow;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        /// <summary>
        /// Wraps the package detail row; a new wrapper over the same row is made on each read.
        /// </summary>
        public CancelSOPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return new CancelSOPackageDetailRecord(this.DBSetting, myDetailRow);
            }
        }

        /// <summary>
        /// Wraps the package master row given at construction, separate from the detail row above.
        /// </summary>
        public CancelSOPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CancelSOPackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }

    }

    /// <summary>
    /// Adds no members; the type alone marks this as the package-detail deleting event.
    /// </summary>
    [Serializable]
    public class CancelSOPackageDetailDeletingEventArgs : CancelSONewPackageDetailEventArgs
    {
        internal CancelSOPackageDetailDeletingEventArgs(CancelSO doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow)
        {
        }
    }

    /// <summary>
    /// Carries only the document, like the detail-deleted arguments, with no package row.
    /// </summary>
    [Serializable]
    public class CancelSOPackageDetailDeletedEventArgs : CancelSOEventArgs
    {
        internal CancelSOPackageDetailDeletedEventArgs(CancelSO doc)
            : base(doc)
        {
        }
    }

    /// <summary>
    /// Repeats the new-package-detail properties rather than inheriting them, and adds the name of
    /// the changed column.
    /// </summary>
    [Serializable]
    public class CancelSOPackageDetailColumnChangedEventArgs
    {
        private CancelSO myCancelSO;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal CancelSOPackageDetailColumnChangedEventArgs(string columnName, CancelSO doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myCancelSO = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public CancelSOPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return new CancelSOPackageDetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public CancelSOPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CancelSOPackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }

    }

    /// <summary>
    /// Arguments for a detail line filled by a partial transfer from a source document, given as a
    /// document type and that document's master and detail rows.
    /// </summary>
    [Serializable]
    public class CancelSOPartialTransferEventArgs
    {
        private CancelSO myCancelSO;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CancelSOPartialTransferEventArgs(CancelSO doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myCancelSO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        /// <summary>
        /// Unlike the detail-line arguments above, this reads DBSetting through the document's
        /// Command property rather than CancelSOCommand.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.Command.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public CancelSODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelSODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        /// <summary>
        /// The source document type string, returned exactly as passed.
        /// </summary>
        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }

        /// <summary>
        /// The source detail row is handed out as a raw DataRow, not wrapped in a record, so
        /// handlers read its columns by name.
        /// </summary>
        public DataRow FromDetailRow
        {
            get
            {
                return myFromDetailRow;
            }
        }

        /// <summary>
        /// The source master row, also handed out as a raw DataRow.
        /// </summary>
        public DataRow FromMasterRow
        {
            get
            {
                return myFromMasterRow;
            }
        }
    }

    /// <summary>
    /// Same members as the partial-transfer arguments, again with the source document type, master
    /// row and detail row.
    /// </summary>
    [Serializable]
    public class CancelSOFullTransferOption1EventArgs
    {
        private CancelSO myCancelSO;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CancelSOFullTransferOption1EventArgs(CancelSO doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myCancelSO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        /// <summary>
        /// Also read through Command, like the partial-transfer arguments.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.Command.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public CancelSODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelSODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }

        public DataRow FromDetailRow
        {
            get
            {
                return myFromDetailRow;
            }
        }

        public DataRow FromMasterRow
        {
            get
            {
                return myFromMasterRow;
            }
        }
    }

    /// <summary>
    /// Carries the source document type and master row but no source detail row.
    /// </summary>
    [Serializable]
    public class CancelSOFullTransferOption2EventArgs
    {
        private CancelSO myCancelSO;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal CancelSOFullTransferOption2EventArgs(CancelSO doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myCancelSO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.Command.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public CancelSODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelSODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }

        /// <summary>
        /// The only source row available in this variant; a handler has no source detail row to
        /// read.
        /// </summary>
        public DataRow FromMasterRow
        {
            get
            {
                return myFromMasterRow;
            }
        }
    }

    /// <summary>
    /// Carries only the source document type; no source rows are passed.
    /// </summary>
    [Serializable]
    public class CancelSOFullTransferOption3EventArgs
    {
        private CancelSO myCancelSO;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal CancelSOFullTransferOption3EventArgs(CancelSO doc, DataRow detailRow, string fromDocType)
        {
            myCancelSO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myCancelSO.Command.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public CancelSODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelSODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }
    }

    /// <summary>
    /// Preview arguments hold a document key and DBSetting instead of a document reference, and let
    /// handlers limit what the preview allows.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        /// <summary>
        /// Identifies the document to preview; it is stored as given and never checked here.
        /// </summary>
        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// All three allow flags start true, so a handler must set one to false to withhold that
        /// action; leaving them alone keeps print, preview and export available.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// Public, unlike the other constructors in this namespace, so code outside the assembly
        /// can create these arguments.
        /// </summary>
        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// The email and fax info passed in, returned as the same reference.
        /// </summary>
        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo
        {
            get
            {
                return myEmailAndFaxInfo;
            }
        }

        public long DocKey
        {
            get
            {
                return myDocKey;
            }
        }

        public bool AllowPrint
        {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }

        public bool AllowPreview
        {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }

        public bool AllowExport
        {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }

        /// <summary>
        /// Returned as passed to the constructor, not looked up through any document.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
}
