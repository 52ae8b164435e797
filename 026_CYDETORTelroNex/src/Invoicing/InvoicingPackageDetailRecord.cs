/*
 * Presents one package detail DataRow as typed properties. Each getter reads a named column and
 * converts it through CYDETOR.Data.Convert to DBString, DBDecimal, long, int or bool. Each setter
 * converts the value back and writes it straight into the same row, rounding decimals first
 * through the DecimalSetting fetched for the DBSetting given at construction. Keys, sequence and
 * the tax and local or tax-currency amounts can only be read here. The ItemCode setter refuses
 * changes on transferred rows, and UnitPrice is virtual so subclasses can choose their own price
 * rounding.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public class InvoicingPackageDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        public InvoicingPackageDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            // Must be set before any setter runs, because Qty, TaxRate, TaxableAmt, both tax
            // adjustments and UnitPrice all round through it; subclasses use it as well.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Returns the wrapped row itself, so writes made through it skip the rounding and the
        /// transfer check done by the setters below.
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

        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
        }

        public DBString ItemCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]); }
            set
            {
                // 防止User尝试创建新物品在转单Row里面
                if (myRow.Table.Columns.Contains("FromDocType")
                    && myRow.Table.Columns.Contains("FullTransferOption"))
                {
                    // A row counts as transferred when FromDocType holds text or
                    // FullTransferOption is not DBNull; a DBNull FromDocType turns into an empty
                    // string here and passes. If the table lacks either column, the whole check is
                    // skipped and any code can be written.
                    if (myRow["FromDocType"].ToString().Length > 0
                        || myRow["FullTransferOption"] != System.DBNull.Value)
                    {
                        // Thrown before the assignment below, so the row keeps its old item code.
                        throw new ItemCodeOfTransferRowNotAllowToChangeException();
                    }
                }
                myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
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
                // A value is stored as the output of Misc.Rtf.ToArialRichText, so the getter
                // returns that converted text, not necessarily the string passed in; a null value
                // skips the conversion and goes through ToDBObject.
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
            get { return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]); }
            set { myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBDecimal Qty
        {
            // Despite the property name, this reads and writes the SubQty column, not Qty; values
            // are rounded to quantity precision before storing.
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubQty"]); }
            set { myRow["SubQty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBString TaxType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); }
            set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBDecimal TaxRate
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxRate"]); }
            set { myRow["TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Tax
        {
            // Tax and the local and tax-currency amounts below have no setter in this class, so
            // callers can only read what is already in the row.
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

        public DBDecimal DiscountAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["DiscountAmt"]); }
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

        public DBDecimal LocalTaxAdjustment
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxAdjustment"]); }
            set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public bool PrintOut
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]); }
            // The column is read and written in the text form used by BooleanToText and
            // TextToBoolean.
            set { myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText((bool)value); }
        }

        /// <summary>
        /// Virtual so that each subclass picks its price rounding; here the general price rule
        /// applies, and both overrides keep the same plain read in their getters.
        /// </summary>
        public virtual DBDecimal UnitPrice
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitPrice"]); }
            set { myRow["UnitPrice"] = myDecimalSetting.RoundToPriceDBObject(value); }
        }

        /// <summary>The line's sales tax exemption number, copied over when a package line is transferred.</summary>
        public DBString SalesExemptionNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesExemptionNo"]); }
            set { myRow["SalesExemptionNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
    }
}
