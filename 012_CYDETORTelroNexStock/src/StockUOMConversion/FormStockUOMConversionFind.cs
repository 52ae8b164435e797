/*
 * Provides a find window for stock UOM conversion documents. Keyword or advanced criteria drive a
 * search that fills one DataTable bound to the grid, and the user marks rows through its boolean
 * "Tick" column. The Edit, View, Delete and edit-data handlers each check an access right, then
 * call CheckSelection, which copies the ticked rows into the selected key and number fields that
 * the action then uses. A script object created for the form gets an initialize call from the
 * constructor and a load-data call after each successful search, through the nested event-args
 * classes. The filter checkboxes are restored from a user setting in the constructor and saved
 * back in Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    public class FormStockUOMConversionFind : XtraForm
    {
        /// <summary>
        /// Checked at the start of every action handler; built from the same DBSetting as the
        /// command.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components = null;
        private StockUOMConversionCommand myStockUOMConversionCmd;
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled only by CheckSelection, in the order the ticked rows come back from the table's
        /// Select; stays null until the first selection succeeds.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Built by CheckSelection as quoted, comma-separated numbers, e.g. ticked rows A1 and A2
        /// give "'A1', 'A2'". It is passed into the confirmation messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// True while SearchMaster runs. Search and SearchMaster both return at once when it is
        /// set, so a second search started before the first ends is ignored.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and kept, so the advanced dialog reopens with the
        /// criteria used last time.
        /// </summary>
        AdvancedStockUOMConversionCriteria myCriteria;
        private DBSetting myDBSetting;

        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.Label labelKeyWord;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.SimpleButton sbtnEditStockUOMConversionData;
        private StockUOMConversionGrid stockUOMConversionGrid1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;

        /// <summary>
        /// The instance is created once in the constructor and passed into every search, so a
        /// reference taken here stays the table bound to the grid.
        /// </summary>
        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        #region "Initialize"
        public FormStockUOMConversionFind(StockUOMConversionCommand StockUOMConversionCmd)
        {
            // The controls must exist before the saved checkbox states are applied below.
            InitializeComponent();
            this.AfterInitializeComponent();

            // Set icon.
            this.Icon = Application.Icon;

            myInSearch = false;

            mySearchDataTable = new DataTable();

            myStockUOMConversionCmd = StockUOMConversionCmd;
            // The DBSetting comes from the command, and authentication, scripting and the grid are
            // all keyed on it, so this assignment must come before them.
            myDBSetting = myStockUOMConversionCmd.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Create a script object for this form.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUOMConversionFind");

            // When no setting is stored, LoadUserSetting's null leaves the checkboxes at their
            // designer values.
            StockUOMConversionFindCriteria savedCriteria = (StockUOMConversionFindCriteria)PersistenceUtil.LoadUserSetting("StockUOMConversionFind.setting");
            if (savedCriteria != null)
            {
                this.checkEditDescription.Checked = savedCriteria.Description;
                this.checkEditSANo.Checked = savedCriteria.DocNo;
                this.checkEditDocDate.Checked = savedCriteria.DocDate;
                this.checkEditUDF.Checked = savedCriteria.UDF;
                this.checkEditDetailUDF.Checked = savedCriteria.DetailUDF;
            }

            this.Tag = EnterKeyMessageFilter.NoFilter;

            // The grid is initialized before ucSearchResult1, which takes the grid's GridView and
            // the same "Tick" column name that SearchMaster guarantees.
            this.stockUOMConversionGrid1.Initialize(myDBSetting);

            this.ucSearchResult1.Initialize(this.stockUOMConversionGrid1.GridView, "Tick");

            // Set data source and other default value.
            this.stockUOMConversionGrid1.DataSource = mySearchDataTable;

            this.ucSearchResult1.ShowButtons = true;

            // Runs last, so script code sees a fully built and bound form.
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            // Calls the script's OnFormInitialize, found by a single parameter of type
            // FormInitializeEventArgs.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }

        /// <summary>
        /// Search and display data according to those filter criteria in grid view.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            // Guard against reentry; the flag is cleared in the finally block below on every path.
            if (myInSearch)
                return;

            myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockUOMConversionGrid1.GridView);

                // The grid is detached while the command fills the table. The finally block
                // rebinds it on success and also on the DataAccessException path, so the grid
                // never stays without a source.
                stockUOMConversionGrid1.DataSource = null;
                myStockUOMConversionCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                // After the message the method returns once the finally block has run, so the Tick
                // column step, the script call and the button enabling below are skipped.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                stockUOMConversionGrid1.DataSource = mySearchDataTable;

                Cursor.Current = oldCursor;
                myInSearch = false;
            }

            // Adds a Tick column when the command returned none. Each existing row is set to false
            // and AcceptChanges marks it unchanged; e.g. three returned rows get Tick=false with
            // RowState Unchanged. When the column already exists, the rows are left as they came.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn tickColumn = new DataColumn();
                tickColumn.DataType = typeof(bool);
                tickColumn.DefaultValue = false;
                tickColumn.AllowDBNull = true;
                tickColumn.Caption = "Tick";
                tickColumn.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tickColumn);

                // BeginLoadData and EndLoadData bracket the bulk assignment; EndLoadData runs in
                // finally even if a row assignment throws.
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

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, mySearchDataTable);
            // The script's OnFormLoadData receives the same table, after the Tick column is in
            // place.
            this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });

            // Enabled only when a search completes; an error before this point leaves the buttons
            // as they were.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }

        /// <summary>
        /// Shortcut of search button.
        /// </summary>
        private void Search(bool allColumns)
        {
            // Returns early so no criteria object is built while a search is still running.
            if (myInSearch)
                return;

            StockUOMConversionCriteria criteria = new StockUOMConversionCriteria();

            // The same keyword text is copied into every field whose checkbox is ticked, and
            // unticked fields are left unset. An empty keyword is passed through as an empty
            // string.
            criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            if (this.checkEditDescription.Checked)
                criteria.Description = this.textEditKeyWord.Text;
            if (this.checkEditSANo.Checked)
                criteria.DocNo = this.textEditKeyWord.Text;
            if (this.checkEditDocDate.Checked)
                criteria.DocDate = this.textEditKeyWord.Text;
            if (this.checkEditUDF.Checked)
                criteria.UDF = this.textEditKeyWord.Text;
            if (this.checkEditDetailUDF.Checked)
                criteria.DetailUDF = this.textEditKeyWord.Text;
            // allColumns is true only when called from ReloadAllColumns; the Search button asks
            // for the grid's normal column set.
            SearchMaster(criteria, stockUOMConversionGrid1.BuildSQLColumns(allColumns));
        }

        /// <summary>
        /// Shortcut of Search button.
        /// </summary>
        private void sbtnSearch_Click(object sender, EventArgs args)
        {
            Search(false);

            // Focus moves to the grid so the result rows can be ticked from the keyboard.
            stockUOMConversionGrid1.GridControl.Focus();
        }

        /// <summary>
        /// Show advanced search dialog.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs args)
        {
            // Criteria are created on first use, with the form's DBSetting.
            if (myCriteria == null)
                myCriteria = new AdvancedStockUOMConversionCriteria(myDBSetting);

            // KeepSearchResult is copied into the criteria before the dialog opens and back to
            // ucSearchResult1 after OK, so both stay in step.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch frmSearch = new FormAdvancedSearch(myCriteria, myDBSetting))
                if (frmSearch.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // Advanced searches always request the grid's normal columns, never all
                    // columns.
                    SearchMaster(myCriteria, stockUOMConversionGrid1.BuildSQLColumns(false));
                }
        }

        /// <summary>
        /// Shortcut of clear button.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs args)
        {
            // Clears the keyword and ticks the description, number and date checkboxes; the UDF
            // and detail UDF checkboxes keep their state.
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
        }


        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // Repeats the keyword search, asking BuildSQLColumns for all columns.
            Search(true);
        }

        private void FormStockUOMConversionSearch_Activated(object sender, EventArgs e)
        {

        }

        private bool CheckSelection()
        {
            // The grid's state goes through GridViewUtils.UpdateData before the table is queried
            // for ticked rows.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockUOMConversionGrid1.GridView);
            DataRow[] selectRows = mySearchDataTable.Select(string.Format("Tick = True"));
            if (selectRows.Length == 0)
            {
                // Setting DialogResult to None keeps the form open if the clicked button carries a
                // DialogResult. The selected key and number fields keep their previous values on
                // this path.
                AppMessage.ShowMessage(this, Localizer.GetString((StockUOMConversionStringId.ShowMessage_StockUOMConversionNotSelected)));
                this.DialogResult = DialogResult.None;
                return false;
            }

            int index = 0;
            mySelectedDocKeys = new long[selectRows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in selectRows)
            {
                // The result table must have DocKey and DocNo columns; each ticked row adds one
                // key and one quoted number.
                mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";

                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }

            return true;
        }

        /// <summary>
        /// Deletes one key at a time through the command, then removes the matching grid row found
        /// through the table's primary key. If one delete throws, the earlier ones stay done, the
        /// success message is skipped and false is returned; e.g. with keys [4, 7, 9] failing at 7,
        /// document 4 is already deleted and the form stays open.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool success = false;

            try
            {
                foreach (long docKey in docKeyList)
                {
                    myStockUOMConversionCmd.Delete(docKey);
                    DataRow row = mySearchDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }

                success = true;
                // The count shown is the number of keys requested, which on this path equals the
                // number deleted.
                AppMessage.ShowMessage(this, Localizer.GetString(StockUOMConversionStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString((StockUOMConversionStringId.ErrorMessage_OperationAborted)));
            }
            catch (AppException ex)
            {
                // Any AppException, and a DBConcurrencyException caught just above, both end the
                // loop and leave success false.
                AppMessage.ShowErrorMessage(ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Opens an entry form for each key in turn. A missing record or an AppException for one
        /// key is reported, but the loop goes on to the rest. It returns true only if every key
        /// opened; e.g. keys [5, 9] with 9 missing open 5, show a message and return false.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool success = true;
            foreach (long docKey in docKeyList)
            {
                StockUOMConversion docObj = null;
                try
                {
                    docObj = myStockUOMConversionCmd.Edit(docKey);
                    if (docObj == null)
                        AppMessage.ShowMessage(this, Localizer.GetString((StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist)));
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }

                if (docObj != null)
                    FormStockUOMConversionCmd.StartEntryForm(docObj);
                else
                    success = false;
            }

            return success;
        }

        /// <summary>
        /// Same per-key loop as Edit, but loads each document through the command's View. A single
        /// failure makes it return false.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool success = true;
            foreach (long docKey in docKeyList)
            {
                StockUOMConversion docObj = null;
                try
                {
                    docObj = myStockUOMConversionCmd.View(docKey);
                    if (docObj == null)
                        AppMessage.ShowMessage(this, Localizer.GetString((StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist)));
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }

                if (docObj != null)
                    FormStockUOMConversionCmd.StartEntryForm(docObj);
                else
                    success = false;
            }

            return success;
        }

        /// <summary>
        /// Shortcut of Edit button.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs args)
        {
            // The access right is checked before the selection, so a refused user never sees the
            // selection message.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_EDIT", this))
                return;

            // Check any item has been selected.
            if (CheckSelection() == false)
                return;

            // When the printed-document option is on, any selected document with a print count
            // above zero needs the extra printed-edit right. The first refusal aborts the whole
            // edit, even for unprinted documents in the same selection.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Accessright_Edit_Printed_Document)))
                        return;
                }
            }

            // A confirmation is asked only when more than one document is selected.
            if (mySelectedDocKeys.Length > 1)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_EditStockUOMConversion, mySelectedDocNos)))
                    return;
            }

            // The find window closes only when every selected document opened.
            if (Edit(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Shortcut of View button.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs args)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_VIEW", this))
                return;

            // Check any item has been selected.
            if (CheckSelection() == false)
                return;

            // As with Edit, only a multi-document view asks for confirmation.
            if (mySelectedDocKeys.Length > 1)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_ViewStockUOMConversion, mySelectedDocNos)))
                    return;
            }

            if (View(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Shortcut of Delete button.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs args)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DELETE", this))
                return;

            // Check any item has been selected.
            if (CheckSelection() == false)
                return;

            // Same printed-document gate as Edit, using the printed-delete right.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Accessright_Delete_Printed_Document)))
                        return;
                }
            }

            // Delete always confirms, even for a single document.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_DeleteFollowingStockUOMConversion, mySelectedDocNos)))
                return;

            // The window closes only when every delete succeeded.
            if (Delete(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Shortcut of close button.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs args)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form from any child
        /// control. F2 and F12 click Edit and View only when those buttons are enabled.
        /// </summary>
        private void FormStockUOMConversionFind_KeyUp(object sender, KeyEventArgs e)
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
                // Walks up the parent chain from the focused control. Delete triggers the delete
                // button only when focus is outside the keyword box, so the key still deletes text
                // while typing.
                Control control = this.ActiveControl;
                while (control != null && control != textEditKeyWord)
                    control = control.Parent;

                if (control == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 selects the keyword text and focuses it for a new search.
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        private void sbtnEditStockUOMConversionData_Click(object sender, EventArgs e)
        {
            // This handler is gated by the access right key as written here and needs a ticked
            // selection like the other actions.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;

            if (CheckSelection() == false)
                return;

            try
            {

                DataTable infoTable = myStockUOMConversionCmd.GetDocumentInfoTable(this.mySelectedDocKeys);
                // Builds the info table for the selected keys, then shows
                // FormEditStockUOMConversionData through ThreadForm. The form's constructor is
                // chosen by the parameter types of the command and the table.
                new ThreadForm(typeof(FormEditStockUOMConversionData).AssemblyQualifiedName, new Type[] { myStockUOMConversionCmd.GetType(), infoTable.GetType() }, new object[] { myStockUOMConversionCmd, infoTable }).Show();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void stockUOMConversionGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Group panel drawing is handed to CommonGridViewHelper together with the form's
            // DBSetting.
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        protected override void Dispose(bool disposing)
        {
            // The checkbox states are saved before the components are disposed and the base
            // Dispose runs, while the controls can still be read; the next constructor call
            // restores them.
            StockUOMConversionFindCriteria criteria = new StockUOMConversionFindCriteria();
            criteria.Description = this.checkEditDescription.Checked;
            criteria.DocNo = this.checkEditSANo.Checked;
            criteria.DocDate = this.checkEditDocDate.Checked;
            criteria.UDF = this.checkEditUDF.Checked;
            criteria.DetailUDF = this.checkEditDetailUDF.Checked;
            PersistenceUtil.SaveUserSetting(criteria, "StockUOMConversionFind.setting");
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUOMConversionFind));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSANo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditStockUOMConversionData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.stockUOMConversionGrid1 = new CYDETOR.TelroNex.Stock.StockUOMConversion.StockUOMConversionGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            resources.ApplyResources(this.panel1, "panel1");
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
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            // 
            // checkEditSANo
            // 
            resources.ApplyResources(this.checkEditSANo, "checkEditSANo");
            this.checkEditSANo.Name = "checkEditSANo";
            this.checkEditSANo.Properties.Caption = resources.GetString("checkEditSANo.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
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
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.sbtnEditStockUOMConversionData);
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // sbtnEditStockUOMConversionData
            // 
            resources.ApplyResources(this.sbtnEditStockUOMConversionData, "sbtnEditStockUOMConversionData");
            this.sbtnEditStockUOMConversionData.Name = "sbtnEditStockUOMConversionData";
            this.sbtnEditStockUOMConversionData.Click += new System.EventHandler(this.sbtnEditStockUOMConversionData_Click);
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
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // stockUOMConversionGrid1
            // 
            resources.ApplyResources(this.stockUOMConversionGrid1, "stockUOMConversionGrid1");
            this.stockUOMConversionGrid1.Name = "stockUOMConversionGrid1";
            this.stockUOMConversionGrid1.ShowTickColumn = true;
            this.stockUOMConversionGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockUOMConversionGrid_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // FormStockUOMConversionFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.stockUOMConversionGrid1);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormStockUOMConversionFind";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockUOMConversionSearch_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormStockUOMConversionFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Nested Class
        /// <summary>
        /// Exposes the form's private filter panel, button panel, grid control and DBSetting to
        /// script methods, which have no other access to these members.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockUOMConversionFind myForm;

            public FormEventArgs(FormStockUOMConversionFind form)
            {
                this.myForm = form;
            }

            public PanelControl PanelFilter { get { return myForm.panel1; } }

            public PanelControl PanelButton { get { return myForm.panel3; } }

            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.stockUOMConversionGrid1.GridControl; } }

            public FormStockUOMConversionFind Form { get { return myForm; } }

            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize from the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUOMConversionFind form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the script's OnFormLoadData after each successful search. It carries the same
        /// table the grid is bound to, so changes made to it show in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockUOMConversionFind form, DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        #endregion
    }
}
