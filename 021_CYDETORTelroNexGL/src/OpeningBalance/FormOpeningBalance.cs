/*
 * Shows opening balances for the fiscal year's first period in two tree lists, one by project and
 * one by department. From there the user can open the detail editor for the focused pair, refresh,
 * print or preview, and design reports. The constructor builds the command object, the settings
 * and a report helper, and subscribes to access-right changes; the Load handler repairs data,
 * loads both tables, binds them and chooses which views to show. Focus changes in either tree feed
 * SetEditOrViewButton, whose caption later decides whether btnEditView_Click checks the edit right
 * and the lock. Printing and designing go through SetReportType, which copies the loaded tables
 * into the shared helper before any report call.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    [SingleInstanceThreadForm]
    public partial class FormOpeningBalance : XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Loads and holds both balance tables; the trees bind directly to its
        /// ProjectOpeningBalanceTable and DeptOpeningBalanceTable, and its Edit call produces the
        /// OpeningBalance handed to the edit form.
        /// </summary>
        private OpeningBalanceCommand myOpeningBalanceCommand;
        /// <summary>
        /// Shared with every FormPrintOption dialog and report call: the dialog records the user's
        /// choices on it, SetReportType fills its tables and ReportTypeName, and the report calls
        /// read them back.
        /// </summary>
        private OpeningBalanceFormHelper myFormHelper;
        /// <summary>
        /// Kept so Dispose can remove the same delegate instance that the constructor adds as an
        /// access-right listener.
        /// </summary>
        private AccessRightListenerDelegate myAccessRightDelegate;
        private FiscalYear myFiscalYear;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        public FormOpeningBalance(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myOpeningBalanceCommand = OpeningBalanceCommand.Create(dbSetting);
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = new OpeningBalanceFormHelper(dbSetting);
            // Each call attaches saved-layout handling to one tree under this form's Name; the
            // created objects are not stored in any field.
            new CustomizeTreeListLayout(dbSetting, this.Name, treeListProjectOpeningBalance, CustomizeTreeListLayoutOption.None);
            new CustomizeTreeListLayout(dbSetting, this.Name, treeListDeptOpeningBalance, CustomizeTreeListLayoutOption.None);
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            // Runs once for the current rights, then again each time the access-right object
            // notifies the listener added below.
            RefreshDesignReport();
            myAccessRightDelegate = new AccessRightListenerDelegate(RefreshDesignReport);
            myUserAuthentication.AccessRight.AddListener(myAccessRightDelegate);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Opening_Balance_Maintenance.htm");
        }

        private void FormOpeningBalance_Load(object sender, EventArgs e)
        {
            // Both repair calls run before either table is loaded, so the trees are built from the
            // repaired data.
            myOpeningBalanceCommand.FixDuplicateErrors();
            myOpeningBalanceCommand.FixNonLeafErrors();
            GL gl = GL.Create(myDBSetting);
            // The helper gets the same foreign-account flag that later decides whether the
            // home-currency columns are hidden.
            myFormHelper.HasMultiCurrency = gl.HasForeignAccount;
            TreeListNode node;
            try
            {
                // Both loads use the first period of the fiscal year; on a DataAccessException the
                // user sees the message and a reopen hint, and Close is called on the form.
                myOpeningBalanceCommand.LoadProjectOpeningBalance(myFiscalYear.FiscalYearStartPeriod);
                myOpeningBalanceCommand.LoadDeptOpeningBalance(myFiscalYear.FiscalYearStartPeriod);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OpeningBalanceStringId.ErrorMessage_Reopen, new object[0]));
                this.Close();
            }
            // Binding comes after the load, and each tree builds its hierarchy from the key and
            // parent fields set in the designer (ProjNo/ParentProjNo, DeptNo/ParentDeptNo).
            treeListProjectOpeningBalance.DataSource = myOpeningBalanceCommand.ProjectOpeningBalanceTable;
            treeListDeptOpeningBalance.DataSource = myOpeningBalanceCommand.DeptOpeningBalanceTable;
            // The design menu item starts disabled in the designer and is enabled only when both
            // tables exist; its visibility is handled separately by RefreshDesignReport.
            if (myOpeningBalanceCommand.ProjectOpeningBalanceTable != null && myOpeningBalanceCommand.DeptOpeningBalanceTable != null)
            {
                barBtnDesignReport.Enabled = true;
            }
            InitFormControls();
            // The row keyed "__#Def#__" gets the initial focus in each tree when it exists; a
            // change of focus runs the handlers that set the Edit/View caption.
            node = treeListProjectOpeningBalance.FindNodeByKeyID("__#Def#__");
            if (node != null)
            {
                treeListProjectOpeningBalance.FocusedNode = node;
            }
            node = treeListDeptOpeningBalance.FindNodeByKeyID("__#Def#__");
            if (node != null)
            {
                treeListDeptOpeningBalance.FocusedNode = node;
            }
            treeListProjectOpeningBalance.ExpandAll();
            treeListDeptOpeningBalance.ExpandAll();
            // A VisibleIndex of -1 hides the home-currency DR and CR columns in both trees when
            // the ledger has no foreign account.
            if (!gl.HasForeignAccount)
            {
                treeListColHomeDR.VisibleIndex = -1;
                treeListColHomeCR.VisibleIndex = -1;
                treeListColDeptHomeDR.VisibleIndex = -1;
                treeListColDeptHomeCR.VisibleIndex = -1;
            }
            // The project check comes first, so if both lists are empty, the project view is the
            // one hidden and the department hint is shown.
            if (gl.IsEmptyProject())
            {
                treeListProjectOpeningBalance.Visible = false;
                pnlProjectView.Visible = false;
                splitter1.Visible = false;
                new PanelHeader(this, Localizer.GetString(OpeningBalanceStringId.Code_OpeningBalanceMaintenance, new object[0]), Localizer.GetString(OpeningBalanceStringId.Hint_OpeningBalanceMaintenance_DepartmentView, new object[0]));
                return;
            }
            if (gl.IsEmptyDept())
            {
                treeListDeptOpeningBalance.Visible = false;
                pnlDeptView.Visible = false;
                splitter1.Visible = false;
                // With the department view hidden, the project tree is docked to fill the space it
                // leaves.
                treeListProjectOpeningBalance.Dock = DockStyle.Fill;
                new PanelHeader(this, Localizer.GetString(OpeningBalanceStringId.Code_OpeningBalanceMaintenance, new object[0]), Localizer.GetString(OpeningBalanceStringId.Hint_OpeningBalanceMaintenance_ProjectView, new object[0]));
                return;
            }
            // Reached only when neither list is empty, because each branch above returns right
            // after creating its own header.
            new PanelHeader(this, Localizer.GetString(OpeningBalanceStringId.Code_OpeningBalanceMaintenance, new object[0]), Localizer.GetString(OpeningBalanceStringId.Hint_OpeningBalanceMaintenance_ProjectAndDepartmentView, new object[0]));
        }

        private void InitFormControls()
        {
            // All four amount fields are registered as Currency before InitControls runs over the
            // form.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DR", "Currency");
            formControlUtil.AddField("CR", "Currency");
            formControlUtil.AddField("HomeDR", "Currency");
            formControlUtil.AddField("HomeCR", "Currency");
            formControlUtil.InitControls(this);
            // A single format string, from GetCurrencyFormatString(0), is used for all eight
            // footer summaries across both trees.
            string formatString = myDecimalSetting.GetCurrencyFormatString(0);
            treeListColDR.SummaryFooterStrFormat = formatString;
            treeListColCR.SummaryFooterStrFormat = formatString;
            treeListColHomeDR.SummaryFooterStrFormat = formatString;
            treeListColHomeCR.SummaryFooterStrFormat = formatString;
            treeListColDeptDR.SummaryFooterStrFormat = formatString;
            treeListColDeptCR.SummaryFooterStrFormat = formatString;
            treeListColDeptHomeDR.SummaryFooterStrFormat = formatString;
            treeListColDeptHomeCR.SummaryFooterStrFormat = formatString;
        }

        private void SetEditOrViewButton()
        {
            // Edit is offered only when both trees have a focused row and both rows have CanEdit
            // true. For example, project CanEdit true with department CanEdit false gives the View
            // caption, and a tree with no focused row also gives View.
            DataRowView projectRow = (DataRowView)treeListProjectOpeningBalance.GetDataRecordByNode(treeListProjectOpeningBalance.FocusedNode);
            DataRowView deptRow = (DataRowView)treeListDeptOpeningBalance.GetDataRecordByNode(treeListDeptOpeningBalance.FocusedNode);
            bool canEdit = false;
            if (projectRow != null && deptRow != null)
            {
                canEdit = CYDETOR.Data.Convert.ToBoolean(projectRow["CanEdit"]) && CYDETOR.Data.Convert.ToBoolean(deptRow["CanEdit"]);
            }
            if (canEdit)
            {
                btnEditView.Text = Localizer.GetString(OpeningBalanceStringId.Code_EditDetailOpeningBalance, new object[0]);
                return;
            }
            btnEditView.Text = Localizer.GetString(OpeningBalanceStringId.Code_ViewDetailOpeningBalance, new object[0]);
        }

        private void treeListOpeningBalance_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            SetEditOrViewButton();
        }

        private void treeListDeptOpeningBalance_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            SetEditOrViewButton();
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            // The focused keys are read before the reload; a tree with no focused row remembers
            // "__#Def#__" instead.
            DataRowView focusedProjRow = treeListProjectOpeningBalance.GetDataRecordByNode(treeListProjectOpeningBalance.FocusedNode) as DataRowView;
            string projNo = focusedProjRow != null ? focusedProjRow["ProjNo"].ToString() : "__#Def#__";
            DataRowView focusedDeptRow = treeListDeptOpeningBalance.GetDataRecordByNode(treeListDeptOpeningBalance.FocusedNode) as DataRowView;
            string deptNo = focusedDeptRow != null ? focusedDeptRow["DeptNo"].ToString() : "__#Def#__";
            // Updates are suspended and both DataSources are cleared, so the trees let go of their
            // nodes while the command replaces the tables.
            treeListDeptOpeningBalance.BeginUpdate();
            treeListProjectOpeningBalance.BeginUpdate();
            treeListProjectOpeningBalance.DataSource = null;
            treeListDeptOpeningBalance.DataSource = null;
            try
            {
                myOpeningBalanceCommand.LoadProjectOpeningBalance(myFiscalYear.FiscalYearStartPeriod);
                myOpeningBalanceCommand.LoadDeptOpeningBalance(myFiscalYear.FiscalYearStartPeriod);
            }
            catch (DataAccessException ex)
            {
                // On failure only the message is shown; the finally block still rebinds whatever
                // tables the command now holds.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                // Focus returns to the remembered key, or to "__#Def#__" if that key is gone; if
                // neither node is found, the tree keeps whatever focus it got when it was rebound.
                treeListProjectOpeningBalance.DataSource = myOpeningBalanceCommand.ProjectOpeningBalanceTable;
                treeListDeptOpeningBalance.DataSource = myOpeningBalanceCommand.DeptOpeningBalanceTable;
                treeListProjectOpeningBalance.EndUpdate();
                treeListDeptOpeningBalance.EndUpdate();
                TreeListNode node = treeListProjectOpeningBalance.FindNodeByKeyID(projNo);
                if (node != null)
                {
                    treeListProjectOpeningBalance.FocusedNode = node;
                }
                else
                {
                    node = treeListProjectOpeningBalance.FindNodeByKeyID("__#Def#__");
                    if (node != null)
                    {
                        treeListProjectOpeningBalance.FocusedNode = node;
                    }
                }
                node = treeListDeptOpeningBalance.FindNodeByKeyID(deptNo);
                if (node != null)
                {
                    treeListDeptOpeningBalance.FocusedNode = node;
                }
                else
                {
                    node = treeListDeptOpeningBalance.FindNodeByKeyID("__#Def#__");
                    if (node != null)
                    {
                        treeListDeptOpeningBalance.FocusedNode = node;
                    }
                }
            }
        }

        private void btnEditView_Click(object sender, EventArgs e)
        {
            // Only a caption starting with "Edit" (first four characters, case-insensitive)
            // triggers the GL_OPENING_BALANCE_EDIT right check and the lock check; a View caption
            // skips both.
            if (string.Compare(btnEditView.Text, 0, "Edit", 0, 4, true) == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_EDIT", this))
                {
                    return;
                }
                // When the LockOpeningBalanceID registry flag is true, editing is refused with an
                // error message.
                if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.LockOpeningBalanceID()))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OpeningBalanceStringId.ErrorMessage_OpeningBalanceLocked, new object[0]));
                    return;
                }
            }
            DataRowView projectRow = (DataRowView)treeListProjectOpeningBalance.GetDataRecordByNode(treeListProjectOpeningBalance.FocusedNode);
            DataRowView deptRow = (DataRowView)treeListDeptOpeningBalance.GetDataRecordByNode(treeListDeptOpeningBalance.FocusedNode);
            // Nothing happens unless both trees have a focused row.
            if (projectRow != null && deptRow != null)
            {
                ProjectFilter projectFilter = new ProjectFilter();
                // Each key maps to a filter: "__#ALL#__" gives All, "__#Def#__" gives Default, and
                // any other value gives Selected with that number. For example, ProjNo "P01" gives
                // Selected with ProjNo "P01".
                if (projectRow["ProjNo"].ToString() == "__#ALL#__")
                {
                    projectFilter.Option = ProjectFilterOption.All;
                }
                else if (projectRow["ProjNo"].ToString() == "__#Def#__")
                {
                    projectFilter.Option = ProjectFilterOption.Default;
                }
                else
                {
                    projectFilter.Option = ProjectFilterOption.Selected;
                    projectFilter.ProjNo = projectRow["ProjNo"].ToString();
                }
                DeptFilter deptFilter = new DeptFilter();
                if (deptRow["DeptNo"].ToString() == "__#ALL#__")
                {
                    deptFilter.Option = DeptFilterOption.All;
                }
                else if (deptRow["DeptNo"].ToString() == "__#Def#__")
                {
                    deptFilter.Option = DeptFilterOption.Default;
                }
                else
                {
                    deptFilter.Option = DeptFilterOption.Selected;
                    deptFilter.DeptNo = deptRow["DeptNo"].ToString();
                }
                OpeningBalance openingBalance;
                try
                {
                    // Edit uses the same start period as the loaded tables; on a
                    // DataAccessException the message is shown and no edit form opens.
                    openingBalance = myOpeningBalanceCommand.Edit(myFiscalYear.FiscalYearStartPeriod, projectFilter, deptFilter);
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                // The first four characters of the caption become DisplayAction on the
                // OpeningBalance passed to the edit form.
                openingBalance.DisplayAction = btnEditView.Text.Substring(0, 4);
                // FormOpeningBalanceEdit is named by its assembly-qualified type name and gets the
                // OpeningBalance and the DBSetting as its arguments.
                ThreadForm threadForm = new ThreadForm(typeof(FormOpeningBalanceEdit).AssemblyQualifiedName, new object[] { openingBalance, myDBSetting });
                threadForm.Show();
            }
        }

        private void FormOpeningBalance_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so the form sees Escape before the focused control
            // does.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void treeListProjectOpeningBalance_GetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            DataRowView row = (DataRowView)treeListProjectOpeningBalance.GetDataRecordByNode(e.Node);
            // Any row whose BalanceStatus text is not exactly "Balance" is drawn in red; nodes
            // with no data record keep their default colour.
            if (row != null && row["BalanceStatus"].ToString() != "Balance")
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        private void treeListDeptOpeningBalance_GetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            DataRowView row = (DataRowView)treeListDeptOpeningBalance.GetDataRecordByNode(e.Node);
            // Same rule as the project tree, applied to department rows.
            if (row != null && row["BalanceStatus"].ToString() != "Balance")
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        private void sBtnPrint_Click(object sender, EventArgs e)
        {
            // Holding either the print right or the preview right is enough to open the options
            // dialog.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_PRINT", this) && !myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_PREVIEW", this))
            {
                return;
            }
            using (FormPrintOption formPrintOption = new FormPrintOption(myDBSetting, myFormHelper, 2))
            {
                formPrintOption.ShowDialog();
                // Selection is true only when the user confirms. SetReportType must run before
                // either report call so that the helper holds the right tables and ReportTypeName.
                if (formPrintOption.Selection)
                {
                    SetReportType();
                    // PreviewOrPrint 1 previews and 2 prints; any other value does nothing. The
                    // wait cursor is restored in finally, even though the preview branch returns
                    // from inside try.
                    if (myFormHelper.PreviewOrPrint == 1)
                    {
                        Cursor currentCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(OpeningBalanceStringId.OpeningBalanceReport, new object[0]), "GL_OPENING_BALANCE_PRINT", "GL_OPENING_BALANCE_EXPORT", "");
                            ReportTool.PreviewReport(myFormHelper.ReportTypeName, myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);
                            return;
                        }
                        finally
                        {
                            Cursor.Current = currentCursor;
                        }
                    }
                    if (myFormHelper.PreviewOrPrint == 2)
                    {
                        Cursor currentCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(OpeningBalanceStringId.OpeningBalanceReport, new object[0]), "GL_OPENING_BALANCE_PRINT", "GL_OPENING_BALANCE_EXPORT", "");
                            ReportTool.PrintReport(myFormHelper.ReportTypeName, myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, reportInfo);
                        }
                        finally
                        {
                            Cursor.Current = currentCursor;
                        }
                    }
                }
            }
        }

        private void SetReportType()
        {
            // When TypeOfReport is above 1, PrintReport picks the tables: 0 project, 1 department,
            // 2 both. Any other value leaves the helper unchanged.
            if (myFormHelper.TypeOfReport > 1)
            {
                switch (myFormHelper.PrintReport)
                {
                    case 0:
                        myFormHelper.DtblProject = myOpeningBalanceCommand.ProjectOpeningBalanceTable;
                        myFormHelper.ReportTypeName = "Project Opening Balance";
                        return;
                    case 1:
                        myFormHelper.DtblDepartment = myOpeningBalanceCommand.DeptOpeningBalanceTable;
                        myFormHelper.ReportTypeName = "Department Opening Balance";
                        return;
                    case 2:
                        myFormHelper.DtblProject = myOpeningBalanceCommand.ProjectOpeningBalanceTable;
                        myFormHelper.DtblDepartment = myOpeningBalanceCommand.DeptOpeningBalanceTable;
                        myFormHelper.ReportTypeName = "Project & Department Opening Balance";
                        return;
                    default:
                        return;
                }
            }
            // Otherwise HasProject chooses the project table, and every other case falls to the
            // department table. No branch clears the table it does not set, so a table assigned by
            // an earlier call stays on the helper.
            if (myFormHelper.HasProject)
            {
                myFormHelper.DtblProject = myOpeningBalanceCommand.ProjectOpeningBalanceTable;
                myFormHelper.ReportTypeName = "Project Opening Balance";
                return;
            }
            myFormHelper.DtblDepartment = myOpeningBalanceCommand.DeptOpeningBalanceTable;
            myFormHelper.ReportTypeName = "Department Opening Balance";
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Handler for barBtnDesignReport; once the user confirms the dialog, SetReportType
            // fills the helper before DesignReport runs.
            using (FormPrintOption formPrintOption = new FormPrintOption(myDBSetting, myFormHelper, 1))
            {
                formPrintOption.ShowDialog();
                if (formPrintOption.Selection)
                {
                    SetReportType();
                    myFormHelper.DesignReport();
                }
            }
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The helper's ReportOption goes to the dialog, and SaveReportOption runs afterwards
            // in every case.
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        private void RefreshDesignReport()
        {
            // Visibility follows the TOOLS_RPT_SHOW right, while Enabled is set only in the Load
            // handler; the item is usable only when both allow it.
            bool show = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(show);
        }
    }
}
