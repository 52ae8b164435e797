/*
 * Runs a creditor balance inquiry window. Criteria entered in either a basic or an advanced panel
 * are written into myHelper.Criteria, myHelper.Inquire fills dtblCreditorBalance, and the result
 * appears in a three-level grid of creditor summary, balance documents and detail lines that can
 * be sorted, printed, previewed and drilled into. The two panels keep parallel editors
 * (dateEditFrom and dateEditFrom2, cbSortBy and cbSortBy2, and so on), and
 * Criteria.AdvancedOptions decides which set is read; switching modes copies values across before
 * the flag flips. Print, preview and report design first run an inquiry when no data is bound,
 * then push the current report options through SaveReportCriteria. The multi-currency license,
 * checked on demand and through a listener, hides the currency controls and forces
 * creditor-currency display when it is off, and the helper saves its settings when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Report;


namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
    /// <summary>
    /// Represents the Creditor Balance Form.
    /// </summary>	
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormCreditorBalance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed in by the caller and handed to the helper, the selectors, the
        /// license and decimal lookups, the layout customizers and the activity log.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Holds the criteria and the inquiry result; all option editors read from and write to its
        /// Criteria. It is set to null once its settings are saved on close.
        /// </summary>
        private CreditorBalanceHelper myHelper = null;
        /// <summary>
        /// Tracks which mouse button went down on the three grid views, so double-click drill-down
        /// can react only to the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Per-database authentication object used for the access-right checks on print, preview,
        /// drill-down and report design, and for the login ID written to the activity log.
        /// </summary>
        private UserAuthentication myUserAuthentication = null;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabResult;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage tabCriteria;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private System.Windows.Forms.Label label1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        /// <summary>
        /// Read-only memo on the criteria tab, filled with Criteria.ReadableTextArray after each
        /// successful inquiry.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting;
        private System.Windows.Forms.Label lblCurrency;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label lblGroupBy;
        /// <summary>
        /// The advanced criteria panel holds the filters, other options and report options. It is
        /// visible when Criteria.AdvancedOptions is true and is resized by SetModuleFeature to suit
        /// the multi-currency license.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        /// <summary>
        /// The basic criteria panel holds only the creditor, the date range and the report options;
        /// the remaining options are edited in FormAdvOptions through sbtnMoreOptions.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label5;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Basic-panel copies of the date range. sbtnInquiry_Click copies them into dateEditFrom
        /// and dateEditTo before validating, so the query reads the advanced editors in both modes.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditTo2;
        private DevExpress.XtraEditors.DateEdit dateEditFrom2;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting2;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy2;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        /// <summary>
        /// These three check edits share RadioGroupIndex 0 in InitializeComponent, so checking one
        /// unchecks the others; together they select the Report.MultiCurrencyMethod stored in
        /// Criteria.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtCreditorCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefine;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Master view bound to dtblCreditorBalance, with creditor-level rows carrying
        /// brought-forward, current and carried-forward balances and a footer of sums set up by
        /// FormatSummaryFooter.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF;
        /// <summary>
        /// Second grid level, reached through the SummaryBalanceRelation node; it lists documents
        /// with amount, carried-forward balance and gain/loss columns.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colAge;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupCreditorCode;
        /// <summary>
        /// Third grid level under gvBalance, reached through BalanceDetailRelation; it lists lines
        /// with their knock-off document key and type.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm0;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Disabled in the constructor and enabled by the first successful inquiry; its visibility
        /// is driven separately by the TOOLS_RPT_SHOW right in RefreshDesignReport.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent1;
        /// <summary>
        /// Drill-down item of popupMenuReport. barManager1_QueryShowPopupMenu shows or hides it on
        /// each right-click, and the FocusedRowChanged handlers enable it by the row count of the
        /// balance or detail view.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBFGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalanceGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossAmount1;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNo2;
        private DevExpress.XtraEditors.CheckEdit chkedtUseDocDate2;
        /// <summary>
        /// Both of these columns bind to the DocDate2 field, while colDocDate2 binds to DocDate.
        /// sbtnInquiry_Click places them right after their DocDate column when Criteria.UseDocDate2
        /// is set and hides them otherwise; their cells turn bold when the two dates differ.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDocDate2;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>		
        /// <param name="dbSetting">A CYDETOR.Data.DBSetting object.</param>
        public FormCreditorBalance(DBSetting dbSetting)
        {
            // The controls must exist before anything below touches them; AfterInitializeComponent
            // is then given the finished form.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Combo items come from the localized enum strings, so SelectedIndex can be cast
            // straight to and from the enum; this must happen before InitializeSettings assigns
            // indexes. The None entry is removed from both group-by lists, so each holds one fewer
            // item than the enum has values.
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
            cbGroupBy.Properties.Items.Remove(Localizer.GetString(CreditorGroupByOption2.None));

            cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
            cbGroupBy2.Properties.Items.Remove(Localizer.GetString(CreditorGroupByOption2.None));

            // The sort lists keep every enum entry; SortByOption and SortByDetailOption rely on
            // the index order matching their column-name arrays.
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));

            cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            
            // The helper must exist before InitializeUserControls and InitializeSettings, which
            // read its Criteria. The authentication object is needed by RefreshDesignReport and by
            // the log entry at the end.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myHelper = CreditorBalanceHelper.Create(myDBSetting);

            // Both buttons receive the same report type and database; their events are handled by
            // sbtnPrint_Print and sbtnPreview_Preview.
            sbtnPreview.ReportType = "Creditor Balance";
            sbtnPreview.SetDBSetting(myDBSetting);
            sbtnPrint.ReportType = "Creditor Balance";
            sbtnPrint.SetDBSetting(myDBSetting);

            // The default range in both panels runs from the first day of the current month
            // through today. For example, on the 17th of a month From is the 1st and To is the
            // 17th, both at midnight.
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo2.DateTime = DateTime.Now.Date;
            dateEditTo.DateTime = DateTime.Now.Date;

            // Design stays unavailable until an inquiry has produced data; sbtnInquiry_Click
            // enables it.
            barBtnDesignReport.Enabled = false;

            // Order matters here. The selectors get their filters, saved settings fill the
            // editors, field formats are applied, dependent checkboxes are enabled to match, and
            // the footer sums are configured, all before any data is bound.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            EnablingOthersGroup();
            FormatSummaryFooter();

            // One layout customizer per view, keyed by the form name; the instances are not stored
            // in a field.
            new CustomizeGridLayout(myDBSetting, this.Name, gvSummary);
            new CustomizeGridLayout(myDBSetting, this.Name, gvBalance);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);

            // The summary view uses the master-view variant, and the two nested views use the
            // detail-view variant.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvSummary);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvBalance);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);

            // One helper instance is shared by all three views; the double-click handlers consult
            // its IsLeftMouseDown.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvSummary);
            myMouseDownHelper.Init(gvBalance);
            myMouseDownHelper.Init(gvDetail);

            // Enabled on all three views so that a right-click can select a row before
            // popupMenuReport opens; GoToDocument acts on the focused row.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSummary);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvBalance);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);

            this.Icon = Application.Icon;

            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);

            // The design item's visibility is set once now and again whenever access rights
            // change; the form is passed as the owning component of the listener.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), (Component)this);

            // The help topic is set in code as well as through panelHeader1.HelpTopicId in
            // InitializeComponent.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Creditor_Balance_Report.htm");
            
            //log
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(ARAPStringId.OpenedCreditorBalanceWindow, myUserAuthentication.LoginUserID),
                "");
        }
        #endregion

        #region InitializeUserControls
        /// <summary>
        /// Shows the panel that matches Criteria.AdvancedOptions and captions the switch item with
        /// the other mode, then binds each selector to its filter object in Criteria. Both creditor
        /// selectors are given the same Criteria.CreditorFilter object.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myHelper.Criteria.AdvancedOptions == false)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }

            ucCreditorSelector1.Initialize(myDBSetting, myHelper.Criteria.CreditorFilter, true, false);
            ucCreditorSelector2.Initialize(myDBSetting, myHelper.Criteria.CreditorFilter,  true, false);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);

            ucCreditorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.CreditorTypeFilter);

            // The local-currency control is set up apart from Criteria. Its table is later passed
            // to Inquire as dtblCurrency, and its text is stored in
            // LocalCurrencyReadableTextArray.
            ucLocalCurrency1.Initialize(myDBSetting, false);
        }
        #endregion

        #region InitializeSettings
        /// <summary>
        /// Copies saved Criteria values into the editors. The multi-currency method maps to exactly
        /// one of the three radio-grouped checks, and LocalCurrencyByUserDefine is the fallback for
        /// any value other than the first two.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtZeroBalance.Checked = myHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;
            chkedtUseDocDate2.Checked = myHelper.Criteria.UseDocDate2;

            if (myHelper.Criteria.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.CreditorCurrency)
            {
                chkedtCreditorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myHelper.Criteria.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.LocalCurrencyByDoc)
            {
                chkedtCreditorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;
            }
            else
            {
                chkedtCreditorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = true;
                chkedtLocalCurrencyByDoc.Checked = false;
            }

            // Without the multi-currency license, creditor-currency mode is forced and the
            // currency filter is reset to NotSpecified, whatever was saved.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
            {
                chkedtCreditorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
                myHelper.Criteria.CurrencyFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.NotSpecified;
            }

            // Only the active panel's report editors are loaded; the other set keeps its default
            // until barbtnSwitchOptions_ItemClick copies the values across.
            if (myHelper.Criteria.AdvancedOptions == true)
            {
                cbSortBy.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                cbGroupBy.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria.Checked = myHelper.Criteria.ShowCriteria;
            }
            else
            {
                cbSortBy2.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting2.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                cbGroupBy2.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria2.Checked = myHelper.Criteria.ShowCriteria;
            }
        }
        #endregion

        #region InitializeFormControl
        /// <summary>
        /// Pairs each data field name used in the grids with a format kind (Currency, CurrencyRate
        /// or Date) and hands the list to InitControls for this form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil fc = new FormControlUtil(myDBSetting, false);
            fc.AddField("BalanceBF", "Currency");
            fc.AddField("CurrentBalance", "Currency");
            fc.AddField("BalanceCF", "Currency");
            fc.AddField("Amount", "Currency");
            fc.AddField("LocalBalanceBF", "Currency");
            fc.AddField("LocalCurrentBalance", "Currency");
            fc.AddField("LocalBalanceCF", "Currency");
            fc.AddField("LocalAmount", "Currency");
            fc.AddField("LocalCurrencyRate", "CurrencyRate");
            fc.AddField("GainLossAmount", "Currency");
            fc.AddField("LocalAmountBeforeGL", "Currency");
            fc.AddField("TotalCurrentBalanceGainLoss", "Currency");
            fc.AddField("TotalBFGainLoss", "Currency");
            fc.AddField("DocDate", "Date");
            fc.AddField("DocDate2", "Date");
            fc.AddField("DueDate", "Date");
            
            fc.InitControls(this);
        }
        #endregion

        #region sbtnToggleOption_Click
        /// <summary>
        /// Shows or hides the criteria panel of the current mode and labels the button with the
        /// action it would perform next. For example, hiding the basic panel sets the text to the
        /// Show Options string.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions == true)
            {
                pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;
                if (pnAdvancedCriteria.Visible == true)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
            else
            {
                pnBasicCriteria.Visible = !pnBasicCriteria.Visible;
                if (pnBasicCriteria.Visible == true)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
        }
        #endregion

        #region gvReport_Layout
        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// The toggle button is usable only when the summary view shows its group panel and a data
        /// source is bound. gvReport_Layout reruns this whenever gvSummary's layout changes, and
        /// sbtnInquiry_Click also sets Enabled to true directly after a successful inquiry.
        /// </summary>
        private void ToggleGridButtons()
        {            
            this.sbtnToggleOptions.Enabled = (gvSummary.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null);
        }
        #endregion

        #region Group Company checkbox
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Keeps dependent option controls consistent. Sub-company is enabled only with group
        /// company and is cleared when group company is off, and the user-defined local-currency
        /// control is visible only while that currency mode is checked. This runs from the
        /// constructor, from chkedtShowGroupCompany, and from chkedtLocalCurrencyByUserDefine, the
        /// only currency check with a CheckedChanged handler.
        /// </summary>
        private void EnablingOthersGroup()
        {
            // Group Company
            if (this.chkedtShowGroupCompany.Checked == true)
            {
                this.chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                this.chkedtShowSubCompany.Enabled = false;
                this.chkedtShowSubCompany.Checked = false;
            }

            // Local Currency
            if (chkedtLocalCurrencyByUserDefine.Checked == true)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
        }
        #endregion

        #region Others checkbox
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }
        #endregion

        #region sbtnInquiry_Click
        /// <summary>
        /// Validates the date range, saves the criteria, runs the inquiry and binds the result. In
        /// basic mode the basic dates are copied into the advanced editors first, so validation and
        /// the query read dateEditFrom and dateEditTo in both modes, while focus on an error goes
        /// to the editor the user can see.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions == false)
            {
                this.dateEditFrom.EditValue = dateEditFrom2.EditValue;
                this.dateEditTo.EditValue = dateEditTo2.EditValue;
            }

            // An empty editor gives a null or DBNull EditValue; the handler stops here before the
            // cursor changes or any criteria are saved.
            if (dateEditFrom.EditValue == null || dateEditFrom.EditValue == DBNull.Value)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeFrom));
                if (myHelper.Criteria.AdvancedOptions == true)
                {
                    this.dateEditFrom.Focus();
                }
                else
                {
                    this.dateEditFrom2.Focus();
                }
                return;
            }

            if (dateEditTo.EditValue == null || dateEditTo.EditValue == DBNull.Value)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeTo));
                if (myHelper.Criteria.AdvancedOptions == true)
                {
                    this.dateEditTo.Focus();
                }
                else
                {
                    this.dateEditTo2.Focus();
                }
                return;
            }

            // A same-day range is accepted and only From after To is rejected; for example, From
            // on the 10th and To on the 9th fails.
            if (dateEditFrom.DateTime > dateEditTo.DateTime)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                if (myHelper.Criteria.AdvancedOptions == true)
                {
                    this.dateEditFrom.Focus();
                }
                else
                {
                    this.dateEditFrom2.Focus();
                }
                return;
            }

            // The previous cursor is restored in the finally block, so an exception from saving,
            // querying or binding also resets it.
            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                // Criteria is updated from the editors first, so the UseDocDate2 check below, the
                // inquiry and the readable criteria text all reflect the current editor state.
                SaveCriteria();

                // With UseDocDate2 set, each DocDate2-bound column moves right after the DocDate
                // column of its own view; otherwise both are hidden.
                if (myHelper.Criteria.UseDocDate2)
                {
                    colOrgDocDate.VisibleIndex = colDocDate.VisibleIndex + 1;
                    colOrgDocDate2.VisibleIndex = colDocDate2.VisibleIndex + 1;
                }
                else
                {
                    colOrgDocDate.Visible = false;
                    colOrgDocDate2.Visible = false;
                }

                // A DataAccessException is shown and ends the handler. The grid keeps its previous
                // data, and the finally block still logs and restores the cursor.
                try
                {
                    myHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime, ucLocalCurrency1.dtblCurrency);                    
                }
                catch (DataAccessException i)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, i.Message);
                    return;
                }

                // The level tree is rebuilt on each inquiry. Its node names are matched against
                // relation names of the bound data, so the data set behind dtblCreditorBalance
                // must define SummaryBalanceRelation and BalanceDetailRelation.
                gctrReport.DataSource = myHelper.dtblCreditorBalance;
                gctrReport.LevelTree.Nodes.Clear();            
                gctrReport.LevelTree.Nodes.Add("SummaryBalanceRelation", gvBalance);
                gctrReport.LevelTree.Nodes["SummaryBalanceRelation"].Nodes.Add("BalanceDetailRelation", gvDetail);
             
                //other settings
                if (myHelper.Criteria.AdvancedOptions)
                {         
                    // Sorting is applied after binding, using the active panel's combos.
                    SortMaster(cbSortBy);
                    SortDetail(cbDetailSorting);
                }
                else
                {           
                    SortMaster(cbSortBy2);           
                    SortDetail(cbDetailSorting2);
                }
                
                // Exactly one set of amount columns is shown: the local-currency set when either
                // local mode is chosen, and the creditor-currency set otherwise. The visible set
                // takes indexes 5 through 8 in gvSummary, 9 and 10 in gvBalance, and 5 in
                // gvDetail, while VisibleIndex -1 hides the other set.
                if (chkedtCreditorCurrency.Checked == false)
                {
                    colCurrencyCode.VisibleIndex = -1;
                    colLocalCurrencyCode.VisibleIndex = 5;
                    colBalanceBF.VisibleIndex = -1;
                    colLocalBalanceBF.VisibleIndex = 6;
                    colCurrentBalance.VisibleIndex = -1;
                    colLocalCurrentBalance.VisibleIndex = 7;
                    colBalanceCF.VisibleIndex = -1;
                    colLocalBalanceCF.VisibleIndex = 8;
                    colAmount1.VisibleIndex = -1;
                    colLocalAmount1.VisibleIndex = 9;
                    colBalanceCF1.VisibleIndex = -1;
                    colLocalBalanceCF1.VisibleIndex = 10;
                    colAmount2.VisibleIndex = -1;
                    colLocalAmount2.VisibleIndex = 5;
                }
                else
                {
                    colCurrencyCode.VisibleIndex = 5;
                    colLocalCurrencyCode.VisibleIndex = -1;
                    colBalanceBF.VisibleIndex = 6;
                    colLocalBalanceBF.VisibleIndex = -1;
                    colCurrentBalance.VisibleIndex = 7;
                    colLocalCurrentBalance.VisibleIndex = -1;
                    colBalanceCF.VisibleIndex = 8;
                    colLocalBalanceCF.VisibleIndex = -1;
                    colAmount1.VisibleIndex = 9;
                    colLocalAmount1.VisibleIndex = -1;
                    colBalanceCF1.VisibleIndex = 10;
                    colLocalBalanceCF1.VisibleIndex = -1;
                    colAmount2.VisibleIndex = 5;
                    colLocalAmount2.VisibleIndex = -1;
                }

                // With multi-currency licensed, the summary footer sums appear only in the
                // local-currency modes; without the license the footer keeps its current setting.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true)
                {
                    gvSummary.OptionsView.ShowFooter = !chkedtCreditorCurrency.Checked;
                }

                // The first successful inquiry enables report design, and the criteria tab
                // receives the readable criteria lines.
                barBtnDesignReport.Enabled = true;

                memoEditCriteria.Lines = myHelper.Criteria.ReadableTextArray;
            }
            finally
            {
                //log
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(ARAPStringId.InquiredCreditorBalance, myUserAuthentication.LoginUserID),
                    myHelper.Criteria.ReadableText);

                // Restored after the activity log entry, which is written on both the success path
                // and the DataAccessException path, with the criteria text as detail.
                Cursor.Current = curCursor;
            }

            // Reached only when the inquiry succeeded, because a DataAccessException returns
            // before this point.
            sbtnToggleOptions.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Writes every editor into Criteria: report options from the active panel through
        /// SaveReportCriteria, then the option checks, the currency mode and the date range. The
        /// dates are read from the advanced editors; sbtnInquiry_Click and
        /// barbtnSwitchOptions_ItemClick copy the basic dates across before calling it.
        /// </summary>
        private void SaveCriteria()
        {
            SaveReportCriteria();

            myHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myHelper.Criteria.UseDocDate2 = chkedtUseDocDate2.Checked; 
            
            // local currency
            if (chkedtCreditorCurrency.Checked == true)
            {
                // The first checked box wins, in the order creditor, by-document, user-defined; if
                // none is checked, user-defined is stored.
                myHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.CreditorCurrency;
            }
            else if (chkedtLocalCurrencyByDoc.Checked == true)
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.LocalCurrencyByDoc;
            }
            else
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.LocalCurrencyByUserDefine;
            }

            // Stores the local-currency control's readable text in Criteria alongside the mode.
            myHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;

            // .Date drops any time part; for example, 17:30 on the 17th is stored as midnight on
            // the 17th.
            myHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
        }

        /// <summary>
        /// Reads sort, detail sort, group-by and show-criteria from whichever panel is active.
        /// Print, preview and design call only this method, so the report reflects the current
        /// combos without the filters or dates being read again. A combo with no selection casts to
        /// the enum value -1.
        /// </summary>
        private void SaveReportCriteria()
        {
            if (myHelper.Criteria.AdvancedOptions)
            {           
                myHelper.Criteria.SortBy = (CreditorSortByOption2)cbSortBy.SelectedIndex;
                myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting.SelectedIndex;
                myHelper.Criteria.GroupBy = (CreditorGroupByOption2)cbGroupBy.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            }
            else
            {          
                myHelper.Criteria.SortBy = (CreditorSortByOption2)cbSortBy2.SelectedIndex;
                myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting2.SelectedIndex;
                myHelper.Criteria.GroupBy = (CreditorGroupByOption2)cbGroupBy2.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;                
            }
        }

        /// <summary>
        /// The array position equals the enum's integer value: the column at that position sorts
        /// ascending and the other four are cleared. For example, value 1 sorts CompanyName
        /// ascending, while a value outside 0 to 4, such as -1 from an empty combo, leaves all five
        /// unsorted. Columns are looked up in gvSummary by field name.
        /// </summary>
        private void SortByOption(CreditorSortByOption2 sortByOption)
        {
            string[] columnNames = new string[] { "CreditorCode", "CompanyName", "PurchaseAgent", "AreaCode", "CreditorType" };
            for (int i = 0; i < columnNames.Length; i++)
            {
                string colName = columnNames[i];
                gvSummary.Columns[colName].SortOrder = (i == (int)sortByOption) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Converts the given combo's SelectedIndex into the sort option; the same path serves both
        /// panels.
        /// </summary>
        private void SortMaster(DevExpress.XtraEditors.ComboBoxEdit cbSort)
        {
            CreditorSortByOption2 sortByOption = (CreditorSortByOption2)cbSort.SelectedIndex;
            SortByOption(sortByOption);
        }

        /// <summary>
        /// Uses the same scheme for gvDetail: 0 sorts by DocNo, 1 sorts by DocDate, and any other
        /// value clears both.
        /// </summary>
        private void SortByDetailOption(ListingSortByOption sortByDetailOption)
        {
            string[] columnNames = new string[] { "DocNo", "DocDate" };
            for (int i = 0; i < columnNames.Length; i++)
            {
                string colName = columnNames[i];
                gvDetail.Columns[colName].SortOrder = (i == (int)sortByDetailOption) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbDetailSort)
        {
            ListingSortByOption sortByDetailOption = (ListingSortByOption)cbDetailSort.SelectedIndex;
            SortByDetailOption(sortByDetailOption);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If nothing is bound yet, an inquiry runs first through PerformClick. If validation or
        /// data access fails, the data source stays null and printing stops without a message. The
        /// print right is checked only after that, so the inquiry runs even for a user who lacks
        /// it.
        /// </summary>
        private void sbtnPrint_Print(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
                if (this.gctrReport.DataSource == null)
                    return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_BALANCE_PRINT", this) == false)
                return;

            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Only the report options are refreshed; the filters and dates come from the last
                // inquiry.
                SaveReportCriteria();
                myHelper.PrintReport(e);
            }
            finally
            {
                Cursor.Current = curCursor;
            }
        }

        /// <summary>
        /// Opens the report designer for the current result after refreshing the report options;
        /// the item can be used once an inquiry has enabled barBtnDesignReport.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.DesignReport();
            }
            finally
            {
                Cursor.Current = curCursor;
            }
        }

        /// <summary>
        /// Edits myHelper.ReportOption in a dialog and then saves it; the dialog result is not
        /// checked, so the save runs on every close.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myHelper.ReportOption);
            myHelper.SaveReportOption();
        }

        /// <summary>
        /// Mirrors sbtnPrint_Print, checking the preview right instead of the print right.
        /// </summary>
        private void sbtnPreview_Preview(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
                if (this.gctrReport.DataSource == null)
                    return;
            }
            if (myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_BALANCE_PREVIEW", this) == false)
                return;

            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.PreviewReport(e);
            }
            finally
            {
                Cursor.Current = curCursor;
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form before the
        /// focused control: F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the options.
        /// Each key acts only while its button is enabled.
        /// </summary>
        private void FormCreditorBalance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.sbtnPreview.Enabled)
                {
                    this.sbtnPreview.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.sbtnPrint.Enabled)
                {
                    this.sbtnPrint.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Listener callback registered in FormCreditorBalance_Load. BeginInvoke queues
        /// SetModuleFeature on the form's UI thread instead of running it inside the controller's
        /// notification.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency filter and the currency-mode panel according to the
        /// multi-currency license and resizes the advanced panel to match. The panel is 736 logical
        /// units wide and 230 tall without the license or 254 tall with it, scaled by CalcNewX and
        /// CalcNewY. Runs on load, on license changes and when switching to advanced mode.
        /// </summary>
        private void SetModuleFeature()
        {
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
            {
                pnOtherBottom.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(230));
            }
            else
            {
                pnOtherBottom.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(254));
            }
        }

        /// <summary>
        /// Applies the license state once, then subscribes so that later changes run it again; the
        /// form is passed as the listener's owner.
        /// </summary>
        private void FormCreditorBalance_Load(object sender, EventArgs e)
        {
            SetModuleFeature();

            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);
        }

        /// <summary>
        /// Wired to both cbSortBy and cbSortBy2. It ignores sender and sorts from the active
        /// panel's combo, so setting the inactive combo during a mode switch reapplies the active
        /// one.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {            
                SortMaster(cbSortBy);
            }
            else
            {
                SortMaster(cbSortBy2);
            }
        }

        /// <summary>
        /// Shared by both detail-sort combos in the same way: the active panel's combo decides the
        /// sort.
        /// </summary>
        private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {               
                SortDetail(cbDetailSorting);
            }
            else
            {
                SortDetail(cbDetailSorting2);
            }
        }

        /// <summary>
        /// On each activation, the lookup lists of the visible panel's selectors are rebuilt; the
        /// currency selector and the local-currency control are refreshed only when multi-currency
        /// is licensed.
        /// </summary>
        private void FormCreditorBalance_Activated(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                ucCreditorSelector1.RefreshLookupEditBuilder();
                ucAreaSelector1.RefreshLookupEditBuilder();
                ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                ucPurchaseAgentSelector1.RefreshLookupEditBuilder();

                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true)
                {
                    ucCurrencySelector1.RefreshLookupEditBuilder();
                    ucLocalCurrency1.RefreshUC();
                }
            }
            else
            {
                ucCreditorSelector2.RefreshLookupEditBuilder();
            }
        }

        #region FormatSummaryFooter
        /// <summary>
        /// Puts sum footers on the six summary balance columns, using a format built from the
        /// configured currency decimals. With CurrencyDecimal 2 the format is {0:n2}, so 1234.5
        /// shows as 1,234.50 under an English culture.
        /// </summary>
        private void FormatSummaryFooter()
        {
            string strCurrencyFormat = "{0:n" + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal + "}";
            colBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colBalanceBF.SummaryItem.DisplayFormat = strCurrencyFormat;
            colCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colCurrentBalance.SummaryItem.DisplayFormat = strCurrencyFormat;
            colBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colBalanceCF.SummaryItem.DisplayFormat = strCurrencyFormat;
            colLocalBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalBalanceBF.SummaryItem.DisplayFormat = strCurrencyFormat;
            colLocalCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalCurrentBalance.SummaryItem.DisplayFormat = strCurrencyFormat;
            colLocalBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalBalanceCF.SummaryItem.DisplayFormat = strCurrencyFormat;
        }
        #endregion

        #region GoToDocument
        /// <summary>
        /// Opens the source document for the focused row of the view that has focus, and does
        /// nothing when no row is focused. DocType is translated into the code passed to
        /// DocumentDispatcher.Open: IN becomes PB, and both PV and RCHQ become PP. Any type not in
        /// the list shows the drill-down-not-available error, and the key is read from SourceDocKey
        /// rather than from the DocKey column.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = (ColumnView)gctrReport.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string docType = row["DocType"].ToString();
                if (docType == "IN")
                    docType = "PB";
                else if (docType == "PV" || docType == "RCHQ")
                    docType = "PP";
                else if (docType == "CN")
                    docType = "PC";
                else if (docType == "DN")
                    docType = "PD";
                else if (docType == "CON")
                    docType = "CT";
                else if (docType == "RF" || docType == "RFRQ")
                    docType = "PF";
                else
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }
                

                long docKey = CYDETOR.Data.Convert.ToInt64(row["SourceDocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }
        #endregion

        #region barbtnViewSourceDocument_ItemClick
        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }
        #endregion

        #region gvBalance_DoubleClick
        /// <summary>
        /// Drill-down needs three things: the left button tracked by myMouseDownHelper, a hit
        /// inside a row, and the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gvBalance_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }
        #endregion

        #region gvBalance_FocusedRowChanged
        /// <summary>
        /// Enables the view-source item only while the balance view has rows.
        /// </summary>
        private void gvBalance_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool hasRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = hasRow;
        }
        #endregion

        #region gvDetail_DoubleClick
        /// <summary>
        /// Applies the same drill-down rule as gvBalance_DoubleClick, for detail lines.
        /// </summary>
        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        /// <summary>
        /// Enables the view-source item only while the detail view has rows.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool hasRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = hasRow;
        }

        #endregion

        #region barManager1_QueryShowPopupMenu
        /// <summary>
        /// Decides on each right-click whether popupMenuReport opens, and lets other menus pass
        /// unchanged. It cancels the menu without SYS_BHV_DRILLDOWN or without hit info. Over a row
        /// of a nested view it shows the view-source item; away from the column header and group
        /// panels the menu opens with that item hidden; over those two panels the menu is
        /// cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }
            GridView gridView = new GridView();
            // The placeholder view is passed by ref and compared with gvSummary afterwards, so the
            // decision uses the view the helper reports as hit.
            GridHitInfo info = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref gridView);
            if (info == null)
            {
                e.Cancel = true;
                return;
            }

            if (info.InRow && gridView != gvSummary)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }
            else if (!(info.InColumnPanel || info.InGroupPanel))
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                return;
            }
            e.Cancel = true;
        }
        #endregion

        #region barbtnSwitchOptions_ItemClick
        /// <summary>
        /// Toggles between basic and advanced criteria and carries state across. Dates are copied
        /// first: if the advanced panel is hidden, the basic dates go into dateEditFrom and
        /// dateEditTo; otherwise the advanced dates go into the basic editors.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (pnAdvancedCriteria.Visible == false)
            {
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
            }
            else
            {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
            }
            // Saved while AdvancedOptions still names the outgoing mode, so SaveReportCriteria
            // reads the panel being left.
            SaveCriteria();

            // Layout is suspended while the panels swap visibility and the editors are refilled.
            SuspendLayout();

            if (myHelper.Criteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;

                // Going to basic mode: the basic panel's only filter editor is the creditor
                // selector, and the report combos and show-criteria check are copied from the
                // advanced set. Each SelectedIndex assignment raises SelectedIndexChanged, which
                // now sorts from the basic combos.
                myHelper.Criteria.AdvancedOptions = false;
                ucCreditorSelector2.ApplyFilter(myHelper.Criteria.CreditorFilter);             
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;

                
                cbGroupBy2.SelectedIndex = cbGroupBy.SelectedIndex;


                cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;

                cbDetailSorting2.SelectedIndex = cbDetailSorting.SelectedIndex;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;

                // Going to advanced mode: the flag flips first so that later handlers see advanced
                // mode. The panel is then sized for the license, and all five selectors reload
                // their filters from Criteria, which FormAdvOptions may have changed.
                myHelper.Criteria.AdvancedOptions = true;

                SetModuleFeature();
                
                ucCreditorSelector1.ApplyFilter(myHelper.Criteria.CreditorFilter);
                ucPurchaseAgentSelector1.ApplyFilter(myHelper.Criteria.PurchaseAgentFilter);
                ucAreaSelector1.ApplyFilter(myHelper.Criteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myHelper.Criteria.CurrencyFilter);
                ucCreditorTypeSelector1.ApplyFilter(myHelper.Criteria.CreditorTypeFilter);

                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;

                
                cbGroupBy.SelectedIndex = cbGroupBy2.SelectedIndex;                

              
                cbSortBy.SelectedIndex = cbSortBy2.SelectedIndex;

                
                cbDetailSorting.SelectedIndex = cbDetailSorting2.SelectedIndex;
            }

            ResumeLayout();
        }

        #endregion

        #region sbtnMoreOptions_Click
        /// <summary>
        /// Opens FormAdvOptions for the settings the basic panel lacks. Criteria is saved first so
        /// the dialog starts from current values, and copies are taken of the area, currency,
        /// creditor-type and purchase-agent filters because the dialog works on myHelper directly.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();

            CYDETOR.TelroNex.SearchFilter.Filter areaFilter = myHelper.Criteria.AreaFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter currencyFilter = myHelper.Criteria.CurrencyFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter creditorTypeFilter = myHelper.Criteria.CreditorTypeFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter purchaseAgentFilter = myHelper.Criteria.PurchaseAgentFilter.Copy();

            // The dialog receives the helper and the local-currency control. On OK its results go
            // into the advanced panel's checks, which stay hidden in basic mode but are what
            // SaveCriteria reads.
            using (FormAdvOptions slf = new FormAdvOptions(myDBSetting, myHelper, ucLocalCurrency1))
            {
                if (slf.ShowDialog() == DialogResult.OK)
                {
                    chkedtShowGroupCompany.Checked = slf.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = slf.ShowSubCompany;

                    if (slf.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.CreditorCurrency)
                    {
                        chkedtCreditorCurrency.Checked = true;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    else if (slf.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.LocalCurrencyByDoc)
                    {
                        chkedtCreditorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = true;
                    }
                    else
                    {
                        chkedtCreditorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = true;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }
     
                    chkedtZeroBalance.Checked = slf.IncludeZeroBalance;
                    chkedtUseDocDate2.Checked = slf.UseDocDate2;

                    // The dialog's local-currency control becomes the data source of
                    // ucLocalCurrency1.
                    ucLocalCurrency1.ResetDataSource(slf.DialogUC);
                }
                else
                {
                    // On cancel, the four copies replace the filter objects in Criteria and
                    // discard edits made in the dialog; the creditor filter, which the basic panel
                    // edits, is left as it is.
                    myHelper.Criteria.AreaFilter = areaFilter;
                    myHelper.Criteria.CurrencyFilter = currencyFilter;
                    myHelper.Criteria.CreditorTypeFilter = creditorTypeFilter;
                    myHelper.Criteria.PurchaseAgentFilter = purchaseAgentFilter;
                }
            }
        }
        #endregion

        #region RefreshDesignReport
        /// <summary>
        /// Shows the design item only with the TOOLS_RPT_SHOW right; this is also the access-right
        /// listener registered in the constructor.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
        }
        #endregion

        #region FormCreditorBalance_FormClosed
        /// <summary>
        /// Saves the helper's settings; any failure is swallowed so closing goes on, and myHelper
        /// is cleared afterwards.
        /// </summary>
        private void FormCreditorBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myHelper != null)
            {
                try
                {
                    myHelper.SaveSetting();
                }
                catch
                {
                }
                myHelper = null;
            }
        }
        #endregion

        /// <summary>
        /// Scales a logical size by AutoScaleDimensions over 96. For example, with Width 120,
        /// CalcNewX(736) = round(736 * 120 / 96) = 920, and with 96 the value is unchanged.
        /// </summary>
        int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96F));
        }

        /// <summary>
        /// Scales vertically in the same way. For example, with Height 120, 254 * 120 / 96 = 317.5,
        /// which Math.Round's round-to-even rule turns into 318.
        /// </summary>
        int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96F));
        }
        
        /// <summary>
        /// Both nested views use ChangeGridDocDate2FontStyle; gvSummary has no DocDate2 column and
        /// no such handler.
        /// </summary>
        private void gvBalance_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {            
            ChangeGridDocDate2FontStyle(sender, e);
        }

        private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);
        }

        /// <summary>
        /// Bolds the DocDate2-bound cell when DocDate and DocDate2 differ on that row. CompareTo
        /// compares the full DateTime, so the same day with different times also counts as
        /// different, and rows where either value is null or DBNull keep the default font. For
        /// example, DocDate on the 3rd and DocDate2 on the 5th gives a bold cell.
        /// </summary>
        private void ChangeGridDocDate2FontStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;
            view.GetDataRow(e.RowHandle);
            
            if (e.Column.FieldName == "DocDate2")
            {
                object docDateValue = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate"]);
                object docDate2Value = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate2"]);

                if (docDateValue != null && docDate2Value != null && docDateValue != DBNull.Value && docDate2Value != DBNull.Value)
                {
                    if (((DateTime)docDateValue).CompareTo((DateTime)docDate2Value) != 0)
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout. It sets up three grid views in gctrReport: gvSummary as the main
        /// view, with gvBalance and gvDetail nested through Level1 and Level2 nodes that
        /// sbtnInquiry_Click replaces. It also builds both criteria panels and the bar manager with
        /// its menu and popup, wires the events, and reads captions, sizes and colors from the
        /// form's resources. The three currency checks share RadioGroupIndex 0, KeyPreview lets
        /// FormCreditorBalance_KeyDown see the function keys, and sbtnClose is the CancelButton, so
        /// Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditorBalance));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvBalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLossAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBFGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalanceGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblGroupBy = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbDetailSorting = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtUseDocDate2 = new DevExpress.XtraEditors.CheckEdit();
            this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtCreditorCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUserDefine = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabResult = new DevExpress.XtraTab.XtraTabPage();
            this.tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu();
            this.barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnSwitchOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.cbGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.cbDetailSorting2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCreditorSelector2 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).BeginInit();
            this.pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDocDate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
            this.pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabResult.SuspendLayout();
            this.tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).BeginInit();
            this.pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvBalance
            // 
            this.gvBalance.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButton.BackColor")));
            this.gvBalance.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButton.BorderColor")));
            this.gvBalance.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButton.ForeColor")));
            this.gvBalance.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvBalance.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvBalance.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvBalance.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvBalance.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvBalance.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvBalance.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvBalance.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvBalance.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Empty.BackColor")));
            this.gvBalance.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Empty.BackColor2")));
            this.gvBalance.Appearance.Empty.Options.UseBackColor = true;
            this.gvBalance.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.EvenRow.BackColor")));
            this.gvBalance.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.EvenRow.BorderColor")));
            this.gvBalance.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.EvenRow.ForeColor")));
            this.gvBalance.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterCloseButton.BackColor")));
            this.gvBalance.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterCloseButton.BorderColor")));
            this.gvBalance.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterCloseButton.ForeColor")));
            this.gvBalance.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvBalance.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvBalance.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvBalance.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterPanel.BackColor")));
            this.gvBalance.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterPanel.BackColor2")));
            this.gvBalance.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterPanel.ForeColor")));
            this.gvBalance.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FixedLine.BackColor")));
            this.gvBalance.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedCell.BackColor")));
            this.gvBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedCell.ForeColor")));
            this.gvBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedRow.BackColor")));
            this.gvBalance.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedRow.BorderColor")));
            this.gvBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedRow.ForeColor")));
            this.gvBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FooterPanel.BackColor")));
            this.gvBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FooterPanel.BorderColor")));
            this.gvBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FooterPanel.ForeColor")));
            this.gvBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupButton.BackColor")));
            this.gvBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupButton.BorderColor")));
            this.gvBalance.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupFooter.BackColor")));
            this.gvBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupFooter.BorderColor")));
            this.gvBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupFooter.ForeColor")));
            this.gvBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvBalance.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupPanel.BackColor")));
            this.gvBalance.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupPanel.BackColor2")));
            this.gvBalance.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupPanel.ForeColor")));
            this.gvBalance.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupRow.BackColor")));
            this.gvBalance.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupRow.BorderColor")));
            this.gvBalance.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupRow.ForeColor")));
            this.gvBalance.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HeaderPanel.BackColor")));
            this.gvBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HeaderPanel.BorderColor")));
            this.gvBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HeaderPanel.ForeColor")));
            this.gvBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HideSelectionRow.BackColor")));
            this.gvBalance.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HideSelectionRow.BorderColor")));
            this.gvBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HideSelectionRow.ForeColor")));
            this.gvBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HorzLine.BackColor")));
            this.gvBalance.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvBalance.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.OddRow.BackColor")));
            this.gvBalance.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.OddRow.BorderColor")));
            this.gvBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.OddRow.ForeColor")));
            this.gvBalance.Appearance.OddRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.OddRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Preview.BackColor")));
            this.gvBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvBalance.Appearance.Preview.Font")));
            this.gvBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Preview.ForeColor")));
            this.gvBalance.Appearance.Preview.Options.UseBackColor = true;
            this.gvBalance.Appearance.Preview.Options.UseFont = true;
            this.gvBalance.Appearance.Preview.Options.UseForeColor = true;
            this.gvBalance.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Row.BackColor")));
            this.gvBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Row.ForeColor")));
            this.gvBalance.Appearance.Row.Options.UseBackColor = true;
            this.gvBalance.Appearance.Row.Options.UseForeColor = true;
            this.gvBalance.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.RowSeparator.BackColor")));
            this.gvBalance.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.RowSeparator.BackColor2")));
            this.gvBalance.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.SelectedRow.BackColor")));
            this.gvBalance.Appearance.SelectedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.SelectedRow.BorderColor")));
            this.gvBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.SelectedRow.ForeColor")));
            this.gvBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.TopNewRow.BackColor")));
            this.gvBalance.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.VertLine.BackColor")));
            this.gvBalance.Appearance.VertLine.Options.UseBackColor = true;
            this.gvBalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupCreditorCode,
            this.colDocKey,
            this.colCreditorCode1,
            this.colDocNo,
            this.colSupplierDocNo,
            this.colDescription,
            this.colDocDate,
            this.colOrgDocDate,
            this.colDisplayTerm,
            this.colPurchaseAgent1,
            this.colDueDate,
            this.colDocType,
            this.colAge,
            this.colLocalCurrencyRate1,
            this.colAmount1,
            this.colLocalAmount1,
            this.colBalanceCF1,
            this.colLocalBalanceCF1,
            this.colGainLossAmount1});
            this.gvBalance.GridControl = this.gctrReport;
            this.gvBalance.Name = "gvBalance";
            this.gvBalance.OptionsBehavior.Editable = false;
            this.gvBalance.OptionsDetail.AllowZoomDetail = false;
            this.gvBalance.OptionsDetail.ShowDetailTabs = false;
            this.gvBalance.OptionsPrint.ExpandAllDetails = true;
            this.gvBalance.OptionsPrint.PrintDetails = true;
            this.gvBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBalance.OptionsView.EnableAppearanceOddRow = true;
            this.gvBalance.OptionsView.ShowGroupPanel = false;
            this.gvBalance.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvBalance_RowCellStyle);
            this.gvBalance.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvBalance_FocusedRowChanged);
            this.gvBalance.DoubleClick += new System.EventHandler(this.gvBalance_DoubleClick);
            // 
            // colGroupCreditorCode
            // 
            resources.ApplyResources(this.colGroupCreditorCode, "colGroupCreditorCode");
            this.colGroupCreditorCode.FieldName = "GroupCreditorCode";
            this.colGroupCreditorCode.Name = "colGroupCreditorCode";
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            // 
            // colCreditorCode1
            // 
            resources.ApplyResources(this.colCreditorCode1, "colCreditorCode1");
            this.colCreditorCode1.FieldName = "CreditorCode";
            this.colCreditorCode1.Name = "colCreditorCode1";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colSupplierDocNo
            // 
            resources.ApplyResources(this.colSupplierDocNo, "colSupplierDocNo");
            this.colSupplierDocNo.FieldName = "SupplierDocNo";
            this.colSupplierDocNo.Name = "colSupplierDocNo";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colOrgDocDate
            // 
            resources.ApplyResources(this.colOrgDocDate, "colOrgDocDate");
            this.colOrgDocDate.FieldName = "DocDate2";
            this.colOrgDocDate.Name = "colOrgDocDate";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colPurchaseAgent1
            // 
            resources.ApplyResources(this.colPurchaseAgent1, "colPurchaseAgent1");
            this.colPurchaseAgent1.FieldName = "PurchaseAgent";
            this.colPurchaseAgent1.Name = "colPurchaseAgent1";
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colAge
            // 
            resources.ApplyResources(this.colAge, "colAge");
            this.colAge.FieldName = "Age";
            this.colAge.Name = "colAge";
            // 
            // colLocalCurrencyRate1
            // 
            resources.ApplyResources(this.colLocalCurrencyRate1, "colLocalCurrencyRate1");
            this.colLocalCurrencyRate1.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate1.Name = "colLocalCurrencyRate1";
            // 
            // colAmount1
            // 
            resources.ApplyResources(this.colAmount1, "colAmount1");
            this.colAmount1.FieldName = "Amount";
            this.colAmount1.Name = "colAmount1";
            // 
            // colLocalAmount1
            // 
            resources.ApplyResources(this.colLocalAmount1, "colLocalAmount1");
            this.colLocalAmount1.FieldName = "LocalAmount";
            this.colLocalAmount1.Name = "colLocalAmount1";
            // 
            // colBalanceCF1
            // 
            resources.ApplyResources(this.colBalanceCF1, "colBalanceCF1");
            this.colBalanceCF1.FieldName = "BalanceCF";
            this.colBalanceCF1.Name = "colBalanceCF1";
            // 
            // colLocalBalanceCF1
            // 
            resources.ApplyResources(this.colLocalBalanceCF1, "colLocalBalanceCF1");
            this.colLocalBalanceCF1.FieldName = "LocalBalanceCF";
            this.colLocalBalanceCF1.Name = "colLocalBalanceCF1";
            // 
            // colGainLossAmount1
            // 
            resources.ApplyResources(this.colGainLossAmount1, "colGainLossAmount1");
            this.colGainLossAmount1.FieldName = "GainLossAmount";
            this.colGainLossAmount1.Name = "colGainLossAmount1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvBalance;
            gridLevelNode2.LevelTemplate = this.gvDetail;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvSummary;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSummary,
            this.gvDetail,
            this.gridView1,
            this.gvBalance});
            // 
            // gvSummary
            // 
            this.gvSummary.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButton.BackColor")));
            this.gvSummary.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButton.BorderColor")));
            this.gvSummary.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButton.ForeColor")));
            this.gvSummary.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvSummary.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvSummary.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvSummary.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvSummary.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvSummary.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvSummary.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvSummary.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvSummary.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvSummary.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Empty.BackColor")));
            this.gvSummary.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Empty.BackColor2")));
            this.gvSummary.Appearance.Empty.Options.UseBackColor = true;
            this.gvSummary.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.EvenRow.BackColor")));
            this.gvSummary.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.EvenRow.BorderColor")));
            this.gvSummary.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.EvenRow.ForeColor")));
            this.gvSummary.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterCloseButton.BackColor")));
            this.gvSummary.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterCloseButton.BorderColor")));
            this.gvSummary.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterCloseButton.ForeColor")));
            this.gvSummary.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvSummary.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvSummary.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvSummary.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterPanel.BackColor")));
            this.gvSummary.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterPanel.BackColor2")));
            this.gvSummary.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterPanel.ForeColor")));
            this.gvSummary.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FixedLine.BackColor")));
            this.gvSummary.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvSummary.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedCell.BackColor")));
            this.gvSummary.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedCell.ForeColor")));
            this.gvSummary.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvSummary.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvSummary.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedRow.BackColor")));
            this.gvSummary.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedRow.BorderColor")));
            this.gvSummary.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedRow.ForeColor")));
            this.gvSummary.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FooterPanel.BackColor")));
            this.gvSummary.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FooterPanel.BorderColor")));
            this.gvSummary.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FooterPanel.ForeColor")));
            this.gvSummary.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvSummary.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupButton.BackColor")));
            this.gvSummary.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupButton.BorderColor")));
            this.gvSummary.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvSummary.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupFooter.BackColor")));
            this.gvSummary.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupFooter.BorderColor")));
            this.gvSummary.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupFooter.ForeColor")));
            this.gvSummary.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvSummary.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvSummary.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupPanel.BackColor")));
            this.gvSummary.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupPanel.BackColor2")));
            this.gvSummary.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupPanel.ForeColor")));
            this.gvSummary.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupRow.BackColor")));
            this.gvSummary.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupRow.BorderColor")));
            this.gvSummary.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupRow.ForeColor")));
            this.gvSummary.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HeaderPanel.BackColor")));
            this.gvSummary.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HeaderPanel.BorderColor")));
            this.gvSummary.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HeaderPanel.ForeColor")));
            this.gvSummary.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvSummary.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HideSelectionRow.BackColor")));
            this.gvSummary.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HideSelectionRow.BorderColor")));
            this.gvSummary.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HideSelectionRow.ForeColor")));
            this.gvSummary.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HorzLine.BackColor")));
            this.gvSummary.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvSummary.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.OddRow.BackColor")));
            this.gvSummary.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.OddRow.BorderColor")));
            this.gvSummary.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.OddRow.ForeColor")));
            this.gvSummary.Appearance.OddRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.OddRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvSummary.Appearance.Preview.Font")));
            this.gvSummary.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Preview.ForeColor")));
            this.gvSummary.Appearance.Preview.Options.UseFont = true;
            this.gvSummary.Appearance.Preview.Options.UseForeColor = true;
            this.gvSummary.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Row.BackColor")));
            this.gvSummary.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Row.ForeColor")));
            this.gvSummary.Appearance.Row.Options.UseBackColor = true;
            this.gvSummary.Appearance.Row.Options.UseForeColor = true;
            this.gvSummary.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.RowSeparator.BackColor")));
            this.gvSummary.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.RowSeparator.BackColor2")));
            this.gvSummary.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvSummary.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.SelectedRow.BackColor")));
            this.gvSummary.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.SelectedRow.ForeColor")));
            this.gvSummary.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.TopNewRow.BackColor")));
            this.gvSummary.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.VertLine.BackColor")));
            this.gvSummary.Appearance.VertLine.Options.UseBackColor = true;
            this.gvSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode,
            this.colCompanyName,
            this.colCreditorAgent,
            this.colCreditorType,
            this.colPhone1,
            this.colDesc2,
            this.colRegisterNo,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colAreaCode,
            this.colDisplayTerm0,
            this.colCreditLimit,
            this.colOverdueLimit,
            this.colCurrencyCode,
            this.colLocalCurrencyCode,
            this.colCurrencySymbol,
            this.colLocalCurrencySymbol,
            this.colIsGroupCompany,
            this.colLocalCurrencyRate,
            this.colBalanceBFGainLoss,
            this.colBalanceBF,
            this.colLocalBalanceBF,
            this.colCurrentBalance,
            this.colLocalCurrentBalance,
            this.colBalanceCF,
            this.colLocalBalanceCF,
            this.colCurrentBalanceGainLoss,
            this.colAttention});
            this.gvSummary.GridControl = this.gctrReport;
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSummary.OptionsBehavior.Editable = false;
            this.gvSummary.OptionsDetail.AllowZoomDetail = false;
            this.gvSummary.OptionsDetail.ShowDetailTabs = false;
            this.gvSummary.OptionsPrint.ExpandAllDetails = true;
            this.gvSummary.OptionsPrint.PrintDetails = true;
            this.gvSummary.OptionsView.EnableAppearanceEvenRow = true;
            this.gvSummary.OptionsView.EnableAppearanceOddRow = true;
            this.gvSummary.OptionsView.ShowFooter = true;
            this.gvSummary.Layout += new System.EventHandler(this.gvReport_Layout);
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colCreditorAgent
            // 
            resources.ApplyResources(this.colCreditorAgent, "colCreditorAgent");
            this.colCreditorAgent.FieldName = "PurchaseAgent";
            this.colCreditorAgent.Name = "colCreditorAgent";
            // 
            // colCreditorType
            // 
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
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
            // colDisplayTerm0
            // 
            resources.ApplyResources(this.colDisplayTerm0, "colDisplayTerm0");
            this.colDisplayTerm0.FieldName = "DisplayTerm";
            this.colDisplayTerm0.Name = "colDisplayTerm0";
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
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colLocalCurrencyCode
            // 
            resources.ApplyResources(this.colLocalCurrencyCode, "colLocalCurrencyCode");
            this.colLocalCurrencyCode.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode.Name = "colLocalCurrencyCode";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colLocalCurrencySymbol
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol, "colLocalCurrencySymbol");
            this.colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // colLocalCurrencyRate
            // 
            resources.ApplyResources(this.colLocalCurrencyRate, "colLocalCurrencyRate");
            this.colLocalCurrencyRate.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate.Name = "colLocalCurrencyRate";
            // 
            // colBalanceBFGainLoss
            // 
            resources.ApplyResources(this.colBalanceBFGainLoss, "colBalanceBFGainLoss");
            this.colBalanceBFGainLoss.FieldName = "TotalBFGainLoss";
            this.colBalanceBFGainLoss.Name = "colBalanceBFGainLoss";
            // 
            // colBalanceBF
            // 
            resources.ApplyResources(this.colBalanceBF, "colBalanceBF");
            this.colBalanceBF.FieldName = "BalanceBF";
            this.colBalanceBF.Name = "colBalanceBF";
            // 
            // colLocalBalanceBF
            // 
            resources.ApplyResources(this.colLocalBalanceBF, "colLocalBalanceBF");
            this.colLocalBalanceBF.FieldName = "LocalBalanceBF";
            this.colLocalBalanceBF.Name = "colLocalBalanceBF";
            // 
            // colCurrentBalance
            // 
            resources.ApplyResources(this.colCurrentBalance, "colCurrentBalance");
            this.colCurrentBalance.FieldName = "CurrentBalance";
            this.colCurrentBalance.Name = "colCurrentBalance";
            // 
            // colLocalCurrentBalance
            // 
            resources.ApplyResources(this.colLocalCurrentBalance, "colLocalCurrentBalance");
            this.colLocalCurrentBalance.FieldName = "LocalCurrentBalance";
            this.colLocalCurrentBalance.Name = "colLocalCurrentBalance";
            // 
            // colBalanceCF
            // 
            resources.ApplyResources(this.colBalanceCF, "colBalanceCF");
            this.colBalanceCF.FieldName = "BalanceCF";
            this.colBalanceCF.Name = "colBalanceCF";
            // 
            // colLocalBalanceCF
            // 
            resources.ApplyResources(this.colLocalBalanceCF, "colLocalBalanceCF");
            this.colLocalBalanceCF.FieldName = "LocalBalanceCF";
            this.colLocalBalanceCF.Name = "colLocalBalanceCF";
            // 
            // colCurrentBalanceGainLoss
            // 
            resources.ApplyResources(this.colCurrentBalanceGainLoss, "colCurrentBalanceGainLoss");
            this.colCurrentBalanceGainLoss.FieldName = "TotalCurrentBalanceGainLoss";
            this.colCurrentBalanceGainLoss.Name = "colCurrentBalanceGainLoss";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // gvDetail
            // 
            this.gvDetail.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor")));
            this.gvDetail.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor2")));
            this.gvDetail.Appearance.Empty.Options.UseBackColor = true;
            this.gvDetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BackColor")));
            this.gvDetail.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BorderColor")));
            this.gvDetail.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.ForeColor")));
            this.gvDetail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor")));
            this.gvDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor")));
            this.gvDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor")));
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor")));
            this.gvDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2")));
            this.gvDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor")));
            this.gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FixedLine.BackColor")));
            this.gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor")));
            this.gvDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor")));
            this.gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor")));
            this.gvDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor")));
            this.gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor")));
            this.gvDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor")));
            this.gvDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor")));
            this.gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BackColor")));
            this.gvDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor")));
            this.gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor")));
            this.gvDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor")));
            this.gvDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor")));
            this.gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor")));
            this.gvDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2")));
            this.gvDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor")));
            this.gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BackColor")));
            this.gvDetail.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BorderColor")));
            this.gvDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor")));
            this.gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor")));
            this.gvDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor")));
            this.gvDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor")));
            this.gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor")));
            this.gvDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BackColor")));
            this.gvDetail.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BorderColor")));
            this.gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvDetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BackColor")));
            this.gvDetail.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BorderColor")));
            this.gvDetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.ForeColor")));
            this.gvDetail.Appearance.OddRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.OddRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.BackColor")));
            this.gvDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Preview.Font")));
            this.gvDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.ForeColor")));
            this.gvDetail.Appearance.Preview.Options.UseBackColor = true;
            this.gvDetail.Appearance.Preview.Options.UseFont = true;
            this.gvDetail.Appearance.Preview.Options.UseForeColor = true;
            this.gvDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.BackColor")));
            this.gvDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.ForeColor")));
            this.gvDetail.Appearance.Row.Options.UseBackColor = true;
            this.gvDetail.Appearance.Row.Options.UseForeColor = true;
            this.gvDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor")));
            this.gvDetail.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2")));
            this.gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor")));
            this.gvDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor")));
            this.gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor")));
            this.gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BackColor")));
            this.gvDetail.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BorderColor")));
            this.gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocKey2,
            this.colDocNo2,
            this.colSupplierDocNo2,
            this.colCreditorCode2,
            this.colDescription2,
            this.colDocDate2,
            this.colOrgDocDate2,
            this.colDocType2,
            this.colKnockOffDocKey,
            this.colKnockOffDocType,
            this.colCurrencyCode2,
            this.colLocalCurrencyCode2,
            this.colCurrencySymbol2,
            this.colLocalCurrencySymbol2,
            this.colLocalCurrencyRate2,
            this.colAmount2,
            this.colLocalAmount2});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsDetail.ShowDetailTabs = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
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
            // colSupplierDocNo2
            // 
            resources.ApplyResources(this.colSupplierDocNo2, "colSupplierDocNo2");
            this.colSupplierDocNo2.FieldName = "SupplierDocNo";
            this.colSupplierDocNo2.Name = "colSupplierDocNo2";
            // 
            // colCreditorCode2
            // 
            resources.ApplyResources(this.colCreditorCode2, "colCreditorCode2");
            this.colCreditorCode2.FieldName = "CreditorCode";
            this.colCreditorCode2.Name = "colCreditorCode2";
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colOrgDocDate2
            // 
            resources.ApplyResources(this.colOrgDocDate2, "colOrgDocDate2");
            this.colOrgDocDate2.FieldName = "DocDate2";
            this.colOrgDocDate2.Name = "colOrgDocDate2";
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colKnockOffDocKey
            // 
            resources.ApplyResources(this.colKnockOffDocKey, "colKnockOffDocKey");
            this.colKnockOffDocKey.FieldName = "KnockOffDocKey";
            this.colKnockOffDocKey.Name = "colKnockOffDocKey";
            // 
            // colKnockOffDocType
            // 
            resources.ApplyResources(this.colKnockOffDocType, "colKnockOffDocType");
            this.colKnockOffDocType.FieldName = "KnockOffDocType";
            this.colKnockOffDocType.Name = "colKnockOffDocType";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colLocalCurrencyCode2
            // 
            resources.ApplyResources(this.colLocalCurrencyCode2, "colLocalCurrencyCode2");
            this.colLocalCurrencyCode2.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode2.Name = "colLocalCurrencyCode2";
            // 
            // colCurrencySymbol2
            // 
            resources.ApplyResources(this.colCurrencySymbol2, "colCurrencySymbol2");
            this.colCurrencySymbol2.FieldName = "CurrencySymbol";
            this.colCurrencySymbol2.Name = "colCurrencySymbol2";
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
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView1.GridControl = this.gctrReport;
            this.gridView1.Name = "gridView1";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "DocNo";
            this.gridColumn1.Name = "gridColumn1";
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
            this.gbReport.Controls.Add(this.cbGroupBy);
            this.gbReport.Controls.Add(this.lblGroupBy);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.cbDetailSorting);
            this.gbReport.Controls.Add(this.cbSortBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.label7);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblGroupBy
            // 
            resources.ApplyResources(this.lblGroupBy, "lblGroupBy");
            this.lblGroupBy.Name = "lblGroupBy";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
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
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtUseDocDate2);
            this.gbOther.Controls.Add(this.pnOtherBottom);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtUseDocDate2
            // 
            resources.ApplyResources(this.chkedtUseDocDate2, "chkedtUseDocDate2");
            this.chkedtUseDocDate2.Name = "chkedtUseDocDate2";
            this.chkedtUseDocDate2.Properties.Caption = resources.GetString("chkedtUseDocDate2.Properties.Caption");
            // 
            // pnOtherBottom
            // 
            this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOtherBottom.Controls.Add(this.chkedtCreditorCurrency);
            this.pnOtherBottom.Controls.Add(this.chkedtLocalCurrencyByDoc);
            this.pnOtherBottom.Controls.Add(this.chkedtLocalCurrencyByUserDefine);
            this.pnOtherBottom.Controls.Add(this.ucLocalCurrency1);
            resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
            this.pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtCreditorCurrency
            // 
            resources.ApplyResources(this.chkedtCreditorCurrency, "chkedtCreditorCurrency");
            this.chkedtCreditorCurrency.Name = "chkedtCreditorCurrency";
            this.chkedtCreditorCurrency.Properties.Caption = resources.GetString("chkedtCreditorCurrency.Properties.Caption");
            this.chkedtCreditorCurrency.Properties.RadioGroupIndex = 0;
            this.chkedtCreditorCurrency.TabStop = false;
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // chkedtLocalCurrencyByUserDefine
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUserDefine, "chkedtLocalCurrencyByUserDefine");
            this.chkedtLocalCurrencyByUserDefine.Name = "chkedtLocalCurrencyByUserDefine";
            this.chkedtLocalCurrencyByUserDefine.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUserDefine.Properties.Caption");
            this.chkedtLocalCurrencyByUserDefine.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUserDefine.TabStop = false;
            this.chkedtLocalCurrencyByUserDefine.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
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
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.label8);
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucCreditorSelector1);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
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
            this.tabResult.Controls.Add(this.gctrReport);
            this.tabResult.Name = "tabResult";
            resources.ApplyResources(this.tabResult, "tabResult");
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
            this.barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDocument_ItemClick);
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
            this.barButtonItem5,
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnSwitchOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 6;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 7;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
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
            // panelMiddle
            // 
            this.panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMiddle.Controls.Add(this.tabControl1);
            this.panelMiddle.Controls.Add(this.panelBottom);
            this.panelMiddle.Controls.Add(this.pnBasicCriteria);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnPrint);
            this.panelBottom.Controls.Add(this.sbtnPreview);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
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
            this.pnBasicCriteria.Controls.Add(this.groupControl2);
            this.pnBasicCriteria.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.pnBasicCriteria, "pnBasicCriteria");
            this.pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(this.sbtnMoreOptions, "sbtnMoreOptions");
            this.sbtnMoreOptions.Name = "sbtnMoreOptions";
            this.sbtnMoreOptions.Click += new System.EventHandler(this.sbtnMoreOptions_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.cbGroupBy2);
            this.groupControl2.Controls.Add(this.label10);
            this.groupControl2.Controls.Add(this.chkedtShowCriteria2);
            this.groupControl2.Controls.Add(this.cbDetailSorting2);
            this.groupControl2.Controls.Add(this.cbSortBy2);
            this.groupControl2.Controls.Add(this.label11);
            this.groupControl2.Controls.Add(this.label14);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // cbGroupBy2
            // 
            resources.ApplyResources(this.cbGroupBy2, "cbGroupBy2");
            this.cbGroupBy2.Name = "cbGroupBy2";
            this.cbGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy2.Properties.Buttons"))))});
            this.cbGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // cbDetailSorting2
            // 
            resources.ApplyResources(this.cbDetailSorting2, "cbDetailSorting2");
            this.cbDetailSorting2.Name = "cbDetailSorting2";
            this.cbDetailSorting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting2.Properties.Buttons"))))});
            this.cbDetailSorting2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting2.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting_SelectedIndexChanged);
            // 
            // cbSortBy2
            // 
            resources.ApplyResources(this.cbSortBy2, "cbSortBy2");
            this.cbSortBy2.Name = "cbSortBy2";
            this.cbSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy2.Properties.Buttons"))))});
            this.cbSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy2.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dateEditTo2);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.ucCreditorSelector2);
            this.groupControl1.Controls.Add(this.label12);
            this.groupControl1.Controls.Add(this.label13);
            this.groupControl1.Controls.Add(this.dateEditFrom2);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(this.dateEditTo2, "dateEditTo2");
            this.dateEditTo2.Name = "dateEditTo2";
            this.dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons"))))});
            this.dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucCreditorSelector2
            // 
            resources.ApplyResources(this.ucCreditorSelector2, "ucCreditorSelector2");
            this.ucCreditorSelector2.Name = "ucCreditorSelector2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(this.dateEditFrom2, "dateEditFrom2");
            this.dateEditFrom2.Name = "dateEditFrom2";
            this.dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Creditor_Balance_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormCreditorBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.pnAdvancedCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormCreditorBalance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormCreditorBalance_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCreditorBalance_FormClosed);
            this.Load += new System.EventHandler(this.FormCreditorBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCreditorBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).EndInit();
            this.pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDocDate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
            this.pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            this.tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).EndInit();
            this.pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Disposes the designer components when disposing, then hands off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
