/*
 * Presents a fixed-size dialog of filter and report options: it seeds check boxes, combos and
 * selector controls from the helper's Criteria object and returns the user's choices only through
 * read-only properties that read those controls live. SetModuleFeature shows or hides the
 * unit-of-measure, location and batch sections and repositions every panel for whichever of the
 * eight on/off combinations of those three module flags holds; the constructor runs it once and a
 * module-controller listener reruns it on the UI thread. The OK handler keeps the dialog open
 * until both check-box pairs have a tick, and two handlers guard the third group-by entry.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.StockBalance;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
    /// <summary>
    /// Options dialog whose state lives entirely in its controls: nothing is copied back into the
    /// helper's Criteria here, so a caller reads the public properties after the dialog returns,
    /// and the controls keep their values between showings because Close only hides the form.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database setting used to look up the module controller on every module check and to
        /// initialise the four selector controls; it must be assigned before InitializeSettings
        /// runs, since that method reads it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Helper whose Criteria object supplies the starting filters, check states and combo
        /// indexes; the form only reads from it.
        /// </summary>
        private ItemProfitMarginFormHelper myFormHelper;

        /// <summary>
        /// Both values are read from the check boxes at the moment of the call, so they follow the
        /// user's latest clicks, even when the box is hidden because its module is off.
        /// </summary>
        public bool ShowBatchNo { get { return chkedtBatchNo.Checked; } }
        public bool ShowLocation{ get { return chkedtShowLocation.Checked; } }

        /// <summary>
        /// At least one of these two is always true once OK has closed the dialog, because
        /// sbtnOK_Click refuses to close while both boxes are clear.
        /// </summary>
        public bool ActiveItem { get { return chkedtActiveItem.Checked; } }
        public bool InactiveItem { get { return chkedtInactiveItem.Checked; } }
        /// <summary>
        /// Returns the selected combo entry as an object (the localized text added from the enum
        /// list), not the enum value; it is null when nothing is selected.
        /// </summary>
        public object IsPrintCancelled { get { return cbCancelledOption.SelectedItem; } }
        /// <summary>
        /// Returns the entry itself rather than its index, so the result stays the chosen entry
        /// even after SetModuleFeature has removed or re-inserted the Location entry and shifted
        /// the indexes.
        /// </summary>
        public object GroupBy { get { return colEditGroupBy.SelectedItem; } }
        public object SortBy { get { return colEditSortBy.SelectedItem; } }
        /// <summary>
        /// As with GroupBy, the selected entry object is returned; InitializeSettings forces index
        /// 0 whenever the multi-UOM module is off.
        /// </summary>
        public object UOMOption { get { return colUOMOption.SelectedItem; } }

        /// <summary>
        /// Casts the combo index straight to the enum, which matches only because the combo was
        /// filled from PrintBatchOption's localized names in enum order; with no selection the
        /// index is -1 and the cast still succeeds, giving a value outside the named members.
        /// </summary>
        public PrintBatchOption BatchOptions { get { return (PrintBatchOption)cbBatchNo.SelectedIndex; } }
        /// <summary>
        /// Read live from the check box in the report group; InitializeSettings seeds it from
        /// Criteria.ShowCriteria.
        /// </summary>
        public bool ShowCriteria { get { return chkedtShowCriteria.Checked; } }

        /// <summary>
        /// The selector controls are handed out whole, so callers can read or change their filters
        /// directly; each was bound in the constructor to the matching filter object on the
        /// helper's Criteria.
        /// </summary>
        public UCItemGroupSelector ItemGroupSelector { get { return ucItemGroupSelector1; } }
        public UCItemTypeSelector ItemTypeSelector { get { return ucItemTypeSelector1; } }
        public UCLocationSelector LocationSelector { get { return ucLocationSelector1; } }
        public UCSalesAgentSelector SalesAgentSelector { get { return ucSalesAgentSelector1; } }

        /// <summary>
        /// Raw editors exposed so a caller can adjust items, selection or enabled state beyond what
        /// the value properties offer.
        /// </summary>
        public DevExpress.XtraEditors.ComboBoxEdit BatchNoOptionComboBoxEdit { get { return cbBatchNo; } }
        public DevExpress.XtraEditors.ComboBoxEdit CancelStatusComboBoxEdit { get { return cbCancelledOption; } }
        public DevExpress.XtraEditors.CheckEdit PrintActiveItemCheckEdit { get { return chkedtActiveItem; } }
        public DevExpress.XtraEditors.CheckEdit PrintInactiveItemCheckEdit { get { return chkedtInactiveItem; } }

        /// <summary>
        /// Disables, but does not hide, the location selector when filtering by location is true;
        /// visibility is decided separately by SetModuleFeature from the multi-location module
        /// flag.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation)
        {
            this.ucLocationSelector1.Enabled = !filterByLocation;
        }

        /// <summary>
        /// Together with NonStockControl this forms the second pair of which sbtnOK_Click requires
        /// at least one to be checked.
        /// </summary>
        public bool StockControl { get { return chkedtStockControl.Checked; } }
        public bool NonStockControl { get { return chkedtNonStockControl.Checked; } }

        /// <summary>
        /// Construction order matters: controls are created first, the fields are set before
        /// anything reads them, the combos are filled and given starting indexes, the module layout
        /// is applied, and only then are the selectors bound to the Criteria filters.
        /// </summary>
        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, ItemProfitMarginFormHelper formHelper)
        {
            // Every later step touches controls that only exist after InitializeComponent has
            // created them and loaded their resources.
            this.InitializeComponent();
            this.AfterInitializeComponent();
            
            // InitializeSettings, called just below, reads this.myDBSetting for its module checks,
            // so both fields have to be set before that call.
            this.myDBSetting = dbSetting;
            this.myFormHelper = formHelper;

            // Copies the Criteria values into the controls; at this point the combos have no items
            // yet, since they are filled only further down.
            this.InitializeSettings(formHelper);

            // Registers InvokeModuleFeature with the shared module controller for this database
            // setting, with the form passed alongside; each notification leads to SetModuleFeature
            // being queued onto the form's UI thread.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);

            // Fills each combo with the localized names of an enum; the casts in BatchOptions and
            // InitializeSettings treat a combo index as the enum's value, so this order is what
            // ties the two together.
            this.cbBatchNo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(PrintBatchOption)));
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.colUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            this.colEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ItemProfitMarginGroupByOption)));
            this.colEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));

            // Starting selections: every combo begins on its first entry except the
            // cancelled-document combo, which begins on the entry at index 2; setting group-by to
            // 0 also runs its SelectedIndexChanged handler, which leaves index 0 alone.
            this.cbBatchNo.SelectedIndex = 0; 
            this.cbCancelledOption.SelectedIndex = 2; 
            this.colUOMOption.SelectedIndex = 0;
            this.colEditGroupBy.SelectedIndex = 0;
            this.colEditSortBy.SelectedIndex = 0;

            // Runs synchronously here so the form is laid out before it is first shown; later
            // module changes reach the same method through InvokeModuleFeature instead.
            this.SetModuleFeature();
            
            // Binds each selector to the database setting and to the filter object it edits on the
            // helper's Criteria; the sales agent selector sits on the second tab page.
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            this.ucLocationSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.LocationFilter);
            this.ucSalesAgentSelector1.Initialize(this.myDBSetting, formHelper.Criteria.SalesAgentFilter);
        }

        /// <summary>
        /// Pushes the Criteria values into the controls and gates the unit-of-measure and batch
        /// choices on their module flags, so a disabled module always shows index 0 rather than a
        /// stored choice.
        /// </summary>
        public void InitializeSettings(ItemProfitMarginFormHelper myFormHelper)
        {
            // Each selector receives the filter it should display; the same filter objects are
            // passed again to Initialize later in the constructor.
            this.ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.ItemTypeFilter);
            this.ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);
            this.ucSalesAgentSelector1.ApplyFilter(myFormHelper.Criteria.SalesAgentFilter);

            // Plain copies from Criteria into check boxes; setting chkedtShowLocation.Checked
            // fires its CheckedChanged handler, which only reacts when group-by is at index 2.
            this.chkedtBatchNo.Checked = myFormHelper.Criteria.BatchNo;
            this.chkedtShowLocation.Checked = myFormHelper.Criteria.ShowLocation;
            this.chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            this.chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;
            // Enum values are cast to combo indexes, relying on the same enum-order filling the
            // constructor sets up.
            this.colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
            this.colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
            this.chkedtStockControl.Checked = myFormHelper.Criteria.StockControl;
            this.chkedtNonStockControl.Checked = myFormHelper.Criteria.NonStockControl;

            // With multi-UOM off the stored UOM choice is ignored and index 0 is used, so a hidden
            // combo never carries a non-default option.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable == true)
                this.colUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            else
                this.colUOMOption.SelectedIndex = 0;

            // Same rule for the batch combo: only with the batch module on is the stored
            // BatchOption used, otherwise index 0.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable == true)
                this.cbBatchNo.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
            else
                this.cbBatchNo.SelectedIndex = 0;

            // Visibility is also set by SetModuleFeature, which the constructor calls afterwards,
            // so for the batch box these two places must agree on the BatchNo flag.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable == true)
                this.chkedtBatchNo.Visible = true;
            else
                this.chkedtBatchNo.Visible = false;

            // Likewise for the show-location box and the multi-location module; SetModuleFeature
            // sets the same property from the same flag.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiLocationStock.Enable == true)
                this.chkedtShowLocation.Visible = true;
            else
                this.chkedtShowLocation.Visible = false;
                            
            // Applied last and without any module check, because the cancelled-document option
            // exists whichever modules are on.
            this.cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
        }

        /// <summary>
        /// Callback passed to the module controller's listener list; it can be invoked from outside
        /// the UI thread, so it does no control work itself.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeature onto the thread that owns the form's handle and
            // returns at once, so the caller does not wait for the relayout and the controls are
            // touched only on their own thread.
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Reads the three module flags (multi-UOM, multi-location stock, batch number), shows or
        /// hides the matching controls, keeps the Location group-by entry in step with the location
        /// flag, and then applies one hard-coded layout for whichever of the eight flag
        /// combinations holds; the branches cover all eight, so exactly one runs per call.
        /// </summary>
        private void SetModuleFeature()
        {
            // Made visible up front; only the branch for all three modules off hides it again,
            // since that group then has nothing left to show.
            this.gbOther.Visible = true;

            ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            // Layout is suspended for the many size and location changes below and resumed once at
            // the end, so the form is laid out a single time.
            this.SuspendLayout();

            // Multi-UOM off hides the UOM combo, its label and the panel holding them; the else
            // branch restores all three, which matters when this method reruns after a module
            // change.
            if (!controller.MultiUOM.Enable)
            {
                this.colUOMOption.Visible = false;
                this.lblUOM.Visible = false;
                this.pnOptionBottom.Visible = false;
            }
            else
            {
                this.colUOMOption.Visible = true;
                this.lblUOM.Visible = true;
                this.pnOptionBottom.Visible = true;
            }

            // Multi-location off hides the location selector, its label, the show-location box and
            // its panel, and removes the Location entry from the group-by combo.
            if (!controller.MultiLocationStock.Enable)
            {
                this.ucLocationSelector1.Visible = false;
                this.lblLocation.Visible = false;
                this.chkedtShowLocation.Visible = false;
                this.pnLocation.Visible = false;
                // The entry is matched by the localized text of the Location value, so this relies
                // on Localizer.GetString returning the same text that GetEnumStrings put into the
                // list; the Contains check makes repeated calls harmless.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ItemProfitMarginGroupByOption.Location)))
                {
                    // BeginUpdate and EndUpdate wrap the change so the combo's item list refreshes
                    // once.
                    this.colEditGroupBy.Properties.Items.BeginUpdate();
                    this.colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ItemProfitMarginGroupByOption.Location));
                    this.colEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                this.ucLocationSelector1.Visible = true;
                this.lblLocation.Visible = true;
                this.chkedtShowLocation.Visible = true;
                this.pnLocation.Visible = true;
                // Re-adds the Location entry only when it is missing, so running this method twice
                // with the module on does not duplicate it.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ItemProfitMarginGroupByOption.Location)))
                {
                    this.colEditGroupBy.Properties.Items.BeginUpdate();
                    // Inserted at index 2, the same index the two group-by handlers treat as
                    // needing Show Location to be checked.
                    this.colEditGroupBy.Properties.Items.Insert(2, Localizer.GetString(ItemProfitMarginGroupByOption.Location));
                    this.colEditGroupBy.Properties.Items.EndUpdate();
                }
            }

            // Batch module off hides the batch combo, its label, the show-batch box and the batch
            // panel; the else branch shows all four again.
            if (!controller.BatchNo.Enable)
            {
                this.cbBatchNo.Visible = false;
                this.lblBatch.Visible = false;
                this.chkedtBatchNo.Visible = false;
                this.pnBatch.Visible = false;
            }
            else
            {
                this.cbBatchNo.Visible = true;
                this.lblBatch.Visible = true;
                this.chkedtBatchNo.Visible = true;
                this.pnBatch.Visible = true;
            }

            // Scratch values reused for every size and point below; each pair is recomputed right
            // before the control it is applied to.
            int itemTypeWidth = 0;
            int itemTypeHeigth = 0;

            // All three modules off: the filter group shrinks, the report group moves up into the
            // space the hidden other-options group would use, and the buttons move up to match.
            if (!controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable && !controller.BatchNo.Enable)
            {
                // Every figure is a design-pixel number scaled by AutoScaleDimensions divided by
                // 96 and rounded; with a width of 144 the 505 becomes 1.5 × 505 = 757.5, which
                // Math.Round's default to-even rounding turns into 758, and at 96 the numbers pass
                // through unchanged.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 188f));

                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                // The report group is placed at (10, 208) in design pixels, directly under the
                // 188-high filter group.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 208f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 54f));
                // The cancelled, active-item and stock-control panels are stacked 26 design pixels
                // apart (54, 80, 106), since the location and batch panels above them are hidden
                // in this branch.
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 80f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 106f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);
                
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 108f));
                // panelCriteria holds every group and both buttons, so its size bounds what can be
                // seen; here 488 × 108 design pixels.
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                // The other-options group has nothing visible left in this combination, so it is
                // hidden outright.
                this.gbOther.Visible = false;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 326f));
                // OK and Close share the row at y 326; only the x differs (340 and 426).
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 326f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 155f));
                // The tab control inside the filter group is sized to fit the panels left visible
                // on its first page.
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                // The three selectors share one 380 × 20 design-pixel size, so a single computed
                // size is reused for all of them; every branch applies the same size.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                // The location panel is sized in every branch, even when it is hidden, so it is
                // ready if the location module is turned on later.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            //pnOptionBottom true
            else if (controller.MultiUOM.Enable && controller.MultiLocationStock.Enable && controller.BatchNo.Enable)
            {
                // All three modules on: the tallest arrangement, with the filter group 234 high,
                // the other-options group at y 255 and the report group at y 368; at an
                // AutoScaleDimensions height of 120, 234 × 1.25 = 292.5 rounds to 292.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 234f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 255f));
                // This branch places the other-options group but does not set its size, so it
                // keeps whatever size it already had from the resources or from an earlier pass
                // through another branch.
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 368f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 506f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 500f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 54f));
                // The location panel goes first on the tab page at y 54, with batch at 80,
                // cancelled at 102, active-item at 126 and stock control at 152.
                this.pnLocation.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 28f));
                // Inside the other-options group the show-location box sits at y 28, the
                // show-batch box at 52 and the UOM panel below them at 70.
                this.chkedtShowLocation.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 70f));
                this.pnOptionBottom.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 52f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 80f));
                this.pnBatch.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 102f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 126f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 152f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // Buttons move down to y 470 to clear the report group; with a height of 120 that
                // becomes 587.5, which rounds to 588.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 470f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 470f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // Visibility was already set at the top of the method; this repeats it for this
                // branch.
                this.gbOther.Visible = true;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 202f));
                // The tab control grows to 202 high here, matching the extra location and batch
                // panels on its first page.
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            else if (controller.MultiUOM.Enable && controller.MultiLocationStock.Enable && !controller.BatchNo.Enable)
            {
                // UOM and location on, batch off: no batch panel, so the cancelled panel moves up
                // to 78 and the other-options group is sized 488 × 100 for the show-location box
                // plus the UOM panel.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 208f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 9f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 226f));
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 100f));
                this.gbOther.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 330f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 28f));
                this.chkedtShowLocation.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // The UOM panel sits at y 60 in the other-options group, under the show-location
                // box at 28.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 60f));
                this.pnOptionBottom.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 78f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 102f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 128f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // panelCriteria is sized 506 × 505 design pixels in this arrangement.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 506f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 505f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                // Buttons sit at y 433, between the heights used for the all-on and single-module
                // cases.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 433f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 433f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                this.gbOther.Visible = true;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 175f));
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            else if (controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable && !controller.BatchNo.Enable)
            {
                // Only UOM on: the filter group is 183 high and the other-options group is just 55
                // high, holding only the UOM panel placed at y 23.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 183f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 9f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 202f));
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 55f));
                this.gbOther.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 267f));
                // The report group moves to y 267, below the shortened other-options group.
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // panelCriteria is 824 wide in this branch, wider than the 506 or 488 used in
                // others.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 824f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 238f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 23f));
                this.pnOptionBottom.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // With neither location nor batch panel shown, the cancelled, active-item and
                // stock-control panels start at y 54, as in the all-off branch.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 54f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 78f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 104f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // Buttons at y 373, the lowest position among the branches that keep the
                // other-options group.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 373f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 373f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                this.gbOther.Visible = true;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 150f));
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            else if (!controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable && controller.BatchNo.Enable)
            {
                // Only batch on: the other-options group holds just the show-batch box, moved to y
                // 28, and the batch panel on the tab page sits at y 56 above the cancelled panel
                // at 78.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 208f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 9f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 226f));
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 55f));
                this.gbOther.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 291f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 824f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 263f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                // The show-batch box takes the top slot at y 28 that the show-location box uses
                // when location is on.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 28f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 56f));
                this.pnBatch.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 78f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 102f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 128f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // Buttons at y 401 for this single-module arrangement; the location-only branch
                // uses the same row.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 401f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 401f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                this.gbOther.Visible = true;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 175f));
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            else if (!controller.MultiUOM.Enable && controller.MultiLocationStock.Enable && !controller.BatchNo.Enable)
            {
                // Only location on: same group sizes as the batch-only branch, but the
                // show-location box takes the y 28 slot and no batch panel is positioned.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 208f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 9f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 226f));
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 55f));
                this.gbOther.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 291f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 824f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 263f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 28f));
                this.chkedtShowLocation.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // The location panel is not moved here, so it keeps its existing position; the
                // cancelled panel starts at 78 below it.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 78f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 100f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 126f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // Buttons at y 401, the same row as the batch-only branch.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 401f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 401f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                this.gbOther.Visible = true;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 175f));
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            else if (controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable && controller.BatchNo.Enable)
            {
                // UOM and batch on, location off: the other-options group grows to 90 high to hold
                // the show-batch box at 28 and the UOM panel at 52.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 208f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 9f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 226f));
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 90f));
                this.gbOther.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                // Report group at y 326 and buttons at 433, the same button row as the
                // UOM-plus-location case.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 326f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 52f));
                this.pnOptionBottom.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 824f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 263f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 28f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // The batch panel takes the slot at y 56, directly under the item group and type
                // selectors, since no location panel is shown.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 56f));
                this.pnBatch.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 78f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 102f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 128f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 433f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 433f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                this.gbOther.Visible = true;

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 175f));
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            else if (!controller.MultiUOM.Enable && controller.MultiLocationStock.Enable && controller.BatchNo.Enable)
            {
                // Location and batch on, UOM off: the filter group is 234 high as in the all-on
                // branch, with the other-options group at y 253 and 80 high for the two check
                // boxes and the hidden UOM panel.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 505f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 234f));
                this.gbFilter.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 9f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 253f));
                this.gbOther.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 488f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 80f));
                this.gbOther.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 343f));
                this.gbReport.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 506f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 500f));
                this.panelCriteria.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

 
                // The location panel at y 54 followed by batch at 80, cancelled at 102,
                // active-item at 126 and stock control at 152 matches the stacking of the all-on
                // branch.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 54f));
                this.pnLocation.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 28f));
                this.chkedtShowLocation.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // The UOM panel is positioned at y 74 even though it is hidden here, since the UOM
                // flag is off.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 10f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 74f));
                this.pnOptionBottom.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);


                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 12f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 52f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 80f));
                this.pnBatch.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 102f));
                this.pnCancelled.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 126f));
                this.pnItemActiveOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 2f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 152f));
                this.pnStockControlOption.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                // Buttons at y 451 in this arrangement.
                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 340f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 451f));
                this.sbtnOK.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 426f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 451f));
                this.sbtnClose.Location = new System.Drawing.Point(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 485f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 202f));
                this.xtraTabControl1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 380f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 20f));
                this.ucItemTypeSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucItemGroupSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
                this.ucLocationSelector1.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);

                itemTypeWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96f * 482f));
                itemTypeHeigth = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96f * 24f));
                this.pnLocation.Size = new System.Drawing.Size(itemTypeWidth, itemTypeHeigth);
            }
            
            // Ends the SuspendLayout from the start of the method; every branch passes through
            // here, so the suspend and resume stay paired.
            this.ResumeLayout();
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, so a click would normally close a modal dialog;
        /// this handler runs on that click and cancels the close when either check-box pair is
        /// fully cleared.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Both boxes clear would select no items at all, so the user is told, focus goes to
            // the active-item box, and the handler stops before the second check.
            if (this.chkedtActiveItem.Checked == false && this.chkedtInactiveItem.Checked == false)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_ChooseItemActive));
                this.chkedtActiveItem.Focus();
                // Resetting the form's DialogResult to None undoes the OK value the button
                // applied, so the dialog stays open for correction.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The same rule for the stock-control pair: at least one of the two must be checked
            // before the dialog may close.
            if (this.chkedtStockControl.Checked == false && this.chkedtNonStockControl.Checked == false)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_ChooseStockControlOption));
                this.chkedtStockControl.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// The Close button also carries DialogResult.Cancel and is the form's CancelButton, so
        /// Escape reaches this handler too; Hide keeps the instance alive with all its control
        /// values for the next showing.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Sets the window icon from the application's shared icon when the form first loads.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>
        /// Unchecking Show Location while group-by is at index 2 is refused on the group-by side: a
        /// message is shown and group-by falls back to index 0, while the check box stays
        /// unchecked.
        /// </summary>
        private void chkedtShowLocation_CheckedChanged(object sender, EventArgs e)
        {
            if (colEditGroupBy.SelectedIndex == 2 && !chkedtShowLocation.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_SelectShowLocation));
                colEditGroupBy.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Mirror of the check-box rule: choosing index 2 while Show Location is unchecked shows
        /// the message and resets to index 0; that reset raises this event again with index 0,
        /// which does not match, so the handler does not loop.
        /// </summary>
        private void colEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (colEditGroupBy.SelectedIndex == 2 && !chkedtShowLocation.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_SelectShowLocation));
                colEditGroupBy.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form when disposing is true;
        /// the base call releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for designer-created components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblItemActiveOption;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblBatch;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemTypeSelector ucItemTypeSelector1;
        private UCLocationSelector ucLocationSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtActiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtInactiveItem;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbBatchNo;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        /// <summary>
        /// Group for the show-location and show-batch boxes and the UOM panel; SetModuleFeature
        /// hides it when all three modules are off and resizes it in most other combinations.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl gbOther;
        private System.Windows.Forms.Label lblUOM;
        private DevExpress.XtraEditors.ComboBoxEdit colUOMOption;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtBatchNo;
        /// <summary>
        /// Group-by combo whose items can change at run time, as SetModuleFeature removes or
        /// re-inserts the Location entry at index 2.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl pnLocation;
        private DevExpress.XtraEditors.PanelControl pnBatch;
        private DevExpress.XtraEditors.PanelControl pnCancelled;
        private DevExpress.XtraEditors.PanelControl pnItemActiveOption;
        private DevExpress.XtraEditors.PanelControl pnOptionBottom;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        /// <summary>
        /// Borderless panel that is the form's only direct child and holds the three groups plus
        /// both buttons; SetModuleFeature resizes it per module combination.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label3;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private DevExpress.XtraEditors.PanelControl pnStockControlOption;
        private DevExpress.XtraEditors.CheckEdit chkedtNonStockControl;
        private DevExpress.XtraEditors.CheckEdit chkedtStockControl;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Creates every control, applies sizes, positions and texts from the form's resources,
        /// nests them (panelCriteria holds the filter, other-options and report groups and both
        /// buttons; the filter group holds a two-page tab control), wires the OK, Close,
        /// show-location, group-by and Load handlers, and makes Close the cancel button;
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout pairs bracket the whole setup so
        /// properties settle before layout runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnStockControlOption = new DevExpress.XtraEditors.PanelControl();
            this.chkedtNonStockControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockControl = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new UCItemTypeSelector();
            this.ucItemGroupSelector1 = new UCItemGroupSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnItemActiveOption = new DevExpress.XtraEditors.PanelControl();
            this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.lblItemActiveOption = new System.Windows.Forms.Label();
            this.pnCancelled = new DevExpress.XtraEditors.PanelControl();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.pnBatch = new DevExpress.XtraEditors.PanelControl();
            this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBatch = new System.Windows.Forms.Label();
            this.pnLocation = new DevExpress.XtraEditors.PanelControl();
            this.ucLocationSelector1 = new UCLocationSelector();
            this.lblLocation = new System.Windows.Forms.Label();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ucSalesAgentSelector1 = new UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
            this.colUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblUOM = new System.Windows.Forms.Label();
            this.chkedtBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowLocation = new DevExpress.XtraEditors.CheckEdit();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.colEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlOption)).BeginInit();
            this.pnStockControlOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNonStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemActiveOption)).BeginInit();
            this.pnItemActiveOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancelled)).BeginInit();
            this.pnCancelled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).BeginInit();
            this.pnBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).BeginInit();
            this.pnLocation.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
            this.pnOptionBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.sbtnOK);
            this.panelCriteria.Controls.Add(this.sbtnClose);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.xtraTabControl1);
            this.gbFilter.Name = "gbFilter";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.pnStockControlOption);
            this.xtraTabPage1.Controls.Add(this.ucItemTypeSelector1);
            this.xtraTabPage1.Controls.Add(this.ucItemGroupSelector1);
            this.xtraTabPage1.Controls.Add(this.label2);
            this.xtraTabPage1.Controls.Add(this.label1);
            this.xtraTabPage1.Controls.Add(this.pnItemActiveOption);
            this.xtraTabPage1.Controls.Add(this.pnCancelled);
            this.xtraTabPage1.Controls.Add(this.pnBatch);
            this.xtraTabPage1.Controls.Add(this.pnLocation);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // pnStockControlOption
            // 
            resources.ApplyResources(this.pnStockControlOption, "pnStockControlOption");
            this.pnStockControlOption.BorderStyle = BorderStyles.NoBorder;
            this.pnStockControlOption.Controls.Add(this.chkedtNonStockControl);
            this.pnStockControlOption.Controls.Add(this.chkedtStockControl);
            this.pnStockControlOption.Controls.Add(this.label4);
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // pnItemActiveOption
            // 
            resources.ApplyResources(this.pnItemActiveOption, "pnItemActiveOption");
            this.pnItemActiveOption.BorderStyle = BorderStyles.NoBorder;
            this.pnItemActiveOption.Controls.Add(this.chkedtInactiveItem);
            this.pnItemActiveOption.Controls.Add(this.chkedtActiveItem);
            this.pnItemActiveOption.Controls.Add(this.lblItemActiveOption);
            this.pnItemActiveOption.Name = "pnItemActiveOption";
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
            // lblItemActiveOption
            // 
            resources.ApplyResources(this.lblItemActiveOption, "lblItemActiveOption");
            this.lblItemActiveOption.Name = "lblItemActiveOption";
            // 
            // pnCancelled
            // 
            resources.ApplyResources(this.pnCancelled, "pnCancelled");
            this.pnCancelled.BorderStyle = BorderStyles.NoBorder;
            this.pnCancelled.Controls.Add(this.cbCancelledOption);
            this.pnCancelled.Controls.Add(this.lblCancelled);
            this.pnCancelled.Name = "pnCancelled";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.Name = "lblCancelled";
            // 
            // pnBatch
            // 
            resources.ApplyResources(this.pnBatch, "pnBatch");
            this.pnBatch.BorderStyle = BorderStyles.NoBorder;
            this.pnBatch.Controls.Add(this.cbBatchNo);
            this.pnBatch.Controls.Add(this.lblBatch);
            this.pnBatch.Name = "pnBatch";
            // 
            // cbBatchNo
            // 
            resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
            this.cbBatchNo.Name = "cbBatchNo";
            this.cbBatchNo.Properties.AccessibleDescription = resources.GetString("cbBatchNo.Properties.AccessibleDescription");
            this.cbBatchNo.Properties.AccessibleName = resources.GetString("cbBatchNo.Properties.AccessibleName");
            this.cbBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("cbBatchNo.Properties.AutoHeight")));
            this.cbBatchNo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
            this.cbBatchNo.Properties.NullValuePrompt = resources.GetString("cbBatchNo.Properties.NullValuePrompt");
            this.cbBatchNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbBatchNo.Properties.NullValuePromptShowForEmptyValue")));
            this.cbBatchNo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // lblBatch
            // 
            resources.ApplyResources(this.lblBatch, "lblBatch");
            this.lblBatch.Name = "lblBatch";
            // 
            // pnLocation
            // 
            resources.ApplyResources(this.pnLocation, "pnLocation");
            this.pnLocation.BorderStyle = BorderStyles.NoBorder;
            this.pnLocation.Controls.Add(this.ucLocationSelector1);
            this.pnLocation.Controls.Add(this.lblLocation);
            this.pnLocation.Name = "pnLocation";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = UCLocationType.Normal;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.ucSalesAgentSelector1);
            this.xtraTabPage2.Controls.Add(this.label3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.pnOptionBottom);
            this.gbOther.Controls.Add(this.chkedtBatchNo);
            this.gbOther.Controls.Add(this.chkedtShowLocation);
            this.gbOther.Name = "gbOther";
            // 
            // pnOptionBottom
            // 
            resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
            this.pnOptionBottom.BorderStyle = BorderStyles.NoBorder;
            this.pnOptionBottom.Controls.Add(this.colUOMOption);
            this.pnOptionBottom.Controls.Add(this.lblUOM);
            this.pnOptionBottom.Name = "pnOptionBottom";
            // 
            // colUOMOption
            // 
            resources.ApplyResources(this.colUOMOption, "colUOMOption");
            this.colUOMOption.Name = "colUOMOption";
            this.colUOMOption.Properties.AccessibleDescription = resources.GetString("colUOMOption.Properties.AccessibleDescription");
            this.colUOMOption.Properties.AccessibleName = resources.GetString("colUOMOption.Properties.AccessibleName");
            this.colUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("colUOMOption.Properties.AutoHeight")));
            this.colUOMOption.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("colUOMOption.Properties.Buttons"))))});
            this.colUOMOption.Properties.NullValuePrompt = resources.GetString("colUOMOption.Properties.NullValuePrompt");
            this.colUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colUOMOption.Properties.NullValuePromptShowForEmptyValue")));
            this.colUOMOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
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
            // chkedtShowLocation
            // 
            resources.ApplyResources(this.chkedtShowLocation, "chkedtShowLocation");
            this.chkedtShowLocation.Name = "chkedtShowLocation";
            this.chkedtShowLocation.Properties.AccessibleDescription = resources.GetString("chkedtShowLocation.Properties.AccessibleDescription");
            this.chkedtShowLocation.Properties.AccessibleName = resources.GetString("chkedtShowLocation.Properties.AccessibleName");
            this.chkedtShowLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowLocation.Properties.AutoHeight")));
            this.chkedtShowLocation.Properties.Caption = resources.GetString("chkedtShowLocation.Properties.Caption");
            this.chkedtShowLocation.Properties.DisplayValueChecked = resources.GetString("chkedtShowLocation.Properties.DisplayValueChecked");
            this.chkedtShowLocation.Properties.DisplayValueGrayed = resources.GetString("chkedtShowLocation.Properties.DisplayValueGrayed");
            this.chkedtShowLocation.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowLocation.Properties.DisplayValueUnchecked");
            this.chkedtShowLocation.CheckedChanged += new System.EventHandler(this.chkedtShowLocation_CheckedChanged);
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.colEditSortBy);
            this.gbReport.Controls.Add(this.colEditGroupBy);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.label8);
            this.gbReport.Controls.Add(this.label7);
            this.gbReport.Name = "gbReport";
            // 
            // colEditSortBy
            // 
            resources.ApplyResources(this.colEditSortBy, "colEditSortBy");
            this.colEditSortBy.Name = "colEditSortBy";
            this.colEditSortBy.Properties.AccessibleDescription = resources.GetString("colEditSortBy.Properties.AccessibleDescription");
            this.colEditSortBy.Properties.AccessibleName = resources.GetString("colEditSortBy.Properties.AccessibleName");
            this.colEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("colEditSortBy.Properties.AutoHeight")));
            this.colEditSortBy.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("colEditSortBy.Properties.Buttons"))))});
            this.colEditSortBy.Properties.NullValuePrompt = resources.GetString("colEditSortBy.Properties.NullValuePrompt");
            this.colEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditSortBy.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // colEditGroupBy
            // 
            resources.ApplyResources(this.colEditGroupBy, "colEditGroupBy");
            this.colEditGroupBy.Name = "colEditGroupBy";
            this.colEditGroupBy.Properties.AccessibleDescription = resources.GetString("colEditGroupBy.Properties.AccessibleDescription");
            this.colEditGroupBy.Properties.AccessibleName = resources.GetString("colEditGroupBy.Properties.AccessibleName");
            this.colEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("colEditGroupBy.Properties.AutoHeight")));
            this.colEditGroupBy.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("colEditGroupBy.Properties.Buttons"))))});
            this.colEditGroupBy.Properties.NullValuePrompt = resources.GetString("colEditGroupBy.Properties.NullValuePrompt");
            this.colEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditGroupBy.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.colEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.colEditGroupBy_SelectedIndexChanged);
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelCriteria);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlOption)).EndInit();
            this.pnStockControlOption.ResumeLayout(false);
            this.pnStockControlOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNonStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemActiveOption)).EndInit();
            this.pnItemActiveOption.ResumeLayout(false);
            this.pnItemActiveOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancelled)).EndInit();
            this.pnCancelled.ResumeLayout(false);
            this.pnCancelled.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).EndInit();
            this.pnBatch.ResumeLayout(false);
            this.pnBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).EndInit();
            this.pnLocation.ResumeLayout(false);
            this.pnLocation.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
            this.pnOptionBottom.ResumeLayout(false);
            this.pnOptionBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
