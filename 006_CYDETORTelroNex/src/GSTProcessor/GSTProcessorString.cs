/*
 * Holds the default text for the GST Processor screens. It covers date-range and file-type checks,
 * save-location and saved-file prompts, and journal and voucher captions. It also covers
 * return-generation confirmations, field labels, activity messages, and the refusals shown when a
 * processor cannot be loaded, created, amended or deleted. Members take values from 0 in
 * declaration order, so adding one in the middle renumbers every member after it.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum GSTProcessorString
    {
        /// <summary>
        /// As worded, only a From date larger than the To date counts as wrong, so a range with
        /// equal From and To dates is not described by this text.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger then 'To' date.\nPlease set it again.")]
        DateRangeIncorrectly,

        [DefaultString("Hide &Options")]
        HideOptions,

        [DefaultString("Show &Options")]
        ShowOptions,

        [DefaultString("Please select which type of file you want to generate.")]
        SelectFileTypeToGenerate,

        [DefaultString("Please select type of GST Attachment file you want to export.")]
        SelectTypeofGSTAttachmentFileToExport,
        
        /// <summary>
        /// The four saved-file questions share one form: a success line, then "Do you want to open
        /// it?" after \n. Each pairs with a Save...File prompt below that asks where to save.
        /// </summary>
        [DefaultString("GST Processor file has saved successfully.\nDo you want to open it?")]
        GSTProcessorFileSaveSuccessfully,

        [DefaultString("GST Return file has saved successfully.\nDo you want to open it?")]
        GSTReturnFileSaveSuccessfully,

        [DefaultString("GST Attachment 2 file has saved successfully.\nDo you want to open it?")]
        GSTAttachment2FileSaveSuccessfully,

        [DefaultString("GST Attachment B-0 (ATS) file has saved successfully.\nDo you want to open it?")]
        GSTAttachmentB_0_ATSFileSaveSuccessfully,

        [DefaultString("Where do you want to save the GST Processor file?")]
        SaveGSTProcessorFile,

        [DefaultString("Where do you want to save the GST Return file?")]
        SaveGSTReturnFile,

        [DefaultString("Where do you want to save the GST Attachment 2 file?")]
        SaveGSTAttachment2File,

        [DefaultString("Where do you want to save the GST Attachment B-0 (ATS) file?")]
        SaveGSTAttachmentB_0_ATSFile,

        [DefaultString("The following journal entry will be generated, do you want to continue?")]
        ConfirmMsg_GenerateJE,

        [DefaultString("GST Control as at {0}")]
        GSTControlDesc,

        [DefaultString("Please enter a document number.")]
        ShowMsg_EnterDocumentNo,

        /// <summary>
        /// The captions from here down to Code_ReverseGSTPayment take no slot. Only
        /// Code_NextPossibleNo below takes slots.
        /// </summary>
        [DefaultString("Journal Entry for GST Committed")]
        Code_JournalEntryForGSTSubmitted,

        [DefaultString("Payment Voucher for CIMB Payment")]
        Code_PaymentVoucherForCIMBPayment,

        [DefaultString("GST DO")]
        Code_GSTDO,

        [DefaultString("Reverse GST DO")]
        Code_ReverseGSTDO,

        [DefaultString("GST Payment")]
        Code_GSTPayment,

        [DefaultString("Reverse GST Payment")]
        Code_ReverseGSTPayment,

        /// <summary>
        /// This text takes two slots: {0} is the leading title and {1} is the number shown after
        /// "Next Possible No:". FormGiftRuleEntryStringId has a member with identical text.
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,

        [DefaultString("Do not need to pay tax.")]
        ShowMsg_DoNotNeedToPayTax,

        [DefaultString("Please configure CIMB Payment Method first.")]
        ShowMsg_ConfigureCIMBPaymentMethod,

        /// <summary>
        /// The first of these two texts is a short title and the second is the full prompt for the
        /// same ADMIN password request.
        /// </summary>
        [DefaultString("ADMIN password required")]
        ShowMessage_ADMINPasswordRequired,

        [DefaultString("Please enter the ADMIN password in order to perform this operation.")]
        ShowMessage_EnterADMINPassword,

        /// <summary>
        /// The one slot sits inside option 2. Each \r\n\r\n leaves a blank line, first between the
        /// error and the advice, then before the options.
        /// </summary>
        [DefaultString("Out of memory error.\r\nTo avoid this error, you can do one of the following two options.\r\n\r\nOption 1: Re-login again and straight go to run this function.\r\nOption 2: Install {0} 64-bit and re-run this function.")]
        ShowErrorMessage_OutOfMemorySolution,
        
        /// <summary>
        /// The slot order is GST Start Date first, then Actual Start Date. "On or after" means
        /// equal dates satisfy the rule as worded.
        /// </summary>
        [DefaultString("GST Start Date {0} must be on or after Actual Start Date {1}.\r\nPlease maintain GST Start Date at Tools -> Options -> GST.")]
        ShowErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate,

        /// <summary>
        /// This confirmation and the next both take the period start as {0} and its end as {1}. The
        /// second adds a note, after a blank line, on what happens if the user continues.
        /// </summary>
        [DefaultString("Congratulation! You are ready to generate GST Return for period {0} to {1}.\n\nDo you want to generate GST Return now?")]
        ConfirmMessage_GenerateGSTReturn,

        [DefaultString("GST Return for period {0} to {1} has incurred exempt input tax which fail Deminimis Rule. Please enable GST Partial Exemption module before proceed GST Return.\n\nDo you want to continue generate GST Return now?\n(Note: If continue, all exempt input tax will not claim in GST Return.)")]
        ConfirmMessage_DisablePartialExemption_FailDeminimisRule,

        /// <summary>
        /// Plain labels run from here to Is Capital Goods Adjustment. The To member below is the
        /// lowercase word "to", not a field label.
        /// </summary>
        [DefaultString("From Date")]
        FromDate,

        [DefaultString("To Date")]
        ToDate,

        [DefaultString("Committed")]
        Committed,

        [DefaultString("Carry Forward Refund GST")]
        CarryForwardRefundGST,

        [DefaultString("Authorizer Name")]
        AuthorizerName,

        [DefaultString("New IC No")]
        NewICNo,

        [DefaultString("Old IC No")]
        OldICNo,
        
        [DefaultString("Passport No")]
        PassportNo,

        [DefaultString("Declaration Date")]
        DeclarationDate,

        [DefaultString("Is Partial Exemption")]
        IsPartialExemption,

        [DefaultString("Is Capital Goods Adjustment")]
        IsCapitalGoodsAdj,

        [DefaultString("to")]
        To,

        /// <summary>
        /// Each of these four captions takes one slot, placed after the action words and a colon.
        /// </summary>
        [DefaultString("New GST Processor: {0}")]
        NewGSTProcessor,

        [DefaultString("Edit GST Processor: {0}")]
        EditGSTProcessor,

        [DefaultString("Delete GST Processor: {0}")]
        DeleteGSTProcessor,

        [DefaultString("Reset GST Processor: {0}")]
        ResetGSTProcessor,

        /// <summary>
        /// These activity lines use {0} for the sentence subject and {1}, in parentheses, for the
        /// processor. The text of ResetbyDeletedGSTProcessor reads "reset", not "deleted".
        /// </summary>
        [DefaultString("{0} created new GST Processor ({1}).")]
        CreatedNewGSTProcessor,

        [DefaultString("{0} updated GST Processor ({1}).")]
        UpdatedGSTProcessor,

        [DefaultString("{0} deleted GST Processor ({1}).")]
        DeletedGSTProcessor,

        [DefaultString("{0} reset GST Processor ({1}).")]
        ResetbyDeletedGSTProcessor,

        [DefaultString("{0} viewed GST Processor ({1}).")]
        ViewedGSTProcessor,

        [DefaultString("{0} amend GST Processor ({1}).")]
        AmendGSTProcessor,

        /// <summary>
        /// These five refusals cover loading, creating, amending and finding a processor. The two
        /// amendment texts differ only in cause: a processor that does not exist, versus one not
        /// committed yet.
        /// </summary>
        [DefaultString("Cannot load GST Processor Date.The latest GST Processor not committed yet.")]
        CannotLoadGSTProcessorDate,

        [DefaultString("Cannot create new GST Processor.The latest GST Processor not committed yet.")]
        CannotCreateNewGSTProcessor,

        [DefaultString("Cannot create new GST Processor Amendment.The GST Processor does not exist.")]
        CannotCreateNewGSTProcessorAmendmentNotExist,

        [DefaultString("Cannot create new GST Processor Amendment.The GST Processor not committed yet.")]
        CannotCreateNewGSTProcessorAmendment,

        [DefaultString("Cannot find GST Processor.")]
        CannotFindGSTProcessor,

        /// <summary>
        /// These two texts differ only in "Previous" at the start. Both point to a missing TaxAccNo
        /// column and ask the user to delete or reset the processor.
        /// </summary>
        [DefaultString("Tax Summary table does not contains TaxAccNo column.\r\nThis GST processor generated by previous version not compatible with current GST processor structure.\r\nYou need to delete or reset GST Processor.")]
        TaxSummaryTableDoesNotContainsTaxAccNo,

        [DefaultString("Previous Tax Summary table does not contains TaxAccNo column.\r\nThis GST processor generated by previous version not compatible with current GST processor structure.\r\nYou need to delete or reset GST Processor.")]
        PreviousTaxSummaryTableDoesNotContainsTaxAccNo,

        /// <summary>
        /// This text and the two below describe amendments as a sequence, referring to earlier and
        /// latest positions in it.
        /// </summary>
        [DefaultString("Unable to generate journal entry because earlier sequence of amendment didn't have journal entry yet.")]
        UnableGenerateJournalEntry,

        [DefaultString("Unable to delete GST Processor. It have been committed.")]
        UnableDeleteGSTProcessorHaveBeenCommitted,

        [DefaultString("Unable to delete this GST Processor Amendment which sequence is not latest.")]
        UnableDeleteGSTProcessorAmendmentnotLatest,
    }
}
