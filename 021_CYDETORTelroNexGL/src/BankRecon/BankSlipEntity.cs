/*
 * Wraps one bank slip held in a DataSet: the first row of "Master" is the slip header, and
 * "Detail" holds its bank transaction lines. Construction records the header's DocNo and a copy of
 * the detail table, so later code can compare against the state before editing. For a new slip it
 * also fetches a "KS" document number based on the header's DocDate. HasChange inspects the row
 * states of the header and detail rows. Save checks the detail lines and then passes the entity to
 * BankSlipCommand.SaveData.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonAccounting;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public class BankSlipEntity
	{
		private BankSlipCommand myBankSlipCmd;
		private DataSet myDs;
		private BankSlipCommand.Action myAction;
        private DataRow myRow;
        private string myNextPossibleDocNo;
        private object myBankAccDesc;
        private object mySearchFromDate;
        private bool mySearchIsIncludeOtherBankSlip;
        private DataTable myDetailTableBeforeEdit;
        private string myOriginalDocNo;

        public BankSlipEntity(BankSlipCommand command, DataSet ds, BankSlipCommand.Action action)
        {
            myBankSlipCmd = command;
            myDs = ds;
            myAction = action;

            // Master must contain at least one row. Row 0 is the header that DocKey, DocNo,
            // DocDate and BankAccNo all read.
            myRow = ds.Tables["Master"].Rows[0];
            myOriginalDocNo = myRow["DocNo"].ToString();
            // DataTable.Copy copies both structure and data, so later edits to Detail leave this
            // snapshot unchanged.
            myDetailTableBeforeEdit = ds.Tables["Detail"].Copy();
            if (action == BankSlipCommand.Action.New) 
            {
                // Set only for New actions; for other actions NextPossibleDocNo stays null.
                myNextPossibleDocNo = GetDocNo();
            }
        }

        internal string GetDocNo()
        {
            // The number depends on the header's DocDate at the moment of the call. Changing
            // DocDate later does not update a number already fetched.
            return CYDETOR.TelroNex.Document.Document.CreateDocument(myBankSlipCmd.DBSetting).GetDocumentNo("KS", CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"]));
        }

        internal bool SearchIsIncludeOtherBankSlip 
        {
            get { return mySearchIsIncludeOtherBankSlip; }
            set { mySearchIsIncludeOtherBankSlip = value; }
        }

        internal object SearchFromDate 
        {
            get { return mySearchFromDate;  }
            set { mySearchFromDate = value; }
        }

        internal object NextPossibleDocNo
        {
            get { return myNextPossibleDocNo; }
        }

		public BankSlipCommand.Action Action
		{
			get{ return myAction; }
		}

		public BankSlipCommand BankSlipCommand
		{
			get{ return myBankSlipCmd; }
		}

        public DataTable DataTableMaster
        {
            get { return myDs.Tables["Master"]; }
        }
		
        public DataTable DataTableDetail 
        {
            get { return myDs.Tables["Detail"]; }
        }

        internal DataTable DataTableDetailBeforeEdit 
        {
            get { return myDetailTableBeforeEdit; }
        }

        public bool HasChange
        {
            get 
            {
                // An Added or Modified header counts as a change, and so does any detail row that
                // is not Unchanged. A newly added header row therefore reports a change straight
                // away.
                if (myRow.RowState != DataRowState.Unchanged 
                    || CheckTableHasChange(myDs.Tables["Detail"])) 
                {
                    return true;
                }
                return false;
            }
        }

        public object DocKey 
        {
            get { return myRow["DocKey"]; }
        }

        public object DocNo 
        {
            get { return myRow["DocNo"]; }
        }

        public string OriginalDocNo
        {
            get { return myOriginalDocNo; }
        }

        public object DocDate 
        {
            get { return myRow["DocDate"]; }
        }

        public object BankAccNo 
        {
            get { return myRow["BankAccNo"]; }
        }

        public DataSet BankSlipDataSet
        {
            get { return myDs; }
        }

        public object BankAccDescription 
        {
            get { return myBankAccDesc; }
            set { myBankAccDesc = value; }
        }
		
		public void Save()
        {
            List<string> lBankTransKeys = new List<string>();
            foreach (DataRow lRow in myDs.Tables["Detail"].Rows)
            {
                // Deleted rows are skipped, so removed lines neither supply keys nor take part in
                // the date check.
                if (lRow.RowState != DataRowState.Deleted)
                {
                    lBankTransKeys.Add(lRow["BankTransKey"].ToString());
                    // A line dated after the header fails the check. For example, with a header
                    // dated the 10th, a line dated the 11th throws, while a line dated the 10th
                    // passes. The comparison includes any time part.
                    if (DateTime.Compare(CYDETOR.Data.Convert.ToDateTime(lRow["DocDate"]), CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"])) > 0)
                    {
                        throw new InvalidBankTransDateException();
                    }
                }
            }

            // If no line remains, because there were none or all were deleted, the save is refused
            // before SaveData is called. The key list is used here only for its count.
            if (lBankTransKeys.Count == 0)
            {
                throw new NoBankTransException();
            }            
            myBankSlipCmd.SaveData(this);
		}

        private bool CheckTableHasChange(DataTable dtblTable)
        {
            bool lBool = false;
            // Stops at the first row whose state is not Unchanged; Added, Modified and Deleted
            // rows all count.
            foreach (DataRow lRow in dtblTable.Rows)
            {
                if (lRow.RowState != DataRowState.Unchanged)
                {
                    lBool = true;
                    break;
                }
            }
            return lBool;
        }
	}
}
