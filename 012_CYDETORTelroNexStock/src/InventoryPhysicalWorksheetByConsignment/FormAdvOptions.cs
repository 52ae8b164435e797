/*
 * A modal options dialog that copies saved report criteria from an
 * InventoryPhysicalWorksheetByConsignmentFormHelper into check boxes, combos and three filter
 * selectors, and lets the user tick debtor and creditor rows in two grids bound to the helper's
 * DebtorTable and CreditorTable. The constructor fills the combos, applies the saved criteria,
 * stores the helper, subscribes to module-switch changes, runs the layout, binds whichever grids
 * are switched on, and accepts both tables' changes as a baseline. SetModuleFeature repositions
 * and shows or hides the module-dependent controls for the current multi-location, multi-UOM and
 * batch switches. The caller reads the choices through the read-only properties, and Close rolls
 * the tables back to the baseline with RejectChanges.
 */
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection setting behind the module lookups in InitializeSettings and SetModuleFeature
        /// and behind the three selector Initialize calls. It must be assigned before
        /// InitializeSettings runs, because that method reads the module switches through it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Stays null until the constructor assigns it, which happens after InitializeSettings. The
        /// two consignment CheckedChanged handlers test for null and return, so ticking those boxes
        /// while saved settings load binds no grid. The constructor does that binding itself
        /// afterwards.
        /// </summary>
        private InventoryPhysicalWorksheetByConsignmentFormHelper formHelper;

        /// <summary>
        /// Each getter reads its control's live state at the moment it is called. A caller
        /// therefore gets the user's choices by reading these properties after the dialog ends.
        /// None of them writes anything back into the helper's Criteria.
        /// </summary>
        public bool ShowByLocation { get { return chkedtShowByLocation.Checked; } }
        public bool ShowByBranch { get { return chkedtShowByBranch.Checked; } }
        public bool UseDesc2 { get { return chkedtUseDesc2.Checked; } }
        public bool IncludeZeroBalance { get { return chkedtIncludeZeroBalance.Checked; } }
        public bool UseCompanyName { get { return chkedtUseCompanyName.Checked; } }
        /// <summary>
        /// True when the sales consignment box is ticked. The debtor rows ticked in gridControl1
        /// are kept in the helper's DebtorTable and are not exposed through any property here.
        /// </summary>
        public bool SalesConsignment { get { return chkedtSalesConsignment.Checked; } }
        /// <summary>
        /// True when the purchase consignment box is ticked. The creditor rows ticked in
        /// gridControl2 are kept in the helper's CreditorTable.
        /// </summary>
        public bool PurchaseConsignment { get { return chkedtPurchaseConsignment.Checked; } }
        /// <summary>
        /// Active and inactive printing are two independent boxes, so both, either or neither may
        /// be ticked; nothing in this form ties them together.
        /// </summary>
        public bool PrintActiveItem { get { return chkedtPrintActiveItem.Checked; } }
        public bool PrintInactiveItem { get { return chkedtPrintInactiveItem.Checked; } }
        /// <summary>
        /// Returns the selected combo item, which is one of the localized strings added in the
        /// constructor, as object rather than as a PrintBatchOption value. With the batch module
        /// off, InitializeSettings leaves this combo on its first entry.
        /// </summary>
        public object BatchOption { get { return cbBatchOption.SelectedItem; } }
        /// <summary>
        /// Same pattern as BatchOption: the result is the localized ShowUOMOption string, set to
        /// the first entry when the multi-UOM module is off, whatever the saved criteria held.
        /// </summary>
        public object UOMOption { get { return cbUOMOption.SelectedItem; } }
        /// <summary>
        /// The group-by and sort-by combos have no module fallback. Their index always comes
        /// straight from the saved enum in InitializeSettings.
        /// </summary>
        public object GroupBy { get { return cbGroupBy.SelectedItem; } }
        public object SortBy { get { return cbSortBy.SelectedItem; } }
        /// <summary>
        /// Seeded from Criteria.IsShowCriteria. It belongs to the report group box, which
        /// SetModuleFeature moves but never hides.
        /// </summary>
        public bool ShowCriteria { get { return chkedtShowCriteria.Checked; } }

        /// <summary>
        /// Passing true disables the location selector and passing false enables it. Its visibility
        /// is left to SetModuleFeature, so a selector hidden for a switched-off module stays hidden
        /// either way.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation)
        {
            ucLocationSelector1.Enabled = !filterByLocation;
        }

        /// <summary>
        /// Order matters here. The combos are filled before InitializeSettings picks their indexes,
        /// and myDBSetting is set before the module lookups inside it. formHelper is assigned only
        /// afterwards, so the consignment handlers skip their work while the saved check states are
        /// applied, and the grid binding they skip is done further down.
        /// </summary>
        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, InventoryPhysicalWorksheetByConsignmentFormHelper myFormHelper)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // The combo items are the strings from GetEnumStrings, listed in enum order. The same
            // index-to-enum correspondence applies when reading them back. They are filled before
            // InitializeSettings, so each combo starts on its saved entry, or on its first entry
            // when its module is off, and the option properties never return null at first.
            cbBatchOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PrintBatchOption)));
            // Uses the same enum-order list scheme as the batch combo. Index 0 is the fallback
            // InitializeSettings picks when multi-UOM is off.
            cbUOMOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            // The group-by and sort-by lists always receive their saved index, so their enum order
            // must match the order these strings are added in.
            cbGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));
            cbSortBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(InventorySortByOption)));

            // Stored before InitializeSettings because that method and SetModuleFeature both call
            // ModuleControl.GetOrCreate(myDBSetting).
            myDBSetting = dbSetting;
            // Applies the saved criteria to the controls. formHelper is still null at this point,
            // so the CheckedChanged events raised by setting the two consignment boxes return
            // without touching the grids.
            InitializeSettings(myFormHelper);

            // From here on the consignment handlers are live. A later tick or untick by the user
            // shows or hides the grids directly.
            formHelper = myFormHelper;
            // Registers InvokeModuleFeature so that a later change of the module switches runs the
            // layout again. The form itself goes in as the second argument.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(InvokeModuleFeature, this);

            // The selectors receive the same Criteria filter objects that InitializeSettings
            // already passed to their ApplyFilter calls.
            this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);

            // Lays out and shows or hides the module-dependent controls for the switches as they
            // stand now. The listener registered above repeats this whenever the controller
            // reports a change.
            SetModuleFeature();

            // Repeats the work chkedtSalesConsignment_CheckedChanged would have done, because that
            // handler returned early during InitializeSettings. For example, a saved
            // SalesConsignment of true shows both buttons and binds DebtorTable to gridControl1
            // here.
            if (chkedtSalesConsignment.Checked)
            {
                sbtnCheckAll.Visible = true;
                sbtnUncheckAll.Visible = true;
                gridControl1.Visible = true;
                gridControl1.DataSource = myFormHelper.DebtorTable;
                // ForceInitialize makes the grid build its view from the new data source now
                // rather than at first paint, so its columns exist before the form is shown.
                gridControl1.ForceInitialize();
            }
            else
            {
                // With the box clear, gridControl1 is hidden and left unbound. Any DebtorTable
                // rows already ticked are still counted by UpdateCount.
                sbtnCheckAll.Visible = false;
                sbtnUncheckAll.Visible = false;
                gridControl1.Visible = false;
            }

            // Purchase counterpart of the sales block above: CreditorTable is bound to
            // gridControl2 only when the saved PurchaseConsignment is true.
            if (chkedtPurchaseConsignment.Checked)
            {
                sbtnCheckAllP.Visible = true;
                sbtnUncheckAllP.Visible = true;
                gridControl2.Visible = true;
                gridControl2.DataSource = myFormHelper.CreditorTable;
                gridControl2.ForceInitialize();
            }
            else
            {
                // Hidden and unbound here; the ticked CreditorTable rows still take part in the
                // total.
                sbtnCheckAllP.Visible = false;
                sbtnUncheckAllP.Visible = false;
                gridControl2.Visible = false;
            }
            // Commits both tables' current state as the baseline that sbtnClose_Click returns to
            // with RejectChanges. Edits still pending from an earlier OK become part of that
            // baseline here, because sbtnOK_Click does not accept them itself.
            myFormHelper.DebtorTable.AcceptChanges();
            // Must follow any binding above. Both tables are accepted even when their grid stays
            // hidden, so Close can always roll each of them back.
            myFormHelper.CreditorTable.AcceptChanges();
        }

        /// <summary>
        /// Copies every saved value from the helper's Criteria into the controls, then overrides
        /// the UOM and batch indexes and the show-by-location visibility according to the module
        /// switches. It relies on myDBSetting being set and on the combos already holding their
        /// items.
        /// </summary>
        private void InitializeSettings(InventoryPhysicalWorksheetByConsignmentFormHelper myFormHelper)
        {
            // Pushes the saved filters into the selectors before the constructor calls their
            // Initialize with the same filter objects.
            ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.ItemTypeFilter);
            ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);

            // Plain one-to-one copies. Each box starts exactly as the criteria last stored it.
            chkedtShowByLocation.Checked = myFormHelper.Criteria.ShowByLocation;
            chkedtShowByBranch.Checked = myFormHelper.Criteria.ShowByBranch;
            chkedtUseDesc2.Checked = myFormHelper.Criteria.UseDesc2;
            chkedtIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            chkedtUseCompanyName.Checked = myFormHelper.Criteria.UseCompanyName;
            chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
            chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
            // Setting these two raises their CheckedChanged events. Those events do nothing yet
            // because formHelper is still null.
            chkedtSalesConsignment.Checked = myFormHelper.Criteria.SalesConsignment;
            chkedtPurchaseConsignment.Checked = myFormHelper.Criteria.PurchaseConsignment;

            // The enum's numeric value is used directly as the list position. For example, a saved
            // SortBy whose value is 2 selects the third string.
            cbSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            // Taken from IsShowCriteria and read back through ShowCriteria.
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;

            //要測試是否啟用多单位
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable == true)
                cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            else
                cbUOMOption.SelectedIndex = 0;

            //要測試是否啟用批次
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable == true)
                cbBatchOption.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
            else
                cbBatchOption.SelectedIndex = 0;

            // The show-by-location box is visible only when the multi-location module is on.
            // SetModuleFeature sets the same visibility again when the constructor calls it.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable == true)
                chkedtShowByLocation.Visible = true;
            else
                chkedtShowByLocation.Visible = false;
        }

        /// <summary>
        /// Listener callback. The controller argument is not used; SetModuleFeature rereads the
        /// switches itself.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeature on the thread that owns the form's handle and
            // returns at once. The layout code therefore touches the controls only on that thread,
            // whichever thread raised the notification.
            BeginInvoke(new System.Windows.Forms.MethodInvoker(SetModuleFeature));
        }
        
        /// <summary>
        /// Picks one fixed layout for each of the eight on/off combinations of the multi-location,
        /// multi-UOM and batch-number switches. It moves and resizes the group boxes, filter rows,
        /// consignment panels and buttons, and makes visible only the rows whose module is on. Each
        /// number is a 96-DPI design value multiplied by AutoScaleDimensions over 96 and rounded,
        /// so with AutoScaleDimensions of 120 by 120 the width 528 becomes 660. Controls a branch
        /// does not set keep their current bounds.
        /// </summary>
        private void SetModuleFeature()
        {
            // Read once, so all three tests in a branch condition see the same controller
            // instance.
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            //当Show by Location, Multi UOM, Batch No 全部都关闭了之后 "Filter" item list 需要调到合适的位置
            if (moduleController.MultiLocationStock.Enable == false &&
                moduleController.MultiUOM.Enable == false && moduleController.BatchNo.Enable == false)
            {
                // All three switches off. The location, batch and UOM rows are hidden, and the
                // item-active row moves up to y 74, the slot the first optional row would use. At
                // AutoScaleDimensions of 144 by 144, the gbFilter height of 300 becomes 450 and
                // the width of 528 becomes 792.
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 528F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 300F)));
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 130F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 320F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 320F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 504F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 500F)));

                // The item-active label and its two boxes share y 74. The boxes start at x 114 and
                // x 250, the same columns the location selector and batch combo use in other
                // layouts.
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 250F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));

                // The consignment boxes sit one row lower at about y 96, and the panels holding
                // the two grids start at y 118 below them.
                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 258F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 94F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 16F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 118F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 272F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 118F)));
                // The total label sits under the grid panels at y 280, inside the 300-high filter
                // box.
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 20F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 280F)));

                // Without the show-by-location box, the remaining four options move up 24 units
                // each: 30, 54, 78 and 102. This fits them in a 130-high gbOther.
                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));

                // OK and Close stay at x 382 and x 464 in every layout; only their y changes, here
                // to 460.
                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 460F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 460F)));

                // All controls tied to a switched-off module are hidden. Their positions are not
                // set in this branch, so they keep whatever an earlier layout gave them.
                ucLocationSelector1.Visible = false;
                lblLocation.Visible = false;
                chkedtShowByLocation.Visible = false;
                cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                cbBatchOption.Visible = false;
                lblBatch.Visible = false;
            }
            else if (moduleController.MultiLocationStock.Enable == true &&
                moduleController.MultiUOM.Enable == true && moduleController.BatchNo.Enable == true)
            {
                // Multi UOM, Show by Location, Batch No 全部启动，其他的位置要自动变大
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 528F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 342F)));
                // All three switches on. The filter rows stack location at 74, batch at 96 and
                // item-active at 118, then the consignment boxes at about 138, each one row apart.
                // gbOther's location is not set in this branch, so it stays where an earlier
                // layout or the designer put it.
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 254F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 180F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 358F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 554F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 550F)));

                // The location label and selector take the first optional row, and the selector
                // sits 2 units higher than its label, at y 72.
                this.lblLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.ucLocationSelector1.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 72F)));
                this.lblBatch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.cbBatchOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 94F)));
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 118F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 250F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));

                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 138F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 250F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 140F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 160F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 272F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 160F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 20F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 320F)));

                // With show-by-location visible it takes the top slot at 30, pushing the other
                // four options to 54, 78, 102 and 126.
                this.chkedtShowByLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 126F)));

                // The UOM row goes below the five option boxes at y 152, inside the 180-high
                // gbOther set above.
                this.lblUOM.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 152F)));
                this.cbUOMOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 90F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 150F)));

                // The buttons move down to y 550 for the tallest layout.
                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 550F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 550F)));


                // Every module-dependent control is shown in this layout.
                ucLocationSelector1.Visible = true;
                lblLocation.Visible = true;
                chkedtShowByLocation.Visible = true;
                cbUOMOption.Visible = true;
                lblUOM.Visible = true;
                cbBatchOption.Visible = true;
                lblBatch.Visible = true;

            }
            else if (moduleController.MultiLocationStock.Enable == true &&
                moduleController.MultiUOM.Enable == true && moduleController.BatchNo.Enable == false)
            { 
                // Multi UOM 和 Show by Location 两个启动，其他的位置要自动变大
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 528F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 322F)));
                // Location and UOM on, batch off. The item-active row takes y 96, the slot batch
                // would use, so the consignment boxes and grid panels sit about one row higher
                // than in the all-on layout.
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 254F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 180F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 338F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 338F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 554F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 550F)));

                this.lblLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.ucLocationSelector1.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 72F)));
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 112F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 94F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 248F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));

                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 114F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 248F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));

                // The grid panels start at y 134 and 136 instead of 160, and the total label
                // follows at y 298.
                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 16F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 134F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 270F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 136F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 298F)));

                // gbOther keeps the five-box stack starting with show-by-location at 30, and the
                // UOM row at 152, as in the all-on layout.
                this.chkedtShowByLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 126F)));

                this.lblUOM.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 152F)));
                this.cbUOMOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 90F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 150F)));

                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 530F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 530F)));

                ucLocationSelector1.Visible = true;
                lblLocation.Visible = true;
                chkedtShowByLocation.Visible = true;
                cbUOMOption.Visible = true;
                lblUOM.Visible = true;
                // Only the batch row is hidden in this combination.
                cbBatchOption.Visible = false;
                lblBatch.Visible = false;

            }
            else if (moduleController.MultiLocationStock.Enable == false &&
                moduleController.MultiUOM.Enable == true && moduleController.BatchNo.Enable == false)
            {
                // Multi UOM 启动，其他的位置要自动变大
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 528F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 302F)));
                // Only UOM on. The filter rows follow the no-module layout, with item-active at
                // 74, while gbOther grows to 156 high to fit the UOM row at y 128 under the four
                // remaining boxes.
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 156F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 320F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 320F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 792F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 330F)));

                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 116F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));

                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 94F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 16F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 118F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 270F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 118F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 280F)));

                // Four option boxes at 30, 54, 78 and 102, because show-by-location is hidden in
                // this combination.
                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));

                // The UOM label and combo sit one row under the last box. The combo is at y 126
                // and x 90, 2 units above its label.
                this.lblUOM.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 128F)));
                this.cbUOMOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 90F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 126F)));

                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));

                // Location and batch rows are hidden; only UOM is shown.
                ucLocationSelector1.Visible = false;
                lblLocation.Visible = false;
                chkedtShowByLocation.Visible = false;
                cbUOMOption.Visible = true;
                lblUOM.Visible = true;
                cbBatchOption.Visible = false;
                lblBatch.Visible = false;

            }
            else if (moduleController.MultiLocationStock.Enable == false &&
                moduleController.MultiUOM.Enable == false && moduleController.BatchNo.Enable == true)
            {
                // Batch No 启动，其他的位置要自动变大
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 528F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 322F)));
                // Only batch on. The batch row takes the first optional slot at y 74 and the rest
                // of the filter box shifts down one row. gbOther keeps the 130 height of the
                // no-module layout because it gains no row.
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 130F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 340F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 340F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 792F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 352F)));

                // The batch label is at x 8 here, against x 10 in the layouts that pair it with
                // the location row.
                this.lblBatch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.cbBatchOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 72F)));
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 116F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));

                // The consignment boxes sit at about y 116 and the grid panels at 138, one row
                // lower than in the no-module layout.
                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 114F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 16F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 138F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 270F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 138F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 302F)));

                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));

                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 460F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 460F)));

                // Only the batch row is shown; location, show-by-location and UOM are hidden.
                ucLocationSelector1.Visible = false;
                lblLocation.Visible = false;
                chkedtShowByLocation.Visible = false;
                cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                cbBatchOption.Visible = true;
                lblBatch.Visible = true;

            }
            else if (moduleController.MultiLocationStock.Enable == true && 
                moduleController.MultiUOM.Enable == false && moduleController.BatchNo.Enable == false)
            {
                // Show by Location 启动，其他的位置要自动变大
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 524F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 322F)));
                // Only location on. The location row sits at y 74, and show-by-location joins
                // gbOther at the top, which is why gbOther is 156 high for five boxes.
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 156F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 340F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 340F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 792F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 342F)));

                // Same location row positions as the all-on layout, but item-active follows
                // directly at y 96 because the batch row is absent.
                this.lblLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.ucLocationSelector1.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 72F)));
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 116F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));

                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 114F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 112F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 16F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 136F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 270F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 136F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 302F)));

                // The five-box stack starts with show-by-location at 30; there is no UOM row below
                // it.
                this.chkedtShowByLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 126F)));

                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));


                // The location controls are shown; UOM and batch are hidden.
                ucLocationSelector1.Visible = true;
                lblLocation.Visible = true;
                chkedtShowByLocation.Visible = true;
                cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                cbBatchOption.Visible = false;
                lblBatch.Visible = false;
            }
            else if (moduleController.MultiLocationStock.Enable == false &&
                moduleController.MultiUOM.Enable == true && moduleController.BatchNo.Enable == true)
            {
                // UOM and batch on without location. The batch row takes y 74 as in the batch-only
                // layout, and the UOM row sits in gbOther at y 128 as in the UOM-only layout.
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 524F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 322F)));
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 156F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 340F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 340F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 792F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 352F)));

                // The batch label is at x 10 here, and the combo at 114, 72 matches the batch-only
                // layout.
                this.lblBatch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.cbBatchOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 72F)));
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 116F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));

                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 246F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 114F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 16F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 136F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 270F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 136F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 300F)));

                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));

                // The UOM row sits under four option boxes, since show-by-location is hidden.
                this.lblUOM.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 6F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 128F)));
                this.cbUOMOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 90F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 126F)));

                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));

                // The location controls are hidden; both the UOM and batch rows are shown.
                ucLocationSelector1.Visible = false;
                lblLocation.Visible = false;
                chkedtShowByLocation.Visible = false;
                cbUOMOption.Visible = true;
                lblUOM.Visible = true;
                cbBatchOption.Visible = true;
                lblBatch.Visible = true;

            }
            else if (moduleController.MultiLocationStock.Enable == true &&
                moduleController.MultiUOM.Enable == false && moduleController.BatchNo.Enable == true)
            {
                // Location and batch on without UOM. The filter rows match the all-on layout
                // (location 74, batch 96, item-active 118), and gbOther holds five boxes with no
                // UOM row below them.
                this.gbFilter.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 528F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 342F)));
                this.gbOther.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 254F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 156F)));
                this.gbOther.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 12F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 358F)));
                this.gbReport.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 274F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 358F)));
                this.panelCriteria.Size = new Size(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 554F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 550F)));

                this.lblLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74F)));
                this.ucLocationSelector1.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 72F)));
                this.lblBatch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 96F)));
                this.cbBatchOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 94F)));
                this.lblItemActiveOption.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 118F)));
                this.chkedtPrintActiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 114F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));
                this.chkedtPrintInactiveItem.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 250F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 116F)));

                this.chkedtSalesConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 138F)));
                this.chkedtPurchaseConsignment.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 250F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 140F)));

                this.panelSales.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 18F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 160F)));
                this.panelPurchase.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 272F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 160F)));
                this.lblTotalNo.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 20F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 320F)));

                // Show-by-location again takes the top slot, with the other four boxes 24 units
                // apart below it.
                this.chkedtShowByLocation.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 30F)));
                this.chkedtShowByBranch.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 54F)));
                this.chkedtUseDesc2.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 78F)));
                this.chkedtIncludeZeroBalance.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 102F)));
                this.chkedtUseCompanyName.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 126F)));

                this.sbtnOK.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 382F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));
                this.sbtnClose.Location = new Point(Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 464F)), Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 490F)));


                // The location and batch controls are shown; UOM is hidden.
                ucLocationSelector1.Visible = true;
                lblLocation.Visible = true;
                chkedtShowByLocation.Visible = true;
                cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                cbBatchOption.Visible = true;
                lblBatch.Visible = true;
            }
            
        }

        /// <summary>
        /// Hands the ticking to the helper, then refreshes the total. The grid reflects the
        /// helper's table through its binding.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            this.formHelper.CheckAllforSalesConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Unticks through the helper. UpdateCount then drops the sales share of the total to zero.
        /// </summary>
        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            this.formHelper.UncheckAllforSalesConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Purchase-side counterpart of sbtnCheckAll_Click, acting on the creditor rows through the
        /// helper.
        /// </summary>
        private void sbtnCheckAllP_Click(object sender, EventArgs e)
        {
            this.formHelper.CheckAllforPurchaseConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Unticks the creditor rows through the helper, then recounts.
        /// </summary>
        private void sbtnUncheckAllP_Click(object sender, EventArgs e)
        {
            this.formHelper.UncheckAllforPurchaseConsignment();
            UpdateCount();
        }
        /// <summary>
        /// Counts ToBeUpdate rows in both tables together, whether or not their grid is visible or
        /// bound. For example, 3 ticked debtors and 2 ticked creditors give the localized
        /// TotalNumber text built with "5".
        /// </summary>
        private void UpdateCount()
        {
            // GridViewUtils.UpdateData runs on both views before the tables are queried.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvSales);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPurchase);

            // DataTable.Select matches only rows whose ToBeUpdate is true. Rows holding false or
            // DBNull are left out, as are deleted rows.
            DataRow[] rows = formHelper.DebtorTable.Select("ToBeUpdate = True");
            DataRow[] rows2 = formHelper.CreditorTable.Select("ToBeUpdate = True");
            // The sum is formatted as a string and handed to the localized TotalNumber text, which
            // becomes the label's whole text.
            string myString = CYDETOR.Localization.Localizer.GetString(StockStringId.TotalNumber, (rows.Length + rows2.Length).ToString());
            lblTotalNo.Text = myString;
        }

        /// <summary>
        /// Fires from the in-cell check editor of the sales grid. Every toggle triggers a full
        /// recount of both tables rather than adjusting the total by one.
        /// </summary>
        private void repositoryItemCheckEditToBeUpdate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCount();
        }

        /// <summary>
        /// Same recount for the purchase grid's check editor.
        /// </summary>
        private void repositoryItemCheckEditToBeUpdate2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCount();
        }

        /// <summary>
        /// Shows and binds the debtor grid when ticked, and hides it when cleared. Clearing keeps
        /// the DataSource and any ticked rows, so they still count in UpdateCount and stay in the
        /// helper's table. The null guard skips everything while InitializeSettings runs.
        /// </summary>
        private void chkedtSalesConsignment_CheckedChanged(object sender, EventArgs e)
        {
            if (formHelper == null)
                return;
            if (chkedtSalesConsignment.Checked)
            {
                sbtnCheckAll.Visible = true;
                sbtnUncheckAll.Visible = true;
                gridControl1.Visible = true;
                // Rebinding on each tick assigns the same DebtorTable again; ForceInitialize then
                // rebuilds the view from it.
                gridControl1.DataSource = formHelper.DebtorTable;
                gridControl1.ForceInitialize();
            }
            else
            {
                sbtnCheckAll.Visible = false;
                sbtnUncheckAll.Visible = false;
                gridControl1.Visible = false;
            }
        }

        /// <summary>
        /// Purchase counterpart of the sales handler, acting on gridControl2 and CreditorTable. It
        /// is guarded the same way against a null formHelper during construction.
        /// </summary>
        private void chkedtPurchaseConsignment_CheckedChanged(object sender, EventArgs e)
        {
            if (formHelper == null)
                return;
            if (chkedtPurchaseConsignment.Checked)
            {
                sbtnCheckAllP.Visible = true;
                sbtnUncheckAllP.Visible = true;
                gridControl2.Visible = true;
                gridControl2.DataSource = formHelper.CreditorTable;
                gridControl2.ForceInitialize();
            }
            else
            {
                sbtnCheckAllP.Visible = false;
                sbtnUncheckAllP.Visible = false;
                gridControl2.Visible = false;
            }
        }

        /// <summary>
        /// Hides the form instead of disposing it, so the caller can still read the option
        /// properties. The ticks in the two tables are left uncommitted here.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
            
        }

        /// <summary>
        /// Returns both tables to the state accepted at the end of the constructor, discarding
        /// ticks made since then. sbtnClose is also the form's CancelButton, so pressing Escape
        /// runs this too. The button's DialogResult of Cancel ends the dialog.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            formHelper.DebtorTable.RejectChanges();
            formHelper.CreditorTable.RejectChanges();
        }

        /// <summary>
        /// Fills the total label once when the form loads, from the ToBeUpdate values the tables
        /// already hold, before the user changes anything.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            UpdateCount();
        }
    }
}
