/*
 * Lists eleven banking and general-ledger function identifiers, each carrying DefaultString text,
 * under an enum marked LocalizableString. No member sets an explicit value, so each takes its
 * position: AccountMaintenance is 0 and BankReconciliation is 10.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum ALLBANKINGANDGLFUNCTIONSStringId
    {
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
        /// <summary>
        /// Adding after this member keeps every existing number; inserting higher up shifts every
        /// later member by one, and the match with DEFAULTBANKINGANDGLFUNCTIONSStringId by number
        /// would no longer hold.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Bank Reconciliation")]
        BankReconciliation
    }
}
