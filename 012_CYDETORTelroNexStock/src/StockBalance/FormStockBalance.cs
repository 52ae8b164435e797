/*
 * Drives a stock balance report window. The user sets a start date and filters for item, group,
 * type, location, batch, UOM and zero balances; the form copies them into the helper's shared
 * Criteria object, and the helper runs the query, prints, previews or designs the report. Results
 * bind to a master grid with a serial-number detail level. Script hooks OnFormInitialize and
 * OnFormInquiry receive event-arg objects that expose the form's panels and the result DataSet.
 * The basic and advanced criteria panels share one Criteria object, so dates and filters are
 * copied between them when the mode switches or a query runs. Module switches hide columns, panels
 * and a group-by entry and resize the boxes, at load and on every module change.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.Stock.StockBalance{
    /// <summary>
    /// Report window class. The helper's Criteria object is read back into the controls at startup
    /// and written from them before every inquiry, print, preview or design action.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockBalance : DevExpress.XtraEditors.XtraForm{
        /// <summary>
        /// Per-database decimal settings, used to build the quantity and currency format strings of
        /// the grid group summaries.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Per-database user authentication, used for access-right checks, for the user's main
        /// location and for the login ID written to the activity log.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        // Component variables
        private System.ComponentModel.IContainer components = null;

        // local variables
        private string myGroupSummaryId = "";
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Owns the Criteria, report options, query results and saved settings; every action in the
        /// form reads or writes through it, and it is set to null once the window has closed.
        /// </summary>
        private StockBalanceHelper myFormHelper;
        /// <summary>
        /// Created on Load only after the first SetModuleFeature call, so the module-driven column
        /// setup is in place before any default layout is saved.
        /// </summary>
        private CustomizeGridLayout myMasterGridLayout;
        /// <summary>
        /// Set by RefreshDesignReport from the system option policy and handed to the
        /// advanced-options dialog.
        /// </summary>
        private bool myFilterByLocation = false; // In order to diable the filter location checklist if found not valid access right

        /// <summary>
        /// Script object created under the name StockBalance; its OnFormInitialize and
        /// OnFormInquiry methods are invoked with this form and an event-args object.
        /// </summary>
        private ScriptObject myScriptObject;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation1;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc21;
        private DevExpress.XtraGrid.Columns.GridColumn colCostingMethodString1;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnReportOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colAvgCost1;
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestBalQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Views.Grid.GridView gvItemSN;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colManufacturedDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colLastSalesDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colCSGNQty;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf1;
        private DevExpress.XtraGrid.Columns.GridColumn colManufacturedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colStandardCost1;

        private DevExpress.XtraEditors.PanelControl pnMedium;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private FilterUI.UCLocationSelector ucLocationSelector1;
        private FilterUI.UCItemSelector ucItemSelector1;
        private FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageResult;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage tabPageCriteria;
        private SimpleButton sbtnInquiry;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MemoEdit memoEditCriteria;
        private SimpleButton sbtnToggleOptions;
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        private DateEdit dateEditFrom;
        private PanelControl pnBottom;
        private SimpleButton sbtnClose;
        private PanelControl pnLocation;
        private Label label8;
        private ComboBoxEdit cbBatchNo;
        private PanelControl pnBatch;
        private PanelControl pnFilterBottom;
        private PanelControl pnFilterTop;
        private GroupControl gbFilter;
        private GroupControl gbOtherOptions;
        private Label label2;
        private CheckEdit chkedtInactiveItem;
        private CheckEdit chkedtActiveItem;
        private GroupControl gbReportOptions;
        private CheckEdit chkedtShowCriteria;
        private ComboBoxEdit cbGroupBy;
        private Label label9;
        private CheckEdit chkedtDoNotShowZeroBalanceQty;
        private CheckEdit chkedtDoNotShowZeroBalanceQtyAndCost;
        private CheckEdit chkedtShowAllRecords;
        private PanelHeader panelHeader1;
        private CheckEdit chkIncludeNoTransactionItem;
        private PanelControl pnOptionTop;
        private PanelControl pnOptionBottom;
        private Label label7;
        private ComboBoxEdit cbUOMOption;
        private PanelControl pnCriteriaBasic;
        private GroupControl groupBox1;
        private FilterUI.UCItemSelector ucItemSelector2;
        private DateEdit dateEditFrom2;
        private Label label13;
        private Label label11;
        private SimpleButton sbtnAdvOptions;
        private PanelControl pnCriteriaAdvanced;

        /// <summary>
        /// Fills the three combo boxes from localized enum strings before any SelectedIndex is set,
        /// because each index is later cast straight to the matching enum value by position. The
        /// helper must exist before InitializeUserControls and InitializeSettings, which read its
        /// Criteria. Both date edits start at today, and RefreshDesignReport runs once here and
        /// again whenever access rights change.
        /// </summary>
        public FormStockBalance(DBSetting dbSetting) {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.cbBatchNo.Properties.Items.Clear();
            this.cbBatchNo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StockBalancePrintBatchOption)));

            this.cbUOMOption.Properties.Items.Clear();
            this.cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));

            this.cbGroupBy.Properties.Items.Clear();
            this.cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));

            // Defaults before the saved settings load: batch index 1 maps to PrintNullBatchNo in
            // SaveCriteria, and index 0 picks the first UOM and group-by entries.
            this.cbBatchNo.SelectedIndex = 1;
            this.cbUOMOption.SelectedIndex = 0;
            this.cbGroupBy.SelectedIndex = 0;
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myFormHelper = new StockBalanceHelper(this.myDBSetting);
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "StockBalance");
            this.sbtnPreview.ReportType = "Stock Balance";
            this.sbtnPreview.SetDBSetting(this.myDBSetting);
            this.sbtnPrint.ReportType = "Stock Balance";
            this.sbtnPrint.SetDBSetting(this.myDBSetting);
            this.InitializeUserControls();
            this.InitializeSettings();
            this.InitializeFormControl();
            this.dateEditFrom.DateTime = DateTime.Now.Date;
            this.dateEditFrom2.DateTime = DateTime.Now.Date;
            this.barBtnDesignReport.Enabled = false;
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvItemSN);
            GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            this.RefreshDesignReport();
            // Registers RefreshDesignReport so that the Design Report item and the location lock
            // follow later access-right changes.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Balance_Report.htm");

            // Records the opening of the window in the activity stream together with the login
            // user ID.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(StockBalanceStringId.OpenedStockBalanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows the criteria panel that matches the saved AdvancedOptions flag and captions the
        /// menu item with the other mode. Both item selectors are bound to the same
        /// StockItemFilter, so the basic and advanced modes edit one item filter.
        /// </summary>
        private void InitializeUserControls()
        {
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceStringId.Code_BasicOptions);
                this.pnCriteriaAdvanced.Visible = true;
                this.pnCriteriaBasic.Visible = false;
            }
            else
            {
                this.barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceStringId.Code_AdvancedOptions);
                this.pnCriteriaAdvanced.Visible = false;
                this.pnCriteriaBasic.Visible = true;
            }
            this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemFilter);
            this.ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.StockItemFilter);
            this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
        }

        /// <summary>
        /// Copies the saved criteria into the option controls. The three zero-balance boxes share
        /// radio group 0, so checking one clears the others. IncludeNonTransactionItem has no box
        /// of its own, so it shows as Show All Records plus the include box, which is enabled only
        /// in the two show-all cases. When a module is off, its saved index is ignored and the
        /// combo keeps its constructor default.
        /// </summary>
        private void InitializeSettings()
        {
            this.chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            this.chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;

            if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantity)
            {
                this.chkedtDoNotShowZeroBalanceQty.Checked = true;
                this.chkIncludeNoTransactionItem.Checked = false;
                this.chkIncludeNoTransactionItem.Enabled = false;
            }
            else if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost)
            {
                this.chkedtDoNotShowZeroBalanceQtyAndCost.Checked = true;
                this.chkIncludeNoTransactionItem.Checked = false;
                this.chkIncludeNoTransactionItem.Enabled = false;
            }
            else if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
            {
                this.chkedtShowAllRecords.Checked = true;
                this.chkIncludeNoTransactionItem.Checked = false;
                this.chkIncludeNoTransactionItem.Enabled = true;
            }
            else 
            {
                this.chkedtShowAllRecords.Checked = true;
                this.chkIncludeNoTransactionItem.Checked = true;
                this.chkIncludeNoTransactionItem.Enabled = true;
            }

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                this.cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption; 
            }
            else
            {
                this.cbUOMOption.SelectedIndex = 0;
            }

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
            {
                this.cbBatchNo.SelectedIndex = (int)myFormHelper.Criteria.BatchOption; 
            }
            else
            {
                this.cbBatchNo.SelectedIndex = 1;
            }

            // GroupBy is applied by position while the list still holds every enum entry, before
            // SetModuleFeature may remove Location.
            this.cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;

            // Without multi-location stock the location filter is forced to All, since its panel
            // is hidden and the user could not change it.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                myFormHelper.Criteria.LocationFilter.Type = SearchFilter.FilterType.All;
            }
        }

        /// <summary>
        /// Registers the numeric and date fields with their format kinds (quantity, cost, date) and
        /// hands the form to InitControls to apply them.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlInit = new FormControlUtil(myDBSetting, false);
            formControlInit.AddField("Balance", "Quantity");
            formControlInit.AddField("SmallestBalQty", "Quantity");
            formControlInit.AddField("Rate", "Quantity");
            formControlInit.AddField("TotalCost", "Cost");
            formControlInit.AddField("AverageCost", "Cost");
            formControlInit.AddField("ExpiryDate", "Date");
            formControlInit.AddField("ManufacturedDate", "Date");
            formControlInit.AddField("StandardCost", "Cost");
            formControlInit.InitControls(this);
        }

        //----- Start of Initialize Grid Summary -----
        private void InitGroupSummary()
        {
            // Builds a key from the visible summed columns, for example "ItemCodeBalanceTotalCost"
            // with both Balance and Total Cost shown, or "ItemCodeBalance" with Total Cost hidden.
            // The group summaries are rebuilt only when that key differs from the last one.
            // gvMaster_Layout calls this on every layout change, so the key check stops the
            // summaries from being cleared and re-added each time.
            StringBuilder sbId = new StringBuilder(100);

            sbId.Append("ItemCode");
            if (colBalance1.Visible)
                sbId.Append("Balance");
            if (colTotalCost1.Visible)
                sbId.Append("TotalCost");

            String id = sbId.ToString();

            if (id != myGroupSummaryId) {
                myGroupSummaryId = id;

                gvMaster.GroupSummary.Clear();
                // Every rebuild adds an item-code count and a Balance sum; the TotalCost sum,
                // using the currency format, is added only while its column is visible.
                if (colTotalCost1.Visible)
                {
                    gvMaster.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCodeCount, "{0}")),
                        new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Balance", null, Localizer.GetString(GridGroupSummaryItemStringId.Quantity, this.myDecimalSetting.GetQuantityFormatString(0))),
                        new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalCost", null, Localizer.GetString(GridGroupSummaryItemStringId.Sum, this.myDecimalSetting.GetCurrencyFormatString(0)))});
                }                
                else
                {
                    gvMaster.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCodeCount, "{0}")),
                        new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Balance", null, Localizer.GetString(GridGroupSummaryItemStringId.Quantity, this.myDecimalSetting.GetQuantityFormatString(0)))});
                }
                
            }
        }
        //----- End of Initialize Grid Summary -----

        private void InitializeGridLayout() {
            // Saves and restores gvMaster's layout keyed by this form's Name; SetModuleFeature
            // saves the default layout through it once it exists.
            myMasterGridLayout = new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMaster);
        }

        /// <summary>
        /// Module-controller listener: BeginInvoke queues SetModuleFeature on the form's UI thread
        /// instead of running it inside the listener call.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides columns, filter panels and the Location group-by entry for the enabled
        /// modules, then resizes the filter and option boxes. VisibleIndex -1 hides a column, and
        /// ShowInCustomizationForm false also keeps it out of the column chooser. It runs on Load,
        /// when switching to advanced mode and on every module change, so each branch sets both
        /// states rather than relying on designer defaults.
        /// </summary>
        private void SetModuleFeature() {
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.SuspendLayout();
            if(!moduleController.MultiUOM.Enable){
                this.colUOM1.VisibleIndex = -1;
                this.colRate1.VisibleIndex = -1;
                this.colRate1.OptionsColumn.ShowInCustomizationForm = false;
                this.colSmallestBalQty1.VisibleIndex = -1;
                this.colSmallestBalQty1.OptionsColumn.ShowInCustomizationForm = false;
                this.pnOptionBottom.Visible = false;
            }else{
                // Visible indexes 3, 4 and 9 place UOM, Rate and the smallest-unit balance among
                // the other columns; giving a column an index also makes it visible.
                this.colUOM1.VisibleIndex = 3;
                this.colRate1.VisibleIndex = 4;
                this.colRate1.OptionsColumn.ShowInCustomizationForm = true;
                this.colSmallestBalQty1.VisibleIndex = 9;
                this.colSmallestBalQty1.OptionsColumn.ShowInCustomizationForm = true;
                this.pnOptionBottom.Visible = true;
            }
            if(!moduleController.MultiLocationStock.Enable){
                this.pnLocation.Visible = false;
                // Location is removed only while the list holds all four entries, so repeated
                // calls cannot remove a second item, and indexes 0 to 2 keep their enum meaning.
                if (cbGroupBy.Properties.Items.Count == 4 && cbGroupBy.Properties.Items.Contains(Localizer.GetString(GroupByItemGroupTypeLocationOption.Location)))
                {
                    cbGroupBy.Properties.Items.Remove(Localizer.GetString(GroupByItemGroupTypeLocationOption.Location));
                }

                this.colLocation1.VisibleIndex = -1;
                this.colLocation1.OptionsColumn.ShowInCustomizationForm = false;
                
                this.colLocationDesc.VisibleIndex = -1;
                this.colLocationDesc2.VisibleIndex = -1;
                
                this.colLocationDesc.OptionsColumn.ShowInCustomizationForm = false;
                this.colLocationDesc2.OptionsColumn.ShowInCustomizationForm = false;
            }else{
                this.pnLocation.Visible = true;

                // Puts Location back at index 3 after an earlier removal, so its position again
                // matches the enum value it is cast to.
                if(cbGroupBy.Properties.Items.Count == 3)
                    cbGroupBy.Properties.Items.Insert(3, Localizer.GetString(GroupByItemGroupTypeLocationOption.Location));

                this.colLocation1.VisibleIndex = 1;
                this.colLocation1.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocationDesc.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocationDesc2.OptionsColumn.ShowInCustomizationForm = true;
            }
            if(!moduleController.BatchNo.Enable){
                this.pnBatch.Visible = false;
                this.colBatchNo1.VisibleIndex = -1;
                this.colBatchNo1.OptionsColumn.ShowInCustomizationForm = false;
                this.colExpiryDate.VisibleIndex = -1;
                this.colExpiryDate.OptionsColumn.ShowInCustomizationForm = false;
                this.colManufacturedDate.VisibleIndex = -1;
                this.colManufacturedDate.OptionsColumn.ShowInCustomizationForm = false;
            }else{
                this.pnBatch.Visible = true;
                this.colBatchNo1.VisibleIndex = 2;
                this.colBatchNo1.OptionsColumn.ShowInCustomizationForm = true;
                this.colExpiryDate.OptionsColumn.ShowInCustomizationForm = true;
                this.colManufacturedDate.OptionsColumn.ShowInCustomizationForm = true;
            }

            int width;
            int height;
            // Design sizes in 96-DPI pixels are scaled by AutoScaleDimensions over 96. The filter
            // box height grows with the visible panels: 154 with neither batch nor location, 176
            // with one, 198 with both. With an AutoScaleDimensions.Height of 120, 154/96*120 =
            // 192.5, which Math.Round rounds to the even 192.
            if (!this.pnBatch.Visible && !this.pnLocation.Visible)
            {
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((486F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((154F / 96F) * this.AutoScaleDimensions.Height));

                this.gbFilter.Size = new Size(width, height);
            }
            else if (!this.pnBatch.Visible || !this.pnLocation.Visible)
            {
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((486F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((176F / 96F) * this.AutoScaleDimensions.Height));

                this.gbFilter.Size = new Size(width, height);
            }
            else
            {
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((486F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((198F / 96F) * this.AutoScaleDimensions.Height));
                this.gbFilter.Size = new Size(width, height);

            }

            // With the UOM row visible, the other-options box is 127 high and the report-options
            // box sits at y 130; without it, both drop by 20 design pixels.
            if (this.pnOptionBottom.Visible)
            {
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((252F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((127F / 96F) * this.AutoScaleDimensions.Height));

                this.gbOtherOptions.Size = new Size(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((494F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((130F / 96F) * this.AutoScaleDimensions.Height));
                this.gbReportOptions.Location = new Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((746F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((210F / 96F) * this.AutoScaleDimensions.Height));

                this.pnCriteriaAdvanced.Size = new Size(width, height);
            }
            else
            {
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((252F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((107F / 96F) * this.AutoScaleDimensions.Height));

                gbOtherOptions.Size = new Size(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((494F / 96F) * this.AutoScaleDimensions.Width));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((110F / 96F) * this.AutoScaleDimensions.Height));
                this.gbReportOptions.Location = new Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((746F / 96F) * this.AutoScaleDimensions.Width));
                // Here 20 is subtracted after scaling but before rounding: at an
                // AutoScaleDimensions.Height of 96 the panel is 210 - 20 = 190 high.
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((210F / 96F) * this.AutoScaleDimensions.Height - 20F));
                this.pnCriteriaAdvanced.Size = new Size(width, height);

                // Trims the same 20 pixels from the filter box so it does not overflow the
                // shortened advanced panel.
                if (this.gbFilter.Height > this.pnCriteriaAdvanced.Height)
                {
                    this.gbFilter.Height = this.gbFilter.Height - 20;
                }

            }

            this.ResumeLayout();

            // Skipped on the first call from Load, which runs before InitializeGridLayout creates
            // the layout object.
            if (myMasterGridLayout != null)
                this.myMasterGridLayout.SaveDefaultLayout();
        }

        /// <summary>
        /// The toggle button is usable only while the group panel is shown and a result is bound.
        /// </summary>
        private void ToggleGridButtons() {
            this.sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel && (this.gctrReport.DataSource != null);
        }
        #region FormEvents classes
        /// <summary>
        /// Base of the arguments passed to the script hooks. It holds the form and exposes its DB
        /// setting, both criteria panels, the button panel and the tab control, giving script code
        /// access to them.
        /// </summary>
        public class FormEventArgs {
            private FormStockBalance myForm;

            public FormEventArgs(FormStockBalance form) {
                myForm = form;
            }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
            public PanelControl PanelCriteriaBasic { get { return myForm.pnCriteriaBasic; } }
            public PanelControl PanelCriteriaAdvance { get { return myForm.pnCriteriaAdvanced; } }
            public PanelControl PanelButtons { get { return myForm.pnBottom; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.tabControl1; } }
        }

        /// <summary>
        /// OnFormInitialize
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormStockBalance form)
                : base(form) {
            }
        }

        /// <summary>
        /// OnFormInquiry
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs {
            /// <summary>
            /// Result DataSet from the helper. The two table properties look up the "Master" and
            /// "ItemSerialNo" tables by name, and the name indexer of DataTableCollection returns
            /// null for a missing table.
            /// </summary>
            private DataSet myResultDataSet;
            public DataSet ResultDataSet { get { return myResultDataSet; } }
            public DataTable ResultTable { get { return myResultDataSet.Tables["Master"]; } }
            public DataTable ItemSerialNoTable { get { return myResultDataSet.Tables["ItemSerialNo"]; } }
            public FormInquiryEventArgs(FormStockBalance form, DataSet resultDataSet)
                : base(form) {
                myResultDataSet = resultDataSet;
            }
        }
        #endregion

        /// <summary>
        /// Runs both checks even after the first fails, so two error messages can appear in one
        /// call. A From date earlier than the fiscal year's actual data start date is reset to that
        /// date and focused. At least one of the active and inactive item boxes must be checked.
        /// Returns false if either check failed.
        /// </summary>
        private bool CheckIsConditionPassed(){
            bool isPassed = true;
            DateTime fiscalYearDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (dateEditFrom.DateTime < fiscalYearDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockBalanceStringId.ErrorMessage_FromDateEqualOrLarger, fiscalYearDate.ToLongDateString()));
                dateEditFrom.DateTime = fiscalYearDate;
                dateEditFrom.Focus();
                isPassed = false;
            }

            if(!this.chkedtActiveItem.Checked && !this.chkedtInactiveItem.Checked){
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockBalanceStringId.ErrorMessage_ChooseItemActive));
                this.chkedtActiveItem.Focus();
                isPassed = false;
            }
            return isPassed;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hides or shows only the panel of the current mode, and sets the caption to the action
        /// the next click will take.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.pnCriteriaAdvanced.Visible = ! this.pnCriteriaAdvanced.Visible;
                if(this.pnCriteriaAdvanced.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(StockBalanceStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(StockBalanceStringId.Code_ShowOptions);
            }
            else
            {
                this.pnCriteriaBasic.Visible = !this.pnCriteriaBasic.Visible;
                if (this.pnCriteriaBasic.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(StockBalanceStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(StockBalanceStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Fires on every gvMaster layout change, such as a column being shown or hidden. Summaries
        /// are rebuilt only once data is bound, and the toggle button state is refreshed each time.
        /// </summary>
        private void gvMaster_Layout(object sender, EventArgs e) {
            if (this.gctrReport.DataSource != null ) {
                this.InitGroupSummary();
            }
            this.ToggleGridButtons();
        }

        /// <summary>
        /// With no result bound, it first runs an inquiry through the button; a failed validation
        /// or a data error leaves DataSource null and printing stops. The access right is checked
        /// after that inquiry. Group-by and show-criteria are copied into Criteria again because
        /// they may have changed since the last inquiry.
        /// </summary>
        private void sbtnPrint_Print(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
                if (this.gctrReport.DataSource == null)
                    return;
            }
            if(!this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKBAL_PRINT", this))
                return;
            // Keeps the current cursor so it can be restored after PrintReport.
            System.Windows.Forms.Cursor mouseCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)this.cbGroupBy.SelectedIndex;
            this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            this.myFormHelper.PrintReport();
            System.Windows.Forms.Cursor.Current = mouseCursor;
        }

        /// <summary>
        /// Copies the same two layout options as print and preview before opening the designer;
        /// this menu item is enabled only after a successful inquiry.
        /// </summary>
        private void barbtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.Cursor mouseCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)this.cbGroupBy.SelectedIndex;
            this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            this.myFormHelper.DesignReport();
            System.Windows.Forms.Cursor.Current = mouseCursor;
        }

        /// <summary>
        /// Shows the report option dialog on the helper's ReportOption object, then saves the
        /// options whatever the dialog returned.
        /// </summary>
        private void barbtnReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Basic mode edits dateEditFrom2, but validation and SaveCriteria read dateEditFrom, so
        /// the basic date is copied across first. Criteria are saved before Inquire. The
        /// OnFormInquiry script runs before the result is bound, so the script sees the new
        /// DataSet. On a DataAccessException only the message is shown, and the previous grid
        /// contents stay.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (!this.myFormHelper.Criteria.AdvancedOptions)
                dateEditFrom.DateTime = this.dateEditFrom2.DateTime;

            if (!CheckIsConditionPassed())
                return;

            System.Windows.Forms.Cursor mouseCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.SaveCriteria();
            try
            {
                this.myFormHelper.Inquire(dateEditFrom.DateTime.Date);
                FormInquiryEventArgs formInquiry = new FormInquiryEventArgs(this, this.myFormHelper.ResultDataSet);
                myScriptObject.RunMethod("OnFormInquiry", new System.Type[] { typeof(object), formInquiry.GetType() }, new object[] { this, formInquiry });
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(StockBalanceStringId.InquiredStockBalance, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            }
            catch (DataAccessException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                return;
            }
            // Binds the Master table and replaces the designer's level node with the
            // MasterItemSNRelation relation, so each master row expands to its serial-number rows
            // in gvItemSN.
            this.gctrReport.DataSource = this.myFormHelper.ResultTable;
            this.gctrReport.LevelTree.Nodes.Clear();
            this.gctrReport.LevelTree.Nodes.Add("MasterItemSNRelation", gvItemSN);

            // UOM option index 1 gives the Balance column two extra display decimals; every other
            // option resets it to 0.
            if(this.cbUOMOption.SelectedIndex == 1)
                SetExtraDecimal(2);
            else
                SetExtraDecimal(0);

            // A bound result enables Design Report and the toggle button, and the criteria tab
            // shows the readable criteria lines.
            this.barBtnDesignReport.Enabled = true;
            this.sbtnToggleOptions.Enabled = true;
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
            System.Windows.Forms.Cursor.Current = mouseCursor;
        }

        /// <summary>
        /// Writes every control into the helper's Criteria. The zero-balance option takes the first
        /// checked box in this order: quantity, quantity and cost, include non-transaction items;
        /// otherwise it is show all. Batch index 0 is PrintAllBatch and any other index is
        /// PrintNullBatchNo. UOM and group-by indexes are cast to their enums by position.
        /// </summary>
        private void SaveCriteria(){
            this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)this.cbGroupBy.SelectedIndex;
            this.myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

            myFormHelper.Criteria.ActiveItem = this.chkedtActiveItem.Checked;
            myFormHelper.Criteria.InactiveItem = this.chkedtInactiveItem.Checked;

            if (chkedtDoNotShowZeroBalanceQty.Checked)
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroBalanceQuantity;
            else if (chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost;
            else if (chkIncludeNoTransactionItem.Checked)
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.IncludeNonTransactionItem;
            else
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;

            myFormHelper.Criteria.UOMOption = (ShowUOMOption)this.cbUOMOption.SelectedIndex;
            if (this.cbBatchNo.SelectedIndex == 0)
                myFormHelper.Criteria.BatchOption = BatchOptions.PrintAllBatch;
            else
                myFormHelper.Criteria.BatchOption = BatchOptions.PrintNullBatchNo;
        }

        /// <summary>
        /// Same flow as printing: query first if nothing is bound, stop if the grid is still empty
        /// or the preview right is missing, then pass the event args to PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
                if (this.gctrReport.DataSource == null)
                    return;
            }
            if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKBAL_PREVIEW", this))
                return;

            System.Windows.Forms.Cursor mouseCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)this.cbGroupBy.SelectedIndex;
            this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            this.myFormHelper.PreviewReport(e);
            System.Windows.Forms.Cursor.Current = mouseCursor;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form first: F9 runs the inquiry, F8 preview,
        /// F7 print and F6 toggles the options. Each acts through PerformClick only while its
        /// button is enabled; other keys pass through untouched.
        /// </summary>
        private void FormStockBalance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.sbtnPreview.Enabled)
                {
                    this.sbtnPreview.PerformClick();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.sbtnPrint.Enabled)
                {
                    this.sbtnPrint.PerformClick();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                    return;
                }
            }
        }

        /// <summary>
        /// Only the Balance column is adjusted, and only when its editor's display format is a
        /// DecimalNumberFormatInfo; otherwise the call changes nothing.
        /// </summary>
        private void SetExtraDecimal(int extraDecimal)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in new DevExpress.XtraGrid.Columns.GridColumn[] { this.colBalance1 })
            {
                if (column.ColumnEdit != null &&
                    column.ColumnEdit.DisplayFormat != null &&
                    column.ColumnEdit.DisplayFormat.Format is DecimalNumberFormatInfo)
                {
                    ((DecimalNumberFormatInfo)column.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
                }
            }
        }

        /// <summary>
        /// Order matters here. Module features are applied before the grid layout object exists, so
        /// the first pass saves no default layout. The listener is then added for later module
        /// changes, and the OnFormInitialize script runs last with every control in place.
        /// </summary>
        private void FormStockBalance_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            InitializeGridLayout();
            FormInitialize();
        }

        /// <summary>
        /// Calls the script's OnFormInitialize with the form and a FormInitializeEventArgs, matched
        /// by the parameter types object and FormInitializeEventArgs.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs formInit = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { typeof(object), formInit.GetType() }, new object[] { this, formInit });
        }

        /// <summary>
        /// Each time the window is activated, the lookup lists of the four advanced-mode selectors
        /// are rebuilt.
        /// </summary>
        private void FormStockBalance_Activated(object sender, EventArgs e)
        {
            this.ucItemSelector1.RefreshLookupEditBuilder();
            this.ucItemGroupSelector1.RefreshLookupEditBuilder();
            this.ucItemTypeSelector1.RefreshLookupEditBuilder();
            this.ucLocationSelector1.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Saves criteria first so the dialog opens with the current control values. On OK the
        /// returned options are written back to the controls. Checking a zero-balance box fires its
        /// CheckedChanged handler, which also updates Criteria.ZeroBalanceOption. Any other dialog
        /// result leaves the controls as they were.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            this.SaveCriteria();
            using (FormAdvOptions formOption = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                // Passes on the location lock flag set by RefreshDesignReport.
                formOption.SetFilterByLocation(myFilterByLocation);
                if (formOption.ShowDialog() == DialogResult.OK)
                {
                    this.chkedtActiveItem.Checked = formOption.PrintActiveItem;
                    this.chkedtInactiveItem.Checked = formOption.PrintInactiveItem;
                    this.cbBatchNo.SelectedIndex = (int)formOption.BatchOptions;
                    this.cbUOMOption.SelectedIndex = (int)formOption.UOMOption;
                    this.cbGroupBy.SelectedIndex = (int)formOption.GroupBy;
                    this.chkedtShowCriteria.Checked = formOption.ShowCriteria;
                    if (formOption.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantity)
                    {
                        chkedtDoNotShowZeroBalanceQty.Checked = true;
                        chkIncludeNoTransactionItem.Checked = false;
                    }
                    else if (formOption.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost)
                    {
                        chkedtDoNotShowZeroBalanceQtyAndCost.Checked = true;
                        chkIncludeNoTransactionItem.Checked = false;
                    }
                    else if (formOption.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
                    {
                        chkedtShowAllRecords.Checked = true;
                        chkIncludeNoTransactionItem.Checked = false;
                    }
                    else
                    {
                        chkedtShowAllRecords.Checked = true;
                        chkIncludeNoTransactionItem.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the date from the panel being left to the one being shown, saves criteria, then
        /// swaps the panels and flips AdvancedOptions. Entering advanced mode reruns
        /// SetModuleFeature to size its boxes and pushes the shared Criteria filters into all four
        /// advanced selectors. Returning to basic pushes the item filter into ucItemSelector2.
        /// </summary>
        private void barbtnAdvancedOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.pnCriteriaAdvanced.Visible)
            {
                this.dateEditFrom.DateTime = this.dateEditFrom2.DateTime;
            }
            else
            {
                dateEditFrom2.DateTime = this.dateEditFrom.DateTime;
            }
            this.SaveCriteria();
            this.SuspendLayout();
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceStringId.Code_AdvancedOptions);
                this.pnCriteriaBasic.Visible = true;
                this.pnCriteriaAdvanced.Visible = false;
                this.myFormHelper.Criteria.AdvancedOptions = false;
                ucItemSelector2.ApplyFilter(this.myFormHelper.Criteria.StockItemFilter);
            }
            else
            {
                this.barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceStringId.Code_BasicOptions);
                this.pnCriteriaBasic.Visible = false;
                this.pnCriteriaAdvanced.Visible = true;
                this.myFormHelper.Criteria.AdvancedOptions = true;
                this.SetModuleFeature();
                ucItemSelector1.ApplyFilter(this.myFormHelper.Criteria.StockItemFilter);
                ucItemGroupSelector1.ApplyFilter(this.myFormHelper.Criteria.StockGroupFilter);
                ucItemTypeSelector1.ApplyFilter(this.myFormHelper.Criteria.StockItemTypeFilter);
                ucLocationSelector1.ApplyFilter(this.myFormHelper.Criteria.LocationFilter);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Hides the Design Report item unless TOOLS_RPT_SHOW is granted. The null check returns
        /// early if the location selector does not exist yet. With the filter-by-user-location
        /// policy on, the location filter becomes a one-location range, From = To = the user's main
        /// location, and the selector is disabled; with the policy off the selector is enabled
        /// again.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool accessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);

            if (ucLocationSelector1 == null) 
                return;
            
            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            if (myFilterByLocation)
            {
                this.ucLocationSelector1.Filter.Type = SearchFilter.FilterType.Range;
                this.ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                this.ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                this.ucLocationSelector1.ApplyFilter();
                this.ucLocationSelector1.Enabled = false;
            } else {
                this.ucLocationSelector1.Enabled = true;
            }
        }

        /// <summary>
        /// Unchecking Show All Records also clears the include box, and the include box is enabled
        /// only while Show All Records is checked. Checking Show All Records sets ShowAllRecords
        /// unless the include box already holds the wider option.
        /// </summary>
        private void chkedtShowAllRecords_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkedtShowAllRecords.Checked)
                this.chkIncludeNoTransactionItem.Checked = false;
            else
            {
                if (!this.chkIncludeNoTransactionItem.Checked)
                    myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;
            }
            this.chkIncludeNoTransactionItem.Enabled = this.chkedtShowAllRecords.Checked;
        }

        /// <summary>
        /// Checking the include box implies Show All Records, so that box is checked too, and
        /// through radio group 0 this clears either do-not-show box. Unchecking changes nothing
        /// here; SaveCriteria derives the option from the boxes again before the next query.
        /// </summary>
        private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIncludeNoTransactionItem.Checked)
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.IncludeNonTransactionItem;
                this.chkedtShowAllRecords.Checked = true;
            }
        }

        /// <summary>
        /// Only the checked transition sets the option; the unchecked event raised by a radio-group
        /// switch is ignored.
        /// </summary>
        private void chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost;
            }
        }

        private void chkedtDoNotShowZeroBalanceQty_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkedtDoNotShowZeroBalanceQty.Checked)
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroBalanceQuantity;
            }
        }

        /// <summary>
        /// Saves the helper's settings and ignores any exception, so closing is never blocked by
        /// the save; the null check and reset make a second FormClosed do nothing.
        /// </summary>
        private void FormStockBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch { }
                this.myFormHelper = null;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Disposes the designer components, including the bar manager, which was created with
            // this container.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout. The default detail level node named Level1 is replaced at each
        /// inquiry, and InitGroupSummary replaces the three resource-loaded group summaries once
        /// data is bound. The three zero-balance boxes share RadioGroupIndex 0, and KeyPreview is
        /// on for the function keys. The Close button is the form's CancelButton, so Esc closes the
        /// window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockBalance));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.gvItemSN = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSerialNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShelf1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCostingMethodString1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestBalQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalance1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvgCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStandardCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnCriteriaAdvanced = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.pnFilterBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.pnBatch = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnLocation = new DevExpress.XtraEditors.PanelControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.pnFilterTop = new DevExpress.XtraEditors.PanelControl();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.gbOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.pnOptionTop = new DevExpress.XtraEditors.PanelControl();
            this.chkIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowAllRecords = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDoNotShowZeroBalanceQtyAndCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDoNotShowZeroBalanceQty = new DevExpress.XtraEditors.CheckEdit();
            this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.pnMedium = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageResult = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.ucItemSelector2 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaAdvanced)).BeginInit();
            this.pnCriteriaAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).BeginInit();
            this.gbReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).BeginInit();
            this.pnFilterBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).BeginInit();
            this.pnBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).BeginInit();
            this.pnLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).BeginInit();
            this.pnFilterTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).BeginInit();
            this.gbOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).BeginInit();
            this.pnOptionTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllRecords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
            this.pnOptionBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMedium)).BeginInit();
            this.pnMedium.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.tabPageCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvItemSN
            // 
            resources.ApplyResources(this.gvItemSN, "gvItemSN");
            this.gvItemSN.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSerialNo2,
            this.colItemCode2,
            this.colBatchNo2,
            this.colManufacturedDate2,
            this.colExpiryDate2,
            this.colLastSalesDate,
            this.colRemark,
            this.colQty,
            this.colLocation,
            this.colCSGNQty});
            this.gvItemSN.GridControl = this.gctrReport;
            this.gvItemSN.Name = "gvItemSN";
            this.gvItemSN.OptionsBehavior.Editable = false;
            this.gvItemSN.OptionsView.EnableAppearanceEvenRow = true;
            this.gvItemSN.OptionsView.EnableAppearanceOddRow = true;
            this.gvItemSN.OptionsView.ShowGroupPanel = false;
            this.gvItemSN.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSerialNo2, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSerialNo2
            // 
            resources.ApplyResources(this.colSerialNo2, "colSerialNo2");
            this.colSerialNo2.FieldName = "SerialNumber";
            this.colSerialNo2.Name = "colSerialNo2";
            // 
            // colItemCode2
            // 
            resources.ApplyResources(this.colItemCode2, "colItemCode2");
            this.colItemCode2.FieldName = "ItemCode";
            this.colItemCode2.Name = "colItemCode2";
            // 
            // colBatchNo2
            // 
            resources.ApplyResources(this.colBatchNo2, "colBatchNo2");
            this.colBatchNo2.FieldName = "BatchNo";
            this.colBatchNo2.Name = "colBatchNo2";
            // 
            // colManufacturedDate2
            // 
            resources.ApplyResources(this.colManufacturedDate2, "colManufacturedDate2");
            this.colManufacturedDate2.FieldName = "ManufacturedDate";
            this.colManufacturedDate2.Name = "colManufacturedDate2";
            // 
            // colExpiryDate2
            // 
            resources.ApplyResources(this.colExpiryDate2, "colExpiryDate2");
            this.colExpiryDate2.FieldName = "ExpiryDate";
            this.colExpiryDate2.Name = "colExpiryDate2";
            // 
            // colLastSalesDate
            // 
            resources.ApplyResources(this.colLastSalesDate, "colLastSalesDate");
            this.colLastSalesDate.FieldName = "LastSalesDate";
            this.colLastSalesDate.Name = "colLastSalesDate";
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            this.colRemark.FieldName = "Remarks";
            this.colRemark.Name = "colRemark";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colCSGNQty
            // 
            resources.ApplyResources(this.colCSGNQty, "colCSGNQty");
            this.colCSGNQty.FieldName = "CSGNQty";
            this.colCSGNQty.Name = "colCSGNQty";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // 
            // 
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvItemSN;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvItemSN});
            // 
            // gvMaster
            // 
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode1,
            this.colLocation1,
            this.colBatchNo1,
            this.colUOM1,
            this.colRate1,
            this.colShelf1,
            this.colItemGroup1,
            this.colItemType1,
            this.colDescription1,
            this.colDesc21,
            this.colCostingMethodString1,
            this.colSmallestBalQty1,
            this.colBalance1,
            this.colTotalCost1,
            this.colAvgCost1,
            this.colLocationDesc,
            this.colLocationDesc2,
            this.colExpiryDate,
            this.colManufacturedDate,
            this.colStandardCost1});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary"))), resources.GetString("gvMaster.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary2"))), resources.GetString("gvMaster.GroupSummary3")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary4"))), resources.GetString("gvMaster.GroupSummary5"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary6"))), resources.GetString("gvMaster.GroupSummary7")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary8"))), resources.GetString("gvMaster.GroupSummary9"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary10"))), resources.GetString("gvMaster.GroupSummary11"))});
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsDetail.AllowZoomDetail = false;
            this.gvMaster.OptionsDetail.ShowDetailTabs = false;
            this.gvMaster.OptionsPrint.ExpandAllDetails = true;
            this.gvMaster.OptionsPrint.PrintDetails = true;
            this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode1, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLocation1, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchNo1, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUOM1, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvMaster.Layout += new System.EventHandler(this.gvMaster_Layout);
            // 
            // colItemCode1
            // 
            resources.ApplyResources(this.colItemCode1, "colItemCode1");
            this.colItemCode1.FieldName = "ItemCode";
            this.colItemCode1.Name = "colItemCode1";
            // 
            // colLocation1
            // 
            resources.ApplyResources(this.colLocation1, "colLocation1");
            this.colLocation1.FieldName = "Location";
            this.colLocation1.Name = "colLocation1";
            // 
            // colBatchNo1
            // 
            resources.ApplyResources(this.colBatchNo1, "colBatchNo1");
            this.colBatchNo1.FieldName = "BatchNo";
            this.colBatchNo1.Name = "colBatchNo1";
            // 
            // colUOM1
            // 
            resources.ApplyResources(this.colUOM1, "colUOM1");
            this.colUOM1.FieldName = "UOM";
            this.colUOM1.Name = "colUOM1";
            this.colUOM1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colRate1
            // 
            resources.ApplyResources(this.colRate1, "colRate1");
            this.colRate1.FieldName = "Rate";
            this.colRate1.Name = "colRate1";
            // 
            // colShelf1
            // 
            resources.ApplyResources(this.colShelf1, "colShelf1");
            this.colShelf1.FieldName = "Shelf";
            this.colShelf1.Name = "colShelf1";
            // 
            // colItemGroup1
            // 
            resources.ApplyResources(this.colItemGroup1, "colItemGroup1");
            this.colItemGroup1.FieldName = "ItemGroup";
            this.colItemGroup1.Name = "colItemGroup1";
            // 
            // colItemType1
            // 
            resources.ApplyResources(this.colItemType1, "colItemType1");
            this.colItemType1.FieldName = "ItemType";
            this.colItemType1.Name = "colItemType1";
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colDesc21
            // 
            resources.ApplyResources(this.colDesc21, "colDesc21");
            this.colDesc21.FieldName = "Desc2";
            this.colDesc21.Name = "colDesc21";
            // 
            // colCostingMethodString1
            // 
            resources.ApplyResources(this.colCostingMethodString1, "colCostingMethodString1");
            this.colCostingMethodString1.FieldName = "CostingMethodString";
            this.colCostingMethodString1.Name = "colCostingMethodString1";
            // 
            // colSmallestBalQty1
            // 
            resources.ApplyResources(this.colSmallestBalQty1, "colSmallestBalQty1");
            this.colSmallestBalQty1.FieldName = "SmallestBalQty";
            this.colSmallestBalQty1.Name = "colSmallestBalQty1";
            // 
            // colBalance1
            // 
            resources.ApplyResources(this.colBalance1, "colBalance1");
            this.colBalance1.FieldName = "Balance";
            this.colBalance1.Name = "colBalance1";
            this.colBalance1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colBalance1.Summary"))))});
            // 
            // colTotalCost1
            // 
            resources.ApplyResources(this.colTotalCost1, "colTotalCost1");
            this.colTotalCost1.FieldName = "TotalCost";
            this.colTotalCost1.Name = "colTotalCost1";
            this.colTotalCost1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalCost1.Summary"))))});
            // 
            // colAvgCost1
            // 
            resources.ApplyResources(this.colAvgCost1, "colAvgCost1");
            this.colAvgCost1.FieldName = "AverageCost";
            this.colAvgCost1.Name = "colAvgCost1";
            // 
            // colLocationDesc
            // 
            resources.ApplyResources(this.colLocationDesc, "colLocationDesc");
            this.colLocationDesc.FieldName = "LocationDesc";
            this.colLocationDesc.Name = "colLocationDesc";
            // 
            // colLocationDesc2
            // 
            resources.ApplyResources(this.colLocationDesc2, "colLocationDesc2");
            this.colLocationDesc2.FieldName = "LocationDesc2";
            this.colLocationDesc2.Name = "colLocationDesc2";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colManufacturedDate
            // 
            resources.ApplyResources(this.colManufacturedDate, "colManufacturedDate");
            this.colManufacturedDate.FieldName = "ManufacturedDate";
            this.colManufacturedDate.Name = "colManufacturedDate";
            // 
            // colStandardCost1
            // 
            resources.ApplyResources(this.colStandardCost1, "colStandardCost1");
            this.colStandardCost1.FieldName = "StandardCost";
            this.colStandardCost1.Name = "colStandardCost1";
            // 
            // pnCriteriaAdvanced
            // 
            resources.ApplyResources(this.pnCriteriaAdvanced, "pnCriteriaAdvanced");
            this.pnCriteriaAdvanced.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaAdvanced.Controls.Add(this.gbReportOptions);
            this.pnCriteriaAdvanced.Controls.Add(this.gbFilter);
            this.pnCriteriaAdvanced.Controls.Add(this.gbOtherOptions);
            this.pnCriteriaAdvanced.Name = "pnCriteriaAdvanced";
            // 
            // gbReportOptions
            // 
            resources.ApplyResources(this.gbReportOptions, "gbReportOptions");
            this.gbReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.gbReportOptions.Controls.Add(this.cbGroupBy);
            this.gbReportOptions.Controls.Add(this.label9);
            this.gbReportOptions.Name = "gbReportOptions";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.AccessibleDescription = resources.GetString("cbGroupBy.Properties.AccessibleDescription");
            this.cbGroupBy.Properties.AccessibleName = resources.GetString("cbGroupBy.Properties.AccessibleName");
            this.cbGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbGroupBy.Properties.AutoHeight")));
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.NullValuePrompt = resources.GetString("cbGroupBy.Properties.NullValuePrompt");
            this.cbGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.pnFilterBottom);
            this.gbFilter.Controls.Add(this.pnBatch);
            this.gbFilter.Controls.Add(this.pnLocation);
            this.gbFilter.Controls.Add(this.pnFilterTop);
            this.gbFilter.Name = "gbFilter";
            // 
            // pnFilterBottom
            // 
            resources.ApplyResources(this.pnFilterBottom, "pnFilterBottom");
            this.pnFilterBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterBottom.Controls.Add(this.chkedtInactiveItem);
            this.pnFilterBottom.Controls.Add(this.chkedtActiveItem);
            this.pnFilterBottom.Controls.Add(this.label2);
            this.pnFilterBottom.Name = "pnFilterBottom";
            // 
            // chkedtInactiveItem
            // 
            resources.ApplyResources(this.chkedtInactiveItem, "chkedtInactiveItem");
            this.chkedtInactiveItem.Name = "chkedtInactiveItem";
            this.chkedtInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtInactiveItem.Properties.AccessibleDescription");
            this.chkedtInactiveItem.Properties.AccessibleName = resources.GetString("chkedtInactiveItem.Properties.AccessibleName");
            this.chkedtInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtInactiveItem.Properties.AutoHeight")));
            this.chkedtInactiveItem.Properties.Caption = resources.GetString("chkedtInactiveItem.Properties.Caption");
            this.chkedtInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueChecked");
            this.chkedtInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtInactiveItem.Properties.DisplayValueGrayed");
            this.chkedtInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueUnchecked");
            // 
            // chkedtActiveItem
            // 
            resources.ApplyResources(this.chkedtActiveItem, "chkedtActiveItem");
            this.chkedtActiveItem.Name = "chkedtActiveItem";
            this.chkedtActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtActiveItem.Properties.AccessibleDescription");
            this.chkedtActiveItem.Properties.AccessibleName = resources.GetString("chkedtActiveItem.Properties.AccessibleName");
            this.chkedtActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtActiveItem.Properties.AutoHeight")));
            this.chkedtActiveItem.Properties.Caption = resources.GetString("chkedtActiveItem.Properties.Caption");
            this.chkedtActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueChecked");
            this.chkedtActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtActiveItem.Properties.DisplayValueGrayed");
            this.chkedtActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueUnchecked");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnBatch
            // 
            resources.ApplyResources(this.pnBatch, "pnBatch");
            this.pnBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBatch.Controls.Add(this.label8);
            this.pnBatch.Controls.Add(this.cbBatchNo);
            this.pnBatch.Name = "pnBatch";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbBatchNo
            // 
            resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
            this.cbBatchNo.Name = "cbBatchNo";
            this.cbBatchNo.Properties.AccessibleDescription = resources.GetString("cbBatchNo.Properties.AccessibleDescription");
            this.cbBatchNo.Properties.AccessibleName = resources.GetString("cbBatchNo.Properties.AccessibleName");
            this.cbBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("cbBatchNo.Properties.AutoHeight")));
            this.cbBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
            this.cbBatchNo.Properties.NullValuePrompt = resources.GetString("cbBatchNo.Properties.NullValuePrompt");
            this.cbBatchNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbBatchNo.Properties.NullValuePromptShowForEmptyValue")));
            this.cbBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pnLocation
            // 
            resources.ApplyResources(this.pnLocation, "pnLocation");
            this.pnLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnLocation.Controls.Add(this.ucLocationSelector1);
            this.pnLocation.Controls.Add(this.label3);
            this.pnLocation.Name = "pnLocation";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            // 
            // 
            // 
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.All;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pnFilterTop
            // 
            resources.ApplyResources(this.pnFilterTop, "pnFilterTop");
            this.pnFilterTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterTop.Controls.Add(this.dateEditFrom);
            this.pnFilterTop.Controls.Add(this.label1);
            this.pnFilterTop.Controls.Add(this.label6);
            this.pnFilterTop.Controls.Add(this.label5);
            this.pnFilterTop.Controls.Add(this.label4);
            this.pnFilterTop.Controls.Add(this.ucItemTypeSelector1);
            this.pnFilterTop.Controls.Add(this.ucItemGroupSelector1);
            this.pnFilterTop.Controls.Add(this.ucItemSelector1);
            this.pnFilterTop.Name = "pnFilterTop";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            // 
            // 
            // 
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            // 
            // 
            // 
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            // 
            // 
            // 
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1.Appearance.GradientMode")));
            this.ucItemSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1.Appearance.Image")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // gbOtherOptions
            // 
            resources.ApplyResources(this.gbOtherOptions, "gbOtherOptions");
            this.gbOtherOptions.Controls.Add(this.pnOptionTop);
            this.gbOtherOptions.Controls.Add(this.pnOptionBottom);
            this.gbOtherOptions.Name = "gbOtherOptions";
            // 
            // pnOptionTop
            // 
            resources.ApplyResources(this.pnOptionTop, "pnOptionTop");
            this.pnOptionTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionTop.Controls.Add(this.chkIncludeNoTransactionItem);
            this.pnOptionTop.Controls.Add(this.chkedtShowAllRecords);
            this.pnOptionTop.Controls.Add(this.chkedtDoNotShowZeroBalanceQtyAndCost);
            this.pnOptionTop.Controls.Add(this.chkedtDoNotShowZeroBalanceQty);
            this.pnOptionTop.Name = "pnOptionTop";
            // 
            // chkIncludeNoTransactionItem
            // 
            resources.ApplyResources(this.chkIncludeNoTransactionItem, "chkIncludeNoTransactionItem");
            this.chkIncludeNoTransactionItem.Name = "chkIncludeNoTransactionItem";
            this.chkIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleDescription");
            this.chkIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleName");
            this.chkIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeNoTransactionItem.Properties.AutoHeight")));
            this.chkIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkIncludeNoTransactionItem.Properties.Caption");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueChecked");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueGrayed");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
            this.chkIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkIncludeNoTransactionItem_CheckedChanged);
            // 
            // chkedtShowAllRecords
            // 
            resources.ApplyResources(this.chkedtShowAllRecords, "chkedtShowAllRecords");
            this.chkedtShowAllRecords.Name = "chkedtShowAllRecords";
            this.chkedtShowAllRecords.Properties.AccessibleDescription = resources.GetString("chkedtShowAllRecords.Properties.AccessibleDescription");
            this.chkedtShowAllRecords.Properties.AccessibleName = resources.GetString("chkedtShowAllRecords.Properties.AccessibleName");
            this.chkedtShowAllRecords.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowAllRecords.Properties.AutoHeight")));
            this.chkedtShowAllRecords.Properties.Caption = resources.GetString("chkedtShowAllRecords.Properties.Caption");
            this.chkedtShowAllRecords.Properties.DisplayValueChecked = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueChecked");
            this.chkedtShowAllRecords.Properties.DisplayValueGrayed = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueGrayed");
            this.chkedtShowAllRecords.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueUnchecked");
            this.chkedtShowAllRecords.Properties.RadioGroupIndex = 0;
            this.chkedtShowAllRecords.TabStop = false;
            this.chkedtShowAllRecords.CheckedChanged += new System.EventHandler(this.chkedtShowAllRecords_CheckedChanged);
            // 
            // chkedtDoNotShowZeroBalanceQtyAndCost
            // 
            resources.ApplyResources(this.chkedtDoNotShowZeroBalanceQtyAndCost, "chkedtDoNotShowZeroBalanceQtyAndCost");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Name = "chkedtDoNotShowZeroBalanceQtyAndCost";
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleDescription = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleDescription");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleName = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleName");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AutoHeight")));
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.Caption = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.Caption");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueChecked = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueChecked");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueGrayed = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueGrayed");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueUnchecked = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueUnchecked");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.RadioGroupIndex = 0;
            this.chkedtDoNotShowZeroBalanceQtyAndCost.TabStop = false;
            this.chkedtDoNotShowZeroBalanceQtyAndCost.CheckedChanged += new System.EventHandler(this.chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged);
            // 
            // chkedtDoNotShowZeroBalanceQty
            // 
            resources.ApplyResources(this.chkedtDoNotShowZeroBalanceQty, "chkedtDoNotShowZeroBalanceQty");
            this.chkedtDoNotShowZeroBalanceQty.Name = "chkedtDoNotShowZeroBalanceQty";
            this.chkedtDoNotShowZeroBalanceQty.Properties.AccessibleDescription = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.AccessibleDescription");
            this.chkedtDoNotShowZeroBalanceQty.Properties.AccessibleName = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.AccessibleName");
            this.chkedtDoNotShowZeroBalanceQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDoNotShowZeroBalanceQty.Properties.AutoHeight")));
            this.chkedtDoNotShowZeroBalanceQty.Properties.Caption = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.Caption");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueChecked = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueChecked");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueGrayed = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueGrayed");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueUnchecked = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueUnchecked");
            this.chkedtDoNotShowZeroBalanceQty.Properties.RadioGroupIndex = 0;
            this.chkedtDoNotShowZeroBalanceQty.TabStop = false;
            this.chkedtDoNotShowZeroBalanceQty.CheckedChanged += new System.EventHandler(this.chkedtDoNotShowZeroBalanceQty_CheckedChanged);
            // 
            // pnOptionBottom
            // 
            resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
            this.pnOptionBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionBottom.Controls.Add(this.label7);
            this.pnOptionBottom.Controls.Add(this.cbUOMOption);
            this.pnOptionBottom.Name = "pnOptionBottom";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbUOMOption
            // 
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            this.cbUOMOption.Properties.AccessibleDescription = resources.GetString("cbUOMOption.Properties.AccessibleDescription");
            this.cbUOMOption.Properties.AccessibleName = resources.GetString("cbUOMOption.Properties.AccessibleName");
            this.cbUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbUOMOption.Properties.AutoHeight")));
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))))});
            this.cbUOMOption.Properties.NullText = resources.GetString("cbUOMOption.Properties.NullText");
            this.cbUOMOption.Properties.NullValuePrompt = resources.GetString("cbUOMOption.Properties.NullValuePrompt");
            this.cbUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbUOMOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // pnMedium
            // 
            resources.ApplyResources(this.pnMedium, "pnMedium");
            this.pnMedium.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMedium.Controls.Add(this.tabControl1);
            this.pnMedium.Controls.Add(this.pnBottom);
            this.pnMedium.Controls.Add(this.pnCriteriaBasic);
            this.pnMedium.Name = "pnMedium";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            // 
            // 
            // 
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tabControl1.Appearance.GradientMode")));
            this.tabControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("tabControl1.Appearance.Image")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageResult;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageResult,
            this.tabPageCriteria});
            // 
            // tabPageResult
            // 
            resources.ApplyResources(this.tabPageResult, "tabPageResult");
            this.tabPageResult.Controls.Add(this.gctrReport);
            this.tabPageResult.Name = "tabPageResult";
            // 
            // tabPageCriteria
            // 
            resources.ApplyResources(this.tabPageCriteria, "tabPageCriteria");
            this.tabPageCriteria.Controls.Add(this.memoEditCriteria);
            this.tabPageCriteria.Name = "tabPageCriteria";
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
            this.memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode")));
            this.memoEditCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEditCriteria.Properties.Appearance.Image")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            this.memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // pnBottom
            // 
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnPrint);
            this.pnBottom.Controls.Add(this.sbtnPreview);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Controls.Add(this.sbtnInquiry);
            this.pnBottom.Controls.Add(this.sbtnToggleOptions);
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
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // pnCriteriaBasic
            // 
            resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
            this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaBasic.Controls.Add(this.groupBox1);
            this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.ucItemSelector2);
            this.groupBox1.Controls.Add(this.dateEditFrom2);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Name = "groupBox1";
            // 
            // ucItemSelector2
            // 
            resources.ApplyResources(this.ucItemSelector2, "ucItemSelector2");
            // 
            // 
            // 
            this.ucItemSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector2.Appearance.BackColor")));
            this.ucItemSelector2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector2.Appearance.GradientMode")));
            this.ucItemSelector2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector2.Appearance.Image")));
            this.ucItemSelector2.Appearance.Options.UseBackColor = true;
            this.ucItemSelector2.Name = "ucItemSelector2";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(this.dateEditFrom2, "dateEditFrom2");
            this.dateEditFrom2.Name = "dateEditFrom2";
            this.dateEditFrom2.Properties.AccessibleDescription = resources.GetString("dateEditFrom2.Properties.AccessibleDescription");
            this.dateEditFrom2.Properties.AccessibleName = resources.GetString("dateEditFrom2.Properties.AccessibleName");
            this.dateEditFrom2.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom2.Properties.AutoHeight")));
            this.dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom2.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom2.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom2.Properties.Mask.AutoComplete")));
            this.dateEditFrom2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.BeepOnError")));
            this.dateEditFrom2.Properties.Mask.EditMask = resources.GetString("dateEditFrom2.Properties.Mask.EditMask");
            this.dateEditFrom2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom2.Properties.Mask.MaskType")));
            this.dateEditFrom2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom2.Properties.Mask.PlaceHolder")));
            this.dateEditFrom2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.SaveLiteral")));
            this.dateEditFrom2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom2.Properties.NullValuePrompt = resources.GetString("dateEditFrom2.Properties.NullValuePrompt");
            this.dateEditFrom2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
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
            this.barbtnReportOptions,
            this.barbtnAdvancedOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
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
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedOptions, true)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.MergeOrder = 1;
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 2;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDesignReport_ItemClick);
            // 
            // barbtnReportOptions
            // 
            resources.ApplyResources(this.barbtnReportOptions, "barbtnReportOptions");
            this.barbtnReportOptions.Id = 3;
            this.barbtnReportOptions.Name = "barbtnReportOptions";
            this.barbtnReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnReportOptions_ItemClick);
            // 
            // barbtnAdvancedOptions
            // 
            resources.ApplyResources(this.barbtnAdvancedOptions, "barbtnAdvancedOptions");
            this.barbtnAdvancedOptions.Id = 5;
            this.barbtnAdvancedOptions.Name = "barbtnAdvancedOptions";
            this.barbtnAdvancedOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Balance_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnMedium);
            this.Controls.Add(this.pnCriteriaAdvanced);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockBalance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormStockBalance_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockBalance_FormClosed);
            this.Load += new System.EventHandler(this.FormStockBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvItemSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaAdvanced)).EndInit();
            this.pnCriteriaAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).EndInit();
            this.gbReportOptions.ResumeLayout(false);
            this.gbReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).EndInit();
            this.pnFilterBottom.ResumeLayout(false);
            this.pnFilterBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).EndInit();
            this.pnBatch.ResumeLayout(false);
            this.pnBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).EndInit();
            this.pnLocation.ResumeLayout(false);
            this.pnLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).EndInit();
            this.pnFilterTop.ResumeLayout(false);
            this.pnFilterTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).EndInit();
            this.gbOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).EndInit();
            this.pnOptionTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllRecords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
            this.pnOptionBottom.ResumeLayout(false);
            this.pnOptionBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMedium)).EndInit();
            this.pnMedium.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
