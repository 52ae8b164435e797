using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// Range set of the stock transfer's detail grid. A transfer's detail rows have their own
    /// from and to locations and no single location; the shared stock document range set offers
    /// only the columns the detail table has, so it serves the transfer as it is.
    /// </summary>
    public static class FormStockTransferRangeSet
    {
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting,
            FillRowValueDelegate fillRowValueDelegate, List<string> itemsWithoutUOM)
        {
            FormStockDocumentRangeSet.RangeSet(owner, gridView, dbSetting, fillRowValueDelegate, itemsWithoutUOM);
        }
    }
}
