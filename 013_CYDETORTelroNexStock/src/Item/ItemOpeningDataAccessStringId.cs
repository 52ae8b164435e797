/*
 * Localizable edit-item text for item opening data access, with one {0} placeholder.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemOpeningDataAccessStringId   
    {
        [DefaultString("Edit Item: {0}")]
        EditItem
    }
}
