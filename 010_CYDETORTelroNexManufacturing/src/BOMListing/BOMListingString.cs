/*
 * Fixed labels and audit-text templates for the BOM listing screen and its report, each member
 * holding its wording in a DefaultString attribute.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
    [LocalizableString]
    public enum BOMListingString
    {
        [DefaultString("{0} opened BOM Listing window.")]
        OpenedBOMListing,
        [DefaultString("{0} inquired on BOM Listing.")]
        InquiredBOMListing,
        [DefaultString("BOM Listing Report")]
        BOMListingReport,
        /// <summary>
        /// The single placeholder takes the chosen sort text: formatting with "Item Code" gives
        /// "Detail Sort By: Item Code".
        /// </summary>
        [DefaultString("Detail Sort By: {0}")]
        DetailSortBy,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Stock Group")]
        StockGroup,
        [DefaultString("Stock Item Type")]
        StockItemType,
        [DefaultString("Include Outstanding P/O & Outstanding S/O")]
        IncludeOutstandingPO_SO,
        [DefaultString("Calculate All UOMs")]
        CalculateAllUOMs,
        [DefaultString("Print Active Item")]
        PrintActiveItem,
        [DefaultString("Print Inactive Item")]
        PrintInactiveItem
    }
}
