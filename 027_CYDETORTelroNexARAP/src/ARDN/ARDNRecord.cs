using System;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	 /// <summary>
    /// Data Access Class for ARDN
    /// </summary>
    public class ARDNRecord : BaseRecord
    {
        /// <summary>
        /// The detail table is passed in with the header row, so every detail record created here
        /// works on that same table.
        /// </summary>
        private DataTable myDetailTable;
        private DecimalSetting myDecimalSetting;
        /// <summary>
        /// Kept so that detail records created from this header round amounts with the same
        /// settings.
        /// </summary>
        private DBSetting myDBSetting;

  	    /// <summary>
  	    /// Internal method for create a ARDNRecord object that maintain the data for Tables: ARDN and ARDNDTL
  	    /// Any insert/update/delete the record column will reflect to the data row.
  	    /// </summary>
   	    internal ARDNRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
            : base(row)
        {
            myDetailTable = detailTable;
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }


  	    /// <summary>
  	    /// Get the internal data table use by this record ARDNDTLTable
  	    /// </summary>
  	    public DataTable DetailTable
  	    {
  	        get { return myDetailTable; }
  	    }
  	    
        /// <summary>
        /// Get all detail records
        /// </summary>
        public ARDNDetailRecord[] GetDetailRecords()
        {
            // Rows come back ordered by Seq, and rows marked as deleted are left out because only
            // current rows are selected.
            DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            ARDNDetailRecord[] records = new ARDNDetailRecord[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                records[i] = new ARDNDetailRecord(myDBSetting, rows[i]);
            }
            return records;
        }
      	#region Properties

        /// <summary>
        /// Column DocKey (INT64)
        /// </summary>
        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }

        /// <summary>
        /// Column GLTrxID (INT64)
        /// </summary>
        public DBInt64 GLTrxID
        {
            // Read-only; the header exposes no way to set this link.
            get { return Convert.ToDBInt64(myRow["GLTrxID"]); }
        }

        /// <summary>
        /// Column DocNo (VARCHAR(20))
        /// </summary>
        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column DebtorCode (VARCHAR(20))
        /// </summary>
        public DBString DebtorCode
        {
            get { return Convert.ToDBString(myRow["DebtorCode"]); }
            set { myRow["DebtorCode"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column JournalType (VARCHAR(15))
        /// </summary>
        public DBString JournalType
        {
            get { return Convert.ToDBString(myRow["JournalType"]); }
            set { myRow["JournalType"] = Convert.ToDBObject(value); }
        }

      	/// <summary>
        /// Column DNType (VARCHAR(20))
        /// </summary>
        public DBString DNType
        {
            get { return Convert.ToDBString(myRow["DNType"]); }
            set { myRow["DNType"] = Convert.ToDBObject(value); }
        }

      	/// <summary>
        /// Column Ref (VARCHAR(30))
        /// </summary>
        public DBString Ref
        {
            get { return Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column DocDate (DATETIME)
        /// </summary>
        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            // Only the date part is stored, so any time of day is dropped; no value clears the
            // column to DBNull.
            set { if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject(((DateTime)value).Date);
                  else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Column TaxDate (DATETIME)
        /// </summary>
        public DBDateTime TaxDate
        {
            get { return Convert.ToDBDateTime(myRow["TaxDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["TaxDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["TaxDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Column DisplayTerm (VARCHAR(100))
        /// </summary>
        public DBString DisplayTerm
        {
            get { return Convert.ToDBString(myRow["DisplayTerm"]); }
            set { myRow["DisplayTerm"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column DueDate (DATETIME)
        /// </summary>
        public DBDateTime DueDate
        {
            // Read-only, so the due date is never set directly through this class.
            get { return Convert.ToDBDateTime(myRow["DueDate"]); }
        }

        /// <summary>
        /// Column Description (Memo)
        /// </summary>
        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }
       
        /// <summary>
        /// Column SalesAgent (VARCHAR(10))
        /// </summary>
        public DBString SalesAgent
        {
            get { return Convert.ToDBString(myRow["SalesAgent"]); }
            set { myRow["SalesAgent"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column CurrencyCode (VARCHAR(3))
        /// </summary>
        public DBString CurrencyCode
        {
            get { return Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column CurrencyRate (Numeric)
        /// </summary>
        public DBDecimal CurrencyRate
        {
            get { return Convert.ToDBDecimal(myRow["CurrencyRate"]); }
            // Rounded to the currency-rate precision; the DB-object form also lets an empty value
            // through as a database null.
            set { myRow["CurrencyRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
        }

        /// <summary>
        /// Column RoundingMethod (Int32)
        /// </summary>
        public DocumentRoundingMethod RoundingMethod
        {
            // Cast straight from the stored value, so the column must hold a non-null Int32;
            // DBNull would throw on read.
            get { return (DocumentRoundingMethod)myRow["RoundingMethod"]; }
            set { myRow["RoundingMethod"] = (int)value; }
        }

        /// <summary>
        /// Column Total (Numeric)
        /// </summary>
        public DBDecimal Total
        {
            // Read-only like the other totals and balances on the header.
            get { return Convert.ToDBDecimal(myRow["Total"]); }
        }

        /// <summary>
        /// Column LocalTotal (Numeric)
        /// </summary>
        public DBDecimal LocalTotal
        {
            get { return Convert.ToDBDecimal(myRow["LocalTotal"]); }
        }

        /// <summary>
        /// Column Total2 (Numeric)
        /// </summary>
        public DBDecimal Total2
        {
            get { return Convert.ToDBDecimal(myRow["Total2"]); }
        }

        /// <summary>
        /// Column LocalTotal2 (Numeric)
        /// </summary>
        public DBDecimal LocalTotal2
        {
            get { return Convert.ToDBDecimal(myRow["LocalTotal2"]); }
        }

        /// <summary>
        /// Column ExTax (Numeric)
        /// </summary>
        public DBDecimal ExTax
        {
            get { return Convert.ToDBDecimal(myRow["ExTax"]); }
        }

        /// <summary>
        /// Column LocalExTax (Numeric)
        /// </summary>
        public DBDecimal LocalExTax
        {
            get { return Convert.ToDBDecimal(myRow["LocalExTax"]); }
        }

        /// <summary>
        /// Column Tax (Numeric)
        /// </summary>
        public DBDecimal Tax
        {
            get { return Convert.ToDBDecimal(myRow["Tax"]); }
        }

        /// <summary>
        /// Column LocalTax (Numeric)
        /// </summary>
        public DBDecimal LocalTax
        {
            get { return Convert.ToDBDecimal(myRow["LocalTax"]); }
        }

        /// <summary>
        /// Column TaxCurrencyTax (Numeric)
        /// </summary>
        public DBDecimal TaxCurrencyTax
        {
            get { return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
        }

        /// <summary>
        /// Column NetTotal (Numeric)
        /// </summary>
        public DBDecimal NetTotal
        {
            get { return Convert.ToDBDecimal(myRow["NetTotal"]); }
        }

        /// <summary>
        /// Column LocalNetTotal (Numeric)
        /// </summary>
        public DBDecimal LocalNetTotal
        {
            get { return Convert.ToDBDecimal(myRow["LocalNetTotal"]); }
        }

        /// <summary>
        /// Column PaymentAmt (Numeric)
        /// </summary>
        public DBDecimal PaymentAmt
        {
            get { return Convert.ToDBDecimal(myRow["PaymentAmt"]); }
        }

        /// <summary>
        /// Column LocalPaymentAmt (Numeric)
        /// </summary>
        public DBDecimal LocalPaymentAmt
        {
            get { return Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); }
        }

        /// <summary>
        /// Column Outstanding (Numeric)
        /// </summary>
        public DBDecimal Outstanding
        {
            get { return Convert.ToDBDecimal(myRow["Outstanding"]); }
        }

        /// <summary>
        /// Column Cancelled (CHAR(1))
        /// </summary>
        public bool Cancelled
        {
            // Read-only; the cancelled state cannot be changed through this record.
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
        }

        /// <summary>
        /// Column IsJournal (CHAR(1))
        /// </summary>
        public bool IsJournal
        {
            get { return Convert.TextToBoolean(myRow["IsJournal"]); }
            set { myRow["IsJournal"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Column JEKey (Int64)
        /// </summary>
        public object JEKey
        {
            // Raw column value; DBNull.Value when the note has no journal key.
            get { return myRow["JEKey"]; }
        }

      	/// <summary>
        /// Column Note (Memo)
        /// </summary>
        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set
            {
                // Any text given is stored converted to rich text; an empty value goes in
                // unconverted.
                if (value.HasValue)
                    myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = Convert.ToDBObject(value);
            }
        }

      	
        /// <summary>
        /// Column ExternalLink (VARCHAR(254))
        /// </summary>
        public DBString ExternalLinkText
        {
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }
        
        /// <summary>
        /// A new wrapper over the same ExternalLink column is built on every read, so it always
        /// reflects the row's current text.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get { return new ExternalLink(myRow, "ExternalLink"); }
        }

        /// <summary>
        /// Column LastModified (DateTime)
        /// </summary>
        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }

        /// <summary>
        /// Column LastModifiedUserID (VARCHAR(20))
        /// </summary>
        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }

        /// <summary>
        /// Column CreatedTimeStamp (DateTime)
        /// </summary>
        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        /// <summary>
        /// Column CreatedUserID (VARCHAR(20))
        /// </summary>
        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        /// <summary>
        /// Column SourceType (VARCHAR(30))
        /// </summary>
        public DBString SourceType
        {
            get { return Convert.ToDBString(myRow["SourceType"]); }
            set { myRow["SourceType"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column SourceKey (Int64)
        /// </summary>
        public object SourceKey
        {
            get { return myRow["SourceKey"]; }
            // Stored exactly as given with no null-to-DBNull conversion, unlike SourceDtlKey on
            // the detail line.
            set { myRow["SourceKey"] = value; }
        }

        /// <summary>
        /// Column RefNo2 (VARCHAR(20))
        /// </summary>
        public DBString RefNo2
        {
            get { return Convert.ToDBString(myRow["RefNo2"]); }
            set { myRow["RefNo2"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column AgingDate (DateTime)
        /// </summary>
        public DBDateTime AgingDate
        {
            get { return Convert.ToDBDateTime(myRow["AgingDate"]); }
            set { if (value.HasValue)
                      myRow["AgingDate"] = Convert.ToDBObject(((DateTime)value).Date);
                  else
                    myRow["AgingDate"] = DBNull.Value;
            
            }
        }

        /// <summary>
        /// Column TaxableAmt (Numeric)
        /// </summary>
        public DBDecimal TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TaxableAmt"]); }
        }

        /// <summary>
        /// Column LocalTaxableAmt (Numeric)
        /// </summary>
        public DBDecimal LocalTaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["LocalTaxableAmt"]); }
        }

        /// <summary>
        /// Column TaxCurrencyTaxableAmt (Numeric)
        /// </summary>
        public DBDecimal TaxCurrencyTaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]); }
        }


		#endregion Properties
	}
}
