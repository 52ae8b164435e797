using System;
using System.Collections;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	#region ARInvoiceDTLEntity
	/// <summary>
	/// ARInvoice DETAIL Entity Class For TelroNex APP.
	/// </summary>
	public class ARInvoiceDTLEntity : CYDETOR.TelroNex.Data.BaseRecord
	{
		/// <summary>
		/// Kept so the rounding helpers for this row use the same database's decimal settings as
		/// the rest of the document.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		#region Properties
		/// <summary>
		/// Get The DETAIL Data Table
		/// </summary>
		public DataTable ARInvoiceDTLTable { get { return myRow.Table; } }
		#endregion

		#region Constructors
		/// <summary>
		/// Wraps a live detail row; every setter writes straight into that row, so changes show in
		/// the table at once and nothing is buffered here.
		/// </summary>
		internal ARInvoiceDTLEntity(CYDETOR.Data.DBSetting dbSetting, DataRow row)
			: base(row)
        {
            // Set again here although the base constructor also receives the row, so the Seq
            // setter and the table property can rely on it.
            myRow = row;
			myDBSetting = dbSetting;
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}
		#endregion

		#region private method
		/// <summary>
		/// Maps a null argument to DBNull so a DataRow column can take it; any other value,
		/// including an empty string, is stored as given.
		/// </summary>
		private object DBValue(object o)
		{
			if (o != null)
				return o;
			return DBNull.Value;
        }
		#endregion

		#region Public Properties
		/// <summary>
		/// [Auto] Secondary key for DETAIL table. Readonly.
		/// </summary>
		public long DtlKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]); } }
		/// <summary>
		/// The index of the DETAIL.
		/// </summary>
		public int Seq
		{
			get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
			set
			{
				// Seq is one-based and must fit within the current row count, so 1 moves the line
				// to the top and the count of rows not deleted moves it to the bottom.
				if (value < 1 || value > new System.Data.DataView(myRow.Table).Count)
					throw new ArgumentOutOfRangeException("Seq");
				// Sorting by Seq gives the current line order before this row is pulled out and
				// put back at its new position.
				System.Data.DataView dv = new System.Data.DataView(myRow.Table);
				dv.Sort = "Seq";
				ArrayList a = new ArrayList();
				foreach (System.Data.DataRowView drv in dv)
				{
					if (drv.Row != myRow)
						a.Add(drv.Row);
				}

				// With the row removed the list holds Count - 1 rows, so index value - 1 always
				// lies in range after the bounds check above. For example, moving the line at Seq
				// 4 to Seq 2 in a five-line table gives the order 1, 4, 2, 3, 5.
				a.Insert(value - 1, myRow);

				// Renumbers every row to 1..n in the new order, closing gaps and duplicates left
				// in the old Seq values.
				for (int i = 0; i < a.Count; i++)
				{
					System.Data.DataRow dr = (System.Data.DataRow)a[i];
					// Only values that differ are written, so rows already in place raise no
					// column-changed events and are not marked modified.
					if (CYDETOR.Data.Convert.ToInt32(dr["Seq"]) != i + 1)
						dr["Seq"] = i + 1;
				}
			}
        }
        /// <summary>
        /// [,Varchar(15)] Account Number
        /// </summary>
        public string AccNo { get { return myRow["AccNo"].ToString(); } set { myRow["AccNo"] = DBValue(value); } }
        /// <summary>
        /// [,Varchar(1000)] Rate able to convert to Account amount.
        /// </summary>
        public decimal ToAccountRate { get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToAccountRate"]); } set { myRow["ToAccountRate"] = myDecimalSetting.RoundCurrencyRate(value); } }
        /// <summary>
        /// [,Varchar(1000)] Description
        /// </summary>
        public string Description { get { return myRow["Description"].ToString(); } set { myRow["Description"] = DBValue(value); } }
        /// <summary>
        /// [,Varchar(100)] Country to export goods or service to
        /// </summary>
        public string TaxExportCountry { get { return myRow["TaxExportCountry"].ToString(); } set { myRow["TaxExportCountry"] = DBValue(value); } }
        /// <summary>
        /// [,Varchar(100)] Permit Number for Taxable supply
        /// </summary>
        public string TaxPermitNo { get { return myRow["TaxPermitNo"].ToString(); } set { myRow["TaxPermitNo"] = DBValue(value); } }
        /// <summary>
        /// [,Varchar(20)] Project number-link to Project Master File
        /// </summary>
        public object ProjNo { get { return myRow["ProjNo"]; } set { myRow["ProjNo"] = DBValue(value); } }
        /// <summary>
        /// [,Varchar(20)] Department numbe-link to Department Master File
        /// </summary>
        public object DeptNo { get { return myRow["DeptNo"]; } set { myRow["DeptNo"] = DBValue(value); } }
        /// <summary>
        /// [,Varchar(20)] Tax Type
        /// </summary>
        public object TaxType { get { return myRow["TaxType"]; } set { myRow["TaxType"] = DBValue(value); } }
        /// <summary>
        /// [,Double] Tax rate
        /// </summary>
        public decimal TaxRate { get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxRate"]); } set { myRow["TaxRate"] = myDecimalSetting.RoundPercent(value); } }
        /// <summary>
        /// [,Currency] Tax
        /// </summary>
        public decimal Tax { get { return CYDETOR.Data.Convert.ToDecimal(myRow["Tax"]); } set { myRow["TaxAdjustment"] = this.TaxAdjustment + myDecimalSetting.RoundCurrency(value) - this.Tax; } }
        /// <summary>
        /// [,Currency] GST n Currency
        /// </summary>
        public decimal LocalTax { get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTax"]); } }
        /// <summary>
        /// [,Currency] GST n Tax Currency
        /// </summary>
        public decimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyTax"]); } }
        /// <summary>
        /// [,Currency] Amount
        /// </summary>
        public decimal Amount { get { return CYDETOR.Data.Convert.ToDecimal(myRow["Amount"]); } set { myRow["Amount"] = myDecimalSetting.RoundCurrency(value); } }
        /// <summary>
        /// [,Currency] Amount
        /// </summary>
        public decimal SubTotal { get { return CYDETOR.Data.Convert.ToDecimal(myRow["SubTotal"]); } }
        /// <summary>
        /// [,Currency] Amount
        /// </summary>
        public decimal LocalSubTotal { get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalSubTotal"]); } }
        /// <summary>
        /// [,Currency] Amount which Taxable
        /// </summary>
        public decimal TaxableAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxableAmt"]); } set { myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(value); } }
        /// <summary>
        /// [,Currency] Amount which Taxable
        /// </summary>
        public decimal LocalTaxableAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxableAmt"]); } }
        /// <summary>
        /// [,Currency] Amount which Taxable
        /// </summary>
        public decimal TaxCurrencyTaxableAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyTaxableAmt"]); } }
        /// <summary>
        /// [,Currency] Net Amount
        /// </summary>
        public decimal NetAmount { get { return CYDETOR.Data.Convert.ToDecimal(myRow["NetAmount"]); } }
        /// <summary>
        /// [,Currency] Net Amount
        /// </summary>
        public decimal LocalNetAmount { get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalNetAmount"]); } }
        /// <summary>
        /// [,Currency] Knockoff here
        /// </summary>
        public decimal KnockOffAmount { get { return CYDETOR.Data.Convert.ToDecimal(myRow["KnockOffAmount"]); } }
        /// <summary>
        /// [,Currency] Adjustment of taxable amount
        /// </summary>
        public decimal TaxAdjustment { get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxAdjustment"]); } set { myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency(value); } }
        /// <summary>
        /// [,Currency] Adjustment of taxable amount
        /// </summary>
        public decimal LocalTaxAdjustment { get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxAdjustment"]); } set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundCurrency(value); } }
        /// <summary>
        /// [,Int32] DtlKey of Source Document
        /// </summary>
        public object SourceDtlKey { get { return myRow["SourceDtlKey"]; } set { myRow["SourceDtlKey"] = DBValue(value); } }
        /// <summary>
        /// [,Int32] JournalType of Source Document
        /// </summary>
        public object SourceDtlType { get { return myRow["SourceDtlType"]; } set { myRow["SourceDtlType"] = DBValue(value); } }
        #endregion
    }
	#endregion ARInvoiceDTLEntity
}
