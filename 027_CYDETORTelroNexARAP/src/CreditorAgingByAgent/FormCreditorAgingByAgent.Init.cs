/*
 * Runs a creditor aging inquiry window with two parallel sets of criteria controls: an advanced
 * panel, and a basic panel whose controls end in "2". Both sets read and write one shared Criteria
 * object held by the helper. The constructor restores the saved criteria into the controls and
 * prepares the grids. Load applies multi-currency licensing and calls the script hook
 * "OnFormInitialize". An inquiry checks the aging date, saves the criteria, picks a multi-currency
 * method and calls the helper's Inquire. It then binds the helper's table to the grid and calls
 * the script hook "OnFormInquiry". The isModified flag records aging-month changes so the aging
 * columns are rebuilt over a saved layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR;
using CYDETOR.Controls;
using CYDETOR.Localization;
using System.Globalization;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.Data;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
    [CYDETOR.Application.SingleInstanceThreadForm()]
    public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        
        /// <summary>
        /// Order matters here. Controls must exist before anything touches them, and the combos
        /// must be filled before InitializeSettings sets their SelectedIndex. The dependent enable
        /// states are applied only after the saved checkbox values are restored.
        /// </summary>
        public FormCreditorAgingByAgent(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object is kept so that Load and each inquiry can call its
            // "OnFormInitialize" and "OnFormInquiry" methods.
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "CreditorAgingByAgentReport");

            #region Set User Authentication object

            this.myDBSetting = dbSetting;
            // The authentication object supplies the access right checked by RefreshDesignReport
            // and the login ID written to the activity log.
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            #endregion

            #region Initialize Helper

            // The helper owns Criteria, which all selectors and settings are bound to, and
            // CreditorAgingByAgentTable, which Inquire fills and the grid displays.
            this.myFormHelper = CYDETOR.TelroNex.ARAP.CreditorAgingByAgent.CreditorAgingByAgentHelper.Create(this.myDBSetting);

            #endregion

            #region Initialize Printing Control

            // Preview and print share the same report type and database setting, so both buttons
            // work from the same report definition.
            this.sbtnPreview.ReportType = "Creditor Aging By Agent";
            this.sbtnPreview.SetDBSetting(this.myDBSetting);
            this.sbtnPrint.ReportType = "Creditor Aging By Agent";
            this.sbtnPrint.SetDBSetting(this.myDBSetting);

            #endregion

            #region Initialize Dates

            // Both mode editors default to today at midnight. In basic mode the inquiry copies
            // dateEditAging2 into dateEditAging, because only dateEditAging is passed to Inquire.
            this.dateEditAging.DateTime = DateTime.Now.Date;
            this.dateEditAging2.DateTime = DateTime.Now.Date;

            #endregion

            // Report design stays disabled until the first inquiry enables it.
            this.barBtnDesignReport.Enabled = false;
            // Items are added in enum order, so an enum value cast to int can serve as the combo's
            // SelectedIndex in InitializeSettings. A combo left empty would make those indexes out
            // of range.
            this.cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption)));
            this.cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption)));
            this.cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption)));
            this.cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption)));
            this.cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            this.cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));

            // InitializeUserControls picks the visible panel and binds the selectors to Criteria.
            // InitializeSettings copies the remaining criteria into checkboxes and combos.
            // InitializeFormControl registers display formats for the result fields.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            
            // These two calls run after the checkboxes are restored, so a saved state such as
            // "with PD cheques" but no details is cleared, and sub-company is unchecked when group
            // company is off.
            SetWithPDCheques();
            EnableOthersGroup();
            FormatZeroCurrencyfield();

            // Counts AccNo within each group. The leading tab sets the count apart from the group
            // caption.
            this.gvMaster.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "AccNo", null, "\t" + Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
            // The master and detail layout objects are kept in fields for the HasDefaultLayout
            // checks during inquiry. The PDC payment layout is not stored, so no such check
            // applies to that view.
            myMasterGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            myDetailGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);

            // All three views get the same mouse-down handling and right-click row selection, so a
            // right-click context action applies to the row under the pointer.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
            myMouseDownHelper.Init(gvDetail);
            myMouseDownHelper.Init(gvPDCPayment);

            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);

            // Keeps both aging dates within the range a SQL Server date column accepts.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(dateEditAging);
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(dateEditAging2);

            // Level nodes are matched to the bound data's relations by name. "MasterDetail" and
            // "MasterPDCPaymentDetail" must therefore equal the relation names in the table's
            // DataSet, or the child views will not show.
            this.gctrReport.LevelTree.Nodes.Clear();
            this.gctrReport.LevelTree.Nodes.Add("MasterDetail", this.gvDetail);
            this.gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", this.gvPDCPayment);

            this.gvDetail.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_Detail);
            this.gvPDCPayment.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_PaymentPDC);

            // Sets the design button's visibility once now. The listener re-runs the same check
            // whenever the user's access rights change while the form is open.
            RefreshDesignReport();

            myUserAuthentication.AccessRight.AddListener(new Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Aging_By_Agent_Report.htm");

            ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.OpenedCreditorAgingByAgentWindow, this.myUserAuthentication.LoginUserID), "");

            // Cleared last so that any aging-month change made during setup does not count. After
            // this, only a user change forces the aging columns to be rebuilt over a saved layout.
            this.isModified = false;
        }

        /// <summary>
        /// Only the panel of the active mode is shown, and the switch button's caption names the
        /// other mode. Both creditor selectors share Criteria.CreditorFilter, so either mode edits
        /// the same filter. A DataAccessException is shown to the user, and the selectors after the
        /// failing one stay uninitialized.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                this.pnAdvancedCriteria.Visible = true;
                this.pnBasicCriteria.Visible = false;
            }
            else
            {
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                this.pnAdvancedCriteria.Visible = false;
                this.pnBasicCriteria.Visible = true;
            }

            try
            {
                this.ucCreditorSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorFilter, true, false);
                this.ucCreditorSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorFilter, true, false);
                this.ucPurchaseAgentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.PurchaseAgentFilter);
                this.ucAreaSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AreaFilter);
                this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CurrencyFilter);
                this.ucCreditorTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorTypeFilter);
                this.ucLocalCurrency1.Initialize(this.myDBSetting, false);
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Mode-independent options go to the single set of checkboxes. Grouping, sorting,
        /// alignment and the detail options go only to the active mode's controls, so the other
        /// mode's controls keep their designer defaults.
        /// </summary>
        private void InitializeSettings()
        {
            this.chkedtZeroBalance.Checked = this.myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtShowGroupCompany.Checked = this.myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = this.myFormHelper.Criteria.ShowSubCompany;
            this.chkedtUseDocDate2.Checked = this.myFormHelper.Criteria.UseDocDate2;
            this.chkedtShowCreditorCurrency.Checked = this.myFormHelper.Criteria.ShowCreditorCurrency;
            this.chkedtShowLocalCurrency.Checked = this.myFormHelper.Criteria.ShowLocalCurrency;

            // Exactly one multi-currency option is checked. Any method other than creditor
            // currency or document currency falls back to the two user-defined options, told
            // apart by ShowMultiCurrencyByUserDefine as the inquiry saves them.
            if (this.myFormHelper.Criteria.ShowMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.ByCreditorCurrency)
            {
                this.chkedtCreditorCurrency.Checked = true;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }
            else
            {
                if (this.myFormHelper.Criteria.ShowMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.ByDocumentCurrency)
                {
                    this.chkedtCreditorCurrency.Checked = false;
                    this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                    this.chkedtLocalCurrencyByDoc.Checked = true;
                }
                else
                {
                    this.chkedtCreditorCurrency.Checked = false;
                    // Exactly one of the two user-define boxes is checked. For example,
                    // ShowMultiCurrencyByUserDefine = true checks chkedtMultiCurrencyByUserDefine
                    // and unchecks chkedtLocalCurrencyByUserDefineOnly.
                    this.chkedtLocalCurrencyByUserDefineOnly.Checked = !this.myFormHelper.Criteria.ShowMultiCurrencyByUserDefine;
                    this.chkedtMultiCurrencyByUserDefine.Checked = this.myFormHelper.Criteria.ShowMultiCurrencyByUserDefine;
                    this.chkedtLocalCurrencyByDoc.Checked = false;
                }
            }

            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                // These casts depend on the combos having been filled in enum order in the
                // constructor.
                this.cbedtAlignment.SelectedIndex = myFormHelper.Criteria.Alignment;
                this.cbedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                this.chkedtWithDetails.Checked = myFormHelper.Criteria.WithDetails;
                this.chkedtWithPDCheques.Checked = myFormHelper.Criteria.WithPDCheque;
                this.chkedtWithPurchaseAnalysis.Checked = myFormHelper.Criteria.WithPurchaseAnalysis;
                this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
                this.cbedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                this.cbedtDetailSorting.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;                
                this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
            }
            else
            {
                this.cbedtAlignment2.SelectedIndex = myFormHelper.Criteria.Alignment;
                this.cbedtGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                this.chkedtWithDetails2.Checked = myFormHelper.Criteria.WithDetails;
                this.chkedtWithPDCheques2.Checked = myFormHelper.Criteria.WithPDCheque;
                this.chkedtWithPurchaseAnalysis2.Checked = myFormHelper.Criteria.WithPurchaseAnalysis;
                this.chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
                this.cbedtSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                this.cbedtDetailSorting2.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
                this.chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
            }
        }

        /// <summary>
        /// A module controller listener may fire off the UI thread. BeginInvoke queues
        /// SetModuleFeature on the form's thread and returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides everything tied to the multi-currency license and resizes the criteria
        /// group boxes to match. Design-time coordinates are passed through CalcNewX/CalcNewY. Load
        /// calls this once, and it is called again through InvokeModuleFeature when the license
        /// state changes.
        /// </summary>
        private void SetModuleFeature()
        {
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.pnOtherBottom.Visible = false;
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                // Without the license the currency selector is hidden, so the filter is reset to
                // All. A previously saved currency filter then cannot narrow the inquiry out of
                // sight. The multi-currency method is also forced to creditor currency.
                this.myFormHelper.Criteria.CurrencyFilter.Type = SearchFilter.FilterType.All;
                this.chkedtCreditorCurrency.Checked = true;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;

                this.chkedtShowCreditorCurrency.Checked = true;
                this.chkedtShowLocalCurrency.Checked = false;

                this.chkedtShowCreditorCurrency.Visible = false;
                this.chkedtShowLocalCurrency.Visible = false;

                // Compact layout: the filter box is 132 high instead of 154, and the other-options
                // box is 106 instead of 286. The grid option box moves beside them at (504,116)
                // and narrows to 146. The advanced panel shrinks from 298 to 228 in height.
                this.gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(132));
                this.gbOther.Size = new System.Drawing.Size(CalcNewX(268), CalcNewY(106));
                this.gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(140));
                this.gbGripOption.Location = new System.Drawing.Point(CalcNewX(504), CalcNewY(116));
                this.gbGripOption.Size = new System.Drawing.Size(CalcNewX(146), CalcNewY(44));
                this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(228));
            }
            else
            {
                this.pnOtherBottom.Visible = true;
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                this.chkedtShowCreditorCurrency.Visible = true;
                this.chkedtShowLocalCurrency.Visible = true;

                // Full layout: the grid option box sits under the report box at (4,250) and widens
                // to 496, leaving room for the currency options inside gbOther.
                this.gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(154));
                this.gbOther.Size = new System.Drawing.Size(CalcNewX(268), CalcNewY(286));
                this.gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(161));
                this.gbGripOption.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(250));
                this.gbGripOption.Size = new System.Drawing.Size(CalcNewX(496), CalcNewY(44));
                this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(298));
            }
        }

        /// <summary>
        /// The license layout is applied before the form is first shown, and a listener owned by
        /// this form is registered for later changes. The grid button state is then set before the
        /// script hook runs. The script receives both criteria panels, the bottom panel, the tab
        /// control, the grid, the form and the helper, so it can adjust them.
        /// </summary>
        private void FormCreditorAging_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            ToggleGridButtons();
            FormInitializeEventArgs e1 = new FormInitializeEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, this.myFormHelper);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        /// <summary>
        /// Registers each result field name with a display format, then applies all of them to this
        /// form's controls in one InitControls call. That call must come after every AddField. The
        /// names follow the pattern the result table's columns use.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil fcUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting, false);

            fcUtil.AddField("Balance", "CurrencyZeroDash");
            fcUtil.AddField("LocalBalance", "CurrencyZeroDash");
            fcUtil.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
            fcUtil.AddField("CreditLimit", "Currency");
            fcUtil.AddField("OverdueLimit", "Currency");
            fcUtil.AddField("TotalOverDue", "Currency");
            fcUtil.AddField("LocalTotalOverDue", "Currency");
            fcUtil.AddField("ExpiryDate", "Date");
            fcUtil.AddField("DocDate", "Date");
            fcUtil.AddField("DocDate2", "Date");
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
            fcUtil.AddField("TotalGainLoss", "Currency");
            // i runs 0 to 23, so this adds 24 × 4 = 96 fields. For example, i = 5 gives Aging5,
            // Aging5AndOver, LocalAging5 and LocalAging5AndOver. InvariantCulture keeps the digits
            // ASCII whatever the user's culture.
            for (int i = 0; i <= 23; i++)
            {
                string seq = i.ToString(CultureInfo.InvariantCulture);

                fcUtil.AddField(string.Format("Aging{0}", seq), "CurrencyZeroEmpty");
                fcUtil.AddField(string.Format("Aging{0}AndOver", seq), "CurrencyZeroEmpty");
                fcUtil.AddField(string.Format("LocalAging{0}", seq), "CurrencyZeroEmpty");
                fcUtil.AddField(string.Format("LocalAging{0}AndOver", seq), "CurrencyZeroEmpty");
            }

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

        #region Event Handler

        /// <summary>
        /// Hides or shows only the active mode's criteria panel. The button text names the action
        /// the next click will take.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.pnAdvancedCriteria.Visible = !this.pnAdvancedCriteria.Visible;
                if (this.pnAdvancedCriteria.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
            else
            {
                this.pnBasicCriteria.Visible = !this.pnBasicCriteria.Visible;
                if (this.pnBasicCriteria.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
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
        /// The options toggle is enabled only while the grid shows its group panel and has a data
        /// source. It is re-evaluated on Load and whenever the master view's layout changes, so it
        /// stays disabled before the first inquiry.
        /// </summary>
        private void ToggleGridButtons()
        {
            this.sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null;
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Sub-company depends on group company, so turning group company off also clears
        /// sub-company. The local currency picker is visible only when one of the two user-defined
        /// currency options is checked, since only those supply a currency table to Inquire.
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

            if (this.chkedtLocalCurrencyByUserDefineOnly.Checked || this.chkedtMultiCurrencyByUserDefine.Checked)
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

        /// <summary>
        /// F9 runs the inquiry, F8 preview, F7 print and F6 the options toggle. Each key fires only
        /// when its button is enabled, and PerformClick runs the same Click handler as a mouse
        /// click.
        /// </summary>
        private void FormCreditorAging_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                    this.sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                if (this.sbtnPreview.Enabled)
                    this.sbtnPreview.PerformClick();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                if (this.sbtnPrint.Enabled)
                    this.sbtnPrint.PerformClick();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                    this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Each mode's sort combo re-sorts the current grid as soon as it changes. The inquiry
        /// applies the active mode's combo again after rebinding.
        /// </summary>
        private void cbedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortMaster(this.cbedtSortBy);
        }

        private void cbedtDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortDetail(this.cbedtDetailSorting);
        }

        private void cbedtSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortMaster(this.cbedtSortBy2);
        }

        private void cbedtDetailSorting2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortDetail(this.cbedtDetailSorting2);
        }

        /// <summary>
        /// Lookups are rebuilt each time the form regains focus, so records changed in other
        /// windows appear in the selectors. Only the active mode's selectors are refreshed, and the
        /// currency ones only under the multi-currency license.
        /// </summary>
        private void FormCreditorAging_Activated(object sender, EventArgs e)
        {
            try
            {
                if (this.myFormHelper.Criteria.AdvancedOptions)
                {
                    this.ucCreditorSelector1.RefreshLookupEditBuilder();
                    this.ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                    this.ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
                    this.ucAreaSelector1.RefreshLookupEditBuilder();
                    if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
                    {
                        this.ucCurrencySelector1.RefreshLookupEditBuilder();
                        this.ucLocalCurrency1.RefreshUC();
                    }
                }
                else
                {
                    this.ucCreditorSelector2.RefreshLookupEditBuilder();
                }
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void chkedtWithDetails_CheckedChanged(object sender, EventArgs e)
        {
            SetWithPDCheques();
        }

        /// <summary>
        /// PD cheques can only be chosen with details. The boxes are enabled if either mode's
        /// details box is checked; otherwise both are disabled and unchecked, so no hidden PD
        /// cheque option stays set.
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
        /// Marks the form as modified, so the next inquiry rebuilds the aging month columns even
        /// when a saved default layout exists.
        /// </summary>
        private void cbedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAgingMonthsCaption();
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            this.isModified = true;
        }

        /// <summary>
        /// GetDataSourceRowIndex converts the focused view handle to the table row index. The
        /// editor therefore opens the ContactInfo of the right row even when the grid is sorted or
        /// grouped.
        /// </summary>
        private void repositoryItemButtonEdit_ContactInfo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int masterRow = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);

            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(this.myDBSetting, this.myFormHelper.CreditorAgingByAgentTable, masterRow, "ContactInfo", "Contact Info", false))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// The design report item is shown only to users holding the "TOOLS_RPT_SHOW" right.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool isAccessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
        }

        /// <summary>
        /// Validates the date, saves criteria, prepares columns and sorting, runs the helper's
        /// Inquire, binds the result and calls the script hook. The hook runs only when the inquiry
        /// succeeds.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (!myFormHelper.Criteria.AdvancedOptions)
            {
                // Everything below reads dateEditAging only, so basic mode copies its own date
                // there first.
                this.dateEditAging.EditValue = this.dateEditAging2.EditValue;
            }

            // An empty or DBNull date stops the inquiry before the cursor changes. The active
            // mode's date editor gets focus so the user can fill it in.
            if (this.dateEditAging.EditValue == null || this.dateEditAging.EditValue == DBNull.Value)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetAgingDate));
                if (myFormHelper.Criteria.AdvancedOptions)
                {
                    this.dateEditAging.Focus();
                }
                else
                {
                    this.dateEditAging2.Focus();
                }
                return;
            }

            // The finally block restores the cursor and writes the activity log, including when
            // Inquire fails and the method returns early.
            Cursor oriCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Details are collapsed and the grid unbound first, so nothing from the previous
                // result stays on screen while the table is rebuilt.
                this.gvMaster.CollapseAllDetails();
                this.gctrReport.DataSource = null;
                // Saved before anything below reads Criteria, such as ReadableTextArray,
                // UseDocDate2 and AdvancedOptions.
                SaveCriteria();
                // Account number is the base ascending sort, which the active mode's sort settings
                // applied next can then change.
                this.colAccNo.SortOrder = ColumnSortOrder.Ascending;

                if (myFormHelper.Criteria.AdvancedOptions)
                {
                    SortMaster(this.cbedtSortBy);
                    SortDetail(this.cbedtDetailSorting);
                }
                else
                {
                    SortMaster(this.cbedtSortBy2);
                    SortDetail(this.cbedtDetailSorting2);
                }

                this.gvMaster.OptionsView.ShowFooter = true;

                this.barBtnDesignReport.Enabled = true;
                memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

                CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod multiCurrencyMethod;

                // Creditor currency maps to ByCreditorCurrency, and local-by-user-define-only maps
                // to ByLocalCurrencyApply. Any other checked option yields ByDocumentCurrency.
                if (chkedtCreditorCurrency.Checked)
                {
                    multiCurrencyMethod = CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.ByCreditorCurrency;
                }
                else if (chkedtLocalCurrencyByUserDefineOnly.Checked)
                {
                    multiCurrencyMethod = CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.ByLocalCurrencyApply;
                }
                else
                {
                    multiCurrencyMethod = CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.ByDocumentCurrency;
                }

                SetAgingMonthsCaption();
                // With no saved default layout the aging columns are always rebuilt. With one,
                // they are rebuilt only if the aging months changed since the form opened, so the
                // saved column arrangement is otherwise kept.
                if (!myMasterGridLayout.HasDefaultLayout || isModified)
                {
                    SetAgingMonthsColumn();
                }

                if (!myDetailGridLayout.HasDefaultLayout || isModified)
                {
                    SetDetailAgingMonthColumn();
                }

                // When UseDocDate2 is on, the original document date column is placed directly
                // after the document date column; otherwise it is hidden.
                if (myFormHelper.Criteria.UseDocDate2)
                {
                    this.colOrgDocDate.VisibleIndex = this.colDocDate.VisibleIndex + 1;
                }
                else
                {
                    this.colOrgDocDate.Visible = false;
                }

                // User-defined creditor columns are added to the master view and then hidden. Any
                // column whose name starts with "UDF_" is hidden, so users only see them if they
                // show them.
                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting);
                udfUtil.SetupGrid(this.gvMaster, "Creditor", false);

                foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.gvMaster.Columns)
                {
                    if (col.Name.IndexOf("UDF_") == 0)
                    {
                        col.Visible = false;
                    }
                }

                string[] sortingColumnNames;

                // Index 0 of the detail sort list means sorting by supplier document number, and
                // any other index means sorting by document date. The combo of the active mode is
                // read.
                if ((myFormHelper.Criteria.AdvancedOptions ? this.cbedtDetailSorting : this.cbedtDetailSorting2).SelectedIndex == 0)
                {
                    sortingColumnNames = new string[] { colSupplierDocNo.FieldName };
                }
                else
                {
                    sortingColumnNames = new string[] { colDocDate.FieldName };
                }

                // If Inquire fails, the error is shown and the grid stays unbound. The return
                // still passes through finally, but skips the script hook.
                try
                {
                    myFormHelper.Inquire(this.dateEditAging.DateTime, ucLocalCurrency1.dtblCurrency, multiCurrencyMethod, sortingColumnNames);
                }
                catch (DataAccessException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                this.gctrReport.DataSource = myFormHelper.CreditorAgingByAgentTable;

                // diffCurrencyCode becomes true if any row's CurrencyCode differs from the first
                // row's. For example, rows MYR, MYR, USD set it at the third row. An empty table
                // leaves it unchanged.
                if (myFormHelper.CreditorAgingByAgentTable.Rows.Count > 0)
                {
                    string oriCreditorCode = myFormHelper.CreditorAgingByAgentTable.Rows[0]["CurrencyCode"].ToString();
                    foreach (DataRow dr in myFormHelper.CreditorAgingByAgentTable.Rows)
                    {
                        if (oriCreditorCode != dr["CurrencyCode"].ToString())
                        {
                            diffCurrencyCode = true;
                            break;
                        }
                    }
                }

                // The flag is set just before FormatSummaryFooter and cleared right after, so it
                // carries the mixed-currency result only for this inquiry.
                FormatSummaryFooter();

                diffCurrencyCode = false;
            }
            finally
            {
                // Logged whether or not the inquiry succeeded, with the readable criteria
                // attached.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.InquiredCreditorAgingByAgent, this.myUserAuthentication.LoginUserID), this.myFormHelper.Criteria.ReadableText);

                Cursor.Current = oriCursor;
            }

            // After a successful inquiry the script receives the filled table along with the
            // panels, grid, form and helper.
            FormInquiryEventArgs e1 = new FormInquiryEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, myFormHelper.CreditorAgingByAgentTable, this.myFormHelper);
            this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { e1.GetType() }, new object[] { e1 });
        }
      
        #endregion
    }
}
