/*
 * Lists the purchase-order activity messages as enum members and pairs each one, through
 * DefaultString, with its default English text; the enum itself carries LocalizableString. Most
 * entries are sentences with a {0} slot, and the view, edit, cancel, create, update and delete
 * entries also take {1}. The listing titles take no argument at all. All members sit in one region
 * and get implicit values in declaration order.
 */
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    /// <summary>
    /// No member sets an explicit value, so the 23 members take 0 through 22 by position:
    /// OpenedPurchaseOrderListWindow is 0 and DeletedPurchaseOrder is 22. Inserting or reordering
    /// an entry shifts every value after it, which matters anywhere a value is stored or compared
    /// as a number.
    /// </summary>
    [LocalizableString()]
    public enum PurchaseOrderString
    {
        #region Normal Message
        [DefaultString("{0} opened Purchase Order List window.")]
        OpenedPurchaseOrderListWindow,
        [DefaultString("Purchase Order {0}")]
        PurchaseOrder,
        /// <summary>
        /// By the wording, {0} stands where the acting party goes and {1} where the order goes, and
        /// both are positional format slots. Arguments must therefore be passed in that order, and
        /// the same two-slot pattern repeats in the cancel, edit, create, update and delete
        /// entries.
        /// </summary>
        [DefaultString("{0} viewed Purchase Order {1} in edit mode.")]
        ViewPurchaseOrderInEditMode,
        [DefaultString("{0} viewed Purchase Order {1}.")]
        ViewPurchaseOrder,
        [DefaultString("{0} cancels Purchase Order {1}.")]
        CancelPurchaseOrder,
        [DefaultString("{0} un-cancels Purchase Order {1}.")]
        UncancelPurchaseOrder,
        [DefaultString("{0} edited Purchase Order {1}.")]
        EditedPurchaseOrder,
        [DefaultString("{0} opened Print Purchase Order Detail Listing window.")]
        OpenedPrintPurchaseOrderDetailListingWindow,
        [DefaultString("{0} inquired on Print Purchase Order Detail Listing.")]
        InquiredPrintPurchaseOrderDetailListing,
        [DefaultString("Purchase Order Detail Listing")]
        PurchaseOrderDetailListing,
        [DefaultString("{0} opened Print Purchase Order Listing window.")]
        OpenedPrintPurchaseOrderListingWindow,
        [DefaultString("{0} inquired on Print Purchase Order Listing.")]
        InquiredPrintPurchaseOrderListing,
        [DefaultString("Batch Purchase Order")]
        BatchPrintPurchaseOrder,
        [DefaultString("Purchase Order Listing")]
        PrintPurchaseOrderListing,
        [DefaultString("{0} opened Print Outstanding Purchase Order Detail Listing window.")]
        OpenedPrintOutstandingPurchaseOrderDetailListingWindow,
        [DefaultString("{0} inquired on Print Outstanding Purchase Order Detail Listing.")]
        InquiredPrintOutstandingPurchaseOrderDetailListing,
        [DefaultString("Outstanding Purchase Order Detail Listing")]
        OutstandingPurchaseOrderDetailListing,
        [DefaultString("{0} opened Print Outstanding Purchase Order Listing window.")]
        OpenedPrintOutstandingPurchaseOrderListingWindow,
        [DefaultString("{0} inquired on Print Outstanding Purchase Order Listing.")]
        InquiredPrintOutstandingPurchaseOrderListing,
        [DefaultString("Outstanding Purchase Order Listing")]
        OutstandingPurchaseOrderListing,
        [DefaultString("{0} created new Purchase Order {1}.")]
        CreateNewPurchaseOrder,
        [DefaultString("{0} updated Purchase Order {1}.")]
        UpdatedPurchaseOrder,
        [DefaultString("{0} deleted Purchase Order {1}.")]
        DeletedPurchaseOrder
        #endregion
    }
}
