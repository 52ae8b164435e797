/*
 * Presents one package master line DataRow as typed properties, in the same way as the detail
 * record. Getters convert the named column through CYDETOR.Data.Convert. Setters convert back and
 * write directly into the row, rounding decimals through the DecimalSetting fetched for the given
 * DBSetting. Besides keys and sequence, it exposes the package document key, a main-item flag,
 * numbering, discount and the fields DtlType, CalcByPercent and AddToSubTotal. ItemCode, UOM,
 * Rate, the smallest-unit values, the tax amounts and the subtotals are read-only here.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    public class InvoicingPackageMasterRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Rounding rules for the quantity, currency and percent setters; assigned once in the
        /// constructor.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        public InvoicingPackageMasterRecord(CYDETOR.Data.DBSetting dbSetting, System.Data.DataRow row)
            : base(row)
        {
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Returns the wrapped row itself; writing through it bypasses the rounding done by the
        /// setters.
        /// </summary>
        public System.Data.DataRow DataRow { get { return myRow; } }

        public long DtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]); }
        }

        public long DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        /// <summary>
        /// Read-only key held alongside DocKey and DtlKey; this class never writes it.
        /// </summary>
        public long PackageDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["PackageDocKey"]); }
        }

        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
        }

        /// <summary>
        /// Stored as a text flag through BooleanToText, like PrintOut and AddToSubTotal; the getter
        /// maps it back with TextToBoolean.
        /// </summary>
        public bool MainItem
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["MainItem"]); }
            set { myRow["MainItem"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public DBString Numbering
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Numbering"]); }
            set { myRow["Numbering"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Unlike in the detail record, ItemCode has no setter here, so the item of a master line
        /// cannot be changed through this class.
        /// </summary>
        public DBString ItemCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]); }
        }

        public DBString Location
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString Description
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString FurtherDescription
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString UserUOM
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["UserUOM"]); }
            set { myRow["UserUOM"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString UOM
        {
            // UOM is read-only, while UserUOM above can be set; they are separate columns.
            get { return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]); }
        }

        public DBDecimal Qty
        {
            // Reads and writes the Qty column directly, whereas the detail record maps its Qty to
            // SubQty; values are rounded to quantity precision.
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]); }
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal Rate
        {
            // Rate, SmallestQty and SmallestUnitPrice have no setters and can only be read here.
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Rate"]); }
        }

        public DBDecimal SmallestQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SmallestQty"]); }
        }

        public DBDecimal SmallestUnitPrice
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SmallestUnitPrice"]); }
        }

        /// <summary>
        /// Discount is kept as a string, while DiscountAmt below holds an amount rounded to
        /// currency precision.
        /// </summary>
        public DBString Discount
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Discount"]); }
            set { myRow["Discount"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBDecimal DiscountAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["DiscountAmt"]); }
            set { myRow["DiscountAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBString TaxType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); }
            set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBDecimal TaxRate
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxRate"]); }
            // Rounded with the currency rule, whereas CalcByPercent further down uses the percent
            // rule.
            set { myRow["TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal TaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); }
            set { myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal LocalTaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableAmt"]); }
        }

        public DBDecimal TaxCurrencyTaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]); }
        }

        public DBDecimal TaxAdjustment
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxAdjustment"]); }
            set { myRow["TaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// Tax, LocalTax, TaxCurrencyTax and the three subtotal properties below have no setter and
        /// can only be read.
        /// </summary>
        public DBDecimal Tax
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Tax"]); }
        }

        public DBDecimal LocalTax
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTax"]); }
        }

        public DBDecimal TaxCurrencyTax
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
        }

        public DBDecimal SubTotal
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); }
        }

        public DBDecimal SubTotalExTax
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotalExTax"]); }
        }

        public DBDecimal LocalSubTotal
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalSubTotal"]); }
        }

        public bool PrintOut
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]); }
            set { myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText((bool)value); }
        }

        public DBString DtlType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DtlType"]); }
            set { myRow["DtlType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Rounded with the percent rule; this is the only setter in any of these record classes
        /// that uses it.
        /// </summary>
        public DBDecimal CalcByPercent
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CalcByPercent"]); }
            set { myRow["CalcByPercent"] = myDecimalSetting.RoundToPercentDBObject(value); }
        }

        public bool AddToSubTotal
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["AddToSubTotal"]); }
            // Stored through BooleanToText, so true and false become the text form that
            // TextToBoolean reads back.
            set { myRow["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText((bool)value); }
        }

        public DBDecimal FOCQty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["FOCQty"]); }
            // Rounded with the same quantity rule as Qty before being stored.
            set { myRow["FOCQty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }
    }
}
