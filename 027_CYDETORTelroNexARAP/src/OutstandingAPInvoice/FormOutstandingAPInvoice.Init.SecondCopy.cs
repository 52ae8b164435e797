/*
 * Builds and prepares the criteria and result screen of the outstanding AP invoice report. The
 * constructor reads saved criteria from an OutstandingAPInvoiceHelper and pushes them into paired
 * controls, such as cbGroupBy and cbGroupBy2 or dateEditReportDate and dateEditReportDate2, so
 * both criteria panels start from the same values. The basic and advanced panels are shown one at
 * a time according to Criteria.AdvancedOptions, and that flag also picks which group-by handler
 * runs at the end of construction. The six grid views all get the same layout, row-colour, mouse
 * and right-click setup. Combo items must be filled before InitializeSettings, because it selects
 * items by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP;
using DevExpress.XtraGrid.Banded;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    [SingleInstanceThreadForm]
    public partial class FormOutstandingAPInvoice : DevExpress.XtraEditors.XtraForm
    {
        #region Private Fields

        /// <summary>
        /// Connection settings passed to the helper, selectors, layout savers, licence check and
        /// activity log; it is assigned in the constructor before any of those uses.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria object that this form reads its initial values from and whose filters
        /// the selectors are bound to.
        /// </summary>
        private OutstandingAPInvoiceHelper myFormHelper;
        /// <summary>
        /// Script object created for the "OutstandingAPInvoiceReport" name at construction time.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Gives the login user ID for the activity log entry and the access-right source that
        /// re-triggers RefreshDesignReport.
        /// </summary>
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// One shared instance is initialised for every grid view on the form, not one per view.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector2;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedOptions;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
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
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.PanelControl pnFilterBottom;
        private DevExpress.XtraEditors.PanelControl pnFilterMiddle;
        private DevExpress.XtraEditors.PanelControl pnFilterTop;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAge;
        private DevExpress.XtraGrid.Columns.GridColumn colAge4;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount4;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention4;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo7;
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
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode6;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode7;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorPurchaseAgent2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorPurchaseAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorType2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorType4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode6;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode7;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol6;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol7;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc3;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription3;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm2;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate7;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo7;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType4;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupCreditorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupCreditorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified2;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID2;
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
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt6;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt7;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone14;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent2;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent6;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent7;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colTerm4;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL2;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL4;
        private DevExpress.XtraGrid.GridControl gctrMaster;
        private DevExpress.XtraGrid.GridControl gctrMasterDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterAgent;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterCreditor;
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
        private System.Windows.Forms.Label label11;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds the form with dbSetting; each step below depends on the designer controls created
        /// by InitializeComponent.
        /// </summary>
        public FormOutstandingAPInvoice(DBSetting dbSetting)
        {
            this.InitializeComponent();
            // Runs right after the designer code so its adjustments apply to fully created
            // controls.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "OutstandingAPInvoiceReport");

            // Items come from localized enum strings, so an item's position must equal the enum's
            // integer value; InitializeSettings relies on that when it casts Criteria.GroupBy to
            // an index. For example, a GroupBy value of 1 selects the second item.
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceGroupOption)));
            cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceGroupOption)));

            // Both sort combos get the same list so the basic and advanced copies stay
            // index-compatible.
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceSortOption)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceSortOption)));
            
            // Detail sorting uses a separate enum, OutstandingInvoiceDetailSortOption, with the
            // same index-equals-value rule.
            cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));
            cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));

            // Due type lists are filled the same way for both panels before InitializeSettings
            // selects an index in them.
            cbDueType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));
            cbDueType2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));  
          
            // Stored here, after the combos are filled and before the helper and selectors that
            // need it are created.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // Criteria is available from this point on; InitializeUserControls, InitializeSettings
            // and the mode checks below all read it.
            myFormHelper = OutstandingAPInvoiceHelper.Create(myDBSetting);
            // Applies the sub company enable rule to the designer's initial checkbox states before
            // any saved values are loaded.
            EnableRelatedControl();

            // Uses DateTime.Now.Date so the report date carries no time part; both date editors
            // get the same default.
            dateEditReportDate.DateTime = DateTime.Now.Date;
            dateEditReportDate2.DateTime = DateTime.Now.Date;
            // Starts disabled; RefreshDesignReport is called later in this constructor and again
            // whenever access rights change.
            barBtnDesignReport.Enabled = false;

            // User controls come first so the panels and selectors exist and are bound before
            // InitializeSettings writes values into the combos and checkboxes.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            if (myFormHelper.Criteria.AdvancedOptions)
                SetDetailSortVisibility();
            else
                SetDetailSortVisibilityAdvanced();
            // Each grid view gets its own layout customiser keyed by this form's Name plus the
            // view.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvMasterCreditor);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvMasterAgent);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCPayment);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCRefund);

            // Top-level views use the normal even/odd appearance, while gvDetail and the two PDC
            // views use the detail-view variant.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMasterCreditor);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMasterAgent);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCRefund);

            // Each grid view is registered with the single helper created here.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvMaster);
            myMouseDownHelper.Init(this.gvDetail);
            myMouseDownHelper.Init(this.gvMasterAgent);
            myMouseDownHelper.Init(this.gvMasterCreditor);
            myMouseDownHelper.Init(this.gvPDCPayment);
            myMouseDownHelper.Init(this.gvPDCRefund);

            // Turns on right-button row selection for all six views, the same set the mouse helper
            // handles.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMasterAgent);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMasterCreditor);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCRefund);

            // Walks all of the form's controls so every date editor is limited to the range SQL
            // Server accepts.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);
            // Called once now for the initial state, then registered as an access-right listener
            // with this form as owner, so it runs again when rights change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            // Calls the group-by handler directly with EventArgs.Empty so the grouping-dependent
            // UI is laid out once without waiting for a user change. The handler is chosen by the
            // same AdvancedOptions flag: cbGroupBy2 when it is off, cbGroupBy when it is on.
            if (!myFormHelper.Criteria.AdvancedOptions)
                cbGroupBy2_SelectedIndexChanged(cbGroupBy2, EventArgs.Empty);
            else
                cbGroupBy_SelectedIndexChanged(cbGroupBy, EventArgs.Empty);

            // Attaches the report's help topic to the header panel.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Outstanding_A_P_Invoice_Report.htm");

            // Records that the window was opened, using a localized message formatted with the
            // login user ID; the empty strings and zeros fill the remaining log fields.
            Activity.Log(myDBSetting, "", 0, 0, 
                Localizer.GetString(ARAPStringId.OpenedOutstandingAPInvoiceWindow, 
                myUserAuthentication.LoginUserID), "");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows exactly one criteria panel and labels the mode button with the other mode, then
        /// binds each selector to its filter object in Criteria.
        /// </summary>
        private void InitializeUserControls()
        {
            // In basic mode the button offers a switch to advanced, and only pnBasicCriteria is
            // visible.
            if (!myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedOptions.Caption = Localizer.GetString(
                    ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            }
            else 
            {
                // In advanced mode the panels swap: only pnAdvancedCriteria is shown, and the
                // button offers a switch back to basic.
                barbtnAdvancedOptions.Caption = Localizer.GetString(
                    ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }

            // Both creditor selectors receive the same CreditorFilter object from Criteria, with
            // the same two flags.
            ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
            ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
            // Initialised with false, separately from the Criteria filters; its visibility is set
            // later by InitializeSettings.
            ucLocalCurrency1.Initialize(myDBSetting, false);
        }

        /// <summary>
        /// Copies saved criteria into both sets of controls, then applies licence-based overrides
        /// to the currency options. SelectedIndex is taken from the enum's integer value, so this
        /// must run after the constructor has filled the combo items.
        /// </summary>
        private void InitializeSettings()
        {
            // Casting the enum value to an index assumes the item order from
            // Localizer.GetEnumStrings matches the enum values.
            cbSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            cbDetailSorting.SelectedIndex = (int)myFormHelper.Criteria.DetailSortBy;
            cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            cbDueType.SelectedIndex = (int)myFormHelper.Criteria.DueType;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;

            // The second set of controls gets identical values so switching modes shows the same
            // choices.
            cbSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            cbDetailSorting2.SelectedIndex = (int)myFormHelper.Criteria.DetailSortBy;
            cbGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            cbDueType2.SelectedIndex = (int)myFormHelper.Criteria.DueType;
            chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;

            // Keeps the two currency checkboxes mutually exclusive: ByDocumentCurrency checks the
            // by-document box, and any other method checks the by-user box.
            if (myFormHelper.Criteria.MultiCurrency == MultiCurrencyMethod.ByDocumentCurrency)
            {
                chkedtLocalCurrencyByDoc.Checked = true;
                chkedtLocalCurrencyByUser.Checked = false;
            }
            else
            {
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtLocalCurrencyByUser.Checked = true;
            }

            // The sub company value is written after group company; EnableRelatedControl is what
            // clears and disables it when group company is off.
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtIncludePDC.Checked = myFormHelper.Criteria.IncludePDCheque;

            // If the licence does not enable multi-currency, the saved currency choices are
            // overridden. The currency filter is reset to all currencies and by-user is forced on,
            // even when the saved method was ByDocumentCurrency.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                myFormHelper.Criteria.CurrencyFilter.Type = FilterType.All;
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtLocalCurrencyByUser.Checked = true;
            }

            // Evaluated after the licence override. For example, a saved ByDocumentCurrency with
            // multi-currency disabled ends with by-user checked, so ucLocalCurrency1 is visible.
            ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;

        }

        /// <summary>
        /// Registers data field names against format kinds and then applies them to the whole form
        /// in one InitControls call. The registrations must all come before InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            // Passed the form's DB setting and false; the instance is local and used only for this
            // one setup.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            // Field names are bare data field names such as "LocalOutstanding", shared by several
            // grid columns, so one entry covers every column bound to that field.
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
            // The two audit timestamp fields use "DateTime2" rather than "Date", unlike DocDate
            // and DueDate.
            formControlUtil.AddField("CreatedTimeStamp", "DateTime2");
            formControlUtil.AddField("LastModified", "DateTime2");
            // Takes the form itself, so controls and grids anywhere on it are in scope.
            formControlUtil.InitControls(this);

        }
        /// <summary>
        /// Shows or hides only the criteria panel of the current mode; the other panel's visibility
        /// is left as it is.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // The caption reflects the new state: a visible panel offers "hide", and a hidden
                // one offers "show".
                pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;
                if (pnAdvancedCriteria.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
            else
            {
                // The basic panel follows the same rule as the advanced panel above.
                pnBasicCriteria.Visible = !pnBasicCriteria.Visible;
                if (pnBasicCriteria.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
        }

        /// <summary>
        /// Enables sbtnToggleOptions from the view that matches cbGroupBy's index. Index 0 checks
        /// gvMaster with gctrMaster; index 1 checks gvMasterCreditor with gctrMasterDetail; any
        /// other index checks gvMasterAgent with gctrMasterDetail.
        /// </summary>
        void ToggleGridButtons()
        {
            // In each branch the button is enabled only when that view shows its group panel and
            // its grid has a data source. Before any inquiry has bound data, the DataSource is
            // null, so the button is disabled.
            if (cbGroupBy.SelectedIndex == 0)
                sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel &&
                    gctrMaster.DataSource != null;
            else if (cbGroupBy.SelectedIndex == 1)
                sbtnToggleOptions.Enabled = gvMasterCreditor.OptionsView.ShowGroupPanel &&
                    gctrMasterDetail.DataSource != null;
            else
                sbtnToggleOptions.Enabled = gvMasterAgent.OptionsView.ShowGroupPanel &&
                    gctrMasterDetail.DataSource != null;
        }


        /// <summary>
        /// Re-applies the sub company rule whenever the group company box changes.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnableRelatedControl();
        }

        /// <summary>
        /// The sub company option is only usable when group company is both checked and enabled. In
        /// every other case it is also unchecked, so a leftover tick cannot stay active while the
        /// box is disabled.
        /// </summary>
        private void EnableRelatedControl()
        {
            if (chkedtShowGroupCompany.Checked && chkedtShowGroupCompany.Enabled)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                // The box is unchecked before it is disabled, so the resulting value is always
                // false, never a disabled true.
                chkedtShowSubCompany.Checked = false;
                chkedtShowSubCompany.Enabled = false;
            }
        }

        /// <summary>
        /// Shares EnableRelatedControl with the group company handler, so a change here re-applies
        /// the same sub company rule.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnableRelatedControl();
        }

        #endregion
    }
}
