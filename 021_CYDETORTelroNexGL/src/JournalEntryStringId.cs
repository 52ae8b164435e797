/*
 * Supplies the user-facing text for the Journal Entry screens as one localizable enum: error,
 * information, result, confirmation and caption strings, each member paired with its English text
 * through a DefaultString attribute. Callers refer to a message by its member. Messages containing
 * {0}, {1} and so on need the matching arguments filled in before they are shown. Members are
 * grouped by prefix (ErrorMessage_, InfoMessage_, ShowMessage_, ConfirmMessage_ or ConfirmMsg_,
 * Code_, ErrorMsg_), with a few unprefixed date and tax-account messages at the end.
 */
namespace CYDETOR.TelroNex.GL {
    using System;
    using CYDETOR.Localization;

    /// <summary>
    /// No member below has an explicit numeric value, so each takes its position:
    /// ErrorMessage_RecordsNotSelected is 0, the next member 1, and so on. Inserting or reordering
    /// members renumbers every member after the change.
    /// </summary>
    [LocalizableString]
    public enum JournalEntryStringId {
        /// <summary>
        /// Three parallel no-selection messages follow: a generic one, then ones naming Journal
        /// Entry or Stock Issue records; only the noun differs.
        /// </summary>
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordsNotSelected,
        [DefaultString("No Journal Entry record was selected.")]
        ErrorMessage_JournalEntryRecordsNotSelected,
        [DefaultString("No Stock Issue record was selected.")]
        ErrorMessage_StockIssueRecordsNotSelected,
        /// <summary>
        /// {0} receives the earliest allowed From date as text. The embedded \n puts 'Please set it
        /// again.' on its own line, so formatting with a value X ends the first line with '...equal
        /// or larger than X.'
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly_EqualOrLarger,
        /// <summary>
        /// No placeholder here; this covers a From date later than the To date, the counterpart of
        /// the message above.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly_Larger,
        /// <summary>
        /// Starts with \n and has no subject of its own, so it reads as a second line appended to
        /// another message rather than as a message alone.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_PleaseTryAgain,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordsNotExist,
        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_CheckBox,
        /// <summary>
        /// The DR and CR messages name only the field, with no placeholder for the offending value.
        /// </summary>
        [DefaultString("Invalid DR.")]
        ErrorMessage_InvalidDR,
        [DefaultString("Invalid CR.")]
        ErrorMessage_InvalidCR,
        /// <summary>
        /// The four read-only messages cover save, cancel, import and edit on a read-only Journal
        /// Entry; only the verb differs.
        /// </summary>
        [DefaultString("Cannot save read-only Journal Entry.")]
        ErrorMessage_CannotSave,
        [DefaultString("Cannot cancel read-only Journal Entry.")]
        ErrorMessage_CannotCancel,
        [DefaultString("Cannot import into read-only Journal Entry.")]
        ErrorMessage_CannotImport,
        [DefaultString("Cannot edit read-only Journal Entry.")]
        ErrorMessage_CannotEdit,
        /// <summary>
        /// The first balance message covers the entry as a whole and the next covers the split by
        /// project or department. The zero-balance message after them is a separate rule about the
        /// total being zero.
        /// </summary>
        [DefaultString("Journal Entry not balance.")]
        ErrorMessage_JournalEntryNotBalance,
        [DefaultString("Journal Entry not balance by project or department.")]
        ErrorMessage_JournalEntryNotBalanceByProjectOrDept,
        [DefaultString("Cannot save a zero balance Journal Entry.")]
        ErrorMessage_CannotSaveCauseZeroBalance,
        [DefaultString("No Tax Code associated with TaxDR or TaxCR.")]
        ErrorMessage_NoTaxType,
        /// <summary>
        /// Every posted-from message has the same shape: {0} takes the action word that completes
        /// 'to ... it', so passing 'edit' yields '...you must go to A/R Credit Note to edit it.'
        /// Each message names its source module as literal text, so there is one member per module.
        /// All but the Gift Rule member spell 'Vourcher', while that one spells 'Voucher', and
        /// references must match each spelling exactly.
        /// </summary>
        [DefaultString("This Journal Voucher was posted from A/R Credit Note, you must go to A/R Credit Note to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_ARCreditNote,
        [DefaultString("This Journal Voucher was posted from A/P Credit Note, you must go to A/P Credit Note to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_APCreditNote,
        [DefaultString("This Journal Voucher was posted from A/R Debit Note, you must go to A/R Debit Note to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_ARDebitNote,
        [DefaultString("This Journal Voucher was posted from A/P Debit Note, you must go to A/P Debit Note to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_APDebitNote,
        [DefaultString("This Journal Voucher was posted from Contra, you must go to Contra to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_Contra,
        [DefaultString("This Journal Voucher was posted from Foreign Currency Revaluation, you must go to Foreign Currency Revaluation to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_ForeignCurrencyRevaluation,
        [DefaultString("This Journal Voucher was posted from Unrealized Gain Loss, you must go to Unrealized Gain Loss to {0} it.")]
        ErrorMessage_JournalVourcherWasPosted_UnrealizedGainLoss,
        [DefaultString("This Journal Voucher was posted from Gift Rule, you must go to Gift Rule to {0} it.")]
        ErrorMessage_JournalVoucherWasPosted_GiftRule,
        /// <summary>
        /// {0} receives the debtor or creditor account or accounts whose To Account Rate is
        /// non-zero, placed after the colon.
        /// </summary>
        [DefaultString("Cannot save a Journal Entry which contains one or more debtor or creditor account with To Account Rate set to non-zero value: {0}.")]
        ErrorMessage_DebtorOrCreditorAccountOnlyAllowForZeroToAccountRate,
        [DefaultString("Unable to update tax transaction record as it has been processed by GST processor.")]
        ErrorMessage_UnableToUpdateTaxTrans,
        [DefaultString("No Account No., cannot pump in testing records.")]
        ErrorMessage_CannotPump,
        /// <summary>
        /// Both Pos Posting messages take one argument. In the first it names the Pos Posting the
        /// document came from, and in the second it names the document being deleted.
        /// </summary>
        [DefaultString("This document was posted from Pos Posting {0}, you must go Pos Posting to delete it.")]
        ErrorMessage_PostedFromPosPosting_GoPosPosting,
        [DefaultString("Unable to delete document {0}, you must go Pos Posting to delete it.")]
        ErrorMessage_PostedFromPosPosting_GoPosPosting2,

        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,

        /// <summary>
        /// The first delete message has no placeholder, while the next takes the count; for {0} = 3
        /// it reads '3 record(s) are successfully deleted.'
        /// </summary>
        [DefaultString("Record were successfully deleted.")]
        ShowMessage_DeleteSuccessfully,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,
        [DefaultString("Not a valid Tab Delimited Text Format or not a Journal Entry import text format.")]
        ShowMessage_InvalidTextFormat,
        /// <summary>
        /// The whole text sits in parentheses with {0} as the row count; 12 gives '(If apply, total
        /// 12 row(s) will be updated.)'.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_TotalRowUpdated,

        /// <summary>
        /// The cancel, uncancel and delete confirmations each put the Journal Entry value in {0},
        /// directly before ' ?'.
        /// </summary>
        [DefaultString("Do you really want to cancel Journal Entry {0} ?")]
        ConfirmMessage_CancelJournalEntryAction,
        [DefaultString("Do you really want to uncancel Journal Entry {0} ?")]
        ConfirmMessage_UncancelJournalEntryAction,
        [DefaultString("Do you really want to delete Journal Entry {0} ?")]
        ConfirmMessage_DeleteJournalEntry,
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemNotSpecified,
        /// <summary>
        /// These three place {0} on a new line after '\n ', with a leading space, so the formatted
        /// entries appear below the question.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Journal Entry?\n {0}")]
        ConfirmMessage_EditFollowingJournalEntry,
        [DefaultString("Are you sure you want to view the following Journal Entry?\n {0}")]
        ConfirmMessage_ViewFollowingJournalEntry,
        [DefaultString("Are you sure you want to delete the following Journal Entry?\n {0}")]
        ConfirmMessage_DeleteFollowingJournalEntry,
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,
        /// <summary>
        /// These two use the ConfirmMsg_ prefix instead of ConfirmMessage_ and take two arguments:
        /// {0} is the tax code and {1} the account. They swap which of the pair is Normal and which
        /// is Capital Goods.
        /// </summary>
        [DefaultString("Do you want to apply Normal Tax Code ({0}) for Capital Goods Account ({1})?")]
        ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount,
        [DefaultString("Do you want to apply Capital Goods Tax Code ({0}) for Normal Account ({1})?")]
        ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount,

        /// <summary>
        /// The &amp; in caption text comes before the letter that a control treating &amp; as a
        /// mnemonic marker would use as its access key: O in the Options captions, c in
        /// Un&amp;cancel and C in &amp;Cancel.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// {0} is placed between the square brackets of the print caption.
        /// </summary>
        [DefaultString("Print Journal Entry - [ {0} ]")]
        Code_PrintJournalEntry,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        /// <summary>
        /// Takes a label as {0} and a date as {1}; formatted with 'Tax' and a date D it gives '(Tax
        /// Date: D)'.
        /// </summary>
        [DefaultString("({0} Date: {1})")]
        Code_TaxDateDisplay,
        /// <summary>
        /// Begins with a space and a dash, so it is text to be appended to a caption, with {0}
        /// shown inside the brackets.
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,
        [DefaultString("View Journal Entry")]
        Code_ViewJournalEntry,
        [DefaultString("Edit Journal Entry")]
        Code_EditJournalEntry,
        [DefaultString("New Journal Entry")]
        Code_NewJournalEntry,
        [DefaultString("Confirm")]
        Code_Confirm,
        [DefaultString("Journal Entry")]
        Code_JournalEntry,
        /// <summary>
        /// This value ends in a space, unlike Code_JournalEntry above it. Trimming the space would
        /// change any text built by appending to it.
        /// </summary>
        [DefaultString("Journal Voucher ")]
        Code_JournalVoucher,

        [DefaultString("Currency Rate")]
        Code_CurrencyRate,
        [DefaultString("To Tax Currency Rate")]
        Code_ToTaxCurrencyRate,
        /// <summary>
        /// Unlike its neighbours, this value includes single quotes as part of the text.
        /// </summary>
        [DefaultString("'To Account Currency Rate'")]
        Code_ToAccountCurrencyRate,
        /// <summary>
        /// Takes four arguments in fixed order: {0} is what follows 'at', {1} the GLTrxID, {2} the
        /// error message and {3} the stack trace. Each \r\n\r\n separates the parts with a blank
        /// line.
        /// </summary>
        [DefaultString("Exception occurred while inserting a record into GLTrxIDTrash at {0}. (GLTrxID={1})\r\n\r\nError message is: {2}\r\n\r\nStack Trace:\r\n{3}")]
        ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,

        /// <summary>
        /// These three date messages have no category prefix and each take the limiting date as {0}
        /// after the colon.
        /// </summary>
        [DefaultString("Document date cannot after the GST date: {0}")]
        DocDateCantAfterTaxDate,
        [DefaultString("Document date cannot before the Tax Bill date: {0}")]
        DocDateCantBeforeTaxBillDate,
        [DefaultString("GST date cannot before the Tax Bill date: {0}")]
        TaxDateCantBeforeTaxBillDate,

        /// <summary>
        /// The last two members each report an empty account field in GST Setting and take no
        /// argument. A member added after them gets the next number without shifting any existing
        /// value.
        /// </summary>
        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,
    }
}
