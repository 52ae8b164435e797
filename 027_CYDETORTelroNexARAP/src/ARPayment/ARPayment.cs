/*
 * Presents rows of ADO.NET DataTables for an AR payment as typed properties, and defines the
 * argument objects handed to handlers around save, delete, column changes, new detail rows and GL
 * posting. The entity classes use plain CLR types, reject some bad input with exceptions and turn
 * null into DBNull.Value. The record classes use the DB* wrapper types and convert through
 * ToDBObject. Every setter writes straight into the wrapped DataRow, and amount and rate setters
 * round through a DecimalSetting fetched per DBSetting with GetOrCreate. The event-argument
 * classes build a fresh record wrapper on each property read, over the tables of the payment
 * entity they hold.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
	/// <summary>
	/// Wraps one payment detail row, so a change made here is visible at once to anything else
	/// reading the same table.
	/// </summary>
	public class ARPaymentDTLEntity : BaseRecord
	{
		private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// Returns the table that owns the row, which is the detail table shared by every sibling
        /// row, not a copy.
        /// </summary>
        public DataTable ARPaymentDTLTable { get { return this.myRow.Table; } }

        internal ARPaymentDTLEntity(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            this.myRow = row;
            this.myDBSetting = dbSetting;
            // The DecimalSetting is keyed by the DB setting and supplies the rounding that the
            // amount and rate setters below apply.
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Turns a null argument into DBNull.Value, the marker a DataRow uses for a missing field,
        /// and passes any other object through unchanged.
        /// </summary>
        private object DBValue(object o)
        {
            if (o != null)
                return o;
            else
                return DBNull.Value;
        }

        public long DtlKey { get { return CYDETOR.Data.Convert.ToInt64(this.myRow["DtlKey"]); } }

        public int Seq
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(this.myRow["Seq"]);

            }
            set
            {
                // Seq is 1-based and must name an existing position, so the valid range is 1 to
                // the count of rows not deleted, inclusive.
                if (value < 1 || value > new DataView(this.myRow.Table).Count)
                    throw new ArgumentOutOfRangeException("Seq");
                // A DataView with no filter set shows only current rows, so deleted rows neither
                // count toward the range above nor take part in the renumbering.
                DataView dv = new DataView(this.myRow.Table);
                dv.Sort = "Seq";
                

                // Collects every other row in Seq order, then puts this row back at the requested
                // slot, so the rows between its old and new places shift by one. Example: A=1,
                // B=2, C=3, D=4 and D.Seq set to 2 gives the list A, B, C, then A, D, B, C,
                // renumbered 1 to 4.
                ArrayList list = new ArrayList();
                foreach (DataRowView obj in dv)
                {
                    if (obj.Row != this.myRow)
                        list.Add(obj.Row);
                }
                list.Insert(value - 1, this.myRow);

                // Renumbers consecutively from 1 and writes only the values that differ, so rows
                // already at the right number are not modified.
                for (int i = 0; i < list.Count; i++)
                {
                    DataRow row = (DataRow)list[i];
                    if (CYDETOR.Data.Convert.ToInt32(row["Seq"]) != i + 1)
                        row["Seq"] = i + 1;
                }
            }
        }       

        public string PaymentMethod
        {
            get { return this.myRow["PaymentMethod"].ToString(); }
            set
            {
                // Unlike PaymentBy or ChequeNo, an empty method is refused rather than stored as
                // DBNull.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("PaymentMethod is empty.");
                this.myRow["PaymentMethod"] = value;
            }
        }

        public string PaymentBy
        {
            get { return this.myRow["PaymentBy"].ToString(); }
            set { this.myRow["PaymentBy"] = this.DBValue(value); }
        }

        public decimal ToBankRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["ToBankRate"]); }
            set
            {
                // Rates go through RoundCurrencyRate, while money amounts below go through
                // RoundCurrency.
                this.myRow["ToBankRate"] = this.myDecimalSetting.RoundCurrencyRate(value);
            }
        }

        public string ChequeNo
        {
            get { return this.myRow["ChequeNo"].ToString(); }
            set { this.myRow["ChequeNo"] = this.DBValue(value); }
        }

        public int FloatDay
        {
            get { return CYDETOR.Data.Convert.ToInt32(this.myRow["FloatDay"]); }
            // Stored as given, with no range check.
            set { this.myRow["FloatDay"] = value; }
        }

        public decimal BankCharge
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(this.myRow["BankCharge"]);
            }
            set
            {
                this.myRow["BankCharge"] = this.myDecimalSetting.RoundCurrency(value);
            }
        }
        public decimal PaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["PaymentAmt"]); }
            set
            {
                this.myRow["PaymentAmt"] = this.myDecimalSetting.RoundCurrency(value);
            }
        }
        /// <summary>
        /// These three amounts have no setter on this entity.
        /// </summary>
        public decimal WithholdingTax { get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["WithholdingTax"]); } }
        public decimal DebtorPaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["DebtorPaymentAmt"]); } }
        public decimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["LocalPaymentAmt"]); } }
        public bool IsRCHQ
        {
            // The flag is stored as text and converted each way with TextToBoolean and
            // BooleanToText.
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsRCHQ"]); }
            set { this.myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public object RCHQDate
        {
            get { return this.myRow["RCHQDate"]; }
            set
            {
                // Null becomes DBNull, and a DateTime loses its time of day (14:30 on a day is
                // stored as midnight of that day). Any other object is written as given.
                object v = this.DBValue(value);
                if (v is DateTime)
                    v = ((DateTime)v).Date;
                this.myRow["RCHQDate"] = v;
            }
        }

        public object DepositDocKey
        {
            get { return this.myRow["DepositDocKey"]; }
            set { this.myRow["DepositDocKey"] = this.DBValue(value); }
        }
        public object BankChargeProjNo { get { return this.myRow["BankChargeProjNo"]; } set { this.myRow["BankChargeProjNo"] = this.DBValue(value); } }
        public object BankChargeDeptNo { get { return this.myRow["BankChargeDeptNo"]; } set { this.myRow["BankChargeDeptNo"] = this.DBValue(value); } }
        public object BankChargeTaxType { get { return this.myRow["BankChargeTaxType"]; } set { this.myRow["BankChargeTaxType"] = this.DBValue(value); } }
        public decimal BankChargeTaxRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["BankChargeTaxRate"]); }
            // The tax rate is rounded with the currency-amount rule, not the rate rule used by
            // ToBankRate.
            set { this.myRow["BankChargeTaxRate"] = this.myDecimalSetting.RoundCurrency(value); }
        }
        public decimal BankChargeTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["BankChargeTax"]); }
            set { this.myRow["BankChargeTax"] = this.myDecimalSetting.RoundCurrency(value); }
        }
        public object BankChargeTaxRefNo { get { return this.myRow["BankChargeTaxRefNo"]; } set { this.myRow["BankChargeTaxRefNo"] = this.DBValue(value); } }
    }

    /// <summary>
    /// Wraps one withholding-tax detail row in the same way as the payment detail entity: plain
    /// types, DBNull for null, and currency rounding on amounts.
    /// </summary>
    public class WithholdingTaxDocDTLEntity : BaseRecord
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        public DataTable WithholdingTaxDocDTLTable { get { return this.myRow.Table; } }

        internal WithholdingTaxDocDTLEntity(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            this.myRow = row;
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        private object DBValue(object o)
        {
            if (o != null)
                return o;
            else
                return DBNull.Value;
        }
        public long TaxDocDtlKey { get { return CYDETOR.Data.Convert.ToInt64(this.myRow["TaxDocDtlKey"]); } }

        public decimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["PaymentAmt"]); } set { this.myRow["PaymentAmt"] = this.myDecimalSetting.RoundCurrency(value); } }
        public object WithholdingTaxCode { get { return this.myRow["WithholdingTaxCode"]; } set { this.myRow["WithholdingTaxCode"] = DBValue(value); } }
        /// <summary>
        /// The rate is not an amount, so it is stored as given, without currency rounding.
        /// </summary>
        public decimal WithholdingTaxRate { get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["WithholdingTaxRate"]); } set { this.myRow["WithholdingTaxRate"] = value; } }
        public decimal WithholdingTax { get { return CYDETOR.Data.Convert.ToDecimal(this.myRow["WithholdingTax"]); } set { this.myRow["WithholdingTax"] = this.myDecimalSetting.RoundCurrency(value); } }
    }

	/// <summary>
	/// Holds a company name, a currency code and a table of documents, all fixed at construction
	/// and exposed read-only.
	/// </summary>
	public class ARPaymentDebtorData
	{
		private string myCompanyName;
		private string myCurrencyCode;
		private DataTable myDocuments;

		public string CompanyName { get { return this.myCompanyName; } }
		public string CurrencyCode { get { return this.myCurrencyCode; } }
		public DataTable Documents { get { return this.myDocuments; } }

		public ARPaymentDebtorData(string companyName, string currencyCode, DataTable documents)
		{
			this.myCompanyName = companyName;
			this.myCurrencyCode = currencyCode;
			this.myDocuments = documents;
		}
	}

    /// <summary>
    /// Wraps the payment master row together with the detail table. DB* types let an empty column
    /// read as having no value.
    /// </summary>
    public class ARPaymentRecord : BaseRecord
    {
        private DataTable myDetailTable;
        private DBSetting myDBSetting;
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal ARPaymentRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
            : base(row)
        {
            this.myDetailTable = detailTable;
            this.myDBSetting = dbSetting;
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }
        
        
        public DataTable DetailTable { get { return this.myDetailTable; } }

        /// <summary>
        /// An empty filter selects all current rows, sorted by Seq, so deleted rows are left out
        /// and an empty table yields an empty array. Each call creates new wrappers over the same
        /// rows, so edits made through them change the table.
        /// </summary>
        public ARPaymentDetailRecord[] GetDetailRecords()
        {
            DataRow[] rows = this.myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            ARPaymentDetailRecord[] records = new ARPaymentDetailRecord[rows.Length];
            for (int i = 0; i < rows.Length; i++)
                records[i] = new ARPaymentDetailRecord(this.myDBSetting, rows[i]);
            return records;
        }

        public long DocKey { get { return CYDETOR.Data.Convert.ToInt64(this.myRow["DocKey"]); } }
        public DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64(this.myRow["GLTrxID"]); } }
        public DBString DocNo { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["DocNo"]); } set { this.myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString DebtorCode { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["DebtorCode"]); } set { this.myRow["DebtorCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Only the date part is stored. A value without HasValue clears the column to DBNull.
        /// </summary>
        public DBDateTime DocDate 
        { 
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DocDate"]); } 
            set 
            { 
                if (value.HasValue)
                    this.myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(((DBDateTime)value.Value.Date));
                else
                    this.myRow["DocDate"] = DBNull.Value; 
            } 
        }
        public DBString Description { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Description"]); } set { this.myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString ProjNo { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["ProjNo"]); } set  { this.myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString DeptNo { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeptNo"]); } set { this.myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString CurrencyCode { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["CurrencyCode"]); } set { this.myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Both exchange rates are rounded to the configured currency-rate precision before they
        /// are stored.
        /// </summary>
        public DBDecimal ToDebtorRate { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["ToDebtorRate"]); } set { this.myRow["ToDebtorRate"] = this.myDecimalSetting.RoundToCurrencyRateDBObject(value); } }
        public DBDecimal ToHomeRate { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["ToHomeRate"]); } set { this.myRow["ToHomeRate"] = this.myDecimalSetting.RoundToCurrencyRateDBObject(value); } }
        /// <summary>
        /// The totals, knock-off and refund amounts are read-only here.
        /// </summary>
        public DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["PaymentAmt"]); } }
        public DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalPaymentAmt"]); } }
        public DBDecimal KnockOffAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["KnockOffAmt"]); } }
        public DBDecimal RefundAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["RefundAmt"]); } }
        public object CBKey { get { return this.myRow["CBKey"]; } }

        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["Cancelled"]); } }
        /// <summary>
        /// The setter converts the given text to Arial rich text with Rtf.ToArialRichText, so
        /// reading it back returns the rich-text form rather than the string that was set. A value
        /// without HasValue goes through ToDBObject instead.
        /// </summary>
        public DBString Note
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Note"]); }
            set
            {
                if (value.HasValue)
                    this.myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    this.myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString ExternalLinkText { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["ExternalLink"]); } set { this.myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Builds a new ExternalLink over the same row and the ExternalLink column on every read.
        /// That column is the one ExternalLinkText reads and writes.
        /// </summary>
        public ExternalLink ExternalLink { get { return new ExternalLink(this.myRow, "ExternalLink"); } }
        public DBDateTime LastModified { get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["CreatedUserID"]); } }
        public DBString SourceType { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["SourceType"]); } set { this.myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// The key is written as given, with no null-to-DBNull mapping.
        /// </summary>
        public object SourceKey { get { return this.myRow["SourceKey"]; } set { this.myRow["SourceKey"] = value; } }
        /// <summary>
        /// Same date-only handling as DocDate.
        /// </summary>
        public DBDateTime ReferCNDocDate 
        { 
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["ReferCNDocDate"]); }
            set 
            { 
                if (value.HasValue)
                    this.myRow["ReferCNDocDate"] = CYDETOR.Data.Convert.ToDBObject(((DBDateTime)value.Value.Date));
                else
                    this.myRow["ReferCNDocDate"] = DBNull.Value; 
            } 
        }
        public object ReferCNDocKey { get { return this.myRow["ReferCNDocKey"]; } set { this.myRow["ReferCNDocKey"] = value; } }
        public DBString ReferCNDocNo { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["ReferCNDocNo"]); } set { this.myRow["ReferCNDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString ReferCNReason { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["ReferCNReason"]); } set { this.myRow["ReferCNReason"] = CYDETOR.Data.Convert.ToDBObject(value); } }
    }

    /// <summary>
    /// Gives a DB*-typed view of a detail row. Seq is read-only here, unlike on ARPaymentDTLEntity,
    /// whose setter reorders the sibling rows.
    /// </summary>
    public class ARPaymentDetailRecord : BaseRecord
    {
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal ARPaymentDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }
		
        public int Seq { get { return CYDETOR.Data.Convert.ToInt32(this.myRow["Seq"]); } }
        public DBString PaymentMethod { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["PaymentMethod"]); } set { this.myRow["PaymentMethod"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString PaymentBy { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["PaymentBy"]); } set { this.myRow["PaymentBy"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		public DBDecimal ToBankRate { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["ToBankRate"]); } set { this.myRow["ToBankRate"] = this.myDecimalSetting.RoundToCurrencyRateDBObject(value); } }
		public DBString ChequeNo { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["ChequeNo"]); } set { this.myRow["ChequeNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		public DBInt32 FloatDay { get { return CYDETOR.Data.Convert.ToDBInt32(this.myRow["FloatDay"]); } set { this.myRow["FloatDay"] = CYDETOR.Data.Convert.ToDBObject(value); } }
		public DBDecimal BankCharge { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["BankCharge"]); } set { this.myRow["BankCharge"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBString BankChargeTaxType { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["BankChargeTaxType"]); } set { this.myRow["BankChargeTaxType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// As on the entity, the bank charge tax rate uses currency rounding.
        /// </summary>
        public DBDecimal BankChargeTaxRate { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["BankChargeTaxRate"]); } set { this.myRow["BankChargeTaxRate"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal BankChargeTax { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["BankChargeTax"]); } set { this.myRow["BankChargeTax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBString BankChargeTaxRefNo { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["BankChargeTaxRefNo"]); } set { this.myRow["BankChargeTaxRefNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBDecimal PaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["PaymentAmt"]); }
            set
            {
                this.myRow["PaymentAmt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
		public DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalPaymentAmt"]); } set { this.myRow["LocalPaymentAmt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal DebtorPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["DebtorPaymentAmt"]); } }
        public bool IsRCHQ { get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsRCHQ"]); } set { this.myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value); } }
        /// <summary>
        /// Keeps only the date part; a value without HasValue stores DBNull.
        /// </summary>
        public DBDateTime RCHQDate 
        { 
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["RCHQDate"]); } 
            set 
            {
                if (value.HasValue)
                    this.myRow["RCHQDate"] = CYDETOR.Data.Convert.ToDBObject(((DBDateTime)value.Value.Date));
                else
                    this.myRow["RCHQDate"] = DBNull.Value;
            } 
        }
        public object DepositDocKey { get { return this.myRow["DepositDocKey"]; } set { this.myRow["DepositDocKey"] = value; } }
    }

    /// <summary>
    /// The tax rate is stored without rounding, while the payment and tax amounts are rounded to
    /// currency precision.
    /// </summary>
    public class WithholdingTaxDocDTLRecord : BaseRecord
    {
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal WithholdingTaxDocDTLRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["PaymentAmt"]); } set { this.myRow["PaymentAmt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBString WithholdingTaxCode { get { return CYDETOR.Data.Convert.ToDBString(this.myRow["WithholdingTaxCode"]); } set { this.myRow["WithholdingTaxCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBDecimal WithholdingTaxRate { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["WithholdingTaxRate"]); } set { this.myRow["WithholdingTaxRate"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBDecimal WithholdingTax { get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["WithholdingTax"]); } set { this.myRow["WithholdingTax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
    }

	/// <summary>
	/// Base of the payment event arguments. It holds the payment entity and DB setting that derived
	/// classes use to build record views.
	/// </summary>
	[Serializable]
	public class ARPaymentEventArgs
	{
		private ARPaymentEntity myPayment;
        private DBSetting myDBSetting;

		internal ARPaymentEventArgs(ARPaymentEntity payment, DBSetting dbSetting)
		{
			this.myPayment = payment;
			this.myDBSetting = dbSetting;
		}

		public DBSetting DBSetting { get { return this.myDBSetting; } }

        public ARPaymentRecord MasterRecord
        {
            get
            {
                // Builds a new master record on every read from the first row of the payment table
                // and the entity's detail table, so the master table must have at least one row.
                return new ARPaymentRecord(this.myDBSetting, this.myPayment.ARPaymentTable.Rows[0], this.myPayment.ARPaymentDTLTable);
            }
        }
	}

	[Serializable]
	public class ARPaymentBeforeSaveEventArgs : ARPaymentEventArgs
	{
		/// <summary>
		/// AbortSave sets this flag. It is internal, so code outside the assembly can request an
		/// abort but cannot read or clear it.
		/// </summary>
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal ARPaymentBeforeSaveEventArgs(ARPaymentEntity payment, DBSetting dbSetting)
			: base(payment, dbSetting)
		{
		}

		/// <summary>
		/// Lets a handler state why it stopped the save. It starts as an empty string.
		/// </summary>
		public string ErrorMessage { get { return this.myErrorMessage; } set { this.myErrorMessage = value; } }

		public void AbortSave()
		{
			this.myAbort = true;
		}
	}

	[Serializable]
	public class ARPaymentBeforeDeleteEventArgs : ARPaymentEventArgs
	{
		/// <summary>
		/// Set only through AbortDelete and readable only inside the assembly.
		/// </summary>
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal ARPaymentBeforeDeleteEventArgs(ARPaymentEntity payment, DBSetting dbSetting)
			: base(payment, dbSetting)
		{
		}

		public string ErrorMessage { get { return this.myErrorMessage; } set { this.myErrorMessage = value; } }

		public void AbortDelete()
		{
			this.myAbort = true;
		}
	}

	[Serializable]
	public class ARPaymentMasterColumnChangedEventArgs : ARPaymentEventArgs
	{
		private string myColumnName;

		internal ARPaymentMasterColumnChangedEventArgs(string columnName, ARPaymentEntity payment, DBSetting dbSetting)
			: base(payment, dbSetting)
		{
			this.myColumnName = columnName;
		}

		/// <summary>
		/// Names the master column whose change raised the event.
		/// </summary>
		public string ChangedColumnName { get { return this.myColumnName; } }
	}

	[Serializable]
	public class ARPaymentNewDetailEventArgs : ARPaymentEventArgs
	{
		private DataRow myDetailRow;
        private DBSetting myDBSetting;

		internal ARPaymentNewDetailEventArgs(ARPaymentEntity payment, DataRow detailRow, DBSetting dbSetting)
			: base(payment, dbSetting)
		{
			this.myDetailRow = detailRow;
            this.myDBSetting = dbSetting;
		}

        /// <summary>
        /// Wraps the newly added detail row in a fresh record on each read, so edits go straight
        /// into that row.
        /// </summary>
        public ARPaymentDetailRecord CurrentDetailRecord { get { return new ARPaymentDetailRecord(this.myDBSetting, this.myDetailRow); } }
	}

	[Serializable]
	public class ARPaymentDetailColumnChangedEventArgs : ARPaymentEventArgs
	{
		private string myColumnName;
		private DataRow myDetailRow;
        private DBSetting myDBSetting;

		internal ARPaymentDetailColumnChangedEventArgs(string columnName, ARPaymentEntity payment, DataRow detailRow, DBSetting dbSetting)
			: base(payment, dbSetting)
		{
			this.myColumnName = columnName;
			this.myDetailRow = detailRow;
            this.myDBSetting = dbSetting;
		}

		public string ChangedColumnName { get { return this.myColumnName; } }
        /// <summary>
        /// Each read returns a new wrapper over the detail row whose column changed.
        /// </summary>
        public ARPaymentDetailRecord CurrentDetailRecord { get { return new ARPaymentDetailRecord(this.myDBSetting, this.myDetailRow); } }
	}
	
	[Serializable]
	public class ARPaymentBeforePostGLEventArgs : ARPaymentEventArgs
	{
		private CYDETOR.TelroNex.GL.GLTrans myGLTrans;

		internal ARPaymentBeforePostGLEventArgs(ARPaymentEntity payment, DBSetting dbSetting, CYDETOR.TelroNex.GL.GLTrans glTrans)
			: base(payment, dbSetting)
		{
			this.myGLTrans = glTrans;
		}

		/// <summary>
		/// Gives handlers the GL transaction object passed in at construction, not a copy made by
		/// this class.
		/// </summary>
		public CYDETOR.TelroNex.GL.GLTrans GLTrans { get { return this.myGLTrans; } }
	}
}
