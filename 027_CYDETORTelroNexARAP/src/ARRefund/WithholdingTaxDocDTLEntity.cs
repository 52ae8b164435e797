/*
 * Wraps one withholding-tax detail row with typed properties that read and write straight into it,
 * following the same pattern as ARRefundDTLEntity. The payment amount and the tax are rounded with
 * RoundCurrency on a DecimalSetting fetched once in the constructor. A null tax code is stored as
 * DBNull.Value.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public class WithholdingTaxDocDTLEntity : CYDETOR.TelroNex.Data.BaseRecord
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// The table the row belongs to, shared with all its sibling rows.
        /// </summary>
        public DataTable WithholdingTaxDocDTLTable { get { return myRow.Table; } }

        internal WithholdingTaxDocDTLEntity(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myRow = row;
            myDBSetting = dbSetting;
            myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        #region Helper Methods

        /// <summary>
        /// Turns a null reference into DBNull.Value so an unset code is stored as a database null;
        /// other values pass through unchanged.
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

        public long TaxDocDtlKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["TaxDocDtlKey"]); } }

        /// <summary>
        /// Written after currency rounding, in the same way as WithholdingTax below.
        /// </summary>
        public decimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["PaymentAmt"]); } set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); } }

        public object WithholdingTaxCode
        {
            get { return myRow["WithholdingTaxCode"]; }
            set { myRow["WithholdingTaxCode"] = DBValue(value); }
        }

        /// <summary>
        /// The rate is not an amount, so it is stored as given, without currency rounding.
        /// </summary>
        public decimal WithholdingTaxRate { get { return CYDETOR.Data.Convert.ToDecimal(myRow["WithholdingTaxRate"]); } set { myRow["WithholdingTaxRate"] = value; } }

        public decimal WithholdingTax { get { return CYDETOR.Data.Convert.ToDecimal(myRow["WithholdingTax"]); } set { myRow["WithholdingTax"] = myDecimalSetting.RoundCurrency(value); } }

        #endregion
    }
}
