/*
 * Sets up the stock-balance-by-location report window and keeps its criteria controls in step with
 * the helper's Criteria object. The constructor fills the option combos with localized enum names
 * and loads every location into a tick table bound to the location grid. It then copies the saved
 * criteria into the controls. SaveCriteria copies the controls back into Criteria, and it runs
 * before switching between the basic and advanced panels and before opening the advanced-options
 * dialog. On Load, module licensing hides or resizes features, the grid layout object is created
 * and the report script's OnFormInitialize hook runs.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTab;

using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Settings;


namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    #region Form
    [SingleInstanceThreadForm]
    public partial class FormStockBalanceByLocation : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members
        /// <summary>
        /// Database settings handed to every helper, selector, query and report button; assigned
        /// first in the constructor because everything after it depends on it.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns Criteria, the shared state that InitializeUserControls and InitializeSettings read
        /// and that SaveCriteria and the mode toggle write.
        /// </summary>
        private StockBalanceByLocationHelper myFormHelper;
        /// <summary>
        /// One row per stock location with a Tick column holding 'T' or 'F'; it is bound to
        /// gCtlStockLocation, and its ticked rows become the location lists in SaveCriteria.
        /// </summary>
        private DataTable myStockLocation;
        /// <summary>
        /// Stays null until Load calls InitializeGridLayout, so SetModuleFeature checks it before
        /// saving a default layout.
        /// </summary>
        private CustomizeGridLayout myMasterGridLayout;

        public const int _COUNT = 50;

        #endregion

        /// <summary>
        /// Report script created under the "StockBalanceByLocation" name; FormInitialize calls its
        /// OnFormInitialize method.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Supplies the quantity and currency format strings used by the group summaries in
        /// InitializeFormControl.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Used to register the access-right listener and to put the login user id into the
        /// activity log entry.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItem1;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageResult;
        private GridControl gctrReport;
        private GridView gvItemSN;
        private GridColumn colSerialNo2;
        private GridColumn colItemCode2;
        private GridColumn colBatchNo2;
        private GridColumn colManufacturedDate2;
        private GridColumn colExpiryDate2;
        private GridColumn colLastSalesDate;
        private GridColumn colRemark;
        private GridColumn colQty;
        private GridColumn colLocation;
        private GridColumn colCSGNQty;
        private XtraTabPage tabPageCriteria;
        private MemoEdit memoEditCriteria;
        private PanelControl pnBottom;
        private PrintButton sbtnPrint;
        private PreviewButton sbtnPreview;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnToggleOptions;
        private PanelControl pnCriteriaBasic;
        private GroupControl groupBox1;
        private UCItemSelector ucItemSelector2;
        private DateEdit dateEditFrom2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private SimpleButton sbtnAdvOptions;
        private PanelControl pnCriteriaAdvanced;
        private GroupControl gbReportOptions;
        private CheckEdit chkedtShowCriteria;
        private ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label label9;
        private GroupControl gbFilter;
        private PanelControl pnFilterBottom;
        private CheckEdit chkedtInactiveItem;
        private CheckEdit chkedtActiveItem;
        private System.Windows.Forms.Label label2;
        private PanelControl pnBatch;
        private System.Windows.Forms.Label label8;
        private ComboBoxEdit cbBatchNo;
        private PanelControl pnFilterTop;
        private DateEdit dateEditFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private UCItemTypeSelector ucItemTypeSelector1;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemSelector ucItemSelector1;
        private GroupControl gbOtherOptions;
        private PanelControl pnOptionBottom;
        private System.Windows.Forms.Label label7;
        private ComboBoxEdit cbUOMOption;
        private BarButtonItem barBtnDesignReport;
        private BarButtonItem barbtnReportOptions;
        private BarButtonItem barbtnAdvancedOptions;
        private PanelControl pnLocation;
        private CheckEdit chkedtAll;
        private System.Windows.Forms.Label label3;
        private PanelControl pnOptionTop;
        private CheckEdit chkedtShowAllRecords;
        private CheckEdit chkedtDoNotShowZeroBalanceQtyAndCost;
        private CheckEdit chkedtDoNotShowZeroBalanceQty;
        /// <summary>
        /// Banded master view whose group summaries are rebuilt in InitializeFormControl and whose
        /// UOM, batch and expiry columns are shown or hidden by SetModuleFeature.
        /// </summary>
        private BandedGridView gvMaster;
        private GridBand gridBand1;
        private BandedGridColumn colItemCode1;
        private BandedGridColumn colDescription1;
        private BandedGridColumn colBatchNo1;
        private BandedGridColumn colUOM1;
        private BandedGridColumn colRate1;
        private BandedGridColumn colShelf1;
        private BandedGridColumn colItemGroup1;
        private BandedGridColumn colItemType1;
        private BandedGridColumn colExpiryDate;
        private BandedGridColumn colDesc21;
        private BandedGridColumn colCostingMethodString1;
        private CheckEdit chkedtUseDesc;
        private PanelHeader panelHeader1;
        private System.Windows.Forms.Panel panLeft;
        /// <summary>
        /// Location grid bound to myStockLocation; its tick values are read back by SaveCriteria.
        /// </summary>
        private GridControl gCtlStockLocation;
        private GridView gvLocation;
        private GridColumn colTick;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn colStockLocation;
        private GridColumn colDescription;
        private GridColumn colDesc2;
        private GroupControl groupControl1;
        /// <summary>
        /// Works together with chkedtShowAllRecords: when both are checked they stand for the
        /// IncludeNonTransactionItem zero-balance option.
        /// </summary>
        private CheckEdit chkIncludeNoTransactionItem;

        #region Constructor

        /// <summary>
        /// Step order matters here: the combos must hold their items before InitializeSettings sets
        /// SelectedIndex, myStockLocation must be loaded before AssignLocationGrid ticks rows, and
        /// myDecimalSetting must exist before InitializeFormControl builds the summary formats.
        /// </summary>
        public FormStockBalanceByLocation(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);


            // Each combo is filled with the localized names of an enum in declaration order, so a
            // SelectedIndex equals the enum value; the casts in SaveCriteria and
            // InitializeSettings depend on this.
            cbBatchNo.Properties.Items.Clear();
            cbBatchNo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StockBalancePrintBatchOption)));
            cbUOMOption.Properties.Items.Clear();
            cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cbGroupBy.Properties.Items.Clear();
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));
            // Temporary defaults that InitializeSettings overwrites from the saved criteria; batch
            // index 1 is also the value forced when the batch module is off.
            cbBatchNo.SelectedIndex = 1;
            cbUOMOption.SelectedIndex = 0;
            cbGroupBy.SelectedIndex = 0;

            // The helper is built here so its Criteria is ready for the three Initialize calls
            // below.
            myFormHelper = new StockBalanceByLocationHelper(dbSetting);

            // Create Report script object
            myScriptObject = ScriptManager.CreateObject(dbSetting, "StockBalanceByLocation");

            //special for preview designed report
            this.sbtnPreview.ReportType = "Stock Balance By Location";
            // The preview and print buttons get the same report type name and database settings,
            // so both work with the same designed report.
            this.sbtnPreview.SetDBSetting(this.myDBSetting);

            this.sbtnPrint.ReportType = "Stock Balance By Location";
            this.sbtnPrint.SetDBSetting(this.myDBSetting);

            #region "Load Stock Location"
            // Every location starts unticked ('F'); AssignLocationGrid later ticks the saved ones.
            myStockLocation = myDBSetting.GetDataTable("SELECT 'F' as Tick, Location, Description, Desc2 FROM Location", false);
            gCtlStockLocation.DataSource = myStockLocation;
            #endregion
            // User controls first, because they take their filters from Criteria, then the
            // settings copied into controls, then the summary formats.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // The saved FromDate is not restored; both the basic and the advanced date editors
            // start at today's date.
            this.dateEditFrom.DateTime = DateTime.Now.Date;
            this.dateEditFrom2.DateTime = DateTime.Now.Date;
            // Design Report starts disabled; RefreshDesignReport is called just below and again
            // whenever access rights change, through the listener registered further down.
            this.barBtnDesignReport.Enabled = false;
            XtraEditors.SetValidSqlServerDateRange(this.Controls);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvItemSN);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvLocation);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            this.RefreshDesignReport();


            this.Icon = Application.Icon;
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Multi_Location_Stock.htm");

            // Records that the window was opened, with a localized message that includes the login
            // user id.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(StockBalanceByLocationStringId.OpenedStockBalanceByLocationWindow, myUserAuthentication.LoginUserID), "");
        }


        /// <summary>
        /// Shows whichever criteria panel matches Criteria.AdvancedOptions; the bar button caption
        /// names the other mode, the one a click would switch to. Both item selectors share the
        /// same StockItemFilter, so the basic and advanced panels edit one filter.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceByLocationStringId.Code_BasicOptions);
                pnCriteriaAdvanced.Visible = true;
                pnCriteriaBasic.Visible = false;
            }
            else
            {
                barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceByLocationStringId.Code_AdvancedOptions);
                pnCriteriaAdvanced.Visible = false;
                pnCriteriaBasic.Visible = true;
            }

            ucItemSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockItemFilter);
            ucItemSelector2.Initialize(this.myDBSetting, myFormHelper.Criteria.StockItemFilter);
            ucItemGroupSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            ucItemTypeSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
        }

        /// <summary>
        /// Clearing the group summaries first makes the list below replace any designer-defined
        /// ones: a per-group count of ItemCode plus sums of Balance and TotalCost, each formatted
        /// through the decimal settings.
        /// </summary>
        private void InitializeFormControl()
        {
            new FormControlUtil(myDBSetting, false).InitControls(this);

            this.gvMaster.GroupSummary.Clear();
            this.gvMaster.GroupSummary.AddRange(new GridSummaryItem[] {
                new GridGroupSummaryItem(SummaryItemType.Count,
                    "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCodeCount, "{0}")),
                new GridGroupSummaryItem(SummaryItemType.Sum,
                    "Balance", null, Localizer.GetString(GridGroupSummaryItemStringId.Quantity, this.myDecimalSetting.GetQuantityFormatString(0))),
                new GridGroupSummaryItem(SummaryItemType.Sum,
                    "TotalCost", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalCost, this.myDecimalSetting.GetCurrencyFormatString(0)))
            });
        }

        /// <summary>
        /// Called from Load after the first SetModuleFeature, so that first call skips
        /// SaveDefaultLayout. Later SetModuleFeature calls, made when switching to advanced mode,
        /// save the module-adjusted layout as the default.
        /// </summary>
        private void InitializeGridLayout()
        {
            myMasterGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
        }

        /// <summary>
        /// Copies the saved Criteria into the controls. The include-no-transaction box is enabled
        /// only together with show-all records. Any zero-balance value other than the three named
        /// ones, such as IncludeNonTransactionItem, lands in the last branch, with show-all and
        /// include both checked. SaveCriteria tests the boxes in the same priority, so that value
        /// maps back to IncludeNonTransactionItem.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;
            chkedtUseDesc.Checked = myFormHelper.Criteria.UseDescForHeader;

            if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQty)
            {
                chkedtDoNotShowZeroBalanceQty.Checked = true;
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }
            else if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQtyCost)
            {
                chkedtDoNotShowZeroBalanceQtyAndCost.Checked = true;
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }
            else if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
            {
                chkedtShowAllRecords.Checked = true;
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = true;
            }
            else
            {
                chkedtShowAllRecords.Checked = true;
                chkIncludeNoTransactionItem.Checked = true;
                chkIncludeNoTransactionItem.Enabled = true;
            }

            // When the multi-UOM module is off, the saved UOM option is ignored and index 0 is
            // used.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            }
            else
            {
                cbUOMOption.SelectedIndex = 0;
            }

            // When the batch module is off, the saved batch option is ignored and index 1 is used,
            // matching the constructor default.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
            {
                cbBatchNo.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
            }
            else
            {
                cbBatchNo.SelectedIndex = 1;
            }

            // GroupBy is cast straight to an index, so the saved value must lie within the combo's
            // enum range.
            cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            // Restores the location ticks by matching the saved display names against Location
            // codes or Descriptions, following UseDescForHeader.
            AssignLocationGrid(myFormHelper.Criteria.StockLocationDisplayList, myFormHelper.Criteria.UseDescForHeader);
        }

        /// <summary>
        /// Ticks each row whose Location column (or Description column when useDescForHeader is
        /// true) appears in the list, and unticks all the others. For example, the list ["Main"]
        /// with codes Main and Store2 gives Main 'T' and Store2 'F'. An empty list leaves every
        /// tick as it was. AcceptChanges then marks the rows as unchanged.
        /// </summary>
        private void AssignLocationGrid(List<string> stockLocationList, bool useDescForHeader)
        {
            if (stockLocationList.Count > 0)
            {
                string useItem = "Location";
                if (useDescForHeader)
                {
                    useItem = "Description";
                }
                foreach (DataRow dr in myStockLocation.Rows)
                {
                    if (stockLocationList.Contains(dr[useItem].ToString()))
                    {
                        dr["Tick"] = 'T';
                    }
                    else
                    {
                        dr["Tick"] = 'F';
                    }
                }
            }
            myStockLocation.AcceptChanges();
            gCtlStockLocation.EndUpdate();
        }

        /// <summary>
        /// SaveCriteria runs first so the dialog opens on the current choices through the shared
        /// helper. On OK the dialog's values are copied back into the controls, using the same
        /// zero-balance mapping as InitializeSettings.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();
            using (var dlg = new FormAdvancedOptions(myDBSetting, myFormHelper))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    chkedtActiveItem.Checked = dlg.PrintActiveItem;
                    chkedtInactiveItem.Checked = dlg.PrintInactiveItem;
                    cbBatchNo.SelectedIndex = (int)dlg.BatchOptions;
                    cbUOMOption.SelectedIndex = (int)dlg.UOMOption;
                    cbGroupBy.SelectedIndex = (int)dlg.GroupBy;
                    chkedtShowCriteria.Checked = dlg.ShowCriteria;
                    chkedtUseDesc.Checked = dlg.UseDescForHeader;
                    if (dlg.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQty)
                    {
                        chkedtDoNotShowZeroBalanceQty.Checked = true;
                        chkIncludeNoTransactionItem.Checked = false;
                    }
                    else if (dlg.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQtyCost)
                    {
                        chkedtDoNotShowZeroBalanceQtyAndCost.Checked = true;
                        chkIncludeNoTransactionItem.Checked = false;
                    }
                    else if (dlg.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
                    {
                        chkedtShowAllRecords.Checked = true;
                        chkIncludeNoTransactionItem.Checked = false;
                    }
                    else
                    {
                        chkedtShowAllRecords.Checked = true;
                        chkIncludeNoTransactionItem.Checked = true;
                    }

                    // Passes false, so the dialog's StockLocationList is matched against Location
                    // codes and not Descriptions.
                    this.AssignLocationGrid(dlg.StockLocationList, false);
                }
            }
        }

        /// <summary>
        /// Copies the controls into Criteria. FromDate is read from dateEditFrom, the
        /// advanced-panel editor; the mode toggle first copies the basic date into it. The
        /// zero-balance boxes are tested in priority order: zero quantity, then zero quantity and
        /// cost, then include-no-transaction, and otherwise show all.
        /// </summary>
        private void SaveCriteria()
        {
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.ActiveItem = chkedtActiveItem.Checked;
            myFormHelper.Criteria.InactiveItem = chkedtInactiveItem.Checked;
            myFormHelper.Criteria.UseDescForHeader = chkedtUseDesc.Checked;

            if (chkedtDoNotShowZeroBalanceQty.Checked)
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroTotalQty;
            }
            else if (chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroTotalQtyCost;
            }
            else if (chkIncludeNoTransactionItem.Checked)
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.IncludeNonTransactionItem;
            }
            else
            {
                myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;
            }

            myFormHelper.Criteria.UOMOption = (ShowUOMOption)cbUOMOption.SelectedIndex;
            myFormHelper.Criteria.BatchOption = (StockBalancePrintBatchOption)cbBatchNo.SelectedIndex;

            // Two lists are built from the same ticked rows: the display list holds codes or
            // descriptions (per chkedtUseDesc) and is used to restore the ticks, while
            // StockLocationList always holds the location codes.
            List<string> stockLocationDisplayList = new List<string>();
            List<string> stockLocationList = new List<string>();
            string useItem = "Location";
            if (chkedtUseDesc.Checked)
            {
                useItem = "Description";
            }
            foreach (DataRow dr in myStockLocation.Rows)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(dr["Tick"]))
                {
                    stockLocationDisplayList.Add(dr[useItem].ToString());
                    stockLocationList.Add(dr["Location"].ToString());
                }
            }
            myFormHelper.Criteria.StockLocationDisplayList = stockLocationDisplayList;
            myFormHelper.Criteria.StockLocationList = stockLocationList;

        }

        #endregion

        #region GUI Event



        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Shows or hides only the panel of the current mode, and relabels the button to the
        /// opposite action.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                pnCriteriaAdvanced.Visible = !pnCriteriaAdvanced.Visible;

                if (pnCriteriaAdvanced.Visible)
                    sbtnToggleOptions.Text = Localizer.GetString(StockBalanceByLocationStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localizer.GetString(StockBalanceByLocationStringId.Code_ShowOptions);
            }
            else
            {
                pnCriteriaBasic.Visible = !pnCriteriaBasic.Visible;

                if (pnCriteriaBasic.Visible)
                    sbtnToggleOptions.Text = Localizer.GetString(StockBalanceByLocationStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localizer.GetString(StockBalanceByLocationStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Sets every row's Tick to the text form of the All box, ticking or unticking all
        /// locations at once.
        /// </summary>
        private void chkedtAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in myStockLocation.Rows)
            {
                dr["Tick"] = CYDETOR.Data.Convert.BooleanToText(chkedtAll.Checked);
            }
        }


        /// <summary>
        /// Before switching modes, the date from the visible panel's editor is copied into the
        /// other editor. For example, while the basic panel is shown, dateEditFrom2 is copied into
        /// dateEditFrom, which is the one SaveCriteria reads.
        /// </summary>
        private void barbtnAdvancedOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!pnCriteriaAdvanced.Visible)
            {
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
            }
            else 
            {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
            }

            // Saving before the flip keeps the choices made in the outgoing panel. The filters are
            // then pushed into the incoming panel's selectors so they show what was edited in the
            // other mode.
            SaveCriteria();
            this.SuspendLayout();

            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceByLocationStringId.Code_AdvancedOptions);

                pnCriteriaBasic.Visible = true;
                pnCriteriaAdvanced.Visible = false;
                myFormHelper.Criteria.AdvancedOptions = false;


                ucItemSelector2.ApplyFilter(myFormHelper.Criteria.StockItemFilter);
            }
            else
            {
                barbtnAdvancedOptions.Caption = Localizer.GetString(StockBalanceByLocationStringId.Code_BasicOptions);

                pnCriteriaBasic.Visible = false;
                pnCriteriaAdvanced.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = true;

                // Entering advanced mode reapplies module licensing, so the advanced panel's group
                // sizes and hidden features match the enabled modules.
                this.SetModuleFeature();
                ucItemSelector1.ApplyFilter(myFormHelper.Criteria.StockItemFilter);
                ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.StockGroupFilter);
                ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.StockItemTypeFilter);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Sets base sizes and positions scaled by AutoScaleDimensions / 96. For example, a width
        /// of 144 (150%) turns 493 into 739.5, which Math.Round makes 740, and 164 into 246.
        /// Because each call resets these bases before subtracting the heights of hidden panels,
        /// repeated calls do not shrink the groups again and again.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController moduleControler = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            this.SuspendLayout();
            #region prepare for save size
            int width, height;
            #endregion

            #region gbFilter

            if (moduleControler.MultiUOM.Enable)
            {                

                // With multi-UOM on, the UOM column sits at visible index 3; with it off, -1 hides
                // the column.
                colUOM1.VisibleIndex = 3;
                pnOptionBottom.Visible = true;
            }
            else
            {
                colUOM1.VisibleIndex = -1;
                pnOptionBottom.Visible = false;
            }



            width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 493f));
            height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 164f));
            gbFilter.Size = new Size(width, height);
            #endregion

            #region pnCriteriaAdvanced

            width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 792f));
            height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 356f));
            pnCriteriaAdvanced.Size = new Size(width, height);

            width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 490f));
            height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 110f));
            gbOtherOptions.Size = new Size(width, height);



            width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 4f));
            height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 169f));
            gbOtherOptions.Location = new Point(width, height);

            width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 4f));
            height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 283f));
            gbReportOptions.Location = new Point(width, height);
            #endregion

            #region Hide batchNo and sevice warranty
            // With the batch module off, the batch panel and the batch and expiry columns are
            // hidden and kept out of the customization form. The filter group then shrinks by the
            // batch panel's height, and the two groups below move up by the same amount.
            if (moduleControler.BatchNo.Enable == false)
            {
                pnBatch.Visible = false;

                colBatchNo1.VisibleIndex = -1;
                colBatchNo1.OptionsColumn.ShowInCustomizationForm = false;

                colExpiryDate.VisibleIndex = -1;
                colExpiryDate.OptionsColumn.ShowInCustomizationForm = false;               
                
                gbFilter.Size = new System.Drawing.Size(gbFilter.Size.Width, gbFilter.Size.Height - pnBatch.Size.Height);
                gbOtherOptions.Location = new Point(gbOtherOptions.Location.X, gbOtherOptions.Location.Y - pnBatch.Size.Height);
                gbReportOptions.Location = new Point(gbReportOptions.Location.X, gbReportOptions.Location.Y - pnBatch.Size.Height);
            }
            else
            {
                pnBatch.Visible = true;

                colBatchNo1.VisibleIndex = 2;
                colBatchNo1.OptionsColumn.ShowInCustomizationForm = true;

                // Turning batch back on lets the expiry column into the customization form, but it
                // does not give it a visible index.
                colExpiryDate.OptionsColumn.ShowInCustomizationForm = true;
            }

            #endregion
            #region Hide Stock Location
            // The location picker panel is shown only when the multi-location stock module is
            // enabled.
            pnLocation.Visible = moduleControler.MultiLocationStock.Enable;
            #endregion

            // When the UOM panel is hidden, the other-options group shrinks by that panel's height
            // and the report-options group moves up to close the gap.
            if (pnOptionBottom.Visible == false)
            {
                gbOtherOptions.Size = new System.Drawing.Size(gbOtherOptions.Size.Width, gbOtherOptions.Size.Height - pnOptionBottom.Size.Height);
                gbReportOptions.Location = new Point(gbReportOptions.Location.X, gbReportOptions.Location.Y - pnOptionBottom.Size.Height);
            }


            this.ResumeLayout();

            // The default layout is saved only after the module-driven column changes, so
            // restoring defaults gives the licensed column set.
            if (myMasterGridLayout != null)
            {
                myMasterGridLayout.SaveDefaultLayout();
            }
        }

        #endregion

        #region "Form Event"

        /// <summary>
        /// Module features are applied first and then followed through a listener. The grid layout
        /// object is created next, so the first SetModuleFeature call saves no default layout. The
        /// script hook runs last, on a fully built form.
        /// </summary>
        private void XtraFormStockBalanceByLocation_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);

            InitializeGridLayout();
            this.FormInitialize();
        }

        /// <summary>
        /// Passes the form and its helper in the event args to the script's OnFormInitialize, with
        /// parameter types object and the args type, so the script can adjust the form after it is
        /// built.
        /// </summary>
        private void FormInitialize()
        {
            FormStockBalanceByLocation.FormInitializeEventArgs e = new FormStockBalanceByLocation.FormInitializeEventArgs(this, myFormHelper);

            myScriptObject.RunMethod("OnFormInitialize",
                                        new Type[] { typeof(object), e.GetType() },
                                        this, e);
        }

        #endregion
    }
    #endregion
}
