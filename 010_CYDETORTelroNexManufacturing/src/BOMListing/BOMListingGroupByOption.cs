/*
 * Grouping choices for a BOM listing with display text; None is 0, so
 * default(BOMListingGroupByOption) means no grouping.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
    [LocalizableString]
    public enum BOMListingGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType
    }
}
