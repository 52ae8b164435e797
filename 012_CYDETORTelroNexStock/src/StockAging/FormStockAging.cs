/*
 * Provides the stock aging window: the user sets filters and layout options, runs an inquiry
 * through StockAgingFormHelper, reads the result in a grid of per-month quantity and cost columns,
 * and previews or prints it as a report. The helper's Criteria object is the shared state. The
 * constructor and InitializeSettings copy it into the controls, sBtnInquiry_Click copies the
 * controls back before calling Inquire, and the change handlers keep it in step with the criteria
 * memo. DetermineGridColumn decides which aging bucket columns are visible and in what order.
 * SetModuleFeatures hides filter panels for modules that are not enabled and resizes the option
 * area. Script hooks get the form at load and after each inquiry.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;
using System.Diagnostics;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraEditors;

#endregion

namespace CYDETOR.TelroNex.Stock.StockAging
{
    /// <summary>
    /// Single aging-report window built on a DevExpress XtraForm; most fields are designer
    /// controls, and the hand-written members below them hold the helper, the column groups and the
    /// layout state that the handlers share.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAging : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Source of the login user ID for activity logging, the access-right checks for preview,
        /// print and report design, and the main location used to lock the location filter.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraGrid.Views.Grid.GridView gvInventoryItem;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemFurtherDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroupDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemTypeDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationContact;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationNote;
        private DevExpress.XtraGrid.Columns.GridColumn col1MonthQty;
        private DevExpress.XtraGrid.Columns.GridColumn col2MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col3MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col4MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;

        /// <summary>
        /// The 14 location detail columns, added to or removed from the grid as one group after
        /// each inquiry, depending on Criteria.ByLocation.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn[] myLocationList;
        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn col5AboveQty;
        private DevExpress.XtraGrid.Columns.GridColumn col5MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col6MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col7MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col8MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col9MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col10MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceQty;
        private DevExpress.XtraGrid.Columns.GridColumn col11AboveQty;

        private DevExpress.XtraGrid.Columns.GridColumn colCurrentCost;
        private DevExpress.XtraGrid.Columns.GridColumn col1MonthCost;
        private DevExpress.XtraGrid.Columns.GridColumn col2MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col3MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col4MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col5MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col6MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col7MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col8MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col9MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col10MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col11AboveCost;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCost;
        private DevExpress.XtraGrid.Columns.GridColumn col5AboveCost;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentQty;

        /// <summary>
        /// All 27 quantity columns, from the current bucket through every monthly and "&amp;Above"
        /// bucket to the balance. InitializeFormControl registers them under "Quantity", and
        /// SetExtraDecimal changes their decimal display.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn[] myQtyList1;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchManufacturedDate;
        /// <summary>
        /// The 27 cost columns that match myQtyList1, ending with the total cost column, registered
        /// under "Cost" in InitializeFormControl.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn[] myCostList1;
        private DevExpress.XtraGrid.Columns.GridColumn col11MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col11MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col12MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col13MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col14MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col15MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col16MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col17MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col18MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col19MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col20MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col21MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col22MonthsQty;
        private DevExpress.XtraGrid.Columns.GridColumn col12MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col13MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col23AboveQty;
        private DevExpress.XtraGrid.Columns.GridColumn col14MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col15MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col16MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col17MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col18MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col19MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col20MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col21MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col22MonthsCost;
        private DevExpress.XtraGrid.Columns.GridColumn col23AboveCost;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private Label label1;
        private Label label4;
        private Label label3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panel2;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private Label label6;
        private DevExpress.XtraEditors.PanelControl panLocation;
        private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtByLocation;
        private Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtSortBy;
        private Label label7;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private Label label9;
        private DevExpress.XtraEditors.DateEdit dateAgingDate;
        private DevExpress.XtraEditors.PanelControl panSubFilterOptions;
        private DevExpress.XtraEditors.PanelControl panBatch;
        private DevExpress.XtraEditors.CheckEdit chkEdtIncludeEmptyBatch;
        private DevExpress.XtraEditors.CheckEdit chkedtShowBatch;
        private DevExpress.XtraEditors.PanelControl panItemActive;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
        private Label label5;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtAgingMonths;
        private Label label10;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtUOMOption;
        private Label label8;
        private DevExpress.XtraEditors.GroupControl groupBoxGridOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCost;
        private DevExpress.XtraEditors.CheckEdit chkedtShowQuantity;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private IContainer components;
        /// <summary>
        /// Database connection settings passed to every helper, selector, script object and report
        /// call the form makes.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria object, the inquiry result table (dtblPurchase), the report options
        /// and the saved settings. It is set to null once the form has closed.
        /// </summary>
        private StockAgingFormHelper myFormHelper;
        /// <summary>
        /// Last value read from the system option that restricts locations to the user's own access
        /// right; refreshed in RefreshDesignReport.
        /// </summary>
        private bool myFilterByLocation;
        /// <summary>
        /// Script object for the "StockAging" form; it receives OnFormInitialize on load and
        /// OnFormInquiry after every inquiry.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Grid layout customizer for gvInventoryItem. It is created after the first
        /// SetModuleFeatures call, so it is null during that call.
        /// </summary>
        private CustomizeGridLayout myMasterGridLayout;

        #region Constructor

        /// <summary>
        /// Builds the form in a fixed order: controls, combo items, helper and script object,
        /// column groups, license-driven criteria, user controls, setting values, module layout,
        /// then grid layout and access-right wiring. Later steps read values the earlier steps set.
        /// </summary>
        public FormStockAging(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Initialize static choice of combobox
            cboedtUOMOption.Properties.Items.Clear();
            // The combo items are filled from enum strings, and sBtnInquiry_Click casts
            // SelectedIndex straight back to the enum. The item order here must therefore follow
            // the enum's value order, or the wrong option is sent to the helper.
            cboedtUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cboedtGroupBy.Properties.Items.Clear();
            cboedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));
            cboedtSortBy.Properties.Items.Clear();
            cboedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(InventorySortByOption)));
            myDBSetting = dbSetting;
            // GetOrCreate returns the authentication object for this database setting, and it is
            // used again for access-right listeners further down.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = new StockAgingFormHelper(myDBSetting);
            // The script object is created before InitializeSettings, because the change handlers
            // fired from there run before Load.
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "StockAging");

            // Report design stays disabled until a successful pass through sBtnInquiry_Click
            // enables it, so there is data to design against.
            barBtnDesignReport.Enabled = false;
            // Default aging date is today with the time part removed.
            dateAgingDate.DateTime = System.DateTime.Now.Date;

            //Location Column List
            myLocationList = new DevExpress.XtraGrid.Columns.GridColumn[] {this.colLocation,
                this.colLocationDescription, this.colLocationDesc2, this.colLocationAddr1, this.colLocationAddr2,
                this.colLocationAddr3, this.colLocationAddr4, this.colLocationPostCode, this.colLocationPhone1,
                this.colLocationPhone2, this.colLocationFax1, this.colLocationFax2, this.colLocationContact, this.colLocationNote
            };

            //Monthly Qty Column List
            myQtyList1 = new DevExpress.XtraGrid.Columns.GridColumn[] {this.colCurrentQty, this.col1MonthQty, 
                this.col2MonthsQty, this.col3MonthsQty, this.col4MonthsQty, this.col5MonthsQty, this.col5AboveQty,
                this.col6MonthsQty, this.col7MonthsQty, this.col8MonthsQty, this.col9MonthsQty, 
                this.col10MonthsQty, this.col11AboveQty, this.col11MonthsQty, this.col12MonthsQty, this.col13MonthsQty,
                this.col14MonthsQty, this.col15MonthsQty, this.col16MonthsQty, this.col17MonthsQty, this.col18MonthsQty, 
                this.col19MonthsQty, this.col20MonthsQty, this.col21MonthsQty, this.col22MonthsQty, this.col23AboveQty, 
                this.colBalanceQty
            };

            //Monthly Cost Column List
            myCostList1 = new DevExpress.XtraGrid.Columns.GridColumn[] {this.colCurrentCost, this.col1MonthCost, 
                this.col2MonthsCost, this.col3MonthsCost, this.col4MonthsCost, this.col5AboveCost, this.col5MonthsCost,
                this.col6MonthsCost, this.col7MonthsCost, this.col8MonthsCost, this.col9MonthsCost, this.col10MonthsCost, 
                this.col11AboveCost, this.col11MonthsCost, this.col12MonthsCost, this.col13MonthsCost, this.col14MonthsCost,
                this.col15MonthsCost, this.col16MonthsCost, this.col17MonthsCost, this.col18MonthsCost, this.col19MonthsCost, 
                this.col20MonthsCost, this.col21MonthsCost, this.col22MonthsCost, this.col23AboveCost, this.colTotalCost
            };

            // The licensed module flags decide the starting by-location choice. ByLocation
            // defaults to true only when multi-location stock is enabled, and this overrides any
            // saved value.
            CYDETOR.TelroNex.Controller.ModuleController controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;
            if (controller.MultiLocationStock.Enable)
            {
                myFormHelper.Criteria.ByLocation = true;
            }
            else
            {
                myFormHelper.Criteria.ByLocation = false;
            }
            // Without the multi-UOM module the UOM option is forced to ShowMultiUOM before the
            // combo is set. SetExtraDecimal will then add two extra decimals to quantities after
            // each inquiry.
            if (!controller.MultiUOM.Enable)
            {
                myFormHelper.Criteria.UOMOption = ShowUOMOption.ShowMultiUOM;
            }
            // The selectors bind to the Criteria filter objects before InitializeSettings pushes
            // the remaining criteria values into the option controls.
            InitializeUserControls();
            // Assigning these control values raises the wired change handlers whenever a value
            // differs from the designer default. DetermineGridColumn and the criteria memo can
            // therefore already run here, before any data is loaded.
            InitializeSettings();

            // Called before SetModuleFeatures and before the grid layout customizer is created, so
            // the quantity and cost columns are registered while the grid is still in its designer
            // state.
            InitializeFormControl();
            SetModuleFeatures();
            
            // Created only after SetModuleFeatures has laid out the form. The SaveDefaultLayout
            // call inside SetModuleFeatures is skipped on this first pass and runs only on later
            // module-change calls.
            myMasterGridLayout = new CustomizeGridLayout(myDBSetting, Name, gvInventoryItem);
            GridViewUtils.SetEvenOddRowAppearance(gvInventoryItem);

            // Applied once now and again whenever access rights change. The listener is registered
            // with this form as its owner.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Aging_Report.htm");
            // Logs that the window was opened, using the localized message that embeds the login
            // user ID.
            ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(StockAgingStringId.OpenedStockAgingWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Each selector is bound to the matching filter object held in Criteria, so choices made
        /// in these controls are seen by the helper at inquiry time without being copied back.
        /// </summary>
        private void InitializeUserControls()
        {
            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
            ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
        }

        /// <summary>
        /// Copies the saved criteria into the option controls. SelectedIndex takes the enum values
        /// cast to int, and AgingMonths is used directly as an index into the three aging-month
        /// items defined in the designer.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtByLocation.Checked = myFormHelper.Criteria.ByLocation;
            chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
            chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
            cboedtAgingMonths.SelectedIndex = myFormHelper.Criteria.AgingMonths;
            cboedtUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            cboedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            cboedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtShowBatch.Checked = myFormHelper.Criteria.ShowBatch;
            chkEdtIncludeEmptyBatch.Checked = myFormHelper.Criteria.IncludeEmptyBatch;
            chkedtShowQuantity.Checked = myFormHelper.Criteria.ShowQuantity;
            chkedtShowCost.Checked = myFormHelper.Criteria.ShowCost;
        }

        /// <summary>
        /// Registers every quantity and cost column's FieldName with FormControlUtil under a
        /// "Quantity" or "Cost" category, then lets InitControls apply that to the form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil firmControlUtil = new FormControlUtil(myDBSetting, false);
            foreach (GridColumn column in myQtyList1)
            {
                firmControlUtil.AddField(column.FieldName, "Quantity");
            }
            foreach (GridColumn column in myCostList1)
            {
                firmControlUtil.AddField(column.FieldName, "Cost");
            }

            firmControlUtil.InitControls(this);
        }

        #endregion

        /// <summary>
        /// Lays out the criteria area for the modules that are currently enabled. It can run more
        /// than once: at construction and again through InvokeModuleFeature whenever the module
        /// controller reports a change. Each run first resets sizes and locations to DPI-scaled
        /// design values, so the height subtractions below do not add up across runs.
        /// </summary>
        private void SetModuleFeatures()
        {
            int criteriaPanelHeightPart1 = 0;
            int criteriaPanelHeightPart2 = 0;
            CYDETOR.TelroNex.Controller.ModuleController controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            int w = 0; int h = 0;

            // Each design value at 96 DPI is scaled by AutoScaleDimensions / 96. For example, at
            // 144 DPI the filter group becomes 482 * 1.5 = 723 wide and 230 * 1.5 = 345 high.
            w = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width) / 96f) * 482F));
            h = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height) / 96f) * 230F));
            groupBoxFilterOptions.Size = new System.Drawing.Size(w, h);

            w = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width) / 96f) * 464F));
            h = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height) / 96f) * 64F));
            panSubFilterOptions.Size = new System.Drawing.Size(w, h);

            w = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width) / 96f) * 10F));
            h = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height) / 96f) * 156F));
            panSubFilterOptions.Location = new System.Drawing.Point(w, h);

            w = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width) / 96f) * 0F));
            h = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height) / 96f) * 42F));
            panItemActive.Location = new System.Drawing.Point(w, h);

            w = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width) / 96f) * 492F));
            h = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height) / 96f) * 62F));
            groupBoxReportOptions.Location = new System.Drawing.Point(w, h);

            w = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width) / 96f) * 492F));
            h = CYDETOR.Data.Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height) / 96f) * 162F));
            groupBoxGridOptions.Location = new System.Drawing.Point(w, h);


            // Without multi-location stock the location panel is hidden. The sub-filter panel
            // moves up into its place and the filter group loses that panel's height.
            if (!controller.MultiLocationStock.Enable)
            {
                panLocation.Visible = false;
                myFormHelper.Criteria.LocationVisible = false;
                panSubFilterOptions.Location = new System.Drawing.Point(panSubFilterOptions.Location.X, panLocation.Location.Y);
                groupBoxFilterOptions.Size = new System.Drawing.Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - panLocation.Height);
            }
            else
            {
                panLocation.Visible = true;
                myFormHelper.Criteria.LocationVisible = true;
                criteriaPanelHeightPart1 = groupBoxFilterOptions.Height + 10;
            }

            // Without batch numbers the batch panel is hidden, the active-item panel moves up to
            // its Y position, and both the sub-filter panel and the filter group shrink by its
            // height. Every branch sets the left-hand height to the filter group height plus a
            // 10-pixel margin.
            if (!controller.BatchNo.Enable)
            {
                panBatch.Visible = false;
                myFormHelper.Criteria.BatchVisible = false;
                panItemActive.Location = new System.Drawing.Point(panItemActive.Location.X, panBatch.Location.Y);
                panSubFilterOptions.Size = new System.Drawing.Size(panSubFilterOptions.Size.Width, panSubFilterOptions.Size.Height - panBatch.Height);

                groupBoxFilterOptions.Size = new System.Drawing.Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - panBatch.Height);
                criteriaPanelHeightPart1 = groupBoxFilterOptions.Height + 10;
            }
            else
            {
                panBatch.Visible = true;
                myFormHelper.Criteria.BatchVisible = true;
                criteriaPanelHeightPart1 = groupBoxFilterOptions.Height + 10;
            }

            // Without multi-UOM the other-options group is hidden, the report-options group moves
            // to its Y position, and the grid-options group is placed 10 pixels below the report
            // options. The right-hand height is the sum of the groups still shown plus margins.
            if (!controller.MultiUOM.Enable)
            {
                myFormHelper.Criteria.UOMVisible = false;
                groupBoxOtherOptions.Visible = false;
                groupBoxReportOptions.Location = new System.Drawing.Point(groupBoxReportOptions.Location.X, groupBoxOtherOptions.Location.Y);
                groupBoxGridOptions.Location = new System.Drawing.Point(groupBoxGridOptions.Location.X, groupBoxReportOptions.Height + 10);
                criteriaPanelHeightPart2 = groupBoxReportOptions.Height + groupBoxGridOptions.Height + 10;
            }
            else
            {
                groupBoxOtherOptions.Visible = true;
                myFormHelper.Criteria.UOMVisible = true;
                criteriaPanelHeightPart2 = groupBoxOtherOptions.Height + groupBoxReportOptions.Height + groupBoxGridOptions.Height + 20;
            }

            // The criteria panel takes the taller of the two columns. For example, a left height
            // of 250 against a right height of 230 gives 250.
            if (criteriaPanelHeightPart1 > criteriaPanelHeightPart2)
            {
                panelCriteria.Height = criteriaPanelHeightPart1;
            }
            else
            {
                panelCriteria.Height = criteriaPanelHeightPart2;
            }

            // After a module change the current layout is saved as the grid's default, which is
            // possible only once the customizer exists, as noted above.
            if (myMasterGridLayout != null)
            {
                myMasterGridLayout.SaveDefaultLayout();
            }

        }


        private void gvStock_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();

        }

        private void ToggleGridButtons()
        {
            sbtnToggleOptions.Enabled = gvInventoryItem.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }

        /// <summary>
        /// Opens the report designer through the helper. The menu item is shown only when the
        /// TOOLS_RPT_SHOW right is granted and is enabled only after an inquiry.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The options dialog edits the helper's ReportOption object directly, and the result
            // is saved right after the dialog closes.
            CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Sets ExtraDecimal on the quantity columns whose editor display format is
        /// DecimalNumberFormatInfo; other quantity columns and all cost columns are left unchanged.
        /// </summary>
        private void SetExtraDecimal(int extraDecimal)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in myQtyList1)
            {
                if (column.ColumnEdit != null && column.ColumnEdit.DisplayFormat != null && column.ColumnEdit.DisplayFormat.Format is DecimalNumberFormatInfo)
                {
                    DecimalNumberFormatInfo info = (DecimalNumberFormatInfo)column.ColumnEdit.DisplayFormat.Format;
                    info.ExtraDecimal = extraDecimal;
                }
            }
        }

        /// <summary>
        /// Main inquiry path, run by the button, by F9, and by preview or print when the grid has
        /// no data yet. It copies every option control into Criteria, asks the helper for data,
        /// notifies scripts, then rebinds and rearranges the grid.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // An empty date box is replaced with the current date and time before its DateTime is
            // copied into Criteria.
            if (dateAgingDate.Text.Trim() == "")
            {
                dateAgingDate.DateTime = DateTime.Now;
            }

            // Every option is re-read from its control here, because not all controls have change
            // handlers that update Criteria.
            myFormHelper.Criteria.ByLocation = chkedtByLocation.Checked;
            myFormHelper.Criteria.PrintActiveItem = chkedtPrintActiveItem.Checked;
            myFormHelper.Criteria.PrintInactiveItem = chkedtPrintInactiveItem.Checked;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.AgingMonths = cboedtAgingMonths.SelectedIndex;
            myFormHelper.Criteria.UOMOption = (ShowUOMOption)cboedtUOMOption.SelectedIndex;
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cboedtGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cboedtSortBy.SelectedIndex;
            myFormHelper.Criteria.Date = dateAgingDate.DateTime;
            myFormHelper.Criteria.ShowBatch = chkedtShowBatch.Checked;
            myFormHelper.Criteria.IncludeEmptyBatch = chkEdtIncludeEmptyBatch.Checked;
            myFormHelper.Criteria.ShowQuantity = chkedtShowQuantity.Checked;
            myFormHelper.Criteria.ShowCost = chkedtShowCost.Checked;

            // Batch detail columns that are shown in, or hidden from, the customization form
            // together with the batch number column.
            GridColumn[] batchColumn = new GridColumn[] { colBatchDescription, colBatchExpiryDate, colBatchManufacturedDate };
            try
            {

                // Inquire fills myFormHelper.dtblPurchase, which the script hook and the grid
                // binding below both use.
                myFormHelper.Inquire();
                FormInquiryEventArgs e1 = new FormInquiryEventArgs(this, myFormHelper.dtblPurchase);
                // Scripts get OnFormInquiry with the result table through FormInquiryEventArgs,
                // matched by the (object, FormInquiryEventArgs) signature.
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), e1.GetType() }, new object[] { this, e1 });
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(StockAgingStringId.InquiredStockAging, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            }

            catch (CYDETOR.Data.DataAccessException de)
            {
                // A data access failure is shown as a message, and the method goes on to bind
                // whatever table the helper holds.
                AppMessage.ShowErrorMessage(de.Message);
            }
            // Multi-UOM output shows quantities with two extra decimals; any other UOM option
            // shows none.
            if (myFormHelper.Criteria.UOMOption == ShowUOMOption.ShowMultiUOM)
            {
                SetExtraDecimal(2);
            }
            else
            {
                SetExtraDecimal(0);
            }
            // Columns are arranged before the new table is bound, then ForceInitialize builds the
            // grid's data state at once, so the location and batch checks below act on an
            // initialized view.
            DetermineGridColumn();
            gctrReport.DataSource = myFormHelper.dtblPurchase;
            gctrReport.ForceInitialize();

            if (myFormHelper.Criteria.ByLocation)
            {
                // The Contains check on colLocation stops the location group from being added
                // twice when several inquiries in a row are made by location.
                if (!gvInventoryItem.Columns.Contains(colLocation))
                {
                    gvInventoryItem.Columns.AddRange(myLocationList);
                }
            }
            else
            {
                // Removing a column that is already absent is done for each column on every
                // non-location inquiry.
                foreach (GridColumn column in myLocationList)
                {
                    gvInventoryItem.Columns.Remove(column);
                }
            }

            if (myFormHelper.Criteria.ShowBatch == true)
            {
                // The batch number is placed at visible index 2, right after item code and
                // description, and only when it is currently hidden, so a position the user chose
                // is kept.
                if (colBatchNo.VisibleIndex == -1)
                {
                    colBatchNo.VisibleIndex = 2;
                    colBatchNo.OptionsColumn.ShowInCustomizationForm = true;

                    foreach (GridColumn column in batchColumn)
                    {
                        column.OptionsColumn.ShowInCustomizationForm = true;
                    }
                }
            }
            else
            {
                // The batch column is hidden only if it is showing, and it is also removed,
                // together with its detail columns, from the customization form so the user cannot
                // bring it back without batch data.
                if (colBatchNo.VisibleIndex != -1)
                {
                    colBatchNo.VisibleIndex = -1;
                    colBatchNo.OptionsColumn.ShowInCustomizationForm = false;

                    foreach (GridColumn column in batchColumn)
                    {
                        column.OptionsColumn.ShowInCustomizationForm = false;
                    }
                }
            }


            // Sorting is reapplied after rebinding, so the Sort By choice holds for the new data.
            SortGridData();

            // Print, preview, design and the options toggle become available once an inquiry has
            // run.
            printButton1.Enabled = true;
            previewButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            sbtnToggleOptions.Enabled = true;

            // The Criteria tab shows the readable form of the criteria used for this inquiry.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            Cursor.Current = savedCursor;
        }

        /// <summary>
        /// Sets VisibleIndex on the aging columns according to the Show Quantity and Show Cost
        /// checks and the aging-month choice. Index 0 shows buckets 0 to 4 plus "5 &amp; Above",
        /// index 1 shows 0 to 10 plus "11 &amp; Above", and index 2 shows 0 to 22 plus "23 &amp;
        /// Above". Columns outside the choice get -1, which hides them.
        /// </summary>
        private void DetermineGridColumn()
        {
            //Column List
            DevExpress.XtraGrid.Columns.GridColumn[] currentQty = new DevExpress.XtraGrid.Columns.GridColumn[] {
                 colCurrentQty, col1MonthQty, col2MonthsQty, col3MonthsQty, col4MonthsQty
             };

            DevExpress.XtraGrid.Columns.GridColumn[] currentCost = new DevExpress.XtraGrid.Columns.GridColumn[] {
                 colCurrentCost, col1MonthCost, col2MonthsCost, col3MonthsCost, col4MonthsCost
             };

            // Buckets 5 to 10 plus "11 & Above". When the longest range is chosen, the loops use
            // only the first six entries, so "11 & Above" is left out in favour of col2.
            DevExpress.XtraGrid.Columns.GridColumn[] col = new DevExpress.XtraGrid.Columns.GridColumn[]{
                 col5MonthsQty, col6MonthsQty, col7MonthsQty, col8MonthsQty, col9MonthsQty, col10MonthsQty, col11AboveQty
             };

            DevExpress.XtraGrid.Columns.GridColumn[] cost = new DevExpress.XtraGrid.Columns.GridColumn[] {                  
                 col5MonthsCost, col6MonthsCost, col7MonthsCost, col8MonthsCost, col9MonthsCost, col10MonthsCost, col11AboveCost
             };

            // Buckets 11 to 22 plus "23 & Above", used only when the third aging choice is
            // selected.
            DevExpress.XtraGrid.Columns.GridColumn[] col2 = new DevExpress.XtraGrid.Columns.GridColumn[] {
                col11MonthsQty, col12MonthsQty, col13MonthsQty, col14MonthsQty, col15MonthsQty, 
                col16MonthsQty, col17MonthsQty, col18MonthsQty, col19MonthsQty, col20MonthsQty, 
                col21MonthsQty , col22MonthsQty, col23AboveQty
            };

            DevExpress.XtraGrid.Columns.GridColumn[] cost2 = new DevExpress.XtraGrid.Columns.GridColumn[] {
                col11MonthsCost, col12MonthsCost, col13MonthsCost, col14MonthsCost, col15MonthsCost, 
                col16MonthsCost, col17MonthsCost, col18MonthsCost, col19MonthsCost, col20MonthsCost, 
                col21MonthsCost, col22MonthsCost, col23AboveCost
            };
            // Aging columns are placed after the item type column. VisibleIndex1 keeps its
            // original position so that it can be put back at the end.
            int VisibleIndex = colItemType.VisibleIndex;
            int VisibleIndex1 = colItemType.VisibleIndex;
            // When item type is hidden, numbering starts after index 5 instead, so the first aging
            // column gets index 6.
            if (colItemType.VisibleIndex == -1)
            {
                VisibleIndex = 5;
            }

            // With both checks on, quantity and cost columns alternate. Example: item type at 4
            // and aging index 0 gives current qty 5, current cost 6, and so on up to 4-month cost
            // 14, then "5 & Above" qty 15 and cost 16, balance 17 and total 18.
            if (chkedtShowQuantity.Checked && chkedtShowCost.Checked)
            {
                for (int j = 0; j < currentQty.Length; j++)
                {
                    currentQty[j].VisibleIndex = ++VisibleIndex;
                    currentCost[j].VisibleIndex = ++VisibleIndex;
                }
                // The shortest range hides every monthly column from 5 up and shows only the "5 &
                // Above" pair.
                if (cboedtAgingMonths.SelectedIndex == 0)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col)
                    {
                        column.VisibleIndex = -1;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost)
                    {
                        column.VisibleIndex = -1;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col2)
                    {
                        column.VisibleIndex = -1;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost2)
                    {
                        column.VisibleIndex = -1;
                    }
                    col5AboveQty.VisibleIndex = ++VisibleIndex;
                    col5AboveCost.VisibleIndex = ++VisibleIndex;
                }
                else if (cboedtAgingMonths.SelectedIndex == 1)
                {
                    // Seven quantity and cost pairs follow the current-to-4-month block. Example:
                    // with item type at 4 the last pair ("11 & Above") ends at index 28, so
                    // balance gets 29 and total gets 30.
                    for (int j = 0; j < col.Length; j++)
                    {
                        col[j].VisibleIndex = ++VisibleIndex;
                        cost[j].VisibleIndex = ++VisibleIndex;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col2)
                    {
                        column.VisibleIndex = -1;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost2)
                    {
                        column.VisibleIndex = -1;
                    }
                    col5AboveQty.VisibleIndex = -1;
                    col5AboveCost.VisibleIndex = -1;
                }
                else
                {
                    // Six pairs for months 5 to 10, then thirteen pairs for months 11 to 22 and
                    // "23 & Above". Both "Above" pairs for 5 and 11 are hidden.
                    for (int j = 0; j < col.Length - 1; j++)
                    {
                        col[j].VisibleIndex = ++VisibleIndex;
                        cost[j].VisibleIndex = ++VisibleIndex;
                    }
                    for (int j = 0; j < col2.Length; j++)
                    {
                        col2[j].VisibleIndex = ++VisibleIndex;
                        cost2[j].VisibleIndex = ++VisibleIndex;
                    }
                    col5AboveQty.VisibleIndex = -1;
                    col5AboveCost.VisibleIndex = -1;
                    col11AboveQty.VisibleIndex = -1;
                    col11AboveCost.VisibleIndex = -1;
                }              
                // Balance quantity and total cost close the row in every aging range when both
                // checks are on.
                colBalanceQty.VisibleIndex = ++VisibleIndex;
                colTotalCost.VisibleIndex = ++VisibleIndex;
            }
            else if (chkedtShowQuantity.Checked)
            {
                // Quantity only: the cost groups are hidden, each group only if its first column
                // is currently visible.
                if (colCurrentCost.VisibleIndex != -1)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in currentCost)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                if (col5MonthsCost.VisibleIndex != -1)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                if (col11MonthsCost.VisibleIndex != -1)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost2)
                    {
                        column.VisibleIndex = -1;
                    }
                }


                col5AboveCost.VisibleIndex = -1;
                // If the quantity block is already showing, numbering continues after the 4-month
                // quantity column's current index instead of placing the block again.
                if (colCurrentQty.VisibleIndex == -1)
                {
                    for (int j = 0; j < currentQty.Length; j++)
                    {
                        currentQty[j].VisibleIndex = ++VisibleIndex;
                    }
                }
                else
                {
                    VisibleIndex = col4MonthsQty.VisibleIndex;
                }
                // Same three aging ranges as above, with quantity columns only, and each visible
                // index one higher than the last.
                if (cboedtAgingMonths.SelectedIndex == 0)
                {
                    col5AboveQty.VisibleIndex = ++VisibleIndex;
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col)
                    {
                        column.VisibleIndex = -1;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col2)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                else if (cboedtAgingMonths.SelectedIndex == 1)
                {
                    col5AboveQty.VisibleIndex = -1;
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col)
                    {
                        column.VisibleIndex = ++VisibleIndex;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col2)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                else
                {
                    for (int j = 0; j < col.Length - 1; j++)
                    {
                        col[j].VisibleIndex = ++VisibleIndex;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col2)
                    {
                        column.VisibleIndex = ++VisibleIndex;
                    }
                    col11AboveQty.VisibleIndex = -1;
                    col5AboveQty.VisibleIndex = -1;
                }
                // Balance quantity ends the quantity-only layout; total cost is hidden.
                colBalanceQty.VisibleIndex = ++VisibleIndex;
                colTotalCost.VisibleIndex = -1;
            }
            else if (chkedtShowCost.Checked)
            {
                // Cost only: the mirror of the quantity-only branch, hiding quantity groups and
                // numbering the cost columns.
                if (colCurrentQty.VisibleIndex != -1)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in currentQty)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                if (col5MonthsQty.VisibleIndex != -1)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                if (col11MonthsQty.VisibleIndex != -1)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in col2)
                    {
                        column.VisibleIndex = -1;
                    }
                }
                col5AboveQty.VisibleIndex = -1;
                // As with quantities, an already visible cost block keeps its place, and numbering
                // continues from the 4-month cost column.
                if (colCurrentCost.VisibleIndex == -1)
                {
                    for (int j = 0; j < currentCost.Length; j++)
                    {
                        currentCost[j].VisibleIndex = ++VisibleIndex;
                    }
                }
                else
                {
                    VisibleIndex = col4MonthsCost.VisibleIndex;
                }
                if (cboedtAgingMonths.SelectedIndex == 0)
                {
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost)
                    {
                        column.VisibleIndex = -1;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost2)
                    {
                        column.VisibleIndex = -1;
                    }
                    col5AboveCost.VisibleIndex = ++VisibleIndex;
                }
                else if (cboedtAgingMonths.SelectedIndex == 1)
                {
                    for (int j = 0; j < cost.Length; j++)
                    {                       
                        cost[j].VisibleIndex = ++VisibleIndex;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost2)
                    {
                        column.VisibleIndex = -1;
                    }
                    col5AboveCost.VisibleIndex = -1;
                }
                else
                {                   
                    for (int j = 0; j < cost.Length - 1; j++)
                    {
                        cost[j].VisibleIndex = ++VisibleIndex;
                    }
                    foreach (DevExpress.XtraGrid.Columns.GridColumn column in cost2)
                    {
                        column.VisibleIndex = ++VisibleIndex;
                    }
                    col5AboveCost.VisibleIndex = -1;
                    col11AboveCost.VisibleIndex = -1;
                }                
                // Total cost ends the cost-only layout; balance quantity is hidden.
                colTotalCost.VisibleIndex = ++VisibleIndex;
                colBalanceQty.VisibleIndex = -1;
            }

            // Item code, description, UOM and group are pinned to the first four positions after
            // the aging columns are placed.
            colItemCode.VisibleIndex = 0;
            colItemDesc.VisibleIndex = 1;
            colUOM.VisibleIndex = 2;
            colItemGroup.VisibleIndex = 3;
            // Item type goes back to the index it had on entry, which is -1 if it was hidden.
            colItemType.VisibleIndex = VisibleIndex1;            
        }

        /// <summary>
        /// Hides or shows the criteria panel and swaps the button caption. Inquiry is enabled only
        /// while the criteria are visible, so F9 cannot run an inquiry against hidden options.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {

            panelCriteria.Visible = !panelCriteria.Visible;
            sBtnInquiry.Enabled = panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(StockAgingStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(StockAgingStringId.Code_ShowOptions);
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is set on the form, so these function keys reach it before the focused
        /// control: F9 inquiry, F8 preview, F7 print, F6 options toggle. Each one acts only while
        /// its button is enabled.
        /// </summary>
        private void FormStockMovement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sBtnInquiry.Enabled)
                {
                    sBtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Re-sorts the grid at once without a new inquiry, then records the choice in Criteria and
        /// refreshes the memo.
        /// </summary>
        private void cboedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortGridData();
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cboedtSortBy.SelectedIndex;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

        }

        /// <summary>
        /// Sort By index 0 sorts ascending by item code; any other index clears that and sorts by
        /// description. The designer's extra sort keys on batch number and UOM are left as they
        /// are.
        /// </summary>
        private void SortGridData()
        {
            colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            if (cboedtSortBy.SelectedIndex == 0)
            {
                colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colItemDesc.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colItemDesc.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// The grouping choice only updates Criteria and the memo here; the grid is not regrouped
        /// until the next inquiry.
        /// </summary>
        private void cboedtGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cboedtGroupBy.SelectedIndex;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
        }

        /// <summary>
        /// Each time the window is activated, the four selectors rebuild their lookup editors, so
        /// the lists can reflect data changed while another window had focus.
        /// </summary>
        private void FormStockAging_Activated(object sender, EventArgs e)
        {
            ucItemGroupSelector1.RefreshLookupEditBuilder();
            ucItemSelector1.RefreshLookupEditBuilder();
            ucLocationSelector1.RefreshLookupEditBuilder();
            ucItemTypeSelector1.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Keeps Criteria.IsShowCriteria in step with the check box.
        /// </summary>
        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
        }

        private void chkedtPrintActiveItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtPrintActiveItem.Checked && !chkedtPrintInactiveItem.Checked)
            {
                chkedtPrintInactiveItem.Checked = true;
            }
        }

        private void chkedtPrintInactiveItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtPrintInactiveItem.Checked && !chkedtPrintActiveItem.Checked)
            {
                chkedtPrintActiveItem.Checked = true;
            }
        }

        /// <summary>
        /// Including empty batches only has meaning when batches are shown, so unchecking Show
        /// Batch clears and disables that option.
        /// </summary>
        private void chkedtShowBatch_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowBatch.Checked)
            {
                chkEdtIncludeEmptyBatch.Checked = false;
                chkEdtIncludeEmptyBatch.Enabled = false;
            }
            else
            {
                chkEdtIncludeEmptyBatch.Enabled = true;
            }
        }

        /// <summary>
        /// Unchecking quantity forces cost on, which raises the cost handler if cost was off. The
        /// cost handler does the same in reverse, so at least one of the two stays checked and
        /// DetermineGridColumn always has a branch to take.
        /// </summary>
        private void chkedtShowQuantity_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowQuantity.Checked)
            {
                chkedtShowCost.Checked = true;
            }

            myFormHelper.Criteria.ShowQuantity = chkedtShowQuantity.Checked;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            DetermineGridColumn();
        }

        /// <summary>
        /// Mirror of the quantity handler: unchecking cost forces quantity on before Criteria and
        /// the grid columns are updated.
        /// </summary>
        private void chkedtShowCost_CheckedChanged(object sender, EventArgs e)
        {

            if (!chkedtShowCost.Checked)
            {
                chkedtShowQuantity.Checked = true;
            }

            myFormHelper.Criteria.ShowCost = chkedtShowCost.Checked;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            DetermineGridColumn();
        }

        /// <summary>
        /// Changing the aging range updates Criteria and rearranges the columns at once, before any
        /// new inquiry.
        /// </summary>
        private void cboedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.AgingMonths = cboedtAgingMonths.SelectedIndex;
            DetermineGridColumn();
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
        }

        /// <summary>
        /// Module controller callback. The controller argument is ignored, and SetModuleFeatures is
        /// queued on the form's UI thread with BeginInvoke, so the layout runs there after the
        /// current message is handled.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        /// <summary>
        /// Registers for module changes with this form as owner, tags both report buttons with the
        /// "Stock Aging" report type and database, then runs the OnFormInitialize script hook.
        /// </summary>
        private void FormStockAging_Load(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            previewButton1.ReportType = "Stock Aging";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Stock Aging";
            printButton1.SetDBSetting(myDBSetting);
            FormInitialize();
        }
        /// <summary>
        /// Scripts get OnFormInitialize with FormInitializeEventArgs, which gives access to the
        /// criteria panel, the button panel and the tab control so they can add their own controls.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
        }

        /// <summary>
        /// Base for the script event arguments, exposing the form's database setting and three of
        /// its containers without exposing the form's other members.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockAging myForm;

            public FormEventArgs(FormStockAging form)
            {
                this.myForm = form;
            }

            public DBSetting DBSetting
            {
                get { return this.myForm.myDBSetting; }
            }

            public PanelControl PanelCriteria
            {
                get { return this.myForm.panelCriteria; }
            }

            public PanelControl PanelButtons
            {
                // panel3 is the bottom panel that holds the print, preview, inquiry, options and
                // close buttons.
                get { return this.myForm.panel3; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return this.myForm.tabControl1; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockAging form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Adds the inquiry result table to the script arguments; it is the same DataTable instance
        /// that is then bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultDataTable;

            public FormInquiryEventArgs(FormStockAging form, DataTable resultDataTable)
                : base(form)
            {
                this.myResultDataTable = resultDataTable;
            }

            public DataTable ResultDataTable
            {
                get { return myResultDataTable; }
            }
        }

        #region Design Report

        /// <summary>
        /// Preview requires the STK_REPORT_STKAGING_PREVIEW right. Without data it first runs the
        /// inquiry with null arguments, which that handler does not read. The ReportInfo passes the
        /// print and export right codes and the readable criteria to the previewer.
        /// </summary>
        private void previewButton1_Preview(object sender, Controls.PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKAGING_PREVIEW", this))
            {
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // DataSource is null only before the first inquiry, so preview and print never
                    // report on an empty, unbound grid.
                    if (gctrReport.DataSource == null)
                    {
                        sBtnInquiry_Click(null, null);
                    }

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAgingStringId.StockAgingReport), "STK_REPORT_STKAGING_PRINT", "STK_REPORT_STKAGING_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("Stock Aging", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    // The wait cursor is restored even if the inquiry or the report call throws.
                    Cursor.Current = savedCursor;
                }
            }
        }

        /// <summary>
        /// Same flow as preview, checked against STK_REPORT_STKAGING_PRINT, and sent straight to
        /// the printer through ReportTool.PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, Controls.PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKAGING_PRINT", this))
            {
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (gctrReport.DataSource == null)
                    {
                        sBtnInquiry_Click(null, null);
                    }

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAgingStringId.StockAgingReport), "STK_REPORT_STKAGING_PRINT", "STK_REPORT_STKAGING_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("Stock Aging", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    Cursor.Current = savedCursor;
                }
            }
        }

        /// <summary>
        /// Reapplies the rights and policy that can change while the window is open. The design
        /// menu item is shown only with TOOLS_RPT_SHOW, and the location filter may be locked.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool canEdit = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(canEdit);

            // When the system option is on, the location filter is set to a single-location range
            // (From and To both equal the user's main location), applied, and the selector is
            // disabled so it cannot be widened. Otherwise the selector is simply re-enabled.
            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            if (myFilterByLocation)
            {
                ucLocationSelector1.Filter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.ByRange;
                ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector1.ApplyFilter();
                ucLocationSelector1.Enabled = false;
            }
            else
            {
                ucLocationSelector1.Enabled = true;
            }
        }


        #endregion


        /// <summary>
        /// Saves the helper's settings when the window closes. Any exception from saving is
        /// swallowed so closing is never blocked, and the helper is set to null so a second
        /// FormClosed does not save again.
        /// </summary>
        private void FormStockAging_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        #region Dispose

        /// <summary>
        /// Disposes the designer component container, which holds the printing system, the
        /// printable link, the bar manager and the popup menu, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Code Generated By Designer
        /// <summary>
        /// Builds the controls and wires their events. Each grid column's FieldName is the
        /// result-table column it binds to, such as "AgingQty0", "AgingCost5&amp;Above" and
        /// "BalanceQty", so the helper's table must use these names. The aging columns start hidden
        /// from the customization form, and the grid sorts by item code, batch number and UOM by
        /// default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockAging));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxGridOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowQuantity = new DevExpress.XtraEditors.CheckEdit();
            this.cboedtAgingMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.cboedtUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.cboedtSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.cboedtGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panSubFilterOptions = new DevExpress.XtraEditors.PanelControl();
            this.panBatch = new DevExpress.XtraEditors.PanelControl();
            this.chkEdtIncludeEmptyBatch = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowBatch = new DevExpress.XtraEditors.CheckEdit();
            this.panItemActive = new DevExpress.XtraEditors.PanelControl();
            this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.dateAgingDate = new DevExpress.XtraEditors.DateEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.panLocation = new DevExpress.XtraEditors.PanelControl();
            this.chkedtByLocation = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvInventoryItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemTypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1MonthQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1MonthCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col3MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col3MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col4MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col4MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col5AboveQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col5AboveCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col5MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col5MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col6MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col6MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col7MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col7MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col8MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col8MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col9MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col9MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col10MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col10MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col11AboveQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col11AboveCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col11MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col11MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col12MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col12MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col13MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col13MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col14MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col14MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col15MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col15MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col16MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col16MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col17MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col17MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col18MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col18MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col19MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col19MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col20MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col20MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col21MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col21MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col22MonthsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col22MonthsCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col23AboveQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col23AboveCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxGridOptions)).BeginInit();
            this.groupBoxGridOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtAgingMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
            this.groupBoxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSubFilterOptions)).BeginInit();
            this.panSubFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBatch)).BeginInit();
            this.panBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIncludeEmptyBatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowBatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).BeginInit();
            this.panItemActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAgingDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAgingDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
            this.panLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInventoryItem)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxGridOptions);
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxGridOptions
            // 
            this.groupBoxGridOptions.Controls.Add(this.chkedtShowCost);
            this.groupBoxGridOptions.Controls.Add(this.chkedtShowQuantity);
            this.groupBoxGridOptions.Controls.Add(this.cboedtAgingMonths);
            this.groupBoxGridOptions.Controls.Add(this.label10);
            resources.ApplyResources(this.groupBoxGridOptions, "groupBoxGridOptions");
            this.groupBoxGridOptions.Name = "groupBoxGridOptions";
            // 
            // chkedtShowCost
            // 
            resources.ApplyResources(this.chkedtShowCost, "chkedtShowCost");
            this.chkedtShowCost.Name = "chkedtShowCost";
            this.chkedtShowCost.Properties.Caption = resources.GetString("chkedtShowCost.Properties.Caption");
            this.chkedtShowCost.CheckedChanged += new System.EventHandler(this.chkedtShowCost_CheckedChanged);
            // 
            // chkedtShowQuantity
            // 
            resources.ApplyResources(this.chkedtShowQuantity, "chkedtShowQuantity");
            this.chkedtShowQuantity.Name = "chkedtShowQuantity";
            this.chkedtShowQuantity.Properties.Caption = resources.GetString("chkedtShowQuantity.Properties.Caption");
            this.chkedtShowQuantity.CheckedChanged += new System.EventHandler(this.chkedtShowQuantity_CheckedChanged);
            // 
            // cboedtAgingMonths
            // 
            this.cboedtAgingMonths.AllowDrop = true;
            this.cboedtAgingMonths.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cboedtAgingMonths, "cboedtAgingMonths");
            this.cboedtAgingMonths.Name = "cboedtAgingMonths";
            this.cboedtAgingMonths.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtAgingMonths.Properties.Appearance.ForeColor")));
            this.cboedtAgingMonths.Properties.Appearance.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject1.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cboedtAgingMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtAgingMonths.Properties.Buttons"))), resources.GetString("cboedtAgingMonths.Properties.Buttons1"), ((int)(resources.GetObject("cboedtAgingMonths.Properties.Buttons2"))), ((bool)(resources.GetObject("cboedtAgingMonths.Properties.Buttons3"))), ((bool)(resources.GetObject("cboedtAgingMonths.Properties.Buttons4"))), ((bool)(resources.GetObject("cboedtAgingMonths.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboedtAgingMonths.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboedtAgingMonths.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cboedtAgingMonths.Properties.Buttons8"), resources.GetObject("cboedtAgingMonths.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboedtAgingMonths.Properties.Buttons10"))), ((bool)(resources.GetObject("cboedtAgingMonths.Properties.Buttons11"))))});
            this.cboedtAgingMonths.Properties.Items.AddRange(new object[] {
            resources.GetString("cboedtAgingMonths.Properties.Items"),
            resources.GetString("cboedtAgingMonths.Properties.Items1"),
            resources.GetString("cboedtAgingMonths.Properties.Items2")});
            this.cboedtAgingMonths.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.cboedtAgingMonths.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboedtAgingMonths.SelectedIndexChanged += new System.EventHandler(this.cboedtAgingMonths_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = "label10";
            // 
            // groupBoxOtherOptions
            // 
            this.groupBoxOtherOptions.Controls.Add(this.cboedtUOMOption);
            this.groupBoxOtherOptions.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // cboedtUOMOption
            // 
            this.cboedtUOMOption.AllowDrop = true;
            this.cboedtUOMOption.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cboedtUOMOption, "cboedtUOMOption");
            this.cboedtUOMOption.Name = "cboedtUOMOption";
            this.cboedtUOMOption.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtUOMOption.Properties.Appearance.ForeColor")));
            this.cboedtUOMOption.Properties.Appearance.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject2.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cboedtUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtUOMOption.Properties.Buttons"))), resources.GetString("cboedtUOMOption.Properties.Buttons1"), ((int)(resources.GetObject("cboedtUOMOption.Properties.Buttons2"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons3"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons4"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboedtUOMOption.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboedtUOMOption.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("cboedtUOMOption.Properties.Buttons8"), resources.GetObject("cboedtUOMOption.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboedtUOMOption.Properties.Buttons10"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons11"))))});
            this.cboedtUOMOption.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.cboedtUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = "label8";
            // 
            // groupBoxReportOptions
            // 
            this.groupBoxReportOptions.Controls.Add(this.cboedtSortBy);
            this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.groupBoxReportOptions.Controls.Add(this.label7);
            this.groupBoxReportOptions.Controls.Add(this.cboedtGroupBy);
            this.groupBoxReportOptions.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            // 
            // cboedtSortBy
            // 
            this.cboedtSortBy.AllowDrop = true;
            resources.ApplyResources(this.cboedtSortBy, "cboedtSortBy");
            this.cboedtSortBy.Name = "cboedtSortBy";
            this.cboedtSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtSortBy.Properties.Appearance.ForeColor")));
            this.cboedtSortBy.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtSortBy.Properties.Buttons"))))});
            this.cboedtSortBy.Properties.DropDownRows = 8;
            this.cboedtSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboedtSortBy.SelectedIndexChanged += new System.EventHandler(this.cboedtSortBy_SelectedIndexChanged);
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // cboedtGroupBy
            // 
            this.cboedtGroupBy.AllowDrop = true;
            resources.ApplyResources(this.cboedtGroupBy, "cboedtGroupBy");
            this.cboedtGroupBy.Name = "cboedtGroupBy";
            this.cboedtGroupBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtGroupBy.Properties.Appearance.ForeColor")));
            this.cboedtGroupBy.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtGroupBy.Properties.Buttons"))))});
            this.cboedtGroupBy.Properties.DropDownRows = 8;
            this.cboedtGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboedtGroupBy.SelectedIndexChanged += new System.EventHandler(this.cboedtGroupBy_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.panSubFilterOptions);
            this.groupBoxFilterOptions.Controls.Add(this.dateAgingDate);
            this.groupBoxFilterOptions.Controls.Add(this.label9);
            this.groupBoxFilterOptions.Controls.Add(this.panLocation);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemGroupSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // panSubFilterOptions
            // 
            this.panSubFilterOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSubFilterOptions.Controls.Add(this.panBatch);
            this.panSubFilterOptions.Controls.Add(this.panItemActive);
            resources.ApplyResources(this.panSubFilterOptions, "panSubFilterOptions");
            this.panSubFilterOptions.Name = "panSubFilterOptions";
            // 
            // panBatch
            // 
            this.panBatch.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panBatch.Appearance.BackColor")));
            this.panBatch.Appearance.Options.UseBackColor = true;
            this.panBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBatch.Controls.Add(this.chkEdtIncludeEmptyBatch);
            this.panBatch.Controls.Add(this.chkedtShowBatch);
            resources.ApplyResources(this.panBatch, "panBatch");
            this.panBatch.Name = "panBatch";
            // 
            // chkEdtIncludeEmptyBatch
            // 
            resources.ApplyResources(this.chkEdtIncludeEmptyBatch, "chkEdtIncludeEmptyBatch");
            this.chkEdtIncludeEmptyBatch.Name = "chkEdtIncludeEmptyBatch";
            this.chkEdtIncludeEmptyBatch.Properties.Caption = resources.GetString("chkEdtIncludeEmptyBatch.Properties.Caption");
            // 
            // chkedtShowBatch
            // 
            resources.ApplyResources(this.chkedtShowBatch, "chkedtShowBatch");
            this.chkedtShowBatch.Name = "chkedtShowBatch";
            this.chkedtShowBatch.Properties.Caption = resources.GetString("chkedtShowBatch.Properties.Caption");
            this.chkedtShowBatch.CheckedChanged += new System.EventHandler(this.chkedtShowBatch_CheckedChanged);
            // 
            // panItemActive
            // 
            this.panItemActive.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panItemActive.Appearance.BackColor")));
            this.panItemActive.Appearance.Options.UseBackColor = true;
            this.panItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panItemActive.Controls.Add(this.chkedtPrintInactiveItem);
            this.panItemActive.Controls.Add(this.chkedtPrintActiveItem);
            this.panItemActive.Controls.Add(this.label5);
            resources.ApplyResources(this.panItemActive, "panItemActive");
            this.panItemActive.Name = "panItemActive";
            // 
            // chkedtPrintInactiveItem
            // 
            resources.ApplyResources(this.chkedtPrintInactiveItem, "chkedtPrintInactiveItem");
            this.chkedtPrintInactiveItem.Name = "chkedtPrintInactiveItem";
            this.chkedtPrintInactiveItem.Properties.Caption = resources.GetString("chkedtPrintInactiveItem.Properties.Caption");
            // 
            // chkedtPrintActiveItem
            // 
            resources.ApplyResources(this.chkedtPrintActiveItem, "chkedtPrintActiveItem");
            this.chkedtPrintActiveItem.Name = "chkedtPrintActiveItem";
            this.chkedtPrintActiveItem.Properties.Caption = resources.GetString("chkedtPrintActiveItem.Properties.Caption");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // dateAgingDate
            // 
            resources.ApplyResources(this.dateAgingDate, "dateAgingDate");
            this.dateAgingDate.Name = "dateAgingDate";
            this.dateAgingDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateAgingDate.Properties.Buttons"))))});
            this.dateAgingDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateAgingDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = "label9";
            // 
            // panLocation
            // 
            this.panLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLocation.Controls.Add(this.chkedtByLocation);
            this.panLocation.Controls.Add(this.ucLocationSelector1);
            this.panLocation.Controls.Add(this.label6);
            resources.ApplyResources(this.panLocation, "panLocation");
            this.panLocation.Name = "panLocation";
            // 
            // chkedtByLocation
            // 
            resources.ApplyResources(this.chkedtByLocation, "chkedtByLocation");
            this.chkedtByLocation.Name = "chkedtByLocation";
            this.chkedtByLocation.Properties.Caption = resources.GetString("chkedtByLocation.Properties.Caption");
            // 
            // ucLocationSelector1
            // 
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.Both;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // ucItemSelector1
            // 
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucItemTypeSelector1
            // 
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // panel2
            // 
            this.panel2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panel2.Appearance.BackColor")));
            this.panel2.Appearance.Options.UseBackColor = true;
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvInventoryItem;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInventoryItem});
            // 
            // gvInventoryItem
            // 
            this.gvInventoryItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDesc,
            this.colBatchNo,
            this.colBatchDescription,
            this.colBatchManufacturedDate,
            this.colBatchExpiryDate,
            this.colUOM,
            this.colItemDesc2,
            this.colItemFurtherDesc,
            this.colItemGroup,
            this.colItemGroupDesc,
            this.colItemType,
            this.colItemTypeDesc,
            this.colCurrentQty,
            this.colCurrentCost,
            this.col1MonthQty,
            this.col1MonthCost,
            this.col2MonthsQty,
            this.col2MonthsCost,
            this.col3MonthsQty,
            this.col3MonthsCost,
            this.col4MonthsQty,
            this.col4MonthsCost,
            this.col5AboveQty,
            this.col5AboveCost,
            this.col5MonthsQty,
            this.col5MonthsCost,
            this.col6MonthsQty,
            this.col6MonthsCost,
            this.col7MonthsQty,
            this.col7MonthsCost,
            this.col8MonthsQty,
            this.col8MonthsCost,
            this.col9MonthsQty,
            this.col9MonthsCost,
            this.col10MonthsQty,
            this.col10MonthsCost,
            this.col11AboveQty,
            this.col11AboveCost,
            this.col11MonthsQty,
            this.col11MonthsCost,
            this.col12MonthsQty,
            this.col12MonthsCost,
            this.col13MonthsQty,
            this.col13MonthsCost,
            this.col14MonthsQty,
            this.col14MonthsCost,
            this.col15MonthsQty,
            this.col15MonthsCost,
            this.col16MonthsQty,
            this.col16MonthsCost,
            this.col17MonthsQty,
            this.col17MonthsCost,
            this.col18MonthsQty,
            this.col18MonthsCost,
            this.col19MonthsQty,
            this.col19MonthsCost,
            this.col20MonthsQty,
            this.col20MonthsCost,
            this.col21MonthsQty,
            this.col21MonthsCost,
            this.col22MonthsQty,
            this.col22MonthsCost,
            this.col23AboveQty,
            this.col23AboveCost,
            this.colBalanceQty,
            this.colTotalCost});
            this.gvInventoryItem.GridControl = this.gctrReport;
            this.gvInventoryItem.Name = "gvInventoryItem";
            this.gvInventoryItem.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvInventoryItem.OptionsBehavior.Editable = false;
            this.gvInventoryItem.OptionsView.ColumnAutoWidth = false;
            this.gvInventoryItem.OptionsView.EnableAppearanceEvenRow = true;
            this.gvInventoryItem.OptionsView.EnableAppearanceOddRow = true;
            this.gvInventoryItem.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchNo, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUOM, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colItemDesc
            // 
            resources.ApplyResources(this.colItemDesc, "colItemDesc");
            this.colItemDesc.FieldName = "ItemDesc";
            this.colItemDesc.Name = "colItemDesc";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colBatchDescription
            // 
            resources.ApplyResources(this.colBatchDescription, "colBatchDescription");
            this.colBatchDescription.FieldName = "BatchDescription";
            this.colBatchDescription.Name = "colBatchDescription";
            // 
            // colBatchManufacturedDate
            // 
            resources.ApplyResources(this.colBatchManufacturedDate, "colBatchManufacturedDate");
            this.colBatchManufacturedDate.FieldName = "BatchManufacturedDate";
            this.colBatchManufacturedDate.Name = "colBatchManufacturedDate";
            // 
            // colBatchExpiryDate
            // 
            resources.ApplyResources(this.colBatchExpiryDate, "colBatchExpiryDate");
            this.colBatchExpiryDate.FieldName = "BatchExpiryDate";
            this.colBatchExpiryDate.Name = "colBatchExpiryDate";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "ItemDesc2";
            this.colItemDesc2.Name = "colItemDesc2";
            // 
            // colItemFurtherDesc
            // 
            resources.ApplyResources(this.colItemFurtherDesc, "colItemFurtherDesc");
            this.colItemFurtherDesc.FieldName = "ItemFurtherDesc";
            this.colItemFurtherDesc.Name = "colItemFurtherDesc";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemGroupDesc
            // 
            resources.ApplyResources(this.colItemGroupDesc, "colItemGroupDesc");
            this.colItemGroupDesc.FieldName = "ItemGroupDesc";
            this.colItemGroupDesc.Name = "colItemGroupDesc";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colItemTypeDesc
            // 
            resources.ApplyResources(this.colItemTypeDesc, "colItemTypeDesc");
            this.colItemTypeDesc.FieldName = "ItemTypeDesc";
            this.colItemTypeDesc.Name = "colItemTypeDesc";
            // 
            // colCurrentQty
            // 
            resources.ApplyResources(this.colCurrentQty, "colCurrentQty");
            this.colCurrentQty.FieldName = "AgingQty0";
            this.colCurrentQty.Name = "colCurrentQty";
            this.colCurrentQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colCurrentCost
            // 
            resources.ApplyResources(this.colCurrentCost, "colCurrentCost");
            this.colCurrentCost.FieldName = "AgingCost0";
            this.colCurrentCost.Name = "colCurrentCost";
            this.colCurrentCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col1MonthQty
            // 
            resources.ApplyResources(this.col1MonthQty, "col1MonthQty");
            this.col1MonthQty.FieldName = "AgingQty1";
            this.col1MonthQty.Name = "col1MonthQty";
            this.col1MonthQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col1MonthCost
            // 
            resources.ApplyResources(this.col1MonthCost, "col1MonthCost");
            this.col1MonthCost.FieldName = "AgingCost1";
            this.col1MonthCost.Name = "col1MonthCost";
            this.col1MonthCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col2MonthsQty
            // 
            resources.ApplyResources(this.col2MonthsQty, "col2MonthsQty");
            this.col2MonthsQty.FieldName = "AgingQty2";
            this.col2MonthsQty.Name = "col2MonthsQty";
            this.col2MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col2MonthsCost
            // 
            resources.ApplyResources(this.col2MonthsCost, "col2MonthsCost");
            this.col2MonthsCost.FieldName = "AgingCost2";
            this.col2MonthsCost.Name = "col2MonthsCost";
            this.col2MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col3MonthsQty
            // 
            resources.ApplyResources(this.col3MonthsQty, "col3MonthsQty");
            this.col3MonthsQty.FieldName = "AgingQty3";
            this.col3MonthsQty.Name = "col3MonthsQty";
            this.col3MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col3MonthsCost
            // 
            resources.ApplyResources(this.col3MonthsCost, "col3MonthsCost");
            this.col3MonthsCost.FieldName = "AgingCost3";
            this.col3MonthsCost.Name = "col3MonthsCost";
            this.col3MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col4MonthsQty
            // 
            resources.ApplyResources(this.col4MonthsQty, "col4MonthsQty");
            this.col4MonthsQty.FieldName = "AgingQty4";
            this.col4MonthsQty.Name = "col4MonthsQty";
            this.col4MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col4MonthsCost
            // 
            resources.ApplyResources(this.col4MonthsCost, "col4MonthsCost");
            this.col4MonthsCost.FieldName = "AgingCost4";
            this.col4MonthsCost.Name = "col4MonthsCost";
            this.col4MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col5AboveQty
            // 
            resources.ApplyResources(this.col5AboveQty, "col5AboveQty");
            this.col5AboveQty.FieldName = "AgingQty5&Above";
            this.col5AboveQty.Name = "col5AboveQty";
            this.col5AboveQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col5AboveCost
            // 
            resources.ApplyResources(this.col5AboveCost, "col5AboveCost");
            this.col5AboveCost.FieldName = "AgingCost5&Above";
            this.col5AboveCost.Name = "col5AboveCost";
            this.col5AboveCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col5MonthsQty
            // 
            resources.ApplyResources(this.col5MonthsQty, "col5MonthsQty");
            this.col5MonthsQty.FieldName = "AgingQty5";
            this.col5MonthsQty.Name = "col5MonthsQty";
            this.col5MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col5MonthsCost
            // 
            resources.ApplyResources(this.col5MonthsCost, "col5MonthsCost");
            this.col5MonthsCost.FieldName = "AgingCost5";
            this.col5MonthsCost.Name = "col5MonthsCost";
            this.col5MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col6MonthsQty
            // 
            resources.ApplyResources(this.col6MonthsQty, "col6MonthsQty");
            this.col6MonthsQty.FieldName = "AgingQty6";
            this.col6MonthsQty.Name = "col6MonthsQty";
            this.col6MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col6MonthsCost
            // 
            resources.ApplyResources(this.col6MonthsCost, "col6MonthsCost");
            this.col6MonthsCost.FieldName = "AgingCost6";
            this.col6MonthsCost.Name = "col6MonthsCost";
            this.col6MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col7MonthsQty
            // 
            resources.ApplyResources(this.col7MonthsQty, "col7MonthsQty");
            this.col7MonthsQty.FieldName = "AgingQty7";
            this.col7MonthsQty.Name = "col7MonthsQty";
            this.col7MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col7MonthsCost
            // 
            resources.ApplyResources(this.col7MonthsCost, "col7MonthsCost");
            this.col7MonthsCost.FieldName = "AgingCost7";
            this.col7MonthsCost.Name = "col7MonthsCost";
            this.col7MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col8MonthsQty
            // 
            resources.ApplyResources(this.col8MonthsQty, "col8MonthsQty");
            this.col8MonthsQty.FieldName = "AgingQty8";
            this.col8MonthsQty.Name = "col8MonthsQty";
            this.col8MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col8MonthsCost
            // 
            resources.ApplyResources(this.col8MonthsCost, "col8MonthsCost");
            this.col8MonthsCost.FieldName = "AgingCost8";
            this.col8MonthsCost.Name = "col8MonthsCost";
            this.col8MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col9MonthsQty
            // 
            resources.ApplyResources(this.col9MonthsQty, "col9MonthsQty");
            this.col9MonthsQty.FieldName = "AgingQty9";
            this.col9MonthsQty.Name = "col9MonthsQty";
            this.col9MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col9MonthsCost
            // 
            resources.ApplyResources(this.col9MonthsCost, "col9MonthsCost");
            this.col9MonthsCost.FieldName = "AgingCost9";
            this.col9MonthsCost.Name = "col9MonthsCost";
            this.col9MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col10MonthsQty
            // 
            resources.ApplyResources(this.col10MonthsQty, "col10MonthsQty");
            this.col10MonthsQty.FieldName = "AgingQty10";
            this.col10MonthsQty.Name = "col10MonthsQty";
            this.col10MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col10MonthsCost
            // 
            resources.ApplyResources(this.col10MonthsCost, "col10MonthsCost");
            this.col10MonthsCost.FieldName = "AgingCost10";
            this.col10MonthsCost.Name = "col10MonthsCost";
            this.col10MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col11AboveQty
            // 
            resources.ApplyResources(this.col11AboveQty, "col11AboveQty");
            this.col11AboveQty.FieldName = "AgingQty11&Above";
            this.col11AboveQty.Name = "col11AboveQty";
            this.col11AboveQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col11AboveCost
            // 
            resources.ApplyResources(this.col11AboveCost, "col11AboveCost");
            this.col11AboveCost.FieldName = "AgingCost11&Above";
            this.col11AboveCost.Name = "col11AboveCost";
            this.col11AboveCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col11MonthsQty
            // 
            resources.ApplyResources(this.col11MonthsQty, "col11MonthsQty");
            this.col11MonthsQty.FieldName = "AgingQty11";
            this.col11MonthsQty.Name = "col11MonthsQty";
            this.col11MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col11MonthsCost
            // 
            resources.ApplyResources(this.col11MonthsCost, "col11MonthsCost");
            this.col11MonthsCost.FieldName = "AgingCost11";
            this.col11MonthsCost.Name = "col11MonthsCost";
            this.col11MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col12MonthsQty
            // 
            resources.ApplyResources(this.col12MonthsQty, "col12MonthsQty");
            this.col12MonthsQty.FieldName = "AgingQty12";
            this.col12MonthsQty.Name = "col12MonthsQty";
            this.col12MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col12MonthsCost
            // 
            resources.ApplyResources(this.col12MonthsCost, "col12MonthsCost");
            this.col12MonthsCost.FieldName = "AgingCost12";
            this.col12MonthsCost.Name = "col12MonthsCost";
            this.col12MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col13MonthsQty
            // 
            resources.ApplyResources(this.col13MonthsQty, "col13MonthsQty");
            this.col13MonthsQty.FieldName = "AgingQty13";
            this.col13MonthsQty.Name = "col13MonthsQty";
            this.col13MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col13MonthsCost
            // 
            resources.ApplyResources(this.col13MonthsCost, "col13MonthsCost");
            this.col13MonthsCost.FieldName = "AgingCost13";
            this.col13MonthsCost.Name = "col13MonthsCost";
            this.col13MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col14MonthsQty
            // 
            resources.ApplyResources(this.col14MonthsQty, "col14MonthsQty");
            this.col14MonthsQty.FieldName = "AgingQty14";
            this.col14MonthsQty.Name = "col14MonthsQty";
            this.col14MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col14MonthsCost
            // 
            resources.ApplyResources(this.col14MonthsCost, "col14MonthsCost");
            this.col14MonthsCost.FieldName = "AgingCost14";
            this.col14MonthsCost.Name = "col14MonthsCost";
            this.col14MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col15MonthsQty
            // 
            resources.ApplyResources(this.col15MonthsQty, "col15MonthsQty");
            this.col15MonthsQty.FieldName = "AgingQty15";
            this.col15MonthsQty.Name = "col15MonthsQty";
            this.col15MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col15MonthsCost
            // 
            resources.ApplyResources(this.col15MonthsCost, "col15MonthsCost");
            this.col15MonthsCost.FieldName = "AgingCost15";
            this.col15MonthsCost.Name = "col15MonthsCost";
            this.col15MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col16MonthsQty
            // 
            resources.ApplyResources(this.col16MonthsQty, "col16MonthsQty");
            this.col16MonthsQty.FieldName = "AgingQty16";
            this.col16MonthsQty.Name = "col16MonthsQty";
            this.col16MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col16MonthsCost
            // 
            resources.ApplyResources(this.col16MonthsCost, "col16MonthsCost");
            this.col16MonthsCost.FieldName = "AgingCost16";
            this.col16MonthsCost.Name = "col16MonthsCost";
            this.col16MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col17MonthsQty
            // 
            resources.ApplyResources(this.col17MonthsQty, "col17MonthsQty");
            this.col17MonthsQty.FieldName = "AgingQty17";
            this.col17MonthsQty.Name = "col17MonthsQty";
            this.col17MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col17MonthsCost
            // 
            resources.ApplyResources(this.col17MonthsCost, "col17MonthsCost");
            this.col17MonthsCost.FieldName = "AgingCost17";
            this.col17MonthsCost.Name = "col17MonthsCost";
            this.col17MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col18MonthsQty
            // 
            resources.ApplyResources(this.col18MonthsQty, "col18MonthsQty");
            this.col18MonthsQty.FieldName = "AgingQty18";
            this.col18MonthsQty.Name = "col18MonthsQty";
            this.col18MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col18MonthsCost
            // 
            resources.ApplyResources(this.col18MonthsCost, "col18MonthsCost");
            this.col18MonthsCost.FieldName = "AgingCost18";
            this.col18MonthsCost.Name = "col18MonthsCost";
            this.col18MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col19MonthsQty
            // 
            resources.ApplyResources(this.col19MonthsQty, "col19MonthsQty");
            this.col19MonthsQty.FieldName = "AgingQty19";
            this.col19MonthsQty.Name = "col19MonthsQty";
            this.col19MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col19MonthsCost
            // 
            resources.ApplyResources(this.col19MonthsCost, "col19MonthsCost");
            this.col19MonthsCost.FieldName = "AgingCost19";
            this.col19MonthsCost.Name = "col19MonthsCost";
            this.col19MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col20MonthsQty
            // 
            resources.ApplyResources(this.col20MonthsQty, "col20MonthsQty");
            this.col20MonthsQty.FieldName = "AgingQty20";
            this.col20MonthsQty.Name = "col20MonthsQty";
            this.col20MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col20MonthsCost
            // 
            resources.ApplyResources(this.col20MonthsCost, "col20MonthsCost");
            this.col20MonthsCost.FieldName = "AgingCost20";
            this.col20MonthsCost.Name = "col20MonthsCost";
            this.col20MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col21MonthsQty
            // 
            resources.ApplyResources(this.col21MonthsQty, "col21MonthsQty");
            this.col21MonthsQty.FieldName = "AgingQty21";
            this.col21MonthsQty.Name = "col21MonthsQty";
            this.col21MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col21MonthsCost
            // 
            resources.ApplyResources(this.col21MonthsCost, "col21MonthsCost");
            this.col21MonthsCost.FieldName = "AgingCost21";
            this.col21MonthsCost.Name = "col21MonthsCost";
            this.col21MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col22MonthsQty
            // 
            resources.ApplyResources(this.col22MonthsQty, "col22MonthsQty");
            this.col22MonthsQty.FieldName = "AgingQty22";
            this.col22MonthsQty.Name = "col22MonthsQty";
            this.col22MonthsQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col22MonthsCost
            // 
            resources.ApplyResources(this.col22MonthsCost, "col22MonthsCost");
            this.col22MonthsCost.FieldName = "AgingCost22";
            this.col22MonthsCost.Name = "col22MonthsCost";
            this.col22MonthsCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col23AboveQty
            // 
            resources.ApplyResources(this.col23AboveQty, "col23AboveQty");
            this.col23AboveQty.FieldName = "AgingQty23&Above";
            this.col23AboveQty.Name = "col23AboveQty";
            this.col23AboveQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // col23AboveCost
            // 
            resources.ApplyResources(this.col23AboveCost, "col23AboveCost");
            this.col23AboveCost.FieldName = "AgingCost23&Above";
            this.col23AboveCost.Name = "col23AboveCost";
            this.col23AboveCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colBalanceQty
            // 
            resources.ApplyResources(this.colBalanceQty, "colBalanceQty");
            this.colBalanceQty.FieldName = "BalanceQty";
            this.colBalanceQty.Name = "colBalanceQty";
            this.colBalanceQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colTotalCost
            // 
            resources.ApplyResources(this.colTotalCost, "colTotalCost");
            this.colTotalCost.FieldName = "TotalCost";
            this.colTotalCost.Name = "colTotalCost";
            this.colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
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
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.printButton1);
            this.panel3.Controls.Add(this.previewButton1);
            this.panel3.Controls.Add(this.sBtnInquiry);
            this.panel3.Controls.Add(this.sbtnToggleOptions);
            this.panel3.Controls.Add(this.sBtnClose);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colLocationDescription
            // 
            resources.ApplyResources(this.colLocationDescription, "colLocationDescription");
            this.colLocationDescription.FieldName = "LocationDescription";
            this.colLocationDescription.Name = "colLocationDescription";
            // 
            // colLocationDesc2
            // 
            resources.ApplyResources(this.colLocationDesc2, "colLocationDesc2");
            this.colLocationDesc2.FieldName = "LocationDesc2";
            this.colLocationDesc2.Name = "colLocationDesc2";
            // 
            // colLocationAddr1
            // 
            resources.ApplyResources(this.colLocationAddr1, "colLocationAddr1");
            this.colLocationAddr1.FieldName = "LocationAddr1";
            this.colLocationAddr1.Name = "colLocationAddr1";
            // 
            // colLocationAddr2
            // 
            resources.ApplyResources(this.colLocationAddr2, "colLocationAddr2");
            this.colLocationAddr2.FieldName = "LocationAddr2";
            this.colLocationAddr2.Name = "colLocationAddr2";
            // 
            // colLocationAddr3
            // 
            resources.ApplyResources(this.colLocationAddr3, "colLocationAddr3");
            this.colLocationAddr3.FieldName = "LocationAddr3";
            this.colLocationAddr3.Name = "colLocationAddr3";
            // 
            // colLocationAddr4
            // 
            resources.ApplyResources(this.colLocationAddr4, "colLocationAddr4");
            this.colLocationAddr4.FieldName = "LocationAddr4";
            this.colLocationAddr4.Name = "colLocationAddr4";
            // 
            // colLocationPostCode
            // 
            resources.ApplyResources(this.colLocationPostCode, "colLocationPostCode");
            this.colLocationPostCode.FieldName = "LocationPostCode";
            this.colLocationPostCode.Name = "colLocationPostCode";
            // 
            // colLocationPhone1
            // 
            resources.ApplyResources(this.colLocationPhone1, "colLocationPhone1");
            this.colLocationPhone1.FieldName = "LocationPhone1";
            this.colLocationPhone1.Name = "colLocationPhone1";
            // 
            // colLocationPhone2
            // 
            resources.ApplyResources(this.colLocationPhone2, "colLocationPhone2");
            this.colLocationPhone2.FieldName = "LocationPhone2";
            this.colLocationPhone2.Name = "colLocationPhone2";
            // 
            // colLocationFax1
            // 
            resources.ApplyResources(this.colLocationFax1, "colLocationFax1");
            this.colLocationFax1.FieldName = "LocationFax1";
            this.colLocationFax1.Name = "colLocationFax1";
            // 
            // colLocationFax2
            // 
            resources.ApplyResources(this.colLocationFax2, "colLocationFax2");
            this.colLocationFax2.FieldName = "LocationFax2";
            this.colLocationFax2.Name = "colLocationFax2";
            // 
            // colLocationContact
            // 
            resources.ApplyResources(this.colLocationContact, "colLocationContact");
            this.colLocationContact.FieldName = "LocationContact";
            this.colLocationContact.Name = "colLocationContact";
            // 
            // colLocationNote
            // 
            resources.ApplyResources(this.colLocationNote, "colLocationNote");
            this.colLocationNote.FieldName = "LocationNote";
            this.colLocationNote.Name = "colLocationNote";
            // 
            // printingSystem1
            // 
            this.printingSystem1.Links.AddRange(new object[] {
            this.printableComponentLink1});
            // 
            // printableComponentLink1
            // 
            this.printableComponentLink1.ImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("printableComponentLink1.ImageCollection.ImageStream")));
            this.printableComponentLink1.Landscape = true;
            this.printableComponentLink1.Margins = new System.Drawing.Printing.Margins(80, 80, 80, 80);
            this.printableComponentLink1.PrintingSystemBase = this.printingSystem1;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem3});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 3;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 4;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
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
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Aging_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockAging";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormStockAging_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockAging_FormClosed);
            this.Load += new System.EventHandler(this.FormStockAging_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockMovement_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxGridOptions)).EndInit();
            this.groupBoxGridOptions.ResumeLayout(false);
            this.groupBoxGridOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtAgingMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            this.groupBoxOtherOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSubFilterOptions)).EndInit();
            this.panSubFilterOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panBatch)).EndInit();
            this.panBatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIncludeEmptyBatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowBatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).EndInit();
            this.panItemActive.ResumeLayout(false);
            this.panItemActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAgingDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAgingDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
            this.panLocation.ResumeLayout(false);
            this.panLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInventoryItem)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
