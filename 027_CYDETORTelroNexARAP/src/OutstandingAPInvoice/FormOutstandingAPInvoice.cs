/*
 * Builds the outstanding A/P invoice inquiry window, which edits the criteria object held by an
 * OutstandingAPInvoiceHelper and shows results in several DevExpress grid views. The constructor
 * runs in a fixed order: it sets up the designer controls, fills the option combos from localized
 * enums and creates the helper. It then copies the helper's Criteria into the controls through
 * InitializeUserControls and InitializeSettings and registers field formats. The AdvancedOptions
 * flag in the criteria decides which of two criteria panels is shown. Controls whose names end in
 * 2 duplicate the option controls for the other panel and are loaded from the same criteria
 * fields. The remaining handlers toggle the visible criteria panel, enable the toggle button from
 * the grouping choice and grid state, and keep the sub-company check tied to the group-company
 * check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Service;
using CYDETOR.TelroNex.Inquiry.UserControls;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Data;
using System.IO;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.XtraUtils;
using System.Text;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    public partial class FormOutstandingAPInvoice : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database settings passed to the constructor; the selectors, the helper, the grid layouts
        /// and the activity log all receive this same value.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Owner of the report Criteria; the form reads its flags and filters to set up the
        /// controls, so it must exist before InitializeUserControls and InitializeSettings run.
        /// </summary>
        private OutstandingAPInvoiceHelper myFormHelper = null;
        /// <summary>
        /// Created in the constructor and initialised once for each of the six grid views.
        /// </summary>
        private MouseDownHelper myMouseDownHelper = null;
        /// <summary>
        /// Script object created in the constructor under the name "OutstandingAPInvoiceReport".
        /// </summary>
        private ScriptObject myScriptObject = null;
        /// <summary>
        /// Per-database user authentication; it supplies the login user ID for the activity log and
        /// the access rights whose changes call RefreshDesignReport again.
        /// </summary>
        private UserAuthentication myUserAuthentication = null;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls. A name with a 2 suffix pairs with an unsuffixed control of
        /// the same kind, such as cbSortBy and cbSortBy2 or dateEditReportDate and
        /// dateEditReportDate2, and the constructor and InitializeSettings load each pair from one
        /// value.
        /// </summary>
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
        /// <summary>
        /// The due type combos list the OutstandingInvoiceDueType values, and the item position
        /// must equal the enum value because InitializeSettings selects by casting that value to
        /// int.
        /// </summary>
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
        /// <summary>
        /// gctrMaster hosts gvMaster, the view that ToggleGridButtons checks when the group index
        /// is 0.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrMaster;
        /// <summary>
        /// ToggleGridButtons checks this control's DataSource for the creditor view (group index 1)
        /// and the agent view (any other index).
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrMasterDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterAgent;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterCreditor;
        /// <summary>
        /// The PDC payment and refund views get the detail-view row styling in the constructor,
        /// like gvDetail.
        /// </summary>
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

        /// <summary>
        /// The setup order matters: the combos must hold their items before InitializeSettings
        /// selects by index, and the helper must exist before anything reads Criteria.
        /// </summary>
        public FormOutstandingAPInvoice(DBSetting dbSetting)
        {
            // AfterInitializeComponent runs right after the designer setup, before any option list
            // is filled.
            InitializeComponent();
            this.AfterInitializeComponent();
            // Uses the dbSetting parameter directly because myDBSetting is not assigned until
            // further down.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "OutstandingAPInvoiceReport");

            // Each pair of combos gets the same localized enum list, so both panels offer
            // identical choices. The casts to int in InitializeSettings depend on this item order.
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceGroupOption)));
            cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceGroupOption)));

            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceSortOption)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingAPInvoiceSortOption)));

            cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));
            cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));

            cbDueType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));
            cbDueType2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myFormHelper = OutstandingAPInvoiceHelper.Create(this.myDBSetting);

            // Runs before InitializeSettings loads the saved check states, so at this point it
            // works from the designer defaults of the group-company check.
            this.EnableRelatedControl();

            // DateTime.Now.Date drops the time part, so both report date editors start at midnight
            // today.
            this.dateEditReportDate.DateTime = DateTime.Now.Date;
            this.dateEditReportDate2.DateTime = DateTime.Now.Date;

            // Starts disabled; RefreshDesignReport is called later in this constructor and again
            // on each access-right notification.
            barBtnDesignReport.Enabled = false;

            // All three read the helper's Criteria, so they must follow its creation above.
            this.InitializeUserControls();
            this.InitializeSettings();
            this.InitializeFormControl();
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.SetDetailSortVisibility();
            }
            else
            {
                this.SetDetailSortVisibilityAdvanced();
            }
            // Each of the six grid views gets a CustomizeGridLayout tied to this form's Name; the
            // instances are not kept in fields.
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvMasterCreditor);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvMasterAgent);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvDetail);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvMaster);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvPDCPayment);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvPDCRefund);

            // Master-level views use the plain even/odd styling, while the nested views (gvDetail
            // and both PDC views) use the detail-view variant.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMasterCreditor);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMasterAgent);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCRefund);

            // One MouseDownHelper instance serves all six views; the calls that follow also make a
            // right-click select the row in each view.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
            myMouseDownHelper.Init(gvDetail);
            myMouseDownHelper.Init(gvMasterAgent);
            myMouseDownHelper.Init(gvMasterCreditor);
            myMouseDownHelper.Init(gvPDCPayment);
            myMouseDownHelper.Init(gvPDCRefund);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMasterAgent);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMasterCreditor);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCRefund);
            // Applied to the form's Controls collection after InitializeComponent has created the
            // date editors.
            XtraEditors.SetValidSqlServerDateRange(this.Controls);

            // Called once now for the starting state, then registered with this form as the
            // listener's owner so that access-right changes call it again.
            this.RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            // Calls a group-by selection handler directly with EventArgs.Empty so the form matches
            // the group option loaded from the criteria. AdvancedOptions decides whether the
            // cbGroupBy2 handler or the cbGroupBy handler runs.
            if (!this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.cbGroupBy2_SelectedIndexChanged(this.cbGroupBy2, EventArgs.Empty);
            }
            else
            {
                this.cbGroupBy_SelectedIndexChanged(this.cbGroupBy, EventArgs.Empty);
            }
            // Links the header panel to the help page for this report.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Outstanding_A_P_Invoice_Report.htm");

            // Records that the window was opened, using a localized message built from the login
            // user ID; the empty strings and zeros fill the other log arguments.
            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedOutstandingAPInvoiceWindow, this.myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows the criteria panel that matches AdvancedOptions and sets the bar button caption to
        /// offer the other mode. It then binds each filter selector to its filter object in the
        /// helper's Criteria, and both creditor selectors are given the same
        /// Criteria.CreditorFilter.
        /// </summary>
        private void InitializeUserControls()
        {
            if (!this.myFormHelper.Criteria.AdvancedOptions)
            {
                // In basic mode the caption offers the switch to advanced options, and only the
                // basic panel is visible.
                this.barbtnAdvancedOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                this.pnAdvancedCriteria.Visible = false;
                this.pnBasicCriteria.Visible = true;
            }
            else
            {
                // In advanced mode the caption offers the switch back to basic options, and only
                // the advanced panel is visible.
                this.barbtnAdvancedOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                this.pnAdvancedCriteria.Visible = true;
                this.pnBasicCriteria.Visible = false;
            }
            ucCreditorSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorFilter, true, false);
            ucCreditorSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorFilter, true, false);
            ucPurchaseAgentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorTypeFilter);
            ucLocalCurrency1.Initialize(this.myDBSetting, false);
        }

        /// <summary>
        /// Copies the saved criteria into the controls and loads each suffixed and unsuffixed pair
        /// from the same field. A combo index is the enum value cast to int: a GroupBy value of 1
        /// selects the second item listed by Localizer.GetEnumStrings. This depends on the combos
        /// having been filled in the constructor.
        /// </summary>
        private void InitializeSettings()
        {
            this.cbSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
            this.cbDetailSorting.SelectedIndex = (int)this.myFormHelper.Criteria.DetailSortBy;
            this.cbGroupBy.SelectedIndex = (int)this.myFormHelper.Criteria.GroupBy;
            this.cbDueType.SelectedIndex = (int)this.myFormHelper.Criteria.DueType;
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;

            this.cbSortBy2.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
            this.cbDetailSorting2.SelectedIndex = (int)this.myFormHelper.Criteria.DetailSortBy;
            this.cbGroupBy2.SelectedIndex = (int)this.myFormHelper.Criteria.GroupBy;
            this.cbDueType2.SelectedIndex = (int)this.myFormHelper.Criteria.DueType;
            this.chkedtShowCriteria2.Checked = this.myFormHelper.Criteria.ShowCriteria;

            // The two local-currency checks are set as opposites. Only PrintInLocalCurrencyByDoc
            // checks the by-document box, and any other MultiCurrency value checks the by-user
            // box.
            if (this.myFormHelper.Criteria.MultiCurrency == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.PrintInLocalCurrencyByDoc)
            {
                this.chkedtLocalCurrencyByDoc.Checked = true;
                this.chkedtLocalCurrencyByUser.Checked = false;
            }
            else
            {
                this.chkedtLocalCurrencyByDoc.Checked = false;
                this.chkedtLocalCurrencyByUser.Checked = true;
            }

            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtIncludePDC.Checked = myFormHelper.Criteria.IncludePDCheque;

            // 如果沒有 Multi Currency，則不要讓使用者選擇貨幣
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                // Besides changing the controls, this writes to the criteria itself. It resets the
                // currency filter to All and forces the by-user local currency option, overriding
                // the MultiCurrency value loaded above.
                this.myFormHelper.Criteria.CurrencyFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.All;
                this.chkedtLocalCurrencyByDoc.Checked = false;
                this.chkedtLocalCurrencyByUser.Checked = true;
            }

            // Placed after the module check, so the local currency picker is visible only when the
            // final state has the by-user option checked.
            this.ucLocalCurrency1.Visible = this.chkedtLocalCurrencyByUser.Checked;

        }

        /// <summary>
        /// Registers field names with a display format (Currency, Date or DateTime2), then applies
        /// them with InitControls. All the AddField calls come before InitControls, which is given
        /// the whole form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
            util.AddField("Amount", "Currency");
            util.AddField("LocalAmount", "Currency");
            util.AddField("LocalAmountAfterGL", "Currency");
            util.AddField("CreditLimit", "Currency");
            util.AddField("OverdueLimit", "Currency");
            util.AddField("ExpiryDate", "Date");

            util.AddField("DocDate", "Date");
            util.AddField("DueDate", "Date");
            util.AddField("Outstanding", "Currency");
            util.AddField("LocalOutstanding", "Currency");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("CreatedTimeStamp", "DateTime2");
            util.AddField("LastModified", "DateTime2");

            util.InitControls(this);
        }
        /// <summary>
        /// Shows or hides the criteria panel of the current mode and sets the button text to the
        /// action the next click would take. For example, in advanced mode with the advanced panel
        /// visible, a click hides it and the text becomes the localized Show Options string.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            
            // Only the panel of the active mode is toggled; the other panel keeps its visibility.
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.pnAdvancedCriteria.Visible = !this.pnAdvancedCriteria.Visible;
                if (this.pnAdvancedCriteria.Visible)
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
                // In basic mode the same toggle applies to pnBasicCriteria, with the same pair of
                // button texts.
                this.pnBasicCriteria.Visible = !this.pnBasicCriteria.Visible;
                if (this.pnBasicCriteria.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
            
        }
        /// <summary>
        /// Enables sbtnToggleOptions from the grouping chosen in cbGroupBy. Index 0 checks gvMaster
        /// against gctrMaster, index 1 checks gvMasterCreditor and any other index checks
        /// gvMasterAgent, both against gctrMasterDetail. The button is enabled only when the chosen
        /// view shows its group panel and its grid has a data source, so it stays disabled while
        /// that DataSource is null.
        /// </summary>
        private void ToggleGridButtons()
        {
            if (cbGroupBy.SelectedIndex == 0)
            {
                this.sbtnToggleOptions.Enabled = this.gvMaster.OptionsView.ShowGroupPanel && this.gctrMaster.DataSource != null;
            }
            else if (cbGroupBy.SelectedIndex == 1)
            {
                this.sbtnToggleOptions.Enabled = this.gvMasterCreditor.OptionsView.ShowGroupPanel && this.gctrMasterDetail.DataSource != null;
            }
            else
            {
                this.sbtnToggleOptions.Enabled = this.gvMasterAgent.OptionsView.ShowGroupPanel && this.gctrMasterDetail.DataSource != null;
            }
        }

        /// <summary>
        /// Applies the sub-company rule again each time the group-company check changes.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableRelatedControl();
        }
        /// <summary>
        /// The sub-company check is usable only while the group-company check is both checked and
        /// enabled. Otherwise it is unchecked as well as disabled, so a sub-company choice never
        /// stays on without group company. For example, unchecking group company also clears a
        /// checked sub-company box.
        /// </summary>
        private void EnableRelatedControl()
        {
            if (this.chkedtShowGroupCompany.Checked && this.chkedtShowGroupCompany.Enabled)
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
        /// Runs the same sub-company rule as the group-company handler and changes no currency
        /// setting itself.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableRelatedControl();
        }
    }
}
