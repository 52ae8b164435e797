/*
 * Builds the criteria form for a debtor aging report by agent and shows its results in a
 * three-level grid: master rows, with detail rows and post-dated cheque payment rows under them.
 * The constructor fills combo lists, loads saved criteria from the helper into the controls, sets
 * up formats, summaries, layouts and grid levels, and ends by clearing the modified flag. On load,
 * the multi-currency module state hides or shows currency controls and resizes the panels. A
 * script object then gets the form's main containers through OnFormInitialize. The helper's
 * Criteria is shared by most methods, and its AdvancedOptions flag picks between two parallel
 * control sets: the advanced panel's controls and the basic panel's controls ending in 2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.ARAP.DebtorAgingByAgent;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public partial class FormDebtorAgingByAgent: XtraForm
    {
        #region Constructor

        /// <summary>
        /// Order matters here: the combo lists are filled before InitializeSettings sets their
        /// SelectedIndex, and the helper is created before InitializeUserControls and
        /// InitializeSettings read its Criteria.
        /// </summary>
        public FormDebtorAgingByAgent(DBSetting dbSetting)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();

            // Kept for the Load handler, which runs OnFormInitialize on this script object.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "DebtorAgingByAgentReport");
            // InitializeSettings uses the enum value cast to int as the list index, so each list
            // must hold one string per enum value, in value order.
            this.cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            this.cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            this.cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption)));
            this.cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption)));
            this.cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption)));
            this.cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption)));
            this.cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));

            // Assigned before the helper is created on the next lines, because
            // DebtorAgingByAgentHelper.Create reads this field rather than the parameter.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myFormHelper = DebtorAgingByAgentHelper.Create(myDBSetting);

            // Preview and print buttons both get the same report type name and database setting.
            sbtnPreview.ReportType = "Debtor Aging By Agent";
            sbtnPreview.SetDBSetting(myDBSetting);
            sbtnPrint.ReportType = "Debtor Aging By Agent";
            sbtnPrint.SetDBSetting(myDBSetting);

            // Both aging date editors default to today with the time part dropped.
            dateEditAging.DateTime = DateTime.Now.Date;
            dateEditAging2.DateTime = DateTime.Now.Date;

            this.barBtnDesignReport.Enabled = false;
            this.InitializeUserControls();
            this.InitializeSettings();


            // Registers display formats for grid fields before the summary footer and
            // zero-currency formatting run.
            this.InitializeFormControl();
            // Runs after InitializeSettings, so a saved WithPDCheque value is cleared when neither
            // WithDetails box ended up checked.
            this.SetWithPDCheques();

            // Brings the sub-company box and the local currency picker into line with the check
            // states just loaded.
            this.EnableOthersGroup();

            this.FormatSummaryFooter();
            this.FormatZeroCurrencyfield();
            // Adds a per-group count of AccNo to the master view, shown after a tab.
            this.gvMaster.GroupSummary.Add(SummaryItemType.Count, "AccNo", null, "\t" + Localizer.GetString(GridGroupSummaryItemStringId.GroupCount, "{0}"));

            // Layouts are attached to all three views; only the master and detail ones are kept in
            // fields.
            myMasterGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            myDetailGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCPayment);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);

            // One helper instance is initialized on all three views.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvMaster);
            myMouseDownHelper.Init(this.gvDetail);
            myMouseDownHelper.Init(this.gvPDCPayment);

            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);

            // Limits both aging date editors to dates SQL Server can store.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(dateEditAging);
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(dateEditAging2);

            // The level tree is rebuilt with two relation names; detail and payment rows only show
            // under a master row when the data source has relations with exactly these names.
            this.gctrReport.LevelTree.Nodes.Clear();
            this.gctrReport.LevelTree.Nodes.Add("MasterDetail", this.gvDetail);
            this.gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", this.gvPDCPayment);

            this.gvDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
            this.gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);

            // Applied once now, then registered as a listener with this form as owner, so the
            // design-report button follows access-right changes while the form is open.
            this.RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(this.RefreshDesignReport, this);
            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Aging_By_Agent_Report.htm");
            // Writes a "window opened" entry to the activity stream with the login user ID.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedDebtorAgingByAgentWindow, this.myUserAuthentication.LoginUserID), "");
            // Cleared last, after all setup, so values set while filling controls are not counted
            // as user changes.
            this.isModified = false;
        }

        #endregion

        #region Initialize
        /// <summary>
        /// The AdvancedOptions flag picks which criteria panel shows, and the switch button's
        /// caption offers the other mode.
        /// </summary>
        private void InitializeUserControls()
        {
            if (!myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }

            try
            {
                // Both debtor selectors are bound to the same DebtorFilter object, so either panel
                // edits the same filter.
                ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
                ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
                ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
                ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
                ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
                ucLocalCurrency1.Initialize(myDBSetting, true);
                
            }
            catch (DataAccessException ex)
            {
                // A data access failure is reported, and construction then carries on with the
                // selectors that did initialize.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Copies saved criteria into the controls; only the control set of the active mode is
        /// filled, and the other set keeps its designer values.
        /// </summary>
        private void InitializeSettings()
        {
            this.chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;

            // Multi Currency
            this.chkedtShowDebtorCurrency.Checked = myFormHelper.Criteria.ShowDebtorCurrency;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;

            // The four method checkboxes behave as a radio group, and exactly one ends up checked.
            // The two ShowMultiCurrencyMethod values are tested first. After that, the
            // ShowMultiCurrencyByUserDefine flag, when cleared, picks local-currency-only, and
            // anything else falls back to multi-currency by user define.
            if (myFormHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.ShowDebtorCurrency)
            {
                this.chkedtDebtorCurrency.Checked = true;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myFormHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.ShowLocalCurrencyByDoc)
            {
                this.chkedtDebtorCurrency.Checked = false;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = true;
            }
            else if (myFormHelper.Criteria.ShowMultiCurrencyByUserDefine == false)
            {
                this.chkedtDebtorCurrency.Checked = false;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = true;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }
            else
            {
                this.chkedtDebtorCurrency.Checked = false;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = true;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }

            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // Alignment is already an int and is used directly as the index; the other options
                // are enums cast to int.
                this.cbedtAlignment.SelectedIndex = myFormHelper.Criteria.Alignment;
                this.cbedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                this.chkedtWithDetails.Checked = myFormHelper.Criteria.WithDetails;
                this.chkedtWithPDCheques.Checked = myFormHelper.Criteria.WithPDCheque;
                this.chkedtWithSalesAnalysis.Checked = myFormHelper.Criteria.WithSalesAnalysis;
                this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
                this.cbedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                this.cbedtDetailSorting.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
                // ShowCriteria is assigned a second time here to the same control.
                this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
            }
            else
            {
                this.cbedtAlignment2.SelectedIndex = myFormHelper.Criteria.Alignment;
                this.cbedtGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                this.chkedtWithDetails2.Checked = myFormHelper.Criteria.WithDetails;
                this.chkedtWithPDCheques2.Checked = myFormHelper.Criteria.WithPDCheque;
                this.chkedtWithSalesAnalysis2.Checked = myFormHelper.Criteria.WithSalesAnalysis;
                this.chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
                this.cbedtSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                this.cbedtDetailSorting2.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
                this.chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
            }        
        }

        #endregion
        #region Helper Methods
        /// <summary>
        /// Listener callback for module changes; BeginInvoke queues SetModuleFeature onto the
        /// form's UI thread, where it runs after the current message is handled.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// With multi currency off, hides every currency control and forces debtor-currency output,
        /// then shrinks the panels; with it on, shows them and uses the taller layout. All
        /// coordinates pass through CalcNewX and CalcNewY.
        /// </summary>
        private void SetModuleFeature()
        {
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.pnOtherBottom.Visible = false;
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                // Reset to All so the hidden currency selector cannot still narrow the report.
                myFormHelper.Criteria.CurrencyFilter.Type = SearchFilter.FilterType.All;
                // Forces the debtor-currency method because the method boxes are no longer
                // reachable by the user.
                this.chkedtDebtorCurrency.Checked = true;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
                this.chkedtShowDebtorCurrency.Checked = true;
                this.chkedtShowLocalCurrency.Checked = false;

                this.chkedtShowDebtorCurrency.Visible = false;
                this.chkedtShowLocalCurrency.Visible = false;

                // Disabled layout: the filter box is 132 high instead of 154, the other-options
                // box 86 instead of 266, and the advanced panel 228 instead of 298.
                this.gbFilter.Size = new Size(this.CalcNewX(499), this.CalcNewY(132));
                this.gbOther.Size = new Size(this.CalcNewX(270), this.CalcNewY(86));

                this.gbReport.Location = new Point(this.CalcNewX(4), this.CalcNewY(140));
                // Without currency options, the grid option box moves to the right of the filter
                // box (x 504) and narrows to 146; otherwise it sits below, at x 4 and 496 wide.
                this.gbGripOption.Location = new Point(this.CalcNewX(504), this.CalcNewY(94));
                this.gbGripOption.Size = new Size(this.CalcNewX(146), this.CalcNewY(44));

                this.pnAdvancedCriteria.Size = new Size(this.CalcNewX(792), this.CalcNewY(228));
            }
            else
            {
                // Only visibility is restored here; the currency filter and method boxes forced in
                // the other branch are not set back.
                this.pnOtherBottom.Visible = true;
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                this.chkedtShowDebtorCurrency.Visible = true;
                this.chkedtShowLocalCurrency.Visible = true;

                this.gbFilter.Size = new Size(this.CalcNewX(499), this.CalcNewY(154));
                this.gbOther.Size = new Size(this.CalcNewX(270), this.CalcNewY(266));

                this.gbReport.Location = new Point(this.CalcNewX(4), this.CalcNewY(161));
                this.gbGripOption.Location = new Point(this.CalcNewX(4), this.CalcNewY(250));
                this.gbGripOption.Size = new Size(this.CalcNewX(496), this.CalcNewY(44));

                this.pnAdvancedCriteria.Size = new Size(this.CalcNewX(792), this.CalcNewY(298));
            }
        }

        #endregion

        #region Event - Form
        /// <summary>
        /// Applies module features directly once, then registers for later changes, which arrive
        /// through InvokeModuleFeature.
        /// </summary>
        private void FormDebtorAging_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);


            ToggleGridButtons();

            // The script receives both criteria panels, the bottom panel, tab control, grid, form
            // and helper, so it can change the form after layout and module adjustments are done.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, this.myFormHelper);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Maps field names to named display formats, then InitControls applies them to the form's
        /// controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil myFormControlUtil = new FormControlUtil(myDBSetting, false);
            myFormControlUtil.AddField("Balance", "CurrencyZeroDash");
            myFormControlUtil.AddField("LocalBalance", "CurrencyZeroDash");
            myFormControlUtil.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
            myFormControlUtil.AddField("CreditLimit", "Currency");
            myFormControlUtil.AddField("OverdueLimit", "Currency");
            myFormControlUtil.AddField("TotalOverDue", "Currency");
            myFormControlUtil.AddField("LocalTotalOverDue", "Currency");
            myFormControlUtil.AddField("ExpiryDate", "Date");
            myFormControlUtil.AddField("DocDate", "Date");
            myFormControlUtil.AddField("DueDate", "Date");
            myFormControlUtil.AddField("AgingDate", "Date");
            myFormControlUtil.AddField("Outstanding", "Currency");
            myFormControlUtil.AddField("LocalOutstanding", "Currency");
            myFormControlUtil.AddField("MTDPay", "Currency");
            myFormControlUtil.AddField("PDCheque", "Currency");
            myFormControlUtil.AddField("PaymentAmt", "Currency");
            myFormControlUtil.AddField("LocalPaymentAmt", "Currency");
            myFormControlUtil.AddField("MTDSPA", "Currency");
            myFormControlUtil.AddField("YTDSPA", "Currency");
            myFormControlUtil.AddField("LastPayDate", "Date");
            myFormControlUtil.AddField("LastPayAmount", "Currency");
            myFormControlUtil.AddField("LastPayLocalAmount", "Currency");
            myFormControlUtil.AddField("TotalGainLoss", "Currency");

            // Runs for i from 0 to 23 inclusive, 24 passes of four names each, 96 names in all;
            // for i = 3 it adds Aging3, Aging3AndOver, LocalAging3 and LocalAging3AndOver.
            for (int i = 0; i <= 23; i++)
            {
                // InvariantCulture keeps the digits plain, so the names match the grid fields
                // whatever the user's culture.
                string count = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                myFormControlUtil.AddField(string.Format("Aging{0}", count), "CurrencyZeroEmpty");
                myFormControlUtil.AddField(string.Format("Aging{0}AndOver", count), "CurrencyZeroEmpty");

                myFormControlUtil.AddField(string.Format("LocalAging{0}", count), "CurrencyZeroEmpty");
                myFormControlUtil.AddField(string.Format("LocalAging{0}AndOver", count), "CurrencyZeroEmpty");
            }

            // Month-based aging fields, in debtor and local currency, use the same zero-as-empty
            // format as the numbered ones.
            myFormControlUtil.AddField("AgingJan", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingFeb", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingMar", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingApr", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingMay", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingJun", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingJul", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingAug", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingSep", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingOct", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingNov", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("AgingDec", "CurrencyZeroEmpty");

            myFormControlUtil.AddField("LocalAgingJan", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingFeb", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingMar", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingApr", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingMay", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingJun", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingJul", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingAug", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingSep", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingOct", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingNov", "CurrencyZeroEmpty");
            myFormControlUtil.AddField("LocalAgingDec", "CurrencyZeroEmpty");

            myFormControlUtil.InitControls(this);
        }
        #endregion

        #region Event - Buttons
        /// <summary>
        /// Toggles only the panel of the active mode; the button text names the next action, Hide
        /// when the panel is shown and Show when it is hidden.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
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
        #endregion

        #region Logic

        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// The toggle button is enabled only when the master view shows its group panel and the
        /// grid has a data source; with no data source it stays disabled.
        /// </summary>
        private void ToggleGridButtons()
        {
            this.sbtnToggleOptions.Enabled = (this.gvMaster.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null);
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Sub-company depends on group company: unchecking group company disables sub-company and
        /// clears it.
        /// </summary>
        private void EnableOthersGroup()
        {
            if (this.chkedtShowGroupCompany.Checked)
            {
                this.chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                this.chkedtShowSubCompany.Enabled = false;
                this.chkedtShowSubCompany.Checked = false;
            }

            // The local currency picker is shown only for the two user-defined methods.
            if (this.chkedtLocalCurrencyByUserDefineOnly.Checked || this.chkedtMultiCurrencyByUserDefine.Checked)
            {
                this.ucLocalCurrency1.Visible = true;
            }
            else
            {
                this.ucLocalCurrency1.Visible = false;
            }
        }

        /// <summary>
        /// Reacts to this box by rechecking the same dependencies as the group company box.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }
        #endregion

        #region Event - Form
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// F9 inquiry, F8 preview, F7 print and F6 option toggle; each key acts only when its
        /// button is enabled.
        /// </summary>
        private void FormDebtorAging_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.sbtnPreview.Enabled)
                {
                    this.sbtnPreview.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.sbtnPrint.Enabled)
                {
                    this.sbtnPrint.PerformClick();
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
        #endregion

        #region Sorting
        /// <summary>
        /// The advanced and basic sort combos route to the same sort methods, each passing the
        /// combo that changed.
        /// </summary>
        private void cbedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortMaster(this.cbedtSortBy);
        }

        private void cbedtDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortDetail(this.cbedtDetailSorting);
        }

        private void cbedtSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortMaster(this.cbedtSortBy2);
        }

        private void cbedtDetailSorting2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortDetail(this.cbedtDetailSorting2);
        }
        #endregion

        /// <summary>
        /// Runs on every activation; only the selectors of the active mode are refreshed, and the
        /// currency ones only while multi currency is enabled.
        /// </summary>
        private void FormDebtorAging_Activated(object sender, EventArgs e)
        {
            try
            {
                if (this.myFormHelper.Criteria.AdvancedOptions)
                {
                    this.ucDebtorSelector1.RefreshLookupEditBuilder();
                    this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
                    this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
                    this.ucAreaSelector1.RefreshLookupEditBuilder();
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
            catch (DataAccessException ex)
            {
                // Unlike InitializeUserControls, this error message is shown without the form as
                // owner.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void chkedtWithDetails_CheckedChanged(object sender, EventArgs e)
        {
            this.SetWithPDCheques();
        }

        /// <summary>
        /// Either WithDetails box enables both PD cheque boxes; if both are unchecked, both PD
        /// cheque boxes are disabled and cleared.
        /// </summary>
        private void SetWithPDCheques()
        {
            if (this.chkedtWithDetails.Checked || this.chkedtWithDetails2.Checked)
            {
                this.chkedtWithPDCheques.Enabled = true;
                this.chkedtWithPDCheques2.Enabled = true;
            }
            else
            {
                this.chkedtWithPDCheques.Enabled = false;
                this.chkedtWithPDCheques.Checked = false;
                this.chkedtWithPDCheques2.Enabled = false;
                this.chkedtWithPDCheques2.Checked = false;
            }
        }

        /// <summary>
        /// Updates the aging-month caption, then the master and detail columns, and marks the
        /// criteria as changed.
        /// </summary>
        private void cbedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAgingMonthsCaption();
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            this.isModified = true;
        }

        private void repositoryItemButtonEdit_ContactInfo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The focused row handle follows the grid's current sorting and grouping, so it is
            // turned into the data source index before it is used on the table.
            int x = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);
            // Opens an editor on the ContactInfo column of the helper's table at that row, and
            // disposes it once the modal dialog closes.
            using (CommonForms.FormRichTextEditor f = new CommonForms.FormRichTextEditor(myDBSetting, this.myFormHelper.DebtorAgingByAgentTable, x, "ContactInfo", "Contact Info", false))
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// The design-report button is visible only while the user holds the TOOLS_RPT_SHOW right.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool designReportAccess = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = designReportAccess.ToBarItemVisibility();
        }
    }
}
