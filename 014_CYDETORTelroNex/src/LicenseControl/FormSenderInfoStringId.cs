using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Same texts as the matching members of the registration wizard enum, but kept as separate
    /// keys, so changing one does not change the other.
    /// </summary>
    [LocalizableString]
    public enum FormSenderInfoStringId
    {
        /// <summary>
        /// Invalid email address.
        /// </summary>
        [DefaultString("Invalid email address.")]
        ErrorMessage_InvalidEmailAddress,

        /// <summary>
        /// Missing Attention field.
        /// </summary>
        [DefaultString("Missing Attention field.")]
        ErrorMessage_MissingAttentionField,
    }
}
