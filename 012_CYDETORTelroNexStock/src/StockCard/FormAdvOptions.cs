/*
 * Options dialog for the stock card report. The constructor binds the item group, item type and
 * location selectors to the helper's Criteria filters, fills the three combo boxes from enum
 * strings and lays the form out for the licensed modules. On Load, InitializeSettings copies the
 * rest of Criteria into the controls. After OK, the caller reads the choices back through the
 * read-only properties. The zero-balance and no-transaction check boxes write into Criteria as
 * soon as they change, and a module-change listener re-runs the layout on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraEditors.Controls;
using System.Reflection;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.StockCard
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormAdvOptions : XtraForm
    {
        /// <summary>
        /// Each property reads the live control state rather than a stored copy, so values read
        /// after the dialog closes reflect whatever the controls held at that moment.
        /// </summary>
        public bool PrintActiveItem { get { return chkedtActiveItem.Checked; } }
        public bool PrintInactiveItem { get { return chkedtInactiveItem.Checked; } }
        public bool MergeSameCost { get { return chkedtMergeSameCost.Checked; } }

        public bool IncludeZeroBalance { get { return chkIncludeZeroBalance.Checked; } }
        public bool IncludeNoTransactionItem { get { return chkIncludeNoTransactionItem.Checked; } }

        /// <summary>
        /// The selected index is cast straight to the enum, so list position must match the enum's
        /// underlying values. An index of -1 (no selection) casts to the value -1.
        /// </summary>
        public CYDETOR.TelroNex.Stock.ShowUOMOption UOMOption { get { return (CYDETOR.TelroNex.Stock.ShowUOMOption)cbUOMOption.SelectedIndex; } }
        public CYDETOR.TelroNex.Stock.PrintBatchOption BatchOptions { get { return (CYDETOR.TelroNex.Stock.PrintBatchOption)cbBatchNo.SelectedIndex; } }
        /// <summary>
        /// When multi-location is off, SetModuleFeature rebuilds this list without the Location
        /// entry, so positions after that entry no longer line up with the full enum.
        /// </summary>
        public CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption GroupBy { get { return (CYDETOR.TelroNex.Stock.GroupByItemGroupTypeLocationOption)cbGroupBy.SelectedIndex; } }
        public bool ShowCriteria { get { return chkedtShowCriteria.Checked; } }
        /// <summary>
        /// Passing true disables the location selector and passing false enables it.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation)
        {
            ucLocationSelector1.Enabled = !filterByLocation;
        }

        /// <summary>
        /// The order of steps matters: the combo items must exist before SetModuleFeature edits
        /// cbGroupBy, and before InitializeSettings on Load sets indices into them.
        /// </summary>
        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, StockCardFormHelper myFormHelper)
        {
            InitializeComponent();
            // Runs after the designer code has built every control and before any of them is
            // filled or resized here.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = dbSetting;
            myStockCardHelper = myFormHelper;

            // The selectors are handed the Criteria filter objects themselves, so later filter
            // changes and the ApplyFilter calls on Load work against the same instances.
            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);

            cbBatchNo.Properties.Items.Clear();
            cbBatchNo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(PrintBatchOption)));
            // These starting indices (1 for batch, 0 for the other two) stand only until Load,
            // where InitializeSettings overwrites them from Criteria.
            cbBatchNo.SelectedIndex = 1;

            cbUOMOption.Properties.Items.Clear();
            cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cbUOMOption.SelectedIndex = 0;

            cbGroupBy.Properties.Items.Clear();
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));
            cbGroupBy.SelectedIndex = 0;

            // The layout is applied once now, and the listener registered next re-applies it
            // whenever the module controller reports a change; this form is passed along with the
            // callback.
            SetModuleFeature();
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
        }

        /// <summary>
        /// The button's DialogResult is already Cancel, so this repeats what the button sets and
        /// closes the dialog.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Rejects the case where both active and inactive are unchecked, because that combination
        /// would select no items.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (!chkedtActiveItem.Checked && !chkedtInactiveItem.Checked)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockCardStringId.ErrorMessage_ChooseItemActive));
                chkedtActiveItem.Focus();
                // The OK button's own DialogResult of OK is applied before Click runs, so
                // resetting the form's result to None here keeps the dialog open for the user to
                // correct the choice.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Called from the Load handler, so it runs after the constructor has filled the combo
        /// items and run the first layout pass.
        /// </summary>
        void InitializeSettings(StockCardFormHelper myFormHelper)
        {
            ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.StockGroupFilter);
            ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.StockItemTypeFilter);
            ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);

            // Assigning Checked raises CheckedChanged only when the value actually changes. The
            // zero-balance and no-transaction handlers then write back into Criteria and can
            // change each other's box, so these assignments are not a plain one-way copy.
            chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
            chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;
            chkedtMergeSameCost.Checked = myFormHelper.Criteria.MergeSameCost;

            chkIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            // If this sets the box to true, its handler also turns zero balance on. That keeps the
            // rule that no-transaction items are only included together with zero-balance items.
            chkIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;

            // Covers the case where zero balance is already off and so raised no event: the
            // no-transaction box must still end up cleared and disabled. Clearing it here writes
            // false into Criteria.IncludeNonTransactionItem through its handler.
            if (!chkIncludeZeroBalance.Checked)
            {
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }

            // Without the multi-UOM module, the stored UOM option is ignored and the first entry
            // is forced. The pnOptionBottom panel holding this combo is hidden in that case
            // anyway.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            }
            else
            {
                cbUOMOption.SelectedIndex = 0;
            }

            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            // The stored group-by value is used as a list index. This depends on the list that
            // SetModuleFeature built, which may be missing the Location entry.
            cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            cbBatchNo.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
        }

        /// <summary>
        /// Set once in the constructor and used to look up the module controller on every layout
        /// pass.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Shared with the caller. The check box handlers and SetModuleFeature write into its
        /// Criteria while the dialog is open, not only when OK is pressed.
        /// </summary>
        private StockCardFormHelper myStockCardHelper;

        /// <summary>
        /// The listener may be invoked from a thread other than the form's. BeginInvoke queues
        /// SetModuleFeature onto the UI thread and returns at once, and it needs the form's window
        /// handle to exist.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Adjusts the form to the licensed modules. The batch, multi-location and multi-UOM flags
        /// give eight combinations, and each one has its own branch below, so every combination
        /// resizes the group boxes and sets the panels' visibility.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            SuspendLayout();

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                // This changes the shared Criteria directly, so a location filter saved earlier is
                // dropped once multi-location is unavailable, even if the user cancels the dialog.
                myStockCardHelper.Criteria.LocationFilter.Type = FilterType.None;
            }

            if (moduleController.MultiLocationStock.Enable)
            {
                // The list is rebuilt only when its Location entry is out of step with the
                // license, checked by looking for that entry's localized text. Rebuilding the list
                // clears the current selection.
                if (!cbGroupBy.Properties.Items.Contains(Localizer.GetString(GroupByItemGroupTypeLocationOption.Location)))
                {
                    cbGroupBy.Properties.Items.Clear();
                    cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));
                }
            }
            else
            {
                if (cbGroupBy.Properties.Items.Contains(Localizer.GetString(GroupByItemGroupTypeLocationOption.Location)))
                {
                    cbGroupBy.Properties.Items.Clear();
                    cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStringsWithExclude(typeof(GroupByItemGroupTypeLocationOption), 
                        GroupByItemGroupTypeLocationOption.Location));
                }
            }

            // Layout numbers are written for 96 DPI and scaled by AutoScaleDimensions / 96. For
            // example, at 120 by 120 the factor is 1.25, so width 486 becomes 607.5, which rounds
            // to 608, and height 90 becomes 112.5, which rounds to 112, because Math.Round rounds
            // halves to the even number by default.
            int x;
            int y;
            // The gbFilter height is 90 plus 22 for each of the batch and location rows shown,
            // giving 90, 112 or 134. gbOtherOptions starts 8 below it, 91 high, or 113 when the
            // UOM row is shown. gbReportOptions sits one pixel above gbOtherOptions' bottom edge,
            // for example 98 + 91 - 1 = 188.
            if (!moduleController.BatchNo.Enable && !moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 90f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 98f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 91f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 188f));
                gbReportOptions.Location = new Point(x, y);

                // Only the item type and group row stays visible in gbFilter, and the UOM row is
                // hidden from the other options.
                pnFilterLocation.Visible = false;
                pnBatch.Visible = false;
                pnOptionBottom.Visible = false;
            }
            else if (moduleController.BatchNo.Enable && !moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 112f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 120f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 91f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 210f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = false;
                pnBatch.Visible = true;
                pnOptionBottom.Visible = false;
            }
            else if (moduleController.BatchNo.Enable && moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 134f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 142f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 91f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 232f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = true;
                pnBatch.Visible = true;
                pnOptionBottom.Visible = false;
            }
            else if (moduleController.BatchNo.Enable && moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 134f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 142f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 113f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 254f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = true;
                pnBatch.Visible = true;
                pnOptionBottom.Visible = true;
            }
            else if (!moduleController.BatchNo.Enable && moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 112f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 120f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 113f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 232f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = true;
                pnBatch.Visible = false;
                pnOptionBottom.Visible = true;
            }
            else if (!moduleController.BatchNo.Enable && !moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 90f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 98f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 113f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 210f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = false;
                pnBatch.Visible = false;
                pnOptionBottom.Visible = true;
            }
            else if (!moduleController.BatchNo.Enable && moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 112f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 120f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 91f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 210f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = true;
                pnBatch.Visible = false;
                pnOptionBottom.Visible = false;
            }
            else if (moduleController.BatchNo.Enable && !moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable)
            {
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 112f));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 120f));
                gbOtherOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 486f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 113f));
                gbOtherOptions.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 4f));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 232f));
                gbReportOptions.Location = new Point(x, y);

                pnFilterLocation.Visible = false;
                pnBatch.Visible = true;
                pnOptionBottom.Visible = true;
            }
            
            // Pairs with the SuspendLayout above, so the size, position and visibility changes are
            // laid out once instead of after every assignment.
            ResumeLayout();
        }

        /// <summary>
        /// Settings are applied here rather than in the constructor, so Criteria is read when the
        /// dialog is shown, after any changes the caller made after constructing it.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            InitializeSettings(myStockCardHelper);
        }

        /// <summary>
        /// Turning zero balance off clears the no-transaction box and disables it. Clearing it
        /// raises that box's own handler, which writes false into Criteria.
        /// </summary>
        private void chkIncludeZeroBalance_CheckedChanged(object sender, EventArgs e)
        {
            myStockCardHelper.Criteria.IncludeZeroBalance = chkIncludeZeroBalance.Checked;

            if (!chkIncludeZeroBalance.Checked)
            {
                chkIncludeNoTransactionItem.Checked = false;
            }

            // The no-transaction box can be edited only while zero balance is on.
            chkIncludeNoTransactionItem.Enabled = chkIncludeZeroBalance.Checked;
        }

        /// <summary>
        /// Checking this box forces zero balance on, and that box's handler then re-enables this
        /// one. Unchecking it leaves zero balance unchanged.
        /// </summary>
        private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
        {
            myStockCardHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;

            if (chkIncludeNoTransactionItem.Checked)
            {
                chkIncludeZeroBalance.Checked = true;
            }
        }
    }
}
