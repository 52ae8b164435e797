/*
 * Lists eleven banking and general-ledger function identifiers, each carrying DefaultString text,
 * under an enum marked LocalizableString, numbered 0 to 10 by position.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum DEFAULTBANKINGANDGLFUNCTIONSStringId
    {
        /// <summary>
        /// Every name, text and position matches ALLBANKINGANDGLFUNCTIONSStringId, so the same
        /// number denotes the same function in both enums. Editing one list without the other
        /// breaks that.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Account Maintenance")]
        AccountMaintenance,
        [CYDETOR.Localization.DefaultString("Cash Receipt")]
        CashReceipt,
        [CYDETOR.Localization.DefaultString("Cash Payment")]
        CashPayment,
        [CYDETOR.Localization.DefaultString("A/R Payment")]
        ARPayment,
        [CYDETOR.Localization.DefaultString("A/R Refund")]
        ARRefund,
        [CYDETOR.Localization.DefaultString("A/R Deposit")]
        ARDeposit,
        [CYDETOR.Localization.DefaultString("A/P Payment")]
        APPayment,
        [CYDETOR.Localization.DefaultString("A/P Refund")]
        APRefund,
        [CYDETOR.Localization.DefaultString("A/P Deposit")]
        APDeposit,
        [CYDETOR.Localization.DefaultString("Journal Entry")]
        JournalEntry,
        [CYDETOR.Localization.DefaultString("Bank Reconciliation")]
        BankReconciliation
    }
}
