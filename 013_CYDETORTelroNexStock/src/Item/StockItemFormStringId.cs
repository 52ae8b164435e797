/*
 * Localizable caption for the note on the stock item form.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum StockItemFormStringId
    {
        [DefaultString("Note")]
        Note
    }
}
