/*
 * Holds one tax document's dataset, made up of its TaxDocNo header and TaxDocNoDtl rows, together
 * with the command that built it and whether it is new or being edited. Save hands the entity back
 * to that command, whose SaveTaxDocument reads myDataSet and myAction directly.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;


namespace CYDETOR.TelroNex.GeneralMaint.TaxDocument
{
    public class TaxDocumentEntity
    {
        private TaxDocumentCommand myCommand;
        internal DataSet myDataSet;

        internal Action myAction;

        public TaxDocumentEntity(TaxDocumentCommand cmd, DataSet ds, Action action)
        {
            myCommand = cmd;
            myDataSet = ds;
            myAction = action;
        }

        public void Save()
        {
            myCommand.SaveTaxDocument(this);
        }

        public TaxDocumentCommand Command
        {
            get { return myCommand; }
        }

        public Action Action
        {
            get { return myAction; }
        }

        public int UsedCount
        {
            // Read from the first and only header row; VoidCount below works the same way.
            get { return CYDETOR.Data.Convert.ToInt32(myDataSet.Tables["TaxDocNo"].Rows[0]["UseCount"]); }
        }

        public int VoidCount
        {
            get { return CYDETOR.Data.Convert.ToInt32(myDataSet.Tables["TaxDocNo"].Rows[0]["VoidCount"]); }
        }

        public DataTable TaxDocumentTable
        {
            get { return myDataSet.Tables["TaxDocNo"]; }
        }

        public DataTable TaxDocumentDtlTable
        {
            get { return myDataSet.Tables["TaxDocNoDtl"]; }
        }
    }
}
