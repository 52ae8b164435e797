/*
 * Holds the localizable warning for the company profile form, its English text given by
 * DefaultString. The enum has no access modifier, so it is internal to its assembly.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.CompanyProfile
{
    [LocalizableString]
    enum FormCompanyProfileMaintenanceStringId
    {
        /// <summary>
        /// The blank line from \n\n sets the note apart from the question, so a translation should
        /// keep both parts.
        /// </summary>
        [DefaultString("You have modified the Company Name or Address 1 which will cause your current license to become trial version, and you can't enter any transactions after this modification, are you sure you want to save the changes?\n\n(Note: In order to avoid transaction interruption, you should obtain a new license for this new company name and address from your vendor prior to make the changes to company profile.)")]
        ChangeToCompanyNameOrAddress
    }
}
