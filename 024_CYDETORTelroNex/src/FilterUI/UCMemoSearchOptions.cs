/*
 * Localizable condition choices for a memo filter: no filter, begins with, ends with and contains,
 * each with a negated form, plus blank and not-blank checks.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    internal enum UCMemoSearchOptions
    {
        [DefaultString("No Filter")]
        NoFilter,
        /// <summary>
        /// BeginsWith is 1 here but 2 in UCTextSearchOptions, which has IsExactly, so the numeric
        /// values of the two enums are not interchangeable.
        /// </summary>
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
        IsNotBlank
    }
}
