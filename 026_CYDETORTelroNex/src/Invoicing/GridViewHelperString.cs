/*
 * Holds the captions for a grid's filter description; DaysOfData takes the day count in {0}, so 30
 * gives 'last 30 days of data'.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString]
    public enum GridViewHelperString
    {
        [DefaultString("Filtered by")]
        FilteredBy,

        [DefaultString("Agent")]
        Agent,

        [DefaultString("last {0} days of data")]
        DaysOfData,   

        [DefaultString("Current User")]
        CurrentUser
    }
}
