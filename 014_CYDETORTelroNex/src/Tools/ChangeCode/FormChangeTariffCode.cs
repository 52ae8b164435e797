/*
 * Lets the user list pairs of an existing tariff code and a new code in a grid, then renames each
 * pair through the change-code object created in the constructor. The in-memory table behind the
 * grid is also the work list. ChangeCodeClick validates every row first. UpdateTariffCode then
 * tries each row, deleting the ones that succeed, so afterwards the grid holds only the failed
 * pairs, which are listed in the status log. The lookup of existing codes is refreshed after a run
 * and whenever the window is activated, so renamed codes show up in it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Renames tariff codes (table Tariff) listed as old/new pairs in a grid: each pair is
    /// validated first, then renamed one row at a time through ChangeCode.ChangeTariffCode. Written
    /// for the main window's Tools menu (access right TOOLS_CC_TARIFF_CODE), on the model of
    /// FormChangeTariffCode beside it.
    /// </summary>
    public class FormChangeTariffCode : FormChangeCodeBase
    {
        /// <summary>
        /// Grid data source and work list at once; rows renamed successfully are deleted and
        /// accepted, so after a run only the failures remain.
        /// </summary>
        System.Data.DataTable myTariffTable;
        /// <summary>
        /// Fills the lookup of existing codes; created in the Load handler, and refreshed later by
        /// UpdateTariffCode and the Activated handler.
        /// </summary>
        CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TariffLookupEditBuilder myTariffLookupEditBuilder;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colTariffCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colNewTariffCode;

        /// <summary>
        /// Gives the grid and its view to the inherited fields, and builds the change-code object
        /// from the same DB setting, before Load and the click handlers use them.
        /// </summary>
        public FormChangeTariffCode(DBSetting aDBSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = aDBSetting;
            this.myChangeCode = CYDETOR.TelroNex.Tools.ChangeCode.ChangeCode.Create(this.myDBSetting);
            this.myGridControl = this.gridControl1;
            this.myGridView = this.gridView1;
        }

        private void FormChangeTariffCode_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();
            this.InitializeDataTable();
            // The lookup is bound to repositoryItemLookUpEdit1, which InitializeComponent sets as
            // the editor of the old-code column only; new codes are typed as free text.
            myTariffLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TariffLookupEditBuilder();
            myTariffLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEdit1, this.myDBSetting);
            sbtnDeleteVisible();

            new FormControlUtil(this.myDBSetting).InitControls(this);
            // Logs the opening to the activity stream, with the login user's ID filling the text's
            // argument.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeTariffCodeWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        private void InitializeDataTable()
        {
            // The table lives only in memory; the database changes only through the change-code
            // object in UpdateTariffCode.
            this.myTariffTable = new DataTable();
            this.myTariffTable.Columns.Add("TariffCode", typeof(string));
            System.Data.DataColumn newCol = new DataColumn("NewTariffCode", typeof(string));
            DataTable tariffTable = myDBSetting.GetSchema("SELECT TariffCode FROM Tariff");
            // Limits the new code to the database column length of TariffCode, so the grid
            // rejects codes that could not be stored.
            newCol.MaxLength = tariffTable.Columns[0].MaxLength;
            this.myTariffTable.Columns.Add(newCol);
            gridControl1.DataSource = this.myTariffTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            // Both cells start as DBNull; DBNull.ToString() is empty, so ValidateGridview rejects
            // a row left blank.
            DataRow newRow = this.myTariffTable.NewRow();
            newRow.BeginEdit();
            newRow["TariffCode"] = DBNull.Value;
            newRow["NewTariffCode"] = DBNull.Value;
            newRow.EndEdit();
            this.myTariffTable.Rows.Add(newRow);

            // Focuses the new row, which is the last one: with 3 rows the handle is 2.
            this.gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            this.gridControl1.Focus();
            sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            // The wait cursor is restored in the finally block, even on the early return after a
            // failed validation.
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                GridViewUtils.UpdateData(this.gridView1);
                SetProgressBar();

                // A failed validation has already shown its message and focused the bad cell. The
                // return leaves through the finally block, so sbtnDeleteVisible at the end is not
                // reached.
                if (ValidateGridview())
                {
                    UpdateProgress(1);
                    memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                    memoedtStatusLog.Update();
                }
                else
                {
                    return;
                }               
              
                // The rows renamed successfully are deleted and accepted in UpdateTariffCode, so
                // any row still in the view is a failed pair.
                UpdateTariffCode();
                if (gridView1.RowCount > 0)
                {
                    string failCode = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeTariffCode);
                    // Lists the failures numbered from 1, e.g. "1) " + the old code + the Code_To
                    // text + the new code.
                    for (int j = 0; j < gridView1.RowCount; j++)
                    {
                        failCode += Environment.NewLine + (j + 1).ToString() + ") " + gridView1.GetRowCellValue(j, this.colTariffCode).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(j, this.colNewTariffCode).ToString();
                    }
                    memoedtStatusLog.Text += failCode;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeTariffCodeInGridToNewTariffCode));
                    if (!chkedtShowStatusLog.Checked)
                    {
                        chkedtShowStatusLog.Checked = true;
                    }
                }
                else
                {
                    string message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeTariffCodeCompleted);
                    if (this.Text.StartsWith("Remote"))
                    {
                        message = message + " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
    }
                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + message;
                    AppMessage.ShowMessage(this, message);
}
            }
            finally
            {
                Cursor.Current = current;
            }
            sbtnDeleteVisible();
        }

        private bool ValidateGridview()
        {
            // An empty grid is an error, and focus moves to the Add button.
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterTariffCodeToChange));
                this.sbtnAdd.Focus();
                return false;
            }


            // The first pass stops at the first bad row: an empty old code, an empty new code, or
            // a new code equal to the old one ignoring case, so "t01" → "T01" is refused.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                GridColumn errorColumn = null;

                if (gridView1.GetRowCellValue(i, this.colTariffCode).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FillTariffCode));
                    errorColumn = colTariffCode;
                }
                else if (gridView1.GetRowCellValue(i, this.colNewTariffCode).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewTariffCode));
                    errorColumn = colNewTariffCode;
                }
                else if (string.Compare(gridView1.GetRowCellValue(i, this.colTariffCode).ToString(), gridView1.GetRowCellValue(i, this.colNewTariffCode).ToString(), true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSameTariffCode));
                    errorColumn = colNewTariffCode;
                }

                // Selects the offending row and focuses the column at fault, so the user lands on
                // the cell to correct.
                if (errorColumn != null)
                {
                    this.gridView1.ClearSelection();
                    this.gridView1.FocusedRowHandle = i;
                    this.gridView1.SelectRow(i);
                    this.gridView1.FocusedColumn = errorColumn;
                    this.gridControl1.Focus();
                    return false;
                }
            }

            // Compares every pair of rows ignoring case, old code against old code and new code
            // against new code, and stops at the first match. Rows are numbered from 1: if rows 1
            // and 3 share old code A01, the message gets "1" and "3" and row handle 0 is focused.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j && gridView1.GetRowCellValue(i, this.colTariffCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, this.colTariffCode).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateTariffCode, new object[] { (i + 1).ToString(), (j + 1).ToString() }));
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colTariffCode;
                        this.gridControl1.Focus();
                        return false;
                    }
                    else if (i != j && gridView1.GetRowCellValue(i, this.colNewTariffCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, this.colNewTariffCode).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameTariffCode, new object[] { (i + 1).ToString(), (j + 1).ToString() }));
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colNewTariffCode;
                        this.gridControl1.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void UpdateTariffCode()
        {
            // Select() returns an array of rows, so deleting rows inside the loop does not disturb
            // the iteration.
            foreach (DataRow aDataRow in this.myTariffTable.Select())
            {
                bool success = false;
                try
                {
                    // A PrimaryKeyException (the new code is already taken) is logged and leaves
                    // success false, so the row is logged as failed as well. Any other exception
                    // leaves the loop and ChangeCodeClick, after the cursor is restored.
                    success = this.myChangeCode.ChangeTariffCode((string)aDataRow["TariffCode"].ToString(), (string)aDataRow["NewTariffCode"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    this.memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_TariffCodeAlreadyUsedByOthers, new object[] { aDataRow["NewTariffCode"].ToString()});
                    this.memoedtStatusLog.Update();
                }

                if (success)
                {
                    // The status line reads the row's values before Delete, since the current
                    // values of a deleted row can no longer be read.
                    this.memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeTariffCodeSuccessfully, new object[] { aDataRow["TariffCode"].ToString() , aDataRow["NewTariffCode"].ToString()});
                    this.memoedtStatusLog.Update();
                    aDataRow.Delete();

                    // The activity entry carries the whole status log so far as its detail.
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedTariffCode, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
                }
                else
                {
                    this.memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeTariffCode, new object[] { aDataRow["TariffCode"].ToString(), aDataRow["NewTariffCode"].ToString()});
                    this.memoedtStatusLog.Update();
}
                // Advances the progress bar once per row, whether the row succeeded or failed;
                // validation has already set it to 1.
                this.UpdateProgress(this.progressBarControl1.Position + 1);
}
            // AcceptChanges removes the deleted rows, so the grid and the RowCount check in
            // ChangeCodeClick see only the failures.
            this.myTariffTable.AcceptChanges();
            myTariffLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// When the new-code cell holds a code that already exists, the user is asked to confirm;
        /// declining sets e.Valid to false and keeps the editor open. Confirming keeps the value,
        /// and the rename may then end in PrimaryKeyException.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).FocusedColumn == this.colNewTariffCode)
            {
                if (this.myChangeCode.QueryTariffCodeExist(e.Value.ToString()))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_TariffCodeExist)))
                    {
                        e.Valid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the lookup of existing codes each time the window becomes active.
        /// </summary>
        private void FormChangeTariffCode_Activated(object sender, EventArgs e)
        {
            myTariffLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load, Activated, ValidatingEditor and Add-button handlers. Column moving,
        /// filtering and grouping are turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnMiddle
            // 
            this.pnMiddle.Controls.Add(this.gridControl1);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTariffCode,
            this.colNewTariffCode});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // colTariffCode
            // 
            this.colTariffCode.Caption = Localizer.GetString(ToolsStringId.Code_TariffCode);
            this.colTariffCode.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colTariffCode.FieldName = "TariffCode";
            this.colTariffCode.Name = "colTariffCode";
            this.colTariffCode.Visible = true;
            this.colTariffCode.VisibleIndex = 0;
            // 
            // colNewTariffCode
            // 
            this.colNewTariffCode.Caption = Localizer.GetString(ToolsStringId.Code_NewTariffCode);
            this.colNewTariffCode.FieldName = "NewTariffCode";
            this.colNewTariffCode.Name = "colNewTariffCode";
            this.colNewTariffCode.Visible = true;
            this.colNewTariffCode.VisibleIndex = 1;
            // 
            // FormChangeTariffCode
            // 
            this.Name = "FormChangeTariffCode";
            this.Text = Localizer.GetString(ToolsStringId.Code_ChangeTariffCode);
            this.Activated += new System.EventHandler(this.FormChangeTariffCode_Activated);
            this.Load += new System.EventHandler(this.FormChangeTariffCode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
