/*
 * Lets a user find stock write-off documents with a keyword or an advanced criteria dialog, tick
 * rows in a grid, and then edit, view, delete or edit master data for the ticked documents. Both
 * kinds of search go through SearchMaster, which refills one shared DataTable through the command
 * object, blocks re-entry with myInSearch, makes sure the table has a boolean Tick column, and
 * then runs the script hook OnFormLoadData. The action buttons first check an access right;
 * CheckSelection then gathers the ticked DocKey and DocNo values into fields that Edit, View,
 * Delete and the master-data editor read. The ticked state of the field check boxes is loaded from
 * a user setting in the constructor and saved again in Dispose. Script hooks get nested event-args
 * objects that expose the form's panels, grid and database setting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Stock.StockWriteOff {
    public class FormStockWriteOffFind : XtraForm{
        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private StockWriteOffCommand myStockWriteOffCmd;
        /// <summary>
        /// Created once in the constructor and never reassigned, so the grid's DataSource,
        /// SearchDataTable and the script event args all refer to the same table that each search
        /// refills.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Null until CheckSelection first succeeds; after that it holds the DocKey of every ticked
        /// row, in the order Select returned them.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Built by CheckSelection as quoted numbers joined by ", ", for example 'WO-1', 'WO-2',
        /// and shown in the confirmation messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entry guard, true only while SearchMaster is running; Search checks it too so it does
        /// not build criteria for a search that would be ignored.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then kept, so the dialog opens again with the
        /// criteria from the previous time.
        /// </summary>
        private AdvancedStockWriteOffCriteria myCriteria;
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;
        private PanelControl panel1;
        private Label labelKeyWord;
        private SimpleButton sbtnClear;
        private SimpleButton sbtnSearch;
        private TextEdit textEditKeyWord;
        private GroupControl groupBox1;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDocDate;
        private CheckEdit checkEditRefDocNo;
        private PanelControl panel3;
        private SimpleButton btnAdvSearch;
        private UCSearchResult ucSearchResult1;
        private CheckEdit checkEditSANo;
        private SimpleButton sbtnView;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnDelete;
        private CheckEdit checkEditUDF;
        private CheckEdit checkEditDetailUDF;
        private SimpleButton sbtnEditStockWriteOffData;
        private StockWriteOffGrid stockWriteOffGrid1;

        public DataTable SearchDataTable { get { return mySearchDataTable; } }

        public FormStockWriteOffFind(StockWriteOffCommand stockWriteOffCmd) {
            InitializeComponent();			
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
            this.Icon = Application.Icon;
            myInSearch = false;
            mySearchDataTable = new DataTable();
            myStockWriteOffCmd = stockWriteOffCmd;
            myDBSetting = myStockWriteOffCmd.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            // The script object handles the OnFormInitialize and OnFormLoadData hooks invoked
            // through RunMethod further down.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockWriteOffFind");

            // The grid must be initialized with the database setting before the search table is
            // bound to it and before BuildSQLColumns is called.
            stockWriteOffGrid1.Initialize(myDBSetting);

            //Load previous search settings
            StockWriteOffFindCriteria setting = (StockWriteOffFindCriteria)PersistenceUtil.LoadUserSetting("StockWriteOffFind.setting");
            // With no saved setting, the check boxes keep the states loaded from resources in
            // InitializeComponent.
            if (setting != null) {
                checkEditDescription.Checked = setting.Description;
                checkEditSANo.Checked = setting.DocNo;
                checkEditDocDate.Checked = setting.DocDate;
                checkEditRefDocNo.Checked = setting.RefDocNo;
                checkEditUDF.Checked = setting.UDF;
                checkEditDetailUDF.Checked = setting.DetailUDF;
            }

            Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // The "Tick" name given here is the same column that SearchMaster adds and that
            // CheckSelection filters on.
            ucSearchResult1.Initialize(stockWriteOffGrid1.GridView, "Tick");
            stockWriteOffGrid1.DataSource = mySearchDataTable;
            ucSearchResult1.ShowButtons = true;
            // Runs last so the script sees a fully built form with its grid already bound.
            FormInitialize();
        }

        private void FormInitialize() {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        public long[] SelectedDocKeys { get { return mySelectedDocKeys; } }
        public string SelectedDocNos { get { return mySelectedDocNos; } }

        /// <summary>
        /// Runs one search with the given criteria and column list and refreshes the grid; it
        /// returns at once if a search is already running.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL) {
            if (myInSearch) {
                return;
            }
            myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Pending grid edits are committed first; the grid is then unbound while the
                // command fills the table, and the finally block binds it again even if the search
                // fails.
                GridViewUtils.UpdateData(stockWriteOffGrid1.GridView);
                stockWriteOffGrid1.DataSource = null;

                myStockWriteOffCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            } finally {
                stockWriteOffGrid1.DataSource = mySearchDataTable;
                Cursor.Current = oldCursor;
                myInSearch = false;
            }

            // The Tick column is added only when the command did not create it. Each existing row
            // is set to false, and AcceptChanges stops those rows from being marked modified;
            // BeginLoadData and EndLoadData wrap the bulk update.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0) {
                DataColumn tickColumn = new DataColumn();
                tickColumn.DataType = typeof(bool);
                tickColumn.DefaultValue = false;
                tickColumn.AllowDBNull = true;
                tickColumn.Caption = "Tick";
                tickColumn.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tickColumn);
                mySearchDataTable.BeginLoadData();
                try {
                    foreach (DataRow row in mySearchDataTable.Rows) {
                        row["Tick"] = false;
                    }
                    mySearchDataTable.AcceptChanges();
                } finally {
                    mySearchDataTable.EndLoadData();
                }
            }

            // The script hook gets the filled table after the Tick column exists, so it may add
            // columns or change rows.
            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });

            // Edit, View and Delete become enabled here only after a search has finished without
            // an AppException.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }

        /// <summary>
        /// Builds a keyword search with MatchAll false, copying the same keyword into each field
        /// whose check box is ticked. With keyword "ABC" and only Description and DocNo ticked,
        /// those two fields get "ABC" and the rest stay unset.
        /// </summary>
        private void Search(bool allColumns) {
            if (myInSearch) { return; }

            StockWriteOffCriteria criteria = new StockWriteOffCriteria();
            criteria.MatchAll = false;

            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            if (checkEditDescription.Checked) {
                criteria.Description = textEditKeyWord.Text;
            }
            if (checkEditSANo.Checked) {
                criteria.DocNo = textEditKeyWord.Text;
            }
            if (checkEditDocDate.Checked) {
                criteria.DocDate = textEditKeyWord.Text;
            }
            if (checkEditRefDocNo.Checked) {
                criteria.RefDocNo = textEditKeyWord.Text;
            }

            if (checkEditUDF.Checked) {
                criteria.UDF = textEditKeyWord.Text;
            }
            if (checkEditDetailUDF.Checked) {
                criteria.DetailUDF = textEditKeyWord.Text;
            }

            // allColumns picks between the default column list and all columns; ReloadAllColumns
            // is the path that passes true.
            SearchMaster(criteria, stockWriteOffGrid1.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, EventArgs e) {
            Search(false);
            // Focus moves to the grid so the user can tick rows or use the function keys straight
            // away.
            stockWriteOffGrid1.GridView.Focus();
        }

        private void btnAdvSearch_Click(object sender, EventArgs e) {
            if (myCriteria == null) {
                myCriteria = new AdvancedStockWriteOffCriteria(myDBSetting);
            }

            // KeepSearchResult is copied into the criteria before the dialog opens and copied back
            // after OK, so the dialog and the search-result control stay in step.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting)) {
                if (form.ShowDialog(this) == DialogResult.OK) {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // Advanced searches always use the default column list, not all columns.
                    SearchMaster(myCriteria, stockWriteOffGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Clears the keyword and resets four field check boxes to their defaults; the two UDF
        /// check boxes keep their current state.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e) {
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditSANo.Checked = true;
            checkEditDocDate.Checked = true;
            checkEditRefDocNo.Checked = false;
        }

        /// <summary>
        /// Repeats the keyword search but asks the grid for all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e) {
            Search(true);
        }

        private void FormStockWriteOffSearch_Activated(object sender, EventArgs e) {
        }

        /// <summary>
        /// Commits grid edits, then collects the rows whose Tick is true. If none are ticked it
        /// shows a message, sets DialogResult to None so a button with a DialogResult does not
        /// close the form, and returns false. Otherwise it fills mySelectedDocKeys and
        /// mySelectedDocNos and returns true.
        /// </summary>
        private bool CheckSelection() {
            GridViewUtils.UpdateData(stockWriteOffGrid1.GridView);
            DataRow[] rowArray = this.mySearchDataTable.Select("Tick = True");
            if (rowArray.Length == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_StockWriteOffNotSelected));
                DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[rowArray.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in rowArray) {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length != 0) { mySelectedDocNos += ", "; }
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }

            return true;
        }

        /// <summary>
        /// Deletes each document through the command and removes its row from the table. The first
        /// exception stops the loop, so documents deleted before it stay deleted and the success
        /// message is not shown. Returns true only when every key was deleted.
        /// </summary>
        private bool Delete(long[] docKeyList) {
            bool success = false;
            try {
                foreach (long docKey in docKeyList) {
                    myStockWriteOffCmd.Delete(docKey);
                    // Rows.Find looks up the row by the table's primary key, which is taken to be
                    // DocKey.
                    DataRow row = mySearchDataTable.Rows.Find(docKey);
                    if (row != null) {
                        row.Delete();
                    }
                }
                success = true;
                AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString()));
            } catch (DBConcurrencyException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockWriteOffStringId.ErrorMessage_OperationAborted));
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return success;
        }

        /// <summary>
        /// Opens an entry form for each key on its own, so a failure on one key does not stop the
        /// rest. A missing record only shows a message and keeps allSuccess true; only an
        /// AppException makes it false, which keeps this form open.
        /// </summary>
        private bool Edit(long[] docKeyList) {
            bool allSuccess = true;
            foreach (long docKey in docKeyList) {
                try {
                    StockWriteOff stockWriteOff = myStockWriteOffCmd.Edit(docKey);
                    if (stockWriteOff == null) {
                        AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
                        continue;
                    }
                    FormStockWriteOffCmd.StartEntryForm(stockWriteOff);
                } catch (AppException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    allSuccess = false;
                }
            }
            return allSuccess;
        }

        /// <summary>
        /// Same flow as Edit, but it loads each document through the command's View call.
        /// </summary>
        private bool View(long[] docKeyList) {
            bool allSuccess = true;
            foreach (long docKey in docKeyList) {
                try {
                    StockWriteOff stockWriteOff = myStockWriteOffCmd.View(docKey);
                    if (stockWriteOff == null) {
                        AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
                        continue;
                    }
                    FormStockWriteOffCmd.StartEntryForm(stockWriteOff);
                } catch (AppException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    allSuccess = false;
                }
            }
            return allSuccess;
        }

        /// <summary>
        /// Order matters here: the access right is checked first, then the selection, then printed
        /// documents, then a confirmation for more than one document, and the form closes only
        /// after Edit reports full success.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_EDIT", this)) {
                return;
            }

            if (!CheckSelection()) return;

            // When printed-document rights are on, any selected document printed at least once
            // needs the extra printed-edit right; one refusal cancels the whole edit.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                foreach (long key in this.mySelectedDocKeys) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", key) > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ErrorMessage_CauseEditPrintedRecord))) {
                            return;
                        }
                    }
                }
            }

            if (mySelectedDocKeys.Length > 1) {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockWriteOffStringId.ConfirmMessage_EditStockWriteOff, mySelectedDocNos))) {
                    return;
                }
            }

            if (Edit(mySelectedDocKeys)) {
                Close();
            }
        }

        private void sbtnView_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_VIEW", this)) {
                return;
            }

            if (!CheckSelection()) return;

            // View has no printed-document check and asks for confirmation only when more than one
            // document is selected.
            if (mySelectedDocKeys.Length > 1) {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockWriteOffStringId.ConfirmMessage_ViewStockWriteOff, mySelectedDocNos))) {
                    return;
                }
            }
            if (View(mySelectedDocKeys)) {
                Close();
            }
        }

        private void sbtnDelete_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DELETE", this)) {
                return;
            }

            if (!CheckSelection()) return;

            // Applies the same printed-document rule as Edit, but with the printed-delete right.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                foreach (long key in this.mySelectedDocKeys) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", key) > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.ErrorMessage_CauseDeletePrintedRecord))) {
                            return;
                        }
                    }
                }
            }

            // Unlike Edit and View, delete always asks for confirmation, even for a single
            // document.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockWriteOffStringId.ConfirmMessage_DeleteFollowingStockWriteOff, mySelectedDocNos))) {
                return;
            }

            if (Delete(mySelectedDocKeys)) {
                Close();
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// KeyPreview is set, so the form sees these keys first. F2 and F12 run Edit and View only
        /// when those buttons are enabled, F3 moves focus to the keyword box, and Delete runs only
        /// when focus is outside that box.
        /// </summary>
        private void FormStockWriteOffFind_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                if (sbtnEdit.Enabled) {
                    sbtnEdit.PerformClick();
                }
                e.Handled = true;
            } else if (e.KeyCode == Keys.F12) {
                if (sbtnView.Enabled) {
                    sbtnView.PerformClick();
                }
                e.Handled = true;
            } else if (e.KeyCode == Keys.Delete) {
                Control c = this.ActiveControl;
                // Walks up the parent chain from the active control; reaching null means the
                // keyword box is not an ancestor, so the Delete key was not meant for text
                // editing.
                while (c != null && c != this.textEditKeyWord) {
                    c = c.Parent;
                }
                if (c == null) {
                    if (sbtnDelete.Enabled) {
                        sbtnDelete.PerformClick();
                    }
                    e.Handled = true;
                }
            } else if (e.KeyCode == Keys.F3) {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
			}
        }

        /// <summary>
        /// Opens FormEditStockWriteOffData through ThreadForm for the ticked documents, passing the
        /// command and an information table for those keys. This form stays open.
        /// </summary>
        private void sbtnEditStockWriteOffData_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this)) {
                return;
            }

            if (!CheckSelection()) return;

            try {
                DataTable table = myStockWriteOffCmd.GetDocumentInfoTable(mySelectedDocKeys);
                ThreadForm thread = new ThreadForm(typeof(FormEditStockWriteOffData).AssemblyQualifiedName, new Type[] { myStockWriteOffCmd.GetType(), table.GetType() }, new object[] { myStockWriteOffCmd, table });
                thread.Show();
            } catch (CYDETOR.Application.AppException ex) {
                // Errors from fetching the information table or starting the form are shown
                // without an owner window.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void stockWriteOffGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
		
		/// <summary>
		/// The check box states are saved on every call, whatever the value of disposing, before
		/// the designer components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			PersistenceUtil.SaveUserSetting(new StockWriteOffFindCriteria() {
			   Description = checkEditDescription.Checked,
			   DocNo = checkEditSANo.Checked,
			   DocDate = checkEditDocDate.Checked,
			   RefDocNo = checkEditRefDocNo.Checked,
			   UDF = checkEditUDF.Checked,
			   DetailUDF = checkEditDetailUDF.Checked,
			}, "StockWriteOffFind.setting");
			
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockWriteOffFind));
            this.panel1 = new PanelControl();
            this.btnAdvSearch = new SimpleButton();
            this.groupBox1 = new GroupControl();
            this.checkEditDetailUDF = new CheckEdit();
            this.checkEditUDF = new CheckEdit();
            this.checkEditSANo = new CheckEdit();
            this.checkEditDescription = new CheckEdit();
            this.checkEditDocDate = new CheckEdit();
            this.checkEditRefDocNo = new CheckEdit();
            this.sbtnClear = new SimpleButton();
            this.sbtnSearch = new SimpleButton();
            this.textEditKeyWord = new TextEdit();
            this.labelKeyWord = new Label();
            this.panel3 = new PanelControl();
            this.sbtnEditStockWriteOffData = new SimpleButton();
            this.sbtnView = new SimpleButton();
            this.sbtnEdit = new SimpleButton();
            this.sbtnClose = new SimpleButton();
            this.sbtnDelete = new SimpleButton();
            this.ucSearchResult1 = new UCSearchResult();
            this.stockWriteOffGrid1 = new StockWriteOffGrid();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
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
            this.btnAdvSearch.Click += new EventHandler(this.btnAdvSearch_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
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
            this.sbtnClear.Click += new EventHandler(this.sbtnClear_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new EventHandler(this.sbtnSearch_Click);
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
            this.panel3.Controls.Add(this.sbtnEditStockWriteOffData);
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            this.panel3.Name = "panel3";
            // 
            // sbtnEditStockWriteOffData
            // 
            resources.ApplyResources(this.sbtnEditStockWriteOffData, "sbtnEditStockWriteOffData");
            this.sbtnEditStockWriteOffData.Name = "sbtnEditStockWriteOffData";
            this.sbtnEditStockWriteOffData.Click += new EventHandler(this.sbtnEditStockWriteOffData_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
            this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new EventHandler(this.sbtnDelete_Click);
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
            // stockWriteOffGrid1
            // 
            resources.ApplyResources(this.stockWriteOffGrid1, "stockWriteOffGrid1");
            this.stockWriteOffGrid1.Name = "stockWriteOffGrid1";
            this.stockWriteOffGrid1.ShowTickColumn = true;
            this.stockWriteOffGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockWriteOffGrid_DrawGroupPanelEvent);
            // 
            // FormStockWriteOffFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.stockWriteOffGrid1);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormStockWriteOffFind";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.FormStockWriteOffSearch_Activated);
            this.KeyUp += new KeyEventHandler(this.FormStockWriteOffFind_KeyUp);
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Form Event Args

        /// <summary>
        /// Base for the script hook arguments. As a nested class it can read the form's private
        /// panels, grid and setting and pass them to scripts.
        /// </summary>
        public class FormEventArgs {
            private FormStockWriteOffFind myForm;

            public FormEventArgs(FormStockWriteOffFind form) {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter { get { return myForm.panel1; } }
            public DevExpress.XtraEditors.PanelControl PanelButton { get { return myForm.panel3; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.stockWriteOffGrid1.GridControl; } }

            public FormStockWriteOffFind Form { get { return myForm; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormStockWriteOffFind form) : base(form) { }
        }

        /// <summary>
        /// Also carries the search table, which is the same instance the grid shows, so changes
        /// made by a script appear in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockWriteOffFind form, DataTable gridDataTable)
                : base(form) {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        #endregion
    }
}
