/*
 * Supplies default English sentences about Delivery Order activity, one enum member per sentence,
 * with each text held in the DefaultString attribute on its member. Most texts start with a {0}
 * slot for whoever acted, and eight of them add a {1} slot for the Delivery Order acted on. The
 * five report titles carry no placeholder. No member has an explicit value, so each member's
 * number is its position counted from zero.
 */
using System.Collections.Generic;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    [global::CYDETOR.Localization.LocalizableString]
    public enum DeliveryOrderString
    {
        /// <summary>
        /// The window and inquiry texts take only {0}. With A as the argument this one reads "A
        /// opened Delivery Order List window."
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} opened Delivery Order List window.")]
        OpenedDeliveryOrderListWindow,
        /// <summary>
        /// Unlike its neighbours, {0} here is the Delivery Order itself and not the actor: argument
        /// X gives "Delivery Order X".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Delivery Order {0}")]
        DeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} viewed Delivery Order {1} in edit mode.")]
        ViewDeliveryOrderInEditMode,
        [global::CYDETOR.Localization.DefaultString("{0} viewed Delivery Order {1}.")]
        ViewDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} cancels Delivery Order {1}.")]
        CancelDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} un-cancels Delivery Order {1}.")]
        UncancelDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} edited Delivery Order {1}.")]
        EditedDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} opened Print Delivery Order Detail Listing window.")]
        OpenedPrintDeliveryOrderDetailListingWindow,
        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Delivery Order Detail Listing.")]
        InquiredPrintDeliveryOrderDetailListing,
        [global::CYDETOR.Localization.DefaultString("Delivery Order Detail Listing")]
        DeliveryOrderDetailListing,
        [global::CYDETOR.Localization.DefaultString("{0} opened Print Delivery Order Listing window.")]
        OpenedPrintDeliveryOrderListingWindow,
        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Delivery Order Listing.")]
        InquiredPrintDeliveryOrderListing,
        /// <summary>
        /// The text drops the word Print that the member name contains, and the next member does
        /// the same.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Batch Delivery Order")]
        BatchPrintDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("Delivery Order Listing")]
        PrintDeliveryOrderListing,
        [global::CYDETOR.Localization.DefaultString("{0} opened Print Outstanding Delivery Order Detail Listing window.")]
        OpenedPrintOutstandingDeliveryOrderDetailListingWindow,
        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Outstanding Delivery Order Detail Listing.")]
        InquiredPrintOutstandingDeliveryOrderDetailListing,
        [global::CYDETOR.Localization.DefaultString("Outstanding Delivery Order Detail Listing")]
        OutstandingDeliveryOrderDetailListing,
        [global::CYDETOR.Localization.DefaultString("{0} opened Print Outstanding Delivery Order Listing window.")]
        OpenedPrintOutstandingDeliveryOrderListingWindow,
        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Outstanding Delivery Order Listing.")]
        InquiredPrintOutstandingDeliveryOrderListing,
        [global::CYDETOR.Localization.DefaultString("Outstanding Delivery Order Listing")]
        OutstandingDeliveryOrderListing,
        /// <summary>
        /// With A and B as arguments this reads "A created new Delivery Order B." The update and
        /// delete texts after it use the same two-slot pattern.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} created new Delivery Order {1}.")]
        CreateNewDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} updated Delivery Order {1}.")]
        UpdatedDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("{0} deleted Delivery Order {1}.")]
        DeletedDeliveryOrder,
        
    }
}
