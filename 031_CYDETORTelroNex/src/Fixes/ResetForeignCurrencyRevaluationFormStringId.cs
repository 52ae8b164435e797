/*
 * Localizable messages for resetting foreign-currency revaluation: an admin-only refusal, a
 * confirmation and a success notice, none with placeholders.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region ResetForeignCurrencyRevaluationFormStringId

    [LocalizableString]
    public enum ResetForeignCurrencyRevaluationFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        /// <summary>
        /// The \n\n escapes put a blank line before the note warning that all revaluation
        /// transactions are removed.
        /// </summary>
        [DefaultString("Do you really want to reset Foreign Currency Revaluation?\n\n(Note: Once reset, all Foreign Currency Revaluation transactions will be gone.)")]
        ConfirmMessage_ResetForeignCurrencyRevaluation,
        [DefaultString("Reset Foreign Currency Revaluation completed successfully.\n\n(Note:  You may need to repost A/R Payment, A/R C/N, A/R Refund, A/P Payment, A/P C/N, A/P Refund, A/R and A/P Contra after successfully running this function.)")]
        ShowMessage_SuccessResetForeignCurrencyRevaluation,
    }

    #endregion // ResetForeignCurrencyRevaluationFormStringId
}
