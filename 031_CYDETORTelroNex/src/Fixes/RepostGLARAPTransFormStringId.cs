/*
 * Localizable messages for reposting GL, A/R and A/P transactions: an admin-only refusal, a
 * success notice, and one progress line per document type, each taking a single argument in {0}.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region RepostGLARAPTransFormStringId

    [LocalizableString]
    public enum RepostGLARAPTransFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("Repost GL/AR/AP Transactions completed successfully.")]
        ShowMessage_SuccessRepostGLARAPTrans,
        [DefaultString("Repost Cash Book Entry {0}")]
        RepostCashBookEntry,
        [DefaultString("Repost Journal Entry {0}")]
        RepostJournalEntry,
        /// <summary>
        /// A/R lines run invoice, payment, credit note, debit note, refund, deposit; the contra
        /// line sits between the A/R and A/P groups.
        /// </summary>
        [DefaultString("Repost A/R Invoice Entry {0}")]
        RepostARInvoiceEntry,
        [DefaultString("Repost A/R Payment Entry {0}")]
        RepostARPaymentEntry,
        [DefaultString("Repost A/R C/N Entry {0}")]
        RepostARCNEntry,
        [DefaultString("Repost A/R D/N Entry {0}")]
        RepostARDNEntry,
        [DefaultString("Repost A/R Refund Entry {0}")]
        RepostARRefundEntry,
        [DefaultString("Repost A/R Deposit Entry {0}")]
        RepostARDepositEntry,
        [DefaultString("Repost Contra Entry {0}")]
        RepostContraEntry,
        /// <summary>
        /// The A/P group uses the same order as the A/R group: invoice, payment, C/N, D/N, refund,
        /// deposit.
        /// </summary>
        [DefaultString("Repost A/P Invoice Entry {0}")]
        RepostAPInvoiceEntry,
        [DefaultString("Repost A/P Payment Entry {0}")]
        RepostAPPaymentEntry,
        [DefaultString("Repost A/P C/N Entry {0}")]
        RepostAPCNEntry,
        [DefaultString("Repost A/P D/N Entry {0}")]
        RepostAPDNEntry,
        [DefaultString("Repost A/P Refund Entry {0}")]
        RepostAPRefundEntry,
        [DefaultString("Repost A/P Deposit Entry {0}")]
        RepostAPDepositEntry,
    }

    #endregion // RepostGLARAPTransFormStringId
}
