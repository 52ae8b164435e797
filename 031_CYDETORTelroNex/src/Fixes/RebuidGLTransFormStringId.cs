/*
 * Localizable messages for rebuilding general-ledger transactions by reposting each source
 * document type. A confirmation and a success notice come first. Next come seventeen progress
 * lines, each taking one argument in {0}. Last come seventeen error lines, each taking that same
 * {0} plus a second argument in {1}. The error lines list the document types in the same order as
 * the progress lines, so the two groups pair up by position.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region RebuidGLTransFormStringId

    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting one renumbers every
    /// member after it.
    /// </summary>
    [LocalizableString]
    public enum RebuidGLTransFormStringId
    {
        /// <summary>
        /// The confirmation takes no arguments, so it can be shown without formatting.
        /// </summary>
        [DefaultString("Rebuild G/L Transactions will be used only after you have recovered the SQL Database from a severe error, it may take more than 30 minutes to complete the whole process, do you still want to continue?")]
        ConfirmMessage_RebuildGLTrans,
        [DefaultString("Rebuild G/L Transactions completed successfully.")]
        ShowMessage_SuccessRebuildGLTrans,
        /// <summary>
        /// Progress lines run cash book, journal, revaluation and unrealized gain/loss, then A/R
        /// deposit through refund, the contra entry, and A/P deposit through refund.
        /// </summary>
        [DefaultString("Repost Cash Book Entry {0}")]
        RepostCashBookEntry,
        [DefaultString("Repost Journal Entry {0}")]
        RepostJournalEntry,
        [DefaultString("Repost Foreign Currency Revaluation {0}")]
        RepostForeignCurrencyRevaluation,
        [DefaultString("Repost Unrealized Gain/Loss {0}")]
        RepostUnrealizedGainLoss,
        [DefaultString("Repost A/R Deposit {0}")]
        RepostARDeposit,
        [DefaultString("Repost A/R Invoice {0}")]
        RepostARInvoice,
        [DefaultString("Repost A/R Debit Note {0}")]
        RepostARDebitNote,
        [DefaultString("Repost A/R Credit Note {0}")]
        RepostARCreditNote,
        [DefaultString("Repost A/R Payment {0}")]
        RepostARPayment,
        [DefaultString("Repost A/R Refund {0}")]
        RepostARRefund,
        [DefaultString("Repost A/R and A/P Contra {0}")]
        RepostARAndAPContra,
        [DefaultString("Repost A/P Deposit {0}")]
        RepostAPDeposit,
        [DefaultString("Repost A/P Invoice {0}")]
        RepostAPInvoice,
        [DefaultString("Repost A/P Debit Note {0}")]
        RepostAPDebitNote,
        [DefaultString("Repost A/P Credit Note {0}")]
        RepostAPCreditNote,
        [DefaultString("Repost A/P Payment {0}")]
        RepostAPPayment,
        [DefaultString("Repost A/P Refund {0}")]
        RepostAPRefund,
        /// <summary>
        /// Each error line matches the progress line for the same document. ErrorOnARandAPContra
        /// writes its middle word in lower case, unlike RepostARAndAPContra, which matters when
        /// pairing members by name.
        /// </summary>
        [DefaultString("Error on Cash Book Entry {0}: {1}")]
        ErrorOnCashBookEntry,
        [DefaultString("Error on Journal Entry {0}: {1}")]
        ErrorOnJournalEntry,
        [DefaultString("Error on Foreign Currency Revaluation {0}: {1}")]
        ErrorOnForeignCurrencyRevaluation,
        [DefaultString("Error on Unrealized Gain/Loss {0}: {1}")]
        ErrorOnUnrealizedGainLoss,
        [DefaultString("Error on A/R Deposit {0}: {1}")]
        ErrorOnARDeposit,
        [DefaultString("Error on A/R Invoice {0}: {1}")]
        ErrorOnARInvoice,
        [DefaultString("Error on A/R Debit Note {0}: {1}")]
        ErrorOnARDebitNote,
        [DefaultString("Error on A/R Credit Note {0}: {1}")]
        ErrorOnARCreditNote,
        [DefaultString("Error on A/R Payment {0}: {1}")]
        ErrorOnARPayment,
        [DefaultString("Error on A/R Refund {0}: {1}")]
        ErrorOnARRefund,
        [DefaultString("Error on A/R and A/P Contra {0}: {1}")]
        ErrorOnARandAPContra,
        [DefaultString("Error on A/P Deposit {0}: {1}")]
        ErrorOnAPDeposit,
        [DefaultString("Error on A/P Invoice {0}: {1}")]
        ErrorOnAPInvoice,
        [DefaultString("Error on A/P Debit Note {0}: {1}")]
        ErrorOnAPDebitNote,
        [DefaultString("Error on A/P Credit Note {0}: {1}")]
        ErrorOnAPCreditNote,
        [DefaultString("Error on A/P Payment {0}: {1}")]
        ErrorOnAPPayment,
        [DefaultString("Error on A/P Refund {0}: {1}")]
        ErrorOnAPRefund,
    }

    #endregion // RebuidGLTransFormStringId
}
