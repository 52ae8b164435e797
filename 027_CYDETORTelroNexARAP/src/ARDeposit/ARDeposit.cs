/*
 * Wraps the rows of an AR deposit document in typed records: one for the master row, one for each
 * payment detail row and one for each refund detail row. It also defines the event-argument
 * classes given to handlers around saving, deleting, adding rows and changing columns, plus the
 * criteria for deposit reports. Every record property reads and writes its DataRow column
 * directly, with no caching, so any other holder of the same row sees a change at once.
 * ARDepositRecord takes the master row and the arrays of valid detail and refund rows from an
 * ARDeposit document when it is built, and re-reads an array after it adds a row. The event args
 * build a fresh ARDepositRecord each time MasterRecord is read.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
	/// <summary>
	/// Exposes the wrapped detail row through Row, so ARDepositRecord.NewDetail can build a plain
	/// ARDepositDetailRecord around the same row that the document just added.
	/// </summary>
	public class ARDepositDetail : ARDepositDetailRecord
	{
		/// <summary>
		/// Internal, so only code in this assembly can create detail wrappers.
		/// </summary>
		internal ARDepositDetail (DataRow row) : base (row) {}

		public DataRow Row {
			get {return myRow;}
		}
	}

	/// <summary>
	/// Details for the entity "Refund"
	/// </summary>
	public class ARDepositRefundDetail : ARDepositRefundDetailRecord
	{
		/// <summary>
		/// The DBSetting is passed on because the refund record base uses it to fetch the decimal
		/// setting that its setters round with.
		/// </summary>
		internal ARDepositRefundDetail (DBSetting dbSetting, DataRow row) : base (dbSetting, row) {}
		public DataRow Row {
			get {return myRow;}
		}
	}

	/// <summary>
	/// Holds the master-row fields shared by deposit records. Because getters and setters go
	/// straight to myRow, two wrappers over the same row always agree.
	/// </summary>
	public class ARDepositCommonMasterRecord : BaseRecord
	{
		#region Constructor
		internal ARDepositCommonMasterRecord (DataRow row) : base (row) {}
		#endregion

		#region Public Properties
		/// <summary>
		/// Read-only, like GLTrxID and the amount, rate and audit properties below; those columns
		/// are changed only by code outside these wrappers.
		/// </summary>
		public long DocKey 
		{
			get {return Convert.ToInt64(myRow["DocKey"]);}
		}

		public DBInt64 GLTrxID 
		{
			get {return Convert.ToDBInt64(myRow["GLTrxID"]);}
		}

		public string DocNo 
		{
			// A DBNull column reads back as an empty string, since DBNull.ToString returns
			// String.Empty; the same holds for every string getter in this file.
			get {return myRow["DocNo"].ToString();}
			set {myRow["DocNo"] = value;}
		}

		public string DepositPaymentMethod 
		{
			get {return myRow["DepositPaymentMethod"].ToString();}
			set {myRow["DepositPaymentMethod"] = value;}
		}
		
		public DateTime DocDate 
		{
			get
			{
				// An empty date reads as today's date, but nothing is written back, so the row
				// still holds DBNull until the setter is called.
				if (myRow["DocDate"] == DBNull.Value) 
					return DateTime.Today.Date;
				else return Convert.ToDateTime(myRow["DocDate"]);
			}
			// Only the date part is stored: a value at 14:30 is saved as 00:00 of the same day.
			set {myRow["DocDate"] = value.Date;}
		}

		public string DebtorCode 
		{
			get {return myRow["DebtorCode"].ToString();}
			set {myRow["DebtorCode"] = value;}
		}

		public string DebtorName 
		{
			get {return myRow["DebtorName"].ToString();}
			set {myRow["DebtorName"] = value;}
		}		

		public string InvAddr1 
		{
			get {return myRow["InvAddr1"].ToString();}
			set {myRow["InvAddr1"] = value;}
		}

		public string InvAddr2 
		{
			get {return myRow["InvAddr2"].ToString();}
			set {myRow["InvAddr2"] = value;}
		}

		public string InvAddr3 
		{
			get {return myRow["InvAddr3"].ToString();}
			set {myRow["InvAddr3"] = value;}
		}

		public string InvAddr4 
		{
			get {return myRow["InvAddr4"].ToString();}
			set {myRow["InvAddr4"] = value;}
		}

		public string Phone1 
		{
			get {return myRow["Phone1"].ToString();}
			set {myRow["Phone1"] = value;}
		}

		public string Fax1 
		{
			get {return myRow["Fax1"].ToString();}
			set {myRow["Fax1"] = value;}
		}

		public string Attention 
		{
			get {return myRow["Attention"].ToString();}
			set {myRow["Attention"] = value;}
		}

		/// <summary>
		/// Typed as object so that a caller can assign DBNull.Value to clear the project; DeptNo
		/// works the same way.
		/// </summary>
		public object ProjNo 
		{
			get {return myRow["ProjNo"];}
			set {myRow["ProjNo"] = value;}
		}

		public object DeptNo 
		{
			get {return myRow["DeptNo"];}
			set {myRow["DeptNo"] = value;}
		}		

		public string CurrencyCode 
		{
			get {return myRow["CurrencyCode"].ToString();}
			set {myRow["CurrencyCode"] = value;}
		}

		public string Description 
		{
			get {return myRow["Description"].ToString();}
			set {myRow["Description"] = value;}
		}

		public bool HasRefund 
		{
			// The flag is stored as text, converted both ways by Convert.TextToBoolean and
			// Convert.BooleanToText; the other bool properties follow the same pattern.
			get {return Convert.TextToBoolean(myRow["HasRefund"]);}
			set {myRow["HasRefund"] = Convert.BooleanToText(value);}
		}

		public bool HasForfeited 
		{
			// The property name differs from its column, which is named HasForfeit.
			get {return Convert.TextToBoolean(myRow["HasForfeit"]);}
			set {myRow["HasForfeit"] = Convert.BooleanToText(value);}
		}

		public bool IsSecurityDeposit 
		{
			get {return Convert.TextToBoolean(myRow["IsSecurityDeposit"]);}
			set {myRow["IsSecurityDeposit"] = Convert.BooleanToText(value);}
		}

		public object ForfeitedDate 
		{
			get {return myRow["ForfeitedDate"];}
			set 
			{
				// Null and DBNull both clear the column, and a DateTime is stored without its time
				// part. Any other value is parsed from its string with DateTime.Parse.
				if (value == null || value == DBNull.Value)
					myRow["ForfeitedDate"] = DBNull.Value;
				else if (value is DateTime) 
					myRow["ForfeitedDate"] = ((DateTime)value).Date;
				else
				{
					// If parsing fails, the exception is swallowed and the column keeps its
					// previous value. A parsed string keeps any time part it carries.
					try
					{
						myRow["ForfeitedDate"] = DateTime.Parse(value.ToString());
					} 
					catch{}
				}
			}
		}

		public object RefundDate 
		{
			get {return myRow["RefundDate"];}
			set 
			{
				// Follows the same rules as ForfeitedDate: null or DBNull clears, a DateTime is
				// truncated to its date, and other values are parsed from text, with a parse
				// failure leaving the old value.
				if (value == null || value == DBNull.Value)
					myRow["RefundDate"] = DBNull.Value;
				else if (value is DateTime) 
					myRow["RefundDate"] = ((DateTime)value).Date;
				else
				{
					try
					{
						myRow["RefundDate"] = DateTime.Parse(value.ToString());
					} 
					catch{}
				}
			}
		}

		public string RefundDocNo
		{
			get {return myRow["RefundDocNo"].ToString();}
			set {myRow["RefundDocNo"] = value;}
		}

		public decimal ToDepositRate 
		{
			get {return Convert.ToDecimal(myRow["ToDepositRate"]);}
		}

		public decimal ToHomeRate
		{
			get {return Convert.ToDecimal(myRow["ToHomeRate"]);}
		}


		/// <summary>
		/// Reads the PaymentAmt column; TransferedAmount, ForfeitedAmount and RefundAmount likewise
		/// read columns ending in Amt.
		/// </summary>
		public decimal PaymentAmount 
		{
			get 
			{
				return Convert.ToDecimal(myRow["PaymentAmt"]);
			}
		}

		public decimal TransferedAmount
		{
			get 
			{
				return Convert.ToDecimal(myRow["TransferedAmt"]);
			}
		}

		public decimal ForfeitedAmount 
		{
			get 
			{
				return Convert.ToDecimal(myRow["ForfeitedAmt"]);
			}
		}

		public decimal RefundAmount 
		{
			get 
			{
				return Convert.ToDecimal(myRow["RefundAmt"]);
			}
		}

		/// <summary>
		/// The property is spelled ForFeitedAccNo but maps to the ForfeitedAccNo column.
		/// </summary>
		public string ForFeitedAccNo 
		{
			get {return myRow["ForfeitedAccNo"].ToString();}
			set {myRow["ForfeitedAccNo"] = value;}
		}

		public string RefundName 
		{
			get {return myRow["RefundName"].ToString();}
			set {myRow["RefundName"] = value;}
		}

		public string Note 
		{
			get {return myRow["Note"].ToString();}
			// The setter stores the result of Misc.Rtf.ToArialRichText rather than the raw value,
			// so reading Note back can return different text from what was assigned.
			set {myRow["Note"] = Misc.Rtf.ToArialRichText(value);}
		}

		public short PrintCount 
		{
			get {return Convert.ToInt16(myRow["PrintCount"]);}
		}

		public bool Cancelled 
		{
			get {return Convert.TextToBoolean(myRow["Cancelled"]);}
		}

		public object LastModified 
		{
			get {return myRow["LastModified"];}
		}

		public string LastModifiedUserID 
		{
			get {return myRow["LastModifiedUserID"].ToString();}
		}

		public object CreatedTimeStamp
		{
			get {return myRow["CreatedTimeStamp"];}
		}

		public string CreatedUserID
		{
			get {return myRow["CreatedUserID"].ToString();}
		}

        public TelroNex.Common.ExternalLink ExternalLink
        {
            get
            {
                // Each read creates a new ExternalLink over the ExternalLink column of this row.
                return new TelroNex.Common.ExternalLink(myRow, "ExternalLink");
            }
        }

        public DBInt64 GSTJEDocKey
        {
            get { return Convert.ToDBInt64(myRow["GSTJEDocKey"]); }
        }

        /// <summary>
        /// The journal entry of the deposit's SST payment; null when none is recorded (or the
        /// table has no SSTJEDocKey column).
        /// </summary>
        public DBInt64 SSTJEDocKey
        {
            // Checking Columns.Contains first avoids the ArgumentException that the DataRow
            // indexer throws for an unknown column name; a missing column is handled like a null
            // value.
            get { return Convert.ToDBInt64(myRow.Table.Columns.Contains("SSTJEDocKey") ? myRow["SSTJEDocKey"] : DBNull.Value); }
        }
		#endregion
	}

	/// <summary>
	/// Adds access to the document's payment detail rows and refund rows, and to the document's
	/// UserData, on top of the master fields.
	/// </summary>
	public class ARDepositRecord : ARDepositCommonMasterRecord
	{
		#region Protected Fields
		protected ARDeposit myARDeposit;
		/// <summary>
		/// These arrays are snapshots taken in the constructor. A row added to the document by
		/// other means is not counted until NewDetail or NewRefundDetail re-reads the arrays, or a
		/// new record is built.
		/// </summary>
		protected DataRow[] myDetailRows; 
		protected DataRow[] myRefundDetailRows; 
		#endregion

		#region Constructor
		/// <summary>
		/// The document must not be null, because its MasterRow is read before the body runs.
		/// </summary>
		internal ARDepositRecord (ARDeposit doc) : base (doc.MasterRow) 
		{
			myARDeposit = doc;
			myDetailRows = doc.GetValidDetailRows();
			myRefundDetailRows = doc.GetValidRefundRows();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The index must be from 0 to DetailCount - 1; outside that range the array access throws
		/// IndexOutOfRangeException. Each call returns a new wrapper over the row.
		/// </summary>
		public ARDepositDetailRecord GetDetailRecord(int index) 
		{
			return new ARDepositDetailRecord(myDetailRows[index]);
		}
		
		public ARDepositDetailRecord NewDetail() 
		{
			// The row is added through the document first, and the array is re-read after, so that
			// DetailCount and GetDetailRecord reflect the document's state after the add.
			ARDepositDetail d = myARDeposit.AddDetail();
			myDetailRows = myARDeposit.GetValidDetailRows();
			return new ARDepositDetailRecord(d.Row);
		}

		public int DetailCount 
		{
			get {return myDetailRows.Length;}
		}

		public ARDepositRefundDetailRecord GetRefundDetailRecord(int index) 
		{
			// The document command's DBSetting is passed so that the refund record rounds values
			// with the database's decimal setting.
			return new ARDepositRefundDetailRecord(myARDeposit.Command.DBSetting, myRefundDetailRows[index]);
		}
		
		public ARDepositRefundDetailRecord NewRefundDetail() 
		{
			// Follows the same order as NewDetail: add the row through the document, re-read the
			// valid refund rows, then wrap the new row.
			ARDepositRefundDetail d = myARDeposit.AddRefundDetail();
			myRefundDetailRows = myARDeposit.GetValidRefundRows();
			return new ARDepositRefundDetailRecord(myARDeposit.Command.DBSetting, d.Row);
		}

		public int RefundDetailCount 
		{
			get {return myRefundDetailRows.Length;}
		}

		public object UserData 
		{
			// Passes through to the document, so every record built for the same document shares
			// one UserData value.
			get {return myARDeposit.UserData;}
			set {myARDeposit.UserData = value;}
		}
		#endregion
	}

	/// <summary>
	/// Wraps one payment detail row. Unlike the refund record, its decimal setters store values
	/// exactly as given, with no rounding.
	/// </summary>
	public class ARDepositDetailRecord : BaseRecord
	{
		#region Constructor
		internal ARDepositDetailRecord (DataRow row) : base(row) {}
		#endregion

		#region Public Properties
		public int Seq 
		{
			get {return Convert.ToInt32(myRow["Seq"]);}
		}

		public string PaymentMethod 
		{
			get {return myRow["PaymentMethod"].ToString();}
			set {myRow["PaymentMethod"] = value;}
		}

		public string PaymentBy 
		{
			get {return myRow["PaymentBy"].ToString();}
			set {myRow["PaymentBy"] = value;}
		}

		public decimal ToBankRate 
		{
			get {return Convert.ToDecimal(myRow["ToBankRate"]);}
			set 
			{
				// Stored unrounded; compare with ARDepositRefundDetailRecord.ToBankRate, which
				// rounds the rate.
				myRow["ToBankRate"] = value;
			}
		}

		public string ChequeNo 
		{
			get {return myRow["ChequeNo"].ToString();}
			set {myRow["ChequeNo"] = value;}
		}

		public short FloatDay 
		{
			get {return Convert.ToInt16(myRow["FloatDay"]);}
			set {myRow["FloatDay"] = value;}
		}

		public decimal BankCharge 
		{
			get {return Convert.ToDecimal(myRow["BankCharge"]);}
			set {myRow["BankCharge"] = value;}
		}

		public object BankChargeTaxType 
		{
			get {return myRow["BankChargeTaxType"];}
			set {myRow["BankChargeTaxType"] = value;}
		}

		public decimal BankChargeTaxRate 
		{
			get {return Convert.ToDecimal(myRow["BankChargeTaxRate"]);}
			set 
			{
				myRow["BankChargeTaxRate"] = value;
			}
		}

		public decimal BankChargeTax 
		{
			get {return Convert.ToDecimal(myRow["BankChargeTax"]);}
			set {myRow["BankChargeTax"] = value;}
		}

		public object BankChargeTaxRefNo 
		{
			get {return myRow["BankChargeTaxRefNo"];}
			set {myRow["BankChargeTaxRefNo"] = value;}
		}

		public object BankChargeProjNo 
		{
			get {return myRow["BankChargeProjNo"];}
			set {myRow["BankChargeProjNo"] = value;}
		}

		public object BankChargeDeptNo 
		{
			get {return myRow["BankChargeDeptNo"];}
			set {myRow["BankChargeDeptNo"] = value;}
		}

		public decimal PaymentAmt 
		{
			get {return Convert.ToDecimal(myRow["PaymentAmt"]);}
			set {myRow["PaymentAmt"] = value;}
		}

		public bool IsRCHQ 
		{
			get {return Convert.TextToBoolean(myRow["IsRCHQ"]);}
			set {myRow["IsRCHQ"] = Convert.BooleanToText(value);}
		}

		public DateTime RCHQDate 
		{
			get {return Convert.ToDateTime(myRow["RCHQDate"]);}
			// Only the date part of the returned-cheque date is stored.
			set {myRow["RCHQDate"] = value.Date;}
		}

		public long BankTransKey 
		{
			get {return Convert.ToInt64(myRow["BankTransKey"]);}
			set {myRow["BankTransKey"] = value;}
		}
		#endregion
	}

	/// <summary>
	/// Wraps one refund detail row. Its rate, bank charge and payment amount setters round through
	/// the database's DecimalSetting before storing.
	/// </summary>
	public class ARDepositRefundDetailRecord : BaseRecord
	{
		#region Protected Fields
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		#endregion

		#region Constructor
		internal ARDepositRefundDetailRecord (CYDETOR.Data.DBSetting dbSetting, DataRow row) : base(row) 
		{
			// The decimal setting is looked up once per record, through GetOrCreate, with the
			// DBSetting passed in.
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}
		#endregion

		#region Public Properties
		public int Seq 
		{
			get {return Convert.ToInt32(myRow["Seq"]);}
		}

		public string PaymentMethod 
		{
			get {return myRow["PaymentMethod"].ToString();}
			set {myRow["PaymentMethod"] = value;}
		}

		public string PaymentBy 
		{
			get {return myRow["PaymentBy"].ToString();}
			set {myRow["PaymentBy"] = value;}
		}

		public string ChequeNo 
		{
			get {return myRow["ChequeNo"].ToString();}
			set {myRow["ChequeNo"] = value;}
		}

		public decimal ToBankRate 
		{
			get {return Convert.ToDecimal(myRow["ToBankRate"]);}
			// Rounded with RoundCurrencyRate, while BankCharge and PaymentAmount use
			// RoundCurrency. The tax rate and tax amount are stored as given.
			set {myRow["ToBankRate"] = myDecimalSetting.RoundCurrencyRate(value);}
		}

		public short FloatDay 
		{
			get {return Convert.ToInt16(myRow["FloatDay"]);}
			set {myRow["FloatDay"] = value;}
		}

		public decimal BankCharge 
		{
			get {return Convert.ToDecimal(myRow["BankCharge"]);}
			set {myRow["BankCharge"] = myDecimalSetting.RoundCurrency(value);}
		}

		public object BankChargeTaxType 
		{
			get {return myRow["BankChargeTaxType"];}
			set {myRow["BankChargeTaxType"] = value;}
		}

		public decimal BankChargeTaxRate 
		{
			get {return Convert.ToDecimal(myRow["BankChargeTaxRate"]);}
			set {myRow["BankChargeTaxRate"] = value;}
		}

		public decimal BankChargeTax 
		{
			get {return Convert.ToDecimal(myRow["BankChargeTax"]);}
			set {myRow["BankChargeTax"] = value;}
		}

		public object BankChargeTaxRefNo 
		{
			get {return myRow["BankChargeTaxRefNo"];}
			set {myRow["BankChargeTaxRefNo"] = value;}
		}

		public object BankChargeProjNo 
		{
			get {return myRow["BankChargeProjNo"];}
			set {myRow["BankChargeProjNo"] = value;}
		}

		public object BankChargeDeptNo 
		{
			get {return myRow["BankChargeDeptNo"];}
			set {myRow["BankChargeDeptNo"] = value;}
		}

		public decimal PaymentAmount 
		{
			get {return Convert.ToDecimal(myRow["PaymentAmt"]);}
			// Maps to the PaymentAmt column, and a value read back is the rounded one, not the one
			// assigned.
			set {myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value);}
		}

		public bool IsReturnedCheque 
		{
			// IsReturnedCheque and ReturnedChequeDate map to the IsRCHQ and RCHQDate columns, the
			// same columns the payment detail record names directly.
			get {return Convert.TextToBoolean(myRow["IsRCHQ"]);}
			set {myRow["IsRCHQ"] = Convert.BooleanToText(value);}
		}

		public DateTime ReturnedChequeDate 
		{
			get {return Convert.ToDateTime(myRow["RCHQDate"]);}
			set {myRow["RCHQDate"] = value.Date;}
		}

		#endregion
	}

	/// <summary>
	/// Base for the save and delete arguments. MasterRecord builds a new ARDepositRecord on every
	/// read, so its detail arrays reflect the document at that moment; a copy held by a handler
	/// keeps an older snapshot.
	/// </summary>
	[Serializable]
	public class ARDepositEventArgs
	{
		#region Protected Fields
		protected ARDeposit myARDeposit;
		#endregion

		#region Constructor
		internal ARDepositEventArgs (ARDeposit doc) 
		{
			myARDeposit = doc;
		}
		#endregion

		#region Public Properties
		public ARDepositRecord MasterRecord 
		{
			get {return new ARDepositRecord(myARDeposit);}
		}
		#endregion
	}

	[Serializable]
	public class ARDepositBeforeSaveEventArgs : ARDepositEventArgs
	{
		#region Private Fields
		private DBSetting myDBSetting;
		/// <summary>
		/// Internal, so a handler can set it only through AbortSave, while code in this assembly
		/// can read it after the handlers run.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// Starts as an empty string rather than null, so reading it without a handler setting it
		/// never yields null.
		/// </summary>
		private string myErrorMessage = "";
		#endregion

		#region Constructor
		internal ARDepositBeforeSaveEventArgs (ARDeposit doc, DBSetting dbSetting) : base(doc) 
		{
			myDBSetting = dbSetting;
		}
		#endregion

		#region Public Properties
		public DBSetting DBSetting 
		{
			get {return myDBSetting;}
		}

		public string ErrorMessage 
		{
			get {return myErrorMessage;}
			set {myErrorMessage = value;}
		}
		#endregion

		#region Public Methods
		public void AbortSave() 
		{
			// Only sets the flag; no member of this class clears it again.
			myAbort = true;
		}

		/// <summary>
		/// Gives the ability to manipulate the detail table directly.
		/// </summary>
		public DataTable DetailTable 
		{
			// Exposes the whole detail DataTable rather than the array MasterRecord uses, and
			// edits made here go straight into the document's data.
			get {return myARDeposit.DataTableDetail;}
		}
		#endregion
	}

	/// <summary>
	/// Gives save handlers the DBSetting; unlike the before-save args, it has no way to abort.
	/// </summary>
	[Serializable]
	public class ARDepositOnSaveEventArgs : ARDepositEventArgs
	{
		#region Private Fields
		private DBSetting myDBSetting;
		#endregion

		#region Constructor
		internal ARDepositOnSaveEventArgs (ARDeposit doc, DBSetting dbSetting) : base(doc) 
		{
			myDBSetting = dbSetting;
		}
		#endregion

		#region Public Properties
		public DBSetting DBSetting 
		{
			get {return myDBSetting;}
		}
		#endregion
	}

	/// <summary>
	/// Uses the same abort pattern as before-save: AbortDelete sets the internal flag, and
	/// ErrorMessage starts empty.
	/// </summary>
	[Serializable]
	public class ARDepositBeforeDeleteEventArgs : ARDepositEventArgs
	{
		#region Private Fields
		internal bool myAbort;
		private string myErrorMessage = "";
		#endregion

		#region Constructor
		internal ARDepositBeforeDeleteEventArgs (ARDeposit doc) : base(doc) 
		{
		}
		#endregion

		#region Public Properties
		public string ErrorMessage 
		{
			get {return myErrorMessage;}
			set {myErrorMessage = value;}
		}
		#endregion

		#region Public Methods
		public void AbortDelete() 
		{
			myAbort = true;
		}
		#endregion
	}

	/// <summary>
	/// Carries the name of the changed master column along with a fresh master record view.
	/// </summary>
	[Serializable]
	public class ARDepositMasterColumnChangedEventArgs
	{
		#region Private Fields
		private ARDeposit myARDeposit;
		private string myColumnName;
		#endregion

		#region Constructor
		internal ARDepositMasterColumnChangedEventArgs (string columnName, ARDeposit doc) 
		{
			myARDeposit = doc;
			myColumnName = columnName;
		}
		#endregion

		#region Public Properties
		public string ChangedColumnName 
		{
			get {return myColumnName;}
		}

		public ARDepositRecord MasterRecord 
		{
			get {return new ARDepositRecord(myARDeposit);}
		}
		#endregion
	}

	/// <summary>
	/// Wraps the document and the newly added payment detail row; each property read builds a new
	/// wrapper.
	/// </summary>
	[Serializable]
	public class ARDepositNewDetailEventArgs
	{
		#region Private Fields
		private ARDeposit myARDeposit;
		private DataRow myDetailRow;
		#endregion

		#region Constructor
		internal ARDepositNewDetailEventArgs (ARDeposit doc, DataRow detailRow) 
		{
			myARDeposit = doc;
			myDetailRow = detailRow;
		}
		#endregion

		#region Public Properties

		public ARDepositRecord MasterRecord 
		{
			get {return new ARDepositRecord(myARDeposit);}
		}

		public ARDepositDetailRecord CurrentDetailRecord 
		{
			get {return new ARDepositDetailRecord(myDetailRow);}
		}
		#endregion
	}

	/// <summary>
	/// Carries the changed column name and the payment detail row it belongs to.
	/// </summary>
	[Serializable]
	public class ARDepositDetailColumnChangedEventArgs
	{
		#region Private Fields
		private ARDeposit myARDeposit;
		private string myColumnName;
		private DataRow myDetailRow;
		#endregion

		#region Constructor
		internal ARDepositDetailColumnChangedEventArgs (string columnName, ARDeposit doc, DataRow detailRow) 
		{
			myARDeposit = doc;
			myColumnName = columnName;
			myDetailRow = detailRow;
		}
		#endregion

		#region Public Properties
		public string ChangedColumnName 
		{
			get {return myColumnName;}
		}

		public ARDepositRecord MasterRecord 
		{
			get {return new ARDepositRecord(myARDeposit);}
		}

		public ARDepositDetailRecord CurrentDetailRecord 
		{
			get {return new ARDepositDetailRecord(myDetailRow);}
		}
		#endregion
	}

	[Serializable]
	public class ARDepositNewRefundDetailEventArgs
	{
		#region Private Fields
		private ARDeposit myARDeposit;
		private DataRow myDetailRow;
		#endregion

		#region Constructor
		internal ARDepositNewRefundDetailEventArgs (ARDeposit doc, DataRow detailRow) 
		{
			myARDeposit = doc;
			myDetailRow = detailRow;
		}
		#endregion

		#region Public Properties
		public ARDepositRecord MasterRecord 
		{
			get {return new ARDepositRecord(myARDeposit);}
		}

		public ARDepositRefundDetailRecord CurrentDetailRecord 
		{
			// The refund wrapper needs the document command's DBSetting for its rounding, unlike
			// the payment detail wrapper.
			get {return new ARDepositRefundDetailRecord(myARDeposit.Command.DBSetting, myDetailRow);}
		}
		#endregion
	}

	/// <summary>
	/// Works like the payment detail column-changed args, but wraps the row as a refund record.
	/// </summary>
	[Serializable]
	public class ARDepositRefundDetailColumnChangedEventArgs
	{
		#region Private Fields
		private ARDeposit myARDeposit;
		private string myColumnName;
		private DataRow myDetailRow;
		#endregion

		#region Constructor
		internal ARDepositRefundDetailColumnChangedEventArgs (string columnName, ARDeposit doc, DataRow detailRow) 
		{
			myARDeposit = doc;
			myColumnName = columnName;
			myDetailRow = detailRow;
		}
		#endregion

		#region Public Properties
		public string ChangedColumnName 
		{
			get {return myColumnName;}
		}

		public ARDepositRecord MasterRecord 
		{
			get {return new ARDepositRecord(myARDeposit);}
		}

		public ARDepositRefundDetailRecord CurrentDetailRecord 
		{
			get {return new ARDepositRefundDetailRecord(myARDeposit.Command.DBSetting, myDetailRow);}
		}
		#endregion
	}

	/// <summary>
	/// Not marked Serializable and has a public constructor. AllowPrint, AllowPreview and
	/// AllowExport all start true, so a handler has to set one to false to restrict that action.
	/// </summary>
	public class BeforePreviewDocumentEventArgs 
	{
		#region Private Fields
		private TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private bool myAllowPrint = true;
		private bool myAllowPreview = true;
		private bool myAllowExport = true;
		#endregion

		#region Constructor
		public BeforePreviewDocumentEventArgs (TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey) 
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
		}
		#endregion

		#region Public Properties
		public TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo 
		{
			get {return myEmailAndFaxInfo;}
		}

		public long DocKey 
		{
			get {return myDocKey;}
		}

		public bool AllowPrint 
		{
			get {return myAllowPrint;}
			set {myAllowPrint = value;}
		}

		public bool AllowPreview 
		{
			get {return myAllowPreview;}
			set {myAllowPreview = value;}
		}

		public bool AllowExport 
		{
			get {return myAllowExport;}
			set {myAllowExport = value;}
		}
		#endregion
	}

	[Serializable]
	public class ARDepositReportingCriteria : ReportCriteria
	{
		#region Protected Fields
		/// <summary>
		/// Each filter names a table and a column, and its label is localized when the criteria
		/// object is built. The agent and debtor-type filters use the Debtor table and the area
		/// filter uses the Area table; the rest use ARDeposit.
		/// </summary>
		protected Filter myDateFilter = 
			new Filter("ARDeposit", "DocDate", Localization.Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);

		protected Filter myDocumentNoFilter =
			new Filter("ARDeposit", "DocNo", Localization.Localizer.GetString(ARAPStringId.DocNo), FilterControlType.ARDeposit);

		protected Filter myDebtorFilter =
			new Filter("ARDeposit", "DebtorCode", Localization.Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);

		protected Filter myAgentFilter =
			new Filter("Debtor", "SalesAgent", Localization.Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);

		protected Filter myCurrencyFilter =
			new Filter("ARDeposit", "CurrencyCode", Localization.Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);

		protected Filter myAreaFilter =
			new Filter("Area", "AreaCode", Localization.Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);

		protected Filter myDebtorTypeFilter =
			new Filter("Debtor", "DebtorType", Localization.Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);


		/// <summary>
		/// The range defaults to the first day of the current month through today, computed at
		/// construction; if today is the 17th, the range runs from the 1st to the 17th.
		/// </summary>
		private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		private DateTime myEndDate = DateTime.Today;
		protected bool myShowTransDesc = true;
		protected bool myShowProject = true;
		protected bool myShowDepartment = true;
		/// <summary>
		/// myIsShowCancelled and myShowControlAccount default to false, and myReportTypeOption
		/// defaults to 0.
		/// </summary>
		protected bool myIsShowCancelled;
		protected bool myShowControlAccount;
		
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.None;
		protected ARListingGroupByOption myListingGroupByOption;
		protected ListingSortByOption myListingSortByOption = ListingSortByOption.BySequence;
		protected int myReportTypeOption;
		#endregion

		#region Public Properties 
		public Filter DateFilter 
		{
			get {return myDateFilter;}
		}

		public Filter DocumentFilter 
		{
			get {return myDocumentNoFilter;}
		}

		public Filter DebtorFilter 
		{
			get {return myDebtorFilter;}
		}

		public Filter AgentFilter 
		{
			get {return myAgentFilter;}
		}

		public Filter CurrencyFilter 
		{
			get {return myCurrencyFilter;}
		}

		public Filter AreaFilter 
		{
			get {return myAreaFilter;}
		}

		public Filter DebtorTypeFilter 
		{
			get {return myDebtorTypeFilter;}
		}

		public CancelledDocumentOption IsPrintCancelled 
		{
			get {return myIsPrintCancelled;}
			set {myIsPrintCancelled = value;}
		}

		public ARListingGroupByOption GroupBy
		{
			get {return myListingGroupByOption;}
			set {myListingGroupByOption = value;}
		}

		public ListingSortByOption SortBy 
		{
			get {return myListingSortByOption;}
			set {myListingSortByOption = value;}
		}

		public DateTime FromDate 
		{
			get {return myFromDate;}
			// Both range setters drop the time part, as the defaults already do.
			set {myFromDate = value.Date;}
		}

		public DateTime ToDate 
		{
			get {return myEndDate;}
			set {myEndDate = value.Date;}
		}

		public int ReportTypeOption 
		{
			get {return myReportTypeOption;}
			set {myReportTypeOption = value;}
		}

		public bool IsShowTransactionDescription
		{
			get {return myShowTransDesc;}
			set {myShowTransDesc = value;}
		}

		public bool IsShowProject 
		{
			get {return myShowProject;}
			set {myShowProject = value;}
		}

		public bool IsShowDepartment 
		{
			get {return myShowDepartment;}
			set {myShowDepartment = value;}
		}

		public bool ShowControlAccount 
		{
			get 
			{
				return myShowControlAccount;
			}
			set 
			{
				myShowControlAccount = value;
			}
		}
		#endregion

		/// <summary>
		/// Builds on the base list. It appends the from and to dates in long date format, then the
		/// readable text of each filter in a fixed order: agent, date, document number, debtor,
		/// currency, area, debtor type. A filter is added only when its text is not empty.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList filterButtonOptionText = base.GetFilterOptionsText();

			filterButtonOptionText.Add(Localization.Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
			filterButtonOptionText.Add(Localization.Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

			string t = myAgentFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			t = myDateFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			t = myDocumentNoFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			t = myDebtorFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			t = myCurrencyFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			t = myAreaFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			t = myDebtorTypeFilter.BuildReadableText(false);
			if (t.Length > 0)
			{
				filterButtonOptionText.Add(t);
			}

			// The cancelled-document option is always appended, even when it is None.
			filterButtonOptionText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

			return filterButtonOptionText;
		}

		protected override System.Collections.ArrayList GetReportOptionsText()
		{
			System.Collections.ArrayList reportOptionsButtonOptionText = base.GetReportOptionsText();
			// Appends the localized sort option and then the group option after whatever the base
			// method returns.
			reportOptionsButtonOptionText.Add(GetSortByText(Localization.Localizer.GetString(myListingSortByOption)));
			reportOptionsButtonOptionText.Add(GetGroupByText(Localization.Localizer.GetString(myListingGroupByOption)));

			return reportOptionsButtonOptionText;
		}

	}
}
