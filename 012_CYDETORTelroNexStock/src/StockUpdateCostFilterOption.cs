/*
 * Lists the grouping and sorting choices for the stock update cost detail listing, each with a
 * DefaultString display label. None and DocumentNo come first and so equal 0, which makes them the
 * value any default-initialized variable of their enum holds.
 */
using System;
using System.Runtime;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockUpdateCostDetailListingGroupByOption
    {
        [DefaultString("None")]
        None,

        [DefaultString("Date")]
        Date,

        [DefaultString("Month")]
        Month,

        [DefaultString("Year")]
        Year,

        [DefaultString("Item Code")]
        ItemCode,

        [DefaultString("Item Group")]
        ItemGroup,

        [DefaultString("Item Type")]
        ItemType
    }

    [LocalizableString]
    public enum StockUpdateCostDetailListingSortByOption
    {
        [DefaultString("Document No")]
        DocumentNo,

        [DefaultString("Date")]
        Date,

        [DefaultString("Item Code")]
        ItemCode,

        [DefaultString("Item Group")]
        ItemGroup,

        [DefaultString("Item Type")]
        ItemType,
    }
}
