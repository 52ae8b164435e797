/*
 * Gives each message of the A/R bad-debt feature an enum member, paired through DefaultString with
 * its default English text, so code can refer to a message by member instead of by literal. The
 * texts form groups: a knock-off date check, uncancel prompts with a yes/no choice, tax-adjustment
 * and document-type descriptions, empty-field and lookup errors, and status checks that come
 * before an undo or a delete. Texts with {0} or {1} are composite format strings whose arguments a
 * caller supplies in order. The others take no arguments.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum ARBadDebtStringId
    {
        /// <summary>
        /// Text for a bad-debt date that does not fall after the knock-off date of every payment
        /// document applied to the invoice or debit note.
        /// </summary>
        [DefaultString("Unable to create bad debt. ARInvoice or ARDN document must bad debt after all payment document(s) knock off date.")]
        UnableCreateBadDebtWithinPaymentDoc,
        [DefaultString("Unable to get ARInvoice or ARDN document's info. It have been modified.")]
        UnableGetARInvoiceOrARDNInfo,
        /// <summary>
        /// The four Uncancel prompts share one shape. {0} names the document, and the second line
        /// tells the user that answering no creates a new document instead of restoring the
        /// cancelled one.
        /// </summary>
        [DefaultString("Do you want to uncancel bad debt relief document for ({0})?\n(If no, it will create a new bad debt relief document.)")]
        UncancelBadDebtRelief,
        [DefaultString("Do you want to uncancel bad debt document for ({0})?\n(If no, it will create a new bad debt document.)")]
        UncancelBadDebt,
        [DefaultString("Do you want to uncancel bad debt with bad debt relief document for ({0})?\n(If no, it will create a new bad debt with bad debt relief document.)")]
        UncancelBadDebtWithBadDebtRelief,
        [DefaultString("Do you want to uncancel bad debt recovery document for ({0})?\n(If no, it will create a new bad debt recovery document.)")]
        UncancelBadDebtRecovery,
        /// <summary>
        /// Two slots: {0} follows "AR Invoice" and {1} is shown in parentheses. The recovery text
        /// below has the same two slots, but no fixed document type before {0}.
        /// </summary>
        [DefaultString("Adjustment on input tax: AR Bad Debt Relief from AR Invoice {0} ({1})")]
        BadDebtReliefDesc,
        [DefaultString("Adjustment on output tax: AR Bad Debt Recovery from {0} ({1})")]
        BadDebtRecoveryDesc,
        [DefaultString("Bad Debt Written Off")]
        BadDebtWrittenOffDesc,
        [DefaultString("Bad Debt")]
        BadDebtDesc,
        [DefaultString("Bad Debt with Bad Debt Relief")]
        BadDebtWithBadDebtReliefDesc,
        [DefaultString("Bad Debt Relief cannot be empty.")]
        ErrorMessage_BadDebtReliefCannotBeEmpty,
        [DefaultString("Bad Debt cannot be empty.")]
        ErrorMessage_BadDebtCannotBeEmpty,
        [DefaultString("Bad Debt Recovery cannot be empty.")]
        ErrorMessage_BadDebtRecoveryCannotBeEmpty,
        [DefaultString("Bad Debt Recovery Sales AccNo cannot be empty.")]
        ErrorMessage_BadDebtRecoverySalesCannotBeEmpty,
        [DefaultString("Cannot find ARInvoice.")]
        ErrorMessage_CannotFindARInvoice,
        [DefaultString("Cannot find ARDebitNote.")]
        ErrorMessage_CannotFindARDebitNote,
        [DefaultString("It is not Bad Debt Relief status. Unable to undo it. (DocNo: {0})")]
        ErrorMessage_NotBadDebtReliefStatusUnableUndo,
        /// <summary>
        /// Two slots, passed in order: {0} goes inside the parentheses after DocNo, and {1} after
        /// the colon.
        /// </summary>
        [DefaultString("Unable to undo bad debt relief. It contains bad debt recovery. (DocNo ({0}): {1})")]
        ErrorMessage_UnableUndoBadDebtRelief,
        [DefaultString("It is not Bad Debt status. Unable to undo it.")]
        ErrorMessage_NotBadDebtStatusUnableUndo,
        [DefaultString("It is not Bad Debt with Bad Debt Relief status. Unable to undo it.")]
        ErrorMessage_NotBadDebtWithBadDebtReliefStatus,
        [DefaultString("It is not Bad Debt Relief status. Unable to delete it.")]
        ErrorMessage_NotBadDebtReliefStatusUnableDelete,
        [DefaultString("It is not Bad Debt status. Unable to delete it.")]
        ErrorMessage_NotBadDebtStatusUnableDelete,
        [DefaultString("It is not Bad Debt with Bad Debt Relief status. Unable to delete it.")]
        ErrorMessage_NotBadDebtWithBadDeptReliefStaTusUnableDelete,
        [DefaultString("This function is only to be used when your Debtor is insolvent (bankrap) and you do not expect any recovery. Are you sure you want to proceed to write off these Debtor?")]
        ConfirmMessage_WriteOffDebtor
    }
}
