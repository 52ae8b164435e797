/*
 * A searchable list of credit-note documents. A keyword search (over the ticked fields) or an
 * advanced-criteria search fills an APCNGrid, and the View, Edit and Delete buttons act on the
 * selected DocKeys, opening FormAPCNEdit in a ThreadForm or deleting through APCNDataAccess. The
 * same form also works as a single-record picker through the static ShowFindAPCNDialog, which
 * hides the action buttons, adds OK and Cancel buttons and returns the chosen DocKey in Tag.
 * FormAPCNList_Load does one-time setup guarded by myInitialized and restores checkbox and grid
 * settings, which FormAPCNList_Closed saves under the same file name. Every data access,
 * permission check and grid initialization uses the DBSetting passed to the constructor.
 */
#region Using Directives

using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.Data;

using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

#endregion Using Directives

namespace CYDETOR.TelroNex.ARAP.APCN {
    public class FormAPCNList : XtraForm {
        private System.ComponentModel.IContainer components;
        DBSetting myDBSetting = null;
        /// <summary>
        /// Set at the end of the first Load; any later Load only rebinds the grid's existing
        /// DataTable and skips setup.
        /// </summary>
        private bool myInitialized = false;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDown;
        /// <summary>
        /// Created on the first advanced search and kept, so each later advanced search passes the
        /// same object, with the values left in it, back into FormAdvancedSearch.
        /// </summary>
        private APCNAdvancedSearchCriteria myAdvancedSearchCriteria;
		/// <summary>
		/// Location and size of the OK and Cancel buttons that ShowFindAPCNDialog adds, computed in
		/// the constructor from 96-based design values.
		/// </summary>
		private int myBtn1SizeXPoint;
		private int myBtn1SizeYPoint;
		private int myBtn1LocXPoint;
		private int myBtn1LocYPoint;
		private int myBtn2SizeXPoint;
		private int myBtn2SizeYPoint;
		private int myBtn2LocXPoint;
		private int myBtn2LocYPoint;

