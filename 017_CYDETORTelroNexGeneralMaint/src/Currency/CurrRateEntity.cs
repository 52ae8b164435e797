/*
 * Wraps a single CurrRate row for callers and scripts. CurrRateRecord exposes the five columns as
 * untyped properties over the row, and CurrRateEntity adds the owning command, the DataSet and a
 * "CurrRate" script object, forwarding column changes to that script. The event-argument classes
 * are what the command passes to the script hooks; the before-save and before-delete ones carry an
 * error message and an abort flag that the command checks before writing.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    public class CurrRateRecord : BaseRecord
    {
        internal CurrRateRecord(DataRow row) : base(row) { }

        /// <summary>
        /// Properties return and accept object, so a column may hold DBNull and callers must
        /// convert values themselves.
        /// </summary>
        public object CurrencyCode
        {
            get { return myRow["CurrencyCode"]; }
            set { myRow["CurrencyCode"] = value; }
        }


        public object FromDate
        {
            get { return myRow["FromDate"]; }
            set { myRow["FromDate"] = value; }
        }

        
        public object ToDate
        {
            get { return myRow["ToDate"]; }
            set { myRow["ToDate"] = value; }
        }

        
        public object BankBuyRate
        {
            get { return myRow["BankBuyRate"]; }
            set { myRow["BankBuyRate"] = value; }
        }

        
        public object BankSellRate
        {
            get { return myRow["BankSellRate"]; }
            set { myRow["BankSellRate"] = value; }
        }
    }

    public class CurrRateEntity : CurrRateRecord
    {
        private CurrRateCommand myCommand;
        internal DataSet myDataSet;
        internal ScriptObject myScriptObject;

        /// <summary>
        /// Always binds to the first row of the first table, so the DataSet must hold at least one
        /// row. A new script object is created per entity.
        /// </summary>
        public CurrRateEntity(CurrRateCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0]) 
        {
            myCommand = cmd;
            myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "CurrRate");
            // Every column change on the table, from code or a script, runs the script's
            // OnColumnChanged with the column name.
            CurrRateTable.ColumnChanged += new DataColumnChangeEventHandler(CurrRateTable_ColumnChanged);
        }

        private void CurrRateTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            CurrRateColumnChangedEventArgs args = new CurrRateColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        public void Save()
        {
            myCommand.SaveCurrRate(this);
        }

        public DataTable CurrRateTable { get { return myDataSet.Tables[0]; } }

        public CurrRateCommand Command { get { return myCommand; } }

        public ScriptObject ScriptObject { get { return myScriptObject; } }

        /// <summary>
        /// True while the DataSet has any pending changes, including a newly added row that has not
        /// been saved.
        /// </summary>
        public bool IsModified { get { return myDataSet.GetChanges() != null; } }

        public DataRow Row { get { return myRow; } }
    }

    public class CurrRateEventArgs
    {
        protected CurrRateEntity myEntity;

        internal CurrRateEventArgs(CurrRateEntity entity)
        {
            myEntity = entity;
        }

        /// <summary>
        /// Scripts see the entity only as a record, which gives access to the column values.
        /// </summary>
        public CurrRateRecord MasterRecord { get { return myEntity; } }

        public DBSetting DBSetting { get { return myEntity.Command.DBSetting; } }
    }

    public class CurrRateColumnChangedEventArgs : CurrRateEventArgs
    {
        private string myColumnName;

        internal CurrRateColumnChangedEventArgs(string columnName, CurrRateEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName { get { return myColumnName; } }
    }

    public class CurrRateBeforeSaveEventArgs : CurrRateEventArgs
    {
        /// <summary>
        /// Internal so that only the command reads it; scripts set it through AbortSave. An empty
        /// ErrorMessage together with this flag makes the command throw with no text.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";
        internal CurrRateBeforeSaveEventArgs(CurrRateEntity entity)
            : base(entity)
        { 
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

    public class CurrRateBeforeDeleteEventArgs : CurrRateEventArgs
    {
        /// <summary>
        /// Read by DeleteCurrRate after BeforeDelete runs; set by scripts through AbortDelete.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage="";
        internal CurrRateBeforeDeleteEventArgs(CurrRateEntity entity)
            : base(entity)
        { 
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
}
