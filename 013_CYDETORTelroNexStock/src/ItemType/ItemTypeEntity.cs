/*
 * Wraps the first row of a DataSet's first table as an item type record and ties it to a command
 * that saves it and to a script object. Any column change in that table is passed to the script's
 * OnColumnChanged method. SetLastUpdate keeps the LastUpdate version counter in step before a
 * save. The event-argument classes give handlers the record and the database setting. The
 * before-save and before-delete arguments also hold an error message and an internal abort flag
 * that handlers can set.
 */
using CYDETOR.TelroNex.Scripting;
using System;
using System.Data;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    public class ItemTypeEntity : ItemTypeRecord
    {
        private ItemTypeCommand myCommand;
        internal DataSet myDataSet;
        private int myLastUpdate;

        internal ScriptObject myScriptObject;
        /// <summary>
        /// The DataSet must hold at least one table with at least one row, because the base record
        /// is built from row 0 and indexing an empty table throws.
        /// </summary>
        public ItemTypeEntity(ItemTypeCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "ItemType");
            // LastUpdate is read here; the value written by SetLastUpdate is one more than the
            // last saved version, however often it is called before a save.
            myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
            // The handler fires for a change in any row of table 0, not only this record's row,
            // and the table keeps a reference to this entity through it.
            ItemTypeTable.ColumnChanged += new DataColumnChangeEventHandler(ItemTypeTable_ColumnChanged);
        }
        #region ColumnChanged
        void ItemTypeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            ItemTypeColumnChangedEventArgs c = new ItemTypeColumnChangedEventArgs(e.Column.ColumnName, this);
            // The method is looked up by name with a single parameter of the arguments' runtime
            // type, ItemTypeColumnChangedEventArgs.
            ScriptObject.RunMethod("OnColumnChanged", new System.Type[] { c.GetType() }, new object[] { c });
        }
        #endregion
        #region Save


        public void Save()
        {
            myCommand.SaveItemType(this);
        }
        #endregion

        /// <summary>
        /// A loaded or accepted row has an Original version, so the baseline is re-read from it: an
        /// original of 5 writes 6 however often this runs. A newly added row has none, so the
        /// constructor's value plus one is written.
        /// </summary>
        internal void SetLastUpdate()
        {
            if (myRow.HasVersion(DataRowVersion.Original))
                myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
            myRow["LastUpdate"] = myLastUpdate + 1;
        }

        public DataTable ItemTypeTable
        {
            get { return myDataSet.Tables[0]; }
        }
        public ItemTypeCommand Command
        {
            get { return myCommand; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        public bool IsModified
        {
            // GetChanges returns null when no row in any table of the DataSet has pending changes,
            // so any edit, addition or deletion makes this true.
            get { return myDataSet.GetChanges() != null; }
        }

        internal DataRow Row
        {
            get { return myRow; }
        }
    }
    public class ItemTypeEventArgs
    {
        protected ItemTypeEntity myEntity;
        internal ItemTypeEventArgs(ItemTypeEntity entity)
        {
            myEntity = entity;
        }
        public ItemTypeRecord MasterRecord { get { return myEntity; } }

        public CYDETOR.Data.DBSetting DBSetting { get { return myEntity.Command.DBSetting; } }
    }
    public class ItemTypeColumnChangedEventArgs : ItemTypeEventArgs
    {
        private string myColumnName;
        internal ItemTypeColumnChangedEventArgs(string columnName, ItemTypeEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }
        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
    }
    public class ItemTypeBeforeSaveEventArgs : ItemTypeEventArgs
    {
        internal ItemTypeBeforeSaveEventArgs(ItemTypeEntity entity) : base(entity) { }
        /// <summary>
        /// Set only through AbortSave; the message defaults to an empty string.
        /// </summary>
        internal bool myAbort;
        private string myErrorMessage = "";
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
    public class ItemTypeBeforeDeleteEventArgs : ItemTypeEventArgs
    {
        internal ItemTypeBeforeDeleteEventArgs(ItemTypeEntity entity) : base(entity) { }
        internal bool myAbort;
        private string myErrorMessage = "";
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
}
