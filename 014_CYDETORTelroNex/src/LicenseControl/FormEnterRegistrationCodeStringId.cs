/*
 * Provides the three errors for registration code entry: incomplete, invalid, and a currency
 * mismatch whose {0} is the system currency code.
 */
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    [LocalizableString]
    public enum FormEnterRegistrationCodeStringId
    {
        [DefaultString("Incomplete Registration Code.")]
        ErrorMessage_IncompleteRegistrationCode,
        [DefaultString("Invalid Registration Code.")]
        ErrorMessage_InvalidRegistrationCode,
        /// <summary>
        /// {0} is currency code.
        /// </summary>
        [DefaultString("This Registration Code does not match to your current System Currency '{0}'.")]
        ErrorMessage_RegistrationCodeNotMatchSystemCurrency
    }
}
