/*
 * Collects profit-and-loss report settings from the user and turns them into a report for a
 * preview window, the printer or an Excel XML file. The form keeps one PLReportOption in myOption.
 * InitForm fills it from the criteria saved under "__$PL"/"Default" and copies it onto the
 * controls. GenerateReport and the save-criteria link copy the controls back into it before use.
 * GenerateReport also builds a separate ReportOption for currency, date and project/department
 * filters, and ReportFactory plus ReportBuilder turn both into a ReportModel; the
 * comparison-format combo decides which period, budget and list controls are visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using System.Globalization;
using static CYDETOR.TelroNex.Report.ReportTool;

namespace CYDETOR.TelroNex.GL.FinancialReport {
  /// <summary>
  /// Built in two stages. The constructor reads the registry flag and creates a starting option
  /// object. The Load event then runs InitForm, which fills the lists, restores saved criteria and
  /// registers the module listener. Every handler reads and writes the same myOption instance, so
  /// settings made in the advanced-options or edit-columns dialogs carry into the next report.
  /// </summary>
  [SingleInstanceThreadForm]
  public class FormProfitLossCmd : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Report options shared by every handler. Loading criteria replaces this object as a whole, so
    /// code must re-read the field rather than hold its own reference.
    /// </summary>
    private PLReportOption myOption;
    /// <summary>
    /// Formats for report type "P", added to the comparison combo in this same order. That lets
    /// comboBoxEditComparison.SelectedIndex index straight into this array, and SetModuleFeature
    /// rebuilds both together.
    /// </summary>
    private ReportFormat[] myReportFormats;
    /// <summary>
    /// Handed to the project and department selectors in InitForm. GenerateReport later reads these
    /// same instances, so whatever the selectors store in them reaches the report.
    /// </summary>
    private SearchFilter.Filter myProjectFilter;
    private SearchFilter.Filter myDepartmentFilter;
    /// <summary>
    /// Kept so Dispose can remove the same delegate that InitForm registered with the module
    /// controller.
    /// </summary>
    private ModuleControllerListenerDelegate myModuleDelegate;
    private DBSetting myDBSetting;
    /// <summary>
    /// Registry flag read once in the constructor. It selects the English comprehensive-income
    /// headings and is passed to every PLReportOption created here.
    /// </summary>
    private bool myUseNewFRSFormat;
    private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

    private System.ComponentModel.IContainer components;
    private PanelHeader panelHeader1;
    private UCAllDepartmentsSelector ucDepartmentSelector1;
    private UCAllProjectsSelector ucProjectSelector1;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarButtonItem barBtnSetAccountGroup;
    private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
    private DevExpress.XtraEditors.CheckEdit checkEditAppNewPage;
    private DevExpress.XtraEditors.CheckEdit checkEditAscending;
    private DevExpress.XtraEditors.CheckEdit checkEditHasAccProfitLoss;
    private DevExpress.XtraEditors.CheckEdit checkEditNetProfitLossOnly;
    private DevExpress.XtraEditors.CheckEdit checkEditShowAccNo;
    private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
    private DevExpress.XtraEditors.CheckEdit checkEditShowPercent2;
    private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
    private DevExpress.XtraEditors.CheckEdit checkEditSortByAccDesc;
    private DevExpress.XtraEditors.CheckEdit checkEditUseAccountGroupLevel;
    private DevExpress.XtraEditors.CheckEdit checkEditWithPercent;
    private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBudgetName;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditComparison;
    private DevExpress.XtraEditors.DateEdit dateEdit1;
    private DevExpress.XtraEditors.GroupControl groupBox1;
    private DevExpress.XtraEditors.GroupControl groupBox2;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
    private DevExpress.XtraEditors.PanelControl mainPanel;
    private DevExpress.XtraEditors.PanelControl panelButtons;
    private DevExpress.XtraEditors.SimpleButton advancedOptionsButton;
    private DevExpress.XtraEditors.SimpleButton checkAllButton;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.SimpleButton exportButton;
    private DevExpress.XtraEditors.SimpleButton previewButton;
    private DevExpress.XtraEditors.SimpleButton printButton;
    private DevExpress.XtraEditors.SimpleButton simpleButtonEditColumns;
    private DevExpress.XtraEditors.SimpleButton uncheckAllButton;
    private DevExpress.XtraEditors.SpinEdit spinEditAccountLevel;
    private DevExpress.XtraEditors.SpinEdit spinEditNumber;
    private DevExpress.XtraEditors.TextEdit textEditCurrencyRate;
    private DevExpress.XtraEditors.TextEdit textEditTitle1;
    private DevExpress.XtraEditors.TextEdit textEditTitle2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label labelBudgetName;
    private System.Windows.Forms.Label labelCurrency;
    private System.Windows.Forms.Label labelDepartment;
    private System.Windows.Forms.Label labelNumber;
    private System.Windows.Forms.Label labelProject;
    private System.Windows.Forms.Label labelRate;
    private System.Windows.Forms.LinkLabel linkLabelLoadCriteria;
    private System.Windows.Forms.LinkLabel linkLabelSaveCriteria;

    /// <summary>
    /// myDBSetting must be assigned before the authentication lookup, the registry read and the
    /// PLReportOption construction, because each of them takes it. The option built here stays in
    /// use only if InitForm finds no saved PLReportOption.
    /// </summary>
    public FormProfitLossCmd(DBSetting dbSetting) {
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

      myDBSetting = dbSetting;
      myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

      // New FRS
      DBRegistry registry = DBRegistry.Create(myDBSetting);
      myUseNewFRSFormat = registry.GetBoolean(new UseNewFRSFormat());

      myOption = new PLReportOption(myDBSetting, myUseNewFRSFormat);
      TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Profit_and_Loss_Statement.htm");

      // Log the opening of the window
      TelroNex.ActivityStream.Activity.Log(
        dbSetting, "", 0, 0,
        Localizer.GetString(FinancialReportStringId.OpenedProfitAndLossStatementWindow, myUserAuthentication.LoginUserID), "");

      // The heading override applies only when the UI language is English and the new-format flag
      // is set; other languages keep the resource text. InitForm later overwrites textEditTitle2
      // with a default option's Title2, so only the header and the window caption keep this text
      // for sure.
      if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat) {
        this.Text = panelHeader1.Header = "Statement of Comprehensive Income";
        textEditTitle2.Text = "Statement of Comprehensive Income From #StartDate to #EndDate";
      }
    }

    /// <summary>
    /// Runs from the Load event. Any DataAccessException during setup shows its message and closes
    /// the form, leaving the later steps undone. The lists are filled before saved criteria are
    /// applied, because the saved comparison format is restored by searching myReportFormats for
    /// its code.
    /// </summary>
    private void InitForm() {
      try {
        // initialize comboBoxEditComparison
        myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "P");
        for (int i = 0; i < myReportFormats.Length; i++) {
          comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
        }
        // Changing the selected index raises comboBoxEditComparison_EditValueChanged, which sets
        // which period, budget and list controls are visible.
        comboBoxEditComparison.SelectedIndex = 0;

        // initialize comboBoxEditBudgetName
        string[] budgetNames = DataHelper.Create(myDBSetting).GetBudgetNames();
        foreach (string str in budgetNames) {
          comboBoxEditBudgetName.Properties.Items.Add(str);
        }
        // With no budgets nothing is selected. SelectedItem then stays null, and GenerateReport
        // stores a null BudgetName.
        if (budgetNames.Length > 0) {
          comboBoxEditBudgetName.SelectedIndex = 0;
        }

        // initialize dateEdit1
        dateEdit1.EditValue = DateTime.Today;

        // initialize lookUpEditCurrencyCode
        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
        // Starts in the local currency. The EditValueChanged handler, already wired in
        // InitializeComponent, then hides the rate box. SetModuleFeature below relies on EditValue
        // being non-null here.
        lookUpEditCurrencyCode.EditValue = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

        // initialize projectFilter/departmentFilter
        myProjectFilter = new SearchFilter.Filter("", "", "", SearchFilter.FilterControlType.Project);
        // The selectors get these filter instances, and GenerateReport reads the same objects.
        // Replacing the fields after this point would cut that link.
        ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);
        myDepartmentFilter = new SearchFilter.Filter("", "", "", SearchFilter.FilterControlType.Department);
        ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

        FormControlUtil util = new FormControlUtil(myDBSetting, false);
        util.SetupRepositoryItem(dateEdit1.Properties, "Date2");
        util.SetupRepositoryItem(textEditCurrencyRate.Properties, "CurrencyRate");
        util.InitControls(this);

        // build module feature
        SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
        // Feature visibility is applied once directly. Later controller notifications arrive
        // through SetModuleFeatureInvoke, which marshals them with Invoke.
        myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
        ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

        PLReportOption tmpOption = new PLReportOption(myDBSetting, myUseNewFRSFormat);
        // A fresh option supplies the default second title. Saved titles replace it only under the
        // registry check further down.
        textEditTitle2.Text = tmpOption.Title2;

        // Anything that is not a PLReportOption, including null, leaves myOption as the
        // constructor built it.
        BaseReportOption basicOptions = FRDBUtil.Create(myDBSetting).GetCriteria("__$PL", "Default");
        if (basicOptions is PLReportOption) {
          myOption = (PLReportOption)basicOptions;
          // A stored zero is replaced: the indent becomes 4 and the row height 38. Any other
          // stored value is kept as is.
          if (myOption.AccountIndent == 0) myOption.AccountIndent = 4;
          if (myOption.RowHeight == 0) myOption.RowHeight = 38;
          // Maps the saved format code back to a combo index; if no code matches, index 0 stays.
          // The index change raises the comparison handler, which resets spinEditNumber to 1 and
          // reloads the project or department list. That is why Periods and the checked rows are
          // restored after this loop and not before.
          for (int i = 0; i < myReportFormats.Length; i++) {
            if (myOption.ReportFormat == myReportFormats[i].Code) {
              comboBoxEditComparison.SelectedIndex = i;
              break;
            }
          }
          comboBoxEditBudgetName.SelectedItem = myOption.BudgetName;
          checkEditShowAccNo.Checked = myOption.ShowAccNo;
          checkEditShowZero.Checked = myOption.ShowZeroBalance;
          checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
          checkEditWithPercent.Checked = myOption.WithPercent;
          checkEditAppNewPage.Checked = myOption.AppropriationOnNewPage;
          checkEditNetProfitLossOnly.Checked = myOption.NetProfitLossOnly;
          checkEditHasAccProfitLoss.Checked = myOption.HasAccumulatedProfitLoss;
          spinEditAccountLevel.Text = myOption.AccountLevel.ToString();
          checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
          checkEditShowPercent2.Checked = myOption.WithPercent2;
          checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
          checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
          spinEditNumber.Text = myOption.Periods.ToString();
          // A row is checked only if its first column value Equals some entry of ProjOrDeptList.
          // Equals on boxed values needs matching types, so a stored string "10" does not match an
          // int 10. Rows with no match are explicitly unchecked, which clears any earlier state.
          for (int i = 0; i < checkedListBox.ItemCount; i++) {
            object obj = ((System.Data.DataRowView)checkedListBox.GetItem(i))[0];
            bool isFound = false;
            for (int j = 0; j < myOption.ProjOrDeptList.Count; j++) {
              if (myOption.ProjOrDeptList[j].Equals(obj)) {
                checkedListBox.SetItemChecked(i, true);
                isFound = true;
                break;
              }
            }
            if (!isFound) {
              checkedListBox.SetItemChecked(i, false);
            }
          }
          checkEditAscending.Checked = myOption.Ascending;


          // Saved titles are restored only when this registry value reads the exact string "True";
          // its default is "False". Otherwise the default titles set above remain.
          if (DBRegistry.Create(myDBSetting).GetValue(252533, "False").ToString() == "True") {
            textEditTitle1.Text = myOption.Title1;
            textEditTitle2.Text = myOption.Title2;
          }

        }
      } catch (DataAccessException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
        Close();
      }
    }

    /// <summary>
    /// Module-controller callback. Control.Invoke runs SetModuleFeature on the thread that owns the
    /// form's handle and waits until it finishes, so the visibility changes never run on the
    /// notifying thread.
    /// </summary>
    private void SetModuleFeatureInvoke(ModuleController controller) {
      this.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), controller);
    }

    /// <summary>
    /// Shows the currency, project and department inputs only for enabled modules. The rate and its
    /// label are hidden again when the selected currency equals the local one: with local code
    /// "USD" and "USD" selected, only the code editor stays visible even with multi-currency on.
    /// The comparison combo is rebuilt and reset to its first format.
    /// </summary>
    private void SetModuleFeature(ModuleController controller) {
      labelRate.Visible = labelCurrency.Visible = lookUpEditCurrencyCode.Visible = textEditCurrencyRate.Visible = controller.MultiCurrency.Enable;
      // EditValue.ToString() needs a non-null currency, which InitForm provides by setting the
      // local code before the first call.
      if (lookUpEditCurrencyCode.EditValue.ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) {
        textEditCurrencyRate.Visible = labelRate.Visible = false;
      }

      labelProject.Visible = ucProjectSelector1.Visible = controller.Project.Enable;
      labelDepartment.Visible = ucDepartmentSelector1.Visible = controller.Department.Enable;

      myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "P");
      comboBoxEditComparison.Properties.Items.Clear();
      for (int i = 0; i < myReportFormats.Length; i++) {
        comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
      }
      comboBoxEditComparison.SelectedIndex = 0;
    }

    /// <summary>
    /// Copies every control into myOption and builds a ReportOption for currency, rate, date and
    /// dimensions. ReportFactory then creates the profit-and-loss definition, and ReportBuilder
    /// evaluates it into a ReportModel. Because myOption changes in place, unsaved screen edits
    /// also reach the advanced-options dialog and the next save. Exceptions propagate to the button
    /// handlers, which catch only data-access and date-range errors.
    /// </summary>
    private ReportModel GenerateReport() {
      myOption.Title1 = textEditTitle1.Text;
      myOption.Title2 = textEditTitle2.Text;
      // With the second-description option on, the typed title is dropped. Title2 then comes from
      // custom text key "PL_TITLE", or from "PL_TITLE2" under English UI with the new format, with
      // the localized string passed alongside each key.
      if (checkEdit2ndDesc.Checked) {
        FRCustomText _customText = new FRCustomText(myDBSetting);
        string title2 = _customText.GetText2(
                "PL_TITLE", Localizer.GetString(FinancialReportStringId.PL_TITLE));
        if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat) {
          title2 = _customText.GetText2(
                  "PL_TITLE2", Localizer.GetString(FinancialReportStringId.PL_TITLE2));
        }    
        myOption.Title2 = title2;
      }
      myOption.ShowAccNo = checkEditShowAccNo.Checked;
      myOption.ShowZeroBalance = checkEditShowZero.Checked;
      myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
      // The spin editor is integer-only with a range of 1 to 100, so its text parses as a whole
      // number of periods.
      myOption.Periods = int.Parse(spinEditNumber.Text);
      myOption.Ascending = checkEditAscending.Checked;
      // Rebuilt from scratch: only rows checked now are stored, each by its first column value.
      // Hiding the list does not clear it, so checks left from an earlier project or department
      // format are still collected.
      myOption.ProjOrDeptList.Clear();
      for (int i = 0; i < checkedListBox.ItemCount; i++) {
        if (checkedListBox.GetItemChecked(i)) {
          myOption.ProjOrDeptList.Add(((System.Data.DataRowView)checkedListBox.GetItem(i))[0]);
        }
      }
      myOption.BudgetName = comboBoxEditBudgetName.SelectedItem as string;
      // Relies on myReportFormats and the combo items sharing the same order.
      myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
      myOption.WithPercent = checkEditWithPercent.Checked;
      myOption.AppropriationOnNewPage = checkEditAppNewPage.Checked;
      myOption.NetProfitLossOnly = checkEditNetProfitLossOnly.Checked;
      myOption.HasAccumulatedProfitLoss = checkEditHasAccProfitLoss.Checked;
      myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
      myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;
      myOption.WithPercent2 = checkEditShowPercent2.Checked;
      myOption.UseAccountGroupLevel = checkEditUseAccountGroupLevel.Checked;
      myOption.SortByAccDescription = checkEditSortByAccDesc.Checked;

      ReportOption reportOption = new ReportOption(myDBSetting);
      reportOption.CurrencyCode = lookUpEditCurrencyCode.Text;
      // The rate is parsed from the box text even when the box is hidden for the local currency.
      reportOption.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(textEditCurrencyRate.Text);
      reportOption.Date = dateEdit1.DateTime;
      
      // A Range filter copies From and To, and a Select filter copies each chosen entry. Any other
      // filter type leaves the dimension as ReportOption created it. The department block below
      // follows the same rule.
      if (myProjectFilter.Type == TelroNex.SearchFilter.FilterType.Range) {
        reportOption.Project.Type = DimensionType.Range;
        reportOption.Project.From = myProjectFilter.From;
        reportOption.Project.To = myProjectFilter.To;
      } else if (myProjectFilter.Type == TelroNex.SearchFilter.FilterType.Select) {
        reportOption.Project.Type = DimensionType.Select;
        for (int i = 0; i < myProjectFilter.Count; i++) {
          reportOption.Project.Add(myProjectFilter[i]);
        }
      }
      if (myDepartmentFilter.Type == TelroNex.SearchFilter.FilterType.Range) {
        reportOption.Department.Type = DimensionType.Range;
        reportOption.Department.From = myDepartmentFilter.From;
        reportOption.Department.To = myDepartmentFilter.To;
      } else if (myDepartmentFilter.Type == TelroNex.SearchFilter.FilterType.Select) {
        reportOption.Department.Type = DimensionType.Select;
        for (int i = 0; i < myDepartmentFilter.Count; i++) {
          reportOption.Department.Add(myDepartmentFilter[i]);
        }
      }
      // CreateProfitLossReport receives both options, and reportOption is passed again to
      // GenerateReport for evaluation.
      return new ReportBuilder(myDBSetting).GenerateReport(
        new ReportFactory(myDBSetting).CreateProfitLossReport(myOption, reportOption), reportOption);
    }


    /// <summary>
    /// Re-reads the currency list each time the window gains focus, so currencies added while it
    /// was inactive become selectable. A load error is shown, but the form stays open.
    /// </summary>
    private void FormProfitLossCmd_Activated(object sender, System.EventArgs e) {
      try {
        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
      } catch (DataAccessException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      }
    }

    /// <summary>
    /// KeyPreview is enabled in InitializeComponent, so Escape closes the form even when a child
    /// editor has focus.
    /// </summary>
    private void FormProfitLossCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape) {
        Close();
      }
    }

    private void FormProfitLossCmd_Load(object sender, System.EventArgs e) {
      InitForm();
    }

    /// <summary>
    /// Fires during InitForm and on every user change. System.Convert.ToString turns a null
    /// EditValue into an empty string, which returns early and leaves the visibility and the rate
    /// untouched.
    /// </summary>
    private void lookUpEditCurrencyCode_EditValueChanged(object sender, System.EventArgs e) {
      string currency = System.Convert.ToString(lookUpEditCurrencyCode.EditValue);
      if (currency.Length == 0) return;
      labelRate.Visible = textEditCurrencyRate.Visible = currency == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ? false : true;
      try {
        Currency c = Currency.Create(myDBSetting);
        // The rate is the bank buy rate for today, not for the date in dateEdit1, and changing
        // that date does not refresh it.
        textEditCurrencyRate.EditValue = c.GetBankBuyRate(currency, DateTime.Today);
      } catch (DataAccessException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      }
    }

    /// <summary>
    /// Budget controls show only when the code contains a lowercase 'm' or 'y' and is not "Custom",
    /// which itself contains 'm'. So "ymm" shows them, while "YMM" and "PM" hide them. Month, year
    /// and quarter codes show the period count, reset it to 1 and hide the list. "Custom" shows
    /// only the column editor button, and "PY"/"PM" or "DY"/"DM" reload the checked list.
    /// </summary>
    private void comboBoxEditComparison_EditValueChanged(object sender, System.EventArgs e) {
      int index = comboBoxEditComparison.SelectedIndex;
      // Assumes a valid SelectedIndex and a combo that holds myReportFormats in order.
      string code = myReportFormats[index].Code;

      if (code != "Custom" && (code.IndexOf('m') != -1 || code.IndexOf('y') != -1)) {
        labelBudgetName.Visible = comboBoxEditBudgetName.Visible = true;
      } else {
        labelBudgetName.Visible = comboBoxEditBudgetName.Visible = false;
      }

      if (code == "MM" || code == "YMM" || code == "BB" || code == "YBBB" || code =="mm" || code == "ymm") {
        labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
        spinEditNumber.EditValue = 1;
        labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
        checkedListBox.Visible = false;
        simpleButtonEditColumns.Visible = false;
        checkAllButton.Visible = uncheckAllButton.Visible = false;
      } else if (code == "YY") {
        labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
        spinEditNumber.EditValue = 1;
        labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
        checkedListBox.Visible = false;
        simpleButtonEditColumns.Visible = false;
        checkAllButton.Visible = uncheckAllButton.Visible = false;
      } else if (code == "QQ" || code == "YQQ") {
        labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
        spinEditNumber.EditValue = 1;
        labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
        checkedListBox.Visible = false;
        simpleButtonEditColumns.Visible = false;
        checkAllButton.Visible = uncheckAllButton.Visible = false;
      } else if (code == "Custom") {
        labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
        checkedListBox.Visible = false;
        simpleButtonEditColumns.Visible = true;
        checkAllButton.Visible = uncheckAllButton.Visible = false;
      } else {
        labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
        simpleButtonEditColumns.Visible = false;
        try {
          if (code == "PY" || code == "PM") {
            System.Data.DataTable table = DataHelper.Create(myDBSetting).GetProjects();
            // The added boolean "Select" column is the list's ValueMember and gives each row its
            // check state, while "Description" supplies the caption. Each reload binds a new
            // table, so earlier checks are not carried over.
            table.Columns.Add("Select", typeof(bool));
            checkedListBox.DataSource = table;
            checkedListBox.Visible = true;
            checkAllButton.Visible = uncheckAllButton.Visible = true;
          } else if (code == "DY" || code == "DM") {
            System.Data.DataTable table = DataHelper.Create(myDBSetting).GetDepartments();
            table.Columns.Add("Select", typeof(bool));
            checkedListBox.DataSource = table;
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
    /// Returns at once when the FRSPLPreview right is refused. The print and Excel-export right
    /// names are passed into ReportInfo for the preview window.
    /// </summary>
    private void previewButton_Click(object sender, System.EventArgs e) {
      if (!myUserAuthentication.AccessRight.IsAccessible(TelroNex.Authentication.AccessRightStringId.FRSPLPreview.ToString(), this)) return;
      try {
        string reportTitle = Localizer.GetString(FinancialReportStringId.ProfitAndLossStatement);
        TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(
          reportTitle, TelroNex.Authentication.AccessRightStringId.FRSPLPrint.ToString(), TelroNex.Authentication.AccessRightStringId.FRSPLExportExcel.ToString(), "");

        DevExpress.XtraReports.UI.XtraReport report = (new XtraReportUtil(myDBSetting)).
          BuildReport(myDBSetting, GenerateReport());
        PrintFix fix = new PrintFix(report, reportTitle, myDBSetting, null, "", reportInfo, false);
        string typeToCreate;
        // The preview form type is chosen by ReportTool.UseRibbonPreviewForm and created by its
        // assembly-qualified name. The Type array and the object array must match one of its
        // constructors position by position.
        if (TelroNex.Report.ReportTool.UseRibbonPreviewForm) {
          typeToCreate = typeof(FormRibbonPreview).AssemblyQualifiedName;
        }
        else {
          typeToCreate = typeof(FormPreview).AssemblyQualifiedName;
        }
        ThreadForm frm = new ThreadForm(typeToCreate,
          new Type[] { typeof(DBSetting), typeof(DevExpress.XtraReports.UI.XtraReport),
              typeof(string), typeof(TelroNex.Report.ReportInfo),
              typeof(BasicReportOption), typeof(PrintFix) },
          new object[] { myDBSetting, report, 
              reportTitle, reportInfo, 
              new TelroNex.BasicReportOption(), fix });
        frm.Show();
      } catch (DataAccessException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      } catch (DateOutOfRangeException) {
        AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
      }
    }

    /// <summary>
    /// Builds the report the same way as preview, guarded by FRSPLPrint, and goes straight to the
    /// print dialog.
    /// </summary>
    private void printButton_Click(object sender, System.EventArgs e) {
      if (!myUserAuthentication.AccessRight.IsAccessible(TelroNex.Authentication.AccessRightStringId.FRSPLPrint.ToString(), this)) return;
      try {
        string reportTitle = Localizer.GetString(FinancialReportStringId.ProfitAndLossStatement);
        TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(
          reportTitle, TelroNex.Authentication.AccessRightStringId.FRSPLPrint.ToString(), TelroNex.Authentication.AccessRightStringId.FRSPLExportExcel.ToString(), "");

        DevExpress.XtraReports.UI.XtraReport report = (new XtraReportUtil(myDBSetting)).
          BuildReport(myDBSetting, GenerateReport());
        PrintFix fix = new PrintFix(report, reportTitle, myDBSetting, null, "", reportInfo, true);
        DevExpress.XtraReports.UI.XtraReportExtensions.PrintDialog(report);
      } catch (DataAccessException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      } catch (DateOutOfRangeException) {
        AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
      }
    }

    /// <summary>
    /// The report is generated only after the user confirms a file name, so cancelling does no
    /// database work. The dialog is disposed in finally on every path, including errors.
    /// </summary>
    private void exportButton_Click(object sender, System.EventArgs e) {
      if (!myUserAuthentication.AccessRight.IsAccessible(TelroNex.Authentication.AccessRightStringId.FRSPLExportExcel.ToString(), this)) return;
      System.Windows.Forms.FileDialog fileDialog = new SaveFileDialog();
      try {
        fileDialog.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
        fileDialog.AddExtension = true;
        fileDialog.DefaultExt = "xml";
        fileDialog.Filter = "Excel File (*.xml)|*.xml";
        if (fileDialog.ShowDialog(this) == DialogResult.OK) {
          ReportModel report = GenerateReport();
          ExcelExportUtil.WriteExcelFile(fileDialog.FileName, report, "Report");
        }
      } catch (System.IO.IOException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      } catch (DataAccessException ex) {
        AppMessage.ShowErrorMessage(this, ex.Message);
      } catch (DateOutOfRangeException) {
        AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
      } finally {
        fileDialog.Dispose();
      }
    }

    private void closeButton_Click(object sender, System.EventArgs e) {
      Close();
    }

    /// <summary>
    /// Passes the live myOption and the "__$PL" key. Any fields the dialog sets that the main form
    /// does not copy from its controls reach the next GenerateReport unchanged.
    /// </summary>
    private void advancedOptionsButton_Click(object sender, System.EventArgs e) {
      FormAdvancedOptions form = new FormAdvancedOptions(myOption, "__$PL", myDBSetting);
      form.ShowDialog(this);
    }

    /// <summary>
    /// Works on the same myOption, and its button is visible only for the "Custom" format.
    /// </summary>
    private void simpleButtonEditColumns_Click(object sender, EventArgs e) {
      FormEditColumns form = new FormEditColumns(myOption, myDBSetting);
      form.ShowDialog(this);
    }

    /// <summary>
    /// A result that is not a PLReportOption returns without changes. Unlike InitForm, titles are
    /// always restored here. The format index is set first, because the handler it raises resets
    /// the period count and reloads the list that the check loop below reads.
    /// </summary>
    private void linkLabelLoadCriteria_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
      FormLoadCriteria form = new FormLoadCriteria("P", myDBSetting);
      if (form.ShowDialog() == DialogResult.OK) {
        PLReportOption option = form.Option as PLReportOption;
        if (option == null) return;
        myOption = option;
        for (int i = 0; i < myReportFormats.Length; i++) {
          if (myOption.ReportFormat == myReportFormats[i].Code) {
            comboBoxEditComparison.SelectedIndex = i;
            break;
          }
        }
        comboBoxEditBudgetName.SelectedItem = myOption.BudgetName;
        textEditTitle1.Text = myOption.Title1;
        textEditTitle2.Text = myOption.Title2;
        checkEditShowAccNo.Checked = myOption.ShowAccNo;
        checkEditShowZero.Checked = myOption.ShowZeroBalance;
        checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
        checkEditWithPercent.Checked = myOption.WithPercent; 
        checkEditAppNewPage.Checked = myOption.AppropriationOnNewPage;
        checkEditNetProfitLossOnly.Checked = myOption.NetProfitLossOnly;
        checkEditHasAccProfitLoss.Checked = myOption.HasAccumulatedProfitLoss;
        spinEditAccountLevel.Text = myOption.AccountLevel.ToString();
        checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
        checkEditShowPercent2.Checked = myOption.WithPercent2;
        checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
        checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
        spinEditNumber.Text = myOption.Periods.ToString();
        for (int i = 0; i < checkedListBox.ItemCount; i++) {
          object obj = ((System.Data.DataRowView)checkedListBox.GetItem(i))[0];
          bool isFound = false;
          for (int j = 0; j < myOption.ProjOrDeptList.Count; j++) {
            if (myOption.ProjOrDeptList[j].Equals(obj)) {
              checkedListBox.SetItemChecked(i, true);
              isFound = true;
              break;
            }
          }
          if (!isFound) {
            checkedListBox.SetItemChecked(i, false);
          }
        }
        checkEditAscending.Checked = myOption.Ascending;
      }
    }

    /// <summary>
    /// Copies the controls into myOption as GenerateReport does, but keeps the typed second title
    /// even with the second-description option on. It stores no currency, date or dimension
    /// filters, since those live only in ReportOption.
    /// </summary>
    private void linkLabelSaveCriteria_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
      myOption.Title1 = textEditTitle1.Text;
      myOption.Title2 = textEditTitle2.Text;
      myOption.ShowAccNo = checkEditShowAccNo.Checked;
      myOption.ShowZeroBalance = checkEditShowZero.Checked;
      myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
      myOption.Periods = int.Parse(spinEditNumber.Text);
      myOption.ProjOrDeptList.Clear();
      for (int i = 0; i < checkedListBox.ItemCount; i++) {
        if (checkedListBox.GetItemChecked(i)) {
          myOption.ProjOrDeptList.Add(((System.Data.DataRowView)checkedListBox.GetItem(i))[0]);
        }
      }
      myOption.BudgetName = comboBoxEditBudgetName.SelectedItem as string;
      myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
      myOption.WithPercent = checkEditWithPercent.Checked;
      myOption.WithPercent2 = checkEditShowPercent2.Checked;
      myOption.AppropriationOnNewPage = checkEditAppNewPage.Checked;
      myOption.NetProfitLossOnly = checkEditNetProfitLossOnly.Checked;
      myOption.HasAccumulatedProfitLoss = checkEditHasAccProfitLoss.Checked;
      myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
      myOption.Ascending = checkEditAscending.Checked;
      myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;
      myOption.UseAccountGroupLevel = checkEditUseAccountGroupLevel.Checked;
      myOption.SortByAccDescription = checkEditSortByAccDesc.Checked;
      FormSaveCriteria form = new FormSaveCriteria("P", myOption, myDBSetting);
      form.ShowDialog();
    }

    /// <summary>
    /// Applies to every row in the list's current data source, including rows left from an earlier
    /// fill while the list is hidden.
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
    /// Opens the account-group setup modally for the PnL type; the using block disposes it on
    /// return.
    /// </summary>
    private void barBtnSetAccountGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      using (FormSetAccountGroup frm = new FormSetAccountGroup(myDBSetting, SetAccountGroupType.PnL)) {
        frm.ShowDialog(this);
      }
    }

    private void barBtnSetCustomText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      using (FormCustomText frm = new FormCustomText("PL", myDBSetting)) {
        frm.ShowDialog(this);
      }
    }

    /// <summary>
    /// Removes the module listener before releasing components, so the controller no longer invokes
    /// SetModuleFeature on a disposed form. The null check covers a form closed before InitForm
    /// registered the listener.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (myModuleDelegate != null) ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Resource helpers for InitializeComponent that append a property suffix to the key. For
    /// example, key "dateEdit1.Properties" reads "dateEdit1.Properties.AutoHeight". The unboxing
    /// casts need every such resource to exist, because casting null to bool throws.
    /// </summary>
    private static void ApplyRepositoryItemResources(System.ComponentModel.ComponentResourceManager resources,
        DevExpress.XtraEditors.Repository.RepositoryItem item, string key) {
      item.AccessibleDescription = resources.GetString(key + ".AccessibleDescription");
      item.AccessibleName = resources.GetString(key + ".AccessibleName");
      item.AutoHeight = (bool)resources.GetObject(key + ".AutoHeight");
    }

    /// <summary>
    /// Adds one editor button whose kind is read from the resource "&lt;key&gt;.Buttons".
    /// </summary>
    private static void AddResourceButton(System.ComponentModel.ComponentResourceManager resources,
        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit item, string key) {
      item.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(
          (DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject(key + ".Buttons")) });
    }

    /// <summary>
    /// Reads all nine mask settings from resources. Each non-string value must be stored with the
    /// exact enum, bool or char type, or its cast throws.
    /// </summary>
    private static void ApplyMaskResources(System.ComponentModel.ComponentResourceManager resources,
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item, string key) {
      item.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject(key + ".Mask.AutoComplete");
      item.Mask.BeepOnError = (bool)resources.GetObject(key + ".Mask.BeepOnError");
      item.Mask.EditMask = resources.GetString(key + ".Mask.EditMask");
      item.Mask.IgnoreMaskBlank = (bool)resources.GetObject(key + ".Mask.IgnoreMaskBlank");
      item.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject(key + ".Mask.MaskType");
      item.Mask.PlaceHolder = (char)resources.GetObject(key + ".Mask.PlaceHolder");
      item.Mask.SaveLiteral = (bool)resources.GetObject(key + ".Mask.SaveLiteral");
      item.Mask.ShowPlaceHolders = (bool)resources.GetObject(key + ".Mask.ShowPlaceHolders");
      item.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject(key + ".Mask.UseMaskAsDisplayFormat");
    }

    private static void ApplyNullValuePromptResources(System.ComponentModel.ComponentResourceManager resources,
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item, string key) {
      item.NullValuePrompt = resources.GetString(key + ".NullValuePrompt");
      item.NullValuePromptShowForEmptyValue = (bool)resources.GetObject(key + ".NullValuePromptShowForEmptyValue");
    }

    /// <summary>
    /// Sets the shared repository-item properties first, then the caption and the three display
    /// texts.
    /// </summary>
    private static void ApplyCheckEditResources(System.ComponentModel.ComponentResourceManager resources,
        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item, string key) {
      ApplyRepositoryItemResources(resources, item, key);
      item.Caption = resources.GetString(key + ".Caption");
      item.DisplayValueChecked = resources.GetString(key + ".DisplayValueChecked");
      item.DisplayValueGrayed = resources.GetString(key + ".DisplayValueGrayed");
      item.DisplayValueUnchecked = resources.GetString(key + ".DisplayValueUnchecked");
    }

    /// <summary>
    /// CausesValidation is turned off, so clicking the bar area does not trigger validation of the
    /// focused editor.
    /// </summary>
    private static void ApplyBarDockControlResources(System.ComponentModel.ComponentResourceManager resources,
        DevExpress.XtraBars.BarDockControl control, string name) {
      resources.ApplyResources(control, name);
      control.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject(name + ".Appearance.GradientMode");
      control.Appearance.Image = (System.Drawing.Image)resources.GetObject(name + ".Appearance.Image");
      control.CausesValidation = false;
    }

    /// <summary>
    /// Property objects are wrapped in BeginInit/EndInit and containers in
    /// SuspendLayout/ResumeLayout, so resource values are applied in bulk before layout runs. Event
    /// handlers are wired here, so the EditValueChanged handlers are already attached when InitForm
    /// later sets values.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProfitLossCmd));
      dateEdit1 = new DevExpress.XtraEditors.DateEdit();
      label1 = new System.Windows.Forms.Label();
      textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
      textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
      label2 = new System.Windows.Forms.Label();
      previewButton = new DevExpress.XtraEditors.SimpleButton();
      printButton = new DevExpress.XtraEditors.SimpleButton();
      checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
      checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
      comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
      labelNumber = new System.Windows.Forms.Label();
      lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
      textEditCurrencyRate = new DevExpress.XtraEditors.TextEdit();
      closeButton = new DevExpress.XtraEditors.SimpleButton();
      exportButton = new DevExpress.XtraEditors.SimpleButton();
      labelCurrency = new System.Windows.Forms.Label();
      labelRate = new System.Windows.Forms.Label();
      ucProjectSelector1 = new UCAllProjectsSelector();
      ucDepartmentSelector1 = new UCAllDepartmentsSelector();
      labelProject = new System.Windows.Forms.Label();
      labelDepartment = new System.Windows.Forms.Label();
      groupBox1 = new DevExpress.XtraEditors.GroupControl();
      checkEditSortByAccDesc = new DevExpress.XtraEditors.CheckEdit();
      checkEditUseAccountGroupLevel = new DevExpress.XtraEditors.CheckEdit();
      checkEditShowPercent2 = new DevExpress.XtraEditors.CheckEdit();
      checkEditShowParentAccAmount = new DevExpress.XtraEditors.CheckEdit();
      checkEditHasAccProfitLoss = new DevExpress.XtraEditors.CheckEdit();
      checkEditNetProfitLossOnly = new DevExpress.XtraEditors.CheckEdit();
      checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
      spinEditAccountLevel = new DevExpress.XtraEditors.SpinEdit();
      label4 = new System.Windows.Forms.Label();
      checkEditWithPercent = new DevExpress.XtraEditors.CheckEdit();
      checkEditAppNewPage = new DevExpress.XtraEditors.CheckEdit();
      groupBox2 = new DevExpress.XtraEditors.GroupControl();
      checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
      uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
      checkAllButton = new DevExpress.XtraEditors.SimpleButton();
      labelBudgetName = new System.Windows.Forms.Label();
      comboBoxEditBudgetName = new DevExpress.XtraEditors.ComboBoxEdit();
      simpleButtonEditColumns = new DevExpress.XtraEditors.SimpleButton();
      spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
      checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
      panelButtons = new DevExpress.XtraEditors.PanelControl();
      barManager1 = new DevExpress.XtraBars.BarManager();
      bar1 = new DevExpress.XtraBars.Bar();
      barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      barBtnSetAccountGroup = new DevExpress.XtraBars.BarButtonItem();
      barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
      mainPanel = new DevExpress.XtraEditors.PanelControl();
      linkLabelLoadCriteria = new System.Windows.Forms.LinkLabel();
      linkLabelSaveCriteria = new System.Windows.Forms.LinkLabel();
      advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
      panelHeader1 = new PanelHeader();
      ((System.ComponentModel.ISupportInitialize)dateEdit1.Properties.CalendarTimeProperties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dateEdit1.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditTitle1.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditTitle2.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowZero.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEdit2ndDesc.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)comboBoxEditComparison.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lookUpEditCurrencyCode.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditCurrencyRate.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)groupBox1).BeginInit();
      groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)checkEditSortByAccDesc.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditUseAccountGroupLevel.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowPercent2.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowParentAccAmount.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditHasAccProfitLoss.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditNetProfitLossOnly.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowAccNo.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spinEditAccountLevel.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditWithPercent.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkEditAppNewPage.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)groupBox2).BeginInit();
      groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)checkEditAscending.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)comboBoxEditBudgetName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spinEditNumber.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkedListBox).BeginInit();
      ((System.ComponentModel.ISupportInitialize)panelButtons).BeginInit();
      panelButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)mainPanel).BeginInit();
      mainPanel.SuspendLayout();
      SuspendLayout();
      // 
      // dateEdit1
      // 
      resources.ApplyResources(dateEdit1, "dateEdit1");
      dateEdit1.Name = "dateEdit1";
      ApplyRepositoryItemResources(resources, dateEdit1.Properties, "dateEdit1.Properties");
      AddResourceButton(resources, dateEdit1.Properties, "dateEdit1.Properties");
      ApplyRepositoryItemResources(resources, dateEdit1.Properties.CalendarTimeProperties, "dateEdit1.Properties.CalendarTimeProperties");
      AddResourceButton(resources, dateEdit1.Properties.CalendarTimeProperties, "dateEdit1.Properties.CalendarTimeProperties");
      ApplyMaskResources(resources, dateEdit1.Properties.CalendarTimeProperties, "dateEdit1.Properties.CalendarTimeProperties");
      ApplyNullValuePromptResources(resources, dateEdit1.Properties.CalendarTimeProperties, "dateEdit1.Properties.CalendarTimeProperties");
      ApplyMaskResources(resources, dateEdit1.Properties, "dateEdit1.Properties");
      ApplyNullValuePromptResources(resources, dateEdit1.Properties, "dateEdit1.Properties");
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // textEditTitle1
      // 
      resources.ApplyResources(textEditTitle1, "textEditTitle1");
      textEditTitle1.Name = "textEditTitle1";
      ApplyRepositoryItemResources(resources, textEditTitle1.Properties, "textEditTitle1.Properties");
      ApplyMaskResources(resources, textEditTitle1.Properties, "textEditTitle1.Properties");
      ApplyNullValuePromptResources(resources, textEditTitle1.Properties, "textEditTitle1.Properties");
      // 
      // textEditTitle2
      // 
      resources.ApplyResources(textEditTitle2, "textEditTitle2");
      textEditTitle2.Name = "textEditTitle2";
      ApplyRepositoryItemResources(resources, textEditTitle2.Properties, "textEditTitle2.Properties");
      ApplyMaskResources(resources, textEditTitle2.Properties, "textEditTitle2.Properties");
      ApplyNullValuePromptResources(resources, textEditTitle2.Properties, "textEditTitle2.Properties");
      // 
      // label2
      // 
      resources.ApplyResources(label2, "label2");
      label2.Name = "label2";
      // 
      // previewButton
      // 
      resources.ApplyResources(previewButton, "previewButton");
      previewButton.Name = "previewButton";
      previewButton.Click += new System.EventHandler(previewButton_Click);
      // 
      // printButton
      // 
      resources.ApplyResources(printButton, "printButton");
      printButton.Name = "printButton";
      printButton.Click += new System.EventHandler(printButton_Click);
      // 
      // checkEditShowZero
      // 
      resources.ApplyResources(checkEditShowZero, "checkEditShowZero");
      checkEditShowZero.Name = "checkEditShowZero";
      ApplyCheckEditResources(resources, checkEditShowZero.Properties, "checkEditShowZero.Properties");
      // 
      // checkEdit2ndDesc
      // 
      resources.ApplyResources(checkEdit2ndDesc, "checkEdit2ndDesc");
      checkEdit2ndDesc.Name = "checkEdit2ndDesc";
      ApplyCheckEditResources(resources, checkEdit2ndDesc.Properties, "checkEdit2ndDesc.Properties");
      // 
      // comboBoxEditComparison
      // 
      resources.ApplyResources(comboBoxEditComparison, "comboBoxEditComparison");
      comboBoxEditComparison.Name = "comboBoxEditComparison";
      ApplyRepositoryItemResources(resources, comboBoxEditComparison.Properties, "comboBoxEditComparison.Properties");
      AddResourceButton(resources, comboBoxEditComparison.Properties, "comboBoxEditComparison.Properties");
      comboBoxEditComparison.Properties.DropDownRows = 10;
      ApplyNullValuePromptResources(resources, comboBoxEditComparison.Properties, "comboBoxEditComparison.Properties");
      comboBoxEditComparison.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      comboBoxEditComparison.EditValueChanged += new System.EventHandler(comboBoxEditComparison_EditValueChanged);
      // 
      // labelNumber
      // 
      resources.ApplyResources(labelNumber, "labelNumber");
      labelNumber.Name = "labelNumber";
      // 
      // lookUpEditCurrencyCode
      // 
      resources.ApplyResources(lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
      lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
      ApplyRepositoryItemResources(resources, lookUpEditCurrencyCode.Properties, "lookUpEditCurrencyCode.Properties");
      AddResourceButton(resources, lookUpEditCurrencyCode.Properties, "lookUpEditCurrencyCode.Properties");
      lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
      ApplyNullValuePromptResources(resources, lookUpEditCurrencyCode.Properties, "lookUpEditCurrencyCode.Properties");
      lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(lookUpEditCurrencyCode_EditValueChanged);
      // 
      // textEditCurrencyRate
      // 
      resources.ApplyResources(textEditCurrencyRate, "textEditCurrencyRate");
      textEditCurrencyRate.Name = "textEditCurrencyRate";
      ApplyRepositoryItemResources(resources, textEditCurrencyRate.Properties, "textEditCurrencyRate.Properties");
      ApplyMaskResources(resources, textEditCurrencyRate.Properties, "textEditCurrencyRate.Properties");
      ApplyNullValuePromptResources(resources, textEditCurrencyRate.Properties, "textEditCurrencyRate.Properties");
      // 
      // closeButton
      // 
      resources.ApplyResources(closeButton, "closeButton");
      closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      closeButton.Name = "closeButton";
      closeButton.Click += new System.EventHandler(closeButton_Click);
      // 
      // exportButton
      // 
      resources.ApplyResources(exportButton, "exportButton");
      exportButton.Name = "exportButton";
      exportButton.Click += new System.EventHandler(exportButton_Click);
      // 
      // labelCurrency
      // 
      resources.ApplyResources(labelCurrency, "labelCurrency");
      labelCurrency.Name = "labelCurrency";
      // 
      // labelRate
      // 
      resources.ApplyResources(labelRate, "labelRate");
      labelRate.Name = "labelRate";
      // 
      // ucProjectSelector1
      // 
      resources.ApplyResources(ucProjectSelector1, "ucProjectSelector1");
      ucProjectSelector1.Name = "ucProjectSelector1";
      // 
      // ucDepartmentSelector1
      // 
      resources.ApplyResources(ucDepartmentSelector1, "ucDepartmentSelector1");
      ucDepartmentSelector1.Name = "ucDepartmentSelector1";
      // 
      // labelProject
      // 
      resources.ApplyResources(labelProject, "labelProject");
      labelProject.Name = "labelProject";
      // 
      // labelDepartment
      // 
      resources.ApplyResources(labelDepartment, "labelDepartment");
      labelDepartment.Name = "labelDepartment";
      // 
      // groupBox1
      // 
      resources.ApplyResources(groupBox1, "groupBox1");
      groupBox1.Controls.Add(checkEditSortByAccDesc);
      groupBox1.Controls.Add(checkEditUseAccountGroupLevel);
      groupBox1.Controls.Add(checkEditShowPercent2);
      groupBox1.Controls.Add(checkEditShowParentAccAmount);
      groupBox1.Controls.Add(checkEditHasAccProfitLoss);
      groupBox1.Controls.Add(checkEditNetProfitLossOnly);
      groupBox1.Controls.Add(checkEditShowZero);
      groupBox1.Controls.Add(checkEdit2ndDesc);
      groupBox1.Controls.Add(checkEditShowAccNo);
      groupBox1.Controls.Add(spinEditAccountLevel);
      groupBox1.Controls.Add(label4);
      groupBox1.Controls.Add(checkEditWithPercent);
      groupBox1.Controls.Add(checkEditAppNewPage);
      groupBox1.Name = "groupBox1";
      // 
      // checkEditSortByAccDesc
      // 
      resources.ApplyResources(checkEditSortByAccDesc, "checkEditSortByAccDesc");
      checkEditSortByAccDesc.Name = "checkEditSortByAccDesc";
      ApplyCheckEditResources(resources, checkEditSortByAccDesc.Properties, "checkEditSortByAccDesc.Properties");
      // 
      // checkEditUseAccountGroupLevel
      // 
      resources.ApplyResources(checkEditUseAccountGroupLevel, "checkEditUseAccountGroupLevel");
      checkEditUseAccountGroupLevel.Name = "checkEditUseAccountGroupLevel";
      ApplyCheckEditResources(resources, checkEditUseAccountGroupLevel.Properties, "checkEditUseAccountGroupLevel.Properties");
      // 
      // checkEditShowPercent2
      // 
      resources.ApplyResources(checkEditShowPercent2, "checkEditShowPercent2");
      checkEditShowPercent2.Name = "checkEditShowPercent2";
      ApplyCheckEditResources(resources, checkEditShowPercent2.Properties, "checkEditShowPercent2.Properties");
      // 
      // checkEditShowParentAccAmount
      // 
      resources.ApplyResources(checkEditShowParentAccAmount, "checkEditShowParentAccAmount");
      checkEditShowParentAccAmount.Name = "checkEditShowParentAccAmount";
      ApplyCheckEditResources(resources, checkEditShowParentAccAmount.Properties, "checkEditShowParentAccAmount.Properties");
      // 
      // checkEditHasAccProfitLoss
      // 
      resources.ApplyResources(checkEditHasAccProfitLoss, "checkEditHasAccProfitLoss");
      checkEditHasAccProfitLoss.Name = "checkEditHasAccProfitLoss";
      ApplyCheckEditResources(resources, checkEditHasAccProfitLoss.Properties, "checkEditHasAccProfitLoss.Properties");
      // 
      // checkEditNetProfitLossOnly
      // 
      resources.ApplyResources(checkEditNetProfitLossOnly, "checkEditNetProfitLossOnly");
      checkEditNetProfitLossOnly.Name = "checkEditNetProfitLossOnly";
      ApplyCheckEditResources(resources, checkEditNetProfitLossOnly.Properties, "checkEditNetProfitLossOnly.Properties");
      // 
      // checkEditShowAccNo
      // 
      resources.ApplyResources(checkEditShowAccNo, "checkEditShowAccNo");
      checkEditShowAccNo.Name = "checkEditShowAccNo";
      ApplyCheckEditResources(resources, checkEditShowAccNo.Properties, "checkEditShowAccNo.Properties");
      // 
      // spinEditAccountLevel
      // 
      resources.ApplyResources(spinEditAccountLevel, "spinEditAccountLevel");
      spinEditAccountLevel.Name = "spinEditAccountLevel";
      ApplyRepositoryItemResources(resources, spinEditAccountLevel.Properties, "spinEditAccountLevel.Properties");
      spinEditAccountLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton() });
      spinEditAccountLevel.Properties.IsFloatValue = false;
      ApplyMaskResources(resources, spinEditAccountLevel.Properties, "spinEditAccountLevel.Properties");
      spinEditAccountLevel.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
      spinEditAccountLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
      ApplyNullValuePromptResources(resources, spinEditAccountLevel.Properties, "spinEditAccountLevel.Properties");
      // 
      // label4
      // 
      resources.ApplyResources(label4, "label4");
      label4.Name = "label4";
      // 
      // checkEditWithPercent
      // 
      resources.ApplyResources(checkEditWithPercent, "checkEditWithPercent");
      checkEditWithPercent.Name = "checkEditWithPercent";
      ApplyCheckEditResources(resources, checkEditWithPercent.Properties, "checkEditWithPercent.Properties");
      // 
      // checkEditAppNewPage
      // 
      resources.ApplyResources(checkEditAppNewPage, "checkEditAppNewPage");
      checkEditAppNewPage.Name = "checkEditAppNewPage";
      ApplyCheckEditResources(resources, checkEditAppNewPage.Properties, "checkEditAppNewPage.Properties");
      // 
      // groupBox2
      // 
      resources.ApplyResources(groupBox2, "groupBox2");
      groupBox2.Controls.Add(checkEditAscending);
      groupBox2.Controls.Add(uncheckAllButton);
      groupBox2.Controls.Add(checkAllButton);
      groupBox2.Controls.Add(labelBudgetName);
      groupBox2.Controls.Add(comboBoxEditBudgetName);
      groupBox2.Controls.Add(simpleButtonEditColumns);
      groupBox2.Controls.Add(comboBoxEditComparison);
      groupBox2.Controls.Add(labelNumber);
      groupBox2.Controls.Add(spinEditNumber);
      groupBox2.Controls.Add(checkedListBox);
      groupBox2.Name = "groupBox2";
      // 
      // checkEditAscending
      // 
      resources.ApplyResources(checkEditAscending, "checkEditAscending");
      checkEditAscending.Name = "checkEditAscending";
      ApplyCheckEditResources(resources, checkEditAscending.Properties, "checkEditAscending.Properties");
      // 
      // uncheckAllButton
      // 
      resources.ApplyResources(uncheckAllButton, "uncheckAllButton");
      uncheckAllButton.Name = "uncheckAllButton";
      uncheckAllButton.Click += new System.EventHandler(uncheckAllButton_Click);
      // 
      // checkAllButton
      // 
      resources.ApplyResources(checkAllButton, "checkAllButton");
      checkAllButton.Name = "checkAllButton";
      checkAllButton.Click += new System.EventHandler(checkAllButton_Click);
      // 
      // labelBudgetName
      // 
      resources.ApplyResources(labelBudgetName, "labelBudgetName");
      labelBudgetName.Name = "labelBudgetName";
      // 
      // comboBoxEditBudgetName
      // 
      resources.ApplyResources(comboBoxEditBudgetName, "comboBoxEditBudgetName");
      comboBoxEditBudgetName.Name = "comboBoxEditBudgetName";
      ApplyRepositoryItemResources(resources, comboBoxEditBudgetName.Properties, "comboBoxEditBudgetName.Properties");
      AddResourceButton(resources, comboBoxEditBudgetName.Properties, "comboBoxEditBudgetName.Properties");
      ApplyNullValuePromptResources(resources, comboBoxEditBudgetName.Properties, "comboBoxEditBudgetName.Properties");
      comboBoxEditBudgetName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // simpleButtonEditColumns
      // 
      resources.ApplyResources(simpleButtonEditColumns, "simpleButtonEditColumns");
      simpleButtonEditColumns.Name = "simpleButtonEditColumns";
      simpleButtonEditColumns.Click += new System.EventHandler(simpleButtonEditColumns_Click);
      // 
      // spinEditNumber
      // 
      resources.ApplyResources(spinEditNumber, "spinEditNumber");
      spinEditNumber.Name = "spinEditNumber";
      ApplyRepositoryItemResources(resources, spinEditNumber.Properties, "spinEditNumber.Properties");
      spinEditNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton() });
      spinEditNumber.Properties.IsFloatValue = false;
      ApplyMaskResources(resources, spinEditNumber.Properties, "spinEditNumber.Properties");
      spinEditNumber.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
      spinEditNumber.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
      ApplyNullValuePromptResources(resources, spinEditNumber.Properties, "spinEditNumber.Properties");
      // 
      // checkedListBox
      // 
      resources.ApplyResources(checkedListBox, "checkedListBox");
      checkedListBox.DisplayMember = "Description";
      checkedListBox.Name = "checkedListBox";
      checkedListBox.ValueMember = "Select";
      // 
      // panelButtons
      // 
      resources.ApplyResources(panelButtons, "panelButtons");
      panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelButtons.Controls.Add(printButton);
      panelButtons.Controls.Add(closeButton);
      panelButtons.Controls.Add(previewButton);
      panelButtons.Controls.Add(exportButton);
      panelButtons.Name = "panelButtons";
      // 
      // barManager1
      // 
      barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
      barManager1.DockControls.Add(barDockControlTop);
      barManager1.DockControls.Add(barDockControlBottom);
      barManager1.DockControls.Add(barDockControlLeft);
      barManager1.DockControls.Add(barDockControlRight);
      barManager1.Form = this;
      barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barSubItem1, barBtnSetAccountGroup, barButtonItem1, barBtnSetCustomText });
      barManager1.MainMenu = bar1;
      barManager1.MaxItemId = 4;
      // 
      // bar1
      // 
      bar1.BarName = "Custom 1";
      bar1.DockCol = 0;
      bar1.DockRow = 0;
      bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(barSubItem1, true) });
      bar1.OptionsBar.MultiLine = true;
      bar1.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(bar1, "bar1");
      // 
      // barSubItem1
      // 
      resources.ApplyResources(barSubItem1, "barSubItem1");
      barSubItem1.Id = 0;
      barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(barBtnSetAccountGroup),
        new DevExpress.XtraBars.LinkPersistInfo(barBtnSetCustomText) });
      barSubItem1.MergeOrder = 1;
      barSubItem1.Name = "barSubItem1";
      // 
      // barBtnSetAccountGroup
      // 
      resources.ApplyResources(barBtnSetAccountGroup, "barBtnSetAccountGroup");
      barBtnSetAccountGroup.Id = 1;
      barBtnSetAccountGroup.Name = "barBtnSetAccountGroup";
      barBtnSetAccountGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnSetAccountGroup_ItemClick);
      // 
      // barBtnSetCustomText
      // 
      resources.ApplyResources(barBtnSetCustomText, "barBtnSetCustomText");
      barBtnSetCustomText.Id = 3;
      barBtnSetCustomText.Name = "barBtnSetCustomText";
      barBtnSetCustomText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnSetCustomText_ItemClick);
      // 
      // bar dock controls
      // 
      ApplyBarDockControlResources(resources, barDockControlTop, "barDockControlTop");
      ApplyBarDockControlResources(resources, barDockControlBottom, "barDockControlBottom");
      ApplyBarDockControlResources(resources, barDockControlLeft, "barDockControlLeft");
      ApplyBarDockControlResources(resources, barDockControlRight, "barDockControlRight");
      // 
      // barButtonItem1
      // 
      resources.ApplyResources(barButtonItem1, "barButtonItem1");
      barButtonItem1.Id = 2;
      barButtonItem1.Name = "barButtonItem1";
      // 
      // mainPanel
      // 
      resources.ApplyResources(mainPanel, "mainPanel");
      mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      mainPanel.Controls.Add(linkLabelLoadCriteria);
      mainPanel.Controls.Add(linkLabelSaveCriteria);
      mainPanel.Controls.Add(advancedOptionsButton);
      mainPanel.Controls.Add(lookUpEditCurrencyCode);
      mainPanel.Controls.Add(textEditCurrencyRate);
      mainPanel.Controls.Add(labelCurrency);
      mainPanel.Controls.Add(labelRate);
      mainPanel.Controls.Add(ucProjectSelector1);
      mainPanel.Controls.Add(ucDepartmentSelector1);
      mainPanel.Controls.Add(labelProject);
      mainPanel.Controls.Add(labelDepartment);
      mainPanel.Controls.Add(dateEdit1);
      mainPanel.Controls.Add(groupBox1);
      mainPanel.Controls.Add(label1);
      mainPanel.Controls.Add(panelButtons);
      mainPanel.Controls.Add(label2);
      mainPanel.Controls.Add(groupBox2);
      mainPanel.Controls.Add(textEditTitle1);
      mainPanel.Controls.Add(textEditTitle2);
      mainPanel.Name = "mainPanel";
      // 
      // linkLabelLoadCriteria
      // 
      resources.ApplyResources(linkLabelLoadCriteria, "linkLabelLoadCriteria");
      linkLabelLoadCriteria.Name = "linkLabelLoadCriteria";
      linkLabelLoadCriteria.TabStop = true;
      linkLabelLoadCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabelLoadCriteria_LinkClicked);
      // 
      // linkLabelSaveCriteria
      // 
      resources.ApplyResources(linkLabelSaveCriteria, "linkLabelSaveCriteria");
      linkLabelSaveCriteria.Name = "linkLabelSaveCriteria";
      linkLabelSaveCriteria.TabStop = true;
      linkLabelSaveCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabelSaveCriteria_LinkClicked);
      // 
      // advancedOptionsButton
      // 
      resources.ApplyResources(advancedOptionsButton, "advancedOptionsButton");
      advancedOptionsButton.Name = "advancedOptionsButton";
      advancedOptionsButton.Click += new System.EventHandler(advancedOptionsButton_Click);
      // 
      // panelHeader1
      // 
      resources.ApplyResources(panelHeader1, "panelHeader1");
      panelHeader1.HelpTopicId = "Profit_and_Loss_Statement.htm";
      panelHeader1.Name = "panelHeader1";
      // 
      // FormProfitLossCmd
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      Controls.Add(mainPanel);
      Controls.Add(panelHeader1);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      KeyPreview = true;
      Name = "FormProfitLossCmd";
      SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      Activated += new System.EventHandler(FormProfitLossCmd_Activated);
      Load += new System.EventHandler(FormProfitLossCmd_Load);
      KeyDown += new System.Windows.Forms.KeyEventHandler(FormProfitLossCmd_KeyDown);
      ((System.ComponentModel.ISupportInitialize)dateEdit1.Properties.CalendarTimeProperties).EndInit();
      ((System.ComponentModel.ISupportInitialize)dateEdit1.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditTitle1.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditTitle2.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowZero.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEdit2ndDesc.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)comboBoxEditComparison.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)lookUpEditCurrencyCode.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditCurrencyRate.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)groupBox1).EndInit();
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)checkEditSortByAccDesc.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditUseAccountGroupLevel.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowPercent2.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowParentAccAmount.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditHasAccProfitLoss.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditNetProfitLossOnly.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditShowAccNo.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)spinEditAccountLevel.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditWithPercent.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkEditAppNewPage.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)groupBox2).EndInit();
      groupBox2.ResumeLayout(false);
      groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)checkEditAscending.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)comboBoxEditBudgetName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)spinEditNumber.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkedListBox).EndInit();
      ((System.ComponentModel.ISupportInitialize)panelButtons).EndInit();
      panelButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
      ((System.ComponentModel.ISupportInitialize)mainPanel).EndInit();
      mainPanel.ResumeLayout(false);
      mainPanel.PerformLayout();
      ResumeLayout(false);
    }
  }
}
