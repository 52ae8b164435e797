/*
 * Sets up and runs the window for the debtor aging by agent report. The constructor fills the
 * option combo boxes, copies the saved criteria from the report helper into one of two criteria
 * panels (advanced or basic), and prepares the master grid and its two detail grids. The Load
 * handler applies the multi-currency module settings and then calls the form's script hook. The
 * handlers that follow keep dependent check boxes consistent, route sorting, keyboard shortcuts
 * and lookup refreshes, and open contact info for the focused debtor row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using System.IO;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base.Handler;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public partial class FormDebtorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The steps run in a set order. The designer controls must exist before anything else
        /// touches them, and the helper fields must be assigned before the Initialize methods read
        /// myFormHelper.Criteria and myDBSetting.
        /// </summary>
        public FormDebtorAgingByAgent(DBSetting dbSetting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // This script object is kept for the Load handler, which calls its OnFormInitialize
            // method once the form is fully built.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "DebtorAgingByAgentReport");

            // Each option list is loaded twice, once for the advanced panel and once for the basic
            // panel. InitializeSettings later selects items by casting the saved enum value to an
            // int, so the lists must be filled before that call, in the order GetEnumStrings
            // returns them.
            cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption)));
            cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption)));
            cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption)));
            cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption)));
            cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));

            // These fields must be set before InitializeUserControls, InitializeSettings and
            // InitializeFormControl run, because all three read them.
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myFormHelper = DebtorAgingByAgentHelper.Create(this.myDBSetting);

            this.sbtnPreview.ReportType = "Debtor Aging By Agent";
            this.sbtnPreview.SetDBSetting(this.myDBSetting);
            this.sbtnPrint.ReportType = "Debtor Aging By Agent";
            this.sbtnPrint.SetDBSetting(this.myDBSetting);

            // The aging date defaults to today with the time part removed, on both panels.
            this.dateEditAging.DateTime = DateTime.Now.Date;
            this.dateEditAging2.DateTime = DateTime.Now.Date;

            // RefreshDesignReport below controls this button's visibility separately, based on the
            // user's access right.
            this.barBtnDesignReport.Enabled = false;

            // Setup runs in this order: choose the panel and bind the selectors, copy the saved
            // criteria into the controls, then register column formats. SetWithPDCheques and
            // EnableOthersGroup run afterwards so they see the check states that
            // InitializeSettings has just loaded.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            SetWithPDCheques();
            EnableOthersGroup();

            // Add total at report footer
            FormatSummaryFooter();
            FormatZeroCurrencyfield();

            // Each group row in the master grid counts its AccNo values, and the localized count
            // text is prefixed with a tab.
            gvMaster.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "AccNo", null, "\t" + Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));

            // Each of the three grid views gets its own CustomizeGridLayout, keyed by this form's
            // name.
            myMasterGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            myDetailGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            CustomizeGridLayout myPDCPaymentGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPDCPayment);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);

            // One MouseDownHelper instance serves all three views.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
            myMouseDownHelper.Init(gvDetail);
            myMouseDownHelper.Init(gvPDCPayment);

            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);

            // Both aging date editors are limited to the date range that SQL Server accepts.
            XtraEditors.SetValidSqlServerDateRange(this.dateEditAging);
            XtraEditors.SetValidSqlServerDateRange(this.dateEditAging2);


            // Node names in the grid's LevelTree are matched to master-detail relation names in
            // the data source. The two nodes link gvDetail and gvPDCPayment to the relations
            // "MasterDetail" and "MasterPDCPaymentDetail", and any existing nodes are cleared
            // first.
            gctrReport.LevelTree.Nodes.Clear();
            gctrReport.LevelTree.Nodes.Add("MasterDetail", gvDetail);
            gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", gvPDCPayment);
            gvDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
            gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);

            // This is called once now and also registered as an access-right listener owned by
            // this form, so the Design Report button follows later changes to the user's rights.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Aging_By_Agent_Report.htm");


            // Records that the logged-in user opened the window. isModified is cleared last so
            // that setup work done above is not counted as a user edit.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedDebtorAgingByAgentWindow, myUserAuthentication.LoginUserID), "");
            this.isModified = false;
        }

        private void InitializeUserControls()
        {

            // Only one criteria panel is shown, depending on the saved AdvancedOptions flag. The
            // switch button's caption names the other mode.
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
                // Both debtor selectors are given the same DebtorFilter object from the criteria.
                // If any Initialize call throws a DataAccessException, the selectors after it are
                // not initialized, the error is shown, and the constructor carries on.
                ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
                ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
                ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
                ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
                ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);

                ucLocalCurrency1.Initialize(myDBSetting, true);
            }
            catch (DataAccessException Ex)
            {
                AppMessage.ShowErrorMessage(this, Ex.Message);
            }

        }

        private void InitializeSettings()
        {
            // Copies the saved criteria into the controls without reading anything back.
            chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;

            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtShowDebtorCurrency.Checked = myFormHelper.Criteria.ShowDebtorCurrency;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;

            // Exactly one of the four currency-method check boxes ends up checked. DebtorCurrency
            // and LocalCurrencyByDoc each map to their own box. Any other method is split by
            // ShowMultiCurrencyByUserDefine: false checks the local-only box and true checks the
            // multi-currency box.
            if (myFormHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.DebtorCurrency)
            {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myFormHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDoc)
            {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;
            }
            else
            {
                if (myFormHelper.Criteria.ShowMultiCurrencyByUserDefine == false)
                {
                    chkedtDebtorCurrency.Checked = false;
                    chkedtLocalCurrencyByUserDefineOnly.Checked = true;
                    chkedtMultiCurrencyByUserDefine.Checked = false;
                    chkedtLocalCurrencyByDoc.Checked = false;
                }
                else
                {
                    chkedtDebtorCurrency.Checked = false;
                    chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                    chkedtMultiCurrencyByUserDefine.Checked = true;
                    chkedtLocalCurrencyByDoc.Checked = false;
                }
            }

            // Only the controls on the panel for the current mode are loaded; the other panel
            // keeps its designer defaults. Alignment is already stored as an int, while GroupBy,
            // SortBy and DetailSorting are enums cast to their list index.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                #region Advanced Option
                cbedtAlignment.SelectedIndex = myFormHelper.Criteria.Alignment;
                cbedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;

                chkedtWithDetails.Checked = myFormHelper.Criteria.WithDetails;
                chkedtWithPDCheques.Checked = myFormHelper.Criteria.WithPDCheque;
                chkedtWithSalesAnalysis.Checked = myFormHelper.Criteria.WithSalesAnalysis;
                chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;

                cbedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                cbedtDetailSorting.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;

                chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
                #endregion
            }
            else
            {
                #region Basic Option
                cbedtAlignment2.SelectedIndex = myFormHelper.Criteria.Alignment;
                cbedtGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;

                chkedtWithDetails2.Checked = myFormHelper.Criteria.WithDetails;
                chkedtWithPDCheques2.Checked = myFormHelper.Criteria.WithPDCheque;
                chkedtWithSalesAnalysis2.Checked = myFormHelper.Criteria.WithSalesAnalysis;
                chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;

                cbedtSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                cbedtDetailSorting2.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;

                chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
                #endregion
            }

        }

        /// <summary>
        /// Module-controller listener callback. BeginInvoke queues SetModuleFeature to run later on
        /// the form's UI thread, whichever thread raised the change. The controller argument is not
        /// used, because SetModuleFeature reads the module state again itself.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        private void SetModuleFeature()
        {

            // With multi-currency turned off, the currency controls are hidden, the currency
            // filter is reset to None, and debtor currency is forced as both the method and the
            // only column shown. The group boxes are then resized and moved into a more compact
            // layout.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.pnOtherBottom.Visible = false;
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                myFormHelper.Criteria.CurrencyFilter.Type = FilterType.None;

                this.chkedtDebtorCurrency.Checked = true;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
                this.chkedtShowDebtorCurrency.Checked = true;
                this.chkedtShowLocalCurrency.Checked = false;
                this.chkedtShowDebtorCurrency.Visible = false;
                this.chkedtShowLocalCurrency.Visible = false;

                // All sizes and positions go through CalcNewX and CalcNewY. In this layout the
                // grid-options box moves out of the left column.
                this.gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(132));
                this.gbOther.Size = new System.Drawing.Size(CalcNewX(270), CalcNewY(86));
                this.gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(140));
                this.gbGripOption.Location = new System.Drawing.Point(CalcNewX(504), CalcNewY(94));
                this.gbGripOption.Size = new System.Drawing.Size(CalcNewX(146), CalcNewY(44));

                this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(228));
            }
            else
            {
                // Turning the module on again only restores visibility and the larger layout. The
                // filter type and check states forced in the branch above are left as they are.
                this.pnOtherBottom.Visible = true;
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.chkedtShowDebtorCurrency.Visible = true;
                this.chkedtShowLocalCurrency.Visible = true;

                this.gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(154));
                this.gbOther.Size = new System.Drawing.Size(CalcNewX(270), CalcNewY(266));
                this.gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(161));
                this.gbGripOption.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(250));
                this.gbGripOption.Size = new System.Drawing.Size(CalcNewX(496), CalcNewY(44));

                this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(298));
            }
        }

        private void FormDebtorAging_Load(object sender, EventArgs e)
        {
            // Features are applied once right away. After that, module changes come through
            // InvokeModuleFeature, with this form registered as the listener's owner.
            SetModuleFeature();
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);

            ToggleGridButtons();

            // Gives the script both criteria panels, the bottom panel, the tab control, the grid,
            // the form and the helper so it can adjust the window. The Type array picks the
            // OnFormInitialize overload that takes FormInitializeEventArgs.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, this.myFormHelper);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        #region Other Events

        private void InitializeFormControl()
        {
            // Registers each data field name with a display format name, and InitControls then
            // applies them to this form's controls. The "Aging", "AgingJan" and similar column
            // families each have a local-currency counterpart.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Balance", "CurrencyZeroDash");
            formControlUtil.AddField("LocalBalance", "CurrencyZeroDash");
            formControlUtil.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
            formControlUtil.AddField("CreditLimit", "Currency");
            formControlUtil.AddField("OverdueLimit", "Currency");
            formControlUtil.AddField("TotalOverDue", "Currency");
            formControlUtil.AddField("LocalTotalOverDue", "Currency");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DueDate", "Date");
            formControlUtil.AddField("AgingDate", "Date");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("LocalOutstanding", "Currency");
            formControlUtil.AddField("MTDPay", "Currency");
            formControlUtil.AddField("PDCheque", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("LocalPaymentAmt", "Currency");
            formControlUtil.AddField("MTDSPA", "Currency");
            formControlUtil.AddField("YTDSPA", "Currency");
            formControlUtil.AddField("LastPayDate", "Date");
            formControlUtil.AddField("LastPayAmount", "Currency");
            formControlUtil.AddField("LastPayLocalAmount", "Currency");
            formControlUtil.AddField("TotalGainLoss", "Currency");

            // The loop runs for i = 0 to 23, which is 24 passes and 96 fields. For example, i = 5
            // adds Aging5, Aging5AndOver, LocalAging5 and LocalAging5AndOver. InvariantCulture
            // keeps the digits in the field names the same in every culture.
            for (int i = 0; i <= 23; i++)
            {
                String s = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                formControlUtil.AddField(String.Format("Aging{0}", s), "CurrencyZeroEmpty");
                formControlUtil.AddField(String.Format("Aging{0}AndOver", s), "CurrencyZeroEmpty");
                formControlUtil.AddField(String.Format("LocalAging{0}", s), "CurrencyZeroEmpty");
                formControlUtil.AddField(String.Format("LocalAging{0}AndOver", s), "CurrencyZeroEmpty");
            }

            // debtor aging month association
            formControlUtil.AddField("AgingJan", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingFeb", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingMar", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingApr", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingMay", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingJun", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingJul", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingAug", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingSep", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingOct", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingNov", "CurrencyZeroEmpty");
            formControlUtil.AddField("AgingDec", "CurrencyZeroEmpty");

            formControlUtil.AddField("LocalAgingJan", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingFeb", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingMar", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingApr", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingMay", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingJun", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingJul", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingAug", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingSep", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingOct", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingNov", "CurrencyZeroEmpty");
            formControlUtil.AddField("LocalAgingDec", "CurrencyZeroEmpty");
            formControlUtil.InitControls(this);
        }

        // Hide or show report condition settings
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            // Only the panel for the current mode is toggled; the other mode's panel is left
            // alone. The button text then offers the opposite action.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;

                if (pnAdvancedCriteria.Visible == true)
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
            else
            {
                pnBasicCriteria.Visible = !pnBasicCriteria.Visible;

                if (pnBasicCriteria.Visible == true)
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
        }

        private void gvReport_Layout(object sender, EventArgs e)
        {
            // The layout of the grid view can change the group-panel setting, so the button state
            // is checked again here.
            ToggleGridButtons();
        }

        private void ToggleGridButtons()
        {
            // The toggle button is enabled only when the master view shows its group panel and the
            // grid has a data source. Until an inquiry binds data it stays disabled, and so does
            // its F6 shortcut.
            sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }

        // Event chkedtShowGroupCompany check changed
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Called from the constructor and from both CheckedChanged handlers, and it always
        /// recomputes both rules from the current check states.
        /// </summary>
        private void EnableOthersGroup()
        {
            // The sub-company option depends on the group-company option. Unchecking group company
            // also clears sub company, so a hidden choice is not left set.
            if (chkedtShowGroupCompany.Checked == true)
                chkedtShowSubCompany.Enabled = true;
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            // The local currency picker is shown only for the two user-defined methods (local
            // only, or multi-currency by user define).
            if (this.chkedtLocalCurrencyByUserDefineOnly.Checked == true ||
                this.chkedtMultiCurrencyByUserDefine.Checked == true)
            {
                this.ucLocalCurrency1.Visible = true;
            }
            else
            {
                this.ucLocalCurrency1.Visible = false;
            }
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormDebtorAging_KeyDown(object sender, KeyEventArgs e)
        {
            // F9, F8, F7 and F6 click Inquiry, Preview, Print and Toggle Options. Each key only
            // acts while its button is enabled, so the shortcuts follow the same rules as the
            // buttons.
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

        private void cbedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The advanced and basic sort combos both go to the same SortMaster and SortDetail
            // methods, which receive the combo that changed.
            SortMaster(cbedtSortBy);
        }

        private void cbedtDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortDetail(cbedtDetailSorting);
        }

        private void cbedtSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortMaster(cbedtSortBy2);
        }

        private void cbedtDetailSorting2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortDetail(cbedtDetailSorting2);
        }

        private void FormDebtorAging_Activated(object sender, EventArgs e)
        {
            // The lookup lists are rebuilt each time the form is activated. In advanced mode all
            // selectors are refreshed, and the currency selectors only when multi-currency is
            // enabled. In basic mode only the basic debtor selector is refreshed. Unlike
            // InitializeUserControls, the error here is shown without an owner window.
            try
            {
                if (myFormHelper.Criteria.AdvancedOptions)
                {
                    ucDebtorSelector1.RefreshLookupEditBuilder();
                    ucDebtorTypeSelector1.RefreshLookupEditBuilder();
                    ucSalesAgentSelector1.RefreshLookupEditBuilder();
                    ucAreaSelector1.RefreshLookupEditBuilder();

                    if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                    {
                        ucCurrencySelector1.RefreshLookupEditBuilder();
                        ucLocalCurrency1.RefreshUC();
                    }
                }
                else
                {
                    ucDebtorSelector2.RefreshLookupEditBuilder();
                }
            }
            catch (DataAccessException Ex)
            {
                AppMessage.ShowErrorMessage(Ex.Message);
            }
        }

        private void chkedtWithDetails_CheckedChanged(object sender, EventArgs e)
        {
            SetWithPDCheques();
        }

        private void SetWithPDCheques()
        {
            // PD cheques can be chosen only when details are included on either panel. When
            // neither details box is checked, both PD cheque boxes are disabled and cleared
            // together.
            if (chkedtWithDetails.Checked == true || chkedtWithDetails2.Checked == true)
            {
                chkedtWithPDCheques.Enabled = true;
                chkedtWithPDCheques2.Enabled = true;
            }
            else
            {
                chkedtWithPDCheques.Enabled = false;
                chkedtWithPDCheques.Checked = false;

                chkedtWithPDCheques2.Enabled = false;
                chkedtWithPDCheques2.Checked = false;
            }
        }

        private void cbedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change in aging months renames the captions, rebuilds the master and detail aging
            // columns, and marks the form as modified.
            SetAgingMonthsCaption();
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            this.isModified = true;
        }

        private void RefreshDesignReport()
        {
            // The Design Report button is visible only to users who have the TOOLS_RPT_SHOW right.
            bool accessRight = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessRight);
        }

        #endregion

        // Popup text editor when click on contact info details
        private void repositoryItemButtonEdit_ContactInfo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The focused row handle is turned into a data-source index, because handles differ
            // from table positions once the grid is sorted or grouped. The editor then opens the
            // matching row of DebtorAgingByAgentTable on its ContactInfo column.
            int dataSourceIndex = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);

            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor formRichTextEditor
   = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myFormHelper.DebtorAgingByAgentTable, dataSourceIndex, "ContactInfo", "Contact Info", false))
            {
                // The editor is shown modally with this form as owner, and the using block
                // disposes of it after it closes.
                formRichTextEditor.ShowDialog(this);
            }
        }
    }
}
