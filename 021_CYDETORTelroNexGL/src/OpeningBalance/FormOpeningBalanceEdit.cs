/*
 * Shows the general-ledger opening balances held in an OpeningBalance object as a tree list, built
 * from the AccNo and ParentAccNo columns, and lets the user edit debit and credit amounts, then
 * save, cancel or reset them through that object. On load it runs the command's duplicate and
 * non-leaf repairs, binds the tree to the object's table and picks edit or view mode from
 * DisplayAction. Each cell change copies the amount into its home-currency column, commits the row
 * and recomputes the balance status. Preview and print either copy the live table or, when the
 * report options name another fiscal year, rebuild the non-master rows from ledger balances before
 * handing the table to the report helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    /// <summary>
    /// Form that edits or views one OpeningBalance. The fields below hold that object, its settings
    /// and the report helper, all shared by the event handlers.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormOpeningBalanceEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The tree's data source is this object's OpeningBalanceTable, which is also the helper's
        /// DtblOpeningBalance, so tree edits land in the same table that Save, Cancel and Reset
        /// work on.
        /// </summary>
        private OpeningBalance myOpeningBalance;
        private DBSetting myDBSetting;
        /// <summary>
        /// Report helper holding criteria, tables and titles for preview, print and design;
        /// FormClosed saves its settings and sets it to null.
        /// </summary>
        private OpeningBalanceFormHelper myFormHelper;
        /// <summary>
        /// Re-entry guard for CellValueChanged: writing HomeDR or HomeCR from that handler raises
        /// the event again, and while this is true the nested call returns at once.
        /// </summary>
        private bool myInUpdateHomeValue;
        /// <summary>
        /// Its start period picks the balance the default loaders open, and its start date becomes
        /// the report start date when the current year is reported.
        /// </summary>
        private FiscalYear myFiscalYear;
        /// <summary>
        /// Gives the currency format for the footer summaries and formats the difference shown in
        /// the status label and the unbalanced-save prompt.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Provides the login id written to the activity log and the access-right checks run before
        /// save, preview and print.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDR;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColCR;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColHomeDR;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColHomeCR;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColAccNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColCurrencyCode;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        /// <summary>
        /// Column bound to MainNodeIndex and kept out of the customization form.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn Index;
        private DevExpress.XtraBars.BarButtonItem barBtnReset;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColSpecialAccType;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraTreeList.TreeList treeListOpeningBalance;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.Label lblBalanceStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
        private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
        
        /// <summary>
        /// Wraps an OpeningBalance that the caller has already loaded; the caller's DisplayAction
        /// decides whether Load opens edit or view mode. This path also sets the help topic and
        /// logs that the window was opened.
        /// </summary>
        public FormOpeningBalanceEdit(OpeningBalance anOpeningBalance, DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.treeListOpeningBalance.ForceInitialize();
            myOpeningBalance = anOpeningBalance;
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);

            myFormHelper = new OpeningBalanceFormHelper(dbSetting);
            // The helper gets both tables and a title of the form "project title, department
            // title" for the report.
            myFormHelper.DtblOpeningBalance = myOpeningBalance.OpeningBalanceTable;
            myFormHelper.DtblAccType = myOpeningBalance.AccTypeTable;
            myFormHelper.OBDetailTitle = myOpeningBalance.ProjectTitle + ", "
                + myOpeningBalance.DeptTitle;
            myFormHelper.ReportTypeName = "Detail Opening Balance";

            // Caption is DisplayAction followed by the localized opening-balance text formatted
            // with the project and department titles.
            this.Text = anOpeningBalance.DisplayAction
                + Localizer.GetString(OpeningBalanceStringId.Code_OpeningBalance, anOpeningBalance.ProjectTitle,
                anOpeningBalance.DeptTitle);

            new CustomizeTreeListLayout(dbSetting, base.Name, treeListOpeningBalance, CustomizeTreeListLayoutOption.None);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Opening_Balance_Maintenance.htm");
            Activity.Log(myDBSetting, "", 0, 0,
                        Localizer.GetString(
                        OpeningBalanceStringId.OpenedOpeningBalanceMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Loads the default opening balance itself: the fiscal year's start period, projects not
        /// in a group and departments not in a group.
        /// </summary>
        public FormOpeningBalanceEdit(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.treeListOpeningBalance.ForceInitialize();
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);

            OpeningBalanceCommand obCmd = OpeningBalanceCommand.Create(dbSetting);
            ProjectFilter projFilter = new ProjectFilter();
            projFilter.Option = ProjectFilterOption.ProjectNotInGroup;
            DeptFilter deptFilter = new DeptFilter();
            deptFilter.Option = DeptFilterOption.DeptNotInGroup;

            try
            {
                myOpeningBalance = obCmd.Edit(myFiscalYear.FiscalYearStartPeriod, projFilter, deptFilter);
            }
            catch (DataAccessException ex)
            {
                // On a load failure the form shows the error and closes, returning before
                // myFormHelper is created; FormClosed's null check on myFormHelper covers this
                // path.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.Close();
                return;
            }

            // Fixed to "Edit", so Load always opens this path in editable mode.
            myOpeningBalance.DisplayAction = "Edit";

            myFormHelper = new OpeningBalanceFormHelper(dbSetting);
            myFormHelper.DtblOpeningBalance = myOpeningBalance.OpeningBalanceTable;
            myFormHelper.DtblAccType = myOpeningBalance.AccTypeTable;
            myFormHelper.OBDetailTitle = myOpeningBalance.ProjectTitle + ", "
                + myOpeningBalance.DeptTitle;
            myFormHelper.ReportTypeName = "Detail Opening Balance";

            this.Text = myOpeningBalance.DisplayAction
                + Localizer.GetString(OpeningBalanceStringId.Code_OpeningBalance, myOpeningBalance.ProjectTitle,
                myOpeningBalance.DeptTitle);

            new CustomizeTreeListLayout(dbSetting, base.Name, treeListOpeningBalance, CustomizeTreeListLayoutOption.None);
        }

        /// <summary>
        /// Loads with the same filters as the second constructor, but a failure from Edit
        /// propagates to the caller instead of being shown. The form is then built through the
        /// first constructor, which logs the opening.
        /// </summary>
        public static FormOpeningBalanceEdit EditDefaultOpeningBalance(DBSetting dbSetting)
        {
            OpeningBalanceCommand obCmd = OpeningBalanceCommand.Create(dbSetting);

            ProjectFilter projFilter = new ProjectFilter();
            projFilter.Option = ProjectFilterOption.ProjectNotInGroup;
            DeptFilter deptFilter = new DeptFilter();
            deptFilter.Option = DeptFilterOption.DeptNotInGroup;
            OpeningBalance ob = obCmd.Edit(FiscalYear.GetOrCreate(dbSetting).FiscalYearStartPeriod, projFilter, deptFilter);
            ob.DisplayAction = "Edit";

            return new FormOpeningBalanceEdit(ob, dbSetting);
        }
        
        #region Event Handler
        private void FormOpeningBalance_Load(object sender, EventArgs e)
        {
            // Both repairs run on the command's data before the table is bound to the tree below.
            this.myOpeningBalance.OpeningBalanceCommand.FixDuplicateErrors();
            this.myOpeningBalance.OpeningBalanceCommand.FixNonLeafErrors();

            // The ledger counts as multi-currency when it has any foreign account; the helper gets
            // the same flag for the report.
            bool isMultiCurrency = GL.Create(this.myDBSetting).HasForeignAccount;
            myFormHelper.HasMultiCurrency = isMultiCurrency;
            
            this.treeListOpeningBalance.DataSource = myOpeningBalance.OpeningBalanceTable;
            
            // Only the exact string "Edit" gives edit mode; any other DisplayAction shows the view
            // header and makes the whole tree read-only.
            if (myOpeningBalance.DisplayAction == "Edit")
            {
                // In edit mode the hint text differs between multi-currency and single-currency
                // ledgers.
                if (isMultiCurrency)
                    new PanelHeader(this, Localizer.GetString(OpeningBalanceStringId.Code_EditOpeningBalance),
                        Localizer.GetString(OpeningBalanceStringId.Hint_EditOpeningBalance1));
                else
                    new PanelHeader(this, Localizer.GetString(OpeningBalanceStringId.Code_EditOpeningBalance),
                        Localizer.GetString(OpeningBalanceStringId.Hint_EditOpeningBalance2));
            }
            else
            {
                new PanelHeader(this, Localizer.GetString(OpeningBalanceStringId.Code_ViewOpeningBalance),
                      Localizer.GetString(OpeningBalanceStringId.Hint_ViewOpeningBalance));
                this.treeListOpeningBalance.OptionsBehavior.Editable = false;
            }

            // Without foreign accounts the home columns are hidden, but they still receive the
            // values copied from DR and CR in CellValueChanged.
            if (!isMultiCurrency)
            {
                this.treeListColHomeCR.VisibleIndex = -1;
                this.treeListColHomeDR.VisibleIndex = -1;
            }

            // Controls are initialized before UpdateStatus sets the buttons and balance label from
            // the freshly bound data.
            this.InitFormControls();

            this.UpdateStatus();
            this.treeListOpeningBalance.ExpandAll();
        }

        /// <summary>
        /// Registers the four amount fields as currency fields with FormControlUtil. All four
        /// footer summaries then share one currency format string.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlInit = new FormControlUtil(myDBSetting);
            formControlInit.AddField("DR", "Currency");
            formControlInit.AddField("CR", "Currency");
            formControlInit.AddField("HomeDR", "Currency");
            formControlInit.AddField("HomeCR", "Currency");
            formControlInit.InitControls(this);

            //Footer Style
            string formatCurrency = myDecimalSetting.GetCurrencyFormatString(0);
            this.treeListColDR.SummaryFooterStrFormat = formatCurrency;
            this.treeListColCR.SummaryFooterStrFormat = formatCurrency;
            this.treeListColHomeDR.SummaryFooterStrFormat = formatCurrency;
            this.treeListColHomeCR.SummaryFooterStrFormat = formatCurrency;
        }

        /// <summary>
        /// Read-only flags belong to whole columns, not rows, so they are recomputed from the newly
        /// focused row each time focus moves. When no record is found for the node, the flags keep
        /// their previous values.
        /// </summary>
        private void treeListOpeningBalance_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            DataRowView dr = (DataRowView)treeListOpeningBalance.GetDataRecordByNode(e.Node);
            if (dr != null)
            {
                // Rows whose CanEdit is false lock all four amount columns.
                if (!CYDETOR.Data.Convert.ToBoolean(dr["CanEdit"]))
                {
                    this.treeListColDR.OptionsColumn.ReadOnly = true;
                    this.treeListColCR.OptionsColumn.ReadOnly = true;
                    this.treeListColHomeDR.OptionsColumn.ReadOnly = true;
                    this.treeListColHomeCR.OptionsColumn.ReadOnly = true;
                }
                else
                {
                    this.treeListColDR.OptionsColumn.ReadOnly = false;
                    this.treeListColCR.OptionsColumn.ReadOnly = false;
                    // On an editable row, home amounts can be typed only when the row's currency
                    // differs from the local currency code. For a local-currency row, the home
                    // columns just mirror DR and CR through CellValueChanged.
                    bool isLocalCurrency = (dr["CurrencyCode"].ToString() == myGeneralSetting.LocalCurrencyCode);
                    this.treeListColHomeDR.OptionsColumn.ReadOnly = isLocalCurrency;
                    this.treeListColHomeCR.OptionsColumn.ReadOnly = isLocalCurrency;
                }
            }
        }

        /// <summary>
        /// Save and Cancel are enabled together, and only while the opening balance reports pending
        /// changes.
        /// </summary>
        private void UpdateStatus()
        {
            this.btnSave.Enabled = myOpeningBalance.HasChanges;
            this.btnCancel.Enabled = this.btnSave.Enabled;

            // The operation walks every tree node through NodesIterator. A zero Difference shows
            // the balanced text in black; any other value shows the formatted difference in red.
            TreeListOperationCalcSumHome op = new TreeListOperationCalcSumHome();
            this.treeListOpeningBalance.NodesIterator.DoOperation(op);
            if (op.Difference == 0m)
            {
                lblBalanceStatus.Text = Localizer.GetString(OpeningBalanceStringId.Code_AccountBalance);
                lblBalanceStatus.ForeColor = Color.Black;
            }
            else
            {
                lblBalanceStatus.Text = Localizer.GetString(OpeningBalanceStringId.Code_AccountNotBalance, myDecimalSetting.FormatCurrency(op.Difference));
                lblBalanceStatus.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Typing 150 in DR also sets HomeDR to 150. On a foreign-currency row the user can then
        /// overwrite HomeDR, and editing a home column changes nothing else.
        /// </summary>
        private void treeListOpeningBalance_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (myInUpdateHomeValue) return;

            myInUpdateHomeValue = true;
            try
            {
                if (e.Column.FieldName == "DR")
                {
                    e.Node.SetValue("HomeDR", e.Value);
                }
                else if (e.Column.FieldName == "CR")
                {
                    e.Node.SetValue("HomeCR", e.Value);
                }

                // Commits the pending row edit to the DataTable, so that HasChanges and the
                // difference read by UpdateStatus see the new value.
                CurrencyManager cm = (CurrencyManager)treeListOpeningBalance.BindingContext[myOpeningBalance.OpeningBalanceTable];
                if (cm != null) cm.EndCurrentEdit();

                this.UpdateStatus();
            }
            finally
            {
                // Cleared in finally so a failing SetValue or status update cannot leave later
                // edits ignored.
                myInUpdateHomeValue = false;
            }
        }
       
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Without the edit right nothing is saved, and both buttons stay enabled.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_EDIT", this)) return; 
            
            // Pushes a cell still being edited into the data before the totals are checked.
            this.treeListOpeningBalance.EndCurrentEdit();
            
            TreeListOperationCalcSumHome op = new TreeListOperationCalcSumHome();
            this.treeListOpeningBalance.NodesIterator.DoOperation(op);

            // An unbalanced total needs confirmation; for example, a difference of 20.00 shows the
            // formatted amount in the prompt, and answering no returns without saving.
            if ((op.Difference != 0m) && !AppMessage.ShowConfirmMessage(Localizer.GetString(OpeningBalanceStringId.Code_SaveAccountNotBalance, myDecimalSetting.FormatCurrency(op.Difference)))) return;
              
            try
            {
                myOpeningBalance.Save();
                Activity.Log(myDBSetting, "", 0, 0,
                        Localizer.GetString(
                        OpeningBalanceStringId.SavedOpeningBalance, myUserAuthentication.LoginUserID), "");
            }
            catch (DataAccessException ex)
            {
                // On failure the buttons stay enabled, and the Closing handler reads that as "not
                // saved".
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            // Buttons are disabled only after a successful save.
            this.btnSave.Enabled = false;
            this.btnCancel.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel runs between BeginUpdate and EndUpdate so the tree repaints once; the finally
            // block refreshes the status even if Cancel throws.
            this.treeListOpeningBalance.BeginUpdate();
            try
            {
                myOpeningBalance.Cancel();
            }
            finally
            {
                this.treeListOpeningBalance.EndUpdate();
                this.UpdateStatus();
            }
        }

        private void FormOpeningBalanceEdit_Closing(object sender, CancelEventArgs e)
        {
            if (myOpeningBalance.HasChanges)
            {
                System.Windows.Forms.DialogResult result =
                    AppMessage.ShowConfirmSaveChangesMessage();
                // Yes saves through the Save button and lets the form close only if the save
                // succeeded. No closes without saving. Any other answer keeps the form open.
                if (result == DialogResult.Yes)
                {
                    // PerformClick runs the full save path, including the access check and the
                    // unbalanced-total prompt. The Save button stays enabled when access is
                    // refused, the prompt is declined or Save throws.
                    this.btnSave.PerformClick();
                    e.Cancel = this.btnSave.Enabled;
                }
                else
                {
                    e.Cancel = (result == DialogResult.No) ? false : true;
                }
            }
        }

        private void FormOpeningBalanceEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches the form even while the
            // tree has focus; Close still goes through the unsaved-changes prompt in Closing.
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sets the same PrintReport value as preview and print, then opens the report designer
            // through the helper.
            myFormHelper.PrintReport = 3;
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The wait cursor is restored in finally on every exit, including a refused options dialog
        /// or an error message.
        /// </summary>
        private void sBtnPreviewReport_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_PREVIEW", this)) 
                return;
            Cursor portCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!ShowReportOptions())
                    return;

                myFormHelper.PrintReport = 3;

                // The comparison is case-sensitive under the invariant culture. Any other fiscal
                // year name than the current one triggers the rebuild in CalculateFutureOB.
                if (String.Compare(myFormHelper.Criteria.FiscalYearName, myOpeningBalance.OpeningBalanceCommand.GetCurrentFiscalYearName(), false, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    string msg = CalculateFutureOB();
                    // A non-empty result is a format string; {0} receives the localized "preview"
                    // word and {1} the chosen fiscal year name, and then the preview is abandoned.
                    if (msg != "")
                    {
                        AppMessage.ShowInformationMessage(
                            String.Format(msg, 
                            Localizer.GetString(OpeningBalanceStringId.Code_preview), 
                            myFormHelper.Criteria.FiscalYearName));
                        return;
                    }
                }
                else
                {
                    myFormHelper.StartDate = myFiscalYear.FiscalYearStartDate;
                    // For the current year the report gets a copy, so it never shares rows with
                    // the table being edited.
                    myFormHelper.DtblFinalOpeningBalance = myFormHelper.DtblOpeningBalance.Copy();
                }

                // The report info names the print and export access rights that the report tool is
                // given.
                ReportInfo rptInfo = new ReportInfo(Localizer.GetString(OpeningBalanceStringId.OpeningBalanceReport), "GL_OPENING_BALANCE_PRINT", "GL_OPENING_BALANCE_EXPORT", string.Empty);
                ReportTool.PreviewReport("Detail Opening Balance", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, false, myFormHelper.ReportOption, rptInfo);

            }
            finally
            {
                Cursor.Current = portCur;
            }
        }

        /// <summary>
        /// Same flow as preview, ending in PrintReport; the localized "print" word fills {0} of any
        /// message from CalculateFutureOB.
        /// </summary>
        private void sBtnPrintReport_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_PRINT", this)) 
                return;

            Cursor portCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!ShowReportOptions())
                    return;
                myFormHelper.PrintReport = 3;

                if (String.Compare(myFormHelper.Criteria.FiscalYearName, myOpeningBalance.OpeningBalanceCommand.GetCurrentFiscalYearName(), false, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    string msg = CalculateFutureOB();
                    if (msg != "")
                    {
                        AppMessage.ShowInformationMessage(
                            string.Format(msg,
                            Localizer.GetString(OpeningBalanceStringId.Code_print),
                            myFormHelper.Criteria.FiscalYearName));
                        return;
                    }
                }
                else
                {
                    myFormHelper.StartDate = myFiscalYear.FiscalYearStartDate;
                    myFormHelper.DtblFinalOpeningBalance = myFormHelper.DtblOpeningBalance.Copy();
                }

                ReportInfo rptInfo = new ReportInfo(Localizer.GetString(OpeningBalanceStringId.OpeningBalanceReport), "GL_OPENING_BALANCE_PRINT", "GL_OPENING_BALANCE_EXPORT", string.Empty);
                ReportTool.PrintReport("Detail Opening Balance", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, rptInfo);
            }
            finally
            {
                Cursor.Current = portCur;
            }
        }

        /// <summary>
        /// Builds a report table for a fiscal year other than the current one: all amounts are
        /// cleared, and each non-master row is refilled from its ledger balance as of the day
        /// before that year starts. Returns an empty string on success, otherwise a message whose
        /// placeholders the callers fill.
        /// </summary>
        private string CalculateFutureOB()
        {
            //check Retained Earning Existence and get AccNo.
            object retainedEarningAccNo = myDBSetting.ExecuteScalar("SELECT AccNo FROM GLMAST WHERE SpecialAccType = 'SRE'");
            // ExecuteScalar gives null when no account has the queried special type; the report is
            // then refused with that message.
            if (retainedEarningAccNo == null)
            {
                return Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NoRetainedEarningAcc);
            }

            string retainedEarningAcc = retainedEarningAccNo.ToString();
            // Works on a copy, so the live table's values and its pending changes stay untouched.
            DataTable copyOpeningBalanceTable = myOpeningBalance.OpeningBalanceTable.Copy();
            List<string> masterAccNoList = new List<string>();

            // The master list starts with the root rows, those with a null ParentAccNo.
            foreach (DataRow dr in copyOpeningBalanceTable.Select("ParentAccNo IS NULL"))
            {
                masterAccNoList.Add(dr["AccNo"].ToString());
            }

            // For rows A (root), A1 (parent A) and A1a (parent A1), the list starts as [A] and
            // gains A1 from A1a's parent. Only A1a is then given a balance. For a root row the
            // predicate returns true for any entry, so nothing is added.
            foreach (DataRow dr in copyOpeningBalanceTable.Rows)
            {
                dr["DR"] = DBNull.Value;
                dr["CR"] = DBNull.Value;
                dr["HomeDR"] = DBNull.Value;
                dr["HomeCR"] = DBNull.Value;
                
                if (!masterAccNoList.Exists(strAccNo => { return dr["ParentAccNo"] != DBNull.Value ? strAccNo == dr["ParentAccNo"].ToString() : true; }))
                {
                    masterAccNoList.Add(dr["ParentAccNo"].ToString());
                }
            }

            // The cleared amounts become the unchanged baseline before the handlers are attached,
            // so only the balance writes below pass through them.
            copyOpeningBalanceTable.AcceptChanges();
            copyOpeningBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(myOpeningBalance.OpeningBalanceDataColumnChangingEventHandler);
            copyOpeningBalanceTable.ColumnChanged+= new DataColumnChangeEventHandler(myOpeningBalance.OpeningBalanceDataColumnChangeEventHandler);
            Dimension projFilter = null;
            Dimension deptFilter = null;
            // Group maps to that project's number, all maps to an empty Dimension and not-in-group
            // maps to DBNull. Any other option leaves the filter null; the department switch below
            // follows the same pattern.
            switch (myOpeningBalance.myProjectFilter.Option)
            {
                case ProjectFilterOption.GroupProject:
                    projFilter = new Dimension(myOpeningBalance.myProjectFilter.ProjNo);
                    break;
                case ProjectFilterOption.AllProject:
                    projFilter = new Dimension();
                    break;
                case ProjectFilterOption.ProjectNotInGroup:
                    projFilter = new Dimension(DBNull.Value);
                    break;
            }
            switch (myOpeningBalance.myDeptFilter.Option)
            {
                case DeptFilterOption.GroupDept:
                    deptFilter = new Dimension(myOpeningBalance.myDeptFilter.DeptNo);
                    break;
                case DeptFilterOption.AllDept:
                    deptFilter = new Dimension();
                    break;
                case DeptFilterOption.DeptNotInGroup:
                    deptFilter = new Dimension(DBNull.Value);
                    break;
            }

            AccountBalance accBalance = AccountBalance.Create(myDBSetting);
            // The chosen year is looked up by name; a missing row returns a failure message
            // formatted with that name.
            DataRow fiscalYearDateRange = myDBSetting.GetFirstDataRow("SELECT FromDate, ToDate FROM FiscalYear WHERE FiscalYearName=?", myFormHelper.Criteria.FiscalYearName);
            if (fiscalYearDateRange == null)
            {
                return Localizer.GetString(OpeningBalanceStringId.ErrorMessage_FailOpeningBalance, myFormHelper.Criteria.FiscalYearName);
            }

            myFormHelper.StartDate = CYDETOR.Data.Convert.ToDateTime(fiscalYearDateRange["FromDate"]);
            // Balances are taken as of the day before the year's FromDate; for a year starting on
            // the 1st of a month, that is the last day of the previous month.
            DateTime currentDate = CYDETOR.Data.Convert.ToDateTime(fiscalYearDateRange["FromDate"]).AddDays(-1);
            foreach (DataRow dr in copyOpeningBalanceTable.Rows)
            {
                if (!masterAccNoList.Exists(strAccNo => { return strAccNo == dr["AccNo"].ToString(); }))
                {
                    string accNo = dr["AccNo"].ToString();
                    Money amt = accBalance.GetUpToDateBalance(accNo, projFilter, deptFilter, currentDate);
                    // For the account found by the special-type query, profit up to the same date
                    // is subtracted from its balance.
                    if (accNo == retainedEarningAcc)
                    {
                        amt -= accBalance.CalcProfit(projFilter, deptFilter, currentDate);
                    }
                    // A positive amount goes to DR and a negative one to CR as a positive number;
                    // for example, -250 gives CR 250, and zero leaves both null. The local value
                    // fills HomeDR or HomeCR independently by the same rule.
                    if (amt.Value > 0.00M)
                    {
                        dr["DR"] = amt.Value;
                    }
                    else if (amt.Value < 0.00M)
                    {
                        dr["CR"] = -amt.Value;
                    }
                    if (amt.LocalValue > 0.00M)
                    {
                        dr["HomeDR"] = amt.LocalValue;
                    }
                    else if (amt.LocalValue < 0.00M)
                    {
                        dr["HomeCR"] = -amt.LocalValue;
                    }
                }
            }

            myFormHelper.DtblFinalOpeningBalance = copyOpeningBalanceTable;
            return "";
        }

        private bool ShowReportOptions()
        {
            // The dialog starts from the helper's criteria. On OK only zero-balance inclusion,
            // one-side display and fiscal year name are copied back; any other result leaves the
            // criteria unchanged.
            using (FormReportOptions frm = new FormReportOptions(this.myDBSetting, myFormHelper.Criteria))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    myFormHelper.Criteria.IncludeZeroBalance = frm.Criteria.IncludeZeroBalance;
                    myFormHelper.Criteria.DisplayOneSide = frm.Criteria.DisplayOneSide;
                    myFormHelper.Criteria.FiscalYearName = frm.Criteria.FiscalYearName;
                    return true;
                }
                return false;
            }
        }

        private void barBtnReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            // After confirmation, Reset runs inside BeginUpdate and EndUpdate, and the status is
            // refreshed in finally even if Reset throws.
            if (AppMessage.ShowConfirmMessage(Localizer.GetString(OpeningBalanceStringId.ConfirmMessage_ResetAll)))
            {
                this.treeListOpeningBalance.BeginUpdate();
                try
                {
                    myOpeningBalance.Reset();
                }
                finally
                {
                    this.treeListOpeningBalance.EndUpdate();
                    this.UpdateStatus();
                }
            }
        }

        private void FormOpeningBalanceEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The helper is null when the second constructor closed on a load error.
            if (null != myFormHelper)
            {
                try
                {
                    // Any exception from saving the helper's settings is swallowed, so it cannot
                    // interrupt the form's closing.
                    myFormHelper.SaveSetting();
                }
                catch { }
				myFormHelper = null;
			}
        }

        #endregion Event Handler

        /// <summary>
        /// Disposes the designer container, including the bar manager created with it, before the
        /// base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. KeyFieldName AccNo and ParentFieldName ParentAccNo make the tree build
        /// its hierarchy from the bound table, and the account column shows DisplayAccNo rather
        /// than AccNo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOpeningBalanceEdit));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
            this.lblBalanceStatus = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.treeListOpeningBalance = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColCurrencyCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColSpecialAccType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColCR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColHomeDR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColHomeCR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Index = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReset = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListOpeningBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sBtnPrintReport);
            this.panel1.Controls.Add(this.sBtnPreviewReport);
            this.panel1.Controls.Add(this.lblBalanceStatus);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            // lblBalanceStatus
            // 
            resources.ApplyResources(this.lblBalanceStatus, "lblBalanceStatus");
            this.lblBalanceStatus.Name = "lblBalanceStatus";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // treeListOpeningBalance
            // 
            this.treeListOpeningBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.Empty.BackColor")));
            this.treeListOpeningBalance.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.Empty.ForeColor")));
            this.treeListOpeningBalance.Appearance.Empty.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.Empty.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.EvenRow.ForeColor")));
            this.treeListOpeningBalance.Appearance.EvenRow.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FocusedCell.BackColor")));
            this.treeListOpeningBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FocusedCell.ForeColor")));
            this.treeListOpeningBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FocusedRow.BackColor")));
            this.treeListOpeningBalance.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FocusedRow.BackColor2")));
            this.treeListOpeningBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FocusedRow.ForeColor")));
            this.treeListOpeningBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FooterPanel.BackColor")));
            this.treeListOpeningBalance.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FooterPanel.BackColor2")));
            this.treeListOpeningBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FooterPanel.BorderColor")));
            this.treeListOpeningBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.FooterPanel.ForeColor")));
            this.treeListOpeningBalance.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.Appearance.FooterPanel.GradientMode")));
            this.treeListOpeningBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.treeListOpeningBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupButton.BackColor")));
            this.treeListOpeningBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupButton.BorderColor")));
            this.treeListOpeningBalance.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupButton.ForeColor")));
            this.treeListOpeningBalance.Appearance.GroupButton.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            this.treeListOpeningBalance.Appearance.GroupButton.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupFooter.BackColor")));
            this.treeListOpeningBalance.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupFooter.BackColor2")));
            this.treeListOpeningBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupFooter.BorderColor")));
            this.treeListOpeningBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.GroupFooter.ForeColor")));
            this.treeListOpeningBalance.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.Appearance.GroupFooter.GradientMode")));
            this.treeListOpeningBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.treeListOpeningBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HeaderPanel.BackColor")));
            this.treeListOpeningBalance.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HeaderPanel.BackColor2")));
            this.treeListOpeningBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HeaderPanel.BorderColor")));
            this.treeListOpeningBalance.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListOpeningBalance.Appearance.HeaderPanel.Font")));
            this.treeListOpeningBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HeaderPanel.ForeColor")));
            this.treeListOpeningBalance.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.Appearance.HeaderPanel.GradientMode")));
            this.treeListOpeningBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.treeListOpeningBalance.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListOpeningBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HideSelectionRow.BackColor")));
            this.treeListOpeningBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HideSelectionRow.ForeColor")));
            this.treeListOpeningBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HorzLine.BackColor")));
            this.treeListOpeningBalance.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.HorzLine.ForeColor")));
            this.treeListOpeningBalance.Appearance.HorzLine.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.HorzLine.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.OddRow.ForeColor")));
            this.treeListOpeningBalance.Appearance.OddRow.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.Preview.BackColor")));
            this.treeListOpeningBalance.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.Preview.BackColor2")));
            this.treeListOpeningBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListOpeningBalance.Appearance.Preview.Font")));
            this.treeListOpeningBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.Preview.ForeColor")));
            this.treeListOpeningBalance.Appearance.Preview.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.Preview.Options.UseFont = true;
            this.treeListOpeningBalance.Appearance.Preview.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.Row.ForeColor")));
            this.treeListOpeningBalance.Appearance.Row.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.SelectedRow.BackColor")));
            this.treeListOpeningBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.SelectedRow.ForeColor")));
            this.treeListOpeningBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeListOpeningBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.VertLine.BackColor")));
            this.treeListOpeningBalance.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.Appearance.VertLine.ForeColor")));
            this.treeListOpeningBalance.Appearance.VertLine.Options.UseBackColor = true;
            this.treeListOpeningBalance.Appearance.VertLine.Options.UseForeColor = true;
            this.treeListOpeningBalance.AppearancePrint.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.EvenRow.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.AppearancePrint.EvenRow.GradientMode")));
            this.treeListOpeningBalance.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.FooterPanel.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.FooterPanel.BackColor2")));
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.FooterPanel.BorderColor")));
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.FooterPanel.ForeColor")));
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.AppearancePrint.FooterPanel.GradientMode")));
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.Options.UseBorderColor = true;
            this.treeListOpeningBalance.AppearancePrint.FooterPanel.Options.UseForeColor = true;
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.GroupFooter.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.GroupFooter.BackColor2")));
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.GroupFooter.BorderColor")));
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.GroupFooter.ForeColor")));
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.AppearancePrint.GroupFooter.GradientMode")));
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.Options.UseBorderColor = true;
            this.treeListOpeningBalance.AppearancePrint.GroupFooter.Options.UseForeColor = true;
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.HeaderPanel.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.HeaderPanel.BackColor2")));
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.HeaderPanel.BorderColor")));
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListOpeningBalance.AppearancePrint.HeaderPanel.Font")));
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.HeaderPanel.ForeColor")));
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListOpeningBalance.AppearancePrint.HeaderPanel.GradientMode")));
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.Options.UseBorderColor = true;
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.treeListOpeningBalance.AppearancePrint.HeaderPanel.Options.UseForeColor = true;
            this.treeListOpeningBalance.AppearancePrint.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.OddRow.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.OddRow.ForeColor")));
            this.treeListOpeningBalance.AppearancePrint.OddRow.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.OddRow.Options.UseForeColor = true;
            this.treeListOpeningBalance.AppearancePrint.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.Preview.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.Preview.BackColor2")));
            this.treeListOpeningBalance.AppearancePrint.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListOpeningBalance.AppearancePrint.Preview.Font")));
            this.treeListOpeningBalance.AppearancePrint.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.Preview.ForeColor")));
            this.treeListOpeningBalance.AppearancePrint.Preview.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.Preview.Options.UseFont = true;
            this.treeListOpeningBalance.AppearancePrint.Preview.Options.UseForeColor = true;
            this.treeListOpeningBalance.AppearancePrint.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.Row.BackColor")));
            this.treeListOpeningBalance.AppearancePrint.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListOpeningBalance.AppearancePrint.Row.ForeColor")));
            this.treeListOpeningBalance.AppearancePrint.Row.Options.UseBackColor = true;
            this.treeListOpeningBalance.AppearancePrint.Row.Options.UseForeColor = true;
            this.treeListOpeningBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColAccNo,
            this.treeListColCurrencyCode,
            this.treeListColSpecialAccType,
            this.treeListColDR,
            this.treeListColCR,
            this.treeListColHomeDR,
            this.treeListColHomeCR,
            this.Index});
            resources.ApplyResources(this.treeListOpeningBalance, "treeListOpeningBalance");
            this.treeListOpeningBalance.KeyFieldName = "AccNo";
            this.treeListOpeningBalance.Name = "treeListOpeningBalance";
            this.treeListOpeningBalance.OptionsBehavior.AllowIncrementalSearch = true;
            this.treeListOpeningBalance.OptionsMenu.EnableFooterMenu = false;
            this.treeListOpeningBalance.OptionsView.AutoWidth = false;
            this.treeListOpeningBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListOpeningBalance.OptionsView.EnableAppearanceOddRow = true;
            this.treeListOpeningBalance.OptionsView.ShowSummaryFooter = true;
            this.treeListOpeningBalance.ParentFieldName = "ParentAccNo";
            this.treeListOpeningBalance.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListOpeningBalance_FocusedNodeChanged);
            this.treeListOpeningBalance.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListOpeningBalance_CellValueChanged);
            // 
            // treeListColDescription
            // 
            resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
            this.treeListColDescription.FieldName = "Description";
            this.treeListColDescription.Name = "treeListColDescription";
            this.treeListColDescription.OptionsColumn.AllowEdit = false;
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
            this.treeListColAccNo.OptionsColumn.AllowEdit = false;
            this.treeListColAccNo.OptionsColumn.ReadOnly = true;
            // 
            // treeListColCurrencyCode
            // 
            resources.ApplyResources(this.treeListColCurrencyCode, "treeListColCurrencyCode");
            this.treeListColCurrencyCode.FieldName = "CurrencyCode";
            this.treeListColCurrencyCode.Name = "treeListColCurrencyCode";
            this.treeListColCurrencyCode.OptionsColumn.AllowEdit = false;
            this.treeListColCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // treeListColSpecialAccType
            // 
            resources.ApplyResources(this.treeListColSpecialAccType, "treeListColSpecialAccType");
            this.treeListColSpecialAccType.FieldName = "SpecialAccType";
            this.treeListColSpecialAccType.Name = "treeListColSpecialAccType";
            this.treeListColSpecialAccType.OptionsColumn.AllowEdit = false;
            this.treeListColSpecialAccType.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDR
            // 
            resources.ApplyResources(this.treeListColDR, "treeListColDR");
            this.treeListColDR.FieldName = "DR";
            this.treeListColDR.Name = "treeListColDR";
            // 
            // treeListColCR
            // 
            resources.ApplyResources(this.treeListColCR, "treeListColCR");
            this.treeListColCR.FieldName = "CR";
            this.treeListColCR.Name = "treeListColCR";
            // 
            // treeListColHomeDR
            // 
            resources.ApplyResources(this.treeListColHomeDR, "treeListColHomeDR");
            this.treeListColHomeDR.FieldName = "HomeDR";
            this.treeListColHomeDR.Name = "treeListColHomeDR";
            // 
            // treeListColHomeCR
            // 
            resources.ApplyResources(this.treeListColHomeCR, "treeListColHomeCR");
            this.treeListColHomeCR.FieldName = "HomeCR";
            this.treeListColHomeCR.Name = "treeListColHomeCR";
            // 
            // Index
            // 
            resources.ApplyResources(this.Index, "Index");
            this.Index.FieldName = "MainNodeIndex";
            this.Index.Name = "Index";
            this.Index.OptionsColumn.ShowInCustomizationForm = false;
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
            this.barButtonItem1,
            this.barBtnReset});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReset, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBtnReset
            // 
            resources.ApplyResources(this.barBtnReset, "barBtnReset");
            this.barBtnReset.Id = 3;
            this.barBtnReset.Name = "barBtnReset";
            this.barBtnReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReset_ItemClick);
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
            // FormOpeningBalanceEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeListOpeningBalance);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormOpeningBalanceEdit";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOpeningBalanceEdit_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOpeningBalanceEdit_FormClosed);
            this.Load += new System.EventHandler(this.FormOpeningBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOpeningBalanceEdit_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListOpeningBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
