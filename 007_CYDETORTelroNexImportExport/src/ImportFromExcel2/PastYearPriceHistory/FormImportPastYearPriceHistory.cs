using System.Data;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PastYearPriceHistory
{
    /// <summary>
    /// Import Past Year Price History from Excel (Management Studio): lines of past documents
    /// (DocType, DocNo, DocDate, account, item, quantity, price, ...) are pasted, checked and added
    /// to the price history (IPHIST) through ImportPastYearPriceHistory on the shared Excel import
    /// window.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportPastYearPriceHistory : FormImportMasterBase
    {
        private ImportPastYearPriceHistory myImportPastYearPriceHistory;

        public FormImportPastYearPriceHistory(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
            : base(aDBSetting, mainFormText, mainBarManager, "Import Past Year Price History")
        {
            this.Name = "FormImportPastYearPriceHistory";
            myImportPastYearPriceHistory = ImportPastYearPriceHistory.Create(myDBSetting);
            Importer = myImportPastYearPriceHistory;
            AddColumns("DocType", "DocNo", "DocDate", "AccNo", "BranchCode", "ItemCode", "Location", "Agent",
                "Description", "BatchNo", "ProjNo", "DeptNo", "UOM", "Qty", "SmallestQty", "Rate", "UnitPrice",
                "Discount", "TaxType", "Subtotal", "CurrencyRate", "Cancelled");
        }

        protected override DataTable ImportTable
        {
            get { return myImportPastYearPriceHistory.ImportPastYearPriceHistoryTable; }
        }
    }
}
