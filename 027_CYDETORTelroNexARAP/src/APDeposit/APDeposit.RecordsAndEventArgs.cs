/*
 * Wraps the DataRows of an AP deposit document in typed record classes, event argument classes and
 * a reporting criteria class. The master record reads and writes columns of the document's master
 * row in place. APDepositRecord adds arrays of the document's valid detail and refund rows, taken
 * when the record is built and refreshed only by its own New methods. Each event argument class
 * keeps the document and builds a new APDepositRecord every time MasterRecord is read, so handlers
 * see the rows as they are at that moment. Refund detail records round amounts and rates through a
 * DecimalSetting; plain detail records store values unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    #region BaseRecord
    /// <summary>
    /// Detail wrapper whose Row property exposes the underlying DataRow; APDepositRecord.NewDetail
    /// uses it to wrap the row the document has just added.
    /// </summary>
    public class APDepositDetail : APDepositDetailRecord
    {
        internal APDepositDetail(DataRow row)
            : base(row)
        { }

        public DataRow Row
        {
            get { return myRow; }
        }


    }
    /// <summary>
    /// Refund counterpart of APDepositDetail; it passes the DBSetting on so the base record can
    /// obtain its rounding settings.
    /// </summary>
    public class APDepositRefundDetail : APDepositRefundDetailRecord
    {
        internal APDepositRefundDetail(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        { }

        public DataRow Row
        {
            get { return myRow; }
        }


    }
    
    /// <summary>
    /// Master-row view shared by APDepositRecord. Every property indexes myRow when it is called,
    /// so it reflects the row's current contents, and every setter writes straight into that row.
    /// </summary>
    public class APDepositCommonMasterRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        internal APDepositCommonMasterRecord(DataRow row)
            : base(row)
        { }
        /// <summary>
        /// Read-only here; the key, like the GL transaction ID, the amounts and the audit columns,
        /// is not set through this class.
        /// </summary>
        public long DocKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); } }

        public CYDETOR.Data.DBInt64 GLTrxID
        {
            get { return CYDETOR.Data.Convert.ToDBInt64(myRow["GLTrxID"]); }
        }
        public string DocNo
        {
            get { return myRow["DocNo"].ToString(); }
            set { myRow["DocNo"] = value; }
        }
        public DateTime DocDate
        {
            get
            {
                // An empty DocDate reads as today's date, but the row itself stays DBNull until
                // the setter is called.
                if (myRow["DocDate"] == DBNull.Value) return DateTime.Today.Date;
                return CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"]);
            }
            // Only the date part is stored, so a time of day passed in is dropped.
            set { myRow["DocDate"] = value.Date; }
        }
        public string CreditorCode
        {
            get { return myRow["CreditorCode"].ToString(); }
            set { myRow["CreditorCode"] = value; }
        }

        public string CreditorName
        {
            get { return myRow["CreditorName"].ToString(); }
            set { myRow["CreditorName"] = value; }
        }

        public string InvAddr1
        {
            get { return myRow["InvAddr1"].ToString(); }
            set { myRow["InvAddr1"] = value; }
        }

        public string InvAddr2
        {
            get { return myRow["InvAddr2"].ToString(); }
            set { myRow["InvAddr2"] = value; }
        }

        public string InvAddr3
        {
            get { return myRow["InvAddr3"].ToString(); }
            set { myRow["InvAddr3"] = value; }
        }

        public string InvAddr4
        {
            get { return myRow["InvAddr4"].ToString(); }
            set { myRow["InvAddr4"] = value; }
        }
        public string Phone1
        {
            get { return myRow["Phone1"].ToString(); }
            set { myRow["Phone1"] = value; }
        }


        public string Fax1
        {
            get { return myRow["Fax1"].ToString(); }
            set { myRow["Fax1"] = value; }
        }


        public string Attention
        {
            get { return myRow["Attention"].ToString(); }
            set { myRow["Attention"] = value; }
        }
        /// <summary>
        /// Typed as object so DBNull can be read and written as it is, without conversion.
        /// </summary>
        public object ProjNo
        {
            get { return myRow["ProjNo"]; }
            set { myRow["ProjNo"] = value; }
        }
        public object DeptNo
        {
            get { return myRow["DeptNo"]; }
            set { myRow["DeptNo"] = value; }
        }

        public string CurrencyCode
        {
            get { return myRow["CurrencyCode"].ToString(); }
            set { myRow["CurrencyCode"] = value; }
        }

        public string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }

        /// <summary>
        /// Stored as text: the getter and setter go through TextToBoolean and BooleanToText so the
        /// column keeps the text form.
        /// </summary>
        public bool HasRefund
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["HasRefund"]); }
            set
            {
                myRow["HasRefund"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        /// <summary>
        /// Indicate if the amount is forfeited
        /// </summary>
        public bool HasForfeited
        {
            // The property is HasForfeited but the column is HasForfeit.
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["HasForfeit"]); }
            set { myRow["HasForfeit"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Getter returns the raw cell, which may be DBNull. Setter: null or DBNull clears the
        /// cell; a DateTime is stored with its time dropped; any other value is parsed from its
        /// string form.
        /// </summary>
        public object ForfeitedDate
        {
            get { return myRow["ForfeitedDate"]; }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    myRow["ForfeitedDate"] = DBNull.Value;
                    return;
                }
                if (value is DateTime)
                {
                    myRow["ForfeitedDate"] = ((DateTime)value).Date;
                    return;
                }
                try
                {
                    // A value parsed from a string is stored as parsed, time part included, unlike
                    // the DateTime branch above.
                    myRow["ForfeitedDate"] = DateTime.Parse(value.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Same rules as ForfeitedDate: null or DBNull clears the cell, a DateTime keeps only its
        /// date, other values are parsed, and a parse failure leaves the cell unchanged.
        /// </summary>
        public object RefundDate
        {
            get { return myRow["RefundDate"]; }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    myRow["RefundDate"] = DBNull.Value;
                    return;
                }
                if (value is DateTime)
                {
                    myRow["RefundDate"] = ((DateTime)value).Date;
                    return;
                }
                try
                {
                    myRow["RefundDate"] = DateTime.Parse(value.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Plain text column; no format is checked on write.
        /// </summary>
        public string RefundDocNo
        {
                get  {return myRow["RefundDocNo"].ToString();}
                set {myRow["RefundDocNo"] = value;}
        }

        /// <summary>
        /// Exchange rates are read-only here; ToDepositRate and ToHomeRate come from the row as
        /// decimals through CYDETOR.Data.Convert.
        /// </summary>
        public decimal ToDepositRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToDepositRate"]); }
        }
        public decimal ToHomeRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToHomeRate"]); }
        }

        /// <summary>
        /// Maps to the PaymentAmt column; this and the following amounts have getters only.
        /// </summary>
        public decimal PaymentAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["PaymentAmt"]); }
        }

        public decimal TransferedAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TransferedAmt"]); }
        }

        public decimal ForfeitedAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ForfeitedAmt"]); }
        }

        public decimal RefundAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["RefundAmt"]); }
        }

        /// <summary>
        /// The property spelling differs from the ForfeitedAccNo column it reads and writes.
        /// </summary>
        public string ForFeitedAccNo
        {
            get { return myRow["ForfeitedAccNo"].ToString(); }
            set { myRow["ForfeitedAccNo"] = value; }
        }

        public string RefundName
        {
            get { return myRow["RefundName"].ToString(); }
            set { myRow["RefundName"] = value; }
        }

        public string Note
        {
            get { return myRow["Note"].ToString(); }
            // The setter converts the text with Rtf.ToArialRichText, so the getter returns that
            // rich text rather than the exact string assigned.
            set { myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(value); }
        }

        public String DepositPaymentMethod
        {
            get { return myRow["DepositPaymentMethod"].ToString(); }
            set { myRow["DepositPaymentMethod"] = value; }
        }
        /// <summary>
        /// Print count, cancel flag and audit stamps are read-only here; LastModified and
        /// CreatedTimeStamp come back as raw cells.
        /// </summary>
        public Int16 PrintCount { get { return CYDETOR.Data.Convert.ToInt16(myRow["PrintCount"]); } }
        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); } }
        public object LastModified { get { return myRow["LastModified"]; } }
        public string LastModifiedUserID { get { return myRow["LastModifiedUserID"].ToString(); } }
        public object CreatedTimeStamp { get { return myRow["CreatedTimeStamp"]; } }
        public string CreatedUserID { get { return myRow["CreatedUserID"].ToString(); } }

        /// <summary>
        /// A new ExternalLink is built over the ExternalLink column of this row on each read.
        /// </summary>
        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink
        {
            get
            {
                return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink");
            }
        }
    }

    /// <summary>
    /// Master record plus the detail and refund rows of one document, handed to event handlers and
    /// callers.
    /// </summary>
    public class APDepositRecord : APDepositCommonMasterRecord
    {
        protected APDeposit myAPDeposit;
        protected System.Data.DataRow[] myDetailRows;
        protected System.Data.DataRow[] myRefundDetailRows;

        /// <summary>
        /// The base wraps the document's master row, and both row arrays are taken now. Rows the
        /// document adds later by other routes are not seen until a new record is built.
        /// </summary>
        internal APDepositRecord(APDeposit doc)
            : base(doc.MasterRow)

        {
            myAPDeposit = doc;
            myDetailRows = doc.GetValidDetailRows();
            myRefundDetailRows = doc.GetValidRefundRows();

        }

        /// <summary>
        /// Indexes the detail array taken at construction; an index outside 0 to DetailCount - 1
        /// throws.
        /// </summary>
        public APDepositDetailRecord GetDetailRecord(int index)
        {
            return new APDepositDetailRecord(myDetailRows[index]);
        }

        /// <summary>
        /// Adds the row through the document, then takes the valid rows again so DetailCount and
        /// GetDetailRecord include the new row, and returns a plain detail record over it.
        /// </summary>
        public APDepositDetailRecord NewDetail()
        {
            APDepositDetail d = myAPDeposit.AddDetail();
            myDetailRows = myAPDeposit.GetValidDetailRows();
            return new APDepositDetailRecord(d.Row);
        }

        /// <summary>
        /// Length of the stored array, not of the document's whole detail table.
        /// </summary>
        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }
        /// <summary>
        /// Built with the document command's DBSetting, so the returned record rounds as
        /// APDepositRefundDetailRecord does.
        /// </summary>
        public APDepositRefundDetailRecord GetRefundDetailRecord(int index)
        {
            return new APDepositRefundDetailRecord(myAPDeposit.Command.DBSetting, myRefundDetailRows[index]);
        }

        /// <summary>
        /// Same steps as NewDetail for refund rows: add through the document, take the valid refund
        /// rows again, wrap the new row.
        /// </summary>
        public APDepositRefundDetailRecord NewRefundDetail()
        {
            APDepositRefundDetail d = myAPDeposit.AddRefundDetail();
            myRefundDetailRows = myAPDeposit.GetValidRefundRows();
            return new APDepositRefundDetailRecord(myAPDeposit.Command.DBSetting, d.Row);
        }

        public int RefundDetailCount
        {
            get { return myRefundDetailRows.Length; }
        }
       

        /// <summary>
        /// Passes through to the document, so every record built for the same document reads and
        /// writes one shared value.
        /// </summary>
        public object UserData
        {
            get { return myAPDeposit.UserData; }
            set { myAPDeposit.UserData = value; }
        }
    }
    /// <summary>
    /// Typed view of one deposit payment row. Unlike the refund detail record, the setters store
    /// amounts and rates without rounding.
    /// </summary>
    public class APDepositDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        internal APDepositDetailRecord(DataRow row)
            : base(row)
        {

        }
        /// <summary>
        /// Seq has a getter only.
        /// </summary>
        public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }}
        public string PaymentMethod
        {
            get { return myRow["PaymentMethod"].ToString(); }
            set { myRow["PaymentMethod"] = value; }
        }

        public string PaymentBy
        {
            get { return myRow["PaymentBy"].ToString(); }
            set { myRow["PaymentBy"] = value; }
        }

        public decimal ToBankRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToBankRate"]); }
            set { myRow["ToBankRate"] = value; }
        }

        public string ChequeNo
        {
            get { return myRow["ChequeNo"].ToString(); }
            set { myRow["ChequeNo"] = value; }
        }

        /// <summary>
        /// Stored as Int16 and read back through ToInt16.
        /// </summary>
        public Int16 FloatDay
        {
            get { return CYDETOR.Data.Convert.ToInt16(myRow["FloatDay"]); }
            set { myRow["FloatDay"] = value; }
        }

        public Decimal BankCharge
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankCharge"]); }
            set { myRow["BankCharge"] = value; }
        }

        public object BankChargeTaxType
        {
            get { return myRow["BankChargeTaxType"]; }
            set { myRow["BankChargeTaxType"] = value; }
        }

        public decimal BankChargeTaxRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankChargeTaxRate"]); }
            set { myRow["BankChargeTaxRate"] = value; }
        }
        public Decimal BankChargeTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankChargeTax"]); }
            set { myRow["BankChargeTax"] = value; }
        }

        public object BankChargeTaxRefNo
        {
            get { return myRow["BankChargeTaxRefNo"]; }
            set { myRow["BankChargeTaxRefNo"] = value; }
        }
        public object BankChargeProjNo
        {
            get { return myRow["BankChargeProjNo"]; }
            set { myRow["BankChargeProjNo"] = value; }
        }
        public object BankChargeDeptNo
        {
            get { return myRow["BankChargeDeptNo"]; }
            set { myRow["BankChargeDeptNo"] = value; }
        }
        /// <summary>
        /// Written as given; PaymentAmount in the refund record rounds instead.
        /// </summary>
        public decimal PaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["PaymentAmt"]); }
            set { myRow["PaymentAmt"] = value; }
        }


        /// <summary>
        /// Stored as text through BooleanToText, like the master flags.
        /// </summary>
        public bool IsRCHQ
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsRCHQ"]); }
            set { myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// The getter has no DBNull fallback as DocDate has; the setter keeps only the date part.
        /// </summary>
        public DateTime RCHQDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["RCHQDate"]); }
            set { myRow["RCHQDate"] = value.Date; }
        }

        /// <summary>
        /// Long key held in the row and written as given.
        /// </summary>
        public long BankTransKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["BankTransKey"]); }
            set { myRow["BankTransKey"] = value; }
        }
    }
    /// <summary>
    /// Typed view of one refund row; it shares column names with the deposit detail row but adds
    /// rounding on writes.
    /// </summary>
    public class APDepositRefundDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        internal APDepositRefundDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            // Taken once from dbSetting and used by every rounding setter of this instance.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }
        public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); } }
        public string PaymentMethod
        {
            get { return myRow["PaymentMethod"].ToString(); }
            set { myRow["PaymentMethod"] = value; }
        }

        public string PaymentBy
        {
            get { return myRow["PaymentBy"].ToString(); }
            set { myRow["PaymentBy"] = value; }
        }
        public string ChequeNo
        {
            get { return myRow["ChequeNo"].ToString(); }
            set { myRow["ChequeNo"] = value; }
        }

        public decimal ToBankRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToBankRate"]); }
            // Rounded with the currency-rate rule before storing; BankChargeTaxRate and
            // BankChargeTax below are stored without rounding.
            set { myRow["ToBankRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public Int16 FloatDay
        {
            get { return CYDETOR.Data.Convert.ToInt16(myRow["FloatDay"]); }
            set { myRow["FloatDay"] = value; }
        }

        public Decimal BankCharge
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankCharge"]); }
            // Rounded with the currency rule before storing.
            set { myRow["BankCharge"] = myDecimalSetting.RoundCurrency(value); }
        }

        public object BankChargeTaxType
        {
            get { return myRow["BankChargeTaxType"]; }
            set { myRow["BankChargeTaxType"] = value; }
        }

        public decimal BankChargeTaxRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankChargeTaxRate"]); }
            set { myRow["BankChargeTaxRate"] = value; }
        }
        public Decimal BankChargeTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BankChargeTax"]); }
            set { myRow["BankChargeTax"] = value; }
        }

        public object BankChargeTaxRefNo
        {
            get { return myRow["BankChargeTaxRefNo"]; }
            set { myRow["BankChargeTaxRefNo"] = value; }
        }
        public object BankChargeProjNo
        {
            get { return myRow["BankChargeProjNo"]; }
            set { myRow["BankChargeProjNo"] = value; }
        }
        public object BankChargeDeptNo
        {
            get { return myRow["BankChargeDeptNo"]; }
            set { myRow["BankChargeDeptNo"] = value; }
        }
        /// <summary>
        /// Reads and writes the PaymentAmt column; writes are rounded with the currency rule.
        /// </summary>
        public decimal PaymentAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["PaymentAmt"]); }
            set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); }
        }


        /// <summary>
        /// Same IsRCHQ column and text storage as IsRCHQ in the deposit detail record, under a
        /// longer name.
        /// </summary>
        public bool IsReturnedCheque
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsRCHQ"]); }
            set { myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Maps to RCHQDate; the setter keeps only the date part.
        /// </summary>
        public DateTime ReturnedChequeDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["RCHQDate"]); }
            set { myRow["RCHQDate"] = value.Date; }
        }

        
    }
    #endregion BaseRecord

    #region Event and EventArgs
    /// <summary>
    /// Base for the save and delete event arguments. MasterRecord builds a new APDepositRecord on
    /// every read, so the row arrays match the document at that moment.
    /// </summary>
    [Serializable]
    public class APDepositEventArgs
    {
        protected APDeposit myAPDeposit;

        internal APDepositEventArgs(APDeposit doc)
        {
            myAPDeposit = doc;
        }

        public APDepositRecord MasterRecord { get { return new APDepositRecord(myAPDeposit); } }

    }
    /// <summary>
    /// Passed before a save. A handler can call AbortSave and set ErrorMessage; the flag is
    /// internal, so only this assembly reads it.
    /// </summary>
    [Serializable]
    public class APDepositBeforeSaveEventArgs : APDepositEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Starts false; AbortSave sets it to true and nothing in this class sets it back.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Empty by default.
        /// </summary>
        private string myErrorMessage = "";

        internal APDepositBeforeSaveEventArgs(APDeposit doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// The setting the save is using, for handlers that need it.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }

        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortSave()
        {
            myAbort = true;
        }

        /// <summary>
        /// Returns the document's whole DataTableDetail, unlike MasterRecord, whose arrays hold
        /// only the rows GetValidDetailRows returns.
        /// </summary>
        public System.Data.DataTable DetailTable { get { return myAPDeposit.DataTableDetail; } }

        
    }
    /// <summary>
    /// Passed during a save; it carries the DBSetting but has no abort flag or message.
    /// </summary>
    [Serializable]
    public class APDepositOnSaveEventArgs : APDepositEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        internal APDepositOnSaveEventArgs(APDeposit doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
    }

    /// <summary>
    /// Passed before a delete, with the same abort flag and message pattern as the before-save
    /// arguments.
    /// </summary>
    [Serializable]
    public class APDepositBeforeDeleteEventArgs : APDepositEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal APDepositBeforeDeleteEventArgs(APDeposit doc)
            : base(doc)
        {
        }

        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Carries the name of the master column that changed and builds a fresh master record on each
    /// read.
    /// </summary>
    [Serializable]
    public class APDepositMasterColumnChangedEventArgs
    {
        private APDeposit myAPDeposit;
        private string myColumnName;

        internal APDepositMasterColumnChangedEventArgs(string columnName, APDeposit doc)
        {
            myAPDeposit = doc;
            myColumnName = columnName;
        }
        public string ChangedColumnName { get { return myColumnName; } }

        public APDepositRecord MasterRecord { get { return new APDepositRecord(myAPDeposit); } }
    }
    /// <summary>
    /// Holds the document and the newly added detail row; CurrentDetailRecord wraps that row again
    /// on each read.
    /// </summary>
    [Serializable]
    public class APDepositNewDetailEventArgs
    {
        private APDeposit myAPDeposit;
        private System.Data.DataRow myDetailRow;

        internal APDepositNewDetailEventArgs(APDeposit doc, System.Data.DataRow detailRow)
        {
            myAPDeposit = doc;
            myDetailRow = detailRow;
        }
        
        public APDepositRecord MasterRecord { get { return new APDepositRecord(myAPDeposit); } }

        public APDepositDetailRecord CurrentDetailRecord { get { return new APDepositDetailRecord(myDetailRow); } }
    }

    /// <summary>
    /// Carries the changed column name and the detail row it belongs to; both record properties
    /// build new wrappers on each read.
    /// </summary>
    [Serializable]
    public class APDepositDetailColumnChangedEventArgs
    {
        private APDeposit myAPDeposit;
        private string myColumnName;
        private System.Data.DataRow myDetailRow;

        internal APDepositDetailColumnChangedEventArgs(string columnName, APDeposit doc, System.Data.DataRow detailRow)
        {
            myAPDeposit = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
        }
        public string ChangedColumnName { get { return myColumnName; } }

        public APDepositRecord MasterRecord { get { return new APDepositRecord(myAPDeposit); } }

        public APDepositDetailRecord CurrentDetailRecord { get { return new APDepositDetailRecord(myDetailRow); } }
    }

    /// <summary>
    /// Refund counterpart of the new-detail arguments; the record takes its DBSetting from the
    /// document's command.
    /// </summary>
    [Serializable]
    public class APDepositNewRefundDetailEventArgs
    {
        private APDeposit myAPDeposit;
        private System.Data.DataRow myDetailRow;

        internal APDepositNewRefundDetailEventArgs(APDeposit doc, System.Data.DataRow detailRow)
        {
            myAPDeposit = doc;
            myDetailRow = detailRow;
        }

        public APDepositRecord MasterRecord { get { return new APDepositRecord(myAPDeposit); } }

        /// <summary>
        /// A new refund record is built on each read, so DecimalSetting.GetOrCreate is called again
        /// every time.
        /// </summary>
        public APDepositRefundDetailRecord CurrentDetailRecord { get { return new APDepositRefundDetailRecord(myAPDeposit.Command.DBSetting, myDetailRow); } }
    }

    /// <summary>
    /// Carries the changed refund column name and its row; records are rebuilt on each read, as in
    /// the detail version.
    /// </summary>
    [Serializable]
    public class APDepositRefundDetailColumnChangedEventArgs
    {
        private APDeposit myAPDeposit;
        private string myColumnName;
        private System.Data.DataRow myDetailRow;

        internal APDepositRefundDetailColumnChangedEventArgs(string columnName, APDeposit doc, System.Data.DataRow detailRow)
        {
            myAPDeposit = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
        }
        public string ChangedColumnName { get { return myColumnName; } }

        public APDepositRecord MasterRecord { get { return new APDepositRecord(myAPDeposit); } }

        public APDepositRefundDetailRecord CurrentDetailRecord { get { return new APDepositRefundDetailRecord(myAPDeposit.Command.DBSetting, myDetailRow); } }
    }
    #endregion Event and EventArgs

    #region BeforePreviewDocumentEventArgs
    /// <summary>
    /// Options a handler can change before a document is previewed. AllowPrint, AllowPreview and
    /// AllowExport all start true, so a handler only has to turn off what it wants to block.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
        }

        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return this.myEmailAndFaxInfo; } }
        public long DocKey { get { return this.myDocKey; } }
        public bool AllowPrint { get { return this.myAllowPrint; } set { this.myAllowPrint = value; } }
        public bool AllowPreview { get { return this.myAllowPreview; } set { this.myAllowPreview = value; } }
        public bool AllowExport { get { return this.myAllowExport; } set { this.myAllowExport = value; } }
    }
    #endregion BeforePreviewDocumentEventArgs

    #region APDepositReportingCriteria
    /// <summary>
    /// Report options for AP deposit listings: the filters, date range, cancelled-document choice,
    /// sort and grouping, and show flags, plus the readable option text for each.
    /// </summary>
    [Serializable]
    public class APDepositReportingCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
    {
        /// <summary>
        /// Off by default, while the transaction description, project and department flags below
        /// default to on.
        /// </summary>
        protected bool myShowControlAccount = false;
        protected ListingGroupByOption myListingGroupByOption = ListingGroupByOption.None;
        /// <summary>
        /// Plain integer with a default of 0; this class gives no meaning to its values.
        /// </summary>
        private int myReportTypeOption = 0;

        /// <summary>
        /// Each Filter is built from a table name, a column, a localized caption and a control
        /// type; the agent and creditor-type filters use the Creditor table and the area filter
        /// uses the Area table.
        /// </summary>
        private CYDETOR.TelroNex.SearchFilter.Filter myDateFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APDeposit", "DocDate",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.DocDate),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.Date);

        private CYDETOR.TelroNex.SearchFilter.Filter myDocumentNoFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APDeposit", "DocNo",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.DocNo),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.APDeposit);

        private CYDETOR.TelroNex.SearchFilter.Filter myCreditorFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APDeposit", "CreditorCode",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.CreditorCode),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.Creditor);

        private CYDETOR.TelroNex.SearchFilter.Filter myAgentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Creditor", "PurchaseAgent",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.PurchaseAgent),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.PurchaseAgent);

        private CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APDeposit", "CurrencyCode",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.CurrencyCode),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.Currency);

        private CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Area", "AreaCode",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.AreaCode),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.Area);

        private CYDETOR.TelroNex.SearchFilter.Filter myCreditorTypeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Creditor", "CreditorType",
        CYDETOR.Localization.Localizer.GetString(ARAPStringId.CreditorType),
        CYDETOR.TelroNex.SearchFilter.FilterControlType.CreditorType);

        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;
        /// <summary>
        /// Set when the instance is created: from the first day of the current month to today. An
        /// instance created on the 17th covers the 1st to the 17th.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;
        /// <summary>
        /// By default only documents that are not cancelled are printed.
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption myIsPrintCancelled = CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.PrintUnCancelledOnly;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.BySeries;

        public APDepositReportingCriteria()
        {

        }
        public CYDETOR.TelroNex.SearchFilter.Filter DateFilter { get { return myDateFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter DocumentFilter { get { return myDocumentNoFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter CreditorFilter { get { return myCreditorFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter AgentFilter { get { return myAgentFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter CurrencyFilter { get { return myCurrencyFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter AreaFilter { get { return myAreaFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter CreditorTypeFilter { get { return myCreditorTypeFilter; } }

        public CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption IsPrintCancelled { get { return myIsPrintCancelled; } set { myIsPrintCancelled = value; } }
        public ListingGroupByOption GroupBy { get { return myListingGroupByOption; } set { myListingGroupByOption = value; } }
        public ListingSortByOption SortBy { get { return myListingSortByOption; } set { myListingSortByOption = value; } }

        public int ReportTypeOption { get { return myReportTypeOption; } set { myReportTypeOption = value; } }

        public bool IsShowTransactionDescription { get { return myShowTransDesc; } set { myShowTransDesc = value; } }
        public bool IsShowProject { get { return myShowProject; } set { myShowProject = value; } }
        public bool IsShowDepartment { get { return myShowDepartment; } set { myShowDepartment = value; } }
        public bool ShowControlAccount { get { return myShowControlAccount; } set { myShowControlAccount = value; } }
        /// <summary>
        /// Both setters keep only the date part, so the range bounds never carry a time.
        /// </summary>
        public DateTime FromDate { get { return myFromDate; } set { myFromDate = value.Date; } }
        public DateTime ToDate { get { return myEndDate; } set { myEndDate = value.Date; } }

        /// <summary>
        /// Starts from the base lines, then adds the from and to dates, then the readable text of
        /// the agent, date, document number, creditor, currency, area and creditor type filters in
        /// that order. A filter whose text is empty adds no line. The cancelled-document line
        /// always comes last.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList optionLines = base.GetFilterOptionsText();
            optionLines.Add(CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            optionLines.Add(CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));
            string optionText = myAgentFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);
            optionText = myDateFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);
            optionText = myDocumentNoFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);
            optionText = myCreditorFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);
            optionText = myCurrencyFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);
            optionText = myAreaFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);
            optionText = myCreditorTypeFilter.BuildReadableText(false);
            if (optionText.Length > 0)
                optionLines.Add(optionText);

            optionLines.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            return optionLines;
        }

        /// <summary>
        /// Adds the localized sort option and then the group option after the base report lines.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList optionLines = base.GetReportOptionsText();
            optionLines.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString((ListingSortByOption)myListingSortByOption)));
            optionLines.Add(GetGroupByText(CYDETOR.Localization.Localizer.GetString((ListingGroupByOption)myListingGroupByOption)));
            return optionLines;
        }
    }
    #endregion APDepositReportingCriteria
    
}
