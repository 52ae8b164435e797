/*
 * A Windows Forms dialog for finding stock assembly documents and then editing, viewing or
 * deleting the ones the user ticks. A keyword search or an advanced search builds a criteria
 * object and calls SearchMaster, which asks the command object to refill mySearchDataTable in
 * place; the grid stays bound to that one table. Every action button first runs CheckSelection,
 * which reads the Tick column and fills mySelectedDocKeys and mySelectedDocNos; Edit, View and
 * Delete then work from those arrays. Which fields the keyword is matched against is loaded from a
 * per-user setting in the constructor and saved back in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    public class FormStockAssemblyFind : DevExpress.XtraEditors.XtraForm
    {
        private StockAssemblyCommand myStockAssemblyCmd;
        /// <summary>
        /// The single table shown in the grid and exposed by SearchDataTable; each search refills
        /// it rather than replacing it, and SearchMaster adds a client-side Tick column when the
        /// query does not supply one.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled only by a successful CheckSelection, so it is null until the first action and
        /// holds the keys from the latest action after that.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// The ticked document numbers, each in single quotes and joined by ", ", such as 'A1',
        /// 'A2'; it is used only as the argument of the confirmation messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard that makes Search and SearchMaster return at once while a query is
        /// running.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and kept, so criteria entered in the advanced
        /// dialog are still there the next time it opens while this form is alive.
        /// </summary>
        private AdvancedStockAssemblyCriteria myCriteria;
        private DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.GridControl myStockAssemblyGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockAssembly;
        private System.Windows.Forms.Label labelKeyWord;

        public DataTable SearchDataTable
        {
            get
            {
                return mySearchDataTable;
            }
        }

        /// <summary>
        /// The order matters: controls must exist before the saved checkbox state is applied, and
        /// the table must be bound and the columns formatted before UDF columns and layout
        /// customization are attached.
        /// </summary>
        public FormStockAssemblyFind(StockAssemblyCommand stockAssemblyCmd)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;
            myInSearch = false;
            mySearchDataTable = new DataTable();
            myStockAssemblyCmd = stockAssemblyCmd;
            myDBSetting = myStockAssemblyCmd.DBSetting;
            StockAssemblyFindCriteria findCriteria = null;
            try
            {
                // Any failure while loading or casting the saved setting is swallowed;
                // findCriteria then stays null and the checkboxes keep their designer defaults.
                findCriteria = (StockAssemblyFindCriteria)PersistenceUtil.LoadUserSetting("StockAssemblyFind.setting");
            }
            catch
            {
            }
            if (findCriteria != null)
            {
                this.checkEditDescription.Checked = findCriteria.Description;
                this.checkEditSANo.Checked = findCriteria.DocNo;
                this.checkEditDocDate.Checked = findCriteria.DocDate;
                this.checkEditRefDocNo.Checked = findCriteria.RefDocNo;
                this.checkEditUDF.Checked = findCriteria.UDF;
                this.checkEditDetailUDF.Checked = findCriteria.DetailUDF;
            }
            this.Tag = EnterKeyMessageFilter.NoFilter;
            // "Tick" is the same column name that SearchMaster creates and CheckSelection filters
            // on.
            this.ucSearchResult1.Initialize(this.gridViewStockAssembly, "Tick");
            // Binding the empty table now lets the grid show its columns before any search has
            // run.
            myStockAssemblyGridControl.DataSource = mySearchDataTable;
            this.ucSearchResult1.ShowButtons = true;
            this.InitFormControls();
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // User-defined columns added here become grid columns, so BuildSQLColumns requests
            // them whenever they are visible.
            udfUtil.SetupGrid(this.gridViewStockAssembly, "ASM", false); // Add user define field into grid
            // The layout helper is not stored; it calls ReloadAllColumns, which reruns the keyword
            // search with every customizable column in the select list.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridViewStockAssembly, new EventHandler(ReloadAllColumns));
        }

        /// <summary>
        /// Valid only after CheckSelection has returned true.
        /// </summary>
        public long[] SelectedDocKeys
        {
            get
            {
                return mySelectedDocKeys;
            }
        }

        public string SelectedDocNos
        {
            get
            {
                return mySelectedDocNos;
            }
        }

        /// <summary>
        /// Registers a display kind for each numeric and date field, applies the kinds to the
        /// form's controls, then builds group summaries, which depend on column visibility.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil f = new FormControlUtil(myDBSetting);
            f.AddField("DocDate", "Date");
            f.AddField("Qty", "Quantity");
            f.AddField("Total", "Currency");
            f.AddField("AssemblyCost", "Currency");
            f.AddField("NetTotal", "Currency");
            f.AddField("LastModified", "DateTime");
            f.AddField("CreatedTimeStamp", "DateTime");
            f.InitControls(this);
            this.InitGroupSummary();
        }

        /// <summary>
        /// The summary list is cleared and rebuilt on every call, so repeated calls from the Layout
        /// event do not pile up duplicates. A group always gets a count on DocNo and gets a sum for
        /// each of NetTotal, Total and AssemblyCost only while that column is visible.
        /// </summary>
        private void InitGroupSummary()
        {
            this.gridViewStockAssembly.GroupSummary.Clear();
            this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString((Enum)GridGroupSummaryItemStringId.Count, "{0}"));
            if(this.colNetTotal.Visible)
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString((Enum)GridGroupSummaryItemStringId.NetTotal, myStockAssemblyCmd.DecimalSetting.GetCurrencyFormatString(0)));
            if(this.colTotal.Visible)
                 this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString((Enum)GridGroupSummaryItemStringId.Total, myStockAssemblyCmd.DecimalSetting.GetCurrencyFormatString(0)));
            if (this.colAssemblyCost.Visible)
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "AssemblyCost", null, Localizer.GetString((Enum)GridGroupSummaryItemStringId.AssemblyCost, myStockAssemblyCmd.DecimalSetting.GetCostFormatString(0)));
        }

        /// <summary>
        /// The command refills mySearchDataTable from the criteria, selecting only the columns
        /// given in columnSQL. The action buttons are enabled only after a search that raised no
        /// AppException.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch)
                return;
            myInSearch = true;

            Cursor currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Commits any pending in-grid edit, such as a half-clicked tick, before the grid
                // is detached.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewStockAssembly);
                // The grid is detached while the table is refilled and then rebound in the finally
                // block, whether or not the query failed.
                myStockAssemblyGridControl.DataSource = null;
                myStockAssemblyCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (AppException ex)
            {
                // On an AppException the error is shown and the method returns; the finally block
                // still rebinds the table and clears the guard, but the buttons keep their
                // previous state.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                myStockAssemblyGridControl.DataSource = mySearchDataTable;
                Cursor.Current = currCursor;
                myInSearch = false;
            }

            // The column is created only when the command did not return one, so later searches on
            // the same table keep it.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn tick = new DataColumn();
                tick.DataType = typeof(Boolean);
                // New rows get false, so CheckSelection's "Tick = True" filter skips them until
                // they are ticked.
                tick.DefaultValue = false;
                tick.AllowDBNull = true;
                tick.Caption = "Tick";
                tick.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tick);

                // BeginLoadData suspends notifications and constraints during the loop.
                // AcceptChanges then marks every row Unchanged, so setting Tick does not leave
                // rows looking modified.
                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach (DataRow row in mySearchDataTable.Rows)
                    {
                        row["Tick"] = false;
                    }
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }

            this.sbtnEdit.Enabled = true;
            this.sbtnView.Enabled = true;
            this.sbtnDelete.Enabled = true;
        }

        /// <summary>
        /// Copies the same keyword text into each field whose checkbox is ticked; unticked fields
        /// stay unset, and an empty keyword is still passed on. The guard is checked here too, so
        /// no criteria are built during a running search.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (myInSearch)
                return;

            StockAssemblyCriteria c = new StockAssemblyCriteria();
            // With MatchAll false, a criteria object that has several fields filled is not
            // required to match all of them.
            c.MatchAll = false;
            c.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            if (checkEditDescription.Checked)
            {
                c.Description = this.textEditKeyWord.Text;
            }
            if (checkEditSANo.Checked)
            {
                c.DocNo = this.textEditKeyWord.Text;
            }
            if (checkEditDocDate.Checked)
            {
                c.DocDate = this.textEditKeyWord.Text;
            }
            if (checkEditRefDocNo.Checked)
            {
                c.RefDocNo = this.textEditKeyWord.Text;
            }
            if (checkEditUDF.Checked)
            {
                c.UDF = this.textEditKeyWord.Text;
            }
            if (checkEditDetailUDF.Checked)
            {
                c.DetailUDF = this.textEditKeyWord.Text;
            }
            this.SearchMaster(c, this.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, System.EventArgs e)
        {
            // Only the visible columns are queried; focus moves to the grid so the keyboard
            // shortcuts act on the results.
            this.Search(false);
            this.myStockAssemblyGridControl.Focus();
        }

        /// <summary>
        /// KeepSearchResult is copied into the criteria before the dialog opens and back to the
        /// result control afterwards, so both agree. A search runs only when the dialog closes with
        /// OK.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new AdvancedStockAssemblyCriteria(myDBSetting);

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    this.SearchMaster(myCriteria, this.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Resets the keyword and four of the field checkboxes; the two UDF checkboxes keep their
        /// current state.
        /// </summary>
        private void sbtnClear_Click(object sender, System.EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
        }

        /// <summary>
        /// Builds the select list from the grid columns, always starting with A.DocKey, which
        /// CheckSelection and Delete read from every row. A hidden column is included only when
        /// allColumns is true and the column is offered in the customization form. Example: visible
        /// DocNo and Total plus a hidden but customizable Remark1 gives "A.DocKey, A.DocNo,
        /// A.Total" for false and adds ", A.Remark1" for true.
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string s = "A.DocKey";
            foreach (GridColumn column in this.gridViewStockAssembly.Columns.View.Columns)
            {
                if (column.VisibleIndex <= -1 && (!allColumns || !column.OptionsColumn.ShowInCustomizationForm))
                {
                    continue;
                }
                // Tick is a client-side column and is never requested from the database; columns
                // with no field name are skipped as well.
                if (!string.IsNullOrEmpty(column.FieldName) && column.FieldName != "Tick")
                {
                    s = s + ", A." + column.FieldName;
                }
            }
            s = s.Trim();
            return s;
        }

        /// <summary>
        /// Callback from the layout customizer: rerunning the keyword search with all customizable
        /// columns means a column the user reveals already has data.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            this.Search(true);
        }

        private void FormStockAssemblySearch_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Display formatting for the Cancelled column: a value whose text is exactly "T" shows the
        /// localized cancelled caption, any other value shows blank, and null is left as it is.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;

            if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(StockAssemblyString.Cancelled);
                return;
            }
            else
            {
                e.Value = "";
                return;
            }
        }

        /// <summary>
        /// Collects the ticked rows into mySelectedDocKeys and mySelectedDocNos. Example: ticked
        /// rows with DocKey 5 and 9 and DocNo A1 and A2 give keys {5, 9} and the text 'A1', 'A2'.
        /// When nothing is ticked it shows a message and returns false.
        /// </summary>
        private bool CheckSelection()
        {
            // Commits a pending checkbox edit first, otherwise the row the user just ticked would
            // not be selected.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewStockAssembly);
            DataRow[] resultRows = mySearchDataTable.Select("Tick = True");
            if (resultRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ShowMessage_NoStockAssemblySelected));
                // Keeps the form open when this runs from a button that carries a dialog result.
                this.DialogResult = DialogResult.None;
                return false;
            }
            int index = 0;
            mySelectedDocKeys = new long[resultRows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in resultRows)
            {
                mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos = mySelectedDocNos + ", ";
                mySelectedDocNos = mySelectedDocNos + "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Deletes the documents one at a time and removes each one from the table when Rows.Find
        /// locates it by primary key. A concurrency or application exception stops the loop:
        /// documents deleted before it stay deleted, an error is shown and false keeps the form
        /// open. The success message reports how many keys were passed, docKeyList.Length.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool deleted = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    myStockAssemblyCmd.Delete(docKey);
                    DataRow row = mySearchDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }
                deleted = true;
                AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ShowMessage_TotalDeletedSuccessfully, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return deleted;
        }

        /// <summary>
        /// Opens an entry form for each document. A missing record only shows a message and the
        /// loop moves on; the result turns false only when an AppException occurs, and the caller
        /// closes this form only on true.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool cancelled = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockAssembly StockAssembly = myStockAssemblyCmd.Edit(docKey);
                    if (StockAssembly == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                        continue;
                    }
                    FormStockAssemblyCmd.StartEntryForm(StockAssembly);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    cancelled = false;
                }
            }
            return cancelled;
        }

        /// <summary>
        /// Works like Edit but loads each document through the command's View call.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool cancelled = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockAssembly StockAssembly = myStockAssemblyCmd.View(docKey);
                    if (StockAssembly == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                        continue;
                    }
                    FormStockAssemblyCmd.StartEntryForm(StockAssembly);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    cancelled = false;
                }
            }
            return cancelled;
        }

        /// <summary>
        /// Checks run in this order: the edit access right, a non-empty selection, then, when the
        /// printed-document policy is on, the extra right for each selected document that has been
        /// printed. One refusal aborts the whole edit. Confirmation is asked only when more than
        /// one document is selected.
        /// </summary>
        private void sbtnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_EDIT", this))
                return;

            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", docKey) > 0
                        && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_EDIT",
                         this, Localizer.GetString(BaseStringId.Constant_CannotEditPrintedDocument_ReasonParameter)))
                        return;
                }
            }

            if (mySelectedDocKeys.Length > 1
                && !AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_EditFollowingStockAssembly, mySelectedDocNos)))
                return;
            if (Edit(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Same flow as editing, without the printed-document check.
        /// </summary>
        private void sbtnView_Click(object sender, System.EventArgs e)
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_VIEW", this))
                return;

            if (!CheckSelection())
                return;

            if (mySelectedDocKeys.Length > 1
                && !AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_ViewFollowingStockAssembly, mySelectedDocNos)))
                return;
            if (View(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Unlike edit and view, deletion always asks for confirmation, even for one document,
        /// after the same access and printed-document checks used for editing.
        /// </summary>
        private void sbtnDelete_Click(object sender, System.EventArgs e)
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DELETE", this))
                return;

            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", docKey) > 0
                        && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_DELETE",
                        this, Localizer.GetString(BaseStringId.Constant_CannotDeletePrintedDocument_ReasonParameter)))
                        return;
                }
            }

            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_DeleteFollowingStockAssembly, mySelectedDocNos)))
                return;
            if (this.Delete(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When the multi-select covers two or more rows, every selected row is ticked. A single
        /// selection changes nothing, and rows are never unticked here.
        /// </summary>
        private void gridViewStockAssembly_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            int[] rows = view.GetSelectedRows();
            if (rows == null || rows.Length == 0 || rows.Length == 1)
                return;
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dataRow = view.GetDataRow(rows[i]);
                if (dataRow != null)
                    dataRow["Tick"] = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control: F2 edits, F12
        /// views and F3 jumps to the keyword box. Edit and view fire only when their buttons are
        /// enabled, that is, after a successful search.
        /// </summary>
        private void FormStockAssemblyFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (this.sbtnEdit.Enabled)
                    this.sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (this.sbtnView.Enabled)
                    this.sbtnView.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Walks up the parent chain from the focused control, so Delete triggers a
                // document delete only when focus is outside the keyword editor and the key still
                // edits text inside it.
                Control ctl = this.ActiveControl;
                while (ctl != null && ctl != this.textEditKeyWord)
                {
                    ctl = ctl.Parent;
                }
                if (ctl == null)
                {
                    if (this.sbtnDelete.Enabled)
                        this.sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.textEditKeyWord.SelectAll();
                this.textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Grid layout changes can show or hide the total columns, so the group summaries are
        /// rebuilt, but only once a data source is bound.
        /// </summary>
        private void gridViewStockAssembly_Layout(object sender, EventArgs e)
        {
            if (this.myStockAssemblyGridControl.DataSource != null)
                this.InitGroupSummary();
        }

        /// <summary>
        /// The checkbox state is saved under the same setting name the constructor loads, whatever
        /// the value of disposing, before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            PersistenceUtil.SaveUserSetting(new StockAssemblyFindCriteria()
            {
                Description = this.checkEditDescription.Checked,
                DocNo = this.checkEditSANo.Checked,
                DocDate = this.checkEditDocDate.Checked,
                RefDocNo = this.checkEditRefDocNo.Checked,
                UDF = this.checkEditUDF.Checked,
                DetailUDF = this.checkEditDetailUDF.Checked
            }, "StockAssemblyFind.setting");

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout with most values taken from resources. It also wires the event
        /// handlers, makes Search the accept button and Close the cancel button, turns on
        /// KeyPreview, and enables grid multi-select, which the SelectionChanged handler relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockAssemblyFind));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSANo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.myStockAssemblyGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockAssembly = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssemblyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myStockAssemblyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Name = "panel1";
            // 
            // btnAdvSearch
            // 
            resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.AccessibleDescription = resources.GetString("checkEditUDF.Properties.AccessibleDescription");
            this.checkEditUDF.Properties.AccessibleName = resources.GetString("checkEditUDF.Properties.AccessibleName");
            this.checkEditUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUDF.Properties.AutoHeight")));
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString("checkEditUDF.Properties.DisplayValueChecked");
            this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditUDF.Properties.DisplayValueGrayed");
            this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditUDF.Properties.DisplayValueUnchecked");
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString("checkEditDetailUDF.Properties.AccessibleDescription");
            this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString("checkEditDetailUDF.Properties.AccessibleName");
            this.checkEditDetailUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDetailUDF.Properties.AutoHeight")));
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
            this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
            this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
            // 
            // checkEditSANo
            // 
            resources.ApplyResources(this.checkEditSANo, "checkEditSANo");
            this.checkEditSANo.Name = "checkEditSANo";
            this.checkEditSANo.Properties.AccessibleDescription = resources.GetString("checkEditSANo.Properties.AccessibleDescription");
            this.checkEditSANo.Properties.AccessibleName = resources.GetString("checkEditSANo.Properties.AccessibleName");
            this.checkEditSANo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSANo.Properties.AutoHeight")));
            this.checkEditSANo.Properties.Caption = resources.GetString("checkEditSANo.Properties.Caption");
            this.checkEditSANo.Properties.DisplayValueChecked = resources.GetString("checkEditSANo.Properties.DisplayValueChecked");
            this.checkEditSANo.Properties.DisplayValueGrayed = resources.GetString("checkEditSANo.Properties.DisplayValueGrayed");
            this.checkEditSANo.Properties.DisplayValueUnchecked = resources.GetString("checkEditSANo.Properties.DisplayValueUnchecked");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            // 
            // checkEditRefDocNo
            // 
            resources.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
            this.checkEditRefDocNo.Name = "checkEditRefDocNo";
            this.checkEditRefDocNo.Properties.AccessibleDescription = resources.GetString("checkEditRefDocNo.Properties.AccessibleDescription");
            this.checkEditRefDocNo.Properties.AccessibleName = resources.GetString("checkEditRefDocNo.Properties.AccessibleName");
            this.checkEditRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRefDocNo.Properties.AutoHeight")));
            this.checkEditRefDocNo.Properties.Caption = resources.GetString("checkEditRefDocNo.Properties.Caption");
            this.checkEditRefDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueChecked");
            this.checkEditRefDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditRefDocNo.Properties.DisplayValueGrayed");
            this.checkEditRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueUnchecked");
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
            this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
            this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
            this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
            this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
            this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            this.panel3.Name = "panel3";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
            this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // myStockAssemblyGridControl
            // 
            resources.ApplyResources(this.myStockAssemblyGridControl, "myStockAssemblyGridControl");
            this.myStockAssemblyGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myStockAssemblyGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.AccessibleName");
            this.myStockAssemblyGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.Anchor")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.ImeMode")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.MaximumSize")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.TextLocation")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.ToolTip");
            this.myStockAssemblyGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myStockAssemblyGridControl.MainView = this.gridViewStockAssembly;
            this.myStockAssemblyGridControl.Name = "myStockAssemblyGridControl";
            this.myStockAssemblyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1});
            this.myStockAssemblyGridControl.UseEmbeddedNavigator = true;
            this.myStockAssemblyGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockAssembly});
            // 
            // gridViewStockAssembly
            // 
            resources.ApplyResources(this.gridViewStockAssembly, "gridViewStockAssembly");
            this.gridViewStockAssembly.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colItemCode,
            this.colLocation,
            this.colBatchNo,
            this.colProjNo,
            this.colDeptNo,
            this.colQty,
            this.colTotal,
            this.colAssemblyCost,
            this.colNetTotal,
            this.colRemark1,
            this.colRemark2,
            this.colRemark3,
            this.colRemark4,
            this.colPrintCount,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colRefDocNo});
            this.gridViewStockAssembly.GridControl = this.myStockAssemblyGridControl;
            this.gridViewStockAssembly.Name = "gridViewStockAssembly";
            this.gridViewStockAssembly.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewStockAssembly.OptionsSelection.MultiSelect = true;
            this.gridViewStockAssembly.OptionsView.ShowFooter = true;
            this.gridViewStockAssembly.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewStockAssembly_SelectionChanged);
            this.gridViewStockAssembly.Layout += new System.EventHandler(this.gridViewStockAssembly_Layout);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            // 
            // repositoryItemCheckEditDelete
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            this.colBatchNo.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary"))))});
            // 
            // colAssemblyCost
            // 
            resources.ApplyResources(this.colAssemblyCost, "colAssemblyCost");
            this.colAssemblyCost.FieldName = "AssemblyCost";
            this.colAssemblyCost.Name = "colAssemblyCost";
            this.colAssemblyCost.OptionsColumn.AllowEdit = false;
            this.colAssemblyCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAssemblyCost.Summary"))))});
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colRemark1
            // 
            resources.ApplyResources(this.colRemark1, "colRemark1");
            this.colRemark1.FieldName = "Remark1";
            this.colRemark1.Name = "colRemark1";
            this.colRemark1.OptionsColumn.AllowEdit = false;
            // 
            // colRemark2
            // 
            resources.ApplyResources(this.colRemark2, "colRemark2");
            this.colRemark2.FieldName = "Remark2";
            this.colRemark2.Name = "colRemark2";
            this.colRemark2.OptionsColumn.AllowEdit = false;
            // 
            // colRemark3
            // 
            resources.ApplyResources(this.colRemark3, "colRemark3");
            this.colRemark3.FieldName = "Remark3";
            this.colRemark3.Name = "colRemark3";
            this.colRemark3.OptionsColumn.AllowEdit = false;
            // 
            // colRemark4
            // 
            resources.ApplyResources(this.colRemark4, "colRemark4");
            this.colRemark4.FieldName = "Remark4";
            this.colRemark4.Name = "colRemark4";
            this.colRemark4.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colRefDocNo
            // 
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // FormStockAssemblyFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.myStockAssemblyGridControl);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormStockAssemblyFind";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockAssemblySearch_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormStockAssemblyFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myStockAssemblyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
