/*
 * Wraps one creditor type row in an entity that holds its DataSet, the command that loaded it and
 * a script object for the CreditorType scripts. The event argument classes that carry the entity
 * to those scripts are defined here too. The entity passes every column change in its table to the
 * script's OnColumnChanged and saves through the command. The command reads the Before event
 * arguments' ErrorMessage and abort flag to decide whether to go on.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    public class CreditorTypeEntity : CreditorTypeRecord
    {
        internal DataSet myDataSet;
        internal ScriptObject myScriptObject;

        private int myLastUpdate;
        private CreditorTypeCommand myCommand;

        /// <summary>
        /// The DataSet's first table must have at least one row, and that first row becomes the
        /// record. LastUpdate is read before the ColumnChanged handler is attached, so only later
        /// changes, including SetLastUpdate, reach the script.
        /// </summary>
        public CreditorTypeEntity(CreditorTypeCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "CreditorType");

            myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);

            CreditorTypeTable.ColumnChanged += new DataColumnChangeEventHandler(CreditorTypeTable_ColumnChanged);
        }
        public CreditorTypeCommand Command
        {
            get { return myCommand; }
        }
        public DataTable CreditorTypeTable
        {
            get { return myDataSet.Tables[0]; }
        }
        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }
        public DataRow Row
        {
            get { return myRow; }
        }
        /// <summary>
        /// True when the DataSet has any added, changed or deleted row. An entity returned by
        /// GetCreditorType is already modified because of SetLastUpdate.
        /// </summary>
        public bool IsModified
        {
            get { return myDataSet.GetChanges() != null; }
        }
        /// <summary>
        /// This always sets the value loaded at construction plus one, so two calls on a loaded 5
        /// still give 6. The write marks the row Modified.
        /// </summary>
        internal void SetLastUpdate()
        {
            myRow["LastUpdate"] = myLastUpdate + 1;
        }

        private void CreditorTypeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            CreditorTypeColumnChangedEventArgs e2 = new CreditorTypeColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnColumnChanged", new Type[] { e2.GetType() }, new object[] { e2 });
        }
        public void Save() { myCommand.SaveCreditorType(this); }
    }
    public class CreditorTypeEventArgs
    {
        protected CreditorTypeEntity myEntity;
        internal CreditorTypeEventArgs(CreditorTypeEntity entity)
        {
            myEntity = entity;
        }
        /// <summary>
        /// Scripts see the entity only through its record type.
        /// </summary>
        public CreditorTypeRecord MasterRecord { get { return myEntity; } }
        public DBSetting DBSetting { get { return myEntity.Command.DBSetting; } }
    }
    public class CreditorTypeColumnChangedEventArgs : CreditorTypeEventArgs
    {
        string myColumnName;
        internal CreditorTypeColumnChangedEventArgs(string columnName, CreditorTypeEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }
        public string ChangedColumnName { get { return myColumnName; } }
    }
    public class CreditorTypeBeforeSaveEventArgs : CreditorTypeEventArgs
    {
        /// <summary>
        /// This flag is internal, so only the command reads it, and scripts set it through
        /// AbortSave.
        /// </summary>
        internal bool myAbort = false;
        internal CreditorTypeBeforeSaveEventArgs(CreditorTypeEntity entity) : base(entity)
        {
        }
        private string myErrorMessage = "";
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        public void AbortSave()
        {
            myAbort = true;
        }
    }
    public class CreditorTypeBeforeDeleteEventArgs : CreditorTypeEventArgs
    {
        internal bool myAbort = false;
        internal CreditorTypeBeforeDeleteEventArgs(CreditorTypeEntity entity) : base(entity)
        {
        }
        private string myErrorMessage = "";
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        public void AbortDelete()
        {
            myAbort = true;
        }
    }
}
