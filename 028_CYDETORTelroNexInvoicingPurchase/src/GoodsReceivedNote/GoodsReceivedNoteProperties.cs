/*
 * Defines the argument objects that a goods received note passes to handlers of its save, delete,
 * edit, column-change, detail-line and item-package events. Each one holds a reference to the live
 * GoodsReceivedNote, plus the DataRow or rows the event concerns, and builds record objects from
 * them when a handler reads a property. The save, delete and edit variants also carry a flag that
 * a handler can set through AbortSave, AbortDelete or Cancel. These flags are internal, so only
 * code in this assembly can read them back. Detail and package-detail argument types are reused by
 * inheritance for the deleting, recalculate and subtotal events.
 */
using System;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Common base for events that concern the whole note. It stores only the note and derives
    /// everything else from it on demand.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteEventArgs
    {
        /// <summary>
        /// The note whose event is being raised; every property below reads through this reference,
        /// so handlers see its current state, not a snapshot.
        /// </summary>
        private GoodsReceivedNote myGoodsReceivedNote;

        internal GoodsReceivedNoteEventArgs(GoodsReceivedNote doc)
        {
            myGoodsReceivedNote = doc;
        }

        /// <summary>
        /// Resolved through the note's GoodsReceivedNoteCommand at each read rather than captured
        /// at construction.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        /// <summary>
        /// A new GoodsReceivedNoteRecord is constructed from the note on every read, so two reads
        /// return two distinct objects over the same note.
        /// </summary>
        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }
    }


    /// <summary>
    /// Raised before a save; a handler can veto the save with AbortSave and explain why through
    /// ErrorMessage.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteBeforeSaveEventArgs : GoodsReceivedNoteEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Starts false and is only ever set to true here; internal so the note's own code in this
        /// assembly can read the handler's decision.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Starts as an empty string rather than null, so a reader can use it without a null check
        /// when no handler set a message.
        /// </summary>
        private string myErrorMessage = "";

        internal GoodsReceivedNoteBeforeSaveEventArgs(GoodsReceivedNote doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Hides the inherited DBSetting: through a reference of this type it returns the setting
        /// passed to the constructor, while through a GoodsReceivedNoteEventArgs reference the base
        /// property still reads the command's setting.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// One-way: there is no member here that resets the flag, so once any handler calls this
        /// the save stays aborted for this argument object.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Argument for the save itself; unlike the before-save variant it has no abort flag or
    /// message, only the setting passed in.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteOnSaveEventArgs : GoodsReceivedNoteEventArgs
    {
        private DBSetting myDBSetting;

        internal GoodsReceivedNoteOnSaveEventArgs(GoodsReceivedNote doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }   

    /// <summary>
    /// Raised before editing; setting Cancel to true records the handler's wish to stop the edit.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteBeforeEditEventArgs : GoodsReceivedNoteEventArgs
    {
        /// <summary>
        /// Internal so assembly code can read it directly; the public Cancel property reads and
        /// writes the same field, so a later handler can set it back to false.
        /// </summary>
        internal bool myCancel;

        internal GoodsReceivedNoteBeforeEditEventArgs(GoodsReceivedNote doc)
            : base(doc)
        {
        }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Mirrors the before-save argument for deletion: a handler may call AbortDelete and fill
    /// ErrorMessage, and it likewise hides the base DBSetting with the one passed in.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteBeforeDeleteEventArgs : GoodsReceivedNoteEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort;
        private string myErrorMessage = "";

        internal GoodsReceivedNoteBeforeDeleteEventArgs(GoodsReceivedNote doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Like AbortSave, this only sets the flag to true and nothing here clears it.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Argument for the delete itself, carrying only the setting supplied by the caller.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteOnDeleteEventArgs : GoodsReceivedNoteEventArgs
    {
        private DBSetting myDBSetting;

        internal GoodsReceivedNoteOnDeleteEventArgs(GoodsReceivedNote doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Not derived from GoodsReceivedNoteEventArgs; it adds the name of the master column that
    /// changed.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteMasterColumnChangedEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;        
        private string myColumnName;

        internal GoodsReceivedNoteMasterColumnChangedEventArgs(string columnName, GoodsReceivedNote doc)
        {
            myColumnName = columnName;
            myGoodsReceivedNote = doc;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }

        /// <summary>
        /// Reads the setting through the note's Command property, whereas the other argument types
        /// here go through GoodsReceivedNoteCommand.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.Command.DBSetting; }
        }
    }

    /// <summary>
    /// Raised before a detail line is added; Cancel starts false, and a handler sets it to request
    /// that no line be added.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteBeforeNewDetailEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;
        private bool myCancel;

        internal GoodsReceivedNoteBeforeNewDetailEventArgs(GoodsReceivedNote doc)
        {
            myGoodsReceivedNote = doc;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Base for events that concern one detail row. It pairs that row with the note so handlers can
    /// reach both the master and the line.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteNewDetailEventArgs
    {       
        private GoodsReceivedNote myGoodsReceivedNote;
        private System.Data.DataRow myDetailRow;

        internal GoodsReceivedNoteNewDetailEventArgs(GoodsReceivedNote doc, System.Data.DataRow detailRow)
        {
            myDetailRow = detailRow;
            myGoodsReceivedNote = doc;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }

        /// <summary>
        /// A new GoodsReceivedNoteDetailRecord over the stored row and note is built on each read.
        /// </summary>
        public GoodsReceivedNoteDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReceivedNoteDetailRecord(myDetailRow, myGoodsReceivedNote); }
        }
    }

    /// <summary>
    /// Adds nothing to its base, so a deleting handler gets the same MasterRecord and
    /// CurrentDetailRecord as a new-detail handler, pointing at the row being removed.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteDetailDeletingEventArgs : GoodsReceivedNoteNewDetailEventArgs
    {
        internal GoodsReceivedNoteDetailDeletingEventArgs(GoodsReceivedNote doc, System.Data.DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Carries no row, only the note, because it derives from the whole-note base rather than the
    /// detail one.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteDetailDeletedEventArgs : GoodsReceivedNoteEventArgs
    {
        internal GoodsReceivedNoteDetailDeletedEventArgs(GoodsReceivedNote doc)
            : base(doc)
        {
        }
    }

    /// <summary>
    /// Combines a detail row with the name of its changed column; it does not derive from the
    /// new-detail argument but exposes the same members plus ChangedColumnName.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteDetailColumnChangedEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;
        private string myColumnName;
        private System.Data.DataRow myDetailRow;

        internal GoodsReceivedNoteDetailColumnChangedEventArgs(string columnName, GoodsReceivedNote doc, System.Data.DataRow detailRow)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myGoodsReceivedNote = doc;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }

        public GoodsReceivedNoteDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReceivedNoteDetailRecord(myDetailRow, myGoodsReceivedNote); }
        }
    }

    /// <summary>
    /// Reuses the new-detail members unchanged, with the row to be recalculated as the current
    /// detail.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteRecalculateDetailEventArgs : GoodsReceivedNoteNewDetailEventArgs
    {
        internal GoodsReceivedNoteRecalculateDetailEventArgs(GoodsReceivedNote doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Adds a Handled flag to the detail members; it starts false and a handler sets it true to
    /// report that it did the subtotal itself.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteCalcSubTotalEventArgs : GoodsReceivedNoteNewDetailEventArgs
    {
        private bool myHandled;

        internal GoodsReceivedNoteCalcSubTotalEventArgs(GoodsReceivedNote doc, System.Data.DataRow detailRow)
            : base(doc, detailRow)
        {
        }

        public bool Handled
        {
            get { return myHandled; }
            set { myHandled = value; }
        }
    }


    /// <summary>
    /// Describes a package item on a detail line: the line row serves as the package master and the
    /// array holds its component rows.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteNewItemPackageEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;
        private DataRow myDetailRow;
        private DataRow[] myPackageDetailRows;
        

        internal GoodsReceivedNoteNewItemPackageEventArgs(GoodsReceivedNote doc, DataRow detailRow, DataRow[] packageDetailRows)
        {
            myGoodsReceivedNote = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        /// <summary>
        /// The package master record is built from the detail row itself, using the command's
        /// setting, on each read.
        /// </summary>
        public GoodsReceivedNotePackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new GoodsReceivedNotePackageMasterRecord(this.DBSetting, myDetailRow);
            }
        }

        /// <summary>
        /// Valid indexes run from 0 to PackageDetailCount − 1. For a package of three rows, index 3
        /// is outside the array and indexing throws IndexOutOfRangeException, as it does for any
        /// negative index.
        /// </summary>
        public GoodsReceivedNotePackageDetailRecord GetPackageDetailRecord(int index)
        {
            return new GoodsReceivedNotePackageDetailRecord(this.DBSetting, myPackageDetailRows[index]);
        }

        /// <summary>
        /// Reads the length of the array given at construction, so it stays the same even if more
        /// rows are later added elsewhere.
        /// </summary>
        public int PackageDetailCount
        {
            get { return myPackageDetailRows.Length; }
        }
    }

    /// <summary>
    /// Passed while one package component is being filled in from its item package definition,
    /// carried in PackageMaintenanceDetail.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteAssignNewItemPackageDetailEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;
        private DataRow myPackageMasterRow;
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        private GoodsReceivedNotePackageDetailRecord myPackageDetail;

        internal GoodsReceivedNoteAssignNewItemPackageDetailEventArgs(GoodsReceivedNote doc, DataRow packageMasterRow, GoodsReceivedNotePackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            myGoodsReceivedNote = doc;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNotePackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new GoodsReceivedNotePackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }

        /// <summary>
        /// Returns the very record object supplied to the constructor, not a new one, so a
        /// handler's writes go through that same instance.
        /// </summary>
        public GoodsReceivedNotePackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return myPackageDetail;
            }
        }

        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get { return myIPDetail; }
        }
    }

    /// <summary>
    /// Raised before a package detail row is added; Cancel works as in the before-new-detail
    /// argument.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteBeforeNewPackageDetailEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;
        private bool myCancel;

        internal GoodsReceivedNoteBeforeNewPackageDetailEventArgs(GoodsReceivedNote doc)
        {
            myGoodsReceivedNote = doc;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Concerns one package component row together with its package master row; both record
    /// properties are built anew on each read.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteNewPackageDetailEventArgs
    {
        private GoodsReceivedNote myGoodsReceivedNote;
        private System.Data.DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal GoodsReceivedNoteNewPackageDetailEventArgs(GoodsReceivedNote doc, System.Data.DataRow detailRow, DataRow packageMasterRow)
        {
            myDetailRow = detailRow;
            myGoodsReceivedNote = doc;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myGoodsReceivedNote.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myGoodsReceivedNote); }
        }

        /// <summary>
        /// Wraps the detail row given to the constructor as a package detail record, using the
        /// command's setting.
        /// </summary>
        public GoodsReceivedNotePackageDetailRecord CurrentPackageDetailRecord
        {
            get { return new GoodsReceivedNotePackageDetailRecord(this.DBSetting, myDetailRow); }
        }

        public GoodsReceivedNotePackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new GoodsReceivedNotePackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }
    }

    /// <summary>
    /// Adds nothing to the new-package-detail members, so handlers see the component being deleted
    /// and its package master.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNotePackageDetailDeletingEventArgs : GoodsReceivedNoteNewPackageDetailEventArgs
    {
        internal GoodsReceivedNotePackageDetailDeletingEventArgs(GoodsReceivedNote doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow)
        {
        }
    }

    /// <summary>
    /// Like the detail-deleted argument, it carries only the note and no row.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNotePackageDetailDeletedEventArgs : GoodsReceivedNoteEventArgs
    {
        internal GoodsReceivedNotePackageDetailDeletedEventArgs(GoodsReceivedNote doc)
            : base(doc)
        {
        }
    }
}
