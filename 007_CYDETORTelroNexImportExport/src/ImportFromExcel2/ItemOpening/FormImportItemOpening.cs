using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemOpening
{
    /// <summary>
    /// Import Item Opening from Excel (Management Studio): a sheet of item opening balances (item,
    /// date, location, batch, UOM, quantity, cost, serial numbers) is pasted, checked and saved
    /// through ImportItemOpening on the shared Excel import window. An opening that matches an
    /// existing one (item, UOM, location, batch) overwrites it ("OverWrite") or is added beside it
    /// ("Expand"), the two actions ImportItemOpening knows; a missing location may be created
    /// (ImportItemOpeningSetting.AutoCreateLocation).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportItemOpening : FormImportMasterBase
    {
        private ImportItemOpening myImportItemOpening;
        private ComboBoxEdit cbDuplicateAction;
        private CheckEdit checkEditAutoCreateLocation;

        public FormImportItemOpening(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
            : base(aDBSetting, mainFormText, mainBarManager, "Import Item Opening")
        {
            this.Name = "FormImportItemOpening";
            AddTopLabel("labelDuplicate", "Existing Opening", 100);
            cbDuplicateAction = new ComboBoxEdit();
            cbDuplicateAction.Name = "cbDuplicateAction";
            cbDuplicateAction.Properties.Items.AddRange(new object[] { "OverWrite", "Expand" });
            cbDuplicateAction.SelectedIndex = 0;
            AddTopControl(cbDuplicateAction, 90);
            checkEditAutoCreateLocation = new CheckEdit();
            checkEditAutoCreateLocation.Name = "checkEditAutoCreateLocation";
            checkEditAutoCreateLocation.Text = "Auto Create Location";
            AddTopControl(checkEditAutoCreateLocation, 150);

            myImportItemOpening = ImportItemOpening.Create(myDBSetting);
            Importer = myImportItemOpening;
            AddColumns("ItemCode", "DocDate", "Location", "BatchNo", "BatchDescription", "BatchManufacturedDate",
                "BatchExpiryDate", "BatchLastSaleDate", "UOM", "Qty", "Cost", "SerialNo", "Remarks");
        }

        protected override DataTable ImportTable
        {
            get { return myImportItemOpening.ImportItemOpeningTable; }
        }

        /// <summary>The rows are checked against the chosen action, so it is set before the paste.</summary>
        protected override bool BeforePaste()
        {
            ApplySetting();
            return true;
        }

        protected override bool SaveImport()
        {
            ApplySetting();
            return base.SaveImport();
        }

        private void ApplySetting()
        {
            ImportItemOpeningSetting setting = new ImportItemOpeningSetting();
            setting.AutoCreateLocation = checkEditAutoCreateLocation.Checked;
            myImportItemOpening.AutoCreateLocation = setting.AutoCreateLocation;
            myImportItemOpening.DuplicateAction = cbDuplicateAction.Text;
        }
    }
}
