/*
 * Two wrappers over a DataRow expose its columns through the CYDETOR.Data nullable types, so a
 * column can hold no value, which the date setter checks with HasValue. Writes go through
 * Convert.ToDBObject, and amounts and rates are rounded by a DecimalSetting before they are
 * stored. ARRefundDetailRecord calls DecimalSetting.GetOrCreate on every such write, while
 * WithholdingTaxDocDTLRecord fetches the setting once in its constructor. Seq and the debtor and
 * local payment amounts are read-only on the detail record.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public class ARRefundDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        internal ARRefundDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Read-only in this wrapper, so no renumbering of sibling lines happens here.
        /// </summary>
        public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); } }

        public CYDETOR.Data.DBString PaymentMethod { get { return CYDETOR.Data.Convert.ToDBString(myRow["PaymentMethod"]); } set { myRow["PaymentMethod"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBString PaymentBy { get { return CYDETOR.Data.Convert.ToDBString(myRow["PaymentBy"]); } set { myRow["PaymentBy"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        /// <summary>
        /// The exchange rate uses the rate rounding, while BankCharge, PaymentAmt and the
        /// bank-charge tax fields use currency rounding.
        /// </summary>
        public CYDETOR.Data.DBDecimal ToBankRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToBankRate"]); } set { myRow["ToBankRate"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); } }

        public CYDETOR.Data.DBString ChequeNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["ChequeNo"]); } set { myRow["ChequeNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBInt32 FloatDay { get { return CYDETOR.Data.Convert.ToDBInt32(myRow["FloatDay"]); } set { myRow["FloatDay"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBDecimal BankCharge { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["BankCharge"]); } set { myRow["BankCharge"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); } }

        public CYDETOR.Data.DBString BankChargeTaxType { get { return CYDETOR.Data.Convert.ToDBString(myRow["BankChargeTaxType"]); } set { myRow["BankChargeTaxType"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBDecimal BankChargeTaxRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["BankChargeTaxRate"]); } set { myRow["BankChargeTaxRate"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); } }

        public CYDETOR.Data.DBDecimal BankChargeTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["BankChargeTax"]); } set { myRow["BankChargeTax"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); } }

        public CYDETOR.Data.DBString BankChargeTaxRefNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["BankChargeTaxRefNo"]); } set { myRow["BankChargeTaxRefNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["PaymentAmt"]); } set { myRow["PaymentAmt"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); } }

        public CYDETOR.Data.DBDecimal DebtorPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["DebtorPaymentAmt"]); } }

        public CYDETOR.Data.DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); } }

        /// <summary>
        /// Stored as text through BooleanToText and read back with TextToBoolean.
        /// </summary>
        public bool IsRCHQ { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsRCHQ"]); } set { myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value); } }

        public CYDETOR.Data.DBDateTime RCHQDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["RCHQDate"]); }
            set
            {
                // An empty value writes DBNull.Value. A date keeps only its day, so a value at
                // 09:15 is stored as midnight.
                if (value.HasValue)
                    myRow["RCHQDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["RCHQDate"] = DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Follows the same pattern for a withholding-tax line: the payment amount and tax are rounded
    /// to currency, and the code is stored as given.
    /// </summary>
    public class WithholdingTaxDocDTLRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Fetched once in the constructor and reused by both rounding setters.
        /// </summary>
        CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        internal WithholdingTaxDocDTLRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public CYDETOR.Data.DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["PaymentAmt"]); } set { myRow["PaymentAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }

        public CYDETOR.Data.DBString WithholdingTaxCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["WithholdingTaxCode"]); } set { myRow["WithholdingTaxCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        /// <summary>
        /// The rate is converted but not rounded, unlike the amount columns beside it.
        /// </summary>
        public CYDETOR.Data.DBDecimal WithholdingTaxRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["WithholdingTaxRate"]); } set { myRow["WithholdingTaxRate"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBDecimal WithholdingTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["WithholdingTax"]); } set { myRow["WithholdingTax"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
    }
}
