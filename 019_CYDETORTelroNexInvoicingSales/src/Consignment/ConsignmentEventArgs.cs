/*
 * Defines the argument objects passed to consignment document events: save, delete, edit, master
 * column change, and detail add, delete and column change. Each holds the Consignment it describes
 * and exposes the master through MasterRecord, which builds a new ConsignmentRecord on each
 * access. The before-save and before-delete args carry an internal abort flag and an error
 * message, and the before-edit args carry a cancel flag. Several of the detail args also keep the
 * affected DataRow.
 */
using CYDETOR.Data;
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    [Serializable]
    public class ConsignmentEventArgs
    {
        protected Consignment myConsignment;

        /// <summary>
        /// Each read creates a new ConsignmentRecord, which takes the valid detail rows at that
        /// moment, so keep one instance when indexing details across several calls.
        /// </summary>
        public ConsignmentRecord MasterRecord
        {
            get { return new ConsignmentRecord(this.myConsignment); }
        }

        public DBSetting DBSetting
        {
            // Taken from the document's Command on every access, so it follows that command's
            // setting rather than one stored in the args.
            get { return (this.myConsignment.Command).DBSetting; }
        }

        internal ConsignmentEventArgs(Consignment doc)
        {
            myConsignment = doc;
        }
    }

    [Serializable]
    public class ConsignmentBeforeSaveEventArgs : ConsignmentEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Internal, so handlers can only set it through AbortSave; it starts as false.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Empty by default; a handler that aborts can fill it with the reason.
        /// </summary>
        private string myErrorMessage = "";

        /// <summary>
        /// Returns the setting given to the constructor; it hides the inherited DBSetting, which
        /// comes from the command.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        public DataTable DetailTable
        {
            // The document's whole detail DataTable, not the array from GetValidDetailRows that
            // MasterRecord works with.
            get { return this.myConsignment.DataTableDetail; }
        }

        internal ConsignmentBeforeSaveEventArgs(Consignment doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public void AbortSave()
        {
            this.myAbort = true;
        }
    }

    [Serializable]
    public class ConsignmentOnSaveEventArgs : ConsignmentEventArgs
    {
        private DBSetting myDBSetting;

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        internal ConsignmentOnSaveEventArgs(Consignment doc, DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }
    }

    [Serializable]
    public class ConsignmentBeforeDeleteEventArgs : ConsignmentEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort;
        private string myErrorMessage = "";

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        internal ConsignmentBeforeDeleteEventArgs(Consignment doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public void AbortDelete()
        {
            this.myAbort = true;
        }
    }

    [Serializable]
    public class ConsignmentOnDeleteEventArgs : ConsignmentEventArgs
    {
        private DBSetting myDBSetting;

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        internal ConsignmentOnDeleteEventArgs(Consignment doc, DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }
    }

    [Serializable]
    public class ConsignmentBeforeEditEventArgs : ConsignmentEventArgs
    {
        /// <summary>
        /// Set through Cancel; it is internal so code in this assembly can read it without the
        /// property.
        /// </summary>
        internal bool myCancel;

        public bool Cancel
        {
            get { return this.myCancel; }
            set { this.myCancel = value; }
        }

        internal ConsignmentBeforeEditEventArgs(Consignment doc)
            : base(doc)
        {
        }
    }

    [Serializable]
    public class ConsignmentMasterColumnChangedEventArgs : ConsignmentEventArgs
    {
        private string myColumnName;

        public string ChangedColumnName
        {
            get { return this.myColumnName; }
        }

        internal ConsignmentMasterColumnChangedEventArgs(string columnName, Consignment doc)
            : base(doc)
        {
            this.myConsignment = doc;
            this.myColumnName = columnName;
        }
    }

    [Serializable]
    public class ConsignmentNewDetailEventArgs : ConsignmentEventArgs
    {
        private DataRow myDetailRow;

        public ConsignmentDetailRecord CurrentDetailRecord
        {
            // A new ConsignmentDetailRecord over the stored row is created on every read, and it
            // uses the command's DBSetting for quantity rounding.
            get { return new ConsignmentDetailRecord((this.myConsignment.Command).DBSetting, this.myDetailRow); }
        }

        internal ConsignmentNewDetailEventArgs(Consignment doc, DataRow detailRow)
            : base(doc)
        {
            this.myConsignment = doc;
            this.myDetailRow = detailRow;
        }
    }

    [Serializable]
    public class ConsignmentDetailDeletingEventArgs : ConsignmentNewDetailEventArgs
    {
        internal ConsignmentDetailDeletingEventArgs(Consignment doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    [Serializable]
    public class ConsignmentDetailDeletedEventArgs : ConsignmentEventArgs
    {
        /// <summary>
        /// Carries no detail row; handlers reach only the document, through MasterRecord.
        /// </summary>
        internal ConsignmentDetailDeletedEventArgs(Consignment doc)
            : base(doc)
        {
        }
    }

    [Serializable]
    public class ConsignmentDetailColumnChangedEventArgs : ConsignmentNewDetailEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;

        public string ChangedColumnName
        {
            get { return this.myColumnName; }
        }

        public Consignment Consignment
        {
            // Exposes the document itself, not just a record view, to handlers of detail column
            // changes.
            get { return this.myConsignment; }
        }

        internal ConsignmentDetailColumnChangedEventArgs(string columnName, Consignment doc, DataRow detailRow)
            : base(doc, detailRow)
        {
            this.myConsignment = doc;
            this.myColumnName = columnName;
            this.myDetailRow = detailRow;
        }
    }
}
