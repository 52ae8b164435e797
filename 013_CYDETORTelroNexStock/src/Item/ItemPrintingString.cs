/*
 * Localizable texts for item printing: audit messages for opening and inquiring, the listing
 * title, and colon-ended labels for item group and item type.
 */
using System;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemPrintingString
    {
        [DefaultString("{0} opened Item Printing window.")]
        OpenedItemPrintingWindow,
        [DefaultString("{0} inquired on Item Printing.")]
        InquiredItemPrinting,
        [DefaultString("Print Stock Item Listing.")]
        PrintStockItemListing,
        [DefaultString("Item Group :")]     ItemGroup          ,
        [DefaultString("Item Type :")]      ItemType             
    }
}
