/*
 * Offers two sort keys, item code or item description, each with localizable display text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]   
    public enum InventorySortByOption
    {
        [DefaultString("Item Code")]
        ItemCode = 0,
        [DefaultString("Item Description")]
        ItemDescription = 1
    }
}
