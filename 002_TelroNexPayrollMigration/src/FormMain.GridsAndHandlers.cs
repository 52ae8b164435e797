/*
 * Sets up the migration form's data grids, one per mapping sheet, and handles the form's buttons,
 * lookups and grid events. Each Build method adds a check/uncheck strip to the grid's tab page and
 * stores that strip's select-flag callback under the mapping name. It then attaches cell editors
 * and grid event handlers. The shared callback table lets the Check All and Uncheck All buttons
 * toggle selection on every grid of one mapping type. In the grids, picking an existing code marks
 * the row NEW or EXISTED, and a row's IsEditable value decides whether its SELECT and EXISTINGCODE
 * cells can be edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelroNex.Payroll.Migration.Models;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        #region [ Private Methods ]

        /// <summary>
        /// Leave groups use an employee-group lookup instead of the general one, so this skips
        /// BuildGeneralGridControl and wires the same steps by hand. The view must already have an
        /// EXISTINGCODE column.
        /// </summary>
        private void BuildLeaveGroupGridControl()
        {
            Control parenControl = this.tabPageLeaveGroup;
            DevExpress.XtraGrid.GridControl gridControl = this.grdLeaveGroup;
            String sheetName = MappingModels.LeaveGroup.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvLeaveGroup;

            this.AddUserControl(parenControl, gridControl, sheetName);

            this.BuildRepositoryForSelectColumn(view);

            RepositoryItemLookUpEdit repoLkpEmpGrp = new RepositoryItemLookUpEdit();

            // The builder fills in the lookup's data and columns before the name is set and the
            // editor is bound to the column.
            new EmployeeGroupLookupEditBuilder().BuildLookupEdit(repoLkpEmpGrp, false);
            repoLkpEmpGrp.Name = "repoLkp" + sheetName;
            view.Columns["EXISTINGCODE"].ColumnEdit = repoLkpEmpGrp;

            // Picking an existing code has to update ADDUPDATE through View_CellValueChanged, so
            // the handler is attached here as in BuildRepositoryForExistingCode.
            view.CellValueChanged += View_CellValueChanged;

            this.LinkEventForGridView(view);
        }

        /// <summary>
        /// Employees use an employee lookup for EXISTINGCODE, date editors for four date columns
        /// and a T/F check box. This method also sets the check boxes of the payroll-item grid.
        /// </summary>
        private void BuildEmployeeGridControl()
        {
            Control parenControl = this.tabPageEmployee;
            DevExpress.XtraGrid.GridControl gridControl = this.grdEmployee;
            String sheetName = MappingModels.Employee.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvEmployee;

            this.AddUserControl(parenControl, gridControl, sheetName);

            this.BuildRepositoryForSelectColumn(view);

            RepositoryItemLookUpEdit repoLkpEmp = new RepositoryItemLookUpEdit();
            new EmployeeLookupEditBuilder().BuildLookupEdit(repoLkpEmp, false);
            repoLkpEmp.Name = "repoLkp" + sheetName;
            view.Columns["EXISTINGCODE"].ColumnEdit = repoLkpEmp;

            view.CellValueChanged += View_CellValueChanged;

            this.LinkEventForGridView(view);

            // One date editor instance is shared by all four date columns. The format changes
            // display only, so 5 March 2020 is shown as 05/03/2020.
            RepositoryItemDateEdit repoDate = new RepositoryItemDateEdit();

            repoDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            repoDate.DisplayFormat.FormatString = "dd/MM/yyyy";

            RepositoryItemCheckEdit repoCheck = new RepositoryItemCheckEdit();
            repoCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;

            // PAYHRDF cells hold the strings T and F rather than booleans, and a null cell is
            // drawn unchecked.
            repoCheck.ValueChecked = "T";
            repoCheck.ValueUnchecked = "F";

            view.Columns["DOB"].ColumnEdit = repoDate;
            view.Columns["JOINDATE"].ColumnEdit = repoDate;
            view.Columns["CONFIRMDATE"].ColumnEdit = repoDate;
            view.Columns["RESIGNDATE"].ColumnEdit = repoDate;
            view.Columns["PAYHRDF"].ColumnEdit = repoCheck;

            // A second check editor is needed because the payroll-item columns store TRUE and
            // FALSE instead of T and F. The columns given the first editor keep their reference to
            // it.
            repoCheck = new RepositoryItemCheckEdit();
            repoCheck.ValueChecked = "TRUE";
            repoCheck.ValueUnchecked = "FALSE";
            repoCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;

            this.gvPayrollItem.Columns["EPF"].ColumnEdit = repoCheck;
            this.gvPayrollItem.Columns["SOCSO"].ColumnEdit = repoCheck;
            this.gvPayrollItem.Columns["TAX"].ColumnEdit = repoCheck;
            this.gvPayrollItem.Columns["HRDF"].ColumnEdit = repoCheck;
        }

        private void BuildLeaveTransGridControl()
        {
            Control parenControl = this.tabPageLeaveTrans;
            DevExpress.XtraGrid.GridControl gridControl = this.grdLeaveTrans;
            String sheetName = MappingModels.LeaveTrans.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvLeaveTrans;

            this.AddUserControl(parenControl, gridControl, sheetName);
            // BuildGeneralGridControl runs after AddUserControl so the strip is bound to the same
            // main view whose columns get editors here.
            this.BuildGeneralGridControl(gridControl, sheetName);

            RepositoryItemDateEdit repoDateEdit = new RepositoryItemDateEdit();
            repoDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            repoDateEdit.DisplayFormat.FormatString = "dd/MM/yyyy";

            view.Columns["TRANSDATE"].ColumnEdit = repoDateEdit;
        }

        private void BuildPRTransGridControl()
        {
            Control parenControl = this.tabPagePRTrans;
            DevExpress.XtraGrid.GridControl gridControl = this.grdPRTrans;
            String sheetName = MappingModels.PRTrans.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvPRTrans;

            this.AddUserControl(parenControl, gridControl, sheetName);
            this.BuildGeneralGridControl(gridControl, sheetName);

            RepositoryItemDateEdit repoDateEdit = new RepositoryItemDateEdit();
            repoDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            repoDateEdit.DisplayFormat.FormatString = "dd/MM/yyyy";

            view.Columns["Date"].ColumnEdit = repoDateEdit;
        }

        private void BuildPreviousPRTransGridControl()
        {
            Control parenControl = this.tabPagePreviousPRTrans;
            DevExpress.XtraGrid.GridControl gridControl = this.grdPreviousPRTrans;
            String sheetName = MappingModels.PreviousPRTrans.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvPreviousPRTrans;

            this.AddUserControl(parenControl, gridControl, sheetName);
            this.BuildGeneralGridControl(gridControl, sheetName);

            RepositoryItemDateEdit repoDateEdit = new RepositoryItemDateEdit();
            repoDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            repoDateEdit.DisplayFormat.FormatString = "dd/MM/yyyy";

            view.Columns["Date"].ColumnEdit = repoDateEdit;
        }

        /// <summary>
        /// Loans need only the general setup because no date column is given an editor.
        /// </summary>
        private void BuildLoanGridControl()
        {
            Control parenControl = this.tabPageLoan;
            DevExpress.XtraGrid.GridControl gridControl = this.grdLoan;
            String sheetName = MappingModels.Loan.Name;

            this.AddUserControl(parenControl, gridControl, sheetName);
            this.BuildGeneralGridControl(gridControl, sheetName);
        }

        private void BuildPCBReceiptGridControl()
        {
            Control parenControl = this.tabPagePCBReceipt;
            DevExpress.XtraGrid.GridControl gridControl = this.grdPCBReceipt;
            String sheetName = MappingModels.PCBReceipt.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvPCBReceipt;

            this.AddUserControl(parenControl, gridControl, sheetName);
            this.BuildGeneralGridControl(gridControl, sheetName);

            RepositoryItemDateEdit repoDateEdit = new RepositoryItemDateEdit();
            repoDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            repoDateEdit.DisplayFormat.FormatString = "dd/MM/yyyy";

            view.Columns["RECEIPTDATE"].ColumnEdit = repoDateEdit;
        }

        private void BuildCP38ReceiptGridControl()
        {
            Control parenControl = this.tabPageCP38Receipt;
            DevExpress.XtraGrid.GridControl gridControl = this.grdCP38Receipt;
            String sheetName = MappingModels.CP38Receipt.Name;
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvCP38Receipt;

            this.AddUserControl(parenControl, gridControl, sheetName);
            this.BuildGeneralGridControl(gridControl, sheetName);

            RepositoryItemDateEdit repoDateEdit = new RepositoryItemDateEdit();
            repoDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            repoDateEdit.DisplayFormat.FormatString = "dd/MM/yyyy";

            view.Columns["RECEIPTDATE"].ColumnEdit = repoDateEdit;
        }

        /// <summary>
        /// Shared setup for grids without a custom lookup: check-box SELECT column, general
        /// EXISTINGCODE lookup, then the editing and drawing handlers. Each step only touches
        /// columns the view actually has.
        /// </summary>
        private void BuildGeneralGridControl(DevExpress.XtraGrid.GridControl gridControl, String mappingName)
        {
            // If the main view is not a GridView, the cast gives null.
            DevExpress.XtraGrid.Views.Grid.GridView view = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

            this.BuildRepositoryForSelectColumn(view);
            this.BuildRepositoryForExistingCode(view, mappingName);
            this.LinkEventForGridView(view);
        }

        private void BuildRepositoryForSelectColumn(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // Views without a SELECT column get no check editor.
            if (view.Columns["SELECT"] != null)
            {
                RepositoryItemCheckEdit repoCheck = new RepositoryItemCheckEdit();
                // A null SELECT cell is shown as unchecked rather than indeterminate.
                repoCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;

                view.Columns["SELECT"].ColumnEdit = repoCheck;
            }
        }

        private void BuildRepositoryForExistingCode(DevExpress.XtraGrid.Views.Grid.GridView view, String mappingName)
        {
            if (view.Columns["EXISTINGCODE"] != null)
            {
                RepositoryItemLookUpEdit repoLkp = new RepositoryItemLookUpEdit();

                new GeneralLookupEditBuilder().BuildLookupEdit(repoLkp, false);
                repoLkp.Name = "repoLkp" + mappingName;
                // The lookup key field is the mapping name plus Id, so a mapping named Loan would
                // key on LoanId. The cell therefore stores that id, and an empty cell means no
                // existing record was chosen.
                repoLkp.ValueMember = mappingName + "Id";
                view.Columns["EXISTINGCODE"].ColumnEdit = repoLkp;

                view.CellValueChanged += View_CellValueChanged;
            }
        }

        /// <summary>
        /// Handlers are attached only when their column exists. SELECT enables the IsEditable check
        /// before editing, and ADDUPDATE enables custom cell drawing.
        /// </summary>
        private void LinkEventForGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (view.Columns["SELECT"] != null)
                view.ShowingEditor += View_ShowingEditor;

            if (view.Columns["ADDUPDATE"] != null)
                view.CustomDrawCell += View_CustomDrawCell;
        }

        /// <summary>
        /// The strip is named ucCheckUncheck plus the mapping name, so a mapping named Loan is
        /// found on its tab as ucCheckUncheckLoan. A strip that already exists is reused and
        /// pointed at the grid's current main view instead of being added again. Either way, its
        /// ChangeSelectFlag is stored under the mapping name for the Check All and Uncheck All
        /// handlers.
        /// </summary>
        private void AddUserControl(Control parentControl, DevExpress.XtraGrid.GridControl gridControl, String mappingName)
        {
            var ucCheckUncheckName = "ucCheckUncheck" + mappingName;

            if (parentControl.Controls[ucCheckUncheckName] == null)
            {
                var uc = new UCCheckUncheck();
                uc.Name = ucCheckUncheckName;
                uc.GridView = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                // Docking to the top keeps the strip above the grid on the tab page.
                uc.Dock = DockStyle.Top;

                parentControl.Controls.Add(uc);

                myChangeSelectFlatFunctionList.Add(mappingName, uc.ChangeSelectFlag);
            }
            else
            {
                var uc = parentControl.Controls[ucCheckUncheckName] as UCCheckUncheck;

                uc.GridView = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

                myChangeSelectFlatFunctionList.Add(mappingName, uc.ChangeSelectFlag);
            }
        }

        #endregion

        #region [ Events Methods ]

        private void FormMain_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.Application.Properties.Icon;

            this.OnFormLoadAsync();

            this.SetControlEnabled();
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }
        /// <summary>
        /// Controls are refreshed right after the login attempt, and the company list is fetched
        /// only when login succeeded.
        /// </summary>
        private async void sbtnLogin_Click(object sender, EventArgs e)
        {
            Boolean loginResult = await this.LoginAsync();

            this.SetControlEnabled();

            if (loginResult == true)
                await this.GetCompanyListAsync();
        }

        /// <summary>
        /// Login from a key release in the email box. The key event is passed to LoginAsync, and
        /// the same refresh-then-fetch order follows.
        /// </summary>
        private async void sbtnEmailAddressKeyup_KeyUp(object sender, KeyEventArgs e)
        {
            Boolean loginResult = await this.LoginAsync(e);

            this.SetControlEnabled();

            if (loginResult == true)
                await this.GetCompanyListAsync();
        }

        private async void sbtnGetCompanyList_Click(object sender, EventArgs e)
        {
            Boolean loginResult = await this.LoginAsync();

            this.SetControlEnabled();

            if (loginResult == true)
                await this.GetCompanyListAsync();
        }

        /// <summary>
        /// LoginByAPIKeyAsync gets the chosen path even when it is empty. Only a nonempty path
        /// compares greater than the empty string, so the company list is read only when a file was
        /// chosen. Controls are refreshed again after the list loads.
        /// </summary>
        private async void sbtnBrowseDatabase_Click(object sender, EventArgs e)
        {
            String filePath = this.OpenDatabaseFileDialog();

            await this.LoginByAPIKeyAsync(filePath);

            this.SetControlEnabled();

            if (String.Compare(filePath, "") > 0)
                await this.GetCompanyListByDatabaseAsync(filePath);

            this.SetControlEnabled();

        }

        /// <summary>
        /// With nothing selected, the text boxes show a dash and the login user's company fields
        /// are cleared to empty strings. Comparison reruns only when a company is chosen and a data
        /// set with at least one table is already loaded. It is called with null arguments, which
        /// the compare handler does not read.
        /// </summary>
        private void lkpCompanyList_EditValueChanged(object sender, EventArgs e)
        {
            UserCompanyModel selectedCompany = null;
            var selectedValue = this.lkpCompanyList.EditValue?.ToString() ?? "";

            if (selectedValue != "")
            {
                selectedCompany = this.lkpCompanyList.Properties.GetDataSourceRowByKeyValue(selectedValue)
                            as UserCompanyModel;
            }

            this.txtToCompanyName.Text = selectedCompany?.CompanyName ?? "-";
            this.txtToRegNo.Text = selectedCompany?.RegistrationNo ?? "-";

            myAspNetLoginUser.CompanyId = selectedCompany?.CompanyId ?? "";
            myAspNetLoginUser.CompanyName = selectedCompany?.CompanyName ?? "";
            myAspNetLoginUser.CompanyRegistrationNo = selectedCompany?.RegistrationNo ?? "";

            if (selectedCompany != null && this.myDataSet != null && this.myDataSet.Tables.Count > 0)
            {
                this.sbtnCompareData_Click(null, null);
            }
        }

        private async void sbtnCompareData_Click(object sender, EventArgs e)
        {
            // Lists the recurring and pay items whose codes the source has no allowance or deduction for
            // (as BtnValidateLocal_Click, which no control calls); migrating asks for them first.
            ValidateLocalCode();
            // CompareData is awaited before SetControlEnabled, so the buttons reflect the finished
            // comparison.
            await CompareData();

            SetControlEnabled();
        }

        private async void sbtnMigrateMasterData_Click(object sender, EventArgs e)
        {
            // Migration groups are chosen by the mapping's Type string, so a mapping whose Type
            // differs even in case from MasterData is left out.
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "MasterData").ToList();

            await MigrateSelectedDataAsync(selectedMappingModels);
        }

        private async void sbtnMigrateTransaction_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "Transaction").ToList();

            await MigrateSelectedDataAsync(selectedMappingModels);
        }

        private async void sbtnMigrateOthers_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "Others").ToList();

            await MigrateSelectedDataAsync(selectedMappingModels);
        }

        private async void sbtnMigrateAll_Click(object sender, EventArgs e)
        {
            // Migrate All uses each mapping's IsSelect flag rather than its Type, so it can span
            // every group.
            var selectedMappingModels = MappingModels.All.Where(w => w.IsSelect).ToList();

            await MigrateSelectedDataAsync(selectedMappingModels);
        }

        private void sbtnCheckAllMasterData_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "MasterData").ToList();

            // Mappings whose grid was never built have no callback stored, so they are skipped.
            // The rest are all set to selected.
            for (int i = 0; i < selectedMappingModels.Count; i++)
            {
                if (myChangeSelectFlatFunctionList.ContainsKey(selectedMappingModels[i].Name))
                    myChangeSelectFlatFunctionList[selectedMappingModels[i].Name](true);
            }
        }

        private void sbtnUncheckAllMasterData_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "MasterData").ToList();

            // Same lookup as the check-all handlers, with false to clear every row's selection.
            for (int i = 0; i < selectedMappingModels.Count; i++)
            {
                if (myChangeSelectFlatFunctionList.ContainsKey(selectedMappingModels[i].Name))
                    myChangeSelectFlatFunctionList[selectedMappingModels[i].Name](false);
            }
        }

        private void sbtnCheckAllTransaction_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "Transaction").ToList();

            for (int i = 0; i < selectedMappingModels.Count; i++)
            {
                if (myChangeSelectFlatFunctionList.ContainsKey(selectedMappingModels[i].Name))
                    myChangeSelectFlatFunctionList[selectedMappingModels[i].Name](true);
            }
        }

        private void sbtnUncheckAllTransaction_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "Transaction").ToList();

            for (int i = 0; i < selectedMappingModels.Count; i++)
            {
                if (myChangeSelectFlatFunctionList.ContainsKey(selectedMappingModels[i].Name))
                    myChangeSelectFlatFunctionList[selectedMappingModels[i].Name](false);
            }
        }

        private void sbtnCheckAllOthers_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "Others").ToList();

            for (int i = 0; i < selectedMappingModels.Count; i++)
            {
                if (myChangeSelectFlatFunctionList.ContainsKey(selectedMappingModels[i].Name))
                    myChangeSelectFlatFunctionList[selectedMappingModels[i].Name](true);
            }
        }

        private void sbtnUncheckAllOthers_Click(object sender, EventArgs e)
        {
            var selectedMappingModels = MappingModels.All.Where(w => w.Type == "Others").ToList();

            for (int i = 0; i < selectedMappingModels.Count; i++)
            {
                if (myChangeSelectFlatFunctionList.ContainsKey(selectedMappingModels[i].Name))
                    myChangeSelectFlatFunctionList[selectedMappingModels[i].Name](false);
            }
        }

        private void cbbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 selects the local API setting and any other index selects the main one. Each
            // falls back to a built-in address when its app setting is missing.
            if (this.cbbServer.SelectedIndex == 1)
            {
                HttpClientHelper.ServerUrl = System.Configuration.ConfigurationManager.AppSettings["LocalPayrollApiUrl"] ?? "http://192.168.3.5/";
            }
            else
            {
                HttpClientHelper.ServerUrl = System.Configuration.ConfigurationManager.AppSettings["PayrollApiUrl"] ?? "https://payroll.service.example/";
            }
        }

        private void txtAPIKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only Ctrl+V is handled here. Clipboard text without a line break is left to the text
            // box's own paste.
            if (e.KeyCode == Keys.V && e.Control)
            {
                try
                {
                    var copyData = Clipboard.GetText();

                    if (copyData.IndexOf(Environment.NewLine) > -1)
                    {
                        // Every line break is removed, so a key copied as abc and def on two lines
                        // is set as abcdef.
                        this.txtAPIKey.Text = copyData.Replace(Environment.NewLine, "");
                    }
                }
                catch { }
            }
        }

        private void View_ShowingEditor(object sender, CancelEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // Only the SELECT and EXISTINGCODE cells are gated, and the rest of the row stays
            // editable.
            if (view.FocusedColumn.FieldName == "SELECT" || view.FocusedColumn.FieldName == "EXISTINGCODE")
            {
                // A row with no IsEditable value counts as editable. Editing is cancelled only
                // when the value converts to false.
                Boolean isEditable = Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, "IsEditable") ?? true);

                if (isEditable != true)
                    e.Cancel = true;
            }
        }

        private void View_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Any non-empty code sets ADDUPDATE to EXISTED, and clearing the code sets NEW. For
            // example, choosing id 12 gives EXISTED, and removing it gives NEW again.
            if (e.Column.FieldName == "EXISTINGCODE")
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                String existingCode = view.GetRowCellValue(e.RowHandle, "EXISTINGCODE")?.ToString() ?? "";
                view.SetRowCellValue(e.RowHandle, "ADDUPDATE", existingCode == "" ? "NEW" : "EXISTED");
            }
        }

        #endregion
    }
}
