/*
 * Wraps one detail row of a refund's payment lines and exposes typed properties that read from and
 * write straight into that row, so changes show in the table at once. Setters adjust values before
 * storing them. Amounts go through RoundCurrency and the bank rate through RoundCurrencyRate, both
 * on a DecimalSetting fetched once in the constructor. Null references become DBNull.Value, the
 * IsRCHQ flag is stored as text, and its date keeps only the day. The Seq setter renumbers every
 * visible line of the same table so that sequences stay contiguous from 1. The withholding tax,
 * debtor and local payment amounts can only be read here.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public class ARRefundDTLEntity : CYDETOR.TelroNex.Data.BaseRecord
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Fetched once for the database setting, so every amount and rate setter in this instance
        /// rounds with the same settings.
        /// </summary>
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// This is the table the wrapped row belongs to, shared with every sibling row; the Seq
        /// setter reorders rows across all of it.
        /// </summary>
        public DataTable ARRefundDTLTable { get { return myRow.Table; } }

        internal ARRefundDTLEntity(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myRow = row;
            myDBSetting = dbSetting;
            myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        #region Helper Methods

        /// <summary>
        /// Turns a null reference into DBNull.Value so that an unset field is stored as a database
        /// null; any other value is returned unchanged.
        /// </summary>
        private object DBValue(object o)
        {
            if (o != null)
                return o;
            else
                return DBNull.Value;
        }

        #endregion

        #region Properties

        public long DtlKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]); } }

        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
            set
            {
                // The range counts only the rows not deleted, so the upper bound is the visible
                // line count.
                if (value < 1 || value > new DataView(myRow.Table).Count)
                    throw new ArgumentOutOfRangeException("Seq");

                // The sorted view lists the other visible rows in their current order, and myRow
                // is then placed at its new position. For example, with lines A, B, C at Seq 1, 2,
                // 3, setting C.Seq to 1 builds [A, B], then [C, A, B], which is renumbered C=1,
                // A=2, B=3.
                DataView dv = new DataView(myRow.Table);
                dv.Sort = "Seq";
                System.Collections.ArrayList dataRows = new System.Collections.ArrayList();
                DataRow row;
                foreach (DataRowView view in dv)
                    if (view.Row != myRow)
                        dataRows.Add(view.Row);

                dataRows.Insert(value - 1, myRow);

                for (int i = 0; i < dataRows.Count; i++)
                {
                    row = (DataRow)dataRows[i];

                    // Only rows whose number actually changes are written, so lines that keep
                    // their position are left untouched.
                    if (CYDETOR.Data.Convert.ToInt32(row["Seq"]) != i + 1)
                        row["Seq"] = i + 1;
                }
            }
        }

        public string PaymentMethod
        {
            get { return myRow["PaymentMethod"].ToString(); }
            set
            {
                // Unlike the other text setters, a null or empty method is rejected rather than
                // stored as a database null.
                if (value == null || value.Length == 0) throw new ArgumentException("PaymentMethod is empty.");
                myRow["PaymentMethod"] = value;
            }
        }

        public string PaymentBy
        {
            get { return myRow["PaymentBy"].ToString(); }
            set { myRow["PaymentBy"] = DBValue(value); }
        }

        public decimal ToBankRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToBankRate"]); }
            set { myRow["ToBankRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public string ChequeNo
        {
            get { return myRow["ChequeNo"].ToString(); }
            set { myRow["ChequeNo"] = DBValue(value); }
        }

        public int FloatDay { get { return CYDETOR.Data.Convert.ToInt32(myRow["FloatDay"]); } set { myRow["FloatDay"] = value; } }

        public decimal BankCharge { get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankCharge"]); } set { myRow["BankCharge"] = myDecimalSetting.RoundCurrency(value); } }

        public decimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["PaymentAmt"]); } set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); } }
        /// <summary>
        /// These derived amounts have no setter in this class.
        /// </summary>
        public decimal WithholdingTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["WithholdingTax"]); }
        }
        public decimal DebtorPaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["DebtorPaymentAmt"]); }
        }

        public decimal LocalPaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalPaymentAmt"]); }
        }

        public bool IsRCHQ { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsRCHQ"]); } set { myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value); } }

        public object RCHQDate
        {
            get { return myRow["RCHQDate"]; }
            set
            {
                object value2 = DBValue(value);
                // The time part is dropped, so 14:30 on a day is stored as midnight of that day;
                // values that are not dates, such as DBNull, pass through unchanged.
                if (value2 is DateTime) value2 = ((DateTime)value2).Date;
                myRow["RCHQDate"] = value2;
            }
        }

        public object BankChargeProjNo
        {
            get { return myRow["BankChargeProjNo"]; }
            set { myRow["BankChargeProjNo"] = DBValue(value); }
        }

        public object BankChargeDeptNo
        {
            get { return myRow["BankChargeDeptNo"]; }
            set { myRow["BankChargeDeptNo"] = DBValue(value); }
        }

        public object BankChargeTaxType
        {
            get { return myRow["BankChargeTaxType"]; }
            set { myRow["BankChargeTaxType"] = DBValue(value); }
        }

        public decimal BankChargeTaxRate { get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankChargeTaxRate"]); } set { myRow["BankChargeTaxRate"] = myDecimalSetting.RoundCurrency(value); } }

        public decimal BankChargeTax { get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankChargeTax"]); } set { myRow["BankChargeTax"] = myDecimalSetting.RoundCurrency(value); } }

        public object BankChargeTaxRefNo
        {
            get { return myRow["BankChargeTaxRefNo"]; }
            set { myRow["BankChargeTaxRefNo"] = DBValue(value); }
        }

        #endregion

    }
}
