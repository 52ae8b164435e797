/*
 * Localizable audit text for opening the Stock Item window, with one placeholder.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum StockItemString
    {
        [DefaultString("{0} opened Stock Item window.")]
        OpenedStockItemWindow,
    }
}
