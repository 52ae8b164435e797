/*
 * A stock status inquiry window. The user sets criteria with checkboxes, combos and item, group,
 * type and location selectors. SaveCriteria copies those values into the StockStatusHelper's
 * Criteria, and Inquire fills a DataSet whose Master table is bound to a three-level grid (master,
 * detail, subdetail). Module switches read from ModuleControl decide which columns and option
 * panels show and how the advanced criteria panel is sized, and a listener reruns that layout on
 * the UI thread when they change. Script hooks, access-right codes for preview, print and
 * drill-down, and settings saved on close surround this flow.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.XtraUtils;

using Convert = CYDETOR.Data.Convert;
using Localizer = CYDETOR.Localization.Localizer;

namespace CYDETOR.TelroNex.Stock.StockStatus
{
	/// <summary>
	/// The helper's Criteria object holds the real state of the form. The controls are copied into
	/// it by SaveCriteria before each inquiry, advanced-options dialog or basic/advanced switch,
	/// and are filled from it by InitializeSettings.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormStockStatus : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Base argument type handed to the "StockStatus" script methods. It keeps a reference to
        /// the form, so each getter returns the live control or setting at the moment a script
        /// reads it, not a copy taken at construction.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose private controls the getters below expose to script code.
            /// </summary>
            private FormStockStatus myForm;

            public FormEventArgs(FormStockStatus form)
            {
                myForm = form;
            }
            /// <summary>
            /// The same DBSetting the form was constructed with and passed to the helper and the
            /// selectors.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }

            /// <summary>
            /// The panel that holds the single item selector. It is visible when
            /// Criteria.AdvancedOptions is false.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelCriteriaBasic
            {
                get { return myForm.pnCriteriaBasic; }
            }

            /// <summary>
            /// The panel holding the filter, other-options and report groups. It is resized by
            /// SetModuleFeature.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelCriteriaAdvance
            {
                get { return myForm.pnCriteriaAdvanced; }
            }

            /// <summary>
            /// The bottom panel holding the inquiry, preview, print, close and toggle buttons.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myForm.pnBottom; }
            }

            /// <summary>
            /// The tab control holding the result grid page and the read-only criteria text page.
            /// </summary>
            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

        }

        /// <summary>
        /// Passed to the script method "OnFormInitialize" by FormInitialize. That is the last step
        /// of Load, after module features and grid layouts are set.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockStatus form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the script method "OnFormInquiry" after a successful Inquire and before the
        /// result is bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// The helper's ResultDataSet as it stood when the inquiry finished.
            /// </summary>
            private DataSet myResultDataSet;

            public FormInquiryEventArgs(FormStockStatus form, DataSet resultDataSet)
                : base(form)
            {
                myResultDataSet = resultDataSet;
            }

            public DataSet ResultDataSet
            {
                get { return myResultDataSet; }
            }

            /// <summary>
            /// The table named "Master". The DataTableCollection string indexer yields null when
            /// the DataSet has no table of that name.
            /// </summary>
            public DataTable ResultTable
            {
                get { return myResultDataSet.Tables["Master"]; }
            }

            /// <summary>
            /// The table named "Detail", or null when the DataSet has none.
            /// </summary>
            public DataTable DetailTable
            {
                get { return myResultDataSet.Tables["Detail"]; }
            }

            /// <summary>
            /// The table named "SubDetail", or null when the DataSet has none.
            /// </summary>
            public DataTable SubDetailTable
            {
                get { return myResultDataSet.Tables["SubDetail"]; }
            }
        }
        #region Private Fields

        /// <summary>
        /// Supplies AccessRight for the permission checks, LoginUserID for activity log text, and
        /// MainLocation for the location filter in RefreshDesignReport.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Enabled only after a successful inquiry; its visibility separately follows the
        /// "TOOLS_RPT_SHOW" right in RefreshDesignReport.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;

        /// <summary>
        /// Database context shared with the helper, the selectors, the module and policy lookups,
        /// and the activity log.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria, runs the query, and does preview, print, design and setting
        /// persistence. It is set to null after settings are saved on close.
        /// </summary>
        private StockStatusHelper myFormHelper;
        /// <summary>
        /// Records which mouse button went down on the three grid views, so the subdetail
        /// double-click can ignore anything but a left click.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Script object for "StockStatus". Its methods are invoked by name with (object, args)
        /// signatures.
        /// </summary>
        private ScriptObject myScriptObject;

        /// <summary>
        /// Null until InitializeGridLayout runs in Load. SetModuleFeature checks for null because
        /// its first call in Load comes before these are created.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myMasterGridLayout;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myDetailGridLayout;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout mySubDetailGridLayout;

        /// <summary>
        /// Filled by RefreshDesignReport from the system option policy and passed to the
        /// advanced-options dialog.
        /// </summary>
        private bool myFilterByLocation;

        #endregion

		/// <summary>
		/// The order matters. The helper must exist before the Initialize* calls read its Criteria,
		/// and the preview and print buttons get their report type and database before any click.
		/// </summary>
		public FormStockStatus(CYDETOR.Data.DBSetting dbSetting)
		{
			// Builds all controls and wires every event handler. Later Checked assignments
			// therefore already raise CheckedChanged.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // The helper's Criteria starts from whatever the helper loads for this DBSetting. The
            // constructor then only copies values to and from it.
            myFormHelper = new StockStatusHelper(myDBSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "StockStatus");

            sbtnPreview.ReportType = "Stock Status";
            sbtnPreview.SetDBSetting(myDBSetting);
            sbtnPrint.ReportType = "Stock Status";
            sbtnPrint.SetDBSetting(myDBSetting);
            // The combo items are filled before InitializeSettings, so the saved UOM option and
            // grouping it selects take effect.
            cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));
            #region Initialize Controls
            // Binds the selectors to the Criteria filter objects and shows the basic or advanced
            // panel, before InitializeSettings fills the checkboxes from the same Criteria.
            InitializeUserControls();
            InitializeSettings();
            // Registers field formats after the settings are loaded.
            InitializeFormControl();
            #endregion
            // With no result bound yet, the design command stays off until sbtnInquiry_Click
            // enables it.
            barBtnDesignReport.Enabled = false;

            // All three views are registered so IsLeftMouseDown reflects the last press on
            // whichever level was clicked.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
            myMouseDownHelper.Init(gvDetail);
            myMouseDownHelper.Init(gvSubdetail);
            // A right click also selects the row under the cursor, so the popup menu and
            // GoToDocument act on that row.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSubdetail);
            
            // The master view uses the plain even/odd styling. The two nested views use the
            // detail-view variant.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvSubdetail);

            // Runs once now to set design-menu visibility and the location filter, then again
            // whenever access rights change through the listener below.
            RefreshDesignReport();

            // Registered with this form as owner, so later changes to the user's access rights
            // call RefreshDesignReport again.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Status_Report.htm");
            // Logs the window opening for the logged-in user, with empty document fields and zero
            // keys.
            Activity.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(StockStatusStringId.OpenedStockStatusWindow, myUserAuthentication.LoginUserID), "");
        }

        #region Privat Function

        /// <summary>
        /// Steps: validate the checkboxes, save the criteria, query, run the script hook, log, then
        /// bind and shape the grid. A DataAccessException stops the flow, so the grid keeps its
        /// earlier result.
        /// </summary>
        void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            // At least one of active and inactive items must be chosen. Otherwise an error is
            // shown, focus moves to the active checkbox, and nothing is queried.
            if (!chkedtActiveItem.Checked && !chkedtInactiveItem.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(StockStatusStringId.ErrorMessage_CheckItemActive));
                chkedtActiveItem.Focus();
                return;
            }

            // At least one of stock-control and non-stock-control must be chosen. This case is
            // shown as an information message and also stops before any query.
            if (!chkedtStockControl.Checked && !chkedtNonStockControl.Checked)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_ChooseStockControlOption));
                chkedtStockControl.Focus();
                return;
            }

            // Wait cursor for the query and binding. The previous cursor is put back at the end of
            // the method.
            Cursor crBackup = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Must run before Inquire, because the helper builds its query from Criteria, not from
            // the controls.
            SaveCriteria();

            try
            {
                // Fills the helper's ResultDataSet and ResultTable and updates
                // Criteria.ReadableText for the log and the criteria tab.
                myFormHelper.Inquire();

                FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.ResultDataSet);
                // Scripts can read or change the result tables before binding. The Type array
                // picks the overload taking (object, FormInquiryEventArgs).
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, this, args);

                // Logs the inquiry with the readable criteria text as detail.
                Activity.Log(myDBSetting, "", 0, 0,
                             Localizer.GetString(StockStatusStringId.InquiredStockStatus, myUserAuthentication.LoginUserID), 
                             myFormHelper.Criteria.ReadableText);
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                // Only DataAccessException is caught here. Its message is shown and the method
                // returns before the grid is rebound.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            // Binding the Master table makes the grid's DataSource non-null. Preview, print and
            // ToggleGridButtons use that as their "has results" test.
            this.gctrReport.DataSource = myFormHelper.ResultTable;

            // The level tree from the designer ("Level1", "Level2") is replaced. The node names
            // must match the DataRelation names in the result DataSet for the detail and subdetail
            // views to attach.
            gctrReport.LevelTree.Nodes.Clear();
            gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
            // The subdetail node is nested under the detail node, so rows expand master, then
            // detail, then subdetail.
            gctrReport.LevelTree.Nodes["MasterDetailRelation"].Nodes.Add("DetailSubdetailRelation", gvSubdetail);

            // Design needs a result to work against, so it is only enabled here.
            barBtnDesignReport.Enabled = true;

            // The criteria tab shows the same readable text that was logged.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            // Column visibility follows the checkbox states at inquiry time, not later edits.
            SetVisibleColumn();
            // With multi-UOM on, quantity columns get extra decimals by UOM option. Index 2 gives
            // 0 extra decimals; any other index, for example 0 or 1, gives 2.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                if (cbUOMOption.SelectedIndex == 2)
                {
                    SetExtraDecimal(0);
                }
                else
                {
                    SetExtraDecimal(2);
                }
            }
			// The detail footer, which holds the quantity summaries, shows only when at least one
			// of multi-location, batch number or multi-UOM is enabled. With all three off it is
			// hidden.
			if ((!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
				&& (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
				&& (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable))
            {
                gvDetail.OptionsView.ShowFooter = false;
            }
            else
            {
                gvDetail.OptionsView.ShowFooter = true;
            }
            // Restores the cursor saved before the query.
            Cursor.Current = crBackup;
        }

        #region Save Criteria
        /// <summary>
        /// Copies every criteria control into the helper's Criteria. The combo indexes are cast
        /// straight to their enums, so the combo item order must match the enum value order. A
        /// SelectedIndex of -1 is cast as is.
        /// </summary>
        private void SaveCriteria()
        {
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.ActiveItem = chkedtActiveItem.Checked;
            myFormHelper.Criteria.InactiveItem = chkedtInactiveItem.Checked;
            myFormHelper.Criteria.StockControl = chkedtStockControl.Checked;
            myFormHelper.Criteria.NonStockControl = chkedtNonStockControl.Checked;

            myFormHelper.Criteria.ByLocation = chkedtLocation.Checked;
            myFormHelper.Criteria.ShowBatch = chkedtBatchNo.Checked;
            myFormHelper.Criteria.IncludeZeroBalance = chkIncludeZeroBalance.Checked;
            myFormHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;
            myFormHelper.Criteria.UOMOption = (UOMOptions)cbUOMOption.SelectedIndex;
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
        }
        #endregion

        /// <summary>
        /// Sets ExtraDecimal on the display formats of eight quantity columns across the detail and
        /// subdetail views. A column is changed only when it has a ColumnEdit whose
        /// DisplayFormat.Format is a DecimalNumberFormatInfo; any other column is left untouched.
        /// </summary>
        private void SetExtraDecimal(int extraDecimal)
        {
            GridColumn[] columns = { colOnHandQty2, colCSGNBalQty2, 
                                     colSOQty2, colSOQty3, 
                                     colPOQty2, colPOQty3,
                                     colAvailableQty2, colAvailableQtyAfterCSGN2 };
           
            // Each null or type test guards one step of the property chain, so columns without a
            // repository editor are skipped rather than failing.
            foreach (GridColumn col in columns)
            {
                if (col.ColumnEdit != null)
                {
                    if (col.ColumnEdit.DisplayFormat != null)
                    {
                        if (col.ColumnEdit.DisplayFormat.Format is CYDETOR.TelroNex.DecimalNumberFormatInfo)
                        {
                            ((CYDETOR.TelroNex.DecimalNumberFormatInfo)col.ColumnEdit.DisplayFormat.Format).ExtraDecimal 
                                = extraDecimal;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A VisibleIndex of -1 hides a column, and a non-negative index shows it at that position.
        /// </summary>
        private void SetVisibleColumn()
        {
			//Location
			bool multiLocationStock = ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable;
			// Unchecked location always hides both location columns. Checked location shows them
			// at position 1 only when multi-location stock is enabled; otherwise their indexes are
			// left as they were.
			if (!chkedtLocation.Checked)
			{
				colLocation2.VisibleIndex = -1;
				colLocation3.VisibleIndex = -1;
			}
			else if (multiLocationStock)
			{
				colLocation2.VisibleIndex = 1;
				colLocation3.VisibleIndex = 1;
			}
			//BatchNo
			if (!chkedtBatchNo.Checked)
			{
				// Batch number is hidden when unchecked and placed at position 3 when checked.
				colBatchNo2.VisibleIndex = -1;
			}
			else
			{
				colBatchNo2.VisibleIndex = 3;
			}
            // Assembly quantity columns on the detail and subdetail views follow the BOM module
            // switch on every inquiry.
            colAOQty2.Visible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable;
            colAOQty3.Visible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable;
        }

		/// <summary>
		/// Each time the window is activated, the lookup lists of the four advanced-panel selectors
		/// are rebuilt.
		/// </summary>
		private void FormStockStatus_Activated(object sender, System.EventArgs e)
		{
            this.ucItemSelector1.RefreshLookupEditBuilder();
            this.ucItemGroupSelector1.RefreshLookupEditBuilder();
            this.ucItemTypeSelector1.RefreshLookupEditBuilder();
            this.ucLocationSelector1.RefreshLookupEditBuilder();
        }

        #region Control Evnt Handler

        void sbtnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion
        #endregion

        #region Criteria
        /// <summary>
        /// AdvancedOptions picks the visible panel. The menu caption names the mode the user can
        /// switch to, so the advanced panel shows "basic options".
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(StockStatusStringId.Code_BasicOptions);
                pnCriteriaAdvanced.Visible = true;
                pnCriteriaBasic.Visible = false;
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(StockStatusStringId.Code_AdvancedOptions);
                pnCriteriaAdvanced.Visible = false;
                pnCriteriaBasic.Visible = true;
            }

            // Both item selectors get the same StockItemFilter object. Switching panels in
            // barbtnAdvancedFilter_ItemClick only has to reapply it.
            this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemFilter);
            this.ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.StockItemFilter);
            this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
        }

        /// <summary>
        /// Fills the controls from Criteria. The zero-balance checkbox is set before the
        /// no-transaction one, and the wired CheckedChanged handlers can write back into Criteria
        /// as these assignments land.
        /// </summary>
        private void InitializeSettings()
        {
            this.chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            this.chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;
            this.chkedtLocation.Checked = myFormHelper.Criteria.ByLocation;
            this.chkedtBatchNo.Checked = myFormHelper.Criteria.ShowBatch;
            this.chkIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            this.chkIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;
            this.chkedtStockControl.Checked = myFormHelper.Criteria.StockControl;
            this.chkedtNonStockControl.Checked = myFormHelper.Criteria.NonStockControl;

            // No-transaction items require zero-balance items. When zero balance is off, the
            // dependent option is cleared and locked, the same rule
            // chkIncludeZeroBalance_CheckedChanged keeps at run time.
            if (!chkIncludeZeroBalance.Checked)
            {
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }

            // Without multi-UOM the saved UOM option is ignored and index 0 is used. Because
            // SaveCriteria reads the combo, index 0 is what gets saved next time.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                this.cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            }
            else
            {
                this.cbUOMOption.SelectedIndex = 0;
            }

            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;

            // The group-by option is restored straight from the saved enum value.
            this.cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;

            // Without multi-location stock, any saved location range is replaced by
            // FilterType.All. The hidden location panel then cannot narrow the query.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                myFormHelper.Criteria.LocationFilter.Type = SearchFilter.FilterType.All;
            }
        }

        /// <summary>
        /// Registers field names with their format kind ("Quantity" or "Date") in a
        /// FormControlUtil, then applies them to this form's controls with InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            XtraUtils.FormControlUtil util = new XtraUtils.FormControlUtil(myDBSetting, false);

            // Rate is registered as a quantity field, not a currency field.
            util.AddField("Rate", "Quantity");
            util.AddField("ExpiryDate", "Date");
            util.AddField("OnHandQty", "Quantity");
            util.AddField("CSGNBalQty", "Quantity");
            util.AddField("SOQty", "Quantity");
            util.AddField("POQty", "Quantity");
            util.AddField("AOQty", "Quantity");
            util.AddField("AvailableQty", "Quantity");
            util.AddField("AvailableQtyAfterCSGN", "Quantity");
            util.AddField("MinQty", "Quantity");
            util.AddField("MaxQty", "Quantity");
            util.AddField("NormalLevel", "Quantity");
            util.AddField("ReOLevel", "Quantity");
            util.AddField("ReOQty", "Quantity");
            util.AddField("DocDate", "Date");
            util.AddField("DeliveryDate", "Date");
            
            util.InitControls(this);
        }

        #endregion

        /// <summary>
        /// Creates one layout object per grid view, keyed by this form's Name. Load calls this
        /// after the first SetModuleFeature.
        /// </summary>
        private void InitializeGridLayout()
        {
            myMasterGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            myDetailGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            mySubDetailGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvSubdetail);
        }

        #region Module Controller Lisenter

        /// <summary>
        /// Listener callback from the ModuleController. BeginInvoke posts SetModuleFeature onto the
        /// form's thread and returns at once, so the layout change runs later in the message loop.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Show and hide control if base on LicenceControl
        /// </summary>
        private void SetModuleFeature()
        {
            // Runs from Load, from the module listener, and when switching to advanced options.
            // Each run resets visibility, sizes and positions from the current module switches.
            ModuleController feature = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Paired with ResumeLayout after the last move, so the many size and position changes
            // lay out once.
            SuspendLayout();

            // multi uom
            if(!feature.MultiUOM.Enable)
            {
                // The UOM column sits at position 2 in the detail and subdetail views, and the UOM
                // option panel shows only with multi-UOM.
                colUOM2.VisibleIndex = -1;
                colUOM3.VisibleIndex = -1;
                pnOptionUOM.Visible = false;
            }
            else
            {
                colUOM2.VisibleIndex = 2;
                colUOM3.VisibleIndex = 2;
                pnOptionUOM.Visible = true;
            }

            // multi-location Stock
            if (!feature.MultiLocationStock.Enable)
            {
                // With multi-location off, the location filter, checkbox and columns are hidden.
                // They are also removed from the column customization form, so users cannot drag
                // them back.
                pnFilterLocation.Visible = false;
                chkedtLocation.Visible = false;
                colLocation2.Visible = false;
                colLocation2.OptionsColumn.ShowInCustomizationForm = false;
                colLocation3.Visible = false;
                colLocation3.OptionsColumn.ShowInCustomizationForm = false;
                colLocationDesc.Visible = false;
                colLocationDesc2.Visible = false;
                colLocationDesc.OptionsColumn.ShowInCustomizationForm = false;
                colLocationDesc2.OptionsColumn.ShowInCustomizationForm = false;
                
            }
            else
            {
                // With multi-location on, the location columns become available again. The
                // description columns return to the customization list but their Visible is not
                // set here.
                pnFilterLocation.Visible = true;
                chkedtLocation.Visible = true;
                colLocation2.Visible = true;
                colLocation2.OptionsColumn.ShowInCustomizationForm = true;
                colLocation3.Visible = true;
                colLocation3.OptionsColumn.ShowInCustomizationForm = true;
                colLocationDesc.OptionsColumn.ShowInCustomizationForm = true;
                colLocationDesc2.OptionsColumn.ShowInCustomizationForm = true;
            }

            //batch no
            if (feature.BatchNo.Enable)
            {
                // The batch checkbox shows only when the batch module is enabled.
                chkedtBatchNo.Visible = true;
            }
            else
            {
                chkedtBatchNo.Visible = false;
            }

            // Resize Panel
            int iWidth = 0;
            // Sizes below are written in 96-DPI pixels and scaled by AutoScaleDimensions/96. At a
            // width of 120, 486 becomes 120/96*486 = 607.5, and Math.Round's default
            // round-half-to-even gives 608.
            int iHeight = 0;
            if (pnFilterLocation.Visible)
            {
                // The filter group is 172 high with the location row and 150 without it.
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 486F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 172F));
                gbFilter.Size = new Size(iWidth, iHeight);
            }
            else
            {
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 486F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 150F));
                gbFilter.Size = new Size(iWidth, iHeight);
            }
            // The advanced panel is 158 high when neither the location filter nor the UOM panel
            // shows, or when both batch and multi-location are off. Otherwise it is 180.
            if ((!pnFilterLocation.Visible && !pnOptionUOM.Visible) || 
                (!feature.BatchNo.Enable && !feature.MultiLocationStock.Enable))
            {
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 746F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 158F));
                pnCriteriaAdvanced.Size = new Size(iWidth, iHeight);
            }
            else
            {
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 746F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 180F));
                pnCriteriaAdvanced.Size = new Size(iWidth, iHeight);
            }
            // The branches below cover all eight on/off combinations of batch, multi-location and
            // multi-UOM, so exactly one runs. Each one sizes the "other" group and moves the
            // report group just below it.
            if (!feature.BatchNo.Enable && 
                !feature.MultiLocationStock.Enable && 
                !feature.MultiUOM.Enable)
            {
                // With all three modules off the "other" group is hidden, and the report group
                // moves up to y = 4 at x = 492 beside the filter group.
                gbOther.Visible = false;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
                gbReport.Location = new Point(iWidth, iHeight);
            }
            else if (feature.BatchNo.Enable && 
                     !feature.MultiLocationStock.Enable &&
                     !feature.MultiUOM.Enable)
            {
                // Batch only. The group is 84 high and the report group sits at y = 90. The batch,
                // zero-balance and no-transaction checkboxes are stacked at y = 22, 41 and 60,
                // with the no-transaction box indented to x = 34.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 84F));
                gbOther.Size = new Size(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90F));
                gbReport.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 22F));
                chkedtBatchNo.Location = new Point(iWidth, iHeight);
                
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 41F));
                this.chkIncludeZeroBalance.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 34F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 60F));
                this.chkIncludeNoTransactionItem.Location = new Point(iWidth, iHeight);
            }
            else if (feature.BatchNo.Enable && 
                     feature.MultiLocationStock.Enable &&
                     !feature.MultiUOM.Enable)
            {
                // Batch and location. Batch moves to x = 122 on the same row as the location
                // checkbox at y = 22. The group stays 84 high.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 84F));
                gbOther.Size = new Size(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90F));
                gbReport.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 122F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 22F));
                chkedtBatchNo.Location = new Point(iWidth, iHeight);
            }
            else if (feature.BatchNo.Enable && 
                     feature.MultiLocationStock.Enable &&
                     feature.MultiUOM.Enable)
            {
                // All three modules. A third row for the UOM panel makes the group 106 high and
                // pushes the report group to y = 112.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 106F));
                gbOther.Size = new Size(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 112F));
                gbReport.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 122F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 22F));
                chkedtBatchNo.Location = new Point(iWidth, iHeight);

            }
            else if (!feature.BatchNo.Enable && 
                     feature.MultiLocationStock.Enable &&
                     feature.MultiUOM.Enable)
            {
                // Location and UOM without batch. Same 106-high group and report position y = 112
                // as with all three; no checkbox is moved.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 106F));
                gbOther.Size = new Size(iWidth, iHeight);
                
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 112F));
                gbReport.Location = new Point(iWidth, iHeight);
            }
            else if (!feature.BatchNo.Enable && 
                     !feature.MultiLocationStock.Enable &&
                     feature.MultiUOM.Enable)
            {
                // UOM only. With no batch or location row, the zero-balance and no-transaction
                // boxes move up to y = 19 and 38, and the UOM panel to y = 60.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 84F));
                gbOther.Size = new Size(iWidth, iHeight);
                
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90F));
                gbReport.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 19F));
                this.chkIncludeZeroBalance.Location = new Point(iWidth, iHeight);
                
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 34F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 38F));
                this.chkIncludeNoTransactionItem.Location = new Point(iWidth, iHeight);
                
                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 60F));
                this.pnOptionUOM.Location = new Point(iWidth, iHeight);
            }
            else if (!feature.BatchNo.Enable && 
                     feature.MultiLocationStock.Enable &&
                     !feature.MultiUOM.Enable)
            {
                // Location only. The group is 84 high, and the zero-balance and no-transaction
                // boxes sit at y = 41 and 60 below the location row.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 84F));
                gbOther.Size = new Size(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90F));
                gbReport.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 41F));
                this.chkIncludeZeroBalance.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 34F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 60F));
                this.chkIncludeNoTransactionItem.Location = new Point(iWidth, iHeight);
            }
            else if (feature.BatchNo.Enable && 
                     !feature.MultiLocationStock.Enable &&
                     feature.MultiUOM.Enable)
            {
                // Batch and UOM without location. The group is 106 high, and batch sits at the
                // left edge, x = 6, on the first row.
                gbOther.Visible = true;

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 252F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 106F));
                gbOther.Size = new Size(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 492F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 112F));
                gbReport.Location = new Point(iWidth, iHeight);

                iWidth = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6F));
                iHeight = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 22F));
                chkedtBatchNo.Location = new Point(iWidth, iHeight);
            }

            ResumeLayout();

            
            // After the columns have been adjusted, each existing layout stores the current view
            // state as its default. On the first call from Load these are still null and are
            // skipped.
            if (this.myMasterGridLayout != null)
            {
                this.myMasterGridLayout.SaveDefaultLayout();
            }
            if (this.myDetailGridLayout != null)
            {
                this.myDetailGridLayout.SaveDefaultLayout();
            }
            if (this.mySubDetailGridLayout != null)
            {
                this.mySubDetailGridLayout.SaveDefaultLayout();
            }
        }

        #endregion

        /// <summary>
        /// The toggle-options button is enabled only when the master view shows its group panel and
        /// a result is bound. It is rechecked on every master view layout change.
        /// </summary>
        private void ToggleGridButtons()
        {
            this.sbtnToggleOptions.Enabled = this.gvMaster.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null;
        }

        /// <summary>
        /// Returns false after showing an error and focusing the active checkbox when neither
        /// active nor inactive items are chosen. Otherwise returns true.
        /// </summary>
        private bool CheckIsConditionPassed()
        {
            bool isPassed = true;

            if (!chkedtActiveItem.Checked && !chkedtInactiveItem.Checked)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockStatusStringId.ErrorMessage_ChooseItemActive));
                chkedtActiveItem.Focus();
                isPassed = false;
            }
            return isPassed;
        }

        /// <summary>
        /// Load order: module features first, so the form has its final shape; then the listener
        /// for later changes; then layouts, whose defaults SetModuleFeature saves on later runs;
        /// last the script hook, which sees the finished form.
        /// </summary>
        private void FormStockStatus_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
            InitializeGridLayout();
            this.ToggleGridButtons();
            FormInitialize();
        }

        /// <summary>
        /// Runs the script's OnFormInitialize(object, FormInitializeEventArgs) with this form as
        /// sender.
        /// </summary>
        void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, this, args);
        }

        private void gvMaster_Layout(object sender, EventArgs e)
        {
            this.ToggleGridButtons();
        }

        /// <summary>
        /// Shows or hides whichever criteria panel the current mode uses, without changing the
        /// mode. The button text then offers the opposite action.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                pnCriteriaAdvanced.Visible = !this.pnCriteriaAdvanced.Visible;
                if (pnCriteriaAdvanced.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(StockStatusStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(StockStatusStringId.Code_ShowOptions);
                }
            }
            else
            {
                pnCriteriaBasic.Visible = !this.pnCriteriaBasic.Visible;
                if (pnCriteriaBasic.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(StockStatusStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(StockStatusStringId.Code_ShowOptions);
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
        /// control. Each key clicks its button only while that button is enabled: F9 inquiry, F8
        /// preview, F7 print, F6 toggle options.
        /// </summary>
        private void FormStockStatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (sbtnPreview.Enabled)
                    sbtnPreview.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (sbtnPrint.Enabled)
                    sbtnPrint.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Only the StockStatus cell is restyled. Its background comes from the status text through
        /// StockHelper, and the text colour is the opposite of that background so it stays
        /// readable.
        /// </summary>
        private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "StockStatus")
            {
                GridView gv = (GridView)sender;
                object status = gv.GetRowCellValue(e.RowHandle, gv.Columns["StockStatus"]);

                e.Appearance.BackColor = StockHelper.StockLevelStatusStringToColor(status.ToString());
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// With no result bound, an inquiry runs first. If it still leaves no data source, because
        /// validation failed or a data error occurred, the preview stops. The preview right is
        /// checked only after that.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();

                if (this.gctrReport.DataSource == null)
                    return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STATUS_PREVIEW", this))
                return;
            
            Cursor crBackup = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Only group-by and show-criteria are refreshed from the controls here. The other
            // criteria stay as the last inquiry saved them, matching the bound result.
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.PreviewReport(e);

            Cursor.Current = crBackup;
        }

        /// <summary>
        /// Follows the same sequence as preview, including the inquiry when nothing is bound, but
        /// checks the print right and calls PrintReport.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();

                if (this.gctrReport.DataSource == null)
                    return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STATUS_PRINT", this))
                return;

            Cursor crBackup = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.PrintReport();

            Cursor.Current = crBackup;
        }

        /// <summary>
        /// Opens the source document only for a left double-click that lands on a row, and only
        /// when the user has the "SYS_BHV_DRILLDOWN" right.
        /// </summary>
        private void gvSubdetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow &&
                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// The view-source menu item is enabled whenever the sending view has at least one row.
        /// </summary>
        private void gvSubdetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enabled = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
            {
                barbtnViewSourceDoc.Enabled = enabled;
            }
        }

        /// <summary>
        /// Acts on the grid's focused view, which can be any of the three levels. It reads that
        /// row's Type and DocKey and opens the document.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = (ColumnView)gctrReport.FocusedView;
            DataRow drDoc = view.GetDataRow(view.FocusedRowHandle);
            if (drDoc != null)
            {
                // Type "SO" and "PO" pass through unchanged, and any other value is opened as
                // "AO". For example, a Type of "XX" opens an "AO" document with the row's DocKey.
                string docType = drDoc["Type"].ToString();

                if (docType == "SO")
                    docType = "SO";
                else if (docType == "PO")
                    docType = "PO";
                else
                    docType = "AO";

                long docKey = Convert.ToInt64(drDoc["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// Decides whether popupMenu1 opens and whether it offers view-source. The menu is
        /// cancelled without the drill-down right or without a hit.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // A throwaway view passed by reference to GetGridHitInfo. Its Name is then compared
            // with the master and detail views.
            DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gctrReport, ref view);
            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }
            // A row in a view named neither like the master nor the detail, which is the subdetail
            // level, shows view-source and lets the menu open.
            if (hitInfo.InRow && view.Name != this.gvMaster.Name && view.Name != gvDetail.Name)
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }

            // Elsewhere the item is hidden but the menu still opens. Over column headers or the
            // group panel the menu is cancelled.
            if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            else
                e.Cancel = true;
        }

        #region Advanced Options

        /// <summary>
        /// Criteria are saved first so the dialog, built on the same helper, starts from what the
        /// user sees. On OK, eleven values are copied back into the controls; on any other result
        /// the controls stay as they were.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();
            using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                frm.SetFilterByLocation(myFilterByLocation);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.chkedtActiveItem.Checked = frm.PrintActiveItem;
                    this.chkedtInactiveItem.Checked = frm.PrintInactiveItem;
                    this.chkedtLocation.Checked = frm.ByLocation;
                    this.chkedtBatchNo.Checked = frm.ShowBatch;
                    this.chkIncludeZeroBalance.Checked = frm.IncludeZeroBalance;
                    this.chkIncludeNoTransactionItem.Checked = frm.IncludeNoTransactionItem;
                    this.cbUOMOption.SelectedIndex = frm.UOMOptionelectedIndex;
                    this.cbGroupBy.SelectedIndex = frm.GroupBySelectedIndex;
                    this.chkedtShowCriteria.Checked = frm.ShowCriteria;
                    this.chkedtStockControl.Checked = frm.StockControl;
                    this.chkedtNonStockControl.Checked = frm.NonStockControl;
                }
            }
        }

        #endregion

        #region Desing Report

        /// <summary>
        /// Refreshes group-by and show-criteria like preview and print, then opens the report
        /// designer through the helper.
        /// </summary>
        private void barbtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor crBackup = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.DesignReport();

            Cursor.Current = crBackup;
        }

        /// <summary>
        /// SaveReportOption runs after the dialog returns, whatever the user chose in it.
        /// </summary>
        private void barbtnReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Switches between basic and advanced criteria, saving the checkbox values first. Going
        /// basic reapplies the shared item filter to the basic selector. Going advanced reruns
        /// SetModuleFeature to size the panel and reapplies group, item, type and location filters.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveCriteria();

            SuspendLayout();
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(StockStatusStringId.Code_AdvancedOptions);
                pnCriteriaBasic.Visible = true;
                pnCriteriaAdvanced.Visible = false;
                myFormHelper.Criteria.AdvancedOptions = false;

                this.ucItemSelector2.ApplyFilter(myFormHelper.Criteria.StockItemFilter);
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(StockStatusStringId.Code_BasicOptions);
                pnCriteriaBasic.Visible = false;
                pnCriteriaAdvanced.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = true;
                SetModuleFeature();
                
                this.ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.StockGroupFilter);
                this.ucItemSelector1.ApplyFilter(myFormHelper.Criteria.StockItemFilter);
                this.ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.StockItemTypeFilter);
                this.ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);
            }
            ResumeLayout();
        
        }
        
        /// <summary>
        /// Sets design-menu visibility from "TOOLS_RPT_SHOW", then applies the location policy.
        /// When the system option is on, the location filter is fixed to a range from and to the
        /// user's main location and the selector is disabled.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool show = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(show);

            // Without a location selector the method stops after the menu update, leaving
            // myFilterByLocation unchanged.
            if (this.ucLocationSelector1 == null)
                return;

            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            if (myFilterByLocation)
            {
                this.ucLocationSelector1.Filter.Type = SearchFilter.FilterType.ByRange;
                this.ucLocationSelector1.Filter.From = this.myUserAuthentication.MainLocation;
                this.ucLocationSelector1.Filter.To = this.myUserAuthentication.MainLocation;
                // The From and To values are set on the selector's Filter object and then pushed
                // to its display with ApplyFilter.
                this.ucLocationSelector1.ApplyFilter();
                this.ucLocationSelector1.Enabled = false;
            }
            else
            {
                this.ucLocationSelector1.Enabled = true;
            }
        }

        /// <summary>
        /// Together with the handler below, this keeps the rule that no-transaction items imply
        /// zero balance. Unchecking zero balance clears and disables no-transaction and writes both
        /// as false to Criteria. Checking it re-enables no-transaction and leaves it unchecked.
        /// </summary>
        private void chkIncludeZeroBalance_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.IncludeZeroBalance = chkIncludeZeroBalance.Checked;
            if (!chkIncludeZeroBalance.Checked)
            {
                chkIncludeNoTransactionItem.Checked = false;
            }
            chkIncludeNoTransactionItem.Enabled = this.chkIncludeZeroBalance.Checked;
            myFormHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;
        }

        /// <summary>
        /// Checking no-transaction forces zero balance on, which raises the handler above. That
        /// handler then enables this box and copies its checked state into Criteria.
        /// </summary>
        private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;
            if (chkIncludeNoTransactionItem.Checked)
            {
                this.chkIncludeZeroBalance.Checked = true;
            }
        }

        /// <summary>
        /// Saves the helper's settings once. Any exception from saving is swallowed so closing
        /// continues, and the helper is nulled so a second close event does nothing.
        /// </summary>
        private void FormStockStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when it exists, then the base form, which disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The level tree built here with relation names "Level1" and "Level2" is cleared and
        /// rebuilt by sbtnInquiry_Click. The KeyPreview and event wiring set here are what the key
        /// and checkbox handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockStatus));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.colStockStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchExpiryDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNBalQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSOQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPOQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAOQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQtyAfterCSGN2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvSubdetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedDeliveryDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSOQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPOQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAOQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.pnCriteriaAdvanced = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.pnOptionUOM = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnFilterLocation = new DevExpress.XtraEditors.PanelControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.pnFilterItemActive = new DevExpress.XtraEditors.PanelControl();
            this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.pnStockControlOption = new DevExpress.XtraEditors.PanelControl();
            this.chkedtNonStockControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockControl = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageResult = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.ucItemSelector2 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.pnGridControl = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubdetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaAdvanced)).BeginInit();
            this.pnCriteriaAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionUOM)).BeginInit();
            this.pnOptionUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterLocation)).BeginInit();
            this.pnFilterLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterItemActive)).BeginInit();
            this.pnFilterItemActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlOption)).BeginInit();
            this.pnStockControlOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNonStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.tabPageCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnGridControl)).BeginInit();
            this.pnGridControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // colStockStatus
            // 
            resources.ApplyResources(this.colStockStatus, "colStockStatus");
            this.colStockStatus.FieldName = "StockStatus";
            this.colStockStatus.Name = "colStockStatus";
            // 
            // gvDetail
            // 
            resources.ApplyResources(this.gvDetail, "gvDetail");
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode2,
            this.colLocation2,
            this.colUOM2,
            this.colRate2,
            this.colBatchNo2,
            this.colBatchExpiryDate2,
            this.colOnHandQty2,
            this.colCSGNBalQty2,
            this.colSOQty2,
            this.colPOQty2,
            this.colAOQty2,
            this.colAvailableQty2,
            this.colAvailableQtyAfterCSGN2,
            this.colStockStatus,
            this.colMinQty,
            this.colMaxQty,
            this.colNormalLevel,
            this.colReOLevel,
            this.colReOQty,
            this.colShelf,
            this.colLocationDesc,
            this.colLocationDesc2});
            styleFormatCondition1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            styleFormatCondition1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode")));
            styleFormatCondition1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Column = this.colStockStatus;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = "\"High Level\"";
            styleFormatCondition1.Value2 = "\"High Level\"";
            this.gvDetail.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsDetail.ShowDetailTabs = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowFooter = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            // 
            // colItemCode2
            // 
            resources.ApplyResources(this.colItemCode2, "colItemCode2");
            this.colItemCode2.FieldName = "ItemCode";
            this.colItemCode2.Name = "colItemCode2";
            // 
            // colLocation2
            // 
            resources.ApplyResources(this.colLocation2, "colLocation2");
            this.colLocation2.FieldName = "Location";
            this.colLocation2.Name = "colLocation2";
            // 
            // colUOM2
            // 
            resources.ApplyResources(this.colUOM2, "colUOM2");
            this.colUOM2.FieldName = "UOM";
            this.colUOM2.Name = "colUOM2";
            // 
            // colRate2
            // 
            resources.ApplyResources(this.colRate2, "colRate2");
            this.colRate2.FieldName = "Rate";
            this.colRate2.Name = "colRate2";
            // 
            // colBatchNo2
            // 
            resources.ApplyResources(this.colBatchNo2, "colBatchNo2");
            this.colBatchNo2.FieldName = "BatchNo";
            this.colBatchNo2.Name = "colBatchNo2";
            // 
            // colBatchExpiryDate2
            // 
            resources.ApplyResources(this.colBatchExpiryDate2, "colBatchExpiryDate2");
            this.colBatchExpiryDate2.FieldName = "ExpiryDate";
            this.colBatchExpiryDate2.Name = "colBatchExpiryDate2";
            // 
            // colOnHandQty2
            // 
            resources.ApplyResources(this.colOnHandQty2, "colOnHandQty2");
            this.colOnHandQty2.FieldName = "OnHandQty";
            this.colOnHandQty2.Name = "colOnHandQty2";
            this.colOnHandQty2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOnHandQty2.Summary"))))});
            // 
            // colCSGNBalQty2
            // 
            resources.ApplyResources(this.colCSGNBalQty2, "colCSGNBalQty2");
            this.colCSGNBalQty2.FieldName = "CSGNBalQty";
            this.colCSGNBalQty2.Name = "colCSGNBalQty2";
            this.colCSGNBalQty2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCSGNBalQty2.Summary"))))});
            // 
            // colSOQty2
            // 
            resources.ApplyResources(this.colSOQty2, "colSOQty2");
            this.colSOQty2.FieldName = "SOQty";
            this.colSOQty2.Name = "colSOQty2";
            this.colSOQty2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSOQty2.Summary"))))});
            // 
            // colPOQty2
            // 
            resources.ApplyResources(this.colPOQty2, "colPOQty2");
            this.colPOQty2.FieldName = "POQty";
            this.colPOQty2.Name = "colPOQty2";
            this.colPOQty2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPOQty2.Summary"))))});
            // 
            // colAOQty2
            // 
            resources.ApplyResources(this.colAOQty2, "colAOQty2");
            this.colAOQty2.FieldName = "AOQty";
            this.colAOQty2.Name = "colAOQty2";
            this.colAOQty2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAOQty2.Summary"))))});
            // 
            // colAvailableQty2
            // 
            resources.ApplyResources(this.colAvailableQty2, "colAvailableQty2");
            this.colAvailableQty2.FieldName = "AvailableQty";
            this.colAvailableQty2.Name = "colAvailableQty2";
            this.colAvailableQty2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAvailableQty2.Summary"))))});
            // 
            // colAvailableQtyAfterCSGN2
            // 
            resources.ApplyResources(this.colAvailableQtyAfterCSGN2, "colAvailableQtyAfterCSGN2");
            this.colAvailableQtyAfterCSGN2.FieldName = "AvailableQtyAfterCSGN";
            this.colAvailableQtyAfterCSGN2.Name = "colAvailableQtyAfterCSGN2";
            this.colAvailableQtyAfterCSGN2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAvailableQtyAfterCSGN2.Summary"))))});
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            // 
            // colShelf
            // 
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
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
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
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
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvSubdetail;
            gridLevelNode2.RelationName = "Level2";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubdetail,
            this.gvMaster,
            this.gvDetail});
            // 
            // gvSubdetail
            // 
            resources.ApplyResources(this.gvSubdetail, "gvSubdetail");
            this.gvSubdetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode3,
            this.colLocation3,
            this.colUOM3,
            this.colDocNo3,
            this.colDocType3,
            this.colAccNo3,
            this.colCompanyName3,
            this.colDocDate3,
            this.colDeliveryDate3,
            this.colEstimatedDeliveryDate3,
            this.colSOQty3,
            this.colPOQty3,
            this.colAOQty3});
            this.gvSubdetail.GridControl = this.gctrReport;
            this.gvSubdetail.Name = "gvSubdetail";
            this.gvSubdetail.OptionsBehavior.Editable = false;
            this.gvSubdetail.OptionsDetail.AllowZoomDetail = false;
            this.gvSubdetail.OptionsDetail.ShowDetailTabs = false;
            this.gvSubdetail.OptionsPrint.ExpandAllDetails = true;
            this.gvSubdetail.OptionsPrint.PrintDetails = true;
            this.gvSubdetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvSubdetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvSubdetail.OptionsView.ShowGroupPanel = false;
            this.gvSubdetail.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDeliveryDate3, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvSubdetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSubdetail_FocusedRowChanged);
            this.gvSubdetail.DoubleClick += new System.EventHandler(this.gvSubdetail_DoubleClick);
            // 
            // colItemCode3
            // 
            resources.ApplyResources(this.colItemCode3, "colItemCode3");
            this.colItemCode3.FieldName = "ItemCode";
            this.colItemCode3.Name = "colItemCode3";
            // 
            // colLocation3
            // 
            resources.ApplyResources(this.colLocation3, "colLocation3");
            this.colLocation3.FieldName = "Location";
            this.colLocation3.Name = "colLocation3";
            // 
            // colUOM3
            // 
            resources.ApplyResources(this.colUOM3, "colUOM3");
            this.colUOM3.FieldName = "UOM";
            this.colUOM3.Name = "colUOM3";
            // 
            // colDocNo3
            // 
            resources.ApplyResources(this.colDocNo3, "colDocNo3");
            this.colDocNo3.FieldName = "DocNo";
            this.colDocNo3.Name = "colDocNo3";
            // 
            // colDocType3
            // 
            resources.ApplyResources(this.colDocType3, "colDocType3");
            this.colDocType3.FieldName = "Type";
            this.colDocType3.Name = "colDocType3";
            // 
            // colAccNo3
            // 
            resources.ApplyResources(this.colAccNo3, "colAccNo3");
            this.colAccNo3.FieldName = "AccNo";
            this.colAccNo3.Name = "colAccNo3";
            // 
            // colCompanyName3
            // 
            resources.ApplyResources(this.colCompanyName3, "colCompanyName3");
            this.colCompanyName3.FieldName = "CompanyName";
            this.colCompanyName3.Name = "colCompanyName3";
            // 
            // colDocDate3
            // 
            resources.ApplyResources(this.colDocDate3, "colDocDate3");
            this.colDocDate3.FieldName = "DocDate";
            this.colDocDate3.Name = "colDocDate3";
            // 
            // colDeliveryDate3
            // 
            resources.ApplyResources(this.colDeliveryDate3, "colDeliveryDate3");
            this.colDeliveryDate3.FieldName = "DeliveryDate";
            this.colDeliveryDate3.Name = "colDeliveryDate3";
            // 
            // colEstimatedDeliveryDate3
            // 
            resources.ApplyResources(this.colEstimatedDeliveryDate3, "colEstimatedDeliveryDate3");
            this.colEstimatedDeliveryDate3.FieldName = "EstimatedDeliveryDate";
            this.colEstimatedDeliveryDate3.Name = "colEstimatedDeliveryDate3";
            // 
            // colSOQty3
            // 
            resources.ApplyResources(this.colSOQty3, "colSOQty3");
            this.colSOQty3.FieldName = "SOQty";
            this.colSOQty3.Name = "colSOQty3";
            // 
            // colPOQty3
            // 
            resources.ApplyResources(this.colPOQty3, "colPOQty3");
            this.colPOQty3.FieldName = "POQty";
            this.colPOQty3.Name = "colPOQty3";
            // 
            // colAOQty3
            // 
            resources.ApplyResources(this.colAOQty3, "colAOQty3");
            this.colAOQty3.FieldName = "AOQty";
            this.colAOQty3.Name = "colAOQty3";
            // 
            // gvMaster
            // 
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode1,
            this.colItemGroup1,
            this.colItemType1,
            this.colDescription1,
            this.colDesc21,
            this.colLeadTime1,
            this.colIsActive1});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsDetail.AllowZoomDetail = false;
            this.gvMaster.OptionsDetail.ShowDetailTabs = false;
            this.gvMaster.OptionsPrint.ExpandAllDetails = true;
            this.gvMaster.OptionsPrint.PrintDetails = true;
            this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
            this.gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode1, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvMaster.Layout += new System.EventHandler(this.gvMaster_Layout);
            // 
            // colItemCode1
            // 
            resources.ApplyResources(this.colItemCode1, "colItemCode1");
            this.colItemCode1.FieldName = "ItemCode";
            this.colItemCode1.Name = "colItemCode1";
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
            // colLeadTime1
            // 
            resources.ApplyResources(this.colLeadTime1, "colLeadTime1");
            this.colLeadTime1.FieldName = "LeadTime";
            this.colLeadTime1.Name = "colLeadTime1";
            // 
            // colIsActive1
            // 
            resources.ApplyResources(this.colIsActive1, "colIsActive1");
            this.colIsActive1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive1.FieldName = "IsActive";
            this.colIsActive1.Name = "colIsActive1";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // pnCriteriaAdvanced
            // 
            resources.ApplyResources(this.pnCriteriaAdvanced, "pnCriteriaAdvanced");
            this.pnCriteriaAdvanced.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaAdvanced.Controls.Add(this.gbReport);
            this.pnCriteriaAdvanced.Controls.Add(this.gbOther);
            this.pnCriteriaAdvanced.Controls.Add(this.gbFilter);
            this.pnCriteriaAdvanced.Name = "pnCriteriaAdvanced";
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.cbGroupBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Name = "gbReport";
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
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.chkIncludeNoTransactionItem);
            this.gbOther.Controls.Add(this.chkIncludeZeroBalance);
            this.gbOther.Controls.Add(this.chkedtBatchNo);
            this.gbOther.Controls.Add(this.chkedtLocation);
            this.gbOther.Controls.Add(this.pnOptionUOM);
            this.gbOther.Name = "gbOther";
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
            // chkIncludeZeroBalance
            // 
            resources.ApplyResources(this.chkIncludeZeroBalance, "chkIncludeZeroBalance");
            this.chkIncludeZeroBalance.Name = "chkIncludeZeroBalance";
            this.chkIncludeZeroBalance.Properties.AccessibleDescription = resources.GetString("chkIncludeZeroBalance.Properties.AccessibleDescription");
            this.chkIncludeZeroBalance.Properties.AccessibleName = resources.GetString("chkIncludeZeroBalance.Properties.AccessibleName");
            this.chkIncludeZeroBalance.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeZeroBalance.Properties.AutoHeight")));
            this.chkIncludeZeroBalance.Properties.Caption = resources.GetString("chkIncludeZeroBalance.Properties.Caption");
            this.chkIncludeZeroBalance.Properties.DisplayValueChecked = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueChecked");
            this.chkIncludeZeroBalance.Properties.DisplayValueGrayed = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueGrayed");
            this.chkIncludeZeroBalance.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueUnchecked");
            this.chkIncludeZeroBalance.CheckedChanged += new System.EventHandler(this.chkIncludeZeroBalance_CheckedChanged);
            // 
            // chkedtBatchNo
            // 
            resources.ApplyResources(this.chkedtBatchNo, "chkedtBatchNo");
            this.chkedtBatchNo.Name = "chkedtBatchNo";
            this.chkedtBatchNo.Properties.AccessibleDescription = resources.GetString("chkedtBatchNo.Properties.AccessibleDescription");
            this.chkedtBatchNo.Properties.AccessibleName = resources.GetString("chkedtBatchNo.Properties.AccessibleName");
            this.chkedtBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtBatchNo.Properties.AutoHeight")));
            this.chkedtBatchNo.Properties.Caption = resources.GetString("chkedtBatchNo.Properties.Caption");
            this.chkedtBatchNo.Properties.DisplayValueChecked = resources.GetString("chkedtBatchNo.Properties.DisplayValueChecked");
            this.chkedtBatchNo.Properties.DisplayValueGrayed = resources.GetString("chkedtBatchNo.Properties.DisplayValueGrayed");
            this.chkedtBatchNo.Properties.DisplayValueUnchecked = resources.GetString("chkedtBatchNo.Properties.DisplayValueUnchecked");
            // 
            // chkedtLocation
            // 
            resources.ApplyResources(this.chkedtLocation, "chkedtLocation");
            this.chkedtLocation.Name = "chkedtLocation";
            this.chkedtLocation.Properties.AccessibleDescription = resources.GetString("chkedtLocation.Properties.AccessibleDescription");
            this.chkedtLocation.Properties.AccessibleName = resources.GetString("chkedtLocation.Properties.AccessibleName");
            this.chkedtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtLocation.Properties.AutoHeight")));
            this.chkedtLocation.Properties.Caption = resources.GetString("chkedtLocation.Properties.Caption");
            this.chkedtLocation.Properties.DisplayValueChecked = resources.GetString("chkedtLocation.Properties.DisplayValueChecked");
            this.chkedtLocation.Properties.DisplayValueGrayed = resources.GetString("chkedtLocation.Properties.DisplayValueGrayed");
            this.chkedtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkedtLocation.Properties.DisplayValueUnchecked");
            // 
            // pnOptionUOM
            // 
            resources.ApplyResources(this.pnOptionUOM, "pnOptionUOM");
            this.pnOptionUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionUOM.Controls.Add(this.label7);
            this.pnOptionUOM.Controls.Add(this.cbUOMOption);
            this.pnOptionUOM.Name = "pnOptionUOM";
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
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.panelControl1);
            this.gbFilter.Controls.Add(this.pnFilterLocation);
            this.gbFilter.Controls.Add(this.pnFilterItemActive);
            this.gbFilter.Controls.Add(this.pnStockControlOption);
            this.gbFilter.Name = "gbFilter";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucItemTypeSelector1);
            this.panelControl1.Controls.Add(this.ucItemGroupSelector1);
            this.panelControl1.Controls.Add(this.ucItemSelector1);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Name = "panelControl1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1.Appearance.GradientMode")));
            this.ucItemSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1.Appearance.Image")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnFilterLocation
            // 
            resources.ApplyResources(this.pnFilterLocation, "pnFilterLocation");
            this.pnFilterLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterLocation.Controls.Add(this.ucLocationSelector1);
            this.pnFilterLocation.Controls.Add(this.label4);
            this.pnFilterLocation.Name = "pnFilterLocation";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.Location;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pnFilterItemActive
            // 
            resources.ApplyResources(this.pnFilterItemActive, "pnFilterItemActive");
            this.pnFilterItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterItemActive.Controls.Add(this.chkedtInactiveItem);
            this.pnFilterItemActive.Controls.Add(this.chkedtActiveItem);
            this.pnFilterItemActive.Controls.Add(this.label5);
            this.pnFilterItemActive.Name = "pnFilterItemActive";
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pnStockControlOption
            // 
            resources.ApplyResources(this.pnStockControlOption, "pnStockControlOption");
            this.pnStockControlOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnStockControlOption.Controls.Add(this.chkedtNonStockControl);
            this.pnStockControlOption.Controls.Add(this.chkedtStockControl);
            this.pnStockControlOption.Controls.Add(this.label8);
            this.pnStockControlOption.Name = "pnStockControlOption";
            // 
            // chkedtNonStockControl
            // 
            resources.ApplyResources(this.chkedtNonStockControl, "chkedtNonStockControl");
            this.chkedtNonStockControl.Name = "chkedtNonStockControl";
            this.chkedtNonStockControl.Properties.AccessibleDescription = resources.GetString("chkedtNonStockControl.Properties.AccessibleDescription");
            this.chkedtNonStockControl.Properties.AccessibleName = resources.GetString("chkedtNonStockControl.Properties.AccessibleName");
            this.chkedtNonStockControl.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtNonStockControl.Properties.AutoHeight")));
            this.chkedtNonStockControl.Properties.Caption = resources.GetString("chkedtNonStockControl.Properties.Caption");
            this.chkedtNonStockControl.Properties.DisplayValueChecked = resources.GetString("chkedtNonStockControl.Properties.DisplayValueChecked");
            this.chkedtNonStockControl.Properties.DisplayValueGrayed = resources.GetString("chkedtNonStockControl.Properties.DisplayValueGrayed");
            this.chkedtNonStockControl.Properties.DisplayValueUnchecked = resources.GetString("chkedtNonStockControl.Properties.DisplayValueUnchecked");
            // 
            // chkedtStockControl
            // 
            resources.ApplyResources(this.chkedtStockControl, "chkedtStockControl");
            this.chkedtStockControl.Name = "chkedtStockControl";
            this.chkedtStockControl.Properties.AccessibleDescription = resources.GetString("chkedtStockControl.Properties.AccessibleDescription");
            this.chkedtStockControl.Properties.AccessibleName = resources.GetString("chkedtStockControl.Properties.AccessibleName");
            this.chkedtStockControl.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtStockControl.Properties.AutoHeight")));
            this.chkedtStockControl.Properties.Caption = resources.GetString("chkedtStockControl.Properties.Caption");
            this.chkedtStockControl.Properties.DisplayValueChecked = resources.GetString("chkedtStockControl.Properties.DisplayValueChecked");
            this.chkedtStockControl.Properties.DisplayValueGrayed = resources.GetString("chkedtStockControl.Properties.DisplayValueGrayed");
            this.chkedtStockControl.Properties.DisplayValueUnchecked = resources.GetString("chkedtStockControl.Properties.DisplayValueUnchecked");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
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
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Name = "groupBox1";
            // 
            // ucItemSelector2
            // 
            resources.ApplyResources(this.ucItemSelector2, "ucItemSelector2");
            this.ucItemSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector2.Appearance.BackColor")));
            this.ucItemSelector2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector2.Appearance.GradientMode")));
            this.ucItemSelector2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector2.Appearance.Image")));
            this.ucItemSelector2.Appearance.Options.UseBackColor = true;
            this.ucItemSelector2.Name = "ucItemSelector2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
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
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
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
            this.barbtnAdvancedFilter,
            this.barbtnViewSourceDoc});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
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
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedFilter, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDesignReport_ItemClick);
            // 
            // barbtnReportOptions
            // 
            resources.ApplyResources(this.barbtnReportOptions, "barbtnReportOptions");
            this.barbtnReportOptions.Id = 2;
            this.barbtnReportOptions.Name = "barbtnReportOptions";
            this.barbtnReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnReportOptions_ItemClick);
            // 
            // barbtnAdvancedFilter
            // 
            resources.ApplyResources(this.barbtnAdvancedFilter, "barbtnAdvancedFilter");
            this.barbtnAdvancedFilter.Id = 3;
            this.barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
            this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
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
            // barbtnViewSourceDoc
            // 
            resources.ApplyResources(this.barbtnViewSourceDoc, "barbtnViewSourceDoc");
            this.barbtnViewSourceDoc.Id = 4;
            this.barbtnViewSourceDoc.Name = "barbtnViewSourceDoc";
            this.barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDoc_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDoc)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // pnGridControl
            // 
            resources.ApplyResources(this.pnGridControl, "pnGridControl");
            this.pnGridControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGridControl.Controls.Add(this.tabControl1);
            this.pnGridControl.Name = "pnGridControl";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Status_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormStockStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnGridControl);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.pnCriteriaAdvanced);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockStatus";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormStockStatus_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockStatus_FormClosed);
            this.Load += new System.EventHandler(this.FormStockStatus_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockStatus_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubdetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaAdvanced)).EndInit();
            this.pnCriteriaAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionUOM)).EndInit();
            this.pnOptionUOM.ResumeLayout(false);
            this.pnOptionUOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterLocation)).EndInit();
            this.pnFilterLocation.ResumeLayout(false);
            this.pnFilterLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterItemActive)).EndInit();
            this.pnFilterItemActive.ResumeLayout(false);
            this.pnFilterItemActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlOption)).EndInit();
            this.pnStockControlOption.ResumeLayout(false);
            this.pnStockControlOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNonStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnGridControl)).EndInit();
            this.pnGridControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer Fields

        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid's main view, sorted by item code ascending. Its Layout event calls
        /// ToggleGridButtons.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc21;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barbtnReportOptions;
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
        private DevExpress.XtraGrid.Columns.GridColumn colLeadTime1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive1;
        /// <summary>
        /// The second grid level. Quantity columns carry footer summaries, and RowCellStyle colours
        /// the StockStatus cell.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        /// <summary>
        /// The third grid level, sorted by delivery date descending. Its rows are the source for
        /// double-click drill-down and the view-source menu.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubdetail;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation2;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM2;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colCSGNBalQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colSOQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colPOQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQtyAfterCSGN2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation3;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colSOQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colPOQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType3;
        /// <summary>
        /// Shows the IsActive column as a checkbox, mapping "T" to checked and "F" to unchecked.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        /// <summary>
        /// Styled both by a format condition from the designer and by gvDetail_RowCellStyle.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatus;
        /// <summary>
        /// Offered in popupMenu1 only for subdetail rows. Its enabled state follows whether the
        /// subdetail view has rows.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colAOQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colAOQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchExpiryDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate3;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.CheckEdit chkedtInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtActiveItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Its SelectedIndex is cast to the UOM enum by SaveCriteria. Index 2 also selects zero
        /// extra decimals after an inquiry.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private DevExpress.XtraEditors.CheckEdit chkedtLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtBatchNo;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageResult;
        /// <summary>
        /// A null DataSource means no inquiry has succeeded yet. Preview and print trigger an
        /// inquiry in that case.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage tabPageCriteria;
        /// <summary>
        /// Read-only; filled with the readable criteria lines after each inquiry.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        /// <summary>
        /// Its SelectedIndex is cast to GroupByItemGroupTypeOption by SaveCriteria and before
        /// preview, print and design.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.PanelControl pnCriteriaAdvanced;
        private DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.PanelControl pnFilterLocation;
        /// <summary>
        /// Bound to Criteria.LocationFilter. It is disabled and fixed to the main location when
        /// filtering by the user's location is on.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl pnFilterItemActive;
        private DevExpress.XtraEditors.PanelControl pnOptionUOM;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// The basic panel's item selector, sharing the StockItemFilter object with
        /// ucItemSelector1.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector2;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl pnGridControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its report type and database are set in the constructor. The Print event runs
        /// sbtnPrint_Print.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        /// <summary>
        /// Set up like the print button. The Preview event passes its PrintEventArgs on to the
        /// helper's PreviewReport.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        /// <summary>
        /// Can only be checked while zero balance is checked. The two CheckedChanged handlers keep
        /// the pair consistent.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkIncludeNoTransactionItem;
        private DevExpress.XtraEditors.CheckEdit chkIncludeZeroBalance;
        private DevExpress.XtraEditors.PanelControl pnStockControlOption;
        private DevExpress.XtraEditors.CheckEdit chkedtNonStockControl;
        private DevExpress.XtraEditors.CheckEdit chkedtStockControl;
        private System.Windows.Forms.Label label8;

        #endregion
    }
}
