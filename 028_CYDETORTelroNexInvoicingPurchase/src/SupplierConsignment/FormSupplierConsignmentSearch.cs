/*
 * Runs a search dialog over supplier consignment documents: the user searches by keyword or by
 * advanced criteria, ticks rows in a grid and confirms, and the caller then reads the ticked
 * document keys. The constructor restores the keyword checkbox choices from a user setting, binds
 * the grid to one DataTable kept for the form's life and runs the script hook OnFormInitialize.
 * Keyword and advanced searches both go through SearchMaster, which hands that same table to the
 * command, adds a Tick column when it is absent and runs OnFormLoadData. OK validates the ticks
 * and stores the selected keys, and Dispose writes the checkbox choices back under the same
 * setting name.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public partial class FormSupplierConsignmentSearch : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs Class

        /// <summary>
        /// Hands script handlers the form's filter, grid and button panels, the grid control and
        /// the DBSetting through read-only properties, so scripts can reach these controls without
        /// touching private fields.
        /// </summary>
        public class FormEventArgs
        {
            private FormSupplierConsignmentSearch myForm;

            public FormEventArgs(FormSupplierConsignmentSearch form)
            {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get { return myForm.panel1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myForm.panelControl1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get { return myForm.panel3; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.supplierConsignmentGrid.GridControl; }
            }

            public FormSupplierConsignmentSearch Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize once the constructor has built and bound the form; it adds
        /// nothing to the base class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSupplierConsignmentSearch form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each search, carrying the table the grid shows.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormSupplierConsignmentSearch form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

        #endregion
      
        private SupplierConsignmentCommand myConsignmentCmd;
        /// <summary>
        /// The one table bound to the grid; each search passes it to the command, and OK and
        /// DeleteDocKeys work on its rows.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Set only in btnOK_Click once the ticked rows pass the checks, and null before that.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedAccNos;

        /// <summary>
        /// Guards against reentry: while SearchMaster runs, any further Search or SearchMaster call
        /// returns at once.
        /// </summary>
        private bool myInSearch;

        /// <summary>
        /// Created lazily on the first advanced search and then kept, so the advanced dialog
        /// reopens with the previous criteria.
        /// </summary>
        private AdvancedSupplierConsignmentCriteria myCriteria;
        
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;
        private FilterByAgentHelper myFilterByAgentHelper;

        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        /// <summary>
        /// The order matters: the DBSetting comes from the command before the helper and script
        /// object are built from it, the grid is initialized before it gets its DataSource, and
        /// FormInitialize runs last so scripts see a complete form.
        /// </summary>
        public FormSupplierConsignmentSearch(SupplierConsignmentCommand consignmentCmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myInSearch = false;

            mySearchDataTable = new DataTable();
            myConsignmentCmd = consignmentCmd;
            myDBSetting = myConsignmentCmd.DBSetting;
            myFilterByAgentHelper = new FilterByAgentHelper(myConsignmentCmd.DBSetting);
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "SupplierConsignmentSearch");

            // When no saved setting exists, the result is null and the checkboxes keep their
            // designer defaults.
            SupplierConsignmentUICriteria searchCriteria = (SupplierConsignmentUICriteria)PersistenceUtil.LoadUserSetting("SupplierConsignmentCmd.setting");
            if (searchCriteria != null)
            {
                this.checkEditDescription.Checked = searchCriteria.Description;
                this.checkEditConsignNo.Checked = searchCriteria.DocNo;
                this.checkEditDocDate.Checked = searchCriteria.DocDate;
                this.checkEditRefDocNo.Checked = searchCriteria.RefDocNo;
                this.checkEditCreditorName.Checked = searchCriteria.CreditorName;                
            }
            this.Tag = EnterKeyMessageFilter.NoFilter; 

            supplierConsignmentGrid.Initialize(myDBSetting);
            supplierConsignmentGrid.DataSource = mySearchDataTable;

            // A double-click in the grid goes through the same validation as pressing OK.
            supplierConsignmentGrid.GridView.DoubleClick += new EventHandler(myGridView_DoubleClick);

            this.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_Records);

            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs formArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { formArgs.GetType() }, new object[] { formArgs });
        }

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedAccNos
        {
            get { return mySelectedAccNos; }
        }

        /// <summary>
        /// Because btnOK carries DialogResult.OK, the form would close after this handler; every
        /// failure path resets DialogResult to None to keep it open. Selection needs a focused row
        /// (handle 0 or more) and at least one ticked row.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits any pending checkbox edit so the Select below sees the latest tick.
            supplierConsignmentGrid.EndEdit();
            if (supplierConsignmentGrid.GridView.FocusedRowHandle >= 0)
            {
                DataRow[] foundRows = mySearchDataTable.Select("Tick = True");
                if (foundRows.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    // Compares each ticked row's CreditorCode with the first one's. With codes A,
                    // A, B the prompt appears at the third row; declining keeps the dialog open,
                    // and accepting breaks the loop, so only one prompt is ever shown.
                    string code = foundRows[0]["CreditorCode"].ToString();
                    for (int i = 1; i < foundRows.Length; i++)
                    {
                        if (!foundRows[i]["CreditorCode"].ToString().Equals(code))
                        {
                            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseCommonStringId.ConfirmMessage_CopyFromDifferentCreditorCode)))
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                            else break;
                        }
                    }

                    // The keys are gathered from mySearchDataTable using the Tick column, and only
                    // after the creditor check has passed.
                    mySelectedDocKeys = CommonFunction.GetDocKeyList("Tick", mySearchDataTable);
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                this.DialogResult = DialogResult.None;
                textEditKeyWord.Focus();
            }
        }

        /// <summary>
        /// DataRowCollection.Find needs the table to have a primary key. Keys with no matching row
        /// are skipped, and matching rows are marked deleted rather than removed outright.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow row = mySearchDataTable.Rows.Find(docKey);
                if (row != null)
                    row.Delete();
            }
        }

        /// <summary>
        /// Hides the form rather than closing it; the button's DialogResult.Cancel sets the result.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Errors from the command or the script are shown as a message and not rethrown. The
        /// finally block always rebinds the grid, restores the cursor, clears myInSearch and sorts
        /// by DocDate ascending, even after a failure.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch) return;

            myInSearch = true;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            // Set to true when a Year or YearMonth column is visible in the grid, and passed to
            // the command.
            bool groupLevelVisible = false;
            foreach (GridColumn column in supplierConsignmentGrid.GridView.Columns)
            {
                if ((column.FieldName == "Year") ||
                    (column.FieldName == "YearMonth"))
                {
                    if (column.VisibleIndex > -1)
                    {
                        groupLevelVisible = true;
                        break;
                    }
                }
            }
            try
            {
                supplierConsignmentGrid.EndEdit();
                // Detaches the grid while the command refills the table, so the grid does not
                // react to each row change.
                supplierConsignmentGrid.DataSource = null; 
                myConsignmentCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick", groupLevelVisible);
                
                // The Tick column is added only when the result lacks it, because adding a second
                // column named Tick would throw.
                if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
                {
                    AddNewColumn();
                }
                FormLoadDataEventArgs formArgs = new FormLoadDataEventArgs(this, mySearchDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formArgs.GetType() }, new object[] { formArgs });
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
            finally
            {
                supplierConsignmentGrid.DataSource = mySearchDataTable;
                Cursor.Current = oldCursor;
                myInSearch = false;
                supplierConsignmentGrid.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// MatchAll is false, so the keyword goes into every checked field and unchecked fields
        /// stay unset. If every box is unchecked, no keyword field is set at all.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (myInSearch) return;
            
            SupplierConsignmentCriteria criteria = new SupplierConsignmentCriteria();

            criteria.MatchAll = false;
            criteria.KeepSearchResult = false;

            if (this.checkEditDescription.Checked)
                criteria.Description = this.textEditKeyWord.Text;

            if (this.checkEditConsignNo.Checked)
                criteria.DocNo = this.textEditKeyWord.Text;

            if (this.checkEditDocDate.Checked)
                criteria.DocDate = this.textEditKeyWord.Text;

            if (this.checkEditRefDocNo.Checked)
                criteria.RefDocNo = this.textEditKeyWord.Text;

            if (this.checkEditCreditorName.Checked)
                criteria.CreditorName = this.textEditKeyWord.Text;

            SearchMaster(criteria, BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
           Search(false);
        }

        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new AdvancedSupplierConsignmentCriteria(myDBSetting);
            }
            myCriteria.KeepSearchResult = false;
            using (FormAdvancedSearch formSearch = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (formSearch.ShowDialog(this) == DialogResult.OK)
                {
                    SearchMaster(myCriteria, BuildSQLColumns(false));
                }
            }
        }

        private void sbtnClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditConsignNo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
            this.checkEditCreditorName.Checked = true;
        }

        /// <summary>
        /// DocKey and CreditorCode always come first because OK and DeleteDocKeys rely on them. For
        /// example, visible columns DocNo, Tick and Year give "A.DocKey,A.CreditorCode, A.DocNo".
        /// With allColumns, hidden columns listed in the customization form are added too.
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string columns = "A.DocKey,A.CreditorCode";
            foreach (GridColumn column in supplierConsignmentGrid.GridView.Columns.View.Columns)
            {
                if ((column.VisibleIndex > -1) || (allColumns && column.OptionsColumn.ShowInCustomizationForm))
                {
                    // Tick, Year and YearMonth are left out, along with columns that have no field
                    // name.
                    if ((column.FieldName != null) && (column.FieldName.Length > 0) && (column.FieldName != "Tick") && (column.FieldName != "Year") && (column.FieldName != "YearMonth"))
                        columns += ", A." + column.FieldName;
                }
            }
            columns = columns.Trim();
            return columns;
        }

        /// <summary>
        /// Repeats the keyword search, asking for every customizable column rather than only the
        /// visible ones.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        private void FormConsignmentSearch_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// PerformClick sends the double-click through btnOK_Click, including its DialogResult
        /// handling.
        /// </summary>
        private void myGridView_DoubleClick(object sender, EventArgs e)
        {
            this.btnOK.PerformClick();
        }

        /// <summary>
        /// The column defaults to false so rows start unticked, and it allows nulls.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = typeof(System.Boolean);
            newColumn.AllowDBNull = true; 
            newColumn.Caption = "Check";
            newColumn.ColumnName = "Tick";
            newColumn.DefaultValue = false;
            mySearchDataTable.Columns.Add(newColumn);
        }

        /// <summary>
        /// The checkbox choices are saved on each call, before components are released, so the next
        /// constructor can restore them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SupplierConsignmentUICriteria saveCriteria = new SupplierConsignmentUICriteria();
            saveCriteria.Description = checkEditDescription.Checked;
            saveCriteria.DocNo = this.checkEditConsignNo.Checked;
            saveCriteria.DocDate = checkEditDocDate.Checked;
            saveCriteria.RefDocNo = checkEditRefDocNo.Checked;
            saveCriteria.CreditorName = checkEditCreditorName.Checked;

            PersistenceUtil.SaveUserSetting(saveCriteria, "SupplierConsignmentCmd.setting");
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
