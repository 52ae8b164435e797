/*
 * Defines the cash book's error exceptions. Each is an AppException whose message is looked up
 * through Localizer.GetString by a CashBookStringId, so the text follows the current localization.
 * The parameterless ones cover amount mismatches, returned-cheque limits and a tax-transaction
 * update failure. The Do... ones take an action string that is passed to GetString along with the
 * message id.
 */
using System;
using System.Text;

namespace CYDETOR.TelroNex.GL.CashBook.Exceptions
{
    /// <summary>
    /// Each class is marked Serializable and passes its localized message straight to the
    /// AppException base constructor.
    /// </summary>
    [Serializable]
    public class MissingAccountCodeForNonZeroAmountException : CYDETOR.Application.AppException
    {
        public MissingAccountCodeForNonZeroAmountException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_DetailRecordWithNonZeroAmount))
        {
        }
    }

    /// <summary>
    /// This class and the total and returned-cheque exceptions that follow take no arguments; their
    /// whole content is the localized message.
    /// </summary>
    [Serializable]
    public class PaymentNotEqualTotalException : CYDETOR.Application.AppException
    {
        public PaymentNotEqualTotalException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_TotalPaymentNotEqualTotalAmount))
        {
        }
    }

    [Serializable]
    public class TotalRCHQNotEqualTotalRCHQAmountException : CYDETOR.Application.AppException
    {
        public TotalRCHQNotEqualTotalRCHQAmountException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_TotalReturnedChequeNotEqualTotalRCHQAmount))
        {
        }
    }

    [Serializable]
    public class RCHQAmountGreaterThanAmountException : CYDETOR.Application.AppException
    {
        public RCHQAmountGreaterThanAmountException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_ReturnedChequeCannotMoreThanDetailRecordAmount))
        {
        }
    }

    [Serializable]
    public class RCHQAmountGreaterThanAmountWithTaxException : CYDETOR.Application.AppException
    {
        public RCHQAmountGreaterThanAmountWithTaxException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_ReturnedChequeCannotMoreThanDetailRecordAmountWithTax))
        {
        }
    }

    [Serializable]
    public class RCHQAmountNotEqualAmountWithTaxException : CYDETOR.Application.AppException
    {
        public RCHQAmountNotEqualAmountWithTaxException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_ReturnedChequeNotEqualDetailRecordAmountWithTax))
        {
        }
    }

    /// <summary>
    /// The action string goes to Localizer.GetString together with the id, so the resulting message
    /// can include it.
    /// </summary>
    [Serializable]
    public class DoInARPaymentException : CYDETOR.Application.AppException
    {
        public DoInARPaymentException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashReceiptWasPosted_GoARPayment, action))
        {
        }
    }

    [Serializable]
    public class DoInAPPaymentException : CYDETOR.Application.AppException
    {
        public DoInAPPaymentException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashPaymentWasPosted_GoAPPayment, action))
        {
        }
    }

    [Serializable]
    public class DoInARDepositException : CYDETOR.Application.AppException
    {
        public DoInARDepositException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashReceiptWasPosted_GoARDeposit, action))
        {
        }
    }

    [Serializable]
    public class DoInAPDepositException : CYDETOR.Application.AppException
    {
        public DoInAPDepositException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashPaymentWasPosted_GoAPDeposit, action))
        {
        }
    }

    /// <summary>
    /// The deposit refund variants reuse message ids of the opposite direction. This one uses the
    /// cash-payment AR deposit message, and DoInAPDepositRefundException uses the cash-receipt AP
    /// deposit message.
    /// </summary>
    [Serializable]
    public class DoInARDepositRefundException : CYDETOR.Application.AppException
    {
        public DoInARDepositRefundException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashPaymentWasPosted_GoARDeposit, action))
        {
        }
    }

    [Serializable]
    public class DoInAPDepositRefundException : CYDETOR.Application.AppException
    {
        public DoInAPDepositRefundException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashReceiptWasPosted_GoAPDeposit, action))
        {
        }
    }

    /// <summary>
    /// Uses the cash-payment AR refund id, while DoInAPRefundException uses the cash-receipt AP
    /// refund id.
    /// </summary>
    [Serializable]
    public class DoInARRefundException : CYDETOR.Application.AppException
    {
        public DoInARRefundException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashPaymentWasPosted_GoARRefund, action))
        {
        }
    }

    [Serializable]
    public class DoInAPRefundException : CYDETOR.Application.AppException
    {
        public DoInAPRefundException(string action)
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_CashReceiptWasPosted_GoAPRefund, action))
        {
        }
    }

    /// <summary>
    /// Parameterless, like the validation exceptions above; its message comes from
    /// ErrorMessage_UnableToUpdateTaxTrans.
    /// </summary>
    [Serializable]
    public class UnableToUpdateTaxTransException : CYDETOR.Application.AppException
    {
        public UnableToUpdateTaxTransException()
            : base(CYDETOR.Localization.Localizer.GetString(CashBookStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }
    }
}
