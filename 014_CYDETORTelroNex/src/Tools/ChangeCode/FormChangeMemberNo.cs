/*
 * Lets the user list pairs of an existing member number and a new one in a grid, then applies each
 * pair through the ChangeCode object, either to a number that must not exist yet or, with the
 * check box on, to one that must already exist. Load builds an in-memory table bound to the grid
 * and a lookup editor for existing numbers, and the table's ColumnChanged handler copies the
 * member name from the lookup's data. ChangeCodeClick validates every row before ChangeMemberNo
 * runs, and ChangeMemberNo deletes each row that succeeds, so whatever stays in the grid is
 * exactly the failed requests that get reported.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Views.Grid;
using System.Globalization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public partial class FormChangeMemberNo : FormChangeCodeBase
    {
        /// <summary>
        /// Backing table of the grid, with one row per requested change; after a run it holds only
        /// the rows that failed.
        /// </summary>
        DataTable myMemberTable;
        /// <summary>
        /// Kept so the lookup list can be reloaded on activation and after a run; it stays null
        /// until Load creates it.
        /// </summary>
        MemberLookupEditBuilder myMemberLookupEditBuilder;
        /// <summary>
        /// Chooses the mode: checked means the new number must already exist, unchecked means it
        /// must be unused.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ckEdtChangeOperation;

        public FormChangeMemberNo(CYDETOR.Data.DBSetting aDBSetting)
        {
            this.InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            this.myDBSetting = aDBSetting;
            this.myChangeCode = ChangeCode.Create(this.myDBSetting);

            this.myGridControl = this.gridControl1;
            this.myGridView = this.gridView1;

            // The extra hint is appended only when POS sync is enabled, matching the warning given
            // when the check box is turned on.
            if (myChangeCode.IsPosSyncEnable())
            {
                panelHeader.HintCtrl.Hint += Localizer.GetString(ToolsStringId.Message_MemberNoMergeSwapNote);
            }
        }

        private void FormChangeMemberNo_Load(object sender, EventArgs e)
        {
            this.SetupRemoteChangeCode();

            this.InitializeDataTable();

            myMemberLookupEditBuilder = new MemberLookupEditBuilder();
            myMemberLookupEditBuilder.BuildLookupEdit(repositoryMemberLookUpEdit1, myDBSetting);

            sbtnDeleteVisible();

            new FormControlUtil(myDBSetting).InitControls(this);

            Help.HelpProvider.SetHelpTopic(this.panelHeader, "Change_Member_No.htm");

            // Records that the window was opened, tagged with the current login user ID.
            ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeMemberNoWindow, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), "");
        }

        private void InitializeDataTable()
        {
            myMemberTable = new DataTable();
            myMemberTable.Columns.Add("MemberNo", typeof(string));
            
            // Hook the MaxLength from Member table for the 'MemberNo' - 2010-01-12
            DataColumn newMemberNoColumn = new DataColumn("NewMemberNo", typeof(string));
            // Only the schema of Member.MemberNo is read here; its MaxLength is copied so a
            // DataColumn rejects a new number longer than the database column, while MemberNo
            // needs no limit because its values come from the lookup.
            DataTable tempTable = myDBSetting.GetSchema("SELECT MemberNo FROM Member");
            newMemberNoColumn.MaxLength = tempTable.Columns[0].MaxLength;
            myMemberTable.Columns.Add(newMemberNoColumn);
            
            myMemberTable.Columns.Add("Name", typeof(string));

            // Hooked before binding so every later edit of MemberNo, including from the grid,
            // fills in Name.
            myMemberTable.ColumnChanged += new DataColumnChangeEventHandler(memberTable_ColumnChanged);
            gridControl1.DataSource = myMemberTable;            
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            // Both numbers start as DBNull; validation reads them through ToString, which gives an
            // empty string, so an untouched row fails the empty checks.
            DataRow row = myMemberTable.NewRow();
            row.BeginEdit();
            row["MemberNo"] = DBNull.Value;
            row["NewMemberNo"] = DBNull.Value;            
            row.EndEdit();
            myMemberTable.Rows.Add(row);
            // Focuses the last row handle so the user can start typing in the newly added row.
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();

            sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            // The wait cursor is restored in finally, also on each early return below.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

                this.SetProgressBar();

                // Checked mode passes two gates before anything is validated: a confirmation, then
                // re-entry of the current user's password, which Authenticate rejects by returning
                // null; cancelling either one returns with nothing changed.
                if (ckEdtChangeOperation.Checked)
                {
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                    {
                        return;
                    }
                    using (FormGetUserPassword frm = new FormGetUserPassword())
                    {
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (UserAuthentication.Authenticate(myDBSetting, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, frm.Password) == null)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                
                // Validation runs only after authentication, and a failed check returns before any
                // member number is touched.
                if (!ValidateGridview()) return;
                
                // Step 1 marks valid input; ChangeMemberNo then advances the bar by one per row.
                this.UpdateProgress(1);
                memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                memoedtStatusLog.Update();                                

                this.ChangeMemberNo();

                // Successful rows were deleted, so RowCount counts failures; with 3 rows of which
                // 1 fails, the log gets one line "1) old, to, new" and the status log is forced
                // visible.
                if (gridView1.RowCount > 0)  //Meaning some member no cannot change
                {
                    string errorMessages = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeMemberNo);

                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        errorMessages += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colMemberNo).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewMemberNo).ToString();
                    }
                    memoedtStatusLog.Text += errorMessages;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeMemberNoInGridToNewMemberNo));
                    if (!chkedtShowStatusLog.Checked)
                        chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    string msg = Localizer.GetString(ToolsStringId.ShowMessage_ChangeMemberNoCompleted);
                    // The remote variant is recognised by its title, and only then is the note
                    // about waiting for sync appended.
                    if (this.Text.StartsWith("Remote"))
                    {
                        msg += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
                    }
                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + msg;
                    AppMessage.ShowMessage(msg);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

            // Runs only when the try block finishes normally; an early return skips it.
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Checks each row on its own first, stopping at the first bad one, and only then compares
        /// rows pairwise; each failure shows a message, selects the row and focuses the bad column.
        /// </summary>
        private bool ValidateGridview()
        {
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterMemberNoToChange));
                sbtnAdd.Focus();
                return false;
            }

            for (int i = 0; i < gridView1.RowCount; i++)
            {                
                string memberNo = gridView1.GetRowCellValue(i, colMemberNo).ToString();
                string newMemberNo = gridView1.GetRowCellValue(i, colNewMemberNo).ToString();
                DevExpress.XtraGrid.Columns.GridColumn fieldInError = null;

                if (memberNo.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingMemberNo));
                    fieldInError = colMemberNo;
                }
                else if (newMemberNo.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewMemberNo));
                    fieldInError = colNewMemberNo;
                }
                else if (String.Compare(memberNo, newMemberNo, true, CultureInfo.InvariantCulture) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_NewMemberNoMustDiffWithOldMemberNo));
                    fieldInError = colNewMemberNo;
                }
                else
                {
                    // One database query per row; the outcome against the check box decides which
                    // of the two existence errors applies.
                    bool memberNoExist = myChangeCode.QueryMemberNoExist(newMemberNo);
                    if (ckEdtChangeOperation.Checked && memberNoExist == false)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_MemberNoMustExist));
                        fieldInError = colNewMemberNo;
                    }
                    else if (!ckEdtChangeOperation.Checked & memberNoExist == true)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_MemberNoMustNotExist));
                        fieldInError = colNewMemberNo;
                    }
                }
               
                if (fieldInError != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    gridView1.FocusedColumn = fieldInError;
                    gridControl1.Focus();
                    return false;
                }                
            }

            // Pairwise over all ordered pairs, comparing upper-cased values; for duplicates in
            // rows 2 and 4 the pair (i=1, j=3) is hit first, so the message names 2 and 4 and row
            // 2 gets focus. A repeated old number is reported before a repeated new number, and
            // two rows may not share a new number even in checked mode.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j)
                    {
                        if (gridView1.GetRowCellValue(i, colMemberNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colMemberNo).ToString().ToUpper())
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingMemberNo, (i + 1).ToString(), (j + 1).ToString()));
                            gridView1.ClearSelection();
                            gridView1.FocusedRowHandle = i;
                            gridView1.SelectRow(i);
                            gridView1.FocusedColumn = colMemberNo;
                            gridControl1.Focus();
                            return false;
                        }
                        else if (gridView1.GetRowCellValue(i, colNewMemberNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewMemberNo).ToString().ToUpper())
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewMemberNo, (i + 1).ToString(), (j + 1).ToString()));
                            gridView1.ClearSelection();
                            gridView1.FocusedRowHandle = i;
                            gridView1.SelectRow(i);
                            gridView1.FocusedColumn = colNewMemberNo;
                            gridControl1.Focus();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private void ChangeMemberNo()
        {
            // Select() returns an array snapshot, so deleting rows inside the loop does not
            // disturb the enumeration.
            foreach (DataRow row in myMemberTable.Select())
            {
                bool success = false;
                try
                {
                    success = myChangeCode.ChangeMemberNo(row["MemberNo"].ToString(), row["NewMemberNo"].ToString());
                }
                catch (CYDETOR.Data.PrimaryKeyException)
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine + Localizer.GetString(ToolsStringId.Status_MemberNoAlreayUsedByOthers, row["NewMemberNo"].ToString());
                    this.memoedtStatusLog.Update();
                }

                if (success)
                {
                    this.memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeMemberNoSuccessfully2, row["MemberNo"].ToString(), row["NewMemberNo"].ToString());
                    this.memoedtStatusLog.Update();

                    // Removes the row from the grid so only failures remain for ChangeCodeClick to
                    // report.
                    row.Delete();

                    // The whole status log so far is attached to the activity entry.
                    ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedMemberNo, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), memoedtStatusLog.Text);
                }
                else
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeMemberNo2, row["MemberNo"].ToString(), row["NewMemberNo"].ToString());
                    this.memoedtStatusLog.Update();
                }

                // Advances once per row, whether it succeeded or not.
                UpdateProgress(progressBarControl1.Position + 1);
            }

            // Clears pending states so deleted rows are dropped and the survivors can be edited
            // and retried in the next run.
            myMemberTable.AcceptChanges();
            // Reloads the lookup so the member numbers just changed are reflected in the
            // old-number choices.
            myMemberLookupEditBuilder.Refresh(repositoryMemberLookUpEdit1);
        }

        private void FormChangeMemberNo_Activated(object sender, EventArgs e)
        {
            // Activation can come before Load has created the builder, hence the null check.
            if (myMemberLookupEditBuilder != null)
                myMemberLookupEditBuilder.Refresh(repositoryMemberLookUpEdit1);
        }

        /// <summary>
        /// Fires for every column change; only MemberNo is handled, so setting Name here raises the
        /// event again without looping.
        /// </summary>
        void memberTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "MemberNo", true) == 0)
            {
                DataTable memberTable = (DataTable)repositoryMemberLookUpEdit1.DataSource;

                // The primary key is set lazily on first use so that Rows.Find can look members up
                // by number.
                if (memberTable.PrimaryKey.Length == 0)
                {
                    memberTable.PrimaryKey = new DataColumn[] { memberTable.Columns["MemberNo"] };
                }

                DataRow memberRow = memberTable.Rows.Find(e.Row["MemberNo"].ToString());

                // When the number is not found, Name keeps its previous value.
                if (memberRow != null)
                {
                    e.Row["Name"] = memberRow["Name"];
                }
            }
        }
        
		private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e)
        {
            // The warning only informs; the check box stays checked.
            if (ckEdtChangeOperation.Checked && myChangeCode.IsPosSyncEnable())
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_MemberNoMergeSwapWarning));
            }
        }
	}
}
