/*
 * Wraps one refund detail row so callers can read and write its columns as typed values. Each
 * getter converts the raw column value, and each money or rate setter rounds through the
 * database's decimal settings before storing. The row belongs to the refund entity's data set, so
 * every write goes straight into that shared table and fires the entity's column handlers. Keys
 * and derived amounts have getters only, because APRefundEntity assigns or recalculates them.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	#region APRefundDTL
    public class APRefundDTLEntity
    {
        /// <summary>
        /// The wrapped row itself, not a copy; writes here are seen at once by the parent entity's
        /// table and its change events.
        /// </summary>
        private DataRow myAPRefundDTL;
        private DBSetting myDBSetting;
        /// <summary>
        /// Per-database rounding rules, fetched once in the constructor through GetOrCreate and
        /// used by every rounding setter below.
        /// </summary>
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		#region Public Properties

		public DataRow APRefundDTLRow
		{
			get { return myAPRefundDTL; }
		}

		public long DtlKey
		{
			get { return System.Convert.ToInt64(myAPRefundDTL["DtlKey"]); }
		}

		public long DocKey
		{
			get { return System.Convert.ToInt64(myAPRefundDTL["DocKey"]); }
		}

		public int Seq
		{
			get { return System.Convert.ToInt32(myAPRefundDTL["Seq"]); }
			set
			{
                myAPRefundDTL["Seq"] = value;
            }
        }

        public string PaymentMethod
        {
            get { return myAPRefundDTL["PaymentMethod"].ToString(); }
            set { myAPRefundDTL["PaymentMethod"] = value; }
        }

        public decimal ToBankRate
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["ToBankRate"]); }
            // Rates go through RoundCurrencyRate, while amounts such as BankCharge and PaymentAmt
            // go through RoundCurrency.
            set { myAPRefundDTL["ToBankRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public int FloatDay
        {
            get { return System.Convert.ToInt32(myAPRefundDTL["FloatDay"]); }
            set { myAPRefundDTL["FloatDay"] = value; }
        }

        public decimal BankCharge
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["BankCharge"]); }
            set { myAPRefundDTL["BankCharge"] = myDecimalSetting.RoundCurrency(value); }
        }

		public long BankChargeDtlKey
        {
            get { return System.Convert.ToInt64(myAPRefundDTL["BankChargeDtlKey"]); }
		}

		 public string BankChargeTaxType
        {
            get { return myAPRefundDTL["BankChargeTaxType"].ToString(); }
            set { myAPRefundDTL["BankChargeTaxType"] = value; }
        }

        public decimal BankChargeTaxRate
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["BankChargeTaxRate"]); }
            // Stored as given, without rounding; when this column changes, the parent entity's
            // detail handler may replace it (null with no tax type, 0 for a zero-rated type) and
            // then recomputes BankChargeTax.
            set { myAPRefundDTL["BankChargeTaxRate"] = value; }
        }

        public decimal BankChargeTax
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["BankChargeTax"]); }
            set { myAPRefundDTL["BankChargeTax"] = myDecimalSetting.RoundCurrency(value); }
        }

        public decimal PaymentAmt
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["PaymentAmt"]); }
            set
            {
                myAPRefundDTL["PaymentAmt"] = myDecimalSetting.RoundCurrency(value);
            }
        }

        /// <summary>
        /// WithholdingTax, CreditorPaymentAmt and LocalPaymentAmt have no setter here: the parent
        /// recomputes them from the withholding tax rows and the master exchange rates.
        /// </summary>
        public decimal WithholdingTax
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["WithholdingTax"]); }
        }

        public decimal CreditorPaymentAmt
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["CreditorPaymentAmt"]); }
        }

        public decimal LocalPaymentAmt
        {
            get { return System.Convert.ToDecimal(myAPRefundDTL["LocalPaymentAmt"]); }
        }
        public bool IsRCHQ
        {
            // Stored as text through BooleanToText/TextToBoolean; lines where this is true are
            // left out of the master totals and never receive rounding remainders.
            get { return CYDETOR.Data.Convert.TextToBoolean(myAPRefundDTL["IsRCHQ"]); }
            set
            {
                myAPRefundDTL["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        #endregion

        #region Internal Entity General

        /// <summary>
        /// Only the parent entity creates wrappers; GetDetail and NewDetail return a new wrapper
        /// over the same row on each call.
        /// </summary>
        internal APRefundDTLEntity(DBSetting dbSetting, DataRow dtlRow)
		{
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			myAPRefundDTL = dtlRow;
		}
		#endregion
    }
	#endregion

}
