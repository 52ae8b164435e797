/*
 * Localizable audit texts for opening the Item Price window and for editing an item price.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemPriceString
    {
        [DefaultString("{0} opened Item Price window.")]
        OpenedItemPriceWindow,
        [DefaultString("{0} edited Item Price {1}.")]
        EditedItemPrice,
    }
}
