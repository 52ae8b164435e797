/*
 * Holds one withholding tax result (taxable amount, tax amount and rate), set once through the
 * constructor and read-only afterwards. The two amount getters round on every read through the
 * DecimalSetting obtained for the given database setting. The Unrounded properties return the
 * stored values unchanged, and the rate is never rounded.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.WithholdingTax
{
    public class WithholdingTaxRecord
    {
        private decimal myWithholdingTaxableAmount;
        private decimal myWithholdingTaxAmount;
        private decimal myWithholdingTaxRate;
        private DecimalSetting myDecimalSetting;

        public decimal WithholdingTaxableAmount
        {
            get
            {
                // Rounding happens at read time, so the field keeps full precision and the rounded
                // and unrounded views always come from the same stored number.
                return myDecimalSetting.RoundCurrency(myWithholdingTaxableAmount);
            }
        }

        public decimal WithholdingTaxAmount
        {
            get
            {
                return myDecimalSetting.RoundCurrency(myWithholdingTaxAmount);
            }
        }

        public decimal WithholdingTaxRate
        {
            get
            {
                // The rate is returned exactly as supplied, with no currency rounding applied.
                return myWithholdingTaxRate;
            }
        }

        public decimal UnroundedWithholdingTaxableAmount
        {
            get
            {
                // Use this raw value when summing several records, so that rounding is applied
                // once to the total rather than to each part.
                return myWithholdingTaxableAmount;
            }
        }

        public decimal UnroundedWithholdingTaxAmount
        {
            get
            {
                return myWithholdingTaxAmount;
            }
        }

        /// <summary>
        /// No validation is done here: negative or zero amounts and rates are stored as given.
        /// </summary>
        public WithholdingTaxRecord(DBSetting dbSetting, decimal withholdingTaxableAmt, decimal withholdingTax, decimal withholdingTaxRate)
        {
            Initialize(dbSetting, withholdingTaxableAmt, withholdingTax, withholdingTaxRate);
        }

        private void Initialize(DBSetting dbSetting, decimal withholdingTaxableAmt, decimal withholdingTax, decimal withholdingTaxRate)
        {
            // This must be assigned before any amount getter runs, because both getters call
            // RoundCurrency on it.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myWithholdingTaxableAmount = withholdingTaxableAmt;
            myWithholdingTaxAmount = withholdingTax;
            myWithholdingTaxRate = withholdingTaxRate;
        }
    }
}
