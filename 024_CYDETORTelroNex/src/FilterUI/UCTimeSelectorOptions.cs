/*
 * Localizable choices for a time filter: either no filter or filter by range.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    internal enum UCTimeSelectorOptions
    {
        [DefaultString("No Filter")]
        NoFilter,
        [DefaultString("Filter by range")]
        FilterByRange
    }
}
