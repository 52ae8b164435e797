/*
 * Shows every GL account as a master row with its bank reconciliations as detail rows, and starts
 * new, edit, view, delete, print and preview actions on the focused reconciliation. On load, one
 * DataSet with a GLMast-to-BankRecon relation is bound to the grid, and a background thread then
 * fills each reconciliation's balance and status columns, handing the writes back to the UI
 * thread. Changes made elsewhere arrive through UpdateDataSet, which is registered in the
 * constructor and removed in FormClosed. Which buttons are enabled depends on which grid level has
 * focus. Script hooks run at initialize, load data, close and before a report preview.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.GL;

using ThreadForm = CYDETOR.Application.ThreadForm;
using SingleInstanceThreadFormAttribute = CYDETOR.Application.SingleInstanceThreadFormAttribute;
using AppMessage = CYDETOR.Application.AppMessage;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	[SingleInstanceThreadForm]
    public partial class FormBankReconCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Base for the arguments passed to script methods, giving scripts access to the form's
        /// command object, grid panel, grid control and database setting.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose members the properties below read; they read them live each time, so
            /// a script sees the current state.
            /// </summary>
            private FormBankReconCmd myForm;

            public FormEventArgs(FormBankReconCmd form)
            {
                myForm = form;
            }

            public BankReconCommand Command
            {
                // Reads the form's private command field, which the nested class can reach because
                // it is declared inside the form.
                get { return myForm.myBankReconCmd; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myForm.panelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.gridControlAll; }
            }

            public FormBankReconCmd Form
            {
                get { return myForm; }
            }

            public CYDETOR.Data.DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize method during Load, before any data is bound.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormBankReconCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the script's OnFormClosed method after the update delegate has been
        /// unregistered.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormBankReconCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the script's OnFormLoadData method each time the grid data is loaded or
        /// refreshed.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            /// <summary>
            /// The table handed to the script; LoadGridControlData passes the command's
            /// DataTableAllMaster, not a table from the relationship DataSet bound to the grid.
            /// </summary>
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormBankReconCmd form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

        /// <summary>
        /// Command object created in the constructor and used for every query, add, edit, view,
        /// delete and print.
        /// </summary>
        private BankReconCommand myBankReconCmd;
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Holds the GLMast and BankRecon tables bound to the grid; it is replaced on each refresh
        /// and read both by the UI thread and by AssignAccountBalance on a background thread.
        /// </summary>
        private DataSet myRelationshipDataSet;

        /// <summary>
        /// Report handlers kept in fields; myReportHandler is also created on demand by the report
        /// option menu items when no report has been printed yet.
        /// </summary>
        private BankReconciledTransactionReport myBankReconciledTransactionReportHandler;
        private BankReconciliationReport myReportHandler;

        private ScriptObject myScriptObject;
        /// <summary>
        /// Kept so that FormClosed can remove the same delegate instance that the constructor
        /// registered.
        /// </summary>
        private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Builds the form for one database setting: designer controls first, then the shared
        /// settings, the command, the update registration and the script object.
        /// </summary>
        public FormBankReconCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            // Must run before any line below that touches a control, such as the help topic set on
            // panelHeader1.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // The command must exist before UpdateDataSet can run, because that method uses it to
            // query bank balances.
            myBankReconCmd = BankReconCommand.Create(myDBSetting);

            // Registers UpdateDataSet for this database setting and stores the delegate in the
            // same expression so it can be unregistered on close.
            BankReconCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new CYDETOR.Application.AsyncDataSetUpdateDelegate(UpdateDataSet));
            // Script methods such as OnFormInitialize and BeforePreviewDocument are later invoked
            // on this object by name.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "BankReconCommandForm");
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Bank_Slip.htm");
			// Records in the activity stream that the current login user opened the window.
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(BankReconStringId.OpenedBankReconciliationWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Brings the grid in line with one reconciliation that changed elsewhere: BeforeTask adds
        /// or refreshes the matching BankRecon row and focuses it, while any other action deletes
        /// that row. It reads only the first row of the incoming BankRecon table and assumes
        /// LoadGridControlData has already filled myRelationshipDataSet.
        /// </summary>
        private void UpdateDataSet(DataSet ds, CYDETOR.Application.AsyncDataSetUpdateAction action)
        {
            DataTable dt = ds.Tables["BankRecon"];
            string accNo = dt.Rows[0]["AccNo"].ToString();
            DateTime dtBankStatementDate = (DateTime)CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["BankStatementDate"]);

            DataTable dtSource = myRelationshipDataSet.Tables["BankRecon"];
            // Rows.Find with two values relies on the BankRecon table having a primary key of
            // AccNo then BankStatementDate; the result is null when the grid does not hold this
            // reconciliation yet.
            DataRow r = dtSource.Rows.Find(new object[] { accNo, dtBankStatementDate });
            
            if (action == CYDETOR.Application.AsyncDataSetUpdateAction.BeforeTask)
            {
                // A reconciliation not yet shown gets a new, still detached row keyed by account
                // and statement date; it is added to the table only after its values are set.
                if (r == null)
                {
                    r = dtSource.NewRow();

                    r["AccNo"] = accNo;
                    r["BankStatementDate"] = dtBankStatementDate;
                }

                // Balances are recomputed here on the UI thread and not taken from the incoming
                // DataSet, so they match what AssignAccountBalance shows for rows loaded at
                // startup.
                Money accBalance = AccountBalance.Create(myDBSetting).GetUpToDateBalance(accNo, dtBankStatementDate);
                decimal actualBalance = myBankReconCmd.InquireBankBalanceAmt(accNo, dtBankStatementDate);

                r["AccountBalance"] = accBalance.Value;
                // The system balance is the account balance minus the bank balance amount the
                // command returns; for example 10,000 and 1,500 give 8,500.
                r["BankStatementBalance"] = accBalance.Value - actualBalance;
                // The actual statement balance is the one value copied from the incoming row.
                r["ActualBankStatementBalance"] = dt.Rows[0]["ActualBankStatementBalance"];

                // Continuing the example, an actual balance of 8,500 gives a difference of 0 and
                // the balanced status, while 8,200 gives -300 and the unbalanced status with -300
                // formatted as currency.
                decimal diff = CYDETOR.Data.Convert.ToDecimal(r["ActualBankStatementBalance"])
                    - CYDETOR.Data.Convert.ToDecimal(r["BankStatementBalance"]);

                // The detail view's format conditions color rows by whether Status equals a fixed
                // text, so the string chosen here also decides the row color.
                if (diff == 0)
                {
                    r["Status"] = Localization.Localizer.GetString(BankReconStringId.BankReconciliationBalance);
                }
                else
                {
                    r["Status"] = Localization.Localizer.GetString(BankReconStringId.BankReconciliationNotBalance, myDecimalSetting.FormatCurrency(diff));
                }

                r.EndEdit();

                // Only a row created above is still detached; an existing row was edited in place
                // and is already in the table.
                if (r.RowState == DataRowState.Detached)
                {
                    dtSource.Rows.Add(r);
                }

                // Finds the master row for the account, first trying the focused row and then
                // scanning all visible master rows.
                int masterRowHandle = gridViewGLMain.FocusedRowHandle;
                DataRow dr = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
                if (dr == null || dr["AccNo"].ToString() != accNo)
                {
                    for (int i = 0; i < gridViewGLMain.RowCount; i++)
                    {
                        DataRow dr1 = gridViewGLMain.GetDataRow(i);
                        if (dr1["AccNo"].ToString() == accNo)
                        {
                            dr = dr1;
                            masterRowHandle = i;
                            break;
                        }
                    }
                }

                if (dr == null)
                {
                    // The account is not among the visible master rows, so the table is updated
                    // but nothing is focused.
                    return;
                }

                // The master row must be expanded before GetDetailView can return its detail view.
                gridViewGLMain.ExpandMasterRow(masterRowHandle);

                // Index 0 is the first relation of the master view, the GLMastBankTrans relation
                // that the grid's level tree uses.
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)gridViewGLMain.GetDetailView(masterRowHandle, 0);
                if (gridView != null)
                {
                    for (int i = 0; i < gridView.RowCount; i++)
                    {
                        DataRow dr1 = gridView.GetDataRow(i);
                        if (dr1["AccNo"].ToString() == accNo && CYDETOR.Data.Convert.ToDateTime(dr1["BankStatementDate"]) == dtBankStatementDate)
                        {
                            gridView.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                // For any action other than BeforeTask the matching row, if shown, is deleted; a
                // row with no match is ignored.
                if (r != null)
                {
                    r.Delete();
                }
            }
        }

        /// <summary>
        /// Opens the reconciliation entry form on its own ThreadForm; the type array and the
        /// argument array line up position by position and must keep that order to match the entry
        /// form's five constructor parameters.
        /// </summary>
        public static void StartEntryForm(BankRecon bankRecon, CYDETOR.Data.DBSetting dbSetting, decimal accBalance, decimal bankStatBalance, decimal actualBalance)
        {
            ThreadForm frm = new ThreadForm(typeof(FormBankReconEntry).AssemblyQualifiedName,
                new Type[] { bankRecon.GetType(), dbSetting.GetType(), accBalance.GetType(), bankStatBalance.GetType(), actualBalance.GetType() },
                new object[] { bankRecon, dbSetting, accBalance, bankStatBalance, actualBalance });
            frm.Show();
        }

        /// <summary>
        /// Load order matters: the field formats are set before data binds, the buttons start in
        /// master mode because the master view has focus first, and the script initialize hook runs
        /// before the data load hook.
        /// </summary>
        private void FormBankReconCmd_Load(object sender, EventArgs e)
        {
            InitFormControls();
            SetBtnMode(false);
            FormInitialize();
            LoadGridControlData();
        }

        /// <summary>
        /// Builds and binds the master-detail data only when the grid has no data source, which is
        /// true on first load and after sbtnRefresh_Click clears it; the script load hook runs
        /// every time this is called.
        /// </summary>
        private void LoadGridControlData()
        {
            if (gridControlAll.DataSource == null) //Refresh
            {
                myRelationshipDataSet = myBankReconCmd.InquireAllMaster();
                DataColumn parent = myRelationshipDataSet.Tables["GLMast"].Columns["AccNo"];
                DataColumn child = myRelationshipDataSet.Tables["BankRecon"].Columns["AccNo"];
                // The relation name must stay "GLMastBankTrans", because the grid's level tree
                // picks the detail view by that name.
                myRelationshipDataSet.Relations.Add("GLMastBankTrans", parent, child);
                // Balances are filled on a background thread so binding does not wait for one
                // balance query per reconciliation; its writes are posted to the UI thread and run
                // only after this Load handler returns, by which time the table is bound.
                new System.Threading.Thread(AssignAccountBalance) { IsBackground = true }.Start();

                gridControlAll.DataSource = myRelationshipDataSet.Tables["GLMast"];
                // ForceInitialize makes the grid build its rows now, so RowCount is correct for
                // the expand loop below.
                gridControlAll.ForceInitialize();

                // Expands every master row so all reconciliations are visible right after loading.
                for (int i = 0; i < gridViewGLMain.RowCount; i++)
                {
                    gridViewGLMain.ExpandMasterRow(i);
                }
            }

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myBankReconCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Runs on a background thread: for each BankRecon row it queries the account balance and
        /// bank balance amount, then uses BeginInvoke to write AccountBalance, BankStatementBalance
        /// and Status on the UI thread, where the bound grid expects changes.
        /// </summary>
        private void AssignAccountBalance()
        {
            try
            {
                DataTable dt = myRelationshipDataSet.Tables["BankRecon"];
                AccountBalance ac = AccountBalance.Create(myDBSetting);
                foreach (DataRow dtRow in dt.Rows)
                {
                    // Both queries run off the UI thread; only the row writes inside the lambda
                    // are marshalled.
                    Money amt = ac.GetUpToDateBalance(dtRow["AccNo"].ToString(), CYDETOR.Data.Convert.ToDateTime(dtRow["BankStatementDate"]));
                    decimal actualBalance = myBankReconCmd.InquireBankBalanceAmt(dtRow["AccNo"].ToString(), CYDETOR.Data.Convert.ToDateTime(dtRow["BankStatementDate"]));
                    // amt and actualBalance are declared inside the loop body, so each queued
                    // lambda captures its own row's values.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        dtRow["AccountBalance"] = amt.Value;
                        dtRow["BankStatementBalance"] = amt.Value - actualBalance;

                        // Same formula as UpdateDataSet: the actual statement balance minus the
                        // system balance, with 0 meaning balanced.
                        decimal diff = CYDETOR.Data.Convert.ToDecimal(dtRow["ActualBankStatementBalance"])
                            - CYDETOR.Data.Convert.ToDecimal(dtRow["BankStatementBalance"]);

                        if (diff == 0)
                        {
                            dtRow["Status"] = Localization.Localizer.GetString(BankReconStringId.BankReconciliationBalance);
                        }
                        else
                        {
                            dtRow["Status"] = Localization.Localizer.GetString(BankReconStringId.BankReconciliationNotBalance, myDecimalSetting.FormatCurrency(diff));
                        }
                    }));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers Date and Currency formats for the balance and date columns, then applies them
        /// to the form's controls.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil util = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            util.AddField("BankStatementDate", "Date");
            util.AddField("ActualBankStatementBalance", "Currency");
            util.AddField("BankStatementBalance", "Currency");
            util.AddField("AccountBalance", "Currency");
            util.InitControls(this);
        }

        /// <summary>
        /// Returns the focused reconciliation row from a detail view, or null when the master view
        /// has focus, no detail view exists or no data row is focused.
        /// </summary>
        private DataRow GetSelectedDetailDataRow()
        {
            DevExpress.XtraGrid.Views.Grid.GridView detailView = null;

            if (gridControlAll.FocusedView != null)
            {
                // A focused view without a parent view is the master view, so no reconciliation is
                // selected.
                if (gridControlAll.FocusedView.ParentView == null)
                {
                    return null;
                }

                detailView = gridControlAll.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            }
            else
            {
                // With no focused view, falls back to the detail view of the focused master row.
                detailView = gridViewGLMain.GetDetailView(gridViewGLMain.FocusedRowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
            }

            if (detailView == null)
            {
                return null;
            }

            // Negative row handles are not data rows, so they yield null.
            if (detailView.FocusedRowHandle >= 0)
            {
                return detailView.GetDataRow(detailView.FocusedRowHandle);
            }
            return null;
        }

        /// <summary>
        /// Packs the selected row into a BankReconInfo; HasValue stays false when nothing is
        /// selected, which the button handlers check before acting.
        /// </summary>
        private BankReconInfo GetSelectedBankReconInfo()
        {
            DataRow dr = GetSelectedDetailDataRow();
            BankReconInfo result = new BankReconInfo();
            if (dr != null)
            {
                result.HasValue = true;
                result.AccNo = dr["AccNo"].ToString();
                result.BankStatementDate = (DateTime)CYDETOR.Data.Convert.ToDateTime(dr["BankStatementDate"]);
                result.ActualBalance = CYDETOR.Data.Convert.ToDecimal(dr["ActualBankStatementBalance"]);

                // BankStatementBalance is DBNull while the background pass has not reached this
                // row yet, so both balances are then computed here directly with the same formula.
                if (dr["BankStatementBalance"] != DBNull.Value)
                {
                    result.BankStatementBalance = CYDETOR.Data.Convert.ToDecimal(dr["BankStatementBalance"]);
                    result.AccountBalance = CYDETOR.Data.Convert.ToDecimal(dr["AccountBalance"]);
                }
                else
                {
                    Money accBalance = AccountBalance.Create(myDBSetting).GetUpToDateBalance(result.AccNo, result.BankStatementDate);                    
                    decimal actualBalance = myBankReconCmd.InquireBankBalanceAmt(result.AccNo, result.BankStatementDate);
                    result.AccountBalance = accBalance.Value;
                    result.BankStatementBalance = accBalance.Value - actualBalance;
                }
            }

            return result;
        }

        /// <summary>
        /// Edits the selected reconciliation after checking the edit access right; the F2 key and
        /// the Edit context menu item also come here.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_EDIT", true))
                return;

            BankReconInfo bcInfo = GetSelectedBankReconInfo();
            if (!bcInfo.HasValue)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotSelected));
                return;
            }

            // Guards against a selected row whose account number is empty.
            if (bcInfo.AccNo != "")
            {
                Edit(bcInfo);
            }
        }

        /// <summary>
        /// Opens the selected reconciliation read-only after checking the view access right; F12,
        /// double clicks and the View menu item route here.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_VIEW", true))
                return;

            BankReconInfo bcInfo = GetSelectedBankReconInfo();
            if (!bcInfo.HasValue)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotSelected));
                return;
            }

            if (bcInfo.AccNo != "")
            {
                View(bcInfo);
            }
        }

        /// <summary>
        /// Deletes the selected reconciliation after the access check and a confirmation that names
        /// the account and the statement date in the system's short date format.
        /// </summary>
        private void sbtnDel_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_DELETE", true))
                return;

            BankReconInfo bcInfo = GetSelectedBankReconInfo();
            if (!bcInfo.HasValue)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotSelected));
                return;
            }

            if (bcInfo.AccNo.Length > 0)
            {
				if (AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(BankReconStringId.ConfirmMessage_DeleteBankReconciliation, bcInfo.AccNo, bcInfo.BankStatementDate.ToString(CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat))))
                {
                    Delete(bcInfo.AccNo, bcInfo.BankStatementDate);
                }
            }
        }

        /// <summary>
        /// Clearing the data source makes LoadGridControlData rebuild the DataSet, relation and
        /// balances from scratch.
        /// </summary>
        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            gridControlAll.DataSource = null;
            LoadGridControlData();
        }

        /// <summary>
        /// Keyboard shortcuts for the buttons; they reach the form first because KeyPreview is set.
        /// Each one fires only when its button is enabled, except F5 refresh and Escape, which
        /// always act.
        /// </summary>
        private void FormCashBookCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Insert)
            {
                if (sbtnNew.Enabled)
                {
                    sbtnNew.PerformClick();
                }
            }
            else if(e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled)
                {
                    sbtnEdit.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled)
                {
                    sbtnView.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (sbtnPreview.Enabled)
                {
                    sbtnPreview.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (sbtnPrint.Enabled)
                {
                    sbtnPrint.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (sbtnDel.Enabled)
                {
                    sbtnDel.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                sbtnRefresh.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// A double click on a master row goes straight to View; the selection check in
        /// sbtnView_Click then decides whether anything opens.
        /// </summary>
        private void gridViewGLMain_DoubleClick(object sender, EventArgs e)
        {
            sbtnView.PerformClick();
        }

        /// <summary>
        /// Context menu items forward to the matching buttons so the access checks and selection
        /// handling live in one place.
        /// </summary>
        private void Edit_Click(object sender, EventArgs e)
        {
            sbtnEdit.PerformClick();
        }

        private void View_Click(object sender, EventArgs e)
        {
            sbtnView.PerformClick();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            sbtnDel.PerformClick();
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            sbtnRefresh.PerformClick();
        }        

        /// <summary>
        /// Loads the reconciliation through the command and opens the entry form with the balances
        /// already shown in the grid; a null result or an exception shows a message and opens
        /// nothing.
        /// </summary>
        private void View(BankReconInfo bcInfo)
        {
            BankRecon bankRecon;
            try
            {
                bankRecon = myBankReconCmd.View(bcInfo.AccNo, bcInfo.BankStatementDate);
                if (bankRecon == null)
                {
                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotExist));
                }
            }
            catch(Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                bankRecon = null;
            }

            if (bankRecon != null)
            {
                StartEntryForm(bankRecon, myDBSetting, bcInfo.AccountBalance, bcInfo.BankStatementBalance, bcInfo.ActualBalance);
            }
        }

        /// <summary>
        /// Prints or previews one reconciliation after the user picks a report type; isPreview
        /// chooses between preview and print. The wait cursor is restored in finally whatever
        /// happens.
        /// </summary>
        private void PrintPreview(BankReconInfo bcInfo, bool isPreview)
        {
        	DataSet ds;
        	Cursor hold = Cursor.Current;
        	Cursor.Current = Cursors.WaitCursor;
        	try
        	{
	            try
	            {
                    // A null DataSet means the record no longer exists; an exception shows its
                    // message. In both cases ds ends null and no report dialog opens.
                    ds = myBankReconCmd.Print(bcInfo.AccNo, bcInfo.BankStatementDate);
	                if (ds == null)
	                {
	                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotExist));
	                }
	            }
	            catch (Exception err)
	            {
	                AppMessage.ShowErrorMessage(this, err.Message);
	                ds = null;
	            }

	            if (ds != null)
	            {
                    using (FormSelectReportType f = new FormSelectReportType())
                    {
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // The report type chosen in the dialog decides between the
                            // reconciliation report and the reconciled transaction report; both
                            // branches otherwise follow the same steps.
                            if (f.reportType == BankReconReportType.BankReconciliationReport)
                            {
                                // The handler is kept in a field, where the report option menu
                                // items reuse it instead of creating a new one.
                                myReportHandler = new BankReconciliationReport(myDBSetting, ds);
                                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localization.Localizer.GetString(BankReconStringId.BankReconciliationReport), "GL_BANK_RECON_PRINT", "GL_BANK_RECON_EXPORT", "");
                                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                                // The script's BeforePreviewDocument can switch off preview, print
                                // or export through these arguments.
                                BeforePreviewDocumentEventArgs beforeArgs = new BeforePreviewDocumentEventArgs(
                                    reportInfo.EmailAndFaxInfo,
                                    reportInfo.DocKey,
                                    myDBSetting
                                    );
                                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforeArgs.GetType() }, new Object[] { beforeArgs });
                                // Stored on the report info so CheckBeforePrint and
                                // CheckBeforeExport can read the script's choices when the user
                                // later prints or exports from the report window.
                                reportInfo.Tag = beforeArgs;
                                if (isPreview)
                                {
                                    if (beforeArgs.AllowPreview)
                                    {
                                        // The three balances passed in come from the selected grid
                                        // row, so the report shows the same figures as the grid.
                                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Bank Reconciliation"
                                        , myReportHandler.GetReportDesignerDataSource(bcInfo.AccountBalance, bcInfo.BankStatementBalance, bcInfo.ActualBalance)
                                        , myDBSetting
                                        , true
                                        , false
                                        , myReportHandler.ReportOption
                                        , reportInfo
                                        );
                                    }
                                }
                                else
                                {
                                    if (beforeArgs.AllowPrint)
                                    {
                                        CYDETOR.TelroNex.Report.ReportTool.PrintReport("Bank Reconciliation"
                                        , myReportHandler.GetReportDesignerDataSource(bcInfo.AccountBalance, bcInfo.BankStatementBalance, bcInfo.ActualBalance)
                                        , myDBSetting
                                        , true
                                        , myReportHandler.ReportOption
                                        , reportInfo
                                        );
                                    }
                                }
                            }
                            else
                            {
                                // Same flow as the branch above, but with the reconciled
                                // transaction report handler and report name; the report info
                                // title string is the same in both branches.
                                myBankReconciledTransactionReportHandler = new BankReconciledTransactionReport(myDBSetting, ds);
                                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localization.Localizer.GetString(BankReconStringId.BankReconciliationReport), "GL_BANK_RECON_PRINT", "GL_BANK_RECON_EXPORT", "");
                                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                                BeforePreviewDocumentEventArgs beforeArgs = new BeforePreviewDocumentEventArgs(
                                    reportInfo.EmailAndFaxInfo,
                                    reportInfo.DocKey,
                                    myDBSetting
                                    );
                                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforeArgs.GetType() }, new Object[] { beforeArgs });
                                reportInfo.Tag = beforeArgs;
                                if (isPreview)
                                {
                                    if (beforeArgs.AllowPreview)
                                    {
                                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Bank Reconciled Transaction"
                                        , myBankReconciledTransactionReportHandler.GetReportDesignerDataSource(bcInfo.AccountBalance, bcInfo.BankStatementBalance, bcInfo.ActualBalance)
                                        , myDBSetting
                                        , true
                                        , false
                                        , myBankReconciledTransactionReportHandler.ReportOption
                                        , reportInfo
                                        );
                                    }
                                }
                                else
                                {
                                    if (beforeArgs.AllowPrint)
                                    {
                                        CYDETOR.TelroNex.Report.ReportTool.PrintReport("Bank Reconciled Transaction"
                                        , myBankReconciledTransactionReportHandler.GetReportDesignerDataSource(bcInfo.AccountBalance, bcInfo.BankStatementBalance, bcInfo.ActualBalance)
                                        , myDBSetting
                                        , true
                                        , myBankReconciledTransactionReportHandler.ReportOption
                                        , reportInfo
                                        );
                                    }
                                }
                            }
                        }
                    }
	            }
			}
			finally
			{
				Cursor.Current = hold;
			}
        }

        /// <summary>
        /// Called before printing from the report window: refuses if the script disallowed
        /// printing, and when printed-document control is on and this document has been printed
        /// before, requires the print access right.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            // "BC" is the document type under which the print count is looked up for this DocKey;
            // a count of 0 skips the access check.
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BC", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_PRINT", this, Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.HintDocumentHasBeenPrintedUnableToPerformAction)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, using the script's AllowExport flag and the
        /// export access right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BC", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_EXPORT", this, Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.HintDocumentHasBeenPrintedUnableToExport)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same flow as View but obtains the record through the command's Edit call, so the entry
        /// form opens for editing.
        /// </summary>
        private void Edit(BankReconInfo bcInfo)
        {
            BankRecon bankRecon;
            try
            {
                bankRecon = myBankReconCmd.Edit(bcInfo.AccNo, bcInfo.BankStatementDate);
                if (bankRecon == null)
                {
                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotExist));
                }
            }
            catch(Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                bankRecon = null;
            }

            if (bankRecon != null)
            {
                StartEntryForm(bankRecon, myDBSetting, bcInfo.AccountBalance, bcInfo.BankStatementBalance, bcInfo.ActualBalance);
            }
        }

        /// <summary>
        /// Creates a reconciliation for the account and statement date and opens the entry form;
        /// the actual balance starts at 0 and the system balance uses the same formula as the grid.
        /// </summary>
        private void New(string accNo, DateTime myBankStatementDateTime)
        {
            BankRecon bankRecon;

            try
            {
                bankRecon = myBankReconCmd.AddNew(accNo, myBankStatementDateTime);
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                bankRecon = null;
            }

            if(bankRecon != null)
            {
                Money m = AccountBalance.Create(myDBSetting).GetUpToDateBalance(accNo, myBankStatementDateTime);
                decimal bankBalance = myBankReconCmd.InquireBankBalanceAmt(accNo, myBankStatementDateTime);
                decimal bankStatBalance = m.Value - bankBalance;
                decimal actualBalance = 0;
                StartEntryForm(bankRecon, myDBSetting, m.Value, bankStatBalance, actualBalance);
            }
        }

        /// <summary>
        /// Deletes through the command, then logs the deletion and shows a success message; a
        /// concurrency conflict shows an aborted-operation message, and any other exception shows
        /// its text.
        /// </summary>
        private bool Delete(string accNo, DateTime recondate)
        {
            bool result = false;
            try
            {
                myBankReconCmd.Delete(accNo, recondate);
				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(BankReconStringId.DeletedBankReconciliation, myUserAuthentication.LoginUserID, accNo), "");
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ShowMessage_DeleteSuccessfully));
                result = true;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_OperationAborted));
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }

            return result;
        }

        /// <summary>
        /// Asks for a statement date for the focused account; the dialog reports whether that date
        /// opens an existing reconciliation for editing or starts a new one.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_NEW", true))
                return;

            string selectedMasterAccNo = GetSelectedMasterAccNo();
            string selectedDescription = GetSelectedDescription();
            using (DialogBankStatementDate f = new DialogBankStatementDate(myBankReconCmd, selectedMasterAccNo, selectedDescription))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    DateTime selectedBankStatementDateTime = (DateTime)CYDETOR.Data.Convert.ToDateTime(f.BankStatementDateTime);
                    // For an existing reconciliation, the actual balance comes from the stored row
                    // and the account and system balances are recomputed for the chosen date.
                    if (f.IsEdit)
                    {
                        DataRow brdataTableRow = myBankReconCmd.InquireBankBalanceData(selectedMasterAccNo, selectedBankStatementDateTime);
                        Money ConvertedAccountBalance = AccountBalance.Create(myDBSetting).GetUpToDateBalance(brdataTableRow["AccNo"].ToString(), CYDETOR.Data.Convert.ToDateTime(brdataTableRow["BankStatementDate"]));

                        BankReconInfo info = new BankReconInfo();
                        info.HasValue = true;
                        info.AccNo = selectedMasterAccNo;
                        info.BankStatementDate = selectedBankStatementDateTime;
                        info.BankStatementBalance = ConvertedAccountBalance.Value - myBankReconCmd.InquireBankBalanceAmt(selectedMasterAccNo, selectedBankStatementDateTime);
                        info.AccountBalance = ConvertedAccountBalance.Value;
                        info.ActualBalance = CYDETOR.Data.Convert.ToDecimal(brdataTableRow["ActualBankStatementBalance"]);

                        Edit(info);
                    }
                    else if (f.IsNew)
                    {
                        New(selectedMasterAccNo, selectedBankStatementDateTime);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the focused master row's account number, or an empty string when no master data
        /// row is focused; while a detail row has focus, the master view keeps its own focused row.
        /// </summary>
        private string GetSelectedMasterAccNo()
        {
            string result = "";
            if (gridViewGLMain.FocusedRowHandle >= 0)
            {
                DataRow dr = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
                if (dr != null && result != null)
                {
                    result = dr["AccNo"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Same as GetSelectedMasterAccNo but for the account description.
        /// </summary>
        private string GetSelectedDescription()
        {
            string result = "";
            if (gridViewGLMain.FocusedRowHandle >= 0)
            {
                DataRow dr = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
                if (dr != null && result != null)
                {
                    result = dr["Description"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the uncleared bank transaction dialog for the focused account after the maintain
        /// access check; nothing happens unless both account number and description are non-empty.
        /// </summary>
        private void btnUnclearBankTrans_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_MAINTAIN", true))
                return;

            string selectedMasterAccNo = GetSelectedMasterAccNo();
            string selectedDescription = GetSelectedDescription();
            
            if (selectedMasterAccNo != "" && selectedDescription != "")
            {
                using (FormUnclearedBankTransaction f = new FormUnclearedBankTransaction(myDBSetting, myBankReconCmd, selectedMasterAccNo, selectedDescription))
                {
                    f.ShowDialog();
                }
            }
        }

        private void gridViewGLMain_GotFocus(object sender, EventArgs e)
        {
            SetBtnMode(false);
        }

        private void gridViewDetail_GotFocus(object sender, EventArgs e)
        {
            SetBtnMode(true);
        }

        /// <summary>
        /// Detail-row actions and the uncleared transaction action are mutually exclusive: true,
        /// set when the detail view gets focus, enables edit, view, preview, print and delete;
        /// false, set when the master view gets focus, enables only the uncleared transaction
        /// button.
        /// </summary>
        private void SetBtnMode(bool isTrue)
        {
            sbtnEdit.Enabled = isTrue;
            sbtnView.Enabled = isTrue;
            sbtnPreview.Enabled = isTrue;
            sbtnPrint.Enabled = isTrue;
            sbtnDel.Enabled = isTrue;
            btnUnclearBankTrans.Enabled = !isTrue;
        }

        /// <summary>
        /// Prints the selected reconciliation after the print access check; F7 routes here.
        /// </summary>
        private void sbtnPrint_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_PRINT", true))
                return;

            BankReconInfo bcInfo = GetSelectedBankReconInfo();
            if (!bcInfo.HasValue)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotSelected));
                return;
            }

            if (bcInfo.AccNo != "")
            {
                PrintPreview(bcInfo, false);
            }
        }

        /// <summary>
        /// Shows and saves the report options; with no report printed yet, a handler is created
        /// without data only to hold the options.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        	if (myReportHandler == null)
        	{
        		myReportHandler = new BankReconciliationReport(myDBSetting, null);
        	}
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportHandler.ReportOption);
			myReportHandler.SaveReportOption();
        }

        /// <summary>
        /// Previews the selected reconciliation after the preview access check; F8 routes here.
        /// </summary>
        private void sbtnPreview_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_PREVIEW", true))
                return;

            BankReconInfo bcInfo = GetSelectedBankReconInfo();
            if (!bcInfo.HasValue)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotSelected));
                return;
            }

            if (bcInfo.AccNo != "")
            {
                PrintPreview(bcInfo, true);
            }
        }

        /// <summary>
        /// Opens the bank slip form on its own ThreadForm after checking the bank slip open access
        /// right.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_BANK_SLIP_OPEN", true))
				return;

			new ThreadForm(typeof(FormBankSlip).AssemblyQualifiedName, new Type[] { myDBSetting.GetType() },
				new Object[] { myDBSetting }, ThreadForm.DefaultInitFormFunc).Show();
        }

        /// <summary>
        /// Does the same as barButtonItem1_ItemClick: shows and saves the reconciliation report
        /// options.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        	if (myReportHandler == null)
        	{
        		myReportHandler = new BankReconciliationReport(myDBSetting, null);
        	}
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportHandler.ReportOption);
			myReportHandler.SaveReportOption();
        }

        /// <summary>
        /// Unregisters UpdateDataSet so later dataset updates no longer reach this closed form; the
        /// field is cleared so the removal runs only once. The script close hook runs afterwards.
        /// </summary>
        private void FormBankReconCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
                BankReconCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            FormClosedEventArgs args = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Runs the script's OnFormInitialize hook; Load calls it before any data is loaded.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Unlike the master double click, this checks that View is enabled before clicking it.
        /// </summary>
        private void gridViewDetail_DoubleClick(object sender, EventArgs e)
        {
            if (sbtnView.Enabled)
            {
                sbtnView.PerformClick();
            }
        }

        /// <summary>
        /// Draws the master view's group panel text through the shared GL grid helper.
        /// </summary>
        private void gridViewGLMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonAccounting.CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, false);
        }
    }
}
