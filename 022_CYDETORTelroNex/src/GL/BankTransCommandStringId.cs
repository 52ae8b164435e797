/*
 * Default confirmation prompts for changing or deleting a bank transaction whose payment method
 * and cheque number are already reconciled; throughout, {0} is the payment method and {1} the
 * cheque number.
 */
using System.Data.SqlTypes;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    internal enum BankTransCommandStringId
    {
        [DefaultString("Payment Method '{0}' with Cheque No '{1}' has been reconciled, do you still want to continue?")]
        PaymentMethodHasBeenReconciled,

        /// <summary>
        /// The \n starts a note on a new line; the notes warn of a changed reconciliation report, a
        /// reversed reconciliation, or an unticked reconciliation status.
        /// </summary>
        [DefaultString("Original Payment Method '{0}' with Cheque No '{1}' has been reconciled, now you are going to delete it, do you still want to continue?\n(Note: If you continue, your previous Bank Reconciliation report will be different.)")]
        DeleteOriginalPaymentMethod,

        /// <summary>
        /// {2} carries the new value: the new payment method here, then the new amount and the new
        /// cheque number in the two prompts that follow.
        /// </summary>
        [DefaultString("Original Payment Method '{0}' with Cheque No '{1}' has been reconciled, now you are going to change it to new Payment Method '{2}', do you still want to continue?\n(Note: If you continue, the bank reconciliation will be reversed.)")]
        ChangeToNewPaymentMethod,

        [DefaultString("Payment Method '{0}' with Cheque No '{1}' has been reconciled, now you are going to change the payment amount to '{2}', do you still want to continue?\n(Note: If you continue to save, the Bank Reconciliation Status of this transaction will be unticked.)")]
        ChangePaymentAmount,

        [DefaultString("Payment Method '{0}' with original Cheque No '{1}' has been reconciled, now you are going to change the Cheque No to '{2}', do you still want to continue?\n(Note: If you continue to save, the Bank Reconciliation Status of this transaction will be unticked.)")]
        ChangeChequeNo,

        /// <summary>
        /// Same two slots as the first prompt, worded for a delete.
        /// </summary>
        [DefaultString("Payment Method '{0}' with Cheque No '{1}' has been reconciled, do you still want to delete?\n(Note: If you continue, your previous Bank Reconciliation report will be different.)")]
        DeleteBankTrans
    }
}
