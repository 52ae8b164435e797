/*
 * Collects the filter and display options for the stock-balance-by-location report and reads them
 * back to the caller through read-only properties. The constructor loads every stock location into
 * a tickable grid and fills the combo boxes from localized enum lists. On Load, the saved values
 * in the helper's Criteria are pushed into the controls, and then the layout is adapted to which
 * modules are enabled. The zero-balance check boxes write to Criteria as soon as they are ticked,
 * while the other choices are read from the controls after OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
using DataTable = System.Data.DataTable;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    [SingleInstanceThreadForm]
    public partial class FormAdvancedOptions : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Backs the location grid; its Tick column holds "T"/"F", matching the grid check editor's
        /// checked and unchecked values, and StockLocationList and the OK validation both read it.
        /// </summary>
        DataTable myStockLocation;
        CYDETOR.Data.DBSetting myDBSetting;
        StockBalanceByLocationHelper myStockBalanceHelper;
        /// <summary>
        /// Size of each colour band in the location grid: rows alternate colour every 50 rows.
        /// </summary>
        public const int _COUNT = 50;

        #endregion


        #region Constructor

        public FormAdvancedOptions(CYDETOR.Data.DBSetting dbSetting, StockBalanceByLocationHelper myFormHelper)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            // Every location starts ticked because the query returns the literal 'T' for each row;
            // AssignLocationGrid later narrows this to the saved selection.
            this.myStockLocation = dbSetting.GetDataTable("SELECT 'T' as Tick, Location, Description, Desc2 FROM Location", false);
            gCtlStockLocation.DataSource = this.myStockLocation;

            this.myDBSetting = dbSetting;
            this.myStockBalanceHelper = myFormHelper;

            // Item order must follow enum order, because UOMOption, BatchOptions and GroupBy cast
            // SelectedIndex straight to the enum.
            this.cbBatchNo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StockBalancePrintBatchOption)));
            this.cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            this.cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));

            this.cbBatchNo.SelectedIndex = 1;
            this.cbUOMOption.SelectedIndex = 0;
            this.cbGroupBy.SelectedIndex = 0;

            // The form registers as a listener with itself as owner, so module changes re-run the
            // layout through InvokeModuleFeature.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);

            this.ucItemGroupSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);

            this.Icon = TelroNex.Application.Icon;
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature onto the form's UI thread rather than running it on
        /// the caller's thread; the controller is looked up again there instead of using the
        /// argument.
        /// </summary>
        void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Every group box is first reset to a fixed base size and position, and only then shrunk
        /// for each hidden panel. Because of this, calling the method from both Load and the module
        /// listener does not subtract the same panel height twice.
        /// </summary>
        void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;

            this.SuspendLayout();

            if (controller.MultiUOM.Enable == false)
            {
                this.pnOptionBottom.Visible = false;
            }
            else
            {
                this.pnOptionBottom.Visible = true;
            }

            int _width = 0;
            int _height = 0;
            // Scales the 96-DPI design sizes: with AutoScaleDimensions of 120×120 the factor is
            // 1.25, giving 537×1.25=671.25→671 wide and 335×1.25=418.75→419 high.
            _width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 537));
            _height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 335));
            this.gbFilter.Size = new Size(_width, _height);

            _width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 537));
            _height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 149));
            this.gbOtherOptions.Size = new Size(_width, _height);

            _width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 537));
            _height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 84));
            this.gbReportOptions.Location = new Point(_width, _height);

            if (controller.BatchNo.Enable == false)
            {
                pnBatch.Visible = false;
                // Hiding a panel removes its height from the filter box so no empty gap is left.
                this.gbFilter.Size = new Size(this.gbFilter.Size.Width, this.gbFilter.Size.Height - this.pnBatch.Size.Height);
            }
            else
            {
                pnBatch.Visible = true;
            }

            if (controller.MultiLocationStock.Enable == false)
            {
                pnLocation.Visible = false;
                this.gbFilter.Size = new Size(this.gbFilter.Size.Width, this.gbFilter.Size.Height - this.pnLocation.Size.Height);
            }
            else
            {
                pnLocation.Visible = true;
            }

            // The report-options box is moved up by the hidden UOM panel's height so it stays next
            // to the shrunken other-options box.
            if (pnOptionBottom.Visible == false)
            {
                this.gbOtherOptions.Size = new Size(this.gbOtherOptions.Size.Width, this.gbOtherOptions.Size.Height - this.pnOptionBottom.Size.Height);
                this.gbReportOptions.Location = new Point(this.gbReportOptions.Location.X, this.gbReportOptions.Location.Y - this.pnOptionBottom.Size.Height);
            }

            this.ResumeLayout();
        }
        #endregion


        #region Public Members

        public bool PrintActiveItem
        {
            get
            {
                return chkedtActiveItem.Checked;
            }
        }

        public bool PrintInactiveItem
        {
            get
            {
                return chkedtInactiveItem.Checked;
            }
        }

        /// <summary>
        /// Returns the Location codes of ticked rows in table order, or an empty list when nothing
        /// is ticked; the OK handler refuses to close in that case.
        /// </summary>
        public List<string> StockLocationList
        {
            get
            {
                List<string> stockLocationList = new List<string>();

                foreach (DataRow dr in myStockLocation.Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(dr["Tick"]) == true)
                    {
                        stockLocationList.Add(dr["Location"].ToString());
                    }
                }

                return stockLocationList;
            }
        }

        /// <summary>
        /// Checked in a fixed priority. The three zero-balance boxes share radio group 0, so at
        /// most one of them is on. The include-no-transaction box sits outside that group and is
        /// only consulted when neither "do not show" box is checked.
        /// </summary>
        public ZeroBalanceOptions ZeroBalanceOption
        {
            get
            {
                if (chkedtDoNotShowZeroBalanceQty.Checked)
                {
                    return ZeroBalanceOptions.DoNotShowZeroTotalQty;
                }
                else if (chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
                {
                    return ZeroBalanceOptions.DoNotShowZeroTotalQtyCost;
                }
                else if (chkIncludeNoTransactionItem.Checked)
                {
                    return ZeroBalanceOptions.IncludeNonTransactionItem;
                }
                else
                {
                    return ZeroBalanceOptions.ShowAllRecords;
                }
            }
        }

        public bool UseDescForHeader
        {
            get
            {
                return this.chkedtUseDesc.Checked;
            }
        }

        /// <summary>
        /// SelectedIndex is cast unchecked, so a value of -1, meaning nothing selected, would
        /// become an undefined enum value.
        /// </summary>
        public ShowUOMOption UOMOption
        {
            get
            {
                return (ShowUOMOption)this.cbUOMOption.SelectedIndex;
            }
        }

        public StockBalancePrintBatchOption BatchOptions
        {
            get
            {
                return (StockBalancePrintBatchOption)this.cbBatchNo.SelectedIndex;
            }
        }

        public GroupByItemGroupTypeOption GroupBy
        {
            get
            {
                return (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            }
        }

        public bool ShowCriteria
        {
            get
            {
                return this.chkedtShowCriteria.Checked;
            }
        }
        #endregion

        #region UI Events

        /// <summary>
        /// Saved settings are applied first, then module-dependent visibility, so the visibility
        /// step is not undone by the values being loaded.
        /// </summary>
        private void XtraFormAdvancedOptions_Load(object sender, EventArgs e)
        {
            this.InitializeSettings();
            this.SetModuleFeature();
        }

        /// <summary>
        /// Assigning Checked here raises the CheckedChanged handlers, which write back to Criteria.
        /// In the final branch, ticking show-all first sets ShowAllRecords while the include box is
        /// still clear; ticking the include box then sets IncludeNonTransactionItem again.
        /// </summary>
        private void InitializeSettings()
        {
            this.ucItemGroupSelector1.ApplyFilter(myStockBalanceHelper.Criteria.StockGroupFilter);
            this.ucItemTypeSelector1.ApplyFilter(myStockBalanceHelper.Criteria.StockItemTypeFilter);

            this.chkedtActiveItem.Checked = myStockBalanceHelper.Criteria.ActiveItem;
            this.chkedtInactiveItem.Checked = myStockBalanceHelper.Criteria.InactiveItem;
            this.chkedtUseDesc.Checked = myStockBalanceHelper.Criteria.UseDescForHeader;

            if (this.myStockBalanceHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQty)
            {
                chkedtDoNotShowZeroBalanceQty.Checked = true;
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }
            else if (this.myStockBalanceHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQtyCost)
            {
                chkedtDoNotShowZeroBalanceQtyAndCost.Checked = true;
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }
            else if (this.myStockBalanceHelper.Criteria.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
            {
                chkedtShowAllRecords.Checked = true;
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = true;
            }
            else
            {
                chkedtShowAllRecords.Checked = true;
                chkIncludeNoTransactionItem.Checked = true;
                chkIncludeNoTransactionItem.Checked = true;
            }

            // When a module is disabled, the saved choice is ignored and the combo box falls back
            // to its constructor default.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable)
            {
                cbUOMOption.SelectedIndex = (int)myStockBalanceHelper.Criteria.UOMOption;
            }
            else
            {
                cbUOMOption.SelectedIndex = 0;
            }

            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable)
            {
                this.cbBatchNo.SelectedIndex = (int)myStockBalanceHelper.Criteria.BatchOption;
            }
            else
            {
                this.cbBatchNo.SelectedIndex = 1;
            }

            this.cbGroupBy.SelectedIndex = (int)myStockBalanceHelper.Criteria.GroupBy;
            this.chkedtShowCriteria.Checked = myStockBalanceHelper.Criteria.IsShowCriteria;

            this.AssignLocationGrid(myStockBalanceHelper.Criteria.StockLocationDisplayList, myStockBalanceHelper.Criteria.UseDescForHeader);
        }

        /// <summary>
        /// An empty list leaves every row ticked as loaded. Otherwise each row is matched by
        /// Location code or by Description, depending on useDescForHeader. For example, the list
        /// {"HQ"} with codes leaves only the HQ row at 'T'.
        /// </summary>
        private void AssignLocationGrid(List<string> stockLocationList, bool useDescForHeader)
        {
            if (stockLocationList.Count != 0)
            {
                string columnName = "Location";

                if (useDescForHeader)
                {
                    columnName = "Description";
                }

                foreach (DataRow row in myStockLocation.Rows)
                {
                    if (!(stockLocationList.Contains(row[columnName].ToString())))
                    {
                        row["Tick"] = 'F';
                    }
                    else
                    {
                        row["Tick"] = 'T';
                    }
                }
            }

            // Commits the tick edits as the table's baseline row state.
            myStockLocation.AcceptChanges();
            gCtlStockLocation.EndUpdate();
        }

        /// <summary>
        /// Overwrites every row's Tick with the box's state, so unticking "all" clears the whole
        /// selection.
        /// </summary>
        private void chkedtAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow row in myStockLocation.Rows)
            {
                row["Tick"] = Convert.BooleanToText(chkedtAll.Checked);
            }
        }

        /// <summary>
        /// Setting DialogResult to None keeps the dialog open even though the button's own
        /// DialogResult is OK. Item status is checked before locations, so only the first failing
        /// rule is reported.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (chkedtActiveItem.Checked == false && chkedtInactiveItem.Checked == false)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockBalanceByLocationStringId.ErrorMessage_ChooseItemActive));
                chkedtActiveItem.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (myStockLocation.Select("Tick='T'").Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(StockBalanceByLocationStringId.ErrorMessage_ChooseStockLocation));
                this.gCtlStockLocation.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// When a tick is cleared, the "all" box is unticked with its handler detached, so the
        /// other rows keep their ticks. When a tick is set, the row being ticked is not yet counted
        /// among the 'T' rows, hence the +1: with 5 rows and 4 already 'T', the new tick completes
        /// the set.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckEdit)sender).Checked == false)
            {
                chkedtAll.CheckedChanged -= chkedtAll_CheckedChanged;
                chkedtAll.Checked = false;
                chkedtAll.CheckedChanged += chkedtAll_CheckedChanged;
            }
            else
            {
                if (myStockLocation.Rows.Count == myStockLocation.Select("Tick='T'").Length + 1)
                {
                    chkedtAll.Checked = true;
                }
                else
                {
                    chkedtAll.Checked = false;
                }
            }
        }

        /// <summary>
        /// Negative handles, which do not refer to data rows, keep the default style. Rows 0–49 get
        /// the first colour, rows 50–99 the second, and so on; row 75 gives 75/50=1, which is odd,
        /// so it gets the second colour.
        /// </summary>
        private void gvLocation_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                if (e.RowHandle == 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 255, 192);
                }
                else if (e.RowHandle / _COUNT % 2 == 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 255, 192);
                }
                else
                {
                    e.Appearance.BackColor = Color.FromArgb(254, 232, 225);
                }
            }
        }

        #endregion

        /// <summary>
        /// Criteria is updated the moment the box is ticked, not when OK is pressed; unticking
        /// leaves it to whichever box becomes checked.
        /// </summary>
        private void chkedtDoNotShowZeroBalanceQty_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtDoNotShowZeroBalanceQty.Checked)
                this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroTotalQty;
        }

        private void chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
                this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroTotalQtyCost;
        }

        /// <summary>
        /// The include-no-transaction box is usable only while show-all is checked, and unticking
        /// show-all clears it. When show-all is ticked with the include box clear, the option
        /// becomes ShowAllRecords; if the include box is already checked, the option stays
        /// IncludeNonTransactionItem.
        /// </summary>
        private void chkedtShowAllRecords_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowAllRecords.Checked)
                chkIncludeNoTransactionItem.Checked = false;
            else if (chkIncludeNoTransactionItem.Checked == false)
                this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;
            
            chkIncludeNoTransactionItem.Enabled = chkedtShowAllRecords.Checked;

        }

        /// <summary>
        /// Ticking forces show-all on, and that box's handler then leaves the option alone because
        /// the include box is already checked. Unticking does not change Criteria here.
        /// </summary>
        private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIncludeNoTransactionItem.Checked)
            {
                this.myStockBalanceHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.IncludeNonTransactionItem;
                chkedtShowAllRecords.Checked = true;
            }
        }
    }
}
