/*
 * Localizable messages for the user-report fix: a refusal for anyone but the admin user, a success
 * notice, and a per-report progress line that takes one argument in {0}.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region FixUserReportsFormStringId

    [LocalizableString]
    public enum FixUserReportsFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("Fix User Reports completed successfully.")]
        ShowMessage_SuccessFixUserReports,
        [DefaultString("Fix User Report {0}")]
        FixUserReport,
    }

    #endregion // FixUserReportsFormStringId
}
