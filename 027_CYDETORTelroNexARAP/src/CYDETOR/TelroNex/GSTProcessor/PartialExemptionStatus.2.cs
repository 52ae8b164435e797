using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// The members double as localization keys, and their DefaultString values are the fallback
    /// display labels.
    /// </summary>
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
        Summary,
    }
}
