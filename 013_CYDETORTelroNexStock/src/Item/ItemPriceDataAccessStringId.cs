/*
 * Localizable texts for item price data access: a duplicate price book error, which takes item,
 * UOM, price category and account number as {0} to {3}, and an edit-item text.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemPriceDataAccessStringId
    {
        [DefaultString("Item '{0}' and UOM '{1}' already have Price Book with Price Category '{2}' and AccNo '{3}'")]
        ItemAndUOMHavePriceBook,
        [DefaultString("Edit Item: {0}")]
        EditItem,
    }
}
