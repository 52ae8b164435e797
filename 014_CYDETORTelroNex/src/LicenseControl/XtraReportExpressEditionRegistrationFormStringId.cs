/*
 * Supplies default report-title texts: Code_RegistrationForm and Code_ProgramVersion each take one
 * positional argument, Code_ExpressEditionRegistrationForm takes two, so arguments A and B give "A
 * B Registration Form".
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Member order sets the underlying values, with Code_RegistrationForm as 0.
    /// </summary>
    [LocalizableString]
    public enum XtraReportExpressEditionRegistrationFormStringId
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
