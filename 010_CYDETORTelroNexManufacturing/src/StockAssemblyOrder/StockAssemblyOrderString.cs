/*
 * Captions, report titles and audit-log templates for stock assembly orders, covering the order
 * list, single documents, batch printing and the detail and outstanding listings. In the
 * two-argument templates {0} fills the sentence subject and {1} the order, in that order. Values
 * follow declaration order from 0, so inserting a member renumbers every member after it.
 */
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    [LocalizableString]
    public enum StockAssemblyOrderString
    {
        /// <summary>
        /// The slash joins two print functions in one fixed caption with no placeholders.
        /// </summary>
        [DefaultString("Batch Print Stock Assembly Order / Print Stock Assembly Order Listing")]
        BatchPrintStockAssemblyOrder_PrintStockAssemblyOrderListing,
        [DefaultString("Print Stock Assembly Order Detail Listing")]
        PrintStockAssemblyOrderDetailListing,
        [DefaultString("Print Outstanding Stock Assembly Order Listing")]
        PrintOutstandingStockAssemblyOrderListing,
        [DefaultString("{0} opened Stock Assembly Order List window.")]
        OpenStockAssemblyOrder,
        /// <summary>
        /// Takes one argument after the label: formatting with "SAO-1" gives "Stock Assembly Order
        /// SAO-1", whereas StockAssemblyOrderListing below is a fixed title.
        /// </summary>
        [DefaultString("Stock Assembly Order {0}")]
        StockAssemblyOrder,
        [DefaultString("{0} viewed Stock Assembly Order {1} in edit mode.")]
        ViewStockAssemblyOrderInEditMode,
        [DefaultString("{0} viewed Stock Assembly Order {1}.")]
        ViewStockAssemblyOrder,
        [DefaultString("{0} edited Stock Assembly Order {1}.")]
        EditedStockAssemblyOrder,
        /// <summary>
        /// The cancel and un-cancel templates are in present tense; the create, update and delete
        /// templates after them are in past tense.
        /// </summary>
        [DefaultString("{0} cancels Stock Assembly Order {1}.")]
        CancelStockAssemblyOrder,
        [DefaultString("{0} un-cancels Stock Assembly Order {1}.")]
        UncancelStockAssemblyOrder,
        [DefaultString("{0} created new Stock Assembly Order {1}.")]
        CreatedNewStockAssemblyOrder,
        [DefaultString("{0} updated Stock Assembly Order {1}.")]
        UpdatedStockAssemblyOrder,
        [DefaultString("{0} deleted Stock Assembly Order {1}.")]
        DeletedStockAssemblyOrder,
        [DefaultString("{0} opened Print Stock Assembly Order Detail Listing window.")]
        OpenedPrintStockAssemblyOrderDetailListing,
        [DefaultString("{0} inquired on Print Stock Assembly Order Detail Listing.")]
        InquiredPrintStockAssemblyOrderDetailListing,
        [DefaultString("Stock Assembly Order Detail Listing")]
        StockAssemblyOrderDetailListing,
        [DefaultString("{0} opened Print Stock Assembly Order Listing window.")]
        OpenedPrintStockAssemblyOrderListing,
        [DefaultString("{0} inquired on Print Stock Assembly Order Listing.")]
        InquiredPrintStockAssemblyOrderListing,
        [DefaultString("{0} inquired on Batch Print Stock Assembly Order.")]
        InquiredBatchPrintStockAssemblyOrder,
        [DefaultString("Batch Stock Assembly Order")]
        BatchStockAssemblyOrder,
        [DefaultString("Stock Assembly Order Listing")]
        StockAssemblyOrderListing,
        /// <summary>
        /// The outstanding listing has its own opened-window and inquiry templates, and each takes
        /// only the subject in {0}.
        /// </summary>
        [DefaultString("{0} opened Print Outstanding Stock Assembly Order Listing window.")]
        OpenedPrintOutstandingStockAssemblyOrderListing,
        [DefaultString("{0} inquired on Print Outstanding Stock Assembly Order Listing.")]
        InquiredPrintOutstandingStockAssemblyOrderListing,
        [DefaultString("Outstanding Stock Assembly Order Listing.")]
        OutstandingStockAssemblyOrderListing
    }
}
