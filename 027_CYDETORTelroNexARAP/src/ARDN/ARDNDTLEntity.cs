using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    /// <summary>
    /// Wraps one detail row of the debit note and writes every change straight into that row, so
    /// the owning table sees it at once.
    /// </summary>
    public class ARDNDTLEntity : BaseRecord
    {
        /// <summary>
        /// Taken from the database setting so that every amount, rate and percent set here is
        /// rounded the same way as the rest of the company's documents.
        /// </summary>
        private DecimalSetting myDecimalSetting;

      	/// <summary>
      	/// Get the internal data table use by this record ARDNDTLTable
      	/// </summary>
      	public DataTable ARDNDTLTable
      	{
      	    get { return myRow.Table; }
      	}

        /// <summary>
        /// Internal method for create a ARDNDTLRecord object that maintain the data for (Table ARDNDTL)
        /// Any insert/update/delete the record column will reflect to the data row.
        /// </summary>
        internal ARDNDTLEntity(DBSetting dbSetting, DataRow row)
            : base(row)
        {
      	    myRow = row;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Turns a null from the caller into DBNull.Value, since a DataRow column takes DBNull
        /// rather than null to mean an empty value.
        /// </summary>
        private object DBValue(object o)
        {
            if (o != null)
                return o;
            return DBNull.Value;
        }

        #region Properties

        /// <summary>
        /// Column DtlKey (DtlKey)
        /// </summary>
        public long DtlKey
        {
            get { return Convert.ToInt64(myRow["DtlKey"]); }
        }

        /// <summary>
        /// One-based position of this line within its table; the setter renumbers every row so the
        /// numbers stay 1..N with no gaps or repeats.
        /// </summary>
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
            set
            {
                // The valid range is 1 to the count of current (not deleted) rows, including this
                // row; for example, with 3 rows the values 1, 2 and 3 are allowed and 0 or 4 throw.
                if (value < 1 || value > myRow.Table.Select().Length)
                    throw new ArgumentOutOfRangeException("Seq");

                // Sorting by Seq gives the rows in their present order, so the other lines keep
                // their order relative to each other once this one is moved.
                DataView dv = new DataView(myRow.Table);
                dv.Sort = "Seq";

                ArrayList rows = new ArrayList();
                foreach (DataRowView drv in dv)
                {
                    // This row is left out here and put back at its new place below, so it never
                    // appears twice.
                    if (drv.Row != myRow)
                        rows.Add(drv.Row);
                }
                //nSeq Start 1, index 0
                rows.Insert(value - 1, myRow);

                // Only rows whose number actually changes are written, which keeps unchanged rows
                // out of the modified state. For example, moving the third of 3 rows to position 1
                // gives 1,2,3 from the old 3,1,2.
                for (int i = 0; i < rows.Count; i++)
                {
                    DataRow row = (DataRow)rows[i];
                    if (Convert.ToInt32(row["Seq"]) != i + 1)
                    {
                        row["Seq"] = i + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Column AccNo (VARCHAR(20))
        /// </summary>
        public string AccNo
        {
            get { return myRow["AccNo"].ToString(); }
            set { myRow["AccNo"] = DBValue(value); }
        }

        /// <summary>
        /// Column ToAccountRate (Numeric)
        /// </summary>
        public decimal ToAccountRate
        {
            get { return Convert.ToDecimal(myRow["ToAccountRate"]); }
            // Rounded to the company's currency-rate precision before it is stored.
            set { myRow["ToAccountRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        /// <summary>
        /// Column Description (VARCHAR(100))
        /// </summary>
        public string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = DBValue(value); }
        }

        /// <summary>
        /// Column TaxExportCountry (VARCHAR(20))
        /// </summary>
        public string TaxExportCountry
        {
            get { return myRow["TaxExportCountry"].ToString(); }
            set { myRow["TaxExportCountry"] = DBValue(value); }
        }

        /// <summary>
        /// Column TaxPermitNo (VARCHAR(30))
        /// </summary>
        public string TaxPermitNo
        {
            get { return myRow["TaxPermitNo"].ToString(); }
            set { myRow["TaxPermitNo"] = DBValue(value); }
        }

        /// <summary>
        /// Column ProjNo (VARCHAR(20))
        /// </summary>
        public object ProjNo
        {
            // Returned as the raw column value, so an unset project comes back as DBNull.Value and
            // not as null or an empty string.
            get { return myRow["ProjNo"]; }
            set { myRow["ProjNo"] = DBValue(value); }
        }

        /// <summary>
        /// Column DeptNo (VARCHAR(20))
        /// </summary>
        public object DeptNo
        {
            get { return myRow["DeptNo"]; }
            set { myRow["DeptNo"] = DBValue(value); }
        }


        /// <summary>
        /// Column TaxType (VARCHAR(60))
        /// </summary>
        public object TaxType
        {
            get { return myRow["TaxType"]; }
            set { myRow["TaxType"] = DBValue(value); }
        }

        /// <summary>
        /// Column SupplyPurchase (CHAR(1))
        /// </summary>
        public TaxSupplyPurchase SupplyPurchase
        {
            // Any stored value other than "S", including an empty one or DBNull, is read as
            // Purchase.
            get
            {
                if (myRow["SupplyPurchase"].ToString() == "S")
                    return TaxSupplyPurchase.Supply;
                else
                    return TaxSupplyPurchase.Purchase;
            }
            set
            {
                if (value == TaxSupplyPurchase.Supply)
                    myRow["SupplyPurchase"] = "S";
                else
                    myRow["SupplyPurchase"] = "P";
            }
        }

        /// <summary>
        /// Column TaxRate (Numeric)
        /// </summary>
        public decimal TaxRate
        {
            get { return Convert.ToDecimal(myRow["TaxRate"]); }
            // Rounded to the company's percent precision.
            set { myRow["TaxRate"] = myDecimalSetting.RoundPercent(value); }
        }

        /// <summary>
        /// Column Tax (Numeric)
        /// </summary>
        public decimal Tax
        {
            // Tax itself is never written. Setting it adds the difference between the rounded
            // value asked for and the current Tax to TaxAdjustment. For example, if Tax is 10.00
            // and 10.05 is set, TaxAdjustment grows by 0.05.
            get { return Convert.ToDecimal(myRow["Tax"]); }
            set { myRow["TaxAdjustment"] = TaxAdjustment + myDecimalSetting.RoundCurrency(value) - Tax; }
        }

        /// <summary>
        /// Column LocalTax (Numeric)
        /// </summary>
        public decimal LocalTax
        {
            // Read-only here, like the other Local and TaxCurrency amounts, so it is never set
            // through this class.
            get { return Convert.ToDecimal(myRow["LocalTax"]); }
        }

        /// <summary>
        /// Column TaxCurrencyTax (Numeric)
        /// </summary>
        public decimal TaxCurrencyTax
        {
            get { return Convert.ToDecimal(myRow["TaxCurrencyTax"]); }
        }

        /// <summary>
        /// Column Amount (Numeric)
        /// </summary>
        public decimal Amount
        {
            get { return Convert.ToDecimal(myRow["Amount"]); }
            // Rounded to the company's currency precision, as are the other amount setters in this
            // class.
            set { myRow["Amount"] = myDecimalSetting.RoundCurrency(value); }
        }

        /// <summary>
        /// Column SubTotal (Numeric)
        /// </summary>
        public decimal SubTotal
        {
            get { return Convert.ToDecimal(myRow["SubTotal"]); }
        }

        /// <summary>
        /// Column LocalSubTotal (Numeric)
        /// </summary>
        public decimal LocalSubTotal
        {
            get { return Convert.ToDecimal(myRow["LocalSubTotal"]); }
        }

        /// <summary>
        /// Column TaxableAmt (Numeric)
        /// </summary>
        public decimal TaxableAmt
        {
            get { return Convert.ToDecimal(myRow["TaxableAmt"]); }
            set { myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(value); }
        }

        /// <summary>
        /// Column LocalTaxableAmt (Numeric)
        /// </summary>
        public decimal LocalTaxableAmt
        {
            get { return Convert.ToDecimal(myRow["LocalTaxableAmt"]); }
        }

        /// <summary>
        /// Column TaxCurrencyTaxableAmt (Numeric)
        /// </summary>
        public decimal TaxCurrencyTaxableAmt
        {
            get { return Convert.ToDecimal(myRow["TaxCurrencyTaxableAmt"]); }
        }

        /// <summary>
        /// Column NetAmount (Numeric)
        /// </summary>
        public decimal NetAmount
        {
            get { return Convert.ToDecimal(myRow["NetAmount"]); }
        }

        /// <summary>
        /// Column LocalNetAmount (Numeric)
        /// </summary>
        public decimal LocalNetAmount
        {
            get { return Convert.ToDecimal(myRow["LocalNetAmount"]); }
        }

        /// <summary>
        /// Column KnockOffAmount (Numeric)
        /// </summary>
        public decimal KnockOffAmount
        {
            get { return Convert.ToDecimal(myRow["KnockOffAmount"]); }
        }

        /// <summary>
        /// Column TaxAdjustment (Numeric)
        /// </summary>
        public decimal TaxAdjustment
        {
            get { return Convert.ToDecimal(myRow["TaxAdjustment"]); }
            set { myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency(value); }
        }

        /// <summary>
        /// Column LocalTaxAdjustment (Numeric)
        /// </summary>
        public decimal LocalTaxAdjustment
        {
            get { return Convert.ToDecimal(myRow["LocalTaxAdjustment"]); }
            set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundCurrency(value); }
        }

        /// <summary>
        /// Column SourceDtlKey (Int64)
        /// </summary>
        public object SourceDtlKey
        {
            // Raw column value, so an unlinked line reads back as DBNull.Value.
            get { return myRow["SourceDtlKey"]; }
            set { myRow["SourceDtlKey"] = DBValue(value); }
        }

        /// <summary>
        /// Column SourceDtlType (VARCHAR(30))
        /// </summary>
        public object SourceDtlType
        {
            get { return myRow["SourceDtlType"]; }
            set { myRow["SourceDtlType"] = DBValue(value); }
        }

        #endregion Properties
    }
}
