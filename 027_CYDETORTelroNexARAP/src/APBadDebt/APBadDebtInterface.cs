/*
 * Declares the localizable text and type codes for AP bad-debt handling: one enum of messages,
 * prompts and descriptions, one of a document's bad-debt state, and one of the two journal-entry
 * kinds. Each member's DefaultString gives its default display text. Members whose text holds {n}
 * placeholders need that many arguments when formatted.
 */
using System.Linq;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    [LocalizableString]
    public enum APBadDebtStringId
    {
        /// <summary>
        /// Members carry no explicit values, so each takes its position: this first one is 0, the
        /// next 1, and so on, and inserting a member shifts every later value.
        /// </summary>
        [DefaultString("Unable to create bad debt. APInvoice or APDN document must bad debt after all payment document(s) knock off date.")]
        UnableCreateBadDebtWithinPaymentDoc,

        [DefaultString("Unable to get APInvoice or APDN document's info. It have been modified.")]
        UnableGetAPInvoiceOrAPDNInfo,

        /// <summary>
        /// The three Uncancel prompts each take one argument, {0}, and a \n splits the question
        /// from the note on what "no" does.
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
        /// BadDebtReliefDesc and BadDebtRecoveryDesc each need two arguments, {0} and {1}.
        /// </summary>
        [DefaultString( "Adjustment on output tax: AP Bad Debt Relief from {0} ({1})" )] 
        BadDebtReliefDesc,

        [DefaultString( "Adjustment on input tax: AP Bad Debt Recovery from {0} ({1})" )] 
        BadDebtRecoveryDesc,
        
        [DefaultString( "Bad Debt Written Off" )] 
        BadDebtWrittenOffDesc,
        
        [DefaultString("Bad Debt")]
        BadDebtDesc,
        
        [DefaultString("Bad Debt with Bad Debt Relief")]
        BadDebtWithBadDebtReliefDesc,
        
        [DefaultString("Bad Debt Relief cannot be empty.")]
        ErrorMessage_BadDebtReliefCannotBeEmpty,

        [DefaultString("Bad Debt Relief Sales AccNo cannot be empty.")]
        ErrorMessage_BadDebtReliefSalesCannotBeEmpty,

        [DefaultString("Bad Debt cannot be empty.")]
        ErrorMessage_BadDebtCannotBeEmpty,

        [DefaultString("Bad Debt Recovery cannot be empty.")]
        ErrorMessage_BadDebtRecoveryCannotBeEmpty,

        [DefaultString("Cannot find APInvoice.")]
        ErrorMessage_CannotFindAPInvoice,

        [DefaultString("Cannot find APDebitNote.")]
        ErrorMessage_CannotFindAPDebitNote,

        [DefaultString("It is not Bad Debt Relief status. Unable to undo it. (DocNo: {0})")]
        ErrorMessage_NotBadDebtReliefStatusUnableUndo,

        /// <summary>
        /// Needs two arguments; the other ErrorMessage_ members take at most one.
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

        [DefaultString("This function is only to be used when your Creditor is insolvent (bankrap) and you do not expect any recovery. Are you sure you want to proceed to write off these Creditor?")]
        ConfirmMessage_WriteOffCreditor
    }

    [LocalizableString]
    public enum APBadDebtType
    {
        [DefaultString("None")]
        None,

        [DefaultString("Bad Debt Relief")]
        BDR,

        [DefaultString("Bad Debt")]
        BD,

        /// <summary>
        /// The named members run None 0, BDR 1, BD 2, BDWithBDR 3, and the aliases below reuse
        /// these values, so default(APBadDebtType) is None and ToString on a shared value may print
        /// either name.
        /// </summary>
        [DefaultString("Bad Debt with Bad Debt Relief")]
        BDWithBDR,

        // Names the A/P bad-debt command and entity read: no bad debt, and the three kinds above.
        Normal = None, BadDebtRelief = BDR, BadDebt = BD, BadDebtWithBDR = BDWithBDR,
        // The GST processor wizard's (006) names (see the A/R type).
        Corresponding = None, BadDebtRecovery = BDWithBDR, DirectBadDebtRelief = BD
    }

    /// <summary>
    /// Here BDR is 0 and BDRC 1, while in APBadDebtType BDR is 1, so a cast from one enum to the
    /// other changes the meaning.
    /// </summary>
    [LocalizableString]
    public enum APJEBadDebtType
    {
        [DefaultString("Bad Debt Relief")]
        BDR,

        [DefaultString("Bad Debt Recovery")]
        BDRC
    }

}
