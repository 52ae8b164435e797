/*
 * Lets a user enter pairs of old and new department numbers in a grid and applies each pair
 * through a ChangeCode object created from the form's DBSetting. On load, a two-column table is
 * built, bound to the grid, and the old-number column gets a department lookup. ChangeCodeClick
 * commits pending edits and validates every row. It then calls UpdateDeptNo, which attempts each
 * change, writes the outcome to the status memo and deletes the rows that succeeded. Any rows left
 * in the grid afterwards are reported as failures, and the lookup is rebuilt after changes and on
 * every activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class FormChangeDeptNo : FormChangeCodeBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colNewDeptNo;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        /// <summary>
        /// Backs the grid with string columns DeptNo and NewDeptNo; rows that were changed
        /// successfully are deleted and removed by AcceptChanges, so the table shrinks to the
        /// failed pairs.
        /// </summary>
        DataTable myDepartmentTable;
        /// <summary>
        /// Created in the Load handler and reused to refresh the old-number lookup after changes
        /// and on activation.
        /// </summary>
        AllDepartmentsLookupEditBuilder myDepartmentLookupEditBuilder;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeDeptNo));
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Department_No.htm";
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
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colNewDeptNo
            // 
            resources.ApplyResources(this.colNewDeptNo, "colNewDeptNo");
            this.colNewDeptNo.FieldName = "NewDeptNo";
            this.colNewDeptNo.Name = "colNewDeptNo";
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
            this.repositoryItemLookUpEdit1});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDeptNo,
            this.colNewDeptNo});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeDeptNo";
            this.Activated += new System.EventHandler(this.FormChangeCurrency_Activated);
            this.Load += new System.EventHandler(this.FormChangeDeptNo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
		#region Code
        /// <summary>
        /// Stores the database setting and ChangeCode instance and hands this form's grid and view
        /// to the inherited grid fields.
        /// </summary>
        public FormChangeDeptNo(DBSetting aDBSetting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myDBSetting = aDBSetting;
            myChangeCode = ChangeCode.Create(myDBSetting);
            myGridControl = this.gridControl1;
            myGridView = this.gridView1;

        }

        private void FormChangeDeptNo_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();

            InitializeDataTable();

            // Fills the old-number editor with the departments read through the DBSetting, so
            // DeptNo is chosen from existing values while NewDeptNo is typed freely.
            myDepartmentLookupEditBuilder = new AllDepartmentsLookupEditBuilder();
            myDepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEdit1, myDBSetting);

            sbtnDeleteVisible();
            new FormControlUtil(myDBSetting).InitControls(this);

            HelpProvider.SetHelpTopic(panelHeader, "Change_Department_No.htm");
            
            //Activity Log
            Activity.Log(
                myDBSetting,
                "",
                0,
                0,
                Localizer.GetString(ToolsStringId.OpenedChangeDepartmentNoWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                "");
        }

        /// <summary>
        /// DeptNo gets no length limit because it comes from the lookup, while NewDeptNo copies the
        /// MaxLength of the DeptNo column of Dept. The DataTable then refuses a new number longer
        /// than the database column.
        /// </summary>
        private void InitializeDataTable()
        {
            myDepartmentTable = new DataTable();
            myDepartmentTable.Columns.Add("DeptNo", typeof(string));

            DataColumn newDeptNoColumn = new DataColumn("NewDeptNo", typeof(string));
            DataTable deptSchema = myDBSetting.GetSchema("SELECT DeptNo FROM Dept");
            newDeptNoColumn.MaxLength = deptSchema.Columns[0].MaxLength;
            myDepartmentTable.Columns.Add(newDeptNoColumn);

            gridControl1.DataSource = myDepartmentTable;
        }
        #endregion

        #region Event

        /// <summary>
        /// Appends an empty row and focuses it, so the user can start typing at once; the delete
        /// button's visibility is refreshed because the row count changed.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow row = myDepartmentTable.NewRow();
            myDepartmentTable.Rows.Add(row);
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();
            sbtnDeleteVisible();
        }

        /// <summary>
        /// The wait cursor is restored in the finally block, including the early return taken when
        /// validation fails.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Pushes an open cell edit into the table so validation and the update both see
                // the value just typed.
                gridView1.UpdateData();
                SetProgressBar();
                if (ValidateGridview())
                {
                    // Position 1 marks the validation step; UpdateDeptNo then advances the bar by
                    // one per row.
                    UpdateProgress(1);
                    memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                    memoedtStatusLog.Update();
                }
                else
                {
                    return;
                }

                UpdateDeptNo();
                string sErrorString;

                // UpdateDeptNo has deleted and accepted every successful row, so any row still
                // shown failed. For example, with three rows of which two succeed, RowCount is 1
                // and the log gets "1) " followed by that row's old and new numbers.
                if (gridView1.RowCount > 0)
                {
                    sErrorString = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeDepartmentNo);
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        sErrorString += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colDeptNo).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewDeptNo).ToString();
                    }
                    memoedtStatusLog.Text += sErrorString;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeDepartmentNoInGridToNewDepartmentNo));
                    if (!chkedtShowStatusLog.Checked) chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    string sMessage = Localizer.GetString(ToolsStringId.ShowMessage_ChangeDepartmentNoCompleted);
                    // A window whose title starts with "Remote" adds a note to wait for
                    // synchronisation.
                    if (this.Text.StartsWith("Remote"))
                        sMessage += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);

                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + sMessage;
                    AppMessage.ShowMessage(this, sMessage);
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
            // Runs after the grid may have shrunk, so the delete button matches the remaining
            // rows.
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Checks in three stages, stopping at the first problem: at least one row must exist, and
        /// each row needs both numbers, with the old and new number differing regardless of case.
        /// Finally, no two rows may share an old number or a new number. Each failure shows a
        /// message, then selects and focuses the offending row and column.
        /// </summary>
        private bool ValidateGridview()
        {
            if ((gridView1.RowCount) < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterDepartmentNoToChange));
                sbtnAdd.Focus();
                return false;
            }

            for (int i = 0; i < gridView1.RowCount; i++)
            {
                GridColumn invalidColumn = null;

                // Empty cells come back as DBNull, whose ToString is empty, so blank entries fail
                // the length test.
                if (gridView1.GetRowCellValue(i, colDeptNo).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FillDepartmentNo));
                    invalidColumn = colDeptNo;
                }
                else if (gridView1.GetRowCellValue(i, colNewDeptNo).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewDepartmentNo));
                    invalidColumn = colNewDeptNo;
                }
                else if (string.Compare(gridView1.GetRowCellValue(i, colDeptNo).ToString(), gridView1.GetRowCellValue(i, colNewDeptNo).ToString(), true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSameDepartmentNo));
                    invalidColumn = colNewDeptNo;
                }

                if (invalidColumn != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    gridView1.FocusedColumn = invalidColumn;
                    gridControl1.Focus();
                    return false;
                }
            }

            // Compares every ordered pair, ignoring case through ToUpper. If rows 1 and 3 share an
            // old number, the pair is first met at i=0, j=2, so the message reports rows 1 and 3
            // and row 1 is focused.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j && gridView1.GetRowCellValue(i, colDeptNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colDeptNo).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateDepartmentNo, (i + 1).ToString(), (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colDeptNo;
                        gridControl1.Focus();
                        return false;
                    }

                    if (i != j && gridView1.GetRowCellValue(i, colNewDeptNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewDeptNo).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameDepartmentNo, (i + 1).ToString(), (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colNewDeptNo;
                        gridControl1.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Works on the array from Select() rather than the live Rows collection, so calling Delete
        /// inside the loop does not disturb the iteration.
        /// </summary>
        private void UpdateDeptNo()
        {
            foreach (DataRow oneRow in myDepartmentTable.Select())
            {
                bool isUpdated = false;
                try
                {
                    isUpdated = myChangeCode.ChangeDeptNo(oneRow["DeptNo"].ToString(), oneRow["NewDeptNo"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_DepartmentNoAlreayUsedByOthers, oneRow["NewDeptNo"].ToString());
                    memoedtStatusLog.Update();                                      
                }

                if (isUpdated)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeDepartmentNoSuccessfully, oneRow["DeptNo"].ToString(), oneRow["NewDeptNo"].ToString());
                    memoedtStatusLog.Update();
                    // Only marks the row as deleted; it disappears from the grid when
                    // AcceptChanges runs after the loop.
                    oneRow.Delete();

                    // Each successful change logs an activity whose detail is the whole status
                    // memo text up to this point.
                    Activity.Log(
                        myDBSetting,
                        "",
                        0,
                        0,
                        Localizer.GetString(ToolsStringId.ChangedDepartmentNo, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                        memoedtStatusLog.Text);
                }
                else
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeDepartmentNo, oneRow["DeptNo"].ToString(), oneRow["NewDeptNo"].ToString());
                    memoedtStatusLog.Update();
                }
                UpdateProgress(progressBarControl1.Position + 1);
            }

            // Removes the deleted rows for good, leaving only the failures that ChangeCodeClick
            // lists.
            myDepartmentTable.AcceptChanges();

            // Rebuilds the old-number lookup so renamed departments show their new numbers.
            myDepartmentLookupEditBuilder.Refresh(this.repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Applies only while editing NewDeptNo. If the typed number already exists, the user is
        /// asked to confirm; declining marks the editor value invalid so the edit is not accepted.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            gridView1.UpdateData();

            if ((sender as GridView).FocusedColumn == colNewDeptNo)
            {
                if (myChangeCode.QueryDeptNoExist(e.Value.ToString()))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_DepartmentNoExist)))
                        e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the department lookup each time the form is activated, so the old-number list
        /// reflects any changes made while the form was inactive.
        /// </summary>
        private void FormChangeCurrency_Activated(object sender, EventArgs e)
        {
            myDepartmentLookupEditBuilder.Refresh(this.repositoryItemLookUpEdit1);
        }

        #endregion
    }
}
