/*
 * Lets the user list pairs of old and new purchase agent codes in a grid and apply each pair
 * through myChangeCode, either renaming to an unused code or, with ckEdtChangeOperation ticked,
 * merging into a code that already exists. The constructor stores the database setting, the
 * change-code object and the grid references that the later handlers read. Load builds the
 * DataTable bound to the grid and fills the lookup editor for the old-code column. ChangeCodeClick
 * checks every row with ValidateGridview and then runs ChangePurchaseAgent. That method deletes
 * each row that changed, so whatever stays in the grid is reported as a failure.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using System.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public partial class FormChangePurchaseAgent : FormChangeCodeBase
    {

        public FormChangePurchaseAgent(DBSetting aDBSetting)
        {
            // InitializeComponent must run first, because it creates gridControl1 and gridView1,
            // which are stored below; myDBSetting is assigned before ChangeCode.Create receives
            // it.
            InitializeComponent();

            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.myDBSetting = aDBSetting;
            this.myChangeCode = ChangeCode.Create(this.myDBSetting);
            this.myGridControl = gridControl1;
            this.myGridView = gridView1;
        }


        private void FormChangePurchaseAgent_Load(object sender, EventArgs e)
        {
            this.SetupRemoteChangeCode();

            // The table is bound before the lookup editor is built. agentTable_ColumnChanged reads
            // repositoryItemLookUpEdit1.DataSource, so the builder must have run before the user
            // edits any row.
            InitializeDataTable();
            this.myPurchaseAgentLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseAgentLookupEditBuilder();
            this.myPurchaseAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEdit1, this.myDBSetting);

            // Called again after rows are added and after each change run, whenever the set of
            // rows may have changed.
            sbtnDeleteVisible();

            // Apply Language
            FormControlUtil lFormControlUtil = new FormControlUtil(this.myDBSetting);
            lFormControlUtil.InitControls(this);

            Help.HelpProvider.SetHelpTopic(panelHeader, "Change_Purchase_Agent.htm");

            // Records in the activity stream that the current login user opened this window.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangePurchaseAgentWindow, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), "");
        }

        #region Private Methods

        /// <summary>
        /// Builds the in-memory table behind the grid: the old code, the new code and a read-only
        /// description filled in by agentTable_ColumnChanged.
        /// </summary>
        private void InitializeDataTable()
        {
            myAgentTable = new DataTable();
            myAgentTable.Columns.Add("OldPurchaseAgent", typeof(string));
            DataColumn lNewCodeColumn = new DataColumn("NewPurchaseAgent", typeof(string));
            DataTable lCodeTable = myDBSetting.GetSchema("SELECT PurchaseAgent FROM PurchaseAgent");
            // The new-code column takes its MaxLength from the PurchaseAgent column schema, so the
            // grid cannot hold a code longer than the database column allows.
            lNewCodeColumn.MaxLength = lCodeTable.Columns[0].MaxLength;
            myAgentTable.Columns.Add(lNewCodeColumn);
            myAgentTable.Columns.Add("Description", typeof(string));
            myAgentTable.ColumnChanged += new DataColumnChangeEventHandler(agentTable_ColumnChanged);

            gridControl1.DataSource = myAgentTable;
        }

        /// <summary>
        /// Appends an empty row and moves focus to it so the user can type straight away.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow newRow = myAgentTable.NewRow();
            newRow.BeginEdit();
            // Both codes start as DBNull; ToString turns DBNull into an empty string, which
            // ValidateGridview reports as a missing code.
            newRow["OldPurchaseAgent"] = DBNull.Value;
            newRow["NewPurchaseAgent"] = DBNull.Value;
            newRow.EndEdit();

            myAgentTable.Rows.Add(newRow);
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();

            sbtnDeleteVisible();
        }

        /// <summary>
        /// Commits the pending cell edit, asks for extra confirmation in merge mode, validates,
        /// runs the changes and reports the outcome. Any early return still restores the cursor
        /// through the finally block.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor lPreviousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Pushes the value still in the active cell editor into the table; without this,
                // the last typed code could be missed by validation and by the change run.
                gridView1.UpdateData();

                this.SetProgressBar();

                // Merge mode cannot be undone, so it needs a confirmation and a password check
                // against the current login user. A cancelled dialog or a wrong password stops the
                // run with no change made.
                if (ckEdtChangeOperation.Checked)
                {
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                        return;

                    using (FormGetUserPassword lForm = new FormGetUserPassword())
                    {
                        if (lForm.ShowDialog() == DialogResult.OK)
                        {
                            if (UserAuthentication.Authenticate(myDBSetting, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, lForm.Password) == null)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                                return;
                            }
                        }
                        else
                            return;
                    }
                }

                if (!this.ValidateGridview())
                {
                    return;
                }

                // Progress is set to 1 once validation passes; ChangePurchaseAgent then adds one
                // per row processed.
                UpdateProgress(1);

                memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                memoedtStatusLog.Update();

                this.ChangePurchaseAgent();

                // ChangePurchaseAgent deletes and accepts every row that succeeded, so any row
                // left here failed. Each one is listed as "n) old to new", numbered from 1, and
                // the status log is switched on so the user sees it.
                if (gridView1.RowCount > 0)
                {
                    String lErrorMsg = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangePurchaseAgent);
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        lErrorMsg += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colOldPurchaseAgent).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewPurchaseAgent).ToString();
                    }
                    memoedtStatusLog.Text += lErrorMsg;

                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangePurchaseAgentInGridToNewPurchaseAgent));
                    if (!chkedtShowStatusLog.Checked) chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    String lSuccessMessage = Localizer.GetString(ToolsStringId.ShowMessage_ChangePurchaseAgentCompleted);
                    // A window title starting with "Remote" adds a note that the user must wait
                    // for synchronisation to finish.
                    if (this.Text.StartsWith("Remote"))
                        lSuccessMessage += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);

                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + lSuccessMessage;
                    CYDETOR.Application.AppMessage.ShowMessage(lSuccessMessage);
                }
            }
            finally
            {
                Cursor.Current = lPreviousCursor;
            }

            sbtnDeleteVisible();
        }

        /// <summary>
        /// Checks the rows in order and stops at the first problem, showing a message and focusing
        /// the offending cell. It also checks that no code is used twice in either column.
        /// Comparisons ignore case, so old "ab" with new "AB" counts as the same code.
        /// </summary>
        private bool ValidateGridview()
        {
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterPurchaseAgentToChange));
                sbtnAdd.Focus();
                return false;
            }

            for (int rowIdx = 0; rowIdx < gridView1.RowCount; rowIdx++)
            {
                String lOldPurchaseAgent = gridView1.GetRowCellValue(rowIdx, colOldPurchaseAgent).ToString();
                String lNewPurchaseAgent = gridView1.GetRowCellValue(rowIdx, colNewPurchaseAgent).ToString();

                DevExpress.XtraGrid.Columns.GridColumn lFocusedColumn = null;

                if (lOldPurchaseAgent.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingPurchaseAgent));
                    lFocusedColumn = colOldPurchaseAgent;
                }
                else if (lNewPurchaseAgent.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewPurchaseAgent));
                    lFocusedColumn = colNewPurchaseAgent;
                }
                else if (String.Compare(lOldPurchaseAgent, lNewPurchaseAgent, true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_NewPurchaseAgentMustDiffWithOldPurchaseAgent));
                    lFocusedColumn = colNewPurchaseAgent;
                }
                else
                {
                    // Rename and merge have opposite rules: renaming (unchecked) needs a new code
                    // that does not exist yet, while merging (checked) needs one that already
                    // exists.
                    bool lNewPurchaseAgentExist = myChangeCode.QueryPurchaseAgentExist(lNewPurchaseAgent);

                    if (ckEdtChangeOperation.Checked && !lNewPurchaseAgentExist)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_PurchaseAgentMustExist));
                        lFocusedColumn = colNewPurchaseAgent;
                    }
                    else if (!ckEdtChangeOperation.Checked && lNewPurchaseAgentExist)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_PurchaseAgentMustNotExist));
                        lFocusedColumn = colNewPurchaseAgent;
                    }
                }

                if (lFocusedColumn != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = rowIdx;
                    gridView1.SelectRow(rowIdx);
                    gridView1.FocusedColumn = lFocusedColumn;
                    gridControl1.Focus();

                    return false;
                }
            }

            // Compares every ordered pair of rows. The messages use row numbers from 1: if rows 0
            // and 2 share the old code "A01", the message names rows 1 and 3 and focus goes to row
            // 0, since the pair with the smaller outer index is found first. Empty codes cannot
            // reach this point because the loop above rejects them.
            for (int rowIdx1 = 0; rowIdx1 < gridView1.RowCount; rowIdx1++)
            {
                for (int rowIdx2 = 0; rowIdx2 < gridView1.RowCount; rowIdx2++)
                {
                    if (rowIdx1 != rowIdx2 && gridView1.GetRowCellValue(rowIdx1, colOldPurchaseAgent).ToString().ToUpper() == gridView1.GetRowCellValue(rowIdx2, colOldPurchaseAgent).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingPurchaseAgent, (rowIdx1 + 1).ToString(), (rowIdx2 + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = rowIdx1;
                        gridView1.SelectRow(rowIdx1);
                        gridView1.FocusedColumn = colOldPurchaseAgent;
                        gridControl1.Focus();

                        return false;
                    }
                    if (rowIdx1 != rowIdx2 && gridView1.GetRowCellValue(rowIdx1, colNewPurchaseAgent).ToString().ToUpper() == gridView1.GetRowCellValue(rowIdx2, colNewPurchaseAgent).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewPurchaseAgent, (rowIdx1 + 1).ToString(), (rowIdx2 + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = rowIdx1;
                        gridView1.SelectRow(rowIdx1);
                        gridView1.FocusedColumn = colNewPurchaseAgent;
                        gridControl1.Focus();

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Select() returns an array of the rows, so calling row.Delete inside the loop does not
        /// disturb the iteration.
        /// </summary>
        private void ChangePurchaseAgent()
        {
            foreach (DataRow row in myAgentTable.Select())
            {
                bool lSuccess = false;
                try
                {
                    lSuccess = myChangeCode.ChangePurchaseAgent(row["OldPurchaseAgent"].ToString(), row["NewPurchaseAgent"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_PurchaseAgentAlreayUsedByOthers, row["NewPurchaseAgent"].ToString());
                    memoedtStatusLog.Update();
                }

                if (lSuccess)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangePurchaseAgentSuccessfully, row["OldPurchaseAgent"].ToString(), row["NewPurchaseAgent"].ToString());
                    memoedtStatusLog.Update();
                    // The row is only marked deleted here; AcceptChanges after the loop removes it
                    // from the table, leaving just the failed rows for ChangeCodeClick to report.
                    row.Delete();
                    // The whole status log so far is attached to the activity entry, not just this
                    // row's line.
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedPurchaseAgent, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), this.memoedtStatusLog.Text);
                }
                else
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangePurchaseAgent, row["OldPurchaseAgent"].ToString(), row["NewPurchaseAgent"].ToString());
                    memoedtStatusLog.Update();
                }

                UpdateProgress(progressBarControl1.Position + 1);
            }

            myAgentTable.AcceptChanges();

            // Reloads the lookup so the old-code column offers the codes as they stand after the
            // changes.
            myPurchaseAgentLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }
        #endregion

        #region Events
        /// <summary>
        /// Reloads the lookup each time the window is activated, so codes changed elsewhere show
        /// up.
        /// </summary>
        private void FormChangeLocationID_Activated(object sender, EventArgs e)
        {
            myPurchaseAgentLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Fills Description when an old code is chosen. Edits to the other columns, including the
        /// Description assignment made here, fail the name check and do nothing.
        /// </summary>
        private void agentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "OldPurchaseAgent", true) == 0)
            {
                DataTable lLookupEditTable = (DataTable)repositoryItemLookUpEdit1.DataSource;
                // Rows.Find needs a primary key, so the lookup table is given one on PurchaseAgent
                // the first time it is needed. An unknown code leaves Description as it was.
                if (lLookupEditTable.PrimaryKey.Length == 0)
                    lLookupEditTable.PrimaryKey = new DataColumn[] { lLookupEditTable.Columns["PurchaseAgent"] };

                DataRow lRow = lLookupEditTable.Rows.Find(e.Row["OldPurchaseAgent"].ToString());
                if (lRow != null)
                {
                    e.Row["Description"] = lRow["Description"];
                }
            }
        }

        private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e)
        {
            // When merge mode is switched on while POS sync is enabled, the user is warned but the
            // choice is not blocked.
            if (ckEdtChangeOperation.Checked && myChangeCode.IsPosSyncEnable())
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_PurchaseAgentMergeSwapWarning));
            }
        }
        #endregion

    }
}
