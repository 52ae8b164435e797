/*
 * Runs the debtor aging report window: it loads the saved criteria and report options, mirrors
 * them into two alternative criteria panels (advanced and basic, with parallel controls suffixed
 * "2"), and wires a master grid with three detail levels to the shared DebtorAging object. The
 * constructor must load the criteria before the user-control and settings initializers run,
 * because both read myCriteria. On load the form applies the multi-currency module state and
 * subscribes so later module changes reapply it via BeginInvoke. It then hands its panels, grid
 * and DebtorAging object to the "OnFormInitialize" script hook. Access-right changes are tracked
 * so the design-report button follows the current user's rights.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.Report;
using System.Windows.Forms;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
	public partial class FormDebtorAging : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Setup order matters here: myDBSetting is assigned before
		/// LoadCriteriaReportOptionFromDisk, which passes it to the loader and stamps it onto the
		/// criteria. The criteria are loaded before the Initialize* calls that read them.
		/// </summary>
		public FormDebtorAging(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// Script object bound to the "DebtorAgingReport" name; FormDebtorAging_Load later runs
			// its OnFormInitialize method.
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "DebtorAgingReport");

			// InitializeSettings sets each combo's SelectedIndex to the matching criteria enum
			// cast to int, so the item order added here must line up with those enum values. For
			// example, SortBy with value 2 selects the third string.
			cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
			cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
			cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
			cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
			cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
			cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
			cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
			cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));

			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// The report is built over the same DebtorAging instance the grid uses, so preview and
			// print work from the same result data.
			myDebtorAging = DebtorAging.Create(myDBSetting);
			myReport = new DebtorAgingReport(this.myDebtorAging, myDBSetting);

			// Must precede InitializeUserControls and InitializeSettings; on any load failure it
			// falls back to fresh defaults, so myCriteria and myReportOption are non-null
			// afterwards.
			LoadCriteriaReportOptionFromDisk();

			sbtnPreview.ReportType = "Debtor Aging";
			sbtnPreview.SetDBSetting(myDBSetting);
			sbtnPrint.ReportType = "Debtor Aging";
			sbtnPrint.SetDBSetting(myDBSetting);

			// Both aging date editors start at today with the time part stripped.
			dateEditAging.DateTime = DateTime.Now.Date;
			dateEditAging2.DateTime = DateTime.Now.Date;

			// Starts disabled; RefreshDesignReport below then controls whether the item is visible
			// for this user.
			this.barBtnDesignReport.Enabled = false;

			// EnableOthersGroup reads the checkboxes that InitializeSettings sets, so it has to
			// run after it.
			InitializeUserControls();
			InitializeSettings();
			InitializeFormControl();
			EnableOthersGroup();
			FormatZeroCurrencyfield();

			// One layout customizer per grid view, all keyed by this form's Name; only the master
			// one is kept in a field.
			myMasterGridLayout = new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			TelroNex.XtraUtils.CustomizeGridLayout myDetailGridLayout = new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			TelroNex.XtraUtils.CustomizeGridLayout myDetailGridLayout3 = new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvPDCPayment);
			TelroNex.XtraUtils.CustomizeGridLayout myDetailGridLayout2 = new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvGainLoss);

			// The same mouse-down helper and right-click row selection are applied to all four
			// views, so context actions act on the clicked row.
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gvMaster);
			myMouseDownHelper.Init(gvDetail);
			myMouseDownHelper.Init(gvPDCPayment);
			myMouseDownHelper.Init(gvGainLoss);

			GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvGainLoss);

			TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);
			TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);
			TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
			TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvGainLoss);

			// Limits both aging date editors to dates SQL Server can store.
			XtraEditors.SetValidSqlServerDateRange(this.dateEditAging);
			XtraEditors.SetValidSqlServerDateRange(this.dateEditAging2);

			// The level tree is rebuilt so each detail view binds to its relation name; these
			// names must match the relations in the grid's data source, or the detail levels stay
			// empty.
			this.gctrReport.LevelTree.Nodes.Clear();
			this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
			this.gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", this.gvPDCPayment);
			this.gctrReport.LevelTree.Nodes.Add("MasterGainLossDetail", this.gvGainLoss);

			this.gvDetail.ViewCaption = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_Detail);
			this.gvPDCPayment.ViewCaption = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_PaymentPDC);
			this.gvGainLoss.ViewCaption = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_GainLoss);

			// Applied once now for the initial state, then re-run whenever the user's access
			// rights change; the listener is registered against this form.
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Aging_Report.htm");

			TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedDebtorAgingWindow, myUserAuthentication.LoginUserID), "");
            // Cleared after all setup, so any modified flag raised by change handlers during
            // construction is discarded.
            this.isModified = false;
        }

		/// <summary>
		/// Shows the panel for the saved mode and captions the switch button with the other mode.
		/// It then binds each selector to its filter object inside the criteria, so selector edits
		/// write straight into myCriteria.
		/// </summary>
		private void InitializeUserControls()
		{
			if (!this.myCriteria.AdvancedOptions)
			{
				this.barbtnSwitchOptions.Caption = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_SwitchToAdvancedOptions);
				this.pnAdvancedCriteria.Visible = false;
				this.pnBasicCriteria.Visible = true;
			}
			else
			{
				this.barbtnSwitchOptions.Caption = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_SwitchToBasicOptions);
				this.pnAdvancedCriteria.Visible = true;
				this.pnBasicCriteria.Visible = false;
			}

			try
			{
                // Both debtor selectors share one DebtorFilter, so the basic and advanced panels
                // edit the same debtor selection.
                this.ucDebtorSelector1.Initialize(myDBSetting, this.myCriteria.DebtorFilter, true, false);
                this.ucDebtorSelector2.Initialize(myDBSetting, this.myCriteria.DebtorFilter, true, false);
				this.ucSalesAgentSelector1.Initialize(myDBSetting, this.myCriteria.SalesAgentFilter);
				this.ucAreaSelector1.Initialize(myDBSetting, this.myCriteria.AreaFilter);
				this.ucCurrencySelector1.Initialize(myDBSetting, this.myCriteria.CurrencyFilter);
				this.ucDebtorTypeSelector1.Initialize(myDBSetting, this.myCriteria.DebtorTypeFilter);
				this.ucLocalCurrency1.Initialize(this.myDBSetting, true);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Copies the saved criteria into the controls. The currency method maps onto four
		/// checkboxes, of which exactly one is set in every branch.
		/// </summary>
		private void InitializeSettings()
		{
			this.chkedtZeroBalance.Checked = this.myCriteria.IncludeZeroBalance;
			this.chkedtShowGroupCompany.Checked = this.myCriteria.ShowGroupCompany;
			this.chkedtShowSubCompany.Checked = this.myCriteria.ShowSubCompany;
			this.chkedtShowDebtorCurrency.Checked = this.myCriteria.ShowDebtorCurrency;
			this.chkedtShowLocalCurrency.Checked = this.myCriteria.ShowLocalCurrency;

			// Mapping: DebtorCurrency checks chkedtDebtorCurrency, LocalCurrency checks
			// chkedtLocalCurrencyByDoc, and any other value checks one of the two user-defined
			// options depending on ShowMultiCurrencyByUserDefine.
			if (this.myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.DebtorCurrency)
			{
				this.chkedtDebtorCurrency.Checked = true;
				this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
				this.chkedtMultiCurrencyByUserDefine.Checked = false;
				this.chkedtLocalCurrencyByDoc.Checked = false;
			}
			else if (this.myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency)
			{
				this.chkedtDebtorCurrency.Checked = false;
				this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
				this.chkedtMultiCurrencyByUserDefine.Checked = false;
				this.chkedtLocalCurrencyByDoc.Checked = true;
			}
			else
			{
				if (!this.myCriteria.ShowMultiCurrencyByUserDefine)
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
			}

			// Only the active mode's panel receives the saved values; the other panel's controls
			// keep their designer defaults.
			if (this.myCriteria.AdvancedOptions)
			{
				this.cbedtAlignment.SelectedIndex = (int)this.myCriteria.Alignment;
				this.cbedtGroupBy.SelectedIndex = (int)this.myCriteria.GroupBy;
				this.chkedtWithDetails.Checked = this.myCriteria.WithDetails;
				this.chkedtWithPDCheques.Checked = this.myCriteria.WithPDCheque;
				this.chkedtWithSalesAnalysis.Checked = this.myCriteria.WithSalesAnalysis;
				this.chkedtShowCriteria.Checked = this.myCriteria.IsShowCriteria;
				this.cbedtSortBy.SelectedIndex = (int)this.myCriteria.SortBy;
				this.cbedtDetailSorting.SelectedIndex = (int)this.myCriteria.DetailSorting;
				this.chkedtShowCriteria.Checked = this.myCriteria.IsShowCriteria;
			}
			else
			{
				this.cbedtAlignment2.SelectedIndex = (int)this.myCriteria.Alignment;
				this.cbedtGroupBy2.SelectedIndex = (int)this.myCriteria.GroupBy;
				this.chkedtWithDetails2.Checked = this.myCriteria.WithDetails;
				this.chkedtWithPDCheques2.Checked = this.myCriteria.WithPDCheque;
				this.chkedtWithSalesAnalysis2.Checked = this.myCriteria.WithSalesAnalysis;
				this.chkedtShowCriteria2.Checked = this.myCriteria.IsShowCriteria;
				this.cbedtSortBy2.SelectedIndex = (int)this.myCriteria.SortBy;
				this.cbedtDetailSorting2.SelectedIndex = (int)this.myCriteria.DetailSorting;
				this.chkedtShowCriteria2.Checked = this.myCriteria.IsShowCriteria;
			}
		}

		/// <summary>
		/// Any exception from loading, including a failed cast, is swallowed and leaves the field
		/// null, which then gets a default object. The criteria are read through the database
		/// setting, while the report option is read as a user setting.
		/// </summary>
		private void LoadCriteriaReportOptionFromDisk()
		{
			try
			{
				myCriteria = (InternalDebtorAgingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorAgingCriteria.setting");
			}
			catch
			{
			}
			if (myCriteria == null)
			{
				myCriteria = new InternalDebtorAgingCriteria(this.myDBSetting);
			}
			else
			{
				// Points the loaded criteria at this form's database setting.
				myCriteria.DBSetting = myDBSetting;
			}

			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorAgingReportOption.setting");
			}
			catch
			{
			}
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		/// <summary>
		/// File name must stay identical to the one read in LoadCriteriaReportOptionFromDisk, or
		/// saved criteria will not be reloaded.
		/// </summary>
		private void SaveCriteriaToDisk()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, this.myCriteria, "DebtorAgingCriteria.setting");
		}

		private void SaveReportOptionToDisk()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "DebtorAgingReportOption.setting");
		}

		/// <summary>
		/// Module listener callback: BeginInvoke queues SetModuleFeature on the form's UI thread
		/// instead of running it inside the notification. The controller argument is ignored
		/// because SetModuleFeature re-reads the module state itself.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// Adapts the layout to whether multi-currency is enabled, with all sizes given as design
		/// values passed through CalcNewX and CalcNewY. When it is disabled, the currency UI is
		/// hidden and the criteria are forced to debtor currency with no currency filtering, so
		/// hidden controls cannot narrow the results.
		/// </summary>
		private void SetModuleFeature()
		{
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				this.pnOtherBottom.Visible = false;
				this.lblCurrency.Visible = false;
				this.ucCurrencySelector1.Visible = false;

				// Hidden selector must not keep restricting currencies from an earlier saved
				// selection.
				this.myCriteria.CurrencyFilter.Type = FilterType.ALL;

				this.chkedtDebtorCurrency.Checked = true;
				this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
				this.chkedtLocalCurrencyByDoc.Checked = false;

				this.chkedtShowDebtorCurrency.Checked = true;
				this.chkedtShowLocalCurrency.Checked = false;
				this.chkedtShowDebtorCurrency.Visible = false;
				this.chkedtShowLocalCurrency.Visible = false;
				this.gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(132));
				this.gbOther.Size = new System.Drawing.Size(CalcNewX(270), CalcNewY(86));
				this.gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(140));
				this.gbGripOption.Location = new System.Drawing.Point(CalcNewX(504), CalcNewY(94));
				this.gbGripOption.Size = new System.Drawing.Size(CalcNewX(146), CalcNewY(44));
				this.pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(228));
			}
			else
			{
				// This branch only restores visibility and layout; the currency checkboxes keep
				// whatever state they already have.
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

        /// <summary>
        /// Applies the module state immediately, then subscribes to later changes through the
        /// stored delegate. Finally it hands the criteria panels, bottom panel, tab control, grid,
        /// form and DebtorAging object to the script's OnFormInitialize.
        /// </summary>
        private void FormDebtorAging_Load(object sender, EventArgs e)
        {
			SetModuleFeature();

			this.myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            this.ToggleGridButtons();

			FormInitializeEventArgs e1 = new FormInitializeEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myDebtorAging);
			// The explicit parameter-type array lets the script manager pick the OnFormInitialize
			// overload taking FormInitializeEventArgs.
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        /// <summary>
        /// Registers grid field names with display format kinds, then InitControls applies them to
        /// this form's controls. The Zero variants separate amounts shown with a dash when zero
        /// from amounts left blank.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting, false);
            formControlUtil.AddField("Balance", "CurrencyZeroDash");
            formControlUtil.AddField("LocalBalance", "CurrencyZeroDash");
            formControlUtil.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
			formControlUtil.AddField("TotalOverDue", "Currency");
			formControlUtil.AddField("LocalTotalOverDue", "Currency");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("RevalueRate", "CurrencyRate");
			formControlUtil.AddField("CreditLimit", "Currency");
			formControlUtil.AddField("OverdueLimit", "Currency");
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
            formControlUtil.AddField("GainLoss", "Currency");
            formControlUtil.AddField("TotalGainLoss", "Currency");

            // Registers 24 numbered buckets in four forms, giving 96 fields. For example, i = 3
            // adds Aging3, Aging3AndOver, LocalAging3 and LocalAging3AndOver.
            for (int i = 0; i < 24; i++)
            {
                // Invariant culture keeps the generated field names plain ASCII digits regardless
                // of the user's locale.
                string number = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                formControlUtil.AddField(string.Format("Aging{0}", number), "CurrencyZeroEmpty");
                formControlUtil.AddField(string.Format("Aging{0}AndOver", number), "CurrencyZeroEmpty");
                formControlUtil.AddField(string.Format("LocalAging{0}", number), "CurrencyZeroEmpty");
                formControlUtil.AddField(string.Format("LocalAging{0}AndOver", number), "CurrencyZeroEmpty");
            }
            // Month-named buckets, in debtor currency then local currency, all formatted to show
            // blank for zero.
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

        /// <summary>
        /// Toggles whichever panel belongs to the current mode and sets the button text from the
        /// new visibility: Hide when the panel is now shown, Show when hidden.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
			if (this.myCriteria.AdvancedOptions)
			{
				this.pnAdvancedCriteria.Visible = !this.pnAdvancedCriteria.Visible;
				if (this.pnAdvancedCriteria.Visible)
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_HideOptions);
				}
				else
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_ShowOptions);
				}
			}
			else
			{
				this.pnBasicCriteria.Visible = !this.pnBasicCriteria.Visible;
				if (this.pnBasicCriteria.Visible)
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_HideOptions);
				}
				else
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(TelroNex.ARAP.ARAPStringId.Code_ShowOptions);
				}
			}
        }

        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

		/// <summary>
		/// Enabled only when the master view shows its group panel and the grid has data. Before
		/// the first inquiry DataSource is null, so the button stays disabled; it is re-evaluated
		/// on load and on every report layout change.
		/// </summary>
		private void ToggleGridButtons()
		{
			sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel
				&& (gctrReport.DataSource != null);
		}

		private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
		{
			EnableOthersGroup();
		}

		/// <summary>
		/// Sub-company display depends on group-company display: unchecking the group option also
		/// clears the sub-company option. The local-currency picker appears only for the two
		/// user-defined currency methods.
		/// </summary>
		private void EnableOthersGroup()
		{
			if ((chkedtShowGroupCompany.Checked))
			{
				chkedtShowSubCompany.Enabled = true;
			}
			else
			{
				chkedtShowSubCompany.Enabled = false;
				chkedtShowSubCompany.Checked = false;
			}

			if ((chkedtLocalCurrencyByUserDefineOnly.Checked || chkedtMultiCurrencyByUserDefine.Checked))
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
		/// F9, F8, F7 and F6 click inquiry, preview, print and toggle-options. Each shortcut checks
		/// Enabled first, so a key cannot trigger an action its button would refuse.
		/// </summary>
		private void FormDebtorAging_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.F9) {
				if (sbtnInquiry.Enabled) {
					sbtnInquiry.PerformClick();
				}
			}
			if (e.KeyCode == System.Windows.Forms.Keys.F8) {
				if (sbtnPreview.Enabled) {
					sbtnPreview.PerformClick();
				}
			}
			if (e.KeyCode == System.Windows.Forms.Keys.F7) {
				if (sbtnPrint.Enabled) {
					sbtnPrint.PerformClick();
				}
			}
			if (e.KeyCode == System.Windows.Forms.Keys.F6) {
				if (sbtnToggleOptions.Enabled)
                {
					sbtnToggleOptions.PerformClick();
                }
			}
		}

		/// <summary>
		/// Both panels' sort combos route to the same SortMaster and SortDetail, passing their own
		/// combo so the selection is read from the panel in use.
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
		/// Reloads lookup lists each time the form is reactivated, so records changed in other
		/// windows appear. Only the active mode's selectors are refreshed, and the currency ones
		/// only when multi-currency is enabled.
		/// </summary>
		private void FormDebtorAging_Activated(object sender, EventArgs e)
		{
			try
			{
				if (this.myCriteria.AdvancedOptions)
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
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Changing the aging months updates the caption, the master month columns and the detail
		/// month columns together, then marks the form modified.
		/// </summary>
		private void cbedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetAgingMonthsCaption();
			SetAgingMonthsColumn();
			SetDetailAgingMonthColumn();
			isModified = true;
		}

		private void repositoryItemButtonEdit_ContactInfo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The focused row handle is a view position that sorting or grouping can reorder;
			// converting it to a data-source index makes the editor open the matching
			// ResultDataTable row.
			int dataModelRowIndex = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);

            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(this.myDBSetting, this.myDebtorAging.ResultDataTable, dataModelRowIndex, "ContactInfo", "Contact Info", false))
            {
				frm.ShowDialog(this);
            }
		}

		/// <summary>
		/// Shows the design-report bar item only when the current user can access "TOOLS_RPT_SHOW";
		/// it also runs as the access-right listener registered in the constructor.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool isAllow = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isAllow);
		}
    }
}
