/*
 * Runs a search dialog for consignment documents. The user types one keyword and ticks which
 * fields it applies to, or builds criteria in the advanced search dialog, and the matches are
 * loaded into one DataTable that stays bound to the grid. The user ticks rows in an added boolean
 * Tick column. CheckSelection turns the ticked rows into the document keys and numbers that the
 * view, edit, delete and master-data buttons act on, each behind an access-right check. A script
 * object runs once at initialization and after each successful search. The field check boxes are
 * restored from a per-user setting when the form is built and saved again on Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using System.Linq;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class FormConsignmentFind : XtraForm
    {
		private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private ConsignmentGrid consignmentGrid;
        private DevExpress.XtraEditors.CheckEdit checkEditDebtorName;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnEditConsignmentData;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;

        /// <summary>
        /// Supplies the database setting and carries out the search, view, edit, delete and
        /// document-info operations; the form only gathers input and shows results.
        /// </summary>
        private ConsignmentCommand myConsignmentCmd;
        /// <summary>
        /// The one table instance reused by every search and bound to the grid; the search fills it
        /// in place, so scripts and callers holding SearchDataTable see the latest results.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled by CheckSelection only; it stays null until a selection check succeeds and keeps
        /// the last successful selection after that.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard: while a search is running, Search and SearchMaster return at once, so
        /// a second click or a column reload cannot start a nested fill of the same table.
        /// </summary>
        private bool myInSearch;
        
        /// <summary>
        /// Created on the first advanced search and kept for the form's lifetime, so reopening the
        /// advanced dialog starts from the criteria used last time.
        /// </summary>
        private AdvancedConsignmentCriteria myCriteria;
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        protected override void Dispose(bool disposing)
        {
            // The check box states are written to the user setting on every Dispose call, before
            // the components are released, so the next form built by the constructor starts with
            // the same fields ticked.
            ConsignmentFindCriteria setting = new ConsignmentFindCriteria();
            setting.Description = this.checkEditDescription.Checked;
            setting.DocNo = this.checkEditSANo.Checked;
            setting.DocDate = this.checkEditDocDate.Checked;
            setting.RefDocNo = this.checkEditRefDocNo.Checked;
            setting.DebtorName = this.checkEditDebtorName.Checked;            

            PersistenceUtil.SaveUserSetting(setting, "ConsignmentFind.setting");


            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConsignmentFind));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditDebtorName = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSANo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditConsignmentData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.consignmentGrid = new ConsignmentGrid();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).BeginInit();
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
            this.groupBox1.Controls.Add(this.checkEditDebtorName);
            this.groupBox1.Controls.Add(this.checkEditSANo);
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
            this.panel3.Controls.Add(this.sbtnEditConsignmentData);
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            this.panel3.Name = "panel3";

            // 
            // sbtnEditConsignmentData
            // 
            resources.ApplyResources(this.sbtnEditConsignmentData, "sbtnEditConsignmentData");
            this.sbtnEditConsignmentData.Name = "sbtnEditConsignmentData";
            this.sbtnEditConsignmentData.Click += new System.EventHandler(this.sbtnEditConsignmentData_Click);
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
            // consignmentGrid
            // 
            resources.ApplyResources(this.consignmentGrid, "consignmentGrid");
            this.consignmentGrid.Name = "consignmentGrid";
            this.consignmentGrid.ShowTickColumn = true;
            this.consignmentGrid.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            // 
            // FormConsignmentFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.consignmentGrid);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.KeyPreview = true;
            this.Name = "FormConsignmentFind";
            this.ShowInTaskbar = false;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormConsignmentFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Exposes the live result table, not a copy; rows ticked or deleted in the grid show up
        /// here.
        /// </summary>
        public DataTable SearchDataTable
        {
            get
            {
                return mySearchDataTable;
            }
        }

        /// <summary>
        /// Null until a view, edit, delete or master-data action has passed CheckSelection.
        /// </summary>
        public long[] SelectedDocKeys
        {
            get
            {
                return mySelectedDocKeys;
            }
        }

        public string SelectedDocNos
        {
            get
            {
                return mySelectedDocNos;
            }
        }

        /// <summary>
        /// Setup order matters: the controls must exist before the saved check box states are
        /// applied, and the grid must be initialized and bound before the script's OnFormInitialize
        /// runs, so the script sees a complete form.
        /// </summary>
        public FormConsignmentFind(ConsignmentCommand ConsignmentCmd)
            : base()
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            
            // 
            // Set the default Icon same as Application 
            // 
            this.Icon = Application.Icon;

            myInSearch = false;

            mySearchDataTable = new DataTable();

            myConsignmentCmd = ConsignmentCmd;
            myDBSetting = myConsignmentCmd.DBSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myConsignmentCmd.DBSetting);
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "ConsignmentFind");

            // When no setting has been saved yet this returns null and the designer defaults for
            // the check boxes are kept.
            ConsignmentFindCriteria setting = (ConsignmentFindCriteria)PersistenceUtil.LoadUserSetting("ConsignmentFind.setting");

            if (setting != null)
            {
                checkEditDescription.Checked = setting.Description;
                checkEditSANo.Checked = setting.DocNo;
                checkEditDocDate.Checked = setting.DocDate;
                checkEditRefDocNo.Checked = setting.RefDocNo;
                checkEditDebtorName.Checked = setting.DebtorName;
                
            }

            Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // The result control is pointed at the grid view and the Tick column by name; the
            // search code adds a column with this same name.
            ucSearchResult1.Initialize(consignmentGrid.GridView, "Tick");
            consignmentGrid.Initialize(myDBSetting);
            // Bound to the empty table at once, so the grid has a source before the first search
            // runs.
            consignmentGrid.DataSource = mySearchDataTable;
            FormInitialize();
        }

        #region Form Initial and Load Data

        /// <summary>
        /// Gives the ConsignmentFind script a chance to change the panels or grid once, at
        /// construction; the argument types are passed so the matching OnFormInitialize signature
        /// is chosen.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Runs one search into mySearchDataTable. It works in this order: guard against re-entry,
        /// show the wait cursor, detach the grid, let the command fill the table, reattach in
        /// finally, add the Tick column if it is missing, run the script hook, then enable the
        /// action buttons. On an AppException the error is shown and the method returns after the
        /// finally block, so the Tick column, the script hook and the button enabling are skipped
        /// for that call.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch)
            {
                return;
            }
            myInSearch = true;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The command is told whether the Year or YearMonth column is currently visible;
            // either one being visible is enough to set the flag.
            bool bShowYearMonth = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in consignmentGrid.GridView.Columns)
            {
                if (column.FieldName == "Year" || column.FieldName == "YearMonth")
                    if (column.VisibleIndex > -1)
                    {
                        bShowYearMonth = true;
                        break;
                    }
            }

            try
            {
                // Ending the edit first commits any pending cell change, and detaching the source
                // keeps the grid from redrawing while the table is refilled.
                consignmentGrid.EndEdit();
                consignmentGrid.DataSource = null;

                // The field list comes from BuildSQLColumns and the Tick column name is passed
                // along, so the command knows about the column that is not in the database.
                myConsignmentCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick",bShowYearMonth);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                // Runs on success and on failure alike, so the grid is never left without its
                // source and the guard is always reset.
                consignmentGrid.DataSource = mySearchDataTable;

                Cursor.Current = oldCursor;
                myInSearch = false;
            }
            // 
            // add additional datacolumn which is not a field in the database
            // 
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                // Added only when the table lacks it, so the first search creates it and later
                // searches reuse it. It is boolean, defaults to false, and also accepts DBNull.
                DataColumn tickColumn = new DataColumn();
                tickColumn.DataType = typeof(System.Boolean);
                tickColumn.DefaultValue = false;
                tickColumn.AllowDBNull = true;
                tickColumn.Caption = "Tick";
                tickColumn.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tickColumn);

                // BeginLoadData suspends notifications and constraints while every existing row is
                // set to false.
                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach (DataRow dr in mySearchDataTable.Rows)
                    {
                        dr["Tick"] = false;
                    }
                    // Commits the new Tick values and anything else pending, so all rows read as
                    // unchanged right after the load.
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }
            // The script gets the filled table after the Tick column exists, so it can read or
            // change ticks and result rows.
            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
            
            // The action buttons are enabled here only after a search completes; the same buttons
            // also drive the F2, F12 and Delete keys.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }
        #endregion

        #region Search

        /// <summary>
        /// Builds a quick search from the keyword box. allColumns is true only when the grid asks
        /// to reload all columns, so hidden columns that can be shown also get fetched.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (myInSearch)
                return;

            // MatchAll is set to false, and the result control's keep-results choice is copied
            // into the criteria.
            ConsignmentCriteria criteria = new ConsignmentCriteria();
            criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            // The single keyword is copied into each field whose check box is ticked; unticked
            // fields stay unset. For example, with Description and DocNo ticked and the keyword
            // "ABC", only those two criteria receive "ABC".
            if (this.checkEditDescription.Checked)
            {
                criteria.Description = this.textEditKeyWord.Text;
            }
            if (this.checkEditSANo.Checked)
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
            
            string columnSQL = BuildSQLColumns(allColumns);

            SearchMaster(criteria, columnSQL);
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
            consignmentGrid.Focus();
        }

        /// <summary>
        /// The advanced dialog edits myCriteria in place, and the search runs only when it returns
        /// OK. The keep-results flag is synced into the criteria before the dialog opens and copied
        /// back afterwards, so the result control reflects what the user chose.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new AdvancedConsignmentCriteria(myDBSetting);
            }
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch formAdvancedSearch = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (formAdvancedSearch.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // Advanced searches always fetch just the visible columns.
                    string columnSQL = BuildSQLColumns(false);

                    SearchMaster(myCriteria, columnSQL);
                }
            }

        }

        /// <summary>
        /// Restores the default check box pattern: Description, DocNo, DocDate and DebtorName
        /// ticked, RefDocNo unticked. The keyword is emptied, but the current results stay in the
        /// grid.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSANo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
            this.checkEditDebtorName.Checked = true;
        }
        #endregion

        #region Miscellaneous

      

        // handle the display of Cancelled field which is true of false
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return; // a spot of precaution

            // Only the exact value "T" shows the localized Cancelled text; any other value shows
            // blank, and a null value is left as it is.
            if (e.Value.ToString() == "T")
            {
                e.Value = CYDETOR.Localization.Localizer.GetString(ConsignmentStringId.Cancelled);
            }
            else
            {
                e.Value = "";
            }
        }
        #endregion

        #region View, Edit, Delete

        /// <summary>
        /// Checks run in this order: the edit right, a non-empty tick selection, the
        /// printed-document right per document, and a confirmation for more than one document. The
        /// form closes only when Edit reports success.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_EDIT", this))
                return;

            if (!CheckSelection())
            {
                return;
            }

            // When the printed-document rule is on, any single selected document that has been
            // printed and fails the extra right aborts the whole edit; no document is opened.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {                
                foreach (long aDocKey in mySelectedDocKeys)
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CSGN", aDocKey) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_EDIT", this, CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.HaveBeenPrintedOrEmailedOrFaxed)))
                        return;
                }
            }

            // A single document is opened without asking; two or more ask first, listing the
            // quoted document numbers built by CheckSelection.
            if (mySelectedDocKeys.Length > 1)
            {
                if (!AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ConsignmentStringId.ConfirmMessage_EditfollowingConsignment, mySelectedDocNos)))
                {
                    return;
                }
            }

            if (Edit(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_VIEW", this))
                return;

            if (!CheckSelection())
            {
                return;
            }

            if (mySelectedDocKeys.Length > 1)
            {
                if (!AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ConsignmentStringId.ConfirmMessage_ViewfollowingConsignment, mySelectedDocNos)))
                {
                    return;
                }
            }

            if (View(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Follows the same order as edit, but the delete confirmation is always shown, even for
        /// one document. The form closes only when every delete succeeded.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DELETE", this))
                return;

            if (!CheckSelection())
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long aDocKey in mySelectedDocKeys)
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CSGN", aDocKey) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_DELETE", this, CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.HaveBeenPrintedOrEmailedOrFaxedDelete)))
                        return;
                }
            }
            if (!AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ConsignmentStringId.ConfirmMessage_DeletefollowingConsignment, mySelectedDocNos)))
            {
                return;
            }
            if (Delete(mySelectedDocKeys))
            {
                this.Close();
            }
        }
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region consignmentGrid events

        /// <summary>
        /// When two or more rows are selected, every selected row gets ticked. A single-row
        /// selection leaves the ticks alone, and rows are never unticked here.
        /// </summary>
        private void gridViewConsignment_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView gridView = (GridView)sender;
            int[] selectedRows = gridView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0 || selectedRows.Length == 1)
                return;

            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dataRow = gridView.GetDataRow(selectedRows[i]);
                if (dataRow != null)
                    dataRow["Tick"] = true;
            }
        }
        #endregion

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. F2 and F12
        /// only act through buttons that are enabled, and F3 moves focus to the keyword box with
        /// its text selected.
        /// </summary>
        private void FormConsignmentFind_KeyUp(object sender, KeyEventArgs e)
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
                // Walks up from the focused control to see whether focus is inside the keyword
                // box. There the Delete key keeps its normal text-editing meaning; anywhere else
                // it triggers the delete button.
                Control parent = this.ActiveControl;
                while (parent != null && parent != this.textEditKeyWord) parent = parent.Parent;

                if (parent == null)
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
        /// Checks the right and the selection, fetches a document info table for the selected keys,
        /// and opens the master-data editor by type name through ThreadForm with the command and
        /// that table as constructor arguments. It is shown non-modally, and this form stays open.
        /// </summary>
        private void sbtnEditConsignmentData_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;

            if (!CheckSelection())
            {
                return;
            }
            try
            {
                DataTable trxDocInfo = myConsignmentCmd.GetDocumentInfoTable(mySelectedDocKeys);

                ThreadForm threadForm = new ThreadForm(typeof(FormEditConsignmentData).AssemblyQualifiedName, new Type[] { myConsignmentCmd.GetType(), trxDocInfo.GetType() }, new object[] { myConsignmentCmd, trxDocInfo });
                threadForm.Show();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Builds the SELECT field list, always starting with the document key and branch name.
        /// Each shown column, or each customizable column when allColumns is true, is added with
        /// the "A." prefix. Columns with no field name are skipped, as are Tick, Year, YearMonth
        /// and BranchName. For example, with DocNo and DocDate visible the result is "A.DocKey,
        /// Branch.BranchName, A.DocNo, A.DocDate".
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string columnSQL = "A.DocKey, Branch.BranchName"; 
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in consignmentGrid.GridView.Columns.View.Columns)
            {
                if (column.VisibleIndex > -1 || (allColumns && column.OptionsColumn.ShowInCustomizationForm))
                {
                    if (column.FieldName != null && column.FieldName.Length > 0 
                        && column.FieldName != "Tick" && column.FieldName != "Year" && column.FieldName != "YearMonth"
                        && column.FieldName != "BranchName")
                        columnSQL += ", A." + column.FieldName;
                }
            }
            columnSQL = columnSQL.Trim();
            return columnSQL;
        }

        /// <summary>
        /// Raised by the grid when it needs every column's data; it reruns the quick search with
        /// the current keyword, including the columns that can be shown.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        /// <summary>
        /// Turns the ticked rows into mySelectedDocKeys and mySelectedDocNos. Ending the edit first
        /// makes sure a tick the user just clicked is included. For example, ticked rows with
        /// DocKey 5 / DocNo X1 and DocKey 9 / DocNo X2 give keys [5, 9] and the text "'X1', 'X2'",
        /// which the confirmation messages display.
        /// </summary>
        private bool CheckSelection()
        {
            consignmentGrid.EndEdit();
            DataRow[] listOfSelectedRow = mySearchDataTable.Select("Tick = True");
            if (listOfSelectedRow.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                // Resetting DialogResult stops the form from closing when the button that was
                // pressed carries a dialog result.
                this.DialogResult = DialogResult.None;
                return false;
            }
            int j = 0;
            mySelectedDocKeys = new long[listOfSelectedRow.Length];
            mySelectedDocNos = "";
            foreach (DataRow dr in listOfSelectedRow)
            {
                mySelectedDocKeys[j++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                if (mySelectedDocNos.Length != 0) mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + dr["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Opens an entry form for each key in turn. A key whose record is missing only shows a
        /// message and still counts as success; an AppException shows the error, marks the result
        /// false and moves on to the next key.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool viewed = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    Consignment ss = myConsignmentCmd.View(docKey);
                    if (ss == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                    }
                    else
                    {
                        FormConsignmentCmd.StartEntryForm(ss);
                    }
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    viewed = false;
                }
            }
            return viewed;
        }

        /// <summary>
        /// Same pattern as View but through the command's Edit. The caller closes the form only if
        /// no key raised an AppException.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool edited = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    Consignment ss = myConsignmentCmd.Edit(docKey);
                    if (ss == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                    }
                    else
                    {
                        FormConsignmentCmd.StartEntryForm(ss);
                    }
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    edited = false;
                }
            }
            return edited;
        }

        /// <summary>
        /// Deletes the keys one by one. The first exception stops the loop, and deletes already
        /// done are not undone. Their grid rows stay marked deleted, and false is returned, so the
        /// form remains open.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool deleted = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    myConsignmentCmd.Delete(docKey);
                    // Rows.Find looks the key up through the table's primary key, so this relies
                    // on the result table being keyed on DocKey.
                    DataRow foundRow = mySearchDataTable.Rows.Find(docKey);
                    if (foundRow != null)
                        foundRow.Delete();
                }

                deleted = true;
                // The count in the message is the number of keys requested; it is reached only
                // when every delete succeeded.
                AppMessage.ShowMessage(this, Localizer.GetString(ConsignmentStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ConsignmentStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return deleted;
        }

        /// <summary>
        /// Handed to the script hooks. As a nested class it can reach the form's private controls,
        /// so scripts get the filter panel, the button panel, the grid control, the form and the
        /// database setting without the form making those fields public.
        /// </summary>
        public class FormEventArgs
        {
            private FormConsignmentFind myForm;

            public FormEventArgs(FormConsignmentFind form)
            {
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get
                {
                    return myForm.panel1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get
                {
                    return myForm.panel3;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.consignmentGrid.GridControl;
                }
            }

            public FormConsignmentFind Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormConsignmentFind form) : base(form) { }
        }

        /// <summary>
        /// Passed after each successful search; GridDataTable is the same table the grid is bound
        /// to, so changes made by the script show directly in the results.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormConsignmentFind form, DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }
    }
}
