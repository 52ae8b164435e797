/*
 * Collects the texts shown by a set of data repair routines for A/R, A/P, sales, purchase and
 * stock records. They cover knock-off link warnings, repost failures, admin and log-file errors,
 * completion messages and progress status lines. Messages with {0} or {1} take the values their
 * summaries name, such as a document number and an error message, and the rest are fixed. The
 * Status_ entries are short progress texts, and several of them end in "..." or a trailing space.
 */
using System;
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Each member's number is its declaration position from zero, so
    /// ErrorMessage_KnockOffLinkARInvoiceMayLost is 0 and ShowMessage_DuplicatedGuidFixed, the last
    /// of 38, is 37.
    /// </summary>
    [LocalizableString]
    public enum FixesStringId
    {
        /// <summary>
        /// The four knock-off warnings end in a colon and take no placeholder. The affected
        /// documents are not part of the string and have to be written after it.
        /// </summary>
        [DefaultString("The KnockOff link of the following A/R Invoice may lost, please check the records after the fix is finish:")]
        ErrorMessage_KnockOffLinkARInvoiceMayLost,
        [DefaultString("The KnockOff link of the following A/R Debit Note may lost, please check the records after the fix is finish:")]
        ErrorMessage_KnockOffLinkARDebitNoteMayLost,
        [DefaultString("The KnockOff link of the following A/P Invoice may lost, please check the records after the fix is finish:")]
        ErrorMessage_KnockOffLinkAPInvoiceMayLost,
        [DefaultString("The KnockOff link of the following A/P Debit Note may lost, please check the records after the fix is finish:")]
        ErrorMessage_KnockOffLinkAPDebitNoteMayLost,
        /// <summary>
        /// {0} is a log file name.
        /// </summary>
        [DefaultString("Your windows security does not allow you to create this log file {0}. Please specify another folder.")]
        ErrorMessage_NotAllowCreateLogFile,
        /// <summary>
        /// This admin-only text also appears in the other Fixes enums. Each enum keeps its own
        /// copy, so changing the wording here does not change theirs.
        /// </summary>
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_MustBeAdminUser,
        /// <summary>
        /// {0} is DocNo, {1} is an ErrMessage.
        /// </summary>
        [DefaultString("Unable to repost A/R Invoice {0}. The error message is {1}.")]
        ErrorMessage_UnableToRepostARInvoice,
        /// <summary>
        /// {0} is DocNo, {1} is an ErrMessage.
        /// </summary>
        [DefaultString("Unable to repost A/R Debit Note {0}. The error message is {1}.")]
        ErrorMessage_UnableToRepostARDebitNote,
        /// <summary>
        /// {0} is DocNo, {1} is an ErrMessage.
        /// </summary>
        [DefaultString("Unable to repost A/R Credit Note {0}. The error message is {1}.")]
        ErrorMessage_UnableToRepostARCreditNote,
        /// <summary>
        /// {0} is DocNo, {1} is an ErrMessage.
        /// </summary>
        [DefaultString("Unable to repost A/P Invoice {0}. The error message is {1}.")]
        ErrorMessage_UnableToRepostAPInvoice,
        /// <summary>
        /// {0} is DocNo, {1} is an ErrMessage.
        /// </summary>
        [DefaultString("Unable to repost A/P Credit Note {0}. The error message is {1}.")]
        ErrorMessage_UnableToRepostAPCreditNote,
        /// <summary>
        /// {0} is an error count.
        /// </summary>
        [DefaultString("Fix A/R and A/P Currency Rate is completed with {0} errors. Do you want to open the error log in notepad?")]
        ConfirmMessage_OpenErrorLog,
        /// <summary>
        /// Of the completion texts, only ConfirmMessage_OpenErrorLog above takes an error count.
        /// These two are fixed, and the currency-rate one reports full success.
        /// </summary>
        [DefaultString("Fix A/R and A/P finish.")]
        ShowMessage_FixARAPFinish,
        [DefaultString("Fix A/R and A/P Currency Rate is completed with all success.")]
        ShowMessage_FixARAPCurrencyRateCompleted,
        [DefaultString("Stock Input Cost is updated.")]
        ShowMessage_StockInputCostUpdated,
        /// <summary>
        /// {0} is a Table name, {1} is a progress index.
        /// </summary>
        [DefaultString("Fix {0} {1}")]
        Status_Fix,
        /// <summary>
        /// From here the Status texts are progress lines, and those ending in "..." mark a step
        /// that is under way.
        /// </summary>
        [DefaultString("Clear Invalid KnockOffDetails...")]
        Status_ClearInvalidKnockOffDetails,
        [DefaultString("Fix A/R Invoice...")]
        Status_FixARInvoice,
        [DefaultString("Fix A/P Invoice...")]
        Status_FixAPInvoice,
        [DefaultString("Fix A/R Debit Note...")]
        Status_FixARDebitNote,
        [DefaultString("Fix A/P Debit Note...")]
        Status_FixAPDebitNote,
        /// <summary>
        /// Status_Error ends in a space, so any text joined after it stays separated from the
        /// colon.
        /// </summary>
        [DefaultString("** Error: ")]
        Status_Error,
        /// <summary>
        /// The payment, credit note and contra statuses add a reminder to check knock-offs once the
        /// records are fixed, which the invoice and debit note statuses above do not.
        /// </summary>
        [DefaultString("Fix A/R Payment... Please check the knockoff after records are fixed")]
        Status_FixARPayment,
        [DefaultString("Fix A/P Payment... Please check the knockoff after records are fixed")]
        Status_FixAPPayment,
        [DefaultString("Fix A/R Credit Note... Please check the knockoff after records are fixed")]
        Status_FixARCreditNote,
        [DefaultString("Fix A/P Credit Note... Please check the knockoff after records are fixed")]
        Status_FixAPCreditNote,
        [DefaultString("Fix A/R A/P Contra... Please check the knockoff after records are fixed")]
        Status_FixARAPContra,
        /// <summary>
        /// {0} is a count.
        /// </summary>
        [DefaultString("Complete -- {0} errors.")]
        Status_Complete,
        /// <summary>
        /// The seven entries from here to Status_FixPurchaseReturn end in a space and have no
        /// placeholder, so anything shown with them is joined after the text.
        /// </summary>
        [DefaultString("Fix Invoice ")]
        Status_FixInvoice,
        [DefaultString("Fix Cash Sale ")]
        Status_FixCashSale,
        [DefaultString("Fix Debit Note ")]
        Status_FixDebitNote,
        [DefaultString("Fix Credit Note ")]
        Status_FixCreditNote,
        [DefaultString("Fix Purchase Invoice ")]
        Status_FixPurchaseInvoice,
        [DefaultString("Fix Cash Purchase ")]
        Status_FixCashPurchase,
        [DefaultString("Fix Purchase Return ")]
        Status_FixPurchaseReturn,
        /// <summary>
        /// {0} is StockDTLKey.
        /// </summary>
        [DefaultString("Fix Stock Input Cost StockDTLKey = {0}")]
        Status_FixStockInputCost,
        /// <summary>
        /// {0} is a table name, {1} is the record key.
        /// </summary>
        [DefaultString("Fix Duplicated Guid. Table name = {0}, Key = {1}")]
        Status_FixDuplicatedGuid,
        /// <summary>
        /// {0} is a counter.
        /// </summary>
        [DefaultString("Total {0} records with duplicated guid problem are fixed.")]
        ShowMessage_DuplicatedGuidFixed
    }
}
