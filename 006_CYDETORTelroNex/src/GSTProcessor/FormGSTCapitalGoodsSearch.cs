/*
 * Lets a user find capital goods records by keyword or by advanced criteria, then pick one record
 * or tick several, returning their DocKey values to the caller. Initialize binds a single
 * DataTable to the grid once. BasicSearch and the advanced search fill that same table through the
 * command object, and AddNewColumn ensures a boolean "ToBeUpdate" tick column exists on it. The OK
 * handler reads the focused row or the ticked rows into SelectedDocKeys. The three search-field
 * check boxes are saved to a settings file when the form closes and when it is disposed, and are
 * read back when it is initialized or cleared. The myInSearch flag guards against overlapping
 * searches.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using System.IO;
using System.Xml.Serialization;
namespace CYDETOR.TelroNex.GSTProcessor
{
    public class FormGSTCapitalGoodsSearch : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;

        /// <summary>
        /// The one table bound as the grid's data source; searches refill it in place, so the grid
        /// and MasterDataTable show the latest results without any rebinding.
        /// </summary>
        DataTable myDataTable;

        /// <summary>
        /// Either the command passed to the constructor or one created from the DB settings when
        /// that argument is null.
        /// </summary>
        GSTCapitalGoodsCommand myGSTCapitalGoodsCommand;

        /// <summary>
        /// Created on the first advanced search and then kept, so the advanced dialog reopens with
        /// the criteria last used.
        /// </summary>
        private GSTCapitalGoodsAdvanceCriteria myCriteria;

        /// <summary>
        /// Reentry guard: BasicSearch returns at once while this is set, and it is also set during
        /// an advanced search.
        /// </summary>
        bool myInSearch;

        /// <summary>
        /// Chooses how OK collects the selection: the focused row only, or all ticked rows. It also
        /// decides whether the tick column and result buttons are shown.
        /// </summary>
        bool myMultiSelect;
        /// <summary>
        /// Stays null until the OK handler stores a selection.
        /// </summary>
        long[] mySelectedDocKeylist;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private System.Windows.Forms.Label labelKeyWord;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditCapitalCode;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private GSTCapitalGoodsGrid gstCapitalGoodsGrid1;
        private DevExpress.XtraEditors.CheckEdit checkEditCommenceDate;

        /// <summary>
        /// Returns the bound table itself, so callers see every later search and tick change.
        /// </summary>
        public DataTable MasterDataTable
        {
            get
            {
                return myDataTable;
            }
        }

        /// <summary>
        /// Null if OK never completed a selection.
        /// </summary>
        public long[] SelectedDocKeys
        {
            get
            {
                return mySelectedDocKeylist;
            }
        }

        /// <summary>
        /// Each read reruns GenerateDocNosToString. With nothing ticked, it shows a message, resets
        /// DialogResult and yields null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get { return GenerateDocNosToString(); }
        }

        // When load all columns check box is not checked, only show a subset of columns
        // When load all columns is check, all columns from table will be loaded
        bool myLoadAllColumns;

        /// <summary>
        /// Read by FormSettings.Load in Initialize and in the Clear handler, and written by
        /// SaveCriteria.
        /// </summary>
        const string CriteriaFilename = "GSTCapitalGoodsList.setting";

        public FormGSTCapitalGoodsSearch(DBSetting dbSetting, GSTCapitalGoodsCommand cmd, bool isMultiSelect)
        {
            Initialize(dbSetting, cmd, isMultiSelect);
        }

        /// <summary>
        /// InitializeComponent must run first because every later step uses the controls it
        /// creates. The grid is initialized before the table is bound to it. The keyword box and
        /// the grid handle Enter themselves (search and OK respectively), so both are named in
        /// SetNoFilter on the option stored in Tag.
        /// </summary>
        private void Initialize(DBSetting dbSetting, GSTCapitalGoodsCommand cmd, bool isMultiSelect)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            if (cmd == null)
            {
                myGSTCapitalGoodsCommand = GSTCapitalGoodsCommand.Create(dbSetting);
            }
            else
            {
                myGSTCapitalGoodsCommand = cmd;
            }

            gstCapitalGoodsGrid1.Initialize(dbSetting);

            myDataTable = new DataTable();
            myDBSetting = dbSetting;
            myMultiSelect = isMultiSelect;

            ucSearchResult1.Initialize(gstCapitalGoodsGrid1.GridView, "ToBeUpdate");

            gstCapitalGoodsGrid1.GridControl.DataSource = myDataTable;

            ucSearchResult1.ShowButtons = myMultiSelect;
            gstCapitalGoodsGrid1.ShowTickColumn = myMultiSelect;

            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
            CYDETOR.Application.EnterKeyMessageFilter.FilterOption filterOption = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();
            filterOption.SetNoFilter(gstCapitalGoodsGrid1.GridControl.Name);
            filterOption.SetNoFilter(textEditKeyWord.Name);
            this.Tag = filterOption;

            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>
        /// Stores only the Checked state of the three field check boxes; the keyword text is not
        /// kept. Called from both Closing and Dispose.
        /// </summary>
        private void SaveCriteria()
        {
            FormSettings filterInfo = new FormSettings(this);
            filterInfo.Add(checkEditCapitalCode, "Checked");
            filterInfo.Add(checkEditDescription, "Checked");
            filterInfo.Add(checkEditCommenceDate, "Checked");
            filterInfo.Save(CriteriaFilename);
        }

        /// <summary>
        /// SimpleEnterEvent is subscribed here, so pressing Enter in the grid acts like the OK
        /// button.
        /// </summary>
        private void FormGSTCapitalGoodsSearch_Load(object sender, EventArgs e)
        {
            gstCapitalGoodsGrid1.SimpleEnterEvent += new EventHandler(gstCapitalGoodsGrid1_SimpleEnterEvent);
            textEditKeyWord.Focus();
        }


        /// <summary>
        /// Does nothing if the column already exists, so calling it after every search is harmless.
        /// New rows default to false, so Select("ToBeUpdate = True") matches only rows the user
        /// ticked.
        /// </summary>
        private void AddNewColumn()
        {
            if (!myDataTable.Columns.Contains("ToBeUpdate"))
            {
                DataColumn newColumn = new DataColumn();
                newColumn.DataType = typeof(bool);
                newColumn.AllowDBNull = true;
                newColumn.Caption = "Check";
                newColumn.ColumnName = "ToBeUpdate";
                newColumn.DefaultValue = false;
                myDataTable.Columns.Add(newColumn);
            }
           
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

       
        /// <summary>
        /// isSearchAll picks all columns or just the grid's subset for the SQL column list. The
        /// keyword is copied into each field whose box is ticked: with "A1" and both Capital Code
        /// and Description ticked, CapitalCode and Description both become "A1". With no box
        /// ticked, no field is set. AppException is shown as an error, and the flag is cleared in
        /// finally even on failure.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
            {
                return;
            }

            myInSearch = true;
            // Commits any pending grid edit so ticks made before searching reach the table.
            gstCapitalGoodsGrid1.EndEdit();

            try
            {
                GSTCapitalGoodsCriteria criteria = new GSTCapitalGoodsCriteria();

                // Update the current edit row in the grid to the data source if the edit row is not cancel or update. Refer below link for more info.
                // http://documentation.devexpress.com/#WindowsForms/DevExpressXtraEditorsBaseEdit_IsModifiedtopic
                // http://documentation.devexpress.com/#WindowsForms/CustomDocument2766
                gstCapitalGoodsGrid1.GridControl.MainView.UpdateCurrentRow();

                criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                if (checkEditCapitalCode.Checked)
                {
                    criteria.CapitalCode = textEditKeyWord.Text;
                }

                if (checkEditDescription.Checked)
                {
                    criteria.Description = textEditKeyWord.Text;
                }

                if (checkEditCommenceDate.Checked)
                {
                    criteria.CommenceDate = textEditKeyWord.Text;
                }
               
                        // True after ReloadAllColumns, otherwise only the grid's columns; the
                        // column list is rebuilt on every search.
                        string columnSQL = CommonFunction.BuildSQLColumns(isSearchAll, gstCapitalGoodsGrid1.GridView.Columns.View);

                        // Cannot run at background thread, else cross thread access or some issues not found.
                        // The loading time is ok at current query, as query is very simple

                        myGSTCapitalGoodsCommand.BasicSearch(criteria, columnSQL, myDataTable, "ToBeUpdate");
                        // Runs after the command fills the table, so the tick column exists
                        // whatever columns the query returned.
                        AddNewColumn();
                        // Focus moves to the grid only when rows came back; otherwise it stays on
                        // the keyword box.
                        if (myDataTable.Rows.Count > 0)
                        {
                            gstCapitalGoodsGrid1.GridControl.Focus();
                        }
                   
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                myInSearch = false;

            }
        }


        /// <summary>
        /// Builds a comma-separated list of the ticked rows' CapitalCode values, each in single
        /// quotes with embedded quotes doubled. For example, codes O'K and B give 'O''K', 'B'. With
        /// none ticked, it shows a message, cancels the dialog close and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            gstCapitalGoodsGrid1.EndEdit();
            DataRow[] dataRowArray = myDataTable.Select("ToBeUpdate = True");
            if (dataRowArray.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString((Enum)GSTCapitalGoodsStringId.ShowMessage_GSTCapitalGoodsNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }
            else
            {
                string sInResult = "";
                int nIndex = 0;

                long[] retLongArray = new long[dataRowArray.Length];
                foreach (DataRow dataRow in dataRowArray)
                {
                    retLongArray[nIndex++] = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                    if (sInResult.Length > 0)
                        sInResult += ", ";
                    sInResult += "'" + dataRow["CapitalCode"].ToString().Replace("'", "''") + "'";
                }

                return sInResult;
            }
        }


        /// <summary>
        /// The OK button carries DialogResult.OK, so the form closes unless a branch here resets it
        /// to None. In single mode the focused row's DocKey is taken. In multi mode a focused row
        /// must exist and at least one row must be ticked, and then GetDocKeyList gathers the
        /// ticked keys. A negative FocusedRowHandle means no data row is focused, for example when
        /// the grid is empty.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            gstCapitalGoodsGrid1.EndEdit();

            if (!myMultiSelect)
            {
                if (gstCapitalGoodsGrid1.GridView.FocusedRowHandle >= 0)
                {
                    DataRow dr = gstCapitalGoodsGrid1.GetFocusedDataRow();
                    mySelectedDocKeylist = new long[1];
                    mySelectedDocKeylist[0] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                }
                else
                {
                    AppMessage.ShowMessage(
                        this,
                        Localizer.GetString((Enum)GSTCapitalGoodsStringId.ShowMessage_GSTCapitalGoodsNotSelected));
                    // Cancels the close that the button's OK result would cause, keeping the
                    // dialog open for another try.
                    this.DialogResult = DialogResult.None;
                    textEditKeyWord.Focus();
                }
            }
            else
            {
                if (gstCapitalGoodsGrid1.GridView.FocusedRowHandle >= 0)
                {
                    if (myDataTable.Select("ToBeUpdate = True").Length <= 0)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString((Enum)GSTCapitalGoodsStringId.ShowMessage_GSTCapitalGoodsNotSelected));
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    else
                        mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum)GSTCapitalGoodsStringId.ShowMessage_GSTCapitalGoodsNotSelected));
                    this.DialogResult = DialogResult.None;
                    textEditKeyWord.Focus();
                }
            }

        }

       
        /// <summary>
        /// KeepSearchResult is copied into the criteria before the dialog and back out after OK, so
        /// a change made in the advanced dialog shows in the result control. This search always
        /// uses the grid's column subset and ignores myLoadAllColumns.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new GSTCapitalGoodsAdvanceCriteria();
            }

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                   
            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    AddNewColumn();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // Cannot run at background thread, else cross thread access or some issues not found.
                    // The loading time is ok at current query, as query is very simple
                    Cursor oldCursor = Cursor.Current;

                    // The old cursor is restored in finally, so a failed search does not leave the
                    // wait cursor showing.
                    Cursor.Current = Cursors.WaitCursor;

                    myInSearch = true;
                    try
                    {
                       

                        myGSTCapitalGoodsCommand.AdvanceSearch(
                            myCriteria,
                            CommonFunction.BuildSQLColumns(false, gstCapitalGoodsGrid1.GridView.Columns.View),
                            myDataTable, 
                            "ToBeUpdate"
                            );
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;

                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

      


        private void FormGSTCapitalGoodsSearch_Closing(object sender, CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid. It sets myLoadAllColumns, which nothing in this class resets, so
        /// later Search clicks also load all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Besides emptying the keyword, it re-applies the saved form settings, so the check boxes
        /// return to their last saved state rather than to defaults.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
           
            textEditKeyWord.Text = string.Empty;
            FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter in the keyword box runs the search through the button. Marking the key handled
        /// stops it being processed further.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Because KeyPreview is true, F9 reaches the form from any control and jumps to the
        /// keyword box with its text selected.
        /// </summary>
        private void FormGSTCapitalGoodsSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Goes through PerformClick, so Enter in the grid gets the same validation and
        /// DialogResult handling as clicking OK.
        /// </summary>
        void gstCapitalGoodsGrid1_SimpleEnterEvent(object sender, EventArgs e)
        {
            simpleButtonOK.PerformClick();
        }

        /// <summary>
        /// Saves the check box settings here too, so they are stored even if the form is disposed
        /// without a Closing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and texts come from the resource file. The Cancel button is the form's
        /// CancelButton, so Esc closes the dialog. The grid's ReloadAllColumnsEvent is wired here
        /// to ReloadAllColumns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTCapitalGoodsSearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditCommenceDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCapitalCode = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gstCapitalGoodsGrid1 = new GSTCapitalGoodsGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCommenceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCapitalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.simpleButtonSearch);
            this.panel1.Controls.Add(this.simpleButtonClear);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
            // 
            // simpleButtonSearch
            // 
            resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonClear
            // 
            resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditCommenceDate);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditCapitalCode);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditCommenceDate
            // 
            resources.ApplyResources(this.checkEditCommenceDate, "checkEditCommenceDate");
            this.checkEditCommenceDate.Name = "checkEditCommenceDate";
            this.checkEditCommenceDate.Properties.Caption = resources.GetString("checkEditCommenceDate.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditCapitalCode
            // 
            resources.ApplyResources(this.checkEditCapitalCode, "checkEditCapitalCode");
            this.checkEditCapitalCode.Name = "checkEditCapitalCode";
            this.checkEditCapitalCode.Properties.Caption = resources.GetString("checkEditCapitalCode.Properties.Caption");
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.simpleButtonCancel);
            this.panelControl2.Controls.Add(this.simpleButtonOK);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gstCapitalGoodsGrid1);
            this.panelControl1.Controls.Add(this.ucSearchResult1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // gstCapitalGoodsGrid1
            // 
            resources.ApplyResources(this.gstCapitalGoodsGrid1, "gstCapitalGoodsGrid1");
            this.gstCapitalGoodsGrid1.Name = "gstCapitalGoodsGrid1";
            this.gstCapitalGoodsGrid1.TickColumnFieldName = "";
            this.gstCapitalGoodsGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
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
            // FormGSTCapitalGoodsSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormGSTCapitalGoodsSearch";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGSTCapitalGoodsSearch_Closing);
            this.Load += new System.EventHandler(this.FormGSTCapitalGoodsSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGSTCapitalGoodsSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCommenceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCapitalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
