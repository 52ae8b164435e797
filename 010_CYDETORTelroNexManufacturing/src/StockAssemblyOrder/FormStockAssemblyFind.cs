/*
 * Lets the user find stock assembly orders, either by typing a keyword and choosing which fields
 * to match or through an advanced criteria dialog. Each search fills one shared DataTable that
 * stays bound to the grid, and a "Tick" checkbox column is added to mark rows. BuildSQLColumns
 * turns the grid's columns into the column list for the query. SearchMaster asks the command
 * object to refill the table. Every action button (edit, view, delete, assembly order processing)
 * first calls CheckSelection, which turns the ticked rows into mySelectedDocKeys and
 * mySelectedDocNos. The keyword-field checkbox choices are loaded from a user setting file in the
 * constructor and saved back in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller.FunctionVisibility;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    [SingleInstanceThreadForm]
    public class FormStockAssemblyFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Command object that runs the search, edit, view and delete calls. It also supplies the
        /// database setting, the decimal formats and the user's access rights.
        /// </summary>
        private StockAssemblyOrderCommand myStockAssemblyOrderCmd;
        /// <summary>
        /// Taken from the constructor flag. When true, the panel holding the edit, view and delete
        /// buttons is hidden.
        /// </summary>
        private bool isInAOP;
        /// <summary>
        /// The only result table. It is created once and refilled by every search, so the grid
        /// binding and the added Tick column carry over from one search to the next.
        /// </summary>
        private System.Data.DataTable mySearchDataTable;
        /// <summary>
        /// Filled by CheckSelection from the ticked rows. It stays null until the first selection
        /// check succeeds.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Quoted document numbers joined by ", ", built together with mySelectedDocKeys and shown
        /// in confirmation messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entry guard. It stops a second search from starting while one is already filling the
        /// table.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Advanced criteria, created on the first advanced search and reused afterwards, so the
        /// dialog reopens with the conditions entered before.
        /// </summary>
        private AdvancedStockAssemblyOrderCriteria myCriteria;
        private CYDETOR.Data.DBSetting myDBSetting;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.CheckEdit chkedtShowOnlyOutstanding;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.PanelControl pnAOProcessing;
        private DevExpress.XtraEditors.PanelControl pnClose;
        private DevExpress.XtraEditors.PanelControl pnEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnAOProcessing;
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

        /// <summary>
        /// Exposes the live table bound to the grid, including the Tick column once a search has
        /// run.
        /// </summary>
        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        /// <summary>
        /// Same as the two-argument constructor with isCallFromAOP false, so the edit, view and
        /// delete buttons stay visible.
        /// </summary>
        public FormStockAssemblyFind(StockAssemblyOrderCommand stockAssemblyOrderCmd)
                : this(stockAssemblyOrderCmd, false)
        { }

        /// <summary>
        /// InitializeComponent must run first, because the saved checkbox states are copied onto
        /// controls it creates. The grid is bound to the empty table before the field formats, UDF
        /// columns and layout customisation are applied.
        /// </summary>
        public FormStockAssemblyFind(StockAssemblyOrderCommand stockAssemblyOrderCmd, bool isCallFromAOP)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myInSearch = false;
            mySearchDataTable = new DataTable();
            myStockAssemblyOrderCmd = stockAssemblyOrderCmd;
            myDBSetting = myStockAssemblyOrderCmd.DBSetting;

            StockAssemblyOrderFindCriteria settings = null;
            try
            {
                // Any failure to load or cast the saved setting is ignored. Settings then stays
                // null and the designer's checkbox defaults remain.
                settings = (StockAssemblyOrderFindCriteria)PersistenceUtil.LoadUserSetting("StockAssemblyOrderFind.setting");
            }
            catch { }
            if (settings != null)
            {
                checkEditDescription.Checked = settings.Description;
                checkEditSANo.Checked = settings.DocNo;
                checkEditDocDate.Checked = settings.DocDate;
                checkEditRefDocNo.Checked = settings.RefDocNo;
                checkEditUDF.Checked = settings.UDF;
                checkEditDetailUDF.Checked = settings.DetailUDF;
                chkedtShowOnlyOutstanding.Checked = settings.ShowOnlyOutstaning;
            }
            this.Tag = EnterKeyMessageFilter.NoFilter;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // "Tick" must match the column name that SearchMaster adds to the result table.
            ucSearchResult1.Initialize(gridViewStockAssembly, "Tick");
            myStockAssemblyGridControl.DataSource = mySearchDataTable;

            ucSearchResult1.ShowButtons = true;
            
            InitFormControls();
            // Adds the "ASMORDER" UDF columns to the grid. BuildSQLColumns can then include them
            // in the query once they are visible.
            new UDFUtil(myDBSetting).SetupGrid(gridViewStockAssembly, "ASMORDER", false);
            // ReloadAllColumns is handed over as the callback, so a layout change can re-run the
            // search with every column the user may show.
            new CustomizeGridLayout(myDBSetting, this.Name, gridViewStockAssembly, ReloadAllColumns);

            this.isInAOP = isCallFromAOP;

            // Hides the whole edit panel: edit, view and delete. The assembly order processing
            // button sits in its own panel and is not affected.
            if (isInAOP)
                pnEdit.Visible = false;

        }

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        /// <summary>
        /// Example: ticked rows with DocNo A1 and A2 give "'A1', 'A2'".
        /// </summary>
        public string SelectedDocNos
        {
            get
            {
                return mySelectedDocNos;
            }
        }

        /// <summary>
        /// Registers a display format per field name (date, quantity, currency, date-time), and
        /// InitControls then applies these formats to the form's controls. Group summaries are
        /// rebuilt afterwards.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("AssemblyCost", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.InitControls(this);
            InitGroupSummary();
        }

        /// <summary>
        /// Clears and rebuilds the group summaries. A count of DocNo is always added; the sums of
        /// NetTotal, Total and AssemblyCost are added only for columns that are currently visible.
        /// Because the Layout handler also calls this, hiding a money column drops its group sum at
        /// the next layout pass.
        /// </summary>
        private void InitGroupSummary()
        {
            this.gridViewStockAssembly.GroupSummary.Clear();

            this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalItemFormatString, "{0}"));
            if (colNetTotal.Visible)
            {
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalNetTotalFormatString, myStockAssemblyOrderCmd.DecimalSetting.GetCurrencyFormatString(0)));
            }
            if (colTotal.Visible)
            {
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalAmountFormatString, myStockAssemblyOrderCmd.DecimalSetting.GetCurrencyFormatString(0)));
            }
            if (colAssemblyCost.Visible)
            {
                this.gridViewStockAssembly.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "AssemblyCost", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalAssemblyCostFormatString, myStockAssemblyOrderCmd.DecimalSetting.GetCostFormatString(0)));
            }
        }

        /// <summary>
        /// Fills mySearchDataTable through the command, passing the criteria, the SQL column list
        /// and the "Tick" name. It then makes sure the Tick column exists and enables the action
        /// buttons.
        /// </summary>
        private void SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL)
        {
            // Flag set here and cleared in finally. A nested call made while the table is being
            // filled returns at once.
            if (myInSearch) return;
            myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Commits any pending cell edit before the table is refilled. The grid is then
                // unbound during the fill and rebound in finally, even when the search fails.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewStockAssembly);
                this.myStockAssemblyGridControl.DataSource = null;
                myStockAssemblyOrderCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Application.AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
                // On an application error the method leaves after finally has rebound the grid,
                // restored the cursor and cleared the flag. The Tick setup and button enabling are
                // skipped.
                return;
            }
            finally
            {
                myStockAssemblyGridControl.DataSource = mySearchDataTable;
                Cursor.Current = oldCursor;
                myInSearch = false;
            }
            // The Tick column is added only when the search result does not already have one.
            // Example: the first search adds it, and later searches that refill the same table
            // find it already there. AcceptChanges marks the rows as unchanged after the false
            // values are written.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn column = new DataColumn();
                column.DataType = typeof(bool);
                column.DefaultValue = false;
                column.AllowDBNull = true;
                column.Caption = "Tick";
                column.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(column);
                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach (DataRow row in mySearchDataTable.Rows)
                        row["Tick"] = false;
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }
            // The action buttons are enabled only after a search completes without an application
            // error.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
            sbtnAOProcessing.Enabled = true;
        }

        /// <summary>
        /// Builds a simple criteria object with MatchAll false. Each checked field receives the
        /// same keyword text. Example: keyword "ABC" with Description and DocNo checked sets both
        /// to "ABC" and leaves the other fields untouched. allColumns is passed on to
        /// BuildSQLColumns.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (myInSearch) return;

            CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria;
            // This local is separate from the myCriteria field, so a keyword search never changes
            // the advanced search conditions.
            StockAssemblyOrderCriteria myCriteria = new StockAssemblyOrderCriteria();

            myCriteria.MatchAll = false;
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            if (this.checkEditDescription.Checked)
            {
                myCriteria.Description = textEditKeyWord.Text;
            }
            if (this.checkEditSANo.Checked)
            {
                myCriteria.DocNo = textEditKeyWord.Text;
            }
            if (checkEditDocDate.Checked)
            {
                myCriteria.DocDate = textEditKeyWord.Text;
            }
            if (checkEditRefDocNo.Checked)
            {
                myCriteria.RefDocNo = textEditKeyWord.Text;
            }
            if (checkEditUDF.Checked)
            {
                myCriteria.UDF = textEditKeyWord.Text;
            }
            if (checkEditDetailUDF.Checked)
            {
                myCriteria.DetailUDF = textEditKeyWord.Text;
            }
            
            myCriteria.ShowOnlyOutstanding = chkedtShowOnlyOutstanding.Checked;            

            criteria = myCriteria;
            SearchMaster(criteria, BuildSQLColumns(allColumns));
        }
        
        #region GUI stuff

        #region Search related

        /// <summary>
        /// After searching, focus moves to the grid so the result rows can be navigated by keyboard
        /// straight away.
        /// </summary>
        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
            myStockAssemblyGridControl.Focus();
        }

        /// <summary>
        /// The KeepSearchResult option is copied to the criteria before the dialog opens and copied
        /// back after it. The search runs only when the dialog returns OK, and it uses the visible
        /// columns only.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new AdvancedStockAssemblyOrderCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    SearchMaster(myCriteria, BuildSQLColumns(false));
                }

            }

        }

        /// <summary>
        /// Resets the keyword and four field checkboxes. The UDF, detail UDF and outstanding-only
        /// checkboxes keep their current state.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
        }

        /// <summary>
        /// Always starts with A.DocKey, which CheckSelection and Delete rely on. It then appends
        /// A.&lt;FieldName&gt; for each visible column, or, when allColumns is true, for each
        /// column offered in the customisation form. Tick is skipped because it exists only in the
        /// local table. Example: visible Tick, DocNo and DocDate give "A.DocKey, A.DocNo,
        /// A.DocDate".
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string result = "A.DocKey";
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridViewStockAssembly.Columns.View.Columns)
            {
                if (column.VisibleIndex > -1 || (allColumns && column.OptionsColumn.ShowInCustomizationForm))
                {
                    if (column.FieldName != null && column.FieldName.Length > 0 && column.FieldName != "Tick")
                        result += ", A." + column.FieldName;
                }
            }
            result = result.Trim();
            return result;
        }

        /// <summary>
        /// Layout callback passed in the constructor. It re-runs the keyword search with all
        /// customisable columns, so a newly shown column has data.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        private void FormStockAssemblySearch_Activated(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Display formatting for the Cancelled column. "T" becomes the localised cancelled text,
        /// any other non-null value is shown blank, and null is left as it is.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(StockAssemblyOrderStringId.Cancelled);
            else
                e.Value = "";
        }

        #region Buttons related

        /// <summary>
        /// Commits the pending edit, then selects the rows whose Tick is true. With none ticked, it
        /// shows a message, sets DialogResult to None so the form stays open, and returns false.
        /// Otherwise it rebuilds both selection fields. Example: ticked rows with DocKey 5 and 9
        /// and DocNo A1 and A2 give keys [5, 9] and "'A1', 'A2'".
        /// </summary>
        private bool CheckSelection()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewStockAssembly);
            DataRow[] rows = mySearchDataTable.Select("Tick = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_NoStockAssemblyOrderSelected));
                base.DialogResult = System.Windows.Forms.DialogResult.None;
                return false;
            }
            int index = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in rows)
            {
                mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length > 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Deletes the documents one at a time through the command and removes each matching row
        /// from the result table. A concurrency or application error stops the loop at that key and
        /// returns false. Keys before it have already been deleted. The success message reports the
        /// length of the whole list.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool success = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    myStockAssemblyOrderCmd.Delete(docKey);
                    DataRow row = mySearchDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }
                success = true;
                AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_TotalDeletedSuccessfully, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
            }
            return success;
        }

        /// <summary>
        /// Opens an entry form for each key. A missing order only shows a message and keeps the
        /// result true. An application error shows the message, sets the result to false and goes
        /// on with the next key.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockAssemblyOrder order = myStockAssemblyOrderCmd.Edit(docKey);
                    if (order == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_RecordsNotExist));
                    }
                    else
                    {
                        FormStockAssemblyOrderCmd.StartEntryForm(order);
                    }
                }
                catch (AppException e)
                {
                    AppMessage.ShowErrorMessage(this, e.Message);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Same loop as Edit, but the order is loaded through the command's View call.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockAssemblyOrder order = myStockAssemblyOrderCmd.View(docKey);
                    if (order == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_RecordsNotExist));
                    }
                    else
                    {
                        FormStockAssemblyOrderCmd.StartEntryForm(order);
                    }
                }
                catch (AppException e)
                {
                    AppMessage.ShowErrorMessage(this, e.Message);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The checks run in this order: edit right, a ticked selection, then, when the
        /// printed-document policy is on, the printed-edit right for each printed document. The
        /// first refusal cancels the whole action. A confirmation is asked only when more than one
        /// document is ticked. The form closes only if Edit reports no errors.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_EDIT", this)) 
                return;

            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASMORDER", docKey) > 0 &&
                        !myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentModifyConfirmation)))
                        return;
                }
            }

            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_EditFollowingStockAssemblyOrder, mySelectedDocNos)))
            {
                return;
            }
            if (Edit(mySelectedDocKeys))
                base.Close();
        }

        /// <summary>
        /// Checks the view right and the selection. It has no printed-document check, and it
        /// confirms only when several documents are ticked.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_VIEW", this)) 
                return;

            if (!CheckSelection())
                return;

            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_ViewFollowingStockAssemblyOrder, mySelectedDocNos)))
            {
                return;
            }
            if (View(mySelectedDocKeys))
                base.Close();
        }

        /// <summary>
        /// Same printed-document check as edit, but with the printed-delete right. Unlike edit and
        /// view, it always asks for confirmation, even for a single document.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DELETE", this)) 
                return;

            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASMORDER", docKey) > 0 &&
                        !myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentDeleteConfirmation)))
                        return;
                }
            }

            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_DeleteFollowingStockAssemblyOrder, mySelectedDocNos)))
            {
                return;
            }
            if (Delete(mySelectedDocKeys))
                base.Close();
        }

        /// <summary>
        /// The Close button also carries DialogResult.Cancel from the designer.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        #endregion

        #endregion

        /// <summary>
        /// When more than one row is highlighted, every highlighted row is ticked. A single-row
        /// selection returns early, so clicking one row never ticks it. This handler only sets
        /// ticks; it never clears them.
        /// </summary>
        private void gridViewStockAssembly_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView view = sender as GridView;
            int[] selectedRows = view.GetSelectedRows();
            if (selectedRows != null)
            {
                if (selectedRows.Length == 1)
                    return;

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow dataRow = view.GetDataRow(selectedRows[i]);
                    if (dataRow != null)
                        dataRow["Tick"] = true;
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. F2 triggers
        /// edit, F12 view, Delete delete and F3 jumps to the keyword box. Each acts only when its
        /// button is enabled.
        /// </summary>
        private void FormStockAssemblyFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled)
                    sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled)
                    sbtnView.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Walks up the parent chain from the focused control. If the keyword editor is
                // found, the Delete key is left to edit its text instead of deleting documents.
                Control control = this.ActiveControl;
                while (control != null && control != this.textEditKeyWord)
                    control = control.Parent;
                if (control == null) //indicate the delete key is not pressed on the keyword edit
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Skipped while SearchMaster has the grid unbound, so the summaries are rebuilt only
        /// against bound data.
        /// </summary>
        private void gridViewStockAssembly_Layout(object sender, EventArgs e)
        {
            if (myStockAssemblyGridControl.DataSource != null)
                InitGroupSummary();
        }

        private void FormStockAssemblyFind_Load(object sender, EventArgs e)
        {
            // The assembly order processing button is shown only when the business flow setting
            // reports it as visible.
            sbtnAOProcessing.Visible = (new Controller.FunctionVisibility.BusinessFlow(myDBSetting).IsAssemblyOrderProcessingVisible() == true);
        }
        /// <summary>
        /// Does nothing when no StartBusinessFlow delegate has been assigned. Otherwise it follows
        /// the edit checks: it uses BFLOW_AOP_OPEN as the main right and the printed-edit right for
        /// printed documents.
        /// </summary>
        private void sbtnAOProcessing_Click(object sender, EventArgs e)
        {
            if (StockAssemblyOrderCommand.StartBusinessFlow != null)
            {
                if (!myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("BFLOW_AOP_OPEN", this))
                    return;

                if (!CheckSelection())
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in mySelectedDocKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASMORDER", docKey) > 0 &&
                            !myStockAssemblyOrderCmd.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentModifyConfirmation)))
                            return;
                    }
                }

                if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_EditFollowingStockAssemblyOrder, mySelectedDocNos)))
                {
                    return;
                }
                if (AOProcessing(mySelectedDocKeys))
                    base.Close();
            }
        }
        /// <summary>
        /// Calls the business flow delegate once for each selected key. The result is never set to
        /// false, so any exception from the delegate is passed on to the click handler.
        /// </summary>
        private bool AOProcessing(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                StockAssemblyOrderCommand.StartBusinessFlow(myDBSetting, docKey);
            }
            return result;
        }
        /// <summary>
        /// Saves the current checkbox states to the user setting file each time the form is
        /// disposed. This happens before the components are released, while the controls can still
        /// be read.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            PersistenceUtil.SaveUserSetting(
                    (new StockAssemblyOrderFindCriteria()
                    {
                        Description = checkEditDescription.Checked,
                        DocNo = checkEditSANo.Checked,
                        DocDate = checkEditDocDate.Checked,
                        RefDocNo = checkEditRefDocNo.Checked,
                        UDF = checkEditUDF.Checked,
                        DetailUDF = checkEditDetailUDF.Checked,
                        ShowOnlyOutstaning = chkedtShowOnlyOutstanding.Checked
                    }),
                    "StockAssemblyOrderFind.setting");
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers used above. The search button is the
        /// AcceptButton, so Enter runs a search. MultiSelect feeds the SelectionChanged ticking.
        /// Every data column is set read-only, which leaves Tick as the only column the user can
        /// edit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockAssemblyFind));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowOnlyOutstanding = new DevExpress.XtraEditors.CheckEdit();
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
            this.pnAOProcessing = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAOProcessing = new DevExpress.XtraEditors.SimpleButton();
            this.pnEdit = new DevExpress.XtraEditors.PanelControl();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.pnClose = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOnlyOutstanding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnAOProcessing)).BeginInit();
            this.pnAOProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnEdit)).BeginInit();
            this.pnEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnClose)).BeginInit();
            this.pnClose.SuspendLayout();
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
            this.groupBox1.Controls.Add(this.chkedtShowOnlyOutstanding);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
            this.groupBox1.Name = "groupBox1";
            // 
            // chkedtShowOnlyOutstanding
            // 
            resources.ApplyResources(this.chkedtShowOnlyOutstanding, "chkedtShowOnlyOutstanding");
            this.chkedtShowOnlyOutstanding.Name = "chkedtShowOnlyOutstanding";
            this.chkedtShowOnlyOutstanding.Properties.AccessibleDescription = resources.GetString("chkedtShowOnlyOutstanding.Properties.AccessibleDescription");
            this.chkedtShowOnlyOutstanding.Properties.AccessibleName = resources.GetString("chkedtShowOnlyOutstanding.Properties.AccessibleName");
            this.chkedtShowOnlyOutstanding.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowOnlyOutstanding.Properties.AutoHeight")));
            this.chkedtShowOnlyOutstanding.Properties.Caption = resources.GetString("chkedtShowOnlyOutstanding.Properties.Caption");
            this.chkedtShowOnlyOutstanding.Properties.DisplayValueChecked = resources.GetString("chkedtShowOnlyOutstanding.Properties.DisplayValueChecked");
            this.chkedtShowOnlyOutstanding.Properties.DisplayValueGrayed = resources.GetString("chkedtShowOnlyOutstanding.Properties.DisplayValueGrayed");
            this.chkedtShowOnlyOutstanding.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowOnlyOutstanding.Properties.DisplayValueUnchecked");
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
            this.panel3.Controls.Add(this.pnAOProcessing);
            this.panel3.Controls.Add(this.pnEdit);
            this.panel3.Controls.Add(this.pnClose);
            this.panel3.Name = "panel3";
            // 
            // pnAOProcessing
            // 
            resources.ApplyResources(this.pnAOProcessing, "pnAOProcessing");
            this.pnAOProcessing.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAOProcessing.Controls.Add(this.sbtnAOProcessing);
            this.pnAOProcessing.Name = "pnAOProcessing";
            // 
            // sbtnAOProcessing
            // 
            resources.ApplyResources(this.sbtnAOProcessing, "sbtnAOProcessing");
            this.sbtnAOProcessing.Name = "sbtnAOProcessing";
            this.sbtnAOProcessing.Click += new System.EventHandler(this.sbtnAOProcessing_Click);
            // 
            // pnEdit
            // 
            resources.ApplyResources(this.pnEdit, "pnEdit");
            this.pnEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnEdit.Controls.Add(this.sbtnDelete);
            this.pnEdit.Controls.Add(this.sbtnView);
            this.pnEdit.Controls.Add(this.sbtnEdit);
            this.pnEdit.Name = "pnEdit";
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
            // pnClose
            // 
            resources.ApplyResources(this.pnClose, "pnClose");
            this.pnClose.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnClose.Controls.Add(this.sbtnClose);
            this.pnClose.Name = "pnClose";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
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
            this.Controls.Add(this.myStockAssemblyGridControl);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormStockAssemblyFind";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockAssemblySearch_Activated);
            this.Load += new System.EventHandler(this.FormStockAssemblyFind_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormStockAssemblyFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOnlyOutstanding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnAOProcessing)).EndInit();
            this.pnAOProcessing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnEdit)).EndInit();
            this.pnEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnClose)).EndInit();
            this.pnClose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myStockAssemblyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
