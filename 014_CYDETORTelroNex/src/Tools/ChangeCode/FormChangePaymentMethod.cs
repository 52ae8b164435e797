/*
 * Lets a user list pairs of old and new payment method codes in a grid and rename each one through
 * a ChangeCode object. Load builds a two-column DataTable bound to the grid and fills the old-code
 * lookup. ChangeCodeClick commits pending edits, validates every row, then calls
 * ChangePaymentMethod row by row. Rows that succeed are removed from the table, so the grid ends
 * up holding only the failures, which are also listed in the status log. The lookup list is
 * reloaded after renames and whenever the form is activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Uses inherited members such as sbtnAdd, memoedtStatusLog, progressBarControl1 and
    /// chkedtShowStatusLog, and overrides ChangeCodeClick as the entry point for a rename run.
    /// </summary>
    public class FormChangePaymentMethod : FormChangeCodeBase
    {
        /// <summary>
        /// Load relies on myDBSetting and myChangeCode, so both are set here before the form can be
        /// shown; myGridControl and myGridView pass this form's grid to the base-class fields.
        /// </summary>
        public FormChangePaymentMethod(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myChangeCode = ChangeCode.Create(myDBSetting);
            myGridControl = gridControl1;
            myGridView = gridView1;
        }

        /// <summary>
        /// Holds one row per pending rename. After a run it keeps only the rows that failed.
        /// </summary>
        private DataTable paymentMethodTable;
        private XtraUtils.LookupEditBuilder.PaymentMethodLookupEditBuilder myPaymentMethodLookupEditBuilder;
        private IContainer components;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private GridColumn colNewPaymentMethod;
        private GridColumn colPaymentMethod;
        private GridControl gridControl1;
        private GridView gridView1;

        /// <summary>
        /// SetupRemoteChangeCode runs before the table and lookup are built. The window opening is
        /// then logged under the current login user ID.
        /// </summary>
        private void FormChangePaymentMethod_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();
            InitializeDataTable();

            myPaymentMethodLookupEditBuilder = new XtraUtils.LookupEditBuilder.PaymentMethodLookupEditBuilder();
            myPaymentMethodLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);

            sbtnDeleteVisible();
            new XtraUtils.FormControlUtil(myDBSetting).InitControls(this);
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(ToolsStringId.OpenedChangePaymentMethodWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), string.Empty);
        }

        /// <summary>
        /// The column names match the FieldName of the two grid columns, which is how the grid
        /// binds to them. Only NewPaymentMethod gets a MaxLength, copied from the database
        /// PaymentMethod column, so a typed code that is too long is rejected by the DataTable
        /// before it reaches the database.
        /// </summary>
        private void InitializeDataTable()
        {
            paymentMethodTable = new DataTable();
            paymentMethodTable.Columns.Add("PaymentMethod", typeof(string));

            DataColumn newPaymentMethodColumn = new DataColumn("NewPaymentMethod", typeof(string));
            // Only the column metadata of this query is used; Columns[0] is the PaymentMethod
            // column.
            DataTable schemaTable = myDBSetting.GetSchema("SELECT PaymentMethod FROM PaymentMethod");
            newPaymentMethodColumn.MaxLength = schemaTable.Columns[0].MaxLength;
            paymentMethodTable.Columns.Add(newPaymentMethodColumn);
            gridControl1.DataSource = paymentMethodTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow drNew = paymentMethodTable.NewRow();
            paymentMethodTable.Rows.Add(drNew);
            // Grouping and filtering are disabled, so the last row handle is RowCount - 1. With 3
            // rows, the new row gets handle 3 and is focused for editing.
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();
            sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Commits the value still being typed in a cell, so validation and the rename see
                // it.
                GridViewUtils.UpdateData(gridView1);
                SetProgressBar();
                if (ValidateGridview())
                {
                    // Position 1 marks the validation step as done. UpdatePaymentMethod then adds
                    // one step per row.
                    UpdateProgress(1);
                    memoedtStatusLog.Text = Localization.Localizer.GetString(ToolsStringId.Status_InputCorrect);
                    memoedtStatusLog.Update();
                }
                else
                {
                    // The finally block still restores the cursor, but sbtnDeleteVisible is
                    // skipped on this path.
                    return;
                }
                UpdatePaymentMethod();

                // Successful rows have already been removed, so any rows left failed. For example,
                // if 1 of 3 renames fails, one line such as "1) OLD … NEW" is appended and the log
                // is forced visible.
                if (gridView1.RowCount > 0)
                {
                    string message = Environment.NewLine + Environment.NewLine + Localization.Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangePaymentMethod);
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        message += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colPaymentMethod).ToString() + Localization.Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewPaymentMethod).ToString();
                    }
                    memoedtStatusLog.Text += message;
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangePaymentMethodInGridToNewPaymentMethod));
                    if (!chkedtShowStatusLog.Checked)
                        chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    string message2 = Localization.Localizer.GetString(ToolsStringId.ShowMessage_ChangePaymentMethodCompleted);
                    // Forms whose title starts with "Remote" add a note to wait for
                    // synchronisation.
                    if (this.Text.StartsWith("Remote"))
                    {
                        message2 += " " + Localization.Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
                    }
                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + message2;
                    AppMessage.ShowMessage(this, message2);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Reports only the first problem it finds, then focuses and selects that row and moves to
        /// the offending column. A blank cell in a new row holds DBNull, whose ToString is empty,
        /// so it fails the length checks.
        /// </summary>
        private bool ValidateGridview()
        {
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_EnterPaymentMethodToChange));
                sbtnAdd.Focus();
                return false;
            }
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                GridColumn errorColumn = null;
                if (gridView1.GetRowCellValue(i, colPaymentMethod).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_FillPaymentMethod));
                    errorColumn = colPaymentMethod;
                }
                else if (gridView1.GetRowCellValue(i, colNewPaymentMethod).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewPaymentMethod));
                    errorColumn = colNewPaymentMethod;
                }
                else if (string.Compare(gridView1.GetRowCellValue(i, colPaymentMethod).ToString(),
                    gridView1.GetRowCellValue(i, colNewPaymentMethod).ToString(), true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSamePaymentMethod));
                    errorColumn = colNewPaymentMethod;
                }
                if (errorColumn != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    gridView1.FocusedColumn = errorColumn;
                    gridControl1.Focus();
                    return false;
                }
            }

            // Compares every pair of rows by upper-cased value, in both columns, so old codes must
            // be unique and new codes must be unique. If rows 0 and 2 clash, the message shows
            // them 1-based as "1" and "3".
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j && gridView1.GetRowCellValue(i, colPaymentMethod).ToString().ToUpper() == gridView1.GetRowCellValue(j, colPaymentMethod).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_DuplicatePaymentMethod, (i + 1).ToString(), (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colPaymentMethod;
                        gridControl1.Focus();
                        return false;
                    }

                    if (i != j && gridView1.GetRowCellValue(i, colNewPaymentMethod).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewPaymentMethod).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSamePaymentMethod, (i + 1).ToString(), (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colNewPaymentMethod;
                        gridControl1.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void UpdatePaymentMethod()
        {
            // Select() returns an array copy of the rows, so rows can be deleted inside the loop
            // without changing the collection being enumerated.
            foreach (DataRow dr in paymentMethodTable.Select())
            {
                bool success = false;
                try
                {
                    success = myChangeCode.ChangePaymentMethod(dr["PaymentMethod"].ToString(), dr["NewPaymentMethod"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localization.Localizer.GetString(ToolsStringId.Status_PaymentMethodAlreayUsedByOthers, dr["NewPaymentMethod"].ToString());
                    memoedtStatusLog.Update();
                }

                if (success)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localization.Localizer.GetString(ToolsStringId.Status_ChangePaymentMethodSuccessfully, dr["PaymentMethod"].ToString(), dr["NewPaymentMethod"].ToString());
                    memoedtStatusLog.Update();
                    // The row is deleted so that, after AcceptChanges, it disappears from the
                    // grid.
                    dr.Delete();

                    // Each successful rename writes an activity entry carrying the whole status
                    // log text so far.
                    ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(ToolsStringId.ChangedPaymentMethod, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
                }
                else
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localization.Localizer.GetString(ToolsStringId.Status_FailedToChangePaymentMethod, dr["PaymentMethod"].ToString(), dr["NewPaymentMethod"].ToString());
                    memoedtStatusLog.Update();
                }
                // Moves the progress bar forward by one step per row, whether the rename succeeded
                // or failed.
                UpdateProgress(progressBarControl1.Position + 1);
            }
            // Commits the deletions so only failed rows stay bound to the grid. The lookup is then
            // reloaded so it lists the renamed codes.
            paymentMethodTable.AcceptChanges();
            myPaymentMethodLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Runs only while editing the new-code column. If the typed code already exists, the user
        /// is asked to confirm; declining sets e.Valid to false, which keeps the editor open on
        /// that value.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridViewUtils.UpdateData(gridView1);

            GridView view = sender as GridView;
            if (view.FocusedColumn == colNewPaymentMethod)
            {
                if (myChangeCode.QueryPaymentMethodExist(e.Value.ToString()))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localization.Localizer.GetString(ToolsStringId.ConfirmMessage_PaymentMethodExist)))
                    {
                        e.Valid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the lookup each time the form regains focus, so codes changed elsewhere in the
        /// meantime show up.
        /// </summary>
        private void FormChangePaymentMethod_Activated(object sender, EventArgs e)
        {
            myPaymentMethodLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never created in InitializeComponent, so this branch is skipped while
            // it stays null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the old-code column uses the lookup editor; the new-code column is plain text. The
        /// embedded navigator's edit buttons are hidden, so rows are added through sbtnAdd. Column
        /// moving, filtering and grouping are disabled, which keeps row handles 0 to RowCount - 1
        /// covering every table row, as the validation and error loops assume.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormChangePaymentMethod));
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            colPaymentMethod = new GridColumn();
            repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            colNewPaymentMethod = new GridColumn();
            ((ISupportInitialize)chkedtShowStatusLog.Properties).BeginInit();
            ((ISupportInitialize)memoedtStatusLog.Properties).BeginInit();
            ((ISupportInitialize)pnMiddle).BeginInit();
            pnMiddle.SuspendLayout();
            ((ISupportInitialize)progressBarControl1.Properties).BeginInit();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(panelHeader, "panelHeader");
            // 
            // chkedtShowStatusLog
            // 
            chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
            // 
            // memoedtStatusLog
            // 
            resources.ApplyResources(memoedtStatusLog, "memoedtStatusLog");
            // 
            // pnMiddle
            // 
            pnMiddle.Controls.Add(gridControl1);
            resources.ApplyResources(pnMiddle, "pnMiddle");
            pnMiddle.Controls.SetChildIndex(sbtnAdd, 0);
            pnMiddle.Controls.SetChildIndex(sbtnDelete, 0);
            pnMiddle.Controls.SetChildIndex(gridControl1, 0);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(progressBarControl1, "progressBarControl1");
            // 
            // sbtnAdd
            // 
            sbtnAdd.Click += new EventHandler(sbtnAdd_Click);
            // 
            // gridControl1
            // 
            resources.ApplyResources(gridControl1, "gridControl1");
            gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemLookUpEdit1 });
            gridControl1.UseEmbeddedNavigator = true;
            gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] { colPaymentMethod, colNewPaymentMethod });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridView1_ValidatingEditor);
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(colPaymentMethod, "colPaymentMethod");
            colPaymentMethod.ColumnEdit = repositoryItemLookUpEdit1;
            colPaymentMethod.FieldName = "PaymentMethod";
            colPaymentMethod.Name = "colPaymentMethod";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEdit1.Buttons"))});
            repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colNewPaymentMethod
            // 
            resources.ApplyResources(colNewPaymentMethod, "colNewPaymentMethod");
            colNewPaymentMethod.FieldName = "NewPaymentMethod";
            colNewPaymentMethod.Name = "colNewPaymentMethod";
            // 
            // FormChangePaymentMethod
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "FormChangePaymentMethod";
            this.Activated += new EventHandler(FormChangePaymentMethod_Activated);
            this.Load += new EventHandler(FormChangePaymentMethod_Load);
            ((ISupportInitialize)chkedtShowStatusLog.Properties).EndInit();
            ((ISupportInitialize)memoedtStatusLog.Properties).EndInit();
            ((ISupportInitialize)pnMiddle).EndInit();
            pnMiddle.ResumeLayout(false);
            ((ISupportInitialize)progressBarControl1.Properties).EndInit();
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
