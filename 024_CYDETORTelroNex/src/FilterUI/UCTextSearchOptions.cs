/*
 * Localizable condition choices for a text filter: exact match, prefix, suffix and substring tests
 * with their negations, blank checks, and ordered comparisons.
 */
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    internal enum UCTextSearchOptions
    {
        [DefaultString("No Filter")]
        NoFilter,
        [DefaultString("is (exactly)")]
        IsExactly,
        [DefaultString("begins with")]
        BeginsWith,
        [DefaultString("does not begins with")]
        DoesNotBeginsWith,
        [DefaultString("ends with")]
        EndsWith,
        [DefaultString("does not end with")]
        DoesNotEndWith,
        [DefaultString("contains")]
        Contains,
        [DefaultString("does not contain")]
        DoesNotContain,
        [DefaultString("is blank")]
        IsBlank,
        [DefaultString("is not blank")]
        IsNotBlank,
        /// <summary>
        /// These three entries compare by ordering rather than by pattern, and Between is the only
        /// one that needs both a lower and an upper bound.
        /// </summary>
        [DefaultString("<=")]
        LessOrEqualTo,
        [DefaultString(">=")]
        MoreOrEqualTo,
        [DefaultString("Between")]
        Between
    }
}
