/*
 * Holds the default English sentences and listing titles for credit note activity as the
 * localizable enum CreditNoteString. It has the same seventeen members, in the same order, as
 * ConsignmentString, with "Credit Note" in place of "Consignment", so each member has the same
 * integer value as its consignment counterpart. Sentences take the one who acted in {0} and the
 * document number in {1}.
 */
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [LocalizableString]
    public enum CreditNoteString
    {
        [DefaultString("{0} opened Credit Note List window.")]
        OpenedCreditNoteListWindow,
        [DefaultString("Credit Note {0}")]
        CreditNote,
        [DefaultString("{0} viewed Credit Note {1} in edit mode.")]
        ViewCreditNoteInEditMode,
        [DefaultString("{0} viewed Credit Note {1}.")]
        ViewCreditNote,
        [DefaultString("{0} cancels Credit Note {1}.")]
        CancelCreditNote,
        [DefaultString("{0} un-cancels Credit Note {1}.")]
        UncancelCreditNote,
        [DefaultString("{0} edited Credit Note {1}.")]
        EditedCreditNote,
        [DefaultString("{0} opened Print Credit Note Detail Listing window.")]
        OpenedPrintCreditNoteDetailListingWindow,
        [DefaultString("{0} inquired on Print Credit Note Detail Listing.")]
        InquiredPrintCreditNoteDetailListing,
        [DefaultString("Credit Note Detail Listing")]
        CreditNoteDetailListing,
        [DefaultString("{0} opened Print Credit Note Listing window.")]
        OpenedPrintCreditNoteListingWindow,
        [DefaultString("{0} inquired on Print Credit Note Listing.")]
        InquiredPrintCreditNoteListing,
        /// <summary>
        /// This reads "Batch Credit Note", shorter than the "Batch Print Credit Note" text in
        /// CreditNoteListingReportTypeOption.
        /// </summary>
        [DefaultString("Batch Credit Note")]
        BatchPrintCreditNote,
        [DefaultString("Credit Note Listing")]
        PrintCreditNoteListing,
        [DefaultString("{0} created new Credit Note {1}.")]
        CreateNewCreditNote,
        [DefaultString("{0} updated Credit Note {1}.")]
        UpdatedCreditNote,
        [DefaultString("{0} deleted Credit Note {1}.")]
        DeletedCreditNote
    }
}
