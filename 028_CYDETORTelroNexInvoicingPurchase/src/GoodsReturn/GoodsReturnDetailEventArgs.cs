/*
 * Event-argument classes handed to handlers of goods-return events: before edit and before delete,
 * delete, master and detail column changes, adding or deleting lines and package lines, subtotal
 * calculation, item package creation, and transfers from other documents. Most keep the
 * GoodsReturn document and the affected DataRow. On each property read they build a fresh record
 * wrapper over that row, and they reach DBSetting through the document's GoodsReturnCommand. The
 * two item-package creation classes keep DBSetting as passed in and do not hold the document.
 * Handlers report back through Cancel, Handled, AbortDelete and ErrorMessage. Every constructor is
 * internal, so only code in this assembly creates these objects.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    // Document, detail, package and transfer script event args of the goods return (GoodsReturn.cs holds the base, before-save and on-save ones).

    [Serializable]
    public class GoodsReturnBeforeEditEventArgs : GoodsReturnEventArgs
    {
        /// <summary>
        /// Unlike the abort flags, a later handler can set this back to false.
        /// </summary>
        internal bool myCancel = false;

        internal GoodsReturnBeforeEditEventArgs(GoodsReturn doc) : base(doc) { }

        /// <summary>
        /// Reads and writes myCancel directly, so the last handler to set it decides the result.
        /// </summary>
        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    [Serializable]
    public class GoodsReturnBeforeDeleteEventArgs : GoodsReturnEventArgs
    {
        /// <summary>
        /// Given at construction rather than taken from the document, unlike the column and line
        /// events below.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by AbortDelete and never cleared, so one handler's abort stands.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts as an empty string, not null, so it can be read even when no handler sets it.
        /// </summary>
        private string myErrorMessage = string.Empty;

        internal GoodsReturnBeforeDeleteEventArgs(GoodsReturn doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// The new modifier hides the base member; through a GoodsReturnEventArgs reference the
        /// base DBSetting is used instead of this field.
        /// </summary>
        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public void AbortDelete()
        {
            // Only sets the flag, so later handlers still run and can read or add to ErrorMessage.
            myAbort = true;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    [Serializable]
    public class GoodsReturnOnDeleteEventArgs : GoodsReturnEventArgs
    {
        private DBSetting myDBSetting;

        internal GoodsReturnOnDeleteEventArgs(GoodsReturn doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Hides the base member the same way as in the before-delete class; which one is used
        /// depends on the declared type of the reference.
        /// </summary>
        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Not derived from GoodsReturnEventArgs; it exposes only the column name, DBSetting and a
    /// master record.
    /// </summary>
    [Serializable]
    public class GoodsReturnMasterColumnChangedEventArgs
    {
        private GoodsReturn myDoc;
        private string myColumnName;

        internal GoodsReturnMasterColumnChangedEventArgs(string columnName, GoodsReturn doc)
        {
            myColumnName = columnName;
            myDoc = doc;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public DBSetting DBSetting
        {
            // Looked up through the document's command on every read rather than stored.
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            // Each read builds a new GoodsReturnRecord over the same document, so two reads give
            // two wrappers that see the same data.
            get { return new GoodsReturnRecord(myDoc); }
        }

    }

    [Serializable]
    public class GoodsReturnBeforeNewDetailEventArgs
    {
        private GoodsReturn myDoc;
        /// <summary>
        /// Private, unlike the internal flag in the before-edit class, so code in this assembly
        /// reads it through Cancel.
        /// </summary>
        private bool myCancel = false;

        internal GoodsReturnBeforeNewDetailEventArgs(GoodsReturn doc)
        {
            myDoc = doc;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        /// <summary>
        /// Setting it stops the new line from being added.
        /// </summary>
        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    [Serializable]
    public class GoodsReturnNewDetailEventArgs
    {
        private GoodsReturn myDoc;
        private DataRow myDetailRow;

        internal GoodsReturnNewDetailEventArgs(GoodsReturn doc, DataRow detailRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        /// <summary>
        /// A new wrapper over the event's row on each read; writes go into that row.
        /// </summary>
        public GoodsReturnDetailRecord CurrentDetailRecord
        {
            // Uses this class's own DBSetting property, so it too goes through the document's
            // command.
            get { return new GoodsReturnDetailRecord(DBSetting, myDetailRow); }
        }
    }

    /// <summary>
    /// Reuses every member of the new-line class, so CurrentDetailRecord here wraps the line being
    /// deleted.
    /// </summary>
    [Serializable]
    public class GoodsReturnDetailDeletingEventArgs : GoodsReturnNewDetailEventArgs
    {
        internal GoodsReturnDetailDeletingEventArgs(GoodsReturn doc, DataRow detailRow) : base(doc, detailRow) { }
    }

    /// <summary>
    /// Carries no row, since the line is already gone; handlers get only what the base class gives.
    /// </summary>
    [Serializable]
    public class GoodsReturnDetailDeletedEventArgs : GoodsReturnEventArgs
    {
        internal GoodsReturnDetailDeletedEventArgs(GoodsReturn doc) : base(doc) { }
    }

    [Serializable]
    public class GoodsReturnDetailColumnChangedEventArgs
    {
        private GoodsReturn myDoc;
        private string myColumnName;
        private DataRow myDetailRow;

        /// <summary>
        /// Handlers get the name of the changed column together with the line, so one handler can
        /// tell which field of which line changed.
        /// </summary>
        internal GoodsReturnDetailColumnChangedEventArgs(string columnName, GoodsReturn doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myDoc = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnDetailRecord CurrentDetailRecord
        {
            // Built over the changed line's row with the document's DBSetting; edits made through
            // it land in that row.
            get { return new GoodsReturnDetailRecord(DBSetting, myDetailRow); }
        }
    }

    /// <summary>
    /// Inherits the line row and master record, so a handler can read the line and write its
    /// subtotal through CurrentDetailRecord.
    /// </summary>
    [Serializable]
    public class GoodsReturnCalcSubTotalEventArgs : GoodsReturnNewDetailEventArgs
    {
        /// <summary>
        /// Defaults to false, so the default calculation runs unless a handler opts out.
        /// </summary>
        private bool myHandled;

        internal GoodsReturnCalcSubTotalEventArgs(GoodsReturn doc, DataRow detailRow) : base(doc, detailRow) { }

        /// <summary>
        /// A handler that worked out the subtotal itself sets this, so the default calculation is skipped.
        /// </summary>
        public bool Handled
        {
            get { return myHandled; }
            set { myHandled = value; }
        }
    }

    /// <summary>
    /// Does not hold the document, so DBSetting is the value passed in.
    /// </summary>
    [Serializable]
    public class GoodsReturnNewItemPackageEventArgs
    {
        private DBSetting myDBSetting;
        private DataRow myDetailRow;
        private DataRow[] myPackageDetailRows;

        /// <summary>
        /// The detail row is the line holding the package; the package rows are its components.
        /// </summary>
        internal GoodsReturnNewItemPackageEventArgs(DataRow detailRow, DataRow[] packageDetailRows, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public GoodsReturnPackageMasterRecord PackageMasterRecord
        {
            // The package master record wraps the holding line's row itself, not a separate table
            // row.
            get { return new GoodsReturnPackageMasterRecord(myDBSetting, myDetailRow); }
        }

        /// <summary>
        /// The index must run from 0 to PackageDetailCount minus 1; with three component rows, 0, 1
        /// and 2 are valid and 3 throws IndexOutOfRangeException.
        /// </summary>
        public GoodsReturnPackageDetailRecord GetPackageDetailRecord(int index)
        {
            // A new wrapper is built for each call, over the component row at that index.
            return new GoodsReturnPackageDetailRecord(myDBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount
        {
            get { return myPackageDetailRows.Length; }
        }
    }

    [Serializable]
    public class GoodsReturnAssignNewItemPackageDetailEventArgs
    {
        private DBSetting myDBSetting;
        private DataRow myPackageMasterRow;
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        /// <summary>
        /// Kept as a record object rather than a row, which is why the property below can hand back
        /// the same instance.
        /// </summary>
        private GoodsReturnPackageDetailRecord myPackageDetail;

        internal GoodsReturnAssignNewItemPackageDetailEventArgs(DataRow packageMasterRow, GoodsReturnPackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myPackageMasterRow = packageMasterRow;
            myPackageDetail = packageDetail;
            myIPDetail = ipDetail;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public GoodsReturnPackageMasterRecord PackageMasterRecord
        {
            // Unlike the detail record, this is rebuilt over the package master row on every read.
            get { return new GoodsReturnPackageMasterRecord(myDBSetting, myPackageMasterRow); }
        }

        /// <summary>
        /// The same instance on each read, the record being filled.
        /// </summary>
        public GoodsReturnPackageDetailRecord CurrentPackageDetailRecord
        {
            get { return myPackageDetail; }
        }

        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            // Passed through unchanged: the item package maintenance detail this package line is
            // being filled from.
            get { return myIPDetail; }
        }
    }

    /// <summary>
    /// Same shape as the new-line class, but raised before a package line is added.
    /// </summary>
    [Serializable]
    public class GoodsReturnBeforeNewPackageDetailEventArgs
    {
        private GoodsReturn myDoc;
        private bool myCancel = false;

        internal GoodsReturnBeforeNewPackageDetailEventArgs(GoodsReturn doc)
        {
            myDoc = doc;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        /// <summary>
        /// Setting it stops the new line from being added.
        /// </summary>
        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    [Serializable]
    public class GoodsReturnNewPackageDetailEventArgs
    {
        private GoodsReturn myDoc;
        private DataRow myDetailRow;
        /// <summary>
        /// The package master row is kept beside the package line so handlers can reach both.
        /// </summary>
        private DataRow myPackageMasterRow;

        internal GoodsReturnNewPackageDetailEventArgs(GoodsReturn doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnPackageDetailRecord CurrentPackageDetailRecord
        {
            // Wraps myDetailRow, the package line itself, with a package-detail record rather than
            // a line record.
            get { return new GoodsReturnPackageDetailRecord(DBSetting, myDetailRow); }
        }

        public GoodsReturnPackageMasterRecord PackageMasterRecord
        {
            // Wraps the master row of the package the line belongs to.
            get { return new GoodsReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    /// <summary>
    /// Inherits all members, so CurrentPackageDetailRecord here wraps the package line being
    /// deleted.
    /// </summary>
    [Serializable]
    public class GoodsReturnPackageDetailDeletingEventArgs : GoodsReturnNewPackageDetailEventArgs
    {
        internal GoodsReturnPackageDetailDeletingEventArgs(GoodsReturn doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow) { }
    }

    /// <summary>
    /// Like the line-deleted class, it carries only the document.
    /// </summary>
    [Serializable]
    public class GoodsReturnPackageDetailDeletedEventArgs : GoodsReturnEventArgs
    {
        internal GoodsReturnPackageDetailDeletedEventArgs(GoodsReturn doc) : base(doc) { }
    }

    [Serializable]
    public class GoodsReturnPackageDetailColumnChangedEventArgs
    {
        private GoodsReturn myDoc;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        /// <summary>
        /// The constructor keeps both rows because the package line and its master are separate
        /// rows.
        /// </summary>
        internal GoodsReturnPackageDetailColumnChangedEventArgs(string columnName, GoodsReturn doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDoc = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnPackageDetailRecord CurrentPackageDetailRecord
        {
            get { return new GoodsReturnPackageDetailRecord(DBSetting, myDetailRow); }
        }

        public GoodsReturnPackageMasterRecord PackageMasterRecord
        {
            get { return new GoodsReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReturnPartialTransferEventArgs
    {
        private GoodsReturn myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        /// <summary>
        /// The new line's row is wrapped as a record, while both source rows are kept as given.
        /// </summary>
        internal GoodsReturnPartialTransferEventArgs(GoodsReturn doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReturnDetailRecord(DBSetting, myDetailRow); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            // Returns the same row object the event was built with, so changes made through it go
            // into that source row.
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReturnFullTransferOption1EventArgs
    {
        private GoodsReturn myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        /// <summary>
        /// Same fields as the partial transfer: the new line, the source type, and both source
        /// rows.
        /// </summary>
        internal GoodsReturnFullTransferOption1EventArgs(GoodsReturn doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReturnDetailRecord(DBSetting, myDetailRow); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReturnFullTransferOption2EventArgs
    {
        /// <summary>
        /// Keeps only the source master row; there is no source detail row for this option.
        /// </summary>
        private GoodsReturn myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        /// <summary>
        /// The constructor takes no source detail row, so handlers see only the source master row.
        /// </summary>
        internal GoodsReturnFullTransferOption2EventArgs(GoodsReturn doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReturnDetailRecord(DBSetting, myDetailRow); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReturnFullTransferOption3EventArgs
    {
        /// <summary>
        /// Keeps neither source row; handlers get only the new line and the source document type.
        /// </summary>
        private GoodsReturn myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal GoodsReturnFullTransferOption3EventArgs(GoodsReturn doc, DataRow detailRow, string fromDocType)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(myDoc); }
        }

        public GoodsReturnDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReturnDetailRecord(DBSetting, myDetailRow); }
        }

        /// <summary>
        /// The only link to the source in this option, since no source rows are passed.
        /// </summary>
        public string FromDocType
        {
            get { return myFromDocType; }
        }
    }
}
