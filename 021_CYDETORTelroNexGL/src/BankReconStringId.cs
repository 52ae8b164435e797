/*
 * Declares the localizable texts for bank reconciliation and bank slip maintenance. These are
 * validation errors, warnings, confirmations, informational messages, caption fragments, balance
 * status lines, activity-log entries and report titles. Each member links an identifier to its
 * default wording through DefaultString, and the placeholders in that wording set how many
 * arguments callers supply and in what order. Several caption fragments carry leading or trailing
 * spaces, so the spacing inside those texts matters when they are joined with other text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum BankReconStringId
    {
        [DefaultString("Cannot save read-only Bank Reconcile Transaction.")]
        ErrorMessage_CannotSaveBankReconcileTransaction, 
        [DefaultString("Cannot cancel read-only Bank Reconcile Transaction.")]
        ErrorMessage_CannotCancelBankReconcileTransaction, 
        [DefaultString("Please set Document No. Format before start the Bank Slip Maintenance.")]
        ErrorMessage_SetDocumentNoFormat, 
        [DefaultString("The record has been saved.")]
        Message_SaveBankSlip,
        /// <summary>
        /// The \r\n splits the text after the comma into two lines. The message takes no arguments.
        /// </summary>
        [DefaultString("There are not allowed to save, \r\nall bank transactions must have date that before or same with Bank Slip Document Date.")]
        ErrorMessage_NotAllowSave,
        [DefaultString("There are no any bank transaction be selected.")]
        ErrorMessage_NoBankTransactionSelected,
        [DefaultString("You must specify a Bank Statement Date.")]
        ErrorMessage_SpecifyBankStatementDate,
        /// <summary>
        /// {0} receives the earliest allowed statement date. With no format specifier, a DateTime
        /// argument renders in the current culture's default format.
        /// </summary>
        [DefaultString("Bank Statement Date must not be earlier than {0}.")]
        ErrorMessage_BankStatementDateNotBeEarlier,
        [DefaultString("No detail record selected.")]
        ErrorMessage_RecordsNotSelected,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordsNotExist,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Invalid input type")]
        ErrorMessage_InvalidInput,
        [DefaultString("This record was deleted.")]
        ErrorMessage_RecordWasDeleted,
        [DefaultString("This record was modified by other users. And it is not possible to continue save this record.")]
        ErrorMessage_ModifiedByOther,
        [DefaultString("This record was either deleted or modified.")]
        ErrorMessage_DeletedOrModified,
        [DefaultString("Invalid number format in Actual Bank Statement Balance.")]
        ErrorMessage_InvalidNumberFormat,
        [DefaultString("The Document No. already exist in the system.")]
        ErrorMessage_DocumentNoNotExist,
        /// <summary>
        /// Takes three arguments: the document in {0}, its cheque number in {1}, and the other bank
        /// slip it already belongs to in {2}.
        /// </summary>
        [DefaultString("Document {0} (Cheque Number: {1}) has been assigned to other Bank Slip {2}, you are not allowed to add to this bank slip.")]
        ErrorMessage_AssignedToOther,
        [DefaultString("Doc. Date field cannot empty")]
        ErrorMessage_DocumentDate,
        [DefaultString("Doc. No field cannot empty")]
        ErrorMessage_DocumentNo,
        [DefaultString("Either Debit or Credit must have the value")]
        ErrorMessage_DebitOrCreditMustHaveValue,
        /// <summary>
        /// {0} is the actual data start date, in the same single-argument form as the
        /// statement-date message above.
        /// </summary>
        [DefaultString("Doc. Date must be earlier than actual data start date {0}.")]
        ErrorMessage_DocumentDateMustEarlierThanActualStartDate,

        [DefaultString("You are not allowed to delete the record that has been reconciled.")]
        WarningMessage_NotAllowDeleteRecordThatReconciled,
        [DefaultString("This Bank Slip has been reconciled, it is not allow to edit.")]
        WarningMessage_NotAllowEditCauseReconciled,
        [DefaultString("Invalid Date. 'To Date' in Search Criteria is not allowed larger than 'Doc Date'")]
        WarningMessage_InvalidDate,
        
        /// <summary>
        /// Takes two arguments in order: the bank account in {0} and the statement date in {1}. The
        /// delete confirmation below uses the same order.
        /// </summary>
        [DefaultString("The Bank Reconciliation entry of Bank Account [{0}] of this Bank Statement Date {1} is already exists, do you want to edit it?")]
        ConfirmMessage_BankReconciliationExist,
        [DefaultString("Do you really want to delete Bank Reconciliation for Bank Account {0} at Bank Statement Date {1} ?")]
        ConfirmMessage_DeleteBankReconciliation,
        [DefaultString("Do you want to delete Bank Slip: {0}?")]
        ConfirmMessage_DeleteBankSlip,
        [DefaultString("Are you sure to delete the selected record?")]
        ConfirmMessage_DeleteSelectedRecordConfirmation,
        
        /// <summary>
        /// {0} ({1}) shows the bank account as two values, with the second in parentheses.
        /// </summary>
        [DefaultString("This function will create a new Bank Reconciliation for Bank Account {0} ({1}). Please enter your Bank Statement Date.")]
        ShowMessage_CreateNewBankReconciliationHint, 
        [DefaultString("Record were successfully deleted.")]
        ShowMessage_DeleteSuccessfully,    
        
        [DefaultString("Create a New Bank Reconciliation")]
        Code_CreateNewBankReconciliation,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The leading " - " and the brackets make this a suffix for a title. For example,
        /// "BR-0001" as {0} gives " - [Bank Reconciliation : BR-0001]".
        /// </summary>
        [DefaultString(" - [Bank Reconciliation : {0}]")]
        Code_BankReconciliation,
        /// <summary>
        /// View, Edit and New end in a space so that text placed after them stays separated. For
        /// example, "Edit " joined with "Bank Slip" gives "Edit Bank Slip".
        /// </summary>
        [DefaultString("View ")]
        Code_View,
        [DefaultString("Edit ")]
        Code_Edit,
        [DefaultString("New ")]
        Code_New,
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,
        [DefaultString("Bank Reconciliation balance")]
        BankReconciliationBalance,
        /// <summary>
        /// {0} receives the amount by which the reconciliation is out. Together with
        /// BankReconciliationBalance, this gives one text for each outcome.
        /// </summary>
        [DefaultString("Bank Reconciliation not balance by {0}")]
        BankReconciliationNotBalance,

        /// <summary>
        /// The activity-log texts put the actor in {0}. Entries about a specific reconciliation or
        /// slip add it as {1}.
        /// </summary>
        [DefaultString("{0} opened Bank Reconciliation window.")]
        OpenedBankReconciliationWindow,
        [DefaultString("Bank Reconciliation Report")]
        BankReconciliationReport,
        [DefaultString("{0} viewed Bank Reconciliation {1} in edit mode.")]
        ViewBankReconciliationInEditMode,
        [DefaultString("{0} viewed Bank Reconciliation {1}.")]
        ViewBankReconciliation,
        [DefaultString("{0} deleted Bank Reconciliation {1}.")]
        DeletedBankReconciliation,

        [DefaultString("{0} opened Bank Slip window.")]
        OpenedBankSlipWindow,
        [DefaultString("{0} created new Bank Slip {1}.")]
        CreatedBankSlip,
        [DefaultString("{0} updated new Bank Slip {1}.")]
        UpdatedBankSlip,
        [DefaultString("{0} deleted new Bank Slip {1}.")]
        DeletedBankSlip,
        /// <summary>
        /// Forms the report title by inserting one value after the fixed text.
        /// </summary>
        [DefaultString("Bank Slip {0}")]
        BankSlipReportTitle
    }
}
