/*
 * Lists the two sort choices for an item type listing, each with its display text, valued 0 and 1
 * in order.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemTypeListingSortByOptions
    {
        [DefaultString("Item Type")]
		ItemType,
        [DefaultString("Description")]
		Description
    }
}
