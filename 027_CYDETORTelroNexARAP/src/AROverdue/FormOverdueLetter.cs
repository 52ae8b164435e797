/*
 * Runs the overdue-letter inquiry screen for receivables. It offers two alternate criteria panels,
 * advanced and basic, and only one of them is visible at a time. Every change handler writes its
 * control's value into the shared Criteria object on myFormHelper, which comes from the embedded
 * invoice user control. On load, ChangeOption shows the panel that matches Criteria.BasicView and
 * copies Criteria back into that panel's controls. An inquiry fills the grid, runs the
 * OnFormInquiry script hook, reapplies the sort choices and enables printing; closing the form
 * saves the helper's settings.
 */
namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.Inquiry.UserControls;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Most filter and sort controls exist twice, once in panelCriteria (advanced) and once in
    /// panelCriteriaBasic (basic). Each pair writes the same Criteria property, so switching panels
    /// keeps the choices.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormOverdueLetter : XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// This is not created here. It is taken from ucOverdueARInvoice1.FormHelper in
        /// InitializeUserControlAndSettings and set back to null in FormOverdueLetter_FormClosed,
        /// so any code that runs before the first or after the second sees null.
        /// </summary>
        private AROverdueLetterFormHelper myFormHelper;
        /// <summary>
        /// This script object is created for the "OverdueLetterReport" name; its OnFormInitialize
        /// method runs at the end of Load and its OnFormInquiry method after every inquiry.
        /// </summary>
        private ScriptObject myScriptObject;
        private UserAuthentication myUserAuthentication;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        /// <summary>
        /// Controls whose names end in Basic mirror the advanced control of the same name and feed
        /// the same Criteria property through their own handlers.
        /// </summary>
        private CheckEdit chkedtShowCriteriaBasic;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPostDatedCheque;
        private CheckEdit chkedtShowPostDatedChequeBasic;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.ComboBoxEdit cboDetailSortBy;
        private ComboBoxEdit cboDetailSortByBasic;
        private DevExpress.XtraEditors.ComboBoxEdit cboSortBy;
        private ComboBoxEdit cboSortByBasic;
        private System.ComponentModel.IContainer components;
        private DateEdit dateReportDate;
        private DateEdit dateReportDateBasic;
        private GroupControl groupBoxFilterOptions;
        private GroupControl groupBoxFilterOptionsBasic;
        private GroupControl groupBoxOtherOptions;
        private GroupControl groupBoxReportOptions;
        private GroupControl groupBoxReportOptionsBasic;
        private GroupControl groupControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panCurrency;
        private DevExpress.XtraEditors.PanelControl panCurrencyCode;
        private PanelControl panel1;
        private PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private PanelControl panelCriteria;
        private PanelControl panelCriteriaBasic;
        private DevExpress.XtraEditors.PanelControl panWhole;
        private SimpleButton sBtnAdvancedOption;
        private SimpleButton sBtnClose;
        private SimpleButton sBtnInquiry;
        private SimpleButton sbtnToggleOptions;
        private XtraTabControl tabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private Label label1;
        private Label label10;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonSwitch;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private PanelHeader panelHeader1;
        private PreviewButton previewButton1;
        private PrintButton printButton1;
        private PopupMenu popupMenu1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebtorSelector ucDebtorSelector1;
        private UCDebtorSelector ucDebtorSelector1Basic;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCOverdueARInvoice ucOverdueARInvoice1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1Basic;
        private UCLocalCurrency ucLocalCurrency1;

        /// <summary>
        /// The order of calls matters. The combo items must exist before
        /// InitializeUserControlAndSettings sets their SelectedIndex from Criteria.
        /// SetModuleFeatures reads myFormHelper, so it can only run after that method has assigned
        /// it.
        /// </summary>
        public FormOverdueLetter(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Items are the localized enum names in enum order. This lets each SelectedIndex be
            // cast straight to OverdueLetterSortOption or OverdueLetterDetailSortOption, and lets
            // ChangeViewOption map back by casting the enum to int.
            this.cboSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterSortOption)));
            this.cboSortByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterSortOption)));
            this.cboDetailSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterDetailSortOption)));
            this.cboDetailSortByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterDetailSortOption)));
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "OverdueLetterReport");
            this.InitializeUserControlAndSettings();
            this.FormControlSetting();
            this.SetModuleFeatures();
            // Makes the grid build its views and columns now rather than on first display, before
            // any sort order is set on its columns.
            this.ucOverdueARInvoice1.GridControlOvedueLetter.ForceInitialize();
            // The design-report button's visibility is set once here and then again by the
            // listener whenever the user's access rights change.
            this.RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Overdue_Letter_Report.htm");
            ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(ARAPStringId.OpenedOverdueLetterWindow, new object[] { this.myUserAuthentication.LoginUserID }), "");
        }

        /// <summary>
        /// When multi-currency is off, both currency panels are hidden and the surrounding groups
        /// are shrunk or moved up by the hidden height so no gap is left. Criteria.CurrencyVisible
        /// records which case applies. This also runs again later through InvokeModuleFeature.
        /// </summary>
        private void SetModuleFeatures()
        {
            if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.panCurrencyCode.Visible = false;
                // The filter group loses the currency-code panel's height and the report-options
                // group below it moves up by the same amount. For example, a 30-pixel panel
                // shortens the group by 30 and lifts the next group by 30.
                this.groupBoxFilterOptions.Size = new Size(this.groupBoxFilterOptions.Size.Width, this.groupBoxFilterOptions.Size.Height - this.panCurrencyCode.Size.Height);
                this.groupBoxReportOptions.Location = new Point(this.groupBoxReportOptions.Location.X, this.groupBoxReportOptions.Location.Y - this.panCurrencyCode.Size.Height);
                this.panCurrency.Visible = false;
                this.groupBoxOtherOptions.Size = new Size(this.groupBoxOtherOptions.Size.Width, this.groupBoxOtherOptions.Size.Height - this.panCurrency.Size.Height);
                // The advanced panel's new height is both groups plus a 10-pixel gap scaled for
                // DPI. At AutoScaleDimensions height 144, CalcNewY(10) = 144*10/96 = 15.
                this.panelCriteria.Size = new Size(this.panelCriteria.Size.Width, (this.groupBoxFilterOptions.Size.Height + this.groupBoxReportOptions.Size.Height) + this.CalcNewY(10));
                this.myFormHelper.Criteria.CurrencyVisible = false;
            }
            else
            {
                this.myFormHelper.Criteria.CurrencyVisible = true;
            }
        }

        /// <summary>
        /// Wired to barBtnDesignReport in InitializeComponent despite its name. It opens the report
        /// designer through the helper.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myFormHelper.DesignReport();
        }

        /// <summary>
        /// Shows the basic report-option dialog on the helper's ReportOption and then saves that
        /// option once the dialog returns.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Scales a pixel value designed at 96 DPI to the form's AutoScaleDimensions. For width 120
        /// (125%), CalcNewX(800) = round(120*800/96) = 1000.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Width * x / 96f)));
        }

        /// <summary>
        /// The vertical counterpart of CalcNewX. For height 96, the value is returned unchanged.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Height * y / 96f)));
        }

        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
        }

        private void chkedtShowCriteriaBasic_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteriaBasic.Checked;
        }

        /// <summary>
        /// Sub-company only makes sense with group company. Unchecking group company clears the
        /// sub-company box, which fires its own handler and sets ShowSubCompany to false, and then
        /// disables the box.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            if (this.chkedtShowGroupCompany.Checked)
            {
                this.chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                this.chkedtShowSubCompany.Checked = false;
                this.chkedtShowSubCompany.Enabled = false;
            }
        }

        /// <summary>
        /// The local-currency picker is shown only while the box is checked. Criteria takes the
        /// picker's readable text and currency table as they stand at the moment the box is
        /// toggled.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkedtShowLocalCurrency.Checked)
            {
                this.ucLocalCurrency1.Visible = true;
            }
            else
            {
                this.ucLocalCurrency1.Visible = false;
            }
            this.myFormHelper.Criteria.ShowInLocalCurrency = this.chkedtShowLocalCurrency.Checked;
            this.myFormHelper.Criteria.localCurrencyInfo = this.ucLocalCurrency1.ReadableText;
            this.myFormHelper.Criteria.LocalCurrencyTable = this.ucLocalCurrency1.dtblCurrency;
        }

        private void chkedtShowPostDatedCheque_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.ShowPostDatedCheque = this.chkedtShowPostDatedCheque.Checked;
        }

        private void chkedtShowPostDatedChequeBasic_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.ShowPostDatedCheque = this.chkedtShowPostDatedChequeBasic.Checked;
        }

        private void chkedtShowSubCompany_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
        }

        /// <summary>
        /// Casts the index to the enum, re-sorts the child grid columns at once without a new
        /// inquiry, and refreshes the criteria text shown on the second tab.
        /// </summary>
        private void cboDetailSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.DetailSortBy = (OverdueLetterDetailSortOption)this.cboDetailSortBy.SelectedIndex;
            this.SortGridChildData();
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
        }

        private void cboDetailSortByBasic_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.DetailSortBy = (OverdueLetterDetailSortOption)this.cboDetailSortByBasic.SelectedIndex;
            this.SortGridChildData();
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
        }

        /// <summary>
        /// Same as the detail handler but for the master rows. The sort is applied to the existing
        /// grid immediately.
        /// </summary>
        private void cboSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.SortBy = (OverdueLetterSortOption)this.cboSortBy.SelectedIndex;
            this.SortGridMasterData();
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
        }

        private void cboSortByBasic_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.SortBy = (OverdueLetterSortOption)this.cboSortByBasic.SelectedIndex;
            this.SortGridMasterData();
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
        }

        /// <summary>
        /// Shows the panel for the current mode and gives the switch button the caption of the
        /// other mode. It then lets ChangeViewOption load Criteria into the now-visible controls.
        /// </summary>
        private void ChangeOption()
        {
            if (!this.myFormHelper.Criteria.BasicView)
            {
                this.barButtonSwitch.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions, new object[0]);
                this.panelCriteria.Visible = true;
                this.panelCriteriaBasic.Visible = false;
            }
            else
            {
                // The basic branch hands the advanced panel's local-currency control to Criteria.
                // ChangeViewOption later reads it back through ResetDataSource when the advanced
                // view is shown again.
                this.myFormHelper.Criteria.LocalCurrencyUC = this.ucLocalCurrency1;
                this.barButtonSwitch.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions, new object[0]);
                this.panelCriteriaBasic.Visible = true;
                this.panelCriteria.Visible = false;
            }
            this.ChangeViewOption();
        }

        /// <summary>
        /// Pushes Criteria into whichever control set is visible. Setting a control's value fires
        /// its change handler, which writes the value back into Criteria and re-sorts the grid for
        /// the combos. The basic panel has no area, debtor-type, currency, group-company or
        /// local-currency controls, so this form leaves those Criteria values as the advanced panel
        /// set them.
        /// </summary>
        private void ChangeViewOption()
        {
            if (this.myFormHelper.Criteria.BasicView)
            {
                this.dateReportDateBasic.DateTime = this.myFormHelper.Criteria.ReportDate;
                this.ucDebtorSelector1Basic.ApplyFilter(this.myFormHelper.Criteria.DebtorFilter);
                this.ucSalesAgentSelector1Basic.ApplyFilter(this.myFormHelper.Criteria.SalesAgentFilter);
                this.cboSortByBasic.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
                this.cboDetailSortByBasic.SelectedIndex = (int)this.myFormHelper.Criteria.DetailSortBy;
                this.chkedtShowCriteriaBasic.Checked = this.myFormHelper.Criteria.IsShowCriteria;
                this.chkedtShowPostDatedChequeBasic.Checked = this.myFormHelper.Criteria.ShowPostDatedCheque;
            }
            else
            {
                this.dateReportDate.DateTime = this.myFormHelper.Criteria.ReportDate;
                this.ucDebtorSelector1.ApplyFilter(this.myFormHelper.Criteria.DebtorFilter);
                this.ucSalesAgentSelector1.ApplyFilter(this.myFormHelper.Criteria.SalesAgentFilter);
                this.ucAreaSelector1.ApplyFilter(this.myFormHelper.Criteria.AreaFilter);
                this.ucDebtorTypeSelector1.ApplyFilter(this.myFormHelper.Criteria.DebtorTypeFilter);
                this.ucCurrencySelector1.ApplyFilter(this.myFormHelper.Criteria.CurrencyFilter);
                this.cboSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
                this.cboDetailSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.DetailSortBy;
                this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.IsShowCriteria;
                this.chkedtShowGroupCompany.Checked = this.myFormHelper.Criteria.ShowGroupCompany;
                this.chkedtShowSubCompany.Checked = this.myFormHelper.Criteria.ShowSubCompany;
                this.chkedtShowPostDatedCheque.Checked = this.myFormHelper.Criteria.ShowPostDatedCheque;
                this.chkedtShowLocalCurrency.Checked = this.myFormHelper.Criteria.ShowInLocalCurrency;
                this.ucLocalCurrency1.ResetDataSource(this.myFormHelper.Criteria.LocalCurrencyUC);
            }
        }

        /// <summary>
        /// Both date editors write the same Criteria.ReportDate, so the most recent edit in either
        /// panel wins.
        /// </summary>
        private void dateReportDate_EditValueChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.ReportDate = this.dateReportDate.DateTime;
        }

        private void dateReportDateBasic_EditValueChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.ReportDate = this.dateReportDateBasic.DateTime;
        }

        /// <summary>
        /// Registers these result field names with a Date or Currency format kind and then passes
        /// the whole form to InitControls.
        /// </summary>
        private void FormControlSetting()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("AmountDue", "Currency");
            util.AddField("LocalCurrencyAmountDue", "Currency");
            util.AddField("LocalTotalAmountDue", "Currency");
            util.AddField("TotalAmountDue", "Currency");
            util.AddField("DueDate", "Date");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("Balance", "Currency");
            util.InitControls(this);
        }

        /// <summary>
        /// Lets a customer script adjust the layout once the form is built. The Type array must
        /// match the script method's parameters (object, FormInitializeEventArgs) for RunMethod to
        /// find it.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this.panelCriteria, this.panel3, this.tabControl1, this.ucOverdueARInvoice1.GridControlOvedueLetter);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[]
            {
                typeof(object),
                args.GetType()
            }, new object[]
            {
                this,
                args
            });
        }

        /// <summary>
        /// Lookup lists are rebuilt on every activation, so records added in other windows show up
        /// without reopening this form.
        /// </summary>
        private void FormOverdueLetter_Activated(object sender, EventArgs e)
        {
            this.ucAreaSelector1.RefreshLookupEditBuilder();
            this.ucCurrencySelector1.RefreshLookupEditBuilder();
            this.ucDebtorSelector1.RefreshLookupEditBuilder();
            this.ucDebtorSelector1Basic.RefreshLookupEditBuilder();
            this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            this.ucLocalCurrency1.RefreshUC();
            this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
            this.ucSalesAgentSelector1Basic.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// KeyPreview is true, so the form sees these keys before the focused control. F9 runs an
        /// inquiry, F8 previews, F7 prints and F6 toggles the options, and each acts only when its
        /// button is enabled.
        /// </summary>
        private void FormOverdueLetter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sBtnInquiry.Enabled)
                {
                    this.sBtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F6) && this.sbtnToggleOptions.Enabled)
            {
                this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Sets the restore size to 800x600 at 96 DPI, scaled for the current DPI, since the window
        /// opens maximized. LocalCurrencyUC must be set before ChangeOption, because the advanced
        /// branch of ChangeViewOption reads it back.
        /// </summary>
        private void FormOverdueLetter_Load(object sender, EventArgs e)
        {
            base.Size = new Size(this.CalcNewX(800), this.CalcNewY(600));
            this.myFormHelper.Criteria.LocalCurrencyUC = this.ucLocalCurrency1;
            this.ChangeOption();
            // Module changes reach InvokeModuleFeature, which re-runs SetModuleFeatures on the
            // form's thread.
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
            this.printButton1.ReportType = "Overdue Letter";
            this.printButton1.SetDBSetting(this.myDBSetting);
            this.previewButton1.ReportType = "Overdue Letter";
            this.previewButton1.SetDBSetting(this.myDBSetting);
            // The script hook runs last, so it sees the controls in their final state.
            this.FormInitialize();
        }

        /// <summary>
        /// Any exception from SaveSetting is swallowed so closing always completes. Setting the
        /// helper to null makes a second FormClosed call skip the save.
        /// </summary>
        private void FormOverdueLetter_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch
                {
                }
                this.myFormHelper = null;
            }
        }

        /// <summary>
        /// Builds the control tree. Both criteria panels sit in panWhole beside the results area in
        /// panel2, and the bar menu holds the design-report, report-option and switch items. Esc
        /// triggers sBtnClose because it is the CancelButton, and KeyPreview routes function keys
        /// to FormOverdueLetter_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOverdueLetter));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSwitch = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cboDetailSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrency = new DevExpress.XtraEditors.PanelControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowPostDatedCheque = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateReportDate = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.ucOverdueARInvoice1 = new CYDETOR.TelroNex.ARAP.AROverdue.UCOverdueARInvoice();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panWhole = new DevExpress.XtraEditors.PanelControl();
            this.panelCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sBtnAdvancedOption = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowPostDatedChequeBasic = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxReportOptionsBasic = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteriaBasic = new DevExpress.XtraEditors.CheckEdit();
            this.cboDetailSortByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboSortByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxFilterOptionsBasic = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorSelector1Basic = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1Basic = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label14 = new System.Windows.Forms.Label();
            this.dateReportDateBasic = new DevExpress.XtraEditors.DateEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
            this.groupBoxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
            this.panCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
            this.panCurrencyCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).BeginInit();
            this.panWhole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).BeginInit();
            this.panelCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedChequeBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptionsBasic)).BeginInit();
            this.groupBoxReportOptionsBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteriaBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortByBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortByBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptionsBasic)).BeginInit();
            this.groupBoxFilterOptionsBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties)).BeginInit();
            base.SuspendLayout();
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar2 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.barSubItem2, this.barBtnDesignReport, this.barButtonItem3, this.barBtnViewSourceDocument, this.barButtonSwitch });
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 13;
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2, true) });
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 5;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport), new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true), new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSwitch) });
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 8;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 9;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            resources.ApplyResources(this.barButtonSwitch, "barButtonSwitch");
            this.barButtonSwitch.Id = 12;
            this.barButtonSwitch.Name = "barButtonSwitch";
            this.barButtonSwitch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSwitch_ItemClick);
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 11;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument) });
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.groupBoxReportOptions.Controls.Add(this.cboDetailSortBy);
            this.groupBoxReportOptions.Controls.Add(this.cboSortBy);
            this.groupBoxReportOptions.Controls.Add(this.label8);
            this.groupBoxReportOptions.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            resources.ApplyResources(this.cboDetailSortBy, "cboDetailSortBy");
            this.cboDetailSortBy.Name = "cboDetailSortBy";
            this.cboDetailSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDetailSortBy.Properties.Buttons")))) });
            this.cboDetailSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDetailSortBy.SelectedIndexChanged += new System.EventHandler(this.cboDetailSortBy_SelectedIndexChanged);
            resources.ApplyResources(this.cboSortBy, "cboSortBy");
            this.cboSortBy.Name = "cboSortBy";
            this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortBy.Properties.Buttons")))) });
            this.cboSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSortBy.SelectedIndexChanged += new System.EventHandler(this.cboSortBy_SelectedIndexChanged);
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowPostDatedCheque);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowGroupCompany);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowSubCompany);
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrency.Controls.Add(this.ucLocalCurrency1);
            this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.panCurrency, "panCurrency");
            this.panCurrency.Name = "panCurrency";
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            resources.ApplyResources(this.chkedtShowPostDatedCheque, "chkedtShowPostDatedCheque");
            this.chkedtShowPostDatedCheque.Name = "chkedtShowPostDatedCheque";
            this.chkedtShowPostDatedCheque.Properties.Caption = resources.GetString("chkedtShowPostDatedCheque.Properties.Caption");
            this.chkedtShowPostDatedCheque.CheckedChanged += new System.EventHandler(this.chkedtShowPostDatedCheque_CheckedChanged);
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            this.chkedtShowSubCompany.CheckedChanged += new System.EventHandler(this.chkedtShowSubCompany_CheckedChanged);
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label6);
            this.groupBoxFilterOptions.Controls.Add(this.label2);
            this.groupBoxFilterOptions.Controls.Add(this.ucSalesAgentSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Controls.Add(this.dateReportDate);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrencyCode.Controls.Add(this.label5);
            this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
            this.panCurrencyCode.Name = "panCurrencyCode";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.ucDebtorSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector1.Appearance.BackColor")));
            this.ucDebtorSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.dateReportDate, "dateReportDate");
            this.dateReportDate.Name = "dateReportDate";
            this.dateReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.Buttons")))) });
            this.dateReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Buttons")))) });
            this.dateReportDate.EditValueChanged += new System.EventHandler(this.dateReportDate_EditValueChanged);
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 });
            this.xtraTabPage1.Controls.Add(this.ucOverdueARInvoice1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.ucOverdueARInvoice1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucOverdueARInvoice1.Appearance.BackColor")));
            this.ucOverdueARInvoice1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucOverdueARInvoice1, "ucOverdueARInvoice1");
            this.ucOverdueARInvoice1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucOverdueARInvoice1.Name = "ucOverdueARInvoice1";
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.printButton1);
            this.panel3.Controls.Add(this.previewButton1);
            this.panel3.Controls.Add(this.sbtnToggleOptions);
            this.panel3.Controls.Add(this.sBtnInquiry);
            this.panel3.Controls.Add(this.sBtnClose);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            this.sBtnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            this.panWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panWhole.Controls.Add(this.panel2);
            this.panWhole.Controls.Add(this.panelCriteriaBasic);
            this.panWhole.Controls.Add(this.panelCriteria);
            resources.ApplyResources(this.panWhole, "panWhole");
            this.panWhole.Name = "panWhole";
            this.panelCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteriaBasic.Controls.Add(this.sBtnAdvancedOption);
            this.panelCriteriaBasic.Controls.Add(this.groupControl1);
            this.panelCriteriaBasic.Controls.Add(this.groupBoxReportOptionsBasic);
            this.panelCriteriaBasic.Controls.Add(this.groupBoxFilterOptionsBasic);
            resources.ApplyResources(this.panelCriteriaBasic, "panelCriteriaBasic");
            this.panelCriteriaBasic.Name = "panelCriteriaBasic";
            resources.ApplyResources(this.sBtnAdvancedOption, "sBtnAdvancedOption");
            this.sBtnAdvancedOption.Name = "sBtnAdvancedOption";
            this.sBtnAdvancedOption.Click += new System.EventHandler(this.sBtnAdvancedOption_Click);
            this.groupControl1.Controls.Add(this.chkedtShowPostDatedChequeBasic);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            resources.ApplyResources(this.chkedtShowPostDatedChequeBasic, "chkedtShowPostDatedChequeBasic");
            this.chkedtShowPostDatedChequeBasic.Name = "chkedtShowPostDatedChequeBasic";
            this.chkedtShowPostDatedChequeBasic.Properties.Caption = resources.GetString("chkedtShowPostDatedChequeBasic.Properties.Caption");
            this.chkedtShowPostDatedChequeBasic.CheckedChanged += new System.EventHandler(this.chkedtShowPostDatedChequeBasic_CheckedChanged);
            this.groupBoxReportOptionsBasic.Controls.Add(this.chkedtShowCriteriaBasic);
            this.groupBoxReportOptionsBasic.Controls.Add(this.cboDetailSortByBasic);
            this.groupBoxReportOptionsBasic.Controls.Add(this.cboSortByBasic);
            this.groupBoxReportOptionsBasic.Controls.Add(this.label9);
            this.groupBoxReportOptionsBasic.Controls.Add(this.label10);
            resources.ApplyResources(this.groupBoxReportOptionsBasic, "groupBoxReportOptionsBasic");
            this.groupBoxReportOptionsBasic.Name = "groupBoxReportOptionsBasic";
            resources.ApplyResources(this.chkedtShowCriteriaBasic, "chkedtShowCriteriaBasic");
            this.chkedtShowCriteriaBasic.Name = "chkedtShowCriteriaBasic";
            this.chkedtShowCriteriaBasic.Properties.Caption = resources.GetString("chkedtShowCriteriaBasic.Properties.Caption");
            this.chkedtShowCriteriaBasic.CheckedChanged += new System.EventHandler(this.chkedtShowCriteriaBasic_CheckedChanged);
            resources.ApplyResources(this.cboDetailSortByBasic, "cboDetailSortByBasic");
            this.cboDetailSortByBasic.Name = "cboDetailSortByBasic";
            this.cboDetailSortByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDetailSortByBasic.Properties.Buttons")))) });
            this.cboDetailSortByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDetailSortByBasic.SelectedIndexChanged += new System.EventHandler(this.cboDetailSortByBasic_SelectedIndexChanged);
            resources.ApplyResources(this.cboSortByBasic, "cboSortByBasic");
            this.cboSortByBasic.Name = "cboSortByBasic";
            this.cboSortByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortByBasic.Properties.Buttons")))) });
            this.cboSortByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSortByBasic.SelectedIndexChanged += new System.EventHandler(this.cboSortByBasic_SelectedIndexChanged);
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.groupBoxFilterOptionsBasic.Controls.Add(this.ucDebtorSelector1Basic);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.label12);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.label13);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.ucSalesAgentSelector1Basic);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.label14);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.dateReportDateBasic);
            resources.ApplyResources(this.groupBoxFilterOptionsBasic, "groupBoxFilterOptionsBasic");
            this.groupBoxFilterOptionsBasic.Name = "groupBoxFilterOptionsBasic";
            this.ucDebtorSelector1Basic.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector1Basic.Appearance.BackColor")));
            this.ucDebtorSelector1Basic.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorSelector1Basic, "ucDebtorSelector1Basic");
            this.ucDebtorSelector1Basic.Name = "ucDebtorSelector1Basic";
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.ucSalesAgentSelector1Basic.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1Basic.Appearance.BackColor")));
            this.ucSalesAgentSelector1Basic.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1Basic, "ucSalesAgentSelector1Basic");
            this.ucSalesAgentSelector1Basic.Name = "ucSalesAgentSelector1Basic";
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            resources.ApplyResources(this.dateReportDateBasic, "dateReportDateBasic");
            this.dateReportDateBasic.Name = "dateReportDateBasic";
            this.dateReportDateBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDateBasic.Properties.Buttons")))) });
            this.dateReportDateBasic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDateBasic.Properties.CalendarTimeProperties.Buttons")))) });
            this.dateReportDateBasic.EditValueChanged += new System.EventHandler(this.dateReportDateBasic_EditValueChanged);
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Overdue_Letter_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            base.Controls.Add(this.panWhole);
            base.Controls.Add(this.panelHeader1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.KeyPreview = true;
            base.Name = "FormOverdueLetter";
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormOverdueLetter_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOverdueLetter_FormClosed);
            this.Load += new System.EventHandler(this.FormOverdueLetter_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOverdueLetter_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
            this.panCurrency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
            this.panCurrencyCode.ResumeLayout(false);
            this.panCurrencyCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).EndInit();
            this.panWhole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).EndInit();
            this.panelCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedChequeBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptionsBasic)).EndInit();
            this.groupBoxReportOptionsBasic.ResumeLayout(false);
            this.groupBoxReportOptionsBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteriaBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortByBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortByBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptionsBasic)).EndInit();
            this.groupBoxFilterOptionsBasic.ResumeLayout(false);
            this.groupBoxFilterOptionsBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// ucOverdueARInvoice1.Initialize must run first, because the helper and its Criteria are
        /// read from that control right after. Both debtor selectors get the same DebtorFilter
        /// object, and both sales-agent selectors get the same SalesAgentFilter.
        /// </summary>
        private void InitializeUserControlAndSettings()
        {
            this.ucOverdueARInvoice1.Initialize(this.myDBSetting);
            this.myFormHelper = this.ucOverdueARInvoice1.FormHelper;
            this.ucDebtorSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DebtorFilter, true, false);
            this.ucSalesAgentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.SalesAgentFilter);
            this.ucDebtorSelector1Basic.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DebtorFilter, true, false);
            this.ucSalesAgentSelector1Basic.Initialize(this.myDBSetting, this.myFormHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DebtorTypeFilter);
            this.ucLocalCurrency1.Initialize(this.myDBSetting, true);
            // Setting today's date fires EditValueChanged, so Criteria.ReportDate becomes today
            // whatever date Criteria held before.
            this.dateReportDate.DateTime = System.DateTime.Today;
            this.dateReportDateBasic.DateTime = DateTime.Today;
            this.chkedtShowSubCompany.Enabled = false;
            // Design-report stays disabled until the first inquiry enables it, because there is no
            // data to design against before that.
            this.barBtnDesignReport.Enabled = false;
            this.ucLocalCurrency1.Visible = false;
            this.cboSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
            this.cboDetailSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.DetailSortBy;
            // Group company is loaded before sub company. Unchecking group company would otherwise
            // clear a sub-company value loaded earlier.
            this.chkedtShowGroupCompany.Checked = this.myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowPostDatedCheque.Checked = this.myFormHelper.Criteria.ShowPostDatedCheque;
            this.chkedtShowSubCompany.Checked = this.myFormHelper.Criteria.ShowSubCompany;
            this.chkedtShowLocalCurrency.Checked = this.myFormHelper.Criteria.ShowInLocalCurrency;
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.IsShowCriteria;
            if (this.myFormHelper.Criteria.BasicView)
            {
                this.barButtonSwitch.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions, new object[0]);
            }
            else
            {
                this.barButtonSwitch.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions, new object[0]);
            }
        }

        /// <summary>
        /// Queues SetModuleFeatures on the form's UI thread through BeginInvoke instead of running
        /// it inside the listener callback.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            base.BeginInvoke(new MethodInvoker(this.SetModuleFeatures));
        }

        /// <summary>
        /// Requires the preview right. If the grid has never been filled, an inquiry runs first so
        /// the report has data. The previous cursor is restored in the finally block even if the
        /// preview throws.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OVERDUE_PREVIEW", this))
            {
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                if (this.ucOverdueARInvoice1.GridControlOvedueLetter.DataSource == null)
                {
                    this.sBtnInquiry_Click(null, null);
                }
                try
                {
                    // The report info carries the print and export right names and the readable
                    // criteria text, alongside the helper's data source and report option.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.OverdueLetterReport, new object[0]), "AR_REPORT_OVERDUE_PRINT", "AR_REPORT_OVERDUE_EXPORT", this.myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("Overdue Letter", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, false, this.myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        /// <summary>
        /// Same flow as preview but checked against the print right and sent straight to the
        /// printer.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OVERDUE_PRINT", this))
            {
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                if (this.ucOverdueARInvoice1.GridControlOvedueLetter.DataSource == null)
                {
                    this.sBtnInquiry_Click(null, null);
                }
                try
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.OverdueLetterReport, new object[0]), "AR_REPORT_OVERDUE_PRINT", "AR_REPORT_OVERDUE_EXPORT", this.myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("Overdue Letter", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, this.myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        /// <summary>
        /// Controls only visibility. The item's Enabled state is handled separately and becomes
        /// true after the first inquiry.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool isAccessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens the advanced options dialog modally on the same helper and disposes it when the
        /// dialog closes.
        /// </summary>
        private void sBtnAdvancedOption_Click(object sender, EventArgs e)
        {
            using (FormAdvancedOptions options = new FormAdvancedOptions(this.myDBSetting, this.myFormHelper))
            {
                options.ShowDialog();
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// An exception from Inquiry is shown as a message and the method carries on. The script
        /// hook, sorting and button enabling then run with whatever DataSource the grid holds.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            FormInquiryEventArgs args;
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.ucOverdueARInvoice1.Inquiry(this.myFormHelper.Criteria.LocalCurrencyTable);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            // The result table is the grid's DataSource cast to DataTable, so the script sees the
            // same rows the grid shows.
            args = new FormInquiryEventArgs(this.panelCriteria, this.panel3, this.tabControl1, this.ucOverdueARInvoice1.GridControlOvedueLetter, (DataTable)this.ucOverdueARInvoice1.GridControlOvedueLetter.DataSource);
            this.myScriptObject.RunMethod("OnFormInquiry", new Type[]
            {
                typeof(object),
                args.GetType()
            }, new object[]
            {
                this,
                args
            });
            // Sorting runs after the script hook, so the Criteria sort choices override any sort
            // the script set on these columns.
            this.SortGridMasterData();
            this.SortGridChildData();
            this.printButton1.Enabled = true;
            this.previewButton1.Enabled = true;
            this.barBtnDesignReport.Enabled = true;
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
            this.ToggleGridButtons();
            ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(ARAPStringId.InquiredOverdueLetter, new object[] { this.myUserAuthentication.LoginUserID }), this.myFormHelper.Criteria.ReadableText);
            Cursor.Current = current;
        }

        /// <summary>
        /// DebtorCode sorts by debtor code, and every other option sorts by company name. The
        /// unused column is reset to None so only one master sort stays active.
        /// </summary>
        private void SortGridMasterData()
        {
            if (this.myFormHelper.Criteria.SortBy == OverdueLetterSortOption.DebtorCode)
            {
                this.ucOverdueARInvoice1.GridColumnMasterDebtorCode.SortOrder = ColumnSortOrder.Ascending;
                this.ucOverdueARInvoice1.GridColumnMasterCompanyName.SortOrder = ColumnSortOrder.None;
            }
            else
            {
                this.ucOverdueARInvoice1.GridColumnMasterDebtorCode.SortOrder = ColumnSortOrder.None;
                this.ucOverdueARInvoice1.GridColumnMasterCompanyName.SortOrder = ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// All four child columns are cleared first so only one sort stays active. Any option other
        /// than the three checked falls through to sorting by amount due.
        /// </summary>
        private void SortGridChildData()
        {
            this.ucOverdueARInvoice1.GridColumnChildDocNo.SortOrder = ColumnSortOrder.None;
            this.ucOverdueARInvoice1.GridColumnChildDocDate.SortOrder = ColumnSortOrder.None;
            this.ucOverdueARInvoice1.GridColumnChildAge.SortOrder = ColumnSortOrder.None;
            this.ucOverdueARInvoice1.GridColumnChildAmountDue.SortOrder = ColumnSortOrder.None;
            if (this.myFormHelper.Criteria.DetailSortBy == OverdueLetterDetailSortOption.DocumentNo)
            {
                this.ucOverdueARInvoice1.GridColumnChildDocNo.SortOrder = ColumnSortOrder.Ascending;
            }
            else if (this.myFormHelper.Criteria.DetailSortBy == OverdueLetterDetailSortOption.InvoiceDate)
            {
                this.ucOverdueARInvoice1.GridColumnChildDocDate.SortOrder = ColumnSortOrder.Ascending;
            }
            else if (this.myFormHelper.Criteria.DetailSortBy == OverdueLetterDetailSortOption.Age)
            {
                this.ucOverdueARInvoice1.GridColumnChildAge.SortOrder = ColumnSortOrder.Ascending;
            }
            else
            {
                this.ucOverdueARInvoice1.GridColumnChildAmountDue.SortOrder = ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Hides or shows the options panel of the current mode. The inquiry button and the mode
        /// switch follow the panel's visibility, so neither can be used while the options are
        /// hidden. The caption then offers the opposite action.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (this.myFormHelper.Criteria.BasicView)
            {
                this.panelCriteriaBasic.Visible = !this.panelCriteriaBasic.Visible;
                this.sBtnInquiry.Enabled = this.panelCriteriaBasic.Visible;
                this.barButtonSwitch.Enabled = this.panelCriteriaBasic.Visible;
            }
            else
            {
                this.panelCriteria.Visible = !this.panelCriteria.Visible;
                this.sBtnInquiry.Enabled = this.panelCriteria.Visible;
                this.barButtonSwitch.Enabled = this.panelCriteria.Visible;
            }
            if (this.panelCriteria.Visible || this.panelCriteriaBasic.Visible)
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions, new object[0]);
            }
            else
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions, new object[0]);
            }
        }

        /// <summary>
        /// The toggle is available only when the debtor view shows its group panel and the grid has
        /// data.
        /// </summary>
        private void ToggleGridButtons()
        {
            this.sbtnToggleOptions.Enabled = this.ucOverdueARInvoice1.GridViewDebtor.OptionsView.ShowGroupPanel && (this.ucOverdueARInvoice1.GridControlOvedueLetter.DataSource != null);
        }

        /// <summary>
        /// Flips between basic and advanced mode and then rebuilds the visible panel from Criteria.
        /// </summary>
        private void barButtonSwitch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.myFormHelper.Criteria.BasicView)
            {
                this.myFormHelper.Criteria.BasicView = false;
            }
            else
            {
                this.myFormHelper.Criteria.BasicView = true;
            }
            this.ChangeOption();
        }

        /// <summary>
        /// Bundles the criteria panel, button panel, tab control and result grid so that script
        /// hooks can reach and change them.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl)
            {
                this.myPanelCriteria = pnlCriteria;
                this.myPanelButtons = pnlButtons;
                this.myTabControl = tabControl;
                this.myGridControl = gridControl;
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get
                {
                    return this.myPanelCriteria;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get
                {
                    return this.myPanelButtons;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return this.myTabControl;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return this.myGridControl;
                }
            }
        }

        /// <summary>
        /// Adds nothing to its base. Its distinct type is what RunMethod uses to pick the
        /// OnFormInitialize overload.
        /// </summary>
        public class FormInitializeEventArgs : FormOverdueLetter.FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl) : base(pnlCriteria, pnlButtons, tabControl, gridControl)
            {
            }
        }

        /// <summary>
        /// Also carries the result table, which is the grid's DataSource at the moment the inquiry
        /// finished. It may be null if nothing has been loaded.
        /// </summary>
        public class FormInquiryEventArgs : FormOverdueLetter.FormEventArgs
        {
            private System.Data.DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, System.Data.DataTable resultTable) : base(pnlCriteria, pnlButtons, tabControl, gridControl)
            {
                this.myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable
            {
                get
                {
                    return this.myResultTable;
                }
            }
        }
    }
}
