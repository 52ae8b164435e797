/*
 * A search form for capital goods records. A keyword search or an advanced search fills one
 * DataTable through the GSTCapitalGoodsCommand, and that table stays bound to the grid. The user
 * ticks rows in a boolean "ToBeUpdate" column, and View, Edit or Delete then act on the DocKeys of
 * the ticked rows. CheckSelection must run before Edit, View or Delete, because it fills
 * mySelectedDocKeys and mySelectedDocNos, which those methods read. The three keyword checkbox
 * states are saved to a settings file when the form closes or is disposed, and are loaded again on
 * construction and on Clear.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GSTProcessor;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.GSTProcessor
{
    #region FormGSTCapitalGoodsFindCmd
    public class FormGSTCapitalGoodsFind : XtraForm
    {
        /// <summary>
        /// Taken from the command in the constructor and passed on to the advanced search dialog
        /// and to each entry form opened.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The single table behind the grid; searches refill it in place, so the tick column may
        /// need to be added again afterwards.
        /// </summary>
        private DataTable myDataTable;
        /// <summary>
        /// Static, so every instance shares the column list built by the last basic search.
        /// </summary>
        public static string myColumnName;
        private GSTCapitalGoodsCommand myGSTCapitalGoodsCommand;
        private GSTCapitalGoodsAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entrancy guard: a basic search that starts while this is true returns at once.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Filled by CheckSelection from the ticked rows and read by the View, Edit and Delete
        /// handlers.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Once ReloadAllColumns sets this, every later basic search also asks for all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Quoted capital codes of the ticked rows, joined by commas, used only in confirmation
        /// messages.
        /// </summary>
        private string mySelectedDocNos;
        private FormGSTCapitalGoodsCmdDataTables myUpdateTableLink;
        private const string CriteriaFilename = "GSTCapitalGoodsFind.setting";

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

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
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private GSTCapitalGoodsGrid gstCapitalGoodsGrid1;
        private DevExpress.XtraEditors.CheckEdit checkEditCommenceDate;

        /// <summary>
        /// The grid is initialized before any data source is set. Saved checkbox states are loaded
        /// only after InitializeComponent has created the controls they apply to. The tick column
        /// is added to the still-empty table so the grid can show it before the first search.
        /// </summary>
        public FormGSTCapitalGoodsFind(GSTCapitalGoodsCommand cmd, FormGSTCapitalGoodsCmdDataTables updateTableLink)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            gstCapitalGoodsGrid1.Initialize(cmd.DBSetting);
            this.myGSTCapitalGoodsCommand = cmd;
            myDBSetting = myGSTCapitalGoodsCommand.DBSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(cmd.DBSetting);
            myUpdateTableLink = updateTableLink;

            myDataTable = new DataTable();

            // Binds the search-result control to the grid by the same tick field name that
            // AddNewColumn creates.
            ucSearchResult1.Initialize(gstCapitalGoodsGrid1.GridView, "ToBeUpdate");
            gstCapitalGoodsGrid1.DataSource = myDataTable;
            ucSearchResult1.ShowButtons = true;

            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
            base.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            AddNewColumn();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>
        /// Stores only the Checked state of the three keyword checkboxes. Both Closing and Dispose
        /// call it, so it can run twice for one form.
        /// </summary>
        private void SaveCriteria()
        {
            CYDETOR.TelroNex.FormUtils.FormSettings s = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            s.Add(checkEditCapitalCode, "Checked");
            s.Add(checkEditDescription, "Checked");
            s.Add(checkEditCommenceDate, "Checked");
            s.Save(CriteriaFilename);
        }

        private void FormGSTCapitalGoodsFind_Load(object sender, EventArgs e)
        {
            textEditKeyWord.Focus();
        }

        /// <summary>
        /// The default of false leaves every fetched row unticked, and CheckSelection filters on
        /// this exact column name.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(System.Boolean);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myDataTable.Columns.Add(column);
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        /// <summary>
        /// Pending grid edits are committed first, so a tick the user has just clicked is kept. The
        /// same keyword goes into every criterion whose checkbox is ticked, for example both
        /// CapitalCode and Description. The grid is detached while the table is refilled. The
        /// finally block rebinds it and clears the guard even if the search throws.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch) return;
            myInSearch = true;
            this.gstCapitalGoodsGrid1.EndEdit();
            
            try
            {
                GSTCapitalGoodsCriteria criteria = new GSTCapitalGoodsCriteria();
                this.gstCapitalGoodsGrid1.GridControl.MainView.UpdateCurrentRow();
                criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                if (checkEditCapitalCode.Checked)
                    criteria.CapitalCode = this.textEditKeyWord.Text;
                if (checkEditDescription.Checked)
                    criteria.Description = this.textEditKeyWord.Text;
                if (checkEditCommenceDate.Checked)
                    criteria.CommenceDate = this.textEditKeyWord.Text;

                gstCapitalGoodsGrid1.GridControl.DataSource = null;
                // isSearchAll comes from myLoadAllColumns, so the plain Search button asks for all
                // columns only after ReloadAllColumns has run.
                myColumnName = CommonFunction.BuildSQLColumns(isSearchAll, gstCapitalGoodsGrid1.GridView.Columns.View);
                myGSTCapitalGoodsCommand.BasicSearch(criteria, myColumnName, myDataTable, "ToBeUpdate");
                // The fill may have rebuilt the table's columns, so the tick column is added again
                // if it is missing.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();
            }
            finally
            {
                gstCapitalGoodsGrid1.DataSource = myDataTable;
                myInSearch = false;
            }
        }

        /// <summary>
        /// With nothing ticked, it shows a message, sets DialogResult to None so a dialog-result
        /// button doesn't close the form, and returns false. With rows A1 and B2 ticked, it builds
        /// a two-element key array and the string 'A1', 'B2'. Codes are appended only when the
        /// result holds a CapitalCode column.
        /// </summary>
        private bool CheckSelection()
        {
            gstCapitalGoodsGrid1.EndEdit();
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_GSTCapitalGoodsNotSelected));
                base.DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";

            foreach (DataRow row in rows)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (myDataTable.Columns.Contains("CapitalCode"))
                {
                    if (mySelectedDocNos.Length != 0)
                        mySelectedDocNos += ", ";
                    mySelectedDocNos += "'" + row["CapitalCode"].ToString() + "'";
                }
            }

            return true;
        }

        /// <summary>
        /// The criteria object is created once and reused, so the dialog reopens with the last
        /// values. KeepSearchResult is copied into the criteria and back out after the dialog
        /// closes.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new GSTCapitalGoodsAdvanceCriteria();

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FilterUI.FormAdvancedSearch dialog = new FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor currCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        gstCapitalGoodsGrid1.DataSource = null;
                        // Always false here: advanced search ignores myLoadAllColumns.
                        string columnToUse = CommonFunction.BuildSQLColumns(false, gstCapitalGoodsGrid1.GridView.Columns.View);
                        myGSTCapitalGoodsCommand.AdvanceSearch(myCriteria, columnToUse, myDataTable, "ToBeUpdate");
                    }
                    catch (AppException ex)
                    {
                        // Only AppException is caught and shown; in every case the finally block
                        // restores the binding, the guard and the previous cursor.
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        gstCapitalGoodsGrid1.DataSource = myDataTable;
                        myInSearch = false;
                        Cursor.Current = currCursor;
                    }
                }
            }
        }

        private void FormGSTCapitalGoodsFind_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Makes the all-columns mode stick for every later basic search, then searches at once.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        /// <summary>
        /// Reloading the saved settings puts back the checkbox states last saved, dropping any
        /// unsaved changes.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter runs the search through the button, so it goes through the same handler as a mouse
        /// click.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// The access check runs before the selection check, so a user without rights sees no
        /// selection prompt. Confirmation is asked only when more than one record is ticked. The
        /// form closes only if every record opened.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if(!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Sales_GSTCapitalGoodsEdit.ToString(), this))
                return;

            if (!CheckSelection())
                return;

            if (mySelectedDocKeys.Length > 1)
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GSTCapitalGoodsStringId.ConfirmMessage_EditFollowingGSTCapitalGoods, mySelectedDocNos)))
                    return;

            if (Edit(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Same flow as Edit but checked against the View right, and with no confirmation.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if(!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Sales_GSTCapitalGoodsView.ToString(), this))
                return;

            if (!CheckSelection())
                return;

            if (View(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!CheckSelection())
                return;

            // The quoted code list is appended directly after the localized confirmation text.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GSTCapitalGoodsStringId.ConfirmMessage_DeleteFollowingGSTCapitalGoods) + mySelectedDocNos))
                return;

            if (Delete(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes one key per call and removes the matching grid row right away, so the grid
        /// matches what has been deleted so far. Rows.Find matches on the table's primary key; a
        /// key with no matching row deletes nothing from the table. If a call throws, the earlier
        /// deletions remain, the error is shown and false is returned. The success count is shown
        /// only when the whole loop finishes.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool status = false;

            try
            {
                foreach (long docKey in docKeyList)
                {
                    myGSTCapitalGoodsCommand.Delete(new long[] {docKey});
                    DataRow row = myDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }

                status = true;
                AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_TotalDeletedSuccessfully, docKeyList.Length.ToString()));

            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return status;
        }

        /// <summary>
        /// Each key is handled on its own, so an error on one key doesn't stop the rest. Every
        /// record that loads opens its own entry form. A null result or a caught exception makes
        /// the method return false, which keeps this form open.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool status = true;

            foreach (long docKey in docKeyList)
            {
                GSTCapitalGoodsMaintainance maintainance = null;

                try
                {
                    maintainance = this.myGSTCapitalGoodsCommand.Edit(docKey);
                    if (maintainance == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_RecordDoesNotExist));
                    }
                }
                catch (CYDETOR.Data.DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }

                if (maintainance != null)
                    FormGSTCapitalGoodsCmd.StartEntryForm(maintainance, myDBSetting, myUpdateTableLink);
                else
                    status = false;
            }

            return status;
        }

        /// <summary>
        /// Same per-key pattern as Edit, but loads each record through the command's View call.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool status = true;

            foreach (long docKey in docKeyList)
            {
                GSTCapitalGoodsMaintainance maintainance = null;

                try
                {
                    maintainance = this.myGSTCapitalGoodsCommand.View(docKey);
                    if (maintainance == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_RecordDoesNotExist));
                    }
                }
                catch (CYDETOR.Data.DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }

                if (maintainance != null)
                    FormGSTCapitalGoodsCmd.StartEntryForm(maintainance, myDBSetting, myUpdateTableLink);
                else
                    status = false;
            }

            return status;
        }

        /// <summary>
        /// F2 and F12 act only through enabled buttons, so the buttons' enabled state also governs
        /// the keys.
        /// </summary>
        private void FormGSTCapitalGoodsFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled)
                    sbtnEdit.PerformClick();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled)
                    sbtnView.PerformClick();
                e.Handled = true;
                return;
            }

            // Walks up the parents of the active control; Delete removes records only when focus
            // is outside the keyword box, so deleting typed text never deletes data.
            if (e.KeyCode == Keys.Delete)
            {
                Control ctrl = ActiveControl;
                while (ctrl != null && ctrl != textEditKeyWord)
                    ctrl = ctrl.Parent;
                if (ctrl == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                    return;
                }
            }

            // F3 selects the keyword text and focuses the box so a new keyword can be typed over
            // it.
            if (e.KeyCode == Keys.F3)
            {
                this.textEditKeyWord.SelectAll();
                this.textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Also saves the criteria, so the checkbox states persist even when the form is disposed
        /// without a Closing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout built here: Enter triggers Search through AcceptButton and Escape triggers Close
        /// through CancelButton. The grid's tick field is set to "ToBeUpdate", the column
        /// AddNewColumn creates.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTCapitalGoodsFind));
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
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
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
            this.panelControl2.Controls.Add(this.sbtnView);
            this.panelControl2.Controls.Add(this.sbtnEdit);
            this.panelControl2.Controls.Add(this.sbtnDelete);
            this.panelControl2.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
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
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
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
            this.gstCapitalGoodsGrid1.ShowTickColumn = true;
            this.gstCapitalGoodsGrid1.TickColumnFieldName = "ToBeUpdate";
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
            // FormGSTCapitalGoodsFind
            // 
            this.AcceptButton = this.simpleButtonSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panel1);
            this.Name = "FormGSTCapitalGoodsFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGSTCapitalGoodsFind_Closing);
            this.Load += new System.EventHandler(this.FormGSTCapitalGoodsFind_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormGSTCapitalGoodsFind_KeyUp);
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
    #endregion
}
