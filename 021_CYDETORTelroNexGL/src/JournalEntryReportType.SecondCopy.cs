/*
 * Two localizable report choices for journal entries, a batch print and a listing, numbered 0 and
 * 1 by their position.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    #region Journal Entry Report Type

    [LocalizableString]
    public enum JournalEntryReportType
    {
        [DefaultString("Print Batch Journal Entry")]
        PrintBatchJournalEntry,

        [DefaultString("Print Journal Entry Listing")]
        PrintJournalEntryListing
    }

    #endregion
}
