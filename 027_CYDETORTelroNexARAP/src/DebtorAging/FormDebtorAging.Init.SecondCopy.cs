/*
 * Builds the debtor aging report window and loads its saved state. The constructor fills the
 * option combo boxes with localized enum strings. It then loads the saved criteria and report
 * option, falling back to new defaults, and pushes the criteria into either the advanced controls
 * or the basic ones, whose names end in 2. Next it registers column formats, grid layouts, mouse
 * helpers and the three detail views under the master grid. On Load it adapts the layout to the
 * multi-currency module and subscribes to module changes, which are marshalled back through
 * BeginInvoke, and then runs the script hook OnFormInitialize. The shared myCriteria must be
 * loaded before any method that reads it, and its AdvancedOptions flag decides which control set
 * is filled and refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;

using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.CommonForms;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    public partial class FormDebtorAging : DevExpress.XtraEditors.XtraForm
    {
        public FormDebtorAging(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The script object created here under the "DebtorAgingReport" name is what
            // FormDebtorAging_Load later calls to run OnFormInitialize.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "DebtorAgingReport");
            // Items are added in the order GetEnumStrings returns them, and InitializeSettings
            // later picks items by casting enum values to int. The two only line up while that
            // order matches the enum values, for every combo filled here.
            this.cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            this.cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            this.cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
            this.cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
            this.cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
            this.cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));

            // Must be set before the calls below, because UserAuthentication, DebtorAging and
            // LoadCriteriaReportOptionFromDisk all read myDBSetting.
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);

            this.myDebtorAging = DebtorAging.Create(this.myDBSetting);
            this.myReport = new DebtorAgingReport(this.myDebtorAging, this.myDBSetting);
            // This has to run before InitializeUserControls and InitializeSettings, which
            // dereference myCriteria and would fail on a null reference if it were not loaded yet.
            LoadCriteriaReportOptionFromDisk();

            this.sbtnPreview.ReportType = "Debtor Aging";
            this.sbtnPreview.SetDBSetting(myDBSetting);
            this.sbtnPrint.ReportType = "Debtor Aging";
            this.sbtnPrint.SetDBSetting(myDBSetting);

            // Both aging date editors start at today with the time part dropped, so basic and
            // advanced mode begin from the same date.
            this.dateEditAging.DateTime = DateTime.Now.Date;
            this.dateEditAging2.DateTime = DateTime.Now.Date;

            // This disables the button at startup. RefreshDesignReport below sets only its
            // Visibility from the access right, not Enabled.
            barBtnDesignReport.Enabled = false;

            // The order matters: selectors first, then control values from myCriteria.
            // EnableOthersGroup must follow InitializeSettings because it reads the group company
            // and user-defined currency checkboxes that InitializeSettings has just set.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            EnableOthersGroup();
            FormatZeroCurrencyfield();

            // Each layout object is tied to this form's Name together with one view, so every grid
            // view gets its own layout under the same form.
            this.myMasterGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            this.myDetailGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            CustomizeGridLayout customizeGridLayout1 = new CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCPayment);
            CustomizeGridLayout customizeGridLayout2 = new CustomizeGridLayout(myDBSetting, this.Name, this.gvGainLoss);

            // One MouseDownHelper instance serves all four grid views.
            this.myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvMaster);
            myMouseDownHelper.Init(this.gvDetail);
            myMouseDownHelper.Init(this.gvPDCPayment);
            myMouseDownHelper.Init(this.gvGainLoss);

            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvGainLoss);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvGainLoss);

            // Limits both aging date editors to the date range SQL Server accepts.
            XtraEditors.SetValidSqlServerDateRange(this.dateEditAging);
            XtraEditors.SetValidSqlServerDateRange(this.dateEditAging2);

            // The level tree is cleared, then each detail view is registered under a relation
            // name. A detail view is shown under a master row only when the bound data source has
            // a relation with that exact name.
            this.gctrReport.LevelTree.Nodes.Clear();
            this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
            this.gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", this.gvPDCPayment);
            this.gctrReport.LevelTree.Nodes.Add("MasterGainLossDetail", this.gvGainLoss);

            gvDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
            gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);
            gvGainLoss.ViewCaption = Localizer.GetString(ARAPStringId.Code_GainLoss);

            // This is called once now to set the starting visibility. It is then registered as a
            // listener, with this form, so later changes to the access rights re-run it.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(this.RefreshDesignReport, this);

            HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Aging_Report.htm");
            // Records the window opening in the activity log, with a localized message that
            // includes the current login user ID.
            Activity.Log(
                dbSetting,
                "",
                0,
                0,
                Localizer.GetString(ARAPStringId.OpenedDebtorAgingWindow, myUserAuthentication.LoginUserID),
                "");

            // Reset last so that a change handler run during setup, such as
            // cbedtAgingMonths_SelectedIndexChanged, does not leave a freshly opened form marked
            // as modified.
            isModified = false;
        }

        /// <summary>
        /// Shows only the panel for the current mode and sets the switch button caption to offer
        /// the other mode. It then binds each selector to the matching filter object held by
        /// myCriteria.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myCriteria.AdvancedOptions == false)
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
                // Both debtor selectors receive the same DebtorFilter instance, so the basic and
                // advanced debtor choices edit one shared filter.
                this.ucDebtorSelector1.Initialize(myDBSetting, myCriteria.DebtorFilter, true, false);
                this.ucDebtorSelector2.Initialize(myDBSetting, myCriteria.DebtorFilter, true, false);
                this.ucSalesAgentSelector1.Initialize(myDBSetting, myCriteria.SalesAgentFilter);
                this.ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
                this.ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
                this.ucDebtorTypeSelector1.Initialize(myDBSetting, myCriteria.DebtorTypeFilter);
                this.ucLocalCurrency1.Initialize(myDBSetting, true);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Copies the values of myCriteria into the checkboxes and combo boxes. For the
        /// mode-specific options, it fills only the set that the current mode displays.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtZeroBalance.Checked = myCriteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
            chkedtShowDebtorCurrency.Checked = myCriteria.ShowDebtorCurrency;
            chkedtShowLocalCurrency.Checked = myCriteria.ShowLocalCurrency;

            // Exactly one of the four currency method checkboxes ends up checked, chosen in this
            // order: DebtorCurrency, then LocalCurrencyByDocument, then the
            // ShowMultiCurrencyByUserDefine flag. For example, a method other than the first two
            // with the flag set to true checks only chkedtMultiCurrencyByUserDefine.
            if (myCriteria.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.DebtorCurrency)
            {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myCriteria.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;                
            }
            else if (!myCriteria.ShowMultiCurrencyByUserDefine)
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
            
            // Only the controls of the active mode receive the criteria values; the other set
            // keeps whatever values it had.
            if (myCriteria.AdvancedOptions)
            {
                // SelectedIndex is the enum value cast to int. It picks the right item only
                // because the constructor added the items in that same enum order.
                this.cbedtAlignment.SelectedIndex = (int)myCriteria.Alignment;
                this.cbedtGroupBy.SelectedIndex = (int)myCriteria.GroupBy;
                this.chkedtWithDetails.Checked = myCriteria.WithDetails;
                this.chkedtWithPDCheques.Checked = myCriteria.WithPDCheque;
                this.chkedtWithSalesAnalysis.Checked = myCriteria.WithSalesAnalysis;
                this.chkedtShowCriteria.Checked = myCriteria.IsShowCriteria;
                this.cbedtSortBy.SelectedIndex = (int)myCriteria.SortBy;
                this.cbedtDetailSorting.SelectedIndex = (int)myCriteria.DetailSorting;
                this.chkedtShowCriteria.Checked = myCriteria.IsShowCriteria;
            }
            else
            {
                this.cbedtAlignment2.SelectedIndex = (int)myCriteria.Alignment;
                this.cbedtGroupBy2.SelectedIndex = (int)myCriteria.GroupBy;
                this.chkedtWithDetails2.Checked = myCriteria.WithDetails;
                this.chkedtWithPDCheques2.Checked = myCriteria.WithPDCheque;
                this.chkedtWithSalesAnalysis2.Checked = myCriteria.WithSalesAnalysis;
                this.chkedtShowCriteria2.Checked = myCriteria.IsShowCriteria;
                this.cbedtSortBy2.SelectedIndex = (int)myCriteria.SortBy;
                this.cbedtDetailSorting2.SelectedIndex = (int)myCriteria.DetailSorting;
                this.chkedtShowCriteria2.Checked = myCriteria.IsShowCriteria;
            }
        }


        /// <summary>
        /// Loads the criteria, which are stored with the database setting, and the report option,
        /// which is loaded without it. Each load swallows every exception and falls back to a new
        /// default object when it ends up null.
        /// </summary>
        private void LoadCriteriaReportOptionFromDisk()
        {
            try
            {
                // A failed read or a stored object of another type throws here. The catch leaves
                // myCriteria null, so the block below creates default criteria.
                myCriteria = (InternalDebtorAgingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorAgingCriteria.setting");
            }
            catch
            { }
            if (myCriteria == null)
            {
                myCriteria = new InternalDebtorAgingCriteria(myDBSetting);
            }
            else
            {
                // A loaded criteria object gets the current myDBSetting attached, so it works
                // against the database this form was opened for.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorAgingReportOption.setting");
            }
            catch
            { }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// The file name must match the one LoadCriteriaReportOptionFromDisk reads, or saved
        /// criteria would never be found again.
        /// </summary>
        private void SaveCriteriaToDisk()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorAgingCriteria.setting");
        }

        /// <summary>
        /// Uses the same file name that LoadCriteriaReportOptionFromDisk reads for the report
        /// option.
        /// </summary>
        private void SaveReportOptionToDisk()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "DebtorAgingReportOption.setting");
        }

        /// <summary>
        /// This is the module listener callback registered in FormDebtorAging_Load, and it ignores
        /// its controller argument. BeginInvoke queues SetModuleFeature on the form's UI thread
        /// without waiting, and it needs the window handle that exists once Load has run.
        /// </summary>
        void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// When multi-currency is off, hides the currency controls, resets the currency filter and
        /// display choices, and switches to a shorter layout. When it is on, it only shows the
        /// controls again and restores the taller layout; the checkbox states are left as they are.
        /// </summary>
        void SetModuleFeature() 
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
            {
                pnOtherBottom.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                // With the currency selector hidden, the filter is set to All so it places no
                // currency restriction on the report.
                myCriteria.CurrencyFilter.Type = FilterType.All;
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtShowDebtorCurrency.Checked = true;
                chkedtShowLocalCurrency.Checked = false;
                chkedtShowDebtorCurrency.Visible = false;
                chkedtShowLocalCurrency.Visible = false;
                // Sizes and positions are given as values passed through CalcNewX and CalcNewY. In
                // this shorter layout gbGripOption sits at (504, 94), beside the filter box, while
                // the full layout places it at (4, 250), below it.
                gbFilter.Size = new Size(CalcNewX(499), CalcNewY(132));
                gbOther.Size = new Size(CalcNewX(270), CalcNewY(86));
                gbReport.Location = new Point(CalcNewX(4), CalcNewY(140));
                gbGripOption.Location = new Point(CalcNewX(504), CalcNewY(94));
                gbGripOption.Size = new Size(CalcNewX(146), CalcNewY(44));
                pnAdvancedCriteria.Size = new Size(CalcNewX(792), CalcNewY(228));
            }
            else
            {
                pnOtherBottom.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                chkedtShowDebtorCurrency.Visible = true;
                chkedtShowLocalCurrency.Visible = true;
                gbFilter.Size = new Size(CalcNewX(499), CalcNewY(154));
                gbOther.Size = new Size(CalcNewX(270), CalcNewY(266));
                gbReport.Location = new Point(CalcNewX(4), CalcNewY(161));
                gbGripOption.Location = new Point(CalcNewX(4), CalcNewY(250));
                gbGripOption.Size = new Size(CalcNewX(496), CalcNewY(44));
                pnAdvancedCriteria.Size = new Size(CalcNewX(792), CalcNewY(298));
            }
        }

        /// <summary>
        /// Applies the module state once directly, then subscribes so that later module changes
        /// re-apply it through InvokeModuleFeature. The delegate is kept in myModuleDelegate, which
        /// holds the same instance that was registered.
        /// </summary>
        private void FormDebtorAging_Load(object sender, EventArgs e)
        {
            SetModuleFeature();

            myModuleDelegate = InvokeModuleFeature;
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            
            ToggleGridButtons();

            FormInitializeEventArgs args = new FormInitializeEventArgs(this.pnAdvancedCriteria,
                this.pnBasicCriteria,
                this.panelBottom,
                this.tabControl1,
                this.gctrReport,
                this,
                this.myDebtorAging);
            // The Type array selects the script's OnFormInitialize overload that takes
            // FormInitializeEventArgs. The args give the script access to both criteria panels,
            // the bottom panel, the tab control, the grid, the form and myDebtorAging.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Registers field names with the format names to apply, then InitControls(this) applies
        /// them to the form's controls. The list holds 146 names: 26 named fields, 96 from the loop
        /// and 24 monthly fields.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil fcUtil = new FormControlUtil(myDBSetting, false);

            fcUtil.AddField("Balance", "CurrencyZeroDash");
            fcUtil.AddField("LocalBalance", "CurrencyZeroDash");
            fcUtil.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
            fcUtil.AddField("TotalOverDue", "Currency");
            fcUtil.AddField("LocalTotalOverDue", "Currency");
            fcUtil.AddField("CurrencyRate", "CurrencyRate");
            fcUtil.AddField("RevalueRate", "CurrencyRate");
            fcUtil.AddField("CreditLimit", "Currency");
            fcUtil.AddField("OverdueLimit", "Currency");
            fcUtil.AddField("ExpiryDate", "Date");
            fcUtil.AddField("DocDate", "Date");
            fcUtil.AddField("DueDate", "Date");
            fcUtil.AddField("AgingDate", "Date");
            fcUtil.AddField("Outstanding", "Currency");
            fcUtil.AddField("LocalOutstanding", "Currency");
            fcUtil.AddField("MTDPay", "Currency");
            fcUtil.AddField("PDCheque", "Currency");
            fcUtil.AddField("PaymentAmt", "Currency");
            fcUtil.AddField("LocalPaymentAmt", "Currency");
            fcUtil.AddField("MTDSPA", "Currency");
            fcUtil.AddField("YTDSPA", "Currency");
            fcUtil.AddField("LastPayDate", "Date");
            fcUtil.AddField("LastPayAmount", "Currency");
            fcUtil.AddField("LastPayLocalAmount", "Currency");
            fcUtil.AddField("GainLoss", "Currency");
            fcUtil.AddField("TotalGainLoss", "Currency");
            // The loop runs for i from 0 to 23, which is 24 passes of four names each, so 96
            // names. For example, i = 3 adds Aging3, Aging3AndOver, LocalAging3 and
            // LocalAging3AndOver. InvariantCulture keeps the digits in these names independent of
            // the user's culture.
            for (int i = 0; i <= 23; i++)
            {
                string index = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                fcUtil.AddField(string.Format("Aging{0}", index), "CurrencyZeroEmpty");
                fcUtil.AddField(string.Format("Aging{0}AndOver", index), "CurrencyZeroEmpty");
                fcUtil.AddField(string.Format("LocalAging{0}", index), "CurrencyZeroEmpty");
                fcUtil.AddField(string.Format("LocalAging{0}AndOver", index), "CurrencyZeroEmpty");
            }
            //Month's aging
            fcUtil.AddField("AgingJan", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingFeb", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingMar", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingApr", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingMay", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingJun", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingJul", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingAug", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingSep", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingOct", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingNov", "CurrencyZeroEmpty");
            fcUtil.AddField("AgingDec", "CurrencyZeroEmpty");
            //Local month's aging
            fcUtil.AddField("LocalAgingJan", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingFeb", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingMar", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingApr", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingMay", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingJun", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingJul", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingAug", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingSep", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingOct", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingNov", "CurrencyZeroEmpty");
            fcUtil.AddField("LocalAgingDec", "CurrencyZeroEmpty");

            fcUtil.InitControls(this);
        }

        /// <summary>
        /// Shows or hides only the panel of the current mode and sets the button caption to the
        /// action now available. In advanced mode, for example, hiding pnAdvancedCriteria makes the
        /// caption offer Show Options.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myCriteria.AdvancedOptions)
            {
                this.pnAdvancedCriteria.Visible = !this.pnAdvancedCriteria.Visible;
                if (this.pnAdvancedCriteria.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions); ;
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions); ;
                }
            }
            else
            {
                this.pnBasicCriteria.Visible = !this.pnBasicCriteria.Visible;
                if (this.pnBasicCriteria.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions); ;
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
        }

        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// Enables the toggle button only while the master view shows its group panel and the grid
        /// has a data source. It is checked once on Load and again on each gvReport layout change.
        /// </summary>
        private void ToggleGridButtons()
        {
            sbtnToggleOptions.Enabled = this.gvMaster.OptionsView.ShowGroupPanel && (gctrReport.DataSource != null);
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Show Sub Company is only allowed together with Show Group Company; unchecking the group
        /// option also clears the sub company option. The local currency selector is visible only
        /// when one of the two user-defined currency methods is checked.
        /// </summary>
        private void EnableOthersGroup()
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
            if (chkedtLocalCurrencyByUserDefineOnly.Checked || chkedtMultiCurrencyByUserDefine.Checked)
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
            EnableOthersGroup();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// F9 runs the inquiry, F8 preview, F7 print and F6 the options toggle. Each key acts only
        /// when its button is enabled, so a shortcut cannot bypass a disabled button.
        /// </summary>
        private void FormDebtorAging_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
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
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Both sort combos, in basic and advanced mode, go through SortMaster and SortDetail with
        /// their own combo passed in, so the two modes sort the same way.
        /// </summary>
        private void cbedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Runs on every activation of the form and refreshes the lookups of the active mode only.
        /// The currency lookups are refreshed only while multi-currency is enabled, which is when
        /// SetModuleFeature shows their selector.
        /// </summary>
        private void FormDebtorAging_Activated(object sender, EventArgs e)
        {
            try
            {
                if (myCriteria.AdvancedOptions)
                {
                    ucDebtorSelector1.RefreshLookupEditBuilder();
                    ucDebtorTypeSelector1.RefreshLookupEditBuilder();
                    ucSalesAgentSelector1.RefreshLookupEditBuilder();
                    ucAreaSelector1.RefreshLookupEditBuilder();
                    if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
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
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Updates the aging month captions, then the master columns, then the detail columns, and
        /// marks the form as modified.
        /// </summary>
        private void cbedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAgingMonthsCaption();
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            isModified = true;
        }

        private void repositoryItemButtonEdit_ContactInfo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // GetDataSourceRowIndex turns the focused view row handle into the row index of the
            // underlying table. The view handle no longer matches that index once the rows are
            // sorted or grouped.
            int rowIndex = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);
            // The editor opens on the ContactInfo column of that row in
            // myDebtorAging.ResultDataTable, and the using block disposes the dialog after it
            // closes.
            using (CommonForms.FormRichTextEditor frm = new CommonForms.FormRichTextEditor(myDBSetting, myDebtorAging.ResultDataTable, rowIndex, "ContactInfo", "Contact Info", false))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the design report button only when the current user has the TOOLS_RPT_SHOW right
        /// and hides it otherwise. The same method also runs whenever the access rights change,
        /// through the listener added in the constructor.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool hasRight = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = hasRight ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

    
    }
}
