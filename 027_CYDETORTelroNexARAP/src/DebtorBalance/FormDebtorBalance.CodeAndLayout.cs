/*
 * Runs a debtor balance inquiry window. The user sets dates, debtor filters and report options in
 * either a basic or an advanced criteria panel. An inquiry writes those choices into the
 * DebtorBalanceHelper criteria, has the helper fill its balance table, and binds that table to a
 * three-level grid of summary, balance and detail views. The two panels hold twin editors, so the
 * active panel's values are copied across before criteria are saved. Print, preview and report
 * design reuse the same criteria and run an inquiry first when nothing is bound. Access rights
 * gate drill-down, printing, previewing and report design, and the multi-currency module switch
 * decides which currency controls and columns appear.
 */
#region Using
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
#endregion

namespace CYDETOR.TelroNex.ARAP.DebtorBalance {
    /// <summary>
    /// The attribute marks the form to run as a single instance on its own thread. The form owns
    /// one DebtorBalanceHelper, whose Criteria object holds every setting. The helper outlives each
    /// inquiry, and the form saves its settings when it closes.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormDebtorBalance : XtraForm {
        /// <summary>
        /// Database context passed to every helper, selector and settings lookup; it is set once in
        /// the constructor and not replaced.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Holds the criteria and the result table. Nearly every handler reads or writes
        /// myHelper.Criteria, and it is set to null only after closing.
        /// </summary>
        private DebtorBalanceHelper myHelper = null;
        /// <summary>
        /// Tracks which mouse button went down on the grid views, so the double-click drill-down
        /// reacts only to a left-button double click.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// User rights for this database. It gates printing, previewing, drill-down and report
        /// design, and supplies the login id written to the activity log.
        /// </summary>
        private UserAuthentication myUserAuthentication;
        public FormDebtorBalance(DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();

            // The group-by lists are filled from the enum's localized names with VariableGroup
            // taken out, so that entry cannot be picked in either panel.
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
            cbGroupBy.Properties.Items.Remove(Localizer.GetString(DebtorGroupByOption2.VariableGroup));
            cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
            cbGroupBy2.Properties.Items.Remove(Localizer.GetString(DebtorGroupByOption2.VariableGroup));
            // The combo lists must be filled before InitializeSettings sets SelectedIndex from the
            // saved criteria, or those indices would point past an empty list.
            cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // The helper must exist before InitializeUserControls and InitializeSettings, because
            // both read myHelper.Criteria.
            myHelper = DebtorBalanceHelper.Create(myDBSetting);

            sbtnPreview.ReportType = "Debtor Balance";
            sbtnPreview.SetDBSetting(myDBSetting);

            sbtnPrint.ReportType = "Debtor Balance";
            sbtnPrint.SetDBSetting(myDBSetting);

            // The default range runs from day 1 of the current month to today. For example, on day
            // 17 it covers days 1 to 17, and the basic and advanced editors start the same.
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo2.DateTime = DateTime.Now.Date;
            dateEditTo.DateTime = DateTime.Now.Date;

            // Design Report stays disabled until the first inquiry succeeds and binds data.
            barBtnDesignReport.Enabled = false;

            // The order matters. Selectors and panels are set up from criteria first, then the
            // check boxes and combos, then EnablingOthersGroup syncs the sub-company box and the
            // local-currency control with the loaded values.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            EnablingOthersGroup();
            FormatSummaryFooter();
            // Each grid view gets its own layout customizer under this form's name. The objects
            // are not kept in fields.
            new CustomizeGridLayout(myDBSetting, this.Name, gvSummary);
            new CustomizeGridLayout(myDBSetting, this.Name, gvBalance);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvSummary);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvBalance);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);
            // One MouseDownHelper watches all three views. The double-click handlers ask it
            // whether the left button caused the click.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvSummary);
            myMouseDownHelper.Init(gvBalance);
            myMouseDownHelper.Init(gvDetail);
            // A right click selects the row under the mouse, so the popup menu's View Source
            // Document acts on the row that was clicked.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSummary);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvBalance);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);

            this.Icon = Application.Icon;
            XtraEditors.SetValidSqlServerDateRange(Controls);
            // Sets Design Report visibility now and again each time access rights change, through
            // the listener registered on the next line.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Balance_Report.htm");

            // Records the opening of the window in the activity stream with the login user id.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, ARAP.ARAPStringId.OpenedDebtorBalanceWindow.GetString(myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows only the panel that matches the saved AdvancedOptions flag and captions the switch
        /// button with the mode it would switch to. Both debtor selectors share one DebtorFilter
        /// object, so switching modes keeps the same debtor choice.
        /// </summary>
        private void InitializeUserControls() {
            if (!myHelper.Criteria.AdvancedOptions) {
                barbtnSwitchOptions.Caption = ARAP.ARAPStringId.Code_SwitchToAdvancedOptions.GetString();
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            } else {
                barbtnSwitchOptions.Caption = ARAP.ARAPStringId.Code_SwitchToBasicOptions.GetString();
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }
            ucDebtorSelector1.Initialize(myDBSetting, myHelper.Criteria.DebtorFilter, true, false);
            ucDebtorSelector2.Initialize(myDBSetting, myHelper.Criteria.DebtorFilter, true, false);
            ucSalesAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.SalesAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.DebtorTypeFilter);
            ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        /// <summary>
        /// Copies the saved criteria into the check boxes and combos. The three currency check
        /// boxes act as one radio group: DebtorCurrency, LocalCurrencyByCurrencyRateByDoc, and by
        /// default the user-defined rate.
        /// </summary>
        private void InitializeSettings() {
            chkedtZeroBalance.Checked = myHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;
            if (myHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.DebtorCurrency) {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            } else if (myHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByCurrencyRateByDoc) {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;
            } else {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = true;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            // With the multi-currency module off, the debtor currency choice is forced and the
            // currency filter is cleared to FilterType.None, so a filter saved earlier cannot
            // narrow the result.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
                myHelper.Criteria.CurrencyFilter.Type = FilterType.None;
            }
            // Sort, detail sort and group-by are kept as enum values and cast straight to combo
            // indices. Each index must therefore match the enum order, and only the active panel's
            // combos are filled.
            if (myHelper.Criteria.AdvancedOptions) {
                cbSortBy.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                cbGroupBy.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria.Checked = myHelper.Criteria.ShowCriteria;
            } else {
                cbSortBy2.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting2.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                cbGroupBy2.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria2.Checked = myHelper.Criteria.ShowCriteria;
            }
        }

        /// <summary>
        /// Registers amount, rate and date field names with their format kinds, so FormControlUtil
        /// can apply the database's decimal and date settings to the matching columns across the
        /// form's controls.
        /// </summary>
        private void InitializeFormControl() {
            var fcu = new FormControlUtil(myDBSetting, false);
            fcu.AddField("BalanceBF", "Currency");
            fcu.AddField("CurrentBalance", "Currency");
            fcu.AddField("BalanceCF", "Currency");
            fcu.AddField("Amount", "Currency");
            fcu.AddField("LocalBalanceBF", "Currency");
            fcu.AddField("LocalCurrentBalance", "Currency");
            fcu.AddField("LocalBalanceCF", "Currency");
            fcu.AddField("LocalAmount", "Currency");
            fcu.AddField("LocalCurrencyRate", "CurrencyRate");
            fcu.AddField("GainLossAmount", "Currency");
            fcu.AddField("LocalAmountBeforeGL", "Currency");
            fcu.AddField("TotalCurrentBalanceGainLoss", "Currency");
            fcu.AddField("TotalBFGainLoss", "Currency");
            fcu.AddField("DocDate", "Date");
            fcu.AddField("DueDate", "Date");
            fcu.InitControls(this);
        }

        #region Events

        /// <summary>
        /// Shows or hides the criteria panel of the current mode and sets the button text to the
        /// action that would undo it.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e) {
            if (myHelper.Criteria.AdvancedOptions) {
                pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;
                if (pnAdvancedCriteria.Visible)
                    sbtnToggleOptions.Text = ARAP.ARAPStringId.Code_HideOptions.GetString();
                else
                    sbtnToggleOptions.Text = ARAP.ARAPStringId.Code_ShowOptions.GetString();
            } else {
                pnBasicCriteria.Visible = !pnBasicCriteria.Visible;
                if (pnBasicCriteria.Visible)
                    sbtnToggleOptions.Text = ARAP.ARAPStringId.Code_HideOptions.GetString();
                else
                    sbtnToggleOptions.Text = ARAP.ARAPStringId.Code_ShowOptions.GetString();
            }

        }

        /// <summary>
        /// Raised on gvSummary layout changes, so the toggle button's state follows the grid.
        /// </summary>
        private void gvReport_Layout(object sender, EventArgs e) {
            ToggleGridButtons();
        }

        /// <summary>
        /// The toggle is usable only while the summary view shows its group panel and a result is
        /// bound. A null DataSource means no inquiry has succeeded yet.
        /// </summary>
        private void ToggleGridButtons() {
            sbtnToggleOptions.Enabled = gvSummary.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Sub-company is allowed only with group company. Turning group company off also clears
        /// sub-company, so a hidden option cannot stay set. The local-currency rate control shows
        /// only when the user-defined rate option is checked.
        /// </summary>
        private void EnablingOthersGroup() {
            if (chkedtShowGroupCompany.Checked)
                chkedtShowSubCompany.Enabled = true;
            else {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }
            if (chkedtLocalCurrencyByUserDefine.Checked)
                ucLocalCurrency1.Visible = true;
            else
                ucLocalCurrency1.Visible = false;
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e) {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Runs the inquiry. In basic mode the basic dates are first copied into the advanced
        /// editors, so the checks and the helper call read one pair of editors. Each failed check
        /// shows a message, focuses the editor of the active mode and returns before any query.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            if (!myHelper.Criteria.AdvancedOptions) {
                dateEditFrom.EditValue = dateEditFrom2.EditValue;
                dateEditTo.EditValue = dateEditTo2.EditValue;
            }
            if (dateEditFrom.EditValue == null || dateEditFrom.EditValue == DBNull.Value) {
                AppMessage.ShowErrorMessage(this, ARAP.ARAPStringId.ErrorMsg_SetDateRangeFrom.GetString());
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }
            if (dateEditTo.EditValue == null || dateEditTo.EditValue == DBNull.Value) {
                AppMessage.ShowErrorMessage(this, ARAP.ARAPStringId.ErrorMsg_SetDateRangeTo.GetString());
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditTo.Focus();
                else
                    dateEditTo2.Focus();
                return;
            }
            // The range may be a single day, since equal dates pass. Only From later than To is
            // rejected.
            if (dateEditFrom.DateTime > dateEditTo.DateTime) {
                AppMessage.ShowErrorMessage(this, ARAP.ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate.GetString());
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }

            // The finally block always restores the cursor and logs the inquiry with the readable
            // criteria. This includes the early return on a data access error.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Criteria must be saved before Inquire, because the helper builds its query from
                // them.
                SaveCriteria();
                try {
                    // ucLocalCurrency1.dtblCurrency carries the user-defined currency rates. A
                    // DataAccessException is shown to the user and leaves the previous result
                    // bound.
                    myHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime, ucLocalCurrency1.dtblCurrency);
                } catch (DataAccessException I) {
                    AppMessage.ShowErrorMessage(this, I.Message);
                    return;
                }
                gctrReport.DataSource = myHelper.dtblDebtorBalance;

                // The designer's Level1/Level2 nodes are replaced by nodes keyed on relation
                // names. The grid picks the balance view and the detail view by matching these
                // names to relations in the bound data, so the names must match what the helper's
                // table exposes.
                gctrReport.LevelTree.Nodes.Clear();
                gctrReport.LevelTree.Nodes.Add("SummaryBalanceRelation", gvBalance);
                gctrReport.LevelTree.Nodes["SummaryBalanceRelation"].Nodes.Add("BalanceDetailRelation", gvDetail);

                // Sorting is applied again after binding, using the combos of the active mode.
                if (myHelper.Criteria.AdvancedOptions) {
                    SortMaster(cbSortBy);
                    SortDetail(cbDetailSorting);
                } else {
                    SortMaster(cbSortBy2);
                    SortDetail(cbDetailSorting2);
                }

                // A VisibleIndex of -1 hides a column. Each debtor-currency column and its local
                // twin swap places in the same slot. For example, with local currency chosen,
                // LocalBalanceBF takes slot 6 in the summary view and BalanceBF is hidden.
                if (!chkedtDebtorCurrency.Checked) {
                    #region Local Currency
                    colCurrencyCode.VisibleIndex = -1;
                    colLocalCurrencyCode.VisibleIndex = 5;
                    colBalanceBF.VisibleIndex = -1;
                    colLocalBalanceBF.VisibleIndex = 6;
                    colCurrentBalance.VisibleIndex = -1;
                    colLocalCurrentBalance.VisibleIndex = 7;
                    colBalanceCF.VisibleIndex = -1;
                    colLocalBalanceCF.VisibleIndex = 8;
                    colAmount1.VisibleIndex = -1;
                    colLocalAmount1.VisibleIndex = 8;
                    colBalanceCF1.VisibleIndex = -1;
                    colLocalBalanceCF1.VisibleIndex = 9;
                    colAmount2.VisibleIndex = -1;
                    colLocalAmount2.VisibleIndex = 5;
                    #endregion
                } else {
                    #region Debtor Currency
                    colCurrencyCode.VisibleIndex = 5;
                    colLocalCurrencyCode.VisibleIndex = -1; 
                    colBalanceBF.VisibleIndex = 6;
                    colLocalBalanceBF.VisibleIndex = -1;
                    colCurrentBalance.VisibleIndex = 7;
                    colLocalCurrentBalance.VisibleIndex = -1;
                    colBalanceCF.VisibleIndex = 8;
                    colLocalBalanceCF.VisibleIndex = -1;
                    colAmount1.VisibleIndex = 8;
                    colLocalAmount1.VisibleIndex = -1;
                    colBalanceCF1.VisibleIndex = 9;
                    colLocalBalanceCF1.VisibleIndex = -1;
                    colAmount2.VisibleIndex = 5;
                    colLocalAmount2.VisibleIndex = -1;
                    #endregion
                }

                // Only when multi-currency is on does the summary footer follow the currency
                // choice. It shows totals for local amounts and hides them for debtor currency,
                // where each row can be in a different currency. With the module off, the footer
                // stays as set before.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
                    gvSummary.OptionsView.ShowFooter = !chkedtDebtorCurrency.Checked;
                }

                barBtnDesignReport.Enabled = true;

                // Fills the Criteria tab with the readable form of the saved criteria.
                memoEditCriteria.Lines = myHelper.Criteria.ReadableTextArray;
            } finally {
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, ARAP.ARAPStringId.InquiredDebtorBalance.GetString(myUserAuthentication.LoginUserID), myHelper.Criteria.ReadableText);
                Cursor.Current = oldCursor;
            }
            // This runs only after a successful inquiry, because the data error path returns
            // before reaching it.
            sbtnToggleOptions.Enabled = true;
        }

        /// <summary>
        /// Copies every on-screen option into the helper criteria. The three currency boxes map to
        /// one MultiCurrencyMethod, and the user-defined rate option maps to
        /// LocalCurrencyByCurrencyRateAsAt.
        /// </summary>
        private void SaveCriteria() {
            SaveReportCriteria();
            myHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            if (chkedtDebtorCurrency.Checked)
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.DebtorCurrency;
            else if (chkedtLocalCurrencyByDoc.Checked)
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByCurrencyRateByDoc;
            else
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByCurrencyRateAsAt;
            myHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            // Only the date part is stored, so any time of day in the editors is dropped.
            myHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
        }

        /// <summary>
        /// Saves only the report-layout options (sort, detail sort, group-by, show criteria) from
        /// the combos of the active mode. Print, preview and design call this alone, without the
        /// full SaveCriteria.
        /// </summary>
        private void SaveReportCriteria() {
            if (myHelper.Criteria.AdvancedOptions) {
                myHelper.Criteria.SortBy = (DebtorSortByOption2)cbSortBy.SelectedIndex;
                myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting.SelectedIndex;
                myHelper.Criteria.GroupBy = (DebtorGroupByOption2)cbGroupBy.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            } else {
                myHelper.Criteria.SortBy = (DebtorSortByOption2)cbSortBy2.SelectedIndex;
                myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting2.SelectedIndex;
                myHelper.Criteria.GroupBy = (DebtorGroupByOption2)cbGroupBy2.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
            }

        }

        /// <summary>
        /// Puts an ascending sort on exactly one summary column, chosen by index: 0 debtor code, 1
        /// company name, 2 sales agent, 3 area, 4 debtor type. Any other index, such as -1 for no
        /// selection, leaves the current sort orders as they are.
        /// </summary>
        private void SortMaster(ComboBoxEdit cbSort) {
            if (cbSort.SelectedIndex == 0) {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 1) {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 2) {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 3) {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 4) {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Sorts the balance rows by document number at index 0 or by document date at index 1.
        /// Other indices change nothing.
        /// </summary>
        private void SortDetail(ComboBoxEdit cbDetailSort) {
            if (cbDetailSort.SelectedIndex == 0) {
                colDocDate.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            } else if (cbDetailSort.SelectedIndex == 1) {
                colDocDate.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// With nothing bound yet, it runs the inquiry through the button first. If the data source
        /// is still null after that, because validation or the query failed, printing stops.
        /// </summary>
        private void sbtnPrint_Print(object sender, PrintEventArgs e) {
            if (gctrReport.DataSource == null) {
                sbtnInquiry.PerformClick();
                if (gctrReport.DataSource == null) {
                    return;
                }
            }


            // The access check runs only after data exists. A denied user may still have triggered
            // an inquiry.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_BALANCE_PRINT", this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                SaveReportCriteria();
                myHelper.PrintReport(e);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Design Report refreshes the layout options, then opens the helper's report designer with
        /// the wait cursor shown.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                SaveReportCriteria();
                myHelper.DesignReport();
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// The report option dialog edits myHelper.ReportOption directly, and the options are saved
        /// however the dialog closes.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            CommonForms.FormBasicReportOption.ShowReportOption(myHelper.ReportOption);
            myHelper.SaveReportOption();
        }

        /// <summary>
        /// Mirrors the print path: inquire if nothing is bound, stop if it still is not, then check
        /// the preview right.
        /// </summary>
        private void sbtnPreview_Preview(object sender, PrintEventArgs e) {
            if (gctrReport.DataSource == null) {
                sbtnInquiry.PerformClick();
                if (gctrReport.DataSource == null) {
                    return;
                }
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_BALANCE_PREVIEW", this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                SaveReportCriteria();
                myHelper.PreviewReport(e);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys work from any control. Each shortcut fires
        /// only when its button is enabled: F9 inquiry, F8 preview, F7 print, F6 toggle options.
        /// </summary>
        private void FormDebtorBalance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            } else if (e.KeyCode == Keys.F8) {
                if (sbtnPreview.Enabled)
                    sbtnPreview.PerformClick();
            } else if (e.KeyCode == Keys.F7) {
                if (sbtnPrint.Enabled)
                    sbtnPrint.PerformClick();
            } else if (e.KeyCode == Keys.F6) {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// The module listener may fire outside the UI thread. BeginInvoke posts SetModuleFeature
        /// to the form's thread and returns at once.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency controls by the multi-currency switch and resizes the
        /// advanced panel to fit. The height goes from 208 to 232 units when the module is on.
        /// CalcNewX and CalcNewY scale these design sizes.
        /// </summary>
        private void SetModuleFeature() {
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
                pnOtherBottom.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                pnAdvancedCriteria.Size = new Size(this.CalcNewX(736), this.CalcNewY(208));
            } else {
                pnOtherBottom.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                pnAdvancedCriteria.Size = new Size(this.CalcNewX(736), this.CalcNewY(232));
            }
        }

        /// <summary>
        /// Applies the module state once at load, then subscribes so later changes to the module
        /// switch resize the panel again.
        /// </summary>
        private void FormDebtorBalance_Load(object sender, EventArgs e) {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
        }

        /// <summary>
        /// Both sort combos are wired to this handler. It reads the combo of the active mode, not
        /// the sender, so changes on the hidden panel's combo still resort by the active one.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e) {
            if (myHelper.Criteria.AdvancedOptions)
                SortMaster(cbSortBy);
            else
                SortMaster(cbSortBy2);
        }

        private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e) {
            if (myHelper.Criteria.AdvancedOptions)
                SortDetail(cbDetailSorting);
            else
                SortDetail(cbDetailSorting2);
        }

        /// <summary>
        /// Each time the window is activated, the lookup lists of the visible selectors are rebuilt
        /// so that data changed in other windows appears. The currency lookups are refreshed only
        /// when multi-currency is on.
        /// </summary>
        private void FormDebtorBalance_Activated(object sender, EventArgs e) {
            if (myHelper.Criteria.AdvancedOptions) {
                ucDebtorSelector1.RefreshLookupEditBuilder();
                ucAreaSelector1.RefreshLookupEditBuilder();
                ucDebtorTypeSelector1.RefreshLookupEditBuilder();
                ucSalesAgentSelector1.RefreshLookupEditBuilder();
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
                    ucCurrencySelector1.RefreshLookupEditBuilder();
                    ucLocalCurrency1.RefreshUC();
                }
            } else {
                ucDebtorSelector2.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Puts sum totals on the six summary balance columns, using the database's currency
        /// decimals. With 2 decimals the format is {0:n2}, so 1234.5 shows as 1,234.50 under a
        /// culture that uses commas for thousands.
        /// </summary>
        private void FormatSummaryFooter() {
            string format = "{0:n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal + "}";
            colBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colBalanceBF.SummaryItem.DisplayFormat = format;
            colCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colCurrentBalance.SummaryItem.DisplayFormat = format;
            colBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colBalanceCF.SummaryItem.DisplayFormat = format;
            colLocalBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalBalanceBF.SummaryItem.DisplayFormat = format;
            colLocalCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalCurrentBalance.SummaryItem.DisplayFormat = format;
            colLocalBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalBalanceCF.SummaryItem.DisplayFormat = format;
        }

        /// <summary>
        /// Opens the source document of the focused row in whichever view has focus. The row's
        /// DocType is mapped to the code DocumentDispatcher.Open expects; for example, IN becomes
        /// RI, and OR or RCHQ become RP. An unmapped type shows an error and opens nothing. With no
        /// focused data row, nothing happens.
        /// </summary>
        private void GoToDocument() {
            ColumnView activeView = (ColumnView)gctrReport.FocusedView;
            int selHandle = activeView.FocusedRowHandle;
            DataRow row = activeView.GetDataRow(selHandle);
            if (row != null) {
                string docTypeCode = row["DocType"].ToString();
                if (docTypeCode == "IN") docTypeCode = "RI";
                else if (docTypeCode == "OR" || docTypeCode == "RCHQ") docTypeCode = "RP";
                else if (docTypeCode == "CN") docTypeCode = "RC";
                else if (docTypeCode == "DN") docTypeCode = "RD";
                else if (docTypeCode == "CON") docTypeCode = "CT";
                else if (docTypeCode == "RF" || docTypeCode == "RFRQ") docTypeCode = "RF";
                else {
                    AppMessage.ShowErrorMessage(this, "Invalid file type. Not drill down function will available.");
                    return;
                }
                // SourceDocKey is the key of the document to open, not the row's own DocKey.
                long key = CYDETOR.Data.Convert.ToInt64(row["SourceDocKey"]);
                DocumentDispatcher.Open(myDBSetting, docTypeCode, key);
            }
        }

        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            GoToDocument();
        }

        /// <summary>
        /// Drill-down needs a left-button double click on a data row and the SYS_BHV_DRILLDOWN
        /// right. Clicks on headers or empty space are ignored.
        /// </summary>
        private void gvBalance_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            GridHitInfo hi = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hi.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        /// <summary>
        /// View Source Document is enabled only while the view has rows, so the popup item cannot
        /// act on an empty view.
        /// </summary>
        private void gvBalance_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            bool dataRowExist = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = dataRowExist;
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            GridHitInfo hi = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hi.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        /// <summary>
        /// Same rule as for the balance view: the detail view enables the popup item only when it
        /// has rows.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            bool dataRowExist = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = dataRowExist;
        }

        /// <summary>
        /// Decides whether the grid popup opens and what it shows. It opens only with the
        /// drill-down right. A row in the balance or detail view shows View Source Document. A
        /// summary row or other grid area opens the menu with that item hidden. A click on the
        /// column or group panel, or where no hit info is found, cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
            if (e.Menu != popupMenuReport) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }
            GridView gridView = new GridView();
            // The helper finds the view under the mouse and replaces gridView with it. The new
            // GridView made above is only an initial value for the ref argument.
            GridHitInfo hi = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref gridView);
            if (hi == null) {
                e.Cancel = true;
                return;
            }
           
            if (hi.InRow && (gridView != gvSummary)) {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            } else if (!hi.InColumnPanel && !hi.InGroupPanel) {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            } else {
                e.Cancel = true;
                return;
            }
        }

        #endregion

        /// <summary>
        /// Switches between basic and advanced criteria. Dates are copied from the panel in use
        /// into the other one first. Then SaveCriteria runs while AdvancedOptions still names the
        /// old mode, so it reads the panel being left. Only then is the flag flipped and the other
        /// panel's editors and filters filled.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!pnAdvancedCriteria.Visible) {
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
            } else {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
            }


            SaveCriteria();
            // Layout is suspended so the two panels swap visibility and contents without drawing
            // in between.
            this.SuspendLayout();
            if (myHelper.Criteria.AdvancedOptions) {
                barbtnSwitchOptions.Caption = ARAP.ARAPStringId.Code_SwitchToAdvancedOptions.GetString();
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myHelper.Criteria.AdvancedOptions = false;
                ucDebtorSelector2.ApplyFilter(myHelper.Criteria.DebtorFilter);
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                cbGroupBy2.SelectedIndex = cbGroupBy.SelectedIndex;
                cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;
                cbDetailSorting2.SelectedIndex = cbDetailSorting.SelectedIndex;
            } else {
                barbtnSwitchOptions.Caption = ARAP.ARAPStringId.Code_SwitchToBasicOptions.GetString();
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myHelper.Criteria.AdvancedOptions = true;
                // Returning to advanced mode resizes the panel again and shows or hides the
                // currency controls by the module switch.
                SetModuleFeature();
                ucDebtorSelector1.ApplyFilter(myHelper.Criteria.DebtorFilter);
                ucSalesAgentSelector1.ApplyFilter(myHelper.Criteria.SalesAgentFilter);
                ucAreaSelector1.ApplyFilter(myHelper.Criteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myHelper.Criteria.CurrencyFilter);
                ucDebtorTypeSelector1.ApplyFilter(myHelper.Criteria.DebtorTypeFilter);
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                cbGroupBy.SelectedIndex = cbGroupBy2.SelectedIndex;
                cbSortBy.SelectedIndex = cbSortBy2.SelectedIndex;
                cbDetailSorting.SelectedIndex = cbDetailSorting2.SelectedIndex;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Opens the extra options dialog from basic mode. Criteria are saved first so the dialog
        /// starts from the current values. Copies of the four filters are taken before the dialog
        /// is shown. On OK the dialog's choices are copied onto this form's check boxes and the
        /// local-currency control. On cancel the four filters are restored, so a cancelled dialog
        /// leaves them as before.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e) {
            SaveCriteria();
            Filter originalAreaFilter = myHelper.Criteria.AreaFilter.Copy();
            Filter originalCurrencyFilter = myHelper.Criteria.CurrencyFilter.Copy();
            Filter originalDebtorTypeFilter = myHelper.Criteria.DebtorTypeFilter.Copy();
            Filter originalSalesAgentFilter = myHelper.Criteria.SalesAgentFilter.Copy();
            using (FormAdvOptions frmAdvOptions = new FormAdvOptions(myDBSetting, myHelper, ucLocalCurrency1)) {
                if (frmAdvOptions.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    chkedtShowGroupCompany.Checked = frmAdvOptions.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = frmAdvOptions.ShowSubCompany;
                    if (frmAdvOptions.ShowMultiCurrencyMethod == MultiCurrencyMethod.DebtorCurrency) {
                        chkedtDebtorCurrency.Checked = true;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    } else if (frmAdvOptions.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByCurrencyRateByDoc) {
                        chkedtDebtorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = true;
                    } else {
                        chkedtDebtorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = true;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    chkedtZeroBalance.Checked = frmAdvOptions.IncludeZeroBalance;
                    ucLocalCurrency1.ResetDataSource(frmAdvOptions.DialogUC);
                    return;
                } else {
                    myHelper.Criteria.AreaFilter = originalAreaFilter;
                    myHelper.Criteria.CurrencyFilter = originalCurrencyFilter;
                    myHelper.Criteria.DebtorTypeFilter = originalDebtorTypeFilter;
                    myHelper.Criteria.SalesAgentFilter = originalSalesAgentFilter;
                }
            }
        }

        /// <summary>
        /// Shows Design Report only to users with the TOOLS_RPT_SHOW right. It also runs as the
        /// access-right listener, so changes to the right take effect while the window is open.
        /// </summary>
        private void RefreshDesignReport() {
            bool showDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = showDesignReport ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Saves the helper settings on close, which persists the last criteria for the next
        /// opening. Any error is caught so closing still completes, and the helper is then
        /// released.
        /// </summary>
        private void FormDebtorBalance_FormClosed(object sender, FormClosedEventArgs e) {
            if (myHelper != null) {
                try {
                    myHelper.SaveSetting();
                } catch {
                }
                myHelper = null;
            }
        }

        /// <summary>
        /// Scales a design-time width by AutoScaleDimensions relative to 96. For example, with a
        /// width dimension of 120, 736 becomes 120 × 736 / 96 = 920.
        /// </summary>
        int CalcNewX(int x) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width * x / 96));
        }

        /// <summary>
        /// Height counterpart of CalcNewX. With a height dimension of 120, 232 becomes 290 and 208
        /// becomes 260.
        /// </summary>
        int CalcNewY(int y) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96));
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabResult;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        /// <summary>
        /// One grid control hosts gvSummary as the main view, with gvBalance and gvDetail as nested
        /// levels that the inquiry rebinds by relation name.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage tabCriteria;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private System.Windows.Forms.Label label1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        /// <summary>
        /// The user-defined local currency rate control. Its dtblCurrency is passed to the inquiry,
        /// and its readable text goes into the criteria.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        /// <summary>
        /// The advanced-panel dates. The inquiry always reads these, even in basic mode, after
        /// copying the basic dates into them.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting;
        private System.Windows.Forms.Label lblCurrency;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label lblGroupBy;
        /// <summary>
        /// The two criteria panels. Only the one matching Criteria.AdvancedOptions is meant to be
        /// visible, and the toggle button shows or hides it.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label5;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// The basic-panel dates, copied to and from the advanced pair on inquiry and on a mode
        /// switch.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditTo2;
        private DevExpress.XtraEditors.DateEdit dateEditFrom2;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting2;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy2;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        /// <summary>
        /// These three check edits share RadioGroupIndex 0 in the designer, so checking one clears
        /// the others. Together they choose the currency display method.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtDebtorCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefine;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Master view with one row per debtor. The inquiry sorts its columns, and its footer
        /// carries the balance sums.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF;
        /// <summary>
        /// First nested level of the grid, showing outstanding balance documents per debtor. Double
        /// clicks and the popup drill into source documents from here.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colAge;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode;
        /// <summary>
        /// Second nested level, showing rows linked to a balance document under its knock-off
        /// fields. It supports the same drill-down as the balance view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm0;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Design Report item. It is enabled after an inquiry and made visible by the
        /// TOOLS_RPT_SHOW right.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        /// <summary>
        /// Popup item for drill-down. Its visibility is set per right click, and it is enabled by
        /// the focused view having rows.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBFGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalanceGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate2;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossAmount1;

        /// <summary>
        /// Disposes the designer container, which owns the bar manager and popup menu, before the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, the grid views and columns, the menus and the layout, and wires the
        /// event handlers. The Level1/Level2 grid nodes set here are replaced on each inquiry. Both
        /// sort combo pairs share one handler each. KeyPreview lets the form handle the function
        /// keys, and AutoScaleMode Dpi makes AutoScaleDimensions the base for CalcNewX and
        /// CalcNewY.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebtorBalance));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            gvBalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGroupDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            colAge = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colGainLossAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gctrReport = new DevExpress.XtraGrid.GridControl();
            gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm0 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceBFGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrentBalanceGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colKnockOffDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            colKnockOffDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            gbReport = new DevExpress.XtraEditors.GroupControl();
            cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            lblGroupBy = new System.Windows.Forms.Label();
            chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            cbDetailSorting = new DevExpress.XtraEditors.ComboBoxEdit();
            cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            label9 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            gbOther = new DevExpress.XtraEditors.GroupControl();
            pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            chkedtDebtorCurrency = new DevExpress.XtraEditors.CheckEdit();
            chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            chkedtLocalCurrencyByUserDefine = new DevExpress.XtraEditors.CheckEdit();
            ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            gbFilter = new DevExpress.XtraEditors.GroupControl();
            dateEditTo = new DevExpress.XtraEditors.DateEdit();
            label8 = new System.Windows.Forms.Label();
            ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            label1 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            label6 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            label3 = new System.Windows.Forms.Label();
            dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            lblCurrency = new System.Windows.Forms.Label();
            ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            tabResult = new DevExpress.XtraTab.XtraTabPage();
            tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            popupMenuReport = new DevExpress.XtraBars.PopupMenu(components);
            barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            barbtnSwitchOptions = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            panelMiddle = new DevExpress.XtraEditors.PanelControl();
            panelBottom = new DevExpress.XtraEditors.PanelControl();
            sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            cbGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            label10 = new System.Windows.Forms.Label();
            chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            cbDetailSorting2 = new DevExpress.XtraEditors.ComboBoxEdit();
            cbSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            label11 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            label5 = new System.Windows.Forms.Label();
            ucDebtorSelector2 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)gvBalance).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gctrReport).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvSummary).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnAdvancedCriteria).BeginInit();
            pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gbReport).BeginInit();
            gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbGroupBy.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowCriteria.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbDetailSorting.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbSortBy.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbOther).BeginInit();
            gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnOtherBottom).BeginInit();
            pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkedtDebtorCurrency.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtLocalCurrencyByDoc.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtLocalCurrencyByUserDefine.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowGroupCompany.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowSubCompany.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtZeroBalance.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbFilter).BeginInit();
            gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditTo.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            tabResult.SuspendLayout();
            tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)memoEditCriteria.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuReport).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelMiddle).BeginInit();
            panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelBottom).BeginInit();
            panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnBasicCriteria).BeginInit();
            pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbGroupBy2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowCriteria2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbDetailSorting2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbSortBy2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditTo2.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditTo2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom2.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom2.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // gvBalance
            // 
            gvBalance.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvBalance.Appearance.ColumnFilterButton.BackColor");
            gvBalance.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.ColumnFilterButton.BorderColor");
            gvBalance.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.ColumnFilterButton.ForeColor");
            gvBalance.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gvBalance.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gvBalance.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gvBalance.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.BackColor");
            gvBalance.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.BorderColor");
            gvBalance.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.ForeColor");
            gvBalance.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gvBalance.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gvBalance.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gvBalance.Appearance.Empty.BackColor = (Color)resources.GetObject("gvBalance.Appearance.Empty.BackColor");
            gvBalance.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvBalance.Appearance.Empty.BackColor2");
            gvBalance.Appearance.Empty.Options.UseBackColor = true;
            gvBalance.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.EvenRow.BackColor");
            gvBalance.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.EvenRow.BorderColor");
            gvBalance.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.EvenRow.ForeColor");
            gvBalance.Appearance.EvenRow.Options.UseBackColor = true;
            gvBalance.Appearance.EvenRow.Options.UseBorderColor = true;
            gvBalance.Appearance.EvenRow.Options.UseForeColor = true;
            gvBalance.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvBalance.Appearance.FilterCloseButton.BackColor");
            gvBalance.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.FilterCloseButton.BorderColor");
            gvBalance.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.FilterCloseButton.ForeColor");
            gvBalance.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gvBalance.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gvBalance.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gvBalance.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvBalance.Appearance.FilterPanel.BackColor");
            gvBalance.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvBalance.Appearance.FilterPanel.BackColor2");
            gvBalance.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.FilterPanel.ForeColor");
            gvBalance.Appearance.FilterPanel.Options.UseBackColor = true;
            gvBalance.Appearance.FilterPanel.Options.UseForeColor = true;
            gvBalance.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvBalance.Appearance.FixedLine.BackColor");
            gvBalance.Appearance.FixedLine.Options.UseBackColor = true;
            gvBalance.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvBalance.Appearance.FocusedCell.BackColor");
            gvBalance.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.FocusedCell.ForeColor");
            gvBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            gvBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            gvBalance.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.FocusedRow.BackColor");
            gvBalance.Appearance.FocusedRow.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.FocusedRow.BorderColor");
            gvBalance.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.FocusedRow.ForeColor");
            gvBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            gvBalance.Appearance.FocusedRow.Options.UseBorderColor = true;
            gvBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            gvBalance.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvBalance.Appearance.FooterPanel.BackColor");
            gvBalance.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.FooterPanel.BorderColor");
            gvBalance.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.FooterPanel.ForeColor");
            gvBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            gvBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            gvBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            gvBalance.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvBalance.Appearance.GroupButton.BackColor");
            gvBalance.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.GroupButton.BorderColor");
            gvBalance.Appearance.GroupButton.Options.UseBackColor = true;
            gvBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            gvBalance.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvBalance.Appearance.GroupFooter.BackColor");
            gvBalance.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.GroupFooter.BorderColor");
            gvBalance.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.GroupFooter.ForeColor");
            gvBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            gvBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            gvBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            gvBalance.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvBalance.Appearance.GroupPanel.BackColor");
            gvBalance.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvBalance.Appearance.GroupPanel.BackColor2");
            gvBalance.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.GroupPanel.ForeColor");
            gvBalance.Appearance.GroupPanel.Options.UseBackColor = true;
            gvBalance.Appearance.GroupPanel.Options.UseForeColor = true;
            gvBalance.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.GroupRow.BackColor");
            gvBalance.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.GroupRow.BorderColor");
            gvBalance.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.GroupRow.ForeColor");
            gvBalance.Appearance.GroupRow.Options.UseBackColor = true;
            gvBalance.Appearance.GroupRow.Options.UseBorderColor = true;
            gvBalance.Appearance.GroupRow.Options.UseForeColor = true;
            gvBalance.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvBalance.Appearance.HeaderPanel.BackColor");
            gvBalance.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.HeaderPanel.BorderColor");
            gvBalance.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.HeaderPanel.ForeColor");
            gvBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            gvBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gvBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            gvBalance.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.HideSelectionRow.BackColor");
            gvBalance.Appearance.HideSelectionRow.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.HideSelectionRow.BorderColor");
            gvBalance.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.HideSelectionRow.ForeColor");
            gvBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvBalance.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            gvBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvBalance.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvBalance.Appearance.HorzLine.BackColor");
            gvBalance.Appearance.HorzLine.Options.UseBackColor = true;
            gvBalance.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.OddRow.BackColor");
            gvBalance.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.OddRow.BorderColor");
            gvBalance.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.OddRow.ForeColor");
            gvBalance.Appearance.OddRow.Options.UseBackColor = true;
            gvBalance.Appearance.OddRow.Options.UseBorderColor = true;
            gvBalance.Appearance.OddRow.Options.UseForeColor = true;
            gvBalance.Appearance.Preview.BackColor = (Color)resources.GetObject("gvBalance.Appearance.Preview.BackColor");
            gvBalance.Appearance.Preview.Font = (Font)resources.GetObject("gvBalance.Appearance.Preview.Font");
            gvBalance.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.Preview.ForeColor");
            gvBalance.Appearance.Preview.Options.UseBackColor = true;
            gvBalance.Appearance.Preview.Options.UseFont = true;
            gvBalance.Appearance.Preview.Options.UseForeColor = true;
            gvBalance.Appearance.Row.BackColor = (Color)resources.GetObject("gvBalance.Appearance.Row.BackColor");
            gvBalance.Appearance.Row.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.Row.ForeColor");
            gvBalance.Appearance.Row.Options.UseBackColor = true;
            gvBalance.Appearance.Row.Options.UseForeColor = true;
            gvBalance.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvBalance.Appearance.RowSeparator.BackColor");
            gvBalance.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvBalance.Appearance.RowSeparator.BackColor2");
            gvBalance.Appearance.RowSeparator.Options.UseBackColor = true;
            gvBalance.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.SelectedRow.BackColor");
            gvBalance.Appearance.SelectedRow.BorderColor = (Color)resources.GetObject("gvBalance.Appearance.SelectedRow.BorderColor");
            gvBalance.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvBalance.Appearance.SelectedRow.ForeColor");
            gvBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            gvBalance.Appearance.SelectedRow.Options.UseBorderColor = true;
            gvBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            gvBalance.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvBalance.Appearance.TopNewRow.BackColor");
            gvBalance.Appearance.TopNewRow.Options.UseBackColor = true;
            gvBalance.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvBalance.Appearance.VertLine.BackColor");
            gvBalance.Appearance.VertLine.Options.UseBackColor = true;
            gvBalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colGroupDebtorCode, colDocKey, colDebtorCode1, colDocNo, colDescription, colDocDate, colDisplayTerm, colSalesAgent1, colDueDate,
                colDocType, colAge, colLocalCurrencyRate1, colAmount1, colLocalAmount1, colBalanceCF1, colLocalBalanceCF1, colGainLossAmount1});
            gvBalance.GridControl = gctrReport;
            gvBalance.Name = "gvBalance";
            gvBalance.OptionsBehavior.Editable = false;
            gvBalance.OptionsDetail.AllowZoomDetail = false;
            gvBalance.OptionsDetail.ShowDetailTabs = false;
            gvBalance.OptionsPrint.ExpandAllDetails = true;
            gvBalance.OptionsPrint.PrintDetails = true;
            gvBalance.OptionsView.EnableAppearanceEvenRow = true;
            gvBalance.OptionsView.EnableAppearanceOddRow = true;
            gvBalance.OptionsView.ShowGroupPanel = false;
            gvBalance.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvBalance_FocusedRowChanged);
            gvBalance.DoubleClick += new System.EventHandler(gvBalance_DoubleClick);
            // 
            // gvBalance columns
            // 
            resources.ApplyResources(colGroupDebtorCode, "colGroupDebtorCode");
            colGroupDebtorCode.FieldName = "GroupDebtorCode";
            colGroupDebtorCode.Name = "colGroupDebtorCode";
            resources.ApplyResources(colDocKey, "colDocKey");
            colDocKey.FieldName = "DocKey";
            colDocKey.Name = "colDocKey";
            resources.ApplyResources(colDebtorCode1, "colDebtorCode1");
            colDebtorCode1.FieldName = "DebtorCode";
            colDebtorCode1.Name = "colDebtorCode1";
            resources.ApplyResources(colDocNo, "colDocNo");
            colDocNo.FieldName = "DocNo";
            colDocNo.Name = "colDocNo";
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            resources.ApplyResources(colDocDate, "colDocDate");
            colDocDate.FieldName = "DocDate";
            colDocDate.Name = "colDocDate";
            resources.ApplyResources(colDisplayTerm, "colDisplayTerm");
            colDisplayTerm.FieldName = "DisplayTerm";
            colDisplayTerm.Name = "colDisplayTerm";
            resources.ApplyResources(colSalesAgent1, "colSalesAgent1");
            colSalesAgent1.FieldName = "SalesAgent";
            colSalesAgent1.Name = "colSalesAgent1";
            resources.ApplyResources(colDueDate, "colDueDate");
            colDueDate.FieldName = "DueDate";
            colDueDate.Name = "colDueDate";
            resources.ApplyResources(colDocType, "colDocType");
            colDocType.FieldName = "DocType";
            colDocType.Name = "colDocType";
            resources.ApplyResources(colAge, "colAge");
            colAge.FieldName = "Age";
            colAge.Name = "colAge";
            resources.ApplyResources(colLocalCurrencyRate1, "colLocalCurrencyRate1");
            colLocalCurrencyRate1.FieldName = "LocalCurrencyRate";
            colLocalCurrencyRate1.Name = "colLocalCurrencyRate1";
            resources.ApplyResources(colAmount1, "colAmount1");
            colAmount1.FieldName = "Amount";
            colAmount1.Name = "colAmount1";
            resources.ApplyResources(colLocalAmount1, "colLocalAmount1");
            colLocalAmount1.FieldName = "LocalAmount";
            colLocalAmount1.Name = "colLocalAmount1";
            resources.ApplyResources(colBalanceCF1, "colBalanceCF1");
            colBalanceCF1.FieldName = "BalanceCF";
            colBalanceCF1.Name = "colBalanceCF1";
            resources.ApplyResources(colLocalBalanceCF1, "colLocalBalanceCF1");
            colLocalBalanceCF1.FieldName = "LocalBalanceCF";
            colLocalBalanceCF1.Name = "colLocalBalanceCF1";
            resources.ApplyResources(colGainLossAmount1, "colGainLossAmount1");
            colGainLossAmount1.FieldName = "GainLossAmount";
            colGainLossAmount1.Name = "colGainLossAmount1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(gctrReport, "gctrReport");
            gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = gvBalance;
            gridLevelNode2.LevelTemplate = gvDetail;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode2 });
            gridLevelNode1.RelationName = "Level1";
            gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode1 });
            gctrReport.MainView = gvSummary;
            gctrReport.Name = "gctrReport";
            gctrReport.UseEmbeddedNavigator = true;
            gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvSummary, gvDetail, gridView1, gvBalance });
            // 
            // gvSummary
            // 
            gvSummary.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvSummary.Appearance.ColumnFilterButton.BackColor");
            gvSummary.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.ColumnFilterButton.BorderColor");
            gvSummary.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.ColumnFilterButton.ForeColor");
            gvSummary.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gvSummary.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gvSummary.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gvSummary.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.BackColor");
            gvSummary.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.BorderColor");
            gvSummary.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.ForeColor");
            gvSummary.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gvSummary.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gvSummary.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gvSummary.Appearance.Empty.BackColor = (Color)resources.GetObject("gvSummary.Appearance.Empty.BackColor");
            gvSummary.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvSummary.Appearance.Empty.BackColor2");
            gvSummary.Appearance.Empty.Options.UseBackColor = true;
            gvSummary.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.EvenRow.BackColor");
            gvSummary.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.EvenRow.BorderColor");
            gvSummary.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.EvenRow.ForeColor");
            gvSummary.Appearance.EvenRow.Options.UseBackColor = true;
            gvSummary.Appearance.EvenRow.Options.UseBorderColor = true;
            gvSummary.Appearance.EvenRow.Options.UseForeColor = true;
            gvSummary.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvSummary.Appearance.FilterCloseButton.BackColor");
            gvSummary.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.FilterCloseButton.BorderColor");
            gvSummary.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.FilterCloseButton.ForeColor");
            gvSummary.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gvSummary.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gvSummary.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gvSummary.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvSummary.Appearance.FilterPanel.BackColor");
            gvSummary.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvSummary.Appearance.FilterPanel.BackColor2");
            gvSummary.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.FilterPanel.ForeColor");
            gvSummary.Appearance.FilterPanel.Options.UseBackColor = true;
            gvSummary.Appearance.FilterPanel.Options.UseForeColor = true;
            gvSummary.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvSummary.Appearance.FixedLine.BackColor");
            gvSummary.Appearance.FixedLine.Options.UseBackColor = true;
            gvSummary.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvSummary.Appearance.FocusedCell.BackColor");
            gvSummary.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.FocusedCell.ForeColor");
            gvSummary.Appearance.FocusedCell.Options.UseBackColor = true;
            gvSummary.Appearance.FocusedCell.Options.UseForeColor = true;
            gvSummary.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.FocusedRow.BackColor");
            gvSummary.Appearance.FocusedRow.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.FocusedRow.BorderColor");
            gvSummary.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.FocusedRow.ForeColor");
            gvSummary.Appearance.FocusedRow.Options.UseBackColor = true;
            gvSummary.Appearance.FocusedRow.Options.UseBorderColor = true;
            gvSummary.Appearance.FocusedRow.Options.UseForeColor = true;
            gvSummary.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvSummary.Appearance.FooterPanel.BackColor");
            gvSummary.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.FooterPanel.BorderColor");
            gvSummary.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.FooterPanel.ForeColor");
            gvSummary.Appearance.FooterPanel.Options.UseBackColor = true;
            gvSummary.Appearance.FooterPanel.Options.UseBorderColor = true;
            gvSummary.Appearance.FooterPanel.Options.UseForeColor = true;
            gvSummary.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvSummary.Appearance.GroupButton.BackColor");
            gvSummary.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.GroupButton.BorderColor");
            gvSummary.Appearance.GroupButton.Options.UseBackColor = true;
            gvSummary.Appearance.GroupButton.Options.UseBorderColor = true;
            gvSummary.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvSummary.Appearance.GroupFooter.BackColor");
            gvSummary.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.GroupFooter.BorderColor");
            gvSummary.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.GroupFooter.ForeColor");
            gvSummary.Appearance.GroupFooter.Options.UseBackColor = true;
            gvSummary.Appearance.GroupFooter.Options.UseBorderColor = true;
            gvSummary.Appearance.GroupFooter.Options.UseForeColor = true;
            gvSummary.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvSummary.Appearance.GroupPanel.BackColor");
            gvSummary.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvSummary.Appearance.GroupPanel.BackColor2");
            gvSummary.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.GroupPanel.ForeColor");
            gvSummary.Appearance.GroupPanel.Options.UseBackColor = true;
            gvSummary.Appearance.GroupPanel.Options.UseForeColor = true;
            gvSummary.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.GroupRow.BackColor");
            gvSummary.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.GroupRow.BorderColor");
            gvSummary.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.GroupRow.ForeColor");
            gvSummary.Appearance.GroupRow.Options.UseBackColor = true;
            gvSummary.Appearance.GroupRow.Options.UseBorderColor = true;
            gvSummary.Appearance.GroupRow.Options.UseForeColor = true;
            gvSummary.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvSummary.Appearance.HeaderPanel.BackColor");
            gvSummary.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.HeaderPanel.BorderColor");
            gvSummary.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.HeaderPanel.ForeColor");
            gvSummary.Appearance.HeaderPanel.Options.UseBackColor = true;
            gvSummary.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gvSummary.Appearance.HeaderPanel.Options.UseForeColor = true;
            gvSummary.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.HideSelectionRow.BackColor");
            gvSummary.Appearance.HideSelectionRow.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.HideSelectionRow.BorderColor");
            gvSummary.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.HideSelectionRow.ForeColor");
            gvSummary.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvSummary.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            gvSummary.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvSummary.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvSummary.Appearance.HorzLine.BackColor");
            gvSummary.Appearance.HorzLine.Options.UseBackColor = true;
            gvSummary.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.OddRow.BackColor");
            gvSummary.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvSummary.Appearance.OddRow.BorderColor");
            gvSummary.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.OddRow.ForeColor");
            gvSummary.Appearance.OddRow.Options.UseBackColor = true;
            gvSummary.Appearance.OddRow.Options.UseBorderColor = true;
            gvSummary.Appearance.OddRow.Options.UseForeColor = true;
            gvSummary.Appearance.Preview.Font = (Font)resources.GetObject("gvSummary.Appearance.Preview.Font");
            gvSummary.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.Preview.ForeColor");
            gvSummary.Appearance.Preview.Options.UseFont = true;
            gvSummary.Appearance.Preview.Options.UseForeColor = true;
            gvSummary.Appearance.Row.BackColor = (Color)resources.GetObject("gvSummary.Appearance.Row.BackColor");
            gvSummary.Appearance.Row.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.Row.ForeColor");
            gvSummary.Appearance.Row.Options.UseBackColor = true;
            gvSummary.Appearance.Row.Options.UseForeColor = true;
            gvSummary.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvSummary.Appearance.RowSeparator.BackColor");
            gvSummary.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvSummary.Appearance.RowSeparator.BackColor2");
            gvSummary.Appearance.RowSeparator.Options.UseBackColor = true;
            gvSummary.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.SelectedRow.BackColor");
            gvSummary.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvSummary.Appearance.SelectedRow.ForeColor");
            gvSummary.Appearance.SelectedRow.Options.UseBackColor = true;
            gvSummary.Appearance.SelectedRow.Options.UseForeColor = true;
            gvSummary.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvSummary.Appearance.TopNewRow.BackColor");
            gvSummary.Appearance.TopNewRow.Options.UseBackColor = true;
            gvSummary.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvSummary.Appearance.VertLine.BackColor");
            gvSummary.Appearance.VertLine.Options.UseBackColor = true;
            gvSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colDebtorCode, colCompanyName, colDebtorAgent, colDebtorType, colPhone1, colDesc2, colRegisterNo, colNatureOfBusiness, colWebURL,
                colEmailAddress, colAreaCode, colDisplayTerm0, colCreditLimit, colOverdueLimit, colCurrencyCode, colLocalCurrencyCode, colCurrencySymbol,
                colLocalCurrencySymbol, colIsGroupCompany, colLocalCurrencyRate, colBalanceBFGainLoss, colBalanceBF, colLocalBalanceBF, colCurrentBalance,
                colLocalCurrentBalance, colBalanceCF, colLocalBalanceCF, colCurrentBalanceGainLoss, colAttention});
            gvSummary.GridControl = gctrReport;
            gvSummary.Name = "gvSummary";
            gvSummary.OptionsBehavior.AllowIncrementalSearch = true;
            gvSummary.OptionsBehavior.Editable = false;
            gvSummary.OptionsDetail.AllowZoomDetail = false;
            gvSummary.OptionsDetail.ShowDetailTabs = false;
            gvSummary.OptionsPrint.ExpandAllDetails = true;
            gvSummary.OptionsPrint.PrintDetails = true;
            gvSummary.OptionsView.EnableAppearanceEvenRow = true;
            gvSummary.OptionsView.EnableAppearanceOddRow = true;
            gvSummary.OptionsView.ShowFooter = true;
            gvSummary.Layout += new System.EventHandler(gvReport_Layout);
            // 
            // gvSummary columns
            // 
            resources.ApplyResources(colDebtorCode, "colDebtorCode");
            colDebtorCode.FieldName = "DebtorCode";
            colDebtorCode.Name = "colDebtorCode";
            resources.ApplyResources(colCompanyName, "colCompanyName");
            colCompanyName.FieldName = "CompanyName";
            colCompanyName.Name = "colCompanyName";
            resources.ApplyResources(colDebtorAgent, "colDebtorAgent");
            colDebtorAgent.FieldName = "SalesAgent";
            colDebtorAgent.Name = "colDebtorAgent";
            resources.ApplyResources(colDebtorType, "colDebtorType");
            colDebtorType.FieldName = "DebtorType";
            colDebtorType.Name = "colDebtorType";
            resources.ApplyResources(colPhone1, "colPhone1");
            colPhone1.FieldName = "Phone1";
            colPhone1.Name = "colPhone1";
            resources.ApplyResources(colDesc2, "colDesc2");
            colDesc2.FieldName = "Desc2";
            colDesc2.Name = "colDesc2";
            resources.ApplyResources(colRegisterNo, "colRegisterNo");
            colRegisterNo.FieldName = "RegisterNo";
            colRegisterNo.Name = "colRegisterNo";
            resources.ApplyResources(colNatureOfBusiness, "colNatureOfBusiness");
            colNatureOfBusiness.FieldName = "NatureOfBusiness";
            colNatureOfBusiness.Name = "colNatureOfBusiness";
            resources.ApplyResources(colWebURL, "colWebURL");
            colWebURL.FieldName = "WebURL";
            colWebURL.Name = "colWebURL";
            resources.ApplyResources(colEmailAddress, "colEmailAddress");
            colEmailAddress.FieldName = "EmailAddress";
            colEmailAddress.Name = "colEmailAddress";
            resources.ApplyResources(colAreaCode, "colAreaCode");
            colAreaCode.FieldName = "AreaCode";
            colAreaCode.Name = "colAreaCode";
            resources.ApplyResources(colDisplayTerm0, "colDisplayTerm0");
            colDisplayTerm0.FieldName = "DisplayTerm";
            colDisplayTerm0.Name = "colDisplayTerm0";
            resources.ApplyResources(colCreditLimit, "colCreditLimit");
            colCreditLimit.FieldName = "CreditLimit";
            colCreditLimit.Name = "colCreditLimit";
            resources.ApplyResources(colOverdueLimit, "colOverdueLimit");
            colOverdueLimit.FieldName = "OverdueLimit";
            colOverdueLimit.Name = "colOverdueLimit";
            resources.ApplyResources(colCurrencyCode, "colCurrencyCode");
            colCurrencyCode.FieldName = "CurrencyCode";
            colCurrencyCode.Name = "colCurrencyCode";
            resources.ApplyResources(colLocalCurrencyCode, "colLocalCurrencyCode");
            colLocalCurrencyCode.FieldName = "LocalCurrencyCode";
            colLocalCurrencyCode.Name = "colLocalCurrencyCode";
            resources.ApplyResources(colCurrencySymbol, "colCurrencySymbol");
            colCurrencySymbol.FieldName = "CurrencySymbol";
            colCurrencySymbol.Name = "colCurrencySymbol";
            resources.ApplyResources(colLocalCurrencySymbol, "colLocalCurrencySymbol");
            colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            resources.ApplyResources(colIsGroupCompany, "colIsGroupCompany");
            colIsGroupCompany.FieldName = "IsGroupCompany";
            colIsGroupCompany.Name = "colIsGroupCompany";
            resources.ApplyResources(colLocalCurrencyRate, "colLocalCurrencyRate");
            colLocalCurrencyRate.FieldName = "LocalCurrencyRate";
            colLocalCurrencyRate.Name = "colLocalCurrencyRate";
            resources.ApplyResources(colBalanceBFGainLoss, "colBalanceBFGainLoss");
            colBalanceBFGainLoss.FieldName = "TotalBFGainLoss";
            colBalanceBFGainLoss.Name = "colBalanceBFGainLoss";
            resources.ApplyResources(colBalanceBF, "colBalanceBF");
            colBalanceBF.FieldName = "BalanceBF";
            colBalanceBF.Name = "colBalanceBF";
            resources.ApplyResources(colLocalBalanceBF, "colLocalBalanceBF");
            colLocalBalanceBF.FieldName = "LocalBalanceBF";
            colLocalBalanceBF.Name = "colLocalBalanceBF";
            resources.ApplyResources(colCurrentBalance, "colCurrentBalance");
            colCurrentBalance.FieldName = "CurrentBalance";
            colCurrentBalance.Name = "colCurrentBalance";
            resources.ApplyResources(colLocalCurrentBalance, "colLocalCurrentBalance");
            colLocalCurrentBalance.FieldName = "LocalCurrentBalance";
            colLocalCurrentBalance.Name = "colLocalCurrentBalance";
            resources.ApplyResources(colBalanceCF, "colBalanceCF");
            colBalanceCF.FieldName = "BalanceCF";
            colBalanceCF.Name = "colBalanceCF";
            resources.ApplyResources(colLocalBalanceCF, "colLocalBalanceCF");
            colLocalBalanceCF.FieldName = "LocalBalanceCF";
            colLocalBalanceCF.Name = "colLocalBalanceCF";
            resources.ApplyResources(colCurrentBalanceGainLoss, "colCurrentBalanceGainLoss");
            colCurrentBalanceGainLoss.FieldName = "TotalCurrentBalanceGainLoss";
            colCurrentBalanceGainLoss.Name = "colCurrentBalanceGainLoss";
            resources.ApplyResources(colAttention, "colAttention");
            colAttention.FieldName = "Attention";
            colAttention.Name = "colAttention";
            // 
            // gvDetail
            // 
            gvDetail.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor");
            gvDetail.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor");
            gvDetail.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor");
            gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gvDetail.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor");
            gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor");
            gvDetail.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.ForeColor");
            gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gvDetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gvDetail.Appearance.Empty.BackColor = (Color)resources.GetObject("gvDetail.Appearance.Empty.BackColor");
            gvDetail.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.Empty.BackColor2");
            gvDetail.Appearance.Empty.Options.UseBackColor = true;
            gvDetail.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.EvenRow.BackColor");
            gvDetail.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.EvenRow.BorderColor");
            gvDetail.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.EvenRow.ForeColor");
            gvDetail.Appearance.EvenRow.Options.UseBackColor = true;
            gvDetail.Appearance.EvenRow.Options.UseBorderColor = true;
            gvDetail.Appearance.EvenRow.Options.UseForeColor = true;
            gvDetail.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor");
            gvDetail.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor");
            gvDetail.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor");
            gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gvDetail.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor");
            gvDetail.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2");
            gvDetail.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor");
            gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            gvDetail.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FixedLine.BackColor");
            gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
            gvDetail.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor");
            gvDetail.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor");
            gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            gvDetail.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor");
            gvDetail.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor");
            gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            gvDetail.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor");
            gvDetail.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor");
            gvDetail.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor");
            gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            gvDetail.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupButton.BackColor");
            gvDetail.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor");
            gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
            gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            gvDetail.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor");
            gvDetail.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor");
            gvDetail.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor");
            gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            gvDetail.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor");
            gvDetail.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2");
            gvDetail.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor");
            gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            gvDetail.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupRow.BackColor");
            gvDetail.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.GroupRow.BorderColor");
            gvDetail.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor");
            gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
            gvDetail.Appearance.GroupRow.Options.UseBorderColor = true;
            gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
            gvDetail.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor");
            gvDetail.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor");
            gvDetail.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor");
            gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            gvDetail.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor");
            gvDetail.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor");
            gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvDetail.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvDetail.Appearance.HorzLine.BackColor");
            gvDetail.Appearance.HorzLine.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.HorzLine.BorderColor");
            gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
            gvDetail.Appearance.HorzLine.Options.UseBorderColor = true;
            gvDetail.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.OddRow.BackColor");
            gvDetail.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.OddRow.BorderColor");
            gvDetail.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.OddRow.ForeColor");
            gvDetail.Appearance.OddRow.Options.UseBackColor = true;
            gvDetail.Appearance.OddRow.Options.UseBorderColor = true;
            gvDetail.Appearance.OddRow.Options.UseForeColor = true;
            gvDetail.Appearance.Preview.BackColor = (Color)resources.GetObject("gvDetail.Appearance.Preview.BackColor");
            gvDetail.Appearance.Preview.Font = (Font)resources.GetObject("gvDetail.Appearance.Preview.Font");
            gvDetail.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.Preview.ForeColor");
            gvDetail.Appearance.Preview.Options.UseBackColor = true;
            gvDetail.Appearance.Preview.Options.UseFont = true;
            gvDetail.Appearance.Preview.Options.UseForeColor = true;
            gvDetail.Appearance.Row.BackColor = (Color)resources.GetObject("gvDetail.Appearance.Row.BackColor");
            gvDetail.Appearance.Row.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.Row.ForeColor");
            gvDetail.Appearance.Row.Options.UseBackColor = true;
            gvDetail.Appearance.Row.Options.UseForeColor = true;
            gvDetail.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor");
            gvDetail.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2");
            gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            gvDetail.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor");
            gvDetail.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor");
            gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            gvDetail.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor");
            gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
            gvDetail.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvDetail.Appearance.VertLine.BackColor");
            gvDetail.Appearance.VertLine.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.VertLine.BorderColor");
            gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            gvDetail.Appearance.VertLine.Options.UseBorderColor = true;
            gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colDocKey2, colDocNo2, colDebtorCode2, colDescription2, colDocDate2, colDocType2, colKnockOffDocKey, colKnockOffDocType,
                colCurrencyCode2, colCurrencySymbol2, colLocalCurrencyCode2, colLocalCurrencySymbol2, colLocalCurrencyRate2, colAmount2, colLocalAmount2});
            gvDetail.GridControl = gctrReport;
            gvDetail.Name = "gvDetail";
            gvDetail.OptionsBehavior.Editable = false;
            gvDetail.OptionsDetail.AllowZoomDetail = false;
            gvDetail.OptionsDetail.ShowDetailTabs = false;
            gvDetail.OptionsPrint.ExpandAllDetails = true;
            gvDetail.OptionsPrint.PrintDetails = true;
            gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            gvDetail.OptionsView.EnableAppearanceOddRow = true;
            gvDetail.OptionsView.ShowGroupPanel = false;
            gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvDetail_FocusedRowChanged);
            gvDetail.DoubleClick += new System.EventHandler(gvDetail_DoubleClick);
            // 
            // gvDetail columns
            // 
            resources.ApplyResources(colDocKey2, "colDocKey2");
            colDocKey2.FieldName = "DocKey";
            colDocKey2.Name = "colDocKey2";
            resources.ApplyResources(colDocNo2, "colDocNo2");
            colDocNo2.FieldName = "DocNo";
            colDocNo2.Name = "colDocNo2";
            resources.ApplyResources(colDebtorCode2, "colDebtorCode2");
            colDebtorCode2.FieldName = "DebtorCode";
            colDebtorCode2.Name = "colDebtorCode2";
            resources.ApplyResources(colDescription2, "colDescription2");
            colDescription2.FieldName = "Description";
            colDescription2.Name = "colDescription2";
            resources.ApplyResources(colDocDate2, "colDocDate2");
            colDocDate2.FieldName = "DocDate";
            colDocDate2.Name = "colDocDate2";
            resources.ApplyResources(colDocType2, "colDocType2");
            colDocType2.FieldName = "DocType";
            colDocType2.Name = "colDocType2";
            resources.ApplyResources(colKnockOffDocKey, "colKnockOffDocKey");
            colKnockOffDocKey.FieldName = "KnockOffDocKey";
            colKnockOffDocKey.Name = "colKnockOffDocKey";
            resources.ApplyResources(colKnockOffDocType, "colKnockOffDocType");
            colKnockOffDocType.FieldName = "KnockOffDocType";
            colKnockOffDocType.Name = "colKnockOffDocType";
            resources.ApplyResources(colCurrencyCode2, "colCurrencyCode2");
            colCurrencyCode2.FieldName = "CurrencyCode";
            colCurrencyCode2.Name = "colCurrencyCode2";
            resources.ApplyResources(colCurrencySymbol2, "colCurrencySymbol2");
            colCurrencySymbol2.FieldName = "CurrencySymbol";
            colCurrencySymbol2.Name = "colCurrencySymbol2";
            resources.ApplyResources(colLocalCurrencyCode2, "colLocalCurrencyCode2");
            colLocalCurrencyCode2.FieldName = "LocalCurrencyCode";
            colLocalCurrencyCode2.Name = "colLocalCurrencyCode2";
            resources.ApplyResources(colLocalCurrencySymbol2, "colLocalCurrencySymbol2");
            colLocalCurrencySymbol2.FieldName = "LocalCurrencySymbol";
            colLocalCurrencySymbol2.Name = "colLocalCurrencySymbol2";
            resources.ApplyResources(colLocalCurrencyRate2, "colLocalCurrencyRate2");
            colLocalCurrencyRate2.FieldName = "LocalCurrencyRate";
            colLocalCurrencyRate2.Name = "colLocalCurrencyRate2";
            resources.ApplyResources(colAmount2, "colAmount2");
            colAmount2.FieldName = "Amount";
            colAmount2.Name = "colAmount2";
            resources.ApplyResources(colLocalAmount2, "colLocalAmount2");
            colLocalAmount2.FieldName = "LocalAmount";
            colLocalAmount2.Name = "colLocalAmount2";
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1 });
            gridView1.GridControl = gctrReport;
            gridView1.Name = "gridView1";
            resources.ApplyResources(gridColumn1, "gridColumn1");
            gridColumn1.FieldName = "DocNo";
            gridColumn1.Name = "gridColumn1";
            // 
            // pnAdvancedCriteria
            // 
            pnAdvancedCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnAdvancedCriteria.Controls.Add(gbReport);
            pnAdvancedCriteria.Controls.Add(gbOther);
            pnAdvancedCriteria.Controls.Add(gbFilter);
            resources.ApplyResources(pnAdvancedCriteria, "pnAdvancedCriteria");
            pnAdvancedCriteria.Name = "pnAdvancedCriteria";
            // 
            // gbReport
            // 
            gbReport.Controls.Add(cbGroupBy);
            gbReport.Controls.Add(lblGroupBy);
            gbReport.Controls.Add(chkedtShowCriteria);
            gbReport.Controls.Add(cbDetailSorting);
            gbReport.Controls.Add(cbSortBy);
            gbReport.Controls.Add(label9);
            gbReport.Controls.Add(label7);
            resources.ApplyResources(gbReport, "gbReport");
            gbReport.Name = "gbReport";
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(cbGroupBy, "cbGroupBy");
            cbGroupBy.Name = "cbGroupBy";
            cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbGroupBy.Properties.Buttons"))});
            cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblGroupBy
            // 
            resources.ApplyResources(lblGroupBy, "lblGroupBy");
            lblGroupBy.Name = "lblGroupBy";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(chkedtShowCriteria, "chkedtShowCriteria");
            chkedtShowCriteria.Name = "chkedtShowCriteria";
            chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // cbDetailSorting
            // 
            resources.ApplyResources(cbDetailSorting, "cbDetailSorting");
            cbDetailSorting.Name = "cbDetailSorting";
            cbDetailSorting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbDetailSorting.Properties.Buttons"))});
            cbDetailSorting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbDetailSorting.SelectedIndexChanged += new System.EventHandler(cbDetailSorting_SelectedIndexChanged);
            // 
            // cbSortBy
            // 
            resources.ApplyResources(cbSortBy, "cbSortBy");
            cbSortBy.Name = "cbSortBy";
            cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbSortBy.Properties.Buttons"))});
            cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbSortBy.SelectedIndexChanged += new System.EventHandler(cbSortBy_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // gbOther
            // 
            gbOther.Controls.Add(pnOtherBottom);
            gbOther.Controls.Add(chkedtShowGroupCompany);
            gbOther.Controls.Add(chkedtShowSubCompany);
            gbOther.Controls.Add(chkedtZeroBalance);
            resources.ApplyResources(gbOther, "gbOther");
            gbOther.Name = "gbOther";
            // 
            // pnOtherBottom
            // 
            pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnOtherBottom.Controls.Add(chkedtDebtorCurrency);
            pnOtherBottom.Controls.Add(chkedtLocalCurrencyByDoc);
            pnOtherBottom.Controls.Add(chkedtLocalCurrencyByUserDefine);
            pnOtherBottom.Controls.Add(ucLocalCurrency1);
            resources.ApplyResources(pnOtherBottom, "pnOtherBottom");
            pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtDebtorCurrency
            // 
            resources.ApplyResources(chkedtDebtorCurrency, "chkedtDebtorCurrency");
            chkedtDebtorCurrency.Name = "chkedtDebtorCurrency";
            chkedtDebtorCurrency.Properties.Caption = resources.GetString("chkedtDebtorCurrency.Properties.Caption");
            chkedtDebtorCurrency.Properties.RadioGroupIndex = 0;
            chkedtDebtorCurrency.TabStop = false;
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // chkedtLocalCurrencyByUserDefine
            // 
            resources.ApplyResources(chkedtLocalCurrencyByUserDefine, "chkedtLocalCurrencyByUserDefine");
            chkedtLocalCurrencyByUserDefine.Name = "chkedtLocalCurrencyByUserDefine";
            chkedtLocalCurrencyByUserDefine.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUserDefine.Properties.Caption");
            chkedtLocalCurrencyByUserDefine.Properties.RadioGroupIndex = 0;
            chkedtLocalCurrencyByUserDefine.TabStop = false;
            chkedtLocalCurrencyByUserDefine.CheckedChanged += new System.EventHandler(chkedtShowLocalCurrency_CheckedChanged);
            // 
            // ucLocalCurrency1
            // 
            ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(ucLocalCurrency1, "ucLocalCurrency1");
            ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(chkedtShowGroupCompany, "chkedtShowGroupCompany");
            chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(chkedtShowSubCompany, "chkedtShowSubCompany");
            chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(chkedtZeroBalance, "chkedtZeroBalance");
            chkedtZeroBalance.Name = "chkedtZeroBalance";
            chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // gbFilter
            // 
            gbFilter.Controls.Add(dateEditTo);
            gbFilter.Controls.Add(label8);
            gbFilter.Controls.Add(ucDebtorTypeSelector1);
            gbFilter.Controls.Add(label1);
            gbFilter.Controls.Add(label4);
            gbFilter.Controls.Add(ucDebtorSelector1);
            gbFilter.Controls.Add(label6);
            gbFilter.Controls.Add(label2);
            gbFilter.Controls.Add(ucSalesAgentSelector1);
            gbFilter.Controls.Add(label3);
            gbFilter.Controls.Add(dateEditFrom);
            gbFilter.Controls.Add(ucAreaSelector1);
            gbFilter.Controls.Add(lblCurrency);
            gbFilter.Controls.Add(ucCurrencySelector1);
            resources.ApplyResources(gbFilter, "gbFilter");
            gbFilter.Name = "gbFilter";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(dateEditTo, "dateEditTo");
            dateEditTo.Name = "dateEditTo";
            dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditTo.Properties.Buttons"))});
            dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))});
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(ucDebtorSelector1, "ucDebtorSelector1");
            ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(ucSalesAgentSelector1, "ucSalesAgentSelector1");
            ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(dateEditFrom, "dateEditFrom");
            dateEditFrom.Name = "dateEditFrom";
            dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditFrom.Properties.Buttons"))});
            dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))});
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(ucAreaSelector1, "ucAreaSelector1");
            ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(lblCurrency, "lblCurrency");
            lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(ucCurrencySelector1, "ucCurrencySelector1");
            ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(sbtnInquiry, "sbtnInquiry");
            sbtnInquiry.Name = "sbtnInquiry";
            sbtnInquiry.Click += new System.EventHandler(sbtnInquiry_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabPage = tabResult;
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabResult, tabCriteria });
            // 
            // tabResult
            // 
            tabResult.Controls.Add(gctrReport);
            tabResult.Name = "tabResult";
            resources.ApplyResources(tabResult, "tabResult");
            // 
            // tabCriteria
            // 
            tabCriteria.Controls.Add(memoEditCriteria);
            tabCriteria.Name = "tabCriteria";
            resources.ApplyResources(tabCriteria, "tabCriteria");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(memoEditCriteria, "memoEditCriteria");
            memoEditCriteria.Name = "memoEditCriteria";
            memoEditCriteria.Properties.Appearance.Font = (Font)resources.GetObject("memoEditCriteria.Properties.Appearance.Font");
            memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            memoEditCriteria.Properties.ReadOnly = true;
            memoEditCriteria.UseOptimizedRendering = true;
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(sbtnToggleOptions, "sbtnToggleOptions");
            sbtnToggleOptions.Name = "sbtnToggleOptions";
            sbtnToggleOptions.Click += new System.EventHandler(sbtnToggleOption_Click);
            // 
            // popupMenuReport
            // 
            popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barbtnViewSourceDoc)});
            popupMenuReport.Manager = barManager1;
            popupMenuReport.Name = "popupMenuReport";
            // 
            // barbtnViewSourceDoc
            // 
            resources.ApplyResources(barbtnViewSourceDoc, "barbtnViewSourceDoc");
            barbtnViewSourceDoc.Id = 8;
            barbtnViewSourceDoc.Name = "barbtnViewSourceDoc";
            barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barbtnViewSourceDocument_ItemClick);
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                barSubItem1, barBtnDesignReport, barButtonItem5, barbtnViewSourceDoc, barbtnSwitchOptions});
            barManager1.MainMenu = bar1;
            barManager1.MaxItemId = 10;
            barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            bar1.BarName = "Custom 1";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barSubItem1, true)});
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(barSubItem1, "barSubItem1");
            barSubItem1.Id = 5;
            barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barBtnDesignReport, true),
                new DevExpress.XtraBars.LinkPersistInfo(barButtonItem5, true),
                new DevExpress.XtraBars.LinkPersistInfo(barbtnSwitchOptions, true)});
            barSubItem1.MergeOrder = 1;
            barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(barBtnDesignReport, "barBtnDesignReport");
            barBtnDesignReport.Id = 6;
            barBtnDesignReport.Name = "barBtnDesignReport";
            barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(barButtonItem5, "barButtonItem5");
            barButtonItem5.Id = 7;
            barButtonItem5.Name = "barButtonItem5";
            barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem5_ItemClick);
            // 
            // barbtnSwitchOptions
            // 
            resources.ApplyResources(barbtnSwitchOptions, "barbtnSwitchOptions");
            barbtnSwitchOptions.Id = 9;
            barbtnSwitchOptions.Name = "barbtnSwitchOptions";
            barbtnSwitchOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barbtnSwitchOptions_ItemClick);
            // 
            // barDockControls
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // panelMiddle
            // 
            panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelMiddle.Controls.Add(tabControl1);
            panelMiddle.Controls.Add(panelBottom);
            panelMiddle.Controls.Add(pnBasicCriteria);
            resources.ApplyResources(panelMiddle, "panelMiddle");
            panelMiddle.Name = "panelMiddle";
            // 
            // panelBottom
            // 
            panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelBottom.Controls.Add(sbtnPrint);
            panelBottom.Controls.Add(sbtnPreview);
            panelBottom.Controls.Add(sbtnClose);
            panelBottom.Controls.Add(sbtnInquiry);
            panelBottom.Controls.Add(sbtnToggleOptions);
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.Name = "panelBottom";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(sbtnPrint, "sbtnPrint");
            sbtnPrint.Name = "sbtnPrint";
            sbtnPrint.ReportType = "";
            sbtnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(sbtnPrint_Print);
            // 
            // sbtnPreview
            // 
            resources.ApplyResources(sbtnPreview, "sbtnPreview");
            sbtnPreview.Name = "sbtnPreview";
            sbtnPreview.ReportType = "";
            sbtnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(sbtnPreview_Preview);
            // 
            // sbtnClose
            // 
            sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(sbtnClose, "sbtnClose");
            sbtnClose.Name = "sbtnClose";
            sbtnClose.Click += new System.EventHandler(sbtnClose_Click);
            // 
            // pnBasicCriteria
            // 
            pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnBasicCriteria.Controls.Add(sbtnMoreOptions);
            pnBasicCriteria.Controls.Add(groupControl2);
            pnBasicCriteria.Controls.Add(groupControl1);
            resources.ApplyResources(pnBasicCriteria, "pnBasicCriteria");
            pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(sbtnMoreOptions, "sbtnMoreOptions");
            sbtnMoreOptions.Name = "sbtnMoreOptions";
            sbtnMoreOptions.Click += new System.EventHandler(sbtnMoreOptions_Click);
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(cbGroupBy2);
            groupControl2.Controls.Add(label10);
            groupControl2.Controls.Add(chkedtShowCriteria2);
            groupControl2.Controls.Add(cbDetailSorting2);
            groupControl2.Controls.Add(cbSortBy2);
            groupControl2.Controls.Add(label11);
            groupControl2.Controls.Add(label14);
            resources.ApplyResources(groupControl2, "groupControl2");
            groupControl2.Name = "groupControl2";
            // 
            // cbGroupBy2
            // 
            resources.ApplyResources(cbGroupBy2, "cbGroupBy2");
            cbGroupBy2.Name = "cbGroupBy2";
            cbGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbGroupBy2.Properties.Buttons"))});
            cbGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(chkedtShowCriteria2, "chkedtShowCriteria2");
            chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // cbDetailSorting2
            // 
            resources.ApplyResources(cbDetailSorting2, "cbDetailSorting2");
            cbDetailSorting2.Name = "cbDetailSorting2";
            cbDetailSorting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbDetailSorting2.Properties.Buttons"))});
            cbDetailSorting2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbDetailSorting2.SelectedIndexChanged += new System.EventHandler(cbDetailSorting_SelectedIndexChanged);
            // 
            // cbSortBy2
            // 
            resources.ApplyResources(cbSortBy2, "cbSortBy2");
            cbSortBy2.Name = "cbSortBy2";
            cbSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbSortBy2.Properties.Buttons"))});
            cbSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbSortBy2.SelectedIndexChanged += new System.EventHandler(cbSortBy_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(dateEditTo2);
            groupControl1.Controls.Add(label5);
            groupControl1.Controls.Add(ucDebtorSelector2);
            groupControl1.Controls.Add(label12);
            groupControl1.Controls.Add(label13);
            groupControl1.Controls.Add(dateEditFrom2);
            resources.ApplyResources(groupControl1, "groupControl1");
            groupControl1.Name = "groupControl1";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(dateEditTo2, "dateEditTo2");
            dateEditTo2.Name = "dateEditTo2";
            dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditTo2.Properties.Buttons"))});
            dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))});
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // ucDebtorSelector2
            // 
            resources.ApplyResources(ucDebtorSelector2, "ucDebtorSelector2");
            ucDebtorSelector2.Name = "ucDebtorSelector2";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(dateEditFrom2, "dateEditFrom2");
            dateEditFrom2.Name = "dateEditFrom2";
            dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditFrom2.Properties.Buttons"))});
            dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            panelHeader1.HelpTopicId = "Debtor_Balance_Report.htm";
            panelHeader1.Name = "panelHeader1";
            // 
            // FormDebtorBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = sbtnClose;
            this.Controls.Add(panelMiddle);
            this.Controls.Add(pnAdvancedCriteria);
            this.Controls.Add(panelHeader1);
            this.Controls.Add(barDockControlLeft);
            this.Controls.Add(barDockControlRight);
            this.Controls.Add(barDockControlBottom);
            this.Controls.Add(barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormDebtorBalance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(FormDebtorBalance_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormDebtorBalance_FormClosed);
            this.Load += new System.EventHandler(FormDebtorBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(FormDebtorBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)gvBalance).EndInit();
            ((System.ComponentModel.ISupportInitialize)gctrReport).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvSummary).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnAdvancedCriteria).EndInit();
            pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gbReport).EndInit();
            gbReport.ResumeLayout(false);
            gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbGroupBy.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowCriteria.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbDetailSorting.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbSortBy.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbOther).EndInit();
            gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pnOtherBottom).EndInit();
            pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkedtDebtorCurrency.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtLocalCurrencyByDoc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtLocalCurrencyByUserDefine.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowGroupCompany.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowSubCompany.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtZeroBalance.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbFilter).EndInit();
            gbFilter.ResumeLayout(false);
            gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditTo.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
            tabControl1.ResumeLayout(false);
            tabResult.ResumeLayout(false);
            tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)memoEditCriteria.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuReport).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelMiddle).EndInit();
            panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelBottom).EndInit();
            panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pnBasicCriteria).EndInit();
            pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbGroupBy2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkedtShowCriteria2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbDetailSorting2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbSortBy2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditTo2.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditTo2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom2.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditFrom2.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
