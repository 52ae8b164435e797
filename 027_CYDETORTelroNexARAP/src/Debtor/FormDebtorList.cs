/*
 * Lets a user search debtor records by keyword or through an advanced-search dialog, show the
 * matches in a multi-select grid, and open, edit, delete or set credit control on the selected
 * debtors. Every search path builds a criteria object and funnels it through SearchRecord, which
 * either appends to or replaces the grid contents. The one-time grid setup and the module listener
 * are wired on the first Load and unhooked in Dispose. The tick-box choices and the keep-result
 * option are saved on close and reloaded on the first Load, under a settings name built from the
 * form caption.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.ARAP.Debtor {
    public class FormDebtorList : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Connection settings passed to the constructor; every data access, access-right check and
        /// module lookup in this form uses this instance.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Set at the end of the first Load so that the one-time grid setup and listener
        /// registration are not repeated by a later Load.
        /// </summary>
        bool myInitialized;
        /// <summary>
        /// Tracks mouse buttons on the grid view so the double-click handler can ignore
        /// double-clicks that were not made with the left button.
        /// </summary>
        MouseDownHelper myMouseDown;
        /// <summary>
        /// Created lazily on the first advanced search and then kept, so the dialog reopens with
        /// the previous advanced filter.
        /// </summary>
        DebtorAdvancedSearchCriteria myAdvancedSearchCriteria;
        /// <summary>
        /// Held in a field so that Dispose can remove the same delegate instance that Load
        /// registered.
        /// </summary>
        CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;

        private System.ComponentModel.IContainer components;
        private DebtorGrid debtorGrid1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditAddress;
        private DevExpress.XtraEditors.CheckEdit checkEditAttention;
        private DevExpress.XtraEditors.CheckEdit checkEditBusinessNature;
        private DevExpress.XtraEditors.CheckEdit checkEditCode;
        private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
        private DevExpress.XtraEditors.CheckEdit checkEditEmail;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.CheckEdit checkEditPhoneFax;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton advancedSearchButton;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnCreditControl;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton searchButton;
        private DevExpress.XtraEditors.TextEdit textEditKeyword;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// The setting is stored before InitializeComponent; the handlers that use it run later,
        /// from Load onward.
        /// </summary>
        public FormDebtorList(DBSetting dbSetting) {
            myDBSetting = dbSetting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
        }

        /// <summary>
        /// Shared by the keyword search and the advanced search. With KeepSearchResult set,
        /// AppendGrid adds the new matches to the rows already shown; otherwise FillGrid(false)
        /// replaces them.
        /// </summary>
        public void SearchRecord(SearchCriteria criteria) {
            debtorGrid1.Criteria = criteria;

            if (criteria.KeepSearchResult) {
                debtorGrid1.AppendGrid();
            } else {
                debtorGrid1.FillGrid(false);
            }

            // Focus moves to the grid only when something was found, so an empty result leaves
            // focus where the user typed.
            if (debtorGrid1.GridView.RowCount > 0) debtorGrid1.Focus();
        }

        private void FormDebtorList_Load(object sender, EventArgs e) {
            // On a later Load the grid's current table is detached and reattached so the grid
            // rebinds to the same rows, and the setup below is skipped.
            if (myInitialized) {
                System.Data.DataTable dataTable = (System.Data.DataTable)debtorGrid1.GridControl.DataSource;
                debtorGrid1.GridControl.DataSource = null;
                debtorGrid1.GridControl.DataSource = dataTable;

                return;
            }

            ucSearchResult1.Initialize(debtorGrid1.GridView, "Select");
            debtorGrid1.Init(myDBSetting);
            debtorGrid1.AutoReload = false;

            myMouseDown = new MouseDownHelper();
            myMouseDown.Init(debtorGrid1.GridView);
            debtorGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);       
            debtorGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(GridView_FocusedRowChanged);

            // Multi-select lets the edit, view, delete and credit-control buttons act on several
            // debtors at once through AllSelectedAccNo.
            debtorGrid1.MultiSelect = true;
            debtorGrid1.Top = ucSearchResult1.Bottom;
            // Stretches the grid from under the search-result bar to 5 pixels above the Close
            // button; for example, Close at 400 and grid top at 120 gives a height of 275.
            debtorGrid1.Height = sbtnClose.Top - debtorGrid1.Top - 5;

            this.Tag = EnterKeyMessageFilter.NoFilter;

            // The settings name comes from the form caption, so changing the caption changes which
            // saved settings are read here and written in the Closed handler.
            FormSettings.Load(this.Text + ".setting", this, false);

            // Applies the current module state once now, then registers the same method as a
            // listener so later module changes keep the Credit Control button in step.
            SetModuleFeature(TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);

            myModuleDelegate = new TelroNex.Controller.ModuleControllerListenerDelegate(SetModuleFeature);
            TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            myInitialized = true;
        }

        /// <summary>
        /// Only the visibility of the Credit Control button depends on the module; its Enabled
        /// state is set separately by the focused-row handler.
        /// </summary>
        private void SetModuleFeature(TelroNex.Controller.ModuleController controller) {
            sbtnCreditControl.Visible = controller.Sales.Enable;
        }

        /// <summary>
        /// Receives keys before the focused control because KeyPreview is set in
        /// InitializeComponent. Enter opens the selected debtors when the grid has focus and runs
        /// the keyword search otherwise.
        /// </summary>
        private void FormDebtorList_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (debtorGrid1.GridControl.IsFocused) {
                    sbtnView.PerformClick();
                } else {
                    searchButton.PerformClick();
                }
            } else if (e.KeyCode == Keys.F2) {
                sbtnEdit.PerformClick();
            } else if (e.KeyCode == Keys.F12) {
                sbtnView.PerformClick();
            } else if (e.KeyCode == Keys.Delete && debtorGrid1.GridControl.IsFocused) {
                sbtnDelete.PerformClick();
            }
        }

        /// <summary>
        /// Saves each tick box's Checked state and the keep-result option under the same name that
        /// Load reads, so the next opening restores them.
        /// </summary>
        private void FormDebtorList_Closed(object sender, EventArgs e) {
            FormSettings formSettings = new FormSettings(this);
            formSettings.Add(checkEditCompanyName, "Checked");
            formSettings.Add(checkEditCode, "Checked");
            formSettings.Add(checkEditAttention, "Checked");
            formSettings.Add(checkEditBusinessNature, "Checked");
            formSettings.Add(checkEditPhoneFax, "Checked");
            formSettings.Add(checkEditEmail, "Checked");
            formSettings.Add(checkEditNote, "Checked");
            formSettings.Add(checkEditUDF, "Checked");
            formSettings.Add(checkEditAddress, "Checked");
            formSettings.Add(ucSearchResult1, "KeepSearchResult");
            formSettings.Save(this.Text + ".setting");
        }

        void GridView_DoubleClick(object sender, EventArgs e) {
            // A double-click counts only if the left button was down and the click hit a data row,
            // not a header or empty space.
            if (!myMouseDown.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo(debtorGrid1.GridView).InRow) {
                sbtnView.PerformClick();
            }
        }

        private void searchButton_Click(object sender, EventArgs e) {
            // At least one field must be ticked; with none, the user is told to tick one and no
            // search runs.
            if (!checkEditCompanyName.Checked && !checkEditCode.Checked && !checkEditAttention.Checked && !checkEditBusinessNature.Checked && !checkEditPhoneFax.Checked && !checkEditEmail.Checked && !checkEditNote.Checked && !checkEditUDF.Checked && !checkEditAddress.Checked) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
                return;
            }

            // The keyword is copied into every ticked field. For example, keyword "ABC" with
            // Company Name and Code ticked sets CompanyName and AccNo to "ABC" and leaves the
            // other fields unset.
            DebtorSearchCriteria criteria = new DebtorSearchCriteria(myDBSetting);
            if (checkEditCompanyName.Checked) criteria.CompanyName = textEditKeyword.Text;
            if (checkEditCode.Checked) criteria.AccNo = textEditKeyword.Text;
            if (checkEditAttention.Checked) criteria.Attention = textEditKeyword.Text;
            if (checkEditBusinessNature.Checked) criteria.BusinessNature = textEditKeyword.Text;
            if (checkEditPhoneFax.Checked) criteria.PhoneFax = textEditKeyword.Text;
            if (checkEditEmail.Checked) criteria.EmailAddress = textEditKeyword.Text;
            if (checkEditNote.Checked) criteria.Note = textEditKeyword.Text;
            // One Address tick box drives all four address lines.
            if (checkEditAddress.Checked) {
                criteria.Address1 = textEditKeyword.Text;
                criteria.Address2 = textEditKeyword.Text;
                criteria.Address3 = textEditKeyword.Text;
                criteria.Address4 = textEditKeyword.Text;
            }
            if (checkEditUDF.Checked) criteria.UDF = textEditKeyword.Text;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            SearchRecord(criteria);
        }

        /// <summary>
        /// Restores the default state, with only Company Name and Code ticked, and empties the grid
        /// before returning focus to the keyword box.
        /// </summary>
        private void clearSearchButton_Click(object sender, EventArgs e) {
            textEditKeyword.Text = "";
            checkEditCompanyName.Checked = true;
            checkEditCode.Checked = true;
            checkEditAttention.Checked = false;
            checkEditBusinessNature.Checked = false;
            checkEditPhoneFax.Checked = false;
            checkEditEmail.Checked = false;
            checkEditNote.Checked = false;
            checkEditUDF.Checked = false;
            checkEditAddress.Checked = false;
            debtorGrid1.DataSource = null;
            textEditKeyword.Focus();
            debtorGrid1.GridView.SelectRow(0);
            debtorGrid1.GridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// The keep-result option is copied into the criteria before the dialog opens and copied
        /// back only when the user confirms with OK.
        /// </summary>
        private void advancedSearchButton_Click(object sender, EventArgs e) {
            if (myAdvancedSearchCriteria == null) {
                myAdvancedSearchCriteria = new DebtorAdvancedSearchCriteria();
            }

            myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FilterUI.FormAdvancedSearch form = new FilterUI.FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting)) {
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                    ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
                    SearchRecord(myAdvancedSearchCriteria);
                }
            }
        }

        /// <summary>
        /// Quotes each account number and joins them with a comma and a space for confirmation
        /// messages; for example, ["A","B"] gives "'A', 'B'", and an empty array gives "".
        /// </summary>
        private string GetString(string[] ary) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ary.Length; i++) {
                sb.Append("'");
                sb.Append(ary[i]);
                sb.Append("'");
                if (i != ary.Length - 1) sb.Append(", ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Requires the edit access right. Asks for confirmation only when more than one debtor is
        /// selected, then opens one edit window per debtor and closes this list.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e) {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_EDIT", true)) return;

            string[] debtorAccNoList = debtorGrid1.AllSelectedAccNo;
            if (debtorAccNoList == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_DebtorNotSelected));
                return;
            }

            if (debtorAccNoList.Length > 1 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingDebtor, GetString(debtorAccNoList)))) return;

            try {
                DebtorDataAccess access = DebtorDataAccess.Create(myDBSetting);
                for (int i = 0; i < debtorAccNoList.Length; i++) {
                    DebtorEntity debtor = access.GetDebtor(debtorAccNoList[i]);
                    // Each debtor is loaded and opened in its own ThreadForm. If a later load
                    // throws, the error is shown, the windows already opened stay open, and the
                    // list is not closed.
                    new CYDETOR.Application.ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, new object[] { DebtorFormAction.Edit, debtor, myDBSetting }).Show();
                }
                this.Close();

            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Follows the same path as Edit but opens the windows in View mode and performs no
        /// access-right check.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e) {
            string[] debtorAccNoList = debtorGrid1.AllSelectedAccNo;
            if (debtorAccNoList == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_DebtorNotSelected));
                return;
            }

            if (debtorAccNoList.Length > 1 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingDebtor, GetString(debtorAccNoList)))) return;

            try {
                DebtorDataAccess access = DebtorDataAccess.Create(myDBSetting);
                for (int i = 0; i < debtorAccNoList.Length; i++) {
                    DebtorEntity debtor = access.GetDebtor(debtorAccNoList[i]);
                    new CYDETOR.Application.ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, new object[] { DebtorFormAction.View, debtor, myDBSetting }).Show();
                }
                this.Close();

            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Requires the delete access right and always asks for confirmation, even for a single
        /// debtor, listing every account number to be deleted.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e) {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_DELETE", true)) return;

            string[] debtorAccNoList = debtorGrid1.AllSelectedAccNo;
            if (debtorAccNoList == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_DebtorNotSelected));
                return;
            }

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingDebtor, GetString(debtorAccNoList)))) {
                try {
                    DebtorDataAccess access = DebtorDataAccess.Create(myDBSetting);
                    access.DeleteDebtors(debtorAccNoList);
                    // After the database delete, the static DebtorGrid.RecordDeleted is told which
                    // accounts were removed; the list closes only if both calls succeed.
                    DebtorGrid.RecordDeleted(debtorAccNoList);
                    this.Close();

                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// The four action buttons are enabled only while the focused row yields an account number,
        /// so an empty grid disables them.
        /// </summary>
        void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool enabled = (debtorGrid1.SelectedAccNo != null);
            sbtnEdit.Enabled = enabled;
            sbtnView.Enabled = enabled;
            sbtnDelete.Enabled = enabled;
            sbtnCreditControl.Enabled = enabled;
        }

        /// <summary>
        /// Requires the credit-control access right. The limits and block settings chosen in the
        /// dialog are applied in one call to every selected debtor; unlike Edit, View and Delete,
        /// this list stays open afterward.
        /// </summary>
        private void sbtnCreditControl_Click(object sender, EventArgs e) {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_DEBTOR_EDIT_CREDIT_CONTROL", true)) return;

            string[] debtorAccNoList = debtorGrid1.AllSelectedAccNo;
            if (debtorAccNoList == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_DebtorNotSelected));
                return;
            }

            using (FormMultipleDebtorCreditControl form = new FormMultipleDebtorCreditControl(myDBSetting)) {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    try {
                        DebtorDataAccess access = DebtorDataAccess.Create(myDBSetting);
                        access.SetCreditControl(debtorAccNoList, form.CreditLimit, form.OverdueLimit, form.QTBlockStatus, form.QTBlockMessage, form.SOBlockStatus, form.SOBlockMessage, form.DOBlockStatus, form.DOBlockMessage, form.IVBlockStatus, form.IVBlockMessage, form.CSBlockStatus, form.CSBlockMessage);
                    } catch (Exception ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The listener is removed only if Load registered it; if the form was never loaded, the
        /// field is still null and nothing is removed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (myModuleDelegate != null) TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their localized resources and wires the click, Load,
        /// KeyDown and Closed handlers. Close is both the Cancel button and the anchor for the grid
        /// height computed in Load.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebtorList));
            this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBusinessNature = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhoneFax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEmail = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCreditControl = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.debtorGrid1 = new DebtorGrid();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBusinessNature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhoneFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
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
            // checkEditCompanyName
            // 
            resources.ApplyResources(this.checkEditCompanyName, "checkEditCompanyName");
            this.checkEditCompanyName.Name = "checkEditCompanyName";
            this.checkEditCompanyName.Properties.Caption = resources.GetString("checkEditCompanyName.Properties.Caption");
            // 
            // checkEditCode
            // 
            resources.ApplyResources(this.checkEditCode, "checkEditCode");
            this.checkEditCode.Name = "checkEditCode";
            this.checkEditCode.Properties.Caption = resources.GetString("checkEditCode.Properties.Caption");
            // 
            // checkEditAttention
            // 
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            // 
            // checkEditBusinessNature
            // 
            resources.ApplyResources(this.checkEditBusinessNature, "checkEditBusinessNature");
            this.checkEditBusinessNature.Name = "checkEditBusinessNature";
            this.checkEditBusinessNature.Properties.Caption = resources.GetString("checkEditBusinessNature.Properties.Caption");
            // 
            // checkEditPhoneFax
            // 
            resources.ApplyResources(this.checkEditPhoneFax, "checkEditPhoneFax");
            this.checkEditPhoneFax.Name = "checkEditPhoneFax";
            this.checkEditPhoneFax.Properties.Caption = resources.GetString("checkEditPhoneFax.Properties.Caption");
            // 
            // checkEditEmail
            // 
            resources.ApplyResources(this.checkEditEmail, "checkEditEmail");
            this.checkEditEmail.Name = "checkEditEmail";
            this.checkEditEmail.Properties.Caption = resources.GetString("checkEditEmail.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditAddress);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditCompanyName);
            this.groupBox1.Controls.Add(this.checkEditCode);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditBusinessNature);
            this.groupBox1.Controls.Add(this.checkEditPhoneFax);
            this.groupBox1.Controls.Add(this.checkEditEmail);
            this.groupBox1.Controls.Add(this.checkEditNote);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditAddress
            // 
            resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
            this.checkEditAddress.Name = "checkEditAddress";
            this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnCreditControl);
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.debtorGrid1);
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
            // sbtnCreditControl
            // 
            resources.ApplyResources(this.sbtnCreditControl, "sbtnCreditControl");
            this.sbtnCreditControl.Name = "sbtnCreditControl";
            this.sbtnCreditControl.Click += new System.EventHandler(this.sbtnCreditControl_Click);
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
            // debtorGrid1
            // 
            resources.ApplyResources(this.debtorGrid1, "debtorGrid1");
            this.debtorGrid1.AutoReload = true;
            this.debtorGrid1.Criteria = null;
            this.debtorGrid1.DataSource = null;
            this.debtorGrid1.IsLoadUnknownTaxRegisteredDebtorData = false;
            this.debtorGrid1.MultiSelect = false;
            this.debtorGrid1.Name = "debtorGrid1";
            this.debtorGrid1.SearchBadDebtDate = new System.DateTime(2015, 12, 29, 0, 0, 0, 0);
            // 
            // FormDebtorList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormDebtorList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.FormDebtorList_Closed);
            this.Load += new System.EventHandler(this.FormDebtorList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDebtorList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBusinessNature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhoneFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
