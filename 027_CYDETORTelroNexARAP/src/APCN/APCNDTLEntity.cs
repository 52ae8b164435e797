/*
 * Wraps one detail row of a DataTable and exposes its columns as typed properties that read and
 * write the row directly. Money, rate and percent setters round their input through a
 * DecimalSetting that is fetched once in the constructor. String and object setters turn a null
 * reference into DBNull before storing it. The Seq setter renumbers the other listed rows of the
 * same table so the sequence stays 1..n. The Tax setter changes TaxAdjustment rather than Tax.
 * Local, subtotal, net and knock-off amounts are only read here.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using System.Collections;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.ARAP.APCN
{
	/// <summary>
	/// Live view over a single detail DataRow; every setter changes the shared table at once, so
	/// other entities over the same table see the change.
	/// </summary>
	public class APCNDTLEntity : BaseRecord
	{
		private DBSetting myDBSetting;
		private TelroNex.Settings.DecimalSetting myDecimalSetting;

		public DataTable APCNDTLTable
		{
			get	{return myRow.Table;}
		}

		/// <summary>
		/// The decimal setting is resolved once per entity, so all rounding setters on this
		/// instance apply the same precision rules.
		/// </summary>
		internal APCNDTLEntity(DBSetting dbSetting, DataRow row)
			:base(row)
		{
			myRow = row;
			myDBSetting = dbSetting;
			myDecimalSetting = Settings.DecimalSetting.GetOrCreate(myDBSetting);
		}

		/// <summary>
		/// Maps a null reference to DBNull.Value so the column holds a database null; any other
		/// value, including an empty string, is returned unchanged.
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
			get {return Convert.ToInt64(myRow["DtlKey"]);}
		}

		public int Seq
		{
			get {	return Convert.ToInt32(myRow["Seq"]); }
			set
			{
				// A DataView's default row-state filter leaves out deleted rows, so only live rows
				// take part in renumbering.
				DataView tableView = new DataView(myRow.Table);
				// The upper bound counts only the rows the sorted view lists, not rows marked
				// Deleted.
				if (value < 1 || value > tableView.Count) throw new ArgumentOutOfRangeException("Seq");

				// Sorting by Seq collects the other rows in their current order before this row is
				// placed among them.
				tableView.Sort = "Seq";
				ArrayList tableRows = new ArrayList();
				foreach (DataRowView tableRow in tableView)
					if (tableRow.Row != myRow) tableRows.Add(tableRow.Row);
				
				// Example: rows A, B, C and this row X hold Seq 1 to 4 and value is 2; the list
				// [A, B, C] becomes [A, X, B, C], and the loop then writes 2 to X, 3 to B and 4 to
				// C.
				tableRows.Insert(value - 1, myRow);
				for (int intLoop = 0; intLoop < tableRows.Count; intLoop++)
				{
					DataRow dataRow = (DataRow)tableRows[intLoop];
					// Rows that already hold the right number are not written, so only rows whose
					// position actually moved are changed.
					if (Convert.ToInt32(dataRow["Seq"]) != intLoop + 1) dataRow["Seq"] = intLoop + 1;
				}
			}
		}

		public string AccNo
		{
			get {	return myRow["AccNo"].ToString();	}
			set {	myRow["AccNo"] = DBValue(value);	}
		}

		public decimal ToAccountRate
		{
			get {	return Convert.ToDecimal(myRow["ToAccountRate"]);	}
			// The rate is rounded to currency-rate precision before it is stored, so reading it
			// back can differ from the value assigned.
			set {	myRow["ToAccountRate"] = myDecimalSetting.RoundCurrencyRate(value);	}
		}

		public string Description
		{
			get	{ return myRow["Description"].ToString(); }
			set	{ myRow["Description"] = DBValue(value); }
		}

		public string TaxPermitNo
		{
			get	{ return myRow["TaxPermitNo"].ToString(); }
			set	{ myRow["TaxPermitNo"] = DBValue(value); }
		}

		public object ProjNo
		{
			get	{ return myRow["ProjNo"]; }
			set	{ myRow["ProjNo"] = DBValue(value); }
		}

		public object DeptNo
		{
			get	{ return myRow["DeptNo"]; }
			set	{ myRow["DeptNo"] = DBValue(value); }
		}

		public object TaxType
		{
			get	{ return myRow["TaxType"]; }
			set	{ myRow["TaxType"] = DBValue(value); }
		}

		public CYDETOR.TelroNex.Tax.TaxSupplyPurchase SupplyPurchase
		{
			// Only the text "S" reads as SUPPLY; any other stored value, including DBNull, reads
			// as PURCHASE.
			get	{ return myRow["SupplyPurchase"].ToString() == "S" ? CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY : CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE; }
			set	{ if (value == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY) myRow["SupplyPurchase"] = "S"; else myRow["SupplyPurchase"] = "P"; }
		}

		public decimal TaxRate
		{
			get { return Convert.ToDecimal(myRow["TaxRate"]); }
			// The percent is rounded before it is stored; LocalTax and TaxCurrencyTax below have
			// no setter on this entity.
			set { myRow["TaxRate"] = myDecimalSetting.RoundPercent(value); }
		}

		public decimal Tax
		{
			get { return Convert.ToDecimal(myRow["Tax"]); }
            // The Tax column itself is not written. The difference from the current Tax is added
            // to TaxAdjustment instead. For example, Tax 10.00 set to 10.05 adds 0.05 to the
            // adjustment.
            set { myRow["TaxAdjustment"] = TaxAdjustment + myDecimalSetting.RoundCurrency(value) - Tax; }
		}

		public decimal LocalTax
		{
			get { return Convert.ToDecimal(myRow["LocalTax"]); }
		}

		public decimal TaxCurrencyTax
		{
			get { return Convert.ToDecimal(myRow["TaxCurrencyTax"]); }
		}

		public decimal Amount
		{
			get	{ return Convert.ToDecimal(myRow["Amount"]); }
			// Amount is rounded to currency precision, so for example 10.005 is stored at whatever
			// precision the setting gives, not as typed.
			set { myRow["Amount"] = myDecimalSetting.RoundCurrency(value); }
		}

		public decimal SubTotal
		{
			get	{ return Convert.ToDecimal(myRow["SubTotal"]); }
		}

		public decimal LocalSubTotal
		{
			get	{ return Convert.ToDecimal(myRow["LocalSubTotal"]); }
		}

		public decimal TaxableAmt
		{
			get { return Convert.ToDecimal(myRow["TaxableAmt"]); }
			set { myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(value); }
		}

		public decimal LocalTaxableAmt
		{
			get { return Convert.ToDecimal(myRow["LocalTaxableAmt"]); }
		}

		public decimal TaxCurrencyTaxableAmt
		{
			get { return Convert.ToDecimal(myRow["TaxCurrencyTaxableAmt"]); }
		}

		public decimal NetAmount
		{
			get	{ return Convert.ToDecimal(myRow["NetAmount"]); }
		}

		public decimal LocalNetAmount
		{
			get	{ return Convert.ToDecimal(myRow["LocalNetAmount"]); }
		}

		public decimal KnockOffAmount
		{
			get	{ return Convert.ToDecimal(myRow["KnockOffAmount"]); }
		}

		public decimal TaxAdjustment
		{
			get	{ return Convert.ToDecimal(myRow["TaxAdjustment"]); }
            set { myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency(value); }
		}

		public decimal LocalTaxAdjustment
		{
			get	{ return Convert.ToDecimal(myRow["LocalTaxAdjustment"]); }
			set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundCurrency(value); }
		}

		public object SourceDtlKey
		{
			get {	return myRow["SourceDtlKey"]; }
			set	{	myRow["SourceDtlKey"] = DBValue(value); }
		}

		public object SourceDtlType
		{
			get {	return myRow["SourceDtlType"]; }
			set	{	myRow["SourceDtlType"] = DBValue(value); }
		}
	}
}
