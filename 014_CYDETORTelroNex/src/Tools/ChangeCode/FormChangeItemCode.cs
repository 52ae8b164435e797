/*
 * Collects pairs of an existing item code and a new code in a grid backed by an in-memory
 * DataTable, checks them, and then asks the ChangeCode object to apply each pair. Load builds the
 * table and the item lookup. When an item code is picked, the table's ColumnChanged handler copies
 * that item's description from the lookup's own data. ChangeCodeClick overrides the base form's
 * action: it brings the grid's data up to date, asks for confirmation and the user's password when
 * the checkbox mode is on, runs ValidateGridview and then ChangeItemCode. ChangeItemCode removes
 * each row that succeeds, so any rows left in the grid afterwards are the failures reported to the
 * user.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ItemDescSelectorLookupEditBuilder =
    CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemDescSelectorLookupEditBuilder;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;

#endregion

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public partial class FormChangeItemCode : FormChangeCodeBase
    {
        /// <summary>
        /// Rows are deleted from this table as each change succeeds, so after a run it holds only
        /// the pairs that failed.
        /// </summary>
        private DataTable myItemTable;
        /// <summary>
        /// Stays null until Load runs, which is why the Activated handler checks it before use.
        /// </summary>
        ItemDescSelectorLookupEditBuilder myItemLookupEditBuilder;

        /// <summary>
        /// myDBSetting is assigned before ChangeCode.Create, which depends on it. Load also reads
        /// it later when it builds the schema and the lookup.
        /// </summary>
        public FormChangeItemCode(DBSetting aDBSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            Icon = TelroNex.Application.Icon;
            myDBSetting = aDBSetting;
            myChangeCode = ChangeCode.Create(myDBSetting);
            myGridControl = gridControl1;
            myGridView = gridView1;
            // The merge/swap note is added to the header hint only when POS sync is enabled.
            // ckEdtChangeOperation_CheckedChanged shows its warning under the same condition.
            if (myChangeCode.IsPosSyncEnable())
            {
                panelHeader.HintCtrl.Hint += Localizer.GetString(ToolsStringId.Message_ItemCodeMergeSwapNote);
            }
        }

        private void FormChangeItemCode_Load(object sender, EventArgs e)
        {
            // The lookup edit is filled here. itemTable_ColumnChanged later casts its DataSource
            // to a DataTable to find descriptions, so that handler expects this step to have run
            // first.
            SetupRemoteChangeCode();
            InitializeDataTable();
            myItemLookupEditBuilder = ItemDescSelectorLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);
            sbtnDeleteVisible();
            new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting).InitControls(this);
            HelpProvider.SetHelpTopic(panelHeader, "Change_Item_Code.htm");
            Activity.Log(myDBSetting, string.Empty, 0, 0,
                Localizer.GetString(ToolsStringId.OpenedChangeItemCodeWindow,
                    UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), string.Empty);
        }

        /// <summary>
        /// The NewItemCode column takes its MaxLength from the database's Item.ItemCode column. If
        /// that column holds 30 characters, the DataTable refuses a 31-character new code before it
        /// ever reaches the database.
        /// </summary>
        private void InitializeDataTable()
        {
            myItemTable = new DataTable();
            myItemTable.Columns.Add("ItemCode", typeof (string));

            var newItemCodeCol = new DataColumn("NewItemCode", typeof (string));
            DataTable schema = myDBSetting.GetSchema("SELECT ItemCode FROM Item");
            newItemCodeCol.MaxLength = schema.Columns[0].MaxLength;
            myItemTable.Columns.Add(newItemCodeCol);
            myItemTable.Columns.Add("Description", typeof (string));
            // The handler is attached before the table is bound, so every ItemCode edit made
            // through the grid also fills in Description.
            myItemTable.ColumnChanged += itemTable_ColumnChanged;
            gridControl1.DataSource = myItemTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            // Both code cells start as DBNull. Validation turns them into empty strings through
            // ToString, so an untouched row is reported as missing its item code.
            DataRow row = myItemTable.NewRow();
            row.BeginEdit();
            row["ItemCode"] = DBNull.Value;
            row["NewItemCode"] = DBNull.Value;
            row.EndEdit();
            myItemTable.Rows.Add(row);
            // The new row is the last one, so its handle is RowCount - 1. For example, adding a
            // third row focuses handle 2.
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();
            sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            // The saved cursor is restored in the finally block on every exit, including the early
            // returns below.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Runs before any check reads cell values from the grid.
                GridViewUtils.UpdateData(gridView1);
                SetProgressBar();
                // In checkbox mode, the run stops with no change if the user declines the
                // confirmation, cancels the password dialog, or gives a password that Authenticate
                // rejects by returning null.
                if (ckEdtChangeOperation.Checked)
                {
                    if (!AppMessage.ShowConfirmMessage(
                        Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                    {
                        return;
                    }
                    using (var formPassword = new FormGetUserPassword())
                    {
                        if (formPassword.ShowDialog() == DialogResult.OK)
                        {
                            if (UserAuthentication.Authenticate(myDBSetting,
                                UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                                formPassword.Password) == null)
                            {
                                AppMessage.ShowErrorMessage(
                                    Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Validation runs only after the password step. A failing row returns before the
                // progress bar moves.
                if (!ValidateGridview())
                {
                    return;
                }
                // Position 1 marks the input as accepted. ChangeItemCode then adds one for each
                // row it processes.
                UpdateProgress(1);
                memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                memoedtStatusLog.Update();
                ChangeItemCode();
                // ChangeItemCode has deleted and accepted every row that succeeded, so any row
                // still present failed. Each one is listed as a 1-based number, the old code, the
                // Code_To text and the new code.
                if (gridView1.RowCount > 0)
                {
                    //there are rows that are still not processed
                    string failedMessage = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeItemCode);
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        failedMessage += Environment.NewLine +
                                         (i + 1) +
                                         ") " +
                                         gridView1.GetRowCellValue(i, colItemCode) +
                                         Localizer.GetString(ToolsStringId.Code_To) +
                                         gridView1.GetRowCellValue(i, colNewItemCode);
                    }
                    memoedtStatusLog.Text += failedMessage;
                    AppMessage.ShowErrorMessage(this,
                        Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeItemCodeInGridToNewItemCode));
                    if (!chkedtShowStatusLog.Checked)
                    {
                        chkedtShowStatusLog.Checked = true;
                    }
                }
                else
                {
                    //all operation succesful
                    string message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeItemCodeCompleted);
                    // A window title starting with "Remote" adds a note to wait for sync to
                    // finish.
                    if (Text.StartsWith("Remote"))
                    {
                        message += (" " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode));

                    }
                    memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine + Environment.NewLine +
                                            message;
                    AppMessage.ShowMessage(message);
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
            // This line is skipped by the early returns inside the try block. It runs only after a
            // full attempt, so the delete button reflects the rows that are left.
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Runs two passes. The first checks each row on its own; the second checks every pair of
        /// rows for repeated codes. The first problem found selects that row, focuses the cell's
        /// column, shows a message and returns false. Empty or DBNull cells become "" through
        /// ToString and fail the length checks.
        /// </summary>
        private bool ValidateGridview()
        {
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this,
                    Localizer.GetString(ToolsStringId.ErrorMessage_EnterItemCodeToChange));
                sbtnAdd.Focus();
                return false;
            }
            for (int rowIndex = 0; rowIndex < gridView1.RowCount; rowIndex++)
            {
                string itemCode = gridView1.GetRowCellValue(rowIndex, colItemCode).ToString();
                string newItemCode = gridView1.GetRowCellValue(rowIndex, colNewItemCode).ToString();
                GridColumn invalidCol = null;
                if (itemCode.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this,
                        Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingItemCode));
                    invalidCol = colItemCode;
                }
                else if (newItemCode.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this,
                        Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewItemCode));
                    invalidCol = colNewItemCode;
                }
                else if (string.Compare(itemCode, newItemCode, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    AppMessage.ShowErrorMessage(this,
                        Localizer.GetString(ToolsStringId.ErrorMessage_NewItemCodeMustDiffWithOldItemCode));
                    invalidCol = colNewItemCode;
                }
                else
                {
                    bool newItemExist = myChangeCode.QueryItemCodeExist(newItemCode);
                    // With the checkbox on, the new code must already exist and must hold the old
                    // item's UOMs. With it off, the new code must not exist yet.
                    if (ckEdtChangeOperation.Checked)
                    {
                        if (!newItemExist)
                        {
                            AppMessage.ShowErrorMessage(
                                Localizer.GetString(ToolsStringId.ErrorMessage_ItemCodeMustExist));
                            invalidCol = colNewItemCode;
                        }
                        else if (!myChangeCode.IsOldItemUOMInNewItem(itemCode, newItemCode))
                        {
                            AppMessage.ShowErrorMessage(
                                Localizer.GetString(ToolsStringId.ErrorMessage_OldItemUOMMustExist));
                            invalidCol = colNewItemCode;
                        }
                    }
                    else if (!ckEdtChangeOperation.Checked && newItemExist)
                    {
                        AppMessage.ShowErrorMessage(
                            Localizer.GetString(ToolsStringId.ErrorMessage_ItemCodeMustNotExist));
                        invalidCol = colNewItemCode;
                    }
                }
                if (invalidCol != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = rowIndex;
                    gridView1.SelectRow(rowIndex);
                    gridView1.FocusedColumn = invalidCol;
                    gridControl1.Focus();
                    return false;
                }
            }
            // Compares every ordered pair of rows, in upper case, checking old codes before new
            // codes. If rows 1 and 3 both hold "a1" and "A1", the message names rows 1 and 3. The
            // work grows with the square of the row count.
            for (int rowIndex = 0; rowIndex < gridView1.RowCount; rowIndex++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (rowIndex != j &&
                        gridView1.GetRowCellValue(rowIndex, colItemCode).ToString().ToUpper() ==
                        gridView1.GetRowCellValue(j, colItemCode).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(
                            Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingItemCode,
                                (rowIndex + 1).ToString(),
                                (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = rowIndex;
                        gridView1.SelectRow(rowIndex);
                        gridView1.FocusedColumn = colItemCode;
                        gridControl1.Focus();
                        return false;
                    }
                    if (rowIndex != j &&
                        gridView1.GetRowCellValue(rowIndex, colNewItemCode).ToString().ToUpper() ==
                        gridView1.GetRowCellValue(j, colNewItemCode).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this,
                            Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewItemCode,
                                (rowIndex + 1).ToString(),
                                (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = rowIndex;
                        gridView1.SelectRow(rowIndex);
                        gridView1.FocusedColumn = colNewItemCode;
                        gridControl1.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void ChangeItemCode()
        {
            // Select() returns an array copy of the rows, so deleting rows inside the loop does
            // not disturb the loop.
            DataRow[] rows = myItemTable.Select();
            foreach (DataRow row in rows)
            {
                bool result = false;
                try
                {
                    // If PrimaryKeyException is thrown, result stays false. That row then logs
                    // both the "already used" line and the general failure line.
                    result = myChangeCode.ChangeItemCode(row["ItemCode"].ToString(), row["NewItemCode"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine +
                                            Localizer.GetString(ToolsStringId.Status_ItemCodeAlreayUsedByOthers,
                                                row["NewItemCode"].ToString());
                    memoedtStatusLog.Update();
                }
                if (result)
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine +
                                            Localizer.GetString(ToolsStringId.Status_ChangeItemCodeSuccessfully2,
                                                row["ItemCode"].ToString(), row["NewItemCode"].ToString());
                                       
                    memoedtStatusLog.Update();
                    //delete change code rows
                    row.Delete();
                    // A log entry is written for each successful row, and it carries the whole
                    // status log text as it stands at that point.
                    Activity.Log(myDBSetting, string.Empty, 0, 0,
                                Localizer.GetString(ToolsStringId.ChangedItemCode,
                                      UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),memoedtStatusLog.Text);
                    
                }
                else
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + Environment.NewLine +
                                            Localizer.GetString(ToolsStringId.Status_FailedToChangeItemCode2,
                                                row["ItemCode"].ToString(), row["NewItemCode"].ToString());
                    memoedtStatusLog.Update();
                }
                // Progress moves one step for each row, whether the row succeeded or failed.
                UpdateProgress(progressBarControl1.Position + 1);
            }
            myItemTable.AcceptChanges();

            // The lookup is reloaded because item codes have just changed in the database.
            myItemLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Reloads the item lookup whenever the form is activated, so items changed elsewhere
        /// appear in it. The null check skips this if Load has not yet built the lookup.
        /// </summary>
        private void FormChangeItemCode_Activated(object sender, EventArgs e)
        {
            if (myItemLookupEditBuilder != null)
            {
                myItemLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
            }
        }

        /// <summary>
        /// Reacts only to ItemCode, matching the column name without regard to case. Setting
        /// Description raises this event again, but for a different column, so it does nothing. If
        /// no matching item is found, Description keeps its old value.
        /// </summary>
        private void itemTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                var dt = (DataTable) repositoryItemLookUpEdit1.DataSource;
                // Rows.Find needs a primary key, so one is set on ItemCode the first time this
                // handler runs.
                if (dt.PrimaryKey.Length == 0)
                {
                    dt.PrimaryKey = new[] {dt.Columns["ItemCode"]};
                }
                DataRow row = dt.Rows.Find(e.Row["ItemCode"].ToString());
                if (row != null)
                {
                    e.Row["Description"] = row["Description"];
                }
            }
        }

        private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e)
        {
            // The warning appears only when the box is checked, not when it is cleared, and only
            // when POS sync is enabled.
            if (ckEdtChangeOperation.Checked)
            {
                if (myChangeCode.IsPosSyncEnable())
                {
                    AppMessage.ShowWarningMessage(this,
                        Localizer.GetString(ToolsStringId.Message_ItemCodeMergeSwapWarning));
                }
            }
        }
    }
}
