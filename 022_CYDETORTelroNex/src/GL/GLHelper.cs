/*
 * Creates and backs a helper for payment method lookups and account balance checks. Create returns
 * GLHelperSQL for SQL servers and throws ArgumentException for any other server type. The base
 * virtual members return fixed answers.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL
{
    public class GLHelper
    {
		protected const string LoadPaymentMethodDataSQL =
@"SELECT A.PaymentBy, A.JournalType, A.AcceptChequeNo, A.BankAccount, A.BankChargeAccount, A.BankChargePercent, A.NextChequeNo, 
A.MergeBankChargeTrans, B.CurrencyCode, B.Description AS BankDescription
FROM PaymentMethod A, GLMast B
WHERE A.PaymentMethod=@PaymentMethod AND A.BankAccount=B.AccNo";


        protected DBSetting myDBSetting;

        internal GLHelper()
        {
        }

        public static GLHelper Create(DBSetting dbSetting)
        {
            GLHelper glHelper;

            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    glHelper = new GLHelperSQL();
                    break;
                default:
                    throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            glHelper.myDBSetting = dbSetting;
            return glHelper;
        }

		public virtual DataRow GetPaymentMethodRow(string paymentMethod)
		{
			return null;
		}

		/// <summary>
		/// Wraps the row from GetPaymentMethodRow in a PaymentMethodEntity; an unknown method, or
		/// the base GetPaymentMethodRow, gives null.
		/// </summary>
		public virtual PaymentMethodEntity GetPaymentMethodEntity(string paymentMethod)
		{
			DataRow row = this.GetPaymentMethodRow(paymentMethod);
			if (row == null)
				return null;
			return new PaymentMethodEntity(row);
		}

		/// <summary>
		/// The base reports that the account has transactions and opening transactions; real
		/// answers come from an override.
		/// </summary>
		public virtual bool IsAccountHasTransactions(string accNo)
		{
			return true;
		}

		public virtual bool IsAccountHasOpeningTransactions(string accNo)
		{
			return true;
		}


        /// <summary>
        /// The base also reports values in both balances, and RemoveOBalanceAndPBalance does
        /// nothing.
        /// </summary>
        public virtual bool HasValueInOBalance(string accNo)
        {
            return true;
        }

        public virtual bool HasValueInPBalance(string accNo)
        {
            return true;
        }

		public virtual void RemoveOBalanceAndPBalance(string accNo)
		{
		}
    }
}
