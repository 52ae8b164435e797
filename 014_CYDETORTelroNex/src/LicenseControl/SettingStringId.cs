using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// The limits 600 and 10 are plain text only; the check that enforces them lives elsewhere and
    /// has to stay in step with these messages.
    /// </summary>
    [LocalizableString]
    public enum SettingStringId
    {
        /// <summary>
        /// Maximum value is 600.
        /// </summary>
        [DefaultString("Maximum value is 600.")]
        ErrorMessage_MaxValue,

        /// <summary>
        /// Minimum value is 10.
        /// </summary>
        [DefaultString("Minimum value is 10.")]
        ErrorMessage_MinValue,
    }
}
