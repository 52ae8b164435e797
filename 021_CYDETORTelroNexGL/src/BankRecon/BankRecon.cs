/*
 * Holds one bank reconciliation as a DataSet of four tables: Master, Detail, SubDetail and
 * BankRecon, whose first row is the reconciliation header. The action moves between View and Edit
 * or New modes. Edit and Save check the statement date against the fiscal year. Save unticks rows
 * that belong to other statement dates, copies each bank slip's tick down to its SubDetail rows,
 * and passes the document to the command's SaveData. Detail column edits keep Debit, Credit and
 * PaymentAmt consistent and are forwarded to the script object, and the event-args classes give
 * scripts access to the same command, data and action.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	// **********************************
	// Bank Reconciliation Document Object
	// **********************************
	public class BankRecon
	{
		internal const string MasterTableName = "Master";
		internal const string DetailTableName = "Detail";
		internal const string SubDetailTableName = "SubDetail";
		internal const string BankReconTableName = "BankRecon";

		private DataSet myDataSet;
		private BankReconAction myAction;
		private DataRow myRow;
		private BankReconCommand myCommand;
		private DataTable myMasterTable;
		private DataTable myDetailTable;
        private DataTable myBankReconTable;
		private DataTable mySubDetailTable;
		internal ScriptObject myScriptObject;

		internal BankRecon(BankReconCommand command, DataSet aDataSet, BankReconAction action, bool hookDetail = true)
		{
			myCommand = command;
			myDataSet = aDataSet;
			myAction = action;
            // The script object is created under the BankRecon table name and receives the
            // OnDetailColumnChanged calls from this class, and the BeforeSave, OnSave and
            // AfterSave calls made by the command.
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, BankReconTableName);
			myMasterTable = myDataSet.Tables[MasterTableName];
			myDetailTable = myDataSet.Tables[DetailTableName];
			mySubDetailTable = myDataSet.Tables[SubDetailTableName];
			myBankReconTable = myDataSet.Tables[BankReconTableName];
            // The header row is cached once, so the BankRecon table needs at least one row here or
            // the indexer throws. AccNo and Save read and write this cached row.
            myRow = myBankReconTable.Rows[0];
            // The copies built for event args leave the detail table to the document's own handler.
			if (hookDetail)
				myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
		}

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

		public DataTable DataTableMaster
		{
			get
			{
				return myMasterTable;
			}
		}
		
		/// <summary>
		/// The setter only swaps the reference; the ColumnChanged handler attached in the
		/// constructor stays on the table that was present at construction.
		/// </summary>
		public DataTable DataTableDetail
		{
			get
			{
				return myDetailTable;
			}
			set
			{
				myDetailTable = value;
			}
		}

		public DataTable DataTableSubDetail
		{
			get
			{
                return mySubDetailTable;
			}
			set
			{
				mySubDetailTable = value;
			}
		}

		public DataTable DataTableRecon
		{
			get
			{
                return myBankReconTable;
			}
			set
			{
                myBankReconTable = value;
			}
		}

		public DataSet BankReconDataSet
		{
			get
			{
				return myDataSet;
			}
		}

		public int DetailCount
		{
			get
			{
				return myDetailTable.Rows.Count;
			}
		}

		public BankReconAction Action
		{
			get
			{
				return myAction;
			}
		}

		public BankReconCommand Command
		{
			get
			{
				return myCommand;
			}
		}

		// ******************************************************************
		// Save the changes made to this Bank Reconciliation Document object
		// ******************************************************************
        public void Save(decimal actualBalance, bool changes)
        {
            // Save is refused only in View mode; any other action value goes ahead.
            if (myAction == BankReconAction.View)
                throw new Exception(Localizer.GetString(BankReconStringId.ErrorMessage_CannotSaveBankReconcileTransaction));

            // The fiscal-year check runs before any row is touched, so if it throws, the data is
            // left as it was.
            DateTime reconDate = CYDETOR.Data.Convert.ToDateTime(myBankReconTable.Rows[0]["BankStatementDate"]);
            myCommand.myFiscalYear.CheckTransactionDate(reconDate, "BankReconciliation", myCommand.DBSetting);

            bool hasDetailChanges = false;
            // There is something to save if the header row is not Unchanged or the caller passes
            // changes=true. Otherwise any Added, Modified or Deleted detail row counts.
            hasDetailChanges = (myRow.RowState != DataRowState.Unchanged) || changes;
            if (hasDetailChanges == false)
            {
                foreach (DataRow dr in myDetailTable.Rows)
                {
                    if (hasDetailChanges == false && dr.RowState != DataRowState.Unchanged)
                    {
                        hasDetailChanges = true;
                    }
                }
            }

            // When nothing changed, no database work happens, but the action still drops to View
            // below.
            if (hasDetailChanges)
            {
                myRow["ActualBankStatementBalance"] = actualBalance;
                DateTime originalBankStateDate = CYDETOR.Data.Convert.ToDateTime(myRow["BankStatementDate"]);
                foreach (DataRow dr in myDetailTable.Rows)
                {
                    // Deleted rows are skipped because reading their current values would throw.
                    // Example: the statement date is 31 Jan and a ticked row carries 28 Feb, so
                    // its Tick becomes "F". A ticked row with no date keeps its tick.
                    if (dr.RowState != DataRowState.Deleted && dr["Tick"].ToString() == "T" && dr["BankStatementDate"] != DBNull.Value &&
                        (CYDETOR.Data.Convert.ToDateTime(dr["BankStatementDate"]).Equals(originalBankStateDate)) == false)
                        dr["Tick"] = "F";
                }

                #region //Handle bankslip bank bank statement date
                // Select uses current rows only, so deleted Bank Slip rows are not visited here.
                foreach (DataRow dr in myDetailTable.Select(String.Format("Description='{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString("Bank Slip"))))
                {
                    if (dr["BankSlipDocKey"] != DBNull.Value)
                    {
                        DataRow[] childRows = mySubDetailTable.Select("BankSlipDocKey=" + dr["BankSlipDocKey"].ToString());

                        // If the slip row's date matches the header date or is empty, every
                        // transaction under the slip takes the slip's tick and date. Otherwise the
                        // transactions are unticked but still get the slip's own date, so one slip
                        // is never split across two statements.
                        if (DateTime.Compare(CYDETOR.Data.Convert.ToDateTime(dr["BankStatementDate"]), CYDETOR.Data.Convert.ToDateTime(myRow["BankStatementDate"])) == 0
                            || dr["BankStatementDate"] == DBNull.Value)
                        {
                            foreach (DataRow childRow in childRows)
                            {
                                childRow["Tick"] = dr["Tick"];
                                childRow["BankStatementDate"] = dr["BankStatementDate"];
                            }
                        }
                        else
                        {
                            foreach (DataRow childRow in childRows)
                            {
                                childRow["Tick"] = "F";
                                childRow["BankStatementDate"] = dr["BankStatementDate"];
                            }
                        }
                    }
                }
                #endregion

                // SaveData gets the whole DataSet, including the SubDetail rows just adjusted, and
                // runs the script events around the database writes.
                myCommand.SaveData(this, myDataSet);
            }

            // The document returns to View after a save, including the case where nothing was
            // written.
            myAction = BankReconAction.View;
        }

		public void Cancel()
		{
			if (myAction == BankReconAction.View)
				throw new Exception(Localizer.GetString(BankReconStringId.ErrorMessage_CannotCancelBankReconcileTransaction));
			
			// RejectChanges reverts all four tables to their last accepted state, which removes
			// added rows and restores deleted ones.
			myDataSet.RejectChanges();
			myAction = BankReconAction.View;
		}

		public void Edit()
		{

			// Edit is allowed only from View and applies the same fiscal-year date check as Save
			// before switching.
			if (myAction == BankReconAction.View)
			{
                DateTime reconDate = CYDETOR.Data.Convert.ToDateTime(myBankReconTable.Rows[0]["BankStatementDate"]);
                myCommand.myFiscalYear.CheckTransactionDate(reconDate, "BankReconciliation", myCommand.DBSetting);

				myAction = BankReconAction.Edit;
			}
			else
            {
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
            }

		}

		/// <summary>
		/// Detaches the column handler during bulk loading so loaded values do not trigger
		/// recalculation or script calls. It must be paired with EndLoadDetailData, which
		/// re-attaches the handler.
		/// </summary>
		private void BeginLoadDetailData()
		{
			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
			myDetailTable.BeginLoadData();
		}

		private void EndLoadDetailData()
		{
			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
		}

        /// <summary>
        /// A nonzero Debit sets PaymentAmt to Debit and Credit to 0. A nonzero Credit sets
        /// PaymentAmt to minus Credit and Debit to 0. Example: Credit 150 gives PaymentAmt -150 and
        /// Debit 0. Each assignment raises ColumnChanged again, so this handler also runs for
        /// PaymentAmt and Debit. Those runs skip both branches but still call the script, so one
        /// edit reaches the script three times. A value of 0 leaves PaymentAmt as it was.
        /// </summary>
        private void DetailDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "Debit", true) == 0)
            {
                if (CYDETOR.Data.Convert.ToDecimal(e.Row["Debit"]) != 0)
                {
                    e.Row["PaymentAmt"] = e.Row["Debit"];
                    e.Row["Credit"] = 0D;
                    // EndEdit commits the edit the row may be holding open, so the derived values
                    // are applied together with the typed one.
                    e.Row.EndEdit();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Credit", true) == 0)
            {
                if (CYDETOR.Data.Convert.ToDecimal(e.Row["Credit"]) != 0)
                {
                    e.Row["PaymentAmt"] = -CYDETOR.Data.Convert.ToDecimal(e.Row["Credit"]);
                    e.Row["Debit"] = 0D;
                    e.Row.EndEdit();
                }
            }

            // The args capture the action at this moment. Scripts reach the document through
            // MasterRecord, which builds a fresh BankRecon over the same DataSet.
            BankReconDetailColumnChangedEventArgs return_e = new BankReconDetailColumnChangedEventArgs(e.Column.ColumnName, e.Row, myCommand, myDataSet, myAction);
            myScriptObject.RunMethod("OnDetailColumnChanged", (new System.Type[] { return_e.GetType() }), new object[] { return_e });
        }

        public string AccNo
        {
            get { return myRow["AccNo"].ToString(); }
            set { myRow["AccNo"] = value; }
        }
	}

    // **********************************
    // BankReconDetail
    // **********************************
    public class BankReconDetail
    {
        /// <summary>
        /// Gives property access to one detail row. Tick holds "T" or "F", as in the rest of this
        /// file.
        /// </summary>
        private DataRow myRow;

        internal BankReconDetail(DataRow row)
        {
            myRow = row;
        }
        public string Tick
        {
            get { return myRow["Tick"].ToString(); }
            set { myRow["Tick"] = value; }
        }
    }

    // **********************************
    // BankReconEventArgs
    // **********************************
    public class BankReconEventArgs
    {
        protected BankReconCommand myCommand;
        protected DataSet myDataSet;
        protected BankReconAction myAction;

        internal BankReconEventArgs(BankReconCommand command, DataSet dataSet, BankReconAction action)
        {
            myCommand = command;
            myDataSet = dataSet;
            myAction = action;
        }

        public BankRecon MasterRecord
        {
            // Each read builds a new BankRecon and a new script object. hookDetail is false so
            // that the shared detail table does not get a second column handler.
            get { return new BankRecon(myCommand, myDataSet, myAction, false); }
        }

        public DBSetting DBSetting
        {
            get { return myCommand.DBSetting; }
        }
    }

    /// <summary>
    /// SaveData passes its transaction-scoped DBSetting to this class. After the BeforeSave script
    /// runs, SaveData throws if ErrorMessage is non-empty or AbortSave was called.
    /// </summary>
    public class BankReconBeforeSaveEventArgs : BankReconEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal BankReconBeforeSaveEventArgs(DBSetting dbSetting, BankReconCommand command, DataSet dataSet, BankReconAction action)
            : base(command, dataSet, action)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// This hides the base property with new, so code holding the base type still gets the
        /// command's setting rather than the transaction one.
        /// </summary>
        public new DBSetting DBSetting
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

        public DataTable DetailTable
        {
            // The table comes from the command, not from the DataSet this instance was given.
            get { return myCommand.DataTableAllDetail; }
        }
    }

    public class BankReconOnSaveEventArgs : BankReconEventArgs
    {
        private DBSetting myDBSetting;

        internal BankReconOnSaveEventArgs(DBSetting dbSetting, BankReconCommand command, DataSet dataSet, BankReconAction action)
            : base(command, dataSet, action)
        {
            myDBSetting = dbSetting;
        }

        public new DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    public class BankReconBeforeDeleteEventArgs : BankReconEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal BankReconBeforeDeleteEventArgs(BankReconCommand command, DataSet dataSet, BankReconAction action)
            : base(command, dataSet, action)
        {
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
        /// <summary>
        /// Only sets a flag that scripts can raise; nothing in this class acts on it.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

	
}
