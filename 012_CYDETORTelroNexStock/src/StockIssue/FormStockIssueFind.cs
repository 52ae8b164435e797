/*
 * Runs a search form for stock issue documents and lets the user act on the rows they tick in the
 * result grid. A keyword search or an advanced criteria dialog leads to SearchMaster, which has
 * the stock issue command refill one shared DataTable that the grid stays bound to. CheckSelection
 * turns the ticked rows into mySelectedDocKeys and mySelectedDocNos, and the edit, view, delete
 * and master-data handlers then read those fields. The states of the field checkboxes are loaded
 * from a user setting file in the constructor and saved again in Dispose. A script object gets
 * OnFormInitialize once at construction and OnFormLoadData after each successful search, through
 * event args that expose the form's panels, grid and DB setting.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml.Xsl;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    public class FormStockIssueFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The constructor loads this user setting file and Dispose saves it. It holds only the six
        /// checkbox states, not the keyword text.
        /// </summary>
        private const string SETTING_FILE = "StockIssueFind.setting";

        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private StockIssueCommand myStockIssueCmd;
        /// <summary>
        /// The form keeps this one instance for its whole life. The command refills it in place,
        /// the grid is rebound to it after each search, and it is handed to callers through
        /// SearchDataTable and to scripts through FormLoadDataEventArgs.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Only CheckSelection fills this, so it is null until a selection has been checked. It
        /// runs parallel to mySelectedDocNos and keeps the order of the ticked rows.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedDocNos;
        /// <summary>
        /// Guards against re-entry. Both Search and SearchMaster return at once while a search is
        /// still running.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and kept afterwards, so the advanced dialog reopens
        /// with the values entered last time.
        /// </summary>
        private AdvancedStockIssueCriteria myCriteria;
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;
        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.Label labelKeyWord;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.SimpleButton sbtnEditStockAdjustmentData;
        private StockIssueGrid stockIssueGrid1;

        public DataTable SearchDataTable
        {
          get { return mySearchDataTable; }
        }

        public FormStockIssueFind(StockIssueCommand stockIssueCmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
            myInSearch = false;
            mySearchDataTable = new DataTable();
            myStockIssueCmd = stockIssueCmd;
            // The DB setting must come from the command before the authentication and script
            // objects below are created, because both are built from it.
            myDBSetting = myStockIssueCmd.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockIssueFind");

            //Load Previous Search Setting
            try
            {
                // If the setting file is missing, unreadable or of another type, the empty catch
                // ignores the failure and the checkboxes keep their designer defaults. A null
                // result leaves them untouched as well.
                StockIssueFindCriteria criteria = (StockIssueFindCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(SETTING_FILE);
                if (criteria != null)
                {
                    checkEditDescription.Checked = criteria.Description;
                    checkEditSANo.Checked = criteria.DocNo;
                    checkEditDocDate.Checked = criteria.DocDate;
                    checkEditRefDocNo.Checked = criteria.RefDocNo;
                    checkEditUDF.Checked = criteria.UDF;
                    checkEditDetailUDF.Checked = criteria.DetailUDF;
                }
            }
            catch
            {
            }

            Tag = EnterKeyMessageFilter.NoFilter;

            // The grid must be initialized before its GridView is passed to ucSearchResult1.
            // "Tick" is the selection column name that SearchMaster and CheckSelection also use.
            stockIssueGrid1.Initialize(myDBSetting);
            ucSearchResult1.Initialize(stockIssueGrid1.GridView, "Tick");
            stockIssueGrid1.DataSource = mySearchDataTable;
            ucSearchResult1.ShowButtons = true;

            // Runs last, so the script's OnFormInitialize sees controls that are already wired to
            // the grid and data.
            FormInitialize();
        }
        
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            // The type array and the value array match one to one: a single
            // FormInitializeEventArgs that exposes this form.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }

        //============================= Search ===============================

        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            // A second call made while a search is running is dropped silently rather than queued.
            if (myInSearch)
                return;
            myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockIssueGrid1.GridView);
                // The grid is unbound while the command refills the table. The finally block
                // rebinds it even when the search fails, so the grid never stays detached.
                stockIssueGrid1.DataSource = null;
                // Fills mySearchDataTable in place. Whether earlier rows are kept depends on the
                // KeepSearchResult value carried by the criteria.
                myStockIssueCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                // On an AppException this return skips the Tick column setup, the script hook and
                // the button enabling, but the finally block still rebinds the grid, restores the
                // cursor and clears myInSearch.
                return;
            }
            finally
            {
                stockIssueGrid1.DataSource = mySearchDataTable;
                Cursor.Current = oldCursor;
                myInSearch = false;
            }

            // The column is added only when the filled table lacks it. After that the check is
            // false and this block is skipped.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn tickColumn = new DataColumn();
                tickColumn.DataType = typeof(System.Boolean);
                tickColumn.DefaultValue = false;
                tickColumn.AllowDBNull = true;
                tickColumn.Caption = "Tick";
                tickColumn.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tickColumn);

                mySearchDataTable.BeginLoadData();
                try
                {
                    // DefaultValue applies only to rows added later, so the rows already loaded
                    // get false set explicitly. Otherwise Select("Tick = True") would meet DBNull
                    // in them.
                    foreach (DataRow row in mySearchDataTable.Rows)
                        row["Tick"] = false;
                    // Accepts the tick writes so they are not left as pending row changes in the
                    // table.
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }

            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, mySearchDataTable);
            // Scripts receive the same table the grid is bound to, after every successful search.
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });

            // The action buttons are enabled only here, after a successful search. The F2, F12 and
            // Delete keys check these same Enabled flags.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }

        private void Search(bool allColumns)
        {
            if (myInSearch)
                return;
            // The keyword is copied into each field whose checkbox is ticked, and the unticked
            // fields stay unset. For example, with Description and DocNo ticked and keyword "A12",
            // both Description and DocNo become "A12". MatchAll is false, so the fields are not
            // all required to match.
            StockIssueCriteria criteria = new StockIssueCriteria();
            criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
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

            // allColumns chooses which column list BuildSQLColumns returns. The only caller in
            // this form passes false.
            SearchMaster(criteria, stockIssueGrid1.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
            stockIssueGrid1.GridControl.Focus();
        }

        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new AdvancedStockIssueCriteria(myDBSetting);
            // KeepSearchResult is copied into the criteria before the dialog opens and back out
            // after OK, so the dialog and ucSearchResult1 stay in step. Cancel leaves the grid
            // unchanged.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    SearchMaster(myCriteria, stockIssueGrid1.BuildSQLColumns(false));
                }
            }
        }

        //============================= Search End ===============================

        private void sbtnClear_Click(object sender, EventArgs e)
        {
            // Resets the keyword and four of the checkboxes. The UDF and DetailUDF checkboxes keep
            // their current state.
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditSANo.Checked = true;
            checkEditDocDate.Checked = true;
            checkEditRefDocNo.Checked = false;
        }

        private void FormStockIssueSearch_Activated(object sender, EventArgs e)
        {
        }

        private bool CheckSelection()
        {
            // Reads ticks from the table, not from the grid. For example, ticked rows with DocNo
            // A1 and B2 give the key array of their DocKeys and the string "'A1', 'B2'", in the
            // order Select returns them.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockIssueGrid1.GridView);
            DataRow[] rows = mySearchDataTable.Select("Tick = True");

            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ShowMessage_StockIssueNotSelected));
                // DialogResult is set to None so the form does not close when nothing is ticked.
                DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in rows)
            {
                // DocKey must convert to a long. Each doc number is wrapped in single quotes and
                // joined with ", " for the confirm messages.
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length > 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        private bool Delete(long[] docKeyList)
        {
            bool result = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    // Deletes the records one by one. A failure partway leaves the earlier
                    // deletions in place, skips the success message and returns false, so the form
                    // stays open.
                    myStockIssueCmd.Delete(docKey);
                    // Rows.Find needs mySearchDataTable to have a primary key holding the DocKey.
                    // A key that is not in the table simply leaves the grid unchanged.
                    DataRow row = mySearchDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }
                result = true;
                // The reported count is the length of the whole key list.
                CYDETOR.Application.AppMessage.ShowMessage(this,
                    CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ShowMessage_TotalDeleteSuccessfully, new string[] { docKeyList.Length.ToString() }));
            }
            catch (DBConcurrencyException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(StockIssueStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return result;
        }

        private bool Edit(long[] docKeyList)
        {
            // Each key is tried on its own, so one failure does not stop the others. Only an
            // AppException makes the result false. A record that no longer exists shows a message
            // but still counts as success.
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockIssue issue = myStockIssueCmd.Edit(docKey);
                    if (issue != null)
                        FormStockIssueCmd.StartEntryForm(issue);
                    else
                        AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    result = false;
                }
            }
            return result;
        }

        private bool View(long[] docKeyList)
        {
            // Works like Edit, but opens each document read-only through the command's View.
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    StockIssue issue = myStockIssueCmd.View(docKey);
                    if (issue != null)
                        FormStockIssueCmd.StartEntryForm(issue);
                    else
                        AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    result = false;
                }
            }
            return result;
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // The checks run in this order: access right, then a ticked selection, then printed
            // documents, then confirmation. Any check that fails ends the handler before anything
            // opens.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_EDIT", this))
                return;
            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long selectedDocKey in mySelectedDocKeys)
                {
                    // When the printed-document right is enabled, a single printed document
                    // without STK_ISS_PRINTED_EDIT rights cancels the whole action for every
                    // selected document.
                    if ((DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", selectedDocKey) > 0)
                        && (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EDIT", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AlreadyPrinted))))
                    {
                        return;
                    }
                }
            }

            // A confirmation is asked only when more than one document is selected. A single
            // document opens directly.
            if ((mySelectedDocKeys.Length > 1) && (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockIssueStringId.ConfirmMessage_EditStockIssue, mySelectedDocNos))))
                return;
            // The form closes only if no document raised an AppException while opening.
            if (Edit(mySelectedDocKeys))
                Close();
         }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_VIEW", this))
                return;
            if (!CheckSelection())
                return;
            // View does no printed-document check. Like edit, it asks for confirmation only when
            // more than one document is selected.
            if ((mySelectedDocKeys.Length > 1) && (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockIssueStringId.ConfirmMessage_ViewStockIssue, mySelectedDocNos))))
                return;
            if (View(mySelectedDocKeys))
                Close();
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DELETE", this))
                return;
            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long selectedDocKey in mySelectedDocKeys)
                {
                    // Uses the same rule as edit: one printed document without
                    // STK_ISS_PRINTED_DELETE rights aborts the whole deletion.
                    if ((DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", selectedDocKey) > 0)
                        && (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_DELETE", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AlreadyPrintedDelete))))
                    {
                        return;
                    }
                }
            }

            // Unlike edit and view, deletion is always confirmed, even for a single document.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockIssueStringId.ConfirmMessage_DeleteFollowingStockIssue, mySelectedDocNos)))
                return;
            if (Delete(mySelectedDocKeys))
                Close();
         }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormStockIssueFind_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these keys reach the form whichever
            // control has focus. F2 and F12 only press their buttons when those buttons are
            // enabled.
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
                Control control = ActiveControl;
                // Walks up the parent chain from the focused control. If it reaches
                // textEditKeyWord, the Delete key is left to the text editor for editing text.
                while ((control != null) && (control != textEditKeyWord))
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
                // F3 selects the whole keyword so the next typing replaces it.
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        private void sbtnEditStockAdjustmentData_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;
            if (!CheckSelection())
                return;

            try
            {
                // Reads document info for all the selected keys and opens FormEditStockIssueData
                // through ThreadForm, with a constructor that takes the command and the table.
                // This form stays open afterwards.
                DataTable table = myStockIssueCmd.GetDocumentInfoTable(mySelectedDocKeys);
                new ThreadForm(typeof(FormEditStockIssueData).AssemblyQualifiedName, new Type[] { myStockIssueCmd.GetType(), table.GetType() }, new object[] { myStockIssueCmd, table }).Show();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void stockIssueGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Hands the drawing of the grid's group panel to the shared helper, together with the
            // DB setting.
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// Saves the current checkbox states on dispose so the next constructor can restore them.
        /// This happens before components and the base form are disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            //Save search criteria 
            PersistenceUtil.SaveUserSetting(
                new StockIssueFindCriteria() 
                {
                    Description = checkEditDescription.Checked,
                    DocNo = checkEditSANo.Checked,
                    DocDate = checkEditDocDate.Checked,
                    RefDocNo = checkEditRefDocNo.Checked,
                    UDF = checkEditUDF.Checked,
                    DetailUDF = checkEditDetailUDF.Checked,
                }, 
                SETTING_FILE);
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control layout, captions and images come from the resources. Enter runs the search
        /// through AcceptButton, Escape closes through CancelButton, and KeyPreview routes keys to
        /// FormStockIssueFind_KeyUp.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockIssueFind));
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
            this.sbtnEditStockAdjustmentData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.stockIssueGrid1 = new StockIssueGrid();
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
            this.panel3.Controls.Add(this.sbtnEditStockAdjustmentData);
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            this.panel3.Name = "panel3";
            // 
            // sbtnEditStockAdjustmentData
            // 
            resources.ApplyResources(this.sbtnEditStockAdjustmentData, "sbtnEditStockAdjustmentData");
            this.sbtnEditStockAdjustmentData.Name = "sbtnEditStockAdjustmentData";
            this.sbtnEditStockAdjustmentData.Click += new System.EventHandler(this.sbtnEditStockAdjustmentData_Click);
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
            // stockIssueGrid1
            // 
            resources.ApplyResources(this.stockIssueGrid1, "stockIssueGrid1");
            this.stockIssueGrid1.Name = "stockIssueGrid1";
            this.stockIssueGrid1.ShowTickColumn = true;
            this.stockIssueGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockIssueGrid_DrawGroupPanelEvent);
            // 
            // FormStockIssueFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.stockIssueGrid1);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormStockIssueFind";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockIssueSearch_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormStockIssueFind_KeyUp);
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
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives scripts access to the filter panel, the button panel, the grid control, the form
        /// and its DB setting. They reach these through the form reference held here, not through
        /// copies.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockIssueFind myForm;

            public FormEventArgs(FormStockIssueFind form)
            {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get { return myForm.panel1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get { return myForm.panel3; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.stockIssueGrid1.GridControl; }
            }
        
            public FormStockIssueFind Form 
            {
                get { return myForm; } 
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize once, at the end of the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockIssueFind form) 
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the script's OnFormLoadData after each successful search. GridDataTable is the
        /// same table instance the grid is bound to.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockIssueFind form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable; 
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }
    }
}
