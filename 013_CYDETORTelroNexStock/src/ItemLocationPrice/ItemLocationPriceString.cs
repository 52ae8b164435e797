/*
 * Localizable audit texts for the Item Location Price window. Opening and editing take only {0},
 * while the delete message also takes {1}.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.ItemLocationPrice
{
    [LocalizableString]
    public enum ItemLocationPriceString
    {
        [DefaultString("{0} opened Item Location Price window.")]
        OpenedItemLocationPriceWindow,
        [DefaultString("{0} edited Item Location Price.")]
        EditedItemLocationPrice,
        [DefaultString("{0} deleted Item Location Price {1}.")]
        DeletedItemLocationPrice,
    }
}
