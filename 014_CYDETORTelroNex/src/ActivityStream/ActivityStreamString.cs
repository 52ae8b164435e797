using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ActivityStream
{
    /// <summary>
    /// Localizable texts for the Activity Stream window; each member's default string is the text
    /// used until a translation replaces it.
    /// </summary>
    [LocalizableString]
    public enum ActivityStreamString
    {
        /// <summary>
        /// {0} is a user name.
        /// </summary>
        [DefaultString("{0} opened Activity Stream Window")]
        OpenedActivityStreamWindow,
        /// <summary>
        /// {0} is a user name.
        /// </summary>
        [DefaultString("{0} inquired on Activity Stream")]
        InquiredActivityStream
    }
}
