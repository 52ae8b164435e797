/*
 * Sort choices for BOM listing detail rows, each with its display text; values follow declaration
 * order, so Sequence is 0 and the default.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
    [LocalizableString]
    public enum BOMListingDetailSortByOption
    {
        [DefaultString("Sequence")]
        Sequence,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Description")]
        ItemDescription
    }
}
