/*
 * Public view over the APDN master DataRow and its detail table. Properties read and write master
 * columns through CYDETOR.Data conversions. GetDetailRecords returns the current detail rows
 * ordered by Seq as APDNDetailRecord wrappers. The DBSetting is kept so CurrencyRate can be
 * rounded and detail wrappers share the same settings. Date setters store only the calendar date,
 * and Note is stored as rich text. Totals, tax sums, payments, outstanding and audit columns are
 * only read here. Nothing is cached: each property reads the row when it is called.
 */
using System;
using System.Data;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
namespace CYDETOR.TelroNex.ARAP.APDN
{
	public class APDNRecord: BaseRecord
	{
		/// <summary>
		/// A reference to the caller's detail table, not a copy, so rows added or removed there
		/// show up in GetDetailRecords.
		/// </summary>
		System.Data.DataTable myDetailTable;

      /// <summary>
      /// Used to look up the DecimalSetting for CurrencyRate and passed to every APDNDetailRecord
      /// this record builds.
      /// </summary>
      private DBSetting myDBSetting;  //Version 1.8.0 change

      /// <summary>
      /// The table that contains the DN detail records.
      /// </summary>
		public DataTable DetailTable { get	{ return myDetailTable; } }

      /// <summary>
      /// Internal, so only code in this assembly builds master records, as
      /// APDNEventArgs.MasterRecord does.
      /// </summary>
      internal APDNRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
         : base(row)
		{
			myDetailTable = detailTable;
         myDBSetting = dbSetting; //Version 1.8.0 change
		}

      /// <summary>
      /// Returns all DN detail records.
      /// </summary>
		public APDNDetailRecord[] GetDetailRecords()
		{
         // An empty filter matches all rows, and CurrentRows leaves out deleted ones. The result
         // is ordered by ascending Seq, and an empty table gives an empty array rather than null.
         DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
			APDNDetailRecord[] records = new APDNDetailRecord[rows.Length];
			for(int i=0; i<rows.Length; i++)
            records[i] = new APDNDetailRecord(myDBSetting, rows[i]); //Version 1.8.0 change
			return records;
		}

