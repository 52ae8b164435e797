/*
 * A search dialog for stock update cost documents that returns the keys of the documents the user
 * picks. The constructor restores the three field checkboxes from a saved user setting, binds the
 * grid to one shared DataTable and runs the script hook OnFormInitialize. Dispose saves the
 * checkbox states again. Quick search and advanced search both go through SearchMaster, which
 * refills that same table through the command object, blocks re-entry with myInSearch and then
 * runs the script hook OnFormLoadData. On OK, single-select mode returns the focused row's key,
 * and multi-select mode returns every row whose Delete column is true.
 */
using System;

using System.Windows.Forms;


namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    public class FormStockUpdateCostSearch : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members
        private System.ComponentModel.IContainer components;
        private StockUpdateCostCommand myStockUpdateCostCmd;
        private System.Data.DataTable mySearchDataTable;
        /// <summary>
        /// Set only by btnOK_Click when a selection succeeds, so it stays null until OK has been
        /// accepted at least once.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Filled only in multi-select mode, as comma-separated quoted numbers; stays null after a
        /// single-select OK.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entry guard: SearchMaster sets it and clears it in its finally block, and Search also
        /// checks it before building criteria.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Created on the first advanced search and then reused, so advanced filters carry over
        /// between openings of the advanced dialog on this form.
        /// </summary>
        private AdvancedStockUpdateCostCriteria myCriteria;
        /// <summary>
        /// Decides three things: whether the tick column shows, whether the search-result buttons
        /// show, and whether OK reads the focused row or the ticked rows.
        /// </summary>
        private bool myMultiSelect = false;
        private CYDETOR.Data.DBSetting myDBSetting;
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
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditSUNo;
        private StockUpdateCostGrid stockUpdateCostGrid1;
        #endregion

        #region Properties

        public System.Data.DataTable SearchDataTable { get { return this.mySearchDataTable; } }
        /// <summary>
        /// Gives script methods access to the form's filter panel, button panel, grid and
        /// DBSetting, so a script can change layout or data through them.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockUpdateCostSearch myForm;
            public FormEventArgs(FormStockUpdateCostSearch form)
                : base()
            {
                this.myForm = form;
            }
            public DevExpress.XtraEditors.PanelControl PanelFilter { get { return this.myForm.panel1; } }
            public DevExpress.XtraEditors.PanelControl PanelButton { get { return this.myForm.panel3; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return this.myForm.stockUpdateCostGrid1.GridControl; } }
            public FormStockUpdateCostSearch Form { get { return this.myForm; } }
            public CYDETOR.Data.DBSetting DBSetting { get { return this.myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUpdateCostSearch form)
                : base(form)
            {
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            private System.Data.DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormStockUpdateCostSearch form, System.Data.DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }
            public System.Data.DataTable GridDataTable { get { return this.myGridDataTable; } }
        }
        #endregion

        #region Constructor
        public FormStockUpdateCostSearch(StockUpdateCostCommand stockUpdateCostCmd, CYDETOR.Data.DBSetting dbSetting, string caption, bool multiSelect)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.myInSearch = false;
            this.mySearchDataTable = new System.Data.DataTable();
            this.myStockUpdateCostCmd = stockUpdateCostCmd;
            this.myDBSetting = dbSetting;
            this.myMultiSelect = multiSelect;
            this.myScriptObject = Scripting.ScriptManager.CreateObject(this.myDBSetting, "StockUpdateCostSearch");

            // Null when nothing has been saved yet, and the checkboxes then keep their designer
            // values.
            StockUpdateCostUICriteria criteria = (StockUpdateCostUICriteria)PersistenceUtil.LoadUserSetting("StockUpdateCostCmd.setting");
            if (criteria != null)
            {
                checkEditDescription.Checked = criteria.Description;
                checkEditSUNo.Checked = criteria.DocNo;
                checkEditDocDate.Checked = criteria.DocDate;
            }

            this.stockUpdateCostGrid1.Initialize(this.myDBSetting);
            this.stockUpdateCostGrid1.GridView.DoubleClick += new System.EventHandler(this.gridViewStockUpdateCost_DoubleClick);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // Ties the result control to the "Delete" column, the same column SearchMaster adds
            // and btnOK_Click filters on as the tick mark.
            this.ucSearchResult1.Initialize(this.stockUpdateCostGrid1.GridView, "Delete");
            this.stockUpdateCostGrid1.DataSource = this.mySearchDataTable;
            this.ucSearchResult1.ShowButtons = this.myMultiSelect;
            // A VisibleIndex of -1 hides the tick column in single-select mode; the next step also
            // removes it from the column customization list, so users can't bring it back.
            this.stockUpdateCostGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = myMultiSelect ? 0 : -1;
            if (!this.myMultiSelect)
            {
                this.stockUpdateCostGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;
            }

            this.Text = caption;

            // ReloadAllColumns is passed as the callback, so a layout change reruns the quick
            // search with every column requested.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, stockUpdateCostGrid1.GridView, new System.EventHandler(ReloadAllColumns));

            // Runs last, so the script sees fully set-up controls and the bound grid.
            this.FormInitialize();
        }
        #endregion

        #region Extendable Methods
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion

        #region Base Methods
        public long[] SelectedDocKeys { get { return this.mySelectedDocKeys; } }
        public string SelectedDocNos { get { return this.mySelectedDocNos; } }
        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after this handler unless a failure path
        /// resets DialogResult to None.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (!this.myMultiSelect)
            {
                if (this.stockUpdateCostGrid1.GridView.FocusedRowHandle >= 0)
                {
                    System.Data.DataRow row = this.stockUpdateCostGrid1.GridView.GetDataRow(this.stockUpdateCostGrid1.GridView.FocusedRowHandle);
                    this.mySelectedDocKeys = new long[1];
                    this.mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(StockUpdateCostStringId.ShowMessage_StockUpdateCostNotSelected));
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    this.textEditKeyWord.Focus();
                }
            }
            else
            {
                // Pushes any pending grid edit, such as a tick just clicked, into the table before
                // it is queried.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockUpdateCostGrid1.GridView);
                // The Delete column exists only after a multi-select search, so before any search
                // this yields no rows and the "not selected" message shows.
                System.Data.DataRow[] drs = this.mySearchDataTable.Columns.Contains("Delete") ? this.mySearchDataTable.Select("Delete = True") : new System.Data.DataRow[0];
                if (drs.Length == 0)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(StockUpdateCostStringId.ShowMessage_StockUpdateCostNotSelected));
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                int i = 0;
                this.mySelectedDocKeys = new long[drs.Length];
                this.mySelectedDocNos = "";
                foreach (System.Data.DataRow dr in drs)
                {
                    this.mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    // Two ticked rows with DocNo X1 and X2 give "'X1', 'X2'".
                    if (this.mySelectedDocNos.Length != 0) this.mySelectedDocNos += ", ";
                    this.mySelectedDocNos += "'" + dr["DocNo"].ToString() + "'";
                }
            }
        }

        /// <summary>
        /// Rows.Find looks rows up by the table's primary key, so this relies on the table having
        /// one; keys with no matching row are skipped. Delete() marks the row as deleted in the
        /// bound table.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                System.Data.DataRow foundRow = this.mySearchDataTable.Rows.Find(docKey);
                if (foundRow != null)
                {
                    foundRow.Delete();
                }
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL)
        {
            if (this.myInSearch)
            {
                return;
            }
            this.myInSearch = true;
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockUpdateCostGrid1.GridView);
                // The grid is unbound while the command refills the table, and the finally block
                // binds it again even when the search fails.
                this.stockUpdateCostGrid1.DataSource = null;
                // The command fills mySearchDataTable in place, so the grid, the script arguments
                // and SearchDataTable all keep referring to the same object.
                myStockUpdateCostCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                // On a data error this return skips both the Delete column step and the
                // OnFormLoadData hook; the finally block still rebinds the grid and clears the
                // guard.
                return;
            }
            finally
            {
                this.stockUpdateCostGrid1.DataSource = mySearchDataTable;
                System.Windows.Forms.Cursor.Current = oldCursor;
                this.myInSearch = false;
            }

            if (myMultiSelect)
            {
                // The column is added only once per table. Its default of false means rows start
                // unticked.
                if (mySearchDataTable.Columns.IndexOf("Delete") < 0)
                {
                    System.Data.DataColumn column = new System.Data.DataColumn();
                    column.DataType = typeof(System.Boolean);
                    column.AllowDBNull = true;
                    column.Caption = "Delete";
                    column.ColumnName = "Delete";
                    column.DefaultValue = false;
                    mySearchDataTable.Columns.Add(column);
                }
            }

            // The script receives the same table the grid shows, so changes it makes appear in the
            // grid.
            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// allColumns is false for the Search button and true when the grid layout callback asks
        /// for every column.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (this.myInSearch)
            {
                return;
            }
            StockUpdateCostCriteria criteria = new StockUpdateCostCriteria();
            criteria.MatchAll = false;
            criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            // Each checked field gets the same keyword text. Unchecked fields are never assigned,
            // so their searches keep whatever data the criteria object started with.
            if (this.checkEditDescription.Checked)
                criteria.Description = this.textEditKeyWord.Text;
            if (this.checkEditSUNo.Checked)
                criteria.DocNo = this.textEditKeyWord.Text;
            if (this.checkEditDocDate.Checked)
                criteria.DocDate = this.textEditKeyWord.Text;
            SearchMaster(criteria, stockUpdateCostGrid1.BuildSQLColumns(allColumns));
        }
        #endregion

        #region Base Events

        private void sbtnSearch_Click(object sender, System.EventArgs e)
        {
            this.Search(false);
        }

        /// <summary>
        /// KeepSearchResult is copied into the criteria before the dialog opens and copied back
        /// after OK, so both search paths share the setting.
        /// </summary>
        private void btnAdvSearch_Click(object sender, System.EventArgs e)
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new AdvancedStockUpdateCostCriteria(this.myDBSetting);
            }
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FilterUI.FormAdvancedSearch form = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    SearchMaster(myCriteria, stockUpdateCostGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Resets only the keyword and the field checkboxes; the results already in the grid stay
        /// as they are.
        /// </summary>
        private void sbtnClear_Click(object sender, System.EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditSUNo.Checked = true;
            checkEditDocDate.Checked = true;
        }
        #endregion

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.Search(true);
        }

        #region Form Event
        private void FormStockUpdateCostSearch_Activated(object sender, System.EventArgs e)
        {
            // An empty BeginUpdate/EndUpdate pair makes the grid refresh its display each time the
            // form is activated.
            stockUpdateCostGrid1.GridControl.BeginUpdate();
            stockUpdateCostGrid1.GridControl.EndUpdate();
        }

        #endregion

        #region Grid Event
        private void gridViewStockUpdateCost_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click goes through the OK button, so the same selection checks apply and
            // the button's DialogResult closes the form.
            this.btnOK.PerformClick();
        }
        #endregion
        private void stockUpdateCostGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        protected override void Dispose(bool disposing)
        {
            // The checkbox states are saved before the disposing check, so they are written on
            // every Dispose call and restored by the next constructor.
            StockUpdateCostUICriteria criteria = new StockUpdateCostUICriteria();
            criteria.Description = this.checkEditDescription.Checked;
            criteria.DocNo = this.checkEditSUNo.Checked;
            criteria.DocDate = this.checkEditDocDate.Checked;
            PersistenceUtil.SaveUserSetting(criteria, "StockUpdateCostCmd.setting");

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUpdateCostSearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditSUNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.stockUpdateCostGrid1 = new StockUpdateCostGrid();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSUNo.Properties)).BeginInit();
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
            this.groupBox1.Controls.Add(this.checkEditSUNo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditSUNo
            // 
            resources.ApplyResources(this.checkEditSUNo, "checkEditSUNo");
            this.checkEditSUNo.Name = "checkEditSUNo";
            this.checkEditSUNo.Properties.AccessibleDescription = resources.GetString("checkEditSUNo.Properties.AccessibleDescription");
            this.checkEditSUNo.Properties.AccessibleName = resources.GetString("checkEditSUNo.Properties.AccessibleName");
            this.checkEditSUNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSUNo.Properties.AutoHeight")));
            this.checkEditSUNo.Properties.Caption = resources.GetString("checkEditSUNo.Properties.Caption");
            this.checkEditSUNo.Properties.DisplayValueChecked = resources.GetString("checkEditSUNo.Properties.DisplayValueChecked");
            this.checkEditSUNo.Properties.DisplayValueGrayed = resources.GetString("checkEditSUNo.Properties.DisplayValueGrayed");
            this.checkEditSUNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditSUNo.Properties.DisplayValueUnchecked");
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
            this.stockUpdateCostGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockUpdateCostGrid_DrawGroupPanelEvent);
            // 
            // FormStockUpdateCostSearch
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.stockUpdateCostGrid1);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FormStockUpdateCostSearch";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockUpdateCostSearch_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSUNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// A serializable settings record holding the search field checkboxes. This form never sets
    /// UserID, so it is saved as false.
    /// </summary>
    [Serializable]
    public class StockUpdateCostUICriteria
    {
        public StockUpdateCostUICriteria()
        {
            this.Description = false;
            this.DocNo = false;
            this.DocDate = false;
            this.UserID = false;
        }
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool UserID;
    }
}
