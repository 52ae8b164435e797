/*
 * Holds localizable texts for purchase invoices: journal descriptions, the entity caption,
 * activity-log lines for viewing, cancelling, editing, creating, updating and deleting, and report
 * titles. Members use {0} and {1} slots that callers fill when formatting, and values follow
 * declaration order from zero.
 */
using System.Collections.Generic;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [LocalizableString]
    public enum PurchaseInvoiceString
    {
        /// <summary>
        /// These two texts and the plain entity caption take a single value, written after the
        /// words 'Purchase Invoice'.
        /// </summary>
        [DefaultString("Payment From Purchase Invoice {0}")]
        PaymentFromPurchaseInvoice,

        [DefaultString("Post from Purchase Invoice {0}")]
        PostFromPurchaseInvoice,

        [DefaultString("{0} opened Purchase Invoice List window.")]
        OpenedPurchaseInvoiceListWindow,

        [DefaultString("Purchase Invoice {0}")]
        PurchaseInvoice,

        /// <summary>
        /// Lines with two slots put the first value before the verb and the second after 'Purchase
        /// Invoice', so they need two values when formatted.
        /// </summary>
        [DefaultString("{0} viewed Purchase Invoice {1} in edit mode.")]
        ViewPurchaseInvoiceInEditMode,

        [DefaultString("{0} viewed Purchase Invoice {1}.")]
        ViewPurchaseInvoice,

        [DefaultString("{0} cancels Purchase Invoice {1}.")]
        CancelPurchaseInvoice,

        [DefaultString("{0} un-cancels Purchase Invoice {1}.")]
        UncancelPurchaseInvoice,

        [DefaultString("{0} edited Purchase Invoice {1}.")]
        EditedPurchaseInvoice,

        [DefaultString("{0} opened Print Purchase Invoice Detail Listing window.")]
        OpenedPrintPurchaseInvoiceDetailListingWindow,

        [DefaultString("{0} inquired on Print Purchase Invoice Detail Listing.")]
        InquiredPrintPurchaseInvoiceDetailListing,

        [DefaultString("Purchase Invoice Detail Listing")]
        PurchaseInvoiceDetailListing,

        [DefaultString("{0} opened Print Purchase Invoice Listing window.")]
        OpenedPrintPurchaseInvoiceListingWindow,

        [DefaultString("{0} inquired on Print Purchase Invoice Listing.")]
        InquiredPrintPurchaseInvoiceListing,

        /// <summary>
        /// This caption reads 'Batch Purchase Invoice', which is shorter than the same-named report
        /// type option's 'Batch Print Purchase Invoice'.
        /// </summary>
        [DefaultString("Batch Purchase Invoice")]
        BatchPrintPurchaseInvoice,

        [DefaultString("Purchase Invoice Listing")]
        PrintPurchaseInvoiceListing,

        [DefaultString("{0} created new Purchase Invoice {1}.")]
        CreateNewPurchaseInvoice,

        [DefaultString("{0} updated Purchase Invoice {1}.")]
        UpdatedPurchaseInvoice,

        [DefaultString("{0} deleted Purchase Invoice {1}.")]
        DeletedPurchaseInvoice,
    }
}
