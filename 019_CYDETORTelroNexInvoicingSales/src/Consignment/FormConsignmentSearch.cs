/*
 * Searches consignment documents and returns the keys of the rows the user ticks. The keyword
 * search copies one text box into each field whose checkbox is on. The advanced search reuses one
 * AdvancedConsignmentCriteria through FormAdvancedSearch. Both paths end in SearchMaster, which
 * fills the shared mySearchDataTable through ConsignmentCommand, adds a boolean Tick column if it
 * is missing, and runs the OnFormLoadData script hook. OK gathers the ticked keys into
 * SelectedDocKeys. The checkbox choices are loaded in the constructor and saved in Dispose under
 * the key "ConsignmentCmd.setting".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Scripting;

#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class FormConsignmentSearch : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private ConsignmentGrid consignmentGrid;
        private DevExpress.XtraEditors.CheckEdit checkEditConsignNo;
        private DevExpress.XtraEditors.CheckEdit checkEditDebtorName;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;
        private ConsignmentCommand myConsignmentCmd;
        /// <summary>
        /// One table is created in the constructor and kept for the form's life. It is passed to
        /// every search, bound to the grid and exposed as SearchDataTable, so callers and scripts
        /// all see the same object.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Stays null until OK succeeds with at least one ticked row.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedAccNos;
        /// <summary>
        /// Re-entrancy guard: Search and SearchMaster return at once while it is true, so a second
        /// search cannot start before the first ends.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then kept, so a later advanced search opens
        /// with the earlier criteria.
        /// </summary>
        private AdvancedConsignmentCriteria myCriteria;
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;

        protected override void Dispose(bool disposing)
        {
            // Saves the checkbox state under the same key the constructor loads, so the next
            // search form opens with the same fields ticked.
            PersistenceUtil.SaveUserSetting(new ConsignmentUICriteria() {
                    Description = this.checkEditDescription.Checked,
                    DocNo = this.checkEditConsignNo.Checked,
                    DocDate = this.checkEditDocDate.Checked,
                    RefDocNo = this.checkEditRefDocNo.Checked,
                    DebtorName = this.checkEditDebtorName.Checked }, "ConsignmentCmd.setting");
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the events. AcceptButton is sbtnSearch, so Enter runs a
        /// keyword search. btnOK carries DialogResult.OK, which btnOK_Click resets to None to keep
        /// the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConsignmentSearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditDebtorName = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditConsignNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.consignmentGrid = new ConsignmentGrid();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConsignNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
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
            this.groupBox1.Controls.Add(this.checkEditDebtorName);
            this.groupBox1.Controls.Add(this.checkEditConsignNo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditDebtorName
            // 
            resources.ApplyResources(this.checkEditDebtorName, "checkEditDebtorName");
            this.checkEditDebtorName.Name = "checkEditDebtorName";
            this.checkEditDebtorName.Properties.AccessibleDescription = resources.GetString("checkEditDebtorName.Properties.AccessibleDescription");
            this.checkEditDebtorName.Properties.AccessibleName = resources.GetString("checkEditDebtorName.Properties.AccessibleName");
            this.checkEditDebtorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorName.Properties.AutoHeight")));
            this.checkEditDebtorName.Properties.Caption = resources.GetString("checkEditDebtorName.Properties.Caption");
            this.checkEditDebtorName.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueChecked");
            this.checkEditDebtorName.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorName.Properties.DisplayValueGrayed");
            this.checkEditDebtorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueUnchecked");
            // 
            // checkEditConsignNo
            // 
            resources.ApplyResources(this.checkEditConsignNo, "checkEditConsignNo");
            this.checkEditConsignNo.Name = "checkEditConsignNo";
            this.checkEditConsignNo.Properties.AccessibleDescription = resources.GetString("checkEditConsignNo.Properties.AccessibleDescription");
            this.checkEditConsignNo.Properties.AccessibleName = resources.GetString("checkEditConsignNo.Properties.AccessibleName");
            this.checkEditConsignNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditConsignNo.Properties.AutoHeight")));
            this.checkEditConsignNo.Properties.Caption = resources.GetString("checkEditConsignNo.Properties.Caption");
            this.checkEditConsignNo.Properties.DisplayValueChecked = resources.GetString("checkEditConsignNo.Properties.DisplayValueChecked");
            this.checkEditConsignNo.Properties.DisplayValueGrayed = resources.GetString("checkEditConsignNo.Properties.DisplayValueGrayed");
            this.checkEditConsignNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditConsignNo.Properties.DisplayValueUnchecked");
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
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Name = "panel3";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.consignmentGrid);
            this.panelControl1.Name = "panelControl1";
            // 
            // consignmentGrid
            // 
            resources.ApplyResources(this.consignmentGrid, "consignmentGrid");
            this.consignmentGrid.Name = "consignmentGrid";
            this.consignmentGrid.ShowTickColumn = true;
            this.consignmentGrid.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            // 
            // FormConsignmentSearch
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FormConsignmentSearch";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormConsignmentSearch_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConsignNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Event Args
        /// <summary>
        /// Passed to script methods so they can reach the form's panels, grid and database setting,
        /// which are otherwise private.
        /// </summary>
        public class FormEventArgs
        {
            private FormConsignmentSearch myForm;

            public FormEventArgs(FormConsignmentSearch form)
            {
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get { return this.myForm.panel1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return this.myForm.panelControl1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get { return this.myForm.panel3; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myForm.consignmentGrid.GridControl; }
            }

            public FormConsignmentSearch Form
            {
                get { return this.myForm; }
            }

            public DBSetting DBSetting
            {
                get { return this.myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormConsignmentSearch form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Given to the OnFormLoadData hook after each search, with the table that was just filled.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormConsignmentSearch form, DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return this.myGridDataTable; }
            }
        }
        #endregion

        public DataTable SearchDataTable
        {
            get { return this.mySearchDataTable; }
        }

        public long[] SelectedDocKeys
        {
            get { return this.mySelectedDocKeys; }
        }

        public string SelectedAccNos
        {
            get { return this.mySelectedAccNos; }
        }

        /// <summary>
        /// The order matters here. The script object must exist before FormInitialize at the end,
        /// and the grid is initialized with the database setting before the table is bound to it.
        /// </summary>
        public FormConsignmentSearch(ConsignmentCommand consignmentCmd)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myInSearch = false;
            this.mySearchDataTable = new DataTable();
            this.myConsignmentCmd = consignmentCmd;

            this.myDBSetting = consignmentCmd.DBSetting;
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "ConsignmentSearch");

            // Null when no setting has been saved yet; the designer defaults for the checkboxes
            // then stay in place.
            ConsignmentUICriteria persist = (ConsignmentUICriteria)PersistenceUtil.LoadUserSetting("ConsignmentCmd.setting");
            if (persist != null)
            {
                this.checkEditDescription.Checked = persist.Description;
                this.checkEditConsignNo.Checked = persist.DocNo;
                this.checkEditDocDate.Checked = persist.DocDate;
                this.checkEditRefDocNo.Checked = persist.RefDocNo;
                this.checkEditDebtorName.Checked = persist.DebtorName;
            }

            // Disable enter key filter
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            this.consignmentGrid.Initialize(this.myDBSetting);
            this.consignmentGrid.DataSource = this.mySearchDataTable;

            // A double-click on a row acts like pressing OK.
            this.consignmentGrid.GridView.DoubleClick += myGridView_DoubleClick;

            this.Text = Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_Records);

            // Runs last, so the script sees a fully built and bound form.
            this.FormInitialize();
        }

        private void FormInitialize()
        {
            var args = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Rows.Find searches by primary key, so the table needs one, or DataTable throws. Keys
        /// with no matching row are skipped. Delete marks a row as deleted, which removes it from
        /// the grid's default view.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow drow = this.mySearchDataTable.Rows.Find(docKey);
                if (drow != null)
                {
                    drow.Delete();
                }
            }
        }

        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (this.myInSearch)
            {
                return;
            }
            this.myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            bool bSearchWithYearMonth = false;

            // Looks for a visible Year or YearMonth column. BuildSQLColumns leaves these out of
            // the column list, so this flag is what asks the command for them.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.consignmentGrid.GridView.Columns)
            {
                if (column.FieldName == "Year" || column.FieldName == "YearMonth")
                {
                    if (column.VisibleIndex > -1)
                    {
                        bSearchWithYearMonth = true;
                        break;
                    }
                }
            }

            try
            {
                this.consignmentGrid.EndEdit();

                // Unbinds the grid while the command fills the table; finally rebinds it whether
                // or not the fill failed.
                this.consignmentGrid.DataSource = null;

                this.myConsignmentCmd.SearchMaster(criteria, columnSQL, this.mySearchDataTable, "Tick", bSearchWithYearMonth);

                // Adds Tick only if the fill did not create it. On later searches the table
                // usually has it already, so AddNewColumn is not run twice.
                if (this.mySearchDataTable.Columns.IndexOf("Tick") < 0)
                {
                    AddNewColumn();
                }

                var args = new FormLoadDataEventArgs(this, this.mySearchDataTable);
                this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
            }
            catch (Exception e)
            {
                // Errors are shown, not rethrown. Finally still restores the cursor, the binding
                // and the guard flag, so the form stays usable.
                CYDETOR.Application.AppMessage.ShowErrorMessage(e.Message);
            }
            finally
            {
                this.consignmentGrid.DataSource = this.mySearchDataTable;

                Cursor.Current = oldCursor;
                this.myInSearch = false;

                // Default order by DocDate
                this.consignmentGrid.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            }
        }

        /// <summary>
        /// Builds one criteria object from the keyword box. Each checked field receives the same
        /// text. For example, "A100" with the document number and debtor name boxes on sets DocNo
        /// and DebtorName to "A100" and leaves the other fields unset.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (this.myInSearch)
            {
                return;
            }

            var criteria = new ConsignmentCriteria();
            criteria.MatchAll = false;
            criteria.KeepSearchResult = false;

            if (this.checkEditDescription.Checked)
            {
                criteria.Description = this.textEditKeyWord.Text;
            }
            if (this.checkEditConsignNo.Checked)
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
            if (this.checkEditDebtorName.Checked)
            {
                criteria.DebtorName = this.textEditKeyWord.Text;
            }

            // allColumns is true only when the grid asks to reload every column.
            this.SearchMaster(criteria, this.BuildSQLColumns(allColumns));
        }

        /// <summary>
        /// Keeps the dialog open by setting DialogResult to None when nothing is focused or nothing
        /// is ticked. Without a focused row handle of 0 or more, it reports no selection and does
        /// not look at the ticks.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.consignmentGrid.EndEdit();

            if (this.consignmentGrid.GridView.FocusedRowHandle >= 0)
            {
                DataRow[] dRows = this.mySearchDataTable.Select("Tick = True");
                if (dRows.Length > 0)
                {
                    string debtCode = dRows[0]["DebtorCode"].ToString();
                    // Compares each ticked row's debtor code with the first one. For ticked
                    // debtors X, X, Y, the prompt comes up once, at index 2. Yes accepts the whole
                    // mixed selection; No cancels the close.
                    for (int index = 1; index < dRows.Length; index++)
                    {
                        if (!dRows[index]["DebtorCode"].ToString().Equals(debtCode))
                        {
                            if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localization.Localizer.GetString(SalesCommonStringId.ConfirmMessage_CopyFromDifferentDebtorCode)))
                            {
                                break;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }

                    // Reads the keys of every row whose Tick column is set, so the result matches
                    // the rows checked above.
                    this.mySelectedDocKeys = CommonFunction.GetDocKeyList("Tick", this.mySearchDataTable);
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(ConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(ConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                this.DialogResult = DialogResult.None;
                this.textEditKeyWord.Focus();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void sbtnSearch_Click(object sender, System.EventArgs e)
        {
            this.Search(false);
        }

        /// <summary>
        /// Always clears KeepSearchResult before the dialog opens, whatever the last advanced
        /// search left there.
        /// </summary>
        private void btnAdvSearch_Click(object sender, System.EventArgs e)
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new AdvancedConsignmentCriteria(this.myDBSetting);
            }
            this.myCriteria.KeepSearchResult = false;

            using (FormAdvancedSearch frmAdvSearch = new FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (frmAdvSearch.ShowDialog(this) == DialogResult.OK)
                {
                    // The grid is refreshed only when the advanced dialog returns OK, and only the
                    // visible columns are loaded.
                    this.SearchMaster(this.myCriteria, this.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Restores the defaults: every field on except the reference document number. It does not
        /// run a search.
        /// </summary>
        private void sbtnClear_Click(object sender, System.EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditConsignNo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
            this.checkEditDebtorName.Checked = true;
        }

        private void FormConsignmentSearch_Activated(object sender, EventArgs e)
        {
        }

        void myGridView_DoubleClick(object sender, EventArgs e)
        {
            this.btnOK.PerformClick();
        }

        #region "Private Method"
        /// <summary>
        /// Builds the column list for the query. DocKey and DebtorCode always come first because
        /// DeleteDocKeys, GetDocKeyList and btnOK_Click rely on them. For example, visible columns
        /// Tick, DocNo and DocDate give "A.DocKey, A.DebtorCode, A.DocNo, A.DocDate".
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string SQLColumns = " A.DocKey, A.DebtorCode";
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.consignmentGrid.GridView.Columns.View.Columns)
            {
                // With allColumns, hidden columns that the user may pick from the customization
                // form are loaded as well, so they already hold data when shown.
                if (column.VisibleIndex > -1 || (allColumns && column.OptionsColumn.ShowInCustomizationForm))
                {
                    // Skips Tick, Year and YearMonth, and columns with no field name, because they
                    // are not read as "A." columns. Year and YearMonth are asked for through the
                    // flag in SearchMaster.
                    if (column.FieldName != null && 
                        column.FieldName.Length > 0 &&
                        column.FieldName != "Tick" &&
                        column.FieldName != "Year" &&
                        column.FieldName != "YearMonth") 
                    {
                        SQLColumns = SQLColumns + ", A." + column.FieldName;
                    }
                }
            }
            // Removes the leading space of the first column name.
            SQLColumns = SQLColumns.Trim();

            return SQLColumns;
        }

        /// <summary>
        /// Raised by the grid; it reruns the keyword search with every selectable column.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            this.Search(true);
        }

        /// <summary>
        /// Tick is nullable and defaults to false, so new rows start unticked. The name must stay
        /// "Tick", as btnOK_Click selects on "Tick = True" and GetDocKeyList reads the same column.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn dcol = new DataColumn();

            dcol.DataType = typeof(System.Boolean);
            dcol.AllowDBNull = true;
            dcol.Caption = "Check";
            dcol.ColumnName = "Tick";
            dcol.DefaultValue = false;

            this.mySearchDataTable.Columns.Add(dcol);
        }
        #endregion
    }
}
