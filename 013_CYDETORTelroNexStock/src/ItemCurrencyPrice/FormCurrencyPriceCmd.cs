using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.ItemCurrencyPrice
{
    /// <summary>
    /// Item Currency Price: the item prices by currency (CurrencyPriceDataAccess.LoadCmdItemCurrencyPrice);
    /// Edit opens FormCurrencyPriceEntry over the focused item's prices, which
    /// CurrencyPriceDataAccess saves and announces through CmdDataSetUpdate.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCurrencyPriceCmd : FormPriceCmd
    {
        private static AsyncDataSetUpdate myCmdDataSetUpdate = new AsyncDataSetUpdate();
        private readonly CurrencyPriceDataAccess myDataAccess;

        /// <summary>Told of every saved currency price change (CurrencyPriceDataAccess's save).</summary>
        public static AsyncDataSetUpdate CmdDataSetUpdate
        {
            get { return myCmdDataSetUpdate; }
        }

        public FormCurrencyPriceCmd(DBSetting dbSetting) : base(dbSetting, myCmdDataSetUpdate)
        {
            myDataAccess = CurrencyPriceDataAccess.Create(dbSetting);
            InitializeCmd("Item Currency Price");
        }

        protected override DataTable LoadList()
        {
            DataSet ds = myDataAccess.LoadCmdItemCurrencyPrice();
            return ds == null ? null : ds.Tables["ItemCurrencyPriceTable"];
        }

        protected override bool Edit(string itemCode, string uom)
        {
            CurrencyPriceEntities entities = myDataAccess.LoadItemCurrencyPrice(itemCode, uom, "", itemCode.Length > 0, false);
            using (FormCurrencyPriceEntry form = new FormCurrencyPriceEntry(entities, myDBSetting))
                return form.ShowDialog(this) == DialogResult.OK;
        }
    }
}
