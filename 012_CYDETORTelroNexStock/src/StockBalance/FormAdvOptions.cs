/*
 * Implements a modal options dialog for the stock balance report that gathers item group, item
 * type, location, active/inactive and batch filters, a zero-balance mode, a UOM option, a grouping
 * and a show-criteria flag. The constructor fills the combo boxes from localized enum strings,
 * hands the helper's criteria filters to the selector controls, lays the form out for the enabled
 * modules, and registers a listener that repeats that layout on the UI thread when module settings
 * change. On Load, InitializeSettings copies the helper's saved criteria into the controls. The
 * check-edit handlers write the zero-balance choice straight into the helper's criteria as the
 * user clicks, while the public properties read the current control state for the caller after the
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.Data;
using DataConvert = CYDETOR.Data.Convert;
using AppMessage = CYDETOR.Application.AppMessage;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Stock.StockBalance
{
    [SingleInstanceThreadForm]
    public partial class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Database setting used to initialize the selectors and to look up the module controller
        /// that decides which panels are shown.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Helper whose Criteria object supplies the initial control state and receives
        /// ZeroBalanceOption and LocationFilter changes while the dialog is open.
        /// </summary>
        private StockBalanceHelper myStockBalanceHelper;

        #endregion

        #region Public Methods

        /// <summary>
        /// True when the active-item box is ticked; OK is refused unless this or PrintInactiveItem
        /// is true.
        /// </summary>
        public bool PrintActiveItem
        {
            get { return this.chkedtActiveItem.Checked; }
        }

        public bool PrintInactiveItem
        {
            get { return this.chkedtInactiveItem.Checked; }
        }

        /// <summary>
        /// Derives the zero-balance mode from the check edits in a fixed priority: quantity-only,
        /// then quantity-and-cost, then include-no-transaction, falling back to ShowAllRecords. The
        /// first three boxes share RadioGroupIndex 0, so at most one of them is ticked, and the
        /// include box only counts when neither zero-balance box is ticked.
        /// </summary>
        public ZeroBalanceOptions ZeroBalanceOption
        {
            get
            {
                if (this.chkedtDoNotShowZeroBalanceQty.Checked)
                    return ZeroBalanceOptions.DoNotShowZeroBalanceQuantity;
                else if (this.chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
                    return ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost;
				else if (this.chkIncludeNoTransactionItem.Checked)
					return ZeroBalanceOptions.IncludeNonTransactionItem;
				else
					return ZeroBalanceOptions.ShowAllRecords;
            }
        }

        /// <summary>
        /// Casts the selected position straight to the enum, so the item order added in the
        /// constructor must match the enum's integer values.
        /// </summary>
        public CYDETOR.TelroNex.Stock.ShowUOMOption UOMOption
        {
            get { return (CYDETOR.TelroNex.Stock.ShowUOMOption)this.cbUOMOption.SelectedIndex; }
        }

        /// <summary>
        /// Same position-to-enum cast as UOMOption; the items come from the enum strings added to
        /// cbBatchNo in the constructor.
        /// </summary>
        public BatchOptions BatchOptions
        {
            get { return (BatchOptions)this.cbBatchNo.SelectedIndex; }
        }

        /// <summary>
        /// The cast assumes each item's position equals its enum value; SetModuleFeature rebuilds
        /// this list, so the order it produces decides what each index means.
        /// </summary>
        public CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption GroupBy
        {
            get { return (CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption)this.cbGroupBy.SelectedIndex; }
        }

        public bool ShowCriteria
        {
            get { return this.chkedtShowCriteria.Checked; }
        }

        /// <summary>
        /// Passing true disables the location selector, so the user cannot change the location
        /// filter in this dialog; false enables it again.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation)
        {
            this.ucLocationSelector1.Enabled = !filterByLocation;
        }

        #endregion

        /// <summary>
        /// Order matters: combo items must exist before SelectedIndex is set, the selectors are
        /// bound to the criteria filters before SetModuleFeature runs, and the saved criteria are
        /// applied later on Load.
        /// </summary>
        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, StockBalanceHelper myFormHelper)
        {
            InitializeComponent();
			// Runs the shared post-initialization step on the form as soon as the designer
			// controls exist.
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myStockBalanceHelper = myFormHelper;

            // Fills the three combo boxes with localized names of their enums, in the enum's
            // order.
            this.cbUOMOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.Stock.ShowUOMOption)));
            this.cbGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption)));
            this.cbBatchNo.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.Stock.StockBalancePrintBatchOption)));

            // Defaults used until Load applies the saved criteria: the first group-by and UOM
            // entries and the second batch entry.
            this.cbGroupBy.SelectedIndex = 0;
            this.cbBatchNo.SelectedIndex = 1;
            this.cbUOMOption.SelectedIndex = 0;

            // Each selector receives the criteria's own filter object for its kind, the same one
            // InitializeSettings later passes to ApplyFilter.
            this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);

            // Lays the form out once for the current module state, then subscribes so it is laid
            // out again whenever the module controller reports a change.
            SetModuleFeature();
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(InvokeModuleFeature, this);
        }

        #region Events
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            // sbtnClose already carries DialogResult.Cancel from the designer; setting it here
            // closes the modal dialog with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// sbtnOK carries DialogResult.OK from the designer, which would close the form; resetting
        /// to None keeps it open when neither active nor inactive items are chosen.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if ((this.chkedtActiveItem.Checked == false) && (this.chkedtInactiveItem.Checked == false))
            {
                // Shows the localized "choose item active" error and puts focus on the active-item
                // box so the user can correct it.
                AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(StockBalanceStringId.ErrorMessage_ChooseItemActive, new object[0]));
                this.chkedtActiveItem.Focus();
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Pushes the helper's saved criteria into the controls; called from Load, after
        /// SetModuleFeature has already built the combo lists.
        /// </summary>
        private void InitializeSettings(StockBalanceHelper myFormHelper)
        {
            // Reapplies the stored filters to the selectors so their visible state matches the
            // criteria.
            this.ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.StockItemTypeFilter);
            this.ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);

            this.chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            this.chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;

            // Setting a check edit fires its CheckedChanged handler when the value changes, which
            // writes ZeroBalanceOption back to the criteria. In the last branch the show-all box
            // is ticked before the include box, so the criteria briefly hold ShowAllRecords and
            // end as IncludeNonTransactionItem.
            if (myFormHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantity)
            {
                this.chkedtDoNotShowZeroBalanceQty.Checked = true;
                this.chkIncludeNoTransactionItem.Checked = false;
                // The include-no-transaction option only applies alongside show-all-records, so it
                // is cleared and disabled for both zero-balance filters.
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
                this.chkIncludeNoTransactionItem.Checked = true;
            }
           
            // The saved UOM choice is used only while multi-UOM is enabled; otherwise the first
            // entry is forced even if the criteria hold another value.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                this.cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            else
                this.cbUOMOption.SelectedIndex = 0;
            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            // Group-by and batch indexes are taken directly from the enum values, so they must
            // fall within the lists built earlier.
            this.cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            this.cbBatchNo.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
        }

        /// <summary>
        /// Module-change callback; BeginInvoke posts SetModuleFeature to the form's UI thread and
        /// returns without waiting, so the controls are only touched on their own thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
            
        }

        /// <summary>
        /// Rebuilds the group-by list and repositions the three group boxes for the eight on/off
        /// combinations of BatchNo, MultiLocationStock and MultiUOM; the branches cover all eight,
        /// so exactly one runs. Layout is suspended until every size and location is set.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            this.SuspendLayout();

            // With multi-location stock off, the location filter is reset to All so the criteria
            // carry no location restriction while the location panel is hidden.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable == false)
                this.myStockBalanceHelper.Criteria.LocationFilter.Type = FilterType.All;

            // Without multi-location stock, the Location grouping is left out of the list;
            // otherwise every group-by value is offered.
            if (controller.MultiLocationStock.Enable)
            {
                this.cbGroupBy.Properties.Items.Clear();
                this.cbGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption)));
            }
            else
            {
                this.cbGroupBy.Properties.Items.Clear();
                this.cbGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStringsWithExclude(typeof(CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption), GroupByItemGroupTypeLocationOption.Location));
            }

            int width;
            int height;
            
            //Layout Adjustment
            if (controller.BatchNo.Enable == false && controller.MultiLocationStock.Enable == false && controller.MultiUOM.Enable == false)
            {
                // Base filter height is 90, with 22 added for each visible location or batch panel
                // (90, 112, 134); gbOtherOptions starts 8 below it and is 106 high, or 128 with
                // the UOM panel; gbReportOptions starts 2 below that, here 98 + 106 + 2 = 206.
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 90));
                gbFilter.Size = new System.Drawing.Size(width, height);

                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 98));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 106));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 206));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
            
                // Panel visibility follows the flags: location with MultiLocationStock, batch with
                // BatchNo, and the UOM row with MultiUOM.
                pnFilterLocation.Visible = pnBatch.Visible = pnOptionBottom.Visible = false;
            }
            else if (controller.BatchNo.Enable == true && controller.MultiLocationStock.Enable == false && controller.MultiUOM.Enable == false)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // One extra filter row (batch): filter height 90 + 22 = 112, options top 120,
                // report top 120 + 106 + 2 = 228.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 112));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 120));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 106));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);

                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 228));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
            
                pnFilterLocation.Visible = pnOptionBottom.Visible = false;
                pnBatch.Visible = true;
            }
            else if (controller.BatchNo.Enable == true && controller.MultiLocationStock.Enable == true && controller.MultiUOM.Enable == false)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // Both location and batch rows: filter height 134, options top 142, report top 142
                // + 106 + 2 = 250.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 134));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 142));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 106));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 250));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
                
                pnFilterLocation.Visible = pnBatch.Visible = true;
                pnOptionBottom.Visible = false;
            }
            else if (controller.BatchNo.Enable == true && controller.MultiLocationStock.Enable == true && controller.MultiUOM.Enable == true)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 134));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 142));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // With the UOM row shown, the options box grows to 128, which moves the report box
                // to 142 + 128 + 2 = 272.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 128));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 272));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
                
                pnFilterLocation.Visible = pnBatch.Visible = pnOptionBottom.Visible = true;
            }
            else if (controller.BatchNo.Enable == false && controller.MultiLocationStock.Enable == true && controller.MultiUOM.Enable == true)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // One filter row (location) plus the UOM row: options top 120, options height 128,
                // report top 120 + 128 + 2 = 250.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 112));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 120));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 128));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 250));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
                
                pnFilterLocation.Visible = pnOptionBottom.Visible = true;
                pnBatch.Visible = false;
            }
            else if (controller.BatchNo.Enable == false && controller.MultiLocationStock.Enable == false && controller.MultiUOM.Enable == true)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // No extra filter rows but the UOM row is shown: options top 98, report top 98 +
                // 128 + 2 = 228.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 90));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 98));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 128));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);

                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 228));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
                
                pnFilterLocation.Visible = pnBatch.Visible = false;
                pnOptionBottom.Visible = true;
            }
            else if (controller.BatchNo.Enable == false && controller.MultiLocationStock.Enable == true && controller.MultiUOM.Enable == false)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // Location row only, no UOM: the same geometry as the batch-only case, with the
                // location panel shown instead of the batch panel.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 112));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 120));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 106));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);

                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 228));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
                
                pnFilterLocation.Visible = true;
                pnBatch.Visible = pnOptionBottom.Visible = false;
            }
            else if (controller.BatchNo.Enable == true && controller.MultiLocationStock.Enable == false && controller.MultiUOM.Enable == true)
            {
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                // Batch row plus the UOM row: report top 120 + 128 + 2 = 250; the location panel
                // stays hidden because multi-location is off.
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 112));
                gbFilter.Size = new System.Drawing.Size(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 120));
                gbOtherOptions.Location = new System.Drawing.Point(width, height);
                
                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 486));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 128));
                gbOtherOptions.Size = new System.Drawing.Size(width, height);

                width = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0 * 4));
                height = DataConvert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0 * 250));
                gbReportOptions.Location = new System.Drawing.Point(width, height);
                
                pnBatch.Visible = true;
                pnFilterLocation.Visible = false;
                pnOptionBottom.Visible = true;
            }


            this.ResumeLayout();
        }

        /// <summary>
        /// The saved criteria are applied here rather than in the constructor, after
        /// SetModuleFeature has already built the combo lists and set the layout.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            InitializeSettings(this.myStockBalanceHelper);
        }

        #endregion

		/// <summary>
		/// Ticking include-no-transaction records that mode in the criteria and ticks
		/// show-all-records, which it depends on; unticking it writes nothing here.
		/// </summary>
		private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
		{
			if (chkIncludeNoTransactionItem.Checked)
			{
				this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.IncludeNonTransactionItem;
				chkedtShowAllRecords.Checked = true;
			}
		}

		/// <summary>
		/// Leaving show-all-records (another radio choice was picked) clears the dependent include
		/// box; entering it records ShowAllRecords unless include is already ticked. The include
		/// box stays enabled only while show-all is ticked.
		/// </summary>
		private void chkedtShowAllRecords_CheckedChanged(object sender, EventArgs e)
		{
			if (chkedtShowAllRecords.Checked == false)
				chkIncludeNoTransactionItem.Checked = false;
			else
			{
				if (chkIncludeNoTransactionItem.Checked == false)
					this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;
			}
			chkIncludeNoTransactionItem.Enabled = chkedtShowAllRecords.Checked;
		}

		/// <summary>
		/// Only the transition to checked is handled; the radio group unticks the sibling boxes,
		/// and their handlers ignore the unchecked change.
		/// </summary>
		private void chkedtDoNotShowZeroBalanceQty_CheckedChanged(object sender, EventArgs e)
		{
			if (chkedtDoNotShowZeroBalanceQty.Checked)
			{
				this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroBalanceQuantity;
			}
			
		}

		/// <summary>
		/// Records the quantity-and-cost zero-balance mode when this radio choice becomes checked;
		/// unchecking it leaves the criteria to the box that took its place.
		/// </summary>
		private void chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged(object sender, EventArgs e)
		{
			if (chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
			{
				this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost;
			}
		}
    }
}
