/*
 * Builds a window that collects options for a group statement over a tree of accounts, then
 * previews, prints or exports the report. The constructor creates the option and inquiry objects.
 * The Load event then runs InitForm, which fills the format list, the currency, project and
 * department filters and the account tree, subscribes to module changes and restores the saved
 * default criteria. The shared myOption is filled from the controls by GenerateReport and by the
 * save-criteria link, and written back into the controls by InitForm and the load-criteria link.
 * Preview, print and export all get their ReportModel through GenerateReport.
 */
namespace CYDETOR.TelroNex.GL.FinancialReport
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.GL.FinancialReport.Model;
    using CYDETOR.TelroNex.GL.FinancialReport.Util;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    [SingleInstanceThreadForm]
    public class FormGroupStatementCmd : XtraForm
    {
        private Bar bar1;
        private BarButtonItem barBtnSetCustomText;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending;
        private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
        private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
        private ComboBoxEdit comboBoxEditComparison;
        private System.ComponentModel.IContainer components;
        private DateEdit dateEdit1;
        private GroupControl groupBox1;
        private GroupControl groupBox2;
        private Label label1;
        private Label label2;
        private Label labelDepartment;
        private Label labelNumber;
        private Label labelProject;
        private LinkLabel linkLabelLoadCriteria;
        private LinkLabel linkLabelSaveCriteria;
        /// <summary>
        /// Held so Dispose can remove the same delegate from the module controller that InitForm
        /// registered it with; stays null if InitForm fails before registering.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Supplies the account tables that radioGroupReportType_EditValueChanged turns into the
        /// account tree.
        /// </summary>
        private AccountInquiry myInquiry;
        private FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private PanelControl mainPanel;
        private PanelControl panelButtons;
        private PanelHeader panelHeader1;
        private RadioGroup radioGroupReportType;
        /// <summary>
        /// Formats loaded for code "G"; the combo box items are added in the same order, so a combo
        /// SelectedIndex is also an index into this array.
        /// </summary>
        private ReportFormat[] myReportFormats;
        /// <summary>
        /// Group-statement options shared by every handler here; they are replaced wholesale when
        /// saved or loaded criteria are found.
        /// </summary>
        private GSReportOption myOption;
        /// <summary>
        /// Filled in by the project selector control; GenerateReport copies its Type, range or
        /// selected items into the ReportOption.
        /// </summary>
        private Filter myProjectFilter;
        private Filter myDepartmentFilter;
        private SimpleButton advancedOptionsButton;
        private SimpleButton closeButton;
        private SimpleButton exportButton;
        private SimpleButton previewButton;
        private SimpleButton printButton;
        private SimpleButton simpleButtonEditColumns;
        private SpinEdit spinEditNumber;
        private TextEdit textEditTitle1;
        private TextEdit textEditTitle2;
        private TreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private DBSetting myDBSetting;
        private LookUpEdit lookUpEditCurrencyCode;
        private TextEdit textEditCurrencyRate;
        private Label labelCurrency;
        private Label labelRate;

        /// <summary>
        /// The designer items for the radio group are cleared and replaced with two localized
        /// items, so that index 0 means balance sheet and index 1 means income and expenses, as
        /// GenerateReport and the tree loader both assume.
        /// </summary>
        public FormGroupStatementCmd(DBSetting dbSetting)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            // The DB setting is only stored after InitializeComponent, so nothing that runs during
            // component setup may use it; InitForm runs later, from the Load event.
            this.myDBSetting = dbSetting;
            this.myOption = new GSReportOption(this.myDBSetting);
            this.myInquiry = AccountInquiry.Create(this.myDBSetting);
            this.radioGroupReportType.Properties.Items.Clear();
            this.radioGroupReportType.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem("BS", Localizer.GetString((Enum)AccountOption.BalanceSheetAccounts, new object[0])), new RadioGroupItem("PL", Localizer.GetString((Enum)AccountOption.IncomeAndExpensesAccounts, new object[0])) });
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Account_Details_Report.htm");
            // Records in the activity log that the current login user opened this window.
            Activity.Log(dbSetting, "", 0L, 0L, Localizer.GetString((Enum)FinancialReportStringId.OpenedAccountDetailsWindow, new object[] { UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID }), "");
        }

        /// <summary>
        /// Runs once from the Load event; any DataAccessException shows the message and closes the
        /// form. Several steps depend on their order, because each selection change fires a handler
        /// that resets other controls.
        /// </summary>
        private void InitForm()
        {
            int num;
            BaseReportOption option;
            try
            {
                this.myReportFormats = ReportFactory.GetReportFormat(this.myDBSetting, "G");
                for (num = 0; num < this.myReportFormats.Length; num++)
                {
                    this.comboBoxEditComparison.Properties.Items.Add(this.myReportFormats[num].Description);
                }
                // Selecting an index fires comboBoxEditComparison_EditValueChanged, which sets the
                // period label and visibility and resets the spin value to 1.
                this.comboBoxEditComparison.SelectedIndex = 0;
                this.dateEdit1.EditValue = DateTime.Today;
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrencyCode.Properties, this.myDBSetting);
                // Set before SetModuleFeature below, which calls EditValue.ToString() on this
                // editor. This assignment also fires lookUpEditCurrencyCode_EditValueChanged,
                // which fetches a rate and shows the rate fields only for a non-local currency.
                this.lookUpEditCurrencyCode.EditValue = GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode;
                this.myProjectFilter = new Filter("", "", "", FilterControlType.Projects);
                this.ucProjectSelector1.Initialize(this.myDBSetting, this.myProjectFilter);
                this.myDepartmentFilter = new Filter("", "", "", FilterControlType.Departments);
                this.ucDepartmentSelector1.Initialize(this.myDBSetting, this.myDepartmentFilter);
                // Builds the account tree for the report type selected at load, because no change
                // event has been raised yet.
                this.radioGroupReportType_EditValueChanged(null, null);
                FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
                util.SetupRepositoryItem(this.dateEdit1.Properties, "Date2");
                util.SetupRepositoryItem(this.textEditCurrencyRate.Properties, "CurrencyRate");
                // Applies the current module state once now; the listener added next reapplies it
                // whenever the controller reports a change.
                this.SetModuleFeature(ModuleControl.GetOrCreate(this.myDBSetting).ModuleController);
                this.myModuleDelegate = new ModuleControllerListenerDelegate(this.SetModuleFeatureInvoke);
                ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
                // Loads the saved default criteria under the same "__$GS" key that
                // FormAdvancedOptions receives. Any result that is not a GSReportOption, null
                // included, leaves the option built in the constructor in place.
                option = FRDBUtil.Create(this.myDBSetting).GetCriteria("__$GS", "Default");
                if (option is GSReportOption)
                {
                    this.myOption = (GSReportOption) option;
                    // A zero indent or zero row height counts as unset and is replaced by a fixed
                    // default.
                    if (this.myOption.AccountIndent == 0)
                    {
                        this.myOption.AccountIndent = 4;
                    }
                    if (this.myOption.RowHeight == 0)
                    {
                        this.myOption.RowHeight = 0x26;
                    }
                    // Must follow SetModuleFeature, which refills the combo and resets it to index
                    // 0. If no format code matches, the first format stays selected.
                    for (num = 0; num < this.myReportFormats.Length; num++)
                    {
                        if (this.myOption.ReportFormat == this.myReportFormats[num].Code)
                        {
                            this.comboBoxEditComparison.SelectedIndex = num;
                            break;
                        }
                    }
                    this.checkEditShowZero.Checked = this.myOption.ShowZeroBalance;
                    this.checkEdit2ndDesc.Checked = this.myOption.Use2ndDescription;
                    // Periods is restored after the format is selected, because the selection
                    // handler sets the spin editor back to 1.
                    this.spinEditNumber.Text = this.myOption.Periods.ToString();
                    this.checkEditShowParentAccAmount.Checked = this.myOption.ShowAmountInParentAcc;
                    this.checkEditAscending.Checked = this.myOption.Ascending;
                    // The saved titles are restored only when this registry value reads "True";
                    // otherwise Title2 keeps the text set by the tree focus handler.
                    if (DBRegistry.Create(this.myDBSetting).GetValue(0x3da75, "False").ToString() == "True")
                    {
                        this.textEditTitle1.Text = this.myOption.Title1;
                        this.textEditTitle2.Text = this.myOption.Title2;
                    }
                }
            }
            catch (DataAccessException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
                base.Close();
            }
        }

        /// <summary>
        /// The module controller invokes its listeners through this method, and Control.Invoke runs
        /// SetModuleFeature on the thread that owns the form's handle.
        /// </summary>
        private void SetModuleFeatureInvoke(ModuleController controller)
        {
            base.Invoke(new ModuleControllerListenerDelegate(this.SetModuleFeature), new object[] { controller });
        }

        /// <summary>
        /// Shows the currency controls only when multi-currency is enabled. Even then, the rate
        /// field and label stay hidden while the local currency is selected. Project and department
        /// selectors follow their own module flags. The format list is reloaded and reset to the
        /// first entry, which fires the combo handler again.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            bool multiCurrencyEnabled = controller.MultiCurrency.Enable;
            this.labelRate.Visible = multiCurrencyEnabled;
            this.textEditCurrencyRate.Visible = multiCurrencyEnabled;
            this.labelCurrency.Visible = multiCurrencyEnabled;
            this.lookUpEditCurrencyCode.Visible = multiCurrencyEnabled;
            if (this.lookUpEditCurrencyCode.EditValue.ToString() == GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode)
            {
                this.textEditCurrencyRate.Visible = this.labelRate.Visible = false;
            }
            this.ucProjectSelector1.Visible = this.labelProject.Visible = controller.Project.Enable;
            this.ucDepartmentSelector1.Visible = this.labelDepartment.Visible = controller.Department.Enable;
            this.myReportFormats = ReportFactory.GetReportFormat(this.myDBSetting, "G");
            this.comboBoxEditComparison.Properties.Items.Clear();
            for (int i = 0; i < this.myReportFormats.Length; i++)
            {
                this.comboBoxEditComparison.Properties.Items.Add(this.myReportFormats[i].Description);
            }
            this.comboBoxEditComparison.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the controls into myOption (options specific to this report) and into a new
        /// ReportOption (currency, date and dimension filters), then has the factory and builder
        /// turn both into a ReportModel.
        /// </summary>
        private ReportModel GenerateReport()
        {
            this.myOption.Title1 = this.textEditTitle1.Text;
            this.myOption.Title2 = this.textEditTitle2.Text;
            this.myOption.ShowZeroBalance = this.checkEditShowZero.Checked;
            this.myOption.Use2ndDescription = this.checkEdit2ndDesc.Checked;
            // Radio index 0 is the balance sheet item added in the constructor; any other index,
            // including -1, gives false.
            this.myOption.BS = this.radioGroupReportType.SelectedIndex == 0;
            // The spin editor is limited to 1..100 in the designer, so the text normally parses to
            // a value in that range.
            this.myOption.Periods = int.Parse(this.spinEditNumber.Text);
            this.myOption.Ascending = this.checkEditAscending.Checked;
            this.myOption.ReportFormat = this.myReportFormats[this.comboBoxEditComparison.SelectedIndex].Code;
            // The root "All Accounts" node means no account filter, so AccNo becomes empty. Any
            // other node supplies its column 1 value. For example, selecting node "1000  Cash"
            // gives AccNo "1000".
            if (this.treeList1.Selection[0] != this.treeList1.Nodes[0])
            {
                this.myOption.AccNo = this.treeList1.Selection[0].GetValue(1).ToString();
            }
            else
            {
                this.myOption.AccNo = "";
            }
            this.myOption.ShowAmountInParentAcc = this.checkEditShowParentAccAmount.Checked;
            ReportOption option = new ReportOption(this.myDBSetting);
            option.CurrencyCode = this.lookUpEditCurrencyCode.Text;
            option.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(this.textEditCurrencyRate.Text);
            option.Date = this.dateEdit1.DateTime;
            // A filter that is neither Range nor Selected leaves the dimension on the ReportOption
            // untouched.
            if (this.myProjectFilter.Type == FilterType.Range)
            {
                option.Project.Type = DimensionType.Range;
                option.Project.From = this.myProjectFilter.From;
                option.Project.To = this.myProjectFilter.To;
            }
            else if (this.myProjectFilter.Type == FilterType.Selected)
            {
                option.Project.Type = DimensionType.Selected;
                for (int i = 0; i < this.myProjectFilter.Count; i++)
                {
                    option.Project.Add(this.myProjectFilter[i]);
                }
            }
            if (this.myDepartmentFilter.Type == FilterType.Range)
            {
                option.Department.Type = DimensionType.Range;
                option.Department.From = this.myDepartmentFilter.From;
                option.Department.To = this.myDepartmentFilter.To;
            }
            else if (this.myDepartmentFilter.Type == FilterType.Selected)
            {
                option.Department.Type = DimensionType.Selected;
                for (int j = 0; j < this.myDepartmentFilter.Count; j++)
                {
                    option.Department.Add(this.myDepartmentFilter[j]);
                }
            }
            ReportFactory factory = new ReportFactory(this.myDBSetting);
            return new ReportBuilder(this.myDBSetting).GenerateReport(factory.CreateGroupStatementReport(this.myOption, option), option);
        }

        /// <summary>
        /// Escape closes the window even while a child control has focus, because the designer sets
        /// KeyPreview to true.
        /// </summary>
        private void FormGroupStatementCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void FormGroupStatementCmd_Load(object sender, EventArgs e)
        {
            this.InitForm();
        }

        /// <summary>
        /// Chooses the period unit shown next to the spin editor from the format code. For example,
        /// "YQQ" shows the number-of-quarters label and sets the spin value to 1. "Custom" hides
        /// the period controls and shows Edit Columns. Unlisted codes hide both.
        /// </summary>
        private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e)
        {
            ReportFormat format = this.myReportFormats[this.comboBoxEditComparison.SelectedIndex];
            string code = format.Code;
            // These four codes all count periods in months.
            if ((((code == "MM") || (code == "YMM")) || (code == "BB")) || (code == "YBBB"))
            {
                this.labelNumber.Text = Localizer.GetString((Enum)FinancialReportStringId.NumberOfMonths, new object[0]);
                this.spinEditNumber.EditValue = 1;
                this.spinEditNumber.Visible = this.checkEditAscending.Visible = this.labelNumber.Visible = true;
                this.simpleButtonEditColumns.Visible = false;
            }
            else if (code == "YY")
            {
                this.labelNumber.Text = Localizer.GetString((Enum)FinancialReportStringId.NumberOfYears, new object[0]);
                this.spinEditNumber.EditValue = 1;
                this.spinEditNumber.Visible = this.checkEditAscending.Visible = this.labelNumber.Visible = true;
                this.simpleButtonEditColumns.Visible = false;
            }
            else if ((code == "QQ") || (code == "YQQ"))
            {
                this.labelNumber.Text = Localizer.GetString((Enum)FinancialReportStringId.NumberOfQuarters, new object[0]);
                this.spinEditNumber.EditValue = 1;
                this.spinEditNumber.Visible = this.checkEditAscending.Visible = this.labelNumber.Visible = true;
                this.simpleButtonEditColumns.Visible = false;
            }
            else if (code == "Custom")
            {
                this.spinEditNumber.Visible = this.checkEditAscending.Visible = this.labelNumber.Visible = false;
                this.simpleButtonEditColumns.Visible = true;
            }
            else
            {
                this.spinEditNumber.Visible = this.checkEditAscending.Visible = this.labelNumber.Visible = false;
                this.simpleButtonEditColumns.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the whole account tree from the balance sheet or the income and expenses
        /// accounts. Column 0 holds "AccNo  Description" for display, column 1 the AccNo read by
        /// GenerateReport, and column 2 the description read by the focus handler.
        /// </summary>
        private void radioGroupReportType_EditValueChanged(object sender, EventArgs e)
        {
            DataTable table = null;
            if (this.radioGroupReportType.SelectedIndex == 0)
            {
                table = this.myInquiry.GetBalanceSheetAccountsForGroupStatement();
            }
            else if (this.radioGroupReportType.SelectedIndex == 1)
            {
                table = this.myInquiry.GetProfitLossAccounts();
            }
            // BeginUnboundLoad and EndUnboundLoad bracket the appends so the tree is updated once
            // after all nodes are added.
            this.treeList1.ClearNodes();
            this.treeList1.BeginUnboundLoad();
            // The root node stores an empty AccNo, which GenerateReport never reads because it
            // checks for the root node first.
            this.treeList1.AppendNode(new object[] { "All Accounts", "", "All Accounts" }, -1);
            // Top-level accounts are rows whose ParentAccNo is null or empty, sorted by AccNo;
            // each one is appended with parent id 0 and its descendants are added by AppendChilds.
            foreach (DataRow row in table.Select("ParentAccNo IS NULL OR ParentAccNo=''", "AccNo"))
            {
                string str = row["AccNo"].ToString() + "  " + row["Description"].ToString();
                TreeListNode node = this.treeList1.AppendNode(new object[] { str, row["AccNo"].ToString(), row["Description"].ToString() }, 0);
                this.AppendChilds(table, row["AccNo"].ToString(), node);
            }
            this.treeList1.EndUnboundLoad();
            this.treeList1.Nodes[0].ExpandAll();
            // Raises the focus logic for the root by hand so Title2 resets to the all-accounts
            // text after every rebuild.
            this.treeList1_AfterFocusNode(null, new NodeEventArgs(this.treeList1.Nodes[0]));
        }

        /// <summary>
        /// Depth-first recursion: it appends each row whose ParentAccNo equals parentAccNo, in
        /// AccNo order, then does the same for that row's own children.
        /// </summary>
        private void AppendChilds(DataTable table, string parentAccNo, TreeListNode parentNode)
        {
            // Single quotes are doubled for the DataTable.Select filter syntax. For example,
            // parent "A'1" becomes the filter ParentAccNo='A''1'.
            foreach (DataRow row in table.Select("ParentAccNo='" + parentAccNo.Replace("'", "''") + "'", "AccNo"))
            {
                string str = row["AccNo"].ToString() + "  " + row["Description"].ToString();
                TreeListNode node = this.treeList1.AppendNode(new object[] { str, row["AccNo"].ToString(), row["Description"].ToString() }, parentNode);
                this.AppendChilds(table, row["AccNo"].ToString(), node);
            }
        }

        /// <summary>
        /// Sets the second title from the focused node: the root gives the all-accounts text, and
        /// any other node gives a localized text formatted with its description from column 2.
        /// </summary>
        private void treeList1_AfterFocusNode(object sender, NodeEventArgs e)
        {
            if (this.treeList1.Nodes[0] == e.Node)
            {
                this.textEditTitle2.Text = Localizer.GetString((Enum)FinancialReportStringId.DetailsOfAllAccounts, new object[0]);
            }
            else
            {
                this.textEditTitle2.Text = Localizer.GetString((Enum)FinancialReportStringId.DetailsOfOthers, new object[] { e.Node.GetValue(2).ToString() });
            }
        }

        /// <summary>
        /// Opens the saved-criteria dialog for code "G". Only a GSReportOption result replaces
        /// myOption and refreshes the controls; other option types are ignored. The using block
        /// disposes the dialog.
        /// </summary>
        private void linkLabelLoadCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormLoadCriteria criteria = new FormLoadCriteria("G", this.myDBSetting))
            {
                if (criteria.ShowDialog() == DialogResult.OK)
                {
                    GSReportOption option = criteria.Option as GSReportOption;
                    if (option != null)
                    {
                        this.myOption = option;
                        // The format is selected before Periods is written, because the selection
                        // handler resets the spin value to 1.
                        for (int i = 0; i < this.myReportFormats.Length; i++)
                        {
                            if (this.myOption.ReportFormat == this.myReportFormats[i].Code)
                            {
                                this.comboBoxEditComparison.SelectedIndex = i;
                                break;
                            }
                        }
                        this.textEditTitle1.Text = this.myOption.Title1;
                        this.textEditTitle2.Text = this.myOption.Title2;
                        this.checkEditShowZero.Checked = this.myOption.ShowZeroBalance;
                        this.checkEdit2ndDesc.Checked = this.myOption.Use2ndDescription;
                        this.spinEditNumber.Text = this.myOption.Periods.ToString();
                        this.checkEditShowParentAccAmount.Checked = this.myOption.ShowAmountInParentAcc;
                        this.checkEditAscending.Checked = this.myOption.Ascending;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the same options that GenerateReport copies, except the report type and the
        /// selected account, into myOption and passes it to the save dialog. Currency, date and
        /// dimension filters sit on ReportOption and are not part of this save.
        /// </summary>
        private void linkLabelSaveCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.myOption.Title1 = this.textEditTitle1.Text;
            this.myOption.Title2 = this.textEditTitle2.Text;
            this.myOption.ShowZeroBalance = this.checkEditShowZero.Checked;
            this.myOption.Use2ndDescription = this.checkEdit2ndDesc.Checked;
            this.myOption.Periods = int.Parse(this.spinEditNumber.Text);
            this.myOption.ReportFormat = this.myReportFormats[this.comboBoxEditComparison.SelectedIndex].Code;
            this.myOption.Ascending = this.checkEditAscending.Checked;
            this.myOption.ShowAmountInParentAcc = this.checkEditShowParentAccAmount.Checked;
            new FormSaveCriteria("G", this.myOption, this.myDBSetting).ShowDialog();
        }

        /// <summary>
        /// Requires the view right. The report info carries the print and export right ids on to
        /// the preview window.
        /// </summary>
        private void previewButton_Click(object sender, EventArgs e)
        {
            if (UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible(AccessRightStringId.FinancialDepartmentStmt_AccountDetails_View.ToString(), this))
            {
                try
                {
                    string str = Localizer.GetString((Enum)FinancialReportStringId.AccountDetails, new object[0]);
                    ReportInfo reportInfo = new ReportInfo(str, AccessRightStringId.FinancialDepartmentStmt_AccountDetails_Print.ToString(), AccessRightStringId.FinancialDepartmentStmt_AccountDetails_Export.ToString(), "");
                    XtraReport report = new XtraReportUtil(this.myDBSetting).BuildReport(this.myDBSetting, this.GenerateReport());
                    ReportTool.PrintFix fix = new ReportTool.PrintFix(report, str, this.myDBSetting, null, "", reportInfo, false);
                    string assemblyQualifiedName;
                    // The preview window is created by type name through ThreadForm, so the Type
                    // array and the argument array must stay in the same order and match one of
                    // that form's constructors.
                    if (ReportTool.UseRibbonPreviewForm)
                    {
                        assemblyQualifiedName = typeof(FormRibbonPreview).AssemblyQualifiedName;
                    }
                    else
                    {
                        assemblyQualifiedName = typeof(FormPreview).AssemblyQualifiedName;
                    }
                    new ThreadForm(assemblyQualifiedName, new Type[] { typeof(DBSetting), typeof(XtraReport), typeof(string), typeof(ReportInfo), typeof(BasicReportOption), typeof(ReportTool.PrintFix) }, new object[] { this.myDBSetting, report, str, reportInfo, new BasicReportOption(), fix }).Show();
                }
                catch (DataAccessException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
                catch (DateOutOfRangeException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)FinancialReportStringId.ErrorMsg_DateOutOfRange, new object[0]));
                }
            }
        }

        /// <summary>
        /// Requires the print right, builds the same report as preview, and opens the print dialog
        /// directly.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            if (UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible(AccessRightStringId.FinancialDepartmentStmt_AccountDetails_Print.ToString(), this))
            {
                try
                {
                    string str = Localizer.GetString((Enum)FinancialReportStringId.AccountDetails, new object[0]);
                    ReportInfo reportInfo = new ReportInfo(str, AccessRightStringId.FinancialDepartmentStmt_AccountDetails_Print.ToString(), AccessRightStringId.FinancialDepartmentStmt_AccountDetails_Export.ToString(), "");
                    XtraReport report = new XtraReportUtil(this.myDBSetting).BuildReport(this.myDBSetting, this.GenerateReport());
                    ReportTool.PrintFix fix = new ReportTool.PrintFix(report, str, this.myDBSetting, null, "", reportInfo, true);
                    report.PrintDialog();
                }
                catch (DataAccessException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
                catch (DateOutOfRangeException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)FinancialReportStringId.ErrorMsg_DateOutOfRange, new object[0]));
                }
            }
        }

        /// <summary>
        /// Requires the export right. The report is generated only after the user confirms a file
        /// name, and the finally block disposes the dialog on every path, including errors.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            if (UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible(AccessRightStringId.FinancialDepartmentStmt_AccountDetails_Export.ToString(), this))
            {
                FileDialog dialog = new SaveFileDialog();
                try
                {
                    dialog.Title = Localizer.GetString((Enum)FinancialReportStringId.ExportToExcel, new object[0]);
                    dialog.AddExtension = true;
                    dialog.DefaultExt = "xml";
                    dialog.Filter = "Excel File (*.xml)|*.xml";
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        ReportModel reportModel = this.GenerateReport();
                        ExcelExportUtil.WriteExcelFile(dialog.FileName, reportModel, "Report");
                    }
                }
                catch (IOException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
                catch (DataAccessException exception2)
                {
                    AppMessage.ShowErrorMessage(this, exception2.Message);
                }
                catch (DateOutOfRangeException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)FinancialReportStringId.ErrorMsg_DateOutOfRange, new object[0]));
                }
                finally
                {
                    dialog.Dispose();
                }
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Passes the shared myOption together with the same "__$GS" key that InitForm loads
        /// defaults from.
        /// </summary>
        private void advancedOptionsButton_Click(object sender, EventArgs e)
        {
            new FormAdvancedOptions(this.myOption, "__$GS", this.myDBSetting).ShowDialog(this);
        }

        /// <summary>
        /// Passes the shared myOption; this button is visible only while the "Custom" format is
        /// selected.
        /// </summary>
        private void simpleButtonEditColumns_Click(object sender, EventArgs e)
        {
            new FormEditColumns(this.myOption, this.myDBSetting).ShowDialog(this);
        }

        /// <summary>
        /// Reloads the currency lookup's data every time the window is activated; a data access
        /// error is shown without closing the form.
        /// </summary>
        private void FormGroupStatementCmd_Activated(object sender, EventArgs e)
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrencyCode.Properties);
            }
            catch (DataAccessException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// Convert.ToString turns a null EditValue into an empty string, so clearing the editor
        /// changes nothing. Otherwise the rate controls are shown only for a non-local currency.
        /// For example, with a local currency "USD", choosing "EUR" shows the rate. The rate itself
        /// is the bank buy rate for today, not for the report date.
        /// </summary>
        private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            string editCurrencyCode = System.Convert.ToString(this.lookUpEditCurrencyCode.EditValue);
            if (editCurrencyCode.Length != 0)
            {
                this.textEditCurrencyRate.Visible = this.labelRate.Visible = editCurrencyCode != GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode;
                try
                {
                    Currency currency = Currency.Create(this.myDBSetting);
                    this.textEditCurrencyRate.EditValue = currency.GetBankBuyRate(editCurrencyCode, DateTime.Today);
                }
                catch (DataAccessException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
            }
        }

        /// <summary>
        /// Removes the module listener before the components are disposed, so the module controller
        /// no longer holds a delegate to this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the window. It wires the handlers used above: the combo, radio
        /// group, tree focus, currency lookup, buttons, links, and the form's Activated, Load and
        /// KeyDown events. KeyPreview is turned on here, and the spin editor is limited to whole
        /// numbers from 1 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormGroupStatementCmd));
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barBtnSetCustomText = new BarButtonItem();
            this.label1 = new Label();
            this.dateEdit1 = new DateEdit();
            this.textEditTitle1 = new TextEdit();
            this.textEditTitle2 = new TextEdit();
            this.label2 = new Label();
            this.labelDepartment = new Label();
            this.labelProject = new Label();
            this.ucDepartmentSelector1 = new FilterUI.UCAllDepartmentsSelector();
            this.ucProjectSelector1 = new FilterUI.UCAllProjectsSelector();
            this.groupBox1 = new GroupControl();
            this.checkEditShowParentAccAmount = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new GroupControl();
            this.simpleButtonEditColumns = new SimpleButton();
            this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditComparison = new ComboBoxEdit();
            this.labelNumber = new Label();
            this.spinEditNumber = new SpinEdit();
            this.radioGroupReportType = new RadioGroup();
            this.panelButtons = new PanelControl();
            this.printButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.previewButton = new SimpleButton();
            this.exportButton = new SimpleButton();
            this.treeList1 = new TreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.mainPanel = new PanelControl();
            this.linkLabelLoadCriteria = new LinkLabel();
            this.linkLabelSaveCriteria = new LinkLabel();
            this.advancedOptionsButton = new SimpleButton();
            this.panelHeader1 = new PanelHeader();
            this.lookUpEditCurrencyCode = new LookUpEdit();
            this.textEditCurrencyRate = new TextEdit();
            this.labelCurrency = new Label();
            this.labelRate = new Label();
            ((ISupportInitialize) this.barManager1).BeginInit();
            ((ISupportInitialize) this.dateEdit1.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize) this.dateEdit1.Properties).BeginInit();
            ((ISupportInitialize) this.textEditTitle1.Properties).BeginInit();
            ((ISupportInitialize) this.textEditTitle2.Properties).BeginInit();
            ((ISupportInitialize) this.groupBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.checkEditShowParentAccAmount.Properties).BeginInit();
            ((ISupportInitialize) this.checkEditShowZero.Properties).BeginInit();
            ((ISupportInitialize) this.checkEdit2ndDesc.Properties).BeginInit();
            ((ISupportInitialize) this.groupBox2).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.checkEditAscending.Properties).BeginInit();
            ((ISupportInitialize) this.comboBoxEditComparison.Properties).BeginInit();
            ((ISupportInitialize) this.spinEditNumber.Properties).BeginInit();
            ((ISupportInitialize) this.radioGroupReportType.Properties).BeginInit();
            ((ISupportInitialize) this.panelButtons).BeginInit();
            this.panelButtons.SuspendLayout();
            ((ISupportInitialize) this.treeList1).BeginInit();
            ((ISupportInitialize) this.mainPanel).BeginInit();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize) this.lookUpEditCurrencyCode.Properties).BeginInit();
            ((ISupportInitialize) this.textEditCurrencyRate.Properties).BeginInit();
            base.SuspendLayout();
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.barBtnSetCustomText });
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 2;
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            manager.ApplyResources(this.bar1, "bar1");
            this.barDockControlTop.CausesValidation = false;
            manager.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlBottom.CausesValidation = false;
            manager.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlLeft.CausesValidation = false;
            manager.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlRight.CausesValidation = false;
            manager.ApplyResources(this.barDockControlRight, "barDockControlRight");
            manager.ApplyResources(this.barBtnSetCustomText, "barBtnSetCustomText");
            this.barBtnSetCustomText.Id = 1;
            this.barBtnSetCustomText.Name = "barBtnSetCustomText";
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.dateEdit1, "dateEdit1");
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) manager.GetObject("dateEdit1.Properties.Buttons")) });
            this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) manager.GetObject("dateEdit1.Properties.CalendarTimeProperties.Buttons")) });
            manager.ApplyResources(this.textEditTitle1, "textEditTitle1");
            this.textEditTitle1.Name = "textEditTitle1";
            manager.ApplyResources(this.textEditTitle2, "textEditTitle2");
            this.textEditTitle2.Name = "textEditTitle2";
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.labelDepartment, "labelDepartment");
            this.labelDepartment.Name = "labelDepartment";
            manager.ApplyResources(this.labelProject, "labelProject");
            this.labelProject.Name = "labelProject";
            manager.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            manager.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            this.groupBox1.Controls.Add(this.checkEditShowParentAccAmount);
            this.groupBox1.Controls.Add(this.checkEditShowZero);
            this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            manager.ApplyResources(this.checkEditShowParentAccAmount, "checkEditShowParentAccAmount");
            this.checkEditShowParentAccAmount.Name = "checkEditShowParentAccAmount";
            this.checkEditShowParentAccAmount.Properties.Caption = manager.GetString("checkEditShowParentAccAmount.Properties.Caption");
            manager.ApplyResources(this.checkEditShowZero, "checkEditShowZero");
            this.checkEditShowZero.Name = "checkEditShowZero";
            this.checkEditShowZero.Properties.Caption = manager.GetString("checkEditShowZero.Properties.Caption");
            manager.ApplyResources(this.checkEdit2ndDesc, "checkEdit2ndDesc");
            this.checkEdit2ndDesc.Name = "checkEdit2ndDesc";
            this.checkEdit2ndDesc.Properties.Caption = manager.GetString("checkEdit2ndDesc.Properties.Caption");
            this.groupBox2.Controls.Add(this.simpleButtonEditColumns);
            this.groupBox2.Controls.Add(this.checkEditAscending);
            this.groupBox2.Controls.Add(this.comboBoxEditComparison);
            this.groupBox2.Controls.Add(this.labelNumber);
            this.groupBox2.Controls.Add(this.spinEditNumber);
            this.groupBox2.Controls.Add(this.radioGroupReportType);
            manager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            manager.ApplyResources(this.simpleButtonEditColumns, "simpleButtonEditColumns");
            this.simpleButtonEditColumns.Name = "simpleButtonEditColumns";
            this.simpleButtonEditColumns.Click += new EventHandler(this.simpleButtonEditColumns_Click);
            manager.ApplyResources(this.checkEditAscending, "checkEditAscending");
            this.checkEditAscending.Name = "checkEditAscending";
            this.checkEditAscending.Properties.Caption = manager.GetString("checkEditAscending.Properties.Caption");
            manager.ApplyResources(this.comboBoxEditComparison, "comboBoxEditComparison");
            this.comboBoxEditComparison.Name = "comboBoxEditComparison";
            this.comboBoxEditComparison.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) manager.GetObject("comboBoxEditComparison.Properties.Buttons")) });
            this.comboBoxEditComparison.Properties.DropDownRows = 10;
            this.comboBoxEditComparison.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEditComparison.EditValueChanged += new EventHandler(this.comboBoxEditComparison_EditValueChanged);
            manager.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            manager.ApplyResources(this.spinEditNumber, "spinEditNumber");
            this.spinEditNumber.Name = "spinEditNumber";
            this.spinEditNumber.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinEditNumber.Properties.IsFloatValue = false;
            this.spinEditNumber.Properties.Mask.EditMask = manager.GetString("spinEditNumber.Properties.Mask.EditMask");
            this.spinEditNumber.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinEditNumber.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            manager.ApplyResources(this.radioGroupReportType, "radioGroupReportType");
            this.radioGroupReportType.Name = "radioGroupReportType";
            this.radioGroupReportType.Properties.Appearance.BackColor = (Color) manager.GetObject("radioGroupReportType.Properties.Appearance.BackColor");
            this.radioGroupReportType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupReportType.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem(manager.GetString("radioGroupReportType.Properties.Items"), manager.GetString("radioGroupReportType.Properties.Items1")), new RadioGroupItem(manager.GetString("radioGroupReportType.Properties.Items2"), manager.GetString("radioGroupReportType.Properties.Items3")) });
            this.radioGroupReportType.EditValueChanged += new EventHandler(this.radioGroupReportType_EditValueChanged);
            manager.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BorderStyle = BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton);
            this.panelButtons.Controls.Add(this.closeButton);
            this.panelButtons.Controls.Add(this.previewButton);
            this.panelButtons.Controls.Add(this.exportButton);
            this.panelButtons.Name = "panelButtons";
            manager.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Click += new EventHandler(this.printButton_Click);
            this.closeButton.DialogResult = DialogResult.Cancel;
            manager.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            manager.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.Click += new EventHandler(this.previewButton_Click);
            manager.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.Name = "exportButton";
            this.exportButton.Click += new EventHandler(this.exportButton_Click);
            manager.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3 });
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsSelection.InvertSelection = true;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.AfterFocusNode += new NodeEventHandler(this.treeList1_AfterFocusNode);
            manager.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            manager.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            manager.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "treeListColumn3";
            this.treeListColumn3.Name = "treeListColumn3";
            this.mainPanel.BorderStyle = BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
            this.mainPanel.Controls.Add(this.textEditCurrencyRate);
            this.mainPanel.Controls.Add(this.labelCurrency);
            this.mainPanel.Controls.Add(this.labelRate);
            this.mainPanel.Controls.Add(this.linkLabelLoadCriteria);
            this.mainPanel.Controls.Add(this.linkLabelSaveCriteria);
            this.mainPanel.Controls.Add(this.advancedOptionsButton);
            this.mainPanel.Controls.Add(this.treeList1);
            this.mainPanel.Controls.Add(this.groupBox2);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.ucProjectSelector1);
            this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
            this.mainPanel.Controls.Add(this.labelProject);
            this.mainPanel.Controls.Add(this.labelDepartment);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.textEditTitle2);
            this.mainPanel.Controls.Add(this.textEditTitle1);
            this.mainPanel.Controls.Add(this.dateEdit1);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.panelButtons);
            manager.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            manager.ApplyResources(this.linkLabelLoadCriteria, "linkLabelLoadCriteria");
            this.linkLabelLoadCriteria.Name = "linkLabelLoadCriteria";
            this.linkLabelLoadCriteria.TabStop = true;
            this.linkLabelLoadCriteria.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelLoadCriteria_LinkClicked);
            manager.ApplyResources(this.linkLabelSaveCriteria, "linkLabelSaveCriteria");
            this.linkLabelSaveCriteria.Name = "linkLabelSaveCriteria";
            this.linkLabelSaveCriteria.TabStop = true;
            this.linkLabelSaveCriteria.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSaveCriteria_LinkClicked);
            manager.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
            this.advancedOptionsButton.Name = "advancedOptionsButton";
            this.advancedOptionsButton.Click += new EventHandler(this.advancedOptionsButton_Click);
            manager.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Account_Details_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            manager.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) manager.GetObject("lookUpEditCurrencyCode.Properties.Buttons")) });
            this.lookUpEditCurrencyCode.Properties.NullText = manager.GetString("lookUpEditCurrencyCode.Properties.NullText");
            this.lookUpEditCurrencyCode.EditValueChanged += new EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
            manager.ApplyResources(this.textEditCurrencyRate, "textEditCurrencyRate");
            this.textEditCurrencyRate.Name = "textEditCurrencyRate";
            manager.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.Name = "labelCurrency";
            manager.ApplyResources(this.labelRate, "labelRate");
            this.labelRate.Name = "labelRate";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.mainPanel);
            base.Controls.Add(this.panelHeader1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.KeyPreview = true;
            base.Name = "FormGroupStatementCmd";
            base.SizeGripStyle = SizeGripStyle.Hide;
            this.Activated += new EventHandler(this.FormGroupStatementCmd_Activated);
            base.Load += new EventHandler(this.FormGroupStatementCmd_Load);
            base.KeyDown += new KeyEventHandler(this.FormGroupStatementCmd_KeyDown);
            ((ISupportInitialize) this.barManager1).EndInit();
            ((ISupportInitialize) this.dateEdit1.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize) this.dateEdit1.Properties).EndInit();
            ((ISupportInitialize) this.textEditTitle1.Properties).EndInit();
            ((ISupportInitialize) this.textEditTitle2.Properties).EndInit();
            ((ISupportInitialize) this.groupBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.checkEditShowParentAccAmount.Properties).EndInit();
            ((ISupportInitialize) this.checkEditShowZero.Properties).EndInit();
            ((ISupportInitialize) this.checkEdit2ndDesc.Properties).EndInit();
            ((ISupportInitialize) this.groupBox2).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.checkEditAscending.Properties).EndInit();
            ((ISupportInitialize) this.comboBoxEditComparison.Properties).EndInit();
            ((ISupportInitialize) this.spinEditNumber.Properties).EndInit();
            ((ISupportInitialize) this.radioGroupReportType.Properties).EndInit();
            ((ISupportInitialize) this.panelButtons).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((ISupportInitialize) this.treeList1).EndInit();
            ((ISupportInitialize) this.mainPanel).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((ISupportInitialize) this.lookUpEditCurrencyCode.Properties).EndInit();
            ((ISupportInitialize) this.textEditCurrencyRate.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
