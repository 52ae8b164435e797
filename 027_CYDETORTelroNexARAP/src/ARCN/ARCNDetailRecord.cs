/*
 * Wraps one credit note detail row with properties typed as the DB* types from CYDETOR.Data. Reads
 * convert the column with the matching Convert.ToDB* call. Writes convert back with
 * Convert.ToDBObject, or with a rounding call of the DecimalSetting fetched for the constructor's
 * DBSetting. ARCNRecord.GetDetailRecords and the detail event arguments build these wrappers over
 * rows that already exist, and Seq and the derived totals have no setter.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tax;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public class ARCNDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Provides the rounding for the ToAccountRate, TaxRate, Tax, Amount and TaxableAmt
        /// setters.
        /// </summary>
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal ARCNDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public int Seq
        {
            // Read-only here. ARCNRecord.GetDetailRecords returns records sorted on this column.
            get { return Convert.ToInt32(myRow["Seq"]); }
        }

        public DBString AccNo
        {
            get { return Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = Convert.ToDBObject(value); }
        }

        public DBDecimal ToAccountRate
        {
            get { return Convert.ToDBDecimal(myRow["ToAccountRate"]); }
            // Rounded with the currency-rate rule, not the currency rule that Amount uses.
            set { myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBString TaxType
        {
            get { return Convert.ToDBString(myRow["TaxType"]); }
            set { myRow["TaxType"] = Convert.ToDBObject(value); }
        }

        public TaxSupplyPurchase SupplyPurchase
        {
            get
            {
                // Any stored value other than "S", DBNull included, reads as P. The setter writes
                // only "S" or "P".
                if (myRow["SupplyPurchase"].ToString() == "S")
                    return TaxSupplyPurchase.S;
                return TaxSupplyPurchase.P;
            }
            set
            {
                if (value == TaxSupplyPurchase.S)
                    myRow["SupplyPurchase"] = "S";
                else
                    myRow["SupplyPurchase"] = "P";
            }
        }

        public DBDecimal TaxRate
        {
            get { return Convert.ToDBDecimal(myRow["TaxRate"]); }
            // Rounded with the percentage rule before it is stored.
            set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); }
        }

        public DBDecimal Tax
        {
            get { return Convert.ToDBDecimal(myRow["Tax"]); }
            // Writes the Tax column itself after currency rounding. ARCNDTLEntity.Tax is
            // different: it leaves Tax alone and adds the difference to TaxAdjustment.
            set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal LocalTax
        {
            // LocalTax, the tax-currency figure, the subtotals, the net amounts and KnockOffAmount
            // have getters only in this wrapper.
            get { return Convert.ToDBDecimal(myRow["LocalTax"]); }
        }

        public DBDecimal TaxCurrencyTax
        {
            get { return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
        }

        public DBDecimal Amount
        {
            get { return Convert.ToDBDecimal(myRow["Amount"]); }
            set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal SubTotal
        {
            get { return Convert.ToDBDecimal(myRow["SubTotal"]); }
        }

        public DBDecimal LocalSubTotal
        {
            get { return Convert.ToDBDecimal(myRow["LocalSubTotal"]); }
        }

        public DBDecimal TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TaxableAmt"]); }
            set { myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal NetAmount
        {
            get { return Convert.ToDBDecimal(myRow["NetAmount"]); }
        }

        public DBDecimal LocalNetAmount
        {
            get { return Convert.ToDBDecimal(myRow["LocalNetAmount"]); }
        }

        public DBDecimal KnockOffAmount
        {
            get { return Convert.ToDBDecimal(myRow["KnockOffAmount"]); }
        }
    }
}
