using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Code_ProgramVersion wraps the version in parentheses, so callers pass the bare version text
    /// as {0}.
    /// </summary>
    [LocalizableString]
    public enum XtraReportRegistrationFormStringId
    {
        /// <summary>
        /// {0} Registration Form
        /// </summary>
        [DefaultString("{0} Registration Form")]
        Code_RegistrationForm,

        /// <summary>
        /// (Program version: {0})
        /// </summary>
        [DefaultString("(Program version: {0})")]
        Code_ProgramVersion,

        /// <summary>
        /// {0} {1} Registration Form
        /// </summary>
        [DefaultString("{0} {1} Registration Form")]
        Code_ExpressEditionRegistrationForm,
    }
}
