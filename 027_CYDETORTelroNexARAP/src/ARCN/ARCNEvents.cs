/*
 * Defines the argument objects passed to credit note event handlers. Each one holds the entity and
 * the DBSetting, and every read of MasterRecord builds a fresh ARCNRecord over the first row of
 * the entity's master table with its detail table. The before-save and before-delete arguments let
 * a handler refuse the action through a flag and a message. The column-changed and new-detail
 * arguments add the name of the changed column or a detail row wrapped as ARCNDetailRecord.
 */
using System;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    [Serializable]
    public class ARCNEventArgs
    {
        private ARCNEntity myCN;
        private DBSetting myDBSetting;

        internal ARCNEventArgs(ARCNEntity cn, DBSetting dbSetting)
        {
            this.myCN = cn;
            this.myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public ARCNRecord MasterRecord
        {
            // A new wrapper is made on each read over row 0 of ARCNTable, so that table must hold
            // at least one row. Edits made through any of these wrappers land in the same DataRow.
            get { return new ARCNRecord(myDBSetting, myCN.ARCNTable.Rows[0], myCN.ARCNDTLTable); }
        }
    }

    [Serializable]
    public class ARCNBeforeSaveEventArgs : ARCNEventArgs
    {
        internal ARCNBeforeSaveEventArgs(ARCNEntity cn, DBSetting dbSetting)
            : base(cn, dbSetting)
        {
        }

        /// <summary>
        /// Only AbortSave sets it, and nothing here clears it. Because it is internal, only code in
        /// this assembly can read it.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        /// <summary>
        /// Starts as an empty string. A handler can fill it in together with calling AbortSave.
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class ARCNBeforeDeleteEventArgs : ARCNEventArgs
    {
        internal ARCNBeforeDeleteEventArgs(ARCNEntity cn, DBSetting dbSetting)
            : base(cn, dbSetting)
        {
        }

        /// <summary>
        /// The same one-way flag as in the save arguments, set only by AbortDelete.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Once any handler calls this, nothing in this object can reset the flag.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class ARCNMasterColumnChangedEventArgs : ARCNEventArgs
    {
        private string myColumnName;

        internal ARCNMasterColumnChangedEventArgs(string columnName, ARCNEntity cn, DBSetting dbSetting)
            : base(cn, dbSetting)
        {
            this.myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
    }

    [Serializable]
    public class ARCNNewDetailEventArgs : ARCNEventArgs
    {
        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal ARCNNewDetailEventArgs(ARCNEntity cn, DataRow detailRow, DBSetting dbSetting)
            : base(cn, dbSetting)
        {
            this.myDetailRow = detailRow;
            this.myDBSetting = dbSetting;
        }

        public ARCNDetailRecord CurrentDetailRecord
        {
            // The detail row given to the constructor is wrapped anew on each read.
            get { return new ARCNDetailRecord(myDBSetting, this.myDetailRow); }
        }
    }

    [Serializable]
    public class ARCNDetailColumnChangedEventArgs : ARCNEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal ARCNDetailColumnChangedEventArgs(string columnName, ARCNEntity cn, DataRow detailRow, DBSetting dbSetting)
            : base(cn, dbSetting)
        {
            this.myColumnName = columnName;
            this.myDetailRow = detailRow;
            this.myDBSetting = dbSetting;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public ARCNDetailRecord CurrentDetailRecord
        {
            // A fresh wrapper is built over the same detail row each time.
            get { return new ARCNDetailRecord(myDBSetting, this.myDetailRow); }
        }
    }
}
