using CYDETOR.Localization;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    /// <summary>
    /// Localizable texts for the Audit Trail window log entry and its printed report title.
    /// </summary>
    [LocalizableString]
    public enum AuditTrailString
    {
        /// <summary>
        /// {0} is a User Name.
        /// </summary>
        [DefaultString("{0} opened Audit Trail Window")]
        OpenedAuditTrailWindow,

        /// <summary>
        /// Print title.
        /// </summary>
        [DefaultString("Audit Trail Report")]
        AuditTrailReport
    }
}
