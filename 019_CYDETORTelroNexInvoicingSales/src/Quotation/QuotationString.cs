/*
 * Default English texts for quotation activity messages and report titles. They cover opening the
 * list, viewing, cancelling and editing quotations, the detail, summary and outstanding listings,
 * and creating, updating and deleting quotations. Each listing group runs an opened message, an
 * inquired message, then one or two titles.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [LocalizableString]
    public enum QuotationString
    {
        [DefaultString("{0} opened Quotation List window.")]
        OpenedQuotationListWindow,
        [DefaultString("Quotation {0}")]
        Quotation,
        /// <summary>
        /// From here on, messages with two placeholders put {0} before the verb and {1} after the
        /// word Quotation.
        /// </summary>
        [DefaultString("{0} viewed Quotation {1} in edit mode.")]
        ViewQuotationInEditMode,
        [DefaultString("{0} viewed Quotation {1}.")]
        ViewQuotation,
        [DefaultString("{0} cancels Quotation {1}.")]
        CancelQuotation,
        [DefaultString("{0} un-cancels Quotation {1}.")]
        UncancelQuotation,
        [DefaultString("{0} edited Quotation {1}.")]
        EditedQuotation,
        [DefaultString("{0} opened Print Quotation Detail Listing window.")]
        OpenedPrintQuotationDetailListingWindow,
        [DefaultString("{0} inquired on Print Quotation Detail Listing.")]
        InquiredPrintQuotationDetailListing,
        [DefaultString("Quotation Detail Listing")]
        QuotationDetailListing,
        [DefaultString("{0} opened Print Quotation Listing window.")]
        OpenedPrintQuotationListingWindow,
        [DefaultString("{0} inquired on Print Quotation Listing.")]
        InquiredPrintQuotationListing,
        /// <summary>
        /// Member names and texts differ here: BatchPrintQuotation reads Batch Quotation, and
        /// PrintQuotationListing and PrintOutstandingQuotationListing read as plain listing titles.
        /// </summary>
        [DefaultString("Batch Quotation")]
        BatchPrintQuotation,
        [DefaultString("Quotation Listing")]
        PrintQuotationListing,
        [DefaultString("{0} opened Print Outstanding Quotation Detail Listing window.")]
        OpenedPrintOutstandingQuotationDetailListingWindow,
        [DefaultString("{0} inquired on Print Outstanding Quotation Detail Listing.")]
        InquiredPrintOutstandingQuotationDetailListing,
        [DefaultString("Outstanding Quotation Detail Listing")]
        OutstandingQuotationDetailListing,
        [DefaultString("{0} opened Print Outstanding Quotation Listing window.")]
        OpenedPrintOutstandingQuotationListingWindow,
        [DefaultString("{0} inquired on Print Outstanding Quotation Listing.")]
        InquiredPrintOutstandingQuotationListing,
        [DefaultString("Outstanding Quotation Listing")]
        PrintOutstandingQuotationListing,

        /// <summary>
        /// The create, update and delete messages follow a blank line but continue the same
        /// numbering, starting at 20.
        /// </summary>
        [DefaultString("{0} created new Quotation {1}.")]
        CreateNewQuotation,
        [DefaultString("{0} updated Quotation {1}.")]
        UpdatedQuotation,
        [DefaultString("{0} deleted Quotation {1}.")]
        DeletedQuotation
    }
}
