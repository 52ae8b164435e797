/*
 * Defines the exceptions raised during account maintenance, one for a special account type that is
 * not valid for a payment method and one each for opening, closing and balance stock accounts that
 * have transactions. Each public constructor builds its message from a localized string id, and
 * the three stock exceptions also pass the account number in. Each type has a protected
 * serialization constructor.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    /// <summary>
    /// Derives from AppException, unlike the three stock exceptions below, which share
    /// StandardApplicationException as their base.
    /// </summary>
    [Serializable]
    public class InvalidPaymentMethodSpecialAccTypeException : CYDETOR.Application.AppException
    {
        /// <summary>
        /// The message is looked up when the exception is created, not when it is shown.
        /// </summary>
        public InvalidPaymentMethodSpecialAccTypeException()
            : base(CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ShowMessage_SpecialAccountType))
        {
        }

        /// <summary>
        /// Serializable together with this constructor lets the exception be serialized and rebuilt
        /// with its state.
        /// </summary>
        protected InvalidPaymentMethodSpecialAccTypeException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    [Serializable]
    public class OpenStockHasTransactionException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The account number is passed with the string id so the message can name the account.
        /// </summary>
        public OpenStockHasTransactionException(string accNo)
            : base(CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ShowMessage_OpenStockAccountTransactions, accNo))
        {
        }

        protected OpenStockHasTransactionException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    [Serializable]
    public class CloseStockHasTransactionException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Same pattern as the opening stock exception, using the closing stock message.
        /// </summary>
        public CloseStockHasTransactionException(string accNo)
            : base(CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ShowMessage_CloseStockAccountTransactions, accNo))
        {
        }

        protected CloseStockHasTransactionException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    [Serializable]
    public class BalanceStockHasTransactionException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Same pattern again, using the balance stock message.
        /// </summary>
        public BalanceStockHasTransactionException(string accNo)
            : base(CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ShowMessage_BalanceStockAccountTransactions, accNo))
        {
        }

        protected BalanceStockHasTransactionException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
