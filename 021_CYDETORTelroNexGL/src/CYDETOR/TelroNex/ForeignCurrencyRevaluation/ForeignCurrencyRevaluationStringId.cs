/*
 * Declares the localizable message keys for foreign currency revaluation: save and delete errors,
 * date checks, confirmations, generated description fragments, window captions and activity
 * entries. Each DefaultString is the fallback text, and {n} placeholders take format arguments in
 * numeric order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    [LocalizableString]
    public enum ForeignCurrencyRevaluationStringId
    {
        [DefaultString("Empty Journal Voucher Number, save aborted.")]
        ErrorMessage_UnableToSaveEmptyDocNo,

        [DefaultString("No revalue transactions generated, cannot save.")]
        ErrorMessage_CannotSaveCauseNoRevalueTransaction,

        [DefaultString("Invalid Unrealized Gain Account or it is not a leaf account.")]
        ErrorMessage_InvalidUnrealizedGainAcc,

        [DefaultString("Invalid Unrealized Loss Account or it is not a leaf account.")]
        ErrorMessage_InvalidUnrealizedLossAcc,

        [DefaultString("Invalid Unrealized Gain/Loss Journal Type.")]
        ErrorMessage_InvalidUnrealizedGain_Loss,

        /// <summary>
        /// The \n splits the message into two lines.
        /// </summary>
        [DefaultString("Since this document is not the last Foreign Currency Revaluation.\nTherefore, you are not allow to delete this document.")]
        ErrorMessage_NotLastFCRevalue,

        /// <summary>
        /// {0} is the number of new knock off links.
        /// </summary>
        [DefaultString("There have been {0} new knock off link since last Foreign Currency Revaluation was done.\nYou are not allow to delete this document.")]
        ErrorMessage_KnockOff,

        [DefaultString("You cannot delete this document because it is not the last document.")]
        ErrorMessage_CannotDeleteCauseNotLast,

        [DefaultString("Record not found, deletion aborted.")]
        ErrorMessage_DeletionAborted,

        [DefaultString("Revaluation date must be later than previous revaluation date {0}.")]
        ErrorMessage_RevaluationDateMustLaterThanPrevious,

        [DefaultString("Revaluation date must be greater than Actual Data Start Date {0}.")]
        ErrorMessage_RevaluationDateMustGreaterThanActualDate,

        [DefaultString("Invalid Currency Code")]
        ErrorMessage_InvalidCurrencyCode,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordsNotExist,

        [DefaultString("Do you really want to delete Foreign Currency Revaluation {0} ?")]
        ConfirmMessage_DeleteForeignCurrencyRevaluation,

        [DefaultString("To perform a Foreign Currency Revaluation, you must make sure no other users except you are accessing the account book, do you still want to continue?")]
        ConfirmMessage_PerformForeignCurrencyRevaluation,

        /// <summary>
        /// The three Code_ fragments end with a space, so text appended to them follows without
        /// extra spacing.
        /// </summary>
        [DefaultString("Unrealized Gain for ")]
        Code_UnrealizedGain,

        [DefaultString("Unrealized Loss for ")]
        Code_UnrealizedLoss,

        [DefaultString("No unrealized gain/loss for ")]
        Code_NoUnrealizedGain_Loss,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// Begins with " - ", so it reads as a suffix after another caption.
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("View Foreign Currency Revaluation")]
        Code_ViewForeignCurrencyRevaluation,

        [DefaultString("New Foreign Currency Revaluation")]
        Code_NewForeignCurrencyRevaluation,

        /// <summary>
        /// These activity entries take two values in the order their placeholders show.
        /// </summary>
        [DefaultString("{0} opened Foreign Currency Revaluation window.")]
        OpenedForeignCurrencyRevaluationWindow,

        [DefaultString("Foreign Currency Revaluation Report")]
        ForeignCurrencyRevaluationReport,

        [DefaultString("{0} saved Foreign Currency Revaluation {1}.")]
        SavedForeignCurrencyRevaluation,

        [DefaultString("{0} deleted Foreign Currency Revaluation {1}.")]
        DeletedForeignCurrencyRevaluation,

        /// <summary>
        /// Takes four arguments in order: a time, the GLTrxID, the error message and the stack
        /// trace; \r\n\r\n puts a blank line between the sections.
        /// </summary>
        [DefaultString("Exception occurred while inserting a record into GLTrxIDTrash at {0}. (GLTrxID={1})\r\n\r\nError message is: {2}\r\n\r\nStack Trace:\r\n{3}")]
        ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
    }
}
