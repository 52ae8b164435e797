/*
 * Implements a find window for supplier consignment documents. Users search by keyword or advanced
 * criteria, tick rows in the result grid and then edit, view, delete or open the master-data
 * editor for them. Each search runs through SearchMaster, which fills one shared DataTable through
 * the command object, adds a boolean "Tick" column when the result lacks one, and hands the table
 * to the "OnFormLoadData" script hook. Ticked rows become the working selection only after
 * CheckSelection copies their keys and numbers into fields, so every action calls it before
 * acting. The keyword checkbox states are saved on dispose and restored by the constructor.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Text;
    using System.Windows.Forms;
    using CYDETOR;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class FormSupplierConsignmentFind : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Wraps the form for script hooks, exposing the filter panel, button panel, grid control
        /// and database setting without making those private fields public.
        /// </summary>
        public class FormEventArgs {
            private FormSupplierConsignmentFind myForm;


            public FormEventArgs(FormSupplierConsignmentFind form) {
                this.myForm = form;
            }


            public DevExpress.XtraEditors.PanelControl PanelFilter {
                get { 
                    return this.myForm.panel1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton {
                get { 
                    return this.myForm.panel3;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { 
                    return this.myForm.supplierConsignmentGrid.GridControl;
                }
            }

            public FormSupplierConsignmentFind Form {
                get { 
                    return this.myForm;
                }
            }

            public DBSetting DBSetting {
                get { 
                    return this.myForm.myDBSetting;
                }
            }

        }


        /// <summary>
        /// Passed to the "OnFormInitialize" script method once the constructor has set up the grid
        /// and data source.
        /// </summary>
        public class FormInitializeEventArgs : FormSupplierConsignmentFind.FormEventArgs {
            public FormInitializeEventArgs(FormSupplierConsignmentFind form) 
                : base(form) { }
        }


        /// <summary>
        /// Passed to the "OnFormLoadData" script method after each search, carrying the same table
        /// the grid is bound to.
        /// </summary>
        public class FormLoadDataEventArgs : FormSupplierConsignmentFind.FormEventArgs {
            private DataTable myGridDataTable;


            public FormLoadDataEventArgs(FormSupplierConsignmentFind form, DataTable gridDataTable) 
                : base(form) {
                this.myGridDataTable = gridDataTable;
            }


            public DataTable GridDataTable {
                get { 
                    return this.myGridDataTable;
                }
            }
        }


        // Fields
        private IContainer components = null;
        /// <summary>
        /// Holds the keep-search-result option, read when building criteria and written back after
        /// an advanced search.
        /// </summary>
        private UCSearchResult ucSearchResult1;
        private CheckEdit checkEditCreditorName;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDocDate;
        private CheckEdit checkEditRefDocNo;
        private CheckEdit checkEditSANo;
        private GroupControl groupBox1;
        private PanelControl panel1;
        private PanelControl panel3;
        private SimpleButton btnAdvSearch;
        private SimpleButton sbtnClear;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnEditSupplierConsignmentData;
        private SimpleButton sbtnSearch;
        private SimpleButton sbtnView;
        private TextEdit textEditKeyWord;
        private SupplierConsignmentGrid supplierConsignmentGrid;
        private Label labelKeyWord;
        /// <summary>
        /// Runs the search, edit, view, delete and info-table queries for this form.
        /// </summary>
        private SupplierConsignmentCommand mySupplierConsignmentCmd;
        /// <summary>
        /// The single result table, created once and refilled by every search; the grid is rebound
        /// to this same instance after each load.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled by CheckSelection from the ticked rows; read by the edit, view, delete and
        /// master-data handlers.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Quoted, comma-separated document numbers of the ticked rows, used only in confirmation
        /// messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard: Search and SearchMaster do nothing while a search is already running.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created lazily on the first advanced search and then reused, so advanced criteria carry
        /// over between searches while the form is open.
        /// </summary>
        private AdvancedSupplierConsignmentCriteria myCriteria;
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;


        public DataTable SearchDataTable {
            get { 
                return this.mySearchDataTable;
            }
        }


        /// <summary>
        /// InitializeComponent must run first because every later step touches its controls. The
        /// script hook runs last so scripts see a fully bound grid.
        /// </summary>
        public FormSupplierConsignmentFind(SupplierConsignmentCommand SupplierConsignmentCmd) {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myInSearch = false;
            this.mySearchDataTable = new DataTable();
            this.mySupplierConsignmentCmd = SupplierConsignmentCmd;
            this.myDBSetting = this.mySupplierConsignmentCmd.DBSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(this.mySupplierConsignmentCmd.DBSetting);
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "SupplierConsignmentFind");
            // Restores which keyword fields were checked when the form was last disposed; with no
            // saved setting, the designer defaults stay.
            SupplierConsignmentFindCriteria criteria = (SupplierConsignmentFindCriteria)PersistenceUtil.LoadUserSetting("SupplierConsignmentFind.setting");
            if (criteria != null) {
                this.checkEditDescription.Checked = criteria.Description;
                this.checkEditSANo.Checked = criteria.DocNo;
                this.checkEditDocDate.Checked = criteria.DocDate;
                this.checkEditRefDocNo.Checked = criteria.RefDocNo;
                this.checkEditCreditorName.Checked = criteria.CreditorName;
            }
            this.Tag = EnterKeyMessageFilter.NoFilter;
            this.ucSearchResult1.Initialize(this.supplierConsignmentGrid.GridView, "Tick");
            this.supplierConsignmentGrid.Initialize(this.myDBSetting);
            // Binds the still-empty table so the grid has a source before the first search.
            this.supplierConsignmentGrid.DataSource = this.mySearchDataTable;
            this.FormInitialize();
        }


        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }


        // Properties
        public long[] SelectedDocKeys {
            get { 
                return this.mySelectedDocKeys;
            }
        }


        public string SelectedDocNos {
            get { 
                return this.mySelectedDocNos;
            }
        }


        // Methods
        private void SearchMaster(SearchCriteria criteria, string columnSQL) {
            // A second call during a running search is ignored rather than queued.
            if (!this.myInSearch) {
                this.myInSearch = true;
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // Year and YearMonth are left out of the column list by BuildSQLColumns, so
                // whether either is visible is passed to the command as a separate flag.
                bool showYearMonth = false;
                foreach (GridColumn column in this.supplierConsignmentGrid.GridView.Columns) {
                    if ((((column.FieldName == "Year") || (column.FieldName == "YearMonth")) && (column.VisibleIndex > -1))) {
                        showYearMonth = true;
                        break;
                    }
                }
                try {
                    this.supplierConsignmentGrid.EndEdit();
                    // The grid is detached while the command refills the table, and the finally
                    // block always rebinds it, even when the search fails.
                    this.supplierConsignmentGrid.DataSource = null;
                    this.mySupplierConsignmentCmd.SearchMaster(criteria, columnSQL, this.mySearchDataTable, "Tick", showYearMonth);
                } catch (AppException exception) {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    // On an AppException the method returns after the finally block, so the Tick
                    // column step, the script hook and the button enabling are all skipped.
                    return;
                } finally {
                    this.supplierConsignmentGrid.DataSource = this.mySearchDataTable;
                    Cursor.Current = current;
                    this.myInSearch = false;
                }
                // Ensures the grid's tick column has data. The column is added only when the
                // loaded table lacks it, and existing rows are set to false explicitly.
                if (this.mySearchDataTable.Columns.IndexOf("Tick") < 0) {
                    DataColumn column2 = new DataColumn();
                    column2.DataType = typeof(bool);
                    column2.DefaultValue = false;
                    column2.AllowDBNull = true;
                    column2.Caption = "Tick";
                    column2.ColumnName = "Tick";
                    this.mySearchDataTable.Columns.Add(column2);
                    this.mySearchDataTable.BeginLoadData();
                    try {
                        foreach (DataRow row in this.mySearchDataTable.Rows) {
                            row["Tick"] = false;
                        }
                        // Marks the rows unchanged so the tick fill does not leave them as
                        // modified.
                        this.mySearchDataTable.AcceptChanges();
                    } finally {
                        this.mySearchDataTable.EndLoadData();
                    }
                }
                FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, this.mySearchDataTable);
                // Runs after the Tick column exists, so scripts can rely on it being present.
                this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
                // Enables the action buttons only after a search has completed without an
                // AppException.
                this.sbtnEdit.Enabled = true;
                this.sbtnView.Enabled = true;
                this.sbtnDelete.Enabled = true;
            }
        }


        /// <summary>
        /// Builds a simple criteria object from the keyword box. The same keyword text is copied
        /// into every checked field, and unchecked fields are left unset. For example, with only
        /// Description and DocNo checked and keyword "abc", only those two criteria get "abc".
        /// allColumns widens the fetched column list.
        /// </summary>
        private void Search(bool allColumns) {
            if (!this.myInSearch) {
                SupplierConsignmentCriteria criteria = new SupplierConsignmentCriteria();
                criteria.MatchAll = false;
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                if (this.checkEditDescription.Checked) {
                    criteria.Description = this.textEditKeyWord.Text;
                }
                if (this.checkEditSANo.Checked) {
                    criteria.DocNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocDate.Checked) {
                    criteria.DocDate = this.textEditKeyWord.Text;
                }
                if (this.checkEditRefDocNo.Checked) {
                    criteria.RefDocNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditCreditorName.Checked) {
                    criteria.CreditorName = this.textEditKeyWord.Text;
                }
                this.SearchMaster(criteria, this.BuildSQLColumns(allColumns));
            }
        }


        // Event handlers
        private void sbtnSearch_Click(object sender, EventArgs e) {
            this.Search(false);
            // Moves focus to the grid so the user can tick results straight after the search.
            this.supplierConsignmentGrid.Focus();
        }
        

        private void btnAdvSearch_Click(object sender, EventArgs e) {
            if (this.myCriteria == null) {
                this.myCriteria = new AdvancedSupplierConsignmentCriteria(this.myDBSetting);
            }
            // Keeps the advanced criteria and the result control in sync in both directions,
            // before the dialog and again after OK.
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch search = new FormAdvancedSearch(this.myCriteria, this.myDBSetting)) {
                if (search.ShowDialog(this) == DialogResult.OK) {
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    this.SearchMaster(this.myCriteria, this.BuildSQLColumns(false));
                }
            }
        }


        /// <summary>
        /// Resets the keyword and restores the default field set, which leaves only the reference
        /// number unchecked.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e) {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
            this.checkEditCreditorName.Checked = true;
        }


        /// <summary>
        /// Builds the SELECT column list from the grid layout and always starts with A.DocKey. A
        /// column is included if it is visible, or, when allColumns is true, if it may appear in
        /// the customization form. Empty field names and Tick, Year and YearMonth are skipped. For
        /// example, visible columns DocNo, Tick and DocDate give "A.DocKey, A.DocNo, A.DocDate".
        /// </summary>
        private string BuildSQLColumns(bool allColumns) {
            StringBuilder builder = new StringBuilder();
            builder.Append("A.DocKey");
            foreach (GridColumn column in this.supplierConsignmentGrid.GridView.Columns.View.Columns) {
                if ((column.VisibleIndex > -1) || (allColumns && column.OptionsColumn.ShowInCustomizationForm)) {
                    if (((((column.FieldName != null) && (column.FieldName.Length != 0)) && ((column.FieldName != "Tick") && (column.FieldName != "Year"))) && ((column.FieldName != "YearMonth"))))
                        builder.Append(", A." + column.FieldName);
                }
            }
            return builder.ToString().Trim();
        }


        /// <summary>
        /// Raised by the grid's ReloadAllColumnsEvent; searches again fetching every customizable
        /// column, so newly shown columns have data.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e) {
            this.Search(true);
        }


        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e) {
            if (!(e.Value == null)) {
                if (e.Value.ToString() == "T") {
                    e.Value = Localizer.GetString(SupplierConsignmentStringId.Cancelled, new object[0]);
                } else {
                    e.Value = "";
                }
            }
        }


        /// <summary>
        /// Turns ticked rows into the selection fields. It commits pending grid edits first so a
        /// tick just clicked is counted. With no ticks it shows a message, sets DialogResult to
        /// None so the form stays open, and returns false. Two ticked rows with DocNo A1 and A2
        /// give keys [k1, k2] and "'A1', 'A2'".
        /// </summary>
        private bool CheckSelection() {
            this.supplierConsignmentGrid.EndEdit();
            DataRow[] rowArray = this.mySearchDataTable.Select("Tick = True");
            if (rowArray.Length == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected, new object[0]));
                this.DialogResult = DialogResult.None;
                return false;
            }
            int index = 0;
            this.mySelectedDocKeys = new long[rowArray.Length];
            this.mySelectedDocNos = "";
            foreach (DataRow row in rowArray) {
                this.mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (this.mySelectedDocNos.Length != 0) {
                    this.mySelectedDocNos = this.mySelectedDocNos + ", ";
                }
                this.mySelectedDocNos = this.mySelectedDocNos + "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }


        /// <summary>
        /// Deletes each key through the command, then removes its row from the result table if
        /// found. One failure stops the loop: keys deleted before it stay deleted, the count
        /// message is not shown and false is returned, so the caller keeps the form open.
        /// </summary>
        private bool Delete(long[] docKeyList) {
            bool flag = false;
            try {
                foreach (long key in docKeyList) {
                    this.mySupplierConsignmentCmd.Delete(key);
                    // Rows.Find looks up by the table's primary key, so it depends on the key set
                    // when the table was filled.
                    DataRow row = this.mySearchDataTable.Rows.Find(key);
                    if (row != null)
                        row.Delete();
                }
                flag = true;
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ShowMessage_TotalRecordHasDeleted, new object[] { docKeyList.Length.ToString() }));
            } catch (DBConcurrencyException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_OperationAborted, new object[0]));
            } catch (AppException exception) {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
            return flag;
        }


        /// <summary>
        /// Opens an entry form for each key in turn. An AppException on one key shows its message,
        /// makes the result false and moves on to the next key. A missing record shows a message
        /// but leaves the result true.
        /// </summary>
        private bool Edit(long[] docKeyList) {
            bool flag = true;
            foreach (long key in docKeyList) {
                try {
                    SupplierConsignment entity = mySupplierConsignmentCmd.Edit(key);
                    if (entity == null) {
                        AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotExist, new object[0]));
                    } else {
                        FormSupplierConsignmentCmd.StartEntryForm(entity, this.myDBSetting);
                    }
                } catch (AppException exception) {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    flag = false;
                }
            }
            return flag;
        }


        /// <summary>
        /// Same flow as Edit but loads each document through the command's View call; the result is
        /// false only if some key threw an AppException.
        /// </summary>
        private bool View(long[] docKeyList) {
            bool flag = true;
            foreach (long key in docKeyList) {
                try {
                    SupplierConsignment entity = this.mySupplierConsignmentCmd.View(key);
                    if (entity == null) {
                        AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotExist, new object[0]));
                    } else {
                        FormSupplierConsignmentCmd.StartEntryForm(entity, this.myDBSetting);
                    }
                } catch (AppException exception) {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    flag = false;
                }
            }
            return flag;
        }


        private void sbtnEdit_Click(object sender, EventArgs e) {
            // Requires the edit right first, then a non-empty tick selection.
            if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_EDIT", this)) {
                if (this.CheckSelection()) {
                    // When the printed-document rule is on, any selected document with a print
                    // count above zero needs the extra printed-edit right. One refusal aborts the
                    // whole action.
                    if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                        foreach (long key in this.mySelectedDocKeys) {
                            if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "SupplierCSGN", key) > 0) && !this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PrintedDocumentMenuNameEdit, new object[0]))) {
                                return;
                            }
                        }
                    }
                    // Confirmation is asked only for more than one document. The form closes only
                    // if every document opened without an AppException.
                    if (((this.mySelectedDocKeys.Length <= 1) || AppMessage.ShowConfirmMessage(Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_EditfollowingConsignment, new object[] { this.mySelectedDocNos }))) && this.Edit(this.mySelectedDocKeys)) {
                        base.Close();
                    }
                }
            }
        }


        private void sbtnView_Click(object sender, EventArgs e) {
            if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_VIEW", this)) {
                // Same pattern as edit, without the printed-document check: view right, selection,
                // confirmation for more than one document, then close if View returned true.
                if (this.CheckSelection() && (((this.mySelectedDocKeys.Length <= 1) || AppMessage.ShowConfirmMessage(Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_ViewfollowingConsignment, new object[] { this.mySelectedDocNos }))) && this.View(this.mySelectedDocKeys))) {
                    base.Close();
                }
            }
        }


        private void sbtnDelete_Click(object sender, EventArgs e) {
            // Unlike edit and view, delete always asks for confirmation, even for a single
            // document.
            if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DELETE", this) && this.CheckSelection()) {
                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                    foreach (long num in this.mySelectedDocKeys) {
                        // One printed document without the printed-delete right stops the delete
                        // of the whole selection.
                        if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "SupplierCSGN", num) > 0) && !this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.PrintedDocumentMenuNameDelete, new object[0]))) {
                            return;
                        }
                    }
                }
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_DeletefollowingConsignment, new object[] { this.mySelectedDocNos })) && this.Delete(this.mySelectedDocKeys)) {
                    base.Close();
                }
            }
        }


        private void sbtnClose_Click(object sender, EventArgs e) {
            base.Close();
        }


        /// <summary>
        /// Multi-selecting rows ticks them. A selection of exactly one row ticks nothing, and
        /// deselecting never clears a tick.
        /// </summary>
        private void gridViewSupplierConsignment_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            GridView view = (GridView)sender;
            int[] selectedRows = view.GetSelectedRows();
            if (((selectedRows != null) && (selectedRows.Length != 0)) && (selectedRows.Length != 1)) {
                for (int i = 0; i < selectedRows.Length; i++) {
                    DataRow dataRow = view.GetDataRow(selectedRows[i]);
                    if (dataRow != null) {
                        dataRow["Tick"] = true;
                    }
                }
            }
        }


        /// <summary>
        /// Receives keys first because KeyPreview is on. F2 clicks Edit, F12 clicks View, F3
        /// focuses and selects the keyword box, and Delete clicks Delete. The buttons are clicked
        /// only while enabled.
        /// </summary>
        private void FormSupplierConsignmentFind_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                if (this.sbtnEdit.Enabled) {
                    this.sbtnEdit.PerformClick();
                }
                e.Handled = true;
            } else if (e.KeyCode == Keys.F12) {
                if (this.sbtnView.Enabled) {
                    this.sbtnView.PerformClick();
                }
                e.Handled = true;
            } else if (e.KeyCode == Keys.Delete) {
                // Walks up the parents of the active control. control ends up null, and Delete
                // acts, only when neither the focused control nor any of its ancestors is the
                // keyword box, so typing Delete in that box edits its text.
                Control control = this.ActiveControl;
                if ((control != null) && (control != this.textEditKeyWord)) {
                    while (((control = control.Parent) != null) && (control != this.textEditKeyWord)) {
                    }
                }
                if (control == null) {
                    if (this.sbtnDelete.Enabled) {
                        this.sbtnDelete.PerformClick();
                    }
                    e.Handled = true;
                }
            } else if (e.KeyCode == Keys.F3) {
                this.textEditKeyWord.SelectAll();
                this.textEditKeyWord.Focus();
                e.Handled = true;
            }
        }


        private void sbtnEditSupplierConsignmentData_Click(object sender, EventArgs e) {
            // Opens the master-data editor for the ticked documents on a ThreadForm, passing the
            // command and an info table built from the selected keys. The type array matches the
            // constructor argument types, and this find form stays open.
            if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this) && this.CheckSelection()) {
                try {
                    DataTable infoTable = this.mySupplierConsignmentCmd.GetDocumentInfoTable(this.mySelectedDocKeys);
                    CYDETOR.Application.ThreadForm form = new CYDETOR.Application.ThreadForm(
                         typeof(FormEditSupplierConsignmentData).AssemblyQualifiedName, 
                         new System.Type[] { this.mySupplierConsignmentCmd.GetType(), infoTable.GetType() }, 
                         new object[] { this.mySupplierConsignmentCmd, infoTable }
                         );
                    form.Show();
                } catch (AppException exception) {
                    AppMessage.ShowErrorMessage(exception.Message);
                }
            }
        }


        /// <summary>
        /// Saves the keyword checkbox states on every Dispose call, before components are released,
        /// so the constructor can restore them next time.
        /// </summary>
        protected override void Dispose(bool disposing) {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(new SupplierConsignmentFindCriteria {
                Description = this.checkEditDescription.Checked,
                DocNo = this.checkEditSANo.Checked,
                DocDate = this.checkEditDocDate.Checked,
                RefDocNo = this.checkEditRefDocNo.Checked,
                CreditorName = this.checkEditCreditorName.Checked
            }, "SupplierConsignmentFind.setting");

            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region InitializeComponent()
        /// <summary>
        /// Designer layout: creates the controls, applies localized resources and wires the
        /// handlers. AcceptButton makes Enter run a simple search, CancelButton and the close
        /// button's Cancel result make Escape close the form, and the grid's ReloadAllColumnsEvent
        /// is routed to ReloadAllColumns.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormSupplierConsignmentFind));
            this.panel1 = new PanelControl();
            this.btnAdvSearch = new SimpleButton();
            this.groupBox1 = new GroupControl();
            this.checkEditCreditorName = new CheckEdit();
            this.checkEditSANo = new CheckEdit();
            this.checkEditDescription = new CheckEdit();
            this.checkEditDocDate = new CheckEdit();
            this.checkEditRefDocNo = new CheckEdit();
            this.sbtnClear = new SimpleButton();
            this.sbtnSearch = new SimpleButton();
            this.textEditKeyWord = new TextEdit();
            this.labelKeyWord = new Label();
            this.panel3 = new PanelControl();
            this.sbtnEditSupplierConsignmentData = new SimpleButton();
            this.sbtnView = new SimpleButton();
            this.sbtnEdit = new SimpleButton();
            this.sbtnClose = new SimpleButton();
            this.sbtnDelete = new SimpleButton();
            this.ucSearchResult1 = new UCSearchResult();
            this.supplierConsignmentGrid = new SupplierConsignmentGrid();
            ((ISupportInitialize) this.panel1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.groupBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.checkEditCreditorName.Properties).BeginInit();
            ((ISupportInitialize) this.checkEditSANo.Properties).BeginInit();
            ((ISupportInitialize) this.checkEditDescription.Properties).BeginInit();
            ((ISupportInitialize) this.checkEditDocDate.Properties).BeginInit();
            ((ISupportInitialize) this.checkEditRefDocNo.Properties).BeginInit();
            ((ISupportInitialize) this.textEditKeyWord.Properties).BeginInit();
            ((ISupportInitialize) this.panel3).BeginInit();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Name = "panel1";
            manager.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new EventHandler(this.btnAdvSearch_Click);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditCreditorName);
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
            this.groupBox1.Name = "groupBox1";
            manager.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
            this.checkEditCreditorName.Name = "checkEditCreditorName";
            this.checkEditCreditorName.Properties.AccessibleDescription = manager.GetString("checkEditCreditorName.Properties.AccessibleDescription");
            this.checkEditCreditorName.Properties.AccessibleName = manager.GetString("checkEditCreditorName.Properties.AccessibleName");
            this.checkEditCreditorName.Properties.AutoHeight = (bool) manager.GetObject("checkEditCreditorName.Properties.AutoHeight");
            this.checkEditCreditorName.Properties.Caption = manager.GetString("checkEditCreditorName.Properties.Caption");
            this.checkEditCreditorName.Properties.DisplayValueChecked = manager.GetString("checkEditCreditorName.Properties.DisplayValueChecked");
            this.checkEditCreditorName.Properties.DisplayValueGrayed = manager.GetString("checkEditCreditorName.Properties.DisplayValueGrayed");
            this.checkEditCreditorName.Properties.DisplayValueUnchecked = manager.GetString("checkEditCreditorName.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.checkEditSANo, "checkEditSANo");
            this.checkEditSANo.Name = "checkEditSANo";
            this.checkEditSANo.Properties.AccessibleDescription = manager.GetString("checkEditSANo.Properties.AccessibleDescription");
            this.checkEditSANo.Properties.AccessibleName = manager.GetString("checkEditSANo.Properties.AccessibleName");
            this.checkEditSANo.Properties.AutoHeight = (bool) manager.GetObject("checkEditSANo.Properties.AutoHeight");
            this.checkEditSANo.Properties.Caption = manager.GetString("checkEditSANo.Properties.Caption");
            this.checkEditSANo.Properties.DisplayValueChecked = manager.GetString("checkEditSANo.Properties.DisplayValueChecked");
            this.checkEditSANo.Properties.DisplayValueGrayed = manager.GetString("checkEditSANo.Properties.DisplayValueGrayed");
            this.checkEditSANo.Properties.DisplayValueUnchecked = manager.GetString("checkEditSANo.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = manager.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = manager.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = (bool) manager.GetObject("checkEditDescription.Properties.AutoHeight");
            this.checkEditDescription.Properties.Caption = manager.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = manager.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = manager.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = manager.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = manager.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = manager.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = (bool) manager.GetObject("checkEditDocDate.Properties.AutoHeight");
            this.checkEditDocDate.Properties.Caption = manager.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = manager.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = manager.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = manager.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
            this.checkEditRefDocNo.Name = "checkEditRefDocNo";
            this.checkEditRefDocNo.Properties.AccessibleDescription = manager.GetString("checkEditRefDocNo.Properties.AccessibleDescription");
            this.checkEditRefDocNo.Properties.AccessibleName = manager.GetString("checkEditRefDocNo.Properties.AccessibleName");
            this.checkEditRefDocNo.Properties.AutoHeight = (bool) manager.GetObject("checkEditRefDocNo.Properties.AutoHeight");
            this.checkEditRefDocNo.Properties.Caption = manager.GetString("checkEditRefDocNo.Properties.Caption");
            this.checkEditRefDocNo.Properties.DisplayValueChecked = manager.GetString("checkEditRefDocNo.Properties.DisplayValueChecked");
            this.checkEditRefDocNo.Properties.DisplayValueGrayed = manager.GetString("checkEditRefDocNo.Properties.DisplayValueGrayed");
            this.checkEditRefDocNo.Properties.DisplayValueUnchecked = manager.GetString("checkEditRefDocNo.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new EventHandler(this.sbtnClear_Click);
            manager.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new EventHandler(this.sbtnSearch_Click);
            manager.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = manager.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = manager.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = (bool) manager.GetObject("textEditKeyWord.Properties.AutoHeight");
            this.textEditKeyWord.Properties.Mask.AutoComplete = (AutoCompleteType) manager.GetObject("textEditKeyWord.Properties.Mask.AutoComplete");
            this.textEditKeyWord.Properties.Mask.BeepOnError = (bool) manager.GetObject("textEditKeyWord.Properties.Mask.BeepOnError");
            this.textEditKeyWord.Properties.Mask.EditMask = manager.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = (bool) manager.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank");
            this.textEditKeyWord.Properties.Mask.MaskType = (MaskType) manager.GetObject("textEditKeyWord.Properties.Mask.MaskType");
            this.textEditKeyWord.Properties.Mask.PlaceHolder = (char) manager.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder");
            this.textEditKeyWord.Properties.Mask.SaveLiteral = (bool) manager.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral");
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = (bool) manager.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders");
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = (bool) manager.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat");
            this.textEditKeyWord.Properties.NullValuePrompt = manager.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = (bool) manager.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue");
            manager.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            manager.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.sbtnEditSupplierConsignmentData);
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            this.panel3.Name = "panel3";
            manager.ApplyResources(this.sbtnEditSupplierConsignmentData, "sbtnEditSupplierConsignmentData");
            this.sbtnEditSupplierConsignmentData.Name = "sbtnEditSupplierConsignmentData";
            this.sbtnEditSupplierConsignmentData.Click += new EventHandler(this.sbtnEditSupplierConsignmentData_Click);
            manager.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new EventHandler(this.sbtnView_Click);
            manager.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new EventHandler(this.sbtnEdit_Click);
            manager.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);
            manager.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = (Color) manager.GetObject("sbtnDelete.Appearance.ForeColor");
            this.sbtnDelete.Appearance.GradientMode = (LinearGradientMode) manager.GetObject("sbtnDelete.Appearance.GradientMode");
            this.sbtnDelete.Appearance.Image = (Image) manager.GetObject("sbtnDelete.Appearance.Image");
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new EventHandler(this.sbtnDelete_Click);
            manager.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = (Color) manager.GetObject("ucSearchResult1.Appearance.BackColor");
            this.ucSearchResult1.Appearance.BackColor2 = (Color) manager.GetObject("ucSearchResult1.Appearance.BackColor2");
            this.ucSearchResult1.Appearance.GradientMode = (LinearGradientMode) manager.GetObject("ucSearchResult1.Appearance.GradientMode");
            this.ucSearchResult1.Appearance.Image = (Image) manager.GetObject("ucSearchResult1.Appearance.Image");
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            manager.ApplyResources(this.supplierConsignmentGrid, "supplierConsignmentGrid");
            this.supplierConsignmentGrid.Name = "supplierConsignmentGrid";
            this.supplierConsignmentGrid.ShowTickColumn = true;
            this.supplierConsignmentGrid.ReloadAllColumnsEvent += new EventHandler(this.ReloadAllColumns);
            base.AcceptButton = this.sbtnSearch;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.sbtnClose;
            base.Controls.Add(this.supplierConsignmentGrid);
            base.Controls.Add(this.ucSearchResult1);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.panel1);
            base.KeyPreview = true;
            base.Name = "FormSupplierConsignmentFind";
            base.ShowInTaskbar = false;
            this.KeyUp += new KeyEventHandler(this.FormSupplierConsignmentFind_KeyUp);
            ((ISupportInitialize) this.panel1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.groupBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.checkEditCreditorName.Properties).EndInit();
            ((ISupportInitialize) this.checkEditSANo.Properties).EndInit();
            ((ISupportInitialize) this.checkEditDescription.Properties).EndInit();
            ((ISupportInitialize) this.checkEditDocDate.Properties).EndInit();
            ((ISupportInitialize) this.checkEditRefDocNo.Properties).EndInit();
            ((ISupportInitialize) this.textEditKeyWord.Properties).EndInit();
            ((ISupportInitialize) this.panel3).EndInit();
            this.panel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        #endregion
    }
}
