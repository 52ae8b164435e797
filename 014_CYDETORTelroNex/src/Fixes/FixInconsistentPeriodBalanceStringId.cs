/*
 * Supplies an admin-only refusal, a yes/no confirmation, and the fixed or not-found outcome texts
 * for bringing the Period Balance table back in line with GLDTL. None of them takes a placeholder.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixInconsistentPeriodBalanceStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("We have found the Period Balance table is not consistent with GLDTL table.\n\nDo you want to fix the problem?")]
        ConfirmMessage_FixInconsistencyPeriodBalance,
        [DefaultString("All Inconsistent Period Balance are fixed.")]
        ShowMessage_InconsistentPeriodBalanceFixed,
        [DefaultString("No Inconsistent Period Balance are found.")]
        ShowMessage_InconsistentPeriodBalanceNotFound
    }
}
