/*
 * Localizable texts for a search result grid: a command caption and a confirmation prompt whose
 * 1000-record threshold is fixed in the text rather than passed in.
 */
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    public enum UCSearchResultStringId
    {
        [DefaultString("Clear all unchecked records from the grid")]
        ClearAllUncheckedRecords,

        [DefaultString("There are more than 1000 records to process, do you still want to proceed? (Note: It may take longer to process.)")]
        ConfirmMessage_WantToProceed
    }
}
