/*
 * Sets up the Purchase Analysis By Document window from a database setting: it loads decimal,
 * general and user settings, builds a form helper whose Criteria holds every saved filter and
 * option, and fills the group-by combos from a localized enum list. The form keeps two sets of
 * controls, an advanced panel and a basic panel. Criteria.AdvancedOptions picks which panel is
 * visible, which date pair myFromDateEdit and myToDateEdit point at, and which group combos are
 * read back into the criteria. The constructor runs the three Initialize methods in a fixed order
 * after InitializeComponent, so every control exists before settings are pushed into it.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [SingleInstanceThreadForm]
    public partial class FormPurchaseAnalysisByDocument : XtraForm
    {
        private ComboBoxEdit cboedtGroupLevel1;
        private ComboBoxEdit cboedtGroupLevel12;
        private ComboBoxEdit cboedtGroupLevel2;
        private ComboBoxEdit cboedtGroupLevel22;
        private PanelControl panCurrencyCode;
        private PanelControl panel1;
        private IContainer components = null;
        private ScriptObject myScriptObject;
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        private string myQtyFormatString;
        private string myCurrencyFormatString;
        private bool myFilterByLocation;
        /// <summary>
        /// Every localized string of PurchaseAnalysisByDocumentGroupByOption, in enum order; the
        /// level-two combos list these.
        /// </summary>
        private string[] myGroupBy2;
        /// <summary>
        /// myGroupBy2 without its first entry, so level-one index n shows the enum string at
        /// position n+1.
        /// </summary>
        private string[] myGroupBy1;
        private DBSetting myDBSetting;
        private PanelHeader panelHeader1;
        private GroupControl groupBoxFilterOptions;
        private GroupControl groupControl1;
        private SimpleButton sBtnClose;
        private SimpleButton sBtnInquiry;
        private SimpleButton sbtnMoreOptions;
        private SimpleButton sbtnToggleOptions;
        private PreviewButton previewButton;
        private PrintButton printButton;
        /// <summary>
        /// Owns the Criteria object that the Initialize methods read from and write to.
        /// </summary>
        private PurchaseAnalysisByDocumentFormHelper myFormHelper;
        private UCAreaSelector ucAreaSelector1;
        private UCCreditorSelector ucCreditorSelector1;
        private UCCreditorSelector ucCreditorSelector2;
        private UCCreditorTypeSelector ucCreditorTypeSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemSelector ucItemSelector1;
        private UCItemSelector ucItemSelector2;
        private UCItemTypeSelector ucItemTypeSelector1;
        private UCLocationSelector ucLocationSelector1;
        private UCLocationSelector ucLocationSelector2;
        private UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private Bar bar1;
        private BarButtonItem barbtnAdvancedFilter;
        private BarButtonItem barBtnDesignReport;
        private BarButtonItem barButtonItem2;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private CheckEdit chkedtIncludeEmpty1;
        private CheckEdit chkedtIncludeEmpty12;
        private CheckEdit chkedtIncludeEmpty2;
        private CheckEdit chkedtIncludeEmpty22;
        private CheckEdit chkedtShowCriteria;
        private CheckEdit chkedtShowCriteria2;
        private CheckEdit chkedtShowDescription1;
        private CheckEdit chkedtShowDescription2;
        private CheckEdit chkedtShowDetail1;
        private CheckEdit chkedtShowDetail12;
        private CheckEdit chkedtShowDetail2;
        private CheckEdit chkedtShowDetail22;
        private CheckEdit chkedtShowLocalCurrency;
        private CheckEdit chkedtShowPurchaseSummary1;
        private CheckEdit chkedtShowPurchaseSummary2;
        private CheckEdit chkIncludeCP;
        private CheckEdit chkIncludePI;
        private CheckEdit chkIncludePR;
        private DateEdit dateEditFrom;
        private DateEdit dateEditFrom2;
        private DateEdit dateEditTo;
        private DateEdit dateEditTo2;
        /// <summary>
        /// Points at dateEditFrom or dateEditFrom2, chosen by the active mode in
        /// InitializeUserControls; myToDateEdit pairs with it the same way.
        /// </summary>
        private DateEdit myFromDateEdit;
        private DateEdit myToDateEdit;
        private GroupControl groupBoxOtherOptions;
        private GroupControl groupBoxReportOptions;
        private GroupControl groupControl2;
        private GroupControl groupControl3;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lblPurchaseLocation;
        private MemoEdit memoEditCriteria;
        private PanelControl panCurrency;
        private PanelControl panel3;
        private PanelControl panelCriteria;
        private PanelControl panLocation;
        private PanelControl panStock;
        private PanelControl pnCriteriaBasic;
        private GridColumn colItemCode;
        private GridColumn TEMP;
        private GridControl gctrReport;
        private GridView gvPurchase;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;

        public FormPurchaseAnalysisByDocument(DBSetting dbSetting)
        {
            // Must run first, because every later line touches designer-created controls.
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            // Preview and print share one report type string and database setting, so both output
            // paths use the same report definition.
            this.previewButton.ReportType = "Purchase Analysis By Document";
            this.previewButton.SetDBSetting(this.myDBSetting);
            this.printButton.ReportType = "Purchase Analysis By Document";
            this.printButton.SetDBSetting(this.myDBSetting);
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myQtyFormatString = this.myDecimalSetting.GetQuantityFormatString(0);
            this.myCurrencyFormatString = this.myDecimalSetting.GetCurrencyFormatString(0);
            this.myFormHelper = new PurchaseAnalysisByDocumentFormHelper(this.myDBSetting);
            // Script object keyed by this report's name.
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "PurchaseAnalysisByDocument");
            // The default range runs from the first of the current month through today, in both
            // date pairs. For example, on the 17th the range is the 1st to the 17th of the same
            // month.
            DateTime today = DateTime.Today;
            DateTime time2 = new DateTime(today.Year, today.Month, 1);
            this.dateEditFrom.DateTime = time2;
            this.dateEditTo.DateTime = today;
            this.dateEditFrom2.DateTime = time2;
            this.dateEditTo2.DateTime = today;
            // Stays disabled until RefreshDesignReport below sets it from the user's access
            // rights.
            this.barBtnDesignReport.Enabled = false;
            this.myGroupBy2 = Localizer.GetEnumStrings(typeof(PurchaseAnalysisByDocumentGroupByOption));
            List<string> list = new List<string>();
            // Starts at 1 so the first enum string is dropped. With 8 strings, myGroupBy1 gets 7,
            // and level-one index 0 means the enum's second entry.
            for (int i = 1; i < this.myGroupBy2.Length; i++)
            {
                list.Add(this.myGroupBy2[i]);
            }
            // Sized one shorter than myGroupBy2; CopyTo then fills it exactly from the list.
            this.myGroupBy1 = new string[this.myGroupBy2.Length - 1];
            list.CopyTo(this.myGroupBy1);
            this.cboedtGroupLevel1.Properties.Items.Clear();
            this.cboedtGroupLevel2.Properties.Items.Clear();
            this.cboedtGroupLevel1.Properties.Items.AddRange(this.myGroupBy1);
            this.cboedtGroupLevel2.Properties.Items.AddRange(this.myGroupBy2);
            this.cboedtGroupLevel12.Properties.Items.Clear();
            this.cboedtGroupLevel22.Properties.Items.Clear();
            this.cboedtGroupLevel12.Properties.Items.AddRange(this.myGroupBy1);
            this.cboedtGroupLevel22.Properties.Items.AddRange(this.myGroupBy2);
            // Both item-group filter views start with the flag false.
            this.SetItemGroupFilter(false);
            this.SetItemGroupFilter2(false);
            // User controls are set up before settings, so the currency filter type is adjusted
            // before its selector receives it.
            this.InitializeUserControls();
            this.InitializeSettings();
            this.InitializeFormControl();
            // Hooks the saved grid layout to gvPurchase under this form's Name; the returned
            // object is not kept.
            new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvPurchase);
            GridViewUtils.SetEvenOddRowAppearance(this.gvPurchase);
            // Colours the first column of gvPurchase blue.
            this.gvPurchase.Columns[0].AppearanceCell.ForeColor = Color.Blue;
            // Called once now for the starting state, then again through the listener whenever
            // access rights change; the form is passed as the listener's owner.
            this.RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Purchase_Analysis_By_Document_.htm");
            // Records in the activity log that the window was opened, with the login user ID.
            Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(PurchaseAnalysisByDocumentString.OpenedPurchaseAnalysisByDocumentWindow, new object[] { this.myUserAuthentication.LoginUserID }), "");
        }

        private void InitializeFormControl()
        {
            // Runs after the user controls and settings, so it sees the controls in their final
            // starting state.
            new FormControlUtil(this.myDBSetting, false).InitControls(this);
        }

        /// <summary>
        /// Copies the stored criteria into the check boxes and combos, then derives
        /// Criteria.GroupType from the level-one selection of the active mode.
        /// </summary>
        private void InitializeSettings()
        {
            // The document-type include flags are shared by both modes, so they are set outside
            // the branch.
            this.chkIncludePI.Checked = this.myFormHelper.Criteria.IncludePI;
            this.chkIncludeCP.Checked = this.myFormHelper.Criteria.IncludeCP;
            this.chkIncludePR.Checked = this.myFormHelper.Criteria.IncludePR;
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                // The same stored numbers index different lists. GroupLevel1 = 2 selects
                // myGroupBy1[2], the enum's third string, while GroupLevel2 = 2 selects
                // myGroupBy2[2].
                this.cboedtGroupLevel1.SelectedIndex = this.myFormHelper.Criteria.GroupLevel1;
                this.cboedtGroupLevel2.SelectedIndex = this.myFormHelper.Criteria.GroupLevel2;
                this.chkedtShowPurchaseSummary1.Checked = this.myFormHelper.Criteria.showAsPurchaseSummary;
                this.chkedtShowDescription1.Checked = this.myFormHelper.Criteria.showDescription;
            }
            else
            {
                this.cboedtGroupLevel12.SelectedIndex = this.myFormHelper.Criteria.GroupLevel1;
                this.cboedtGroupLevel22.SelectedIndex = this.myFormHelper.Criteria.GroupLevel2;
                this.chkedtShowPurchaseSummary2.Checked = this.myFormHelper.Criteria.showAsPurchaseSummary;
                this.chkedtShowDescription2.Checked = this.myFormHelper.Criteria.showDescription;
            }
            // GroupType is derived from the level-one combo of the active mode. Indexes 0 to 4
            // give type 1, index 6 gives type 3, and 5 or anything from 7 up gives type 2; an
            // index of -1 (no selection) also falls into type 1.
            int groupLevel1Index = this.myFormHelper.Criteria.AdvancedOptions ? this.cboedtGroupLevel1.SelectedIndex : this.cboedtGroupLevel12.SelectedIndex;
            if (groupLevel1Index < 5)
            {
                this.myFormHelper.Criteria.GroupType = 1;
            }
            else if (groupLevel1Index == 6)
            {
                this.myFormHelper.Criteria.GroupType = 3;
            }
            else
            {
                this.myFormHelper.Criteria.GroupType = 2;
            }
            // Index 0 of level two is the enum's first string, which the level-one list leaves
            // out. When it is chosen in the advanced combo, level-two detail and include-empty are
            // cleared and locked. In basic mode that combo normally has no selection (-1), so this
            // step is skipped.
            if (this.cboedtGroupLevel2.SelectedIndex == 0)
            {
                this.chkedtShowDetail2.Checked = false;
                this.chkedtShowDetail2.Enabled = false;
                this.chkedtIncludeEmpty2.Checked = false;
                this.chkedtIncludeEmpty2.Enabled = false;
            }
            // Both modes' boxes get the same values, so switching panels later shows matching
            // options. This repeats the summary and description values already set in the branch
            // above.
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.showCriteriaInReport;
            this.chkedtShowCriteria2.Checked = this.myFormHelper.Criteria.showCriteriaInReport;
            this.chkedtShowPurchaseSummary1.Checked = this.myFormHelper.Criteria.showAsPurchaseSummary;
            this.chkedtShowPurchaseSummary2.Checked = this.myFormHelper.Criteria.showAsPurchaseSummary;
            this.chkedtShowDescription1.Checked = this.myFormHelper.Criteria.showDescription;
            this.chkedtShowDescription2.Checked = this.myFormHelper.Criteria.showDescription;
        }

        /// <summary>
        /// Shows the panel for the active mode, captions the toggle button with the other mode's
        /// name, binds the matching date pair, and gives each selector the criteria filter it
        /// edits.
        /// </summary>
        private void InitializeUserControls()
        {
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                // The caption names the mode the button switches to, so in advanced mode it reads
                // as basic options.
                this.barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_BasicOptions, new object[0]);
                this.panelCriteria.Visible = true;
                this.pnCriteriaBasic.Visible = false;
                // Only the advanced path loads ShowLocalCurrency into its check box.
                this.chkedtShowLocalCurrency.Checked = this.myFormHelper.Criteria.ShowLocalCurrency;
                this.myFromDateEdit = this.dateEditFrom;
                this.myToDateEdit = this.dateEditTo;
            }
            else
            {
                this.barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_AdvancedOptions, new object[0]);
                this.panelCriteria.Visible = false;
                this.pnCriteriaBasic.Visible = true;
                this.myFromDateEdit = this.dateEditFrom2;
                this.myToDateEdit = this.dateEditTo2;
            }
            // Without the multi-currency module, the currency filter is reset to None before
            // ucCurrencySelector1 is initialized, so the selector starts with no currency filter.
            if (!LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.myFormHelper.Criteria.CurrencyCodeFilter.Type = FilterType.None;
            }
            // Creditor and item filters are each handed to two selectors, one per panel, and both
            // read the same Criteria property.
            this.ucCreditorSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorCodeFilter);
            this.ucAreaSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AreaFilter);
            this.ucPurchaseAgentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AgentFilter);
            this.ucCreditorTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorTypeFilter);
            this.ucLocationSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.PurchaseLocationFilter);
            // The location type is set after Initialize, and only on this selector;
            // ucLocationSelector1 keeps its default type for the item location filter.
            this.ucLocationSelector2.LocationType = UCLocationType.PurchaseLocation;
            this.ucLocationSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemLocationFilter);
            this.ucItemSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemCodeFilter);
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemTypeFilter);
            this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CurrencyCodeFilter);
            this.ucCreditorSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorCodeFilter);
            this.ucItemSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemCodeFilter);
        }
    }
}
