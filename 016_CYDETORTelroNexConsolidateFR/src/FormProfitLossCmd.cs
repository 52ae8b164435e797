/*
 * Builds a consolidated profit and loss statement across several company account books, then
 * previews, prints or exports it. On load, InitForm fills the company grid from the
 * ConsolidateProfile table, adding a Select flag and a currency rate per company. It also fills
 * the comparison formats, budget names and project and department filters, then restores saved
 * default criteria into the controls. GenerateReport copies the controls into the shared myOption
 * plus a fresh ReportOption and hands both to ReportFactory and ReportBuilder. Preview, print and
 * export each call it after a module license check. Load and save criteria read and write the same
 * myOption, and a module-controller listener is added in InitForm and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
using ReportFactory = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory;

namespace CYDETOR.TelroNex.ConsolidateFR {
	/// <summary>
	/// myDBSetting2 is used for the ConsolidateProfile table, company profiles, the license check
	/// and, with myDBSetting, for data helpers and report building. myDBSetting alone backs the
	/// registry, currencies, report formats, saved criteria and the option dialogs.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormProfitLossCmd : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Shared per-setting instances obtained through GetOrCreate in the constructor, before
		/// InitForm reads LocalCurrencyCode and the module controller from them.
		/// </summary>
		protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		protected CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;
		/// <summary>
		/// The one option object shared by InitForm, GenerateReport, the criteria links and the
		/// advanced options and edit columns dialogs. Those dialogs receive it directly, so changes
		/// they make to it are seen by the next report run or save.
		/// </summary>
		private PLReportOption myOption;
		/// <summary>
		/// Parallel to the comparison combo: item i of the combo shows
		/// myReportFormats[i].Description, and its Code is what gets stored. SetModuleFeature
		/// rebuilds both together, which keeps the indexes aligned.
		/// </summary>
		private ReportFormat[] myReportFormats;
		/// <summary>
		/// Filled in by the project and department selector controls. GenerateReport reads only
		/// their Type, From, To and entries.
		/// </summary>
		private Filter myProjectFilter;
		private Filter myDepartmentFilter;
		/// <summary>
		/// Kept so that Dispose can remove the same delegate instance that InitForm registered.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
		private DBSetting myDBSetting;
		private DBSetting myDBSetting2;
		/// <summary>
		/// Read from the registry in the constructor and passed to every PLReportOption created
		/// here. Together with an English UI, it also switches the header and title texts.
		/// </summary>
		private bool myUseNewFRSFormat;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.DateEdit dateEdit1;
		private DevExpress.XtraEditors.TextEdit textEditTitle1;
		private DevExpress.XtraEditors.TextEdit textEditTitle2;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SimpleButton previewButton;
		private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
		private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditComparison;
		private System.Windows.Forms.Label labelNumber;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
		private DevExpress.XtraEditors.SimpleButton closeButton;
		private System.Windows.Forms.Label labelCurrency;
		private DevExpress.XtraEditors.SimpleButton exportButton;
		private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
		private System.Windows.Forms.Label labelProject;
		private System.Windows.Forms.Label labelDepartment;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.CheckEdit checkEditWithPercent;
		private DevExpress.XtraEditors.CheckEdit checkEditAppNewPage;
		private DevExpress.XtraEditors.GroupControl groupBox2;
		private DevExpress.XtraEditors.CheckEdit checkEditAscending;
		private DevExpress.XtraEditors.SimpleButton uncheckAllButton;
		private DevExpress.XtraEditors.SimpleButton checkAllButton;
		private System.Windows.Forms.Label labelBudgetName;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBudgetName;
		private DevExpress.XtraEditors.SimpleButton simpleButtonEditColumns;
		private DevExpress.XtraEditors.SpinEdit spinEditNumber;
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
		private DevExpress.XtraEditors.PanelControl panelButtons;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.CheckEdit checkEditShowAccNo;
		private DevExpress.XtraEditors.SpinEdit spinEditAccountLevel;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
		private DevExpress.XtraEditors.CheckEdit checkEditShowPercent2;
		private DevExpress.XtraEditors.SimpleButton printButton;
		private DevExpress.XtraEditors.CheckEdit checkEditNetProfitLossOnly;
		private DevExpress.XtraEditors.CheckEdit checkEditHasAccProfitLoss;
		private DevExpress.XtraEditors.CheckEdit checkEditUseAccountGroupLevel;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnSetAccountGroup;
		private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.CheckEdit checkEditSortByAccDesc;
		private DevExpress.XtraEditors.PanelControl mainPanel;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemark;
		private DevExpress.XtraEditors.SimpleButton uncheckAllCompanyButton;
		private DevExpress.XtraEditors.SimpleButton checkAllCompanyButton;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewCompany;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
		private DevExpress.XtraGrid.GridControl gridControlCompany;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.Windows.Forms.LinkLabel linkLabelLoadCriteria;
		private System.Windows.Forms.LinkLabel linkLabelSaveCriteria;
		private DevExpress.XtraEditors.SimpleButton advancedOptionsButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Stores both settings and loads the per-setting services and the format flag. The flag
		/// has to be read before myOption is built, because the option takes it as an argument.
		/// Control values set here can be replaced by InitForm during Load.
		/// </summary>
		public FormProfitLossCmd(DBSetting dbSetting, DBSetting dbSetting2) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			myDBSetting2 = dbSetting2;
			myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			myModuleControl = ModuleControl.GetOrCreate(dbSetting);
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			myUseNewFRSFormat = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseNewFRSFormat());
			myOption = new PLReportOption(myDBSetting, myUseNewFRSFormat);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Profit_and_Loss_Statement.htm");

			// Writes an activity entry that this window was opened, using the localized message
			// and the login user id.
			ActivityStream.Activity.Log(dbSetting, "", 0L, 0L, Localizer.GetString(FinancialReportStringId.OpenedProfitAndLossStatementWindow, myUserAuthentication.LoginUserID), "");

			// For an English UI with the new format, the window and header captions change.
			// InitForm later replaces textEditTitle2 with the default option's Title2, so only the
			// captions keep this text after Load.
			if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat) {
				this.Text = this.panelHeader1.Header = "Statement of Comprehensive Income";
				this.textEditTitle2.Text = "Statement of Comprehensive Income From #StartDate to #EndDate";
			}
		}

		#region Form Initialization
		/// <summary>
		/// Runs once from Load. Any DataAccessException anywhere in the sequence shows its message
		/// and closes the form, leaving the remaining steps undone.
		/// </summary>
		private void InitForm() {
			try {
				DataTable table = myDBSetting2.GetDataTable("SELECT * FROM ConsolidateProfile", true);
				// These two columns exist only in memory. The grid columns and GenerateReport bind
				// to them by the names "Select" and "CurrencyRate".
				table.Columns.Add("Select", typeof(bool));
				table.Columns.Add("CurrencyRate", typeof(decimal));

				// Every row starts unselected. This keeps the (bool) cast in GenerateReport and
				// the save link away from a DBNull value.
				foreach (DataRow row in table.Rows) {
					row["Select"] = false;
				}

				string localCurrencyCode = "";
				Currency currency = Currency.Create(myDBSetting);
				foreach (DataRow row in table.Rows) {
					Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, CYDETOR.Data.Convert.ToInt64(row["AccountBookKey"]));
					// For a live-database profile, the stored CurrencyCode is overwritten with
					// that database's local currency, read from its own registry. Other profiles
					// keep the code stored in the table.
					if (profile.UseLiveDB) {
						localCurrencyCode = DBRegistry.Create(profile.LiveDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LocalCurrencyCode());
						row["CurrencyCode"] = localCurrencyCode;
					}
					row["CurrencyRate"] = currency.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today);
				}

				// Marks the edited rows as unchanged before the table is bound to the grid.
				table.AcceptChanges();

				gridControlCompany.DataSource = table;

				myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "P");
				for (int i = 0; i < myReportFormats.Length; i++) {
					comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
				}
				// Selecting index 0 raises comboBoxEditComparison_EditValueChanged. That handler
				// sets which option controls are visible and may bind the project or department
				// list.
				comboBoxEditComparison.SelectedIndex = 0;

				string[] budgets = DataHelper.Create(myDBSetting, myDBSetting2).GetBudgetNames();
				foreach (string budget in budgets) {
					this.comboBoxEditBudgetName.Properties.Items.Add(budget);
				}
				// Only preselects a budget when at least one exists. Otherwise SelectedItem stays
				// null, and GenerateReport stores a null BudgetName.
				if (budgets.Length != 0) {
					this.comboBoxEditBudgetName.SelectedIndex = 0;
				}

				dateEdit1.EditValue = DateTime.Today;

				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
				// Setting EditValue raises the currency change handler, which turns each company's
				// raw rate into a rate relative to this currency.
				lookUpEditCurrencyCode.EditValue = myGeneralSetting.LocalCurrencyCode;

				myProjectFilter = new Filter("", "", "", FilterControlType.ProjectOrDepartmentForConsolidatedProfile);
				ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);

				myDepartmentFilter = new Filter("", "", "", FilterControlType.DepartmentForConsolidatedProfile);
				ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

				FormControlUtil util = new FormControlUtil(myDBSetting, false);
				util.SetupRepositoryItem(this.dateEdit1.Properties, "Date2");
				util.InitControls(this);

				SetModuleFeature(myModuleControl.ModuleController);
				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
				myModuleControl.ModuleController.AddListener(myModuleDelegate);

				// Set default data
				PLReportOption defaultOption = new PLReportOption(myDBSetting, myUseNewFRSFormat);
				this.textEditTitle2.Text = defaultOption.Title2;

				// Loads the criteria saved as "Default" under the "__$PL2" key, the same key the
				// advanced options dialog is opened with. Anything that is not a PLReportOption is
				// ignored, and myOption from the constructor stays in use.
				BaseReportOption option = FRDBUtil.Create(myDBSetting).GetCriteria("__$PL2", "Default");
				if (option is PLReportOption) {
					myOption = (PLReportOption) option;

					// A stored 0 is treated as unset and replaced with the defaults 4 and 38.
					if (myOption.AccountIndent == 0) {
						myOption.AccountIndent = 4;
					}
					if (myOption.RowHeight == 0) {
						myOption.RowHeight = 38;
					}

					// Selects the combo item whose code matches the saved format. With no match,
					// the index set by SetModuleFeature stays at 0. Changing the index can rebind
					// the checked list, so this has to run before the checks are restored below.
					for (int i = 0; i < myReportFormats.Length; i++) {
						if (myOption.ReportFormat == myReportFormats[i].Code) {
							this.comboBoxEditComparison.SelectedIndex = i;
							break;
						}
					}

					this.comboBoxEditBudgetName.SelectedItem = myOption.BudgetName;

					this.checkEditShowAccNo.Checked = myOption.ShowAccNo;
					this.checkEditShowZero.Checked = myOption.ShowZeroBalance;
					this.checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
					this.checkEditWithPercent.Checked = myOption.WithPercent;
					this.checkEditAppNewPage.Checked = myOption.AppropriationOnNewPage;
					this.checkEditNetProfitLossOnly.Checked = myOption.NetProfitLossOnly;
					this.checkEditHasAccProfitLoss.Checked = myOption.HasAccumulatedProfitLoss;
					this.spinEditAccountLevel.Text = "" + myOption.AccountLevel;
					this.checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
					this.checkEditShowPercent2.Checked = myOption.WithPercent2;
					this.checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
					this.checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;

					this.spinEditNumber.Text = "" + myOption.Periods;
					// Each list item is a DataRowView whose column 0 holds the project or
					// department key. An item is checked only when that key Equals an entry of
					// ProjOrDeptList. For example, a list of {P1} over items P1 and P2 checks P1
					// and unchecks P2.
					for (int i = 0; i < this.checkedListBox.ItemCount; i++) {
						object key = ((DataRowView) this.checkedListBox.GetItem(i))[0];

						bool found = false;
						for (int j = 0; j < myOption.ProjOrDeptList.Count; j++) {
							if (myOption.ProjOrDeptList[j].Equals(key)) {
								this.checkedListBox.SetItemChecked(i, true);
								found = true;
								break;
							}
						}
						if (!found) {
							this.checkedListBox.SetItemChecked(i, false);
						}
					}
					this.checkEditAscending.Checked = myOption.Ascending;

					// Saved titles replace the designer and default texts only when this registry
					// value reads exactly "True". Any other value keeps the texts already set.
					if (DBRegistry.Create(myDBSetting)
						.GetValue(252533, "False").ToString() == "True") {
						this.textEditTitle1.Text = myOption.Title1;
						this.textEditTitle2.Text = myOption.Title2;
					}
				}
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.Close();
			}
		}

		/// <summary>
		/// Listener entry point. Control.Invoke runs SetModuleFeature on the form's UI thread and
		/// blocks the caller until it has finished.
		/// </summary>
		private void SetModuleFeatureInvoke(ModuleController controller) {
			this.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), new object[] { controller });
		}

		/// <summary>
		/// Shows or hides the currency, project and department inputs to match the enabled modules,
		/// then reloads the format list. Resetting to index 0 drops whatever format the user had
		/// chosen.
		/// </summary>
		private void SetModuleFeature(ModuleController controller) {
			this.labelCurrency.Visible = this.lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;

			this.labelProject.Visible = this.ucProjectSelector1.Visible = controller.Project.Enable;

			this.labelDepartment.Visible = this.ucDepartmentSelector1.Visible = controller.Department.Enable;

			myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "P");

			this.comboBoxEditComparison.Properties.Items.Clear();
			for (int i = 0; i < myReportFormats.Length; i++) {
				comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
			}
			comboBoxEditComparison.SelectedIndex = 0;
		}
		#endregion

		#region Form Events
		/// <summary>
		/// Refreshes the currency lookup each time the form is activated. A data error here is
		/// shown, but the form stays open.
		/// </summary>
		private void FormProfitLossCmd_Activated(object sender, System.EventArgs e) {
			try {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrencyCode.Properties);
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Catches Escape from any focused control, because KeyPreview is set on the form.
		/// </summary>
		private void FormProfitLossCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		/// <summary>
		/// InitForm must run first, because it binds the data that InitFormControls formats.
		/// </summary>
		private void FormProfitLossCmd_Load(object sender, System.EventArgs e) {
			this.InitForm();
			this.InitFormControls();
		}

		/// <summary>
		/// A second FormControlUtil pass that also maps the "CurrencyRate" field before
		/// initializing the form's controls again.
		/// </summary>
		private void InitFormControls() {
			FormControlUtil util = new FormControlUtil(myDBSetting);
			util.AddField("CurrencyRate", "CurrencyRate");
			util.InitControls(this);
		}

		#endregion

		#region Currency Options
		/// <summary>
		/// The rate cell can be edited only for companies whose currency differs from the report
		/// currency. A same-currency row gets buy rate divided by the same buy rate, which is 1, so
		/// there is nothing to adjust.
		/// </summary>
		private void gridViewCompany_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;
			if (view.FocusedColumn.Name == "gridColumnCurrencyRate" && view.GetFocusedRowCellValue("CurrencyCode") != null) {
				if (this.lookUpEditCurrencyCode.EditValue.ToString() == view.GetFocusedRowCellValue("CurrencyCode").ToString()) {
					view.FocusedColumn.OptionsColumn.AllowEdit = false;
				}
				else {
					view.FocusedColumn.OptionsColumn.AllowEdit = true;
				}
			}
		}

		/// <summary>
		/// Repeats the same rule on row changes, since the rate column can stay focused while the
		/// user moves between rows.
		/// </summary>
		private void gridViewCompany_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;
			if (view.FocusedColumn.Name == "gridColumnCurrencyRate" && view.GetFocusedRowCellValue("CurrencyCode") != null) {
				if (this.lookUpEditCurrencyCode.EditValue.ToString() == view.GetFocusedRowCellValue("CurrencyCode").ToString()) {
					view.FocusedColumn.OptionsColumn.AllowEdit = false;
				}
				else {
					view.FocusedColumn.OptionsColumn.AllowEdit = true;
				}
			}
		}

		/// <summary>
		/// Recomputes every company rate as its bank buy rate divided by the selected currency's
		/// bank buy rate, both for today. For example, 4.20 / 1.00 gives 4.20, while the same
		/// currency gives 1. A zero selected rate divides by 1 instead. Any rates edited by hand
		/// are overwritten.
		/// </summary>
		private void lookUpEditCurrencyCode_EditValueChanged(object sender, System.EventArgs e) {
			if (lookUpEditCurrencyCode.EditValue == null)
				return;
			Currency currency = Currency.Create(myDBSetting);

			string otherCurrencyCode = lookUpEditCurrencyCode.EditValue.ToString();
			decimal otherBuyRate = currency.GetBankBuyRate(otherCurrencyCode, DateTime.Today);

			DataTable dt = (DataTable) gridControlCompany.DataSource;
			foreach (DataRow row in dt.Rows) {
				row["CurrencyRate"] = currency.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today) / (otherBuyRate == 0 ? 1 : otherBuyRate);
			}
			// Commits the recomputed values and assigns the same table back to the grid.
			dt.AcceptChanges();
			gridControlCompany.DataSource = dt;

			// Calls the row handler directly, so the rate column's AllowEdit matches the new
			// currency without waiting for a focus change.
			this.gridViewCompany_FocusedRowChanged(gridViewCompany, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gridViewCompany.FocusedRowHandle, gridViewCompany.FocusedRowHandle));
		}
		#endregion

		#region Report Options
		/// <summary>
		/// Adjusts the option controls for the chosen comparison code. The budget picker shows only
		/// for codes other than "Custom" that contain a lowercase 'm' or 'y'. The check is case
		/// sensitive, so "ymm" shows it while "YMM" and "PM" hide it.
		/// </summary>
		private void comboBoxEditComparison_EditValueChanged(object sender, System.EventArgs e) {
			int selectedIndex = comboBoxEditComparison.SelectedIndex;
			string code = myReportFormats[selectedIndex].Code;
			if (code != "Custom" && (code.IndexOf('m') != -1 || code.IndexOf('y') != -1)) {
				this.labelBudgetName.Visible = this.comboBoxEditBudgetName.Visible = true;
			}
			else {
				this.labelBudgetName.Visible = this.comboBoxEditBudgetName.Visible = false;
			}

			// Period-count formats relabel the number box for months, years or quarters and reset
			// it to 1, so a count left over from another format is not carried over.
			if (code == "MM" || 
				code == "YMM" || 
				code == "BB" ||
				code == "YBBB" || 
				code == "mm" || 
				code == "ymm") {
				this.labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
				this.spinEditNumber.EditValue = 1;
				this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = true;
				this.checkedListBox.Visible = false;
				this.simpleButtonEditColumns.Visible = false;
				this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
			}
			else if (code == "YY") {
				this.labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
				this.spinEditNumber.EditValue = 1;
				this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = true;
				this.checkedListBox.Visible = false;
				this.simpleButtonEditColumns.Visible = false;
				this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
			}
			else if (code == "QQ" ||
				code == "YQQ") {
				this.labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
				this.spinEditNumber.EditValue = 1;
				this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = true;
				this.checkedListBox.Visible = false;
				this.simpleButtonEditColumns.Visible = false;
				this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
			}
			else if (code == "Custom") {
				this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = false;
				this.checkedListBox.Visible = false;
				this.simpleButtonEditColumns.Visible = true;
				this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
			}
			else {
				this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = false;
				this.simpleButtonEditColumns.Visible = false;
				try {
					// Project and department formats bind a freshly loaded list with an added
					// Select column. The designer shows Description and uses Select as the value.
					// Rebinding clears any checks made before the format changed.
					if (code == "PY" || code == "PM") {
						DataTable table = DataHelper.Create(myDBSetting, myDBSetting2).GetProjects();
						table.Columns.Add("Select", typeof(bool));
						this.checkedListBox.DataSource = table;
						this.checkedListBox.Visible = true;
						this.checkAllButton.Visible = this.uncheckAllButton.Visible = true;
					}
					else if (code == "DY" || code == "DM") {
						DataTable table = DataHelper.Create(myDBSetting, myDBSetting2).GetDepartments();
						table.Columns.Add("Select", typeof(bool));
						this.checkedListBox.DataSource = table;
						this.checkedListBox.Visible = true;
						this.checkAllButton.Visible = this.uncheckAllButton.Visible = true;
					}
					else {
						this.checkedListBox.Visible = false;
						this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
					}
				}
				catch (DataAccessException ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}
		#endregion

		#region Report
		/// <summary>
		/// CheckConsolidatedFRModule returning false means a trial. An expired trial is blocked,
		/// and an active trial still builds the report with its TrialVersion flag set.
		/// </summary>
		private void previewButton_Click(object sender, System.EventArgs e) {
			bool expired = false;
			bool trial = !FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, this.dateEdit1.DateTime, ref expired);
			if (trial && expired) {
				AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
				return;
			}
			try {
				string title = Localizer.GetString(FinancialReportStringId.ProfitAndLossStatement);
				ReportInfo reportInfo = new ReportInfo(title, "", "", "");
                // The report model comes from GenerateReport, which also writes the current
                // control values into myOption.
                XtraReport report = XtraReportUtil.BuildReport(myDBSetting, GenerateReport(trial));
                ReportTool.PrintFix printFix = new ReportTool.PrintFix(report, title, myDBSetting, null, "", reportInfo, false);
                string assemblyQualifiedName;
                // Picks the ribbon or classic preview form type by assembly-qualified name for
                // ThreadForm to create.
                if (ReportTool.UseRibbonPreviewForm)
                    assemblyQualifiedName = typeof(FormRibbonPreview).AssemblyQualifiedName;
                else
                    assemblyQualifiedName = typeof(FormPreview).AssemblyQualifiedName;

				// ThreadForm creates the preview through the constructor whose parameter types
				// match this Type array. The object array must give the arguments in the same
				// order.
				ThreadForm frm = new ThreadForm(assemblyQualifiedName,
					new Type[] {
						typeof(DBSetting),
						typeof(XtraReport),
						typeof(string),
						typeof(ReportInfo),
				typeof(BasicReportOption),
						typeof(ReportTool.PrintFix)
					},
					new object[] {
						myDBSetting,
						report,
						title,
						reportInfo,
				new BasicReportOption(),
						printFix
					});
				frm.Show();
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			catch (DateOutOfRangeException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
			}
		}

		/// <summary>
		/// Same license rule as preview, but the built report goes straight to the print dialog on
		/// this thread.
		/// </summary>
		private void printButton_Click(object sender, System.EventArgs e) {
			bool expired = false;
			bool trial = !FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, this.dateEdit1.DateTime, ref expired);
			if (trial && expired) {
				AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
				return;
			}
			try {
				string title = Localizer.GetString(FinancialReportStringId.ProfitAndLossStatement);
				ReportInfo reportInfo = new ReportInfo(title, "", "", "");
                XtraReport report = XtraReportUtil.BuildReport(myDBSetting, GenerateReport(trial));
                new ReportTool.PrintFix(report, title, myDBSetting, null, "", reportInfo, true);
                report.PrintDialog();
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			catch (DateOutOfRangeException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
			}
		}

		/// <summary>
		/// Export needs a full license. A trial is turned away with the expired or the trial-export
		/// message, so only licensed runs reach the file dialog.
		/// </summary>
		private void exportButton_Click(object sender, System.EventArgs e) {
			bool expired = false;
			if (!FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, this.dateEdit1.DateTime, ref expired)) {
				if (expired)
					AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
				else
					AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_TrialVersionExport));
				return;
			}
			// The dialog is created outside the try, so the finally block can always dispose it.
			SaveFileDialog dialog = new SaveFileDialog();
			try {
				dialog.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
				dialog.AddExtension = true;
				// With AddExtension on, a name typed without an extension gets ".xml" appended.
				dialog.DefaultExt = "xml";
				dialog.Filter = "Excel File (*.xml)|*.xml";
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					// Only licensed runs reach this point, so the exported model is always built
					// with the trial flag off.
					ReportModel report = GenerateReport(false);
					ExcelExportUtil.WriteExcelFile(dialog.FileName, report, "Report");
				}
			}
			catch (IOException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			catch (DateOutOfRangeException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
			}
			finally {
				dialog.Dispose();
			}

		}

		/// <summary>
		/// Copies every control into the shared myOption, so a later save or dialog sees these
		/// values. It also builds a new ReportOption holding the currency, company table, date and
		/// project and department filters, then runs the factory and builder.
		/// </summary>
		private ReportModel GenerateReport(bool trial) {
			myOption.Title1 = this.textEditTitle1.Text;
			myOption.Title2 = this.textEditTitle2.Text;
			// With the second description on, Title2 in the option is replaced by the "PL_TITLE"
			// custom text. An English UI with the new format uses "PL_TITLE2" instead, each
			// falling back to its localized string. The text box itself keeps the typed title.
			if (this.checkEdit2ndDesc.Checked) {
				FRCustomText text = new FRCustomText(myDBSetting);
				string title2 = text.GetText2("PL_TITLE", Localizer.GetString(FinancialReportStringId.PL_TITLE));

				if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat)
					title2 = text.GetText2("PL_TITLE2", Localizer.GetString(FinancialReportStringId.PL_TITLE2));

				myOption.Title2 = title2;
			}
			myOption.ShowAccNo = this.checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = this.checkEditShowZero.Checked;
			myOption.Use2ndDescription = this.checkEdit2ndDesc.Checked;
			// Both spin boxes hold whole numbers, in the ranges 1 to 100 and 1 to 20 set in the
			// designer, which int.Parse turns into integers.
			myOption.Periods = int.Parse(this.spinEditNumber.Text);
			myOption.Ascending = this.checkEditAscending.Checked;

			myOption.ProjOrDeptList.Clear();
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				if (checkedListBox.GetItemChecked(i)) {
					myOption.ProjOrDeptList.Add(((DataRowView) checkedListBox.GetItem(i))[0]);
				}
			}
			// Gives null when no budget is selected, for example when there are no budget names at
			// all.
			myOption.BudgetName = this.comboBoxEditBudgetName.SelectedItem as string;
			myOption.ReportFormat = myReportFormats[this.comboBoxEditComparison.SelectedIndex].Code;
			myOption.WithPercent = this.checkEditWithPercent.Checked;
			myOption.AppropriationOnNewPage = this.checkEditAppNewPage.Checked;
			myOption.NetProfitLossOnly = this.checkEditNetProfitLossOnly.Checked;
			myOption.HasAccumulatedProfitLoss = this.checkEditHasAccProfitLoss.Checked;
			myOption.AccountLevel = int.Parse(this.spinEditAccountLevel.Text);
			myOption.ShowAmountInParentAcc = this.checkEditShowParentAccAmount.Checked;
			myOption.WithPercent2 = this.checkEditShowPercent2.Checked;
			myOption.UseAccountGroupLevel = this.checkEditUseAccountGroupLevel.Checked;
			myOption.SortByAccDescription = this.checkEditSortByAccDesc.Checked;

			// Only rows whose Select is true add their AccountBookKey. The whole table, rates
			// included, still goes to the report as ConsolidationProfileTable.
			DataTable selectCompany = (DataTable) gridControlCompany.DataSource;
			myOption.AccountBookKeys.Clear();
			foreach (DataRow row in selectCompany.Rows) {
				if ((bool) row["Select"])
					myOption.AccountBookKeys.Add(row["AccountBookKey"]);
			}

			ReportOption option = new ReportOption(myDBSetting);
			// Passes the lookup's display text rather than its EditValue.
			option.CurrencyCode = this.lookUpEditCurrencyCode.Text;
			option.ConsolidationProfileTable = selectCompany;
			option.Date = this.dateEdit1.DateTime;

			// A range filter copies From and To, and a selection filter copies each entry in
			// order. Any other filter type leaves that dimension as the new ReportOption sets it.
			if (myProjectFilter.Type == FilterType.Range) {
				option.Project.Type = DimensionType.Range;
				option.Project.From = myProjectFilter.From;
				option.Project.To = myProjectFilter.To;
			}
			else if (myProjectFilter.Type == FilterType.Selection) {
				option.Project.Type = DimensionType.Selection;
				for (int i = 0; i < myProjectFilter.Count; i++) {
					option.Project.Add(myProjectFilter[i]);
				}
			}
			if (myDepartmentFilter.Type == FilterType.Range) {
				option.Department.Type = DimensionType.Range;
				option.Department.From = myDepartmentFilter.From;
				option.Department.To = myDepartmentFilter.To;
			}
			else if (myDepartmentFilter.Type == FilterType.Selection) {
				option.Department.Type = DimensionType.Selection;
				for (int i = 0; i < myDepartmentFilter.Count; i++) {
					option.Department.Add(myDepartmentFilter[i]);
				}
			}

			// The factory turns the two options into a profit and loss report definition for both
			// databases, and the builder fills it into a ReportModel.
			ReportModel report = new ReportBuilder(myDBSetting, myDBSetting2).GenerateReport(new ReportFactory(myDBSetting, myDBSetting2).CreateProfitLossReport(myOption, option), option);
			report.TrialVersion = trial;
			return report;
		}
		#endregion

		private void closeButton_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// The dialog works on myOption itself, under the same "__$PL2" key that InitForm reads the
		/// default criteria from.
		/// </summary>
		private void advancedOptionsButton_Click(object sender, System.EventArgs e) {
			using (FormAdvancedOptions frm = new FormAdvancedOptions(myOption, "__$PL2", myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		private void simpleButtonEditColumns_Click(object sender, System.EventArgs e) {
			using (FormEditColumns frm = new FormEditColumns(myOption, myDBSetting, myDBSetting2)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Replaces myOption with the loaded "P2" criteria and pushes them into the controls. A
		/// result that is not a PLReportOption leaves everything unchanged.
		/// </summary>
		private void linkLabelLoadCriteria_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			using (FormLoadCriteria frm = new FormLoadCriteria("P2", myDBSetting)) {
				if (frm.ShowDialog() == DialogResult.OK) {
					PLReportOption option = frm.Option as PLReportOption;
					if (option == null)
						return;
					myOption = option;

					// The format is set first, because a project or department format rebinds the
					// checked list. The checks restored below then apply to the new list.
					for (int i = 0; i < myReportFormats.Length; i++) {
						if (myOption.ReportFormat == myReportFormats[i].Code) {
							this.comboBoxEditComparison.SelectedIndex = i;
							break;
						}
					}

					this.comboBoxEditBudgetName.SelectedItem = myOption.BudgetName;
					// Unlike InitForm, loaded titles are always applied here, whatever the
					// registry setting.
					this.textEditTitle1.Text = myOption.Title1;
					this.textEditTitle2.Text = myOption.Title2;
					this.checkEditShowAccNo.Checked = myOption.ShowAccNo;
					this.checkEditShowZero.Checked = myOption.ShowZeroBalance;
					this.checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
					this.checkEditWithPercent.Checked = myOption.WithPercent;
					this.checkEditAppNewPage.Checked = myOption.AppropriationOnNewPage;
					this.checkEditNetProfitLossOnly.Checked = myOption.NetProfitLossOnly;
					this.checkEditHasAccProfitLoss.Checked = myOption.HasAccumulatedProfitLoss;
					this.spinEditAccountLevel.Text = "" + myOption.AccountLevel;
					this.checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
					this.checkEditShowPercent2.Checked = myOption.WithPercent2;
					this.checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
					this.checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
					
					this.spinEditNumber.Text = "" + myOption.Periods;
					for (int i = 0; i < this.checkedListBox.ItemCount; i++) {
						object key = ((System.Data.DataRowView) this.checkedListBox.GetItem(i))[0];

						bool found = false;
						for (int j = 0; j < myOption.ProjOrDeptList.Count; j++) {
							if (myOption.ProjOrDeptList[j].Equals(key)) {
								this.checkedListBox.SetItemChecked(i, true);
								found = true;
								break;
							}
						}
						if (!found) {
							this.checkedListBox.SetItemChecked(i, false);
						}
					}

					this.checkEditAscending.Checked = myOption.Ascending;

					// Each company's Select becomes whether its AccountBookKey is in the loaded
					// list. For example, keys {1, 3} over rows 1, 2 and 3 give true, false and
					// true.
					DataTable table = (DataTable) gridControlCompany.DataSource;
					foreach (DataRow row in table.Rows) {
						row["Select"] = myOption.AccountBookKeys.Contains(row["AccountBookKey"]);
					}

				}
			}
		}

		/// <summary>
		/// Copies the controls into myOption the same way GenerateReport does, except for the
		/// second-description title swap and the ReportOption part. The result is then saved under
		/// "P2", the key the load link reads.
		/// </summary>
		private void linkLabelSaveCriteria_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			myOption.Title1 = this.textEditTitle1.Text;
			myOption.Title2 = this.textEditTitle2.Text;
			myOption.ShowAccNo = this.checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = this.checkEditShowZero.Checked;
			myOption.Use2ndDescription = this.checkEdit2ndDesc.Checked;
			myOption.Periods = int.Parse(this.spinEditNumber.Text);
			myOption.ProjOrDeptList.Clear();
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				if (checkedListBox.GetItemChecked(i)) {
					myOption.ProjOrDeptList.Add(((DataRowView) checkedListBox.GetItem(i))[0]);
				}
			}
			myOption.BudgetName = this.comboBoxEditBudgetName.SelectedItem as string;
			myOption.ReportFormat = myReportFormats[this.comboBoxEditComparison.SelectedIndex].Code;
			myOption.WithPercent = this.checkEditWithPercent.Checked;
			myOption.WithPercent2 = this.checkEditShowPercent2.Checked;
			myOption.AppropriationOnNewPage = this.checkEditAppNewPage.Checked;
			myOption.NetProfitLossOnly = this.checkEditNetProfitLossOnly.Checked;
			myOption.HasAccumulatedProfitLoss = this.checkEditHasAccProfitLoss.Checked;
			myOption.AccountLevel = int.Parse(this.spinEditAccountLevel.Text);
			myOption.Ascending = this.checkEditAscending.Checked;
			myOption.ShowAmountInParentAcc = this.checkEditShowParentAccAmount.Checked;
			myOption.UseAccountGroupLevel = this.checkEditUseAccountGroupLevel.Checked;
			myOption.SortByAccDescription = this.checkEditSortByAccDesc.Checked;

			DataTable selectCompany = (DataTable) gridControlCompany.DataSource;
			myOption.AccountBookKeys.Clear();
			foreach (DataRow row in selectCompany.Rows) {
				if ((bool) row["Select"])
					myOption.AccountBookKeys.Add(row["AccountBookKey"]);
			}
			using (FormSaveCriteria frm = new FormSaveCriteria("P2", myOption, myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Checks or unchecks every item currently bound, whether projects or departments.
		/// </summary>
		private void checkAllButton_Click(object sender, System.EventArgs e) {
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				checkedListBox.SetItemChecked(i, true);
			}
		}

		private void uncheckAllButton_Click(object sender, System.EventArgs e) {
			for (int i = 0; i < checkedListBox.ItemCount; i++) {
				checkedListBox.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// Sets Select on every company row, and the grid shows the change through its binding.
		/// </summary>
		private void checkAllCompanyButton_Click(object sender, System.EventArgs e) {
			foreach (DataRow row in ((DataTable) gridControlCompany.DataSource).Rows) {
				row["Select"] = true;
			}
		}

		private void uncheckAllCompanyButton_Click(object sender, System.EventArgs e) {
			foreach (DataRow row in ((DataTable) gridControlCompany.DataSource).Rows) {
				row["Select"] = false;
			}
		}

		/// <summary>
		/// Opens the account group setup for the profit and loss type as a modal dialog, disposed
		/// on close.
		/// </summary>
		private void barBtnSetAccountGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.GL.FinancialReport.FormSetAccountGroup frm = new CYDETOR.TelroNex.GL.FinancialReport.FormSetAccountGroup(myDBSetting, CYDETOR.TelroNex.GL.FinancialReport.SetAccountGroupType.ProfitLoss)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Opens the custom text editor for "PL" as a modal dialog, disposed on close.
		/// </summary>
		private void barBtnSetCustomText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.GL.FinancialReport.FormCustomText frm = new CYDETOR.TelroNex.GL.FinancialReport.FormCustomText("PL", myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Removes the listener from the shared module controller, so later module changes do
			// not invoke into a disposed form. The controller is looked up again for the same
			// setting.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProfitLossCmd));
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.previewButton = new DevExpress.XtraEditors.SimpleButton();
            this.printButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelNumber = new System.Windows.Forms.Label();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.labelProject = new System.Windows.Forms.Label();
            this.labelDepartment = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditSortByAccDesc = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseAccountGroupLevel = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowPercent2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowParentAccAmount = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditHasAccProfitLoss = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNetProfitLossOnly = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditAccountLevel = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.checkEditWithPercent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAppNewPage = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
            this.uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelBudgetName = new System.Windows.Forms.Label();
            this.comboBoxEditBudgetName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonEditColumns = new DevExpress.XtraEditors.SimpleButton();
            this.spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
            this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnSetAccountGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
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
            this.linkLabelLoadCriteria = new System.Windows.Forms.LinkLabel();
            this.linkLabelSaveCriteria = new System.Windows.Forms.LinkLabel();
            this.advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSortByAccDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseAccountGroupLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowPercent2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHasAccProfitLoss.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNetProfitLossOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWithPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAppNewPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBudgetName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dateEdit1
            // 
            resources.ApplyResources(this.dateEdit1, "dateEdit1");
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.Buttons"))))});
            this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Buttons"))))});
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
            // 
            // textEditTitle2
            // 
            resources.ApplyResources(this.textEditTitle2, "textEditTitle2");
            this.textEditTitle2.Name = "textEditTitle2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // checkEditShowZero
            // 
            resources.ApplyResources(this.checkEditShowZero, "checkEditShowZero");
            this.checkEditShowZero.Name = "checkEditShowZero";
            this.checkEditShowZero.Properties.Caption = resources.GetString("checkEditShowZero.Properties.Caption");
            // 
            // checkEdit2ndDesc
            // 
            resources.ApplyResources(this.checkEdit2ndDesc, "checkEdit2ndDesc");
            this.checkEdit2ndDesc.Name = "checkEdit2ndDesc";
            this.checkEdit2ndDesc.Properties.Caption = resources.GetString("checkEdit2ndDesc.Properties.Caption");
            // 
            // comboBoxEditComparison
            // 
            resources.ApplyResources(this.comboBoxEditComparison, "comboBoxEditComparison");
            this.comboBoxEditComparison.Name = "comboBoxEditComparison";
            this.comboBoxEditComparison.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditComparison.Properties.Buttons"))))});
            this.comboBoxEditComparison.Properties.DropDownRows = 10;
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
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            this.lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.Name = "exportButton";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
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
            this.groupBox1.Controls.Add(this.checkEditSortByAccDesc);
            this.groupBox1.Controls.Add(this.checkEditUseAccountGroupLevel);
            this.groupBox1.Controls.Add(this.checkEditShowPercent2);
            this.groupBox1.Controls.Add(this.checkEditShowParentAccAmount);
            this.groupBox1.Controls.Add(this.checkEditHasAccProfitLoss);
            this.groupBox1.Controls.Add(this.checkEditNetProfitLossOnly);
            this.groupBox1.Controls.Add(this.checkEditShowZero);
            this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
            this.groupBox1.Controls.Add(this.checkEditShowAccNo);
            this.groupBox1.Controls.Add(this.spinEditAccountLevel);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkEditWithPercent);
            this.groupBox1.Controls.Add(this.checkEditAppNewPage);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditSortByAccDesc
            // 
            resources.ApplyResources(this.checkEditSortByAccDesc, "checkEditSortByAccDesc");
            this.checkEditSortByAccDesc.Name = "checkEditSortByAccDesc";
            this.checkEditSortByAccDesc.Properties.Caption = resources.GetString("checkEditSortByAccDesc.Properties.Caption");
            // 
            // checkEditUseAccountGroupLevel
            // 
            resources.ApplyResources(this.checkEditUseAccountGroupLevel, "checkEditUseAccountGroupLevel");
            this.checkEditUseAccountGroupLevel.Name = "checkEditUseAccountGroupLevel";
            this.checkEditUseAccountGroupLevel.Properties.Caption = resources.GetString("checkEditUseAccountGroupLevel.Properties.Caption");
            // 
            // checkEditShowPercent2
            // 
            resources.ApplyResources(this.checkEditShowPercent2, "checkEditShowPercent2");
            this.checkEditShowPercent2.Name = "checkEditShowPercent2";
            this.checkEditShowPercent2.Properties.Caption = resources.GetString("checkEditShowPercent2.Properties.Caption");
            // 
            // checkEditShowParentAccAmount
            // 
            resources.ApplyResources(this.checkEditShowParentAccAmount, "checkEditShowParentAccAmount");
            this.checkEditShowParentAccAmount.Name = "checkEditShowParentAccAmount";
            this.checkEditShowParentAccAmount.Properties.Caption = resources.GetString("checkEditShowParentAccAmount.Properties.Caption");
            // 
            // checkEditHasAccProfitLoss
            // 
            resources.ApplyResources(this.checkEditHasAccProfitLoss, "checkEditHasAccProfitLoss");
            this.checkEditHasAccProfitLoss.Name = "checkEditHasAccProfitLoss";
            this.checkEditHasAccProfitLoss.Properties.Caption = resources.GetString("checkEditHasAccProfitLoss.Properties.Caption");
            // 
            // checkEditNetProfitLossOnly
            // 
            resources.ApplyResources(this.checkEditNetProfitLossOnly, "checkEditNetProfitLossOnly");
            this.checkEditNetProfitLossOnly.Name = "checkEditNetProfitLossOnly";
            this.checkEditNetProfitLossOnly.Properties.Caption = resources.GetString("checkEditNetProfitLossOnly.Properties.Caption");
            // 
            // checkEditShowAccNo
            // 
            resources.ApplyResources(this.checkEditShowAccNo, "checkEditShowAccNo");
            this.checkEditShowAccNo.Name = "checkEditShowAccNo";
            this.checkEditShowAccNo.Properties.Caption = resources.GetString("checkEditShowAccNo.Properties.Caption");
            // 
            // spinEditAccountLevel
            // 
            resources.ApplyResources(this.spinEditAccountLevel, "spinEditAccountLevel");
            this.spinEditAccountLevel.Name = "spinEditAccountLevel";
            this.spinEditAccountLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditAccountLevel.Properties.IsFloatValue = false;
            this.spinEditAccountLevel.Properties.Mask.EditMask = resources.GetString("spinEditAccountLevel.Properties.Mask.EditMask");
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
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkEditWithPercent
            // 
            resources.ApplyResources(this.checkEditWithPercent, "checkEditWithPercent");
            this.checkEditWithPercent.Name = "checkEditWithPercent";
            this.checkEditWithPercent.Properties.Caption = resources.GetString("checkEditWithPercent.Properties.Caption");
            // 
            // checkEditAppNewPage
            // 
            resources.ApplyResources(this.checkEditAppNewPage, "checkEditAppNewPage");
            this.checkEditAppNewPage.Name = "checkEditAppNewPage";
            this.checkEditAppNewPage.Properties.Caption = resources.GetString("checkEditAppNewPage.Properties.Caption");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkEditAscending);
            this.groupBox2.Controls.Add(this.uncheckAllButton);
            this.groupBox2.Controls.Add(this.checkAllButton);
            this.groupBox2.Controls.Add(this.labelBudgetName);
            this.groupBox2.Controls.Add(this.comboBoxEditBudgetName);
            this.groupBox2.Controls.Add(this.simpleButtonEditColumns);
            this.groupBox2.Controls.Add(this.comboBoxEditComparison);
            this.groupBox2.Controls.Add(this.labelNumber);
            this.groupBox2.Controls.Add(this.spinEditNumber);
            this.groupBox2.Controls.Add(this.checkedListBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            // 
            // checkEditAscending
            // 
            resources.ApplyResources(this.checkEditAscending, "checkEditAscending");
            this.checkEditAscending.Name = "checkEditAscending";
            this.checkEditAscending.Properties.Caption = resources.GetString("checkEditAscending.Properties.Caption");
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
            // labelBudgetName
            // 
            resources.ApplyResources(this.labelBudgetName, "labelBudgetName");
            this.labelBudgetName.Name = "labelBudgetName";
            // 
            // comboBoxEditBudgetName
            // 
            resources.ApplyResources(this.comboBoxEditBudgetName, "comboBoxEditBudgetName");
            this.comboBoxEditBudgetName.Name = "comboBoxEditBudgetName";
            this.comboBoxEditBudgetName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditBudgetName.Properties.Buttons"))))});
            this.comboBoxEditBudgetName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // simpleButtonEditColumns
            // 
            resources.ApplyResources(this.simpleButtonEditColumns, "simpleButtonEditColumns");
            this.simpleButtonEditColumns.Name = "simpleButtonEditColumns";
            this.simpleButtonEditColumns.Click += new System.EventHandler(this.simpleButtonEditColumns_Click);
            // 
            // spinEditNumber
            // 
            resources.ApplyResources(this.spinEditNumber, "spinEditNumber");
            this.spinEditNumber.Name = "spinEditNumber";
            this.spinEditNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNumber.Properties.IsFloatValue = false;
            this.spinEditNumber.Properties.Mask.EditMask = resources.GetString("spinEditNumber.Properties.Mask.EditMask");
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
            // 
            // checkedListBox
            // 
            this.checkedListBox.DisplayMember = "Description";
            resources.ApplyResources(this.checkedListBox, "checkedListBox");
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.ValueMember = "Select";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton);
            this.panelButtons.Controls.Add(this.closeButton);
            this.panelButtons.Controls.Add(this.previewButton);
            this.panelButtons.Controls.Add(this.exportButton);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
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
            this.barBtnSetAccountGroup,
            this.barButtonItem1,
            this.barBtnSetCustomText});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetAccountGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetCustomText)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnSetAccountGroup
            // 
            resources.ApplyResources(this.barBtnSetAccountGroup, "barBtnSetAccountGroup");
            this.barBtnSetAccountGroup.Id = 1;
            this.barBtnSetAccountGroup.Name = "barBtnSetAccountGroup";
            this.barBtnSetAccountGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetAccountGroup_ItemClick);
            // 
            // barBtnSetCustomText
            // 
            resources.ApplyResources(this.barBtnSetCustomText, "barBtnSetCustomText");
            this.barBtnSetCustomText.Id = 3;
            this.barBtnSetCustomText.Name = "barBtnSetCustomText";
            this.barBtnSetCustomText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetCustomText_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.uncheckAllCompanyButton);
            this.mainPanel.Controls.Add(this.checkAllCompanyButton);
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.gridControlCompany);
            this.mainPanel.Controls.Add(this.linkLabelLoadCriteria);
            this.mainPanel.Controls.Add(this.linkLabelSaveCriteria);
            this.mainPanel.Controls.Add(this.advancedOptionsButton);
            this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
            this.mainPanel.Controls.Add(this.labelCurrency);
            this.mainPanel.Controls.Add(this.ucProjectSelector1);
            this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
            this.mainPanel.Controls.Add(this.labelProject);
            this.mainPanel.Controls.Add(this.labelDepartment);
            this.mainPanel.Controls.Add(this.dateEdit1);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.panelButtons);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.groupBox2);
            this.mainPanel.Controls.Add(this.textEditTitle1);
            this.mainPanel.Controls.Add(this.textEditTitle2);
            resources.ApplyResources(this.mainPanel, "mainPanel");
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
            resources.ApplyResources(this.gridControlCompany, "gridControlCompany");
            this.gridControlCompany.MainView = this.gridViewCompany;
            this.gridControlCompany.Name = "gridControlCompany";
            this.gridControlCompany.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlCompany.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCompany,
            this.gridView2});
            // 
            // gridViewCompany
            // 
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
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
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
            // 
            // linkLabelLoadCriteria
            // 
            resources.ApplyResources(this.linkLabelLoadCriteria, "linkLabelLoadCriteria");
            this.linkLabelLoadCriteria.Name = "linkLabelLoadCriteria";
            this.linkLabelLoadCriteria.TabStop = true;
            this.linkLabelLoadCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLoadCriteria_LinkClicked);
            // 
            // linkLabelSaveCriteria
            // 
            resources.ApplyResources(this.linkLabelSaveCriteria, "linkLabelSaveCriteria");
            this.linkLabelSaveCriteria.Name = "linkLabelSaveCriteria";
            this.linkLabelSaveCriteria.TabStop = true;
            this.linkLabelSaveCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveCriteria_LinkClicked);
            // 
            // advancedOptionsButton
            // 
            resources.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
            this.advancedOptionsButton.Name = "advancedOptionsButton";
            this.advancedOptionsButton.Click += new System.EventHandler(this.advancedOptionsButton_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Profit_and_Loss_Statement.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormProfitLossCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormProfitLossCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.FormProfitLossCmd_Activated);
            this.Load += new System.EventHandler(this.FormProfitLossCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormProfitLossCmd_KeyDown);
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSortByAccDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseAccountGroupLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowPercent2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHasAccProfitLoss.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNetProfitLossOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWithPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAppNewPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBudgetName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
