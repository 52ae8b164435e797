/*
 * Loads, edits and reports the monthly balances of one fiscal year as an account tree whose rows
 * nest through AccNo and ParentAccNo. The constructor takes the first fiscal year row, derives the
 * month count from its dates, loads a PBalanceDetail and hands the same finalized table to a
 * LastYearBalanceHelper, which drives the report buttons. Load then builds one amount column per
 * month, plus a home-amount column per month when foreign accounts exist, and binds the table.
 * Inquiry reloads everything for the chosen fiscal year, project and department. Save and Cancel
 * follow PBalanceDetail.HasChanges, and moving between rows locks or unlocks the month columns
 * according to that row's CanEdit flag and currency. SetPeriodTitle must run before SetUpTreeList,
 * because the column captions index the month labels it builds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;
using DevExpress.XtraBars;
using FormProject = CYDETOR.TelroNex.GL.YearToDate.FormProject;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.LastYearBalance {
  [SingleInstanceThreadForm]
  public partial class FormLastYearBalance : DevExpress.XtraEditors.XtraForm {
		#region "Declaration Variable"
    DBSetting myDBSetting;
    LastYearBalance myLastYearBalance;
    LastYearBalanceHelper myFormHelper;
    PBalanceDetail myPBalanceDetail;
    /// <summary>
    /// Holds one label per month in "MMM yyyy" form, starting from myStartingDate. SetPeriodTitle
    /// fills it and SetUpTreeList reads it for captions, so its length has to match NoOfMonth.
    /// </summary>
    string[] myDateInWordArr;
    /// <summary>
    /// Decides whether Save is shown and whether month columns may be unlocked on focus. It starts
    /// true, and after an inquiry it is true only when the action is Edit and both the project and
    /// department selections are editable.
    /// </summary>
    bool myCanEdit;
    bool myProjCanEdit;
    bool myDeptCanEdit;
    /// <summary>
    /// These are the project and department that were last applied by Inquiry. Save reloads with
    /// them.
    /// </summary>
    string myProjNo;
    string myDeptNo;
    /// <summary>
    /// These are the pending selections from the pickers. They take effect only when Inquiry copies
    /// them into myProjNo, myDeptNo and the detail object.
    /// </summary>
    string myTempProjNo;
    string myTempDeptNo;
    string myProjDesc;
    string myDeptDesc;
    /// <summary>
    /// Holds the currency code of the last editable row whose month columns were unlocked.
    /// FocusedNodeChanged uses it to skip redoing the same column settings.
    /// </summary>
    string myPrevCurrencyCode;
    DateTime myStartingDate;    
    private Period myStartPeriodNo;
    private Period myEndPeriodNo;
    /// <summary>
    /// Holds the id of the node whose column settings were last applied, with -1 meaning none yet,
    /// so refocusing the same node does nothing.
    /// </summary>
    private int myCurrentNodeID = -1;
    /// <summary>
    /// Records the state left by the last focus pass: -1 means unknown, 0 means month columns
    /// unlocked and 1 means locked.
    /// </summary>
    private int myTreeColumnReadOnlyOption = -1;
    /// <summary>
    /// Holds the number of months in the fiscal year: end period number minus start period number
    /// plus one. For example, start 5 and end 16 give 12.
    /// </summary>
    private int NoOfMonth = 0;
    GeneralSetting myGeneralSetting;
    protected DecimalSetting myDecimalSetting;
    protected UserAuthentication myUserAuthentication;
    /// <summary>
    /// The delegate is kept so that Dispose can remove the same listener that Load registered.
    /// </summary>
    private ModuleControllerListenerDelegate myModuleDelegate;
		#endregion

    public FormLastYearBalance(DBSetting dbSetting) {
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);      
      myDBSetting = dbSetting;
      myLastYearBalance = LastYearBalance.Create(myDBSetting);
      myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
      myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
      myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

      // "__#Def#__" selects the default null project and department. AssignProjDept shows it as an
      // empty number box.
      myProjNo = "__#Def#__";
      myDeptNo = "__#Def#__";
      myProjDesc = "Default Null Project";
      myDeptDesc = "Default Null Department";
      myLastYearBalance.GetFiscalYearList();
      lookUpEdit_FiscalYear.Properties.DataSource = myLastYearBalance.FiscalYearTable;
      // EditValue takes the first row's FiscalYearName, the ValueMember, so the lookup starts on
      // the same year that is loaded below.
      if (myLastYearBalance.FiscalYearTable.Rows.Count > 0)
        lookUpEdit_FiscalYear.EditValue = myLastYearBalance.FiscalYearTable.Rows[0][lookUpEdit_FiscalYear.Properties.ValueMember];

      // If no fiscal years exist, or the dates give zero or fewer months, myPBalanceDetail stays
      // null and Load shows a message and closes the form.
      if (myLastYearBalance.FiscalYearTable.Rows.Count > 0) {
        DateTime startDate = Convert.ToDateTime(myLastYearBalance.FiscalYearTable.Rows[0]["FromDate"]);
        DateTime endDate = Convert.ToDateTime(myLastYearBalance.FiscalYearTable.Rows[0]["ToDate"]);
        myStartPeriodNo = new Period(startDate);
        myEndPeriodNo = new Period(endDate);
        NoOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
        if (NoOfMonth > 0) {
          myPBalanceDetail = myLastYearBalance.LoadData(NoOfMonth, myProjNo, myDeptNo, false, startDate, endDate);
          myStartingDate = startDate;
          myFormHelper = new LastYearBalanceHelper(dbSetting);
          // The helper gets the same table instance that the tree will show, so report data
          // follows on-screen edits.
          myFormHelper.DtblPBalance = myPBalanceDetail.FinalizePBalanceTable;
          myFormHelper.DtblAccType = myPBalanceDetail.AccTypeTable;
          // The helper receives empty project and department numbers rather than the sentinel,
          // matching how Inquiry maps both sentinels to "".
          myFormHelper.ProjNo = "";
          myFormHelper.DeptNo = "";
          myFormHelper.ProjDesc = "Default Null Project";
          myFormHelper.DeptDesc = "Default Null Department";
          myPBalanceDetail.StartPeriodNo = myStartPeriodNo.PeriodNo;
          myPBalanceDetail.EndPeriodNo = myEndPeriodNo.PeriodNo;
          myPBalanceDetail.Action = PBalanceDetail.ModifyAction.Edit;
          myPBalanceDetail.ProjCanEdit = true;
          myPBalanceDetail.DeptCanEdit = true;
          myProjCanEdit = true;
          myDeptCanEdit = true;
          myCanEdit = true;
          myTempProjNo = "__#Def#__";
          myTempDeptNo = "__#Def#__";
          txtProjDesc.Text = "Default Null Project";
          txtDeptDesc.Text = "Default Null Department";
          // The order matters: SetFormProperties reads the detail's action, SetPeriodTitle needs
          // myFormHelper and myStartingDate, and UpdateStatus reads HasChanges after the table is
          // generated.
          AssignProjDept();
          SetFormProperties();
          SetPeriodTitle();
          myPBalanceDetail.GeneratePBalanceTable();
          UpdateStatus();
        }
      }

      // This replaces the designer's lookup columns with localized ones that use the configured
      // short date format.
      SetupLookUpEdit();
      CustomizeTreeListLayout layout = new CustomizeTreeListLayout(dbSetting, this.Name, treeListPBalance);
      RefreshDesignReport();
      // The listener re-runs RefreshDesignReport whenever access rights change, so the Design
      // Report item is shown or hidden without reopening the form.
      myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
      CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Last_Year_Balance_Maintenance.htm");
      Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(LastYearBalanceStringId.OpenedLastYearBalanceMaintenanceWindow, this.myUserAuthentication.LoginUserID));
    }

    /// <summary>
    /// Clears the lookup's columns and adds three: the fiscal year name at width 150, then the from
    /// and to dates at width 100 each, shown in the general short date format.
    /// </summary>
    private void SetupLookUpEdit() {
      lookUpEdit_FiscalYear.Properties.Columns.Clear();
      lookUpEdit_FiscalYear.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FiscalYearName", Localizer.GetString(CommonStringId.FiscalYear), 150));
      lookUpEdit_FiscalYear.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FromDate", Localizer.GetString(CommonStringId.FromDate2), 100, DevExpress.Utils.FormatType.DateTime, myGeneralSetting.ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
      lookUpEdit_FiscalYear.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ToDate", Localizer.GetString(CommonStringId.ToDate2), 100, DevExpress.Utils.FormatType.DateTime, myGeneralSetting.ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
    }

    /// <summary>
    /// Both the "__#ALL#__" and "__#Def#__" sentinels display as empty numbers; any other value is
    /// shown as it is. The description boxes are left untouched.
    /// </summary>
    private void AssignProjDept() {
      if (myTempProjNo == "__#ALL#__" || myTempProjNo == "__#Def#__")
        txtProjNo.Text = "";
      else
        txtProjNo.Text = myTempProjNo;

      if (myTempDeptNo == "__#ALL#__" || myTempDeptNo == "__#Def#__")
        txtDeptNo.Text = "";
      else
        txtDeptNo.Text = myTempDeptNo;
    }

    /// <summary>
    /// Builds the window title as the Edit or View caption followed by the project and department
    /// wrapped in angle brackets. For example, the default project with department D1 gives
    /// "Default Null Project, " + "D1" + the localized department suffix. Save is made visible only
    /// when myCanEdit holds and the action is Edit.
    /// </summary>
    public void SetFormProperties() {
      string displayProjDeptTitle = "";
      if (myPBalanceDetail.ProjectNo == "__#ALL#__")
        displayProjDeptTitle = Localizer.GetString(LastYearBalanceStringId.Code_AllProjects);
      else if (myPBalanceDetail.ProjectNo == "__#Def#__")
        displayProjDeptTitle = "Default Null Project" + ", ";
      else
        displayProjDeptTitle = myPBalanceDetail.ProjectNo + Localizer.GetString(LastYearBalanceStringId.Code_Project);

      if (myPBalanceDetail.DepartmentNo == "__#ALL#__")
        displayProjDeptTitle += "All Departments";
      else if (myPBalanceDetail.DepartmentNo == "__#Def#__")
        displayProjDeptTitle += "Default Null Department";
      else
        displayProjDeptTitle = displayProjDeptTitle + myPBalanceDetail.DepartmentNo + Localizer.GetString(LastYearBalanceStringId.Code_Department);

      displayProjDeptTitle = "<" + displayProjDeptTitle + ">";
      if (myCanEdit) {
        if (this.myPBalanceDetail.Action == PBalanceDetail.ModifyAction.Edit) {
          this.sBtnSave.Visible = true;
          displayProjDeptTitle = Localizer.GetString(LastYearBalanceStringId.Code_EditLastYearBalance) + displayProjDeptTitle;
          // myPanelHeader is a separate field from the designer's panelHeader1 and is updated only
          // when it is non-null; Load sets panelHeader1 itself.
          if (this.myPanelHeader != null) {
            this.myPanelHeader.Header = Localizer.GetString(LastYearBalanceStringId.Code_EditLastYearBalance);
            this.myPanelHeader.Hint = Localizer.GetString(LastYearBalanceStringId.Hint_EditLastYearBalance);
          }
        }
        else {
          this.sBtnSave.Visible = false;
          displayProjDeptTitle = Localizer.GetString(LastYearBalanceStringId.Code_ViewLastYearBalance) + displayProjDeptTitle;
          if (this.myPanelHeader != null) {
            this.myPanelHeader.Header = Localizer.GetString(LastYearBalanceStringId.Code_ViewLastYearBalance);
            this.myPanelHeader.Hint = Localizer.GetString(LastYearBalanceStringId.Hint_ViewLastYearBalance);
          }
        }
      }
      else {
        this.sBtnSave.Visible = false;
        displayProjDeptTitle = Localizer.GetString(LastYearBalanceStringId.Code_ViewLastYearBalance) + displayProjDeptTitle;
        if (this.myPanelHeader != null) {
          this.myPanelHeader.Header = Localizer.GetString(LastYearBalanceStringId.Code_ViewLastYearBalance);
          this.myPanelHeader.Hint = Localizer.GetString(LastYearBalanceStringId.Hint_ViewLastYearBalance);
        }
      }
      this.Text = displayProjDeptTitle;
    }

    /// <summary>
    /// Each label is myStartingDate moved forward by monthCounter months, so entry 0 is the start
    /// month and entry NoOfMonth-1 is the last month. Month names follow the current culture.
    /// </summary>
    public void SetPeriodTitle() {
      this.myDateInWordArr = new string[NoOfMonth];
      for (Int32 monthCounter = 0; monthCounter < NoOfMonth; monthCounter++) {
        this.myDateInWordArr[monthCounter] = this.myStartingDate.AddMonths(monthCounter).ToString("MMM yyyy");
      }
      myFormHelper.LabelMonth = myDateInWordArr;
    }

    /// <summary>
    /// Calls the save handler directly with null arguments. It returns true whenever the user
    /// agreed, even if the save handler's own confirmation is then declined.
    /// </summary>
    private bool AskSave() {
      if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(LastYearBalanceStringId.Code_Save), Localizer.GetString(LastYearBalanceStringId.ConfirmMessage_SaveCurrentFiscalYear))) {
        this.sBtnSave_Click(null, null);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Rebuilds the month columns for the current NoOfMonth and currency mode, then rebinds the
    /// table. It is safe to call repeatedly because earlier month columns are removed first.
    /// </summary>
    private void SetUpTreeList() {
      #region Setup Tree Column
      int columnIndex = 0;
      // index - columnIndex is the real position once removals are counted. For example, with
      // [Description, Month1Amt, Month1HomeAmt, Index], both month columns are removed at position
      // 1, Index stays at position 1, and the loop stops when position 2 equals Count 2.
      for (int index = 0; index - columnIndex < treeListPBalance.Columns.Count; index++) {
        DevExpress.XtraTreeList.Columns.TreeListColumn temp = treeListPBalance.Columns[index-columnIndex];
        if (temp.FieldName.IndexOf("Month") >= 0) {
          treeListPBalance.Columns.Remove(temp);
          columnIndex++;
        }
      }

      DevExpress.XtraTreeList.Columns.TreeListColumn[] columns;
      // Multi-currency needs two columns per month, amount and home amount, so the array is twice
      // the month count.
      if (myFormHelper.HasMultiCurrency)
        columns = new DevExpress.XtraTreeList.Columns.TreeListColumn[this.NoOfMonth * 2];
      else
        columns = new DevExpress.XtraTreeList.Columns.TreeListColumn[this.NoOfMonth];

      // New columns get visible indexes after the fixed columns that survived the removal loop.
      int currentVisibleIndex = treeListPBalance.Columns.Count;
      int arrayIndex = 0;
      String curFormatString = myDecimalSetting.GetCurrencyFormatString(0);
      // One repository text edit is shared by every amount column, and the footer sums use the
      // currency format string.
      DevExpress.XtraEditors.Repository.RepositoryItemTextEdit amtTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      treeListPBalance.RepositoryItems.Add(amtTextEdit);

      for (int monthCounter = 1; monthCounter <= this.NoOfMonth; monthCounter++) {
        DevExpress.XtraTreeList.Columns.TreeListColumn newColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        columns[arrayIndex++] = newColumn;
        // The caption indexes myDateInWordArr, so SetPeriodTitle must already have built at least
        // NoOfMonth labels.
        newColumn.Caption = Localizer.GetString(LastYearBalStringId.Amt, this.myDateInWordArr[monthCounter - 1]);
        // The field names must match the data table's columns. CellValueChanged and
        // FocusedNodeChanged depend on the "Month", "Amt" and "HomeAmt" pieces of these names.
        newColumn.FieldName = "Month" + monthCounter + "Amt";
        newColumn.Name = "treeListColMonth" + monthCounter + "Amt";
        newColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
        newColumn.SummaryFooterStrFormat = curFormatString;
        newColumn.VisibleIndex = currentVisibleIndex++;
        newColumn.ColumnEdit = amtTextEdit;

        if (myFormHelper.HasMultiCurrency) {
          newColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
          columns[arrayIndex++] = newColumn;
          newColumn.Caption = Localizer.GetString(LastYearBalStringId.HomeAmt, this.myDateInWordArr[monthCounter - 1]);
          newColumn.FieldName = "Month" + monthCounter + "HomeAmt";
          newColumn.Name = "treeListColMonth" + monthCounter + "HomeAmt";
          newColumn.VisibleIndex = currentVisibleIndex++;
          newColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
          newColumn.SummaryFooterStrFormat = curFormatString;
          newColumn.ColumnEdit = amtTextEdit;
        }
      }
      treeListPBalance.Columns.AddRange(columns);

      // Each column lookup returns the shared amtTextEdit, so every call configures that same item
      // as a currency editor.
      FormControlUtil util = new FormControlUtil(myDBSetting, false);
      for (int monthCounter = 1; monthCounter <= this.NoOfMonth; monthCounter++) {
        string curName = "Month" + monthCounter + "Amt";
        util.SetupRepositoryItem(treeListPBalance.Columns[curName].ColumnEdit, "Currency");
        if (myFormHelper.HasMultiCurrency) {
          curName = "Month" + monthCounter + "HomeAmt";
          util.SetupRepositoryItem(treeListPBalance.Columns[curName].ColumnEdit, "Currency");
        }
      }
      #endregion

      // The table is bound only after the columns exist, so BestFitColumns can size them from the
      // data.
      treeListPBalance.DataSource = myPBalanceDetail.FinalizePBalanceTable;
      treeListPBalance.BestFitColumns();
    }

    private void FormLastYearBalance_Load(object sender, EventArgs e) {
      // A null detail means the constructor found no usable fiscal year, so the user is told and
      // the form closes before any layout is built.
      if (myPBalanceDetail != null) {
        GL gl = GL.Create(myDBSetting);        
        // HasMultiCurrency must be set before SetUpTreeList, because it decides whether
        // home-amount columns are created.
        myFormHelper.HasMultiCurrency = gl.HasForeignAccount;
        SetUpTreeList();
        treeListPBalance.ExpandAll();
        // Focusing the first node raises FocusedNodeChanged, which sets the read-only state of the
        // month columns for that row.
        treeListPBalance.FocusedNode = treeListPBalance.Nodes[0];

        if (myPBalanceDetail.Action == PBalanceDetail.ModifyAction.Edit) {
          panelHeader1.Header = Localizer.GetString(LastYearBalanceStringId.Code_EditLastYearBalance);
          panelHeader1.Hint = Localizer.GetString(LastYearBalanceStringId.Hint_EditLastYearBalance);
        }
        else {
          panelHeader1.Header = Localizer.GetString(LastYearBalanceStringId.Code_ViewLastYearBalance);
          panelHeader1.Hint = Localizer.GetString(LastYearBalanceStringId.Hint_ViewLastYearBalance);
        }
      }
      else {
        AppMessage.ShowInformationMessage(Localizer.GetString(LastYearBalanceStringId.ShowMessage_NoLastYearBalanceToEdit));
        this.Close();
        return;
      }

      this.SetModuleFeature();
      myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
      // The listener lets the top panel re-layout when the project or department modules are
      // switched on or off while the form is open.
      ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
      // The checkbox starts from the helper's saved criteria, and its CheckedChanged handler
      // writes changes back.
      this.checkEditZeroBal.Checked = myFormHelper.Criteria.IncludeZeroBalance;      
    }

    /// <summary>
    /// The four branches cover every combination of the project and department modules. They decide
    /// which pickers show and where the Inquiry button and panel sizes go. Design-time pixel values
    /// are scaled by AutoScaleDimensions/96. For example, a width of 120 gives 1.25 × 242 = 302.5,
    /// which Math.Round makes 302 by rounding the midpoint to even.
    /// </summary>
    private void SetModuleFeature() {
      int width = 0;
      int height = 0;
      ModuleController module = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
      // With neither module on, only the fiscal year picker shows and Inquiry sits beside it on
      // the first row.
      if (!module.Project.Enable && !module.Department.Enable) {
        this.panFiscal.Visible = true;
        this.panProject.Visible = false;
        this.panDept.Visible = false;

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (242)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (3)));
        this.sbtnInquiry.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (554)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (32)));
        this.panRight.Size = new System.Drawing.Size(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width/96)*(792)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height/96) * (38)));
        this.panTop.Size = new System.Drawing.Size(width, height);
      }

      // With both modules on, project sits at row 28, department at row 52, and Inquiry beside the
      // department row.
      if (module.Project.Enable && module.Department.Enable) {
        this.panFiscal.Visible = true;
        this.panProject.Visible = true;
        this.panDept.Visible = true;

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (490)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (52)));
        this.sbtnInquiry.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (8)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (28)));
        this.panProject.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (8)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (52)));
        this.panDept.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (554)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (82)));
        this.panRight.Size = new System.Drawing.Size(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (792)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (88)));
        this.panTop.Size = new System.Drawing.Size(width, height);
      }

      // With project only, project takes row 28 and Inquiry moves to that row.
      if (module.Project.Enable && !module.Department.Enable) {
        this.panFiscal.Visible = true;
        this.panProject.Visible = true;
        this.panDept.Visible = false;

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (490)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (28)));
        this.sbtnInquiry.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (8)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (28)));
        this.panProject.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (554)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (56)));
        this.panRight.Size = new System.Drawing.Size(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (792)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (62)));
        this.panTop.Size = new System.Drawing.Size(width, height);
      }

      // With department only, department takes the project's row-28 slot.
      if (!module.Project.Enable && module.Department.Enable) {
        this.panFiscal.Visible = true;
        this.panProject.Visible = false;
        this.panDept.Visible = true;

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (490)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (28)));
        this.sbtnInquiry.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (8)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (28)));
        this.panDept.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (554)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (56)));
        this.panRight.Size = new System.Drawing.Size(width, height);

        width = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * (792)));
        height = Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * (62)));
        this.panTop.Size = new System.Drawing.Size(width, height);
      }
    }

    /// <summary>
    /// BeginInvoke queues SetModuleFeature onto the form's UI thread and returns at once, so the
    /// layout change runs there whichever thread raised the notification.
    /// </summary>
    private void InvokeModuleFeature(ModuleController controller) {
      this.BeginInvoke(new MethodInvoker(SetModuleFeature));
    }

    private void sBtnSave_Click(object sender, EventArgs e) {
      bool IsZeroBalance = true;
      bool AskConfirmation = true;
      int ZeroColumnID = 0;

      Cursor prevCursor = Cursor.Current;
      System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

      // Finds the first column, in column order, whose footer sum is non-zero. ZeroColumnID ends
      // as that column's index, and the loop stops there.
      foreach (TreeListColumn curr in treeListPBalance.Columns) {
        if (Convert.ToDecimal(treeListPBalance.GetSummaryValue(curr, false)) != 0) {
          IsZeroBalance = false;
          break;
        }
        ZeroColumnID++;
      }

      // When every footer sum is zero, the save runs without asking. Otherwise the confirmation
      // names the first non-zero column. For example, if Month1Amt sums to 0 and Month2Amt to 150,
      // Month2Amt's caption is shown with line breaks turned into spaces.
      if (!IsZeroBalance) {
        string displayName = this.treeListPBalance.Columns[ZeroColumnID].Caption.ToString().Replace("\n", " ");
        AskConfirmation = AppMessage.ShowConfirmMessage(this, Localizer.GetString(LastYearBalanceStringId.Code_Save), Localizer.GetString(LastYearBalanceStringId.ConfirmMessage_SaveLastYearBalance, displayName));
      }

      if (AskConfirmation)
        myPBalanceDetail.Save();
      // The reload below uses the applied project and department and runs whether or not the user
      // confirmed.
      UpdateStatus();
      myPBalanceDetail.ProjectNo = myProjNo;
      myPBalanceDetail.DepartmentNo = myDeptNo;
      myPBalanceDetail.GePBalanceDetail();

      Cursor.Current = prevCursor;
    }

    /// <summary>
    /// Save and Cancel are enabled together, and only while the detail reports unsaved changes.
    /// </summary>
    private void UpdateStatus() {
      this.sBtnSave.Enabled = myPBalanceDetail.HasChanges;
      this.sBtnCancel.Enabled = this.sBtnSave.Enabled;
    }

    private void treeListPBalance_CellValueChanged(object sender, CellValueChangedEventArgs e) {
      // Editing an amount column copies the value into the matching home-amount field by replacing
      // the final "Amt". For example, "Month3Amt" becomes "Month3" + "HomeAmt". Edits to a
      // home-amount column are left as typed.
      if (e.Column.FieldName.ToString().IndexOf("HomeAmt") == -1)
        e.Node[e.Column.FieldName.ToString().Substring(0, e.Column.FieldName.Length - 3) + "HomeAmt"] = e.Value;
      // The edit is committed before UpdateStatus so HasChanges already reflects the new value.
      treeListPBalance.EndCurrentEdit();
      this.UpdateStatus();
    }

    private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
      myFormHelper.DesignReport();
    }

    private void barBReportOption_ItemClick(object sender, ItemClickEventArgs e) {
      // Shows the report options dialog and then saves the options held by the helper.
      FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
      myFormHelper.SaveReportOption();
    }

    private void sBtnPreviewReport_Click(object sender, EventArgs e) {
      // Returns silently when the user lacks the preview right. The ReportInfo carries the print
      // and export right codes for use inside the preview.
      if (!myUserAuthentication.AccessRight.IsAccessible("GL_LYB_REPORT_PREVIEW", this))
        return;
      Cursor prevCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      ReportInfo info = new ReportInfo(Localizer.GetString(LastYearBalanceStringId.LastYearBalanceReport), "GL_LYB_REPORT_PRINT", "GL_LYB_REPORT_EXPORT", "");
      // The data source comes from the helper, which shares the table bound to the tree, so the
      // preview reflects what is on screen.
      ReportTool.PreviewReport("LastYearBalance", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, false, myFormHelper.ReportOption, info);

      Cursor.Current = prevCursor;
    }

    private void sBtnCancel_Click(object sender, EventArgs e) {
      // Discards the detail's unsaved edits, then disables Save and Cancel through UpdateStatus.
      myPBalanceDetail.Cancel();
      UpdateStatus();
    }

    private void sBtnPrintReport_Click(object sender, EventArgs e) {
      // Prints directly without a preview, after the same kind of access-right check.
      if (!myUserAuthentication.AccessRight.IsAccessible("GL_LYB_REPORT_PRINT", this))
        return;
      Cursor prevCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      ReportInfo info = new ReportInfo(Localizer.GetString(LastYearBalanceStringId.LastYearBalanceReport), "GL_LYB_REPORT_PRINT", "GL_LYB_REPORT_EXPORT", "");
      ReportTool.PrintReport("LastYearBalance", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, info);
      
      Cursor.Current = prevCursor;
    }

    private void FormLastYearBalance_Closing(object sender, CancelEventArgs e) {
      // With nothing loaded there is nothing to save, so closing goes ahead.
      if (myPBalanceDetail == null)
        return;
      if (myPBalanceDetail.HasChanges) {
        this.Activate();
        // Yes saves and closes once nothing is left unsaved, No closes and drops the edits, and any
        // other answer keeps the form open.
        DialogResult msgResult = AppMessage.ShowConfirmSaveChangesMessage();
        if (msgResult == DialogResult.Yes) {
          sBtnSave.PerformClick();
          // PerformClick runs the save handler with its own confirmation. If the user declines it,
          // changes remain and the close is cancelled.
          e.Cancel = myPBalanceDetail.HasChanges;
        }
        else
          e.Cancel = msgResult == DialogResult.No ? false : true;
      }
    }

    private void sBtnProject_Click(object sender, EventArgs e) {
      Cursor prevCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      Cursor.Current = prevCursor;
      // The dialog starts from the pending project and returns the chosen number, description and
      // CanEdit flag. Nothing reloads until Inquiry applies them.
      using (FormProject form = new FormProject(myPBalanceDetail.GetAllProject())) {
        form.CanEdit = myProjCanEdit;
        form.ProjNo = myTempProjNo;
        form.ProjDesc = txtProjDesc.Text.Trim();
        // The helper takes the description shown before the dialog opens. Inquiry later replaces
        // it with the applied one.
        myFormHelper.ProjDesc = txtProjDesc.Text.Trim();
        form.ShowDialog();
        myProjCanEdit = form.CanEdit;
        myTempProjNo = form.ProjNo;
        txtProjDesc.Text = form.ProjDesc;
        AssignProjDept();
      }
    }

    private void sBtnDept_Click(object sender, EventArgs e) {
      Cursor prevCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      Cursor.Current = prevCursor;
      // This mirrors the project picker: the department choice and its editability stay pending
      // until Inquiry.
      using (FormDepartment form = new FormDepartment(myPBalanceDetail.GetAllDepartment())) {
        form.CanEdit = myDeptCanEdit;
        form.DeptNo = myTempDeptNo;
        form.DeptDesc = txtDeptDesc.Text.Trim();
        myFormHelper.DeptDesc = txtDeptDesc.Text.Trim();
        form.ShowDialog();
        myDeptCanEdit = form.CanEdit;
        myTempDeptNo = form.DeptNo;
        txtDeptDesc.Text = form.DeptDesc;
        AssignProjDept();
      }
    }

    private void sbtnInquiry_Click(object sender, EventArgs e) {
      Cursor prevCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      // Applies the pending selections and reads the date range of the fiscal year row now
      // selected in the lookup.
      myProjNo = myTempProjNo.Trim();
      myDeptNo = myTempDeptNo.Trim();
      myProjDesc = txtProjDesc.Text.Trim();
      myDeptDesc = txtDeptDesc.Text.Trim();
      Object fromDate = lookUpEdit_FiscalYear.GetColumnValue("FromDate");
      Object toDate = lookUpEdit_FiscalYear.GetColumnValue("ToDate");
      DateTime startDate = Convert.ToDateTime(fromDate);
      DateTime endDate = Convert.ToDateTime(toDate);
      myStartPeriodNo = new Period(startDate);
      myEndPeriodNo = new Period(endDate);
      // NoOfMonth is recomputed before AskSave, so the save handler runs while the new month count
      // is already set.
      NoOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;

      // A pending edit is offered for saving only when Save is both enabled and visible, which
      // means there are changes and editing is allowed.
      if (this.sBtnSave.Enabled && this.sBtnSave.Visible)
        AskSave();
      myPBalanceDetail.ProjectNo = myTempProjNo.Trim();
      myPBalanceDetail.DepartmentNo = myTempDeptNo.Trim();
      myPBalanceDetail.StartPeriodNo = myStartPeriodNo.PeriodNo;
      myPBalanceDetail.EndPeriodNo = myEndPeriodNo.PeriodNo;
      myStartingDate = startDate;
      // The detail is fetched for the new filters before the labels and columns are rebuilt, since
      // SetUpTreeList binds FinalizePBalanceTable.
      myPBalanceDetail.GePBalanceDetail();
      SetPeriodTitle();
      SetUpTreeList();
      myPBalanceDetail.ProjCanEdit = myProjCanEdit;
      myPBalanceDetail.DeptCanEdit = myDeptCanEdit;
      // For example, an editable project with a non-editable department gives myCanEdit false,
      // which hides Save and keeps every month column locked.
      if (myPBalanceDetail.Action == PBalanceDetail.ModifyAction.Edit)
        myCanEdit = myProjCanEdit && myDeptCanEdit;
      else
        myCanEdit = false;

      myPBalanceDetail.ResetDtblPBalance();
      myPBalanceDetail.GeneratePBalanceTable();
      // Node ids and column states from the old tree no longer apply, so both trackers are reset
      // to force a full pass on the next focus.
      this.myCurrentNodeID = -1;
      this.myTreeColumnReadOnlyOption = -1;
      treeListPBalance.DataSource = myPBalanceDetail.FinalizePBalanceTable;
      myFormHelper.DtblPBalance = myPBalanceDetail.FinalizePBalanceTable;
      UpdateStatus();
      SetFormProperties();
      this.Refresh();

      // Both sentinels map to an empty number for the report helper, while the description is
      // passed as it is.
      if (myProjNo == "__#Def#__" || myProjNo == "__#ALL#__")
        myFormHelper.ProjNo = "";
      else
        myFormHelper.ProjNo = myProjNo;
      myFormHelper.ProjDesc = myProjDesc;
      if (myDeptNo == "__#Def#__" || myDeptNo == "__#ALL#__")
        myFormHelper.DeptNo = "";
      else
        myFormHelper.DeptNo = myDeptNo;
      myFormHelper.DeptDesc = myDeptDesc;
      treeListPBalance.ExpandAll();
      treeListPBalance.FocusedNode = treeListPBalance.Nodes[0];
      Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(LastYearBalanceStringId.InquiredLastYearBalance, myUserAuthentication.LoginUserID));

      Cursor.Current = prevCursor;
    }

    private void treeListPBalance_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
      // Skips nodes without a data row and repeated focus on the same node.
      DataRowView row = (DataRowView)treeListPBalance.GetDataRecordByNode(e.Node);
      if (row == null || this.myCurrentNodeID == e.Node.Id)
        return;
      this.myCurrentNodeID = e.Node.Id;

      // The row's CanEdit flag and the form-wide myCanEdit must both hold to unlock the month
      // columns; otherwise all month columns are locked.
      if (Convert.ToBoolean(row["CanEdit"]) && this.myCanEdit) {
        foreach (TreeListColumn column in this.treeListPBalance.Columns) {
          if (column.FieldName.ToString().IndexOf("Month1Amt") != -1) {//Add first column amt for enabling editing
            column.OptionsColumn.ReadOnly = false;
            // If the last pass already unlocked columns for a row in the same currency, the later
            // month columns are already correct, so the loop stops at Month1Amt.
            if (this.myTreeColumnReadOnlyOption == 0 && row["CurrencyCode"].ToString() == this.myPrevCurrencyCode)
              break;
          }
          else if (column.FieldName.ToString().IndexOf("HomeAmt") != -1) {
            // Home amounts stay locked for local-currency rows, where they mirror the amount, and
            // are editable for foreign-currency rows. For example, the focused row's currency
            // equals LocalCurrencyCode, so every HomeAmt column is read-only.
            if (row["CurrencyCode"].ToString() == this.myGeneralSetting.LocalCurrencyCode)
              column.OptionsColumn.ReadOnly = true;
            else
              column.OptionsColumn.ReadOnly = false;
          }
          else if (column.FieldName.ToString().IndexOf("Month") != -1) { //Start after first column amt
            // The remaining amount columns are unlocked, and the state and currency are recorded
            // for the early stop above.
            column.OptionsColumn.ReadOnly = false;
            this.myTreeColumnReadOnlyOption = 0;
            this.myPrevCurrencyCode = row["CurrencyCode"].ToString();
          }
        }
      }
      else {
        foreach (TreeListColumn column in this.treeListPBalance.Columns) {
          if (column.FieldName.ToString().IndexOf("Month1Amt") != -1) {//Add first column amt for enabling editing
            column.OptionsColumn.ReadOnly = true;
            // When the last pass already locked the columns, the ones after Month1Amt need no
            // change.
            if (this.myTreeColumnReadOnlyOption == 1)
              break;
          }
          else if (column.FieldName.ToString().IndexOf("Month") != -1) { //Start after first column amt
            // In this branch every month column is locked, home amounts included, and the locked
            // state is recorded.
            column.OptionsColumn.ReadOnly = true;
            this.myTreeColumnReadOnlyOption = 1;
          }
        }
      }
    }

    private void sBtnClose_Click(object sender, EventArgs e) {
      // Closing raises the Closing handler, which asks about unsaved changes.
      this.Close();
    }

    private void checkEditZeroBal_CheckedChanged(object sender, EventArgs e) {
      // Writes the checkbox state into the helper's criteria. It changes nothing on screen by
      // itself.
      myFormHelper.Criteria.IncludeZeroBalance = this.checkEditZeroBal.Checked;      
    }

    private void RefreshDesignReport() {
      // The Design Report item shows only with the TOOLS_RPT_SHOW right. It runs at construction
      // and on every access-right change.
      bool toolsReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
      this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(toolsReport);
    }

    private void FormLastYearBalance_FormClosed(object sender, FormClosedEventArgs e) {
      if (this.myFormHelper != null) {
        try {
          // Any exception from SaveSetting is caught and ignored so that closing always completes.
          // The helper is then cleared.
          myFormHelper.SaveSetting();
        }
        catch {

        }
        this.myFormHelper = null;
      }
    }

    protected override void Dispose(bool disposing) {
      // Removes the module listener that Load registered before disposing the designer components.
      if (ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
        ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
