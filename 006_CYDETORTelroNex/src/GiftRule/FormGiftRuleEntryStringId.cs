/*
 * Holds the default text for the gift rule entry window: validation messages, save confirmations,
 * captions and a status line. Several confirmations turn on the RM500 accumulated total. Some of
 * them say that saving will cancel or uncancel an earlier Journal Entry, whose number fills the
 * slot.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GiftRule {
    [LocalizableString]
    public enum FormGiftRuleEntryStringId {
        [DefaultString("Please enter name.")]
        Msg_EmptyName,

        [DefaultString("This document successfully delete.")]
        Msg_SuccessfulDeleted,

        /// <summary>
        /// This text takes two slots, the earliest valid document date and then the latest. The
        /// next member is the slot-free form of the same error.
        /// </summary>
        [DefaultString("Valid document date is between {0} and {1}.")]
        ErrorMsg_ValidDocumentDate,

        [DefaultString("Invalid document date.")]
        ErrorMsg_InvalidDocumentDate,

        /// <summary>
        /// The RM500 limit is fixed in this text and in ConfirmMsg_CancelJEAutomatically. That
        /// second text words the other case as "&lt;= RM500", so as written an amount of exactly
        /// 500 falls on the cancel side.
        /// </summary>
        [DefaultString("The accumulated gift total amount has exceeded RM500, it will post GST to Journal Entry.\n Are you sure want to save?")]
        ConfirmMsg_Exceeded500TotalAmount,

        [DefaultString("The gift total amount is 0, are you sure want to save?")]
        ConfirmMsg_TotalAmountIsZero,

        [DefaultString("Do you really want to delete Gift Rule {0} ?")]
        ConfirmMessage_DeleteGiftRule,

        /// <summary>
        /// {0} is what the accumulated amount is for, and {1} is the amount, written straight after
        /// the fixed RM prefix.
        /// </summary>
        [DefaultString("Accumulated Gift Amount for {0}: RM{1}")]
        StatusMessage,

        [DefaultString("This document has posted to Journal Entry {0} before, it will automatically cancel this Journal Entry since current gift total amount <= RM500.\n Are you still want to save?")]
        ConfirmMsg_CancelJEAutomatically,

        [DefaultString("This document has posted to Journal Entry {0} before, it will automatically uncancel this Journal Entry.\n Are you still want to save?")]
        ConfirmMsg_UncancelJEAutomatically,

        [DefaultString("Edit Gift Rule - [{0}]")]
        Code_EditGiftRule,

        [DefaultString("View Gift Rule")]
        Code_ViewGiftRule,

        [DefaultString("New Gift Rule")]
        Code_NewGiftRule,

        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,

        [DefaultString("Currency Rate must bigger than zero.")]
        CurrencyRateMustBiggerThanZero,
        // The entry window's (FormGiftRuleEntry) edit button and its question on closing with
        // unsaved changes.
        [DefaultString("&Edit")]
        Code_Edit,
        [DefaultString("The gift rule was modified. Do you want to close without saving?")]
        ConfirmMsg_CloseWithoutSaving
    }
}
