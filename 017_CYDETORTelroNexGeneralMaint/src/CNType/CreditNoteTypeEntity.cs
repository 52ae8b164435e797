/*
 * Wraps the single row of a loaded credit note type DataSet. It adds a per-record script object,
 * change tracking, and a Save that goes back through the owning command. Column changes on the
 * table are forwarded to the script's OnColumnChanged hook once the entity exists.
 */
namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    using System;
    using System.Data;

    public class CreditNoteTypeEntity : CreditNoteTypeRecord
    {
        private CreditNoteTypeCommand myCommand;
        internal DataSet myDataSet;
        /// <summary>
        /// LastUpdate as loaded; SetLastUpdate writes this plus one into the row, so repeated calls
        /// write the same value rather than keep increasing it.
        /// </summary>
        private int myLastUpdate;
        internal CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Takes the first row of the first table, so the dataset must hold at least one row; the
        /// command methods check this before constructing.
        /// </summary>
        public CreditNoteTypeEntity(CreditNoteTypeCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0])
        {
            this.myCommand = cmd;
            this.myDataSet = ds;
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(cmd.DBSetting, "CNType");
            this.myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(this.myRow["LastUpdate"]);
            this.CreditNoteTypeTable.ColumnChanged += new DataColumnChangeEventHandler(this.CreditNoteTypeTable_ColumnChanged);
        }

        internal void SetLastUpdate()
        {
            this.myRow["LastUpdate"] = this.myLastUpdate + 1;
        }

        private void CreditNoteTypeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            CYDETOR.TelroNex.GeneralMaint.CNType.CreditNoteTypeColumnChangedEventArgs args = new CYDETOR.TelroNex.GeneralMaint.CNType.CreditNoteTypeColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }

        public void Save()
        {
            this.myCommand.SaveCreditNoteType(this);
        }

        public DataTable CreditNoteTypeTable
        {
            get
            {
                return this.myDataSet.Tables[0];
            }
        }

        public CreditNoteTypeCommand Command
        {
            get
            {
                return this.myCommand;
            }
        }

        public CYDETOR.TelroNex.Scripting.ScriptObject ScriptObject
        {
            get
            {
                return this.myScriptObject;
            }
        }

        public bool IsModified
        {
            get
            {
                // True whenever the dataset has any pending change, including the LastUpdate bump
                // made by GetCreditNoteType.
                return (this.myDataSet.GetChanges() != null);
            }
        }

        public DataRow Row
        {
            get
            {
                return this.myRow;
            }
        }
    }
}
