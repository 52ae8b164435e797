/*
 * Event argument classes handed to handlers of a cash purchase's detail lines, item packages and
 * transfers. Most keep the CashPurchase and one or more DataRows, and build a new record wrapper
 * on every property read, so a handler's writes land in the rows themselves. DBSetting is read
 * through the document's CashPurchaseCommand on each access, except in the two package-assignment
 * classes, which take it once in their constructor. Handled and Cancel are the only settable
 * members; the code that raises the event reads them back after the handlers return. All
 * constructors are internal, so only this assembly creates these objects.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    // Detail, package and transfer script event args of the cash purchase (CashPurchaseEvent.cs holds the document ones).

    [Serializable]
    public class CashPurchaseNewDetailEventArgs
    {
        /// <summary>
        /// The document that supplies DBSetting and that each master and detail wrapper is built
        /// over.
        /// </summary>
        private CashPurchase myDoc;
        /// <summary>
        /// The row object passed in, so wrappers built from it read and write that same row.
        /// </summary>
        private DataRow myDetailRow;

        /// <summary>
        /// Internal, so handlers receive these arguments but never create them.
        /// </summary>
        internal CashPurchaseNewDetailEventArgs(CashPurchase doc, DataRow detailRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
        }

        /// <summary>
        /// Resolved through the document's command on every read rather than stored here.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        /// <summary>
        /// Each read builds a fresh wrapper, so two reads return different objects over the same
        /// document; compare their values, not their references.
        /// </summary>
        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        /// <summary>
        /// A new wrapper over the event's row on each read; writes go into that row.
        /// </summary>
        public CashPurchaseDetailRecord CurrentDetailRecord
        {
            get { return new CashPurchaseDetailRecord(myDetailRow, myDoc); }
        }
    }

    /// <summary>
    /// Adds nothing to the new-detail arguments and inherits DBSetting, MasterRecord and
    /// CurrentDetailRecord as they are.
    /// </summary>
    [Serializable]
    public class CashPurchaseDetailDeletingEventArgs : CashPurchaseNewDetailEventArgs
    {
        internal CashPurchaseDetailDeletingEventArgs(CashPurchase doc, DataRow detailRow) : base(doc, detailRow) { }
    }

    /// <summary>
    /// Derives from the document-level arguments instead, so handlers get the document but no
    /// detail row.
    /// </summary>
    [Serializable]
    public class CashPurchaseDetailDeletedEventArgs : CashPurchaseEventArgs
    {
        internal CashPurchaseDetailDeletedEventArgs(CashPurchase doc) : base(doc) { }
    }

    /// <summary>
    /// Not derived from the new-detail arguments; it repeats their members and adds the changed
    /// column's name.
    /// </summary>
    [Serializable]
    public class CashPurchaseDetailColumnChangedEventArgs
    {
        private CashPurchase myDoc;
        /// <summary>
        /// Kept as the caller passed it; handlers compare it as a plain string.
        /// </summary>
        private string myColumnName;
        private DataRow myDetailRow;

        /// <summary>
        /// Unlike the other constructors, the column name comes first here.
        /// </summary>
        internal CashPurchaseDetailColumnChangedEventArgs(string columnName, CashPurchase doc, DataRow detailRow)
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
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        public CashPurchaseDetailRecord CurrentDetailRecord
        {
            get { return new CashPurchaseDetailRecord(myDetailRow, myDoc); }
        }
    }

    /// <summary>
    /// Inherits the document and detail row, so a handler can read the line and write its own
    /// subtotal into it.
    /// </summary>
    [Serializable]
    public class CashPurchaseCalcSubTotalEventArgs : CashPurchaseNewDetailEventArgs
    {
        /// <summary>
        /// False by default; nothing in this class clears it, so once a handler sets it the value
        /// stays set for the rest of the event.
        /// </summary>
        private bool myHandled;

        internal CashPurchaseCalcSubTotalEventArgs(CashPurchase doc, DataRow detailRow) : base(doc, detailRow) { }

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
    /// Keeps no document, only the DBSetting taken at construction, the holding line and its
    /// component rows.
    /// </summary>
    [Serializable]
    public class CashPurchaseNewItemPackageEventArgs
    {
        /// <summary>
        /// Taken once from the document's command, so later reads do not go back through the
        /// document.
        /// </summary>
        private DBSetting myDBSetting;
        private DataRow myDetailRow;
        /// <summary>
        /// Kept as passed; PackageDetailCount and GetPackageDetailRecord both index into this
        /// array.
        /// </summary>
        private DataRow[] myPackageDetailRows;

        /// <summary>
        /// The detail row is the line holding the package; the package rows are its components.
        /// </summary>
        internal CashPurchaseNewItemPackageEventArgs(CashPurchase doc, DataRow detailRow, DataRow[] packageDetailRows)
        {
            myDBSetting = doc.CashPurchaseCommand.DBSetting;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// The holding detail line itself serves as the package master row for this wrapper.
        /// </summary>
        public CashPurchasePackageMasterRecord PackageMasterRecord
        {
            get { return new CashPurchasePackageMasterRecord(myDBSetting, myDetailRow); }
        }

        /// <summary>
        /// Valid indexes run from 0 to PackageDetailCount - 1: with three component rows, 0, 1 and
        /// 2 return wrappers and 3 throws IndexOutOfRangeException. Each call builds a new wrapper.
        /// </summary>
        public CashPurchasePackageDetailRecord GetPackageDetailRecord(int index)
        {
            return new CashPurchasePackageDetailRecord(myDBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount
        {
            get { return myPackageDetailRows.Length; }
        }
    }

    /// <summary>
    /// Gives handlers the package detail record being filled together with an
    /// ItemPackageMaintainanceDetail, under the package master row.
    /// </summary>
    [Serializable]
    public class CashPurchaseAssignNewItemPackageDetailEventArgs
    {
        private DBSetting myDBSetting;
        private DataRow myPackageMasterRow;
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        /// <summary>
        /// Stored as the caller's instance and never rebuilt, so changes a handler makes reach the
        /// caller's record directly.
        /// </summary>
        private CashPurchasePackageDetailRecord myPackageDetail;

        internal CashPurchaseAssignNewItemPackageDetailEventArgs(CashPurchase doc, DataRow packageMasterRow, CashPurchasePackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            // Taken once here, as in the new-item-package arguments.
            myDBSetting = doc.CashPurchaseCommand.DBSetting;
            myPackageMasterRow = packageMasterRow;
            myPackageDetail = packageDetail;
            myIPDetail = ipDetail;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public CashPurchasePackageMasterRecord PackageMasterRecord
        {
            get { return new CashPurchasePackageMasterRecord(myDBSetting, myPackageMasterRow); }
        }

        /// <summary>
        /// The same instance on each read, the record being filled.
        /// </summary>
        public CashPurchasePackageDetailRecord CurrentPackageDetailRecord
        {
            get { return myPackageDetail; }
        }

        /// <summary>
        /// Returns the object handed to the constructor, unchanged.
        /// </summary>
        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get { return myIPDetail; }
        }
    }

    /// <summary>
    /// Carries only the document and no row, since the new line has not been added yet.
    /// </summary>
    [Serializable]
    public class CashPurchaseBeforeNewPackageDetailEventArgs
    {
        private CashPurchase myDoc;
        /// <summary>
        /// Starts false; a line is added unless some handler sets this to true.
        /// </summary>
        private bool myCancel = false;

        internal CashPurchaseBeforeNewPackageDetailEventArgs(CashPurchase doc)
        {
            myDoc = doc;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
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

    /// <summary>
    /// Carries two rows: the package detail line and the package master row it belongs to.
    /// </summary>
    [Serializable]
    public class CashPurchaseNewPackageDetailEventArgs
    {
        private CashPurchase myDoc;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal CashPurchaseNewPackageDetailEventArgs(CashPurchase doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        /// <summary>
        /// Each read builds a new wrapper from the DBSetting property, which goes through the
        /// document, and from the detail row.
        /// </summary>
        public CashPurchasePackageDetailRecord CurrentPackageDetailRecord
        {
            get { return new CashPurchasePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public CashPurchasePackageMasterRecord PackageMasterRecord
        {
            get { return new CashPurchasePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    /// <summary>
    /// Inherits all four members of the new-package-detail arguments unchanged.
    /// </summary>
    [Serializable]
    public class CashPurchasePackageDetailDeletingEventArgs : CashPurchaseNewPackageDetailEventArgs
    {
        internal CashPurchasePackageDetailDeletingEventArgs(CashPurchase doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow) { }
    }

    /// <summary>
    /// Document-level arguments only, with neither the package detail row nor the master row.
    /// </summary>
    [Serializable]
    public class CashPurchasePackageDetailDeletedEventArgs : CashPurchaseEventArgs
    {
        internal CashPurchasePackageDetailDeletedEventArgs(CashPurchase doc) : base(doc) { }
    }

    /// <summary>
    /// Combines the changed column's name with both the package detail row and its master row.
    /// </summary>
    [Serializable]
    public class CashPurchasePackageDetailColumnChangedEventArgs
    {
        private CashPurchase myDoc;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        /// <summary>
        /// Column name first, as in the detail column-changed constructor.
        /// </summary>
        internal CashPurchasePackageDetailColumnChangedEventArgs(string columnName, CashPurchase doc, DataRow detailRow, DataRow packageMasterRow)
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
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        public CashPurchasePackageDetailRecord CurrentPackageDetailRecord
        {
            get { return new CashPurchasePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public CashPurchasePackageMasterRecord PackageMasterRecord
        {
            get { return new CashPurchasePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class CashPurchasePartialTransferEventArgs
    {
        private CashPurchase myDoc;
        private DataRow myDetailRow;
        /// <summary>
        /// Passed in as a string and not checked here; handlers branch on it before reading columns
        /// of FromDetailRow and FromMasterRow.
        /// </summary>
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        /// <summary>
        /// All five values are stored as given, with no null checks.
        /// </summary>
        internal CashPurchasePartialTransferEventArgs(CashPurchase doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        public CashPurchaseDetailRecord CurrentDetailRecord
        {
            get { return new CashPurchaseDetailRecord(myDetailRow, myDoc); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        /// <summary>
        /// Returns the raw row, not a wrapper, so anything a handler writes to it goes into the
        /// source row.
        /// </summary>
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
    public class CashPurchaseFullTransferOption1EventArgs
    {
        /// <summary>
        /// Holds the same members as the partial-transfer arguments. Because it is a separate type,
        /// a handler can subscribe to this kind of transfer alone.
        /// </summary>
        private CashPurchase myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CashPurchaseFullTransferOption1EventArgs(CashPurchase doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        public CashPurchaseDetailRecord CurrentDetailRecord
        {
            get { return new CashPurchaseDetailRecord(myDetailRow, myDoc); }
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
    public class CashPurchaseFullTransferOption2EventArgs
    {
        /// <summary>
        /// Keeps the source master row but no source detail row, unlike the partial and option-1
        /// arguments.
        /// </summary>
        private CashPurchase myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal CashPurchaseFullTransferOption2EventArgs(CashPurchase doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        public CashPurchaseDetailRecord CurrentDetailRecord
        {
            get { return new CashPurchaseDetailRecord(myDetailRow, myDoc); }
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
    public class CashPurchaseFullTransferOption3EventArgs
    {
        /// <summary>
        /// Keeps only the source document type and no source rows at all.
        /// </summary>
        private CashPurchase myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal CashPurchaseFullTransferOption3EventArgs(CashPurchase doc, DataRow detailRow, string fromDocType)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.CashPurchaseCommand.DBSetting; }
        }

        public CashPurchaseRecord MasterRecord
        {
            get { return new CashPurchaseRecord(myDoc); }
        }

        public CashPurchaseDetailRecord CurrentDetailRecord
        {
            get { return new CashPurchaseDetailRecord(myDetailRow, myDoc); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }
    }
}
