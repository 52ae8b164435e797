/*
 * Wraps one APDN detail DataRow and exposes its columns as typed properties. Setters write
 * straight into the row and round money, percent and rate values through the DecimalSetting
 * obtained for the DBSetting. Local, sub total, net and knock-off amounts are only read here.
 * Setting Seq renumbers the table's current rows so positions stay a gapless 1..n run. Tax is
 * changed only by moving the gap into TaxAdjustment.
 */
using System;
using System.Collections;
using System.Data;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;

using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.APDN
{
	public class APDNDTLEntity: CYDETOR.TelroNex.Data.BaseRecord
	{
		DBSetting myDBSetting;
		/// <summary>
		/// Fetched once in the constructor and shared by every rounding setter, so it must be set
		/// before any setter runs.
		/// </summary>
		DecimalSetting myDecimalSetting;
      public System.Data.DataTable APDNDTLTable
      {
         get
         {
            return myRow.Table;
         }
      }

      /// <summary>
      /// The row is kept as given and not copied, so every property reads and writes the caller's
      /// live table row.
      /// </summary>
      internal APDNDTLEntity(DBSetting dbSetting, DataRow row)
         : base(row)
      {
         myRow = row;
         myDBSetting = dbSetting;
         myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
      }

		/// <summary>
		/// Turns a null reference into DBNull.Value so the column holds the database null marker.
		/// Any other value, including an empty string, passes through unchanged.
		/// </summary>
		private object DBValue(object o)
		{
			if (o != null)
				return o;
			else
				return System.DBNull.Value;
		}

		public long DtlKey
		{
			get { return CYDETOR.Data.Convert.ToInt64( myRow["DtlKey"]); }
		}

		public int Seq
		{
			get   { return CYDETOR.Data.Convert.ToInt32( myRow["Seq"]); }
			// Moves this row to the given position and renumbers the others around it. For
			// example, with rows at 1,2,3,4, setting the fourth to 2 removes it, leaving
			// [r1,r2,r3], then inserts it at index 1 to give [r1,r4,r2,r3]. That list is
			// renumbered to 1,2,3,4.
			set
			{
				DataView view = new DataView(myRow.Table);
				// The position must fall within the table's current (not deleted) row count, so it
				// can never point past the last line.
				if(value < 1 || value > view.Count)
					throw new ArgumentOutOfRangeException("Seq");

				// Sorting by the existing Seq keeps the other rows in their present relative
				// order.
				view.Sort = "Seq";

				ArrayList list = new ArrayList();
				// This row is left out so it can be reinserted. The list then holds count-1 rows,
				// and index value-1 can be at most count-1, so Insert never goes out of range.
				foreach(DataRowView rowView in view)
					if(rowView.Row != myRow)
						list.Add(rowView.Row);

				list.Insert(value - 1, myRow);

				for(int i=0; i<list.Count; i++) {
					DataRow row = (DataRow)list[i];
					// Only rows whose number actually changes are written.
					if(CYDETOR.Data.Convert.ToInt32( row["Seq"]) != i + 1)
						row["Seq"] = i + 1;
				}
			}
		}

		public string AccNo
		{
			// ToString on a DBNull cell gives an empty string, so a null account number reads as
			// "".
			get { return myRow["AccNo"].ToString(); }
			set { myRow["AccNo"] = DBValue( value); }
		}

		public decimal ToAccountRate
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToAccountRate"]); }
			// The rate is rounded to currency-rate precision before it is stored, so reading it
			// back may differ from what was set.
			set { myRow["ToAccountRate"] = myDecimalSetting.RoundCurrencyRate(value); }
		}

		public string Description
		{
			get { return myRow["Description"].ToString(); }
			set { myRow["Description"] = DBValue( value); }
		}

		public string TaxPermitNo
		{
			get { return myRow["TaxPermitNo"].ToString(); }
			set { myRow["TaxPermitNo"] = DBValue( value); }
		}

		/// <summary>
		/// The object-typed properties return the raw cell, so callers see DBNull.Value rather than
		/// null for an empty column.
		/// </summary>
		public object ProjNo
		{
			get { return myRow["ProjNo"]; }
			set { myRow["ProjNo"] = DBValue( value); }
		}

		public object DeptNo 
		{
			get { return myRow["DeptNo"]; }
			set { myRow["DeptNo"] = DBValue( value); }
		}

		public object TaxType
		{
			get { return myRow["TaxType"]; }
			set { myRow["TaxType"] = DBValue( value); }
		}

		public TaxSupplyPurchase SupplyPurchase
		{
			get
			{
				// Any stored value other than "S", including DBNull or an empty string, reads as
				// Purchase.
				if(myRow["SupplyPurchase"].ToString() == "S")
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

		public decimal TaxRate
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxRate"]); }
			set { myRow["TaxRate"] = myDecimalSetting.RoundPercent( value); }
		}

		/// <summary>
		/// Tax itself is never written; the setter adds the rounded gap from the current Tax to
		/// TaxAdjustment. Setting 10.00 while Tax is 9.97 adds 0.03.
		/// </summary>
		public decimal Tax
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["Tax"]); }
			// TaxAdjustment's own setter rounds the sum again before storing it.
			set { myRow["TaxAdjustment"] = this.TaxAdjustment + myDecimalSetting.RoundCurrency( value) - this.Tax; }
		}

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
			set { myRow["Amount"] = myDecimalSetting.RoundCurrency( value); }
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
			set { myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency( value); }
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

		public decimal TaxAdjustment
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxAdjustment"]); }
			// Rounded to currency precision on every write, including writes made through the Tax
			// setter.
			set { myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency( value); }
		}

		public decimal LocalTaxAdjustment
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxAdjustment"]); }
			set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundCurrency( value); }
		}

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
