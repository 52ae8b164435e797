using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Budget
{
    /// <summary>
    /// Import Budget from Excel (Management Studio): a sheet of AccNo, ProjNo, DeptNo and one column
    /// a month ("MM-YYYY" or "YYYY-MM") is pasted and checked through ImportBudget on the shared
    /// Excel import window; Import saves it as a new budget under the name given, which must be
    /// unused (VerifyBudgetNameUsable), built from the rows then in the grid (ProcessTable).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportBudget : FormImportMasterBase
    {
        private ImportBudget myImportBudget;
        private TextEdit textEditBudgetName;

        public FormImportBudget(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
            : base(aDBSetting, mainFormText, mainBarManager, "Import Budget")
        {
            this.Name = "FormImportBudget";
            AddTopLabel("labelBudgetName", "Budget Name", 80);
            textEditBudgetName = new TextEdit();
            textEditBudgetName.Name = "textEditBudgetName";
            AddTopControl(textEditBudgetName, 160);

            myImportBudget = ImportBudget.Create(myDBSetting);
            Importer = myImportBudget;
            AddColumn("Status", "Status", true);
            AddColumn("AccNo", "Account No.", false);
            AddColumn("ProjNo", "Project", false);
            AddColumn("DeptNo", "Department", false);
            AddColumn("RowNo", "Row No.", true);
            // The month columns differ from sheet to sheet, so the grid shows whatever was pasted.
            this.gridView1.OptionsView.ColumnAutoWidth = false;
        }

        protected override DataTable ImportTable
        {
            get { return myImportBudget.ImportBudgetTable; }
        }

        /// <summary>The month columns of the pasted sheet join the grid after the fixed ones.</summary>
        protected override void AfterPaste()
        {
            foreach (DataColumn column in myImportBudget.ImportBudgetTable.Columns)
            {
                if (gridView1.Columns.ColumnByFieldName(column.ColumnName) == null
                    && column.ColumnName != "StatusDesc" && column.ColumnName != "Successed")
                    AddColumn(column.ColumnName, column.ColumnName, false);
            }
        }

        /// <summary>
        /// The budget name must be given and unused; the budget is then built from the grid's New
        /// rows and saved in one transaction.
        /// </summary>
        protected override bool SaveImport()
        {
            string budgetName = textEditBudgetName.Text.Trim();
            if (budgetName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_EmptyBudgetName));
                return false;
            }
            if (!myImportBudget.VerifyBudgetNameUsable(budgetName))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_BudgetNameNotAvailable));
                return false;
            }
            myImportBudget.ProcessTable(myImportBudget.ImportBudgetTable);
            return myImportBudget.SaveIntoDatabase();
        }
    }
}
