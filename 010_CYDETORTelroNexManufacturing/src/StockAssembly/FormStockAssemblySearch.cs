/*
 * Searches stock assembly documents and returns the ones the user picks. A keyword search (Search)
 * or the advanced dialog (btnAdvSearch_Click) builds criteria and passes them to SearchMaster,
 * which has myStockAssemblyCmd refill the single mySearchDataTable bound to the grid. In
 * multi-select mode a boolean "Delete" column serves as the row checkbox, and btnOK_Click collects
 * the checked rows' DocKey values and quoted DocNo values. In single-select mode only the focused
 * row's DocKey is returned. The keyword checkbox states are loaded from a user setting in the
 * constructor and saved again in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    public partial class FormStockAssemblySearch : DevExpress.XtraEditors.XtraForm
    {
        private StockAssemblyCommand myStockAssemblyCmd;
        /// <summary>
        /// The same table instance is refilled by each search rather than replaced, so the grid
        /// binding and the SearchDataTable property keep pointing at it.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Stays null until OK succeeds with at least one row.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Filled only on the multi-select path; the single-select path leaves it untouched.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard shared by Search and SearchMaster, so a second search request made
        /// while one is running is ignored.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then reused, so the advanced dialog reopens
        /// with the previous criteria.
        /// </summary>
        private AdvancedStockAssemblyCriteria myCriteria;
        private bool myMultiSelect;
        private CYDETOR.Data.DBSetting myDBSetting;

        public DataTable SearchDataTable
        {
            get
            {
                return this.mySearchDataTable;
            }
        }

        public FormStockAssemblySearch(StockAssemblyCommand stockAssemblyCmd, CYDETOR.Data.DBSetting dbSetting, string caption, bool multiSelect)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            this.myInSearch = false;
            this.mySearchDataTable = new DataTable();
            this.myStockAssemblyCmd = stockAssemblyCmd;
            this.myDBSetting = dbSetting;
            this.myMultiSelect = multiSelect;

            StockAssemblyUICriteria uiCriteria = null;
            try
            {
                // Any failure while loading the setting is swallowed; the designer's checkbox
                // defaults then stay in place.
                uiCriteria = (StockAssemblyUICriteria)PersistenceUtil.LoadUserSetting("StockAssemblyCmd.setting");
            }
            catch { };
            if (uiCriteria != null)
            {                
                this.checkEditDescription.Checked = uiCriteria.Description;
                this.checkEditSANo.Checked = uiCriteria.DocNo;
                this.checkEditDocDate.Checked = uiCriteria.DocDate;
                this.checkEditRefDocNo.Checked = uiCriteria.RefDocNo;
            }

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // "Delete" must match the column name SearchMaster adds for multi-select checkboxes.
            ucSearchResult1.Initialize(this.gridViewStockAssembly, "Delete");
            this.myStockAssemblyGridControl.DataSource = this.mySearchDataTable;

            this.ucSearchResult1.ShowButtons = this.myMultiSelect;

            // VisibleIndex -1 hides the checkbox column in single-select mode, and it is also
            // removed from the customization form so the user cannot show it again.
            this.gridViewStockAssembly.Columns.ColumnByName("colDelete").VisibleIndex = (this.myMultiSelect ? 0 : -1);
            if (!this.myMultiSelect)
            {
                this.gridViewStockAssembly.Columns.ColumnByName("colDelete").OptionsColumn.ShowInCustomizationForm = false;
            }

            this.Text = caption;
            InitFormControls();

            // When the layout helper raises ReloadAllColumns, Search(true) runs again and fetches
            // every customizable column, not only the visible ones.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, this.Name, this.gridViewStockAssembly, new EventHandler(this.ReloadAllColumns));
        }

        public long[] SelectedDocKeys
        {
            get
            {
                return this.mySelectedDocKeys;
            }
        }

        public string SelectedDocNos
        {
            get
            {
                return this.mySelectedDocNos;
            }
        }

        /// <summary>
        /// Registers display formats for the date, quantity and money fields before applying them
        /// to the form's controls, then builds the group summaries.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting);
            formUtil.AddField("DocDate", "Date");
            formUtil.AddField("Qty", "Quantity");
            formUtil.AddField("Total", "Currency"); 
            formUtil.AddField("AssemblyCost", "Currency");
            formUtil.AddField("NetTotal", "Currency");           
            formUtil.AddField("LastModified", "DateTime");
            formUtil.AddField("CreatedTimeStamp", "DateTime");
            formUtil.InitControls(this);

            InitGroupSummary();
        }

        private void InitGroupSummary()
        {
            // Clearing first keeps repeated calls from gridViewStockAssembly_Layout from stacking
            // duplicate summaries.
            this.gridViewStockAssembly.GroupSummary.Clear();
            this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.SA_Count, "{0}"));

            // A sum is added only for money columns that are currently visible. NetTotal and Total
            // use the currency format, while AssemblyCost uses the cost format.
            if (colNetTotal.Visible)
            {
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotal, myStockAssemblyCmd.DecimalSetting.GetCurrencyFormatString(0)));
            }
            if (colTotal.Visible)
            {
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString(GridGroupSummaryItemStringId.Total, myStockAssemblyCmd.DecimalSetting.GetCurrencyFormatString(0)));                
            }
            if (colAssemblyCost.Visible)
            {
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "AssemblyCost", null, Localizer.GetString(GridGroupSummaryItemStringId.AssemblyCost, myStockAssemblyCmd.DecimalSetting.GetCostFormatString(0)));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK carries DialogResult.OK, so the dialog closes unless this handler resets
            // DialogResult to None.
            if (!myMultiSelect)
            {
                // A negative handle means no data row is focused, for example when nothing is
                // focused or a group row is.
                if (this.gridViewStockAssembly.FocusedRowHandle >= 0)
                {
                    DataRow row = this.gridViewStockAssembly.GetDataRow(this.gridViewStockAssembly.FocusedRowHandle);                    
                    this.mySelectedDocKeys = new long[] { CYDETOR.Data.Convert.ToInt64(row["DocKey"]) };
                    return;
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ShowMessage_NoStockAssemblySelected));
                    this.DialogResult = DialogResult.None;
                    this.textEditKeyWord.Focus();
                    return;
                }
            }
            
            // Commits any checkbox edit still pending in the grid, so the Select below sees the
            // user's last click.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewStockAssembly);
            // Before any multi-select search the table has no Delete column, so this counts as
            // nothing selected.
            DataRow[] selectedRows = mySearchDataTable.Columns.IndexOf("Delete") < 0 ? new DataRow[0] : mySearchDataTable.Select("Delete = True");
            if (selectedRows.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ShowMessage_NoStockAssemblySelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            int i = 0;
            this.mySelectedDocKeys = new long[selectedRows.Length];
            this.mySelectedDocNos = "";
            foreach (DataRow row in selectedRows)
            {
                this.mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (this.mySelectedDocNos.Length != 0)
                {
                    this.mySelectedDocNos += ", ";
                }
                // For two checked rows with DocNo A1 and B2 the result is "'A1', 'B2'".
                this.mySelectedDocNos += ("'" + row["DocNo"].ToString() + "'");
            }
        }        

        /// <summary>
        /// Rows.Find looks up rows by the table's primary key. Keys with no matching row are
        /// skipped silently.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow row = this.mySearchDataTable.Rows.Find(docKey);
                if (row != null)
                {
                    row.Delete();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Callers are Search and the advanced-search handler. The columnSQL argument comes from
        /// BuildSQLColumns.
        /// </summary>
        private void SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL)
        {
            if (this.myInSearch)
            {
                return;
            }

            this.myInSearch = true;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewStockAssembly);
                // The grid is unbound while the command refills the table. The finally block
                // rebinds it even when the fill fails.
                this.myStockAssemblyGridControl.DataSource = null;
                this.myStockAssemblyCmd.SearchMaster(criteria, columnSQL, this.mySearchDataTable, "Delete");
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                // The data-access error is shown, the finally block still runs, and the Delete
                // column step below is skipped. Any other exception type propagates after the
                // finally block.
                return;
            }
            finally
            {                
                this.myStockAssemblyGridControl.DataSource = this.mySearchDataTable;
                Cursor.Current = currentCursor;
                this.myInSearch = false;
            }

            // The column is added only if the command did not create it, and new rows default to
            // unchecked.
            if (myMultiSelect && this.mySearchDataTable.Columns.IndexOf("Delete") < 0)
            {
                // add Delete column
                DataColumn col = new DataColumn();
                col.DataType = typeof(bool);
                col.AllowDBNull = true;
                col.Caption = "Delete";
                col.ColumnName = "Delete";
                col.DefaultValue = false;
                this.mySearchDataTable.Columns.Add(col);
            }
        }

        /// <summary>
        /// allColumns is true only when called from ReloadAllColumns.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (this.myInSearch)
            {
                return;
            }

            StockAssemblyCriteria criteria = new StockAssemblyCriteria();
            // Each checked box copies the same keyword into its own criteria field. Unchecked
            // fields stay unset, so with no box checked the criteria carry no keyword at all.
            criteria.MatchAll = false;
            criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            if (this.checkEditDescription.Checked)
            {
                criteria.Description = this.textEditKeyWord.Text;
            }
            if (this.checkEditSANo.Checked)
            {
                criteria.DocNo = this.textEditKeyWord.Text;
            }
            if (this.checkEditDocDate.Checked)
            {
                criteria.DocDate = this.textEditKeyWord.Text;
            }
            if (this.checkEditRefDocNo.Checked)
            {
                criteria.RefDocNo = this.textEditKeyWord.Text;
            }
            SearchMaster(criteria, this.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            this.Search(false);
        }

        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new AdvancedStockAssemblyCriteria(this.myDBSetting);
            }
            // KeepSearchResult is copied into the criteria before the dialog opens and back to the
            // control after OK, so the control and the dialog stay in step.
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch f = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    this.SearchMaster(this.myCriteria, this.BuildSQLColumns(false));
                }
            }
        }

        private void sbtnClear_Click(object sender, EventArgs e)
        {
            // Resets to the default pattern: empty keyword, with description, document number and
            // date checked and reference number unchecked.
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
        }

        private void gridViewStockAssembly_DoubleClick(object sender, EventArgs e)
        {
            // PerformClick runs the same validation and selection logic as pressing OK.
            this.btnOK.PerformClick();
        }

        /// <summary>
        /// A.DocKey always comes first because btnOK_Click and DeleteDocKeys depend on DocKey. With
        /// only DocNo and Total visible and allColumns false, the result is "A.DocKey, A.DocNo,
        /// A.Total".
        /// </summary>
        private String BuildSQLColumns(bool allColumns)
        {
            String cols = "A.DocKey";
            foreach (GridColumn col in this.gridViewStockAssembly.Columns.View.Columns)
            {
                // Hidden columns are included only when allColumns is true and the column is
                // offered in the customization form. The Delete checkbox is excluded by name
                // because it is not a database field.
                if (col.VisibleIndex > -1 || (allColumns && col.OptionsColumn.ShowInCustomizationForm))
                {
                    if (!string.IsNullOrEmpty(col.FieldName) && col.FieldName != "Delete")
                    {
                        cols = cols + ", A." + col.FieldName;
                    }
                }
            }
            cols = cols.Trim();
            return cols;
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.Search(true);
        }

        private void FormStockAssemblySearch_Activated(object sender, EventArgs e)
        {
            // The empty BeginUpdate/EndUpdate pair makes the grid refresh its display each time
            // the form is activated.
            this.myStockAssemblyGridControl.BeginUpdate();
            this.myStockAssemblyGridControl.EndUpdate();
        }

        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {            
            // A null value is left as it is, "T" becomes the localized cancelled text, and any
            // other value is shown blank.
            if (e.Value == null)
            {
                return;
            }
            else if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(StockAssemblyString.Cancelled);
            }
            else
            {
                e.Value = "";
            }
        }

        private void gridViewStockAssembly_Layout(object sender, EventArgs e)
        {
            // Rebuilds the summaries whenever the layout changes, so the sums follow column
            // visibility. The step is skipped while SearchMaster has the grid unbound.
            if (this.myStockAssemblyGridControl.DataSource != null)
            {
                InitGroupSummary();
            }
        }

        protected override void Dispose(bool disposing)
        {
            //Save UI setting
            PersistenceUtil.SaveUserSetting(new StockAssemblyUICriteria()
            {
                Description = this.checkEditDescription.Checked,
                DocNo = this.checkEditSANo.Checked,
                DocDate = this.checkEditDocDate.Checked,
                RefDocNo = this.checkEditRefDocNo.Checked,                
            }, "StockAssemblyCmd.setting");

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
