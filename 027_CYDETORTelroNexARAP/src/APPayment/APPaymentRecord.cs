/*
 * Gives typed access to a payment master row and its detail rows using the nullable DB wrapper
 * types. Setters write back into the same DataRow. Dates lose their time of day, rates and amounts
 * pass through the DecimalSetting for the stored DBSetting, and note text is turned into rich
 * text. Totals, keys, the cancelled flag and the audit columns are read-only. GetDetailRecords
 * wraps the detail table in Seq order as APPaymentDetailRecord objects, each a typed view over one
 * detail row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class APPaymentRecord : BaseRecord
    {
        /// <summary>
        /// The whole detail table is kept, not a snapshot of its rows, so GetDetailRecords reflects
        /// rows added or removed later.
        /// </summary>
        private DataTable myDetailTable;
        private DBSetting myDBSetting;

        internal APPaymentRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
            : base(row)
        {
            myDetailTable = detailTable;
            myDBSetting = dbSetting;
        }

        public DataTable DetailTable { get { return myDetailTable; } }
        
        public APPaymentDetailRecord[] GetDetailRecords()
        {
            // An empty filter, a sort by Seq and the CurrentRows state give every current row in
            // line order, with deleted rows left out. An empty table yields an empty array, and
            // each call builds new wrapper objects over the same rows.
            DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            APPaymentDetailRecord[] records = new APPaymentDetailRecord[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                records[i] = new APPaymentDetailRecord(myDBSetting, rows[i]);
            }
            return records;
        }

        public Int64 DocKey { get { return Convert.ToInt64(this.myRow["DocKey"]); } }

        /// <summary>
        /// GLTrxID has no setter here; like the totals and audit fields below, it is only read
        /// through this record.
        /// </summary>
        public DBInt64 GLTrxID { get { return Convert.ToDBInt64(this.myRow["GLTrxID"]); } }

        public DBString DocNo { get { return Convert.ToDBString(this.myRow["DocNo"]); }
            set { this.myRow["DocNo"] = value.ToDBObject(); }
        }

        public DBString CreditorCode { get { return Convert.ToDBString(this.myRow["CreditorCode"]); }
            set { this.myRow["CreditorCode"] = value.ToDBObject(); }
        }

        public DBDateTime DocDate { get { return Convert.ToDBDateTime(this.myRow["DocDate"]); }
            // A value is cut to midnight of its date before storing, so any time of day set by a
            // caller is lost; no value stores DBNull.
            set { if (value.HasValue) this.myRow["DocDate"] = ((DBDateTime)((DateTime)value).Date).ToDBObject(); else this.myRow["DocDate"] = DBNull.Value; }
        }

        public DBString Description { get { return Convert.ToDBString(this.myRow["Description"]); }
            set { this.myRow["Description"] = value.ToDBObject(); }
        }

        public DBString ProjNo { get { return Convert.ToDBString(this.myRow["ProjNo"]); }
            set { this.myRow["ProjNo"] = value.ToDBObject(); }
        }

        public DBString DeptNo { get { return Convert.ToDBString(this.myRow["DeptNo"]); }
            set { this.myRow["DeptNo"] = value.ToDBObject(); }
        }

        public DBString CurrencyCode { get { return Convert.ToDBString(this.myRow["CurrencyCode"]); }
            set { this.myRow["CurrencyCode"] = value.ToDBObject(); }
        }

        public DBDecimal ToCreditorRate { get { return Convert.ToDBDecimal(this.myRow["ToCreditorRate"]); }
            // The DecimalSetting is looked up on every write, and the rate is rounded with its
            // currency-rate rounding rather than the amount rounding used for the detail amounts.
            set { this.myRow["ToCreditorRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
        }

        public DBDecimal ToHomeRate { get { return Convert.ToDBDecimal(this.myRow["ToHomeRate"]); }
            set { this.myRow["ToHomeRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
        }

        /// <summary>
        /// PaymentAmt, LocalPaymentAmt, KnockOffAmt and RefundAmt can only be read here; this class
        /// never writes them.
        /// </summary>
        public DBDecimal PaymentAmt { get { return Convert.ToDBDecimal(this.myRow["PaymentAmt"]); } }

        public DBDecimal LocalPaymentAmt { get { return Convert.ToDBDecimal(this.myRow["LocalPaymentAmt"]); } }

        public DBDecimal KnockOffAmt { get { return Convert.ToDBDecimal(this.myRow["KnockOffAmt"]); } }

        public DBDecimal RefundAmt { get { return Convert.ToDBDecimal(this.myRow["RefundAmt"]); } }

        /// <summary>
        /// CBKey is returned as the raw column value, so it may be DBNull rather than null.
        /// </summary>
        public object CBKey { get { return this.myRow["CBKey"]; } }
        /// <summary>
        /// Cancelled is stored as text and decoded with TextToBoolean.
        /// </summary>
        public Boolean Cancelled { get { return Convert.TextToBoolean(this.myRow["Cancelled"]); } }

        public DBString Note { get { return Convert.ToDBString(this.myRow["Note"]); }
            // Text is converted with Rtf.ToArialRichText before storing, so reading Note back
            // gives the rich-text form, not the text that was set. No value is written through
            // ToDBObject instead.
            set { if (value.HasValue) this.myRow["Note"] = Rtf.ToArialRichText((string)value); else this.myRow["Note"] = value.ToDBObject(); }
        }

        public DBString ExternalLinkText { get { return Convert.ToDBString(this.myRow["ExternalLink"]); }
            set { this.myRow["ExternalLink"] = value.ToDBObject(); }
        }

        /// <summary>
        /// Builds a new ExternalLink over the same ExternalLink column that ExternalLinkText reads
        /// and writes, so both views share one stored value.
        /// </summary>
        public ExternalLink ExternalLink { get { return new ExternalLink(myRow, "ExternalLink"); } }

        public DBDateTime LastModified { get { return Convert.ToDBDateTime(this.myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return Convert.ToDBString(this.myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return Convert.ToDBDateTime(this.myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return Convert.ToDBString(this.myRow["CreatedUserID"]); } }

        public DBString SourceType { get { return Convert.ToDBString(this.myRow["SourceType"]); }
            set { this.myRow["SourceType"] = value.ToDBObject(); }
        }

        public object SourceKey { get { return this.myRow["SourceKey"]; }
            // The key is stored exactly as given, with no null-to-DBNull mapping, unlike the DB
            // wrapper setters.
            set { this.myRow["SourceKey"] = value; }
        }

        public DBDateTime ReferCNDocDate { get { return Convert.ToDBDateTime(this.myRow["ReferCNDocDate"]); }
            set { if (value.HasValue) this.myRow["ReferCNDocDate"] = ((DBDateTime)((DateTime)value).Date).ToDBObject(); else this.myRow["ReferCNDocDate"] = DBNull.Value; }
        }

        public object ReferCNDocKey { get { return this.myRow["ReferCNDocKey"]; }
            set { this.myRow["ReferCNDocKey"] = value; }
        }

        public DBString ReferCNDocNo { get { return Convert.ToDBString(this.myRow["ReferCNDocNo"]); }
            set { this.myRow["ReferCNDocNo"] = value.ToDBObject(); }
        }

        public DBString ReferCNReason { get { return Convert.ToDBString(this.myRow["ReferCNReason"]); }
            set { this.myRow["ReferCNReason"] = value.ToDBObject(); }
        }

        public object ReferISJEDocKey { get { return this.myRow["ReferISJEDocKey"]; }
            set { this.myRow["ReferISJEDocKey"] = value; }
        }

        public DBString ReferISJEDocNo { get { return Convert.ToDBString(this.myRow["ReferISJEDocNo"]); }
            set { this.myRow["ReferISJEDocNo"] = value.ToDBObject(); }
        }

        public DBString ReferISJEIsNonTaxableSupply { get { return Convert.ToDBString(this.myRow["ReferISJEIsNonTaxableSupply"]); }
            set { this.myRow["ReferISJEIsNonTaxableSupply"] = value.ToDBObject(); }
        }
    }

    /// <summary>
    /// A typed view of one detail row using nullable DB types. Unlike APPaymentDTLEntity, it leaves
    /// Seq read-only and has no empty check on PaymentMethod.
    /// </summary>
    public class APPaymentDetailRecord : BaseRecord
    {
        private DBSetting myDBSetting;

        internal APPaymentDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDBSetting = dbSetting;
        }
        
        /// <summary>
        /// Seq has no setter here; renumbering is done by APPaymentDTLEntity.Seq.
        /// </summary>
        public Int32 Seq { get { return Convert.ToInt32(this.myRow["Seq"]); } }
        
        public DBString PaymentMethod { get { return Convert.ToDBString(this.myRow["PaymentMethod"]); }
            set { this.myRow["PaymentMethod"] = value.ToDBObject(); }
        }

        public DBString PaymentBy { get { return Convert.ToDBString(this.myRow["PaymentBy"]); }
            set { this.myRow["PaymentBy"] = value.ToDBObject(); }
        }

        public DBDecimal ToBankRate { get { return Convert.ToDBDecimal(this.myRow["ToBankRate"]); }
            // The rate and amount setters fetch the DecimalSetting for the stored DBSetting on
            // each write. Rates are rounded as currency rates; the bank charge, its tax rate, its
            // tax and the payment amount are rounded as currency.
            set { this.myRow["ToBankRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
        }

        public DBString ChequeNo { get { return Convert.ToDBString(this.myRow["ChequeNo"]); }
            set { this.myRow["ChequeNo"] = value.ToDBObject(); }
        }

        public DBInt32 FloatDay { get { return Convert.ToDBInt32(this.myRow["FloatDay"]); }
            set { this.myRow["FloatDay"] = value.ToDBObject(); }
        }

        public DBDecimal BankCharge { get { return Convert.ToDBDecimal(this.myRow["BankCharge"]); }
            set { this.myRow["BankCharge"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
        }

        public DBString BankChargeTaxType { get { return Convert.ToDBString(this.myRow["BankChargeTaxType"]); }
            set { this.myRow["BankChargeTaxType"] = value.ToDBObject(); }
        }

        public DBDecimal BankChargeTaxRate { get { return Convert.ToDBDecimal(this.myRow["BankChargeTaxRate"]); }
            set { this.myRow["BankChargeTaxRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
        }

        public DBDecimal BankChargeTax { get { return Convert.ToDBDecimal(this.myRow["BankChargeTax"]); }
            set { this.myRow["BankChargeTax"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
        }

        public DBString BankChargeTaxRefNo { get { return Convert.ToDBString(this.myRow["BankChargeTaxRefNo"]); }
            set { this.myRow["BankChargeTaxRefNo"] = value.ToDBObject(); }
        }

        public DBDecimal PaymentAmt { get { return Convert.ToDBDecimal(this.myRow["PaymentAmt"]); }
            set { this.myRow["PaymentAmt"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// CreditorPaymentAmt and LocalPaymentAmt are read-only in this record.
        /// </summary>
        public DBDecimal CreditorPaymentAmt { get { return Convert.ToDBDecimal(this.myRow["CreditorPaymentAmt"]); } }

        public DBDecimal LocalPaymentAmt { get { return Convert.ToDBDecimal(this.myRow["LocalPaymentAmt"]); } }

        public Boolean IsRCHQ { get { return Convert.TextToBoolean(this.myRow["IsRCHQ"]); }
            set { this.myRow["IsRCHQ"] = Convert.BooleanToText(value); }
        }

        public DBDateTime RCHQDate { get { return Convert.ToDBDateTime(this.myRow["RCHQDate"]); }
            // As with DocDate, only the date part is kept and no value stores DBNull.
            set { if (value.HasValue) this.myRow["RCHQDate"] = ((DBDateTime)((DateTime)value).Date).ToDBObject(); else this.myRow["RCHQDate"] = DBNull.Value; }
        }

        public object DepositDocKey { get { return this.myRow["DepositDocKey"]; }
            // Stored as given, so a null passed here is not mapped to DBNull.
            set { this.myRow["DepositDocKey"] = value; }
        }
    }
}
