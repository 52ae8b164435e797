/*
 * Hosts a window for editing or viewing a twelve-month budget for general-ledger accounts, shown
 * as an account tree with one column per month plus a total. The constructor copies the budget,
 * period range and settings into fields and seeds a BudgetFormHelper, which later feeds report
 * preview, printing and design. Year navigation, the project/department inquiry and saving each
 * rebuild BudgetDetail's balance table, rebind the tree and call UpdateStatus, so the Save and
 * Cancel buttons follow BudgetDetail.HasChanges. Project and department picks are held in
 * temporary fields and only take effect when Inquiry is pressed. Editing is allowed only for the
 * Edit action and, after an inquiry, only when both the project and department pickers allow it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using CYDETOR.Application;
using DevExpress.XtraTreeList;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;


namespace CYDETOR.TelroNex.GL.Budget
{
    public class FormModifyBudget : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private BudgetDetail myBudgetDetail;
        private long myBudgetKey;

        private System.DateTime myStartingDate;

        /// <summary>
        /// Start and end of the shown range; Previous and Next replace both with periods exactly
        /// one year earlier or later.
        /// </summary>
        private Period myStartPeriodNo;
        private Period myEndPeriodNo;
        /// <summary>
        /// Twelve "MMM yyyy" captions, one per month column, counted forward from myStartingDate;
        /// the form helper receives the same array for report labels.
        /// </summary>
        private string[] myDateInWordArr;
        /// <summary>
        /// Id of the last tree node whose read-only state was applied; -1 forces the next focus
        /// change to re-evaluate it.
        /// </summary>
        private int myCurrentNodeID = -1;
        /// <summary>
        /// Caches the state last applied to columns Month2 to Total: -1 not yet set, 0 editable, 1
        /// read-only. It lets focus changes skip rewriting eleven columns when the state is
        /// unchanged.
        /// </summary>
        private int myTreeColumnReadOnlyOption = -1;
        /// <summary>
        /// True only when the action is Edit and, after an inquiry, both project and department are
        /// editable; it gates the Save button's visibility and cell editing.
        /// </summary>
        private bool myCanEdit;

        private bool myProjCanEdit;
        private bool myDeptCanEdit;
        /// <summary>
        /// The project and department last applied by Inquiry; sBtnSave_Click reloads BudgetDetail
        /// with these after saving.
        /// </summary>
        private string myProjNo;
        private string myDeptNo;
        /// <summary>
        /// The picker selections, which may be "__#ALL#__" or "__#Def#__"; they stay pending until
        /// sBtnInquiry_Click copies them into myProjNo and myDeptNo.
        /// </summary>
        private string myTempProjNo;
        private string myTempDeptNo;
        private string myProjDesc;
        private string myDeptDesc;
        private BudgetFormHelper myFormHelper;
        private string myBudgetName;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because the body writes to the text boxes, buttons
        /// and tree columns it creates. The body also fixes the editability flags from the action
        /// and fills the period title and month captions. It then generates the balance table
        /// before Load binds it to the tree.
        /// </summary>
        public FormModifyBudget(BudgetDetail budgetDetail, CYDETOR.Data.DBSetting dbSetting, Period StartPeriodNo, Period EndPeriodNo, string budgetName)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myBudgetDetail = budgetDetail;
            myBudgetKey = myBudgetDetail.BudgetKey;
            myProjNo = myBudgetDetail.ProjectNo;
            myDeptNo = myBudgetDetail.DepartmentNo;

            myProjDesc = "Default Null Project";
            myDeptDesc = "Default Null Department";

            myStartPeriodNo = StartPeriodNo;
            myEndPeriodNo = EndPeriodNo;
            myStartingDate = myStartPeriodNo.Date;

            myBudgetName = budgetName;
            myFormHelper = new BudgetFormHelper(dbSetting);
            // The helper shares the same balance table object, so any later rebuild must reassign
            // DtblBudgetPBalance, as navigation, saving and inquiry all do.
            myFormHelper.DtblBudgetPBalance = budgetDetail.BudgetPBalanceTable;
            myFormHelper.DtblAccType = budgetDetail.AccTypeTable;
            myFormHelper.BudgetName = budgetName;

            myFormHelper.ProjNo = "";
            myFormHelper.DeptNo = "";
            myFormHelper.ProjDesc = "Default Null Project";
            myFormHelper.DeptDesc = "Default Null Department";

            // Both pickers start on the "__#Def#__" marker, so AssignProjDept shows empty number
            // boxes next to the default descriptions.
            myTempProjNo = "__#Def#__";
            myTempDeptNo = "__#Def#__";
            txtProjDesc.Text = "Default Null Project";
            txtDeptDesc.Text = "Default Null Department";

            AssignProjDept();

            // Any action other than Edit leaves every edit flag false, making the form view-only
            // from the start.
            if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit)
            {
                myBudgetDetail.ProjCanEdit = true;
                myBudgetDetail.DeptCanEdit = true;

                myProjCanEdit = true;
                myDeptCanEdit = true;

                myCanEdit = true;
            }
            else
            {
                myBudgetDetail.ProjCanEdit = false;
                myBudgetDetail.DeptCanEdit = false;

                myProjCanEdit = false;
                myDeptCanEdit = false;

                myCanEdit = false;
            }

            CustomizeTreeListLayout ct = new CustomizeTreeListLayout(dbSetting, this.Name, treeListBudgetBalance);
            SetFormProperties();
            SetPeriodTitle();
            // The table is generated here but is not bound to the tree until FormModifyBudget_Load
            // runs.
            myBudgetDetail.GenerateBudgetPBalanceTable();
            UpdateStatus();

            RefreshDesignReport();
            // Registering RefreshDesignReport as an access-right listener lets the design-report
            // menu item be shown or hidden again after construction.
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);
        }
        /// <summary>
        /// Copies the pending picker numbers into the read-only number boxes. Either marker
        /// ("__#ALL#__" or "__#Def#__") shows as empty text, and any other value shows as it is.
        /// </summary>
        private void AssignProjDept()
        {
            if (myTempProjNo == "__#ALL#__" || myTempProjNo == "__#Def#__")
            {
                txtProjNo.Text = "";
            }
            else
            {
                txtProjNo.Text = myTempProjNo;
            }
            if (myTempDeptNo == "__#ALL#__" || myTempDeptNo == "__#Def#__")
            {
                txtDeptNo.Text = "";
            }
            else
            {
                txtDeptNo.Text = myTempDeptNo;
            }
        }
        #endregion


        #region Method
        /// <summary>
        /// Builds the window caption from BudgetDetail's current project and department, wrapped in
        /// angle brackets and prefixed with the edit or view label. It also sets Save's visibility
        /// and, once it exists, the panel header text. Save is visible only when myCanEdit is true
        /// and the action is Edit. The null checks matter because the constructor calls this before
        /// FormModifyBudget_Load creates myPanelHeader.
        /// </summary>
        public void SetFormProperties()
        {
            string projectDesc = "";
            if (myBudgetDetail.ProjectNo == "__#ALL#__")
            {
                projectDesc = Localizer.GetString(BudgetStringId.Code_AllProjects) + ", ";
            }
            else if (myBudgetDetail.ProjectNo == "__#Def#__")
            {
                projectDesc = "Default Null Project" + ", ";
            }
            else
            {
                projectDesc = myBudgetDetail.ProjectNo + Localizer.GetString(BudgetStringId.Code_AllProjects) + ", ";
            }
            if (myBudgetDetail.DepartmentNo == "__#ALL#__")
            {
                projectDesc += Localizer.GetString(BudgetStringId.Code_AllDepartments);
            }
            else if (myBudgetDetail.DepartmentNo == "__#Def#__")
            {
                projectDesc += "Default Null Department";
            }
            else
            {
                projectDesc += myBudgetDetail.DepartmentNo + Localizer.GetString(BudgetStringId.Code_Department);
            }

            projectDesc = "<" + projectDesc + ">";

            if (myCanEdit)
            {
                if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit)
                {
                    sBtnSave.Visible = true;
                    projectDesc = Localizer.GetString(BudgetStringId.Code_EditBudgetDetail) + projectDesc;
                    if (myPanelHeader != null)
                    {
                        myPanelHeader.Header = Localizer.GetString(BudgetStringId.Code_EditBudgetDetail) + " :" + myBudgetName;
                        myPanelHeader.Hint = Localizer.GetString(BudgetStringId.ShowMessage_EditBudgetDetailHint);
                    }
                }
                else
                {
                    sBtnSave.Visible = false;
                    projectDesc = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + projectDesc;
                    if (myPanelHeader != null)
                    {
                        myPanelHeader.Header = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + " :" + myBudgetName;
                        myPanelHeader.Hint = Localizer.GetString(BudgetStringId.ShowMessage_ViewBudgetDetailHint);
                    }
                }
            }
            else
            {
                sBtnSave.Visible = false;
                projectDesc = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + projectDesc;
                if (myPanelHeader != null)
                {
                    myPanelHeader.Header = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + " :" + myBudgetName;
                    myPanelHeader.Hint = Localizer.GetString(BudgetStringId.ShowMessage_ViewBudgetDetailHint);
                }
            }

            this.Text = projectDesc;
            // Setting Checked raises checkEditZeroBal_CheckedChanged, which writes the same value
            // back into the criteria.
            checkEditZeroBal.Checked = myFormHelper.Criteria.IncludeZeroBalance;
        }

        /// <summary>
        /// Shows the fiscal-year title for the current range and relabels the twelve month columns
        /// from the start date. It pushes the period numbers into BudgetDetail and the labels into
        /// the helper. For example, a start of Apr 2023 and an end of Mar 2024 give captions Apr
        /// 2023 through Mar 2024, and the title uses the end year, 2024. Previous is disabled only
        /// when the start month and year equal the fiscal year start date.
        /// </summary>
        public void SetPeriodTitle()
        {
            CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            if (myStartingDate.Month == fiscalYear.FiscalYearStartDate.Month && myStartingDate.Year == fiscalYear.FiscalYearStartDate.Year)
            {
                sBtnPrevious.Enabled = false;
            }
            else
            {
                sBtnPrevious.Enabled = true;
            }

            DateTime myEndingDate = myEndPeriodNo.Date;
            String dateTitle = Localizer.GetString(BudgetStringId.Code_FiscalYear) + myEndingDate.Year + " : ";
            // "MMM yyyy" formats with the current culture, so month abbreviations follow the
            // user's locale.
            dateTitle += myStartingDate.ToString("MMM yyyy") + " to " + myEndingDate.ToString("MMM yyyy");

            lblTitle.Text = dateTitle;
            myBudgetDetail.StartPeriodNo = myStartPeriodNo.PeriodNo;
            myBudgetDetail.EndPeriodNo = myEndPeriodNo.PeriodNo;
            // The captions always cover twelve months from the start, whatever the end period
            // holds.
            myDateInWordArr = new string[12];
            for (int i = 0; i < 12; i++)
            {
                myDateInWordArr[i] = myStartingDate.AddMonths(i).ToString("MMM yyyy");
            }

            treeListMonth1.Caption = myDateInWordArr[0];
            treeListMonth2.Caption = myDateInWordArr[1];
            treeListMonth3.Caption = myDateInWordArr[2];
            treeListMonth4.Caption = myDateInWordArr[3];
            treeListMonth5.Caption = myDateInWordArr[4];
            treeListMonth6.Caption = myDateInWordArr[5];
            treeListMonth7.Caption = myDateInWordArr[6];
            treeListMonth8.Caption = myDateInWordArr[7];
            treeListMonth9.Caption = myDateInWordArr[8];
            treeListMonth10.Caption = myDateInWordArr[9];
            treeListMonth11.Caption = myDateInWordArr[10];
            treeListMonth12.Caption = myDateInWordArr[11];

            myFormHelper.LabelMonth = myDateInWordArr;
            myFormHelper.BudgetDetailTitle = dateTitle;
        }
        /// <summary>
        /// Created in FormModifyBudget_Load, so it is null while the constructor runs.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader myPanelHeader;
        /// <summary>
        /// Asks whether to save and, on yes, runs the save handler directly, bypassing the button's
        /// enabled state. It returns true only when the user chose to save.
        /// </summary>
        private bool AskSave()
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BudgetStringId.Code_Save), Localizer.GetString(BudgetStringId.ConfirmMessage_SaveFiscalYearBudget)))
            {
                this.sBtnSave_Click(null, null);
                return true;
            }
            return false;
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Moves the view one year back: it offers to save pending changes, shifts both periods,
        /// rebuilds and rebinds the table, then refocuses the first node. Whatever the save answer,
        /// the shift still goes ahead. Accessing Nodes[0] requires the rebuilt table to produce at
        /// least one node.
        /// </summary>
        private void sBtnPrevious_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (sBtnSave.Enabled)
            {
                AskSave();
            }
            // The start is moved to the first day of the same month a year earlier, for example 1
            // Jul 2023 becomes 1 Jul 2022.
            myStartingDate = new System.DateTime(myStartingDate.Year - 1, myStartingDate.Month, 1);
            myStartPeriodNo = new Period(myStartingDate);
            System.DateTime theEndingDate = new System.DateTime(myEndPeriodNo.Date.Year - 1, myEndPeriodNo.Month, 1);
            myEndPeriodNo = new Period(theEndingDate);

            // SetPeriodTitle must run before the table rebuild because it writes the new period
            // numbers into BudgetDetail.
            SetPeriodTitle();
            myBudgetDetail.ResetDtblBudgetPBalance();
            myBudgetDetail.GenerateBudgetPBalanceTable();

            // Rebinding is required because GenerateBudgetPBalanceTable leaves BudgetPBalanceTable
            // as the object to show, and the helper is pointed at it as well so reports use the
            // new year.
            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;
            myFormHelper.DtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
            UpdateStatus();
            AssignProjDept();
            treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];
            treeListBudgetBalance.ExpandAll();
            System.Windows.Forms.Cursor.Current = oCursor;
        }

        /// <summary>
        /// Mirror of sBtnPrevious_Click, shifting both periods one year forward. SetPeriodTitle
        /// then re-enables Previous, since the new start can no longer match the fiscal year start.
        /// </summary>
        private void sBtnNext_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (sBtnSave.Enabled)
            {
                AskSave();
            }

            myStartingDate = new System.DateTime(myStartingDate.Year + 1, myStartingDate.Month, 1);
            myStartPeriodNo = new Period(myStartingDate);
            System.DateTime theEndingDate = new System.DateTime(myEndPeriodNo.Date.Year + 1, myEndPeriodNo.Month, 1);
            myEndPeriodNo = new Period(theEndingDate);

            SetPeriodTitle();
            myBudgetDetail.ResetDtblBudgetPBalance();
            myBudgetDetail.GenerateBudgetPBalanceTable();

            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;
            myFormHelper.DtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
            UpdateStatus();
            AssignProjDept();
            treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];
            treeListBudgetBalance.ExpandAll();
            System.Windows.Forms.Cursor.Current = oCursor;
        }

        /// <summary>
        /// Binds the tree to the table generated in the constructor and creates the panel header
        /// with the edit or view wording. It hides the project/department pickers whose modules are
        /// disabled and expands the tree with redrawing suspended.
        /// </summary>
        private void FormModifyBudget_Load(object sender, System.EventArgs e)
        {
            myFormHelper.HasMultiCurrency = CYDETOR.TelroNex.Common.GL.Create(myDBSetting).HasForeignAccount;

            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;
            if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit)
            {
                myPanelHeader = new CYDETOR.TelroNex.Controls.PanelHeader(this, Localizer.GetString(BudgetStringId.Code_EditBudgetDetail) + " : " + myBudgetName, Localizer.GetString(BudgetStringId.ShowMessage_EditBudgetDetailHint));
            }
            else
            {
                myPanelHeader = new CYDETOR.TelroNex.Controls.PanelHeader(this, Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + " : " + myBudgetName, Localizer.GetString(BudgetStringId.ShowMessage_ViewBudgetDetailHint));
            }

            // If both modules are off, the whole right panel is hidden. If only one is off, the
            // remaining picker and the Inquiry button move up to the title's row so no gap is
            // left.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable == false && 
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable == false)
            {
                panRight.Visible = false;
            }
            else if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable == false)
            {
                panProject.Visible = false;
                panDept.Location = new Point(panDept.Location.X, lblTitle.Location.Y);
                sBtnInquiry.Location = new Point(sBtnInquiry.Location.X, panDept.Location.Y);
            }
            else if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable == false)
            {
                panDept.Visible = false;
                panProject.Location = new Point(panProject.Location.X, lblTitle.Location.Y);
                sBtnInquiry.Location = new Point(sBtnInquiry.Location.X, panProject.Location.Y);
            }

            // BeginUpdate is paired with EndUpdate in finally, so redrawing resumes even if setup
            // throws.
            treeListBudgetBalance.BeginUpdate();
            try
            {
                InitFormControls();

                treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];
                treeListBudgetBalance.ExpandAll();
                treeListBudgetBalance.BestFitColumns();
            }
            finally
            {
                treeListBudgetBalance.EndUpdate();
            }

        }

        /// <summary>
        /// Registers Month1 through Month12 and Total as currency fields with FormControlUtil
        /// before InitControls applies them to the form. It also gives each month column's summary
        /// footer the currency format from the decimal settings.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            string footerStrFormat = myDecimalSetting.GetCurrencyFormatString(0);

            for (var v = 1; v <= 12; v++)
            {
                formControlUtil.AddField("Month" + v, "Currency");
                treeListBudgetBalance.Columns["Month" + v].SummaryFooterStrFormat = footerStrFormat;
            }

            formControlUtil.AddField("Total", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Switches the month and total columns between editable and read-only to match the focused
        /// row's CanEdit flag combined with myCanEdit. Refocusing the same node, or focusing a node
        /// with no data row, returns early. For example, moving from an editable account to a
        /// read-only one sets myTreeColumnReadOnlyOption from 0 to 1 and locks all thirteen
        /// columns. A second read-only node then changes only Month1.
        /// </summary>
        private void treeListBudgetBalance_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            DataRowView r = (DataRowView)treeListBudgetBalance.GetDataRecordByNode(e.Node);
            if (r != null)
            {
                if (myCurrentNodeID == e.Node.Id)
                {
                    return;
                }
                myCurrentNodeID = e.Node.Id;

                if (CYDETOR.Data.Convert.ToBoolean(r["CanEdit"]) && myCanEdit)
                {
                    // Month1 is written on every change, while the other twelve columns are
                    // written only when the cached state flips.
                    treeListMonth1.OptionsColumn.ReadOnly = false;
                    if (myTreeColumnReadOnlyOption != 0)
                    {
                        treeListMonth2.OptionsColumn.ReadOnly = false;
                        treeListMonth3.OptionsColumn.ReadOnly = false;
                        treeListMonth4.OptionsColumn.ReadOnly = false;
                        treeListMonth5.OptionsColumn.ReadOnly = false;
                        treeListMonth6.OptionsColumn.ReadOnly = false;
                        treeListMonth7.OptionsColumn.ReadOnly = false;
                        treeListMonth8.OptionsColumn.ReadOnly = false;
                        treeListMonth9.OptionsColumn.ReadOnly = false;
                        treeListMonth10.OptionsColumn.ReadOnly = false;
                        treeListMonth11.OptionsColumn.ReadOnly = false;
                        treeListMonth12.OptionsColumn.ReadOnly = false;
                        treeListTotal.OptionsColumn.ReadOnly = false;
                        myTreeColumnReadOnlyOption = 0;
                    }
                }
                else
                {
                    treeListMonth1.OptionsColumn.ReadOnly = true;
                    if (myTreeColumnReadOnlyOption != 1)
                    {
                        treeListMonth2.OptionsColumn.ReadOnly = true;
                        treeListMonth3.OptionsColumn.ReadOnly = true;
                        treeListMonth4.OptionsColumn.ReadOnly = true;
                        treeListMonth5.OptionsColumn.ReadOnly = true;
                        treeListMonth6.OptionsColumn.ReadOnly = true;
                        treeListMonth7.OptionsColumn.ReadOnly = true;
                        treeListMonth8.OptionsColumn.ReadOnly = true;
                        treeListMonth9.OptionsColumn.ReadOnly = true;
                        treeListMonth10.OptionsColumn.ReadOnly = true;
                        treeListMonth11.OptionsColumn.ReadOnly = true;
                        treeListMonth12.OptionsColumn.ReadOnly = true;
                        treeListTotal.OptionsColumn.ReadOnly = true;
                        myTreeColumnReadOnlyOption = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Commits the in-place cell edit into the bound row before saving; without CloseEditor and
        /// EndCurrentEdit the last typed value would not reach BudgetDetail. After Save it reloads
        /// the budget for the last inquired project and department and hands the reloaded table to
        /// the helper. Any exception is shown as an error message, and the cursor is restored in
        /// every case.
        /// </summary>
        private void sBtnSave_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            treeListBudgetBalance.CloseEditor();
            treeListBudgetBalance.EndCurrentEdit();

            try
            {
                myBudgetDetail.Save();
                UpdateStatus();

                // Because sBtnInquiry_Click updates myProjNo and myDeptNo before calling AskSave,
                // a save made during an inquiry also loads the newly chosen project and
                // department.
                myBudgetDetail.ProjectNo = myProjNo;
                myBudgetDetail.DepartmentNo = myDeptNo;
                myBudgetDetail.GetBudgetDetail();
                myFormHelper.DtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
            }
            catch (System.Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = oCursor;
            }

        }

        /// <summary>
        /// Save and Cancel are always enabled together, and only while BudgetDetail reports unsaved
        /// changes.
        /// </summary>
        private void UpdateStatus()
        {
            sBtnSave.Enabled = myBudgetDetail.HasChanges;
            sBtnCancel.Enabled = sBtnSave.Enabled;
        }

        /// <summary>
        /// Runs after every cell edit to refresh Save and Cancel. When the edited cell is Total and
        /// the user agrees, it spreads the total over the twelve months. A null or DBNull total
        /// counts as zero; any other value must be a boxed decimal for the cast to succeed.
        /// </summary>
        private void treeListBudgetBalance_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // Total Column Editing
            if (e.Column.FieldName == "Total" && AppMessage.ShowConfirmMessage("Do you want to pro-rate to each month?"))
            {
                decimal dTotalRemainder = (e.Value == null || e.Value == DBNull.Value) ? 0m : (decimal)e.Value;
                // Example, assuming two-place currency rounding: a total of 100.00 gives 8.33 for
                // Month1 to Month11 (91.63 in all), and Month12 takes the remaining 8.37, so the
                // months always add back to the total.
                decimal dRound = myDecimalSetting.RoundCurrency((dTotalRemainder / 12));

                treeListBudgetBalance.BeginUpdate();
                // Month writes happen between DisableUpdateTotal and EnableUpdateTotal with tree
                // redrawing suspended, and both are restored in finally even if a write throws.
                myBudgetDetail.DisableUpdateTotal();

                try
                {
                    for (var v = 1; v <= 11; v++)
                    {

                        // A zero share is stored as DBNull rather than 0. For example, a total of
                        // 0.05 rounds to 0.00 per month, so Month1 to Month11 become empty and
                        // Month12 receives 0.05.
                        if (dRound == 0)
                        {
                            e.Node["Month" + v] = DBNull.Value;
                        }
                        else
                        {
                            e.Node["Month" + v] = dRound;
                        }
                        dTotalRemainder = dTotalRemainder - dRound;
                    }

                    // Month12 absorbs the rounding remainder, so it may differ from the other
                    // months by a few minor units; a zero remainder is stored as DBNull.
                    if (dTotalRemainder == 0)
                    {
                        e.Node["Month12"] = DBNull.Value;
                    }
                    else
                    {
                        e.Node["Month12"] = dTotalRemainder;
                    }
                }
                finally
                {
                    myBudgetDetail.EnableUpdateTotal();
                    treeListBudgetBalance.EndUpdate();
                }
            }

            UpdateStatus();
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Opens the report option dialog on the helper's ReportOption and then persists that
        /// option through the helper.
        /// </summary>
        private void barBReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Requires the preview access right. It then saves the budget so the report reads the
        /// stored data and previews "Budget" from the helper's data source. The ReportInfo carries
        /// both the preview and print right ids.
        /// </summary>
        private void sBtnPreviewReport_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_BUDGET_REPORT_PREVIEW.ToString(), this)) return;

            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                this.sBtnSave_Click(null, null);
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BudgetStringId.BudgetReportTitle), CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_BUDGET_REPORT_PREVIEW.ToString(), CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_BUDGET_REPORT_PRINT.ToString(), "");
                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Budget", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = oCursor;
            }
        }

        /// <summary>
        /// Hands the discard to BudgetDetail.Cancel and then refreshes the Save and Cancel buttons
        /// from its HasChanges.
        /// </summary>
        private void sBtnCancel_Click(object sender, System.EventArgs e)
        {
            myBudgetDetail.Cancel();
            UpdateStatus();
        }
        /// <summary>
        /// Same flow as preview, but checks the print right and sends the report straight to
        /// printing. The save here goes through sBtnSave.PerformClick rather than calling the
        /// handler directly.
        /// </summary>
        private void sBtnPrintReport_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_BUDGET_REPORT_PRINT.ToString(), this)) return;

            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                this.sBtnSave.PerformClick();
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BudgetStringId.BudgetReportTitle), CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_BUDGET_REPORT_PREVIEW.ToString(), CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_BUDGET_REPORT_PRINT.ToString(), "");
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Budget", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = oCursor;
            }
        }

        /// <summary>
        /// Prompts only when BudgetDetail has unsaved changes. Yes saves through the Save button
        /// and closes, No closes without saving, and Cancel or dismissing the box keeps the form
        /// open. Activate brings the form forward so the prompt appears over it.
        /// </summary>
        private void FormModifyBudget_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myBudgetDetail.HasChanges)
            {
                this.Activate();
                DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show(this, Localizer.GetString(BudgetStringId.ConfirmMessage_DataWasModified), Localizer.GetString(BudgetStringId.Code_Save), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    sBtnSave.PerformClick();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = (dr == DialogResult.No) ? false : true;
                }
            }
        }

        /// <summary>
        /// Opens the project picker seeded with the pending project, its description and the
        /// current project editability, then copies the user's choices back. The choice only
        /// changes the pending fields and text boxes; the grid is not reloaded until Inquiry.
        /// </summary>
        private void sBtnProject_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Current = oCursor;

            using (FormProject frm = new FormProject(myBudgetDetail.GetAllProject()))
            {
                frm.CanEdit = myProjCanEdit;
                frm.ProjNo = (string)myTempProjNo;
                frm.ProjDesc = (string)txtProjDesc.Text.Trim();
                myFormHelper.ProjDesc = (string)txtProjDesc.Text.Trim();
                frm.ShowDialog();

                // The picker can change whether the project is editable; sBtnInquiry_Click
                // combines this with the department flag.
                myProjCanEdit = frm.CanEdit;
                myTempProjNo = frm.ProjNo;
                txtProjDesc.Text = frm.ProjDesc;

                AssignProjDept();
            }
        }

        /// <summary>
        /// Department counterpart of sBtnProject_Click, with the same seed, copy-back and
        /// pending-until-Inquiry behaviour.
        /// </summary>
        private void sBtnDept_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Current = oCursor;

            using (FormDepartment frm = new FormDepartment(myBudgetDetail.GetAllDepartment()))
            {
                frm.CanEdit = myDeptCanEdit;
                frm.DeptNo = (string)myTempDeptNo;
                frm.DeptDesc = (string)txtDeptDesc.Text.Trim();
                myFormHelper.DeptDesc = (string)txtDeptDesc.Text.Trim();
                frm.ShowDialog();

                myDeptCanEdit = frm.CanEdit;
                myTempDeptNo = frm.DeptNo;
                txtDeptDesc.Text = frm.DeptDesc;

                AssignProjDept();
            }
        }

        /// <summary>
        /// Applies the pending project and department. It stores them as the current selection and,
        /// if edits are pending, offers to save. It then reloads BudgetDetail, recomputes
        /// editability, rebuilds and rebinds the table, and passes the selection to the report
        /// helper.
        /// </summary>
        private void sBtnInquiry_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor oCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            myProjNo = myTempProjNo.Trim();
            myDeptNo = myTempDeptNo.Trim();
            myProjDesc = txtProjDesc.Text.Trim();
            myDeptDesc = txtDeptDesc.Text.Trim();

            // The save prompt appears only when Save is both enabled and visible, that is, when
            // the form is editable and has changes.
            if (sBtnSave.Enabled && sBtnSave.Visible)
            {
                // if any change has been made to the current displayed budget details
                // set the temporary properties with new one
                if (!AskSave())
                {
                    // When the user declines to save, the budget is reloaded here for the new
                    // selection. When they accept, sBtnSave_Click already reloaded it from
                    // myProjNo and myDeptNo, which were set just above.
                    myBudgetDetail.ProjectNo = myTempProjNo.Trim();
                    myBudgetDetail.DepartmentNo = myTempDeptNo.Trim();
                    myBudgetDetail.GetBudgetDetail();
                }
            }
            else
            {

                myBudgetDetail.ProjectNo = myTempProjNo.Trim();
                myBudgetDetail.DepartmentNo = myTempDeptNo.Trim();
                myBudgetDetail.GetBudgetDetail();
            }

            myBudgetDetail.ProjCanEdit = myProjCanEdit;
            myBudgetDetail.DeptCanEdit = myDeptCanEdit;

            if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit)
            {

                // Edit mode needs both pickers to allow editing. For example, an editable project
                // with a read-only department gives false, which hides Save through
                // SetFormProperties.
                myCanEdit = myProjCanEdit && myDeptCanEdit;
            }
            else
            {
                myCanEdit = false;
            }




            myBudgetDetail.ResetDtblBudgetPBalance();
            myBudgetDetail.GenerateBudgetPBalanceTable();
            // Resetting the cached node id makes the next focus change reapply the read-only state
            // for the new rows and the new myCanEdit.
            myCurrentNodeID = -1;
            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;

            UpdateStatus();
            SetFormProperties();
            this.Refresh();

            // The report helper receives an empty number for either marker value, matching how
            // AssignProjDept displays them.
            if (myProjNo == "__#Def#__" || myProjNo == "__#ALL#__")
            {
                myFormHelper.ProjNo = "";
            }
            else
            {
                myFormHelper.ProjNo = myProjNo;
            }
            myFormHelper.ProjDesc = myProjDesc;
            if (myDeptNo == "__#Def#__" || myDeptNo == "__#ALL#__")
            {
                myFormHelper.DeptNo = "";
            }
            else
            {
                myFormHelper.DeptNo = myDeptNo;
            }
            myFormHelper.DeptDesc = myDeptDesc;

            treeListBudgetBalance.ExpandAll();
            // Nodes[0] requires the reloaded table to yield at least one node.
            treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];

            System.Windows.Forms.Cursor.Current = oCursor;
        }

        /// <summary>
        /// Stores whether zero-balance rows are included in the helper's criteria.
        /// </summary>
        private void checkEditZeroBal_CheckedChanged(object sender, System.EventArgs e)
        {
            myFormHelper.Criteria.IncludeZeroBalance = checkEditZeroBal.Checked;
        }

        /// <summary>
        /// Shows the design-report menu item only when the user holds the report-designer access
        /// right; it runs at construction and again whenever the registered access-right listener
        /// fires.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool allowReportDesigner = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.TOOLS_RPT_SHOW.ToString());
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(allowReportDesigner);
        }
        #endregion

        /// <summary>
        /// Persists the helper's settings when the form closes and ignores any error from doing so.
        /// The helper is then set to null so a repeated close does not save again.
        /// </summary>
        private void FormModifyBudget_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColAccNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColCurrencyCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListMonth12;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBReportOption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Index;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraEditors.PanelControl panMiddle;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
        private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
        /// <summary>
        /// KeyFieldName "AccNo" and ParentFieldName "ParentAccNo" in InitializeComponent build the
        /// account hierarchy from the flat balance table.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeListBudgetBalance;
        private System.Windows.Forms.Label lblTitle;
        private DevExpress.XtraEditors.SimpleButton sBtnNext;
        private DevExpress.XtraEditors.SimpleButton sBtnPrevious;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        /// <summary>
        /// Its Click handler is also invoked by AskSave, preview, print and the closing prompt, so
        /// it is the single save path.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panRight;
        private DevExpress.XtraEditors.SimpleButton sBtnDept;
        private DevExpress.XtraEditors.TextEdit txtDeptNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl panProject;
        private DevExpress.XtraEditors.SimpleButton sBtnProject;
        private DevExpress.XtraEditors.TextEdit txtProjNo;
        private System.Windows.Forms.Label lblProject;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.PanelControl panDept;
        private DevExpress.XtraEditors.TextEdit txtProjDesc;
        private DevExpress.XtraEditors.TextEdit txtDeptDesc;
        private DevExpress.XtraEditors.CheckEdit checkEditZeroBal;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListTotal;

        /// <summary>
        /// Disposes the designer component container, which owns the bar manager, before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. It loads captions, sizes and images from the form's resource file,
        /// wires the click, focus, cell-change and form lifecycle events to the handlers above, and
        /// binds each tree column to a table field such as Month1 or Total.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModifyBudget));
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.panRight = new DevExpress.XtraEditors.PanelControl();
            this.panDept = new DevExpress.XtraEditors.PanelControl();
            this.txtDeptDesc = new DevExpress.XtraEditors.TextEdit();
            this.sBtnDept = new DevExpress.XtraEditors.SimpleButton();
            this.txtDeptNo = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panProject = new DevExpress.XtraEditors.PanelControl();
            this.txtProjDesc = new DevExpress.XtraEditors.TextEdit();
            this.sBtnProject = new DevExpress.XtraEditors.SimpleButton();
            this.txtProjNo = new DevExpress.XtraEditors.TextEdit();
            this.lblProject = new System.Windows.Forms.Label();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnNext = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panMiddle = new DevExpress.XtraEditors.PanelControl();
            this.treeListBudgetBalance = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColCurrencyCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListMonth12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListTotal = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Index = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.checkEditZeroBal = new DevExpress.XtraEditors.CheckEdit();
            this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRight)).BeginInit();
            this.panRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDept)).BeginInit();
            this.panDept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panProject)).BeginInit();
            this.panProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).BeginInit();
            this.panMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListBudgetBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZeroBal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.panRight);
            this.panTop.Controls.Add(this.sBtnNext);
            this.panTop.Controls.Add(this.sBtnPrevious);
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Name = "panTop";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRight.Controls.Add(this.panDept);
            this.panRight.Controls.Add(this.panProject);
            this.panRight.Controls.Add(this.sBtnInquiry);
            this.panRight.Name = "panRight";
            // 
            // panDept
            // 
            resources.ApplyResources(this.panDept, "panDept");
            this.panDept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDept.Controls.Add(this.txtDeptDesc);
            this.panDept.Controls.Add(this.sBtnDept);
            this.panDept.Controls.Add(this.txtDeptNo);
            this.panDept.Controls.Add(this.label2);
            this.panDept.Name = "panDept";
            // 
            // txtDeptDesc
            // 
            resources.ApplyResources(this.txtDeptDesc, "txtDeptDesc");
            this.txtDeptDesc.Name = "txtDeptDesc";
            this.txtDeptDesc.Properties.AccessibleDescription = resources.GetString("txtDeptDesc.Properties.AccessibleDescription");
            this.txtDeptDesc.Properties.AccessibleName = resources.GetString("txtDeptDesc.Properties.AccessibleName");
            this.txtDeptDesc.Properties.AllowFocused = false;
            this.txtDeptDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtDeptDesc.Properties.AutoHeight")));
            this.txtDeptDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDeptDesc.Properties.Mask.AutoComplete")));
            this.txtDeptDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDeptDesc.Properties.Mask.BeepOnError")));
            this.txtDeptDesc.Properties.Mask.EditMask = resources.GetString("txtDeptDesc.Properties.Mask.EditMask");
            this.txtDeptDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDeptDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtDeptDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDeptDesc.Properties.Mask.MaskType")));
            this.txtDeptDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDeptDesc.Properties.Mask.PlaceHolder")));
            this.txtDeptDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDeptDesc.Properties.Mask.SaveLiteral")));
            this.txtDeptDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDeptDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtDeptDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDeptDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDeptDesc.Properties.NullValuePrompt = resources.GetString("txtDeptDesc.Properties.NullValuePrompt");
            this.txtDeptDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDeptDesc.Properties.NullValuePromptShowForEmptyValue")));
            this.txtDeptDesc.Properties.ReadOnly = true;
            // 
            // sBtnDept
            // 
            resources.ApplyResources(this.sBtnDept, "sBtnDept");
            this.sBtnDept.Name = "sBtnDept";
            this.sBtnDept.Click += new System.EventHandler(this.sBtnDept_Click);
            // 
            // txtDeptNo
            // 
            resources.ApplyResources(this.txtDeptNo, "txtDeptNo");
            this.txtDeptNo.Name = "txtDeptNo";
            this.txtDeptNo.Properties.AccessibleDescription = resources.GetString("txtDeptNo.Properties.AccessibleDescription");
            this.txtDeptNo.Properties.AccessibleName = resources.GetString("txtDeptNo.Properties.AccessibleName");
            this.txtDeptNo.Properties.AllowFocused = false;
            this.txtDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("txtDeptNo.Properties.AutoHeight")));
            this.txtDeptNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDeptNo.Properties.Mask.AutoComplete")));
            this.txtDeptNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDeptNo.Properties.Mask.BeepOnError")));
            this.txtDeptNo.Properties.Mask.EditMask = resources.GetString("txtDeptNo.Properties.Mask.EditMask");
            this.txtDeptNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDeptNo.Properties.Mask.IgnoreMaskBlank")));
            this.txtDeptNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDeptNo.Properties.Mask.MaskType")));
            this.txtDeptNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDeptNo.Properties.Mask.PlaceHolder")));
            this.txtDeptNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDeptNo.Properties.Mask.SaveLiteral")));
            this.txtDeptNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDeptNo.Properties.Mask.ShowPlaceHolders")));
            this.txtDeptNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDeptNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDeptNo.Properties.NullValuePrompt = resources.GetString("txtDeptNo.Properties.NullValuePrompt");
            this.txtDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDeptNo.Properties.NullValuePromptShowForEmptyValue")));
            this.txtDeptNo.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panProject
            // 
            resources.ApplyResources(this.panProject, "panProject");
            this.panProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panProject.Controls.Add(this.txtProjDesc);
            this.panProject.Controls.Add(this.sBtnProject);
            this.panProject.Controls.Add(this.txtProjNo);
            this.panProject.Controls.Add(this.lblProject);
            this.panProject.Name = "panProject";
            // 
            // txtProjDesc
            // 
            resources.ApplyResources(this.txtProjDesc, "txtProjDesc");
            this.txtProjDesc.Name = "txtProjDesc";
            this.txtProjDesc.Properties.AccessibleDescription = resources.GetString("txtProjDesc.Properties.AccessibleDescription");
            this.txtProjDesc.Properties.AccessibleName = resources.GetString("txtProjDesc.Properties.AccessibleName");
            this.txtProjDesc.Properties.AllowFocused = false;
            this.txtProjDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtProjDesc.Properties.AutoHeight")));
            this.txtProjDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtProjDesc.Properties.Mask.AutoComplete")));
            this.txtProjDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtProjDesc.Properties.Mask.BeepOnError")));
            this.txtProjDesc.Properties.Mask.EditMask = resources.GetString("txtProjDesc.Properties.Mask.EditMask");
            this.txtProjDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtProjDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtProjDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtProjDesc.Properties.Mask.MaskType")));
            this.txtProjDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtProjDesc.Properties.Mask.PlaceHolder")));
            this.txtProjDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtProjDesc.Properties.Mask.SaveLiteral")));
            this.txtProjDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtProjDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtProjDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtProjDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtProjDesc.Properties.NullValuePrompt = resources.GetString("txtProjDesc.Properties.NullValuePrompt");
            this.txtProjDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtProjDesc.Properties.NullValuePromptShowForEmptyValue")));
            this.txtProjDesc.Properties.ReadOnly = true;
            // 
            // sBtnProject
            // 
            resources.ApplyResources(this.sBtnProject, "sBtnProject");
            this.sBtnProject.Name = "sBtnProject";
            this.sBtnProject.Click += new System.EventHandler(this.sBtnProject_Click);
            // 
            // txtProjNo
            // 
            resources.ApplyResources(this.txtProjNo, "txtProjNo");
            this.txtProjNo.Name = "txtProjNo";
            this.txtProjNo.Properties.AccessibleDescription = resources.GetString("txtProjNo.Properties.AccessibleDescription");
            this.txtProjNo.Properties.AccessibleName = resources.GetString("txtProjNo.Properties.AccessibleName");
            this.txtProjNo.Properties.AllowFocused = false;
            this.txtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("txtProjNo.Properties.AutoHeight")));
            this.txtProjNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtProjNo.Properties.Mask.AutoComplete")));
            this.txtProjNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.BeepOnError")));
            this.txtProjNo.Properties.Mask.EditMask = resources.GetString("txtProjNo.Properties.Mask.EditMask");
            this.txtProjNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.IgnoreMaskBlank")));
            this.txtProjNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtProjNo.Properties.Mask.MaskType")));
            this.txtProjNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtProjNo.Properties.Mask.PlaceHolder")));
            this.txtProjNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.SaveLiteral")));
            this.txtProjNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.ShowPlaceHolders")));
            this.txtProjNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtProjNo.Properties.NullValuePrompt = resources.GetString("txtProjNo.Properties.NullValuePrompt");
            this.txtProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtProjNo.Properties.NullValuePromptShowForEmptyValue")));
            this.txtProjNo.Properties.ReadOnly = true;
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.Name = "lblProject";
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sBtnNext
            // 
            resources.ApplyResources(this.sBtnNext, "sBtnNext");
            this.sBtnNext.Image = ((System.Drawing.Image)(resources.GetObject("sBtnNext.Image")));
            this.sBtnNext.Name = "sBtnNext";
            this.sBtnNext.TabStop = false;
            this.sBtnNext.Click += new System.EventHandler(this.sBtnNext_Click);
            // 
            // sBtnPrevious
            // 
            resources.ApplyResources(this.sBtnPrevious, "sBtnPrevious");
            this.sBtnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("sBtnPrevious.Image")));
            this.sBtnPrevious.Name = "sBtnPrevious";
            this.sBtnPrevious.TabStop = false;
            this.sBtnPrevious.Click += new System.EventHandler(this.sBtnPrevious_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTitle.Name = "lblTitle";
            // 
            // panMiddle
            // 
            resources.ApplyResources(this.panMiddle, "panMiddle");
            this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panMiddle.Controls.Add(this.treeListBudgetBalance);
            this.panMiddle.Name = "panMiddle";
            // 
            // treeListBudgetBalance
            // 
            resources.ApplyResources(this.treeListBudgetBalance, "treeListBudgetBalance");
            this.treeListBudgetBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColAccNo,
            this.treeListColCurrencyCode,
            this.treeListMonth1,
            this.treeListMonth2,
            this.treeListMonth3,
            this.treeListMonth4,
            this.treeListMonth5,
            this.treeListMonth6,
            this.treeListMonth7,
            this.treeListMonth8,
            this.treeListMonth9,
            this.treeListMonth10,
            this.treeListMonth11,
            this.treeListMonth12,
            this.treeListTotal,
            this.Index});
            this.treeListBudgetBalance.KeyFieldName = "AccNo";
            this.treeListBudgetBalance.Name = "treeListBudgetBalance";
            this.treeListBudgetBalance.OptionsMenu.EnableFooterMenu = false;
            this.treeListBudgetBalance.OptionsPrint.PrintRowFooterSummary = true;
            this.treeListBudgetBalance.OptionsView.AutoWidth = false;
            this.treeListBudgetBalance.OptionsView.ShowSummaryFooter = true;
            this.treeListBudgetBalance.ParentFieldName = "ParentAccNo";
            this.treeListBudgetBalance.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListBudgetBalance_FocusedNodeChanged);
            this.treeListBudgetBalance.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListBudgetBalance_CellValueChanged);
            // 
            // treeListColDescription
            // 
            resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
            this.treeListColDescription.FieldName = "Description";
            this.treeListColDescription.Name = "treeListColDescription";
            this.treeListColDescription.OptionsColumn.AllowFocus = false;
            this.treeListColDescription.OptionsColumn.AllowMove = false;
            this.treeListColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDescription.OptionsColumn.AllowSort = false;
            this.treeListColDescription.OptionsColumn.ReadOnly = true;
            // 
            // treeListColAccNo
            // 
            resources.ApplyResources(this.treeListColAccNo, "treeListColAccNo");
            this.treeListColAccNo.FieldName = "DisplayAccNo";
            this.treeListColAccNo.Name = "treeListColAccNo";
            this.treeListColAccNo.OptionsColumn.AllowFocus = false;
            this.treeListColAccNo.OptionsColumn.ReadOnly = true;
            // 
            // treeListColCurrencyCode
            // 
            resources.ApplyResources(this.treeListColCurrencyCode, "treeListColCurrencyCode");
            this.treeListColCurrencyCode.FieldName = "CurrencyCode";
            this.treeListColCurrencyCode.Name = "treeListColCurrencyCode";
            this.treeListColCurrencyCode.OptionsColumn.AllowFocus = false;
            // 
            // treeListMonth1
            // 
            resources.ApplyResources(this.treeListMonth1, "treeListMonth1");
            this.treeListMonth1.FieldName = "Month1";
            this.treeListMonth1.Name = "treeListMonth1";
            // 
            // treeListMonth2
            // 
            resources.ApplyResources(this.treeListMonth2, "treeListMonth2");
            this.treeListMonth2.FieldName = "Month2";
            this.treeListMonth2.Name = "treeListMonth2";
            // 
            // treeListMonth3
            // 
            resources.ApplyResources(this.treeListMonth3, "treeListMonth3");
            this.treeListMonth3.FieldName = "Month3";
            this.treeListMonth3.Name = "treeListMonth3";
            // 
            // treeListMonth4
            // 
            resources.ApplyResources(this.treeListMonth4, "treeListMonth4");
            this.treeListMonth4.FieldName = "Month4";
            this.treeListMonth4.Name = "treeListMonth4";
            // 
            // treeListMonth5
            // 
            resources.ApplyResources(this.treeListMonth5, "treeListMonth5");
            this.treeListMonth5.FieldName = "Month5";
            this.treeListMonth5.Name = "treeListMonth5";
            // 
            // treeListMonth6
            // 
            resources.ApplyResources(this.treeListMonth6, "treeListMonth6");
            this.treeListMonth6.FieldName = "Month6";
            this.treeListMonth6.Name = "treeListMonth6";
            // 
            // treeListMonth7
            // 
            resources.ApplyResources(this.treeListMonth7, "treeListMonth7");
            this.treeListMonth7.FieldName = "Month7";
            this.treeListMonth7.Name = "treeListMonth7";
            // 
            // treeListMonth8
            // 
            resources.ApplyResources(this.treeListMonth8, "treeListMonth8");
            this.treeListMonth8.FieldName = "Month8";
            this.treeListMonth8.Name = "treeListMonth8";
            // 
            // treeListMonth9
            // 
            resources.ApplyResources(this.treeListMonth9, "treeListMonth9");
            this.treeListMonth9.FieldName = "Month9";
            this.treeListMonth9.Name = "treeListMonth9";
            // 
            // treeListMonth10
            // 
            resources.ApplyResources(this.treeListMonth10, "treeListMonth10");
            this.treeListMonth10.FieldName = "Month10";
            this.treeListMonth10.Name = "treeListMonth10";
            // 
            // treeListMonth11
            // 
            resources.ApplyResources(this.treeListMonth11, "treeListMonth11");
            this.treeListMonth11.FieldName = "Month11";
            this.treeListMonth11.Name = "treeListMonth11";
            // 
            // treeListMonth12
            // 
            resources.ApplyResources(this.treeListMonth12, "treeListMonth12");
            this.treeListMonth12.FieldName = "Month12";
            this.treeListMonth12.Name = "treeListMonth12";
            // 
            // treeListTotal
            // 
            resources.ApplyResources(this.treeListTotal, "treeListTotal");
            this.treeListTotal.FieldName = "Total";
            this.treeListTotal.Name = "treeListTotal";
            // 
            // Index
            // 
            resources.ApplyResources(this.Index, "Index");
            this.Index.FieldName = "MainNodeIndex";
            this.Index.Name = "Index";
            this.Index.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panBottom
            // 
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.checkEditZeroBal);
            this.panBottom.Controls.Add(this.sBtnPrintReport);
            this.panBottom.Controls.Add(this.sBtnPreviewReport);
            this.panBottom.Controls.Add(this.sBtnCancel);
            this.panBottom.Controls.Add(this.sBtnSave);
            this.panBottom.Name = "panBottom";
            // 
            // checkEditZeroBal
            // 
            resources.ApplyResources(this.checkEditZeroBal, "checkEditZeroBal");
            this.checkEditZeroBal.Name = "checkEditZeroBal";
            this.checkEditZeroBal.Properties.AccessibleDescription = resources.GetString("checkEditZeroBal.Properties.AccessibleDescription");
            this.checkEditZeroBal.Properties.AccessibleName = resources.GetString("checkEditZeroBal.Properties.AccessibleName");
            this.checkEditZeroBal.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditZeroBal.Properties.AutoHeight")));
            this.checkEditZeroBal.Properties.Caption = resources.GetString("checkEditZeroBal.Properties.Caption");
            this.checkEditZeroBal.Properties.DisplayValueChecked = resources.GetString("checkEditZeroBal.Properties.DisplayValueChecked");
            this.checkEditZeroBal.Properties.DisplayValueGrayed = resources.GetString("checkEditZeroBal.Properties.DisplayValueGrayed");
            this.checkEditZeroBal.Properties.DisplayValueUnchecked = resources.GetString("checkEditZeroBal.Properties.DisplayValueUnchecked");
            this.checkEditZeroBal.CheckedChanged += new System.EventHandler(this.checkEditZeroBal_CheckedChanged);
            // 
            // sBtnPrintReport
            // 
            resources.ApplyResources(this.sBtnPrintReport, "sBtnPrintReport");
            this.sBtnPrintReport.Name = "sBtnPrintReport";
            this.sBtnPrintReport.Click += new System.EventHandler(this.sBtnPrintReport_Click);
            // 
            // sBtnPreviewReport
            // 
            resources.ApplyResources(this.sBtnPreviewReport, "sBtnPreviewReport");
            this.sBtnPreviewReport.Name = "sBtnPreviewReport";
            this.sBtnPreviewReport.Click += new System.EventHandler(this.sBtnPreviewReport_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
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
            this.barBtnDesignReport,
            this.barBReportOption});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBReportOption
            // 
            resources.ApplyResources(this.barBReportOption, "barBReportOption");
            this.barBReportOption.Id = 2;
            this.barBReportOption.Name = "barBReportOption";
            this.barBReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBReportOption_ItemClick);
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
            // FormModifyBudget
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panMiddle);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormModifyBudget";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormModifyBudget_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormModifyBudget_FormClosed);
            this.Load += new System.EventHandler(this.FormModifyBudget_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRight)).EndInit();
            this.panRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDept)).EndInit();
            this.panDept.ResumeLayout(false);
            this.panDept.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panProject)).EndInit();
            this.panProject.ResumeLayout(false);
            this.panProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).EndInit();
            this.panMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListBudgetBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZeroBal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        
    }
}
