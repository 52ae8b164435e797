/*
 * Offers two report choices, a batch journal entry or a listing. PrintBatchJournalEntry has value
 * 0 and is therefore the default.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum JournalEntryReportType
    {
        [DefaultString("Print Batch Journal Entry")]
        PrintBatchJournalEntry,
        [DefaultString("Print Journal Entry Listing")]
        PrintJournalEntryListing
    }
}
