/*
 * Defines serializable exceptions for account maintenance, each building its message from a
 * localized string when constructed. One takes no arguments and derives from AppException. The
 * other three take an account number, pass it with a string id to the localizer, and derive from
 * StandardApplicationException. Each type has a protected SerializationInfo constructor so
 * instances can be rebuilt after serialization.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    #region InvalidPaymentMethodSpecialAccTypeException

    [Serializable]
    public class InvalidPaymentMethodSpecialAccTypeException : CYDETOR.Application.AppException
    {
        /// <summary>
        /// With no arguments, the message is always the localized text for the special account type
        /// string id.
        /// </summary>
        public InvalidPaymentMethodSpecialAccTypeException() : base(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_SpecialAccountType))
        {
        }

        /// <summary>
        /// Deserialization calls this signature to restore the exception, and it only defers to the
        /// base.
        /// </summary>
        protected InvalidPaymentMethodSpecialAccTypeException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
        {
        }
    }

    #endregion
    
    #region OpenStockHasTransactionException

    [Serializable]
    public class OpenStockHasTransactionException : StandardApplicationException
    {
        /// <summary>
        /// The account number is passed to GetString along with the string id.
        /// </summary>
        public OpenStockHasTransactionException(string accNo) : base(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_OpenStockAccountTransactions,
            accNo))
        {
        }

        protected OpenStockHasTransactionException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
        {
        }
    }

    #endregion

    #region CloseStockHasTransactionException

    [Serializable]
    public class CloseStockHasTransactionException : StandardApplicationException
    {
        public CloseStockHasTransactionException(string accNo) : base(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_CloseStockAccountTransactions,
            accNo))
        {
        }

        protected CloseStockHasTransactionException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
        {
        }
    }

    #endregion

    #region BalanceStockHasTransactionException

    [Serializable]
    public class BalanceStockHasTransactionException : StandardApplicationException
    {
        /// <summary>
        /// Follows the same pattern as the opening and closing stock exceptions; only the string id
        /// differs.
        /// </summary>
        public BalanceStockHasTransactionException(string accNo) : base(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_BalanceStockAccountTransactions,
            accNo))
        {
        }

        protected BalanceStockHasTransactionException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt)
        {
        }
    }

    #endregion
}
