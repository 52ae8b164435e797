/*
 * A WinForms dialog for a consolidated group statement report: it collects criteria from its
 * controls, builds a report model and previews, prints or exports it. On load, InitForm fills the
 * company grid from the ConsolidateProfile table in the second database, fills the format list and
 * account tree, and applies any saved default criteria. The shared myOption object is written from
 * the controls by GenerateReport and linkLabelSaveCriteria_LinkClicked, and read back into them by
 * InitForm and linkLabelLoadCriteria_LinkClicked. The bound company DataTable holds the
 * per-company Select flag and currency rate used by the report. Each output button first checks
 * the consolidated module licence against the chosen date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
using ReportFactory = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	/// <summary>
	/// Summary description for FormGroupStatementCmd.
	/// </summary>
	[SingleInstanceThreadForm]
	public partial class FormGroupStatementCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The criteria object the controls are copied into; loading saved criteria replaces it
		/// with a different instance.
		/// </summary>
		GSReportOption myOption;
        /// <summary>
        /// Report formats in the same order as the comparison combo items, so a combo SelectedIndex
        /// indexes this array directly.
        /// </summary>
        ReportFormat[] myReportFormats;
		/// <summary>
		/// Shared with ucProjectSelector1 through Initialize; GenerateReport reads its Type, range
		/// and selected items.
		/// </summary>
		Filter myProjectFilter;
		Filter myDepartmentFilter;
		/// <summary>
		/// Registered with the module controller in InitForm; it stays null until then, so Dispose
		/// removes it only if the form finished loading.
		/// </summary>
		ModuleControllerListenerDelegate myModuleDelegate;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Without this removal, the module controller would keep calling back into a
				// disposed form.
				if (this.myModuleDelegate != null)
					ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Supplies the balance-sheet and profit-and-loss account tables for the account tree.
		/// </summary>
		AccountInquiry myInquiry = null;

        /// <summary>
        /// myDBSetting serves settings, currency, criteria and report formats; myDBSetting2 serves
        /// the consolidation profiles and the licence check.
        /// </summary>
        private DBSetting myDBSetting;
        private DBSetting myDBSetting2;

        /// <summary>
        /// General setting of the account book.
        /// </summary>
        protected TelroNex.Settings.GeneralSetting myGeneralSetting;
        /// <summary>
        /// Descripe the user who logs in via UserAuthentication.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Control the features of the modules.
        /// </summary>
        protected ModuleControl myModuleControl;

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private UCAllDepartmentsSelector ucDepartmentSelector1;
        private UCAllProjectsSelector ucProjectSelector1;
        private BarButtonItem barBtnSetCustomText;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private Bar bar1;
        private CheckEdit checkEdit2ndDesc;
        private CheckEdit checkEditAscending;
        private CheckEdit checkEditShowParentAccAmount;
        private CheckEdit checkEditShowZero;
        private ComboBoxEdit comboBoxEditComparison;
        private DateEdit dateEdit1;
        private GroupControl groupBox1;
        private GroupControl groupBox2;
        private PanelControl mainPanel;
        private PanelControl panelButtons;
        private RadioGroup radioGroupReportType;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private SimpleButton advancedOptionsButton;
        private SimpleButton checkAllCompanyButton;
        private SimpleButton closeButton;
        private SimpleButton exportButton;
        private SimpleButton previewButton;
        private SimpleButton printButton;
        private SimpleButton simpleButtonEditColumns;
        private SimpleButton uncheckAllCompanyButton;
        private SpinEdit spinEditNumber;
        private TextEdit textEditTitle1;
        private TextEdit textEditTitle2;
        private GridColumn gridColumnCompanyName;
        private GridColumn gridColumnRemark;
        private GridColumn gridColumnSelect;
        private GridControl gridControlCompany;
        private GridView gridView2;
        private GridView gridViewCompany;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private Label label3;
        private Label label1;
        private Label label2;
        private Label labelDepartment;
        private Label labelNumber;
        private Label labelProject;
        private LinkLabel linkLabelLoadCriteria;
        private LinkLabel linkLabelSaveCriteria;
        private GridColumn gridColumnCurrencyCode;
        private GridColumn gridColumnCurrencyRate;
        private Label labelCurrency;
        private LookUpEdit lookUpEditCurrencyCode;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbSetting"></param>
        public FormGroupStatementCmd(DBSetting dbSetting, DBSetting dbSetting2)
		{
			// InitializeComponent must run first, because every later line in the constructor uses
			// the designer controls.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            // Both settings are stored before anything else reads them; GSReportOption and
            // AccountInquiry below depend on them.
            this.myDBSetting = dbSetting;
            this.myDBSetting2 = dbSetting2;

            this.myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myModuleControl = ModuleControl.GetOrCreate(dbSetting);

			myOption = new GSReportOption(myDBSetting);

            myInquiry = AccountInquiry.Create(myDBSetting, myDBSetting2);

            // The designer items are replaced by items with the values "BS" and "PL".
            // GenerateReport treats index 0 as balance sheet, so this order must stay as it is.
            this.radioGroupReportType.Properties.Items.Clear();
            this.radioGroupReportType.Properties.Items.AddRange(new RadioGroupItem[]{
                                                                                        new RadioGroupItem("BS", Localizer.GetString(AccountOption.BalanceSheetAccounts)),
			                                                                            new RadioGroupItem("PL", Localizer.GetString(AccountOption.IncomeAndExpensesAccounts))});

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Account_Details_Report.htm");
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(FinancialReportStringId.OpenedAccountDetailsWindow, this.myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Called from the Load handler. It binds the company grid, then fills the combo and
		/// selectors, then wires module features, and restores saved criteria last, so that the
		/// saved values overwrite the defaults set by the earlier steps.
		/// </summary>
		private void InitForm()
		{
            try
            {
                // Every consolidation profile becomes a grid row. The two extra columns hold state
                // that exists only on the form: the per-company Select flag and its exchange rate.
                DataTable dt = this.myDBSetting2.GetDataTable("SELECT * FROM ConsolidateProfile", true);
                dt.Columns.Add("Select", typeof(bool));
                dt.Columns.Add("CurrencyRate", typeof(decimal));
                foreach (DataRow row in dt.Rows)
                    row["Select"] = false;

                String strCurrencyCode = "";

                CYDETOR.TelroNex.Common.Currency currency = Currency.Create(this.myDBSetting);
                foreach (DataRow row in dt.Rows)
                {
                    Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, CYDETOR.Data.Convert.ToInt64(row["AccountBookKey"]));

                    // For profiles that use a live database, the CurrencyCode stored in the
                    // profile is overwritten with that database's local currency code before the
                    // rate is looked up.
                    if (profile.UseLiveDB)
                    {
                        strCurrencyCode = DBRegistry.Create(profile.LiveDBSetting).GetString(new RegistryID.LocalCurrencyCode());
                        row["CurrencyCode"] = strCurrencyCode;
                    }
                    // Starts as the bank buy rate of the row's own currency for today;
                    // lookUpEditCurrencyCode_EditValueChanged later divides it by the report
                    // currency's rate.
                    row["CurrencyRate"] = currency.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today);
                }

                // AcceptChanges marks every row as unchanged, so the values filled in here are not
                // treated as pending edits.
                dt.AcceptChanges();
                // The grid must be bound before the currency lookup gets a value below, because
                // its change handler walks this DataSource.
                gridControlCompany.DataSource = dt;

                this.myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "G");
                for (int i = 0; i < myReportFormats.Length; i++)
                    this.comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
                // Selecting index 0 runs comboBoxEditComparison_EditValueChanged, which sets up
                // the period controls for the first format.
                this.comboBoxEditComparison.SelectedIndex = 0;

                ((DateEdit)this.dateEdit1).EditValue = DateTime.Today;
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrencyCode.Properties, this.myDBSetting);
				// Assigning the local currency triggers lookUpEditCurrencyCode_EditValueChanged,
				// which rebases every row's CurrencyRate against it.
				this.lookUpEditCurrencyCode.EditValue  = this.myGeneralSetting.LocalCurrencyCode;
                this.myProjectFilter = new Filter("", "", "", FilterControlType.ProjectNo);
                this.ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);

                this.myDepartmentFilter = new Filter("", "", "", FilterControlType.Department);
                this.ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

                // Called directly, with null arguments, to build the account tree for the default
                // report type; the handler uses neither argument.
                this.radioGroupReportType_EditValueChanged(null, null);
                new FormControlUtil(this.myDBSetting, false).SetupRepositoryItem(this.dateEdit1.Properties, "Date2");
                // Applied once now for the current state, then again through the listener whenever
                // the module controller notifies.
                SetModuleFeature(myModuleControl.ModuleController);
                this.myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
                this.myModuleControl.ModuleController.AddListener(myModuleDelegate);

                // Default criteria are read under the key "__$GS2" and the name "Default". Any
                // other option type returned is ignored, and the form keeps its fresh
                // GSReportOption.
                BaseReportOption baseReportOption = FRDBUtil.Create(myDBSetting).GetCriteria("__$GS2", "Default");
                if (baseReportOption is GSReportOption)
                {
                    this.myOption = (GSReportOption)baseReportOption;

                    // Zero is treated as unset: the indent falls back to 4 and the row height to
                    // 38.
                    if (this.myOption.AccountIndent == 0)
                        this.myOption.AccountIndent = 4;
                    if (this.myOption.RowHeight == 0)
                        this.myOption.RowHeight = 38;
                    // Picks the combo entry whose code matches the saved format. If none matches,
                    // the earlier index 0 stays selected.
                    for (int i = 0; i < myReportFormats.Length; i++)
                        if (myOption.ReportFormat == myReportFormats[i].Code)
                        {
                            this.comboBoxEditComparison.SelectedIndex = i;
                            break;
                        }

                    this.checkEditShowZero.Checked = myOption.ShowZeroBalance;
                    this.checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
                    // Set after the format selection, because changing the combo index resets
                    // spinEditNumber to 1 through its handler.
                    this.spinEditNumber.Text = myOption.Periods.ToString();
                    this.checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
                    this.checkEditAscending.Checked = myOption.Ascending;

                    // The saved titles are restored only when the registry value for key 252533,
                    // read with default "False", converts to the text "True"; otherwise the titles
                    // keep their current text.
                    if (DBRegistry.Create(this.myDBSetting).GetValue(252533, "False").ToString() == "True")
                    {
                        this.textEditTitle1.Text = myOption.Title1;
                        this.textEditTitle2.Text = myOption.Title2;
                    }
                }

            }
            catch (DataAccessException ex)
            {
                // A data access failure closes the form right after the message, so it never shows
                // half filled.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.Close();
            }
		}

		/// <summary>
		/// The module controller may call this from another thread. Control.Invoke runs
		/// SetModuleFeature on the thread that owns the form and blocks until it finishes.
		/// </summary>
		private void SetModuleFeatureInvoke(ModuleController controller)
		{
			Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), new object[] {controller});
		}

		/// <summary>
		/// Shows or hides the currency, project and department inputs according to the enabled
		/// modules, then reloads the report formats.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			this.labelCurrency.Visible = this.lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;
			this.labelProject.Visible = this.ucProjectSelector1.Visible = controller.Project.Enable;
			this.labelDepartment.Visible = this.ucDepartmentSelector1.Visible = controller.Department.Enable;

            myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "G");
            this.comboBoxEditComparison.Properties.Items.Clear();
            for (int i = 0; i < myReportFormats.Length; i++)
            {
                comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
            }
            // Resetting to index 0 runs the combo handler. Because InitForm calls this before
            // restoring saved criteria, the saved format survives at load, but a later module
            // notification selects the first format again.
            this.comboBoxEditComparison.SelectedIndex = 0;
		}

        /// <summary>
        /// Copies every control into myOption and builds a dimension-aware ReportOption, then asks
        /// ReportBuilder for the model made by the group statement factory. The trial argument only
        /// sets TrialVersion on the result.
        /// </summary>
        private ReportModel GenerateReport(bool trial)
        {
            myOption.Title1 = this.textEditTitle1.Text;
            myOption.Title2 = this.textEditTitle2.Text;
            myOption.ShowZeroBalance = this.checkEditShowZero.Checked;
            myOption.Use2ndDescription = this.checkEdit2ndDesc.Checked;
            // Index 0 is the "BS" item set in the constructor, so any other index produces a
            // profit-and-loss statement.
            myOption.BS = this.radioGroupReportType.SelectedIndex == 0;
            // spinEditNumber is an integer editor limited to 1 to 100 by its designer settings, so
            // its Text is parsed as an int.
            myOption.Periods = int.Parse(this.spinEditNumber.Text);
            myOption.Ascending = this.checkEditAscending.Checked;
            myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
            // Node 0 is the synthetic "All Accounts" root, and selecting it gives an empty AccNo.
            // Any other node supplies its column 1 value, which is the account number stored by
            // radioGroupReportType_EditValueChanged.
            if (this.treeList1.Selection[0] != this.treeList1.Nodes[0])
                myOption.AccNo = this.treeList1.Selection[0].GetValue(1).ToString();
            else
                myOption.AccNo = "";
            myOption.ShowAmountInParentAcc = this.checkEditShowParentAccAmount.Checked;

            // Keys are rebuilt from scratch on each call, so only companies checked at this moment
            // are included.
            DataTable allProfiles = ((DataTable)this.gridControlCompany.DataSource);
            myOption.AccountBookKeys.Clear();
            foreach (DataRow row in allProfiles.Rows)
                if ((bool)row["Select"])
                    myOption.AccountBookKeys.Add(row["AccountBookKey"]);

            ReportOption reportOption = new ReportOption(this.myDBSetting);
            reportOption.CurrencyCode = this.lookUpEditCurrencyCode.Text;
            // The whole profile table goes along, unchecked rows included, so the builder also
            // receives the CurrencyRate values edited in the grid.
            reportOption.ConsolidationProfileTable = allProfiles;
            reportOption.Date = this.dateEdit1.DateTime;
            // A range filter copies From and To, and a selected filter copies each chosen item.
            // Any other filter type leaves the project dimension in its default state. The
            // department block below follows the same rule.
            if (this.myProjectFilter.Type == FilterType.Range)
            {
                reportOption.Project.Type = DimensionType.Range;
                reportOption.Project.From = this.myProjectFilter.From;
                reportOption.Project.To = this.myProjectFilter.To;
            }
            else if (this.myProjectFilter.Type == FilterType.Selected)
            {
                reportOption.Project.Type = DimensionType.Selected;
                for (int i = 0; i < this.myProjectFilter.Count; i++)
                    reportOption.Project.Add(this.myProjectFilter[i]);
            }

            if (this.myDepartmentFilter.Type == FilterType.Range)
            {
                reportOption.Department.Type = DimensionType.Range;
                reportOption.Department.From = this.myDepartmentFilter.From;
                reportOption.Department.To = this.myDepartmentFilter.To;
            }
            else if (this.myDepartmentFilter.Type == FilterType.Selected)
            {
                reportOption.Department.Type = DimensionType.Selected;
                for (int i = 0; i < this.myDepartmentFilter.Count; i++)
                    reportOption.Department.Add(this.myDepartmentFilter[i]);
            }

            ReportBuilder builder = new ReportBuilder(myDBSetting, myDBSetting2);
            ReportFactory factory = new ReportFactory(this.myDBSetting, this.myDBSetting2);
            
            ReportModel reportModel = builder.GenerateReport(factory.CreateGroupStatementReport(myOption, reportOption), reportOption);
            reportModel.TrialVersion = trial;
            return reportModel;
        }

		/// <summary>
		/// KeyPreview is set on the form, so Escape closes it even while a child control has focus.
		/// </summary>
		private void FormGroupStatementCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		/// <summary>
		/// InitForm runs before InitFormControls, so the grid is already bound when the form
		/// controls are set up.
		/// </summary>
		private void FormGroupStatementCmd_Load(object sender, System.EventArgs e)
		{
			InitForm();
			InitFormControls();
		}

		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
			// Registers the grid's CurrencyRate field under the same name before InitControls is
			// applied to the whole form.
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// Column AllowEdit applies to the whole column, so it is recalculated whenever focus
		/// reaches the rate cell. The rate stays locked for a company whose currency equals the
		/// report currency, and is open for any other. A null CurrencyCode leaves the current
		/// setting unchanged.
		/// </summary>
		private void gridViewCompany_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			GridView parentView = sender as GridView;
			if (parentView == null)
				return;

			if (parentView.FocusedColumn.Name == "gridColumnCurrencyRate" && parentView.GetFocusedRowCellValue("CurrencyCode") != null)
			{
				if (this.lookUpEditCurrencyCode.EditValue.ToString() == parentView.GetFocusedRowCellValue("CurrencyCode").ToString())
					parentView.FocusedColumn.OptionsColumn.AllowEdit = false;
				else
					parentView.FocusedColumn.OptionsColumn.AllowEdit = true;
			}
		}

		/// <summary>
		/// Same rule as the column handler, for the case where the user stays in the rate column
		/// and moves to another row.
		/// </summary>
		private void gridViewCompany_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			GridView parentView = sender as GridView;
			if (parentView == null)
				return;

			if (parentView.FocusedColumn.Name == "gridColumnCurrencyRate" && parentView.GetFocusedRowCellValue("CurrencyCode") != null)
			{
				if (this.lookUpEditCurrencyCode.EditValue.ToString() == parentView.GetFocusedRowCellValue("CurrencyCode").ToString())
					parentView.FocusedColumn.OptionsColumn.AllowEdit = false;
				else
					parentView.FocusedColumn.OptionsColumn.AllowEdit = true;
			}
		}

		/// <summary>
		/// Rebases every company rate against the chosen report currency. For example, a row rate
		/// of 4.20 with a report currency rate of 1.40 gives 3.00. A zero report currency rate is
		/// replaced by one, so the rows keep their raw bank buy rates.
		/// </summary>
		private void lookUpEditCurrencyCode_EditValueChanged(object sender, System.EventArgs e)
		{
			if (this.lookUpEditCurrencyCode.EditValue == null)
				return;
            CYDETOR.TelroNex.Common.Currency currency = Currency.Create(this.myDBSetting);
			string strCurrencyCode = this.lookUpEditCurrencyCode.EditValue.ToString();
			decimal deciCurrentRate = currency.GetBankBuyRate(strCurrencyCode, DateTime.Today);

			DataTable allProfiles = ((DataTable)this.gridControlCompany.DataSource);
			foreach (DataRow row in allProfiles.Rows)
			{
                // The row rate is looked up fresh from the currency table, so any rate typed into
                // the grid earlier is overwritten.
                row["CurrencyRate"] = currency.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today) / (deciCurrentRate == decimal.Zero ? decimal.One : deciCurrentRate);
			}
			// Keeps the rebased values from counting as user edits.
			allProfiles.AcceptChanges();

			this.gridControlCompany.DataSource = allProfiles;
			// Reruns the editability rule, because a company whose currency now matches the report
			// currency must have its rate column locked.
			gridViewCompany_FocusedRowChanged(this.gridViewCompany, new FocusedRowChangedEventArgs(this.gridViewCompany.FocusedRowHandle, this.gridViewCompany.FocusedRowHandle));
		}

		/// <summary>
		/// The format code decides which period controls appear. Month, year and quarter formats
		/// show a count with its label reset to 1, "Custom" shows the column editor button instead,
		/// and any other code hides all of them.
		/// </summary>
		private void comboBoxEditComparison_EditValueChanged(object sender, System.EventArgs e)
		{
            int number = this.comboBoxEditComparison.SelectedIndex;
            // The selected index is used directly in myReportFormats, so the combo items and that
            // array must stay in the same order.
            string format = this.myReportFormats[number].Code;

            if (format == "MM" || format == "YMM" || format == "BB" || format == "YBBB")
            {
                this.labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
                this.spinEditNumber.EditValue = 1;
                this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = true;
                this.simpleButtonEditColumns.Visible = false;
            }
            else if (format == "YY")
            {
                this.labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
                this.spinEditNumber.EditValue = 1;
                this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = true;
                this.simpleButtonEditColumns.Visible = false;
            }
            else if (format == "QQ" || format == "YQQ")
            {
                this.labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
                this.spinEditNumber.EditValue = 1;
                this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = true;
                this.simpleButtonEditColumns.Visible = false;
            }
            else if (format == "Custom")
            {
                this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = false;
                this.simpleButtonEditColumns.Visible = true;
            }
            else
            {
                this.labelNumber.Visible = this.spinEditNumber.Visible = this.checkEditAscending.Visible = false;
                this.simpleButtonEditColumns.Visible = false;
            }
		}

		/// <summary>
		/// Rebuilds the account tree for the chosen report type. Node 0 is a synthetic "All
		/// Accounts" root, and every top-level account hangs under it.
		/// </summary>
		private void radioGroupReportType_EditValueChanged(object sender, System.EventArgs e)
		{
            DataTable dt = null;
            if (this.radioGroupReportType.SelectedIndex == 0)
                dt = myInquiry.GetBalanceSheetAccountsForGroupStatement();
            else if (this.radioGroupReportType.SelectedIndex ==1)
                dt = myInquiry.GetProfitLossAccounts();

            this.treeList1.ClearNodes();
            this.treeList1.BeginUnboundLoad();

            // Node values are display text, account number, description. GenerateReport reads
            // index 1, and treeList1_AfterFocusNode reads index 2.
            this.treeList1.AppendNode(new object[] { "All Accounts", "", "All Accounts" }, -1);

            // Accounts with a null or empty ParentAccNo are top level, added under node 0 in AccNo
            // order; their descendants are added by AppendChilds.
            foreach (DataRow row in dt.Select("ParentAccNo IS NULL OR ParentAccNo=''", "AccNo"))
            {
                string description = row["AccNo"] + "  " + row["Description"];
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.treeList1.AppendNode(new object[] { description, row["AccNo"], row["Description"] }, 0);
                AppendChilds(dt, row["AccNo"].ToString(), node);
            }

            // Unbound loading is closed before the tree is expanded and the title is set.
            this.treeList1.EndUnboundLoad();
            this.treeList1.Nodes[0].ExpandAll();
            // Updates the second title to the all-accounts text, because the rebuilt tree starts
            // on its root.
            this.treeList1_AfterFocusNode(null, new DevExpress.XtraTreeList.NodeEventArgs(this.treeList1.Nodes[0]));
		}

        /// <summary>
        /// Depth-first recursion: each account's children are the rows whose ParentAccNo equals its
        /// AccNo, in AccNo order. A single quote in an account number is doubled so that the
        /// DataTable.Select filter stays valid; for example O'1 becomes ParentAccNo='O''1'.
        /// </summary>
        private void AppendChilds(DataTable table, string parentAccNo, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            foreach (DataRow row in table.Select("ParentAccNo='" + parentAccNo.Replace("'", "''") + "'", "AccNo"))
            {
                string description = row["AccNo"] + "  " + row["Description"];
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.treeList1.AppendNode(new object[] { description, row["AccNo"], row["Description"] }, parentNode);
                AppendChilds(table, row["AccNo"].ToString(), node);
            }
        }

        /// <summary>
        /// Each focus change overwrites textEditTitle2, so a title typed by the user is replaced
        /// when another account is chosen. The root gives the all-accounts text, and any other node
        /// passes its description into the others text.
        /// </summary>
        private void treeList1_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (this.treeList1.Nodes[0] == e.Node)
                this.textEditTitle2.Text = Localizer.GetString(FinancialReportStringId.DetailsOfAllAccounts);
            else
                this.textEditTitle2.Text = Localizer.GetString(FinancialReportStringId.DetailsOfOthers, e.Node.GetValue(2).ToString());
        }

        /// <summary>
        /// Loads criteria saved under "G2", replaces myOption with them and pushes them into the
        /// controls. The format is set before the period count for the same reason as in InitForm.
        /// </summary>
        private void linkLabelLoadCriteria_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            using (FormLoadCriteria form = new FormLoadCriteria("G2", myDBSetting))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    GSReportOption option = form.Option as GSReportOption;
                    if (option != null)
                    {
                        this.myOption = option;
                        for (int i = 0; i < myReportFormats.Length; i++)
                            if (myOption.ReportFormat == myReportFormats[i].Code)
                            {
                                this.comboBoxEditComparison.SelectedIndex = i;
                                break;
                            }

                        this.textEditTitle1.Text = this.myOption.Title1;
                        this.textEditTitle2.Text = this.myOption.Title2;
                        this.checkEditShowZero.Checked = myOption.ShowZeroBalance;
                        this.checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
                        this.spinEditNumber.Text = myOption.Periods.ToString();
                        this.checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
                        this.checkEditAscending.Checked = myOption.Ascending;

                        // Companies are checked only if their AccountBookKey is in the loaded
                        // keys, so companies added since the save start unchecked.
                        foreach (DataRow row in ((DataTable)this.gridControlCompany.DataSource).Rows)
                        {
                            row["Select"] = myOption.AccountBookKeys.Contains(row["AccountBookKey"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the controls into myOption the same way GenerateReport does, except for report
        /// type and selected account, then passes it to the save dialog under "G2".
        /// </summary>
        private void linkLabelSaveCriteria_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.myOption.Title1 = this.textEditTitle1.Text;
            this.myOption.Title2 = this.textEditTitle2.Text;
            this.myOption.ShowZeroBalance = this.checkEditShowZero.Checked;
            this.myOption.Use2ndDescription = this.checkEdit2ndDesc.Checked;
            this.myOption.Periods = int.Parse(this.spinEditNumber.Text);
            this.myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
            this.myOption.Ascending = this.checkEditAscending.Checked;
            this.myOption.ShowAmountInParentAcc = this.checkEditShowParentAccAmount.Checked;

            DataTable allProfiles = ((DataTable)this.gridControlCompany.DataSource);
            myOption.AccountBookKeys.Clear();
            foreach (DataRow row in allProfiles.Rows)
                if ((bool)row["Select"])
                    myOption.AccountBookKeys.Add(row["AccountBookKey"]);

            using (FormSaveCriteria form = new FormSaveCriteria("G2", myOption, myDBSetting))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The licence check returns false when use is limited. If it is limited and in trial, the
        /// preview is refused. If it is limited but not in trial, the report still builds with
        /// TrialVersion set.
        /// </summary>
        private void previewButton_Click(object sender, System.EventArgs e)
        {
            bool trial = false;
            bool limit = !FormMainMenu.CheckConsolidatedFRModule(this.myDBSetting2, this.dateEdit1.DateTime, ref trial);
            if (limit && trial)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                return;
            }

            try
            {
                string caption = Localizer.GetString(FinancialReportStringId.AccountDetails);
                ReportInfo reportInfo = new ReportInfo(caption, "", "", "");
                DevExpress.XtraReports.UI.XtraReport report = XtraReportUtil.BuildReport(myDBSetting, this.GenerateReport(limit));

                ReportTool.PrintFix printFix = new ReportTool.PrintFix(report, caption, myDBSetting, null, "", reportInfo, false);

                string formType = null;
                // The preview form type is chosen at run time. The Type array must match the
                // chosen form's constructor parameters in count and order, and the object array
                // must match it in turn.
                if (ReportTool.UseRibbonPreviewForm)
                    formType = typeof(TelroNex.Report.FormRibbonPreview).AssemblyQualifiedName;
                else
                    formType = typeof(TelroNex.Report.FormPreview).AssemblyQualifiedName;

                ThreadForm form = new ThreadForm(
                    formType,
                    new Type[] { typeof(DBSetting), typeof(DevExpress.XtraReports.UI.XtraReport), typeof(string), typeof(ReportInfo), typeof(BasicReportOption), typeof(TelroNex.Report.ReportTool.PrintFix) },
                    new object[] { myDBSetting, report, caption, reportInfo, new BasicReportOption(), printFix });

                // The preview runs in its own ThreadForm and is not modal, so this dialog stays
                // usable while it is open.
                form.Show();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
        }

        /// <summary>
        /// Uses the same licence rule as preview, then builds the report and opens the print dialog
        /// directly, without a preview window.
        /// </summary>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            bool trial = false;
            bool limit = !FormMainMenu.CheckConsolidatedFRModule(this.myDBSetting2, this.dateEdit1.DateTime, ref trial);
            if (limit && trial)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                return;
            }

            try
            {
                string caption = Localizer.GetString(FinancialReportStringId.AccountDetails);
                ReportInfo reportInfo = new ReportInfo(caption, "", "", "");
                DevExpress.XtraReports.UI.XtraReport report = XtraReportUtil.BuildReport(this.myDBSetting, this.GenerateReport(limit));
                new ReportTool.PrintFix(report, caption, this.myDBSetting, null, "", reportInfo, true);
                DevExpress.XtraReports.UI.XtraReportExtensions.PrintDialog(report);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
        }

        /// <summary>
        /// Export is stricter than preview and print: any limited licence blocks it, trial or not.
        /// That is why the model is generated with TrialVersion false.
        /// </summary>
        private void exportButton_Click(object sender, System.EventArgs e)
        {
            bool trial = false;
            bool limit = !FormMainMenu.CheckConsolidatedFRModule(this.myDBSetting2, this.dateEdit1.DateTime, ref trial);
            if (limit && trial)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                return;
            }
            else if (limit)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_TrialVersionExport));
                return;
            }

            // Created outside the try block so the finally block can always dispose it, even when
            // generation or writing throws.
            FileDialog dlg = new SaveFileDialog();
            try
            {
                dlg.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
                dlg.AddExtension = true;
                dlg.DefaultExt = "xml";
                dlg.Filter = "Excel File (*.xml)|*.xml";

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The report is built only after the user confirms a file name, so cancelling
                    // costs no report generation.
                    ReportModel model = this.GenerateReport(false);
                    ExcelExportUtil.WriteExcelFile(dlg.FileName, model, "Report");
                }
            }
            catch (System.IO.IOException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
            finally
            {
                dlg.Dispose();
            }
        }

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The dialog receives the same myOption instance that GenerateReport and save later fill,
		/// along with the "__$GS2" key used for the default criteria.
		/// </summary>
		private void advancedOptionsButton_Click(object sender, System.EventArgs e)
		{
			using (FormAdvancedOptions frm = new FormAdvancedOptions(this.myOption, "__$GS2", myDBSetting))
				frm.ShowDialog(this);
		}

        private void simpleButtonEditColumns_Click(object sender, System.EventArgs e)
        {
            using (FormEditColumns frm = new FormEditColumns(this.myOption, this.myDBSetting, this.myDBSetting2))
                frm.ShowDialog(this);
        }

        /// <summary>
        /// Writing to the bound DataTable updates the grid, and GenerateReport reads these flags
        /// when collecting companies.
        /// </summary>
        private void checkAllCompanyButton_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow row in ((DataTable)this.gridControlCompany.DataSource).Rows)
                row["Select"] = true;
        }

        private void uncheckAllCompanyButton_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow row in ((DataTable)this.gridControlCompany.DataSource).Rows)
                row["Select"] = false;
        }
	}
}
