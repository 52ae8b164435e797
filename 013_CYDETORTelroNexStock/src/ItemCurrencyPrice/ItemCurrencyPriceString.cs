/*
 * Localizable audit texts for opening the Item Currency Price window and for editing an item
 * currency price. The edit message takes a second placeholder.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.ItemCurrencyPrice
{
    [LocalizableString]
    public enum ItemCurrencyPriceString
    {
        [DefaultString("{0} opened Item Currency Price window.")]
        OpenedItemCurrencyPriceWindow,
        [DefaultString("{0} edited Item Currency Price {1}.")]
        EditedItemCurrencyPrice,
    }
}
