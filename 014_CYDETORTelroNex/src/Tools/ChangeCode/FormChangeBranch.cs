/*
 * A Windows Forms tool in which the user lists account and branch pairs in a grid and moves each
 * account from its branch code to a new code, or merges it into a branch that already exists when
 * the merge check box is ticked. Rows live in a local DataTable bound to the grid. The branch
 * lookup is filled for each row from that row's account when its editor opens, and picking another
 * account clears the branch. ChangeCodeClick validates every row, then ChangeBranchCode applies
 * the rows one at a time through the shared ChangeCode object. Each successful row is deleted from
 * the table, so any rows left afterwards are reported as failures.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using Microsoft.Win32;
using System.Windows;
using System.ComponentModel;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class FormChangeBranch : FormChangeCodeBase
    {
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// When checked, each row merges into a branch that must already exist for the account;
        /// when unchecked, the new code must not exist yet. ValidateGridview enforces both rules.
        /// </summary>
        private CheckEdit ckEdtChangeOperation;
        /// <summary>
        /// Account lookup for the AccNo column, filled by myAccountLookupEditBuilder on Load and
        /// refreshed after each run and whenever the form is activated.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        /// <summary>
        /// Branch lookup shared by all rows; gridView1_ShownEditor replaces its data source with
        /// the focused row's branches, and it both shows and stores BranchCode.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        /// <summary>
        /// No ColumnEdit is set, so new codes are typed as free text; their length limit comes from
        /// the MaxLength set on the DataTable column in InitializeDataTable.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colNewBranchCode;

        /// <summary>
        /// The column FieldNames AccNo, BranchCode and NewBranchCode must match the DataTable
        /// columns built in InitializeDataTable and the string lookups in the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeBranch));
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBranchCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBranchCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Branch_Code.htm";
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
            this.pnMiddle.Controls.Add(this.ckEdtChangeOperation);
            this.pnMiddle.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            this.pnMiddle.Controls.SetChildIndex(this.ckEdtChangeOperation, 0);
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
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditAccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // repositoryItemLookUpEditAccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
            this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
            this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
            this.repositoryItemLookUpEditAccNo.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditAccNo_EditValueChanged);
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.ColumnEdit = this.repositoryItemLookUpEditBranchCode;
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            // 
            // repositoryItemLookUpEditBranchCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBranchCode, "repositoryItemLookUpEditBranchCode");
            this.repositoryItemLookUpEditBranchCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBranchCode.Buttons"))))});
            this.repositoryItemLookUpEditBranchCode.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBranchCode.Columns"), resources.GetString("repositoryItemLookUpEditBranchCode.Columns1")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBranchCode.Columns2"), resources.GetString("repositoryItemLookUpEditBranchCode.Columns3"))});
            this.repositoryItemLookUpEditBranchCode.DisplayMember = "BranchCode";
            this.repositoryItemLookUpEditBranchCode.Name = "repositoryItemLookUpEditBranchCode";
            this.repositoryItemLookUpEditBranchCode.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.repositoryItemLookUpEditBranchCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEditBranchCode.ValueMember = "BranchCode";
            // 
            // colNewBranchCode
            // 
            resources.ApplyResources(this.colNewBranchCode, "colNewBranchCode");
            this.colNewBranchCode.FieldName = "NewBranchCode";
            this.colNewBranchCode.Name = "colNewBranchCode";
            // 
            // ckEdtChangeOperation
            // 
            resources.ApplyResources(this.ckEdtChangeOperation, "ckEdtChangeOperation");
            this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
            this.ckEdtChangeOperation.Properties.Caption = resources.GetString("ckEdtChangeOperation.Properties.Caption");
            this.ckEdtChangeOperation.TabStop = false;
            this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler(this.ckEdtChangeOperation_CheckedChanged);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditBranchCode});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colBranchCode,
            this.colNewBranchCode});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // FormChangeBranch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeBranch";
            this.Activated += new System.EventHandler(this.FormChangeBranch_Activated);
            this.Load += new System.EventHandler(this.FormChangeBranch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBranchCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Releases the designer container only when it was created, then lets the base form
        /// dispose its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Passed to the base form as myGridControl and myGridView in the constructor, so the
        /// shared base logic works on this grid.
        /// </summary>
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        /// <summary>
        /// Data source of the grid. ChangeBranchCode deletes each row that succeeds, so after a run
        /// it holds only the rows that failed.
        /// </summary>
        private DataTable myBranchTable;
        /// <summary>
        /// Created in FormChangeBranch_Load, and must exist before ChangeBranchCode or the
        /// Activated handler call Refresh on it.
        /// </summary>
        private DebtorAndCreditorLookupEditBuilder myAccountLookupEditBuilder;

        public FormChangeBranch(DBSetting aDBSetting)
        {
            // InitializeComponent has to run first, because it creates gridControl1 and gridView1;
            // assigning them to the base fields earlier would store nulls.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;
            myDBSetting = aDBSetting;
            // The one ChangeCode instance serves branch lookups, existence checks, the change
            // itself and the sync check.
            myChangeCode = ChangeCode.Create(myDBSetting);
            myGridControl = this.gridControl1;
            myGridView = this.gridView1;
        }

        private void FormChangeBranch_Load(object sender, EventArgs e)
        {
            // Remote setup runs before the table and lookups are built. The data table needs
            // myDBSetting, which the constructor already set.
            this.SetupRemoteChangeCode();
            InitializeDataTable();
            myAccountLookupEditBuilder = new DebtorAndCreditorLookupEditBuilder();
            myAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);
            this.sbtnDeleteVisible();
            new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting).InitControls(this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader, "Change_Branch_Code.htm");
            // Records in the activity stream that the login user opened this window.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeBranchCodeWindow, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Runs each time a cell editor opens. For the BranchCode column it loads only the branches
        /// of the row's current account. An empty AccNo, which is DBNull, reaches GetBranch as an
        /// empty string.
        /// </summary>
        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            GridView myGridView1 = sender as GridView;
            if (myGridView1.FocusedColumn.FieldName == "BranchCode")
            {
                if (myGridView1.ActiveEditor is DevExpress.XtraEditors.LookUpEdit)
                {
                    DevExpress.XtraEditors.LookUpEdit myLookupEdit = (DevExpress.XtraEditors.LookUpEdit)myGridView1.ActiveEditor;
                    DataRow myRow = myGridView1.GetDataRow(myGridView1.FocusedRowHandle);
                    DataTable myTable1 = myChangeCode.GetBranch(myRow["AccNo"].ToString());
                    myLookupEdit.Properties.DataSource = myTable1.DefaultView;
                }
            }
        }

        /// <summary>
        /// Clears the focused row's branch when its account changes, so a branch picked under the
        /// previous account cannot stay paired with the new one.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            GridView myGridView1 = gridView1;
            myGridView1.SetRowCellValue(myGridView1.FocusedRowHandle, myGridView1.Columns["BranchCode"], DBNull.Value);
        }

        /// <summary>
        /// Appends an all-null row and focuses it. Column filtering is switched off in the
        /// designer, so the new row is always the last visible one at RowCount - 1.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow myRow;
            myRow = myBranchTable.NewRow();
            myRow.BeginEdit();
            myRow["AccNo"] = DBNull.Value;
            myRow["BranchCode"] = DBNull.Value;
            myRow["NewBranchCode"] = DBNull.Value;
            myRow.EndEdit();
            myBranchTable.Rows.Add(myRow);
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();
            this.sbtnDeleteVisible();
        }

        private void InitializeDataTable()
        {
            myBranchTable = new DataTable();
            myBranchTable.Columns.Add("AccNo", typeof(string));
            myBranchTable.Columns.Add("BranchCode", typeof(string));
            DataColumn myNewBranchCode = new DataColumn("NewBranchCode", typeof(string));
            // Reads the schema of Branch.BranchCode so that typed new codes cannot exceed the
            // database column's width.
            DataTable myTableMaxLength = myDBSetting.GetSchema("SELECT BranchCode FROM Branch");
            myNewBranchCode.MaxLength = myTableMaxLength.Columns[0].MaxLength;
            myBranchTable.Columns.Add(myNewBranchCode);
            gridControl1.DataSource = myBranchTable;
        }

        /// <summary>
        /// The branch lookup holds only the branches of whichever row last opened its editor.
        /// Drawing the stored BranchCode text directly keeps other rows from showing blank when
        /// their code is not in that list.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow myRow = gridView1.GetDataRow(e.RowHandle);
            if (myRow != null)
            {
                if (e.Column.FieldName == "BranchCode")
                    e.DisplayText = myRow["BranchCode"].ToString();
            }
        }

        /// <summary>
        /// Order of the steps: pending edits are pushed, the merge mode is confirmed and the
        /// password checked, rows are validated, then the change runs and failures are reported. An
        /// early return inside the try still restores the cursor but skips sbtnDeleteVisible.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData(gridView1);
                SetProgressBar();
                // A merge is checked twice before any data changes: the user must confirm that it
                // cannot be split back, then re-enter the login user's password. Cancelling or
                // entering a wrong password returns at once.
                if (ckEdtChangeOperation.Checked)
                {
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                        return;
                    using (FormGetUserPassword myFormGetUserPassword = new FormGetUserPassword())
                    {
                        if (myFormGetUserPassword.ShowDialog() == DialogResult.OK)
                        {
                            // A non-null result from Authenticate is the only case that lets the
                            // merge continue.
                            if (CYDETOR.TelroNex.Authentication.UserAuthentication.Authenticate(this.myDBSetting, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID, myFormGetUserPassword.Password) != null)
                            {
                                // Authenticated
                            }
                            else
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
                // 1st validation -- to check empty values
                if (ValidateGridview() == false)
                    return;
                // Progress moves to 1 once validation passes; ChangeBranchCode then adds one step
                // per row.
                UpdateProgress(1);
                this.memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                this.memoedtStatusLog.Update();
                ChangeBranchCode();
                // Succeeded rows are already deleted, so any remaining row failed. Each one is
                // listed like "1) AccNo, BranchCode to NewBranchCode", numbered from 1.
                if (gridView1.RowCount > 0)
                {
                    string failedString = System.Environment.NewLine + System.Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeBranchCode);
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        failedString += System.Environment.NewLine + (i + 1).ToString() + ") " + gridView1.GetRowCellValue(i, colAccNo).ToString() + ", " + gridView1.GetRowCellValue(i, colBranchCode).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewBranchCode).ToString();
                    }
                    this.memoedtStatusLog.Text += failedString;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeBranchCodeInGridToNewBranchCode));
                    // Turns the status log on so the list of failures can be seen.
                    if (!chkedtShowStatusLog.Checked)
                        chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    string s = Localizer.GetString(ToolsStringId.ShowMessage_ChangeBranchCodeCompleted);
                    // When the window title starts with "Remote", a note about waiting for sync is
                    // added to the completion message.
                    if (this.Text.StartsWith("Remote"))
                        s = s + " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
                    this.memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + System.Environment.NewLine + s;
                    AppMessage.ShowMessage(s);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            this.sbtnDeleteVisible();
        }

        /// <summary>
        /// Returns false on the first problem, after showing a message and focusing the offending
        /// row and column. The first pass checks each row in order for an empty account, an empty
        /// branch, an empty new code, a new code equal to the old one ignoring case, and existence
        /// against the mode. The second pass compares every pair of rows.
        /// </summary>
        private bool ValidateGridview()
        {
            if (this.gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterBranchCodeToChange));
                this.sbtnAdd.Focus();
                return false;
            }
            else
            {
                for(int i = 0; i < this.gridView1.RowCount; i++)
                {
                    string sAccNo = this.gridView1.GetRowCellValue(i, colAccNo).ToString();
                    string sBranchCode = this.gridView1.GetRowCellValue(i, colBranchCode).ToString();
                    string sNewBranchCode = this.gridView1.GetRowCellValue(i, colNewBranchCode).ToString();
                    DevExpress.XtraGrid.Columns.GridColumn myNotValidedColumn = null;

                    if (sAccNo.Length == 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingAccNo));
                        myNotValidedColumn = this.colAccNo;
                    }
                    else if (sBranchCode.Length == 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingBranchCode));
                        myNotValidedColumn = this.colBranchCode;
                    }
                    else if (sNewBranchCode.Length == 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewBranchCode));
                        myNotValidedColumn = this.colNewBranchCode;
                    }
                    else if (string.Compare(sBranchCode, sNewBranchCode, true) == 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_NewBranchCodeMustDiffWithOldBranchCode));
                        myNotValidedColumn = this.colNewBranchCode;
                    }
                    else
                    {
                        // Queried only once all three values are present. Merge mode needs the
                        // target branch to exist; rename mode needs it to be absent.
                        bool myIsExist = this.myChangeCode.QueryBranchExist(sAccNo, sNewBranchCode);
                        if (this.ckEdtChangeOperation.Checked == true && !myIsExist)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_BranchCodeMustExist));
                            myNotValidedColumn = this.colNewBranchCode;
                        }
                        else if (this.ckEdtChangeOperation.Checked == false && myIsExist == true)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_BranchCodeMustNotExist));
                            myNotValidedColumn = this.colNewBranchCode;
                        }
                    }
                    if (myNotValidedColumn != null)
                    {
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = myNotValidedColumn;
                        this.gridControl1.Focus();
                        return false;
                    }
                }
                // Pairs are compared case-insensitively. For example, rows 1 and 3 holding
                // "a100"/"HQ" and "A100"/"hq" match when i = 0 and j = 2, so the message reports
                // "1" and "3" and row 1 is focused.
                for (int i = 0; i < this.gridView1.RowCount; i++)
                {
                    for (int j = 0; j < this.gridView1.RowCount; j++)
                    {
                        if (i != j && this.gridView1.GetRowCellValue(i, colAccNo).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colAccNo).ToString().ToUpper() && this.gridView1.GetRowCellValue(i, colBranchCode).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colBranchCode).ToString().ToUpper())
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingBranchCode, (i + 1).ToString(), (j + 1).ToString()));
                            this.gridView1.ClearSelection();
                            this.gridView1.FocusedRowHandle = i;
                            this.gridView1.SelectRow(i);
                            this.gridView1.FocusedColumn = this.colAccNo;
                            this.gridControl1.Focus();
                            return false;
                        }
                        if (i != j && this.gridView1.GetRowCellValue(i, colAccNo).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colAccNo).ToString().ToUpper() && this.gridView1.GetRowCellValue(i, colBranchCode).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colBranchCode).ToString().ToUpper() && this.gridView1.GetRowCellValue(i, colNewBranchCode).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colNewBranchCode).ToString().ToUpper())
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewBranchCode, (i + 1).ToString(), (j + 1).ToString()));
                            this.gridView1.ClearSelection();
                            this.gridView1.FocusedRowHandle = i;
                            this.gridView1.SelectRow(i);
                            this.gridView1.FocusedColumn = this.colNewBranchCode;
                            this.gridControl1.Focus();
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Select() returns an array of the rows, so deleting a successful row does not disturb the
        /// loop. After the loop, AcceptChanges removes the deleted rows, and the account lookup is
        /// refreshed to match the changed data.
        /// </summary>
        private void ChangeBranchCode()
        {
            foreach (DataRow myRow in this.myBranchTable.Select())
            {
                bool myUpdateSuccess = false;
                try
                {
                    // If ChangeBranch throws PrimaryKeyException, the new code is already used;
                    // success stays false, so the row is also logged as failed and kept.
                    myUpdateSuccess = myChangeCode.ChangeBranch(myRow["AccNo"].ToString(), myRow["BranchCode"].ToString(), myRow["NewBranchCode"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    this.memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + Localizer.GetString(ToolsStringId.Status_BranchCodeAlreayUsedByOthers, myRow["NewBranchCode"].ToString());
                    this.memoedtStatusLog.Update();
                }

                if (myUpdateSuccess)
                {
                    this.memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeAccNoFromBranchCodeSuccessfully, myRow["AccNo"].ToString(), myRow["BranchCode"].ToString(), myRow["NewBranchCode"].ToString());
                    this.memoedtStatusLog.Update();
                    // Delete only marks the row; AcceptChanges after the loop removes it, which
                    // leaves just the failed rows for ChangeCodeClick to list.
                    myRow.Delete();
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedBranchCode, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), this.memoedtStatusLog.Text);
                }
                else
                {
                    this.memoedtStatusLog.Text = memoedtStatusLog.Text + System.Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeAccNoFromBranchCode, myRow["AccNo"].ToString(), myRow["BranchCode"].ToString(), myRow["NewBranchCode"].ToString());
                    this.memoedtStatusLog.Update();
                }

                // Adds one progress step per row, whether that row succeeded or failed.
                UpdateProgress(this.progressBarControl1.Position + 1);
            }
            myBranchTable.AcceptChanges();
            myAccountLookupEditBuilder.Refresh(this.repositoryItemLookUpEditAccNo);
        }

        private void FormChangeBranch_Activated(object sender, EventArgs e)
        {
            // Reloads the account lookup each time the form regains focus, so accounts changed
            // elsewhere appear.
            myAccountLookupEditBuilder.Refresh(this.repositoryItemLookUpEditAccNo);
        }

        private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e)
        {
            // Only warns when merge mode is switched on while POS sync is enabled; the box stays
            // checked.
            if (ckEdtChangeOperation.Checked && this.myChangeCode.IsPosSyncEnable())
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_BranchCodeMergeSwapWarning));
            }
        }
    }
}
