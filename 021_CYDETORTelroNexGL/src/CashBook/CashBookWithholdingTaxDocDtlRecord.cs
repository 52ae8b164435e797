/*
 * Exposes one DataRow of withholding-tax detail data as typed properties. Each getter converts its
 * column through CYDETOR.Data.Convert, which the alias puts in place of System.Convert, and each
 * setter writes back into the same row. The setters for amounts round through the decimal setting
 * of the database. The key property is read-only.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public class CashBookWithholdingTaxDocDtlRecord : BaseRecord
    {
        /// <summary>
        /// Fetched once from the DBSetting in the constructor, then used by the amount setters
        /// PaymentAmt and WithholdingTax.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        internal CashBookWithholdingTaxDocDtlRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        #region TaxDocDtlKey
        public long TaxDocDtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["TaxDocDtlKey"]);
            }
        }
        #endregion

        #region PaymentAmt
        public DBDecimal PaymentAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["PaymentAmt"]);
            }
            set
            {
                // Rounding happens only on write; a value already in the row with more decimal
                // places comes back unrounded from the getter.
                myRow["PaymentAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        #endregion


        #region WithholdingTaxCode
        public DBString WithholdingTaxCode
        {
            get
            {
                return Convert.ToDBString(myRow["WithholdingTaxCode"]);
            }
            set
            {
                myRow["WithholdingTaxCode"] = Convert.ToDBObject(value);
            }
        }
        #endregion

        #region WithholdingTaxRate
        public DBDecimal WithholdingTaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["WithholdingTaxRate"]);
            }
            set
            {
                // The rate is not an amount, so it is stored as typed, without currency rounding.
                myRow["WithholdingTaxRate"] = Convert.ToDBObject(value);
            }
        }
        #endregion

        #region WithholdingTax
        public DBDecimal WithholdingTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["WithholdingTax"]);
            }
            set
            {
                // Rounded with the same currency rule as PaymentAmt, unlike WithholdingTaxRate.
                myRow["WithholdingTax"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        #endregion
    }
}
