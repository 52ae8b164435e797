/*
 * Two sort choices for a BOM listing with display text; ItemCode is 0 and the default.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
    [LocalizableString]
    public enum BOMListingSortByOption
    {
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Description")]
        ItemDescription
    }
}
