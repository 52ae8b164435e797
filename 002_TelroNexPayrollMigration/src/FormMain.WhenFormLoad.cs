/*
 * Prepares the main form when it loads: it builds one grid per mapping table, sets up the company
 * lookup, the system database and its command builder, and the business objects, shows the login
 * header and appends the warning label text to the log. Each grid builder puts its grid on its tab
 * and binds it to a MappingModels table, and some add checkbox or lookup editors to particular
 * columns. The bank grid gets its own EXISTINGCODE lookup and a handler that keeps its ADDUPDATE
 * status in step with that column.
 */
namespace TelroNex.Payroll.Migration
{
    using TelroNex.Payroll.Migration.Models;
    using System;
    using System.Windows.Forms;

    public partial class FormMain
    {
        async void OnFormLoadAsync()
        {
            // Grids are built before the other setup steps, so the mapping grids already exist
            // when the later steps and the header update run.
            BuildControl();

            AssignLookupEdit();

            InitializeSystemDatabase();

            BuildSysDBCommandBuilder();

            this.DoBusinessObjectInitialize();

            SetGroupAspNetUserText(myAspNetLoginUser.Name, myAspNetLoginUser.APIKey);


            this.memoLog.Text += this.labelWaring.Text;
        }

        private void AssignLookupEdit()
        {
            CompanyLookupEditBuilder builder = new CompanyLookupEditBuilder();
            builder.BuildLookupEdit(this.lkpCompanyList.Properties, false);
        }

        /// <summary>
        /// When called from a thread other than the UI thread, this queues itself on the UI thread
        /// with BeginInvoke and returns at once, so the grids are not built yet when it returns.
        /// </summary>
        private void BuildControl()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    BuildControl();
                }));
            }
            else
            {
                BuildCompanyProfileGridControl();
                BuildDepartmentGridControl();
                BuildBankGridControl();
                BuildEPFGridControl();
                BuildAllowanceGridControl();
                BuildDeductionGridControl();
                BuildLeaveTypeGridControl();
                BuildLeaveGroupGridControl();
                BuildEmployeeGridControl();
                BuildLeaveTransGridControl();
                BuildPRTransGridControl();
                BuildPreviousPRTransGridControl();
                BuildLoanGridControl();
                BuildPCBReceiptGridControl();
                BuildCP38ReceiptGridControl();
            }
        }

        private void BuildCompanyProfileGridControl()
        {
            var parentControl = this.tabPageCompanyProfile;
            var gridControl = this.grdCompanyProfile;
            string tableName = MappingModels.CompanyProfile.Name;

            AddUserControl(parentControl, gridControl, tableName);
            BuildGeneralGridControl(gridControl, tableName);

            var gridView = this.gvContributionSetting;
            // One check editor is shared by the three columns, and it stores the strings "TRUE"
            // and "FALSE", with null shown as unchecked.
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryCheckEdit.ValueChecked = true.ToString().ToUpper();
            repositoryCheckEdit.ValueUnchecked = false.ToString().ToUpper();
            
            gridView.Columns["EPF"].ColumnEdit = repositoryCheckEdit;
            gridView.Columns["SOCSO"].ColumnEdit = repositoryCheckEdit;
            gridView.Columns["Tax"].ColumnEdit = repositoryCheckEdit;
        }

        private void BuildDepartmentGridControl()
        {
            var parentControl = this.tabPageDepartment;
            var gridControl = this.grdDepartment;
            string tableName = MappingModels.Department.Name;

            AddUserControl(parentControl, gridControl, tableName);
            BuildGeneralGridControl(gridControl, tableName);
        }

        private void BuildBankGridControl()
        {
            var parentControl = this.tabPageBank;
            var gridControl = this.grdBank;
            string tableName = MappingModels.Bank.Name;
            // The bank grid skips BuildGeneralGridControl and sets up its view here instead, so
            // its EXISTINGCODE column can hold the bank IDs that GetNewEmployeeBankItem later
            // reads.
            var gridView = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

            AddUserControl(parentControl, gridControl, tableName);
            BuildRepositoryForSelectColumn(gridView);

            DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repoLkpWarehouse = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            new BankLookupEditBuilder().BuildLookupEdit(repoLkpWarehouse, false);
            repoLkpWarehouse.Name = "repoLkp" + tableName;
            gridView.Columns["EXISTINGCODE"].ColumnEdit = repoLkpWarehouse;

            // Picking or clearing a bank mapping updates the row status: an empty EXISTINGCODE
            // marks it "MAPPING REQUIRED", and any value marks it "UPDATE".
            gridView.CellValueChanged += (sender, e) =>
            {
                if (e.Column.FieldName == "EXISTINGCODE")
                {
                    var row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(e.RowHandle);
                    if (row == null) return;

                    row["ADDUPDATE"] = row[e.Column.FieldName].ToString() == "" ? "MAPPING REQUIRED" : "UPDATE";
                }
            };
            LinkEventForGridView(gridView);
        }

        private void BuildEPFGridControl()
        {
            var parentControl = this.tabPageEPF;
            var gridControl = this.grdEPF;
            string tableName = MappingModels.EPF.Name;

            AddUserControl(parentControl, gridControl, tableName);
            BuildGeneralGridControl(gridControl, tableName);
        }

        private void BuildAllowanceGridControl()
        {
            var parentControl = this.tabPageAllowance;
            var gridControl = this.grdAllowance;
            string tableName = MappingModels.Allowance.Name;

            var gridView = this.gvAllowance;

            AddUserControl(parentControl, gridControl, tableName);
            BuildGeneralGridControl(gridControl, tableName);


            // Allowance flags use "T" and "F" rather than the "TRUE" and "FALSE" of the company
            // profile grid, so each editor must match the values stored in its own table.
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryCheckEdit.ValueChecked = "T";
            repositoryCheckEdit.ValueUnchecked = "F";

            gridView.Columns["EPF"].ColumnEdit = repositoryCheckEdit;
            gridView.Columns["SOCSO"].ColumnEdit = repositoryCheckEdit;
            gridView.Columns["TAX"].ColumnEdit = repositoryCheckEdit;
        }

        private void BuildDeductionGridControl()
        {
            var parentControl = this.tabPageDeduction;
            var gridControl = this.grdDeduction;
            string tableName = MappingModels.Deduction.Name;

            var gridView = this.gvDeduction;

            AddUserControl(parentControl, gridControl, tableName);
            BuildGeneralGridControl(gridControl, tableName);


            // Deduction flags use the same "T" and "F" values as allowances, with null shown as
            // unchecked.
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryCheckEdit.ValueChecked = "T";
            repositoryCheckEdit.ValueUnchecked = "F";

            gridView.Columns["EPF"].ColumnEdit = repositoryCheckEdit;
            gridView.Columns["SOCSO"].ColumnEdit = repositoryCheckEdit;
            gridView.Columns["TAX"].ColumnEdit = repositoryCheckEdit;
        }

        private void BuildLeaveTypeGridControl()
        {
            var parentControl = this.tabPageLeaveType;
            var gridControl = this.grdLeaveType;
            string tableName = MappingModels.LeaveType.Name;

            AddUserControl(parentControl, gridControl, tableName);
            BuildGeneralGridControl(gridControl, tableName);
        }
    }
}
