/*
 * Holds the audit sentences and report titles for Goods Received Note screens as enum members.
 * Each member gets its default English text from a DefaultString attribute, and the type is marked
 * LocalizableString. Sentences put the subject in {0} and, where a note is named, the note in {1}.
 * Titles take at most one argument. A caller formatting these with string.Format must pass at
 * least as many arguments as the highest index plus one, or a FormatException follows.
 */
using System.Collections.Generic;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    [global::CYDETOR.Localization.LocalizableString]
    public enum GoodsReceivedNoteString
    {
        [global::CYDETOR.Localization.DefaultString("{0} opened Goods Received Note List window.")]
        OpenedGoodsReceivedNoteListWindow,

        [global::CYDETOR.Localization.DefaultString("Goods Received Note {0}")]
        GoodsReceivedNote,

        /// <summary>
        /// The edit-mode view and plain view sentences differ only in the words "in edit mode", and
        /// both take the subject then the note.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} viewed Goods Received Note {1} in edit mode.")]
        ViewGoodsReceivedNoteInEditMode,

        [global::CYDETOR.Localization.DefaultString("{0} viewed Goods Received Note {1}.")]
        ViewGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("{0} cancels Goods Received Note {1}.")]
        CancelGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("{0} un-cancels Goods Received Note {1}.")]
        UncancelGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("{0} edited Goods Received Note {1}.")]
        EditedGoodsReceivedNote,

        /// <summary>
        /// Each of the four report groups (detail listing, listing, outstanding detail listing,
        /// outstanding listing) has an opened-window sentence and an inquired sentence that take
        /// only {0}, followed by placeholder-free titles. The listing group is the one with two
        /// titles, batch and listing.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} opened Print Goods Received Note Detail Listing window.")]
        OpenedPrintGoodsReceivedNoteDetailListingWindow,

        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Goods Received Note Detail Listing.")]
        InquiredPrintGoodsReceivedNoteDetailListing,

        [global::CYDETOR.Localization.DefaultString("Goods Received Note Detail Listing")]
        GoodsReceivedNoteDetailListing,

        [global::CYDETOR.Localization.DefaultString("{0} opened Print Goods Received Note Listing window.")]
        OpenedPrintGoodsReceivedNoteListingWindow,

        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Goods Received Note Listing.")]
        InquiredPrintGoodsReceivedNoteListing,

        /// <summary>
        /// These two members share their names with GoodsReceivedNoteReportTypeOption, but they
        /// belong to a separate enum with different text. For example, "Batch Goods Received Note"
        /// here stands against "Batch Print Goods Received Note" there.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Batch Goods Received Note")]
        BatchPrintGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Goods Received Note Listing")]
        PrintGoodsReceivedNoteListing,

        [global::CYDETOR.Localization.DefaultString("{0} opened Print Outstanding Goods Received Note Detail Listing window.")]
        OpenedPrintOutstandingGoodsReceivedNoteDetailListingWindow,

        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Outstanding Goods Received Note Detail Listing.")]
        InquiredPrintOutstandingGoodsReceivedNoteDetailListing,

        [global::CYDETOR.Localization.DefaultString("Outstanding Goods Received Note Detail Listing")]
        OutstandingGoodsReceivedNoteDetailListing,

        [global::CYDETOR.Localization.DefaultString("{0} opened Print Outstanding Goods Received Note Listing window.")]
        OpenedPrintOutstandingGoodsReceivedNoteListingWindow,

        [global::CYDETOR.Localization.DefaultString("{0} inquired on Print Outstanding Goods Received Note Listing.")]
        InquiredPrintOutstandingGoodsReceivedNoteListing,

        [global::CYDETOR.Localization.DefaultString("Outstanding Goods Received Note Listing")]
        OutstandingGoodsReceivedNoteListing,

        /// <summary>
        /// The create, update and delete sentences each take two arguments in the order subject
        /// then note. With "U1" and "G1", the first reads "U1 created new Goods Received Note G1."
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} created new Goods Received Note {1}.")]
        CreateNewGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("{0} updated Goods Received Note {1}.")]
        UpdatedGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("{0} deleted Goods Received Note {1}.")]
        DeletedGoodsReceivedNote,

    }
}
