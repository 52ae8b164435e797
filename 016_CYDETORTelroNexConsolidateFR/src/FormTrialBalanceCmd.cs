/*
 * A consolidated trial-balance options window: it reads consolidation profiles from a second
 * database, lets the user choose companies, a currency, a date, dimensions and a comparison
 * layout, then previews, prints or exports the report. The Load event runs InitForm and then
 * InitFormControls, which fill the company grid, the saved options and the format list. Later
 * handlers read those controls back through GenerateReport. GenerateReport turns the controls into
 * a TBReportOption plus a ReportOption and hands both to ReportFactory and ReportBuilder.
 * Module-feature changes arrive through a listener that is registered in InitForm and removed in
 * Dispose.
 */
#region Using Directives

using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Help;
using CYDETOR.Application;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Consolidate;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
using ReportFactory = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory;

#endregion

namespace CYDETOR.TelroNex.ConsolidateFR {
	#region FormTrialBalanceCmd Class

	/// <summary>
	/// Form class that owns all report state as fields, so every button handler works from the same
	/// myOption, filters and company table built at load time.
	/// </summary>
	[SingleInstanceThreadForm]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Ignore")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Ignore")]
	public class FormTrialBalanceCmd : DevExpress.XtraEditors.XtraForm {
		#region Private Variables

		private DevExpress.XtraEditors.RadioGroup radioGroupReportType;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
		private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
		private DevExpress.XtraEditors.CheckEdit checkEditAscending;
		private DevExpress.XtraEditors.CheckEdit checkEditMultiLevel;
		private DevExpress.XtraEditors.CheckEdit checkEditShowAccNo;
		private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
		private DevExpress.XtraEditors.SpinEdit spinEditCreditorLevel;
		private DevExpress.XtraEditors.SpinEdit spinEditDebtorLevel;
		private DevExpress.XtraEditors.SpinEdit spinEditAccountLevel;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditComparison;
		private DevExpress.XtraEditors.SpinEdit spinEditNumber;
		private DevExpress.XtraEditors.DateEdit dateEdit1;
		private DevExpress.XtraEditors.TextEdit textEditTitle1;
		private DevExpress.XtraEditors.TextEdit textEditTitle2;
		
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemark;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
		private DevExpress.XtraGrid.GridControl gridControlCompany;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewCompany;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.GroupControl groupBox2;
		private Label label1;
		private Label label2;
		private Label labelCurrency;
		private Label labelDepartment;
		private Label labelNumber;
		private Label labelProject;
		private DevExpress.XtraEditors.PanelControl mainPanel;
		
		private DevExpress.XtraEditors.PanelControl panelButtons;
		
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
		private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
		private DevExpress.XtraEditors.SimpleButton advancedOptionsButton;
		private DevExpress.XtraEditors.SimpleButton checkAllButton;
		private DevExpress.XtraEditors.SimpleButton checkAllCompanyButton;
		private DevExpress.XtraEditors.SimpleButton closeButton;
		private DevExpress.XtraEditors.SimpleButton exportButton;
		private DevExpress.XtraEditors.SimpleButton previewButton;
		private DevExpress.XtraEditors.SimpleButton printButton;
		private DevExpress.XtraEditors.SimpleButton uncheckAllButton;
		private DevExpress.XtraEditors.SimpleButton uncheckAllCompanyButton;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Layout options that are handed to the report builder; it starts as a default instance
		/// and is replaced by the saved criteria in InitForm when those exist.
		/// </summary>
		private TBReportOption myOption;
		/// <summary>
		/// Project and department filters are filled by the selector user controls they are passed
		/// to, and GenerateReport reads them back.
		/// </summary>
		private Filter myProjectFilter;
		private Filter myDepartmentFilter;
		/// <summary>
		/// Kept so that Dispose can unregister the exact delegate that InitForm added to the module
		/// controller.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// myDBSetting is the working database used for options, currency and lookups; myDBSetting2
		/// holds the consolidation profiles and the module check.
		/// </summary>
		private DBSetting myDBSetting;
		private DBSetting myDBSetting2;
		protected GeneralSetting myGeneralSetting;
		protected UserAuthentication myUserAuthentication;
		protected ModuleControl myModuleControl;

		/// <summary>
		/// Parallel to the items of comboBoxEditComparison, so a combo SelectedIndex is used
		/// directly as an index into this array.
		/// </summary>
		private ReportFormat[] myReportFormats;

		#endregion

		#region Constructor, Destructor

		/// <summary>
		/// Only stores settings and prepares static controls; data loading waits for the Load
		/// event, so the constructor does no database reads beyond the settings singletons.
		/// </summary>
		public FormTrialBalanceCmd(DBSetting dbSetting, DBSetting dbSetting2) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myModuleControl = ModuleControl.GetOrCreate(dbSetting);

			// Second Consol DBSetting
			myDBSetting2 = dbSetting2;

			// Default options for the working database, used until InitForm finds saved criteria
			// of type TBReportOption.
			myOption = new TBReportOption(myDBSetting);

			// The designer items are replaced with localized captions; the order All, Debtor,
			// Creditor is relied on by index 0, 1, 2 in GenerateReport and
			// radioGroupReportType_EditValueChanged.
			radioGroupReportType.Properties.Items.Clear();
			radioGroupReportType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem("All", Localizer.GetString(BalanceOption.OverAllTrialBalance)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem("Debtor", Localizer.GetString(BalanceOption.DebtorsBalance)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem("Creditor", Localizer.GetString(BalanceOption.CreditorsBalance))
			});
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Trial_Balance_Report.htm");
			// Records in the activity stream that the current login user opened this window.
			Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(FinancialReportStringId.OpenedTrialBalanceWindow, myUserAuthentication.LoginUserID), "");
		}

		#endregion

		#region Public Methods
		#endregion

		#region Private Methods

		#region InitForm

		/// <summary>
		/// Builds the company table and restores options. Any DataAccessException shows the message
		/// and closes the form, so a failed load never leaves a half-filled window open.
		/// </summary>
		private void InitForm() {
			try {
				const string selectCompProfileSql = "SELECT * FROM ConsolidateProfile";

				DataTable dt = myDBSetting2.GetDataTable(selectCompProfileSql, true);
				// These two columns exist only in memory: Select drives the grid check box and
				// CurrencyRate holds the conversion rate shown per company.
				dt.Columns.Add("Select", typeof(bool));
				dt.Columns.Add("CurrencyRate", typeof(decimal));

				foreach (DataRow dr in dt.Rows) {
					dr["Select"] = false;
				}

				string localCurrencyCode = "";

				Currency currency = Currency.Create(myDBSetting);

				// Profiles that use a live database take their currency from that database's
				// local-currency registry entry, overwriting the stored CurrencyCode; every row
				// then gets today's bank buy rate for its currency.
				foreach (DataRow foo in dt.Rows) {
					Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, CYDETOR.Data.Convert.ToInt64(foo["AccountBookKey"]));
					if (profile.UseLiveDB) {
						DBRegistry registry = DBRegistry.Create(profile.LiveDBSetting);
						localCurrencyCode = registry.GetString(new RegistryID.LocalCurrencyCode());
						foo["CurrencyCode"] = localCurrencyCode;
					}
					foo["CurrencyRate"] = currency.GetBankBuyRate(foo["CurrencyCode"].ToString(), DateTime.Today);
				}

				// Accepting changes marks the computed values as the baseline, so the table is
				// bound with no pending row edits.
				dt.AcceptChanges();
				// The grid is bound before the currency lookup is set further down, because
				// lookUpEditCurrencyCode_EditValueChanged casts this DataSource to a DataTable and
				// walks its rows.
				gridControlCompany.DataSource = dt;
				
				TBReportOption option = new TBReportOption(myDBSetting);
				textEditTitle2.Text = option.Title2;

				// Loads the saved criteria under the same name that advancedOptionsButton_Click
				// passes to FormAdvancedOptions; only a TBReportOption result replaces myOption.
				BaseReportOption baseOption = FRDBUtil.Create(myDBSetting).GetCriteria("__$TB2", "Default");

				if (baseOption is TBReportOption) {
					myOption = (TBReportOption)baseOption;
					// A zero in these saved values is treated as unset and replaced with a fixed
					// default: width 200, indent 4, row height 38.
					if (myOption.AccNoColumnWidth == 0) {
						myOption.AccNoColumnWidth = 200;
					}
					if (myOption.AccountIndent == 0) {
						myOption.AccountIndent = 4;
					}
					if (myOption.RowHeight == 0) {
						myOption.RowHeight = 38;
					}
					// The saved titles are copied into the text boxes only when this registry
					// value reads "True"; otherwise title 1 stays empty and title 2 keeps the
					// default option's text.
					if (DBRegistry.Create(myDBSetting).GetValue(252533, "False").ToString() == "True") {
						textEditTitle1.Text = myOption.Title1;
						textEditTitle2.Text = myOption.Title2;
					}
				}

				myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "T");

				for (int i = 0; i < myReportFormats.Length; i++) {
					comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
				}
				// The first format is selected so that the SelectedIndex used by GenerateReport
				// and the comparison handler is never -1 once formats exist.
				comboBoxEditComparison.SelectedIndex = 0;
				dateEdit1.EditValue = DateTime.Today;

				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);

				lookUpEditCurrencyCode.EditValue = myGeneralSetting.LocalCurrencyCode;

				myProjectFilter = new Filter("", "", "", FilterControlType.ProjectNo);
				ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);

				myDepartmentFilter = new Filter("", "", "", FilterControlType.DepartmentNo);
				ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

				FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
				formControlUtil.SetupRepositoryItem(dateEdit1.Properties, "Date2");
				formControlUtil.InitControls(this);

				// Applies the current module flags once, then subscribes for later changes through
				// the marshalling wrapper.
				SetModuleFeature(myModuleControl.ModuleController);
				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
				myModuleControl.ModuleController.AddListener(myModuleDelegate);
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				Close();
			}
		}

		/// <summary>
		/// Listener callbacks may come from another thread, so the work is sent to the form's UI
		/// thread with Invoke before controls are touched.
		/// </summary>
		private void SetModuleFeatureInvoke(ModuleController controller) {
			this.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), controller);
		}

		/// <summary>
		/// Shows currency, project and department inputs only when their modules are enabled, and
		/// rebuilds the format list, which resets the comparison choice to its first entry.
		/// </summary>
		private void SetModuleFeature(ModuleController controller) {
			labelCurrency.Visible = lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;

			labelProject.Visible = ucProjectSelector1.Visible = controller.Project.Enable;

			labelDepartment.Visible = ucDepartmentSelector1.Visible = controller.Department.Enable;

			myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "T");
			comboBoxEditComparison.Properties.Items.Clear();
			for (int i = 0; i < myReportFormats.Length; i++) {
				comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
			}
			comboBoxEditComparison.SelectedIndex = 0;
		}

		#endregion

		/// <summary>
		/// Copies every control into myOption and a new ReportOption, then builds the report model;
		/// trial sets the model's TrialVersion flag. The spin texts are parsed with Int32.Parse,
		/// and the comparison format is looked up by combo index in myReportFormats.
		/// </summary>
		private ReportModel GenerateReport(bool trial) {
			myOption.Title1 = textEditTitle1.Text;
			myOption.Title2 = textEditTitle2.Text;

			// With second descriptions on, title 2 is replaced by the custom text stored for
			// TB_TITLE, falling back to the localized title, so the text typed into textEditTitle2
			// is ignored.
			if (checkEdit2ndDesc.Checked) {
				FRCustomText customText = new FRCustomText(myDBSetting);
				string title = customText.GetText2("TB_TITLE", Localizer.GetString(FinancialReportStringId.TB_TITLE));

				myOption.Title2 = title;
			}

			myOption.ShowAccNo = checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = checkEditShowZero.Checked;
			myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
			// Index 0 means overall and 1 means debtor; any other index, including -1, yields the
			// creditor balance.
			myOption.ReportType = radioGroupReportType.SelectedIndex == 0 ? TBReportType.OverAllTrialBalance :
								  radioGroupReportType.SelectedIndex == 1 ? TBReportType.DebtorBalance : TBReportType.CreditorBalance;
			myOption.Periods = Int32.Parse(spinEditNumber.Text);
			myOption.Ascending = checkEditAscending.Checked;
			// The list is cleared and refilled from the first column of each checked row, which
			// holds the project or department key in the table bound by the comparison handler. If
			// the list is hidden, its old items still count when checked.
			myOption.ProjOrDeptList.Clear();
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				if (checkedListBox.GetItemChecked(i)) {
					myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
				}
			}
			myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
			myOption.ShowMultiLevel = checkEditMultiLevel.Checked;
			myOption.AccountLevel = Int32.Parse(spinEditAccountLevel.Text);
			myOption.DebtorLevel = Int32.Parse(spinEditDebtorLevel.Text);
			myOption.CreditorLevel = Int32.Parse(spinEditCreditorLevel.Text);
			myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;

			DataTable dtCompany = (DataTable)gridControlCompany.DataSource;

			// Only companies whose Select cell is true contribute their AccountBookKey. The whole
			// table, rates included, still goes to the criteria below.
			myOption.AccountBookKeys.Clear();
			foreach (DataRow row in dtCompany.Rows) {
				if ((bool)row["Select"]) {
					myOption.AccountBookKeys.Add(row["AccountBookKey"]);
				}
			}

			ReportOption criteria = new ReportOption(myDBSetting);
			criteria.CurrencyCode = lookUpEditCurrencyCode.Text;
			criteria.ConsolidationProfileTable = dtCompany;
			criteria.Date = dateEdit1.DateTime;

			// A range filter maps to From/To and a selected filter copies each chosen code. Any
			// other filter type leaves the dimension as ReportOption created it.
			if (myProjectFilter.Type == FilterType.Range) {
				criteria.Project.Type = DimensionType.Range;
				criteria.Project.From = myProjectFilter.From;
				criteria.Project.To = myProjectFilter.To;
			} else if (myProjectFilter.Type == FilterType.Selected) {
				criteria.Project.Type = DimensionType.List;
				for (int i = 0; i < myProjectFilter.Count; i++) {
					criteria.Project.Add(myProjectFilter[i]);
				}
			}
			if (myDepartmentFilter.Type == FilterType.Range) {
				criteria.Department.Type = DimensionType.Range;
				criteria.Department.From = myDepartmentFilter.From;
				criteria.Department.To = myDepartmentFilter.To;
			} else if (myDepartmentFilter.Type == FilterType.Selected) {
				criteria.Department.Type = DimensionType.List;
				for (int i = 0; i < myDepartmentFilter.Count; i++) {
					criteria.Department.Add(myDepartmentFilter[i]);
				}
			}

			// The factory turns the options into a trial-balance report definition, and the
			// builder then evaluates it against both databases for the given criteria.
			ReportModel reportModel = new ReportBuilder(myDBSetting, myDBSetting2).GenerateReport(new ReportFactory(myDBSetting, myDBSetting2).CreateTrialBalanceReport(myOption, criteria), criteria);
			reportModel.TrialVersion = trial;
			return reportModel;
		}

		#region EventHandling
		/// <summary>
		/// Refreshes the currency list on every activation, so currencies added elsewhere while the
		/// window was open appear without reopening it.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Ignore")]
		private void FormTrialBalanceCmd_Activated(object sender, EventArgs e) {
			try {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Escape closes the form; this works from any focused control because the designer sets
		/// KeyPreview.
		/// </summary>
		private void FormTrialBalanceCmd_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}

		/// <summary>
		/// InitForm must run first because InitFormControls sets up controls that InitForm has
		/// already bound and filled.
		/// </summary>
		private void FormTrialBalanceCmd_Load(object sender, EventArgs e) {
			InitForm();
			InitFormControls();
		}

		/// <summary>
		/// Registers the in-memory CurrencyRate column with the field formatter before initializing
		/// the controls.
		/// </summary>
		private void InitFormControls() {
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// The rate cell can be edited only when the company's currency differs from the reporting
		/// currency. For the same currency the rate is locked, since no conversion applies.
		/// </summary>
		private void gridViewCompany_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (grid == null) {
				return;
			} else {
				if (grid.FocusedColumn.Name == "gridColumnCurrencyRate" && grid.GetFocusedRowCellValue("CurrencyCode") != null) {
					if (lookUpEditCurrencyCode.EditValue.ToString() == grid.GetFocusedRowCellValue("CurrencyCode").ToString()) {
						grid.FocusedColumn.OptionsColumn.AllowEdit = false;
					} else {
						grid.FocusedColumn.OptionsColumn.AllowEdit = true;
					}
				}
			}
		}

		/// <summary>
		/// Same rule as the row handler, re-evaluated when focus moves across columns within a row.
		/// </summary>
		private void gridViewCompany_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
			DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (grid == null) {
				return;
			} else {
				if (grid.FocusedColumn.Name == "gridColumnCurrencyRate" && grid.GetFocusedRowCellValue("CurrencyCode") != null) {
					if (lookUpEditCurrencyCode.EditValue.ToString() == grid.GetFocusedRowCellValue("CurrencyCode").ToString()) {
						grid.FocusedColumn.OptionsColumn.AllowEdit = false;
					} else {
						grid.FocusedColumn.OptionsColumn.AllowEdit = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Restates each company rate relative to the chosen currency: company buy rate divided by
		/// the chosen currency's buy rate. For example, 4.2 / 1.4 gives 3. A zero rate for the
		/// chosen currency is divided as 1, leaving the raw company rate.
		/// </summary>
		private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e) {
			if (lookUpEditCurrencyCode.EditValue == null)
				return;
			Currency currency = Currency.Create(myDBSetting);
			string localCurrencyCode = lookUpEditCurrencyCode.EditValue.ToString();
			decimal localCurRate = currency.GetBankBuyRate(localCurrencyCode, DateTime.Today);

			DataTable dt = (DataTable)gridControlCompany.DataSource;

			foreach (DataRow row in dt.Rows) {
				row["CurrencyRate"] = currency.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today) / (localCurRate == 0 ? 1 : localCurRate);
			}
			dt.AcceptChanges();
			gridControlCompany.DataSource = dt;

			// Fire the FocusedRowChanged event to refresh the gridColumnCurrencyRate AllowEdit attributes.
			gridViewCompany_FocusedRowChanged(gridViewCompany, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gridViewCompany.FocusedRowHandle, gridViewCompany.FocusedRowHandle));
		}
		
		/// <summary>
		/// Month, year and quarter formats show a period count reset to 1 with an ascending option.
		/// Project formats PY/PM and department formats DY/DM instead load a checklist from both
		/// databases. Any other code hides both.
		/// </summary>
		private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e) {
			int index = comboBoxEditComparison.SelectedIndex;
			string format = myReportFormats[index].Code;
			if (format == "MM" || format == "YMM" || format == "BB" || format == "YBBB") {
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			} else if (format == "YY") {
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			} else if (format == "QQ" || format == "YQQ") {
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			} else {
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
				try {
					if (format == "PY" || format == "PM") {
						DataTable projects = DataHelper.Create(myDBSetting, myDBSetting2).GetProjects();
						// A Select column is added to match the ValueMember the designer gives the
						// checklist.
						projects.Columns.Add("Select", typeof(bool));
						checkedListBox.DataSource = projects;
						checkedListBox.Visible = true;
						checkAllButton.Visible = uncheckAllButton.Visible = true;
					} else if (format == "DY" || format == "DM") {
						DataTable depts = DataHelper.Create(myDBSetting, myDBSetting2).GetDepartments();
						depts.Columns.Add("Select", typeof(bool));
						checkedListBox.DataSource = depts;
						checkedListBox.Visible = true;
						checkAllButton.Visible = uncheckAllButton.Visible = true;
					} else {
						checkedListBox.Visible = false;
						checkAllButton.Visible = uncheckAllButton.Visible = false;
					}
				} catch (DataAccessException ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}
		
		/// <summary>
		/// Resets title 2 to the localized heading for the chosen report type, overwriting whatever
		/// the user typed; an index outside 0 to 2 clears it.
		/// </summary>
		private void radioGroupReportType_EditValueChanged(object sender, EventArgs e) {
			string title = null;
			if (radioGroupReportType.SelectedIndex == 0) {
				title = Localizer.GetString(FinancialReportStringId.TB_TITLE);
			} else if (radioGroupReportType.SelectedIndex == 1) {
				title = Localizer.GetString(FinancialReportStringId.DebtorsBalanceAtEndDate);
			} else if (radioGroupReportType.SelectedIndex == 2) {
				title = Localizer.GetString(FinancialReportStringId.CreditorsBalanceAtEndDate);
			}
			textEditTitle2.Text = title;

		}

		/// <summary>
		/// The three level spinners are editable only while multi-level output is checked. Their
		/// designer ranges are 1 to 20 for accounts and 1 to 4 for debtors and creditors.
		/// </summary>
		private void checkEditMultiLevel_CheckedChanged(object sender, EventArgs e) {
			spinEditAccountLevel.Enabled = spinEditDebtorLevel.Enabled = spinEditCreditorLevel.Enabled = checkEditMultiLevel.Checked;
		}

		/// <summary>
		/// When the module check fails and trialVersion comes back true, the licence-expired
		/// message ends the action. When it fails otherwise, noDemo is true and the report is built
		/// with its TrialVersion flag set.
		/// </summary>
		private void previewButton_Click(object sender, EventArgs e) {

			Boolean trialVersion = false;
			Boolean noDemo = !FormMainMenu.CheckConsolidatedFRModule(this.myDBSetting2, this.dateEdit1.DateTime, ref trialVersion);
			if (noDemo) {
				if (trialVersion) {
					AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
					return;
				}
			}
			try {
				string title = Localizer.GetString(FinancialReportStringId.TrialBalance);
				ReportInfo reportInfo = new ReportInfo(title, "", "", "");
				XtraReport xtraReport = XtraReportUtil.BuildReport(myDBSetting, this.GenerateReport(noDemo));
				ReportTool.PrintFix printFix = new ReportTool.PrintFix(xtraReport, title, this.myDBSetting, null, "", reportInfo, false);

				string previewFormType;
				// The preview form is named by its assembly-qualified type so that ThreadForm can
				// create it on its own thread. The type array must match the argument array entry
				// by entry.
				if (ReportTool.UseRibbonPreviewForm) {
					previewFormType = typeof(FormRibbonPreview).AssemblyQualifiedName;
				} else {
					previewFormType = typeof(FormPreview).AssemblyQualifiedName;
				}

				ThreadForm form = new ThreadForm(previewFormType,
												 new Type[] {typeof(DBSetting), typeof(XtraReport), typeof(string), typeof(ReportInfo), typeof(BasicReportOption), typeof(ReportTool.PrintFix)},
												 new object[] {myDBSetting, xtraReport, title, reportInfo, new BasicReportOption(), printFix});
				form.Show();
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			} catch (DateOutOfRangeException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
			}
		}

		/// <summary>
		/// Uses the same licence check as preview, then builds the report and opens the print
		/// dialog directly on it.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e) {
			
			Boolean trialVersion = false;
			Boolean noDemo = !FormMainMenu.CheckConsolidatedFRModule(this.myDBSetting2, this.dateEdit1.DateTime, ref trialVersion);
			if (noDemo) {
				if (trialVersion) {
					AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
					return;
				}
			}
			try {
				string title = Localizer.GetString(FinancialReportStringId.TrialBalance);
				ReportInfo reportInfo = new ReportInfo(title, "", "", "");
				XtraReport xtraReport = XtraReportUtil.BuildReport(myDBSetting, this.GenerateReport(noDemo));
				new ReportTool.PrintFix(xtraReport, title, this.myDBSetting, null, "", reportInfo, true);

				xtraReport.PrintDialog();
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			} catch (DateOutOfRangeException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
			}
		}

		/// <summary>
		/// Export is refused whenever the module check fails: the licence-expired message is shown
		/// when trialVersion is set, otherwise a trial-export message. So GenerateReport here
		/// always receives false.
		/// </summary>
		private void exportButton_Click(object sender, EventArgs e) {

			Boolean trialVersion = false;
			Boolean noDemo = !FormMainMenu.CheckConsolidatedFRModule(this.myDBSetting2, this.dateEdit1.DateTime, ref trialVersion);
			if (noDemo) {
				if (trialVersion) {
					AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
					return;
				}
				AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_TrialVersionExport));
				return;
			}
			
			FileDialog fileDialog = new SaveFileDialog();
			try {
				fileDialog.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
				fileDialog.AddExtension = true;
				fileDialog.DefaultExt = "xml";
				fileDialog.Filter = "Excel File (*.xml)|*.xml";
				// The report is generated only after a file name is chosen, so cancelling the
				// dialog does no database work.
				if (fileDialog.ShowDialog(this) == DialogResult.OK) {
						ReportModel report = this.GenerateReport(noDemo);
						ExcelExportUtil.WriteExcelFile(fileDialog.FileName, report, "Report");
				}
			} catch (System.IO.IOException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			} catch (DateOutOfRangeException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
			} finally {
				// The dialog is created outside the try, so finally can always dispose it, even
				// when generation or writing throws.
				fileDialog.Dispose();
			}
		}

		private void closeButton_Click(object sender, EventArgs e) {
			Close();
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Ignore")]
		private void advancedOptionsButton_Click(object sender, EventArgs e) {
			// Hands the live myOption instance and the criteria name that InitForm loads from to
			// the advanced-options dialog.
			using (FormAdvancedOptions form = new FormAdvancedOptions(this.myOption, "__$TB2", myDBSetting)) {
				form.ShowDialog(this);
			}
		}

		private void checkAllButton_Click(object sender, EventArgs e) {
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				checkedListBox.SetItemChecked(i, true);
			}
		}

		private void uncheckAllButton_Click(object sender, EventArgs e) {
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				checkedListBox.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// Changes only the bound rows; GenerateReport later reads these Select values to pick
		/// account books.
		/// </summary>
		private void checkAllCompanyButton_Click(object sender, EventArgs e) {
			DataTable comp = (DataTable)gridControlCompany.DataSource;
			foreach (DataRow row in comp.Rows) {
				row["Select"] = true;
			}
		}
		private void uncheckAllCompanyButton_Click(object sender, EventArgs e) {
			DataTable comp = (DataTable)gridControlCompany.DataSource;
			foreach (DataRow row in comp.Rows) {
				row["Select"] = false;
			}
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "none")]
		private void barBtnSetCustomText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Opens the custom-text editor for the TB group, from which GenerateReport reads
			// TB_TITLE.
			using (FormCustomText form = new FormCustomText("TB", myDBSetting)) {
				form.ShowDialog(this);
			}
		}
		#endregion

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Unregisters the module listener so the controller no longer calls into a disposed form,
		/// then releases designer components.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (myModuleDelegate != null) {
					ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				}
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-built layout. The spin limits set here are period count 1 to 100, account level
		/// 1 to 20, and debtor and creditor levels 1 to 4. The company grid sorts by company name,
		/// and Select, CurrencyRate, CurrencyCode, CompanyName and Remark are bound by field name
		/// to the table built in InitForm.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrialBalanceCmd));
			this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
			this.textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
			this.comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelNumber = new System.Windows.Forms.Label();
			this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
			this.labelCurrency = new System.Windows.Forms.Label();
			this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
			this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
			this.labelProject = new System.Windows.Forms.Label();
			this.labelDepartment = new System.Windows.Forms.Label();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditShowParentAccAmount = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditCreditorLevel = new DevExpress.XtraEditors.SpinEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.spinEditDebtorLevel = new DevExpress.XtraEditors.SpinEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.spinEditAccountLevel = new DevExpress.XtraEditors.SpinEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.checkEditMultiLevel = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
			this.radioGroupReportType = new DevExpress.XtraEditors.RadioGroup();
			this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
			this.uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
			this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.mainPanel = new DevExpress.XtraEditors.PanelControl();
			this.uncheckAllCompanyButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkAllCompanyButton = new DevExpress.XtraEditors.SimpleButton();
			this.label3 = new System.Windows.Forms.Label();
			this.gridControlCompany = new DevExpress.XtraGrid.GridControl();
			this.gridViewCompany = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnRemark = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtons = new DevExpress.XtraEditors.PanelControl();
			this.printButton = new DevExpress.XtraEditors.SimpleButton();
			this.closeButton = new DevExpress.XtraEditors.SimpleButton();
			this.previewButton = new DevExpress.XtraEditors.SimpleButton();
			this.exportButton = new DevExpress.XtraEditors.SimpleButton();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();


			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditCreditorLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditDebtorLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupReportType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// dateEdit1
			// 
			resources.ApplyResources(this.dateEdit1, "dateEdit1");
			this.dateEdit1.Name = "dateEdit1";
			this.dateEdit1.Properties.AccessibleDescription = resources.GetString("dateEdit1.Properties.AccessibleDescription");
			this.dateEdit1.Properties.AccessibleName = resources.GetString("dateEdit1.Properties.AccessibleName");
			this.dateEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdit1.Properties.AutoHeight")));
			this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.Buttons"))))});
			this.dateEdit1.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.AccessibleDescription");
			this.dateEdit1.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.AccessibleName");
			this.dateEdit1.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.AutoHeight")));
			this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																	  new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.AutoComplete")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.BeepOnError")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.Mask.EditMask");
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.MaskType")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
			this.dateEdit1.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
			this.dateEdit1.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.NullValuePrompt");
			this.dateEdit1.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
			this.dateEdit1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdit1.Properties.Mask.AutoComplete")));
			this.dateEdit1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.BeepOnError")));
			this.dateEdit1.Properties.Mask.EditMask = resources.GetString("dateEdit1.Properties.Mask.EditMask");
			this.dateEdit1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.IgnoreMaskBlank")));
			this.dateEdit1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdit1.Properties.Mask.MaskType")));
			this.dateEdit1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdit1.Properties.Mask.PlaceHolder")));
			this.dateEdit1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.SaveLiteral")));
			this.dateEdit1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.ShowPlaceHolders")));
			this.dateEdit1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.UseMaskAsDisplayFormat")));
			this.dateEdit1.Properties.NullValuePrompt = resources.GetString("dateEdit1.Properties.NullValuePrompt");
			this.dateEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdit1.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textEditTitle1
			// 
			resources.ApplyResources(this.textEditTitle1, "textEditTitle1");
			this.textEditTitle1.Name = "textEditTitle1";
			this.textEditTitle1.Properties.AccessibleDescription = resources.GetString("textEditTitle1.Properties.AccessibleDescription");
			this.textEditTitle1.Properties.AccessibleName = resources.GetString("textEditTitle1.Properties.AccessibleName");
			this.textEditTitle1.Properties.AutoHeight = ((bool)(resources.GetObject("textEditTitle1.Properties.AutoHeight")));
			this.textEditTitle1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditTitle1.Properties.Mask.AutoComplete")));
			this.textEditTitle1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.BeepOnError")));
			this.textEditTitle1.Properties.Mask.EditMask = resources.GetString("textEditTitle1.Properties.Mask.EditMask");
			this.textEditTitle1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.IgnoreMaskBlank")));
			this.textEditTitle1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditTitle1.Properties.Mask.MaskType")));
			this.textEditTitle1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditTitle1.Properties.Mask.PlaceHolder")));
			this.textEditTitle1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.SaveLiteral")));
			this.textEditTitle1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.ShowPlaceHolders")));
			this.textEditTitle1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditTitle1.Properties.NullValuePrompt = resources.GetString("textEditTitle1.Properties.NullValuePrompt");
			this.textEditTitle1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditTitle1.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// textEditTitle2
			// 
			resources.ApplyResources(this.textEditTitle2, "textEditTitle2");
			this.textEditTitle2.Name = "textEditTitle2";
			this.textEditTitle2.Properties.AccessibleDescription = resources.GetString("textEditTitle2.Properties.AccessibleDescription");
			this.textEditTitle2.Properties.AccessibleName = resources.GetString("textEditTitle2.Properties.AccessibleName");
			this.textEditTitle2.Properties.AutoHeight = ((bool)(resources.GetObject("textEditTitle2.Properties.AutoHeight")));
			this.textEditTitle2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditTitle2.Properties.Mask.AutoComplete")));
			this.textEditTitle2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.BeepOnError")));
			this.textEditTitle2.Properties.Mask.EditMask = resources.GetString("textEditTitle2.Properties.Mask.EditMask");
			this.textEditTitle2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.IgnoreMaskBlank")));
			this.textEditTitle2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditTitle2.Properties.Mask.MaskType")));
			this.textEditTitle2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditTitle2.Properties.Mask.PlaceHolder")));
			this.textEditTitle2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.SaveLiteral")));
			this.textEditTitle2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.ShowPlaceHolders")));
			this.textEditTitle2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditTitle2.Properties.NullValuePrompt = resources.GetString("textEditTitle2.Properties.NullValuePrompt");
			this.textEditTitle2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditTitle2.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkEditShowZero
			// 
			resources.ApplyResources(this.checkEditShowZero, "checkEditShowZero");
			this.checkEditShowZero.Name = "checkEditShowZero";
			this.checkEditShowZero.Properties.AccessibleDescription = resources.GetString("checkEditShowZero.Properties.AccessibleDescription");
			this.checkEditShowZero.Properties.AccessibleName = resources.GetString("checkEditShowZero.Properties.AccessibleName");
			this.checkEditShowZero.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowZero.Properties.AutoHeight")));
			this.checkEditShowZero.Properties.Caption = resources.GetString("checkEditShowZero.Properties.Caption");
			this.checkEditShowZero.Properties.DisplayValueChecked = resources.GetString("checkEditShowZero.Properties.DisplayValueChecked");
			this.checkEditShowZero.Properties.DisplayValueGrayed = resources.GetString("checkEditShowZero.Properties.DisplayValueGrayed");
			this.checkEditShowZero.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowZero.Properties.DisplayValueUnchecked");
			// 
			// checkEdit2ndDesc
			// 
			resources.ApplyResources(this.checkEdit2ndDesc, "checkEdit2ndDesc");
			this.checkEdit2ndDesc.Name = "checkEdit2ndDesc";
			this.checkEdit2ndDesc.Properties.AccessibleDescription = resources.GetString("checkEdit2ndDesc.Properties.AccessibleDescription");
			this.checkEdit2ndDesc.Properties.AccessibleName = resources.GetString("checkEdit2ndDesc.Properties.AccessibleName");
			this.checkEdit2ndDesc.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit2ndDesc.Properties.AutoHeight")));
			this.checkEdit2ndDesc.Properties.Caption = resources.GetString("checkEdit2ndDesc.Properties.Caption");
			this.checkEdit2ndDesc.Properties.DisplayValueChecked = resources.GetString("checkEdit2ndDesc.Properties.DisplayValueChecked");
			this.checkEdit2ndDesc.Properties.DisplayValueGrayed = resources.GetString("checkEdit2ndDesc.Properties.DisplayValueGrayed");
			this.checkEdit2ndDesc.Properties.DisplayValueUnchecked = resources.GetString("checkEdit2ndDesc.Properties.DisplayValueUnchecked");
			// 
			// comboBoxEditComparison
			// 
			resources.ApplyResources(this.comboBoxEditComparison, "comboBoxEditComparison");
			this.comboBoxEditComparison.Name = "comboBoxEditComparison";
			this.comboBoxEditComparison.Properties.AccessibleDescription = resources.GetString("comboBoxEditComparison.Properties.AccessibleDescription");
			this.comboBoxEditComparison.Properties.AccessibleName = resources.GetString("comboBoxEditComparison.Properties.AccessibleName");
			this.comboBoxEditComparison.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditComparison.Properties.AutoHeight")));
			this.comboBoxEditComparison.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													  new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditComparison.Properties.Buttons")))),
																													  });
			this.comboBoxEditComparison.Properties.DropDownRows = 10;
			this.comboBoxEditComparison.Properties.NullValuePrompt = resources.GetString("comboBoxEditComparison.Properties.NullValuePrompt");
			this.comboBoxEditComparison.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditComparison.Properties.NullValuePromptShowForEmptyValue")));
			this.comboBoxEditComparison.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditComparison.EditValueChanged += new System.EventHandler(this.comboBoxEditComparison_EditValueChanged);
			// 
			// labelNumber
			// 
			resources.ApplyResources(this.labelNumber, "labelNumber");
			this.labelNumber.Name = "labelNumber";
			// 
			// lookUpEditCurrencyCode
			// 
			resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
			this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
			this.lookUpEditCurrencyCode.Properties.AccessibleDescription = resources.GetString("lookUpEditCurrencyCode.Properties.AccessibleDescription");
			this.lookUpEditCurrencyCode.Properties.AccessibleName = resources.GetString("lookUpEditCurrencyCode.Properties.AccessibleName");
			this.lookUpEditCurrencyCode.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditCurrencyCode.Properties.AutoHeight")));
			this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													  new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
			this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
			this.lookUpEditCurrencyCode.Properties.NullValuePrompt = resources.GetString("lookUpEditCurrencyCode.Properties.NullValuePrompt");
			this.lookUpEditCurrencyCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditCurrencyCode.Properties.NullValuePromptShowForEmptyValue")));
			this.lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
			// 
			// labelCurrency
			// 
			resources.ApplyResources(this.labelCurrency, "labelCurrency");
			this.labelCurrency.Name = "labelCurrency";
			// 
			// ucProjectSelector1
			// 
			resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
			this.ucProjectSelector1.Name = "ucProjectSelector1";
			// 
			// ucDepartmentSelector1
			// 
			resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
			this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
			// 
			// labelProject
			// 
			resources.ApplyResources(this.labelProject, "labelProject");
			this.labelProject.Name = "labelProject";
			// 
			// labelDepartment
			// 
			resources.ApplyResources(this.labelDepartment, "labelDepartment");
			this.labelDepartment.Name = "labelDepartment";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkEditShowParentAccAmount);
			this.groupBox1.Controls.Add(this.spinEditCreditorLevel);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.spinEditDebtorLevel);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.spinEditAccountLevel);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.checkEditMultiLevel);
			this.groupBox1.Controls.Add(this.checkEditShowZero);
			this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
			this.groupBox1.Controls.Add(this.checkEditShowAccNo);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditShowParentAccAmount
			// 
			resources.ApplyResources(this.checkEditShowParentAccAmount, "checkEditShowParentAccAmount");
			this.checkEditShowParentAccAmount.Name = "checkEditShowParentAccAmount";
			this.checkEditShowParentAccAmount.Properties.AccessibleDescription = resources.GetString("checkEditShowParentAccAmount.Properties.AccessibleDescription");
			this.checkEditShowParentAccAmount.Properties.AccessibleName = resources.GetString("checkEditShowParentAccAmount.Properties.AccessibleName");
			this.checkEditShowParentAccAmount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowParentAccAmount.Properties.AutoHeight")));
			this.checkEditShowParentAccAmount.Properties.Caption = resources.GetString("checkEditShowParentAccAmount.Properties.Caption");
			this.checkEditShowParentAccAmount.Properties.DisplayValueChecked = resources.GetString("checkEditShowParentAccAmount.Properties.DisplayValueChecked");
			this.checkEditShowParentAccAmount.Properties.DisplayValueGrayed = resources.GetString("checkEditShowParentAccAmount.Properties.DisplayValueGrayed");
			this.checkEditShowParentAccAmount.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowParentAccAmount.Properties.DisplayValueUnchecked");
			// 
			// spinEditCreditorLevel
			// 
			resources.ApplyResources(this.spinEditCreditorLevel, "spinEditCreditorLevel");
			this.spinEditCreditorLevel.Name = "spinEditCreditorLevel";
			this.spinEditCreditorLevel.Properties.AccessibleDescription = resources.GetString("spinEditCreditorLevel.Properties.AccessibleDescription");
			this.spinEditCreditorLevel.Properties.AccessibleName = resources.GetString("spinEditCreditorLevel.Properties.AccessibleName");
			this.spinEditCreditorLevel.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.AutoHeight")));
			this.spinEditCreditorLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditCreditorLevel.Properties.IsFloatValue = false;
			this.spinEditCreditorLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.AutoComplete")));
			this.spinEditCreditorLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.BeepOnError")));
			this.spinEditCreditorLevel.Properties.Mask.EditMask = resources.GetString("spinEditCreditorLevel.Properties.Mask.EditMask");
			this.spinEditCreditorLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditCreditorLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.MaskType")));
			this.spinEditCreditorLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.PlaceHolder")));
			this.spinEditCreditorLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.SaveLiteral")));
			this.spinEditCreditorLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.ShowPlaceHolders")));
			this.spinEditCreditorLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditCreditorLevel.Properties.MaxValue = new decimal(new int[] {
																					   4,
																					   0,
																					   0,
																					   0});
			this.spinEditCreditorLevel.Properties.MinValue = new decimal(new int[] {
																					   1,
																					   0,
																					   0,
																					   0});
			this.spinEditCreditorLevel.Properties.NullValuePrompt = resources.GetString("spinEditCreditorLevel.Properties.NullValuePrompt");
			this.spinEditCreditorLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// spinEditDebtorLevel
			// 
			resources.ApplyResources(this.spinEditDebtorLevel, "spinEditDebtorLevel");
			this.spinEditDebtorLevel.Name = "spinEditDebtorLevel";
			this.spinEditDebtorLevel.Properties.AccessibleDescription = resources.GetString("spinEditDebtorLevel.Properties.AccessibleDescription");
			this.spinEditDebtorLevel.Properties.AccessibleName = resources.GetString("spinEditDebtorLevel.Properties.AccessibleName");
			this.spinEditDebtorLevel.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.AutoHeight")));
			this.spinEditDebtorLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditDebtorLevel.Properties.IsFloatValue = false;
			this.spinEditDebtorLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.AutoComplete")));
			this.spinEditDebtorLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.BeepOnError")));
			this.spinEditDebtorLevel.Properties.Mask.EditMask = resources.GetString("spinEditDebtorLevel.Properties.Mask.EditMask");
			this.spinEditDebtorLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditDebtorLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.MaskType")));
			this.spinEditDebtorLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.PlaceHolder")));
			this.spinEditDebtorLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.SaveLiteral")));
			this.spinEditDebtorLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.ShowPlaceHolders")));
			this.spinEditDebtorLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditDebtorLevel.Properties.MaxValue = new decimal(new int[] {
																					 4,
																					 0,
																					 0,
																					 0});
			this.spinEditDebtorLevel.Properties.MinValue = new decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.spinEditDebtorLevel.Properties.NullValuePrompt = resources.GetString("spinEditDebtorLevel.Properties.NullValuePrompt");
			this.spinEditDebtorLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// spinEditAccountLevel
			// 
			resources.ApplyResources(this.spinEditAccountLevel, "spinEditAccountLevel");
			this.spinEditAccountLevel.Name = "spinEditAccountLevel";
			this.spinEditAccountLevel.Properties.AccessibleDescription = resources.GetString("spinEditAccountLevel.Properties.AccessibleDescription");
			this.spinEditAccountLevel.Properties.AccessibleName = resources.GetString("spinEditAccountLevel.Properties.AccessibleName");
			this.spinEditAccountLevel.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.AutoHeight")));
			this.spinEditAccountLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditAccountLevel.Properties.IsFloatValue = false;
			this.spinEditAccountLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditAccountLevel.Properties.Mask.AutoComplete")));
			this.spinEditAccountLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.BeepOnError")));
			this.spinEditAccountLevel.Properties.Mask.EditMask = resources.GetString("spinEditAccountLevel.Properties.Mask.EditMask");
			this.spinEditAccountLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditAccountLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditAccountLevel.Properties.Mask.MaskType")));
			this.spinEditAccountLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditAccountLevel.Properties.Mask.PlaceHolder")));
			this.spinEditAccountLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.SaveLiteral")));
			this.spinEditAccountLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.ShowPlaceHolders")));
			this.spinEditAccountLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditAccountLevel.Properties.MaxValue = new decimal(new int[] {
																					  20,
																					  0,
																					  0,
																					  0});
			this.spinEditAccountLevel.Properties.MinValue = new decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  0});
			this.spinEditAccountLevel.Properties.NullValuePrompt = resources.GetString("spinEditAccountLevel.Properties.NullValuePrompt");
			this.spinEditAccountLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// checkEditMultiLevel
			// 
			resources.ApplyResources(this.checkEditMultiLevel, "checkEditMultiLevel");
			this.checkEditMultiLevel.Name = "checkEditMultiLevel";
			this.checkEditMultiLevel.Properties.AccessibleDescription = resources.GetString("checkEditMultiLevel.Properties.AccessibleDescription");
			this.checkEditMultiLevel.Properties.AccessibleName = resources.GetString("checkEditMultiLevel.Properties.AccessibleName");
			this.checkEditMultiLevel.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditMultiLevel.Properties.AutoHeight")));
			this.checkEditMultiLevel.Properties.Caption = resources.GetString("checkEditMultiLevel.Properties.Caption");
			this.checkEditMultiLevel.Properties.DisplayValueChecked = resources.GetString("checkEditMultiLevel.Properties.DisplayValueChecked");
			this.checkEditMultiLevel.Properties.DisplayValueGrayed = resources.GetString("checkEditMultiLevel.Properties.DisplayValueGrayed");
			this.checkEditMultiLevel.Properties.DisplayValueUnchecked = resources.GetString("checkEditMultiLevel.Properties.DisplayValueUnchecked");
			this.checkEditMultiLevel.CheckedChanged += new System.EventHandler(this.checkEditMultiLevel_CheckedChanged);
			// 
			// checkEditShowAccNo
			// 
			resources.ApplyResources(this.checkEditShowAccNo, "checkEditShowAccNo");
			this.checkEditShowAccNo.Name = "checkEditShowAccNo";
			this.checkEditShowAccNo.Properties.AccessibleDescription = resources.GetString("checkEditShowAccNo.Properties.AccessibleDescription");
			this.checkEditShowAccNo.Properties.AccessibleName = resources.GetString("checkEditShowAccNo.Properties.AccessibleName");
			this.checkEditShowAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowAccNo.Properties.AutoHeight")));
			this.checkEditShowAccNo.Properties.Caption = resources.GetString("checkEditShowAccNo.Properties.Caption");
			this.checkEditShowAccNo.Properties.DisplayValueChecked = resources.GetString("checkEditShowAccNo.Properties.DisplayValueChecked");
			this.checkEditShowAccNo.Properties.DisplayValueGrayed = resources.GetString("checkEditShowAccNo.Properties.DisplayValueGrayed");
			this.checkEditShowAccNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowAccNo.Properties.DisplayValueUnchecked");
			// 
			// radioGroupReportType
			// 
			resources.ApplyResources(this.radioGroupReportType, "radioGroupReportType");
			this.radioGroupReportType.Name = "radioGroupReportType";
			this.radioGroupReportType.Properties.AccessibleDescription = resources.GetString("radioGroupReportType.Properties.AccessibleDescription");
			this.radioGroupReportType.Properties.AccessibleName = resources.GetString("radioGroupReportType.Properties.AccessibleName");
			this.radioGroupReportType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupReportType.Properties.Appearance.BackColor")));
			this.radioGroupReportType.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("radioGroupReportType.Properties.Appearance.GradientMode")));
			this.radioGroupReportType.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("radioGroupReportType.Properties.Appearance.Image")));
			this.radioGroupReportType.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupReportType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																													  new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupReportType.Properties.Items"), resources.GetString("radioGroupReportType.Properties.Items1")),
																													  new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupReportType.Properties.Items2"), resources.GetString("radioGroupReportType.Properties.Items3")),
																													  new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupReportType.Properties.Items4"), resources.GetString("radioGroupReportType.Properties.Items5"))});
			this.radioGroupReportType.EditValueChanged += new System.EventHandler(this.radioGroupReportType_EditValueChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.checkEditAscending);
			this.groupBox2.Controls.Add(this.uncheckAllButton);
			this.groupBox2.Controls.Add(this.checkAllButton);
			this.groupBox2.Controls.Add(this.radioGroupReportType);
			this.groupBox2.Controls.Add(this.comboBoxEditComparison);
			this.groupBox2.Controls.Add(this.labelNumber);
			this.groupBox2.Controls.Add(this.spinEditNumber);
			this.groupBox2.Controls.Add(this.checkedListBox);
			this.groupBox2.Name = "groupBox2";
			// 
			// checkEditAscending
			// 
			resources.ApplyResources(this.checkEditAscending, "checkEditAscending");
			this.checkEditAscending.Name = "checkEditAscending";
			this.checkEditAscending.Properties.AccessibleDescription = resources.GetString("checkEditAscending.Properties.AccessibleDescription");
			this.checkEditAscending.Properties.AccessibleName = resources.GetString("checkEditAscending.Properties.AccessibleName");
			this.checkEditAscending.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAscending.Properties.AutoHeight")));
			this.checkEditAscending.Properties.Caption = resources.GetString("checkEditAscending.Properties.Caption");
			this.checkEditAscending.Properties.DisplayValueChecked = resources.GetString("checkEditAscending.Properties.DisplayValueChecked");
			this.checkEditAscending.Properties.DisplayValueGrayed = resources.GetString("checkEditAscending.Properties.DisplayValueGrayed");
			this.checkEditAscending.Properties.DisplayValueUnchecked = resources.GetString("checkEditAscending.Properties.DisplayValueUnchecked");
			// 
			// uncheckAllButton
			// 
			resources.ApplyResources(this.uncheckAllButton, "uncheckAllButton");
			this.uncheckAllButton.Name = "uncheckAllButton";
			this.uncheckAllButton.Click += new System.EventHandler(this.uncheckAllButton_Click);
			// 
			// checkAllButton
			// 
			resources.ApplyResources(this.checkAllButton, "checkAllButton");
			this.checkAllButton.Name = "checkAllButton";
			this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
			// 
			// spinEditNumber
			// 
			resources.ApplyResources(this.spinEditNumber, "spinEditNumber");
			this.spinEditNumber.Name = "spinEditNumber";
			this.spinEditNumber.Properties.AccessibleDescription = resources.GetString("spinEditNumber.Properties.AccessibleDescription");
			this.spinEditNumber.Properties.AccessibleName = resources.GetString("spinEditNumber.Properties.AccessibleName");
			this.spinEditNumber.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditNumber.Properties.AutoHeight")));
			this.spinEditNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditNumber.Properties.IsFloatValue = false;
			this.spinEditNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditNumber.Properties.Mask.AutoComplete")));
			this.spinEditNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.BeepOnError")));
			this.spinEditNumber.Properties.Mask.EditMask = resources.GetString("spinEditNumber.Properties.Mask.EditMask");
			this.spinEditNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditNumber.Properties.Mask.MaskType")));
			this.spinEditNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditNumber.Properties.Mask.PlaceHolder")));
			this.spinEditNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.SaveLiteral")));
			this.spinEditNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.ShowPlaceHolders")));
			this.spinEditNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditNumber.Properties.MaxValue = new decimal(new int[] {
																				100,
																				0,
																				0,
																				0});
			this.spinEditNumber.Properties.MinValue = new decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.spinEditNumber.Properties.NullValuePrompt = resources.GetString("spinEditNumber.Properties.NullValuePrompt");
			this.spinEditNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditNumber.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// checkedListBox
			// 
			resources.ApplyResources(this.checkedListBox, "checkedListBox");
			this.checkedListBox.DisplayMember = "Description";
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.ValueMember = "Select";
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			 this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				  this.barSubItem1,
																				  this.barBtnSetCustomText});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 2;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									  new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetCustomText)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnSetCustomText
			// 
			resources.ApplyResources(this.barBtnSetCustomText, "barBtnSetCustomText");
			this.barBtnSetCustomText.Id = 1;
			this.barBtnSetCustomText.Name = "barBtnSetCustomText";
			this.barBtnSetCustomText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetCustomText_ItemClick);
			// 
			// barDockControlTop
			// 
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
			this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
			this.barDockControlTop.CausesValidation = false;
			// 
			// barDockControlBottom
			// 
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
			this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
			this.barDockControlBottom.CausesValidation = false;
			// 
			// barDockControlLeft
			// 
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
			this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
			this.barDockControlLeft.CausesValidation = false;
			// 
			// barDockControlRight
			// 
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
			this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
			this.barDockControlRight.CausesValidation = false;
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainPanel.Controls.Add(this.uncheckAllCompanyButton);
			this.mainPanel.Controls.Add(this.checkAllCompanyButton);
			this.mainPanel.Controls.Add(this.label3);
			this.mainPanel.Controls.Add(this.gridControlCompany);
			this.mainPanel.Controls.Add(this.advancedOptionsButton);
			this.mainPanel.Controls.Add(this.labelCurrency);
			this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
			this.mainPanel.Controls.Add(this.labelProject);
			this.mainPanel.Controls.Add(this.labelDepartment);
			this.mainPanel.Controls.Add(this.groupBox1);
			this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
			this.mainPanel.Controls.Add(this.label1);
			this.mainPanel.Controls.Add(this.dateEdit1);
			this.mainPanel.Controls.Add(this.ucProjectSelector1);
			this.mainPanel.Controls.Add(this.groupBox2);
			this.mainPanel.Controls.Add(this.textEditTitle2);
			this.mainPanel.Controls.Add(this.label2);
			this.mainPanel.Controls.Add(this.textEditTitle1);
			this.mainPanel.Controls.Add(this.panelButtons);
			this.mainPanel.Name = "mainPanel";
			// 
			// uncheckAllCompanyButton
			// 
			resources.ApplyResources(this.uncheckAllCompanyButton, "uncheckAllCompanyButton");
			this.uncheckAllCompanyButton.Name = "uncheckAllCompanyButton";
			this.uncheckAllCompanyButton.Click += new System.EventHandler(this.uncheckAllCompanyButton_Click);
			// 
			// checkAllCompanyButton
			// 
			resources.ApplyResources(this.checkAllCompanyButton, "checkAllCompanyButton");
			this.checkAllCompanyButton.Name = "checkAllCompanyButton";
			this.checkAllCompanyButton.Click += new System.EventHandler(this.checkAllCompanyButton_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// gridControlCompany
			// 
			// 
			// gridControlCompany.EmbeddedNavigator
			// 
			this.gridControlCompany.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlCompany.EmbeddedNavigator.AccessibleDescription");
			this.gridControlCompany.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlCompany.EmbeddedNavigator.AccessibleName");
			this.gridControlCompany.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlCompany.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.gridControlCompany.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlCompany.EmbeddedNavigator.Anchor")));
			this.gridControlCompany.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlCompany.EmbeddedNavigator.BackgroundImage")));
			this.gridControlCompany.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlCompany.EmbeddedNavigator.BackgroundImageLayout")));
			this.gridControlCompany.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlCompany.EmbeddedNavigator.ImeMode")));
			this.gridControlCompany.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlCompany.EmbeddedNavigator.MaximumSize")));
			this.gridControlCompany.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlCompany.EmbeddedNavigator.TextLocation")));
			this.gridControlCompany.EmbeddedNavigator.ToolTip = resources.GetString("gridControlCompany.EmbeddedNavigator.ToolTip");
			this.gridControlCompany.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlCompany.EmbeddedNavigator.ToolTipIconType")));
			this.gridControlCompany.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlCompany.EmbeddedNavigator.ToolTipTitle");
			this.gridControlCompany.MainView = this.gridViewCompany;
			resources.ApplyResources(this.gridControlCompany, "gridControlCompany");
			this.gridControlCompany.Name = "gridControlCompany";
			this.gridControlCompany.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																														this.repositoryItemCheckEdit1});
			this.gridControlCompany.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																											  this.gridViewCompany,
																											  this.gridView2});
			// 
			// gridViewCompany
			// 
			resources.ApplyResources(this.gridViewCompany, "gridViewCompany");
			this.gridViewCompany.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																								   this.gridColumnSelect,
																								   this.gridColumnCompanyName,
																								   this.gridColumnRemark,
																								   this.gridColumnCurrencyCode,
																								   this.gridColumnCurrencyRate});
			this.gridViewCompany.GridControl = this.gridControlCompany;
			this.gridViewCompany.Name = "gridViewCompany";
			this.gridViewCompany.OptionsView.ShowGroupPanel = false;
			this.gridViewCompany.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
																											new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnCompanyName, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewCompany.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewCompany_FocusedRowChanged);
			this.gridViewCompany.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewCompany_FocusedColumnChanged);
			// 
			// gridColumnSelect
			// 
			resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
			this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumnSelect.FieldName = "Select";
			this.gridColumnSelect.Name = "gridColumnSelect";
			this.gridColumnSelect.OptionsColumn.AllowMove = false;
			this.gridColumnSelect.OptionsColumn.AllowSize = false;
			this.gridColumnSelect.OptionsColumn.FixedWidth = true;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// gridColumnCompanyName
			// 
			resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
			this.gridColumnCompanyName.FieldName = "CompanyName";
			this.gridColumnCompanyName.Name = "gridColumnCompanyName";
			this.gridColumnCompanyName.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnRemark
			// 
			resources.ApplyResources(this.gridColumnRemark, "gridColumnRemark");
			this.gridColumnRemark.FieldName = "Remark";
			this.gridColumnRemark.Name = "gridColumnRemark";
			this.gridColumnRemark.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCurrencyCode
			// 
			resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
			this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
			this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
			this.gridColumnCurrencyCode.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCurrencyRate
			// 
			resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
			this.gridColumnCurrencyRate.FieldName = "CurrencyRate";
			this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
			// 
			// gridView2
			// 
			this.gridView2.GridControl = this.gridControlCompany;
			this.gridView2.Name = "gridView2";
			resources.ApplyResources(this.gridView2, "gridView2");
			// 
			// advancedOptionsButton
			// 
			resources.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
			this.advancedOptionsButton.Name = "advancedOptionsButton";
			this.advancedOptionsButton.Click += new System.EventHandler(this.advancedOptionsButton_Click);
			// 
			// panelButtons
			// 
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelButtons.Controls.Add(this.printButton);
			this.panelButtons.Controls.Add(this.closeButton);
			this.panelButtons.Controls.Add(this.previewButton);
			this.panelButtons.Controls.Add(this.exportButton);
			this.panelButtons.Name = "panelButtons";
			// 
			// printButton
			// 
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// previewButton
			// 
			resources.ApplyResources(this.previewButton, "previewButton");
			this.previewButton.Name = "previewButton";
			this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
			// 
			// exportButton
			// 
			resources.ApplyResources(this.exportButton, "exportButton");
			this.exportButton.Name = "exportButton";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Trial_Balance_Report.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormTrialBalanceCmd
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FormTrialBalanceCmd";
			this.KeyPreview = true;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.FormTrialBalanceCmd_Activated);
			this.Load += new System.EventHandler(this.FormTrialBalanceCmd_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTrialBalanceCmd_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditCreditorLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditDebtorLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupReportType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	#endregion
}