		public long DocKey { get { return CYDETOR.Data.Convert.ToInt64( myRow["DocKey"]); } }
		public CYDETOR.Data.DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64( myRow["GLTrxID"]); } }
		public CYDETOR.Data.DBString DocNo
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["DocNo"]); }
			set { myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}
		public CYDETOR.Data.DBString CreditorCode
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["CreditorCode"]); }
			set { myRow["CreditorCode"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}
		public CYDETOR.Data.DBString JournalType
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["JournalType"]); }
			set { myRow["JournalType"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}
		public CYDETOR.Data.DBString DNType
		{
			get	{ return CYDETOR.Data.Convert.ToDBString( myRow["DNType"]); }
			set { myRow["DNType"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}
		public CYDETOR.Data.DBString Ref
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["Ref"]); }
			set { myRow["Ref"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}
		public CYDETOR.Data.DBDateTime DocDate
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime( myRow["DocDate"]); }
			set
			{
            // Only the date part is kept, so a value at 14:30 is stored as 00:00 of the same day;
            // a value with no HasValue stores DBNull.
            if (value.HasValue)
					myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject( (CYDETOR.Data.DBDateTime)((DateTime)value).Date);
				else
					myRow["DocDate"] = System.DBNull.Value;
			}
		}
		public CYDETOR.Data.DBDateTime DocDate2
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime( myRow["DocDate2"]); }
			set
			{
				// Same rule as DocDate: the time of day is dropped, and no value becomes DBNull.
				if (value.HasValue)
					myRow["DocDate2"] = CYDETOR.Data.Convert.ToDBObject( (CYDETOR.Data.DBDateTime)((DateTime)value).Date);
				else
					myRow["DocDate2"] = System.DBNull.Value;
			}
		}

		public CYDETOR.Data.DBDateTime TaxDate
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime( myRow["TaxDate"]); }
			set
			{
				// Same rule as DocDate: the time of day is dropped, and no value becomes DBNull.
				if (value.HasValue)
					myRow["TaxDate"] = CYDETOR.Data.Convert.ToDBObject( (CYDETOR.Data.DBDateTime)((DateTime)value).Date);
				else
					myRow["TaxDate"] = System.DBNull.Value;
			}
		}

		public CYDETOR.Data.DBString DisplayTerm
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["DisplayTerm"]); }
			set { myRow["DisplayTerm"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}

		public CYDETOR.Data.DBDateTime DueDate
		{
			// DueDate has no setter here.
			get { return CYDETOR.Data.Convert.ToDBDateTime( myRow["DueDate"]); }
		}

		public CYDETOR.Data.DBString Description
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["Description"]); }
			set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}

		public CYDETOR.Data.DBString PurchaseAgent
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["PurchaseAgent"]); }
			set { myRow["PurchaseAgent"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}

		public CYDETOR.Data.DBString CurrencyCode
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["CurrencyCode"]); }
			set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}

      //Version 1.8.0 change - start
		public CYDETOR.Data.DBDecimal CurrencyRate
		{
			get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["CurrencyRate"]); }
         // The DecimalSetting is looked up again on every write rather than held in a field, and
         // the rate is rounded before it is stored.
         set { myRow["CurrencyRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); } //Version 1.8.0 change
		}
      //Version 1.8.0 change - end

      public DocumentRoundingMethod RoundingMethod
      {
         // The cell is unboxed directly to the enum, so it must hold the integer the setter
         // writes; there is no null handling in the getter.
         get { return (DocumentRoundingMethod)myRow["RoundingMethod"]; }
         set { myRow["RoundingMethod"] = (int)value; }
      }

		public CYDETOR.Data.DBDecimal Total { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["Total"]); } }
		public CYDETOR.Data.DBDecimal LocalTotal { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["LocalTotal"]); } }
		public CYDETOR.Data.DBDecimal Total2 { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["Total2"]); } }
		public CYDETOR.Data.DBDecimal LocalTotal2 { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["LocalTotal2"]); } }
		public CYDETOR.Data.DBDecimal ExTax { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["ExTax"]); } }
		public CYDETOR.Data.DBDecimal LocalExTax { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["LocalExTax"]); } }
		public CYDETOR.Data.DBDecimal Tax { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["Tax"]); } }
		public CYDETOR.Data.DBDecimal LocalTax { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["LocalTax"]); } }
		public CYDETOR.Data.DBDecimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["TaxCurrencyTax"]); } }
		public CYDETOR.Data.DBDecimal NetTotal { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["NetTotal"]); } }
		public CYDETOR.Data.DBDecimal LocalNetTotal { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["LocalNetTotal"]); } }
		public CYDETOR.Data.DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["PaymentAmt"]); } }
		public CYDETOR.Data.DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["LocalPaymentAmt"]); } }
		public CYDETOR.Data.DBDecimal Outstanding { get { return CYDETOR.Data.Convert.ToDBDecimal( myRow["Outstanding"]); } }
		/// <summary>
		/// The flag is kept as text and turned into a bool by TextToBoolean; there is no setter
		/// here.
		/// </summary>
		public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); } }

		public bool IsJournal
		{
			get { return CYDETOR.Data.Convert.TextToBoolean( myRow["IsJournal"]); }
			// The bool is stored as text through BooleanToText, the inverse of the conversion used
			// by the getter.
			set { myRow["IsJournal"] = CYDETOR.Data.Convert.BooleanToText( value); }
		}
		/// <summary>
		/// Returns the raw cell, so a missing key comes back as DBNull.Value.
		/// </summary>
		public object JEKey { get { return myRow["JEKey"]; } }

		public CYDETOR.Data.DBString Note
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["Note"]); }
			set {
				// A value is rewritten into Arial rich text before it is stored, so reading it
				// back returns RTF rather than the text that was set. No value goes through
				// ToDBObject unchanged.
				if (value.HasValue)
					myRow["Note"] = Rtf.ToArialRichText( value);
				else
					myRow["Note"] = CYDETOR.Data.Convert.ToDBObject( value);
			}
		}

		public DBString ExternalLinkText
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["ExternalLink"]); }
			set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}

		/// <summary>
		/// Builds a new ExternalLink over the same ExternalLink column that ExternalLinkText reads
		/// and writes as plain text.
		/// </summary>
		public ExternalLink ExternalLink { get { return new ExternalLink( myRow, "ExternalLink"); } }

		public CYDETOR.Data.DBDateTime LastModified { get { return CYDETOR.Data.Convert.ToDBDateTime( myRow["LastModified"]); } }
		public CYDETOR.Data.DBString LastModifiedUserID { get { return CYDETOR.Data.Convert.ToDBString( myRow["LastModifiedUserID"]); } }
		public CYDETOR.Data.DBDateTime CreatedTimeStamp { get { return CYDETOR.Data.Convert.ToDBDateTime( myRow["CreatedTimeStamp"]); } }
		public CYDETOR.Data.DBString CreatedUserID { get { return CYDETOR.Data.Convert.ToDBString( myRow["CreatedUserID"]); } }

		public CYDETOR.Data.DBString SourceType
		{
			get { return CYDETOR.Data.Convert.ToDBString( myRow["SourceType"]); }
			set { myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject( value); }
		}

		public object SourceKey
		{
			get { return myRow["SourceKey"]; }
			// Stored exactly as given, with no DBNull conversion, unlike the DB*-typed setters.
			set { myRow["SourceKey"] = value; }
		}

        public CYDETOR.Data.DBString RefNo2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["RefNo2"]); }
            set { myRow["RefNo2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

      public CYDETOR.Data.DBDateTime AgingDate
      {
         get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["AgingDate"]); }
         set
         {
            // Same rule as DocDate: the time of day is dropped, and no value becomes DBNull.
            if (value.HasValue)
               myRow["AgingDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime)((DateTime)value).Date);
            else
               myRow["AgingDate"] = System.DBNull.Value;
         }
      }

      public DBString SupplierInvoiceNo
      {
         // Goes through ToString, so a DBNull cell reads as an empty string rather than a DBString
         // with no value.
         get { return (DBString)myRow["SupplierInvoiceNo"].ToString(); }
         set { myRow["SupplierInvoiceNo"] = value; }
      }

      public DBString SupplierDNNo
      {
         // Same as SupplierInvoiceNo: a DBNull cell reads as an empty string.
         get { return (DBString)myRow["SupplierDNNo"].ToString(); }
         set { myRow["SupplierDNNo"] = value; }
      }

      public string Reason
      {
         // A plain string: a DBNull cell reads as "", and the setter writes the value unconverted.
         get { return myRow["Reason"].ToString(); }
         set { myRow["Reason"] = value; }
      }
 
      public bool InclusiveTax
      {
         // Stored as text and converted with TextToBoolean and BooleanToText, like IsJournal.
         get { return CYDETOR.Data.Convert.TextToBoolean(myRow["InclusiveTax"]); }
         set { myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); }
      }


      /// <summary>
      /// The taxable amounts in document, local and tax currency can only be read here.
      /// </summary>
      public DBDecimal TaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); } }
      public DBDecimal LocalTaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableAmt"]); } }
      public DBDecimal TaxCurrencyTaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]); } }
	}
}
