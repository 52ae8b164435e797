/*
 * A modal options dialog for a stock status report. It shows the filters and display choices held
 * in a StockStatusHelper's Criteria and, once the user confirms, exposes the chosen values through
 * read-only properties that read the controls directly. The constructor builds the controls, lays
 * them out for the enabled modules, hands the Criteria filter objects to the three selector
 * controls and fills the two combo boxes; the Load event then copies the Criteria values into the
 * controls. The module controller's flags for multi-location stock, multi-UOM and batch numbers
 * decide which panels show and where the group boxes sit, and a registered listener re-runs that
 * layout when the flags change. The two balance checkboxes keep each other consistent and write
 * into the shared Criteria as soon as they are toggled, while OK refuses to close unless at least
 * one item-status option and one stock-control option is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockStatus {
    /// <summary>
    /// Options dialog for the stock status report; the caller reads the public properties after the
    /// dialog closes with OK.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAdvOptions : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Holds designer components; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Database setting used to look up the ModuleControl for the module flags and to
        /// initialize the three selectors.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Shared helper whose Criteria supplies the initial values and receives writes from the
        /// balance handlers and SetModuleFeature.
        /// </summary>
        StockStatusHelper myStockStatusHelper;
        /// <summary>
        /// Report group box; SetModuleFeature moves it but never hides it.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Group box for the balance, batch, location and UOM options; hidden when batch,
        /// multi-location and multi-UOM are all off.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.CheckEdit chkedtBatchNo;
        private DevExpress.XtraEditors.CheckEdit chkedtLocation;
        /// <summary>
        /// Holds the UOM combo; visible only when MultiUOM is enabled.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnOptionUOM;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl pnFilterItemActive;
        private DevExpress.XtraEditors.CheckEdit chkedtInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtActiveItem;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit chkIncludeNoTransactionItem;
        private DevExpress.XtraEditors.CheckEdit chkIncludeZeroBalance;
        private DevExpress.XtraEditors.PanelControl pnStockControlOption;
        private DevExpress.XtraEditors.CheckEdit chkedtNonStockControl;
        private DevExpress.XtraEditors.CheckEdit chkedtStockControl;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the location selector; visible only when multi-location stock is enabled.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnFilterLocation;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// These getters read each control's current state rather than a saved copy, so they
        /// reflect whatever Load and the user left in place when the dialog closed.
        /// </summary>
        public bool PrintActiveItem {
            get {
                return chkedtActiveItem.Checked;
            }
        }

        public bool PrintInactiveItem {
            get {
                return chkedtInactiveItem.Checked;
            }
        }

        public bool ByLocation {
            get {
                return chkedtLocation.Checked;
            }
        }

        public bool ShowBatch {
            get {
                return chkedtBatchNo.Checked;
            }
        }

        public bool IncludeZeroBalance {
            get { return chkIncludeZeroBalance.Checked; }
        }

        public bool IncludeNoTransactionItem {
            get { return chkIncludeNoTransactionItem.Checked; }
        }

        /// <summary>
        /// Index into the ShowUOMOption strings added in the constructor; when MultiUOM is off,
        /// Load forces it to 0.
        /// </summary>
        public int UOMOptionelectedIndex {
            get {
                return this.cbUOMOption.SelectedIndex;
            }
        }

        public int GroupBySelectedIndex {
            get {
                return this.cbGroupBy.SelectedIndex;
            }
        }

        public bool ShowCriteria {
            get { return this.chkedtShowCriteria.Checked; }
        }

        /// <summary>
        /// The flag is inverted: passing true disables the location selector so its filter cannot
        /// be edited, and false enables it again.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation) {
            this.ucLocationSelector1.Enabled = !filterByLocation;
        }

        public bool StockControl {
            get { return chkedtStockControl.Checked; }
        }
        public bool NonStockControl {
            get { return chkedtNonStockControl.Checked; }
        }
        /// <summary>
        /// Order matters here: controls are built first, the module layout runs next, and only then
        /// do the selectors receive their filters and the combos their items.
        /// </summary>
        public FormAdvOptions(DBSetting dbSetting, StockStatusHelper myFormHelper) {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myStockStatusHelper = myFormHelper;

            //initialize module function
            this.SetModuleFeature();
            // Registers InvokeModuleFeature so later changes to the module flags re-run the
            // layout; the form itself is passed alongside the callback.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);

            // Runs after SetModuleFeature, so when multi-location stock is off the location
            // filter's Type has already been reset to None before the selector receives it.
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
            this.ucLocationSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.LocationFilter);
            this.Icon = TelroNex.Application.Icon;
            // Items follow the order GetEnumStrings returns; InitializeSettings later casts
            // UOMOption and GroupBy straight to an index, so that order has to line up with the
            // enums' integer values.
            cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));
            // Selecting 0 gives both combos a defined choice before Load replaces it from
            // Criteria.
            cbUOMOption.SelectedIndex = 0;
            cbGroupBy.SelectedIndex = 0;

        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it; the button also carries Cancel as its
        /// DialogResult and is the form's CancelButton, so Escape ends the same way.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// sbtnOK carries DialogResult.OK from the designer, so a click alone would close the
        /// dialog; each failed check sets DialogResult back to None to keep it open, shows the
        /// message and focuses the first checkbox of the offending pair. Example: with both Active
        /// and Inactive unchecked the first check stops the click and the stock-control pair is not
        /// examined.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e) {
            if (!this.chkedtActiveItem.Checked && !this.chkedtInactiveItem.Checked) {
                AppMessage.ShowErrorMessage(Localizer.GetString(StockStatusStringId.ErrorMessage_CheckItemActive));
                this.chkedtActiveItem.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (!this.chkedtStockControl.Checked && !this.chkedtNonStockControl.Checked) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_ChooseStockControlOption));
                this.chkedtStockControl.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies the saved Criteria into the controls when the form loads; the filter selectors
        /// receive the same filter objects passed to Initialize in the constructor.
        /// </summary>
        private void InitializeSettings(StockStatusHelper myFormHelper) {
            this.ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.StockItemTypeFilter);
            this.ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);

            chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;
            chkedtLocation.Checked = myFormHelper.Criteria.ByLocation;
            chkedtBatchNo.Checked = myFormHelper.Criteria.ShowBatch;
            chkIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            chkIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;

            chkedtStockControl.Checked = myFormHelper.Criteria.StockControl;
            chkedtNonStockControl.Checked = myFormHelper.Criteria.NonStockControl;

            // If zero balance is unchecked and stays so, no CheckedChanged fires, so the dependent
            // checkbox is cleared and disabled here directly.
            if (!this.chkIncludeZeroBalance.Checked) {
                this.chkIncludeNoTransactionItem.Checked = false;
                this.chkIncludeNoTransactionItem.Enabled = false;
            }
            ModuleController moduleController = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            // With MultiUOM off the UOM panel is hidden and the saved choice is ignored, so index
            // 0 is reported. Example: a UOMOption whose value is 2 selects the third item only
            // when MultiUOM is enabled.
            if (moduleController.MultiUOM.Enable) {
                this.cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            }
            else {
                this.cbUOMOption.SelectedIndex = 0;
            }
            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            this.cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
        }

        /// <summary>
        /// Callback for the module controller's listener; BeginInvoke queues SetModuleFeature on
        /// the form's UI thread and returns at once, and SetModuleFeature re-reads the controller
        /// itself rather than using the one passed here.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the UOM, location and batch controls from three module flags, then
        /// repositions the group boxes by hand. Each size and point is a design value scaled by
        /// AutoScaleDimensions over 96 and rounded; with AutoScaleDimensions.Width 144 the width
        /// 486 becomes 729. SuspendLayout and ResumeLayout bracket the changes so the form lays out
        /// once.
        /// </summary>
        private void SetModuleFeature() {
            ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            this.SuspendLayout();

            // Changes the shared Criteria, not only the UI: the location filter is cleared to
            // FilterType.None while its selector panel is hidden below.
            if (!controller.MultiLocationStock.Enable) {
                myStockStatusHelper.Criteria.LocationFilter.Type = TelroNex.SearchFilter.FilterType.None;
            }

            if (!controller.MultiUOM.Enable) {
                this.pnOptionUOM.Visible = false;
            }
            else {
                this.pnOptionUOM.Visible = true;
            }

            if (!controller.MultiLocationStock.Enable) {
                this.pnFilterLocation.Visible = false;
                this.chkedtLocation.Visible = false;
            }
            else {
                this.pnFilterLocation.Visible = true;
                this.chkedtLocation.Visible = true;
            }

            if (controller.BatchNo.Enable) {
                this.chkedtBatchNo.Visible = true;
            }
            else {
                this.chkedtBatchNo.Visible = false;
            }
            int width = 0, height = 0;
            // The filter box is 20 design units taller when the location panel shows: 138 against
            // 118.
            if (controller.MultiLocationStock.Enable) {
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 138f));
                this.gbFilter.Size = new System.Drawing.Size(width, height);
            }
            else {
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 118f));
                this.gbFilter.Size = new System.Drawing.Size(width, height);
            }

            // Each of the eight combinations of BatchNo, MultiLocationStock and MultiUOM has its
            // own branch. The report box goes 4 units below the box above it: gbOther placed at
            // 124 with height 84 ends at 208, so the report moves to 212; with gbOther hidden the
            // report takes 124 itself.
            if (!controller.BatchNo.Enable && !controller.MultiLocationStock.Enable && !controller.MultiUOM.Enable) {
                this.gbOther.Visible = false;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 124f));
                this.gbReport.Location = new System.Drawing.Point(width, height);
            }
            else if (controller.BatchNo.Enable && !controller.MultiLocationStock.Enable && !controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 124f));
                this.gbOther.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 84f));
                this.gbOther.Size = new System.Drawing.Size(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 212f));
                this.gbReport.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 22f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(width, height);
            }
            else if (controller.BatchNo.Enable && controller.MultiLocationStock.Enable && !controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 84f));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 234f));
                this.gbReport.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 118f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 22f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(width, height);
            }
            else if (controller.BatchNo.Enable && controller.MultiLocationStock.Enable && controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 106f));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 256f));
                this.gbReport.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 118f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 22f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(width, height);
            }
            else if (!controller.BatchNo.Enable && controller.MultiLocationStock.Enable && controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 106f));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 256f));
                this.gbReport.Location = new System.Drawing.Point(width, height);
            }
            else if (!controller.BatchNo.Enable && !controller.MultiLocationStock.Enable && controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 124f));
                this.gbOther.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 84f));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 212f));
                this.gbReport.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 19f));
                this.chkIncludeZeroBalance.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 34f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 38f));
                this.chkIncludeNoTransactionItem.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 2f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 60f));
                this.pnOptionUOM.Location = new System.Drawing.Point(width, height);
            }
            else if (!controller.BatchNo.Enable && controller.MultiLocationStock.Enable && !controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 84f));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 234f));
                this.gbReport.Location = new System.Drawing.Point(width, height);
            }
            else if (controller.BatchNo.Enable && !controller.MultiLocationStock.Enable && controller.MultiUOM.Enable) {
                this.gbOther.Visible = true;
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 124f));
                this.gbOther.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 486f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 106f));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 4f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 234f));
                this.gbReport.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
                height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 22f));
                this.chkedtBatchNo.Location = new System.Drawing.Point(width, height);
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Criteria is applied on Load, after the constructor has initialized the selectors and
        /// filled the combo items it indexes into.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e) {
            InitializeSettings(myStockStatusHelper);
        }

        /// <summary>
        /// Keeps no-transaction items dependent on zero-balance items: unchecking clears and
        /// disables the dependent box, checking re-enables it. Both Criteria flags are written at
        /// once, so the shared Criteria changes on each toggle, before OK or Cancel.
        /// </summary>
        private void chkIncludeZeroBalance_CheckedChanged(object sender, EventArgs e) {
            this.myStockStatusHelper.Criteria.IncludeZeroBalance = this.chkIncludeZeroBalance.Checked;
            if (!this.chkIncludeZeroBalance.Checked) {
                this.chkIncludeNoTransactionItem.Checked = false;
            }
            this.chkIncludeNoTransactionItem.Enabled = this.chkIncludeZeroBalance.Checked;
            this.myStockStatusHelper.Criteria.IncludeNonTransactionItem = this.chkIncludeNoTransactionItem.Checked;
        }

        /// <summary>
        /// Checking this box forces zero balance on; that assignment raises
        /// chkIncludeZeroBalance_CheckedChanged, which enables this box and rewrites both Criteria
        /// flags. Unchecking leaves zero balance as it is.
        /// </summary>
        private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e) {
            this.myStockStatusHelper.Criteria.IncludeNonTransactionItem = this.chkIncludeNoTransactionItem.Checked;
            if (this.chkIncludeNoTransactionItem.Checked) {
                this.chkIncludeZeroBalance.Checked = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: captions, positions and sizes come from the form's resources, sbtnOK and
        /// sbtnClose become the Accept and Cancel buttons with OK and Cancel results, Load and the
        /// two balance CheckedChanged handlers are wired, and the form scales by DPI with a fixed
        /// border and no maximize box. Several of these positions are replaced by SetModuleFeature.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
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
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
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
            this.gbFilter.Controls.Add(this.pnFilterLocation);
            this.gbFilter.Controls.Add(this.pnFilterItemActive);
            this.gbFilter.Controls.Add(this.pnStockControlOption);
            this.gbFilter.Controls.Add(this.panelControl1);
            this.gbFilter.Name = "gbFilter";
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
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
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
            this.pnStockControlOption.Controls.Add(this.label1);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucItemTypeSelector1);
            this.panelControl1.Controls.Add(this.ucItemGroupSelector1);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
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
            // pnBottom
            // 
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Name = "pnBottom";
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
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.gbReport);
            this.Controls.Add(this.gbOther);
            this.Controls.Add(this.gbFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
