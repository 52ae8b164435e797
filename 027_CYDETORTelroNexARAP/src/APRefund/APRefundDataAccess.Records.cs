/*
 * Provides typed record wrappers over an AP refund's master row, its payment detail rows and a
 * withholding tax detail row. Values come back as the library's DB types, such as DBString and
 * DBDecimal, so callers can test HasValue, which some setters here also test. APRefundRecord keeps
 * the detail table beside its master row and hands out detail records sorted by Seq on request.
 * Setters write straight into the wrapped rows, converting through Convert.ToDBObject and rounding
 * money and rates with the DecimalSetting that belongs to the DBSetting. Several master values,
 * such as the totals, keys and audit columns, are read-only here.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using Convert = CYDETOR.Data.Convert;

using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	/// <summary>
	/// Wraps the master row; myDetailTable has to be the table that holds this refund's payment
	/// lines, since GetDetailRecords reads from it.
	/// </summary>
	public class APRefundRecord : BaseRecord
	{
		DataTable myDetailTable;
		DBSetting myDBSetting;

		internal APRefundRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
			: base(row)
		{
			myDetailTable = detailTable;
			myDBSetting = dbSetting;
		}


		public DataTable DetailTable
		{
			get { return myDetailTable; }
		}


		/// <summary>
		/// Each call selects the current rows of the detail table, leaving deleted rows out, sorts
		/// them by Seq, and wraps each in a new APRefundDetailRecord over the live row; an empty
		/// table gives an empty array.
		/// </summary>
		public APRefundDetailRecord[] GetDetailRecords()
		{
			DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
			APRefundDetailRecord[] records = new APRefundDetailRecord[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				records[i] = new APRefundDetailRecord(myDBSetting, rows[i]);
			}

			return records;
		}

		public long DocKey
		{
			get { return Convert.ToInt64(myRow["DocKey"]); }
		}
		
		public DBInt64 GLTrxID
        {
            get { return Convert.ToDBInt64(myRow["GLTrxID"]); }
        }
        
        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); ; }
        }

		public DBString CreditorCode
		{
			get { return Convert.ToDBString(myRow["CreditorCode"]); }
			set { myRow["CreditorCode"] = Convert.ToDBObject(value); ; }
		}
		
		public DBDateTime DocDate
		{
			get { return Convert.ToDBDateTime(myRow["DocDate"]); }
			// A present value is cut to its date part before storing, so the time of day never
			// reaches the column; a value without HasValue writes DBNull.Value.
			set 
			{
				if (value.HasValue)
				{
					myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				}
				else
				{
					myRow["DocDate"] = DBNull.Value;
				}
			}
        }
        
        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }
       
		public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); ; }
        }
        
        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); ; }
        }
        
        public DBString CurrencyCode
        {
            get { return Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = Convert.ToDBObject(value); ; }
        }
        
        /// <summary>
        /// Exchange rates are rounded to currency-rate precision; the DecimalSetting is looked up
        /// on every set instead of being cached.
        /// </summary>
        public DBDecimal ToCreditorRate
        {
            get { return Convert.ToDBDecimal(myRow["ToCreditorRate"]); }
            set 
			{
				myRow["ToCreditorRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value);
			}
    	}
    	
    	public DBDecimal ToHomeRate
        {
            get { return Convert.ToDBDecimal(myRow["ToHomeRate"]); }
            set 
			{
				myRow["ToHomeRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value);
			}
		}
		
		/// <summary>
		/// PaymentAmt, LocalPaymentAmt and KnockOffAmt have no setter here, so refund totals cannot
		/// be changed through this record.
		/// </summary>
		public DBDecimal PaymentAmt
        {
            get { return Convert.ToDBDecimal(myRow["PaymentAmt"]); }
   		}

		public DBDecimal LocalPaymentAmt
        {
            get { return Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); }
   		}

   		public DBDecimal KnockOffAmt
   		{
            get { return Convert.ToDBDecimal(myRow["KnockOffAmt"]); }
   		}
        
        /// <summary>
        /// Returned as the raw column value, with no conversion to a DB type.
        /// </summary>
        public object CBKey
        {
            get { return myRow["CBKey"]; }
        }
        
		public bool Cancelled
		{
			get { return Convert.TextToBoolean(myRow["Cancelled"]); }
		}
   	
        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            // A present value is converted by Misc.Rtf into Arial rich text before storing, so the
            // column holds rich text rather than the plain string given; a value without HasValue
            // goes through ToDBObject instead.
            set
            {
            	if (value.HasValue)
            	{
       	     	    myRow["Note"] = Misc.Rtf.ToArialRichText((string)value);
               	}
            	else
            	{
            		myRow["Note"] = Convert.ToDBObject(value);
            	}
            }
        }
        
        public DBString ExternalLinkText
        {
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set
            {
                myRow["ExternalLink"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Builds a new ExternalLink on each read over the same row and column that
        /// ExternalLinkText reads and writes.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get { return new ExternalLink(myRow, "ExternalLink"); }
        }
        
        /// <summary>
        /// LastModified, LastModifiedUserID, CreatedTimeStamp and CreatedUserID are read-only here.
        /// </summary>
        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }
        
        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }
        
        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }
        
        public DBString SourceType
        {
            get { return Convert.ToDBString(myRow["SourceType"]); }
            set { myRow["SourceType"] = Convert.ToDBObject(value); }
        }
        
        public object SourceKey
        {
            get { return myRow["SourceKey"]; }
            // The value is assigned unchanged, without the ToDBObject conversion that the other
            // setters use.
            set { myRow["SourceKey"] = value; }
        }
	}

	/// <summary>
	/// Typed view over one payment line row, as handed out by GetDetailRecords and by the detail
	/// event arguments; it has no Seq setter, so line order cannot be changed through it.
	/// </summary>
	public class APRefundDetailRecord : BaseRecord
	{
		DBSetting myDBSetting;
		
		internal APRefundDetailRecord(DBSetting dbSetting, DataRow row)
			: base(row)
		{
			myDBSetting = dbSetting;
		}

		public int Seq
		{
			get { return Convert.ToInt32(myRow["Seq"]); }
		}

    	public DBString PaymentMethod
    	{
    		get { return Convert.ToDBString(myRow["PaymentMethod"]); }
            set { myRow["PaymentMethod"] = Convert.ToDBObject(value); }
    	}
		
		public DBString PaymentBy
    	{
    		get { return Convert.ToDBString(myRow["PaymentBy"]); }
            set { myRow["PaymentBy"] = Convert.ToDBObject(value); }
    	}
    	
    	public DBDecimal ToBankRate
    	{
    		get { return Convert.ToDBDecimal(myRow["ToBankRate"]); }
            // Each rounding setter in this class fetches the DecimalSetting for myDBSetting at the
            // moment of the call.
            set { myRow["ToBankRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
    	}
    	
    	public DBString ChequeNo
    	{
    		get { return Convert.ToDBString(myRow["ChequeNo"]); }
            set { myRow["ChequeNo"] = Convert.ToDBObject(value); }
    	}
    	
		public DBInt32 FloatDay
		{
			get { return Convert.ToDBInt32(myRow["FloatDay"]); }
			set
			{
				myRow["FloatDay"] = Convert.ToDBObject(value);
			}
		}
    	
    	public DBDecimal BankCharge
    	{
    		get { return Convert.ToDBDecimal(myRow["BankCharge"]); }
            set { myRow["BankCharge"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
    	}
    	
    	public DBString BankChargeTaxType
    	{
    		get { return Convert.ToDBString(myRow["BankChargeTaxType"]); }
            set { myRow["BankChargeTaxType"] = Convert.ToDBObject(value); }
    	}
    	
    	public DBDecimal BankChargeTaxRate
    	{
    		get { return Convert.ToDBDecimal(myRow["BankChargeTaxRate"]); }
            set { myRow["BankChargeTaxRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
    	}
    	
    	public DBDecimal BankChargeTax
    	{
    		get { return Convert.ToDBDecimal(myRow["BankChargeTax"]); }
            set { myRow["BankChargeTax"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
    	}
    	
    	public DBString BankChargeTaxRefNo
    	{
    		get { return Convert.ToDBString(myRow["BankChargeTaxRefNo"]); }
            set { myRow["BankChargeTaxRefNo"] = Convert.ToDBObject(value); }
    	}
    	
    	public DBDecimal PaymentAmt
    	{
    		get { return Convert.ToDBDecimal(myRow["PaymentAmt"]); }
            set { myRow["PaymentAmt"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
    	}
    	
    	/// <summary>
    	/// CreditorPaymentAmt and LocalPaymentAmt are read-only here.
    	/// </summary>
    	public DBDecimal CreditorPaymentAmt
    	{
    		get { return Convert.ToDBDecimal(myRow["CreditorPaymentAmt"]); }
    	}
    	
    	public DBDecimal LocalPaymentAmt
    	{
    		get { return Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); }
    	}
    	
    	/// <summary>
    	/// Written with BooleanToText, the same text form the entity class uses for this column.
    	/// </summary>
    	public bool IsRCHQ
    	{
    		get { return Convert.TextToBoolean(myRow["IsRCHQ"]); }
    		set { myRow["IsRCHQ"] = Convert.BooleanToText(value); }
    	}
    	
    	public DBDateTime RCHQDate
		{
			get { return Convert.ToDBDateTime(myRow["RCHQDate"]); }
			set 
			{
				// Same rule as DocDate: the time part is dropped, and a value without HasValue
				// becomes DBNull.Value.
				if (value.HasValue)
				{
					myRow["RCHQDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				}
				else
				{
					myRow["RCHQDate"] = DBNull.Value;
				}
			}
		}

	}

	/// <summary>
	/// Unlike the detail record above, the DecimalSetting is fetched once in the constructor and
	/// reused by both rounding setters; WithholdingTaxRate is stored without rounding.
	/// </summary>
	public class WithholdingTaxDocDTLRecord : BaseRecord
	{
		DecimalSetting myDecimalSetting;
		
		internal WithholdingTaxDocDTLRecord(DBSetting dbSetting, DataRow row)
			: base(row)
		{
		    myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
		}

    	public DBDecimal PaymentAmt
    	{
    		get { return Convert.ToDBDecimal(myRow["PaymentAmt"]); }
            set { myRow["PaymentAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
    	}
    	
    	public DBString WithholdingTaxCode
    	{
    		get { return Convert.ToDBString(myRow["WithholdingTaxCode"]); }
            set { myRow["WithholdingTaxCode"] = Convert.ToDBObject(value); }
    	}
    	
    	public DBDecimal WithholdingTaxRate
    	{
    		get { return Convert.ToDBDecimal(myRow["WithholdingTaxRate"]); }
            set { myRow["WithholdingTaxRate"] = Convert.ToDBObject(value); }
    	}
    	
    	public DBDecimal WithholdingTax
    	{
    		get { return Convert.ToDBDecimal(myRow["WithholdingTax"]); }
            set { myRow["WithholdingTax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
    	}
	}
}
