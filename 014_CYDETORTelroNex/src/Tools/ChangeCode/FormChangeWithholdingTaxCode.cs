/*
 * Renames withholding tax codes in bulk from a grid of old/new code pairs held in an in-memory
 * DataTable. Load builds the table and the lookup editor that lists existing codes, and the Add
 * button appends blank rows. When the change is run, the pending edit is committed and the rows
 * are validated, then each pair is passed to ChangeWithholdingTaxCode. Rows that change are
 * deleted, so only failed pairs stay in the grid. The status log memo, the progress bar and
 * myTaxTable are shared by all these steps, and the table must exist, which Load ensures, before
 * rows are added or changes run.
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
    /// Grid-based change-code form; the shared buttons, status log and progress bar come from
    /// FormChangeCodeBase.
    /// </summary>
    public class FormChangeWithholdingTaxCode : FormChangeCodeBase
    {
        /// <summary>
        /// Two string columns, WithholdingTaxCode and NewWithholdingTaxCode; the table is bound to
        /// gridControl1 and loses each row that changes successfully.
        /// </summary>
        System.Data.DataTable myTaxTable;
        /// <summary>
        /// Fills the old-code column's lookup with existing codes; it is refreshed on activation
        /// and after each batch so renamed codes appear.
        /// </summary>
        CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.WithholdingTaxLookupEditBuilder myWithholdingTaxLookupEditBuilder;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTaxCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colNewWithholdingTaxCode;

        /// <summary>
        /// Sets the base-class fields that the shared change-code logic reads, including the
        /// ChangeCode object that performs the database renames.
        /// </summary>
        public FormChangeWithholdingTaxCode(DBSetting aDBSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = aDBSetting;
            this.myChangeCode = CYDETOR.TelroNex.Tools.ChangeCode.ChangeCode.Create(this.myDBSetting);
            // Exposes this form's grid and view to the base class through its fields.
            this.myGridControl = this.gridControl1;
            this.myGridView = this.gridView1;
        }

        private void FormChangeWithholdingTaxCode_Load(object sender, EventArgs e)
        {
            // Remote setup runs before the table and lookup are built; the table must exist before
            // Add or a change can use it.
            SetupRemoteChangeCode();
            this.InitializeDataTable();
            myWithholdingTaxLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.WithholdingTaxLookupEditBuilder();
            myWithholdingTaxLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEdit1, this.myDBSetting);
            sbtnDeleteVisible();

            new FormControlUtil(this.myDBSetting).InitControls(this);
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeWithholdingTaxCodeWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Builds the grid's backing table; only the new-code column needs a length limit, because
        /// old codes are chosen from the lookup.
        /// </summary>
        private void InitializeDataTable()
        {
            this.myTaxTable = new DataTable();
            this.myTaxTable.Columns.Add("WithholdingTaxCode", typeof(string));
            System.Data.DataColumn newCol = new DataColumn("NewWithholdingTaxCode", typeof(string));
            // Reads only the schema of the real code column so the new code's MaxLength matches
            // the database and over-long input is blocked while typing.
            DataTable taxTable = myDBSetting.GetSchema("SELECT WithholdingTaxCode FROM WithholdingTax");
            newCol.MaxLength = taxTable.Columns[0].MaxLength;
            this.myTaxTable.Columns.Add(newCol);
            gridControl1.DataSource = this.myTaxTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow newRow = this.myTaxTable.NewRow();
            newRow.BeginEdit();
            // Blank cells are DBNull; DBNull.ToString() gives an empty string, which
            // ValidateGridview reports as a missing code.
            newRow["WithholdingTaxCode"] = DBNull.Value;
            newRow["NewWithholdingTaxCode"] = DBNull.Value;
            newRow.EndEdit();
            this.myTaxTable.Rows.Add(newRow);

            // The new row is last, so RowCount - 1 focuses it, e.g. the third row gets handle 2.
            this.gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            this.gridControl1.Focus();
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Commits edits, validates, renames each row, then reports either the rows left over as
        /// failures or completion; the cursor is restored in finally even on the early return.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Pushes the value still in the active cell editor into the table so validation
                // and the update see it.
                GridViewUtils.UpdateData(this.gridView1);
                SetProgressBar();

                if (ValidateGridview())
                {
                    // Position 1 marks validation passed; UpdateWithholdingTaxCode then adds one
                    // per row, so three rows end at position 4.
                    UpdateProgress(1);
                    memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                    memoedtStatusLog.Update();
                }
                else
                {
                    return;
                }               
              
                UpdateWithholdingTaxCode();
                // Successful rows were deleted and accepted, so any row still shown is a pair that
                // did not change.
                if (gridView1.RowCount > 0)
                {
                    string failCode = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeWithholdingTaxCode);
                    for (int j = 0; j < gridView1.RowCount; j++)
                    {
                        // Numbers failures from 1 as "n) old to new"; e.g. one failed row gives
                        // "1) " followed by its old code, the localized "to" text and its new
                        // code.
                        failCode += Environment.NewLine + (j + 1).ToString() + ") " + gridView1.GetRowCellValue(j, this.colWithholdingTaxCode).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(j, this.colNewWithholdingTaxCode).ToString();
                    }
                    memoedtStatusLog.Text += failCode;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeWithholdingTaxCodeInGridToNewWithholdingTaxCode));
                    if (!chkedtShowStatusLog.Checked)
                    {
                        chkedtShowStatusLog.Checked = true;
                    }
                }
                else
                {
                    string message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeWithholdingTaxCodeCompleted);
                    // A window title starting with "Remote" adds a note that the change still has
                    // to sync.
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

        /// <summary>
        /// Returns false at the first problem after showing its message and focusing the offending
        /// row and cell; checks run empty grid, per-row blanks and sameness, then duplicates.
        /// </summary>
        private bool ValidateGridview()
        {
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterWithholdingTaxCodeToChange));
                this.sbtnAdd.Focus();
                return false;
            }


            for (int i = 0; i < gridView1.RowCount; i++)
            {
                GridColumn errorColumn = null;

                // Checks run in order old blank, new blank, old equals new, so a row shows only
                // its first error.
                if (gridView1.GetRowCellValue(i, this.colWithholdingTaxCode).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FillWithholdingTaxCode));
                    errorColumn = colWithholdingTaxCode;
                }
                else if (gridView1.GetRowCellValue(i, this.colNewWithholdingTaxCode).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewWithholdingTaxCode));
                    errorColumn = colNewWithholdingTaxCode;
                }
                else if (string.Compare(gridView1.GetRowCellValue(i, this.colWithholdingTaxCode).ToString(), gridView1.GetRowCellValue(i, this.colNewWithholdingTaxCode).ToString(), true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSameWithholdingTaxCode));
                    errorColumn = colNewWithholdingTaxCode;
                }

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

            // Compares every ordered pair of rows case-insensitively; an old-code clash is
            // reported before a new-code clash, and row numbers are 1-based, e.g. rows 0 and 2
            // show as 1 and 3.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j && gridView1.GetRowCellValue(i, this.colWithholdingTaxCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, this.colWithholdingTaxCode).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateWithholdingTaxCode, new object[] { (i + 1).ToString(), (j + 1).ToString() }));
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colWithholdingTaxCode;
                        this.gridControl1.Focus();
                        return false;
                    }
                    else if (i != j && gridView1.GetRowCellValue(i, this.colNewWithholdingTaxCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, this.colNewWithholdingTaxCode).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameWithholdingTaxCode, new object[] { (i + 1).ToString(), (j + 1).ToString() }));
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colNewWithholdingTaxCode;
                        this.gridControl1.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Renames row by row, logs each outcome, advances the progress bar once per row whatever
        /// the result, then drops changed rows from the table.
        /// </summary>
        private void UpdateWithholdingTaxCode()
        {
            // Select() returns an array copy, so deleting rows inside the loop does not disturb
            // the iteration.
            foreach (DataRow aDataRow in this.myTaxTable.Select())
            {
                bool success = false;
                try
                {
                    success = this.myChangeCode.ChangeWithholdingTaxCode((string)aDataRow["WithholdingTaxCode"].ToString(), (string)aDataRow["NewWithholdingTaxCode"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    this.memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_WithholdingTaxCodeAlreayUsedByOthers, new object[] { aDataRow["NewWithholdingTaxCode"].ToString()});
                    this.memoedtStatusLog.Update();
                }

                if (success)
                {
                    this.memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeWithholdingTaxCodeSuccessfully, new object[] { aDataRow["WithholdingTaxCode"].ToString() , aDataRow["NewWithholdingTaxCode"].ToString()});
                    this.memoedtStatusLog.Update();
                    // Marks the row deleted; it leaves the table at AcceptChanges below.
                    aDataRow.Delete();

                    // The whole status log so far is attached to the activity entry, not just this
                    // row's line.
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedWithholdingTaxCode, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
                }
                else
                {
                    this.memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeWithholdingTaxCode, new object[] { aDataRow["WithholdingTaxCode"].ToString(), aDataRow["NewWithholdingTaxCode"].ToString()});
                    this.memoedtStatusLog.Update();
}
                this.UpdateProgress(this.progressBarControl1.Position + 1);
}
            // Removes the deleted rows so the grid holds only failures, then reloads the lookup so
            // renamed codes show.
            this.myTaxTable.AcceptChanges();
            myWithholdingTaxLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Only for the new-code column: if the typed code already exists, the user must confirm,
        /// and declining sets Valid false so the editor keeps focus.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).FocusedColumn == this.colNewWithholdingTaxCode)
            {
                if (this.myChangeCode.QueryWithholdingTaxCodeExist(e.Value.ToString()))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_WithholdingTaxCodeExist)))
                    {
                        e.Valid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads lookup codes whenever the window regains focus, picking up codes changed
        /// elsewhere.
        /// </summary>
        private void FormChangeWithholdingTaxCode_Activated(object sender, EventArgs e)
        {
            myWithholdingTaxLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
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
        /// Designer layout: the old-code column uses the lookup editor, the new-code column is
        /// plain text, the navigator's edit buttons are hidden, and the Add, ValidatingEditor, Load
        /// and Activated handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeWithholdingTaxCode));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            // 
            // pnMiddle
            // 
            this.pnMiddle.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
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
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWithholdingTaxCode,
            this.colNewWithholdingTaxCode});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // colWithholdingTaxCode
            // 
            resources.ApplyResources(this.colWithholdingTaxCode, "colWithholdingTaxCode");
            this.colWithholdingTaxCode.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colWithholdingTaxCode.FieldName = "WithholdingTaxCode";
            this.colWithholdingTaxCode.Name = "colWithholdingTaxCode";
            // 
            // colNewWithholdingTaxCode
            // 
            resources.ApplyResources(this.colNewWithholdingTaxCode, "colNewWithholdingTaxCode");
            this.colNewWithholdingTaxCode.FieldName = "NewWithholdingTaxCode";
            this.colNewWithholdingTaxCode.Name = "colNewWithholdingTaxCode";
            // 
            // FormChangeWithholdingTaxCode
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FormChangeWithholdingTaxCode";
            this.Activated += new System.EventHandler(this.FormChangeWithholdingTaxCode_Activated);
            this.Load += new System.EventHandler(this.FormChangeWithholdingTaxCode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
