using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Price Book: the item price rows (ItemPriceDataAccess.LoadCmdItemPrice); Edit opens
    /// FormPriceBookEntry over the focused item's prices, which ItemPriceDataAccess saves and
    /// announces through CmdDataSetUpdate.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPriceBookCmd : FormPriceCmd
    {
        private static AsyncDataSetUpdate myCmdDataSetUpdate = new AsyncDataSetUpdate();
        private readonly ItemPriceDataAccess myDataAccess;

        /// <summary>Told of every saved price book change (ItemPriceDataAccess's save).</summary>
        public static AsyncDataSetUpdate CmdDataSetUpdate
        {
            get { return myCmdDataSetUpdate; }
        }

        public FormPriceBookCmd(DBSetting dbSetting) : base(dbSetting, myCmdDataSetUpdate)
        {
            myDataAccess = ItemPriceDataAccess.Create(dbSetting);
            InitializeCmd("Price Book");
        }

        protected override DataTable LoadList()
        {
            DataSet ds = myDataAccess.LoadCmdItemPrice();
            return ds == null ? null : ds.Tables["ItemPriceTable"];
        }

        protected override bool Edit(string itemCode, string uom)
        {
            ItemPriceEntities entities = myDataAccess.LoadItemPrice(itemCode, uom, "", "", "", itemCode.Length > 0, false, false, false);
            using (FormPriceBookEntry form = new FormPriceBookEntry(entities, myDBSetting))
                return form.ShowDialog(this) == DialogResult.OK;
        }
    }
}
