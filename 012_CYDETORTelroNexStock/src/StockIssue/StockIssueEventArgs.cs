/*
 * Defines the argument objects passed to stock issue event handlers for saving, deleting, column
 * changes, new and deleted details, detail recalculation and item quantity validation. Most of
 * them wrap the StockIssue document and build a fresh StockIssueRecord on every MasterRecord read.
 * The before-save and before-delete arguments let a handler veto the operation through an internal
 * abort flag plus an error message.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    #region Document Level Events
    [Serializable]
    public class StockIssueEventArgs
    {
        /// <summary>
        /// MasterRecord and DBSetting read through this document on each access.
        /// </summary>
        private StockIssue myStock;

        internal StockIssueEventArgs(StockIssue doc)
        {
            myStock = doc;
        }
        public DBSetting DBSetting
        {
            get { return myStock.Command.DBSetting; }
        }
        public StockIssueRecord MasterRecord
        {
            // A new record is built on each read from master row 0 and the current valid detail
            // rows, so two reads can see different detail lists if details change between them.
            get { return new StockIssueRecord(myStock); }
        }
    }
    #endregion
    #region Save Events
    [Serializable]
    public class StockIssueBeforeSaveEventArgs : StockIssueEventArgs
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Internal, so only the document code reads it. AbortSave is the only public way to set
        /// it, and nothing here resets it to false.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts as an empty string, so a handler that aborts without setting a message leaves it
        /// empty.
        /// </summary>
        string myErrorMessage = "";

        internal StockIssueBeforeSaveEventArgs(StockIssue doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        /// <summary>
        /// Returns the setting passed at construction and hides the base property, which reads the
        /// command's setting instead.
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
        public void AbortSave()
        {
            myAbort = true;
        }
    }
    [Serializable]
    public class StockIssueOnSaveEventArgs : StockIssueEventArgs
    {
        DBSetting myDBSetting;

        internal StockIssueOnSaveEventArgs(StockIssue doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
    #endregion
    #region Delete Events
    [Serializable]
    public class StockIssueBeforeDeleteEventArgs : StockIssueEventArgs
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Uses the same veto pattern as the before-save arguments: AbortDelete sets this flag, and
        /// ErrorMessage carries the reason.
        /// </summary>
        internal bool myAbort = false;
        string myErrorMessage = "";

        internal StockIssueBeforeDeleteEventArgs(StockIssue doc, DBSetting dbSetting)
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
        public void AbortDelete()
        {
            myAbort = true;
        }
    }
    [Serializable]
    public class StockIssueOnDeleteEventArgs : StockIssueEventArgs
    {
        DBSetting myDBSetting;
        internal StockIssueOnDeleteEventArgs(StockIssue doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
    #endregion
    #region Master Column Changed Events
    [Serializable]
    public class StockIssueMasterColumnChangedEventArgs
    {
        private string myColumnName;
        private StockIssue myStock;

        internal StockIssueMasterColumnChangedEventArgs(string columnName, StockIssue doc)
        {
            myColumnName = columnName;
            myStock = doc;
        }
        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
        public StockIssueRecord MasterRecord
        {
            get { return new StockIssueRecord(myStock); }
        }

        #region Misc Property
        public DBSetting DBSetting
        {
            // Reads the command's myDBSetting field directly rather than its DBSetting property.
            get { return myStock.Command.myDBSetting; }
        }
        #endregion
    }
    #endregion
    #region Detail New Events
    [Serializable]
    public class StockIssueNewDetailEventArgs
    {
        private DataRow myDetailRow;
        private StockIssue myStock;

        internal StockIssueNewDetailEventArgs(StockIssue doc, DataRow detailRow)
        {
            myStock = doc;
            myDetailRow = detailRow;
        }
        public StockIssueRecord MasterRecord
        {
            get { return new StockIssueRecord(myStock); }
        }
        public StockIssueDetailRecord CurrentDetailRecord
        {
            // Wraps the stored detail row in a new record on each read, using the document
            // command's database setting.
            get { return new StockIssueDetailRecord(myStock.Command.DBSetting, myDetailRow); }
        }
        #region Misc Property
        public DBSetting DBSetting
        {
            get { return myStock.Command.myDBSetting; }
        }
        #endregion
    }
    #endregion
    #region Detail Delete (Deleting & Deleted) Events
    [Serializable]
    public class StockIssueDetailDeletingEventArgs : StockIssueNewDetailEventArgs
    {
        internal StockIssueDetailDeletingEventArgs(StockIssue doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }
    [Serializable]
    public class StockIssueDetailDeletedEventArgs : StockIssueEventArgs
    {
        internal StockIssueDetailDeletedEventArgs(StockIssue doc)
            : base(doc)
        {
        }
    }
    #endregion
    #region Detail Column Changed Events
    [Serializable]
    public class StockIssueDetailColumnChangedEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private StockIssue myStock;

        internal StockIssueDetailColumnChangedEventArgs(string columnName, StockIssue doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myStock = doc;
            myDetailRow = detailRow;
        }
        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
        public StockIssueRecord MasterRecord
        {
            get { return new StockIssueRecord(myStock); }
        }
        /// <summary>
        /// Among these argument types, only this one exposes the StockIssue document itself.
        /// </summary>
        public StockIssue StockIssue
        {
            get { return myStock; }
        }
        public StockIssueDetailRecord CurrentDetailRecord
        {
            get { return new StockIssueDetailRecord(myStock.Command.DBSetting, myDetailRow); }
        }

        #region Misc Property
        public DBSetting DBSetting
        {
            get { return myStock.Command.myDBSetting; }
        }
        #endregion
    }
    #endregion
    #region RecalculateDetail Event
    [Serializable]
    public class StockIssueRecalculateDetailEventArgs
    {
        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal StockIssueRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }
        public StockIssueDetailRecord CurrentDetailRecord
        {
            get { return new StockIssueDetailRecord(myDBSetting, myDetailRow); }
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
    #endregion
    #region ValidateStock Event
    [Serializable]
    public class StockIssueValidateItemQtyEventArgs : StockIssueEventArgs
    {
        /// <summary>
        /// Starts false and is exposed for handlers to set.
        /// </summary>
        bool myHandled = false;

        internal StockIssueValidateItemQtyEventArgs(StockIssue doc)
            : base(doc)
        {
        }
        public bool Handled
        {
            get { return myHandled; }
            set { myHandled = value; }
        }
    }
    #endregion
}
