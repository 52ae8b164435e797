/*
 * Windows form where the user lists existing account numbers and the new number for each, then
 * applies all the changes in one run. Each grid row is backed by myAccTable. When ChangeCodeClick
 * runs, the rows are validated by ValidateGridview and then applied one by one by ChangeAccNo
 * through myChangeCode. A successfully changed row is deleted from the table, so whatever stays in
 * the grid afterwards is exactly the set of failures, which is reported in the status log. With
 * ckEdtChangeOperation checked, the new number must already exist, and the user must confirm and
 * re-enter their password before anything runs. The account lookup list is refreshed after every
 * run and whenever the form is activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Common;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;

using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.Application;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class FormChangeAccNo : FormChangeCodeBase
    {
        /// <summary>
        /// Grid data source with string columns AccNo (old), NewAccNo and read-only Description;
        /// after a run it holds only the rows that failed.
        /// </summary>
        private DataTable myAccTable;

        /// <summary>
        /// Fills repositoryItemLookUpEdit1 with the accounts; its Refresh is called after each run
        /// and on activation so the old-number dropdown reflects current account numbers.
        /// </summary>
        private AllAccountLookupEditBuilder myAccountLookupEditBuilder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeAccNo));
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Account_Number.htm";
            // 
            // chkedtShowStatusLog
            // 
            this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
            // 
            // memoedtStatusLog
            // 
            resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
            // 
            // pnMiddle
            // 
            this.pnMiddle.Controls.Add(this.gridControl1);
            this.pnMiddle.Controls.Add(this.ckEdtChangeOperation);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Controls.SetChildIndex(this.ckEdtChangeOperation, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colNewAccNo
            // 
            resources.ApplyResources(this.colNewAccNo, "colNewAccNo");
            this.colNewAccNo.ColumnEdit = this.repositoryItemTextEdit1;
            this.colNewAccNo.FieldName = "NewAccNo";
            this.colNewAccNo.Name = "colNewAccNo";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // ckEdtChangeOperation
            // 
            resources.ApplyResources(this.ckEdtChangeOperation, "ckEdtChangeOperation");
            this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
            this.ckEdtChangeOperation.Properties.Caption = resources.GetString("ckEdtChangeOperation.Properties.Caption");
            this.ckEdtChangeOperation.TabStop = false;
            this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler(this.ckEdtChangeOperation_CheckedChanged);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colNewAccNo,
            this.colDescription});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            // 
            // FormChangeAccNo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeAccNo";
            this.Activated += new System.EventHandler(this.FormChangeAccNo_Activated);
            this.Load += new System.EventHandler(this.FormChangeAccNo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.CheckEdit ckEdtChangeOperation;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn colAccNo;
        private GridColumn colDescription;
        private GridColumn colNewAccNo;
        /// <summary>
        /// Also handed to the base class as myGridControl in the constructor, together with
        /// gridView1 as myGridView.
        /// </summary>
        protected GridControl gridControl1;
        protected GridView gridView1;

        /// <summary>
        /// myDBSetting and myChangeCode must be set here because the Load handler and every
        /// validation and change call depend on them.
        /// </summary>
        public FormChangeAccNo(DBSetting aDBSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;

            myDBSetting = aDBSetting;
            myChangeCode = ChangeCode.Create(myDBSetting);
            myGridControl = gridControl1;
            myGridView = gridView1;
        }

        private void FormChangeAccNo_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();

            // Reads the database schema through myDBSetting, so it needs the setting assigned in
            // the constructor.
            InitializeDataTable();
            //LookupEdit
            myAccountLookupEditBuilder = new AllAccountLookupEditBuilder();
            myAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);
            // The new-number column gets the account-code text editor settings, while the
            // old-number column uses the lookup of existing accounts.
            AccountCodeHelper.Create(myDBSetting).SetAccountCodeTextEdit(repositoryItemTextEdit1);

            sbtnDeleteVisible();

            HelpProvider.SetHelpTopic(panelHeader, "Change_Account_Number.htm");

            //Activity Log
            Activity.Log
                (
                    myDBSetting,
                    string.Empty,
                    (long)0,
                    (long)0,
                    Localizer.GetString(ToolsStringId.OpenedChangeAccountNumberWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                    string.Empty
                );
        }

        /// <summary>
        /// Builds the table bound to the grid and hooks ColumnChanged so picking an old account
        /// fills in its description.
        /// </summary>
        private void InitializeDataTable()
        {
            myAccTable = new DataTable();
            myAccTable.Columns.Add("AccNo", typeof(String));

            DataColumn dataColumn = new DataColumn("NewAccNo", typeof(String));
            // Copies the database length of GLMast.AccNo, so the DataTable refuses a NewAccNo
            // longer than the column can store (DataColumn.MaxLength throws on longer strings).
            dataColumn.MaxLength = myDBSetting.GetSchema("SELECT AccNo FROM GLMast").Columns[0].MaxLength;
            myAccTable.Columns.Add(dataColumn);

            myAccTable.Columns.Add("Description", typeof(String));
            myAccTable.ColumnChanged += new DataColumnChangeEventHandler(accTable_ColumnChanged);
            gridControl1.DataSource = myAccTable;
        }

        /// <summary>
        /// Appends an empty row and focuses it so the user can start typing in it at once.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow dataRow = myAccTable.NewRow();
            dataRow.BeginEdit();
            // DBNull turns into an empty string through ToString, which ValidateGridview then
            // reports as a missing account number.
            dataRow["AccNo"] = DBNull.Value;
            dataRow["NewAccNo"] = DBNull.Value;
            dataRow.EndEdit();
            myAccTable.Rows.Add(dataRow);
            // The new row is the last one, so RowCount - 1 is its handle.
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;

            gridControl1.Focus();
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Flow: optional merge confirmation and password check, then validation, then ChangeAccNo,
        /// then a report of the rows still left. Any early return skips the final sbtnDeleteVisible
        /// call, but the finally block still restores the cursor.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData(gridView1);

                SetProgressBar();
                // In checked mode, declining the confirmation, cancelling the password dialog or
                // typing a wrong password each returns before validation, with nothing changed.
                if (ckEdtChangeOperation.Checked)
                {
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                        return;

                    using (FormGetUserPassword frm = new FormGetUserPassword())
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // A null result from Authenticate means the password did not match the
                            // logged-in user.
                            if (UserAuthentication.Authenticate(myDBSetting, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, frm.Password) == null)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                                return;
                            }
                        }
                        else
                            return;
                }


                if (!ValidateGridview())
                    return;

                // Position 1 marks that validation passed; ChangeAccNo then adds one per row
                // processed.
                UpdateProgress(1);

                memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                memoedtStatusLog.Update();

                ChangeAccNo();

                // Rows that succeeded were deleted and accepted in ChangeAccNo, so any row counted
                // here failed. With two rows left, the log gains lines like "1) A100" + Code_To
                // text + "B200" and "2) ...".
                if (gridView1.RowCount > 0)
                {
                    String strMsg = System.Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeAccNo);
                    for (int i = 0; i < gridView1.RowCount; i++)
                        strMsg += System.Environment.NewLine + (i + 1) + ") " +
                                    gridView1.GetRowCellValue(i, colAccNo).ToString() +
                                    Localizer.GetString(ToolsStringId.Code_To) +
                                    gridView1.GetRowCellValue(i, colNewAccNo).ToString();

                    memoedtStatusLog.Text += strMsg;

                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeAccNoInGridToNewAccNo));

                    // Forces the status log visible so the user sees the list of failed rows.
                    if (!chkedtShowStatusLog.Checked)
                        chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    String strMessage = Localizer.GetString(ToolsStringId.ShowMessage_ChangeAccNoCompleted);

                    // The window title starting with "Remote" selects the extra note about waiting
                    // for sync.
                    if (this.Text.StartsWith("Remote"))
                        strMessage = strMessage + " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);

                    memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + System.Environment.NewLine + strMessage;

                    AppMessage.ShowMessage(strMessage);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

            sbtnDeleteVisible();
        }

        /// <summary>
        /// Validate all the account numbers in the gridview
        /// </summary>
        /// <returns>True: Success, False: Fail to update</returns>
        private bool ValidateGridview()
        {
            // An empty grid is rejected and focus moves to the Add button.
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_EnterAccNoToChange));
                sbtnAdd.Focus();
                return false;
            }

            GL.GL.Create(myDBSetting);
            // Checks run row by row in order, and the first failed check picks the cell to focus,
            // so only the first bad row is ever reported.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                String strOldAccNo = gridView1.GetRowCellValue(i, colAccNo).ToString();
                String strNewAccNo = gridView1.GetRowCellValue(i, colNewAccNo).ToString();

                GridColumn column = null;

                if (strOldAccNo.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingAccNo));
                    column = colAccNo;
                }
                else if (strNewAccNo.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewAccNo));
                    column = colNewAccNo;
                }
                else if (!AccountCodeHelper.IsValidAccountCode(strNewAccNo))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterCorrectAccNoPattern));
                    column = colNewAccNo;
                }
                else if (String.Compare(strOldAccNo, strNewAccNo, true) == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_NewAccNoMustDiffWithOldAccNo));
                    column = colNewAccNo;
                }
                else
                {
                    // The same existence result means opposite things in the two modes. When
                    // checked, the new number must exist, belong to the same account section, and
                    // QueryParentAccNoExist must be false for both numbers. When unchecked, the
                    // new number must not exist yet.
                    bool accExist = myChangeCode.QueryAccNoExist(strNewAccNo);
                    if (ckEdtChangeOperation.Checked)
                    {
                        if (!accExist)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_AccNoMustExist));
                            column = colNewAccNo;
                        }
                        else if (!myChangeCode.IsSameAccountSection(strOldAccNo, strNewAccNo))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_NewAccNoMustSameTypeWithOldAccNo));
                            column = colNewAccNo;
                        }
                        else if (myChangeCode.QueryParentAccNoExist(strNewAccNo))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_ParentAccNoExist));
                            column = colNewAccNo;
                        }
                        else if (myChangeCode.QueryParentAccNoExist(strOldAccNo))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_ParentAccNoExist));
                            column = colAccNo;
                        }
                    }
                    else
                    {
                        if (accExist)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_AccNoMustNotExist));
                            column = colNewAccNo;
                        }
                    }

                }
                // Clears the selection and focuses the offending row and column so the user lands
                // on the field to fix.
                if (column != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    gridView1.FocusedColumn = column;

                    this.gridControl1.Focus();

                    return false;
                }
            }

            // no duplicate accno
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                // Compares every pair of rows, ignoring case, first on old numbers and then on new
                // numbers, and reports 1-based row numbers. Example: if rows 2 and 5 share an old
                // number, the first hit is i=1, j=4, so the message names "2" and "5".
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j && (gridView1.GetRowCellValue(i, colAccNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colAccNo).ToString().ToUpper()))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingAccNo, new object[] { (i + 1).ToString(), (j + 1).ToString() }));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colAccNo;

                        this.gridControl1.Focus();
                        return false;
                    }
                    if (i != j && (gridView1.GetRowCellValue(i, colNewAccNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewAccNo).ToString().ToUpper()))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewAccNo, new object[] { (i + 1).ToString(), (j + 1).ToString() }));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colNewAccNo;

                        this.gridControl1.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Select() returns an array copy of the rows, which is what allows dataRow.Delete() inside
        /// the loop; enumerating Rows directly while deleting would throw.
        /// </summary>
        private void ChangeAccNo()
        {
            //Change the code contained in the grid view
            foreach (DataRow dataRow in myAccTable.Select())
            {
                // Staying false when a PrimaryKeyException is caught sends that row through the
                // failure branch too, so the log gets both the "already used" line and the failure
                // line.
                bool rs = false;
                try
                {
                    rs = myChangeCode.ChangeAccNo(dataRow["AccNo"].ToString(), dataRow["NewAccNo"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + Localizer.GetString(ToolsStringId.Status_AccNoAlreayUsedByOthers, dataRow["NewAccNo"].ToString());
                    memoedtStatusLog.Update();
                }

                if (rs)
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeAccNoSuccessfully, dataRow["AccNo"].ToString(), dataRow["NewAccNo"].ToString());
                    memoedtStatusLog.Update();
                    // Deleting removes the row from the grid. Each success also writes an activity
                    // entry whose details are the whole status log text so far.
                    dataRow.Delete();

                    //Activity Stream - Administration
                    Activity.Log
                        (
                            myDBSetting,
                            string.Empty,
                            (long)0,
                            (long)0,
                            Localizer.GetString(ToolsStringId.ChangedAccountNumber, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                            memoedtStatusLog.Text
                        );
                }
                else
                {
                    memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeAccNo, dataRow["AccNo"].ToString(), dataRow["NewAccNo"].ToString());
                    memoedtStatusLog.Update();
                }

                // Progress advances once per row whether the change succeeded or failed.
                UpdateProgress(progressBarControl1.Position + 1);
            }

            // Commits the deletions, so the table then holds only the failed rows, all in
            // Unchanged state.
            myAccTable.AcceptChanges();
            // Reloads the lookup so renamed accounts show their new numbers in the dropdown.
            myAccountLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Reloads the account list whenever the form regains focus.
        /// </summary>
        private void FormChangeAccNo_Activated(object sender, EventArgs e)
        {
            myAccountLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Copies the chosen account's Description into the row. If the number is not found
        /// (including an empty cell), the previous description is left as it was.
        /// </summary>
        private void accTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "AccNo", true) == 0)
            {
                DataTable tbl = (DataTable)repositoryItemLookUpEdit1.DataSource;
                // Rows.Find needs a primary key, so one is set on the lookup table's AccNo column
                // the first time this is needed.
                if (tbl.PrimaryKey.Length == 0)
                {
                    tbl.PrimaryKey = new DataColumn[] { tbl.Columns["AccNo"] };
                }

                DataRow dataRow = tbl.Rows.Find(e.Row["AccNo"].ToString());
                if (dataRow != null)
                {
                    // Setting Description raises ColumnChanged again, but the column-name check
                    // above keeps that from recursing.
                    e.Row["Description"] = dataRow["Description"];
                }
            }
        }

        /// <summary>
        /// Only warns when sync is enabled; the box stays checked.
        /// </summary>
        private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e)
        {
            if (ckEdtChangeOperation.Checked && myChangeCode.IsPosSyncEnable())
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_AccNoMergeSwapWarning));
            }
        }
    }
}
