/*
 * Defines the argument objects passed to handlers of cash purchase document events: save, delete,
 * edit, master column change and new detail. Each one holds the CashPurchase it was built for and
 * builds views of it on demand, so a handler sees the document's state at the moment it reads a
 * property. The before-save and before-delete arguments let a handler veto the operation by
 * setting an internal abort flag and an error message. The before-edit and before-new-detail
 * arguments expose a Cancel flag instead.
 */
using System;
using CYDETOR.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    #region Event Args

    #region Base Event Args

    [Serializable()]
    public class CashPurchaseEventArgs
    {
        CashPurchase myCashPurchase;

        internal CashPurchaseEventArgs(CashPurchase doc)
        {
            myCashPurchase = doc;
        }

        public DBSetting DBSetting { get { return myCashPurchase.CashPurchaseCommand.DBSetting; } }
        /// <summary>
        /// Builds a new record on each read, and that record snapshots the valid detail rows when
        /// it is built, so read it again after details change.
        /// </summary>
        public CashPurchaseRecord MasterRecord { get { return new CashPurchaseRecord(myCashPurchase); } }
    }

    #endregion

    #region Document Event Args

    [Serializable()]
    public class CashPurchaseBeforeSaveEventArgs : CashPurchaseEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Handlers outside this assembly can only set this flag, through AbortSave, and can never
        /// clear it.
        /// </summary>
        internal Boolean myAbort;
        private String myErrorMessage = "";

        internal CashPurchaseBeforeSaveEventArgs(CashPurchase doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Hides the base DBSetting. Through this type it returns the setting passed to the
        /// constructor, while through a CashPurchaseEventArgs reference it returns the command's
        /// setting.
        /// </summary>
        public DBSetting DBSetting { get { return myDBSetting; } }
        public String ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        public void AbortSave() { myAbort = true; }
    }

    [Serializable()]
    public class CashPurchaseOnSaveEventArgs : CashPurchaseEventArgs
    {
        private DBSetting myDBSetting;

        internal CashPurchaseOnSaveEventArgs(CashPurchase doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    [Serializable()]
    public class CashPurchaseBeforeEditEventArgs : CashPurchaseEventArgs
    {
        /// <summary>
        /// This field is internal, yet the public Cancel property can also write it, so a handler
        /// can both set and reset it.
        /// </summary>
        internal Boolean myCancel;

        internal CashPurchaseBeforeEditEventArgs(CashPurchase doc)
            : base(doc)
        {
        }

        public Boolean Cancel { get { return myCancel; } set { myCancel = value; } }
    }

    [Serializable()]
    public class CashPurchaseBeforeDeleteEventArgs : CashPurchaseEventArgs
    {
        private DBSetting myDBSetting;
        internal Boolean myAbort;
        private String myErrorMessage = "";

        internal CashPurchaseBeforeDeleteEventArgs(CashPurchase doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public String ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        /// <summary>
        /// Like AbortSave, this marks the delete for abort. ErrorMessage starts empty and stays
        /// empty unless a handler sets it.
        /// </summary>
        public void AbortDelete() { myAbort = true;}
    }

    [Serializable()]
    public class CashPurchaseOnDeleteEventArgs : CashPurchaseEventArgs
    {
        private DBSetting myDBSetting;
        
        internal CashPurchaseOnDeleteEventArgs(CashPurchase doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    #endregion

    #region Master Event Args

    /// <summary>
    /// Stands alone instead of deriving from CashPurchaseEventArgs, so it repeats the record and
    /// DBSetting accessors and adds the name of the changed master column.
    /// </summary>
    [Serializable()]
    public class CashPurchaseMasterColumnChangedEventArgs
    {
        CashPurchase myCashPurchase;
        String myColumnName;

        internal CashPurchaseMasterColumnChangedEventArgs(String columnName, CashPurchase doc)
        {
            myColumnName = columnName;
            myCashPurchase = doc;
        }

        public String ChangedColumnName { get { return myColumnName; } }
        public CashPurchaseRecord MasterRecord { get { return new CashPurchaseRecord(myCashPurchase); } }
        public DBSetting DBSetting { get { return myCashPurchase.Command.DBSetting; } }
    }

    #endregion

    #region Detail Event Args

    [Serializable()]
    public class CashPurchaseBeforeNewDetailEventArgs
    {
        CashPurchase myCashPurchase;
        private Boolean myCancel;

        internal CashPurchaseBeforeNewDetailEventArgs(CashPurchase doc)
        {
            myCashPurchase = doc;
        }

        public DBSetting DBSetting { get { return myCashPurchase.CashPurchaseCommand.DBSetting; } }
        public CashPurchaseRecord MasterRecord { get { return new CashPurchaseRecord(myCashPurchase); } }
        /// <summary>
        /// Here Cancel has a private backing field, unlike the before-edit arguments, so only this
        /// property reads or changes it.
        /// </summary>
        public Boolean Cancel { get { return myCancel; } set { myCancel = value; } }
    }

    #endregion

    #endregion
}
