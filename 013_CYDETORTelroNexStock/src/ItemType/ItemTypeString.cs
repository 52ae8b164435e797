/*
 * Localizable texts for item type maintenance, laid out like the item group strings. They include
 * field captions, the word "to", audit trail lines, an empty-type validation message, window and
 * report audit messages, and a report title. The enum is internal, so only code in this assembly
 * can use it.
 */
using System;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    [LocalizableString]
    internal enum ItemTypeString
    {
        [DefaultString("Short Code")]
        ShortCode,
        [DefaultString("Note")]
        Note,
        [DefaultString("Desc2")]
        Desc2,
        [DefaultString("Description")]
        Description,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("to")] To,
        /// <summary>
        /// These audit trail lines take one placeholder after the item type label. The Updated and
        /// Deleted messages below take a second one.
        /// </summary>
        [DefaultString("Delete Item Type: {0}")]
        DeleteItemTypeAuditTrail,
        [DefaultString("Edit Item Type: {0}")]
        EditItemTypeAuditTrail,
        [DefaultString("New Item Type: {0}")]
        NewItemTypeAuditTrail,
        [DefaultString("Empty Item Type is not allowed.")]
        NotAllowedEmptyItemType,
        [DefaultString("{0} opened Item Type Maintenance window.")]
        OpenedItemTypeMaintenanceWindow,
        [DefaultString("{0} created new Item Type.")]
        CreatedItemType,
        [DefaultString("{0} updated Item Type {1}.")]
        UpdatedItemType,
        [DefaultString("{0} deleted Item Type {1}.")]
        DeletedItemType,
        [DefaultString("{0} opened Print Stock Item Type Listing.")]
        OpenedPrintStockItemTypeListing,
        [DefaultString("{0} inquired on Print Stock Item Type Listing.")]
        InquiredPrintStockItemTypeListing,
        [DefaultString("Stock Item Type Report.")]
        StockItemTypeReport,
    }
}
