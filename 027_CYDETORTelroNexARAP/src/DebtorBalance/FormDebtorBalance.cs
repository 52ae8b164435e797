/*
 * Runs the debtor balance inquiry window. The user fills either a basic or an advanced criteria
 * panel, the form copies those values into the helper's Criteria object, asks DebtorBalanceHelper
 * to query, and binds the resulting table to a three-level grid: a summary per debtor, then
 * balance documents, then detail rows. Criteria.AdvancedOptions is the shared switch that decides
 * which of the two duplicated control sets is live, and every handler that reads sorting, grouping
 * or dates branches on it. Printing, preview and report design reuse the same helper and data.
 * Drill-down opens the source document of the focused row, and closing the form saves the criteria
 * through the helper.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Inquiry.UserControls;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    /// <summary>
    /// 应收账款明细表
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadFormAttribute()]
    public partial class FormDebtorBalance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings handed to every helper, selector and utility this form creates, so
        /// they all work against the same database.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria object that every handler reads and writes, the result table bound to
        /// the grid, and the print, preview and design operations.
        /// </summary>
        private DebtorBalanceHelper myHelper;
        /// <summary>
        /// Records which mouse button last went down on the three grid views; the double-click
        /// handlers use it so that only left-button double clicks drill down.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Supplies the access-right checks for printing, preview, drill-down and report design,
        /// and the login ID written to the activity log.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Order matters here: the combo lists are filled before InitializeSettings sets their
        /// SelectedIndex from the saved criteria, and myHelper must exist before any Initialize
        /// call reads myHelper.Criteria.
        /// </summary>
        public FormDebtorBalance(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            // Both group-by combos list every DebtorGroupByOption2 value except None, so the user
            // cannot choose "no grouping" here.
            this.cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
            this.cbGroupBy.Properties.Items.Remove(Localizer.GetString(DebtorGroupByOption2.None));
            this.cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
            this.cbGroupBy2.Properties.Items.Remove(Localizer.GetString(DebtorGroupByOption2.None));
            // For the sort and detail-sorting combos the selected index is cast straight to the
            // enum in SaveReportCriteria and back in InitializeSettings, so the list order must
            // stay the enum's declared order.
            this.cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
            this.cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myHelper = DebtorBalanceHelper.Create(myDBSetting);

            // Preview and print buttons are given the same report type name and database, so both
            // work with the same report definition.
            this.sbtnPreview.ReportType = "Debtor Balance";
            this.sbtnPreview.SetDBSetting(myDBSetting);
            this.sbtnPrint.ReportType = "Debtor Balance";
            this.sbtnPrint.SetDBSetting(myDBSetting);

            // Defaults the range to the current month so far; for example, on the 17th of a month
            // the range runs from the 1st to the 17th. Both panels get the same values so
            // switching mode shows the same dates.
            this.dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditTo2.DateTime = DateTime.Now.Date;
            this.dateEditTo.DateTime = DateTime.Now.Date;
            // Design Report stays disabled until an inquiry has produced data for the designer to
            // bind to; sbtnInquiry_Click enables it.
            barBtnDesignReport.Enabled = false;

            // InitializeUserControls picks the visible panel and binds the selectors.
            // InitializeSettings then pushes the saved criteria into the check boxes and combos.
            // EnablingOthersGroup must run after that so the sub-company box and local currency
            // control reflect the restored check states.
            this.InitializeUserControls();
            this.InitializeSettings();
            this.InitializeFormControl();
            this.EnablingOthersGroup();
            this.FormatSummaryFooter();

            //Init Grid
            new CustomizeGridLayout(myDBSetting, this.Name, gvSummary);
            new CustomizeGridLayout(myDBSetting, this.Name, gvBalance);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvSummary);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvBalance);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            // One MouseDownHelper watches all three views, so IsLeftMouseDown refers to whichever
            // view was last clicked.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvSummary);
            myMouseDownHelper.Init(this.gvBalance);
            myMouseDownHelper.Init(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvSummary);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvBalance);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);

            this.Icon = Application.Icon;
            // Applies the library's valid SQL Server date range to the date editors among the
            // form's controls.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);
            this.RefreshDesignReport();
            // Re-runs RefreshDesignReport whenever access rights change, so the Design Report menu
            // item appears or disappears without reopening the form.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Balance_Report.htm");
            Activity.Log(myDBSetting, string.Empty, 0, 0, Localizer.GetString(ARAPStringId.OpenedDebtorBalanceWindow, myUserAuthentication.LoginUserID), string.Empty);
        }

        /// <summary>
        /// Shows exactly one criteria panel based on the saved AdvancedOptions flag and labels the
        /// switch menu item with the mode it would change to.
        /// </summary>
        private void InitializeUserControls()
        {
            if (!myHelper.Criteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                this.pnAdvancedCriteria.Visible = false;
                this.pnBasicCriteria.Visible = true;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                this.pnAdvancedCriteria.Visible = true;
                this.pnBasicCriteria.Visible = false;
            }

            // Both debtor selectors are bound to the same DebtorFilter object, so a debtor choice
            // made in either panel lands in the same criteria. The other selectors exist only in
            // the advanced panel.
            this.ucDebtorSelector1.Initialize(myDBSetting, myHelper.Criteria.DebtorFilter, true, false);
            this.ucDebtorSelector2.Initialize(myDBSetting, myHelper.Criteria.DebtorFilter, true, false);
            this.ucSalesAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.DebtorTypeFilter);
            this.ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        /// <summary>
        /// Copies the saved criteria into the controls. The three currency check edits share
        /// RadioGroupIndex 0, so they act as radio buttons and exactly one is set in every branch.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtZeroBalance.Checked = myHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;

            // Any method other than SourceCurrency or LocalCurrencyByDOc falls through to the
            // user-defined local currency option, which is the FixedCurrency value that
            // SaveCriteria writes back.
            if (myHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.SourceCurrency)
            {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDOc)
            {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;
            }
            else
            {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = true;
                chkedtLocalCurrencyByDoc.Checked = false;
            }

            // Without the multi-currency module, the source currency option is forced and the
            // currency filter is reset to All. This overrides whatever was saved, so a stale
            // currency filter cannot narrow the result while its selector is hidden.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
                myHelper.Criteria.CurrencyFilter.Type = FilterType.All;
            }

            // Only the visible panel's report options are filled. The other panel's combos are
            // synchronised later by barbtnSwitchOptions_ItemClick when the mode changes.
            if (myHelper.Criteria.AdvancedOptions)
            {
                cbSortBy.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                this.cbGroupBy.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria.Checked = myHelper.Criteria.ShowCriteria;
            }
            else
            {
                cbSortBy2.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting2.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                this.cbGroupBy2.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria2.Checked = myHelper.Criteria.ShowCriteria;
            }
        }

        //For FormControlUtil
        private void InitializeFormControl()
        {
            // Registers result field names with the format kind each one should use. InitControls
            // then applies those formats to the matching grid columns on this form. Field names
            // must match the FieldName values of the columns.
            FormControlUtil ctrlUtil = new FormControlUtil(myDBSetting, false);
            ctrlUtil.AddField("BalanceBF", "Currency");
            ctrlUtil.AddField("CurrentBalance", "Currency");
            ctrlUtil.AddField("BalanceCF", "Currency");
            ctrlUtil.AddField("Amount", "Currency");

            ctrlUtil.AddField("LocalBalanceBF", "Currency");
            ctrlUtil.AddField("LocalCurrentBalance", "Currency");
            ctrlUtil.AddField("LocalBalanceCF", "Currency");
            ctrlUtil.AddField("LocalAmount", "Currency");

            ctrlUtil.AddField("LocalCurrencyRate", "CurrencyRate");
            ctrlUtil.AddField("GainLossAmount", "Currency");

            ctrlUtil.AddField("LocalAmountBeforeGL", "Currency");
            ctrlUtil.AddField("TotalCurrentBalanceGainLoss", "Currency");
            ctrlUtil.AddField("TotalBFGainLoss", "Currency");

            ctrlUtil.AddField("DocDate", "Date");
            ctrlUtil.AddField("DueDate", "Date");
            ctrlUtil.InitControls(this);
        }

        /// <summary>
        /// Shows or hides whichever criteria panel belongs to the current mode and sets the button
        /// caption to the action the next click will perform.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                this.pnAdvancedCriteria.Visible = !this.pnAdvancedCriteria.Visible;
                if (this.pnAdvancedCriteria.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
            else
            {
                this.pnBasicCriteria.Visible = !this.pnBasicCriteria.Visible;
                if (this.pnBasicCriteria.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Raised on each layout change of the summary view, so the toggle button's enabled state
        /// follows changes to its group panel.
        /// </summary>
        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// Enabled only when the summary view shows its group panel and a data source is bound.
        /// Before the first inquiry the data source is null, so the button stays disabled here.
        /// </summary>
        private void ToggleGridButtons()
        {
            sbtnToggleOptions.Enabled = (gvSummary.OptionsView.ShowGroupPanel && (gctrReport.DataSource != null));
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// The sub-company option only means something alongside group companies, so it is disabled
        /// and cleared whenever the group-company box is off. The local currency picker is shown
        /// only for the user-defined local currency option.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            if (chkedtLocalCurrencyByUserDefine.Checked)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// The advanced date editors are the single source of truth for validation and querying. In
        /// basic mode the basic dates are copied into them first, while focus on an error goes back
        /// to the editor the user can actually see.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (!myHelper.Criteria.AdvancedOptions)
            {
                dateEditFrom.EditValue = dateEditFrom2.EditValue;
                dateEditTo.EditValue = dateEditTo2.EditValue;
            }

            if (dateEditFrom.EditValue == null || dateEditFrom.EditValue == DBNull.Value)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeFrom));
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }

            if (dateEditTo.EditValue == null || dateEditTo.EditValue == DBNull.Value)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeTo));
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditTo.Focus();
                else
                    dateEditTo2.Focus();
                return;
            }

            // Compares full DateTime values. Equal dates pass, so a one-day range such as the 5th
            // to the 5th is accepted.
            if (dateEditFrom.DateTime > dateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // SaveCriteria must run before Inquire because the helper builds its query from
                // Criteria, not from the controls.
                SaveCriteria();
                try
                {
                    // Passes the user-defined currency table from the local currency control along
                    // with the dates.
                    myHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime, ucLocalCurrency1.dtblCurrency);
                }
                catch (DataAccessException ex)
                {
                    // A data access failure shows the message and returns. The finally block still
                    // logs the activity and restores the cursor, but the grid keeps its previous
                    // data and the code below is skipped.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                this.gctrReport.DataSource = myHelper.dtblDebtorBalance;
                // Rebuilds the level tree that the designer set up with Level1 and Level2. The
                // relation names must match the data relations in the helper's result set, or the
                // child views will not attach.
                gctrReport.LevelTree.Nodes.Clear();
                gctrReport.LevelTree.Nodes.Add("SummaryBalanceRelation", gvBalance);
                gctrReport.LevelTree.Nodes["SummaryBalanceRelation"].Nodes.Add("BalanceDetailRelation", gvDetail);

                // Sorting is reapplied after binding, from whichever combos belong to the current
                // mode.
                if (myHelper.Criteria.AdvancedOptions)
                {
                    SortMaster(cbSortBy);
                    SortDetail(cbDetailSorting);
                }
                else
                {
                    SortMaster(cbSortBy2);
                    SortDetail(cbDetailSorting2);
                }

                // Swaps each amount column for its local-currency twin by hiding one (index -1)
                // and placing the other at the same position. The same index appears twice only
                // for columns in different views, for example colLocalBalanceCF in the summary and
                // colLocalAmount1 in the balance view, both at 8.
                if (!chkedtDebtorCurrency.Checked)
                {
                    this.colCurrencyCode.VisibleIndex = -1;
                    this.colLocalCurrencyCode.VisibleIndex = 5;

                    this.colBalanceBF.VisibleIndex = -1;
                    this.colLocalBalanceBF.VisibleIndex = 6;

                    this.colCurrentBalance.VisibleIndex = -1;
                    this.colLocalCurrentBalance.VisibleIndex = 7;

                    this.colBalanceCF.VisibleIndex = -1;
                    this.colLocalBalanceCF.VisibleIndex = 8;

                    this.colAmount1.VisibleIndex = -1;
                    this.colLocalAmount1.VisibleIndex = 8;

                    this.colBalanceCF1.VisibleIndex = -1;
                    this.colLocalBalanceCF1.VisibleIndex = 9;


                    this.colAmount2.VisibleIndex = -1;
                    this.colLocalAmount2.VisibleIndex = 5;
                }
                else
                {
                    this.colCurrencyCode.VisibleIndex = 5;
                    this.colLocalCurrencyCode.VisibleIndex = -1;

                    this.colBalanceBF.VisibleIndex = 6;
                    this.colLocalBalanceBF.VisibleIndex = -1;

                    this.colCurrentBalance.VisibleIndex = 7;
                    this.colLocalCurrentBalance.VisibleIndex = -1;

                    this.colBalanceCF.VisibleIndex = 8;
                    this.colLocalBalanceCF.VisibleIndex = -1;

                    this.colAmount1.VisibleIndex = 8;
                    this.colLocalAmount1.VisibleIndex = -1;

                    this.colBalanceCF1.VisibleIndex = 9;
                    this.colLocalBalanceCF1.VisibleIndex = -1;


                    this.colAmount2.VisibleIndex = 5;
                    this.colLocalAmount2.VisibleIndex = -1;

                }

                // With multi-currency the footer totals are shown only for local currency, because
                // source-currency rows can be in different currencies and a single sum would mix
                // them. Without multi-currency the footer keeps its current setting.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    gvSummary.OptionsView.ShowFooter = !chkedtDebtorCurrency.Checked;
                }

                barBtnDesignReport.Enabled = true;
                // Fills the Criteria tab with the readable form of the criteria that were just
                // used.
                memoEditCriteria.Lines = myHelper.Criteria.ReadableTextArray;
            }
            finally
            {
                Activity.Log(myDBSetting, string.Empty, 0, 0, Localizer.GetString(ARAPStringId.InquiredDebtorBalance, myUserAuthentication.LoginUserID), myHelper.Criteria.ReadableText);
                Cursor.Current = oldCursor;
            }
            // Reached only when the inquiry succeeded, because the data-access error path returns
            // inside the try block.
            sbtnToggleOptions.Enabled = true;
        }

        /// <summary>
        /// Copies every criteria control into myHelper.Criteria. The currency options, zero balance
        /// and company options are read from the advanced panel's controls even in basic mode,
        /// because the More Options dialog writes its results into those hidden controls.
        /// </summary>
        private void SaveCriteria()
        {
            SaveReportCriteria();

            myHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            // Checks the options in a fixed order, with FixedCurrency as the fallback when neither
            // of the first two is checked.
            if (chkedtDebtorCurrency.Checked)
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.SourceCurrency;
            }
            else if (chkedtLocalCurrencyByDoc.Checked)
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByDOc;
            }
            else
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.FixedCurrency;
            }
            myHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            // Only the date part is stored, so any time of day in the editors is dropped.
            myHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            myHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;

        }

        /// <summary>
        /// Saves only sorting, grouping and show-criteria settings, taking them from the combos of
        /// the current mode. Print, preview and design call this alone, so layout choices changed
        /// after an inquiry reach the report without re-querying.
        /// </summary>
        private void SaveReportCriteria()
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                myHelper.Criteria.SortBy = (DebtorSortByOption2)cbSortBy.SelectedIndex;
                myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting.SelectedIndex;
                myHelper.Criteria.GroupBy = (DebtorGroupByOption2)cbGroupBy.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            }
            else
            {
                myHelper.Criteria.SortBy = (DebtorSortByOption2)cbSortBy2.SelectedIndex;
                myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting2.SelectedIndex;
                myHelper.Criteria.GroupBy = (DebtorGroupByOption2)cbGroupBy2.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Makes exactly one summary column the ascending sort key and clears the other four. An
        /// index outside 0 to 4, such as -1 for no selection, leaves the existing sort untouched.
        /// </summary>
        private void SortMaster(DevExpress.XtraEditors.ComboBoxEdit cbSort)
        {
            if (cbSort.SelectedIndex == 0)
            {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 1)
            {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 2)
            {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 3)
            {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 4)
            {
                colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Sorts the balance-level rows by document number (index 0) or by document date (index 1).
        /// Any other index leaves the current sort as it is.
        /// </summary>
        private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbDetailSort)
        {
            if (cbDetailSort.SelectedIndex == 0)
            {
                colDocDate.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            else if (cbDetailSort.SelectedIndex == 1)
            {
                colDocDate.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With no data bound yet, this runs an inquiry first. If that inquiry fails or is rejected
        /// by validation, the data source stays null and printing stops.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
                if (this.gctrReport.DataSource == null)
                    return;
            }

            // The access check runs after the automatic inquiry, so a user without print rights
            // can still trigger the query.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_BALANCE_PRINT", this))
                return;

            Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.PrintReport(e);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Opens the report designer through the helper with the current report options applied
        /// first. It is wired to barBtnDesignReport, which is enabled only after an inquiry.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.DesignReport();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Shows the basic report option dialog on the helper's ReportOption and then saves the
        /// options. The dialog's result is not checked before saving.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myHelper.ReportOption);
            myHelper.SaveReportOption();
        }

        /// <summary>
        /// Follows the same sequence as printing: an automatic inquiry when there is no data, then
        /// the preview access right, then the report options, then the helper call.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
                if (this.gctrReport.DataSource == null)
                    return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_BALANCE_PREVIEW", this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.PreviewReport(e);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these function keys work while any child control has
        /// focus. Each shortcut is ignored while its button is disabled, which keeps the button's
        /// enabled state as the single gate.
        /// </summary>
        private void FormDebtorBalance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (sbtnPreview.Enabled)
                {
                    sbtnPreview.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (sbtnPrint.Enabled)
                {
                    sbtnPrint.PerformClick();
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
        /// Listener for module changes. It queues SetModuleFeature on the form's message loop with
        /// BeginInvoke, so controls are changed on the form's thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Hides the currency options and selector when multi-currency is off and shrinks the
        /// advanced panel. The design sizes are scaled by the DPI factor, so at 120 DPI a height of
        /// 232 becomes 290 and 208 becomes 260.
        /// </summary>
        private void SetModuleFeature()
        {
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.pnOtherBottom.Visible = false;
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(736), CalcNewY(208));
            }
            else
            {
                this.pnOtherBottom.Visible = true;
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(736), CalcNewY(232));
            }
        }

        /// <summary>
        /// Applies the current module state once at load, then registers for later changes, tied to
        /// this form as the owner.
        /// </summary>
        private void FormDebtorBalance_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
        }

        /// <summary>
        /// Shared by both sort combos. It applies the sort from the combo of the current mode
        /// rather than from the sender.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                SortMaster(cbSortBy);
            }
            else
            {
                SortMaster(cbSortBy2);
            }
        }

        /// <summary>
        /// Shared by both detail-sorting combos, and chooses the source combo the same way as
        /// cbSortBy_SelectedIndexChanged.
        /// </summary>
        private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                SortDetail(cbDetailSorting);
            }
            else
            {
                SortDetail(cbDetailSorting2);
            }
        }

        /// <summary>
        /// On every activation, refreshes the lookup data of the selectors in the visible panel.
        /// The currency selector and local currency control are refreshed only when multi-currency
        /// is enabled.
        /// </summary>
        private void FormDebtorBalance_Activated(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                this.ucDebtorSelector1.RefreshLookupEditBuilder();
                this.ucAreaSelector1.RefreshLookupEditBuilder();
                this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
                this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    this.ucCurrencySelector1.RefreshLookupEditBuilder();
                    this.ucLocalCurrency1.RefreshUC();
                }
            }
            else
            {
                this.ucDebtorSelector2.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Builds a numeric format from the configured currency decimals. With 2 decimals the
        /// format is "{0:n2}", so a footer sum of 1234.5 is shown as 1,234.50 under a culture that
        /// groups with commas.
        /// </summary>
        private void FormatSummaryFooter()
        {
            String currencyFormat = "{0:n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal + "}";

            this.colBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colBalanceBF.SummaryItem.DisplayFormat = currencyFormat;

            this.colCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colCurrentBalance.SummaryItem.DisplayFormat = currencyFormat;

            this.colBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colBalanceCF.SummaryItem.DisplayFormat = currencyFormat;

            this.colLocalBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalBalanceBF.SummaryItem.DisplayFormat = currencyFormat;

            this.colLocalCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalCurrentBalance.SummaryItem.DisplayFormat = currencyFormat;

            this.colLocalBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalBalanceCF.SummaryItem.DisplayFormat = currencyFormat;
        }

        /// <summary>
        /// Drills into the focused row of whichever grid level has focus. The row's DocType is
        /// mapped to the code passed to DocumentDispatcher, for example "OR" and "RCHQ" both become
        /// "RP".
        /// </summary>
        private void GoToDocument()
        {
            ColumnView gv = (ColumnView)gctrReport.FocusedView;
            DataRow dr = gv.GetDataRow(gv.FocusedRowHandle);
            // A null row, for example when no row is focused, does nothing.
            if (dr != null)
            {
                string DocType = dr["DocType"].ToString();
                if (DocType == "IN")
                {
                    DocType = "RI";
                }
                else if (DocType == "OR" || DocType == "RCHQ")
                {
                    DocType = "RP";
                }
                else if (DocType == "CN")
                {
                    DocType = "RC";
                }
                else if (DocType == "DN")
                {
                    DocType = "RD";
                }
                else if (DocType == "CON")
                {
                    DocType = "CT";
                }
                else if (DocType == "RF" || DocType == "RFRQ")
                {
                    DocType = "RF";
                }
                else
                {
                    // Any type not listed above shows an error and opens nothing.
                    AppMessage.ShowErrorMessage(this, "Invalid file type. Not drill down function will available.");
                    return;
                }

                // Opens the document identified by the row's SourceDocKey value, not by the DocKey
                // column that the grid displays.
                Int64 DocKey = CYDETOR.Data.Convert.ToInt64(dr["SourceDocKey"]);

                DocumentDispatcher.Open(myDBSetting, DocType, DocKey);
            }
        }

        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// Drills down only on a left-button double click that lands on a data row, and only if the
        /// user holds the drill-down right.
        /// </summary>
        private void gvBalance_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// Enables View Source Document only while the balance view has rows.
        /// </summary>
        private void gvBalance_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool EnableMenu = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = EnableMenu;
        }

        /// <summary>
        /// Same rules as gvBalance_DoubleClick, applied to the detail level.
        /// </summary>
        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// Same rule as gvBalance_FocusedRowChanged, applied to the detail level.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool EnableMenu = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = EnableMenu;
        }

        /// <summary>
        /// Decides whether the grid's context menu appears. It is cancelled without the drill-down
        /// right or when the click is not on the grid.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            GridView gv = new GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref gv);

            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // On a data row of the balance or detail level the drill-down item is shown. Elsewhere
            // in the grid body the menu opens with the item hidden, and on column or group panels
            // the menu is cancelled.
            if (hitInfo.InRow && gv != gvSummary)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Switches between basic and advanced criteria. First the dates from the visible panel are
        /// copied into the other panel, then SaveCriteria stores them, then the newly shown panel's
        /// selectors and combos are loaded from the criteria and from the panel being left.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!pnAdvancedCriteria.Visible)
            {
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
            }
            else
            {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
            }

            SaveCriteria();
            // Layout is suspended so the panel swap and control updates are laid out once, at
            // ResumeLayout.
            this.SuspendLayout();
            if (myHelper.Criteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                this.pnAdvancedCriteria.Visible = false;
                this.pnBasicCriteria.Visible = true;
                myHelper.Criteria.AdvancedOptions = false;

                ucDebtorSelector2.ApplyFilter(myHelper.Criteria.DebtorFilter);

                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                cbGroupBy2.SelectedIndex = cbGroupBy.SelectedIndex;
                cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;
                cbDetailSorting2.SelectedIndex = cbDetailSorting.SelectedIndex;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                this.pnAdvancedCriteria.Visible = true;
                this.pnBasicCriteria.Visible = false;
                myHelper.Criteria.AdvancedOptions = true;
                // Re-applies the module-dependent visibility and size to the advanced panel as it
                // becomes visible.
                SetModuleFeature();

                // The advanced selectors are refreshed from the criteria, which can hold filters
                // changed through the More Options dialog while basic mode was active.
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
        /// Opens the advanced options dialog from basic mode. The dialog gets the helper and can
        /// change the four filters directly, so copies are taken first and restored if the dialog
        /// is cancelled.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();
            Filter oldAreaFilter = myHelper.Criteria.AreaFilter.Copy();
            Filter oldCurrencyFilter = myHelper.Criteria.CurrencyFilter.Copy();
            Filter oldDebtorTypeFilter = myHelper.Criteria.DebtorTypeFilter.Copy();
            Filter oldSalesAgentFilter = myHelper.Criteria.SalesAgentFilter.Copy();

            using (FormAdvOptions dialog = new FormAdvOptions(myDBSetting, myHelper, ucLocalCurrency1))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Accepted values go into the advanced panel's hidden controls, which
                    // SaveCriteria reads at the next inquiry.
                    chkedtShowGroupCompany.Checked = dialog.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = dialog.ShowSubCompany;

                    if (dialog.ShowMultiCurrencyMethod == MultiCurrencyMethod.SourceCurrency)
                    {
                        chkedtDebtorCurrency.Checked = true;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    else if (dialog.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDOc)
                    {
                        chkedtDebtorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = true;
                    }
                    else
                    {
                        chkedtDebtorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = true;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    chkedtZeroBalance.Checked = dialog.IncludeZeroBalance;
                    // Reloads the local currency control from the dialog's own copy of it.
                    ucLocalCurrency1.ResetDataSource(dialog.DialogUC);
                }
                else
                {
                    myHelper.Criteria.AreaFilter = oldAreaFilter;
                    myHelper.Criteria.CurrencyFilter = oldCurrencyFilter;
                    myHelper.Criteria.DebtorTypeFilter = oldDebtorTypeFilter;
                    myHelper.Criteria.SalesAgentFilter = oldSalesAgentFilter;
                }
            }
        }

        /// <summary>
        /// Shows the Design Report item only to users with the report tools right.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool EnableMenu = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(EnableMenu);
        }

        /// <summary>
        /// Saves the criteria when the form closes. Errors during the save are ignored so closing
        /// always completes, and the helper is cleared so a second close event does nothing.
        /// </summary>
        private void FormDebtorBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myHelper != null)
            {
                try
                {
                    myHelper.SaveSetting();
                }
                catch { }
                myHelper = null;
            }
        }

        #region Form Controls

        /// <summary>
        /// Scales a horizontal design size, given at 96 DPI, by the form's auto-scale width. For
        /// example, 736 at a width of 120 becomes 920.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width * x) / 96f));
        }

        /// <summary>
        /// Vertical counterpart of CalcNewX, using the auto-scale height.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height * y) / 96f));
        }
        #endregion
    }
}
