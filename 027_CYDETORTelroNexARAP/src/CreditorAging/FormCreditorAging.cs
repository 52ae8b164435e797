/*
 * Creditor aging report window. The constructor loads saved criteria and report options, fills the
 * duplicate basic and advanced combo boxes from localized enum lists, and builds the aging engine
 * and report objects. It then wires up the grids: layout persistence, even/odd row colors, mouse
 * helpers and three detail levels under the master view. Saved criteria decide which of the two
 * criteria panels is shown and which set of controls gets filled. Because every initializer reads
 * myCriteria, LoadCriteriaReportOptionFromDisk has to run before them. On Load the window applies
 * the multi-currency license state and runs the script's OnFormInitialize hook; license changes
 * later re-apply that state through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
	public partial class FormCreditorAging : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Order matters here: myDBSetting and myCriteria are set before the Initialize* calls that
		/// read them, and EnableOthersGroup runs after InitializeSettings so the dependent controls
		/// follow the loaded check box states.
		/// </summary>
		public FormCreditorAging(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// The script object is created under the name "CreditorAgingReport" and kept, so
			// FormCreditorAging_Load can call its OnFormInitialize method once the form is shown.
			myScriptObject = ScriptManager.CreateObject(dbSetting, "CreditorAgingReport");

			// Each basic and advanced combo pair gets the same enum list, so InitializeSettings
			// can set SelectedIndex by casting the saved enum to int. For example, a SortBy value
			// of 2 selects the third item.
			cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
			cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
			cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));

			cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
			cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
			cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));

			cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
            cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));

			// The setting is stored before CreditorAging.Create and
			// LoadCriteriaReportOptionFromDisk, because both read myDBSetting.
			myDBSetting = dbSetting;
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

			myCreditorAging = CreditorAging.Create(myDBSetting);
			myReport = new CreditorAgingReport(myCreditorAging, myDBSetting);
			// Sets myCriteria and myReportOption. Both are always non-null afterwards, because
			// load failures fall back to new defaults.
			LoadCriteriaReportOptionFromDisk();

			sbtnPreview.ReportType = "Creditor Aging";
			sbtnPreview.SetDBSetting(myDBSetting);
			sbtnPrint.ReportType = "Creditor Aging";
			sbtnPrint.SetDBSetting(myDBSetting);

			// .Date drops the time of day, so both aging dates start at today's midnight.
			this.dateEditAging.DateTime = DateTime.Now.Date;
			this.dateEditAging2.DateTime = DateTime.Now.Date;
			// The button starts disabled; RefreshDesignReport below controls only its visibility,
			// based on the access right.
			barBtnDesignReport.Enabled = false;

			InitializeUserControls();
			InitializeSettings();
			InitializeFormControl();
			EnableOthersGroup();
			FormatZeroCurrencyfield();

			// Only the master and detail layouts are kept in fields. The PDC payment and gain/loss
			// layouts are created here but not stored.
			myMasterGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			myDetailGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			new CustomizeGridLayout(myDBSetting, this.Name, gvPDCPayment);
			new CustomizeGridLayout(myDBSetting, this.Name, gvGainLoss);

			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvGainLoss);

			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gvMaster);
			myMouseDownHelper.Init(gvDetail);
			myMouseDownHelper.Init(gvPDCPayment);
			myMouseDownHelper.Init(gvGainLoss);

			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvGainLoss);

			// Limits both date pickers to the date range SQL Server accepts, so an aging date
			// outside that range cannot reach a query.
			XtraEditors.SetValidSqlServerDateRange(dateEditAging);
			XtraEditors.SetValidSqlServerDateRange(dateEditAging2);

            // The level tree is cleared and rebuilt. DevExpress matches each node name to a
            // DataRelation name in the bound data to choose the view that shows that relation's
            // child rows.
            gctrReport.LevelTree.Nodes.Clear();
            gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
			gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", gvPDCPayment);
			gctrReport.LevelTree.Nodes.Add("MasterGainLossDetail", gvGainLoss);

			gvDetail.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_Detail);
			gvPDCPayment.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_PaymentPDC);
			gvGainLoss.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_GainLoss);

			// Sets the initial visibility, then registers the same method so it runs again
			// whenever access rights change for this form.
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Aging_Report.htm");
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedCreditorAgingWindow, myUserAuthentication.LoginUserID), "");
			// Cleared last so that changes made during setup do not count as user edits.
			isModified = false;
		}

		/// <summary>
		/// Shows only one criteria panel; the switch button's caption names the other mode. If a
		/// selector throws DataAccessException, the error is shown and the selectors after it are
		/// left uninitialized.
		/// </summary>
		private void InitializeUserControls()
		{
			if (!myCriteria.AdvancedOptions)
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
				// Both creditor selectors are given the same CreditorFilter from myCriteria, so
				// the basic and advanced panels work on one filter.
				this.ucCreditorSelector1.Initialize(myDBSetting, myCriteria.CreditorFilter, true, false);
				this.ucCreditorSelector2.Initialize(myDBSetting, myCriteria.CreditorFilter, true, false);
				this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myCriteria.PurchaseAgentFilter);
				this.ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
				this.ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
				this.ucCreditorTypeSelector1.Initialize(myDBSetting, myCriteria.CreditorTypeFilter);
				this.ucLocalCurrency1.Initialize(myDBSetting, false);
			}
			catch (DataAccessException e)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
			}
		}

		/// <summary>
		/// Copies saved criteria into the controls. The multi-currency method maps to exactly one
		/// of the check boxes; any value other than the two named ones falls back to the two
		/// user-defined options, told apart by ShowMultiCurrencyByUserDefine as SaveCriteria saves them.
		/// </summary>
		private void InitializeSettings()
		{
			chkedtZeroBalance.Checked = myCriteria.IncludeZeroBalance;
			chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
			chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
			chkedtUseDocDate2.Checked = myCriteria.UseDocDate2;
            chkedtShowCreditorCurrency.Checked = myCriteria.ShowCreditorCurrency;
            chkedtShowLocalCurrency.Checked = myCriteria.ShowLocalCurrency;

			if (myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.CreditorCurrency)
			{
				this.chkedtCreditorCurrency.Checked = true;
				this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
				this.chkedtLocalCurrencyByDoc.Checked = false;
			}
			else if (myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocDate)
			{
				this.chkedtCreditorCurrency.Checked = false;
				this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
				this.chkedtLocalCurrencyByDoc.Checked = true;
			}
			else
			{
				this.chkedtCreditorCurrency.Checked = false;
				this.chkedtLocalCurrencyByUserDefineOnly.Checked = !myCriteria.ShowMultiCurrencyByUserDefine;
				this.chkedtMultiCurrencyByUserDefine.Checked = myCriteria.ShowMultiCurrencyByUserDefine;
				this.chkedtLocalCurrencyByDoc.Checked = false;
			}

			// Only the panel for the current mode is filled from the criteria; the other panel's
			// controls keep their designer values.
			if (myCriteria.AdvancedOptions)
			{
				cbedtAlignment.SelectedIndex = (int)myCriteria.Alignment;
				cbedtGroupBy.SelectedIndex = (int)myCriteria.GroupBy;
				chkedtWithDetails.Checked = myCriteria.WithDetails;
				chkedtWithPDCheques.Checked = myCriteria.WithPDCheque;
				chkedtWithPurchaseAnalysis.Checked = myCriteria.WithPurchaseAnalysis;
				chkedtShowCriteria.Checked = myCriteria.IsShowCriteria;
				cbedtSortBy.SelectedIndex = (int)myCriteria.SortBy;
				cbedtDetailSorting.SelectedIndex = (int)myCriteria.DetailSorting;
				chkedtShowCriteria.Checked = myCriteria.IsShowCriteria;
			}
			else
			{
				cbedtAlignment2.SelectedIndex = (int)myCriteria.Alignment;
				cbedtGroupBy2.SelectedIndex = (int)myCriteria.GroupBy;
				chkedtWithDetails2.Checked = myCriteria.WithDetails;
				chkedtWithPDCheques2.Checked = myCriteria.WithPDCheque;
				chkedtWithPurchaseAnalysis2.Checked = myCriteria.WithPurchaseAnalysis;
				chkedtShowCriteria2.Checked = myCriteria.IsShowCriteria;
				cbedtSortBy2.SelectedIndex = (int)myCriteria.SortBy;
				cbedtDetailSorting2.SelectedIndex = (int)myCriteria.DetailSorting;
				chkedtShowCriteria2.Checked = myCriteria.IsShowCriteria;
			}
		}

		/// <summary>
		/// Any exception while loading, such as a missing file or an object that fails the cast, is
		/// swallowed and replaced by a fresh default. Criteria are stored per database setting,
		/// while the report option is a user setting with no DBSetting.
		/// </summary>
		private void LoadCriteriaReportOptionFromDisk()
		{
			try
			{
				myCriteria = (InternalCreditorAgingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "CreditorAgingCriteria.setting");
			}
			catch
			{
			}

			if (myCriteria == null)
				myCriteria = new InternalCreditorAgingCriteria(myDBSetting);
			else
				myCriteria.DBSetting = myDBSetting;

			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CreditorAgingReportOption.setting");
			}
			catch
			{
			}

			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}

		private void SaveCriteriaToDisk()
		{
			// The file name must match the one LoadCriteriaReportOptionFromDisk reads, or the
			// saved criteria won't be found next time.
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CreditorAgingCriteria.setting");
		}

		private void SaveReportOptionToDisk()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "CreditorAgingReportOption.setting");
		}

		/// <summary>
		/// Module controller listener. BeginInvoke queues SetModuleFeature on the form's UI thread
		/// and returns without waiting for it.
		/// </summary>
		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// With multi-currency off, this hides the currency controls, forces the currency filter to
		/// All and selects creditor-currency display only, then shrinks the layout. With it on, the
		/// controls and the larger layout come back, but the check box values forced in the off
		/// branch are not restored.
		/// </summary>
		private void SetModuleFeature()
		{
			if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				this.pnOtherBottom.Visible = false;
				lblCurrency.Visible = false;
				ucCurrencySelector1.Visible = false;
				myCriteria.CurrencyFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.All;
				chkedtCreditorCurrency.Checked = true;
				chkedtLocalCurrencyByUserDefineOnly.Checked = false;
				chkedtMultiCurrencyByUserDefine.Checked = false;
				chkedtLocalCurrencyByDoc.Checked = false;
				chkedtShowCreditorCurrency.Checked = true;
				chkedtShowLocalCurrency.Checked = false;

				chkedtShowCreditorCurrency.Visible = false;
				chkedtShowLocalCurrency.Visible = false;

				// With multi-currency off, gbOther is 106 high instead of 286, and gbGripOption
				// moves beside gbFilter (x 504, y 116) instead of below it (x 4, y 250).
				// pnAdvancedCriteria shrinks from 298 to 228.
				gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(132));
				gbOther.Size = new System.Drawing.Size(CalcNewX(268), CalcNewY(106));
				gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(140));
				gbGripOption.Location = new System.Drawing.Point(CalcNewX(504), CalcNewY(116));
				gbGripOption.Size = new System.Drawing.Size(CalcNewX(146), CalcNewY(44));
				pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(228));
			}
			else
			{
				this.pnOtherBottom.Visible = true;
				lblCurrency.Visible = true;
				ucCurrencySelector1.Visible = true;

				chkedtShowCreditorCurrency.Visible = true;
				chkedtShowLocalCurrency.Visible = true;

				gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(154));
				gbOther.Size = new System.Drawing.Size(CalcNewX(268), CalcNewY(286));
				gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(161));
				gbGripOption.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(250));
				gbGripOption.Size = new System.Drawing.Size(CalcNewX(496), CalcNewY(44));
				pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(298));
			}
		}

		/// <summary>
		/// Applies the license state now, then listens for changes. ToggleGridButtons runs before
		/// any data is bound, so the options toggle starts disabled. The script hook receives both
		/// criteria panels, the bottom panel, the tab control, the grid, the form and the aging
		/// engine.
		/// </summary>
		private void FormCreditorAging_Load(object sender, EventArgs e)
		{
			SetModuleFeature();
			myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
			ToggleGridButtons();			
			FormInitializeEventArgs args = new FormInitializeEventArgs(pnAdvancedCriteria, pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, myCreditorAging);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Registers a display format for each result column name; InitControls then applies these
		/// formats to the matching controls on the form. Balance columns use a different zero
		/// format from the aging buckets.
		/// </summary>
		private void InitializeFormControl()
		{
			FormControlUtil f = new FormControlUtil(myDBSetting, false);

			f.AddField("Balance", "CurrencyZeroDash");
			f.AddField("LocalBalance", "CurrencyZeroDash");
			f.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
			f.AddField("TotalOverDue", "Currency");
			f.AddField("LocalTotalOverDue", "Currency");
			f.AddField("CurrencyRate", "CurrencyRate");
			f.AddField("RevalueRate", "CurrencyRate");
			f.AddField("CreditLimit", "Currency");
			f.AddField("OverdueLimit", "Currency");
			f.AddField("ExpiryDate", "Date");
			f.AddField("DocDate", "Date");
			f.AddField("DocDate2", "Date");
			f.AddField("DueDate", "Date");
			f.AddField("AgingDate", "Date");

			f.AddField("Outstanding", "Currency");
			f.AddField("LocalOutstanding", "Currency");
			f.AddField("MTDPay", "Currency");
			f.AddField("PDCheque", "Currency");
			f.AddField("PaymentAmt", "Currency");
			f.AddField("LocalPaymentAmt", "Currency");
			f.AddField("MTDSPA", "Currency");
			f.AddField("YTDSPA", "Currency");
			f.AddField("LastPayDate", "Date");
			f.AddField("LastPayAmount", "Currency");
			f.AddField("LastPayLocalAmount", "Currency");
			f.AddField("GainLoss", "Currency");
			f.AddField("TotalGainLoss", "Currency");

			// Covers 0 through 23 inclusive and adds four names per step, 96 fields in all. For
			// example, i = 5 adds Aging5, Aging5AndOver, LocalAging5 and LocalAging5AndOver.
			// InvariantCulture keeps the digits the same in every locale.
			for (int i = 0; i <= 23; i++)
			{
				string n = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
				f.AddField(string.Format("Aging{0}", n), "CurrencyZeroEmpty");
				f.AddField(string.Format("Aging{0}AndOver", n), "CurrencyZeroEmpty");
				f.AddField(string.Format("LocalAging{0}", n), "CurrencyZeroEmpty");
				f.AddField(string.Format("LocalAging{0}AndOver", n), "CurrencyZeroEmpty");
			}

			f.AddField("AgingJan", "CurrencyZeroEmpty");
			f.AddField("AgingFeb", "CurrencyZeroEmpty");
			f.AddField("AgingMar", "CurrencyZeroEmpty");
			f.AddField("AgingApr", "CurrencyZeroEmpty");
			f.AddField("AgingMay", "CurrencyZeroEmpty");
			f.AddField("AgingJun", "CurrencyZeroEmpty");
			f.AddField("AgingJul", "CurrencyZeroEmpty");
			f.AddField("AgingAug", "CurrencyZeroEmpty");
			f.AddField("AgingSep", "CurrencyZeroEmpty");
			f.AddField("AgingOct", "CurrencyZeroEmpty");
			f.AddField("AgingNov", "CurrencyZeroEmpty");
			f.AddField("AgingDec", "CurrencyZeroEmpty");

			f.AddField("LocalAgingJan", "CurrencyZeroEmpty");
			f.AddField("LocalAgingFeb", "CurrencyZeroEmpty");
			f.AddField("LocalAgingMar", "CurrencyZeroEmpty");
			f.AddField("LocalAgingApr", "CurrencyZeroEmpty");
			f.AddField("LocalAgingMay", "CurrencyZeroEmpty");
			f.AddField("LocalAgingJun", "CurrencyZeroEmpty");
			f.AddField("LocalAgingJul", "CurrencyZeroEmpty");
			f.AddField("LocalAgingAug", "CurrencyZeroEmpty");
			f.AddField("LocalAgingSep", "CurrencyZeroEmpty");
			f.AddField("LocalAgingOct", "CurrencyZeroEmpty");
			f.AddField("LocalAgingNov", "CurrencyZeroEmpty");
			f.AddField("LocalAgingDec", "CurrencyZeroEmpty");

			f.InitControls(this);
		}

		/// <summary>
		/// Hides or shows whichever panel matches the current mode, and sets the button text to the
		/// opposite action.
		/// </summary>
		private void sbtnToggleOption_Click(object sender, EventArgs e)
		{
			if (myCriteria.AdvancedOptions)
			{
				this.pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;
				if (this.pnAdvancedCriteria.Visible)
					this.sbtnToggleOptions.Text = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_HideOptions);
				else
					this.sbtnToggleOptions.Text = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_ShowOptions);
			}
			else
			{
				this.pnBasicCriteria.Visible = !pnBasicCriteria.Visible;
				if (this.pnBasicCriteria.Visible)
					this.sbtnToggleOptions.Text = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_HideOptions);
				else
					this.sbtnToggleOptions.Text = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_ShowOptions);
			}
		}

		private void gvReport_Layout(object sender, EventArgs e)
		{
			ToggleGridButtons();
		}

		private void ToggleGridButtons()
		{
			// The options toggle is enabled only when the master view shows its group panel and
			// the grid has a data source. This runs on load and after every grid layout change.
			sbtnToggleOptions.Enabled = (this.gvMaster.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null);
		}

		private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
		{
			EnableOthersGroup();
		}

		/// <summary>
		/// Sub-company only applies together with group company, so unchecking group company also
		/// clears sub-company. The local currency selector is shown only when one of the two
		/// user-defined currency options is checked.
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
				ucLocalCurrency1.Visible = true;
			else
				ucLocalCurrency1.Visible = false;
		}

		private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
		{
			EnableOthersGroup();
		}

		void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// F9 runs inquiry, F8 preview, F7 print and F6 the options toggle, each only when its
		/// button is enabled, so a shortcut never bypasses a disabled button.
		/// </summary>
		private void FormCreditorAging_KeyDown(object sender, KeyEventArgs e)
		{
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

		/// <summary>
		/// The basic and advanced combos share SortMaster and SortDetail, and each passes itself as
		/// the source.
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
		/// Refreshes the lookup lists each time the form is activated, only for the selectors of
		/// the current mode. The currency lookups are refreshed only when multi-currency is
		/// enabled. Data errors are shown without an owner window.
		/// </summary>
		private void FormCreditorAging_Activated(object sender, EventArgs e)
		{
			try
			{
				if (myCriteria.AdvancedOptions)
				{
					this.ucCreditorSelector1.RefreshLookupEditBuilder();
					this.ucCreditorTypeSelector1.RefreshLookupEditBuilder();
					this.ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
					this.ucAreaSelector1.RefreshLookupEditBuilder();

					if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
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
			catch (DataAccessException d)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(d.Message);
			}
		}

		/// <summary>
		/// Changing the number of aging months rebuilds the captions, the master aging columns and
		/// the detail aging columns, then marks the form as modified.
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
			// Sorting or grouping makes row handles differ from table positions, so the focused
			// handle is turned into a data source index before it is used against ResultDataTable.
			int rowIndex = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);

			using (var dlg = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myCreditorAging.ResultDataTable, rowIndex, "ContactInfo", "Contact Info", false))
			{
				dlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// The design-report item is visible only with the "TOOLS_RPT_SHOW" access right. The
		/// constructor calls this method directly and also registers it as the access-right
		/// listener.
		/// </summary>
		private void RefreshDesignReport()
		{
			var isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isAccessible);
		}
	}
}
