/*
 * Gives typed access to an APCN master row and its detail table, along with argument objects for
 * events around saving, deleting, adding details and column changes, and for document preview.
 * APCNRecord and APCNDetailRecord read columns into nullable DB wrapper types and write them back
 * through Convert.ToDBObject, rounding money, rate and percent values through DecimalSetting. The
 * event argument classes keep the APCNEntity and DBSetting, and build a new record over the live
 * rows each time a record property is read. The before-save and before-delete arguments carry an
 * abort flag and an error message that a handler can set.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using System.Windows.Forms;
using System.Security.Permissions;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    /// <summary>
    /// Holds a company name, currency code, currency rate and documents table fixed at
    /// construction; it keeps a reference to the DataTable passed in, so later changes to that
    /// table show through Documents.
    /// </summary>
    public class APCNCreditorData
    {
        private string myCompanyName;
        private string myCurrencyCode;
        private decimal myCurrencyRate;
        private DataTable myDocuments;

        public string CompanyName
        {
            get { return myCompanyName; }
        }

        public string CurrencyCode
        {
            get { return myCurrencyCode; }
        }

        public decimal CurrencyRate
        {
            get { return myCurrencyRate; }
        }

        public DataTable Documents
        {
            get { return myDocuments; }
        }

        public APCNCreditorData(string companyName, string currencyCode, decimal currencyRate, DataTable documents)
        {
            myCompanyName = companyName;
            myCurrencyCode = currencyCode;
            myCurrencyRate = currencyRate;
            myDocuments = documents;
        }
    }

    /// <summary>
    /// Typed view over the master row, paired with its detail table so the detail lines can be
    /// reached as APCNDetailRecord objects.
    /// </summary>
    public class APCNRecord : BaseRecord
	{
		private DataTable myDetailTable;
		private DBSetting myDBSetting;

		internal APCNRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
			: base(row)
		{
			myDetailTable = detailTable;
			myDBSetting = dbSetting;
		}

		public DataTable DetailTable
		{
			get {return myDetailTable;}
		}

		/// <summary>
		/// The empty filter selects every row, sorted by Seq. CurrentRows leaves out deleted rows,
		/// and an empty table gives an empty array. Each call builds new wrappers over the same
		/// DataRows, so writes through them change the detail table itself.
		/// </summary>
		public APCNDetailRecord[] GetDetailRecords()
		{
			DataRow [] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
			APCNDetailRecord [] records = new APCNDetailRecord [rows.Length];
			for (int i = 0; i < rows.Length; i++)
				records[i] = new APCNDetailRecord(myDBSetting, rows[i]);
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
			set	{ myRow["DocNo"] = Convert.ToDBObject(value); }
		}

		public DBString CreditorCode
        {
            get { return Convert.ToDBString(myRow["CreditorCode"]); }
			set	{ myRow["CreditorCode"] = Convert.ToDBObject(value); }
		}

		public DBString JournalType
		{
			get { return Convert.ToDBString(myRow["JournalType"]); }
			set	{ myRow["JournalType"] = Convert.ToDBObject(value); }
		}

		public DBString CNType
		{
			get	{ return Convert.ToDBString(myRow["CNType"]); }
			set	{ myRow["CNType"] = Convert.ToDBObject(value); }
		}

		public DBString Ref
		{
			get	{ return Convert.ToDBString(myRow["Ref"]); }
			set	{ myRow["Ref"] = Convert.ToDBObject(value); }
		}

		public DBDateTime DocDate
		{
			get	{ return Convert.ToDBDateTime(myRow["DocDate"]); }
			// Only the date part is stored, so a value carrying a time of day is saved as midnight
			// of that day; a value with no date stores DBNull.
			set	
			{
				if (value.HasValue)
					myRow["DocDate"] = Convert.ToDBObject(((DateTime)value).Date);
				else
					myRow["DocDate"] = System.DBNull.Value;
			}
		}

		public DBDateTime DocDate2
		{
			get { return Convert.ToDBDateTime(myRow["DocDate2"]); }
			set	
			{
				if (value.HasValue)
					myRow["DocDate2"] = Convert.ToDBObject(((DateTime)value).Date);
				else
					myRow["DocDate2"] = System.DBNull.Value;
			}
		}

        public DBDateTime TaxDate
        {
            get { return Convert.ToDBDateTime(myRow["TaxDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["TaxDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["TaxDate"] = System.DBNull.Value;
            }
        }


		public DBString Description
		{
			get { return Convert.ToDBString(myRow["Description"]); }
			set	{ myRow["Description"] = Convert.ToDBObject(value); }
		}
       
		public DBString CurrencyCode
		{
			get { return Convert.ToDBString(myRow["CurrencyCode"]); }
			set	{ myRow["CurrencyCode"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// The DecimalSetting is looked up on each assignment and the rate is rounded to
		/// currency-rate precision before storing.
		/// </summary>
		public DBDecimal CurrencyRate
		{
			get { return Convert.ToDBDecimal(myRow["CurrencyRate"]); }
			set	{ myRow["CurrencyRate"] = Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
		}

		public DocumentRoundingMethod RoundingMethod
		{
			// The getter casts the stored object straight to the enum, so the column must hold an
			// integer; the setter stores the enum's integer value.
			get { return (DocumentRoundingMethod)myRow["RoundingMethod"]; }
			set	{ myRow["RoundingMethod"] = (int)(value); }
		}

		public DBDecimal Total
		{
			get { return Convert.ToDBDecimal(myRow["Total"]); }
		}

		public DBDecimal LocalTotal
		{
			get	{ return Convert.ToDBDecimal(myRow["LocalTotal"]);	}
		}

		public DBDecimal Total2
		{
			get { return Convert.ToDBDecimal(myRow["Total2"]); }
		}

		public DBDecimal LocalTotal2
		{
			get { return Convert.ToDBDecimal(myRow["LocalTotal2"]); }
		}

		public DBDecimal ExTax
		{
			get { return Convert.ToDBDecimal(myRow["ExTax"]); }
		}

		public DBDecimal LocalExTax
		{
			get { return Convert.ToDBDecimal(myRow["LocalExTax"]); }
		}

		public DBDecimal Tax
		{
			get { return Convert.ToDBDecimal(myRow["Tax"]); }
		}

		public DBDecimal LocalTax
		{
			get { return Convert.ToDBDecimal(myRow["LocalTax"]); }
		}

		public DBDecimal TaxCurrencyTax
		{
			get { return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
		}

		public DBDecimal NetTotal
		{
			get { return Convert.ToDBDecimal(myRow["NetTotal"]); }
		}

		public DBDecimal LocalNetTotal
		{
			get { return Convert.ToDBDecimal(myRow["LocalNetTotal"]); }
		}

		public DBDecimal KnockOffAmt
		{
			get { return Convert.ToDBDecimal(myRow["KnockOffAmt"]); }
		}

		public DBDecimal RefundAmt
		{
			get { return Convert.ToDBDecimal(myRow["RefundAmt"]); }
		}

		/// <summary>
		/// Cancelled is stored as text and decoded by TextToBoolean; unlike IsJournal, it has no
		/// setter here.
		/// </summary>
		public bool Cancelled
		{
			get { return Convert.TextToBoolean(myRow["Cancelled"]); }
		}

		public bool IsJournal
		{
			get { return Convert.TextToBoolean(myRow["IsJournal"]); }
			set { myRow["IsJournal"] = Convert.BooleanToText(value); }
		}

		public object JEKey
		{
			get {	return myRow["JEKey"];}
		}

		public DBString Note
		{
			get { return Convert.ToDBString(myRow["Note"]); }
			// Non-null text is converted to Arial rich text before it is stored, so the getter
			// returns rich text, not the plain string assigned; a null value is stored through
			// ToDBObject.
			set
			{
				if (value.HasValue)
					myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
				else
					myRow["Note"] = Convert.ToDBObject(value);
			}
		}

		public DBString ExternalLinkText
		{
			get { return Convert.ToDBString(myRow["ExternalLink"]); }
			set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Each read builds a new ExternalLink over the ExternalLink column, the same column that
		/// ExternalLinkText reads and writes as plain text.
		/// </summary>
		public Common.ExternalLink ExternalLink
		{
			get { return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink"); }
		}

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
			set { myRow["SourceKey"] = value; }
		}

		public DBString RefNo2
		{
			get { return Convert.ToDBString(myRow["RefNo2"]); }
			set { myRow["RefNo2"] = Convert.ToDBObject(value); }
		}

		public DBString SupplierInvoiceNo
		{
			// Going through ToString makes a DBNull column read as an empty string rather than a
			// null DBString.
			get { return (DBString)myRow["SupplierInvoiceNo"].ToString(); }
			set { myRow["SupplierInvoiceNo"] = value; }
		}

		public DBString SupplierCNNo
		{
			get { return (DBString)myRow["SupplierCNNo"].ToString(); }
			set { myRow["SupplierCNNo"] = value; }
		}

		public string Reason
		{
			get { return myRow["Reason"].ToString(); }
			set { myRow["Reason"] = value; }
		}

        public bool InclusiveTax
        {
            get { return Convert.TextToBoolean(myRow["InclusiveTax"]); }
            set { myRow["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        public DBDecimal TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TaxableAmt"]); }
        }

        public DBDecimal LocalTaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["LocalTaxableAmt"]); }
        }

        public DBDecimal TaxCurrencyTaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]); }
        }
    }

	/// <summary>
	/// Typed view over one detail row. Unlike APCNDTLEntity, Seq is read-only here, and the Tax
	/// setter writes the Tax column directly after rounding it to currency precision, rather than
	/// going through TaxAdjustment.
	/// </summary>
	public class APCNDetailRecord : BaseRecord
	{
		private DBSetting myDBSetting;
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		internal APCNDetailRecord(DBSetting dbSetting, DataRow row)
			: base(row)
		{
			myDBSetting = dbSetting;
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
		}

		public int Seq
		{
			get {	return Convert.ToInt32(myRow["Seq"]); }
		}

		public DBString AccNo
		{
			get { return Convert.ToDBString(myRow["AccNo"]); }
			set	{ myRow["AccNo"] = Convert.ToDBObject(value); 	}
		}

		/// <summary>
		/// The rounding helpers used here take and return DB-nullable values, so a null input is
		/// written as a database null instead of a rounded number.
		/// </summary>
		public DBDecimal ToAccountRate
		{
			get { return Convert.ToDBDecimal(myRow["ToAccountRate"]); }
			set	{ myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
		}

		public DBString Description
		{
			get { return Convert.ToDBString(myRow["Description"]); }
			set	{ myRow["Description"] = Convert.ToDBObject(value); }
		}

		public DBString ProjNo
		{
			get { return Convert.ToDBString(myRow["ProjNo"]); }
			set	{ myRow["ProjNo"] = Convert.ToDBObject(value); }
		}

		public DBString DeptNo
		{
			get { return Convert.ToDBString(myRow["DeptNo"]); }
			set	{ myRow["DeptNo"] = Convert.ToDBObject(value); }
		}

		public DBString TaxType
		{
			get { return Convert.ToDBString(myRow["TaxType"]); }
			set	{ myRow["TaxType"] = Convert.ToDBObject(value); }
		}

		public CYDETOR.TelroNex.Tax.TaxSupplyPurchase SupplyPurchase
		{
			// As on the entity, only the text "S" reads as SUPPLY; anything else reads as
			// PURCHASE, and the setter stores "S" or "P".
			get { return myRow["SupplyPurchase"].ToString() == "S" ? CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY : CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE; }
			set { if (value == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY) myRow["SupplyPurchase"] = "S"; else myRow["SupplyPurchase"] = "P"; }
		}

		public DBDecimal TaxRate
		{
			get { return Convert.ToDBDecimal(myRow["TaxRate"]); }
			set	{ myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); }
		}

		public DBDecimal Tax
		{
			get { return Convert.ToDBDecimal(myRow["Tax"]); }
			set	{ myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		public DBDecimal LocalTax
		{
			get { return Convert.ToDBDecimal(myRow["LocalTax"]); }
		}

		public DBDecimal TaxCurrencyTax
		{
			get { return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
		}

		public DBDecimal Amount
		{
			get { return Convert.ToDBDecimal(myRow["Amount"]); }
			set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		public DBDecimal SubTotal
		{
			get	{	return Convert.ToDBDecimal(myRow["SubTotal"]);}
		}

		public DBDecimal LocalSubTotal
		{
			get { return Convert.ToDBDecimal(myRow["LocalSubTotal"]);	}
		}

		public DBDecimal NetAmount
		{
			get { return Convert.ToDBDecimal(myRow["NetAmount"]); }
		}

		public DBDecimal LocalNetAmount
		{
			get { return Convert.ToDBDecimal(myRow["LocalNetAmount"]); }
		}

		public DBDecimal KnockOffAmount
		{
			get { return Convert.ToDBDecimal(myRow["KnockOffAmount"]); }
		}
	}
	
	/// <summary>
	/// Base for the APCN event arguments; it keeps the entity and database setting and does not
	/// derive from EventArgs.
	/// </summary>
	[Serializable]
	public class APCNEventArgs
	{
		private APCNEntity myCN;
		private DBSetting myDBSetting;

		internal APCNEventArgs(APCNEntity cn, DBSetting dbSetting)
		{
			myCN = cn;
			myDBSetting = dbSetting;
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public APCNRecord MasterRecord
		{
			// A new APCNRecord is built on each read over the first row of the entity's master
			// table and its detail table, so the master table must hold at least one row.
			get
			{
				return new APCNRecord(myDBSetting, myCN.APCNTable.Rows[0], myCN.APCNDTLTable );
			}
		}
	}


	[Serializable]
	public class APCNBeforeSaveEventArgs : APCNEventArgs
	{
		/// <summary>
		/// The flag is internal, so code outside the assembly can only raise it through AbortSave
		/// and cannot clear it again.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// The message starts as an empty string, not null.
		/// </summary>
		private string myErrorMessage = "";

		internal APCNBeforeSaveEventArgs(APCNEntity cn, DBSetting dbSetting)
			: base(cn, dbSetting)
		{
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}
		
		public void AbortSave()
		{
			myAbort = true;
		}
	}


	[Serializable]
	public class APCNBeforeDeleteEventArgs : APCNEventArgs
	{
		/// <summary>
		/// Same abort scheme as the before-save arguments: code outside the assembly can only set
		/// the flag to true, through AbortDelete.
		/// </summary>
		internal bool myAbort;
		private string myErrorMessage = "";

		internal APCNBeforeDeleteEventArgs(APCNEntity cn, DBSetting dbSetting)
			: base(cn, dbSetting)
		{
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}
		
		public void AbortDelete()
		{
			myAbort = true;
		}
	}


	[Serializable]
	public class APCNMasterColumnChangedEventArgs: APCNEventArgs
	{
		private string myColumnName;

		/// <summary>
		/// The column name is kept exactly as passed in.
		/// </summary>
		internal APCNMasterColumnChangedEventArgs(string columnName, APCNEntity cn, DBSetting dbSetting)
			: base(cn, dbSetting)
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}
	}

	[Serializable]
	public class APCNNewDetailEventArgs : APCNEventArgs
	{
		private DataRow myDetailRow;
		/// <summary>
		/// Kept here as well as in the base class because the base field is private and
		/// CurrentDetailRecord needs it.
		/// </summary>
		private DBSetting myDBSetting;

		internal APCNNewDetailEventArgs(APCNEntity cn, DataRow detailRow, DBSetting dbSetting)
			: base(cn, dbSetting)
		{
			myDetailRow = detailRow;
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Each read wraps the same detail row in a new record, so changes made through it go
		/// straight into the detail table.
		/// </summary>
		public APCNDetailRecord CurrentDetailRecord
		{
			get
			{
				return new APCNDetailRecord(myDBSetting, myDetailRow);
			}
		}
	}

	[Serializable]
	public class APCNDetailColumnChangedEventArgs: APCNEventArgs
	{
		private string myColumnName;
		private DataRow myDetailRow;
		private DBSetting myDBSetting;

		/// <summary>
		/// Carries both the changed column name and the detail row it belongs to, so a handler can
		/// read the new value through CurrentDetailRecord.
		/// </summary>
		internal APCNDetailColumnChangedEventArgs(string columnName, APCNEntity cn, DataRow detailRow, DBSetting dbSetting)
			: base(cn, dbSetting)
		{
			myColumnName = columnName;
			myDetailRow = detailRow;
			myDBSetting = dbSetting;
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		public APCNDetailRecord CurrentDetailRecord
		{
			get
			{
				return new APCNDetailRecord(myDBSetting, myDetailRow);
			}
		}
	}

    /// <summary>
    /// All three permission flags start as true, so a handler only has to clear the actions it
    /// wants to block.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;

        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
        }

        public EmailAndFaxInfo EmailAndFaxInfo
        {
            get { return myEmailAndFaxInfo; }
        }

        public long DocKey
        {
            get { return myDocKey; }
        }

        public bool AllowPrint
        {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }

        public bool AllowPreview
        {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }

        public bool AllowExport
        {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }
    }
}
