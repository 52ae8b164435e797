/*
 * Searches stock receive documents and lets the user edit, view, delete or mass-edit the ones
 * ticked in the grid. The constructor restores the six field checkboxes from
 * "StockReceiveFind.setting", which Dispose writes back, binds the grid to one DataTable and runs
 * the OnFormInitialize script hook. A keyword search (Search) or the advanced dialog builds
 * criteria and hands them to SearchMaster, which refills that same table through the command, adds
 * a Tick column if needed and runs OnFormLoadData. Each action button checks an access right, then
 * calls CheckSelection to fill mySelectedDocKeys and mySelectedDocNos, asks for confirmation and
 * runs the command per key, closing the form only when everything succeeded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace CYDETOR.TelroNex.Stock.StockReceive
{
    public partial class FormStockReceiveFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Checked before every action button runs; a failed IsAccessible call ends the handler
        /// with nothing done.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;

        #region Private Members

        private StockReceiveCommand myStockReceiveCmd;
        /// <summary>
        /// Created once in the constructor and kept for the form's lifetime. Each search refills
        /// this same instance, so the grid, the script hooks and Delete all see the latest results.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Rebuilt by each successful CheckSelection; stays null until the first one, so read it
        /// only after that call returns true.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Quoted, comma-separated document numbers of the ticked rows, used only in the
        /// confirmation messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard: it is set while a search runs, so a second Search or SearchMaster
        /// call is ignored until the first finishes.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then reused, so later advanced searches start
        /// from the previous criteria.
        /// </summary>
        private AdvancedStockReceiveCriteria myCriteria;
        private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        #endregion

        #region Public Properties

        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        #endregion
        public FormStockReceiveFind(StockReceiveCommand stockReceiveCmd)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);


            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myInSearch = false;

            mySearchDataTable = new DataTable();

            myStockReceiveCmd = stockReceiveCmd;

            myDBSetting = myStockReceiveCmd.DBSetting;

            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(myDBSetting);

             // Script object whose OnFormInitialize and OnFormLoadData methods receive the event
             // args declared in the designer part.
             myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "StockReceiveFind");


            // A missing setting or one of another type gives null through "as", and the checkboxes
            // then keep their designer defaults.
            StockReceiveFindCriteria userSetting = CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("StockReceiveFind.setting") as StockReceiveFindCriteria;
            if (userSetting != null)
            {
                checkEditDescription.Checked = userSetting.Description;
                this.checkEditSANo.Checked = userSetting.DocNo;
                this.checkEditDocDate.Checked = userSetting.DocDate;
                this.checkEditRefDocNo.Checked = userSetting.RefDocNo;
                this.checkEditUDF.Checked = userSetting.UDF;
                this.checkEditDetailUDF.Checked = userSetting.DetailUDF;
            }
               
            // The grid is initialized with the database setting before the table is bound to it
            // and before ucSearchResult1 takes its GridView.
            stockReceiveGrid1.Initialize(myDBSetting);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // ucSearchResult1 is tied to the grid view and told that "Tick" is the column that
            // marks rows.
            this.ucSearchResult1.Initialize(this.stockReceiveGrid1.GridView, "Tick");
            this.stockReceiveGrid1.DataSource = mySearchDataTable;
            this.ucSearchResult1.ShowButtons = true;

            // Runs last, so the script hook sees a form whose settings, grid and data binding are
            // already in place.
            this.FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

        }

        #region Public Properties

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs a search with ready-made criteria and column SQL. The grid is detached while the
        /// command refills the table and reattached in finally, even on error. An AppException
        /// shows its message and returns; finally still restores the cursor and clears myInSearch,
        /// but the Tick setup, the script hook and the button enabling are skipped.
        /// </summary>
        private void SearchMaster(SearchFilter.SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch)
                return;
            myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockReceiveGrid1.GridView);
                this.stockReceiveGrid1.DataSource = null;
                myStockReceiveCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                this.stockReceiveGrid1.DataSource = mySearchDataTable;
                Cursor.Current = oldCursor;
                myInSearch = false;
            }

            // Adds a Tick column only when the command's result lacks one. BeginLoadData and
            // EndLoadData wrap the bulk update, and AcceptChanges marks every row Unchanged again.
            // For example, with three rows each gets Tick false, and none is left in the Modified
            // state.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn tick = new DataColumn();

                tick.DataType = typeof(Boolean);
                tick.DefaultValue = false;
                tick.AllowDBNull = true;
                tick.Caption = "Tick";
                tick.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tick);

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

            // Lets the script adjust the freshly loaded table or the grid after every successful
            // search.
            FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

            // Edit, View and Delete are enabled once a search has succeeded.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }

        /// <summary>
        /// Builds keyword criteria from the checkboxes. Each checked field gets the same keyword
        /// text, and unchecked fields are left unset. For example, with Description and DocNo
        /// checked and the keyword "A1", both of those fields get "A1". allColumns goes to
        /// BuildSQLColumns; only ReloadAllColumns passes true.
        /// </summary>
        private void Search(bool allColumns)
        {
            // Returns before building criteria while a search is running; SearchMaster would skip
            // the call anyway.
            if (myInSearch)
                return;

            StockReceiveCriteria criteria = new StockReceiveCriteria();

            criteria.MatchAll = false;
            criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            if (checkEditDescription.Checked)
                criteria.Description = textEditKeyWord.Text;
            if (checkEditSANo.Checked)
                criteria.DocNo = textEditKeyWord.Text;
            if (checkEditDocDate.Checked)
                criteria.DocDate = textEditKeyWord.Text;
            if (checkEditRefDocNo.Checked)
                criteria.RefDocNo = textEditKeyWord.Text;
            if (checkEditUDF.Checked)
                criteria.UDF = textEditKeyWord.Text;
            if (checkEditDetailUDF.Checked)
                criteria.DetailUDF = textEditKeyWord.Text;

            SearchMaster(criteria, this.stockReceiveGrid1.BuildSQLColumns(allColumns));
        }
        #endregion

        #region EventHandlers

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
            // Moves focus to the grid so the results can be used from the keyboard at once.
            this.stockReceiveGrid1.GridControl.Focus();
        }

        /// <summary>
        /// Syncs KeepSearchResult both ways: from the form to the criteria before the dialog, and
        /// from the criteria back to the form after OK. Only OK starts a search, always with the
        /// default column set.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new AdvancedStockReceiveCriteria(myDBSetting);
            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

            using (FilterUI.FormAdvancedSearch frm = new FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    SearchMaster(myCriteria, this.stockReceiveGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Resets the keyword and four checkboxes; the UDF and DetailUDF checkboxes keep their
        /// current state.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = String.Empty;
            checkEditDescription.Checked = true;
            checkEditSANo.Checked = true;
            checkEditDocDate.Checked = true;
            checkEditRefDocNo.Checked = false;
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        private void FormStockReceiveSearch_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Collects the rows whose Tick is true. Rows with a null Tick do not match the filter. If
        /// none is ticked it shows a message and sets DialogResult to None, which keeps a modal
        /// form open, then returns false. For example, ticked rows R1 and R2 give two keys and the
        /// text "'R1', 'R2'".
        /// </summary>
        private bool CheckSelection()
        {
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockReceiveGrid1.GridView);
            DataRow[] selectedRows = mySearchDataTable.Select("Tick = True");

            if (selectedRows.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockReceiveStringId.ShowMessage_StockReceiveNotSelected));
                this.DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[selectedRows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in selectedRows)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }

            return true;
        }

        /// <summary>
        /// Deletes the documents one at a time and removes each one's row from the table, found by
        /// its DocKey. If the command throws partway, the documents already deleted stay deleted,
        /// the error is shown and false is returned, so the form stays open. The success message
        /// counts every key in the list.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool success = false;

            try
            {
                foreach (long docKey in docKeyList)
                {
                    myStockReceiveCmd.Delete(docKey);

                    // Rows.Find needs the table's primary key to match DocKey; a null result (the
                    // row is not in the table) is simply skipped.
                    DataRow dataRow = mySearchDataTable.Rows.Find(docKey);
                    if (dataRow != null)
                        dataRow.Delete();
                }

                success = true;

                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockReceiveStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(StockReceiveStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Opens an entry form for each document. A failure on one key does not stop the others. A
        /// missing record only shows a message and still counts as success, so just an AppException
        /// makes the result false.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool success = true;

            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockReceive stockReceive = myStockReceiveCmd.Edit(docKey);

                    if (stockReceive == null)
                        CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockReceiveStringId.ErrorMessage_RecordDoesNotExist));
                    else
                        FormStockReceiveCmd.StartEntryForm(stockReceive);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Same flow as Edit but uses the command's View call; a missing record is reported and
        /// still counts as success.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool success = true;

            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockReceive stockReceive = myStockReceiveCmd.View(docKey); 

                    if (stockReceive == null)
                        CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockReceiveStringId.ErrorMessage_RecordDoesNotExist));
                    else
                        FormStockReceiveCmd.StartEntryForm(stockReceive);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Order: edit right, then selection, then for printed documents an extra right. A single
        /// printed document without that right aborts the whole batch. A confirmation appears only
        /// when more than one document is selected. The form closes only if Edit reports success.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_EDIT", this))
                return;

            if (!CheckSelection())
                return;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long key in mySelectedDocKeys)
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RCV", key) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_EDIT", this, Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ErrorMessage_NoAccessRightToEdit)))
                        return;
                }
            }

            if (mySelectedDocKeys.Length > 1 && !CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(StockReceiveStringId.ConfirmMessage_EditStockReceive, mySelectedDocNos)))
                return;

            if (Edit(mySelectedDocKeys))
                Close();
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_VIEW", this))
                return;

            if (!CheckSelection())
                return;

            if (mySelectedDocKeys.Length > 1 && !CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(StockReceiveStringId.ConfirmMessage_ViewStockReceive, mySelectedDocNos)))
                return;

            if (View(mySelectedDocKeys))
                Close();
        }

        /// <summary>
        /// Unlike edit and view, deletion always asks for confirmation, even for a single document,
        /// and uses the delete variants of the rights.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DELETE", this))
                return;

            if (!CheckSelection())
                return;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long key in mySelectedDocKeys)
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RCV", key) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_DELETE", this, Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ErrorMessage_NoAccessRightToDelete)))
                        return;
                }
            }
            
            if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(StockReceiveStringId.ConfirmMessage_DeleteFollowingStockReceive, mySelectedDocNos)))
                return;

            if (Delete(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// When more than one row is selected, ticks every selected row; a single selection leaves
        /// the ticks alone. Rows that are deselected are never unticked here.
        /// </summary>
        private void gridViewStockReceive_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            int[] rowHandles = gridView.GetSelectedRows();

            if (rowHandles == null)
                return;

            if (rowHandles.Length == 1)
                return;

            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow dataRow = gridView.GetDataRow(rowHandles[i]);
                if (dataRow != null)
                    dataRow["Tick"] = true;
            }
        }

        /// <summary>
        /// Keyboard shortcuts, received at form level because KeyPreview is on. F2 and F12 click
        /// Edit or View only when the button is enabled, but mark the key handled either way. F3
        /// selects and focuses the keyword box.
        /// </summary>
        private void FormStockReceiveFind_KeyUp(object sender, KeyEventArgs e)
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
                // Walks up the parent chain from the focused control. If it ends at
                // textEditKeyWord, focus is in the keyword editor and Delete is left for text
                // editing; a null result means focus is elsewhere, so Delete triggers the delete
                // button.
                Control ctrl = ActiveControl;
                while (ctrl != null && ctrl != textEditKeyWord)
                    ctrl = ctrl.Parent;

                if (ctrl == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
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
        /// Loads an info table for the ticked documents and opens FormEditStockReceiveData through
        /// ThreadForm, which receives the command and the table by constructor type and value. An
        /// AppException from loading is shown and nothing opens.
        /// </summary>
        private void sbtnEditStockReceiveData_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
				return;

            if (!CheckSelection())
                return;

            try
            {
                DataTable stockReceiveInfoTable = myStockReceiveCmd.GetDocumentInfoTable(mySelectedDocKeys);
                new CYDETOR.Application.ThreadForm(typeof(FormEditStockReceiveData).AssemblyQualifiedName, new Type[] { myStockReceiveCmd.GetType(), stockReceiveInfoTable.GetType() }, new object[] { myStockReceiveCmd, stockReceiveInfoTable }).Show();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
        }

        private void stockReceiveGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // The shared helper draws the grid's group panel text with this form's database
            // setting.
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
    }

}
