using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemLocationPrice
{
    /// <summary>
    /// Import Item Location Price from Excel (Management Studio): a sheet of item, UOM and location
    /// with the location's price and stock levels (MinQty, MaxQty, NormalLevel, ReOLevel) is
    /// pasted, checked and saved through ImportItemLocationPrice on the shared Excel import window;
    /// the new, update and error counts are shown after each paste and import, as the first
    /// importer's window (ImportFromExcel.ItemLocationPrice) shows them.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportItemLocationPrice : FormImportMasterBase
    {
        private ImportItemLocationPrice myImportItemLocationPrice;
        private Label labelCounts;

        public FormImportItemLocationPrice(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
            : base(aDBSetting, mainFormText, mainBarManager, "Import Item Location Price")
        {
            this.Name = "FormImportItemLocationPrice";
            labelCounts = AddTopLabel("labelCounts", "", 300);

            myImportItemLocationPrice = ImportItemLocationPrice.Create(myDBSetting);
            Importer = myImportItemLocationPrice;
            AddColumns("ItemCode", "UOM", "Location", "Price", "MinQty", "MaxQty", "NormalLevel", "ReOLevel");
        }

        protected override DataTable ImportTable
        {
            get { return myImportItemLocationPrice.ImportItemLocationPriceTable; }
        }

        protected override void AfterPaste()
        {
            ShowCounts();
        }

        protected override void AfterSave()
        {
            ShowCounts();
        }

        private void ShowCounts()
        {
            labelCounts.Text = Localizer.GetString(ImportExportStringId.Code_NewRecord) + myImportItemLocationPrice.CalculateNewStatus()
                + "   " + Localizer.GetString(ImportExportStringId.Code_UpdateRecord) + myImportItemLocationPrice.CalculateUpdateStatus()
                + "   " + Localizer.GetString(ImportExportStringId.Code_ErrorRecord) + myImportItemLocationPrice.CalculateErrorStatus();
        }
    }
}
