/*
 * Maps each A/R bad-debt message to an enum member whose DefaultString holds the default English
 * text, so callers pick messages by name. The members cover the payment knock-off date rule, four
 * uncancel questions, descriptions for tax adjustments and bad-debt document types, empty-value
 * and not-found errors, and status guards on undo and delete. Members whose text contains {0} or
 * {1} must be formatted with that many arguments in order. The rest take none.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum ARBadDebtStringId
    {
        [DefaultString("Unable to create bad debt. ARInvoice or ARDN document must bad debt after all payment document(s) knock off date.")]
        UnableCreateBadDebtWithinPaymentDoc,
        [DefaultString("Unable to get ARInvoice or ARDN document's info. It have been modified.")]
        UnableGetARInvoiceOrARDNInfo,
        [DefaultString("Do you want to uncancel bad debt relief document for ({0})?\n(If no, it will create a new bad debt relief document.)")]
        UncancelBadDebtRelief,
        [DefaultString("Do you want to uncancel bad debt document for ({0})?\n(If no, it will create a new bad debt document.)")]
        UncancelBadDebt,
        [DefaultString("Do you want to uncancel bad debt with bad debt relief document for ({0})?\n(If no, it will create a new bad debt with bad debt relief document.)")]
        UncancelBadDebtWithBadDebtRelief,
        [DefaultString("Do you want to uncancel bad debt recovery document for ({0})?\n(If no, it will create a new bad debt recovery document.)")]
        UncancelBadDebtRecovery,
        /// <summary>
        /// {0} follows "AR Invoice" and {1} appears in parentheses. BadDebtRecoveryDesc keeps the
        /// same two slots without naming a document type.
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
        /// <summary>
        /// Only this undo guard and ErrorMessage_UnableUndoBadDebtRelief carry slots. The other
        /// undo and delete guards are fixed sentences.
        /// </summary>
        [DefaultString("It is not Bad Debt Relief status. Unable to undo it. (DocNo: {0})")]
        ErrorMessage_NotBadDebtReliefStatusUnableUndo,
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
        /// <summary>
        /// The two literals are joined at compile time, since an attribute argument must be a
        /// constant. The resulting text has one space between the two sentences.
        /// </summary>
        [DefaultString("This function is only to be used when your Debtor is insolvent (bankrap) and you do not expect any recovery. " +
            "Are you sure you want to proceed to write off these Debtor?")] 
        ConfirmMessage_WriteOffDebtor,
    }
}
