/*
 * Argument objects handed to the supplier consignment's handlers. The base and its save, delete,
 * edit and detail-deleted kinds hold only the document; the column-changed kinds add the column
 * name, and the detail kinds add the affected row. Every record property builds a new wrapper over
 * the live row on each read, so handlers read and write the document's rows directly. The
 * before-save and before-delete arguments collect an abort flag and an error message, and
 * before-edit collects a Cancel flag. All constructors are internal, so only this assembly creates
 * these objects.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    // Script event args of the supplier consignment. The document has no record class of its own: MasterRecord wraps its master row, CurrentDetailRecord a detail row.

    [Serializable]
    public class SupplierConsignmentEventArgs
    {
        /// <summary>
        /// Kept private, so derived classes reach the document only through the properties below.
        /// </summary>
        private SupplierConsignment myDoc;

        internal SupplierConsignmentEventArgs(SupplierConsignment doc)
        {
            myDoc = doc;
        }

        public DBSetting DBSetting
        {
            // Resolved through the document's command on every read; the save and delete kinds
            // hide this with a setting passed to them.
            get { return myDoc.Command.DBSetting; }
        }

        public SupplierConsignmentCommonMasterRecord MasterRecord
        {
            // A new wrapper on every read, so changes to the master row show through any earlier
            // wrapper too.
            get { return new SupplierConsignmentCommonMasterRecord(myDoc.MasterRow); }
        }

    }

    [Serializable]
    public class SupplierConsignmentBeforeSaveEventArgs : SupplierConsignmentEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by AbortSave and never cleared, so one handler's abort stands.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty and is independent of myAbort, so a handler can abort without a message or
        /// set a message without aborting.
        /// </summary>
        private string myErrorMessage = string.Empty;

        internal SupplierConsignmentBeforeSaveEventArgs(SupplierConsignment doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Declared new rather than overriding, so a handler holding this object as
        /// SupplierConsignmentEventArgs gets the command's DBSetting, not this one.
        /// </summary>
        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    [Serializable]
    public class SupplierConsignmentOnSaveEventArgs : SupplierConsignmentEventArgs
    {
        private DBSetting myDBSetting;

        internal SupplierConsignmentOnSaveEventArgs(SupplierConsignment doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    [Serializable]
    public class SupplierConsignmentBeforeEditEventArgs : SupplierConsignmentEventArgs
    {
        /// <summary>
        /// Unlike the abort flags, a later handler can set this back to false.
        /// </summary>
        internal bool myCancel = false;

        internal SupplierConsignmentBeforeEditEventArgs(SupplierConsignment doc) : base(doc) { }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    [Serializable]
    public class SupplierConsignmentBeforeDeleteEventArgs : SupplierConsignmentEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by AbortDelete and never cleared, so one handler's abort stands.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = string.Empty;

        internal SupplierConsignmentBeforeDeleteEventArgs(SupplierConsignment doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    [Serializable]
    public class SupplierConsignmentOnDeleteEventArgs : SupplierConsignmentEventArgs
    {
        private DBSetting myDBSetting;

        internal SupplierConsignmentOnDeleteEventArgs(SupplierConsignment doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Not derived from SupplierConsignmentEventArgs, so it repeats the document field and its
    /// DBSetting and MasterRecord properties next to the column name.
    /// </summary>
    [Serializable]
    public class SupplierConsignmentMasterColumnChangedEventArgs
    {
        private SupplierConsignment myDoc;
        private string myColumnName;

        internal SupplierConsignmentMasterColumnChangedEventArgs(string columnName, SupplierConsignment doc)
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
            get { return myDoc.Command.DBSetting; }
        }

        public SupplierConsignmentCommonMasterRecord MasterRecord
        {
            get { return new SupplierConsignmentCommonMasterRecord(myDoc.MasterRow); }
        }

    }

    [Serializable]
    public class SupplierConsignmentNewDetailEventArgs
    {
        private SupplierConsignment myDoc;
        /// <summary>
        /// The row the event concerns, held as given; MasterRecord still wraps the document's
        /// master row.
        /// </summary>
        private DataRow myDetailRow;

        internal SupplierConsignmentNewDetailEventArgs(SupplierConsignment doc, DataRow detailRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.Command.DBSetting; }
        }

        public SupplierConsignmentCommonMasterRecord MasterRecord
        {
            get { return new SupplierConsignmentCommonMasterRecord(myDoc.MasterRow); }
        }

        /// <summary>
        /// A new wrapper over the event's row on each read; writes go into that row.
        /// </summary>
        public SupplierConsignmentDetail CurrentDetailRecord
        {
            // Each new wrapper also looks up the decimal settings for DBSetting, so Qty and
            // UnitPrice writes through it are rounded.
            get { return new SupplierConsignmentDetail(DBSetting, myDetailRow); }
        }
    }

    /// <summary>
    /// Adds nothing to the new-detail arguments, so it exposes the same master record and detail
    /// row members.
    /// </summary>
    [Serializable]
    public class SupplierConsignmentDetailDeletingEventArgs : SupplierConsignmentNewDetailEventArgs
    {
        internal SupplierConsignmentDetailDeletingEventArgs(SupplierConsignment doc, DataRow detailRow) : base(doc, detailRow) { }
    }

    [Serializable]
    public class SupplierConsignmentDetailDeletedEventArgs : SupplierConsignmentEventArgs
    {
        /// <summary>
        /// Carries no row, only the document, so a handler can read the master record but not the
        /// removed line.
        /// </summary>
        internal SupplierConsignmentDetailDeletedEventArgs(SupplierConsignment doc) : base(doc) { }
    }

    [Serializable]
    public class SupplierConsignmentDetailColumnChangedEventArgs
    {
        private SupplierConsignment myDoc;
        private string myColumnName;
        private DataRow myDetailRow;

        internal SupplierConsignmentDetailColumnChangedEventArgs(string columnName, SupplierConsignment doc, DataRow detailRow)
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
            get { return myDoc.Command.DBSetting; }
        }

        public SupplierConsignmentCommonMasterRecord MasterRecord
        {
            get { return new SupplierConsignmentCommonMasterRecord(myDoc.MasterRow); }
        }

        public SupplierConsignmentDetail CurrentDetailRecord
        {
            // Built the same way as in the new-detail arguments, with a fresh wrapper and decimal
            // settings on each read.
            get { return new SupplierConsignmentDetail(DBSetting, myDetailRow); }
        }
    }
}
