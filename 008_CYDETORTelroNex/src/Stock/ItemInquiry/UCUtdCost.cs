using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.StockLevel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// The inquiry page of an item's up-to-date cost in one UOM: its UTDStockCost rows (location,
    /// batch, up-to-date quantity and cost, adjusted and average cost).
    /// </summary>
    public class UCUtdCost : XtraUserControl
    {
        private const string QuerySql = "SELECT Location, BatchNo, UTDQty, UTDCost, AdjustedCost, AverageCost FROM UTDStockCost WHERE ItemCode=? AND UOM=? ORDER BY Location, BatchNo";
        private readonly GridControl myGrid = new GridControl();
        private readonly GridView myView = new GridView();
        private DBSetting myDBSetting;
        private string myItemCode = string.Empty;
        private string myUOM = string.Empty;

        public UCUtdCost()
        {
            myGrid.MainView = myView;
            myGrid.ViewCollection.Add(myView);
            myGrid.Dock = DockStyle.Fill;
            myView.OptionsBehavior.Editable = false;
            Controls.Add(myGrid);
        }

        public string ToolTipInfo
        {
            get
            {
                return myItemCode.Length == 0
                    ? Localizer.GetString(UCStockLevelLocalizedId.ShowMessage_NoItemCodeAndUOM)
                    : Localizer.GetString(UCStockLevelLocalizedId.ShowMessage_ItemCodeAndUOM, myItemCode, myUOM);
            }
        }

        public bool IsInitialize
        {
            get { return myDBSetting != null; }
        }

        public void Initialize(DBSetting dbSetting, string itemCode, string uom)
        {
            myDBSetting = dbSetting;
            Reload(itemCode, uom);
        }

        /// <summary>
        /// Forgets the item and UOM shown, so the next Reload queries again.
        /// </summary>
        public void SetFilterToBlank()
        {
            myItemCode = string.Empty;
            myUOM = string.Empty;
        }

        /// <summary>
        /// Shows the costs of an item in a UOM; the same item and UOM again are not queried again.
        /// </summary>
        public void Reload(string itemCode, string uom)
        {
            if (!IsInitialize || (itemCode == myItemCode && uom == myUOM))
                return;
            myItemCode = itemCode ?? string.Empty;
            myUOM = uom ?? string.Empty;
            try
            {
                myGrid.DataSource = myDBSetting.GetDataTable(QuerySql, true, myItemCode, myUOM).DefaultView;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                SetFilterToBlank();
            }
        }
    }
}
