using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	#region ARInvoiceDetailRecord
	/// <summary>
	/// ARInvoice Detail Record Class For TelroNex APP. 
	/// </summary>
	public class ARInvoiceDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
	{
		/// <summary>
		/// Held so the detail setters round currency, rate and percent values with the settings of
		/// the same database as the master.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		#region Constructors
		/// <summary>
		/// Made by the master record and by the event data; it wraps the row it is given and writes
		/// through to it.
		/// </summary>
		internal ARInvoiceDetailRecord(CYDETOR.Data.DBSetting dbSetting,System.Data.DataRow row)
			: base(row)
		{
			myDBSetting = dbSetting;

			// Fetched once per wrapper, so every setter on this record uses the same decimal
			// setting.
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// [,Int32] The index of the DETAIL.
		/// </summary>
		public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); } }
		/// <summary>
		/// [,Varchar(15)] Account Number
		/// </summary>
		public CYDETOR.Data.DBString AccNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(1000)] Rate able to convert to Account amount.
		/// </summary>
		public CYDETOR.Data.DBDecimal ToAccountRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToAccountRate"]); } set { myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); } }
		/// <summary>
		/// [,Varchar(1000)] Description
		/// </summary>
		public CYDETOR.Data.DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Project number-link to Project Master File
		/// </summary>
		public CYDETOR.Data.DBString ProjNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Department numbe-link to Department Master File
		/// </summary>
		public CYDETOR.Data.DBString DeptNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Tax Type
		/// </summary>
		public CYDETOR.Data.DBString TaxType { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); } set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Double] Tax rate
		/// </summary>
		public CYDETOR.Data.DBDecimal TaxRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxRate"]); } set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); } }
		/// <summary>
		/// [,Currency] Tax
		/// </summary>
		public CYDETOR.Data.DBDecimal Tax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Tax"]); } set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
		/// <summary>
		/// [,Currency] GST n Currency
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTax"]); } }
		/// <summary>
		/// [,Currency] GST n Tax Currency
		/// </summary>
		public CYDETOR.Data.DBDecimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); } }
		/// <summary>
		/// [,Currency] Amount
		/// </summary>
		public CYDETOR.Data.DBDecimal Amount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Amount"]); } set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
		/// <summary>
		/// [,Currency] Amount
		/// </summary>
		public CYDETOR.Data.DBDecimal SubTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); } }
		/// <summary>
		/// [,Currency] Amount
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalSubTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalSubTotal"]); } }
		/// <summary>
		/// [,Currency] Amount which Taxable
		/// </summary>
		public CYDETOR.Data.DBDecimal TaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); } set { myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        /// <summary>
        /// [,Currency] Net Amount
        /// </summary>
        public CYDETOR.Data.DBDecimal NetAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetAmount"]); } }
		/// <summary>
		/// [,Currency] Net Amount
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalNetAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetAmount"]); } }
		/// <summary>
		/// [,Currency] Knockoff here
		/// </summary>
		public CYDETOR.Data.DBDecimal KnockOffAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["KnockOffAmount"]); } }

        #endregion
	}
	#endregion ARInvoiceDetailRecord
}
