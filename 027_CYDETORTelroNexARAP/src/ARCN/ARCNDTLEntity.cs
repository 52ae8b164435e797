/*
 * Wraps one row of a credit note detail table so callers read and write its columns through typed
 * properties instead of raw DataRow indexing. Amount, rate and percentage setters round the value
 * with a DecimalSetting fetched for the DBSetting given to the constructor, and text and object
 * setters turn a null into DBNull. Seq is the only setter that changes other rows: it renumbers
 * every non-deleted row of the same table. The local and tax-currency figures, subtotals, net
 * amounts and knock-off amount have getters only.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using CYDETOR.Misc;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public class ARCNDTLEntity : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Supplies the rounding for the numeric setters. It is fetched once in the constructor
        /// from the DBSetting passed in.
        /// </summary>
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// The whole table this row belongs to, which is the same table the Seq setter renumbers.
        /// </summary>
        public DataTable ARCNDTLTable
        {
            get { return myRow.Table; }
        }

        internal ARCNDTLEntity(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myRow = row;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Turns a null from a caller into DBNull.Value so the row stores a database null. Any
        /// other value, an empty string included, is stored as given.
        /// </summary>
        private object DBValue(object o)
        {
            if (o == null)
                return DBNull.Value;
            return o;
        }

        public long DtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]); }
        }

        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
            set
            {
                // Seq is 1-based and must fall within the count of rows not deleted; with three
                // such rows only 1, 2 or 3 is accepted.
                if (value < 1 || value > new DataView(myRow.Table).Count)
                    throw new ArgumentOutOfRangeException("Seq");

                // Rows are taken in Seq order, this row is pulled out and reinserted at position
                // value - 1, and the list is then numbered from 1. With rows A, B and C at 1, 2
                // and 3, setting C to 1 gives the list C, A, B, which is numbered 1, 2, 3.
                DataView dv = new DataView(myRow.Table);
                dv.Sort = "Seq";
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                foreach (DataRowView rv in dv)
                {
                    // The comparison is by reference, so only this entity's own row is left out of
                    // the list.
                    if ((object)rv.Row != (object)myRow)
                        list.Add(rv.Row);
                }
                list.Insert(value - 1, myRow);
                for (int i = 0; i < list.Count; i++)
                {
                    DataRow dr = (DataRow)list[i];
                    // Only rows whose number differs are assigned. Setting C back to 3 in the
                    // example above would write to no row.
                    if (CYDETOR.Data.Convert.ToInt32(dr["Seq"]) != i + 1)
                        dr["Seq"] = i + 1;
                }
            }
        }

        public string AccNo
        {
            // A DBNull column reads back as an empty string, because DBNull.ToString() returns
            // one.
            get { return myRow["AccNo"].ToString(); }
            set { myRow["AccNo"] = DBValue(value); }
        }

        public decimal ToAccountRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToAccountRate"]); }
            // Uses RoundCurrencyRate, not the RoundCurrency rule that the amount setters use.
            set { myRow["ToAccountRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = DBValue(value); }
        }

        public string TaxExportCountry
        {
            get { return myRow["TaxExportCountry"].ToString(); }
            set { myRow["TaxExportCountry"] = DBValue(value); }
        }

        public string TaxPermitNo
        {
            get { return myRow["TaxPermitNo"].ToString(); }
            set { myRow["TaxPermitNo"] = DBValue(value); }
        }

        public object ProjNo
        {
            // The raw column value is returned, so a reader may get DBNull here.
            get { return myRow["ProjNo"]; }
            set { myRow["ProjNo"] = DBValue(value); }
        }

        public object DeptNo
        {
            get { return myRow["DeptNo"]; }
            set { myRow["DeptNo"] = DBValue(value); }
        }

        public object TaxType
        {
            get { return myRow["TaxType"]; }
            set { myRow["TaxType"] = DBValue(value); }
        }

        public TaxSupplyPurchase SupplyPurchase
        {
            get
            {
                // Any stored value other than "S", DBNull and the empty string included, reads as
                // P. The setter writes only "S" or "P".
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

        public decimal TaxRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxRate"]); }
            // Rounded with the percentage rule of DecimalSetting before it is stored.
            set { myRow["TaxRate"] = myDecimalSetting.RoundPercent(value); }
        }

        public decimal Tax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Tax"]); }
            // The stored Tax column is left as it is; the gap between the rounded wanted value and
            // the current Tax is added to TaxAdjustment. With Tax at 10.00 and 10.05 assigned,
            // TaxAdjustment grows by 0.05.
            set { myRow["TaxAdjustment"] = TaxAdjustment + myDecimalSetting.RoundCurrency(value) - Tax; }
        }

        /// <summary>
        /// Read-only here: this entity offers no way to write LocalTax, the tax-currency figures,
        /// the subtotals, the net amounts or KnockOffAmount.
        /// </summary>
        public decimal LocalTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTax"]); }
        }

        public decimal TaxCurrencyTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyTax"]); }
        }

        public decimal Amount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Amount"]); }
            // Amount and TaxableAmt are both rounded with the currency rule before they are
            // stored.
            set { myRow["Amount"] = myDecimalSetting.RoundCurrency(value); }
        }

        public decimal SubTotal
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["SubTotal"]); }
        }

        public decimal LocalSubTotal
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalSubTotal"]); }
        }

        public decimal TaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxableAmt"]); }
            set { myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(value); }
        }

        public decimal LocalTaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxableAmt"]); }
        }

        public decimal TaxCurrencyTaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyTaxableAmt"]); }
        }

        public decimal NetAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["NetAmount"]); }
        }

        public decimal LocalNetAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalNetAmount"]); }
        }

        public decimal KnockOffAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["KnockOffAmount"]); }
        }

        /// <summary>
        /// Also grows whenever Tax is assigned. A direct assignment replaces the whole adjustment
        /// after currency rounding.
        /// </summary>
        public decimal TaxAdjustment
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxAdjustment"]); }
            set { myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency(value); }
        }

        public decimal LocalTaxAdjustment
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxAdjustment"]); }
            set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundCurrency(value); }
        }

        /// <summary>
        /// SourceDtlKey and SourceDtlType pass raw column values through, and their setters store a
        /// null as DBNull.
        /// </summary>
        public object SourceDtlKey
        {
            get { return myRow["SourceDtlKey"]; }
            set { myRow["SourceDtlKey"] = DBValue(value); }
        }

        public object SourceDtlType
        {
            get { return myRow["SourceDtlType"]; }
            set { myRow["SourceDtlType"] = DBValue(value); }
        }
    }
}
