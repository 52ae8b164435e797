using System.Data;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Branch
{
    /// <summary>
    /// Import Branch from Excel (Management Studio): a sheet of debtor branches keyed by AccNo and
    /// BranchCode is pasted, checked and saved through ImportBranch on the shared Excel import
    /// window; the branch's user-defined fields (UDF_ columns) come after the built-in ones.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportBranch : FormImportMasterBase
    {
        private ImportBranch myImportBranch;

        public FormImportBranch(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
            : base(aDBSetting, mainFormText, mainBarManager, "Import Branch")
        {
            this.Name = "FormImportBranch";
            myImportBranch = ImportBranch.Create(myDBSetting);
            Importer = myImportBranch;
            AddColumns("AccNo", "BranchCode", "BranchName", "Address1", "Address2", "Address3", "Address4",
                "PostCode", "Contact", "Phone1", "Phone2", "Fax1", "Fax2", "AreaCode", "SalesAgent",
                "PurchaseAgent", "IsActive", "EmailAddress");
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(this.gridView1, "Branch");
        }

        protected override DataTable ImportTable
        {
            get { return myImportBranch.ImportBranchTable; }
        }
    }
}
