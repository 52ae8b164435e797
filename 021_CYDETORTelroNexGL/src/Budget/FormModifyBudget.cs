/*
 * Shows a budget's monthly amounts per account in a tree grid and lets the user page between
 * fiscal-year windows, filter by project and department, edit and save or cancel, and preview or
 * print a report. The start and end period fields define the shown window, and every month count,
 * column set and generated balance table is derived from them. The constructor and the Previous,
 * Next and Inquiry handlers all change state, regenerate the table through BudgetDetail, rebind
 * the grid, and then call UpdateStatus so Save and Cancel follow its HasChanges. Dialog picks are
 * held in temporary project and department fields until Inquiry commits them. Read-only state of
 * the month columns is cached per focused node and reset whenever the columns are rebuilt.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using FormProject = CYDETOR.TelroNex.GL.YearToDate.FormProject;
#endregion

namespace CYDETOR.TelroNex.GL.Budget {
    public class FormModifyBudget : DevExpress.XtraEditors.XtraForm {
        #region form Control Field
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Owns the balance table the grid binds to, and its change tracking, save, cancel and
        /// reload; most handlers act through it.
        /// </summary>
        private BudgetDetail myBudgetDetail;

        private long myBudgetKey;
        /// <summary>
        /// First-of-month date of the window start, kept in step with myStartPeriodNo; it drives
        /// the column captions and whether Previous is enabled.
        /// </summary>
        private DateTime myStartingDate;
        /// <summary>
        /// Loaded once in the constructor and scanned again each time Previous or Next looks for
        /// the fiscal year that contains a target period.
        /// </summary>
        private DataTable myFiscalYearTable;
        /// <summary>
        /// The window is inclusive at both ends, so the month count is end PeriodNo minus start
        /// PeriodNo plus one; an end 11 periods after the start gives 12 month columns.
        /// </summary>
        private Period myStartPeriodNo;
        private Period myEndPeriodNo;
        /// <summary>
        /// -1 means no node has been handled yet, so the next FocusedNodeChanged applies the row's
        /// edit state instead of returning early.
        /// </summary>
        private int myCurrentNodeID = -1;
        /// <summary>
        /// Captions in "MMM yyyy" form, one per month column, also handed to the helper as report
        /// labels.
        /// </summary>
        private string[] myDateInWordArr;
        /// <summary>
        /// Effective edit flag: true only for the Edit action and, after an Inquiry, only when both
        /// the project and department dialogs left their edit flags true.
        /// </summary>
        private bool myCanEdit;
        private bool myProjCanEdit;
        private bool myDeptCanEdit;
        /// <summary>
        /// Selection committed by the last Inquiry; the save handler writes it back into
        /// BudgetDetail before reloading.
        /// </summary>
        private string myProjNo;
        private string myDeptNo;
        /// <summary>
        /// Pending selection from the dialogs; the "__#Def#__" and "__#ALL#__" markers are shown as
        /// blank codes by AssignProjDept.
        /// </summary>
        private string myTempProjNo;
        private string myTempDeptNo;
        private string myProjDesc;
        private string myDeptDesc;
        private BudgetFormHelper myFormHelper;
        private string myBudgetName;
        private string myBudgetTitle;
        /// <summary>
        /// -1 means neither state has been applied to the current column set, so the next focus
        /// change loops over every month and Total column.
        /// </summary>
        private int myTreeColumnReadOnlyOption = -1; // 0=ReadOnly OFF; 1=ReadOnly ON
        #endregion

        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColAccNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColCurrencyCode;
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
        private DevExpress.XtraTreeList.TreeList treeListBudgetBalance;
        private System.Windows.Forms.Label lblTitle;
        private DevExpress.XtraEditors.SimpleButton sBtnNext;
        private DevExpress.XtraEditors.SimpleButton sBtnPrevious;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private PanelHeader myPanelHeader;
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

        #region Constructor
        /// <summary>
        /// Order matters here: the period window must exist before the helper's month count and
        /// SetPeriodTitle use it, and the edit flags must be set before SetFormProperties reads
        /// them.
        /// </summary>
        public FormModifyBudget(BudgetDetail budgetDetail, CYDETOR.Data.DBSetting dbSetting, String budgetName) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myBudgetDetail = budgetDetail;
            myBudgetKey = myBudgetDetail.BudgetKey;
            myProjNo = myBudgetDetail.ProjectNo;
            myDeptNo = myBudgetDetail.DepartmentNo;
            myProjDesc = "Default Null Project";
            myDeptDesc = "Default Null Department";

            //Get Current Fiscal Year
            myFiscalYearTable = FiscalYear.GetOrCreate(dbSetting).LoadFiscalYearTable();
            // If several rows are active, the last one wins; if none is active, the start period
            // stays null and the fallback below applies.
            foreach (DataRow row in myFiscalYearTable.Rows) {
                if (CYDETOR.Data.Convert.TextToBoolean(row["IsActive"])) {
                    myBudgetTitle = row["FiscalYearName"].ToString();
                    myStartPeriodNo = new Period(CYDETOR.Data.Convert.ToDateTime(row["FromDate"]));
                    myEndPeriodNo = new Period(CYDETOR.Data.Convert.ToDateTime(row["ToDate"]));
                }
            }

            // Only the start period is tested for null because both periods are assigned together
            // in the loop above.
            Int32 totalOfMonth = myStartPeriodNo == null ? 0 : myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
            // Fallback window: twelve months starting at the configured fiscal year start date,
            // the start month plus eleven more.
            if (myStartPeriodNo == null || totalOfMonth < 1) {
                DateTime budgetDate = FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;
                myStartPeriodNo = new Period(budgetDate);
                myEndPeriodNo = new Period(budgetDate.AddMonths(11));
                totalOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
            }
            myStartingDate = myStartPeriodNo.Date;

            myBudgetName = budgetName;
            myFormHelper = new BudgetFormHelper(dbSetting);
            myFormHelper.DtblBudgetPBalance = budgetDetail.BudgetPBalanceTable;
            myFormHelper.DtblAccType = budgetDetail.AccTypeTable;
            myFormHelper.BudgetName = budgetName;
            // Empty codes mean the helper's report has no project or department filter until an
            // Inquiry sets one.
            myFormHelper.ProjNo = "";
            myFormHelper.DeptNo = "";
            myFormHelper.ProjDesc = "Default Null Project";
            myFormHelper.DeptDesc = "Default Null Department";
            myFormHelper.TotalOfMonth = totalOfMonth;

            // Both pending selections start as the default-null marker, which AssignProjDept shows
            // as an empty code.
            myTempProjNo = "__#Def#__";
            myTempDeptNo = "__#Def#__";
            txtProjDesc.Text = "Default Null Project";
            txtDeptDesc.Text = "Default Null Department";

            AssignProjDept();

            // Only the Edit action grants edit rights; any other action leaves the form view-only,
            // and SetFormProperties then hides Save.
            if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit) {
                myBudgetDetail.ProjCanEdit = true;
                myBudgetDetail.DeptCanEdit = true;

                myProjCanEdit = true;
                myDeptCanEdit = true;
                myCanEdit = true;
            } else {
                myBudgetDetail.ProjCanEdit = false;
                myBudgetDetail.DeptCanEdit = false;

                myProjCanEdit = false;
                myDeptCanEdit = false;
                myCanEdit = false;
            }

            // The customizer is created only for its column-width layout handling on this grid and
            // is not kept in a field.
            CustomizeTreeListLayout treeListCustomizer = new CustomizeTreeListLayout(dbSetting, base.Name, treeListBudgetBalance, CustomizeTreeListLayoutOption.ColumnWidth);
            SetFormProperties();
            SetPeriodTitle();

            // Generated after SetPeriodTitle has pushed the start and end periods into
            // BudgetDetail, so the table matches the new month columns.
            myBudgetDetail.GenerateBudgetPBalanceTable();
            UpdateStatus();

            RefreshDesignReport();
            // Re-runs RefreshDesignReport whenever access rights change, so the Design Report item
            // follows the current rights.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
        }
        #endregion

        /// <summary>
        /// Copies the pending project and department codes into their read-only text boxes and
        /// shows either marker as blank.
        /// </summary>
        private void AssignProjDept() {
            //Project
            if (myTempProjNo == "__#ALL#__" || myTempProjNo == "__#Def#__") {
                txtProjNo.Text = "";
            } else {
                txtProjNo.Text = myTempProjNo;
            }
            //Department
            if (myTempDeptNo == "__#ALL#__" || myTempDeptNo == "__#Def#__") {
                txtDeptNo.Text = "";
            } else {
                txtDeptNo.Text = myTempDeptNo;
            }
        }

        #region Event Handler
        /// <summary>
        /// Builds the window caption as an Edit or View label followed by "&lt;project,
        /// department&gt;". Save is shown only when the form can edit and the action is Edit. The
        /// panel header exists only after Load, so a call from the constructor sets the caption
        /// alone.
        /// </summary>
        public void SetFormProperties() {
            String title = "";
            if (myBudgetDetail.ProjectNo == "__#ALL#__") {
                title = Localizer.GetString(BudgetStringId.Code_AllProjects) + ", ";
            } else if (myBudgetDetail.ProjectNo == "__#Def#__") {
                title = "Default Null Project" + ", ";
            } else {
                title = myBudgetDetail.ProjectNo + Localizer.GetString(BudgetStringId.Code_AllProjects) + ", ";
            }

            if (myBudgetDetail.DepartmentNo == "__#ALL#__") {
                title += Localizer.GetString(BudgetStringId.Code_AllDepartments);
            } else if (myBudgetDetail.DepartmentNo == "__#Def#__") {
                title += "Default Null Department";
            } else {
                title += myBudgetDetail.DepartmentNo + Localizer.GetString(BudgetStringId.Code_Department);
            }

            title = "<" + title + ">";

            if (myCanEdit) {
                if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit) {
                    sBtnSave.Visible = true;
                    title = Localizer.GetString(BudgetStringId.Code_EditBudgetDetail) + title;
                    if (myPanelHeader != null) {
                        myPanelHeader.Header = Localizer.GetString(BudgetStringId.Code_EditBudgetDetail) + " :" + myBudgetName;
                        myPanelHeader.Hint = Localizer.GetString(BudgetStringId.ShowMessage_EditBudgetDetailHint);
                    }
                } else {
                    sBtnSave.Visible = false;
                    title = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + title;
                    if (myPanelHeader != null) {
                        myPanelHeader.Header = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + " :" + myBudgetName;
                        myPanelHeader.Hint = Localizer.GetString(BudgetStringId.ShowMessage_ViewBudgetDetailHint);
                    }
                }
            } else {
                sBtnSave.Visible = false;
                title = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + title;
                if (myPanelHeader != null) {
                    myPanelHeader.Header = Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + " :" + myBudgetName;
                    myPanelHeader.Hint = Localizer.GetString(BudgetStringId.ShowMessage_ViewBudgetDetailHint);
                }
            }

            this.Text = title;
            // Assigning Checked raises CheckedChanged, which writes the same value back to the
            // helper criteria.
            checkEditZeroBal.Checked = myFormHelper.Criteria.IncludeZeroBalance;
        }

        /// <summary>
        /// Rebuilds the dynamic Month1..MonthN and Total columns for the current window and
        /// refreshes the title label. Previous is disabled when the window starts in the same month
        /// and year as the fiscal year start date.
        /// </summary>
        public void SetPeriodTitle() {
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            if (myStartingDate.Month == fiscalYear.FiscalYearStartDate.Month
                && myStartingDate.Year == fiscalYear.FiscalYearStartDate.Year) {
                sBtnPrevious.Enabled = false;
            } else {
                sBtnPrevious.Enabled = true;
            }
            DateTime endingDate = myEndPeriodNo.Date;
            String title = myBudgetTitle + " : ";
            title += myStartingDate.ToString("MMM yyyy") + " to " + endingDate.ToString("MMM yyyy");
            lblTitle.Text = title;
            // BudgetDetail must hold the new window before any GenerateBudgetPBalanceTable call,
            // or the table and the columns would disagree.
            myBudgetDetail.StartPeriodNo = myStartPeriodNo.PeriodNo;
            myBudgetDetail.EndPeriodNo = myEndPeriodNo.PeriodNo;
            Int32 totalOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
            myDateInWordArr = new String[totalOfMonth];

            treeListBudgetBalance.BeginUnboundLoad();
            // Indexes 0 to N-1 hold the month columns and index N holds Total, so the array is one
            // longer than the month count.
            TreeListColumn[] columns = new TreeListColumn[totalOfMonth + 1];

            // Iterates backwards so that removing a column does not shift the next one out of
            // reach; it removes every column whose FieldName contains "Month" or "Total".
            for (int i = treeListBudgetBalance.Columns.Count - 1; i > -1; i--) {
                TreeListColumn col = treeListBudgetBalance.Columns[i];
                if (col.FieldName.Contains("Month") || col.FieldName.Contains("Total")) {
                    treeListBudgetBalance.Columns.Remove(col);
                }
            }

            for (int i = 0; i < totalOfMonth; i++) {
                myDateInWordArr[i] = myStartingDate.AddMonths(i).ToString("MMM yyyy");

                TreeListColumn col = new TreeListColumn();
                col.Name = String.Format("treeListMonth{0}", i + 1);
                col.FieldName = String.Format("Month{0}", i + 1);
                col.Caption = myDateInWordArr[i];
                col.Width = 20;
                // Offset 4 places months after the four designer columns; Month1 sits at index 4
                // and, with 12 months, Total at 16.
                col.VisibleIndex = i + 4;
                col.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
                col.SummaryFooterStrFormat = myDecimalSetting.GetCurrencyFormatString(0);

                columns[i] = col;
            }
            TreeListColumn col1 = new TreeListColumn();
            col1.Name = "treeListTotal";
            col1.FieldName = "Total";
            col1.Caption = "Total";
            col1.Width = 20;
            col1.VisibleIndex = totalOfMonth + 4;
            col1.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            col1.SummaryFooterStrFormat = myDecimalSetting.GetCurrencyFormatString(0);
            columns[totalOfMonth] = col1;

            treeListBudgetBalance.Columns.AddRange(columns);
            // The month and Total columns are new, so their read-only state is applied again on
            // the next focused node.
            myTreeColumnReadOnlyOption = -1;
            // Clearing the node id makes the next focus change run the read-only logic against the
            // new columns.
            myCurrentNodeID = -1;

            // Registers currency formatting for the new fields while the unbound load is still
            // open.
            InitFormControls();
            treeListBudgetBalance.EndUnboundLoad();
            treeListBudgetBalance.BestFitColumns();

            // The helper gets the same month count, labels and title so the report matches the
            // grid.
            myFormHelper.TotalOfMonth = totalOfMonth;
            myFormHelper.LabelMonth = myDateInWordArr;
            myFormHelper.BudgetDetailTitle = title;
        }

        /// <summary>
        /// Returns true only when the user confirms; the save handler then runs directly. False
        /// means nothing was saved and the edits stay pending.
        /// </summary>
        private bool AskSave() {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BudgetStringId.Code_Save), Localizer.GetString(BudgetStringId.ConfirmMessage_SaveFiscalYearBudget)) == true) {
                sBtnSave_Click(null, null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prompts to save, then moves the window back to the period just before the current start.
        /// A fiscal year row containing that period supplies the new window; otherwise the window
        /// becomes the twelve months ending at that period.
        /// </summary>
        private void sBtnPrevious_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (sBtnSave.Enabled) {
                AskSave();
            }

            Period p = new Period(myStartPeriodNo.PeriodNo - 1);
            // The lookup may already have changed the period fields before returning false; the
            // fallback then overwrites all of them.
            if (UpdateBudgetPeriodFromFiscalYear(p) == false) {
                DateTime bdInfoEnd = new DateTime(p.Year, p.Month, 1);
                myEndPeriodNo = new Period(bdInfoEnd);
                // The end is the target month and the start is eleven months earlier, which gives
                // twelve months inclusive.
                myStartingDate = bdInfoEnd.AddMonths(-11);
                myStartPeriodNo = new Period(myStartingDate);

                myBudgetTitle = Localizer.GetString(BudgetStringId.Code_FiscalYear) + myEndPeriodNo.Year;
            }

            SetPeriodTitle();
            // Reset and regenerate run after SetPeriodTitle so the new table follows the new
            // window; the grid and helper are then pointed at it.
            myBudgetDetail.ResetDtblBudgetPBalance();
            myBudgetDetail.GenerateBudgetPBalanceTable();

            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;
            myFormHelper.DtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
            UpdateStatus();

            AssignProjDept();
            // Focusing the first node runs FocusedNodeChanged, which applies the edit state
            // because the node id was reset.
            treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];
            treeListBudgetBalance.ExpandAll();

            Cursor.Current = cursor;
        }

        /// <summary>
        /// Mirror of Previous: targets the period after the current end, and its fallback window
        /// starts there and runs eleven months forward.
        /// </summary>
        private void sBtnNext_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (sBtnSave.Enabled) {
                AskSave();
            }

            Period p = new Period(myEndPeriodNo.PeriodNo + 1);
            if (UpdateBudgetPeriodFromFiscalYear(p) == false) {
                myStartingDate = new DateTime(p.Year, p.Month, 1);
                myStartPeriodNo = new Period(myStartingDate);
                DateTime bdInfoEnd = myStartingDate.AddMonths(11);
                myEndPeriodNo = new Period(bdInfoEnd);

                myBudgetTitle = Localizer.GetString(BudgetStringId.Code_FiscalYear) + myEndPeriodNo.Year;
            }

            SetPeriodTitle();
            myBudgetDetail.ResetDtblBudgetPBalance();
            myBudgetDetail.GenerateBudgetPBalanceTable();

            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;
            myFormHelper.DtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
            UpdateStatus();

            AssignProjDept();
            treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];
            treeListBudgetBalance.ExpandAll();

            Cursor.Current = cursor;
        }

        /// <summary>
        /// The first fiscal year row whose range contains the period wins and sets the title, the
        /// start (first of its from-month) and the end. Returns true only when that range has a
        /// positive length. When no row matches, it changes nothing and returns false.
        /// </summary>
        private bool UpdateBudgetPeriodFromFiscalYear(Period budgetPeriod) {
            foreach (DataRow row in myFiscalYearTable.Rows) {
                String fiscalYearName = row["FiscalYearName"].ToString();
                Period fromDate = new Period(CYDETOR.Data.Convert.ToDateTime(row["FromDate"]));
                Period toDate = new Period(CYDETOR.Data.Convert.ToDateTime(row["ToDate"]));
                if (budgetPeriod.PeriodNo >= fromDate.PeriodNo && budgetPeriod.PeriodNo <= toDate.PeriodNo) {
                    myBudgetTitle = fiscalYearName;
                    myStartingDate = new DateTime(fromDate.Year, fromDate.Month, 1);
                    myStartPeriodNo = new Period(myStartingDate);
                    myEndPeriodNo = toDate;
                    if (myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1 > 0) {
                        return true;
                    } else {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Binds the grid, creates the panel header for the action, and sets up the project and
        /// department area from module licensing before focusing the first node.
        /// </summary>
        private void FormModifyBudget_Load(object sender, EventArgs e) {
            GL gl = GL.Create(myDBSetting);
            myFormHelper.HasMultiCurrency = gl.HasForeignAccount;

            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;
            if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit) {
                myPanelHeader = new PanelHeader(this, Localizer.GetString(BudgetStringId.Code_EditBudgetDetail) + " : " + myBudgetName, Localizer.GetString(BudgetStringId.ShowMessage_EditBudgetDetailHint));
            } else {
                myPanelHeader = new PanelHeader(this, Localizer.GetString(BudgetStringId.Code_ViewBudgetDetail) + " : " + myBudgetName, Localizer.GetString(BudgetStringId.ShowMessage_ViewBudgetDetailHint));
            }
            // With both modules off, the whole right panel is hidden. With only one off, the
            // remaining panel moves up to the title's row and Inquiry follows it.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable &&
                !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable) {
                panRight.Visible = false;
            } else if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable) {
                panProject.Visible = false;
                panDept.Location = new Point(panDept.Location.X, lblTitle.Location.Y);
                sBtnInquiry.Location = new Point(sBtnInquiry.Location.X, panDept.Location.Y);
            } else if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable) {
                panDept.Visible = false;
                panProject.Location = new Point(panProject.Location.X, lblTitle.Location.Y);
                sBtnInquiry.Location = new Point(sBtnInquiry.Location.X, panProject.Location.Y);
            }

            // BeginUpdate and EndUpdate are paired in try/finally so the grid is released even if
            // focusing or expanding throws.
            this.treeListBudgetBalance.BeginUpdate();

            try {
                this.treeListBudgetBalance.FocusedNode = this.treeListBudgetBalance.Nodes[0];
                this.treeListBudgetBalance.ExpandAll();
                this.treeListBudgetBalance.BestFitColumns();
            } finally {
                this.treeListBudgetBalance.EndUpdate();
            }

        }

        /// <summary>
        /// Registers Month1..MonthN and Total as currency fields, using the same count formula as
        /// SetPeriodTitle so names match the rebuilt columns.
        /// </summary>
        private void InitFormControls() {
            Int32 totalOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            String strFormat = myDecimalSetting.GetCurrencyFormatString(0);
            for (int i = 1; i <= totalOfMonth; i++) {
                formControlUtil.AddField("Month" + i, "Currency");
            }
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Sets the month and Total columns writable only when both the row's CanEdit and the
        /// form's myCanEdit are true. It returns early for nodes without a record or for the node
        /// already handled.
        /// </summary>
        private void treeListBudgetBalance_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
            DataRowView row = (DataRowView)treeListBudgetBalance.GetDataRecordByNode(e.Node);
            if (row == null || myCurrentNodeID == e.Node.Id) {
                return;
            }

            myCurrentNodeID = e.Node.Id;

            if (CYDETOR.Data.Convert.ToBoolean(row["CanEdit"]) && myCanEdit) {
                // Month1 is set on every handled node; the full column loop runs only when the
                // cached state flips.
                if (treeListBudgetBalance.Columns["Month1"] != null) {
                    treeListBudgetBalance.Columns["Month1"].OptionsColumn.ReadOnly = false;
                }
                if (myTreeColumnReadOnlyOption == 0) {
                    return;
                }
                foreach (TreeListColumn col in treeListBudgetBalance.Columns) {
                    if (col.FieldName.Contains("Month") || col.FieldName.Contains("Total")) {
                        col.OptionsColumn.ReadOnly = false;
                    }
                }
                myTreeColumnReadOnlyOption = 0;
            } else {
                if (treeListBudgetBalance.Columns["Month1"] != null) {
                    treeListBudgetBalance.Columns["Month1"].OptionsColumn.ReadOnly = true;
                }
                if (myTreeColumnReadOnlyOption == 1) {
                    return;
                }
                foreach (TreeListColumn col in treeListBudgetBalance.Columns) {
                    if (col.FieldName.Contains("Month") || col.FieldName.Contains("Total")) {
                        col.OptionsColumn.ReadOnly = true;
                    }
                }
                myTreeColumnReadOnlyOption = 1;
            }
        }

        /// <summary>
        /// CloseEditor and EndCurrentEdit push an open cell edit into the table before saving.
        /// After Save, it restores the committed selection and reloads the detail, so the grid
        /// shows stored data. Any exception is shown as a message, and the cursor is restored in
        /// finally.
        /// </summary>
        private void sBtnSave_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            treeListBudgetBalance.CloseEditor();
            treeListBudgetBalance.EndCurrentEdit();
            try {
                myBudgetDetail.Save();
                UpdateStatus();

                myBudgetDetail.ProjectNo = myProjNo;
                myBudgetDetail.DepartmentNo = myDeptNo;
                myBudgetDetail.GetBudgetDetail();
                myFormHelper.DtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            } finally {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Save and Cancel are enabled together, exactly while BudgetDetail reports unsaved
        /// changes.
        /// </summary>
        private void UpdateStatus() {
            sBtnSave.Enabled = myBudgetDetail.HasChanges;
            sBtnCancel.Enabled = sBtnSave.Enabled;
        }

        /// <summary>
        /// When Total is edited and the user agrees, the first N-1 months each get the rounded
        /// share total/N, and the last month gets what remains, so the months always add up to the
        /// total. For 100 over 3 months with two-decimal rounding, months 1 and 2 get 33.33 and
        /// month 3 gets 33.34.
        /// </summary>
        private void treeListBudgetBalance_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "Total" && AppMessage.ShowConfirmMessage("Do you want to pro-rate to each month?")) {
                Int32 totalOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
                // A cleared Total counts as 0, so every month is then written as DBNull.
                decimal totalValue = (e.Value == null || e.Value == System.DBNull.Value) ? 0m : (decimal)e.Value;
                decimal otherValue = myDecimalSetting.RoundCurrency(totalValue / totalOfMonth);
                treeListBudgetBalance.BeginUpdate();
                // Paired with EnableUpdateTotal and EndUpdate in finally so both are restored even
                // if a SetValue throws.
                myBudgetDetail.DisableUpdateTotal();

                try {
                    for (int i = 1; i <= totalOfMonth; i++) {
                        if (i == totalOfMonth) {
                            if (totalValue == 0) {
                                e.Node.SetValue("Month" + i, System.DBNull.Value);
                            } else {
                                e.Node.SetValue("Month" + i, totalValue);
                            }
                        } else {
                            // Zero shares are stored as DBNull rather than 0.
                            if (otherValue == 0) {
                                e.Node.SetValue("Month" + i, System.DBNull.Value);
                            } else {
                                e.Node.SetValue("Month" + i, otherValue);
                            }
                            totalValue -= otherValue;
                        }
                    }
                } finally {
                    myBudgetDetail.EnableUpdateTotal();
                    treeListBudgetBalance.EndUpdate();
                }
            }
            // Runs for every cell change, pro-rated or not, so Save and Cancel follow the table's
            // change state.
            UpdateStatus();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            myFormHelper.DesignReport();
        }

        private void barBReportOption_ItemClick(object sender, ItemClickEventArgs e) {
            // Shows the report option dialog and then saves the options through the helper.
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Checks the preview right, saves by calling the save handler directly, then previews the
        /// report from the helper's data source.
        /// </summary>
        private void sBtnPreviewReport_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_REPORT_PREVIEW", this)) {
                return;
            }

            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                sBtnSave_Click(null, null);
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BudgetStringId.BudgetReportTitle), AccessRightStringId.GLModuleControl.ToString(), AccessRightStringId.GLReport.ToString(), "");
                ReportTool.PreviewReport("Budget", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);
            } finally {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Asks BudgetDetail to drop its pending changes, then refreshes the Save and Cancel state.
        /// </summary>
        private void sBtnCancel_Click(object sender, EventArgs e) {
            myBudgetDetail.Cancel();
            UpdateStatus();
        }

        /// <summary>
        /// Same flow as preview, but checks the print right and triggers Save through PerformClick.
        /// </summary>
        private void sBtnPrintReport_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_REPORT_PRINT", this)) {
                return;
            }

            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                sBtnSave.PerformClick();
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BudgetStringId.BudgetReportTitle), AccessRightStringId.GLModuleControl.ToString(), AccessRightStringId.GLReport.ToString(), "");
                ReportTool.PrintReport("Budget", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, reportInfo);
            } finally {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Prompts only when there are unsaved changes. Yes saves and closes, No closes without
        /// saving, and Cancel keeps the form open.
        /// </summary>
        private void FormModifyBudget_Closing(object sender, CancelEventArgs e) {
            if (myBudgetDetail.HasChanges) {
                Activate();
                DialogResult dr = XtraMessageBox.Show(this, Localizer.GetString(BudgetStringId.ConfirmMessage_DataWasModified), Localizer.GetString(BudgetStringId.Code_Save), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Yes) {
                    sBtnSave.PerformClick();
                    e.Cancel = false;
                } else {
                    e.Cancel = !(dr == DialogResult.No);
                }
            }
        }

        /// <summary>
        /// Opens the project picker seeded with the pending code, description and edit flag, and
        /// reads all three back. Nothing is applied to the data until Inquiry.
        /// </summary>
        private void sBtnProject_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = cursor;

            // Within the using block, the dialog's fields are read back before it is disposed.
            using (FormProject frm = new FormProject(myBudgetDetail.GetAllProject())) {
                frm.CanEdit = myProjCanEdit;
                frm.ProjNo = myTempProjNo;
                frm.ProjDesc = txtProjDesc.Text.Trim();
                myFormHelper.ProjDesc = txtProjDesc.Text.Trim();

                frm.ShowDialog();

                myProjCanEdit = frm.CanEdit;
                myTempProjNo = frm.ProjNo;
                txtProjDesc.Text = frm.ProjDesc;
                AssignProjDept();
            }
        }

        private void sBtnDept_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = cursor;

            // Department counterpart of the project picker, with the same seeding and read-back
            // order.
            using (FormDepartment frm = new FormDepartment(myBudgetDetail.GetAllDepartment())) {
                frm.CanEdit = myDeptCanEdit;
                frm.DeptNo = myTempDeptNo;
                frm.DeptDesc = txtDeptDesc.Text.Trim();
                myFormHelper.DeptDesc = txtDeptDesc.Text.Trim();

                frm.ShowDialog();

                myDeptCanEdit = frm.CanEdit;
                myTempDeptNo = frm.DeptNo;
                txtDeptDesc.Text = frm.DeptDesc;
                AssignProjDept();
            }
        }

        /// <summary>
        /// Commits the pending selection and reloads the detail for it, then recomputes edit rights
        /// and rebinds the grid.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Assigned before AskSave because a confirmed save reloads using myProjNo and
            // myDeptNo, so it already loads the new selection.
            myProjNo = myTempProjNo.Trim();
            myDeptNo = myTempDeptNo.Trim();
            myProjDesc = txtProjDesc.Text.Trim();
            myDeptDesc = txtDeptDesc.Text.Trim();

            if (sBtnSave.Enabled && sBtnSave.Visible) {
                // When the user declines to save, the detail is loaded directly with the new codes
                // and the pending edits are not kept.
                if (!AskSave()) {
                    myBudgetDetail.ProjectNo = myTempProjNo.Trim();
                    myBudgetDetail.DepartmentNo = myTempDeptNo.Trim();

                    myBudgetDetail.GetBudgetDetail();
                }
            } else {
                myBudgetDetail.ProjectNo = myTempProjNo.Trim();
                myBudgetDetail.DepartmentNo = myTempDeptNo.Trim();

                myBudgetDetail.GetBudgetDetail();
            }

            myBudgetDetail.ProjCanEdit = myProjCanEdit;
            myBudgetDetail.DeptCanEdit = myDeptCanEdit;
            if (myBudgetDetail.Action == BudgetDetail.ModifyAction.Edit) {
                // Editing stays possible only if neither dialog turned off its edit flag.
                myCanEdit = myProjCanEdit && myDeptCanEdit;
            } else {
                myCanEdit = false;
            }

            myBudgetDetail.ResetDtblBudgetPBalance();
            myBudgetDetail.GenerateBudgetPBalanceTable();
            // Reset so the first focused node reapplies the edit state for the new rows.
            myCurrentNodeID = -1;
            treeListBudgetBalance.DataSource = myBudgetDetail.BudgetPBalanceTable;

            UpdateStatus();
            SetFormProperties();
            this.Refresh();

            // The markers become empty codes for the helper, so the report has no filter on that
            // dimension.
            if (myProjNo == "__#Def#__" || myProjNo == "__#ALL#__") {
                myFormHelper.ProjNo = "";
            } else {
                myFormHelper.ProjNo = myProjNo;
            }
            myFormHelper.ProjDesc = myProjDesc;

            if (myDeptNo == "__#Def#__" || myDeptNo == "__#ALL#__") {
                myFormHelper.DeptNo = "";
            } else {
                myFormHelper.DeptNo = myDeptNo;
            }
            myFormHelper.DeptDesc = myDeptDesc;

            treeListBudgetBalance.ExpandAll();
            treeListBudgetBalance.FocusedNode = treeListBudgetBalance.Nodes[0];

            Cursor.Current = cursor;
        }

        /// <summary>
        /// Passes the zero-balance choice to the helper's criteria.
        /// </summary>
        private void checkEditZeroBal_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.IncludeZeroBalance = checkEditZeroBal.Checked;
        }

        /// <summary>
        /// Design Report is shown only when the current user can access TOOLS_RPT_SHOW.
        /// </summary>
        private void RefreshDesignReport() {
            bool isReportDesign = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isReportDesign);
        }

        /// <summary>
        /// Persists the helper's settings once and ignores any error while doing so; clearing the
        /// field keeps a later call from saving again.
        /// </summary>
        private void FormModifyBudget_FormClosed(object sender, FormClosedEventArgs e) {
            if (myFormHelper != null) {
                try {
                    myFormHelper.SaveSetting();
                } catch {
                }
                myFormHelper = null;
            }
        }

		#endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Designer-managed components are disposed only on an explicit Dispose, not from a
            // finalizer.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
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
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.panRight);
            this.panTop.Controls.Add(this.sBtnNext);
            this.panTop.Controls.Add(this.sBtnPrevious);
            this.panTop.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // panRight
            // 
            this.panRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRight.Controls.Add(this.panDept);
            this.panRight.Controls.Add(this.panProject);
            this.panRight.Controls.Add(this.sBtnInquiry);
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panDept
            // 
            this.panDept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDept.Controls.Add(this.txtDeptDesc);
            this.panDept.Controls.Add(this.sBtnDept);
            this.panDept.Controls.Add(this.txtDeptNo);
            this.panDept.Controls.Add(this.label2);
            resources.ApplyResources(this.panDept, "panDept");
            this.panDept.Name = "panDept";
            // 
            // txtDeptDesc
            // 
            resources.ApplyResources(this.txtDeptDesc, "txtDeptDesc");
            this.txtDeptDesc.Name = "txtDeptDesc";
            this.txtDeptDesc.Properties.AllowFocused = false;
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
            this.txtDeptNo.Properties.AllowFocused = false;
            this.txtDeptNo.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panProject
            // 
            this.panProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panProject.Controls.Add(this.txtProjDesc);
            this.panProject.Controls.Add(this.sBtnProject);
            this.panProject.Controls.Add(this.txtProjNo);
            this.panProject.Controls.Add(this.lblProject);
            resources.ApplyResources(this.panProject, "panProject");
            this.panProject.Name = "panProject";
            // 
            // txtProjDesc
            // 
            resources.ApplyResources(this.txtProjDesc, "txtProjDesc");
            this.txtProjDesc.Name = "txtProjDesc";
            this.txtProjDesc.Properties.AllowFocused = false;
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
            this.txtProjNo.Properties.AllowFocused = false;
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
            this.sBtnNext.Image = ((System.Drawing.Image)(resources.GetObject("sBtnNext.Image")));
            resources.ApplyResources(this.sBtnNext, "sBtnNext");
            this.sBtnNext.Name = "sBtnNext";
            this.sBtnNext.TabStop = false;
            this.sBtnNext.Click += new System.EventHandler(this.sBtnNext_Click);
            // 
            // sBtnPrevious
            // 
            this.sBtnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("sBtnPrevious.Image")));
            resources.ApplyResources(this.sBtnPrevious, "sBtnPrevious");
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
            this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panMiddle.Controls.Add(this.treeListBudgetBalance);
            resources.ApplyResources(this.panMiddle, "panMiddle");
            this.panMiddle.Name = "panMiddle";
            // 
            // treeListBudgetBalance
            // 
            this.treeListBudgetBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColAccNo,
            this.treeListColCurrencyCode,
            this.Index});
            resources.ApplyResources(this.treeListBudgetBalance, "treeListBudgetBalance");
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
            // Index
            // 
            resources.ApplyResources(this.Index, "Index");
            this.Index.FieldName = "MainNodeIndex";
            this.Index.Name = "Index";
            this.Index.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panBottom
            // 
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.checkEditZeroBal);
            this.panBottom.Controls.Add(this.sBtnPrintReport);
            this.panBottom.Controls.Add(this.sBtnPreviewReport);
            this.panBottom.Controls.Add(this.sBtnCancel);
            this.panBottom.Controls.Add(this.sBtnSave);
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.Name = "panBottom";
            // 
            // checkEditZeroBal
            // 
            resources.ApplyResources(this.checkEditZeroBal, "checkEditZeroBal");
            this.checkEditZeroBal.Name = "checkEditZeroBal";
            this.checkEditZeroBal.Properties.Caption = resources.GetString("checkEditZeroBal.Properties.Caption");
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
