/*
 * Holds cash purchase message templates for the localization layer, most of them activity lines
 * with numbered placeholders. The placeholders follow .NET composite formatting, so two-argument
 * templates need their values in order. For example, ViewCashPurchase formatted with "X" and
 * "CP-001" reads "X viewed Cash Purchase CP-001".
 */
using System.Collections.Generic;


using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    [LocalizableStringAttribute]
    public enum CashPurchaseString
    {
        /// <summary>
        /// PaymentFromCashPurchase and PostFromCashPurchase each take a single argument, which is
        /// placed at the end of the text.
        /// </summary>
        [DefaultString("Payment From Cash Purchase {0}")]
        PaymentFromCashPurchase,
        [DefaultString("Post from CashPurchase {0}")]
        PostFromCashPurchase,
        [DefaultString("{0} opened Cash Purchase List window.")]
        OpenedCashPurchaseListWindow,
        [DefaultString("Cash Purchase {0}")]
        CashPurchase,
        [DefaultString("{0} viewed Cash Purchase {1} in edit mode.")]
        ViewCashPurchaseInEditMode,
        [DefaultString("{0} viewed Cash Purchase {1}.")]
        ViewCashPurchase,
        [DefaultString("{0} cancels Cash Purchase {1}.")]
        CancelCashPurchase,
        [DefaultString("{0} un-cancels Cash Purchase {1}.")]
        UncancelCashPurchase,
        [DefaultString("{0} edited Cash Purchase {1}.")]
        EditedCashPurchase,
        [DefaultString("{0} opened Print Cash Purchase Detail Listing window.")]
        OpenedPrintCashPurchaseDetailListingWindow,
        [DefaultString("{0} inquired on Print Cash Purchase Detail Listing.")]
        InquiredPrintCashPurchaseDetailListing,
        [DefaultString("Cash Purchase Detail Listing")]
        CashPurchaseDetailListing,
        [DefaultString("{0} opened Print Cash Purchase Listing window.")]
        OpenedPrintCashPurchaseListingWindow,
        [DefaultString("{0} inquired on Print Cash Purchase Listing.")]
        InquiredPrintCashPurchaseListing,
        /// <summary>
        /// These two members share their names with the report type options, but their texts drop
        /// the word Print.
        /// </summary>
        [DefaultString("Batch Cash Purchase")]
        BatchPrintCashPurchase,
        [DefaultString("Cash Purchase Listing")]
        PrintCashPurchaseListing,
        /// <summary>
        /// The create, update and delete templates each take two arguments: {0} opens the sentence
        /// and {1} follows the words Cash Purchase.
        /// </summary>
        [DefaultString("{0} created new Cash Purchase {1}.")]
        CreateNewCashPurchase,
        [DefaultString("{0} updated Cash Purchase {1}.")]
        UpdatedCashPurchase,
        [DefaultString("{0} deleted Cash Purchase {1}.")]
        DeletedCashPurchase
    }
}
