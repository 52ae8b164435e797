using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	#region ARInvoiceRecord

	/// <summary>
	/// ARInvoice Record Class For TelroNex APP. 
	/// </summary>
	public class ARInvoiceRecord : CYDETOR.TelroNex.Data.BaseRecord
	{
		/// <summary>
		/// Shared with the entity rather than copied, so GetDetailRecords sees lines added, moved
		/// or deleted after this record was made.
		/// </summary>
		DataTable myDetailTable;

		/// <summary>
		/// Needed so CurrencyRate and each detail record can round with this database's decimal
		/// settings.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;

		#region Constructors
		/// <summary>
		/// Wraps the master row and its detail table without copying either; setters act on the
		/// live document.
		/// </summary>
		internal ARInvoiceRecord(CYDETOR.Data.DBSetting dbSetting, System.Data.DataRow row, DataTable detailTable)
			: base(row)
		{
			myDetailTable = detailTable;

			myDBSetting = dbSetting;
		}


		#endregion

		#region Public Methods

		/// <summary>
		/// Get Detail Table.
		/// </summary>
		public DataTable DetailTable { get { return myDetailTable; } }

		/// <summary>
		/// Get Detail Records.
		/// </summary>
		/// <returns>ARInvoiceDetailRecord Array.</returns>
		public ARInvoiceDetailRecord[] GetDetailRecords()
		{
			// Sorting by Seq returns lines in their displayed order, and CurrentRows leaves
			// deleted rows out. An empty table gives an empty array, never null.
			System.Data.DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);

			ARInvoiceDetailRecord[] details = new ARInvoiceDetailRecord[rows.Length];

			// Each call builds new wrappers over the same rows, so keeping the array does not keep
			// a snapshot of the values.
			for (int i = 0; i < rows.Length; i++)
				details[i] = new ARInvoiceDetailRecord(myDBSetting,rows[i]);

			return details;
		}

		#endregion
		
		#region Public Properties

		/// <summary>
		/// [Pri,Int64] Secondary key for MASTER table, Readonly.
		/// </summary>
		public long DocKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); } }
		/// <summary>
		/// [Pri,Int64] Referencing to GLTran.TrxID
		/// </summary>
		public CYDETOR.Data.DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64(myRow["GLTrxID"]); } }
		/// <summary>
		/// [,Varchar(20)] Document Number.
		/// </summary>
		public CYDETOR.Data.DBString DocNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DocNo"]); } set { myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Debtor(Customer) Code.
		/// </summary>
		public CYDETOR.Data.DBString DebtorCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["DebtorCode"]); } set { myRow["DebtorCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Journal Type.
		/// </summary>
		public CYDETOR.Data.DBString JournalType { get { return CYDETOR.Data.Convert.ToDBString(myRow["JournalType"]); } set { myRow["JournalType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,DateTime] Document Date.
		/// </summary>
		public CYDETOR.Data.DBDateTime DocDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate"]); } set { if (value.HasValue) myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime)value.Value.Date); else myRow["DocDate"] = System.DBNull.Value; } }
		/// <summary>
		/// [,DateTime] GST Date.
		/// </summary>
		public CYDETOR.Data.DBDateTime TaxDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["TaxDate"]); } set { if (value.HasValue) myRow["TaxDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime)value.Value.Date); else myRow["TaxDate"] = System.DBNull.Value; } }
		/// <summary>
		/// [,Varchar(20)] Payment terms code.
		/// </summary>
		public CYDETOR.Data.DBString DisplayTerm { get { return CYDETOR.Data.Convert.ToDBString(myRow["DisplayTerm"]); } set { myRow["DisplayTerm"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,DateTime] Due Date.
		/// </summary>
		public CYDETOR.Data.DBDateTime DueDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DueDate"]); } }
		/// <summary>
		/// [,Varchar(300)] DescriptionCode.
		/// </summary>
		public CYDETOR.Data.DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Sales Agent code.
		/// </summary>
		public CYDETOR.Data.DBString SalesAgent { get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesAgent"]); } set { myRow["SalesAgent"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(20)] Currency Code.
		/// </summary>
		public CYDETOR.Data.DBString CurrencyCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["CurrencyCode"]); } set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Double] Currency Rate.
		/// </summary>
		public CYDETOR.Data.DBDecimal CurrencyRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CurrencyRate"]); } set { myRow["CurrencyRate"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); } }
		/// <summary>
		/// [,Int32] Rounding Method.
		/// </summary>
		public CYDETOR.TelroNex.Document.DocumentRoundingMethod RoundingMethod { get { return (CYDETOR.TelroNex.Document.DocumentRoundingMethod)myRow["RoundingMethod"]; } set { myRow["RoundingMethod"] = (int)value; } }
		/// <summary>
		/// [,Currency] Document total amount. Net total(After discount and service charge) + Tax.
		/// </summary>
		public CYDETOR.Data.DBDecimal Total { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Total"]); } }
		/// <summary>
		/// [,Currency] Document total amount. Net total(After discount and service charge) + Tax.
		/// <para>In account currency.</para>
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotal"]); } }
		/// <summary>
		/// [,Currency] Subtotal.
		/// </summary>
		public CYDETOR.Data.DBDecimal Total2 { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Total2"]); } }
		/// <summary>
		/// [,Currency] Subtotal.
		/// <para>In account currency.</para>
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalTotal2 { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotal2"]); } }
		/// <summary>
		/// [,Currency] Ex-Tax Amount.
		/// </summary>
		public CYDETOR.Data.DBDecimal ExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ExTax"]); } }
		/// <summary>
		/// [,Currency] Ex-Tax Amount.
		/// <para>In account currency.</para>
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalExTax"]); } }
		/// <summary>
		/// [,Currency] Tax.
		/// </summary>
		public CYDETOR.Data.DBDecimal Tax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Tax"]); } }
		/// <summary>
		/// [,Currency] Tax.
		/// <para>In account currency.</para>
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTax"]); } }
        /// <summary>
        /// [,Currency] Tax.
        /// <para>In tax currency.</para>
        /// </summary>
        public CYDETOR.Data.DBDecimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); } }
        /// <summary>
		/// [,Currency] Net total amount.
		/// </summary>
		public CYDETOR.Data.DBDecimal NetTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetTotal"]); } }
		/// <summary>
		/// [,Currency] Net total amount.
		/// <para>In account currency.</para>
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalNetTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetTotal"]); } }
		/// <summary>
		/// [,Currency] Paid amount.
		/// </summary>
		public CYDETOR.Data.DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["PaymentAmt"]); } }
		/// <summary>
		/// [,Currency] Paid amount.
		/// <para>In account currency.</para>
		/// </summary>
		public CYDETOR.Data.DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); } }
		/// <summary>
		/// [,Currency] Outstanding amount. Total - PaymentAmt.
		/// </summary>
		public CYDETOR.Data.DBDecimal Outstanding { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Outstanding"]); } }
        /// <summary>
		/// [,Varchar(1)] Cancelled.
		/// </summary>
        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); } }
		/// <summary>
		/// [,Memo] Notes.
		/// </summary>
		public CYDETOR.Data.DBString Note { get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); } set { if (value.HasValue) myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value); else myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(300)] External Link. Format : &lt;Link&gt;&lt;FileName&gt;xxxx&lt;/FileName&gt;&lt;RelativePath reltopath="CompanyPath">xxxx&lt;/RelativePath&gt;&lt;ExternalPath&gt;xxxx&lt;/ExternalPath&gt;&lt;/Link&gt;
		/// </summary>
		public CYDETOR.Data.DBString ExternalLinkText { get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); } set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Varchar(300)] External Link.
		/// </summary>
		public CYDETOR.TelroNex.Common.ExternalLink ExternalLink { get { return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink"); } }
		/// <summary>
		/// [,DateTime] Last Modified Date/Time.
		/// </summary>
		public CYDETOR.Data.DBDateTime LastModified { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); } }
		/// <summary>
		/// [,Varchar(20)] Last Modified User ID.
		/// </summary>
		public CYDETOR.Data.DBString LastModifiedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); } }
		/// <summary>
		/// [,DateTime] Created Date/Time.
		/// </summary>
		public CYDETOR.Data.DBDateTime CreatedTimeStamp { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
		/// <summary>
		/// [,Varchar(20)] Created User ID.
		/// </summary>
		public CYDETOR.Data.DBString CreatedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); } }
		/// <summary>
		/// [,Varchar(20)] Link to Source document type
		/// </summary>
		public CYDETOR.Data.DBString SourceType { get { return CYDETOR.Data.Convert.ToDBString(myRow["SourceType"]); } set { myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		/// <summary>
		/// [,Int32] Link to Source document Key
		/// </summary>
		public object SourceKey { get { return myRow["SourceKey"]; } set { myRow["SourceKey"] = value; } }

        #region Extra
        /// <summary>
        /// DocDate, TaxDate and AgingDate store only the date part of the value given, so any time
        /// of day is dropped before it reaches the row.
        /// </summary>
        public CYDETOR.Data.DBString RefNo2 { get { return CYDETOR.Data.Convert.ToDBString(myRow["RefNo2"]); } set { myRow["RefNo2"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// A value without HasValue stores DBNull, clearing the column rather than leaving its
        /// earlier value.
        /// </summary>
        public CYDETOR.Data.DBDateTime AgingDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["AgingDate"]); } set { if (value.HasValue) myRow["AgingDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime)value.Value.Date); else myRow["AgingDate"] = System.DBNull.Value; } }
        /// <summary>
        /// Read-only here, like the other totals on this record, whose values are set by
        /// calculation elsewhere and not through this wrapper.
        /// </summary>
        public CYDETOR.Data.DBDecimal TaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); } }
        /// <summary>
        /// [,Currency] TaxableAmt.
        /// <para>In account currency.</para>
        /// </summary>
        public CYDETOR.Data.DBDecimal LocalTaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableAmt"]); } }
        /// <summary>
        /// [,Currency] TaxableAmt.
        /// <para>In tax currency.</para>
        /// </summary>
        public CYDETOR.Data.DBDecimal TaxCurrencyTaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]); } }
        #endregion

        #endregion
    }
	#endregion ARInvoiceRecord
}
