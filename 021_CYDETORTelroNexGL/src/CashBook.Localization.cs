/*
 * Lists the message and caption identifiers for the cash book screens. They cover validation
 * errors for tax, bank charge and withholding amounts, and refusals to edit, save, cancel or
 * import read-only cash transactions or ones posted from other modules. They also cover
 * confirmation prompts, notices, and captions for titles, labels and buttons. Each member pairs an
 * identifier with English text in a DefaultString attribute. Texts with composite-format
 * placeholders such as {0} and {1} expect the caller to supply the arguments in that index order;
 * texts without placeholders are shown unchanged.
 */
using System;
using System.Linq;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// LocalizableString sits on the enum as a whole, while each member carries its own
    /// DefaultString text.
    /// </summary>
    [LocalizableString]
    public enum CashBookStringId
    {
        /// <summary>
        /// This pair concerns ordinary detail records; the pair at 16 and 17 has the same wording
        /// for imported goods detail records.
        /// </summary>
        [DefaultString("Can't set tax adjustment without a TaxType in detail record")]UnableSetTaxAdjustmentWithoutTaxTypeInDtl,
        [DefaultString("Can't set local tax adjustment without a TaxType in detail record")]UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl,
        [DefaultString("TaxType must be selected.")]TaxTypeMustSelected,
        [DefaultString("Can't set tax adjustment without a TaxType in imported goods detail record")]UnableSetTaxAdjustmentWithoutTaxTypeInIGDtl,
        [DefaultString("Can't set local tax adjustment without a TaxType in imported goods detail record")]UnableSetLocalTaxAdjustmentWithoutTaxTypeInIGDtl,
        /// <summary>
        /// The message has no placeholder, so it does not say which tax codes are involved.
        /// </summary>
        [DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]DocumentContainsAccrualAndPaymentBasisTaxCode,
        /// <summary>
        /// The {0} placeholder follows the period with no space, so any separator before the
        /// inserted text must come from the argument itself.
        /// </summary>
        [DefaultString("Can't set tax without a BankChargeTaxType in detail record.{0}")]UnableSetTaxWithoutBankChargeTaxTypeInDtl,
        /// <summary>
        /// Together with the next member, this marks the allowed range 0 ≤ bank charge tax ≤ bank
        /// charge; for example, a charge of 10 with tax 12 fails the upper bound.
        /// </summary>
        [DefaultString("Bank charge tax < 0")]BankChargeTaxSmallerThanZero,
        [DefaultString("Bank charge tax > Bank charge")]BankChargeTaxLargerThanBankCharge,
        [DefaultString("Withholding Amount < 0 in detail record.")]WithholdingAmtSmallerThanZeroInDtl,
        [DefaultString("Withholding Tax Code must be selected.")]WithholdingTaxCodeMustBeSelected,
        /// <summary>
        /// {0} is the withholding total and {1} the payment total; for example, 150 and 100 give
        /// "Total of withholding payment amount 150 cannot greater than total payment amount 100."
        /// </summary>
        [DefaultString("Total of withholding payment amount {0} cannot greater than total payment amount {1}.")]WithholdingAmtCannotGreaterThanPaymentAmt,
        /// <summary>
        /// The first argument is the single withholding tax amount, and the second is the summed
        /// amount it is compared against.
        /// </summary>
        [DefaultString("Withholding tax amount {0} is not equal to total of withholding tax amount {1}.")]WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt,
        [DefaultString("No Sales Order record is selected.")]ErrorMessage_RecordsNotSelected,
        [DefaultString("No Cash Transaction record is selected.")] ErrorMessage_CashTransactionNotSelected,
        [DefaultString("No Cash Book record is selected.")] ErrorMessage_CashBookNotSelected,
        /// <summary>
        /// Unlike the members just above, this text names no record kind.
        /// </summary>
        [DefaultString("No record is selected.")] ErrorMessage_RecordsNotSelected2,
        [DefaultString("Cannot find record, the record might be deleted.")] ErrorMessage_RecordsNotExist,
        /// <summary>
        /// The four read-only messages differ only in the action refused: save, cancel, import or
        /// edit.
        /// </summary>
        [DefaultString("Cannot save read-only Cash Book Transaction.")] ErrorMessage_CannotSaveCauseTransaction,
        [DefaultString("Cannot cancel read-only Cash Book Transaction.")] ErrorMessage_CannotCancelCauseTransaction,
        [DefaultString("Cannot import into read-only Cash Book Transaction.")] ErrorMessage_CannotImportCauseTransaction,
        [DefaultString("Cannot edit read-only Cash Book Transaction.")] ErrorMessage_CannotEditCauseTransaction,
        [DefaultString("Cannot edit read-only Cash Book.")] ErrorMessage_CannotEdit,
        [DefaultString("Detail record with non-zero amount must specify account code.")] ErrorMessage_DetailRecordWithNonZeroAmount,
        [DefaultString("Total Payment not equal to Total Amount.")] ErrorMessage_TotalPaymentNotEqualTotalAmount,
        [DefaultString("Total Returned Cheque's Payment Amount not equal to Total RCHQ Amount.")] ErrorMessage_TotalReturnedChequeNotEqualTotalRCHQAmount,
        [DefaultString("Returned Cheque Amount can not greater than the Amount of the detail record.")] ErrorMessage_ReturnedChequeCannotMoreThanDetailRecordAmount,
        [DefaultString("Returned Cheque Amount can not greater than the Amount With Tax of the detail record.")] ErrorMessage_ReturnedChequeCannotMoreThanDetailRecordAmountWithTax,
        [DefaultString("Returned Cheque Amount not equal to Amount With Tax of the detail record.")]ErrorMessage_ReturnedChequeNotEqualDetailRecordAmountWithTax,
        /// <summary>
        /// In this group, {0} receives the action verb; for example, "delete" gives "...you must go
        /// to A/R Payment to delete it."
        /// </summary>
        [DefaultString("This Cash Receipt was posted from A/R Payment, you must go to A/R Payment to {0} it.")]ErrorMessage_CashReceiptWasPosted_GoARPayment,
        [DefaultString("This Cash Payment was posted from A/P Payment, you must go to A/P Payment to {0} it.")]ErrorMessage_CashPaymentWasPosted_GoAPPayment,
        [DefaultString("This Cash Receipt was posted from A/R Deposit, you must go to A/R Deposit to {0} it.")]ErrorMessage_CashReceiptWasPosted_GoARDeposit,
        [DefaultString("This Cash Payment was posted from A/P Deposit, you must go to A/P Deposit to {0} it.")] ErrorMessage_CashPaymentWasPosted_GoAPDeposit,
        /// <summary>
        /// Deposit refunds point back to the deposit screen on the opposite side, so an A/R Deposit
        /// refund is a Cash Payment and an A/P Deposit refund is a Cash Receipt.
        /// </summary>
        [DefaultString("This Cash Payment was posted from the Refund of A/R Deposit, you must go to A/R Deposit to {0} it.")]ErrorMessage_CashPaymentWasPosted_GoARDeposit,
        [DefaultString("This Cash Receipt was posted from the Refund of A/P Deposit, you must go to A/P Deposit to {0} it.")]ErrorMessage_CashReceiptWasPosted_GoAPDeposit,
        [DefaultString("This Cash Payment was posted from A/R Refund, you must go to A/R Refund to {0} it.") ]ErrorMessage_CashPaymentWasPosted_GoARRefund,
        [DefaultString("This Cash Receipt was posted from A/P Refund, you must go to A/P Refund to {0} it.")]ErrorMessage_CashReceiptWasPosted_GoAPRefund,
        [DefaultString("Unable to update tax transaction record as it has been processed by GST processor.")] ErrorMessage_UnableToUpdateTaxTrans,
        /// <summary>
        /// {0} is the Pos Posting reference, whereas in the next member {0} is the document being
        /// deleted.
        /// </summary>
        [DefaultString("This document was posted from Pos Posting {0}, you must go Pos Posting to delete it.")] ErrorMessage_PostedFromPosPosting_GoPosPosting,
        [DefaultString("Unable to delete document {0}, you must go Pos Posting to delete it.")] ErrorMessage_PostedFromPosPosting_GoPosPosting2,
        [DefaultString("One of the records was deleted, operation aborted.")]ErrorMessage_OperationAborted,
        /// <summary>
        /// The leading newline lets this text be appended after another message so that it starts
        /// on its own line.
        /// </summary>
        [DefaultString("\nPlease try again.")]ErrorMessage_PleaseTryAgain,
        [DefaultString("Please check at least one check box to update the column.")]ErrorMessage_CheckBox,
        [DefaultString("Invalid Currency Rate.")]ErrorMessage_InvalidCurrRate,
        [DefaultString("Invalid Amount.")]ErrorMessage_InvalidAmount,
        [DefaultString("Line {0}: Invalid Account No. '{1}'.")]ErrorMessage_InvalidAccNoAtLine,
        [DefaultString("Invalid Payment Method '{0}'.")]ErrorMessage_InvalidPaymentMethod,
        [DefaultString("Do you really want to delete Cash Transaction {0} ?")]ConfirmMessage_DeleteCashTransaction,
        [DefaultString("No detail item was specified, do you still want to save?")]ConfirmMessage_DetailItemNotSpecified,
        [DefaultString("Do you really want to cancel Cash Transaction {0} ?")]ConfirmMessage_CancelCashTransactionAction,
        [DefaultString("Do you really want to uncancel Cash Transaction {0} ?")]ConfirmMessage_UncancelCashTransactionAction,
        /// <summary>
        /// A newline and space come before {0}, so the transaction text starts on a fresh line
        /// below the question.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Cash Transaction?\n {0}")]ConfirmMessage_EditFollowingCashTransaction,
        [DefaultString("Are you sure you want to view the following Cash Transaction?\n {0}")]ConfirmMessage_ViewFollowingCashTransaction,
        [DefaultString("Are you sure you want to delete the following Cash Transaction?\n {0}")]ConfirmMessage_DeleteFollowingCashTransaction,
        [DefaultString("Payment Method {0} may need to specify cheque number, do you want to enter cheque number?")]ConfirmMessage_NeedToSpecifyChequeNumber,
        [DefaultString("Do you want to apply default Tax Logic?")]ConfirmMessage_ApplyDefaultTaxLogic,
        /// <summary>
        /// {0} is the tax code and {1} the account; the member below swaps the roles of capital
        /// goods and normal.
        /// </summary>
        [DefaultString("Do you want to apply Normal Tax Code ({0}) for Capital Goods Account ({1})?")]ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount,
        [DefaultString("Do you want to apply Capital Goods Tax Code ({0}) for Normal Account ({1})?")]ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount,
        [DefaultString("You cannot use Payment Voucher Report to print/preview the Official Receipt or vice versa.")]ShowMessage_CannotUsePaymentVoucherReportToPrint,
        [DefaultString("Please select a report type.")]ShowMessage_SelectReportType,
        [DefaultString("Record were successfully deleted.")]ShowMessage_DeleteSuccessfully,
        /// <summary>
        /// {0} is the number of rows the pending change would affect, and the whole text sits
        /// inside parentheses.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]ShowMessage_TotalRowUpdated,
        [DefaultString("{0} record(s) are successfully deleted.")]ShowMessage_TotalDeleteSuccessfully,
        /// <summary>
        /// The ampersand marks the next letter as the keyboard access key when the text is used as
        /// a Windows Forms caption.
        /// </summary>
        [DefaultString("Hide &Options")]Code_HideOptions,
        [DefaultString("Show &Options")]Code_ShowOptions,
        [DefaultString("Currency Rate")]Code_CurrencyRate,
        [DefaultString("To Tax Currency Rate")]Code_ToTaxCurrencyRate,
        /// <summary>
        /// Unlike the two rates above, these rate names carry single quotes in the text itself.
        /// </summary>
        [DefaultString("'To Account Currency Rate'")]Code_ToAccountCurrencyRate,
        [DefaultString("'Custom Assessed Currency Rate'")]Code_CustomAssessedCurrencyRate,
        [DefaultString("'To Bank Currency Rate'")]Code_ToBankCurrencyRate,
        [DefaultString("Print Cash Book - [{0}]")]Code_PrintCashBook,
        [DefaultString("Payment Voucher")]Code_PaymentVoucher,
        [DefaultString("Pay To")]Code_PayTo,
        [DefaultString("After &save, proceed with new Payment Voucher")]Code_ProceedWithNewPaymentVoucher,
        [DefaultString("Receipt Voucher")]Code_ReceiptVoucher,
        [DefaultString("Receive From")]Code_ReceiveFrom,
        [DefaultString("After &save, proceed with new Receipt Voucher")]Code_ProceedWithNewReceiptVoucher,
        [DefaultString("Close")]Code_Close,
        [DefaultString("Cancel")]Code_Cancel,
        [DefaultString("Un&cancel Document")]Code_UncancelDocument,
        [DefaultString("&Cancel Document")]Code_CancelDocument,
        /// <summary>
        /// This takes two arguments: {0} is the kind of date and {1} its value, both inside the
        /// parentheses.
        /// </summary>
        [DefaultString("({0} Date: {1})")]Code_TaxDateDisplay,
        /// <summary>
        /// The leading space and dash let this text be appended straight after a title.
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]Code_NextPossibleNo,
        /// <summary>
        /// The trailing spaces on these words let another word follow directly when strings are
        /// joined.
        /// </summary>
        [DefaultString("View ")]Code_View,
        [DefaultString("Edit ")]Code_Edit,
        [DefaultString("New ")]Code_New,
        [DefaultString("Confirm")]Code_Confirm,
        [DefaultString("Cash Payment ")]Code_CashPayment,
        [DefaultString("Cash Receipt ")]Code_CashReceipt,
        /// <summary>
        /// The four arguments are the time, the GLTrxID, the error message and the stack trace,
        /// separated by blank lines built from \r\n pairs.
        /// </summary>
        [DefaultString("Exception occurred while inserting a record into GLTrxIDTrash at {0}. (GLTrxID={1})\r\n\r\nError message is: {2}\r\n\r\nStack Trace:\r\n{3}")]ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
        /// <summary>
        /// In each of these three date messages, {0} is the limiting date that was crossed.
        /// </summary>
        [DefaultString("Document date cannot after the Tax date: {0}")]DocDateCantAfterTaxDate,
        [DefaultString("Document date cannot before the Tax Bill date: {0}")]DocDateCantBeforeTaxBillDate,
        [DefaultString("Tax date cannot before the Tax Bill date: {0}")]TaxDateCantBeforeTaxBillDate,
        /// <summary>
        /// Neither deferred tax account message takes an argument.
        /// </summary>
        [DefaultString("Empty Deferred Input Tax Account in Tax Setting.")]EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in Tax Setting.")]EmptyDeferredOutputTaxAccount
    }
}
