/*
 * Collects criteria for an outstanding receivables invoice report, runs the inquiry through an
 * OutstandingARInvoiceHelper, and shows the rows in either a flat grid or a master-detail grid,
 * depending on the grouping. The form has two criteria panels, basic and advanced, and both write
 * into the one helper.Criteria object. Criteria.AdvancedOptions decides which panel's combos
 * SaveCriteria and SaveReportCriteria read, and switching modes copies values from one panel to
 * the other. An inquiry saves the criteria, calls Inquire, binds ResultTable, applies column sorts
 * and then runs the OnFormInquiry script method. Load runs OnFormInitialize. Print and preview
 * inquire again when the grouping changed or no data is bound, and closing the form saves the
 * helper's settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice {
    [SingleInstanceThreadForm]
    public class FormOutstandingARInvoice : XtraForm {
        /// <summary>
        /// Bundles the criteria panels, the button panel, the tab control, both grid controls, the
        /// form and the helper. Script methods receive this object and reach the form's controls
        /// through it.
        /// </summary>
        public class FormEventArgs {
            private PanelControl myPanelAdvancedCriteria;
            private PanelControl myPanelBasicCriteria;
            private PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private GridControl myGridControlMaster;
            private GridControl myGridControlMasterDetail;
            private FormOutstandingARInvoice myForm;
            private OutstandingARInvoiceHelper myCommand;

            public FormEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControlMaster, GridControl gridControlMasterDetail, FormOutstandingARInvoice form, OutstandingARInvoiceHelper cmd) {
                this.myPanelAdvancedCriteria = pnlAdvancedCriteria;
                this.myPanelBasicCriteria = pnlBasicCriteria;
                this.myPanelButtons = pnlButtons;
                this.myTabControl = tabControl;
                this.myGridControlMaster = gridControlMaster;
                this.myGridControlMasterDetail = gridControlMasterDetail;
                this.myForm = form;
                this.myCommand = cmd;
            }

            public OutstandingARInvoiceHelper Command {
                get {
                    return this.myCommand;
                }
            }

            /// <summary>
            /// Always returns the advanced criteria panel, whichever panel is currently visible.
            /// </summary>
            public PanelControl PanelCriteria {
                get {
                    return this.myPanelAdvancedCriteria;
                }
            }

            public PanelControl PanelButtons {
                get {
                    return this.myPanelButtons;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get {
                    return this.myTabControl;
                }
            }

            public GridControl GridControlMaster {
                get {
                    return this.myGridControlMaster;
                }
            }

            public GridControl GridControlMasterDetail {
                get {
                    return this.myGridControlMasterDetail;
                }
            }

            public FormOutstandingARInvoice Form {
                get {
                    return this.myForm;
                }
            }

            /// <summary>
            /// Read through the form on every access, so it returns whatever myDBSetting holds at
            /// that moment. A nested class may read the form's private field.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting {
                get {
                    return this.myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Adds no data of its own. RunMethod is given e1.GetType(), so the script sees this
        /// subclass type for the initialize hook and FormInquiryEventArgs for the inquiry hook.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControlMaster, GridControl gridControlMasterDetail, FormOutstandingARInvoice form, OutstandingARInvoiceHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControlMaster, gridControlMasterDetail, form, cmd) { }
        }

        /// <summary>
        /// Also carries the helper's ResultTable as it stood right after a successful Inquire.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs {
            private System.Data.DataTable myResultTable;

            public FormInquiryEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControlMaster, GridControl gridControlMasterDetail, FormOutstandingARInvoice form, System.Data.DataTable resultTable, OutstandingARInvoiceHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControlMaster, gridControlMasterDetail, form, cmd) {
                this.myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable {
                get {
                    return myResultTable;
                }
            }
        }
        /// <summary>
        /// Supplied by the caller. It is passed on to every selector, layout customizer, license
        /// lookup, activity log entry and document dispatch.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds Criteria, ResultTable and ReportOption. FormClosed sets it to null after
        /// SaveSetting, so handlers that run after closing must not rely on it.
        /// </summary>
        private OutstandingARInvoiceHelper myHelper;
        /// <summary>
        /// The double-click handlers read IsLeftMouseDown from this helper and ignore double-clicks
        /// made with other buttons.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Created for "OutstandingARInvoiceReport". It runs the OnFormInitialize hook in Load and
        /// the OnFormInquiry hook after each successful inquiry.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Supplies LoginUserID for activity log entries and the access-right checks for print,
        /// preview, drill-down and report design.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// The order of steps matters. Combo items must exist before InitializeSettings assigns
        /// SelectedIndex values taken from Criteria, and the helper must exist before any
        /// Initialize method reads Criteria.
        /// </summary>
        public FormOutstandingARInvoice(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Uses the dbSetting parameter directly, because myDBSetting is only assigned further
            // down.
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "OutstandingARInvoiceReport");

            // Each basic/advanced pair gets the same enum list in the same order.
            // barbtnSwitchOptions copies SelectedIndex values between the pairs, so the two lists
            // must stay aligned.
            this.cbDueType.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));
            this.cbDueType2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));
            this.cbDetailSorting.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));
            this.cbDetailSorting2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));
            // These sort lists are only a starting point. The group-by handlers replace them with
            // one, three or six items depending on the grouping.
            this.cbSortBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingARInvoiceSortOption)));
            this.cbSortBy2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingARInvoiceSortOption)));
            this.cbGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingARInvoiceGroupOption)));
            this.cbGroupBy2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(OutstandingARInvoiceGroupOption)));

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myHelper = OutstandingARInvoiceHelper.Create(this.myDBSetting);
            // Both date editors start at today with the time part cut off, so either mode opens
            // with the same report date.
            this.dateEditReportDate.DateTime = DateTime.Now.Date;
            this.dateEditReportDate2.DateTime = DateTime.Now.Date;
            // Enabled is turned on only at the end of a successful inquiry. RefreshDesignReport
            // controls Visibility on its own.
            this.barBtnDesignReport.Enabled = false;

            // InitializeUserControls shows one panel and binds the selectors, InitializeSettings
            // copies Criteria into that panel's controls, and InitializeFormControl registers
            // field formats.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            // Despite its name, SetDetailSortVisibilityAdvanced lays out the basic panel (it reads
            // cbGroupBy2), while SetDetailSortVisibility lays out the advanced panel. Each branch
            // therefore sizes the panel that is shown.
            if (this.myHelper.Criteria.AdvancedOptions)
                SetDetailSortVisibility();
            else
                SetDetailSortVisibilityAdvanced();

            // Each grid view gets its own layout customizer, built from the setting and the form
            // name. The instances are not kept in fields.
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMasterDebtor);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMasterAgent);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvDetail);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMaster);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvPDCPayment);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvPDCRefund);

            // The detail-level views (gvDetail, gvPDCPayment, gvPDCRefund) use the detail variant;
            // the three master views use the plain one.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMasterDebtor);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMasterAgent);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCRefund);

            // Registers every view that has a double-click handler, so IsLeftMouseDown can be
            // checked for whichever grid was clicked.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvMaster);
            myMouseDownHelper.Init(this.gvDetail);
            myMouseDownHelper.Init(this.gvMasterAgent);
            myMouseDownHelper.Init(this.gvMasterDebtor);
            myMouseDownHelper.Init(this.gvPDCPayment);
            myMouseDownHelper.Init(this.gvPDCRefund);
            this.gvMaster.EnableRightMouseDownAsRowSelect();
            this.gvDetail.EnableRightMouseDownAsRowSelect();
            this.gvMasterAgent.EnableRightMouseDownAsRowSelect();
            this.gvMasterDebtor.EnableRightMouseDownAsRowSelect();
            this.gvPDCPayment.EnableRightMouseDownAsRowSelect();
            this.gvPDCRefund.EnableRightMouseDownAsRowSelect();

            XtraEditors.SetValidSqlServerDateRange(base.Controls);

            // Sets Design Report visibility now. The listener calls the same method again whenever
            // the access rights report a change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            // Runs the active panel's group-by handler directly, so the sort list, the
            // print/preview report types and the panel layout all match the restored grouping when
            // the form opens.
            if (!this.myHelper.Criteria.AdvancedOptions)
                this.cbGroupBy2_SelectedIndexChanged(this.cbGroupBy2, EventArgs.Empty);
            else
                this.cbGroupBy_SelectedIndexChanged(this.cbGroupBy, EventArgs.Empty);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Outstanding_A_R_Invoice_Report.htm");

            // Logs that the window was opened, with the localized message formatted using the
            // login user ID.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedOutstandingARInvoiceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows exactly one criteria panel and sets the menu caption so it offers switching to the
        /// other mode. It then binds each selector to the Criteria filter object it will edit.
        /// </summary>
        private void InitializeUserControls() {
            if (!myHelper.Criteria.AdvancedOptions) {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            }
            else {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }

            // Both debtor selectors are bound to the same DebtorFilter, so a debtor choice made in
            // one mode is the filter the other mode sees. The two sales agent selectors use
            // separate filters.
            this.ucDebtorSelector1.Initialize(myDBSetting, this.myHelper.Criteria.DebtorFilter, true, false);
            this.ucDebtorSelector2.Initialize(myDBSetting, this.myHelper.Criteria.DebtorFilter, true, false);
            this.ucSalesAgentSelector1.Initialize(myDBSetting, this.myHelper.Criteria.SalesAgentFilter);
            this.ucSalesAgentSelector2.Initialize(myDBSetting, this.myHelper.Criteria.SalesAgentFilter2);
            this.ucAreaSelector1.Initialize(myDBSetting, this.myHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, this.myHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, this.myHelper.Criteria.DebtorTypeFilter);
            this.ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        /// <summary>
        /// Copies saved Criteria values into the active panel's combos only. The other panel's
        /// combos receive values when the user switches modes.
        /// </summary>
        private void InitializeSettings() {
            if (this.myHelper.Criteria.AdvancedOptions) {
                // Each enum value is cast straight to an index, so the enum's integer value must
                // equal its position in the list filled from GetEnumStrings.
                this.cbSortBy.SelectedIndex = (Int32)this.myHelper.Criteria.SortBy;
                this.cbDetailSorting.SelectedIndex = (Int32)this.myHelper.Criteria.DetailSortBy;
                this.cbGroupBy.SelectedIndex = (Int32)this.myHelper.Criteria.GroupBy;
                this.cbDueType.SelectedIndex = (Int32)this.myHelper.Criteria.DueType;
                this.chkedtShowCriteria.Checked = this.myHelper.Criteria.ShowCriteria;
            }
            else {
                this.cbSortBy2.SelectedIndex = (Int32)this.myHelper.Criteria.SortBy;
                this.cbDetailSorting2.SelectedIndex = (Int32)this.myHelper.Criteria.DetailSortBy;
                this.cbGroupBy2.SelectedIndex = (Int32)this.myHelper.Criteria.GroupBy;
                this.cbDueType2.SelectedIndex = (Int32)this.myHelper.Criteria.DueType;
                this.chkedtShowCriteria2.Checked = this.myHelper.Criteria.ShowCriteria;
            }

            // The designer gives both checkboxes RadioGroupIndex 0, so they behave as a radio pair
            // and exactly one of them is set here.
            if (this.myHelper.Criteria.MultiCurrency == MultiCurrencyMethod.ByDocument) {
                chkedtLocalCurrencyByDoc.Checked = true;
                chkedtLocalCurrencyByUser.Checked = false;
            }
            else {
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtLocalCurrencyByUser.Checked = true;
            }

            this.chkedtIncludePDC.Checked = this.myHelper.Criteria.IncludePDCheque;
            this.chkedtShowGroupCompany.Checked = this.myHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = this.myHelper.Criteria.ShowSubCompany;

            // Without the multi-currency module, the currency filter is forced to All and by-user
            // local currency is selected, whatever was saved. The change reaches Criteria storage
            // only on the next SaveCriteria.
            if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable == false) {
                this.myHelper.Criteria.CurrencyFilter.Type = FilterType.All;
                this.chkedtLocalCurrencyByDoc.Checked = false;
                this.chkedtLocalCurrencyByUser.Checked = true;
            }
        }

        /// <summary>
        /// Maps column field names to a format kind before InitControls is applied to the whole
        /// form. The names are the FieldName values of the grid columns, for example
        /// "LocalOutstanding" on colLocalOutstanding, colLocalOutstanding2, colLocalOutstanding3
        /// and colLocalOutstanding4.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
            formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("LocalAmount", "Currency");
            formControlUtil.AddField("LocalAmountAfterGL", "Currency");
            formControlUtil.AddField("CreditLimit", "Currency");
            formControlUtil.AddField("OverdueLimit", "Currency");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DueDate", "Date");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("LocalOutstanding", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("LastModified", "DateTime2");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime2");
            formControlUtil.InitControls(this);
        }

        #region Event Handlers
        /// <summary>
        /// Shows or hides only the panel that belongs to the current mode, and flips the button
        /// text between the Hide and Show strings to match.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e) {
            if (this.myHelper.Criteria.AdvancedOptions) {
                this.pnAdvancedCriteria.Visible = !this.pnAdvancedCriteria.Visible;

                if (this.pnAdvancedCriteria.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
            else {
                this.pnBasicCriteria.Visible = !this.pnBasicCriteria.Visible;

                if (this.pnBasicCriteria.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Enables the toggle button only when the view for the current grouping shows its group
        /// panel and that view's grid has a data source. Index 0 checks gvMaster on gctrMaster, 1
        /// checks gvMasterDebtor and any other index checks gvMasterAgent, both on
        /// gctrMasterDetail. It reads the advanced combo cbGroupBy in both modes.
        /// </summary>
        private void ToggleGridButtons() {
            if (this.cbGroupBy.SelectedIndex == 0)
                this.sbtnToggleOptions.Enabled = this.gvMaster.OptionsView.ShowGroupPanel && this.gctrMaster.DataSource != null;
            else if (this.cbGroupBy.SelectedIndex == 1)
                this.sbtnToggleOptions.Enabled = this.gvMasterDebtor.OptionsView.ShowGroupPanel && this.gctrMasterDetail.DataSource != null;
            else
                this.sbtnToggleOptions.Enabled = this.gvMasterAgent.OptionsView.ShowGroupPanel && this.gctrMasterDetail.DataSource != null;
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) {
            EnableRelatedControl();
        }

        /// <summary>
        /// Keeps the rule that sub-company can be ticked only while group company is both checked
        /// and enabled. Otherwise sub-company is disabled and unchecked. The local currency picker
        /// is shown only for the by-user method.
        /// </summary>
        private void EnableRelatedControl() {
            // For example, grouping by sales agent disables group company. The next call then
            // clears sub-company even if group company is still ticked.
            if (this.chkedtShowGroupCompany.Checked && this.chkedtShowGroupCompany.Enabled)
                this.chkedtShowSubCompany.Enabled = true;
            else {
                this.chkedtShowSubCompany.Enabled = false;
                this.chkedtShowSubCompany.Checked = false;
            }

            if (this.chkedtLocalCurrencyByUser.Checked)
                this.ucLocalCurrency1.Visible = true;
            else
                this.ucLocalCurrency1.Visible = false;
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e) {
            EnableRelatedControl();
        }

        /// <summary>
        /// Handles the Inquiry button and the F9 shortcut. Print and preview also call it through
        /// PerformClick when they find no fresh data.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            // In basic mode the basic date is copied into the advanced editor first, because
            // everything below, including SaveCriteria and Inquire, reads dateEditReportDate only.
            if (!this.myHelper.Criteria.AdvancedOptions)
                this.dateEditReportDate.EditValue = this.dateEditReportDate2.EditValue;
            // An empty date stops the inquiry before anything is saved. Focus goes to the editor
            // of the visible mode.
            if ((this.dateEditReportDate.EditValue == null) || (this.dateEditReportDate.EditValue == System.DBNull.Value)) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetReportDate));
                if (this.myHelper.Criteria.AdvancedOptions)
                    this.dateEditReportDate.Focus();
                else
                    this.dateEditReportDate2.Focus();
                return;
            }

            // The previous cursor is restored in the finally block on every exit path, including
            // the early return after a data access error.
            Cursor OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Saving first makes the helper inquire with what the controls show now, rather
                // than with the last saved criteria.
                this.SaveCriteria();
                try {
                    // Passes the date without its time part through DateTime, together with the
                    // currency table held by the local currency control.
                    this.myHelper.Inquire(this.dateEditReportDate.DateTime, this.ucLocalCurrency1.dtblCurrency);
                }
                catch (CYDETOR.Data.DataAccessException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                // Grouping 0 binds the flat grid and hides the master-detail grid. Any other
                // grouping uses gctrMasterDetail with either the debtor or the agent master view.
                if ((int)this.myHelper.Criteria.GroupBy == 0) {
                    this.gctrMaster.DataSource = this.myHelper.ResultTable;
                    this.gctrMaster.Show();
                    this.gctrMasterDetail.Hide();
                }
                else {
                    if (this.myHelper.Criteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                        this.gctrMasterDetail.MainView = this.gvMasterDebtor;
                    else
                        this.gctrMasterDetail.MainView = this.gvMasterAgent;
                    // The level tree is rebuilt on every grouped inquiry, replacing the designer's
                    // Level1 to Level4 nodes. The node names must match the relation names in
                    // ResultTable's DataSet for the detail rows to appear.
                    this.gctrMasterDetail.DataSource = this.myHelper.ResultTable;
                    this.gctrMasterDetail.LevelTree.Nodes.Clear();
                    this.gctrMasterDetail.LevelTree.Nodes.Add("MasterMainRelation", this.gvDetail);

                    this.gvDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);

                    // The payment and refund levels are added only when IncludePDCheque is false.
                    // Otherwise gvDetail is the only child level.
                    if (!this.myHelper.Criteria.IncludePDCheque) {
                        this.gctrMasterDetail.LevelTree.Nodes.Add("MasterPaymentRelation", this.gvPDCPayment);
                        this.gctrMasterDetail.LevelTree.Nodes.Add("MasterRefundRelation", this.gvPDCRefund);
                        this.gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);
                        this.gvPDCRefund.ViewCaption = Localizer.GetString(ARAPStringId.Code_RefundPDC);
                    }

                    // Only one grid is visible at a time. GoToDocument and the popup handler
                    // choose between them using Criteria.GroupBy, not the combo.
                    this.gctrMaster.Hide();
                    this.gctrMasterDetail.Show();
                }

                // Resets the debtor code column to ascending on every inquiry before SortColumn
                // applies the chosen sort, which may set it to None again.
                this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                // Sorting uses the combos of the active mode, just as SaveCriteria did.
                if (this.myHelper.Criteria.AdvancedOptions) {
                    this.SortColumn(this.cbGroupBy, this.cbSortBy);
                    this.SortDetail(this.cbGroupBy, this.cbDetailSorting);
                }
                else {
                    this.SortColumn(this.cbGroupBy2, this.cbSortBy2);
                    this.SortDetail(this.cbGroupBy2, this.cbDetailSorting2);
                }
                // Group debtor code is shown as the first column only for the flat grouping with
                // group company ticked. VisibleIndex -1 hides it in every other case.
                if (this.chkedtShowGroupCompany.Checked && ((int)this.myHelper.Criteria.GroupBy == 0))
                    this.colGroupDebtorCode4.VisibleIndex = 0;
                else
                    this.colGroupDebtorCode4.VisibleIndex = -1;
                // Reached only after Inquire succeeded. Design Report and the toggle button become
                // usable from the first successful inquiry on.
                this.barBtnDesignReport.Enabled = true;
                this.sbtnToggleOptions.Enabled = true;
                // Fills the criteria tab with the helper's readable criteria lines for this
                // inquiry.
                this.memoEditCriteria.Lines = this.myHelper.Criteria.ReadableTextArray;
            }
            finally {
                // Logs the inquiry with the readable criteria even when the data access error path
                // returned early.
                Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(ARAPStringId.InquiredOutstandingARInvoice, myUserAuthentication.LoginUserID), myHelper.Criteria.ReadableText);
                Cursor.Current = OldCursor;
            }

            // Runs only when the inquiry succeeded. The script receives the same ResultTable that
            // was bound to the grid.
            FormInquiryEventArgs e1 = new FormInquiryEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.pnBottom, this.tabControl1, this.gctrMaster, this.gctrMasterDetail, this, this.myHelper.ResultTable, myHelper);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        /// <summary>
        /// Writes grouping, due type, currency method, company options, the PDC flag, the local
        /// currency text and the report date into Criteria. Grouping and due type come from the
        /// active panel. The checkboxes, the local currency control and the date come from the
        /// advanced panel in both modes.
        /// </summary>
        private void SaveCriteria() {
            this.SaveReportCriteria();
            if (this.myHelper.Criteria.AdvancedOptions) {
                // A combo with no selection has SelectedIndex -1, which is cast and stored as that
                // undefined enum value.
                this.myHelper.Criteria.GroupBy = (OutstandingARInvoiceGroupOption)this.cbGroupBy.SelectedIndex;
                this.myHelper.Criteria.DueType = (OutstandingInvoiceDueType)this.cbDueType.SelectedIndex;
            }
            else {
                this.myHelper.Criteria.GroupBy = (OutstandingARInvoiceGroupOption)this.cbGroupBy2.SelectedIndex;
                this.myHelper.Criteria.DueType = (OutstandingInvoiceDueType)this.cbDueType2.SelectedIndex;
            }
            if (chkedtLocalCurrencyByDoc.Checked) {
                myHelper.Criteria.MultiCurrency = MultiCurrencyMethod.ByDocument;
            }
            else {
                myHelper.Criteria.MultiCurrency = MultiCurrencyMethod.ByUser;
            }

            this.myHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            this.myHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            this.myHelper.Criteria.IncludePDCheque = this.chkedtIncludePDC.Checked;
            this.myHelper.Criteria.LocalCurrencyReadableTextArray = this.ucLocalCurrency1.ReadableTextArray;
            // Stores only the date part. In basic mode this is correct at inquiry time only
            // because sbtnInquiry_Click copies the basic date into this editor first.
            this.myHelper.Criteria.ReportDate = this.dateEditReportDate.DateTime.Date;
        }

        /// <summary>
        /// Saves only the options print, preview and report design need: sort, detail sort and show
        /// criteria. Grouping and filters stay as they were at the last inquiry, so the report
        /// matches the data already loaded.
        /// </summary>
        private void SaveReportCriteria() {
            if (this.myHelper.Criteria.AdvancedOptions) {
                this.myHelper.Criteria.SortBy = (OutstandingARInvoiceSortOption)this.cbSortBy.SelectedIndex;
                this.myHelper.Criteria.DetailSortBy = (OutstandingInvoiceDetailSortOption)this.cbDetailSorting.SelectedIndex;
                this.myHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            }
            else {
                this.myHelper.Criteria.SortBy = (OutstandingARInvoiceSortOption)this.cbSortBy2.SelectedIndex;
                this.myHelper.Criteria.DetailSortBy = (OutstandingInvoiceDetailSortOption)this.cbDetailSorting2.SelectedIndex;
                this.myHelper.Criteria.ShowCriteria = this.chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Sets exactly one column ascending and the rest to None, based on the grouping and sort
        /// indices. For flat grouping the indices are 0 DocNo, 1 DocDate, 2 DueDate, 3
        /// GroupDebtorCode, 4 CompanyName, anything else SalesAgent. A sort index of -1 therefore
        /// sorts by sales agent.
        /// </summary>
        private void SortColumn(ComboBoxEdit cbGroup, ComboBoxEdit cbSort) {
            if (cbGroup.SelectedIndex == 0) {
                if (cbSort.SelectedIndex == 0) {
                    this.colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 1) {
                    this.colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 2) {
                    this.colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 3) {
                    this.colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 4) {
                    this.colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else {
                    this.colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
            else if (cbGroup.SelectedIndex == 1) {
                if (cbSort.SelectedIndex == 0) {
                    this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 1) {
                    this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else {
                    this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
            else {
                this.colSalesAgent3.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Only grouped results have gvDetail, so nothing happens for flat grouping. Index 0 sorts
        /// by DocNo, 1 by DocDate, and any other index, including -1, by DueDate.
        /// </summary>
        private void SortDetail(ComboBoxEdit cbGroup, ComboBoxEdit cbDetailSort) {
            if (cbGroup.SelectedIndex != 0) {
                if (cbDetailSort.SelectedIndex == 0) {
                    this.colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbDetailSort.SelectedIndex == 1) {
                    this.colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else {
                    this.colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Before printing, inquires again when the chosen grouping differs from the grouping last
        /// saved in Criteria, or when that grouping's grid has no data source. Which combo is read
        /// depends on whether the advanced panel is visible.
        /// </summary>
        private void sbtnPrint_Print(object sender, PrintEventArgs e) {
            if (this.pnAdvancedCriteria.Visible) {
                // For example, after inquiring by debtor code (1) and then picking flat (0), the
                // indices differ, so an inquiry runs and gctrMaster is bound before printing.
                if (this.cbGroupBy.SelectedIndex != (Int32)this.myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else {
                    if (((this.cbGroupBy.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy.SelectedIndex == 1) || (this.cbGroupBy.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                        sbtnInquiry.PerformClick();
                }
                // The same check runs again after the inquiry attempt. A missing date or a data
                // access error leaves the grid unbound, and the print stops here.
                if (((this.cbGroupBy.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy.SelectedIndex == 1) || (this.cbGroupBy.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                    return;
            }
            else {
                if (this.cbGroupBy2.SelectedIndex != (Int32)this.myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else {
                    if (((this.cbGroupBy2.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy2.SelectedIndex == 1) || (this.cbGroupBy2.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                        sbtnInquiry.PerformClick();
                }
                if (((this.cbGroupBy2.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy2.SelectedIndex == 1) || (this.cbGroupBy2.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                    return;
            }

            // The access right is checked only after data is known to exist. When it is denied,
            // the method returns without printing.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OUTINV_PRINT", this))
                return;

            Cursor OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Saves only the report options. A changed sort or show-criteria setting takes
                // effect without a new inquiry.
                this.SaveReportCriteria();
                this.myHelper.PrintReport(e);
            }
            finally {
                Cursor.Current = OldCursor;
            }
        }

        /// <summary>
        /// Grouping by sales agent (index 2) disables both company checkboxes. Any other grouping
        /// re-enables group company and lets EnableRelatedControl decide about sub-company.
        /// </summary>
        private void radioGroupGroupBy_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cbGroupBy.SelectedIndex == 2) {
                this.chkedtShowGroupCompany.Enabled = false;
                this.chkedtShowSubCompany.Enabled = false;
            }
            else {
                this.chkedtShowGroupCompany.Enabled = true;
                EnableRelatedControl();
            }
        }

        /// <summary>
        /// A layout change on any master view can change its group panel state, so the toggle
        /// button's enabled state is recomputed each time.
        /// </summary>
        private void gvMaster_Layout(object sender, EventArgs e) {
            ToggleGridButtons();
        }

        private void gvMasterAgent_Layout(object sender, EventArgs e) {
            ToggleGridButtons();
        }

        private void gvMasterDebtor_Layout(object sender, EventArgs e) {
            ToggleGridButtons();
        }

        /// <summary>
        /// Bound to the Design Report item. Report options are saved first so the designer opens
        /// with the current sort and criteria settings.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            Cursor OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                this.SaveReportCriteria();
                this.myHelper.DesignReport();
            }
            finally {
                Cursor.Current = OldCursor;
            }
        }

        /// <summary>
        /// Opens the report option dialog on the helper's ReportOption and saves it afterwards. No
        /// dialog result is checked.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(this.myHelper.ReportOption);
            this.myHelper.SaveReportOption();
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees these keys before the focused control. F9
        /// runs the inquiry, F8 preview, F7 print and F6 the options toggle. A disabled button also
        /// blocks its shortcut.
        /// </summary>
        private void FormOutstandingARInvoice_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (this.sbtnInquiry.Enabled)
                    this.sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8) {
                if (this.sbtnPreview.Enabled)
                    this.sbtnPreview.PerformClick();
            }
            else if (e.KeyCode == Keys.F7) {
                if (this.sbtnPrint.Enabled)
                    this.sbtnPrint.PerformClick();
            }
            else if (e.KeyCode == Keys.F6) {
                if (this.sbtnToggleOptions.Enabled)
                    this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Follows the same steps as sbtnPrint_Print, but checks the preview access right and calls
        /// PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, PrintEventArgs e) {
            if (this.pnAdvancedCriteria.Visible) {
                if (this.cbGroupBy.SelectedIndex != (Int32)this.myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else {
                    if (((this.cbGroupBy.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy.SelectedIndex == 1) || (this.cbGroupBy.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                        sbtnInquiry.PerformClick();
                }
                if (((this.cbGroupBy.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy.SelectedIndex == 1) || (this.cbGroupBy.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                    return;
            }
            else {
                if (this.cbGroupBy2.SelectedIndex != (Int32)this.myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else {
                    if (((this.cbGroupBy2.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy2.SelectedIndex == 1) || (this.cbGroupBy2.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                        sbtnInquiry.PerformClick();
                }
                if (((this.cbGroupBy2.SelectedIndex == 0) && (this.gctrMaster.DataSource == null)) || (((this.cbGroupBy2.SelectedIndex == 1) || (this.cbGroupBy2.SelectedIndex == 2)) && (this.gctrMasterDetail.DataSource == null)))
                    return;
            }

            if (!this.myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OUTINV_PREVIEW", this))
                return;

            Cursor OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                this.SaveReportCriteria();
                this.myHelper.PreviewReport(e);
            }
            finally {
                Cursor.Current = OldCursor;
            }
        }
        #endregion

        #region Control Module Feature
        /// <summary>
        /// Listener for module changes. The controller argument is not used. BeginInvoke queues
        /// SetModuleFeature on the thread that owns the form. It needs the window handle, which
        /// exists because Load registers this listener.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
            BeginInvoke(new System.Windows.Forms.MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency filter row and the currency-method controls, then moves and
        /// resizes the groups. Sizes are 96-DPI design pixels scaled by CalcNewX and CalcNewY.
        /// Hiding the middle filter row moves the bottom row up from 182 to 153 and shrinks the
        /// filter group from 216 to 194.
        /// </summary>
        private void SetModuleFeature() {
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false) {
                this.pnFilterMiddle.Visible = false;
                this.chkedtLocalCurrencyByDoc.Visible = false;
                this.chkedtLocalCurrencyByUser.Visible = false;
                this.ucLocalCurrency1.Visible = false;
                this.pnFilterBottom.Location = new Point(CalcNewX(2), CalcNewY(153));
                this.gbFilter.Size = new Size(CalcNewX(468), CalcNewY(194));
                this.gbOther.Size = new Size(CalcNewX(256), CalcNewY(104));
                this.gbReport.Location = new Point(CalcNewX(4), CalcNewY(204));
                // Flat grouping hides the detail sort row, so the panel is 22 design pixels
                // shorter: 254 against 276 without multi-currency, and 276 against 298 with it.
                // SetDetailSortVisibility uses the same figures.
                if (this.cbGroupBy.SelectedIndex == 0)
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(254));
                else
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
            }
            else {
                this.pnFilterMiddle.Visible = true;
                this.chkedtLocalCurrencyByDoc.Visible = true;
                this.chkedtLocalCurrencyByUser.Visible = true;
                this.ucLocalCurrency1.Visible = true;
                this.pnFilterBottom.Location = new Point(CalcNewX(2), CalcNewY(182));
                this.gbFilter.Size = new Size(CalcNewX(468), CalcNewY(216));
                this.gbOther.Size = new Size(CalcNewX(256), CalcNewY(228));
                this.gbReport.Location = new Point(CalcNewX(4), CalcNewY(226));
                if (this.cbGroupBy.SelectedIndex == 0)
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
                else
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(298));
            }
        }

        /// <summary>
        /// SetModuleFeature runs first and may make ucLocalCurrency1 visible. EnableRelatedControl
        /// then hides it again unless by-user is ticked, so this order decides the final
        /// visibility. The listener keeps the layout in line with later license changes.
        /// </summary>
        private void FormOutstandingARInvoice_Load(object sender, EventArgs e) {
            this.SetModuleFeature();
            LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);

            this.EnableRelatedControl();

            // The initialize hook runs last, after layout and control states are final, so the
            // script sees the form as the user will.
            FormInitializeEventArgs e1 = new FormInitializeEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.pnBottom, this.tabControl1, this.gctrMaster, this.gctrMasterDetail, this, this.myHelper);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e1.GetType() }, new object[] { e1 });
        }
        #endregion

        /// <summary>
        /// Rebuilds the advanced sort list only when its item count belongs to another grouping:
        /// six items for flat, three for debtor and one for agent. Going from flat to agent, for
        /// example, finds six items, replaces them with SalesAgent alone and selects index 0.
        /// Picking the same grouping again leaves the list and its selection alone.
        /// </summary>
        private void cbGroupBy_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cbGroupBy.SelectedIndex == 2) {
                if ((this.cbSortBy.Properties.Items.Count == 6) || (this.cbSortBy.Properties.Items.Count == 3)) {
                    this.cbSortBy.Properties.Items.Clear();
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    this.cbSortBy.SelectedIndex = 0;
                }
                // Only the enabled state changes here. The checked states are left as they are.
                this.chkedtShowGroupCompany.Enabled = false;
                this.chkedtShowSubCompany.Enabled = false;
                // The report type names pick which report layout the print and preview buttons
                // use. SetDBSetting is called after each assignment.
                this.sbtnPrint.ReportType = "Outstanding AR Invoice By Sales Agent";
                this.sbtnPrint.SetDBSetting(this.myDBSetting);
                this.sbtnPreview.ReportType = "Outstanding AR Invoice By Sales Agent";
                this.sbtnPreview.SetDBSetting(this.myDBSetting);
            }
            else if (this.cbGroupBy.SelectedIndex == 1) {
                if ((this.cbSortBy.Properties.Items.Count == 1) || (this.cbSortBy.Properties.Items.Count == 6)) {
                    this.cbSortBy.Properties.Items.Clear();
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    this.cbSortBy.SelectedIndex = 0;
                }
                this.chkedtShowGroupCompany.Enabled = true;

                // Sub-company is enabled only when group company is already ticked, in line with
                // the rule in EnableRelatedControl.
                if (this.chkedtShowGroupCompany.Checked)
                    this.chkedtShowSubCompany.Enabled = true;
                this.sbtnPrint.ReportType = "Outstanding AR Invoice By Debtor Code";
                this.sbtnPrint.SetDBSetting(myDBSetting);
                this.sbtnPreview.ReportType = "Outstanding AR Invoice By Debtor Code";
                this.sbtnPreview.SetDBSetting(myDBSetting);
            }
            else {
                if ((this.cbSortBy.Properties.Items.Count == 1) || (this.cbSortBy.Properties.Items.Count == 3)) {
                    this.cbSortBy.Properties.Items.Clear();
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentNo));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentDate));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DueDate));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    this.cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    this.cbSortBy.SelectedIndex = 0;
                }
                this.chkedtShowGroupCompany.Enabled = true;
                if (this.chkedtShowGroupCompany.Checked)
                    this.chkedtShowSubCompany.Enabled = true;
                this.sbtnPrint.ReportType = "Outstanding AR Invoice";
                this.sbtnPrint.SetDBSetting(myDBSetting);
                this.sbtnPreview.ReportType = "Outstanding AR Invoice";
                this.sbtnPreview.SetDBSetting(myDBSetting);
            }
            // The advanced panel's height and detail sort row depend on the grouping, so the
            // layout is recomputed after every change.
            SetDetailSortVisibility();
        }

        /// <summary>
        /// Does the same as cbGroupBy_SelectedIndexChanged for the basic panel's combos, without
        /// touching the company checkboxes. It ends by laying out the basic panel.
        /// </summary>
        private void cbGroupBy2_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cbGroupBy2.SelectedIndex == 2) {
                if ((this.cbSortBy2.Properties.Items.Count == 6) || (this.cbSortBy2.Properties.Items.Count == 3)) {
                    this.cbSortBy2.Properties.Items.Clear();
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    this.cbSortBy2.SelectedIndex = 0;
                }
                this.sbtnPrint.ReportType = "Outstanding AR Invoice By Sales Agent";
                this.sbtnPrint.SetDBSetting(myDBSetting);
                this.sbtnPreview.ReportType = "Outstanding AR Invoice By Sales Agent";
                this.sbtnPreview.SetDBSetting(myDBSetting);
            }
            else if (this.cbGroupBy2.SelectedIndex == 1) {
                if ((this.cbSortBy2.Properties.Items.Count == 1) || (this.cbSortBy2.Properties.Items.Count == 6)) {
                    this.cbSortBy2.Properties.Items.Clear();
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    this.cbSortBy2.SelectedIndex = 0;
                }
                this.sbtnPrint.ReportType = "Outstanding AR Invoice By Debtor Code";
                this.sbtnPrint.SetDBSetting(myDBSetting);
                this.sbtnPreview.ReportType = "Outstanding AR Invoice By Debtor Code";
                this.sbtnPreview.SetDBSetting(myDBSetting);
            }
            else {
                if ((this.cbSortBy2.Properties.Items.Count == 1) || (this.cbSortBy2.Properties.Items.Count == 3)) {
                    this.cbSortBy2.Properties.Items.Clear();
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentNo));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentDate));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DueDate));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    this.cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    this.cbSortBy2.SelectedIndex = 0;
                }
                this.sbtnPrint.ReportType = "Outstanding AR Invoice";
                this.sbtnPrint.SetDBSetting(myDBSetting);
                this.sbtnPreview.ReportType = "Outstanding AR Invoice";
                this.sbtnPreview.SetDBSetting(myDBSetting);
            }
            this.SetDetailSortVisibilityAdvanced();
        }

        /// <summary>
        /// Lays out the advanced panel. SuspendLayout and ResumeLayout batch the size changes. Flat
        /// grouping shrinks the report group from 68 to 46 design pixels, one row, and hides the
        /// detail sort controls. The panel height also depends on whether multi-currency is
        /// enabled.
        /// </summary>
        void SetDetailSortVisibility() {
            this.SuspendLayout();

            if (this.cbGroupBy.SelectedIndex == 0) {
                this.gbReport.Size = new Size(CalcNewX(468), CalcNewY(46));
                if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable == false) {
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(254));
                }
                else {
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
                }
                this.lblDetailSorting.Visible = false;
                this.cbDetailSorting.Visible = false;
            }
            else {
                this.gbReport.Size = new Size(CalcNewX(468), CalcNewY(68));
                if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable == false) {
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
                }
                else {
                    this.pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(298));
                }
                this.lblDetailSorting.Visible = true;
                this.cbDetailSorting.Visible = true;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Lays out the basic panel. Flat grouping gives a panel of 152 instead of 174 and a report
        /// group of 46 instead of 68. The More Options button moves from 144 to 122 so it stays
        /// aligned with the shorter group.
        /// </summary>
        void SetDetailSortVisibilityAdvanced() {
            this.SuspendLayout();

            if (this.cbGroupBy2.SelectedIndex == 0) {
                this.pnBasicCriteria.Size = new Size(CalcNewX(736), CalcNewY(152));
                this.gbReportOptions2.Size = new Size(CalcNewX(468), CalcNewY(46));
                this.lblDetailSorting2.Visible = false;
                this.cbDetailSorting2.Visible = false;
                this.sbtnMoreOptions.Location = new Point(CalcNewX(476), CalcNewY(122));
            }
            else {
                this.pnBasicCriteria.Size = new Size(CalcNewX(736), CalcNewY(174));
                this.gbReportOptions2.Size = new Size(CalcNewX(468), CalcNewY(68));
                this.lblDetailSorting2.Visible = true;
                this.cbDetailSorting2.Visible = true;
                this.sbtnMoreOptions.Location = new Point(CalcNewX(476), CalcNewY(144));
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Re-sorts the grid that is already bound as soon as the sort choice changes, without a
        /// new inquiry.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e) {
            SortColumn(this.cbGroupBy, this.cbSortBy);
        }

        private void cbSortBy2_SelectedIndexChanged(object sender, EventArgs e) {
            SortColumn(this.cbGroupBy2, this.cbSortBy2);
        }

        /// <summary>
        /// Rebuilds the selector lookups every time the form is activated. The currency selector
        /// and local currency control are refreshed only when the multi-currency module is enabled.
        /// </summary>
        private void FormOutstandingARInvoice_Activated(object sender, EventArgs e) {
            this.ucAreaSelector1.RefreshLookupEditBuilder();
            this.ucDebtorSelector1.RefreshLookupEditBuilder();
            this.ucDebtorSelector2.RefreshLookupEditBuilder();
            this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
            this.ucSalesAgentSelector2.RefreshLookupEditBuilder();

            if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) {
                this.ucCurrencySelector1.RefreshLookupEditBuilder();
                this.ucLocalCurrency1.RefreshUC();
            }
        }

        /// <summary>
        /// Opens the source document of the focused row. It uses the grid for the last inquired
        /// grouping, read from Criteria rather than the combo. When the focused handle gives no
        /// data row, nothing happens.
        /// </summary>
        void GoToDocument() {
            DevExpress.XtraGrid.Views.Base.ColumnView view;
            if ((int)myHelper.Criteria.GroupBy == 0) {
                view = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrMaster.FocusedView;
            }
            else {
                view = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrMasterDetail.FocusedView;
            }
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null) {
                // Maps the row's document type to the code the dispatcher expects: IN to RI, OR or
                // RCHQ to RP, CN to RC, DN to RD, CON to CT, and RF or RFRQ to RF. Any other type
                // shows an error message and opens nothing.
                string docType = row["DocType"].ToString();
                if ((String)docType == "IN") {
                    docType = "RI";
                }
                else if ((String)docType == "OR" || (String)docType == "RCHQ") {
                    docType = "RP";
                }
                else if ((String)docType == "CN") {
                    docType = "RC";
                }
                else if ((String)docType == "DN") {
                    docType = "RD";
                }
                else if ((String)docType == "CON") {
                    docType = "CT";
                }
                else if ((String)docType == "RF" || (String)docType == "RFRQ") {
                    docType = "RF";
                }
                else {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }

                // The key is converted with the project's Convert helper and passed to the
                // dispatcher together with the mapped type.
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        private void barbtnViewSourceDoc_ItemClick(object sender, ItemClickEventArgs e) {
            GoToDocument();
        }

        /// <summary>
        /// Drill-down needs three things: the left button, a hit inside a data row and the
        /// SYS_BHV_DRILLDOWN right. gvDetail, gvPDCPayment and gvPDCRefund use the same checks.
        /// </summary>
        private void gvMaster_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridView view = (GridView)sender;
            GridHitInfo info = view.GetGridHitInfo();
            if (info.InRow == false)
                return;

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridView view = (GridView)sender;
            GridHitInfo info = view.GetGridHitInfo();
            if (info.InRow == false)
                return;

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        /// <summary>
        /// Enables View Source only when the view that raised the event has rows. The null check
        /// skips the update while the bar item field is unset.
        /// </summary>
        private void gvMaster_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool anyRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null) {
                barbtnViewSourceDoc.Enabled = anyRow;
            }
        }

        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool anyRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null) {
                barbtnViewSourceDoc.Enabled = anyRow;
            }
        }

        /// <summary>
        /// Handles only the report popup, and cancels it without the drill-down right. A row hit in
        /// a document-level view shows View Source. A row hit in the debtor or agent master view,
        /// or empty grid space, still opens the menu with the item hidden. A hit on column headers
        /// or the group panel cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e) {
            if (e.Menu != popupMenuReport) {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }

            // A throwaway view that GetGridHitInfo replaces through ref with the view actually
            // under the mouse.
            GridView focusedView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo;
            if ((int)myHelper.Criteria.GroupBy == 0) {
                hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrMaster, ref focusedView);
            }
            else {
                hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrMasterDetail, ref focusedView);
            }
            // No hit information means the click was not over the grid, so the menu is cancelled.
            if (hitInfo == null) {
                e.Cancel = true;
                return;
            }
            if (hitInfo.InRow && focusedView != gvMasterAgent && focusedView != gvMasterDebtor) {
                barbtnViewSourceDoc.Visibility = BarItemVisibility.Always;
            }
            else if (hitInfo.InColumnPanel == false && hitInfo.InGroupPanel == false) {
                barbtnViewSourceDoc.Visibility = BarItemVisibility.Never;
            }
            else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the new detail sort to the bound detail view at once, using the grouping combo
        /// of the same panel.
        /// </summary>
        private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e) {
            SortDetail(this.cbGroupBy, this.cbDetailSorting);
        }

        private void cbDetailSorting2_SelectedIndexChanged(object sender, EventArgs e) {
            SortDetail(this.cbGroupBy2, this.cbDetailSorting2);
        }

        private void gvPDCPayment_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridView view = (GridView)sender;
            GridHitInfo info = view.GetGridHitInfo();
            if (info.InRow == false)
                return;

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvMasterDebtor_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool anyRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null) {
                this.barbtnViewSourceDoc.Enabled = anyRow;
            }
        }

        private void gvPDCRefund_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridView view = (GridView)sender;
            GridHitInfo info = view.GetGridHitInfo();
            if (info.InRow == false)
                return;

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvPDCRefund_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool anyRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null) {
                barbtnViewSourceDoc.Enabled = anyRow;
            }
        }

        /// <summary>
        /// Saves first, so Criteria holds the values of the mode being left. It then flips
        /// AdvancedOptions and copies the report date, show-criteria flag and combo indices into
        /// the other panel. Setting the group index fires that combo's handler, which may rebuild
        /// the sort list and reset its selection to 0.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, ItemClickEventArgs e) {
            this.SaveCriteria();

            this.SuspendLayout();
            if (this.myHelper.Criteria.AdvancedOptions) {
                this.dateEditReportDate2.DateTime = this.dateEditReportDate.DateTime;
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                this.pnAdvancedCriteria.Visible = false;
                this.pnBasicCriteria.Visible = true;
                this.myHelper.Criteria.AdvancedOptions = false;

                // The basic panel has only a debtor selector, so only that filter is re-applied
                // when leaving advanced mode.
                this.ucDebtorSelector2.ApplyFilter(this.myHelper.Criteria.DebtorFilter);
                this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;
                this.cbSortBy2.SelectedIndex = this.cbSortBy.SelectedIndex;
                this.cbDetailSorting2.SelectedIndex = this.cbDetailSorting.SelectedIndex;
                this.cbGroupBy2.SelectedIndex = this.cbGroupBy.SelectedIndex;
                this.cbDueType2.SelectedIndex = this.cbDueType.SelectedIndex;
                this.SetDetailSortVisibilityAdvanced();
            }
            else {
                this.dateEditReportDate.DateTime = this.dateEditReportDate2.DateTime;
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                this.pnAdvancedCriteria.Visible = true;
                this.pnBasicCriteria.Visible = false;
                this.myHelper.Criteria.AdvancedOptions = true;
                // Sizes the advanced panel for the module state before SetDetailSortVisibility
                // adjusts it for the grouping.
                this.SetModuleFeature();

                this.ucDebtorSelector1.ApplyFilter(this.myHelper.Criteria.DebtorFilter);
                this.ucSalesAgentSelector1.ApplyFilter(this.myHelper.Criteria.SalesAgentFilter);
                this.ucSalesAgentSelector2.ApplyFilter(this.myHelper.Criteria.SalesAgentFilter2);
                this.ucAreaSelector1.ApplyFilter(this.myHelper.Criteria.AreaFilter);
                this.ucCurrencySelector1.ApplyFilter(this.myHelper.Criteria.CurrencyFilter);
                this.ucDebtorTypeSelector1.ApplyFilter(this.myHelper.Criteria.DebtorTypeFilter);
                this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
                this.cbSortBy.SelectedIndex = this.cbSortBy2.SelectedIndex;
                this.cbDetailSorting.SelectedIndex = this.cbDetailSorting2.SelectedIndex;
                this.cbGroupBy.SelectedIndex = this.cbGroupBy2.SelectedIndex;
                this.cbDueType.SelectedIndex = this.cbDueType2.SelectedIndex;
                this.SetDetailSortVisibility();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// FormAdvOptions receives the helper, so its filters may change Criteria in place. Copies
        /// of five filters are taken first. OK copies the dialog's company, PDC and currency
        /// choices into the advanced-panel controls, which SaveCriteria reads in both modes. Any
        /// other result puts the five copied filters back.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e) {
            this.SaveCriteria();

            CYDETOR.TelroNex.SearchFilter.Filter oldAreaFilter = myHelper.Criteria.AreaFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter oldCurrencyFilter = myHelper.Criteria.CurrencyFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter oldDebtorTypeFilter = myHelper.Criteria.DebtorTypeFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter oldSalesAgentFilter = myHelper.Criteria.SalesAgentFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter oldSalesAgentFilter2 = myHelper.Criteria.SalesAgentFilter2.Copy();

            using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myHelper, ucLocalCurrency1)) {
                if (frm.ShowDialog() == DialogResult.OK) {
                    this.chkedtShowGroupCompany.Checked = frm.ShowGroupCompany;
                    this.chkedtShowSubCompany.Checked = frm.ShowSubCompany;
                    this.chkedtIncludePDC.Checked = frm.IncludePDCheque;
                    this.chkedtLocalCurrencyByDoc.Checked = frm.MultiCurrencyByDocument;
                    this.chkedtLocalCurrencyByUser.Checked = frm.MultiCurrencyByUser;
                    this.ucLocalCurrency1.ResetDataSource(frm.DialogUC);
                }
                else {
                    //recover data
                    myHelper.Criteria.AreaFilter = oldAreaFilter;
                    myHelper.Criteria.CurrencyFilter = oldCurrencyFilter;
                    myHelper.Criteria.DebtorTypeFilter = oldDebtorTypeFilter;
                    myHelper.Criteria.SalesAgentFilter = oldSalesAgentFilter;
                    myHelper.Criteria.SalesAgentFilter2 = oldSalesAgentFilter2;
                }
            }
        }

        private void chkedtLocalCurrencyByUser_CheckedChanged(object sender, EventArgs e) {
            EnableRelatedControl();
        }

        /// <summary>
        /// Visibility follows the TOOLS_RPT_SHOW right. Enabled is set separately, after the first
        /// successful inquiry.
        /// </summary>
        void RefreshDesignReport() {
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = visible.ToBarItemVisibility();
        }

        /// <summary>
        /// SaveSetting errors are swallowed so closing always completes. The helper is then set to
        /// null.
        /// </summary>
        private void FormOutstandingARInvoice_FormClosed(object sender, FormClosedEventArgs e) {
            if (myHelper != null) {
                try { myHelper.SaveSetting(); }
                catch { }
                myHelper = null;
            }
        }

        /// <summary>
        /// Scales a 96-DPI design value by the form's current AutoScaleDimensions and rounds the
        /// result. With a width of 120, x = 736 gives 736 × 120 / 96 = 920. At 96 the value is
        /// unchanged.
        /// </summary>
        int CalcNewX(int x) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Width * x / 96f)));
        }

        /// <summary>
        /// Does the same vertically. With a height of 144, y = 276 gives 276 × 144 / 96 = 414.
        /// </summary>
        int CalcNewY(int y) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Height * y / 96f)));
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Owns the popup menu and bar manager created with this.components. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector2;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludePDC;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUser;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting2;
        private DevExpress.XtraEditors.ComboBoxEdit cbDueType;
        private DevExpress.XtraEditors.ComboBoxEdit cbDueType2;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy2;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy2;
        private DevExpress.XtraEditors.DateEdit dateEditReportDate;
        private DevExpress.XtraEditors.DateEdit dateEditReportDate2;
        private DevExpress.XtraEditors.GroupControl gbBasicOptions;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbOtherOption2;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbReportOptions2;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        /// <summary>
        /// Holds the date, the filter selectors, the currency-method pair and the group, sort and
        /// detail sort combos used in advanced mode.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        /// <summary>
        /// Holds the date, the debtor selector, due type and the group and sort combos used in
        /// basic mode. The other options are reached through sbtnMoreOptions.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.PanelControl pnFilterBottom;
        private DevExpress.XtraEditors.PanelControl pnFilterMiddle;
        private DevExpress.XtraEditors.PanelControl pnFilterTop;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo5;
        private DevExpress.XtraGrid.Columns.GridColumn colAge;
        private DevExpress.XtraGrid.Columns.GridColumn colAge4;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount4;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo5;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName2;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode5;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode6;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol6;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol5;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode6;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorSalesAgent2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorSalesAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType4;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc3;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription3;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm2;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate5;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo5;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType4;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifedUserID2;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified2;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmountAfterGL2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmountAfterGL4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalOutstanding2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalOutstanding3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalOutstanding4;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness2;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness4;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding2;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding4;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn ColOverdueLimit2;
        private DevExpress.XtraGrid.Columns.GridColumn colOverDueLimit4;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt5;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt6;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone14;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent2;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent5;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent6;
        private DevExpress.XtraGrid.Columns.GridColumn colTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colTerm4;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL2;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL4;
        /// <summary>
        /// Shows results for flat grouping through gvMaster, whose columns SortColumn sorts when
        /// the group index is 0.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrMaster;
        /// <summary>
        /// Shows results for debtor or agent grouping. Its main view and level tree are replaced on
        /// each grouped inquiry.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrMasterDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterAgent;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterDebtor;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDCPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDCRefund;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabCriteria;
        private DevExpress.XtraTab.XtraTabPage tabResult;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblDetailSorting;
        private System.Windows.Forms.Label lblDetailSorting2;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector2;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, grid column and menu item. The resulting settings include DPI
        /// auto-scaling, which CalcNewX and CalcNewY depend on, KeyPreview for the F-key shortcuts,
        /// sbtnClose as the cancel button, and the report popup attached to the form.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOutstandingARInvoice));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmountAfterGL2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorSalesAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColOverdueLimit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifedUserID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrMasterDetail = new DevExpress.XtraGrid.GridControl();
            this.gvMasterAgent = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSalesAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPDCPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrSymbol5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrCode5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPDCRefund = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDebtorCode6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrCode6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvMasterDebtor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.lblDetailSorting = new System.Windows.Forms.Label();
            this.cbDetailSorting = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUser = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtIncludePDC = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.pnFilterBottom = new DevExpress.XtraEditors.PanelControl();
            this.cbDueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.pnFilterMiddle = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.pnFilterTop = new DevExpress.XtraEditors.PanelControl();
            this.label11 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector2 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.dateEditReportDate = new DevExpress.XtraEditors.DateEdit();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabResult = new DevExpress.XtraTab.XtraTabPage();
            this.gctrMaster = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupDebtorCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerm4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmountAfterGL4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorSalesAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverDueLimit4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnSwitchOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            this.gbOtherOption2 = new DevExpress.XtraEditors.GroupControl();
            this.label14 = new System.Windows.Forms.Label();
            this.cbGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbReportOptions2 = new DevExpress.XtraEditors.GroupControl();
            this.lblDetailSorting2 = new System.Windows.Forms.Label();
            this.cbDetailSorting2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.cbSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbBasicOptions = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbDueType2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ucDebtorSelector2 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dateEditReportDate2 = new DevExpress.XtraEditors.DateEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMasterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebtor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).BeginInit();
            this.pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePDC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).BeginInit();
            this.pnFilterBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterMiddle)).BeginInit();
            this.pnFilterMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).BeginInit();
            this.pnFilterTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            this.tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).BeginInit();
            this.pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOption2)).BeginInit();
            this.gbOtherOption2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions2)).BeginInit();
            this.gbReportOptions2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicOptions)).BeginInit();
            this.gbBasicOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupDebtorCode2,
            this.colDebtorCode2,
            this.colDocKey2,
            this.colDocNo2,
            this.colDocDate2,
            this.colDueDate2,
            this.colSalesAgent2,
            this.colCurrencyCode2,
            this.colCurrencySymbol2,
            this.colLocalCurrencyCode2,
            this.colLocalCurrencySymbol2,
            this.colLocalCurrencyRate2,
            this.colDocType2,
            this.colDisplayTerm2,
            this.colAge,
            this.colTerm,
            this.colAmount2,
            this.colLocalAmount2,
            this.colLocalAmountAfterGL2,
            this.colOutstanding2,
            this.colLocalOutstanding2,
            this.colCompanyName2,
            this.colRegisterNo2,
            this.colDebtorType2,
            this.colNatureOfBusiness2,
            this.colWebURL2,
            this.colEmailAddress2,
            this.colAreaCode2,
            this.colDebtorSalesAgent2,
            this.colDebtorCurrencyCode2,
            this.colCreditLimit2,
            this.ColOverdueLimit2,
            this.colCreatedTimeStamp2,
            this.colCreatedUserID2,
            this.colLastModified2,
            this.colLastModifedUserID2,
            this.colDescription});
            this.gvDetail.GridControl = this.gctrMasterDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
            // 
            // colGroupDebtorCode2
            // 
            resources.ApplyResources(this.colGroupDebtorCode2, "colGroupDebtorCode2");
            this.colGroupDebtorCode2.FieldName = "GroupDebtorCode";
            this.colGroupDebtorCode2.Name = "colGroupDebtorCode2";
            // 
            // colDebtorCode2
            // 
            resources.ApplyResources(this.colDebtorCode2, "colDebtorCode2");
            this.colDebtorCode2.FieldName = "DebtorCode";
            this.colDebtorCode2.Name = "colDebtorCode2";
            // 
            // colDocKey2
            // 
            resources.ApplyResources(this.colDocKey2, "colDocKey2");
            this.colDocKey2.FieldName = "DocKey";
            this.colDocKey2.Name = "colDocKey2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colDueDate2
            // 
            resources.ApplyResources(this.colDueDate2, "colDueDate2");
            this.colDueDate2.FieldName = "DueDate";
            this.colDueDate2.Name = "colDueDate2";
            // 
            // colSalesAgent2
            // 
            resources.ApplyResources(this.colSalesAgent2, "colSalesAgent2");
            this.colSalesAgent2.FieldName = "SalesAgent";
            this.colSalesAgent2.Name = "colSalesAgent2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencySymbol2
            // 
            resources.ApplyResources(this.colCurrencySymbol2, "colCurrencySymbol2");
            this.colCurrencySymbol2.FieldName = "CurrencySymbol";
            this.colCurrencySymbol2.Name = "colCurrencySymbol2";
            // 
            // colLocalCurrencyCode2
            // 
            resources.ApplyResources(this.colLocalCurrencyCode2, "colLocalCurrencyCode2");
            this.colLocalCurrencyCode2.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode2.Name = "colLocalCurrencyCode2";
            // 
            // colLocalCurrencySymbol2
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol2, "colLocalCurrencySymbol2");
            this.colLocalCurrencySymbol2.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol2.Name = "colLocalCurrencySymbol2";
            // 
            // colLocalCurrencyRate2
            // 
            resources.ApplyResources(this.colLocalCurrencyRate2, "colLocalCurrencyRate2");
            this.colLocalCurrencyRate2.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate2.Name = "colLocalCurrencyRate2";
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colDisplayTerm2
            // 
            resources.ApplyResources(this.colDisplayTerm2, "colDisplayTerm2");
            this.colDisplayTerm2.FieldName = "DisplayTerm";
            this.colDisplayTerm2.Name = "colDisplayTerm2";
            // 
            // colAge
            // 
            resources.ApplyResources(this.colAge, "colAge");
            this.colAge.FieldName = "Age";
            this.colAge.Name = "colAge";
            // 
            // colTerm
            // 
            resources.ApplyResources(this.colTerm, "colTerm");
            this.colTerm.FieldName = "Term";
            this.colTerm.Name = "colTerm";
            // 
            // colAmount2
            // 
            resources.ApplyResources(this.colAmount2, "colAmount2");
            this.colAmount2.FieldName = "Amount";
            this.colAmount2.Name = "colAmount2";
            // 
            // colLocalAmount2
            // 
            resources.ApplyResources(this.colLocalAmount2, "colLocalAmount2");
            this.colLocalAmount2.FieldName = "LocalAmount";
            this.colLocalAmount2.Name = "colLocalAmount2";
            // 
            // colLocalAmountAfterGL2
            // 
            resources.ApplyResources(this.colLocalAmountAfterGL2, "colLocalAmountAfterGL2");
            this.colLocalAmountAfterGL2.FieldName = "LocalAmountAfterGL";
            this.colLocalAmountAfterGL2.Name = "colLocalAmountAfterGL2";
            // 
            // colOutstanding2
            // 
            resources.ApplyResources(this.colOutstanding2, "colOutstanding2");
            this.colOutstanding2.FieldName = "Outstanding";
            this.colOutstanding2.Name = "colOutstanding2";
            // 
            // colLocalOutstanding2
            // 
            resources.ApplyResources(this.colLocalOutstanding2, "colLocalOutstanding2");
            this.colLocalOutstanding2.FieldName = "LocalOutstanding";
            this.colLocalOutstanding2.Name = "colLocalOutstanding2";
            // 
            // colCompanyName2
            // 
            resources.ApplyResources(this.colCompanyName2, "colCompanyName2");
            this.colCompanyName2.FieldName = "CompanyName";
            this.colCompanyName2.Name = "colCompanyName2";
            // 
            // colRegisterNo2
            // 
            resources.ApplyResources(this.colRegisterNo2, "colRegisterNo2");
            this.colRegisterNo2.FieldName = "RegisterNo";
            this.colRegisterNo2.Name = "colRegisterNo2";
            // 
            // colDebtorType2
            // 
            resources.ApplyResources(this.colDebtorType2, "colDebtorType2");
            this.colDebtorType2.FieldName = "DebtorType2";
            this.colDebtorType2.Name = "colDebtorType2";
            // 
            // colNatureOfBusiness2
            // 
            resources.ApplyResources(this.colNatureOfBusiness2, "colNatureOfBusiness2");
            this.colNatureOfBusiness2.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness2.Name = "colNatureOfBusiness2";
            // 
            // colWebURL2
            // 
            resources.ApplyResources(this.colWebURL2, "colWebURL2");
            this.colWebURL2.FieldName = "WebURL";
            this.colWebURL2.Name = "colWebURL2";
            // 
            // colEmailAddress2
            // 
            resources.ApplyResources(this.colEmailAddress2, "colEmailAddress2");
            this.colEmailAddress2.FieldName = "EmailAddress";
            this.colEmailAddress2.Name = "colEmailAddress2";
            // 
            // colAreaCode2
            // 
            resources.ApplyResources(this.colAreaCode2, "colAreaCode2");
            this.colAreaCode2.FieldName = "AreaCode";
            this.colAreaCode2.Name = "colAreaCode2";
            // 
            // colDebtorSalesAgent2
            // 
            resources.ApplyResources(this.colDebtorSalesAgent2, "colDebtorSalesAgent2");
            this.colDebtorSalesAgent2.FieldName = "DebtorSalesAgent";
            this.colDebtorSalesAgent2.Name = "colDebtorSalesAgent2";
            // 
            // colDebtorCurrencyCode2
            // 
            resources.ApplyResources(this.colDebtorCurrencyCode2, "colDebtorCurrencyCode2");
            this.colDebtorCurrencyCode2.FieldName = "DebtorCurrencyCode";
            this.colDebtorCurrencyCode2.Name = "colDebtorCurrencyCode2";
            // 
            // colCreditLimit2
            // 
            resources.ApplyResources(this.colCreditLimit2, "colCreditLimit2");
            this.colCreditLimit2.FieldName = "CreditLimit";
            this.colCreditLimit2.Name = "colCreditLimit2";
            // 
            // ColOverdueLimit2
            // 
            resources.ApplyResources(this.ColOverdueLimit2, "ColOverdueLimit2");
            this.ColOverdueLimit2.FieldName = "OverdueLimit";
            this.ColOverdueLimit2.Name = "ColOverdueLimit2";
            // 
            // colCreatedTimeStamp2
            // 
            resources.ApplyResources(this.colCreatedTimeStamp2, "colCreatedTimeStamp2");
            this.colCreatedTimeStamp2.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp2.Name = "colCreatedTimeStamp2";
            // 
            // colCreatedUserID2
            // 
            resources.ApplyResources(this.colCreatedUserID2, "colCreatedUserID2");
            this.colCreatedUserID2.FieldName = "CreatedUserID";
            this.colCreatedUserID2.Name = "colCreatedUserID2";
            // 
            // colLastModified2
            // 
            resources.ApplyResources(this.colLastModified2, "colLastModified2");
            this.colLastModified2.FieldName = "LastModified";
            this.colLastModified2.Name = "colLastModified2";
            // 
            // colLastModifedUserID2
            // 
            resources.ApplyResources(this.colLastModifedUserID2, "colLastModifedUserID2");
            this.colLastModifedUserID2.FieldName = "LastModifiedUserID";
            this.colLastModifedUserID2.Name = "colLastModifedUserID2";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // gctrMasterDetail
            // 
            resources.ApplyResources(this.gctrMasterDetail, "gctrMasterDetail");
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvMasterAgent;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode3.LevelTemplate = this.gvPDCPayment;
            gridLevelNode3.RelationName = "Level3";
            gridLevelNode4.LevelTemplate = this.gvPDCRefund;
            gridLevelNode4.RelationName = "Level4";
            this.gctrMasterDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2,
            gridLevelNode3,
            gridLevelNode4});
            this.gctrMasterDetail.MainView = this.gvMasterDebtor;
            this.gctrMasterDetail.Name = "gctrMasterDetail";
            this.gctrMasterDetail.UseEmbeddedNavigator = true;
            this.gctrMasterDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAgent,
            this.gvPDCPayment,
            this.gvPDCRefund,
            this.gvMasterDebtor,
            this.gvDetail});
            // 
            // gvMasterAgent
            // 
            this.gvMasterAgent.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSalesAgent3,
            this.colDescription3,
            this.colDesc3,
            this.colLocalAmount3,
            this.colLocalOutstanding3});
            this.gvMasterAgent.GridControl = this.gctrMasterDetail;
            this.gvMasterAgent.Name = "gvMasterAgent";
            this.gvMasterAgent.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAgent.OptionsBehavior.Editable = false;
            this.gvMasterAgent.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterAgent.OptionsPrint.ExpandAllDetails = true;
            this.gvMasterAgent.OptionsPrint.PrintDetails = true;
            this.gvMasterAgent.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMasterAgent.OptionsView.EnableAppearanceOddRow = true;
            this.gvMasterAgent.OptionsView.ShowFooter = true;
            this.gvMasterAgent.Layout += new System.EventHandler(this.gvMasterAgent_Layout);
            // 
            // colSalesAgent3
            // 
            resources.ApplyResources(this.colSalesAgent3, "colSalesAgent3");
            this.colSalesAgent3.FieldName = "SalesAgent";
            this.colSalesAgent3.Name = "colSalesAgent3";
            // 
            // colDescription3
            // 
            resources.ApplyResources(this.colDescription3, "colDescription3");
            this.colDescription3.FieldName = "Description";
            this.colDescription3.Name = "colDescription3";
            // 
            // colDesc3
            // 
            resources.ApplyResources(this.colDesc3, "colDesc3");
            this.colDesc3.FieldName = "Desc2";
            this.colDesc3.Name = "colDesc3";
            // 
            // colLocalAmount3
            // 
            resources.ApplyResources(this.colLocalAmount3, "colLocalAmount3");
            this.colLocalAmount3.FieldName = "LocalAmount";
            this.colLocalAmount3.Name = "colLocalAmount3";
            this.colLocalAmount3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAmount3.Summary"))))});
            // 
            // colLocalOutstanding3
            // 
            resources.ApplyResources(this.colLocalOutstanding3, "colLocalOutstanding3");
            this.colLocalOutstanding3.FieldName = "LocalOutstanding";
            this.colLocalOutstanding3.Name = "colLocalOutstanding3";
            this.colLocalOutstanding3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalOutstanding3.Summary"))))});
            // 
            // gvPDCPayment
            // 
            this.gvPDCPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo5,
            this.colDocNo5,
            this.colDocDate5,
            this.colCurrSymbol5,
            this.colCurrCode5,
            this.colSalesAgent5,
            this.colChequeNo5,
            this.colPaymentAmt5});
            this.gvPDCPayment.GridControl = this.gctrMasterDetail;
            this.gvPDCPayment.Name = "gvPDCPayment";
            this.gvPDCPayment.OptionsBehavior.Editable = false;
            this.gvPDCPayment.OptionsDetail.AllowZoomDetail = false;
            this.gvPDCPayment.OptionsPrint.ExpandAllDetails = true;
            this.gvPDCPayment.OptionsPrint.PrintDetails = true;
            this.gvPDCPayment.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPDCPayment.OptionsView.EnableAppearanceOddRow = true;
            this.gvPDCPayment.OptionsView.ShowGroupPanel = false;
            this.gvPDCPayment.DoubleClick += new System.EventHandler(this.gvPDCPayment_DoubleClick);
            // 
            // colAccNo5
            // 
            resources.ApplyResources(this.colAccNo5, "colAccNo5");
            this.colAccNo5.FieldName = "DebtorCode";
            this.colAccNo5.Name = "colAccNo5";
            // 
            // colDocNo5
            // 
            resources.ApplyResources(this.colDocNo5, "colDocNo5");
            this.colDocNo5.FieldName = "DocNo";
            this.colDocNo5.Name = "colDocNo5";
            // 
            // colDocDate5
            // 
            resources.ApplyResources(this.colDocDate5, "colDocDate5");
            this.colDocDate5.FieldName = "DocDate";
            this.colDocDate5.Name = "colDocDate5";
            // 
            // colCurrSymbol5
            // 
            resources.ApplyResources(this.colCurrSymbol5, "colCurrSymbol5");
            this.colCurrSymbol5.FieldName = "CurrencySymbol";
            this.colCurrSymbol5.Name = "colCurrSymbol5";
            // 
            // colCurrCode5
            // 
            resources.ApplyResources(this.colCurrCode5, "colCurrCode5");
            this.colCurrCode5.FieldName = "CurrencyCode";
            this.colCurrCode5.Name = "colCurrCode5";
            // 
            // colSalesAgent5
            // 
            resources.ApplyResources(this.colSalesAgent5, "colSalesAgent5");
            this.colSalesAgent5.FieldName = "SalesAgent";
            this.colSalesAgent5.Name = "colSalesAgent5";
            // 
            // colChequeNo5
            // 
            resources.ApplyResources(this.colChequeNo5, "colChequeNo5");
            this.colChequeNo5.FieldName = "ChequeNo";
            this.colChequeNo5.Name = "colChequeNo5";
            // 
            // colPaymentAmt5
            // 
            resources.ApplyResources(this.colPaymentAmt5, "colPaymentAmt5");
            this.colPaymentAmt5.FieldName = "PaymentAmt";
            this.colPaymentAmt5.Name = "colPaymentAmt5";
            // 
            // gvPDCRefund
            // 
            this.gvPDCRefund.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDebtorCode6,
            this.colDocNo6,
            this.colDocDate6,
            this.colCurrencySymbol6,
            this.colCurrCode6,
            this.colSalesAgent6,
            this.colChequeNo6,
            this.colPaymentAmt6});
            this.gvPDCRefund.GridControl = this.gctrMasterDetail;
            this.gvPDCRefund.Name = "gvPDCRefund";
            this.gvPDCRefund.OptionsBehavior.Editable = false;
            this.gvPDCRefund.OptionsDetail.AllowZoomDetail = false;
            this.gvPDCRefund.OptionsPrint.ExpandAllDetails = true;
            this.gvPDCRefund.OptionsPrint.PrintDetails = true;
            this.gvPDCRefund.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPDCRefund.OptionsView.EnableAppearanceOddRow = true;
            this.gvPDCRefund.OptionsView.ShowGroupPanel = false;
            this.gvPDCRefund.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPDCRefund_FocusedRowChanged);
            this.gvPDCRefund.DoubleClick += new System.EventHandler(this.gvPDCRefund_DoubleClick);
            // 
            // colDebtorCode6
            // 
            resources.ApplyResources(this.colDebtorCode6, "colDebtorCode6");
            this.colDebtorCode6.FieldName = "DebtorCode";
            this.colDebtorCode6.Name = "colDebtorCode6";
            // 
            // colDocNo6
            // 
            resources.ApplyResources(this.colDocNo6, "colDocNo6");
            this.colDocNo6.FieldName = "DocNo";
            this.colDocNo6.Name = "colDocNo6";
            // 
            // colDocDate6
            // 
            resources.ApplyResources(this.colDocDate6, "colDocDate6");
            this.colDocDate6.FieldName = "DocDate";
            this.colDocDate6.Name = "colDocDate6";
            // 
            // colCurrencySymbol6
            // 
            resources.ApplyResources(this.colCurrencySymbol6, "colCurrencySymbol6");
            this.colCurrencySymbol6.FieldName = "CurrencySymbol";
            this.colCurrencySymbol6.Name = "colCurrencySymbol6";
            // 
            // colCurrCode6
            // 
            resources.ApplyResources(this.colCurrCode6, "colCurrCode6");
            this.colCurrCode6.FieldName = "CurrencyCode";
            this.colCurrCode6.Name = "colCurrCode6";
            // 
            // colSalesAgent6
            // 
            resources.ApplyResources(this.colSalesAgent6, "colSalesAgent6");
            this.colSalesAgent6.FieldName = "SalesAgent";
            this.colSalesAgent6.Name = "colSalesAgent6";
            // 
            // colChequeNo6
            // 
            resources.ApplyResources(this.colChequeNo6, "colChequeNo6");
            this.colChequeNo6.FieldName = "ChequeNo";
            this.colChequeNo6.Name = "colChequeNo6";
            // 
            // colPaymentAmt6
            // 
            resources.ApplyResources(this.colPaymentAmt6, "colPaymentAmt6");
            this.colPaymentAmt6.FieldName = "PaymentAmt";
            this.colPaymentAmt6.Name = "colPaymentAmt6";
            // 
            // gvMasterDebtor
            // 
            this.gvMasterDebtor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colCompanyName,
            this.colDesc,
            this.colDisplayTerm,
            this.colDebtorAgent,
            this.colDebtorType,
            this.colPhone1,
            this.colCurrencyCode,
            this.colCurrencySymbol,
            this.colRegisterNo,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colAreaCode,
            this.colCreditLimit,
            this.colOverdueLimit,
            this.colAmount,
            this.colLocalAmount,
            this.colOutstanding,
            this.colLocalOutstanding,
            this.colAttention,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID});
            this.gvMasterDebtor.GridControl = this.gctrMasterDetail;
            this.gvMasterDebtor.Name = "gvMasterDebtor";
            this.gvMasterDebtor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDebtor.OptionsBehavior.Editable = false;
            this.gvMasterDebtor.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterDebtor.OptionsPrint.ExpandAllDetails = true;
            this.gvMasterDebtor.OptionsPrint.PrintDetails = true;
            this.gvMasterDebtor.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMasterDebtor.OptionsView.EnableAppearanceOddRow = true;
            this.gvMasterDebtor.OptionsView.ShowFooter = true;
            this.gvMasterDebtor.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMasterDebtor_FocusedRowChanged);
            this.gvMasterDebtor.Layout += new System.EventHandler(this.gvMasterDebtor_Layout);
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDesc
            // 
            resources.ApplyResources(this.colDesc, "colDesc");
            this.colDesc.FieldName = "Desc2";
            this.colDesc.Name = "colDesc";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colDebtorAgent
            // 
            resources.ApplyResources(this.colDebtorAgent, "colDebtorAgent");
            this.colDebtorAgent.FieldName = "SalesAgent";
            this.colDebtorAgent.Name = "colDebtorAgent";
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colLocalAmount
            // 
            resources.ApplyResources(this.colLocalAmount, "colLocalAmount");
            this.colLocalAmount.FieldName = "LocalAmount";
            this.colLocalAmount.Name = "colLocalAmount";
            this.colLocalAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAmount.Summary"))))});
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            // 
            // colLocalOutstanding
            // 
            resources.ApplyResources(this.colLocalOutstanding, "colLocalOutstanding");
            this.colLocalOutstanding.FieldName = "LocalOutstanding";
            this.colLocalOutstanding.Name = "colLocalOutstanding";
            this.colLocalOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalOutstanding.Summary"))))});
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // pnAdvancedCriteria
            // 
            this.pnAdvancedCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAdvancedCriteria.Controls.Add(this.gbReport);
            this.pnAdvancedCriteria.Controls.Add(this.gbOther);
            this.pnAdvancedCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.pnAdvancedCriteria, "pnAdvancedCriteria");
            this.pnAdvancedCriteria.Name = "pnAdvancedCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.lblDetailSorting);
            this.gbReport.Controls.Add(this.cbDetailSorting);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.label8);
            this.gbReport.Controls.Add(this.cbSortBy);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // lblDetailSorting
            // 
            resources.ApplyResources(this.lblDetailSorting, "lblDetailSorting");
            this.lblDetailSorting.Name = "lblDetailSorting";
            // 
            // cbDetailSorting
            // 
            resources.ApplyResources(this.cbDetailSorting, "cbDetailSorting");
            this.cbDetailSorting.Name = "cbDetailSorting";
            this.cbDetailSorting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting.Properties.Buttons"))))});
            this.cbDetailSorting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting_SelectedIndexChanged);
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByDoc);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByUser);
            this.gbOther.Controls.Add(this.ucLocalCurrency1);
            this.gbOther.Controls.Add(this.chkedtIncludePDC);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.label9);
            this.gbOther.Controls.Add(this.cbGroupBy);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // chkedtLocalCurrencyByUser
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUser, "chkedtLocalCurrencyByUser");
            this.chkedtLocalCurrencyByUser.Name = "chkedtLocalCurrencyByUser";
            this.chkedtLocalCurrencyByUser.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUser.Properties.Caption");
            this.chkedtLocalCurrencyByUser.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUser.TabStop = false;
            this.chkedtLocalCurrencyByUser.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtIncludePDC
            // 
            resources.ApplyResources(this.chkedtIncludePDC, "chkedtIncludePDC");
            this.chkedtIncludePDC.Name = "chkedtIncludePDC";
            this.chkedtIncludePDC.Properties.Caption = resources.GetString("chkedtIncludePDC.Properties.Caption");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbGroupBy_SelectedIndexChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.pnFilterBottom);
            this.gbFilter.Controls.Add(this.pnFilterMiddle);
            this.gbFilter.Controls.Add(this.pnFilterTop);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // pnFilterBottom
            // 
            this.pnFilterBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterBottom.Controls.Add(this.cbDueType);
            this.pnFilterBottom.Controls.Add(this.label7);
            resources.ApplyResources(this.pnFilterBottom, "pnFilterBottom");
            this.pnFilterBottom.Name = "pnFilterBottom";
            // 
            // cbDueType
            // 
            resources.ApplyResources(this.cbDueType, "cbDueType");
            this.cbDueType.Name = "cbDueType";
            this.cbDueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDueType.Properties.Buttons"))))});
            this.cbDueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pnFilterMiddle
            // 
            this.pnFilterMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterMiddle.Controls.Add(this.label5);
            this.pnFilterMiddle.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.pnFilterMiddle, "pnFilterMiddle");
            this.pnFilterMiddle.Name = "pnFilterMiddle";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // pnFilterTop
            // 
            this.pnFilterTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterTop.Controls.Add(this.label11);
            this.pnFilterTop.Controls.Add(this.ucSalesAgentSelector2);
            this.pnFilterTop.Controls.Add(this.label3);
            this.pnFilterTop.Controls.Add(this.label4);
            this.pnFilterTop.Controls.Add(this.ucDebtorSelector1);
            this.pnFilterTop.Controls.Add(this.ucDebtorTypeSelector1);
            this.pnFilterTop.Controls.Add(this.label1);
            this.pnFilterTop.Controls.Add(this.label6);
            this.pnFilterTop.Controls.Add(this.ucAreaSelector1);
            this.pnFilterTop.Controls.Add(this.label2);
            this.pnFilterTop.Controls.Add(this.ucSalesAgentSelector1);
            this.pnFilterTop.Controls.Add(this.dateEditReportDate);
            resources.ApplyResources(this.pnFilterTop, "pnFilterTop");
            this.pnFilterTop.Name = "pnFilterTop";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // ucSalesAgentSelector2
            // 
            resources.ApplyResources(this.ucSalesAgentSelector2, "ucSalesAgentSelector2");
            this.ucSalesAgentSelector2.Name = "ucSalesAgentSelector2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // dateEditReportDate
            // 
            resources.ApplyResources(this.dateEditReportDate, "dateEditReportDate");
            this.dateEditReportDate.Name = "dateEditReportDate";
            this.dateEditReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate.Properties.Buttons"))))});
            this.dateEditReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabResult;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabResult,
            this.tabCriteria});
            // 
            // tabResult
            // 
            this.tabResult.Controls.Add(this.gctrMasterDetail);
            this.tabResult.Controls.Add(this.gctrMaster);
            this.tabResult.Name = "tabResult";
            resources.ApplyResources(this.tabResult, "tabResult");
            // 
            // gctrMaster
            // 
            resources.ApplyResources(this.gctrMaster, "gctrMaster");
            this.gctrMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrMaster.MainView = this.gvMaster;
            this.gctrMaster.Name = "gctrMaster";
            this.gctrMaster.UseEmbeddedNavigator = true;
            this.gctrMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupDebtorCode4,
            this.colDebtorCode4,
            this.colCompanyName4,
            this.colDocKey4,
            this.colDocNo4,
            this.colDocDate4,
            this.colDueDate4,
            this.colDocType4,
            this.colSalesAgent4,
            this.colCurrencyCode4,
            this.colCurrencySymbol4,
            this.colLocalCurrencyCode4,
            this.colLocalCurrencySymbol,
            this.colLocalCurrencyRate4,
            this.colDisplayTerm4,
            this.colTerm4,
            this.colAge4,
            this.colAmount4,
            this.colLocalAmount4,
            this.colLocalAmountAfterGL4,
            this.colOutstanding4,
            this.colLocalOutstanding4,
            this.colDebtorType4,
            this.colAreaCode4,
            this.colDebtorSalesAgent4,
            this.colDebtorCurrencyCode4,
            this.colPhone14,
            this.colRegisterNo4,
            this.colNatureOfBusiness4,
            this.colWebURL4,
            this.colEmailAddress4,
            this.colCreditLimit4,
            this.colOverDueLimit4,
            this.colLastModified4,
            this.colLastModifiedUserID4,
            this.colCreatedTimeStamp4,
            this.colCreatedUserID4});
            this.gvMaster.GridControl = this.gctrMaster;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMaster_FocusedRowChanged);
            this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
            this.gvMaster.Layout += new System.EventHandler(this.gvMaster_Layout);
            // 
            // colGroupDebtorCode4
            // 
            resources.ApplyResources(this.colGroupDebtorCode4, "colGroupDebtorCode4");
            this.colGroupDebtorCode4.FieldName = "GroupDebtorCode";
            this.colGroupDebtorCode4.Name = "colGroupDebtorCode4";
            // 
            // colDebtorCode4
            // 
            resources.ApplyResources(this.colDebtorCode4, "colDebtorCode4");
            this.colDebtorCode4.FieldName = "DebtorCode";
            this.colDebtorCode4.Name = "colDebtorCode4";
            // 
            // colCompanyName4
            // 
            resources.ApplyResources(this.colCompanyName4, "colCompanyName4");
            this.colCompanyName4.FieldName = "CompanyName";
            this.colCompanyName4.Name = "colCompanyName4";
            // 
            // colDocKey4
            // 
            resources.ApplyResources(this.colDocKey4, "colDocKey4");
            this.colDocKey4.FieldName = "DocKey";
            this.colDocKey4.Name = "colDocKey4";
            // 
            // colDocNo4
            // 
            resources.ApplyResources(this.colDocNo4, "colDocNo4");
            this.colDocNo4.FieldName = "DocNo";
            this.colDocNo4.Name = "colDocNo4";
            // 
            // colDocDate4
            // 
            resources.ApplyResources(this.colDocDate4, "colDocDate4");
            this.colDocDate4.FieldName = "DocDate";
            this.colDocDate4.Name = "colDocDate4";
            // 
            // colDueDate4
            // 
            resources.ApplyResources(this.colDueDate4, "colDueDate4");
            this.colDueDate4.FieldName = "DueDate";
            this.colDueDate4.Name = "colDueDate4";
            // 
            // colDocType4
            // 
            resources.ApplyResources(this.colDocType4, "colDocType4");
            this.colDocType4.FieldName = "DocType";
            this.colDocType4.Name = "colDocType4";
            // 
            // colSalesAgent4
            // 
            resources.ApplyResources(this.colSalesAgent4, "colSalesAgent4");
            this.colSalesAgent4.FieldName = "SalesAgent";
            this.colSalesAgent4.Name = "colSalesAgent4";
            // 
            // colCurrencyCode4
            // 
            resources.ApplyResources(this.colCurrencyCode4, "colCurrencyCode4");
            this.colCurrencyCode4.FieldName = "CurrencyCode";
            this.colCurrencyCode4.Name = "colCurrencyCode4";
            // 
            // colCurrencySymbol4
            // 
            resources.ApplyResources(this.colCurrencySymbol4, "colCurrencySymbol4");
            this.colCurrencySymbol4.FieldName = "CurrencySymbol";
            this.colCurrencySymbol4.Name = "colCurrencySymbol4";
            // 
            // colLocalCurrencyCode4
            // 
            resources.ApplyResources(this.colLocalCurrencyCode4, "colLocalCurrencyCode4");
            this.colLocalCurrencyCode4.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode4.Name = "colLocalCurrencyCode4";
            // 
            // colLocalCurrencySymbol
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol, "colLocalCurrencySymbol");
            this.colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            // 
            // colLocalCurrencyRate4
            // 
            resources.ApplyResources(this.colLocalCurrencyRate4, "colLocalCurrencyRate4");
            this.colLocalCurrencyRate4.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate4.Name = "colLocalCurrencyRate4";
            // 
            // colDisplayTerm4
            // 
            resources.ApplyResources(this.colDisplayTerm4, "colDisplayTerm4");
            this.colDisplayTerm4.FieldName = "DisplayTerm";
            this.colDisplayTerm4.Name = "colDisplayTerm4";
            // 
            // colTerm4
            // 
            resources.ApplyResources(this.colTerm4, "colTerm4");
            this.colTerm4.FieldName = "Term";
            this.colTerm4.Name = "colTerm4";
            // 
            // colAge4
            // 
            resources.ApplyResources(this.colAge4, "colAge4");
            this.colAge4.FieldName = "Age";
            this.colAge4.Name = "colAge4";
            // 
            // colAmount4
            // 
            resources.ApplyResources(this.colAmount4, "colAmount4");
            this.colAmount4.FieldName = "Amount";
            this.colAmount4.Name = "colAmount4";
            // 
            // colLocalAmount4
            // 
            resources.ApplyResources(this.colLocalAmount4, "colLocalAmount4");
            this.colLocalAmount4.FieldName = "LocalAmount";
            this.colLocalAmount4.Name = "colLocalAmount4";
            this.colLocalAmount4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAmount4.Summary"))))});
            // 
            // colLocalAmountAfterGL4
            // 
            resources.ApplyResources(this.colLocalAmountAfterGL4, "colLocalAmountAfterGL4");
            this.colLocalAmountAfterGL4.FieldName = "LocalAmountAfterGL";
            this.colLocalAmountAfterGL4.Name = "colLocalAmountAfterGL4";
            // 
            // colOutstanding4
            // 
            resources.ApplyResources(this.colOutstanding4, "colOutstanding4");
            this.colOutstanding4.FieldName = "Outstanding";
            this.colOutstanding4.Name = "colOutstanding4";
            // 
            // colLocalOutstanding4
            // 
            resources.ApplyResources(this.colLocalOutstanding4, "colLocalOutstanding4");
            this.colLocalOutstanding4.FieldName = "LocalOutstanding";
            this.colLocalOutstanding4.Name = "colLocalOutstanding4";
            this.colLocalOutstanding4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalOutstanding4.Summary"))))});
            // 
            // colDebtorType4
            // 
            resources.ApplyResources(this.colDebtorType4, "colDebtorType4");
            this.colDebtorType4.FieldName = "DebtorType";
            this.colDebtorType4.Name = "colDebtorType4";
            // 
            // colAreaCode4
            // 
            resources.ApplyResources(this.colAreaCode4, "colAreaCode4");
            this.colAreaCode4.FieldName = "AreaCode";
            this.colAreaCode4.Name = "colAreaCode4";
            // 
            // colDebtorSalesAgent4
            // 
            resources.ApplyResources(this.colDebtorSalesAgent4, "colDebtorSalesAgent4");
            this.colDebtorSalesAgent4.FieldName = "DebtorSalesAgent";
            this.colDebtorSalesAgent4.Name = "colDebtorSalesAgent4";
            // 
            // colDebtorCurrencyCode4
            // 
            resources.ApplyResources(this.colDebtorCurrencyCode4, "colDebtorCurrencyCode4");
            this.colDebtorCurrencyCode4.FieldName = "DebtorCurrencyCode";
            this.colDebtorCurrencyCode4.Name = "colDebtorCurrencyCode4";
            // 
            // colPhone14
            // 
            resources.ApplyResources(this.colPhone14, "colPhone14");
            this.colPhone14.FieldName = "Phone1";
            this.colPhone14.Name = "colPhone14";
            // 
            // colRegisterNo4
            // 
            resources.ApplyResources(this.colRegisterNo4, "colRegisterNo4");
            this.colRegisterNo4.FieldName = "RegisterNo";
            this.colRegisterNo4.Name = "colRegisterNo4";
            // 
            // colNatureOfBusiness4
            // 
            resources.ApplyResources(this.colNatureOfBusiness4, "colNatureOfBusiness4");
            this.colNatureOfBusiness4.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness4.Name = "colNatureOfBusiness4";
            // 
            // colWebURL4
            // 
            resources.ApplyResources(this.colWebURL4, "colWebURL4");
            this.colWebURL4.FieldName = "WebURL";
            this.colWebURL4.Name = "colWebURL4";
            // 
            // colEmailAddress4
            // 
            resources.ApplyResources(this.colEmailAddress4, "colEmailAddress4");
            this.colEmailAddress4.FieldName = "EmailAddress";
            this.colEmailAddress4.Name = "colEmailAddress4";
            // 
            // colCreditLimit4
            // 
            resources.ApplyResources(this.colCreditLimit4, "colCreditLimit4");
            this.colCreditLimit4.FieldName = "CreditLimit";
            this.colCreditLimit4.Name = "colCreditLimit4";
            // 
            // colOverDueLimit4
            // 
            resources.ApplyResources(this.colOverDueLimit4, "colOverDueLimit4");
            this.colOverDueLimit4.FieldName = "OverDueLimit";
            this.colOverDueLimit4.Name = "colOverDueLimit4";
            // 
            // colLastModified4
            // 
            resources.ApplyResources(this.colLastModified4, "colLastModified4");
            this.colLastModified4.FieldName = "LastModified";
            this.colLastModified4.Name = "colLastModified4";
            // 
            // colLastModifiedUserID4
            // 
            resources.ApplyResources(this.colLastModifiedUserID4, "colLastModifiedUserID4");
            this.colLastModifiedUserID4.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID4.Name = "colLastModifiedUserID4";
            // 
            // colCreatedTimeStamp4
            // 
            resources.ApplyResources(this.colCreatedTimeStamp4, "colCreatedTimeStamp4");
            this.colCreatedTimeStamp4.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp4.Name = "colCreatedTimeStamp4";
            // 
            // colCreatedUserID4
            // 
            resources.ApplyResources(this.colCreatedUserID4, "colCreatedUserID4");
            this.colCreatedUserID4.FieldName = "CreatedUserID";
            this.colCreatedUserID4.Name = "colCreatedUserID4";
            // 
            // tabCriteria
            // 
            this.tabCriteria.Controls.Add(this.memoEditCriteria);
            this.tabCriteria.Name = "tabCriteria";
            resources.ApplyResources(this.tabCriteria, "tabCriteria");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDoc)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // barbtnViewSourceDoc
            // 
            resources.ApplyResources(this.barbtnViewSourceDoc, "barbtnViewSourceDoc");
            this.barbtnViewSourceDoc.Id = 8;
            this.barbtnViewSourceDoc.Name = "barbtnViewSourceDoc";
            this.barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDoc_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem2,
            this.barbtnViewSourceDoc,
            this.barbtnSwitchOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnSwitchOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 6;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 7;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barbtnSwitchOptions
            // 
            resources.ApplyResources(this.barbtnSwitchOptions, "barbtnSwitchOptions");
            this.barbtnSwitchOptions.Id = 9;
            this.barbtnSwitchOptions.Name = "barbtnSwitchOptions";
            this.barbtnSwitchOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnSwitchOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.tabControl1);
            this.pnMiddle.Controls.Add(this.pnBottom);
            this.pnMiddle.Controls.Add(this.pnBasicCriteria);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnPrint);
            this.pnBottom.Controls.Add(this.sbtnPreview);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Controls.Add(this.sbtnInquiry);
            this.pnBottom.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.ReportType = "";
            this.sbtnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.sbtnPrint_Print);
            // 
            // sbtnPreview
            // 
            resources.ApplyResources(this.sbtnPreview, "sbtnPreview");
            this.sbtnPreview.Name = "sbtnPreview";
            this.sbtnPreview.ReportType = "";
            this.sbtnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.sbtnPreview_Preview);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // pnBasicCriteria
            // 
            this.pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBasicCriteria.Controls.Add(this.sbtnMoreOptions);
            this.pnBasicCriteria.Controls.Add(this.gbOtherOption2);
            this.pnBasicCriteria.Controls.Add(this.gbReportOptions2);
            this.pnBasicCriteria.Controls.Add(this.gbBasicOptions);
            resources.ApplyResources(this.pnBasicCriteria, "pnBasicCriteria");
            this.pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(this.sbtnMoreOptions, "sbtnMoreOptions");
            this.sbtnMoreOptions.Name = "sbtnMoreOptions";
            this.sbtnMoreOptions.Click += new System.EventHandler(this.sbtnMoreOptions_Click);
            // 
            // gbOtherOption2
            // 
            this.gbOtherOption2.Controls.Add(this.label14);
            this.gbOtherOption2.Controls.Add(this.cbGroupBy2);
            resources.ApplyResources(this.gbOtherOption2, "gbOtherOption2");
            this.gbOtherOption2.Name = "gbOtherOption2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // cbGroupBy2
            // 
            resources.ApplyResources(this.cbGroupBy2, "cbGroupBy2");
            this.cbGroupBy2.Name = "cbGroupBy2";
            this.cbGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy2.Properties.Buttons"))))});
            this.cbGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGroupBy2.SelectedIndexChanged += new System.EventHandler(this.cbGroupBy2_SelectedIndexChanged);
            // 
            // gbReportOptions2
            // 
            this.gbReportOptions2.Controls.Add(this.lblDetailSorting2);
            this.gbReportOptions2.Controls.Add(this.cbDetailSorting2);
            this.gbReportOptions2.Controls.Add(this.chkedtShowCriteria2);
            this.gbReportOptions2.Controls.Add(this.label12);
            this.gbReportOptions2.Controls.Add(this.cbSortBy2);
            resources.ApplyResources(this.gbReportOptions2, "gbReportOptions2");
            this.gbReportOptions2.Name = "gbReportOptions2";
            // 
            // lblDetailSorting2
            // 
            resources.ApplyResources(this.lblDetailSorting2, "lblDetailSorting2");
            this.lblDetailSorting2.Name = "lblDetailSorting2";
            // 
            // cbDetailSorting2
            // 
            resources.ApplyResources(this.cbDetailSorting2, "cbDetailSorting2");
            this.cbDetailSorting2.Name = "cbDetailSorting2";
            this.cbDetailSorting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting2.Properties.Buttons"))))});
            this.cbDetailSorting2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting2.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting2_SelectedIndexChanged);
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cbSortBy2
            // 
            resources.ApplyResources(this.cbSortBy2, "cbSortBy2");
            this.cbSortBy2.Name = "cbSortBy2";
            this.cbSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy2.Properties.Buttons"))))});
            this.cbSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy2.SelectedIndexChanged += new System.EventHandler(this.cbSortBy2_SelectedIndexChanged);
            // 
            // gbBasicOptions
            // 
            this.gbBasicOptions.Controls.Add(this.panelControl1);
            this.gbBasicOptions.Controls.Add(this.panelControl3);
            resources.ApplyResources(this.gbBasicOptions, "gbBasicOptions");
            this.gbBasicOptions.Name = "gbBasicOptions";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cbDueType2);
            this.panelControl1.Controls.Add(this.label10);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // cbDueType2
            // 
            resources.ApplyResources(this.cbDueType2, "cbDueType2");
            this.cbDueType2.Name = "cbDueType2";
            this.cbDueType2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDueType2.Properties.Buttons"))))});
            this.cbDueType2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.ucDebtorSelector2);
            this.panelControl3.Controls.Add(this.label15);
            this.panelControl3.Controls.Add(this.label16);
            this.panelControl3.Controls.Add(this.dateEditReportDate2);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // ucDebtorSelector2
            // 
            resources.ApplyResources(this.ucDebtorSelector2, "ucDebtorSelector2");
            this.ucDebtorSelector2.Name = "ucDebtorSelector2";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // dateEditReportDate2
            // 
            resources.ApplyResources(this.dateEditReportDate2, "dateEditReportDate2");
            this.dateEditReportDate2.Name = "dateEditReportDate2";
            this.dateEditReportDate2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate2.Properties.Buttons"))))});
            this.dateEditReportDate2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Outstanding_A_R_Invoice_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormOutstandingARInvoice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnAdvancedCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormOutstandingARInvoice";
            this.barManager1.SetPopupContextMenu(this, this.popupMenuReport);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormOutstandingARInvoice_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOutstandingARInvoice_FormClosed);
            this.Load += new System.EventHandler(this.FormOutstandingARInvoice_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOutstandingARInvoice_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMasterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).EndInit();
            this.pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePDC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).EndInit();
            this.pnFilterBottom.ResumeLayout(false);
            this.pnFilterBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterMiddle)).EndInit();
            this.pnFilterMiddle.ResumeLayout(false);
            this.pnFilterMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).EndInit();
            this.pnFilterTop.ResumeLayout(false);
            this.pnFilterTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            this.tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).EndInit();
            this.pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOption2)).EndInit();
            this.gbOtherOption2.ResumeLayout(false);
            this.gbOtherOption2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions2)).EndInit();
            this.gbReportOptions2.ResumeLayout(false);
            this.gbReportOptions2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicOptions)).EndInit();
            this.gbBasicOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
