/*
 * Localizable report header lines for item printing: a filter line, one sort line per sort key,
 * one group line per grouping, and bare captions for the three keys.
 */
using System;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemPrintingCriteriaStringId
    {
        [DefaultString("Filter Options: No Filter")]
        NoFilter,
        /// <summary>
        /// {0} takes the text that follows Filter Options. NoFilter is the fixed line used when
        /// there is none.
        /// </summary>
        [DefaultString("Filter Options: {0}")]
        FilterOpt,
        [DefaultString("Report Options: Sort By: Item Code")]
        SortByItemCode,
        [DefaultString("Report Options: Sort By: Item Group")]
        SortByItemGroup,
        [DefaultString("Report Options: Sort By: Item Type")]
        SortByItemType,
        [DefaultString("Group By: None")]
        GroupByNone,
        [DefaultString("Group By: Item Group")]
        GroupByItemGroup,
        [DefaultString("Group By: Item Type")]
        GroupByItemType,
        [DefaultString("Item Code")]        ItemCode,
        [DefaultString("Item Group")]       ItemGroup,
        [DefaultString("Item Type")]        ItemType,
    }
}
