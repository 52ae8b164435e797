/*
 * Holds default texts for a registration form report's title and version line; {0} and {1} are
 * positional placeholders, so Code_ExpressEditionRegistrationForm needs two arguments and the
 * others one.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Same members, order and texts as the other registration form enums.
    /// </summary>
    [LocalizableString]
    public enum XtraReportEditionRegistrationFormStringId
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
