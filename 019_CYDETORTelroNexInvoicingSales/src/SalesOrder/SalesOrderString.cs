/*
 * Defines the keys for sales order activity messages and report titles, each tied by DefaultString
 * to its default text. In the activity messages, {0} comes before the verb and names whoever
 * acted, while {1} follows Sales Order and is the order reference, so these messages need two
 * arguments. The report titles have no placeholder and need none.
 */
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    [LocalizableString]
    public enum SalesOrderString
    {
        [DefaultString("{0} opened Sales Order List window.")]
        OpenedSalesOrderListWindow,
        /// <summary>
        /// SalesOrder takes a single argument, the order reference, and names no one who acted.
        /// </summary>
        [DefaultString("Sales Order {0}")]
        SalesOrder,
        [DefaultString("{0} viewed Sales Order {1} in edit mode.")]
        ViewSalesOrderInEditMode,
        [DefaultString("{0} viewed Sales Order {1}.")]
        ViewSalesOrder,
        /// <summary>
        /// CancelSalesOrder and UncancelSalesOrder are a pair of opposite actions on the same order
        /// reference.
        /// </summary>
        [DefaultString("{0} cancels Sales Order {1}.")]
        CancelSalesOrder,
        [DefaultString("{0} un-cancels Sales Order {1}.")]
        UncancelSalesOrder,
        [DefaultString("{0} edited Sales Order {1}.")]
        EditedSalesOrder,
        
        [DefaultString("{0} opened Print Sales Order Detail Listing window.")]
        OpenedPrintSalesOrderDetailListingWindow,
        [DefaultString("{0} inquired on Print Sales Order Detail Listing.")]
        InquiredPrintSalesOrderDetailListing,
        [DefaultString("Sales Order Detail Listing")]
        SalesOrderDetailListing,

        [DefaultString("{0} opened Print Sales Order Listing window.")]
        OpenedPrintSalesOrderListingWindow,
        [DefaultString("{0} inquired on Print Sales Order Listing.")]
        InquiredPrintSalesOrderListing,
        /// <summary>
        /// These two members have the same names as those in SalesOrderListingReportTypeOption, but
        /// their texts differ: Batch Sales Order here against Batch Print Sales Order there, and
        /// Sales Order Listing against Print Sales Order Listing.
        /// </summary>
        [DefaultString("Batch Sales Order")]
        BatchPrintSalesOrder,
        [DefaultString("Sales Order Listing")]
        PrintSalesOrderListing,

        [DefaultString("{0} opened Print Outstanding Sales Order Detail Listing window.")]
        OpenedPrintOutstandingSalesOrderDetailListingWindow,
        [DefaultString("{0} inquired on Print Outstanding Sales Order Detail Listing.")]
        InquiredPrintOutstandingSalesOrderDetailListing,
        [DefaultString("Outstanding Sales Order Detail Listing")]
        OutstandingSalesOrderDetailListing,

        [DefaultString("{0} opened Print Outstanding Sales Order Listing window.")]
        OpenedPrintOutstandingSalesOrderListingWindow,
        [DefaultString("{0} inquired on Print Outstanding Sales Order Listing.")]
        InquiredPrintOutstandingSalesOrderListing,
        [DefaultString("Outstanding Sales Order Listing")]
        OutstandingSalesOrderListing,

        [DefaultString("{0} created new Sales Order {1}.")]
        CreateNewSalesOrder,
        [DefaultString("{0} updated Sales Order {1}.")]
        UpdatedSalesOrder,
        [DefaultString("{0} deleted Sales Order {1}.")]
        DeletedSalesOrder,
    }
}