        public FormAPCNList(DBSetting dbSetting) {
            myDBSetting = dbSetting;

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// Each value scales a design coordinate by AutoScaleDimensions / 96. For example, with
			// a Width of 120, the OK button's X becomes round(120 / 96 * 475) = round(593.75) =
			// 594, and its width becomes round(120 / 96 * 80) = 100.
			myBtn1LocXPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96f * 475f)));
			myBtn1LocYPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96f * 395f)));
			myBtn1SizeXPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96f * 80f)));
			myBtn1SizeYPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96f * 23f)));
			myBtn2LocXPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96f * 563f)));
			myBtn2LocYPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96f * 395f)));
			myBtn2SizeXPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96f * 80f)));
			myBtn2SizeYPoint = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96f * 23f)));
        }

        /// <summary>
        /// Used by both the keyword and advanced searches. KeepSearchResult appends to the current
        /// rows; otherwise FillGrid(false) replaces them. The grid is focused only when rows came
        /// back, so a following Enter reaches View through FormAPCNList_KeyDown instead of
        /// searching again.
        /// </summary>
        public void SearchRecord(SearchCriteria criteria) {
            APCNGrid1.Criteria = criteria;
            if (criteria.KeepSearchResult) {
                APCNGrid1.AppendGrid();
            } else {
                APCNGrid1.FillGrid(false);
            }
            if (APCNGrid1.GridView.RowCount > 0) {
                APCNGrid1.Focus();
            }

        }

        private void FormAPCNList_Load(object sender, EventArgs e) {
            if (myInitialized) {
                // Setting DataSource to null and then back to the same table forces the grid to
                // rebind without querying again.
                DataTable data = (DataTable)APCNGrid1.GridControl.DataSource;
                APCNGrid1.GridControl.DataSource = null;
                APCNGrid1.GridControl.DataSource = data;
                return;
            }
            // The grid must be initialized with the DB setting before its GridView events are
            // hooked and MultiSelect is turned on. ShowFindAPCNDialog's form_Load relies on
            // running after this handler to turn MultiSelect back off.
            ucSearchResult1.Initialize(APCNGrid1.GridView, "Select");
            APCNGrid1.AutoReload = false;
            APCNGrid1.ShowDetailField = true;
            APCNGrid1.Init(myDBSetting);
            myMouseDown = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDown.Init(this.APCNGrid1.GridView);
            APCNGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            APCNGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView_FocusedRowChanged);
            APCNGrid1.MultiSelect = true;
            // Stretches the grid from the bottom of the search-result bar to 5 pixels above the
            // Close button.
            APCNGrid1.Top = ucSearchResult1.Bottom;
            APCNGrid1.Height = sbtnClose.Top - APCNGrid1.Top - 5;
            
            // In picker mode, button1_Click later overwrites this Tag with the selected DocKey.
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            //>>>>>>>>>>>>>>>>>>>>>
            //Form Setting
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);
            //<<<<<<<<<<<<<<<<<<<<<
            myInitialized = true;
        }

        /// <summary>
        /// Receives keys before the focused child because KeyPreview is true. Enter views when the
        /// grid has focus and searches otherwise. Delete acts only while the grid has focus, so
        /// pressing Delete in the keyword box still edits text.
        /// </summary>
        private void FormAPCNList_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (this.APCNGrid1.GridControl.IsFocused) {
                    this.sbtnView.PerformClick();
                } else {
                    this.searchButton.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.F2) {
                sbtnEdit.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.F12) {
                sbtnView.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.Delete && this.APCNGrid1.GridControl.IsFocused) {
                sbtnDelete.PerformClick();
                return;
            }
        } 

        /// <summary>
        /// Saves the six field checkboxes, the keep-result flag and the grid split ratio. The file
        /// name is the form title with "/" removed plus ".setting" (a title "A/B" gives
        /// "AB.setting"), the same name FormAPCNList_Load reads, so both places must build it the
        /// same way.
        /// </summary>
        private void FormAPCNList_Closed(object sender, EventArgs e) {
            //>>>>>>>>>>>>>>>>>>>>>
            //Form Setting
            CYDETOR.TelroNex.FormUtils.FormSettings fs = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            fs.Add(this.checkEditDocNo, "Checked");
            fs.Add(this.checkEditCreditorCode, "Checked");
            fs.Add(this.checkEditDescription, "Checked");
            fs.Add(this.checkEditNote, "Checked");
            fs.Add(this.checkEditCompanyName, "Checked");
            fs.Add(this.checkEditUDF, "Checked");
            fs.Add(this.ucSearchResult1, "KeepSearchResult");
            fs.Add(this.APCNGrid1, "SplitRatio");
            string fileName = this.Text;
            fileName = fileName.Replace("/", "")+".setting";
            fs.Save(fileName);
            //<<<<<<<<<<<<<<<<<<<<<
        }

        /// <summary>
        /// Only a left-button double-click that lands on a row opens View; double-clicks on headers
        /// or empty space are ignored through the hit info.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e) {
            if (!this.myMouseDown.IsLeftMouseDown)
                return;
            var hi = GridViewUtils.GetGridHitInfo(this.APCNGrid1.GridView);
            if (hi.InRow)
                sbtnView.PerformClick();
        }

        private void searchButton_Click(object sender, EventArgs e) {
            // At least one field box must be ticked, or no criteria are built.
            if (!checkEditDocNo.Checked && !checkEditCreditorCode.Checked
                && !checkEditDescription.Checked && !checkEditNote.Checked
                    && !checkEditCompanyName.Checked && !checkEditUDF.Checked) {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
                return;
            }

            // The one keyword is copied into every ticked field. A ticked document-number box
            // fills both DocNo and SupplierCNNo.
            APCNSearchCriteria criteria = new APCNSearchCriteria(myDBSetting);
            if (checkEditDocNo.Checked) {
                criteria.DocNo = criteria.SupplierCNNo = textEditKeyword.Text;
            }
            if (checkEditCreditorCode.Checked) {
                criteria.CreditorCode = textEditKeyword.Text;
            }
            if (checkEditDescription.Checked) {
                criteria.Description = textEditKeyword.Text;
            }
            if (checkEditNote.Checked) {
                criteria.Note = textEditKeyword.Text;
            }
            if (checkEditCompanyName.Checked) {
                criteria.CompanyName = textEditKeyword.Text;
            }
            if (checkEditUDF.Checked) {
                criteria.UDF = textEditKeyword.Text;
            }
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            SearchRecord(criteria);
        }

        /// <summary>
        /// Restores the default field set: DocNo, CreditorCode, Description and CompanyName ticked,
        /// Note and UDF unticked. It also empties the grid.
        /// </summary>
        private void clearSearchButton_Click(object sender, EventArgs e) {
            textEditKeyword.Text = "";
            checkEditDocNo.Checked = true;
            checkEditCreditorCode.Checked = true;
            checkEditDescription.Checked = true;
            checkEditNote.Checked = false;
            checkEditCompanyName.Checked = true;
            checkEditUDF.Checked = false;
            APCNGrid1.DataSource = null;
            textEditKeyword.Focus();
            APCNGrid1.GridView.SelectRow(0);
            APCNGrid1.GridView.FocusedRowHandle = 0;
        }

        private void advancedSearchButton_Click(object sender, EventArgs e) {
            if (myAdvancedSearchCriteria == null) {
                myAdvancedSearchCriteria = new APCNAdvancedSearchCriteria();
            }
            
            // The keep-result flag is copied into the criteria before the dialog opens and back to
            // the search bar after OK, so a change made in the dialog is reflected in the
            // checkbox.
            myAdvancedSearchCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (DevExpress.XtraEditors.XtraForm form = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting)) {
                if (form.ShowDialog(this) == DialogResult.OK) {
                    ucSearchResult1.KeepSearchResult = this.myAdvancedSearchCriteria.KeepSearchResult;
                    SearchRecord(myAdvancedSearchCriteria);
                }
            }
        }

        /// <summary>
        /// Builds the quoted, comma-separated list shown in confirmation messages. Each DocKey is
        /// replaced by its DocNo when the grid table has a DocNo column and a matching row;
        /// otherwise the numeric key is shown. For keys {5, 9} where only 5 has a row with DocNo X,
        /// the result is "'X', '9'".
        /// </summary>
        string GetString(long[] ary) {
            DataTable dataTable = APCNGrid1.DataSource;
            if (dataTable.Columns["DocNo"] == null)
                dataTable = null;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ary.Length; i++) {
                sb.Append("'");
                if (dataTable != null) {
                    // The filter reads, for example, "DocKey=5"; only the first matching row is
                    // used.
                    DataRow[] drAry = dataTable.Select("DocKey=" + ary[i]);
                    if (drAry != null && drAry.Length > 0) {
                        sb.Append(drAry[0]["DocNo"]);
                    } else {
                        sb.Append(ary[i]);
                    }
                } else {
                    sb.Append(ary[i]);
                }
                sb.Append("'");
                if (i != ary.Length - 1) {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Editing continues if either the edit or the knock-off right passes the silent checks.
        /// Only when both fail does the edit right get a third check with true as its second
        /// argument, and the method returns if that check also fails.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e) {
            UserAuthentication auth = UserAuthentication.GetOrCreate(myDBSetting);
            bool edit = auth.AccessRight.IsAccessible("AP_CN_EDIT", false);
            bool knockOff = auth.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);
            if ((!edit) && (!knockOff) && (!auth.AccessRight.IsAccessible("AP_CN_EDIT", true))) {
                return;
            }
        
            // A null array means nothing is selected. With more than one key, the user must
            // confirm the listed documents first.
            long[] docKeys = APCNGrid1.AllSelectedDocKey;
            if (docKeys == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoCreditNoteRecordSelected));
                return;
            }
            if (docKeys.Length > 1) {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingCreditNote, GetString(docKeys)))) {
                    return;
                }
            }
            try {
                APCNDataAccess invDA = APCNDataAccess.Create(myDBSetting);
                // Each document has its date checked against the fiscal year before its editor
                // opens. An exception from any document goes to the catch and shows its message,
                // while editors already opened for earlier keys stay open.
                for (int i = 0; i < docKeys.Length; i++) {
                    APCNEntity invoice = invDA.GetAPCN(docKeys[i]);
                    invDA.myFiscalYear.CheckTransactionDate(invoice.DocDate, "APCN", myDBSetting);
                    // A document with a non-empty SourceType, when the registry disallows editing
                    // such documents, ends the loop: the user may open it in KnockOff mode
                    // instead, and the list closes only if they accept. The remaining selected
                    // keys are not opened either way.
                    if (invoice.SourceType.Length > 0 &&
                        !DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_APCNNotAllowToEditDocFromOtherSource))) {
                            new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, APCNFormAction.KnockOff, invoice, myDBSetting).Show();
                            this.Close();
                        }
                        return;
                    }
                    new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, APCNFormAction.Edit, invoice, myDBSetting).Show();
                }
                this.Close();
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// View has no access-right check; it opens each selected document in View mode and then
        /// closes the list.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e) {
            long[] docKeys = APCNGrid1.AllSelectedDocKey;
            if (docKeys == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoCreditNoteRecordSelected));
                return;
            }
            if (docKeys.Length > 1) {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingCreditNote, GetString(docKeys)))) {
                    return;
                }
            }
            try {
                APCNDataAccess invDA = APCNDataAccess.Create(myDBSetting);
                for (int i = 0; i < docKeys.Length; i++) {
                    APCNEntity invoice = invDA.GetAPCN(docKeys[i]);
                    new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, APCNFormAction.View, invoice, myDBSetting).Show();
                }
                this.Close();
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Deletion needs the AP_CN_DELETE right checked with true. All selected keys are deleted
        /// in one DeleteAPCNs call after a single confirmation.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e) {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_CN_DELETE", true)) {
                return;
            }

            long[] docKeys = APCNGrid1.AllSelectedDocKey;
            if (docKeys == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoCreditNoteRecordSelected));
                return;
            }
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingCreditNote, GetString(docKeys)))) {
                try {
                    APCNDataAccess invDA = APCNDataAccess.Create(myDBSetting);
                    // The tax-transaction confirmation handler is attached before DeleteAPCNs
                    // runs, so the data access can raise that event during deletion.
                    invDA.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    // When the registry disallows it, every selected document is loaded and
                    // checked first. A single document with a non-empty SourceType aborts the
                    // whole deletion before anything is deleted.
                    if (!DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                        for (int i = 0; i < docKeys.Length; i++) {
                            APCNEntity invoice = invDA.GetAPCN(docKeys[i]);
                            if (invoice.SourceType.Length > 0) {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                                return;
                            }
                        }
                    }
                    invDA.DeleteAPCNs(docKeys, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    // Called on the APCNGrid type with the deleted keys, then the list closes.
                    APCNGrid.RecordDeleted(docKeys);
                    this.Close();
                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void APCNGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// View, Edit and Delete are enabled only while the grid reports a SelectedDocKey other
        /// than -1.
        /// </summary>
        void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            bool changeEnabled = this.APCNGrid1.SelectedDocKey != -1;
            this.sbtnEdit.Enabled = changeEnabled;
            this.sbtnView.Enabled = changeEnabled;
            this.sbtnDelete.Enabled = changeEnabled;
        }

        /// <summary>
        /// Returns the chosen DocKey, or -1 when the dialog is not closed with OK. The form is
        /// always disposed, including when ShowDialog throws.
        /// </summary>
        public static long ShowFindAPCNDialog(DBSetting dbSetting) {
            long result = -1;
            FormAPCNList form = new FormAPCNList(dbSetting);
            form.ucSearchResult1.ShowButtons = false;
            form.sbtnEdit.Visible = false;
            form.sbtnView.Visible = false;
            form.sbtnDelete.Visible = false;
            form.sbtnClose.Visible = false;
            // Subscribed after the constructor has attached FormAPCNList_Load, so form_Load runs
            // second and its MultiSelect = false overrides the true set during setup.
            form.Load += new EventHandler(form_Load);
            SimpleButton btn = new SimpleButton();
            form.panelControl1.Controls.Add(btn);
            btn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			// Uses the scaled positions from the constructor. With both buttons anchored
			// bottom-right, they follow the lower-right corner when the form is resized.
			btn.Location = new System.Drawing.Point(form.myBtn1LocXPoint, form.myBtn1LocYPoint);
            btn.Size = new System.Drawing.Size(form.myBtn1SizeXPoint, form.myBtn1SizeYPoint);
            btn.Text = Localizer.GetString(ARAPStringId.Code_OKButton);
            btn.Name = "OKButton";
            btn.DialogResult = DialogResult.OK;
            btn.Click += new EventHandler(button1_Click);
            SimpleButton cancelButton = new SimpleButton();
            form.panelControl1.Controls.Add(cancelButton);
            cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			cancelButton.Location = new Point(form.myBtn2LocXPoint, form.myBtn2LocYPoint);
            cancelButton.Size = new System.Drawing.Size(form.myBtn2SizeXPoint, form.myBtn2SizeYPoint);
            cancelButton.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
            cancelButton.DialogResult = DialogResult.Cancel;
            // Replaces sbtnClose, which is now hidden, as the button Escape triggers.
            form.CancelButton = cancelButton;
            try {
                if (form.ShowDialog() == DialogResult.OK) {
                    // Tag holds the boxed long that button1_Click stored there.
                    result = (long)form.Tag;
                }
            } finally {
                form.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Shared static handler for the OK button, which finds its own form through the sender. It
        /// stores SelectedDocKey as a boxed long in Tag, where ShowFindAPCNDialog unboxes it.
        /// </summary>
        private static void button1_Click(object sender, EventArgs e) {
            FormAPCNList form = (FormAPCNList)((Control)sender).FindForm();
            form.Tag = form.APCNGrid1.SelectedDocKey;
            if ((long)form.Tag != -1) {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }

        /// <summary>
        /// Turns off multi-selection so the picker deals with a single row.
        /// </summary>
        private static void form_Load(object sender, EventArgs e) {
            FormAPCNList form = (FormAPCNList)sender;
            form.APCNGrid1.MultiSelect = false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Designer layout. It places every control in panelControl1, sets KeyPreview so
        /// FormAPCNList_KeyDown sees keys first, makes sbtnClose the Cancel button and wires the
        /// Load, Closed and KeyDown handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPCNList));
            this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.APCNGrid1 = new CYDETOR.TelroNex.ARAP.APCN.APCNGrid();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEditKeyword
            // 
            resources.ApplyResources(this.textEditKeyword, "textEditKeyword");
            this.textEditKeyword.Name = "textEditKeyword";
            this.textEditKeyword.Properties.MaxLength = 80;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.Click += new System.EventHandler(this.clearSearchButton_Click);
            // 
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            // 
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditCompanyName);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditCreditorCode);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditNote);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            // 
            // checkEditCompanyName
            // 
            resources.ApplyResources(this.checkEditCompanyName, "checkEditCompanyName");
            this.checkEditCompanyName.Name = "checkEditCompanyName";
            this.checkEditCompanyName.Properties.Caption = resources.GetString("checkEditCompanyName.Properties.Caption");
            // 
            // advancedSearchButton
            // 
            resources.ApplyResources(this.advancedSearchButton, "advancedSearchButton");
            this.advancedSearchButton.Name = "advancedSearchButton";
            this.advancedSearchButton.Click += new System.EventHandler(this.advancedSearchButton_Click);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // APCNGrid1
            // 
            resources.ApplyResources(this.APCNGrid1, "APCNGrid1");
            this.APCNGrid1.AutoReload = true;
            this.APCNGrid1.Criteria = null;
            this.APCNGrid1.DataSource = null;
            this.APCNGrid1.MultiSelect = false;
            this.APCNGrid1.Name = "APCNGrid1";
            this.APCNGrid1.ShowDetailField = false;
            this.APCNGrid1.SplitRatio = 0.3333333F;
            this.APCNGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.APCNGrid1_DrawGroupPanelEvent);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.APCNGrid1);
            this.panelControl1.Controls.Add(this.ucSearchResult1);
            this.panelControl1.Controls.Add(this.advancedSearchButton);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.clearButton);
            this.panelControl1.Controls.Add(this.searchButton);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.textEditKeyword);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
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
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // FormAPCNList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormAPCNList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.FormAPCNList_Closed);
            this.Load += new System.EventHandler(this.FormAPCNList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPCNList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Designer Field
        /// <summary>
        /// The grid that every search, selection and action handler reads from and writes to.
        /// </summary>
        private APCNGrid APCNGrid1;
        private DevExpress.XtraEditors.TextEdit textEditKeyword;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorCode;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.SimpleButton searchButton;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.SimpleButton advancedSearchButton;
        private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        #endregion


        /// <summary>
        /// These three buttons are enabled or disabled by GridView_FocusedRowChanged and hidden by
        /// ShowFindAPCNDialog. panelControl1 hosts every control, including the picker's added OK
        /// and Cancel buttons.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
