using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Repeats several wizard messages under their own keys, so each text must be edited here as
    /// well as in the wizard enum. ForCountryUseOnly takes the country name as {0} and is shown
    /// inside parentheses. ShowMessage_AccBookRegisteredSuccessfullyWithTransaction takes the
    /// expiry of the temporary license as {0}. SalesPurchaseStock is a single comma-joined text,
    /// not a list of three separate keys. As elsewhere, member values follow declaration order, so
    /// new members belong at the end.
    /// </summary>
    [LocalizableString]
    public enum LicenseInfoStringId
    {
        /// <summary>
        /// Sales,Purchase,Stock
        /// </summary>
        [DefaultString("Sales,Purchase,Stock")]
        SalesPurchaseStock,

        /// <summary>
        /// Sales
        /// </summary>
        [DefaultString("Sales")]
        Sales,
        
        /// <summary>
        /// This account book has been registered successfully with Permanent License.
        /// </summary>
        [DefaultString("This account book has been registered successfully with Permanent License.")]
        ShowMessage_AccBookRegisteredSuccessfully,

        /// <summary>
        /// This account book has been registered successfully with Temporary License expired on {0}.
        /// </summary>
        [DefaultString("This account book has been registered successfully with Temporary License expired on {0}.")]
        ShowMessage_AccBookRegisteredSuccessfullyWithTransaction,

        /// <summary>
        /// This account book has NOT been registered.
        /// </summary>
        [DefaultString("This account book has NOT been registered.")]
        ShowMessage_AccBookNotRegistered,

        /// <summary>
        /// (For {0} use only.)
        /// </summary>
        [DefaultString("(For {0} use only.)")]
        ForCountryUseOnly,

        /// <summary>
        /// The company name [{0}] in the license file does not match the company name in this form.
        /// </summary>
        [DefaultString("The company name [{0}] in the license file does not match the company name in this form.")]
        ErrorMessage_CompanyNameNotMatch,

        /// <summary>
        /// Invalid license info, it is for TelroNex Accounting version 1.5/1.6.
        /// </summary>
        [DefaultString("Invalid license info, it is for TelroNex Accounting version 1.5/1.6.")]
        ErrorMessage_InvalidLicenseInfo,

        /// <summary>
        /// The address 1 [{0}] in the license file does not match the address 1 in this form.
        /// </summary>
        [DefaultString("The address 1 [{0}] in the license file does not match the address 1 in this form.")]
        ErrorMessage_AddressNotMatch,

        /// <summary>
        /// Incomplete License Code.
        /// </summary>
        [DefaultString("Incomplete License Code.")]
        ErrorMessage_IncompleteLicenseCode,

        /// <summary>
        /// Invalid Registration Code.
        /// </summary>
        [DefaultString("Invalid Registration Code.")]
        ErrorMessage_InvalidRegistrationCode,

        /// <summary>
        /// This Registration Code does not match to your current System Currency '{0}'.
        /// </summary>
        [DefaultString("This Registration Code does not match to your current System Currency '{0}'.")]
        ErrorMessage_RegistrationCodeNotMatchSystemCurrency,

    }
}
