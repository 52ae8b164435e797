/*
 * A form collects trial balance settings (report type, comparison format, period count, date,
 * currency and rate, project and department filters, display flags) and turns them into a report
 * model that is previewed, printed or exported to an Excel XML file. The constructor builds the
 * controls and the report-type choices, and the Load handler runs InitForm. InitForm restores the
 * saved default criteria, fills the comparison list, wires the currency lookup and the filter
 * selectors, and subscribes to module-controller changes. Each output button first checks an
 * access right and then calls GenerateReport, which copies the control values into the shared
 * myOption and a fresh ReportOption. The module listener added in InitForm is removed again in
 * Dispose.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.FilterUI;
using DevExpress.Utils;
using System.Drawing;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormTrialBalanceCmd : XtraForm
    {
        /// <summary>
        /// Options object shared by every report run from this form. It starts from the database
        /// defaults, may be replaced by the saved "__$TB" criteria in InitForm, and is overwritten
        /// field by field in GenerateReport on each run.
        /// </summary>
        private CYDETOR.TelroNex.GL.FinancialReport.Util.TBReportOption myOption;
        /// <summary>
        /// Parallel to the comparison combo's items: item i shows myReportFormats[i].Description,
        /// so the combo's SelectedIndex indexes straight into this array. Both must always be
        /// refilled together.
        /// </summary>
        private CYDETOR.TelroNex.GL.FinancialReport.Util.ReportFormat[] myReportFormats;

        /// <summary>
        /// Filled by the project selector control after Initialize; GenerateReport reads its Type
        /// to build the report's project dimension.
        /// </summary>
        private Filter myProjectFilter;
        private Filter myDepartmentFilter;

        /// <summary>
        /// Kept so that Dispose can remove the same delegate instance from the module controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiLevel;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAccNo;
        private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
        private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
        /// <summary>
        /// Bound to a project or department table only for the project and department comparison
        /// formats; GenerateReport takes the first column of each checked row.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditComparison;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.RadioGroup radioGroupReportType;
        private DevExpress.XtraEditors.SimpleButton advancedOptionsButton;
        private DevExpress.XtraEditors.SimpleButton checkAllButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton exportButton;
        private DevExpress.XtraEditors.SimpleButton previewButton;
        private DevExpress.XtraEditors.SimpleButton printButton;
        private DevExpress.XtraEditors.SimpleButton uncheckAllButton;
        private DevExpress.XtraEditors.SpinEdit spinEditAccountLevel;
        private DevExpress.XtraEditors.SpinEdit spinEditCreditorLevel;
        private DevExpress.XtraEditors.SpinEdit spinEditDebtorLevel;
        /// <summary>
        /// Number of periods, limited to 1..100 by the designer and reset to 1 whenever a
        /// period-based format is chosen.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEditNumber;
        private DevExpress.XtraEditors.TextEdit textEditCurrencyRate;
        private DevExpress.XtraEditors.TextEdit textEditTitle1;
        private DevExpress.XtraEditors.TextEdit textEditTitle2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelDepartment;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.Label labelRate;
        private DevExpress.XtraEditors.CheckEdit checkEditDoNotShowStockAccount;

        /// <summary>
        /// Only builds controls here; database-backed setup waits for the Load event, so a failure
        /// there can show a message and close the form.
        /// </summary>
        public FormTrialBalanceCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            // Must run before any control field is touched, because the designer code creates
            // them.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;            
            // Gives myOption a value even when no saved criteria exist or InitForm fails.
            myOption = new TBReportOption(myDBSetting);
            radioGroupReportType.Properties.Items.Clear();
            // The designer's items are replaced with localized ones. The order matters: index 0, 1
            // and 2 are mapped to All, Debtor and Creditor in GenerateReport and in the title
            // handler.
            radioGroupReportType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("All", Localizer.GetString((Enum)BalanceOption.OverAllTrialBalance)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("Debtor", Localizer.GetString((Enum)BalanceOption.DebtorsBalance)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("Creditor", Localizer.GetString((Enum)BalanceOption.CreditorsBalance))});
            radioGroupReportType.SelectedIndex = 0;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Trial_Balance_Report.htm");

            // Records in the activity stream that the current login user opened this window.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString((Enum)FinancialReportStringId.OpenedTrialBalanceWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        //Initialization
        private void InitForm()
        {
            // Runs once from the Load event. Any DataAccessException during setup shows the
            // message and closes the form, so the later steps, including the module subscription,
            // are then skipped.
            try
            {
                // The default subtitle comes from a fresh options object, so it is set even when
                // no saved criteria are found.
                TBReportOption globalOption = new TBReportOption(myDBSetting);
                textEditTitle2.Text = globalOption.Title2;

                // Loads the criteria saved under the same key that the advanced options dialog is
                // given; anything that is not a TBReportOption is ignored.
                BaseReportOption savedOption = FRDBUtil.Create(myDBSetting).GetCriteria("__$TB", "Default");
                if (savedOption is TBReportOption)
                {
                    myOption = (TBReportOption)savedOption;
                    // Zero in the saved criteria is treated as unset and replaced with a default:
                    // width 200, indent 4, row height 38.
                    if (myOption.AccNoColumnWidth == 0) { myOption.AccNoColumnWidth = 200; };
                    if (myOption.AccountIndent == 0) { myOption.AccountIndent = 4; };
                    if (myOption.RowHeight == 0) { myOption.RowHeight = 38; };

                    // The saved titles overwrite the text boxes only when this registry value
                    // reads exactly "True"; otherwise the default subtitle from above stays.
                    if (DBRegistry.Create(myDBSetting).GetValue(252533, "False").ToString() == "True")
                    {
                        textEditTitle1.Text = myOption.Title1;
                        textEditTitle2.Text = myOption.Title2;
                    }
                }

                myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "T");
                // Fills the combo in array order to keep the index correspondence with
                // myReportFormats.
                for (int i = 0; i < myReportFormats.Length; i++)
                {
                    comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
                }
                // Selecting the first format raises the combo's EditValueChanged, which sets up
                // the period count or project/department list for that format.
                comboBoxEditComparison.SelectedIndex = 0;

                dateEdit1.EditValue = DateTime.Today;

                //Currency Code
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
                // Starting on the local currency fires the currency handler, which hides the rate
                // row and loads today's rate.
                lookUpEditCurrencyCode.EditValue = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

                //Project
                myProjectFilter = new Filter("", "", "", FilterControlType.Project);
                // The selector keeps the filter object and writes the user's choice into it, which
                // GenerateReport reads later.
                ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);

                myDepartmentFilter = new Filter("", "", "", FilterControlType.Department);
                ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

                //Setup rounding
                FormControlUtil ctlUtil = new FormControlUtil(myDBSetting, false);
                // Applies the shared formatting setups named "Date2" and "CurrencyRate" to the
                // date and rate editors before InitControls processes the whole form.
                ctlUtil.SetupRepositoryItem(dateEdit1.Properties, "Date2");
                ctlUtil.SetupRepositoryItem(textEditCurrencyRate.Properties, "CurrencyRate");
                ctlUtil.InitControls(this);

                //Feature
                SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                // The controller may notify from another thread, so the listener goes through
                // SetModuleFeatureInvoke, while the first call above runs directly on the UI
                // thread.
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                Close();
            }
        }

        /// <summary>
        /// Marshals a module-controller notification onto the form's UI thread with Control.Invoke,
        /// blocking the caller until SetModuleFeature finishes.
        /// </summary>
        private void SetModuleFeatureInvoke(ModuleController controller)
        {
            this.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), controller);
        }

        /// <summary>
        /// Shows or hides the currency, project and department inputs according to the enabled
        /// modules, then reloads the comparison formats.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            labelCurrency.Visible = lookUpEditCurrencyCode.Visible = labelRate.Visible = textEditCurrencyRate.Visible = controller.MultiCurrency.Enable;
            // Even with multi-currency enabled, the rate row stays hidden while the selected
            // currency is the local one.
            if ((lookUpEditCurrencyCode.EditValue).ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
            {
                labelRate.Visible = textEditCurrencyRate.Visible = false;
            }
            
            labelProject.Visible = ucProjectSelector1.Visible = controller.Project.Enable;
            labelDepartment.Visible = ucDepartmentSelector1.Visible = controller.Department.Enable;
            
            // The list is rebuilt from the database and the selection reset to the first format,
            // so a module change discards the user's current format choice.
            myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "T");
            comboBoxEditComparison.Properties.Items.Clear();
            for (int i = 0; i < myReportFormats.Length; i++)
            {
                comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
            }
            comboBoxEditComparison.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the form's current state into myOption and a new ReportOption, then has
        /// ReportFactory build the trial balance and ReportBuilder turn it into the model used by
        /// preview, print and export.
        /// </summary>
        private ReportModel GenerateReport()
        {
            myOption.Title1 = textEditTitle1.Text;
            myOption.Title2 = textEditTitle2.Text;

            // With the second-description option checked, the subtitle typed by the user is
            // replaced by the custom "TB_TITLE" text, falling back to the localized title.
            if (checkEdit2ndDesc.Checked)
            {
                FRCustomText customText = new FRCustomText(myDBSetting);
                String TBTitle = customText.GetText2("TB_TITLE", Localizer.GetString((Enum)FinancialReportStringId.TB_TITLE));
                myOption.Title2 = TBTitle;
            }

            myOption.ShowAccNo = checkEditShowAccNo.Checked;
            myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            // Index 0 maps to All, 1 to Debtor, and any other index, including none selected, to
            // Creditor.
            myOption.ReportType = (radioGroupReportType.SelectedIndex == 0 ? TBReportType.All :
                (radioGroupReportType.SelectedIndex == 1 ? TBReportType.Debtor : TBReportType.Creditor));
            // The spin editors allow integers only, so their text is parsed as int. All four
            // counts are read even when their editors are hidden or disabled.
            myOption.Periods = int.Parse(spinEditNumber.Text);
            myOption.Ascending = checkEditAscending.Checked;
            // Cleared first because myOption is reused; otherwise selections from earlier runs
            // would pile up. The list is read whether or not it is currently shown.
            myOption.ProjOrDeptList.Clear();
            for (int i = 0; i < checkedListBox.ItemCount; i++)
            {
                if (checkedListBox.GetItemChecked(i))
                {
                    myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
                }
            }
            // Relies on the combo and myReportFormats having the same order.
            myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
            myOption.ShowMultiLevel = checkEditMultiLevel.Checked;
            myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
            myOption.DebtorLevel = int.Parse(spinEditDebtorLevel.Text);
            myOption.CreditorLevel = int.Parse(spinEditCreditorLevel.Text);
            myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;
            myOption.DoNotShowStockAccount = checkEditDoNotShowStockAccount.Checked;

            ReportOption reportOption = new ReportOption(myDBSetting);
            // Uses the lookup's display text, not its EditValue, as the currency code.
            reportOption.CurrencyCode = lookUpEditCurrencyCode.Text;
            // The rate is read even when its box is hidden for the local currency; it then holds
            // the rate loaded by the currency handler.
            reportOption.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(textEditCurrencyRate.Text);
            reportOption.Date = dateEdit1.DateTime;

            // Range filters copy only From and To, list filters copy each entry, and any other
            // filter type leaves the dimension as the new ReportOption made it.
            if (myProjectFilter.Type == FilterType.Range)
            {
                reportOption.Project.Type = DimensionType.Range;
                reportOption.Project.From = myProjectFilter.From;
                reportOption.Project.To = myProjectFilter.To;
            }
            else if (myProjectFilter.Type == FilterType.List)
            {
                reportOption.Project.Type = DimensionType.List;
                for (int i = 0; i < myProjectFilter.Count; i++)
                {
                    reportOption.Project.Add(myProjectFilter[i]);
                }
            }

            if (myDepartmentFilter.Type == FilterType.Range)
            {
                reportOption.Department.Type = DimensionType.Range;
                reportOption.Department.From = myDepartmentFilter.From;
                reportOption.Department.To = myDepartmentFilter.To;
            }
            else if (myDepartmentFilter.Type == FilterType.List)
            {
                reportOption.Department.Type = DimensionType.List;
                for (int i = 0; i < myDepartmentFilter.Count; i++)
                {
                    reportOption.Department.Add(myDepartmentFilter[i]);
                }
            }

            ReportFactory factory = new ReportFactory(myDBSetting);
            ReportBuilder builder = new ReportBuilder(myDBSetting);
            // The factory builds the trial balance data from both option objects, and the builder
            // produces the model from it.
            return builder.GenerateReport(factory.CreateTrialBalanceReport(myOption, reportOption), reportOption);
        }

        //UI Events
        private void FormTrialBalanceCmd_Activated(object sender, EventArgs e)
        {
            // Runs each time the window is activated, so currencies changed elsewhere appear in
            // the lookup.
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape closes the form whichever control has
        /// focus.
        /// </summary>
        private void FormTrialBalanceCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void FormTrialBalanceCmd_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        /// <summary>
        /// Shows the rate row only for a foreign currency and preloads the bank buy rate for today,
        /// not for the report date. An empty value returns early and leaves the row and rate as
        /// they were.
        /// </summary>
        private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            String currencyCode = System.Convert.ToString(lookUpEditCurrencyCode.EditValue);
            if (currencyCode.Length == 0) return;

            labelRate.Visible = textEditCurrencyRate.Visible = (currencyCode != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode);
            try
            {
                CYDETOR.TelroNex.Common.Currency currency = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
                textEditCurrencyRate.EditValue = currency.GetBankBuyRate(currencyCode, DateTime.Today);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        
        /// <summary>
        /// Adjusts the inputs below the comparison combo to suit the selected format code.
        /// </summary>
        private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxEditComparison.SelectedIndex;
            String code = myReportFormats[selectedIndex].Code;

            // The stock-account option is disabled for these three codes; its checked state is
            // kept and still read by GenerateReport.
            if (code == "YMM" || code == "MBF" || code == "M2Y2")
            {
                checkEditDoNotShowStockAccount.Enabled = false;
            }
            else
            {
                checkEditDoNotShowStockAccount.Enabled = true;
            }

            // Period-based formats show the period count with a caption for months, years or
            // quarters, reset it to 1, and hide the project/department list.
            if (code == "MM" || code == "YMM" || code == "BB" || code == "YBBB")
            {
                labelNumber.Text = Localizer.GetString((Enum)FinancialReportStringId.NumberOfMonths);
                spinEditNumber.EditValue = 1;
                checkEditAscending.Visible = labelNumber.Visible = spinEditNumber.Visible = true;
                checkedListBox.Visible = uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else if (code == "YY")
            {
                labelNumber.Text = Localizer.GetString((Enum)FinancialReportStringId.NumberOfYears);
                spinEditNumber.EditValue = 1;
                checkEditAscending.Visible = labelNumber.Visible = spinEditNumber.Visible = true;
                checkedListBox.Visible = uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else if (code == "QQ" || code == "YQQ")
            {
                labelNumber.Text = Localizer.GetString((Enum)FinancialReportStringId.NumberOfQuarters);
                spinEditNumber.EditValue = 1;
                checkEditAscending.Visible = labelNumber.Visible = spinEditNumber.Visible = true;
                checkedListBox.Visible = uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else
            {
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
                try
                {
                    // Project and department formats bind a freshly loaded table with an added
                    // boolean "Select" column, which the designer sets as the list's value member,
                    // so earlier ticks are lost on each switch.
                    if (code == "PY" || code == "PM")
                    {
                        DataTable dt = DataHelper.Create(myDBSetting).GetProjects();
                        dt.Columns.Add("Select", typeof(bool));
                        checkedListBox.DataSource = dt;
                        checkedListBox.Visible = true;
                        checkAllButton.Visible = uncheckAllButton.Visible = true;
                    }
                    else if (code == "DY" || code == "DM")
                    {
                        DataTable dt = DataHelper.Create(myDBSetting).GetDepartments();
                        dt.Columns.Add("Select", typeof(bool));
                        checkedListBox.DataSource = dt;
                        checkedListBox.Visible = true;
                        checkAllButton.Visible = uncheckAllButton.Visible = true;
                    }
                    else
                    {
                        checkedListBox.Visible = false;
                        checkAllButton.Visible = uncheckAllButton.Visible = false;
                    }
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

        }

        /// <summary>
        /// Replaces subtitle 2 with the default title for the chosen report type, overwriting
        /// anything the user typed; if no index from 0 to 2 is selected, the subtitle is set to
        /// null.
        /// </summary>
        private void radioGroupReportType_EditValueChanged(object sender, EventArgs e)
        {
            String newDefaultTitle = null;
            if (radioGroupReportType.SelectedIndex == 0)
            {
                newDefaultTitle = Localizer.GetString((Enum)FinancialReportStringId.TB_TITLE);
            }
            else if (radioGroupReportType.SelectedIndex == 1)
            {
                newDefaultTitle = Localizer.GetString((Enum)FinancialReportStringId.DebtorsBalanceAtEndDate);
            }
            else if (radioGroupReportType.SelectedIndex == 2)
            {
                newDefaultTitle = Localizer.GetString((Enum)FinancialReportStringId.CreditorsBalanceAtEndDate);
            }

            textEditTitle2.Text = newDefaultTitle;
        }

        /// <summary>
        /// The three level editors, limited to 1..20 for accounts and 1..4 for debtors and
        /// creditors, can be edited only while multi-level is checked.
        /// </summary>
        private void checkEditMultiLevel_CheckedChanged(object sender, EventArgs e)
        {
            spinEditDebtorLevel.Enabled = spinEditCreditorLevel.Enabled = spinEditAccountLevel.Enabled = checkEditMultiLevel.Checked;
        }

        /// <summary>
        /// Needs the TrialBalance access right. It builds the report and opens it in a preview form
        /// on its own thread.
        /// </summary>
        private void previewButton_Click(object sender, EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.TrialBalance.ToString(), this))
            {
                return;
            }

            try
            {
                String reportTitle = Localizer.GetString((Enum)FinancialReportStringId.TrialBalance);

                // Carries the names of the save and export rights, so the preview can check them
                // for its own actions.
                ReportInfo reportInfo = new ReportInfo(reportTitle, AccessRightStringId.TrialBalanceSave.ToString(), AccessRightStringId.TrialBalanceExport.ToString(), "");
                XtraReport report = new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, GenerateReport());

                ReportTool.PrintFix printFix = new ReportTool.PrintFix(report, reportTitle, myDBSetting, null, "", reportInfo, false);

                String formName;
                // Chooses the ribbon or the plain preview form according to the shared ReportTool
                // setting.
                if (ReportTool.UseRibbonPreviewForm)
                {
                    formName = typeof(FormRibbonPreview).AssemblyQualifiedName;
                }
                else
                {
                    formName = typeof(FormPreview).AssemblyQualifiedName;
                }

                // ThreadForm is given the form type's assembly-qualified name with a constructor
                // signature and its arguments; the two arrays must stay in the same order and
                // length.
                new ThreadForm(formName, new Type[] { typeof(DBSetting), typeof(XtraReport), 
                        typeof(String), typeof(ReportInfo), typeof(BasicReportOption), typeof(ReportTool.PrintFix) },
                        new Object[] { myDBSetting, report, reportTitle, reportInfo, new BasicReportOption(), printFix }).Show();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
        }

        /// <summary>
        /// Needs the TrialBalanceSave right rather than TrialBalance. It builds the same report as
        /// preview and sends it to the print dialog.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.TrialBalanceSave.ToString(), this))
            {
                return;
            }

            try
            {
                String reportTitle = Localizer.GetString((Enum)FinancialReportStringId.TrialBalance);

                ReportInfo reportInfo = new ReportInfo(reportTitle, AccessRightStringId.TrialBalanceSave.ToString(), AccessRightStringId.TrialBalanceExport.ToString(), "");
                XtraReport report = new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, GenerateReport());
                // Passes true for the last argument, where preview passes false.
                ReportTool.PrintFix printFix = new ReportTool.PrintFix(report, reportTitle, myDBSetting, null, "", reportInfo, true);

                report.PrintDialog();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
        }

        /// <summary>
        /// Needs the TrialBalanceExport right. It writes the report model to an Excel XML file
        /// chosen by the user.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.TrialBalanceExport.ToString(), this))
            {
                return;
            }

            // Created outside the try block so that the finally block can always dispose it.
            FileDialog saveDialog = new SaveFileDialog();
            try
            {
                saveDialog.Title = Localizer.GetString((Enum)FinancialReportStringId.ExportToExcel);
                saveDialog.AddExtension = true;
                saveDialog.DefaultExt = "xml";
                saveDialog.Filter = "Excel File (*.xml)|*.xml";
                // The report is generated only after the user confirms a file name; cancelling
                // does nothing.
                if (saveDialog.ShowDialog(this) == DialogResult.OK)
                {

                    ReportModel model = GenerateReport();
                    // Writes the ReportModel directly; no XtraReport is built for export.
                    ExcelExportUtil.WriteExcelFile(saveDialog.FileName, model, "Report");
                }
            }
            catch (IOException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
            finally
            {
                saveDialog.Dispose();
            }
        }
        
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Passes the shared myOption and the same "__$TB" key used when loading defaults, so any
        /// changes the dialog makes to that object carry into the next GenerateReport.
        /// </summary>
        private void advancedOptionsButton_Click(object sender, EventArgs e)
        {
            new FormAdvancedOptions(myOption, "__$TB", myDBSetting).ShowDialog(this);
        }
        
        /// <summary>
        /// Ticks every row of the current list, whichever table is bound.
        /// </summary>
        private void checkAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox.ItemCount; i++)
            {
                checkedListBox.SetItemChecked(i, true);
            }
        }

        private void uncheckAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox.ItemCount; i++)
            {
                checkedListBox.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Opens the custom text editor for the "TB" set as a modal dialog and disposes it when it
        /// closes.
        /// </summary>
        private void barBtnSetCustomText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormCustomText form = new FormCustomText("TB", myDBSetting))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Removing the listener keeps the module controller from calling Invoke on a disposed
        /// form. The delegate is null when InitForm failed before subscribing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null) ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated: creates the controls, applies the localized layout and text from the
        /// form's resource file, sets the spin ranges, and wires the event handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.textEditCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.labelRate = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.labelProject = new System.Windows.Forms.Label();
            this.labelDepartment = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditDoNotShowStockAccount = new DevExpress.XtraEditors.CheckEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDoNotShowStockAccount.Properties)).BeginInit();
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
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditComparison.Properties.Buttons"))))});
            this.comboBoxEditComparison.Properties.DropDownRows = 10;
            this.comboBoxEditComparison.Properties.NullValuePrompt = resources.GetString("comboBoxEditComparison.Properties.NullValuePrompt");
            this.comboBoxEditComparison.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditComparison.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEditComparison.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            // textEditCurrencyRate
            // 
            resources.ApplyResources(this.textEditCurrencyRate, "textEditCurrencyRate");
            this.textEditCurrencyRate.Name = "textEditCurrencyRate";
            this.textEditCurrencyRate.Properties.AccessibleDescription = resources.GetString("textEditCurrencyRate.Properties.AccessibleDescription");
            this.textEditCurrencyRate.Properties.AccessibleName = resources.GetString("textEditCurrencyRate.Properties.AccessibleName");
            this.textEditCurrencyRate.Properties.AutoHeight = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.AutoHeight")));
            this.textEditCurrencyRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditCurrencyRate.Properties.Mask.AutoComplete")));
            this.textEditCurrencyRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.BeepOnError")));
            this.textEditCurrencyRate.Properties.Mask.EditMask = resources.GetString("textEditCurrencyRate.Properties.Mask.EditMask");
            this.textEditCurrencyRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.IgnoreMaskBlank")));
            this.textEditCurrencyRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditCurrencyRate.Properties.Mask.MaskType")));
            this.textEditCurrencyRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditCurrencyRate.Properties.Mask.PlaceHolder")));
            this.textEditCurrencyRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.SaveLiteral")));
            this.textEditCurrencyRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.ShowPlaceHolders")));
            this.textEditCurrencyRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditCurrencyRate.Properties.NullValuePrompt = resources.GetString("textEditCurrencyRate.Properties.NullValuePrompt");
            this.textEditCurrencyRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.Name = "labelCurrency";
            // 
            // labelRate
            // 
            resources.ApplyResources(this.labelRate, "labelRate");
            this.labelRate.Name = "labelRate";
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
            this.groupBox1.Controls.Add(this.checkEditDoNotShowStockAccount);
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
            // checkEditDoNotShowStockAccount
            // 
            resources.ApplyResources(this.checkEditDoNotShowStockAccount, "checkEditDoNotShowStockAccount");
            this.checkEditDoNotShowStockAccount.Name = "checkEditDoNotShowStockAccount";
            this.checkEditDoNotShowStockAccount.Properties.AccessibleDescription = resources.GetString("checkEditDoNotShowStockAccount.Properties.AccessibleDescription");
            this.checkEditDoNotShowStockAccount.Properties.AccessibleName = resources.GetString("checkEditDoNotShowStockAccount.Properties.AccessibleName");
            this.checkEditDoNotShowStockAccount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDoNotShowStockAccount.Properties.AutoHeight")));
            this.checkEditDoNotShowStockAccount.Properties.Caption = resources.GetString("checkEditDoNotShowStockAccount.Properties.Caption");
            this.checkEditDoNotShowStockAccount.Properties.DisplayValueChecked = resources.GetString("checkEditDoNotShowStockAccount.Properties.DisplayValueChecked");
            this.checkEditDoNotShowStockAccount.Properties.DisplayValueGrayed = resources.GetString("checkEditDoNotShowStockAccount.Properties.DisplayValueGrayed");
            this.checkEditDoNotShowStockAccount.Properties.DisplayValueUnchecked = resources.GetString("checkEditDoNotShowStockAccount.Properties.DisplayValueUnchecked");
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
            this.spinEditCreditorLevel.Properties.MaxValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.spinEditCreditorLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.spinEditDebtorLevel.Properties.MaxValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.spinEditDebtorLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.spinEditAccountLevel.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinEditAccountLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.spinEditNumber.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinEditNumber.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.mainPanel.Controls.Add(this.advancedOptionsButton);
            this.mainPanel.Controls.Add(this.labelRate);
            this.mainPanel.Controls.Add(this.labelCurrency);
            this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
            this.mainPanel.Controls.Add(this.labelProject);
            this.mainPanel.Controls.Add(this.labelDepartment);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.textEditCurrencyRate);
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
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            this.KeyPreview = true;
            this.Name = "FormTrialBalanceCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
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
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDoNotShowStockAccount.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
