/*
 * Localizable status values with display texts: User 0, System 1, Current 2, Summary 3.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum PartialExemptionStatus
    {
        [DefaultString("User")]
        User,
        [DefaultString("System")]
        System,
        [DefaultString("Current")]
        Current,
        [DefaultString("Summary")]
        Summary
    }
}
