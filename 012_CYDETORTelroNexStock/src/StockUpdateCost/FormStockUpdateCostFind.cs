/*
 * Searches stock update cost documents and acts on the ones the user ticks. Keyword or advanced
 * criteria go to the command object's SearchMaster, which fills one shared DataTable bound to the
 * grid, and a boolean "Tick" column in that table marks the selected rows. Edit, View, Delete and
 * the data-edit button each check an access right, then call CheckSelection to copy the ticked
 * rows into the selected key and number fields, then act on each key. A script object is called
 * once after construction and again after each successful search. The keyword checkbox choices are
 * restored from a user setting in the constructor and written back in Dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost {
    /// <summary>
    /// The search table, the selection fields and the search guard are shared by all handlers, so
    /// every action works on whatever the last search and the last CheckSelection left behind.
    /// </summary>
    public class FormStockUpdateCostFind : DevExpress.XtraEditors.XtraForm {
        protected UserAuthentication myUserAuthentication;

        private IContainer components;
        private StockUpdateCostCommand myStockUpdateCostCmd;
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled only by CheckSelection, in the order the ticked rows come back from
        /// DataTable.Select; Edit, View, Delete and the data-edit handler read it straight after
        /// that call.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Quoted, comma-separated document numbers for the same rows as mySelectedDocKeys, used
        /// only in confirmation messages; for rows numbered A and B it holds 'A', 'B'.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Reentrancy guard: SearchMaster and Search both return at once while it is true, so a
        /// second search cannot start until the first one's finally block has cleared it.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then kept, so the advanced dialog reopens with
        /// the previous criteria.
        /// </summary>
        private AdvancedStockUpdateCostCriteria myCriteria;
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
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.SimpleButton sbtnEditStockUpdateCostData;
        private StockUpdateCostGrid stockUpdateCostGrid1;

        public DataTable SearchDataTable { get { return mySearchDataTable; } }

        /// <summary>
        /// myDBSetting is taken from the command before the authentication, script and grid setup
        /// that need it. Saved checkbox choices are applied before the script hook runs, so a
        /// script sees and may override them.
        /// </summary>
        public FormStockUpdateCostFind(StockUpdateCostCommand stockUpdateCostCmd) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myInSearch = false;
            this.mySearchDataTable = new DataTable();
            this.myStockUpdateCostCmd = stockUpdateCostCmd;
            this.myDBSetting = this.myStockUpdateCostCmd.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUpdateCostFind");
            
            this.stockUpdateCostGrid1.Initialize(myDBSetting);
            // The cast result is null when no setting has been saved yet; in that case the
            // designer's checkbox states stay as they are.
            StockUpdateCostFindCriteria historyFilter = (StockUpdateCostFindCriteria)PersistenceUtil.LoadUserSetting("StockUpdateCostFind.setting");
            if (historyFilter != null) {
                this.checkEditDescription.Checked = historyFilter.Description;
                this.checkEditSANo.Checked = historyFilter.DocNo;
                this.checkEditDocDate.Checked = historyFilter.DocDate;
                this.checkEditUDF.Checked = historyFilter.UDF;
                this.checkEditDetailUDF.Checked = historyFilter.DetailUDF;
            }
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // The "Tick" column name given here must match the one SearchMaster adds and the one
            // CheckSelection filters on.
            this.ucSearchResult1.Initialize(this.stockUpdateCostGrid1.GridView, "Tick");
            this.stockUpdateCostGrid1.DataSource = this.mySearchDataTable;
            this.ucSearchResult1.ShowButtons = true;
            // Runs last, once the grid and result control are bound, so the script's
            // OnFormInitialize receives a fully set-up form.
            FormInitialize();
        }

        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            // The script method is looked up by name together with the parameter type array, so a
            // script handler must take exactly one FormInitializeEventArgs.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        public long[] SelectedDocKeys {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos {
            get { return mySelectedDocNos; }
        }

        /// <summary>
        /// The grid is unbound while the command refills mySearchDataTable and is rebound in
        /// finally, whether the fill succeeds or not.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL) {
            if (this.myInSearch) return;
            this.myInSearch = true;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Called before the grid is detached and the table is refilled.
                GridViewUtils.UpdateData(this.stockUpdateCostGrid1.GridView);
                this.stockUpdateCostGrid1.DataSource = null;
                this.myStockUpdateCostCmd.SearchMaster(criteria, columnSQL, this.mySearchDataTable, "Tick");
            } catch (DataAccessException e) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
                return;
            } finally {
                this.stockUpdateCostGrid1.DataSource = this.mySearchDataTable;
                Cursor.Current = currentCursor;
                this.myInSearch = false;
            }

            // The column is added only when the command did not create one. DefaultValue affects
            // only rows added later, so existing rows are set to false in a loop. AcceptChanges
            // then leaves those rows Unchanged rather than Modified.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0) {
                DataColumn column = new DataColumn();
                column.DataType = typeof(System.Boolean);
                column.DefaultValue = false;
                column.AllowDBNull = true;
                column.Caption = "Tick";
                column.ColumnName = "Tick";
                this.mySearchDataTable.Columns.Add(column);
                // BeginLoadData suspends notifications, index upkeep and constraints while every
                // row is written; EndLoadData in finally turns them back on even if a write
                // throws.
                mySearchDataTable.BeginLoadData();
                try {
                    foreach (DataRow row in mySearchDataTable.Rows) {
                        row["Tick"] = false;
                    }
                    mySearchDataTable.AcceptChanges();
                } finally {
                    this.mySearchDataTable.EndLoadData();
                }
            }
            
            // search done , add some customization
            FormLoadDataEventArgs e1 = new FormLoadDataEventArgs(this, this.mySearchDataTable);
            // Runs after the Tick column exists, so the script always sees the same table instance
            // the grid shows, including the tick column.
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e1.GetType() }, new object[] { e1 });

            // These buttons are set enabled only here, after a search that did not throw
            // DataAccessException.
            sbtnEdit.Enabled   = true;
            sbtnView.Enabled   = true;
            sbtnDelete.Enabled = true;
        }

        /// <summary>
        /// The one keyword is copied into each criteria field whose checkbox is ticked, and
        /// MatchAll is set to false. For example, with Description and Doc No ticked and keyword
        /// "A1", both Description and DocNo become "A1" and the other fields stay unset. allColumns
        /// chooses the column list that BuildSQLColumns produces.
        /// </summary>
        private void Search(bool allColumns) {
            if (myInSearch) return;
            StockUpdateCostCriteria criteria = new StockUpdateCostCriteria();
            criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            if (checkEditDescription.Checked)
                criteria.Description = textEditKeyWord.Text;
            if (checkEditSANo.Checked)
                criteria.DocNo = textEditKeyWord.Text;
            if (checkEditDocDate.Checked)
                criteria.DocDate = textEditKeyWord.Text;
            if (checkEditUDF.Checked)
                criteria.UDF = textEditKeyWord.Text;
            if (checkEditDetailUDF.Checked)
                criteria.DetailUDF = textEditKeyWord.Text;
            SearchMaster(criteria, stockUpdateCostGrid1.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, System.EventArgs e) {
            Search(false);
            this.stockUpdateCostGrid1.GridControl.Focus();
        }

        /// <summary>
        /// KeepSearchResult is copied from the result control into the criteria before the dialog
        /// opens. It is copied back only when the dialog returns OK, so a cancelled dialog leaves
        /// the control unchanged.
        /// </summary>
        private void btnAdvSearch_Click(object sender, System.EventArgs e) {
            if (myCriteria == null)
                myCriteria = new AdvancedStockUpdateCostCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting)) {
                if (form.ShowDialog(this) == DialogResult.OK) {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    SearchMaster(myCriteria, stockUpdateCostGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Resets only the keyword and three of the checkboxes; the UDF and detail UDF boxes keep
        /// their state.
        /// </summary>
        private void sbtnClear_Click(object sender, System.EventArgs e) {
            textEditKeyWord.Text = String.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
        }

        /// <summary>
        /// Same keyword search as the Search button, but with allColumns true.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e) {
            Search(true);
        }

        private void FormStockUpdateCostSearch_Activated(object sender, EventArgs e) {
        }

        /// <summary>
        /// Returns false, shows a message and sets DialogResult to None when no row is ticked.
        /// Otherwise it rebuilds both selection fields from scratch. With two ticked rows numbered
        /// A and B, the keys array gets two entries and the numbers text becomes 'A', 'B'.
        /// </summary>
        private bool CheckSelection() {
            GridViewUtils.UpdateData(this.stockUpdateCostGrid1.GridView);
            // A DataTable expression filter, so it depends on the Tick column already existing in
            // the table.
            DataRow[] selectedRows = mySearchDataTable.Select("Tick = True");
            if (selectedRows.Length == 0) {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockUpdateCostStringId.ShowMessage_StockUpdateCostNotSelected));
                DialogResult = DialogResult.None;
                return false;
            }
            int i = 0;
            mySelectedDocKeys = new long[selectedRows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in selectedRows) {
                this.mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Deletes one key at a time and removes the matching grid row after each delete. Rows.Find
        /// searches through the table's primary key, and a key not found in the table is simply
        /// skipped. If an exception stops the loop, the deletes already done stay in effect and
        /// false is returned. Only DBConcurrencyException and AppException are caught.
        /// </summary>
        private bool Delete(long[] docKeyList) {
            bool ok = false;
            try {
                foreach (long docKey in docKeyList) {
                    myStockUpdateCostCmd.Delete(docKey);
                    DataRow row = mySearchDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }
                ok = true;
                // The success count is the length of the list passed in.
                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockUpdateCostStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString()));
            } catch(DBConcurrencyException) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(StockUpdateCostStringId.ErrorMessage_OperationAborted));
            } catch (AppException e1) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(e1.Message);
            }
            return ok;
        }

        /// <summary>
        /// Keeps going after a failure. Each document that loads opens its own entry form, and a
        /// missing record or an AppException only turns the result to false. An empty list returns
        /// true.
        /// </summary>
        private bool Edit(long[] docKeyList) {
            bool ok = true;
            foreach (long docKey in docKeyList) {
                StockUpdateCost StockUpdateCost = null;
                try {
                    StockUpdateCost = myStockUpdateCostCmd.Edit(docKey);
                    if (StockUpdateCost == null) {
                        CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockUpdateCostStringId.ErrorMessage_RecordDoesNotExist));
                    }
                } catch (AppException e1) {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(e1.Message);
                }
                if (StockUpdateCost != null) {
                    FormStockUpdateCostCmd.StartEntryForm(StockUpdateCost);
                }else {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Same flow as Edit, but loads through the command's View and opens the entry form with
        /// that result.
        /// </summary>
        private bool View(long[] docKeyList) {
            bool ok = true;
            foreach (long docKey in docKeyList) {
                StockUpdateCost StockUpdateCost = null;
                try {
                    StockUpdateCost = myStockUpdateCostCmd.View(docKey);
                    if (StockUpdateCost == null) {
                        CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockUpdateCostStringId.ErrorMessage_RecordDoesNotExist));
                    }
                } catch (AppException e1) {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(e1.Message);
                }
                if (StockUpdateCost != null) {
                    FormStockUpdateCostCmd.StartEntryForm(StockUpdateCost);
                } else {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Checks run in this order: the edit right, a non-empty selection, then, if the
        /// printed-document policy is on, a second right for each selected document that has been
        /// printed. One refusal cancels the whole batch. The multi-document confirmation is asked
        /// only when more than one row is ticked, and the find form closes only if every edit
        /// opened.
        /// </summary>
        private void sbtnEdit_Click(object sender, System.EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_EDIT", this))
                return;
            if (!CheckSelection()) return;
            DBSetting dbSetting = myDBSetting;
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                foreach (long docKey in mySelectedDocKeys) {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "UpdateCost", docKey) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EDIT", this, Localization.Localizer.GetString(BaseStringId.ShowMessage_AskEditPrintedDoc))) {
                        return;
                    }
                }
            }
            if (mySelectedDocKeys.Length > 1) {
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_EditStockUpdateCost, mySelectedDocNos)))
                    return;
            }
            if (Edit(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Unlike edit and delete, viewing has no printed-document check.
        /// </summary>
        private void sbtnView_Click(object sender, System.EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_VIEW", this))
                return;
            if (!CheckSelection()) return;
            if (mySelectedDocKeys.Length > 1) {
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_ViewStockUpdateCost, mySelectedDocNos)))
                    return;
            }
            if (View(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Same right and printed-document checks as edit. Confirmation is always asked here, even
        /// for a single document.
        /// </summary>
        private void sbtnDelete_Click(object sender, System.EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DELETE", this))
                return;
            if (!CheckSelection()) return;
            DBSetting dbSetting = myDBSetting;
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                foreach (long docKey in mySelectedDocKeys) {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "UpdateCost", docKey) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_DELETE", this, Localization.Localizer.GetString(BaseStringId.ShowMessage_AskDeletePrintedDoc))) {
                        return;
                    }
                }
            }
            if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_DeleteFollowingStockUpdateCost, mySelectedDocNos)))
                return;
            if (Delete(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnClose_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form from any child control. F2 and F12 act
        /// only when their buttons are enabled. Delete walks up the parent chain from the focused
        /// control and triggers a delete only if the keyword box is not found. That way, Delete
        /// typed inside the keyword box edits text instead of deleting documents.
        /// </summary>
        private void FormStockUpdateCostFind_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                if (sbtnEdit.Enabled)
                    sbtnEdit.PerformClick();
                e.Handled = true;
            } else if (e.KeyCode == Keys.F12) {
                if (sbtnView.Enabled)
                    sbtnView.PerformClick();
                e.Handled = true;
            } else if (e.KeyCode == Keys.Delete) {
                Control control = this.ActiveControl;
                while (control != null && control != this.textEditKeyWord)
                    control = control.Parent;
                if (control == null) {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            } else if (e.KeyCode == Keys.F3) {
                this.textEditKeyWord.SelectAll();
                this.textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the info table for the ticked keys. ThreadForm receives the target form's
        /// assembly-qualified type name together with the constructor parameter types and
        /// arguments, here the command and that table.
        /// </summary>
        private void sbtnEditStockUpdateCostData_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;
            if (!CheckSelection())
                return;
            try {
                DataTable myDocumentInfoTable = myStockUpdateCostCmd.GetDocumentInfoTable(mySelectedDocKeys);
                new ThreadForm(typeof(FormEditStockUpdateCostData).AssemblyQualifiedName, new Type[] { myStockUpdateCostCmd.GetType(), myDocumentInfoTable.GetType() }, new object[] { myStockUpdateCostCmd, myDocumentInfoTable }).Show();
            } catch (AppException e1) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(e1.Message);
            }
        }

        private void stockUpdateCostGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }

        /// <summary>
        /// The checkbox states are saved before components are disposed, and this save runs
        /// whichever value disposing has.
        /// </summary>
        protected override void Dispose(bool disposing) {
            StockUpdateCostFindCriteria historyFilter = new StockUpdateCostFindCriteria();
            historyFilter.Description = checkEditDescription.Checked;
            historyFilter.DocNo = checkEditSANo.Checked;
            historyFilter.DocDate = checkEditDocDate.Checked;
            historyFilter.UDF = checkEditUDF.Checked;
            historyFilter.DetailUDF = checkEditDetailUDF.Checked;
            PersistenceUtil.SaveUserSetting(historyFilter, "StockUpdateCostFind.setting");
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers Search through AcceptButton, Escape triggers Close through CancelButton,
        /// and KeyPreview lets FormStockUpdateCostFind_KeyUp see keys first.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUpdateCostFind));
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
            this.sbtnEditStockUpdateCostData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.stockUpdateCostGrid1 = new StockUpdateCostGrid();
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
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Name = "groupBox1";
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
            this.panel3.Controls.Add(this.sbtnEditStockUpdateCostData);
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            this.panel3.Name = "panel3";
            // 
            // sbtnEditStockUpdateCostData
            // 
            resources.ApplyResources(this.sbtnEditStockUpdateCostData, "sbtnEditStockUpdateCostData");
            this.sbtnEditStockUpdateCostData.Name = "sbtnEditStockUpdateCostData";
            this.sbtnEditStockUpdateCostData.Click += new System.EventHandler(this.sbtnEditStockUpdateCostData_Click);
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
            // stockUpdateCostGrid1
            // 
            resources.ApplyResources(this.stockUpdateCostGrid1, "stockUpdateCostGrid1");
            this.stockUpdateCostGrid1.Name = "stockUpdateCostGrid1";
            this.stockUpdateCostGrid1.ShowTickColumn = true;
            this.stockUpdateCostGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockUpdateCostGrid_DrawGroupPanelEvent);
            // 
            // FormStockUpdateCostFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.stockUpdateCostGrid1);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormStockUpdateCostFind";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockUpdateCostSearch_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormStockUpdateCostFind_KeyUp);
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

        /// <summary>
        /// Passed to scripts, giving them the filter panel, the button panel, the grid control, the
        /// form and its DBSetting.
        /// </summary>
        public class FormEventArgs {
            private FormStockUpdateCostFind myForm;

            public FormEventArgs(FormStockUpdateCostFind form) {
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter {
                get { return myForm.panel1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton {
                get { return myForm.panel3; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.stockUpdateCostGrid1.GridControl; }
            }

            public FormStockUpdateCostFind Form {
                get { return myForm; }
            }

            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed only to OnFormInitialize, once, at the end of construction.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormStockUpdateCostFind form) : base(form) {
            }            
        }

        /// <summary>
        /// Passed to OnFormLoadData after each successful search. GridDataTable is the very table
        /// bound to the grid, so a script's changes to it appear in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormStockUpdateCostFind form, DataTable gridDataTable)
                : base(form) {
                    this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable {
                get { return myGridDataTable; }
            }            
        }
    }
}
