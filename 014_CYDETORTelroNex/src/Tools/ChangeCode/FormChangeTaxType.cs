/*
 * Lets the user list pairs of old and new tax type codes in a grid and rename each pair through
 * the ChangeCode object, writing progress and results to the status memo. The constructor finds
 * the tax base currency code, falling back to the local currency code, and Load builds the
 * two-column table bound to the grid and fills the lookup editor. ChangeCodeClick commits pending
 * grid edits, runs ValidateGridview, then UpdateItemCode. UpdateItemCode deletes each row it
 * changes, so the rows left in the grid afterwards are the failures reported to the user.
 */
namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    using CYDETOR.Application;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.XtraUtils;
    using CYDETOR.TelroNex.ActivityStream;
    using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


    public partial class FormChangeTaxType : FormChangeCodeBase
    {
        /// <summary>
        /// Stays empty until the constructor fills it; an empty value at the end of the constructor
        /// triggers the fallback to the local currency code.
        /// </summary>
        private string taxBaseCurrencyCode = "";

        public FormChangeTaxType(DBSetting aDBSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
            this.myDBSetting = aDBSetting;

            myChangeCode = ChangeCode.Create(this.myDBSetting);
            myGridControl = gridControl1;
            myGridView = gridView1;

            // Any exception while reading the registry is swallowed, leaving the field empty so
            // the fallback below supplies a value.
            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode;
            }
        }

        private void FormChangeTaxType_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();

            // Creates a new empty table and binds it to the grid, so the form always opens with no
            // rows.
            InitializeDataTable();

            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, this.myDBSetting);

            sbtnDeleteVisible();

            new FormControlUtil(this.myDBSetting).InitControls(this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader, "Gst_updates_in_1_3_3_21.htm");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeTaxTypeWindow,
                CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        private void InitializeDataTable()
        {
            this.myTaxTable = new DataTable();

            this.myTaxTable.Columns.Add("TaxType", typeof(string));

            DataColumn dc = new DataColumn("NewTaxType", typeof(string));
            // The new code's MaxLength is copied from the TaxType column of the database table, so
            // the data table refuses a new code longer than the database can store. The old code
            // column gets no limit because it is picked through the lookup editor.
            DataTable schemaTable = this.myDBSetting.GetSchema("SELECT TaxType FROM TaxType");
            dc.MaxLength = schemaTable.Columns[0].MaxLength;
            this.myTaxTable.Columns.Add(dc);

            this.gridControl1.DataSource = this.myTaxTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            // Both cells start as DBNull. ValidateGridview reads them with ToString, which gives
            // an empty string for DBNull, so untouched rows are caught as blank.
            DataRow r = this.myTaxTable.NewRow();
            r.BeginEdit();
            r["TaxType"] = DBNull.Value;
            r["NewTaxType"] = DBNull.Value;
            r.EndEdit();
            this.myTaxTable.Rows.Add(r);

            // The appended row is the last one, with row handle RowCount - 1, so focus moves to it
            // for immediate entry.
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();

            this.sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Pushes any cell still in edit mode into the table before validation reads it.
                GridViewUtils.UpdateData(this.gridView1);
                SetProgressBar();

                if (ValidateGridview())
                {
                    // Position 1 marks the validation step; UpdateItemCode then adds one per row,
                    // so three rows end at position 4.
                    UpdateProgress(1);
                    memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                    memoedtStatusLog.Update();
                }
                else { return; }

                // After this call the table holds only the rows that failed to change.
                UpdateItemCode();

                // For example, if three rows were entered and only the second failed, RowCount is
                // 1 and the summary lists that one pair numbered "1)".
                if (this.gridView1.RowCount > 0)
                {
                    string msg = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeTaxType);
                    for (int i = 0; i < this.gridView1.RowCount; i++)
                    {
                        msg += Environment.NewLine + (i + 1) + ") " + this.gridView1.GetRowCellValue(i, this.colTaxType).ToString() + Localizer.GetString(ToolsStringId.Code_To) + this.gridView1.GetRowCellValue(i, this.colNewTaxType).ToString();
                    }

                    memoedtStatusLog.Text += msg;

                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeTaxTypeInGridToNewTaxType));
                    if (!this.chkedtShowStatusLog.Checked) this.chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    string msg = Localizer.GetString(ToolsStringId.ShowMessage_ChangeTaxTypeCompleted);
                    // Remote mode is detected only from the window title prefix.
                    if (this.Text.StartsWith("Remote"))
                    {
                        msg += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
                    }

                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + msg;

                    AppMessage.ShowMessage(this, msg);
                }
            }
            finally
            {
                // Restores the cursor even on early return. A failed validation returns inside the
                // try, so the delete button update below is skipped in that case.
                Cursor.Current = cursor;
            }

            sbtnDeleteVisible();
        }

        /// <summary>
        /// Stops at the first problem, showing an error and selecting the offending row and column.
        /// Each row is checked in this order: blank old code, blank new code, old and new equal
        /// ignoring case, and, when the tax base currency is MYR, an old code that
        /// QueryGSTTaxCodeExist reports. The duplicate checks that follow run only after every row
        /// passes these.
        /// </summary>
        private bool ValidateGridview()
        {
            if (this.gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterTaxTypeToChange));

                sbtnAdd.Focus();

                return false;
            }

            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn col = null;

                if (this.gridView1.GetRowCellValue(i, colTaxType).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FillTaxType));
                    col = colTaxType;
                }
                else if (this.gridView1.GetRowCellValue(i, colNewTaxType).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewTaxType));
                    col = colNewTaxType;
                }
                else if (string.Compare(this.gridView1.GetRowCellValue(i, colTaxType).ToString(), this.gridView1.GetRowCellValue(i, colNewTaxType).ToString(), true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSameTaxType));
                    col = colNewTaxType;
                }
                else if (taxBaseCurrencyCode.ToUpper().Equals("MYR") && myChangeCode.QueryGSTTaxCodeExist(this.gridView1.GetRowCellValue(i, colTaxType).ToString()))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DoesNotAllowChangeGovtTaxType));
                    col = this.colTaxType;
                }

                if (col != null)
                {
                    this.gridView1.ClearSelection();
                    this.gridView1.FocusedRowHandle = i;
                    this.gridView1.SelectRow(i);
                    this.gridView1.FocusedColumn = col;

                    gridControl1.Focus();
                    return false;
                }
            }

            // Compares every ordered pair of rows without regard to case. With "SR" in row 1 and
            // "sr" in row 2, the first hit is i=0, j=1, so the message names rows 1 and 2 and row
            // 1 is focused.
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                for (int j = 0; j < this.gridView1.RowCount; j++)
                {
                    if (i != j && this.gridView1.GetRowCellValue(i, colTaxType).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colTaxType).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateTaxType, (i + 1).ToString(), (j + 1).ToString()));

                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colTaxType;

                        gridControl1.Focus();
                        return false;
                    }
                    if (i != j && this.gridView1.GetRowCellValue(i, colNewTaxType).ToString().ToUpper() == this.gridView1.GetRowCellValue(j, colNewTaxType).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameTaxType, (i + 1).ToString(), (j + 1).ToString()));

                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colNewTaxType;

                        gridControl1.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private void UpdateItemCode()
        {
            // Select() returns an array of the rows, so deleting rows inside the loop does not
            // disturb the enumeration.
            foreach (DataRow r in this.myTaxTable.Select())
            {
                // Each row is attempted on its own; a failed row does not stop the ones after it.
                bool success = false;
                try
                {
                    success = myChangeCode.ChangeTaxType(r["TaxType"].ToString(), r["NewTaxType"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_TaxTypeAlreayUsedByOthers, r["NewTaxType"].ToString());
                    memoedtStatusLog.Update();
                }

                if (success)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeTaxTypeSuccessfully, r["TaxType"].ToString(), r["NewTaxType"].ToString());
                    memoedtStatusLog.Update();
                    // Only marks the row deleted; AcceptChanges after the loop removes it from the
                    // table and the grid.
                    r.Delete();

                    // The whole memo text so far is attached to the activity entry, so later
                    // entries carry all earlier lines too.
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedTaxType,
                        CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
                }
                else
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeTaxType, r["TaxType"].ToString(), r["NewTaxType"].ToString());
                    memoedtStatusLog.Update();
                }

                UpdateProgress(progressBarControl1.Position + 1);
            }

            this.myTaxTable.AcceptChanges();
            // Reloads the lookup list so the renamed codes replace the old ones.
            myTaxTypeLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        /// <summary>
        /// Runs while a cell editor is being validated. On the new code column, an existing code
        /// asks the user to confirm; declining marks the value invalid and keeps the editor open.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridViewUtils.UpdateData(this.gridView1);

            if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).FocusedColumn == this.colNewTaxType)
            {
                if (myChangeCode.QueryTaxTypeExist(e.Value.ToString()) && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_TaxTypeExist)))
                {
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Reloads the lookup each time the form is activated, so tax types changed in other
        /// windows appear in the list.
        /// </summary>
        private void FormChangeTaxType_Activated(object sender, EventArgs e)
        {
            myTaxTypeLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }
    }
}
