/*
 * Event argument types passed around saving, deleting and master-column edits of a debtor. Each
 * holds a DebtorEntity and a DBSetting, both given by an internal constructor. Each exposes the
 * debtor through MasterRecord, which wraps the first row of the debtor table and the first row of
 * the GL master table. The before-save and before-delete variants add an error message and an
 * abort method that only raises an internal flag. Nothing in these classes reads that flag back.
 */
using System;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /*
     * For beforesave, bfter save event
     */
    [Serializable]
    public class DebtorEventArgs
    {
        #region private variable
        private DebtorEntity myDebtor;
        private DBSetting myDBSetting;
        #endregion private variable

        #region Constructors
        internal DebtorEventArgs(DebtorEntity debtor, DBSetting dbSetting)
        {
            myDebtor = debtor;
            myDBSetting = dbSetting;
        }
        #endregion Constructors

        #region Public Properties
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Builds a new DebtorRecord on every read, so two reads give two wrappers over the same
        /// pair of rows. Both DebtorTable and GLMastTable need at least one row; if either is
        /// empty, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public DebtorRecord MasterRecord
        {
            get
            {
                return new DebtorRecord(myDBSetting, myDebtor.DebtorTable.Rows[0], myDebtor.GLMastTable.Rows[0]);
            }
        }
        #endregion Public Properties
    }

    [Serializable]
    public class DebtorBeforeSaveEventArgs : DebtorEventArgs
    {
        #region private variable
        /// <summary>
        /// Internal, so only code in this assembly can see it. AbortSave sets it to true and
        /// nothing here resets it, so an aborted instance stays aborted.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty rather than null, so reading ErrorMessage before any handler sets it gives
        /// an empty string.
        /// </summary>
        private string myErrorMessage = "";
        #endregion private variable

        #region Constructors
        internal DebtorBeforeSaveEventArgs(DebtorEntity debtor, DBSetting dbSetting)
            : base(debtor, dbSetting)
        {  
        }
        #endregion Constructors

        #region Public Properties
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
        #endregion Public Properties

        #region Public Methods
        public void AbortSave()
        {
            myAbort = true;

        }
        #endregion Public Methods
    }

    [Serializable]
    public class DebtorBeforeDeleteEventArgs : DebtorEventArgs
    {
        #region private variable
        internal bool myAbort = false;
        private string myErrorMessage = "";
        #endregion private variable

        #region Constructors
        internal DebtorBeforeDeleteEventArgs(DebtorEntity debtor, DBSetting dbSetting)
            : base(debtor, dbSetting)
        {
        }
        #endregion Constructors

        #region Public Properties
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The same one-way flag as AbortSave, applied to this class's own myAbort field.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;

        }
        #endregion Public Methods
    }

    /// <summary>
    /// Does not derive from DebtorEventArgs, so it keeps its own DBSetting and entity, plus the
    /// name of the changed column. Its constructor takes the DBSetting first.
    /// </summary>
    [Serializable]
    public class DebtorMasterColumnChangedEventArgs
    {
        #region private variable
        private string myColumnName;
        private DebtorEntity myDebtor;
        private DBSetting myDBSetting;
        #endregion private variable

        #region Constructors
        internal DebtorMasterColumnChangedEventArgs(DBSetting dbSetting, string columnName, DebtorEntity debtor)
        {
            myColumnName = columnName;
            myDebtor = debtor;
            myDBSetting = dbSetting;
        }
        #endregion Constructors

        #region Public Properties
        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public DebtorRecord MasterRecord
        {
            get
            {
                // Same first-row wrapping as DebtorEventArgs.MasterRecord, with the same need for
                // a row in each table.
                return new DebtorRecord(myDBSetting, myDebtor.DebtorTable.Rows[0], myDebtor.GLMastTable.Rows[0]);
            }
        }
        #endregion Public Properties
    }
}
