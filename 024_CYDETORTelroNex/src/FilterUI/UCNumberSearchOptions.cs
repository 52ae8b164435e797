/*
 * Localizable conditions for a number filter: no filter, equal, at most, at least, or between two
 * values.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    internal enum UCNumberSearchOptions
    {
        [DefaultString("No filter")]
        NoFilter,
        [DefaultString("=")]
        Equal,
        [DefaultString("<=")]
        LessThanAndEqual,
        [DefaultString(">=")]
        GreaterThanAndEqual,
        [DefaultString("between")]
        Between
    }
}
