/*
 * Collects options for a consolidated cash flow statement over several companies and turns them
 * into a report to preview, print or export. On load, InitForm fills the company grid from the
 * ConsolidateProfile table with each company's currency and rate, fills the comparison formats and
 * restores the default saved criteria. The comparison combo's change handler then shows the inputs
 * that format needs. The CFReportOption in myOption is the shared state: GenerateReport, the load
 * and save criteria links and the advanced and edit-columns dialogs all read or replace it. A
 * module controller listener, removed in Dispose, re-applies which filters and formats are
 * available.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
using ReportFactory = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    [SingleInstanceThreadForm]
    public class FormCashFlowCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Report criteria for the whole form. It is built in the constructor and replaced by the
        /// saved default in InitForm or by loaded criteria. GenerateReport and the save link fill
        /// it from the controls, and the same instance goes to the advanced options and edit
        /// columns dialogs.
        /// </summary>
        private CFReportOption myOption;
        /// <summary>
        /// Formats behind the comparison combo, kept in the same order as its items so
        /// SelectedIndex i maps to myReportFormats[i]. SetModuleFeature rebuilds both together.
        /// </summary>
        private ReportFormat[] myReportFormats;
        /// <summary>
        /// Project and department filters created in InitForm and handed to their selector
        /// controls; GenerateReport later reads these same instances to fill the report's
        /// dimensions.
        /// </summary>
        private Filter myProjectFilter;
        private Filter myDepartmentFilter;

        /// <summary>
        /// Kept so Dispose can remove the same listener that InitForm added to the module
        /// controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        /// <summary>
        /// myDBSetting supplies settings, currencies, lookups, saved criteria and the activity log.
        /// myDBSetting2 supplies the ConsolidateProfile table and the license check, and both go to
        /// ReportFactory, ReportBuilder and DataHelper.
        /// </summary>
        private DBSetting myDBSetting;
        private DBSetting myDBSetting2;

        /// <summary>
        /// Registry flag read in the constructor. Together with an English UI, it switches the
        /// caption, header and second-description title to the FRS wording.
        /// </summary>
        private bool myUseNewFRSFormat;

        #region Objects

        /// <summary>
        /// Per-database objects from GetOrCreate: settings give the local currency code,
        /// authentication gives the login user for the activity log, and module control gives the
        /// controller whose features show or hide filters.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        protected ModuleControl myModuleControl;

        #endregion

        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private Bar bar1;
        private BarButtonItem barBtnSetCustomText;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private CheckEdit checkEdit2ndDesc;
        private CheckEdit checkEditAscending;
        private CheckEdit checkEditShowAccNo;
        private CheckEdit checkEditShowZero;
        private CheckedListBoxControl checkedListBox;
        private ComboBoxEdit comboBoxEditComparison;
        private DateEdit dateEdit1;
        private GroupControl groupBox1;
        private GroupControl groupBox2;
        private LookUpEdit lookUpEditCurrencyCode;
        private PanelControl mainPanel;
        private PanelControl panelButtons;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private SimpleButton advancedOptionsButton;
        private SimpleButton checkAllButton;
        private SimpleButton checkAllCompanyButton;
        private SimpleButton closeButton;
        private SimpleButton exportButton;
        private SimpleButton previewButton;
        private SimpleButton printButton;
        private SimpleButton simpleButtonEditColumns;
        private SimpleButton uncheckAllButton;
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
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelDepartment;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.LinkLabel linkLabelLoadCriteria;
        private System.Windows.Forms.LinkLabel linkLabelSaveCriteria;
        private GridColumn gridColumnCurrencyCode;
        private GridColumn gridColumnCurrencyRate;

        /// <summary>
        /// Reads the FRS format flag before building the default myOption because CFReportOption
        /// takes that flag. The grid, combo and saved criteria are filled later by the Load
        /// handler, not here.
        /// </summary>
        public FormCashFlowCmd(DBSetting dbSetting, DBSetting dbSetting2)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDBSetting2 = dbSetting2;

            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            myUseNewFRSFormat = registry.GetBoolean(new RegistryID.Misc.UseNewFRSFormat());
            myOption = new CFReportOption(myDBSetting, myUseNewFRSFormat);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Cash_Flow_Statement.htm");

            // Records in the activity stream that the current login user opened this window.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(FinancialReportStringId.OpenedCashFlowStatementWindow, myUserAuthentication.LoginUserID), "");

            // if Locale is English, use Cash flow of FRS
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat)
            {
                // Caption and header keep this wording. InitForm later sets textEditTitle2 again
                // from a fresh CFReportOption, so the Title2 text set here does not last past
                // loading.
                this.Text = panelHeader1.Header = "Statement of Cash Flows";
                textEditTitle2.Text = "Statement of Cash Flows From #StartDate to #EndDate";
            }
        }

        /// <summary>
        /// Runs from the Load handler before InitFormControls. A DataAccessException anywhere in it
        /// shows the message and closes the form, skipping every later step in this method.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // Each consolidation profile becomes one grid row. The Select and CurrencyRate
                // columns are added to the in-memory table only.
                DataTable dtConsolidationtProfile = myDBSetting2.GetDataTable("SELECT * FROM ConsolidateProfile", true);

                // Add select column
                dtConsolidationtProfile.Columns.Add("Select", System.Type.GetType("System.Boolean"));
                dtConsolidationtProfile.Columns.Add("CurrencyRate", System.Type.GetType("System.Decimal"));

                foreach (DataRow row in dtConsolidationtProfile.Rows)
                {
                    // Every company starts unselected, which also gives Select a bool in each row
                    // for the code that later casts it to bool.
                    row["Select"] = false;
                }

                string localCurrencyCode = "";
                Currency cur = Currency.Create(myDBSetting);
                // When a profile reads a live database, its row's CurrencyCode is replaced by that
                // database's local currency code before the rate lookup below.
                foreach (DataRow row in dtConsolidationtProfile.Rows)
                {
                    Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, CYDETOR.Data.Convert.ToInt64(row["AccountBookKey"]));
                    if (profile.UseLiveDB == true)
                    {
                        localCurrencyCode = DBRegistry.Create(profile.LiveDBSetting).GetString(
                        new RegistryID.LocalCurrencyCode());
                        row["CurrencyCode"] = localCurrencyCode;
                    }
                    // This is the raw bank buy rate for today. It becomes relative to the base
                    // currency only when the currency lookup handler runs.
                    row["CurrencyRate"] = cur.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today); ;
                }

                // Marks the row edits above as unchanged so the table starts without pending
                // changes.
                dtConsolidationtProfile.AcceptChanges();

                gridControlCompany.DataSource = dtConsolidationtProfile;

                // Fill in Comparison
                myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "C");

                for (int i = 0; i < myReportFormats.Length; i++)
                {
                    comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
                }

                // Selecting an index raises the combo's EditValueChanged handler, which indexes
                // myReportFormats, so the array must be filled before this line.
                comboBoxEditComparison.SelectedIndex = 0;

                // Initialize Date
                dateEdit1.EditValue = DateTime.Today;

                // Initialize Currency Code
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
                // Assigning the local currency raises lookUpEditCurrencyCode_EditValueChanged when
                // the value changes, which recomputes every row's rate against this currency.
                this.lookUpEditCurrencyCode.EditValue = myGeneralSetting.LocalCurrencyCode;

                // Construct project selector
                myProjectFilter = new Filter("", "", "", FilterControlType.Project);
                ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);
                myDepartmentFilter = new Filter("", "", "", FilterControlType.Department);
                ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

                FormControlUtil formUtil = new FormControlUtil(myDBSetting, false);
                formUtil.SetupRepositoryItem(dateEdit1.Properties, "Date2");
                formUtil.InitControls(this);

                // Set Consolidate Report feature
                SetModuleFeature(myModuleControl.ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
                myModuleControl.ModuleController.AddListener(myModuleDelegate);

                // A fresh option supplies the default Title2, replacing any text the constructor
                // set.
                CFReportOption consoOption = new CFReportOption(myDBSetting, myUseNewFRSFormat);
                textEditTitle2.Text = consoOption.Title2;

                // Loads criteria under the same key the advanced options dialog receives. A result
                // that is not a CFReportOption leaves the constructor's myOption in place.
                BaseReportOption old = FRDBUtil.Create(myDBSetting).GetCriteria("__$CF2", "Default");
                if (old is CFReportOption)
                {
                    myOption = (CFReportOption)old;
                    // A saved indent of 0 becomes 4 and a saved row height of 0 becomes 38 before
                    // any report uses them.
                    if (myOption.AccountIndent == 0)
                        myOption.AccountIndent = 4;
                    if (myOption.RowHeight == 0)
                        myOption.RowHeight = 38;

                    // Reselects the saved format by code; with no match, index 0 stays. Changing
                    // the index reruns the combo handler, which resets the spin to 1 and reloads
                    // any project or department list, so the periods and checks are restored after
                    // it.
                    for (int i = 0; i < myReportFormats.Length; i++)
                    {
                        if (myOption.ReportFormat == myReportFormats[i].Code)
                        {
                            comboBoxEditComparison.SelectedIndex = i;
                            break;
                        }
                    }
                    checkEditShowAccNo.Checked = myOption.ShowAccNo;
                    checkEditShowZero.Checked = myOption.ShowZeroBalance;
                    checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
                    spinEditNumber.Text = myOption.Periods.ToString();
                    // Ticks each list item whose first column equals an entry of ProjOrDeptList
                    // and unticks the rest. For example, list {A} with items A and B leaves A
                    // ticked and B unticked.
                    for (int i = 0; i < checkedListBox.ItemCount; i++)
                    {
                        object codeItem = ((DataRowView)checkedListBox.GetItem(i))[0];
                        bool found = false;
                        for (int j = 0; j < myOption.ProjOrDeptList.Count; j++)
                        {
                            if (myOption.ProjOrDeptList[j].Equals(codeItem))
                            {
                                checkedListBox.SetItemChecked(i, true);
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            checkedListBox.SetItemChecked(i, false);
                        }
                    }
                    checkEditAscending.Checked = myOption.Ascending;

                    var registry = DBRegistry.Create(myDBSetting);
                    // The saved titles are restored only when this registry value reads "True";
                    // otherwise the titles set earlier stay.
                    if (registry.GetValue(252533, "False").ToString() == "True")
                    {
                        textEditTitle1.Text = myOption.Title1;
                        textEditTitle2.Text = myOption.Title2;
                    }

                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Listener callback. Invoke runs SetModuleFeature on the form's own thread and waits for
        /// it, so the controller may notify from another thread.
        /// </summary>
        private void SetModuleFeatureInvoke(ModuleController controller)
        {
            this.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), controller);
        }

        /// <summary>
        /// Shows the currency, project and department inputs only when the controller enables that
        /// feature. It then rebuilds the formats and selects the first, which runs the combo
        /// handler and drops the current format choice.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            labelCurrency.Visible = lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;
            labelProject.Visible = this.ucProjectSelector1.Visible = controller.Project.Enable;
            labelDepartment.Visible = this.ucDepartmentSelector1.Visible = controller.Department.Enable;

            myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "C");
            comboBoxEditComparison.Properties.Items.Clear();
            for (int i = 0; i < myReportFormats.Length; i++)
            {
                comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
            }

            comboBoxEditComparison.SelectedIndex = 0;
        }

        // Generate Report
        private ReportModel GenerateReport(bool trial)
        {
            // Copies the controls into myOption, which gets titles, display options, periods, list
            // picks, format and company keys. A new ReportOption gets currency, companies, date
            // and dimension filters, and trial is stored on the resulting model.
            myOption.Title1 = textEditTitle1.Text;
            myOption.Title2 = textEditTitle2.Text;
            // With the second description on, the user's Title2 is replaced by the custom CF_TITLE
            // text, falling back to the localized default. An English UI with the new FRS format
            // uses CF_TITLE2 instead.
            if (checkEdit2ndDesc.Checked)
            {
                FRCustomText text = new FRCustomText(myDBSetting);
                string _title2 = text.GetText2("CF_TITLE", Localizer.GetString(FinancialReportStringId.CF_TITLE));

                if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat)
                {
                    _title2 = text.GetText2("CF_TITLE2", Localizer.GetString(FinancialReportStringId.CF_TITLE2));
                }

                myOption.Title2 = _title2;
            }
            myOption.ShowAccNo = checkEditShowAccNo.Checked;
            myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            // Parsed from the spin text; the spin is set up for whole numbers from 1 to 100.
            myOption.Periods = int.Parse(spinEditNumber.Text);
            myOption.Ascending = checkEditAscending.Checked;
            myOption.ProjOrDeptList.Clear();
            for (int i = 0; i < checkedListBox.ItemCount; i++)
            {
                if (checkedListBox.GetItemChecked(i))
                {
                    myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
                }
            }
            // The combo index picks the format code through the parallel myReportFormats array.
            myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;

            // Only rows whose Select is true add their AccountBookKey, so leaving every company
            // unticked gives an empty key list.
            DataTable consolidationProfileTable = (DataTable)gridControlCompany.DataSource;

            myOption.AccountBookKeys.Clear();
            foreach (DataRow row in consolidationProfileTable.Rows)
            {
                if ((bool)row["Select"] == true)
                {
                    myOption.AccountBookKeys.Add(row["AccountBookKey"]);
                }
            }

            var reportOption = new ReportOption(myDBSetting);
            // Uses the lookup's displayed Text, not its EditValue.
            reportOption.CurrencyCode = lookUpEditCurrencyCode.Text;
            // The whole table goes to the report, including any CurrencyRate values the user
            // edited in the grid.
            reportOption.ConsolidationProfileTable = consolidationProfileTable;
            reportOption.Date = dateEdit1.DateTime;

            // A Range filter copies From and To, and a Selected filter copies each item. Any other
            // type leaves the project dimension as ReportOption created it; departments follow the
            // same rule below.
            if (myProjectFilter.Type == FilterType.Range)
            {
                reportOption.Project.Type = GL.DimensionType.Range;
                reportOption.Project.From = myProjectFilter.From;
                reportOption.Project.To = myProjectFilter.To;
            }
            else if (myProjectFilter.Type == FilterType.Selected)
            {
                reportOption.Project.Type = GL.DimensionType.Selected;
                for (int i = 0; i < myProjectFilter.Count; i++)
                {
                    reportOption.Project.Add(myProjectFilter[i]);
                }
            }

            if (myDepartmentFilter.Type == FilterType.Range)
            {
                reportOption.Department.Type = GL.DimensionType.Range;
                reportOption.Department.From = myDepartmentFilter.From;
                reportOption.Department.To = myDepartmentFilter.To;
            }
            else if (myDepartmentFilter.Type == FilterType.Selected)
            {
                reportOption.Department.Type = GL.DimensionType.Selected;
                for (int i = 0; i < myDepartmentFilter.Count; i++)
                {
                    reportOption.Department.Add(myDepartmentFilter[i]);
                }
            }

            // ReportFactory builds the cash flow rows from both options, and ReportBuilder turns
            // them into the model used by preview, print and export.
            var reportRow = new ReportFactory(myDBSetting, myDBSetting2).CreateCashFlowReport(myOption, reportOption);
            var reportModel = new ReportBuilder(myDBSetting, myDBSetting2).GenerateReport(reportRow, reportOption);
            reportModel.TrialVersion = trial;
            return reportModel;
        }

        /// <summary>
        /// Refreshes the currency lookup's list every time the form is activated. A data error is
        /// shown and the form stays open.
        /// </summary>
        private void FormCashFlowCmd_Activated(object sender, EventArgs e)
        {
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
        /// KeyPreview is on, so Escape closes the form even when a child control has focus.
        /// </summary>
        private void FormCashFlowCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// InitForm must run first. If it closes the form after a data error, InitFormControls
        /// still runs afterwards.
        /// </summary>
        private void FormCashFlowCmd_Load(object sender, EventArgs e)
        {
            this.InitForm();
            this.InitFormControls();
        }

        /// <summary>
        /// Registers the CurrencyRate field with FormControlUtil and applies its control setup to
        /// the whole form.
        /// </summary>
        private void InitFormControls()
        {
            var formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.InitControls(this);
        }

        #region Events handling

        /// <summary>
        /// The rate cell is read-only when the focused row's currency equals the chosen base
        /// currency and editable otherwise. For example, with base X a row in X is locked while a
        /// row in Y can be edited.
        /// </summary>
        private void gridViewCompany_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            if (view.FocusedColumn.Name == "gridColumnCurrencyRate" && view.GetFocusedRowCellValue("CurrencyCode") != null)
            {
                if (this.lookUpEditCurrencyCode.EditValue.ToString() == view.GetFocusedRowCellValue("CurrencyCode").ToString())
                {
                    view.FocusedColumn.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    view.FocusedColumn.OptionsColumn.AllowEdit = true;
                }
            }
        }

        /// <summary>
        /// Same rule applied when focus moves to another company. It only acts while the rate
        /// column is the focused column.
        /// </summary>
        private void gridViewCompany_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            if (view.FocusedColumn.Name == "gridColumnCurrencyRate" && view.GetFocusedRowCellValue("CurrencyCode") != null)
            {
                if (this.lookUpEditCurrencyCode.EditValue.ToString() == view.GetFocusedRowCellValue("CurrencyCode").ToString())
                {
                    view.FocusedColumn.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    view.FocusedColumn.OptionsColumn.AllowEdit = true;
                }
            }
        }

        /// <summary>
        /// Rebases each company rate: the row's bank buy rate divided by the base's, both for
        /// today, with a base rate of 0 treated as 1. A row rate of 4.2 over a base of 3.0 gives
        /// 1.4, and rows in the base currency get 1 when its rate is not 0. Rates typed by the user
        /// are overwritten.
        /// </summary>
        private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            if (this.lookUpEditCurrencyCode.EditValue == null)
                return;
            Currency cur = Currency.Create(myDBSetting);
            string Base = this.lookUpEditCurrencyCode.EditValue.ToString();
            decimal baseBuyRate = cur.GetBankBuyRate(Base, DateTime.Today);
            DataTable currencyRateTable = (DataTable)gridControlCompany.DataSource;

            foreach (DataRow row in currencyRateTable.Rows)
            {
                row["CurrencyRate"] = cur.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today) / (baseBuyRate == 0 ? decimal.One : baseBuyRate);
            }

            currencyRateTable.AcceptChanges();

            gridControlCompany.DataSource = currencyRateTable;

            // Called directly with the current row so the rate column's AllowEdit follows the new
            // base without the user moving focus.
            gridViewCompany_FocusedRowChanged(gridViewCompany, new FocusedRowChangedEventArgs(gridViewCompany.FocusedRowHandle, gridViewCompany.FocusedRowHandle));
        }

        /// <summary>
        /// Shows only the inputs a format code uses. Period formats show the count spin, reset to
        /// 1, with a months, years or quarters label and the Ascending box. Custom shows the edit
        /// columns button, PY and PM load projects and DY and DM load departments into the
        /// checklist, and any other code hides all of these.
        /// </summary>
        private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e)
        {
            int index = comboBoxEditComparison.SelectedIndex;
            string code = myReportFormats[index].Code;
            if (code == "MM" || code == "YMM" || code == "BB" || code == "YBBB")
            {
                labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
                spinEditNumber.EditValue = 1;
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
                checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = false;
                uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else if (code == "YY")
            {
                labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
                spinEditNumber.EditValue = 1;
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
                checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = false;
                uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else if (code == "QQ" || code == "YQQ")
            {
                labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
                spinEditNumber.EditValue = 1;
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
                checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = false;
                uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else if (code == "Custom")
            {
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
                checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = true;
                uncheckAllButton.Visible = checkAllButton.Visible = false;
            }
            else
            {

                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
                simpleButtonEditColumns.Visible = false;

                try
                {
                    if (code == "PY" || code == "PM")
                    {
                        DataHelper data = DataHelper.Create(myDBSetting, myDBSetting2);
                        DataTable dt = data.GetProjects();
                        // A Select column is added because the checklist's ValueMember is Select.
                        // Items display Description and are matched elsewhere by their first
                        // column.
                        dt.Columns.Add("Select", System.Type.GetType("System.Boolean"));
                        checkedListBox.DataSource = dt;
                        checkedListBox.Visible = true;
                        uncheckAllButton.Visible = checkAllButton.Visible = true;
                    }
                    else if (code == "DY" || code == "DM")
                    {
                        DataHelper data = DataHelper.Create(myDBSetting, myDBSetting2);
                        DataTable dt = data.GetDepartments();
                        dt.Columns.Add("Select", System.Type.GetType("System.Boolean"));
                        checkedListBox.DataSource = dt;
                        checkedListBox.Visible = true;
                        uncheckAllButton.Visible = checkAllButton.Visible = true;
                    }
                    else
                    {
                        checkedListBox.Visible = false;
                        uncheckAllButton.Visible = checkAllButton.Visible = false;
                    }
                }
                catch (DataAccessException ex)
                {
                    // A data error while loading the list is shown. The spin, Ascending box and
                    // edit columns button stay hidden as set above.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// With a license, a normal report is built. Without one, the report is built in trial mode
        /// unless the license has expired, in which case only a message is shown.
        /// </summary>
        private void previewButton_Click(object sender, EventArgs e)
        {
            bool isLicenseExpired = false;
            bool trial = !FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, this.dateEdit1.DateTime, ref isLicenseExpired);
            if (trial)
            {
                if (isLicenseExpired)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                    return;
                }
            }

            try
            {
                string title = Localizer.GetString(FinancialReportStringId.CashFlowStatement);
                ReportInfo info = new ReportInfo(title, "", "", "");
                XtraReport reportTemp = XtraReportUtil.BuildReport(myDBSetting, this.GenerateReport(trial));
                ReportTool.PrintFix printFix = new ReportTool.PrintFix(reportTemp, title, myDBSetting, null, "", info, false);

                // The ribbon or classic preview form is picked by name. Its argument types and
                // values go as two parallel arrays that must keep the same order and length.
                string previewFormName = (ReportTool.UseRibbonPreviewForm) ? typeof(FormRibbonPreview).AssemblyQualifiedName : typeof(FormPreview).AssemblyQualifiedName;
                ThreadForm threadForm = new ThreadForm(previewFormName, new Type[] { typeof(DBSetting),
                    typeof(XtraReport), typeof(string), typeof(ReportInfo), typeof(BasicReportOption),
                    typeof(ReportTool.PrintFix) }, new object[] { myDBSetting, 
                    reportTemp, title, info, new BasicReportOption(), printFix});

                threadForm.Show();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            catch (DateOutOfRangeException)
            {
                // A DateOutOfRangeException while building the report shows a localized date range
                // message instead.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
        }

        /// <summary>
        /// Same license rule and report build as preview, but the report goes straight to the print
        /// dialog.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            bool isLicenseExpired = false;
            bool trial = !FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, this.dateEdit1.DateTime, ref isLicenseExpired);
            if (trial)
            {
                if (isLicenseExpired)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                    return;
                }
            }

            try
            {
                string title = Localizer.GetString(FinancialReportStringId.CashFlowStatement);
                ReportInfo info = new ReportInfo(title, "", "", "");
                XtraReport reportTemp = XtraReportUtil.BuildReport(myDBSetting, this.GenerateReport(trial));
                ReportTool.PrintFix printFix = new ReportTool.PrintFix(reportTemp, title, myDBSetting, null, "", info, true);
                reportTemp.PrintDialog();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
        }

        /// <summary>
        /// Export is stricter than preview and print: an expired license and a trial both stop with
        /// a message, so only a licensed module writes a file.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            bool isLicenseExpired = false;
            if (!(FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, this.dateEdit1.DateTime, ref isLicenseExpired)))
            {
                if (isLicenseExpired)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                    return;
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_TrialVersionExport));
                    return;
                }
            }

            // The report is generated only after a file name is chosen and is written as an XML
            // Excel file. The dialog is disposed in finally whether export succeeds, fails or is
            // cancelled.
            FileDialog dlg = new SaveFileDialog();
            try
            {
                dlg.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
                dlg.AddExtension = true;
                dlg.DefaultExt = "xml";
                dlg.Filter = "Excel File (*.xml)|*.xml";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ReportModel reportModel = GenerateReport(false);
                    ExcelExportUtil.WriteExcelFile(dlg.FileName, reportModel, "Report");

                }
            }
            catch (System.IO.IOException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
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

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passes the live myOption and the same key used in InitForm, so anything the dialog
        /// changes on that instance reaches the next report.
        /// </summary>
        private void advancedOptionsButton_Click(object sender, EventArgs e)
        {
            using (var form = new FormAdvancedOptions(myOption, "__$CF2", myDBSetting))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the column editor on the same myOption instance; its button is visible only for
        /// the Custom format.
        /// </summary>
        private void simpleButtonEditColumns_Click(object sender, EventArgs e)
        {
            using (var form = new FormEditColumns(myOption, myDBSetting, myDBSetting2))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Replaces myOption with the chosen criteria and pushes it into the controls in InitForm's
        /// order. The format comes first because the combo handler resets the spin and list, then
        /// titles, options, periods, list checks and company ticks follow. A result that is not a
        /// CFReportOption changes nothing.
        /// </summary>
        private void linkLabelLoadCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var form = new FormLoadCriteria("C2", myDBSetting))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    CFReportOption tempOption = form.Option as CFReportOption;
                    if (tempOption == null)
                        return;
                    myOption = tempOption;

                    for (int i = 0; i < myReportFormats.Length; i++)
                    {
                        if (myOption.ReportFormat == myReportFormats[i].Code)
                        {
                            comboBoxEditComparison.SelectedIndex = i;
                            break;
                        }
                    }
                    textEditTitle1.Text = myOption.Title1;
                    textEditTitle2.Text = myOption.Title2;
                    checkEditShowAccNo.Checked = myOption.ShowAccNo;
                    checkEditShowZero.Checked = myOption.ShowZeroBalance;
                    checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
                    spinEditNumber.Text = myOption.Periods.ToString();
                    for (int i = 0; i < checkedListBox.ItemCount; i++)
                    {
                        object codeItem = ((DataRowView)checkedListBox.GetItem(i))[0];
                        bool found = false;
                        for (int j = 0; j < myOption.ProjOrDeptList.Count; j++)
                        {
                            if (myOption.ProjOrDeptList[j].Equals(codeItem))
                            {
                                checkedListBox.SetItemChecked(i, true);
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            checkedListBox.SetItemChecked(i, false);
                        }
                    }
                    checkEditAscending.Checked = myOption.Ascending;

                    DataTable dt = (DataTable)gridControlCompany.DataSource;

                    // A company row is ticked exactly when its AccountBookKey is in the loaded key
                    // list.
                    foreach (DataRow row in dt.Rows)
                    {
                        row["Select"] = myOption.AccountBookKeys.Contains(row["AccountBookKey"]);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the controls into myOption as GenerateReport does, without the second-description
        /// title override. It then opens the save dialog under the key the load link uses.
        /// </summary>
        private void linkLabelSaveCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            myOption.Title1 = textEditTitle1.Text;
            myOption.Title2 = textEditTitle2.Text;
            myOption.ShowAccNo = checkEditShowAccNo.Checked;
            myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            myOption.Periods = int.Parse(spinEditNumber.Text);
            myOption.ProjOrDeptList.Clear();
            for (int i = 0; i < checkedListBox.ItemCount; i++)
            {
                if (checkedListBox.GetItemChecked(i))
                {
                    myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
                }
            }
            myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
            myOption.Ascending = checkEditAscending.Checked;

            DataTable dt = (DataTable)gridControlCompany.DataSource;

            myOption.AccountBookKeys.Clear();
            foreach (DataRow row in dt.Rows)
            {
                if ((bool)row["Select"] == true)
                {
                    myOption.AccountBookKeys.Add(row["AccountBookKey"]);
                }
            }

            using (var form = new FormSaveCriteria("C2", myOption, myDBSetting))
            {
                form.ShowDialog();
            }
        }

        private void checkAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox.ItemCount; i++)
                checkedListBox.SetItemChecked(i, true);
        }

        private void uncheckAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox.ItemCount; i++)
                checkedListBox.SetItemChecked(i, false);
        }

        /// <summary>
        /// Sets Select on every row of the bound company table; unticking all below works the same
        /// way.
        /// </summary>
        private void checkAllCompanyButton_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in ((DataTable)gridControlCompany.DataSource).Rows)
                row["Select"] = true;
        }

        private void uncheckAllCompanyButton_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in ((DataTable)gridControlCompany.DataSource).Rows)
                row["Select"] = false;
        }

        private void barBtnSetCustomText_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var form = new FormCustomText("CF", myDBSetting))
            {
                form.ShowDialog(this);
            }
        }

        #endregion

        /// <summary>
        /// Removes the module listener added in InitForm before the base dispose, so the controller
        /// stops calling into this form. The delegate stays null when InitForm failed before that
        /// step.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Places the controls and wires the handlers used above. It sorts the company grid by name
        /// with read-only name, remark and currency columns, limits the spin to whole numbers 1 to
        /// 100, binds the checklist to Description and Select, and turns on KeyPreview for the
        /// Escape handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashFlowCmd));
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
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
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.previewButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
            this.uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEditColumns = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelNumber = new System.Windows.Forms.Label();
            this.spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
            this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.labelProject = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDepartment = new System.Windows.Forms.Label();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.textEditTitle1);
            this.mainPanel.Controls.Add(this.uncheckAllCompanyButton);
            this.mainPanel.Controls.Add(this.checkAllCompanyButton);
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.gridControlCompany);
            this.mainPanel.Controls.Add(this.linkLabelLoadCriteria);
            this.mainPanel.Controls.Add(this.linkLabelSaveCriteria);
            this.mainPanel.Controls.Add(this.panelButtons);
            this.mainPanel.Controls.Add(this.advancedOptionsButton);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.groupBox2);
            this.mainPanel.Controls.Add(this.labelCurrency);
            this.mainPanel.Controls.Add(this.ucProjectSelector1);
            this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
            this.mainPanel.Controls.Add(this.labelProject);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.labelDepartment);
            this.mainPanel.Controls.Add(this.dateEdit1);
            this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
            this.mainPanel.Controls.Add(this.textEditTitle2);
            this.mainPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // textEditTitle1
            // 
            resources.ApplyResources(this.textEditTitle1, "textEditTitle1");
            this.textEditTitle1.Name = "textEditTitle1";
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
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // advancedOptionsButton
            // 
            resources.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
            this.advancedOptionsButton.Name = "advancedOptionsButton";
            this.advancedOptionsButton.Click += new System.EventHandler(this.advancedOptionsButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditShowZero);
            this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
            this.groupBox1.Controls.Add(this.checkEditShowAccNo);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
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
            // checkEditShowAccNo
            // 
            resources.ApplyResources(this.checkEditShowAccNo, "checkEditShowAccNo");
            this.checkEditShowAccNo.Name = "checkEditShowAccNo";
            this.checkEditShowAccNo.Properties.Caption = resources.GetString("checkEditShowAccNo.Properties.Caption");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkEditAscending);
            this.groupBox2.Controls.Add(this.uncheckAllButton);
            this.groupBox2.Controls.Add(this.checkAllButton);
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
            // simpleButtonEditColumns
            // 
            resources.ApplyResources(this.simpleButtonEditColumns, "simpleButtonEditColumns");
            this.simpleButtonEditColumns.Name = "simpleButtonEditColumns";
            this.simpleButtonEditColumns.Click += new System.EventHandler(this.simpleButtonEditColumns_Click);
            // 
            // comboBoxEditComparison
            // 
            resources.ApplyResources(this.comboBoxEditComparison, "comboBoxEditComparison");
            this.comboBoxEditComparison.Name = "comboBoxEditComparison";
            this.comboBoxEditComparison.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditComparison.Properties.Buttons"))))});
            this.comboBoxEditComparison.Properties.DropDownRows = 10;
            this.comboBoxEditComparison.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditComparison.EditValueChanged += new System.EventHandler(this.comboBoxEditComparison_EditValueChanged);
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelDepartment
            // 
            resources.ApplyResources(this.labelDepartment, "labelDepartment");
            this.labelDepartment.Name = "labelDepartment";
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
            // lookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            this.lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
            // 
            // textEditTitle2
            // 
            resources.ApplyResources(this.textEditTitle2, "textEditTitle2");
            this.textEditTitle2.Name = "textEditTitle2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Cash_Flow_Statement.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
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
            this.Name = "FormCashFlowCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.FormCashFlowCmd_Activated);
            this.Load += new System.EventHandler(this.FormCashFlowCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCashFlowCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
