/*
 * Wraps one row of a tax type table as a typed record, then adds an editable entity that ties that
 * row to a command object, a script object and the table's column change events. When TaxRate or
 * IsZeroRate changes, the entity forces the rate to zero for zero-rated rows and then passes every
 * unsuppressed column change to the script's OnColumnChanged method. Saving goes through the
 * command, and SetLastUpdate sets the LastUpdate counter one above the last saved value. The event
 * argument classes expose the record and the database setting, and the before-save and
 * before-delete variants carry an abort flag and an error message.
 */
using System;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.GeneralMaint.TaxType;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    /// <summary>
    /// Each property reads or writes one named column of the wrapped row as an untyped object, so
    /// callers convert values themselves.
    /// </summary>
    public class TaxTypeRecord : BaseRecord
    {
        internal TaxTypeRecord(DataRow row)
            : base(row)
        {
        }

        public object TaxType { get { return myRow["TaxType"]; } set { myRow["TaxType"] = value; } }
        public object Description { get { return myRow["Description"]; } set { myRow["Description"] = value; } }
        public object TaxRate { get { return myRow["TaxRate"]; } set { myRow["TaxRate"] = value; } }
        public object IsActive { get { return myRow["IsActive"]; } set { myRow["IsActive"] = value; } }
        public object IsDefault { get { return myRow["IsDefault"]; } set { myRow["IsDefault"] = value; } }
        public object TaxTypeCategory { get { return myRow["TaxTypeCategory"]; } set { myRow["TaxTypeCategory"] = value; } }
        public object TaxAccNo { get { return myRow["TaxAccNo"]; } set { myRow["TaxAccNo"] = value; } }
        public object IRASTaxCode { get { return myRow["IRASTaxCode"]; } set { myRow["IRASTaxCode"] = value; } }
        public object SupplyPurchase { get { return myRow["SupplyPurchase"]; } set { myRow["SupplyPurchase"] = value; } }
        public object IsZeroRate { get { return myRow["IsZeroRate"]; } set { myRow["IsZeroRate"] = value; } }
        public object UseTrxTaxAccNo { get { return myRow["UseTrxTaxAccNo"]; } set { myRow["UseTrxTaxAccNo"] = value; } }
    }

    public class TaxTypeEntity : TaxTypeRecord
    {
        private TaxTypeCommand myCommand;
        internal DataTable myDataTable;
        private int myLastUpdate;
        internal ScriptObject myScriptObject;
        /// <summary>
        /// A counter rather than a bool, so Disable and Enable calls can nest; change handling
        /// resumes only once every disable has been matched by an enable.
        /// </summary>
        private int myDisableColumnChangedCounter;

        /// <summary>
        /// The record wraps dt.Rows[0], so the table must hold at least one row, or the base call
        /// throws. The handler is attached to the whole table, so a change in any of its rows fires
        /// it.
        /// </summary>
        public TaxTypeEntity(TaxTypeCommand cmd, DataTable dt)
            : base(dt.Rows[0])
        {
            myCommand = cmd;
            myDataTable = dt;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "TaxType");
            // Keeps the counter as loaded; SetLastUpdate writes the last saved value plus one
            // (loaded 7 gives 8), however many times it is called before a save.
            myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);

            TaxTypeTable.ColumnChanged += new DataColumnChangeEventHandler(TaxTypeTable_ColumnChanged);
        }

        public void DisableColumnChanged()
        {
            myDisableColumnChangedCounter++;
        }

        public void EnableColumnChanged()
        {
            // This guard keeps the counter from going below zero when Enable is called more often
            // than Disable.
            if (myDisableColumnChangedCounter > 0)
                myDisableColumnChangedCounter--;
        }

        public bool IsColumnChangedDisable()
        {
            return myDisableColumnChangedCounter > 0;
        }

        void TaxTypeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;

            if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 ||
                string.Compare(e.Column.ColumnName, "IsZeroRate", true) == 0)
            {
                // Writing TaxRate below raises ColumnChanged again; disabling first keeps that
                // nested event from re-entering this block and from reaching the script a second
                // time.
                DisableColumnChanged();
                try
                {
                    // For example, setting IsZeroRate to true on a row with TaxRate 7 resets
                    // TaxRate to 0, and setting TaxRate to 5 on a row that is already zero-rated
                    // also resets it to 0.
                    if (CYDETOR.Data.Convert.TextToBoolean(e.Row["IsZeroRate"]))
                    {
                        e.Row["TaxRate"] = 0;
                        e.Row.EndEdit();
                    }
                }
                finally
                {
                    EnableColumnChanged();
                }
            }            

            // This is reached for all unsuppressed column changes, including TaxRate and
            // IsZeroRate after the zero-rate rule has run.
            TaxTypeColumnChangedEventArgs args = new TaxTypeColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new Object[] { args });
        }

        internal void SetLastUpdate()
        {
            // A newly added row has no Original version, so the value loaded in the constructor is
            // used instead.
            if (myRow.HasVersion(DataRowVersion.Original))
                myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
            myRow["LastUpdate"] = myLastUpdate + 1;
        }

        public void Save()
        {
            myCommand.SaveTaxType(this);
        }

        /// <summary>
        /// This is true when at least one TaxTrans row refers to this tax type; the type value is
        /// passed as a query parameter.
        /// </summary>
        public bool HasTaxTrans()
        {
            return (int)myCommand.DBSetting.ExecuteScalar("Select Count(*) From TaxTrans Where TaxType = ?",
                new object[] { this.TaxType }) > 0;
        }

        public DataTable TaxTypeTable { get { return myDataTable; } }
        public TaxTypeCommand Command { get { return myCommand; } }
        public ScriptObject ScriptObject { get { return myScriptObject; } }
        /// <summary>
        /// This is true when any row in the table has pending changes, not only the wrapped row.
        /// </summary>
        public bool IsModified { get { return myDataTable.GetChanges() != null; } }
        public DataRow Row { get { return myRow; } }
    }

    public class TaxTypeEventArgs
    {
        protected TaxTypeEntity myEntity;

        internal TaxTypeEventArgs(TaxTypeEntity entity)
        {
            myEntity = entity;
        }

        public TaxTypeRecord MasterRecord
        {
            get { return (TaxTypeRecord)myEntity; }
        }

        public DBSetting DBSetting
        {
            get { return myEntity.Command.DBSetting; }
        }
    }

    public class TaxTypeColumnChangedEventArgs : TaxTypeEventArgs
    {
        private string myColumnName;

        internal TaxTypeColumnChangedEventArgs(string columnName, TaxTypeEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName { get { return myColumnName; } }
    }

    public class TaxTypeBeforeSaveEventArgs : TaxTypeEventArgs
    {
        /// <summary>
        /// AbortSave sets this flag; it is internal, so only code in this assembly reads it.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal TaxTypeBeforeSaveEventArgs(TaxTypeEntity entity)
            : base(entity)
        {
        }

        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    public class TaxTypeBeforeDeleteEventArgs : TaxTypeEventArgs
    {
        /// <summary>
        /// AbortDelete sets this flag; like the save variant, it is visible only inside this
        /// assembly.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal TaxTypeBeforeDeleteEventArgs(TaxTypeEntity entity)
            : base(entity)
        {
        }

        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }
}
