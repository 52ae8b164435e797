/*
 * Wraps the master row of a credit note together with its detail table, giving typed access to
 * header fields and an ordered list of detail lines. Reads convert columns through
 * CYDETOR.Data.Convert. Writes convert back: currency rates are rounded through DecimalSetting,
 * dates lose their time of day, and a non-null note is turned into rich text. Totals, tax sums,
 * audit stamps, keys and Cancelled have getters only. GetDetailRecords leads from master to lines
 * by wrapping each current detail row as an ARCNDetailRecord with the same DBSetting.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tax;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public class ARCNRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Held as passed and exposed by DetailTable. GetDetailRecords reads every current row in
        /// it.
        /// </summary>
        private DataTable myDetailTable;
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Kept so that GetDetailRecords can give each ARCNDetailRecord the same DBSetting.
        /// </summary>
        private DBSetting myDBSetting;

        internal ARCNRecord(DBSetting dbSetting, DataRow row, DataTable detailTable)
            : base(row)
        {
            this.myDetailTable = detailTable;
            myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public DataTable DetailTable
        {
            get { return this.myDetailTable; }
        }

        public ARCNDetailRecord[] GetDetailRecords()
        {
            // The empty filter takes all rows, the sort on Seq gives line order, and CurrentRows
            // leaves out deleted rows. With lines at Seq 2 and 1 plus one deleted line, the result
            // holds two records, the Seq 1 line first.
            DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            ARCNDetailRecord[] results = new ARCNDetailRecord[rows.Length];
            for (int i = 0; i < rows.Length; i++)
                results[i] = new ARCNDetailRecord(myDBSetting, rows[i]);
            return results;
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
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        public DBString DebtorCode
        {
            get { return Convert.ToDBString(myRow["DebtorCode"]); }
            set { myRow["DebtorCode"] = Convert.ToDBObject(value); }
        }

        public DBString JournalType
        {
            get { return Convert.ToDBString(myRow["JournalType"]); }
            set { myRow["JournalType"] = Convert.ToDBObject(value); }
        }

        public DBString CNType
        {
            get { return Convert.ToDBString(myRow["CNType"]); }
            set { myRow["CNType"] = Convert.ToDBObject(value); }
        }

        public DBString Ref
        {
            get { return Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = Convert.ToDBObject(value); }
        }

        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                // Only the date part is stored: a value with 15:30 as its time is written as 00:00
                // of the same day. A value with no content is written as DBNull.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        public DBDateTime TaxDate
        {
            get { return Convert.ToDBDateTime(myRow["TaxDate"]); }
            set
            {
                // Same rule as DocDate: the time is dropped, and a value with no content is stored
                // as DBNull.
                if (value.HasValue)
                    myRow["TaxDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["TaxDate"] = DBNull.Value;
            }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString CurrencyCode
        {
            get { return Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = Convert.ToDBObject(value); }
        }

        public DBDecimal CurrencyRate
        {
            get { return Convert.ToDBDecimal(myRow["CurrencyRate"]); }
            // Rounded with the currency-rate rule of DecimalSetting before it is stored.
            set { myRow["CurrencyRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
        }

        public DocumentRoundingMethod RoundingMethod
        {
            // The getter unboxes the stored value straight to the enum, so the column must hold an
            // integer, as the setter writes. A DBNull in the column makes this cast throw
            // InvalidCastException.
            get { return (DocumentRoundingMethod)myRow["RoundingMethod"]; }
            set { myRow["RoundingMethod"] = (int)value; }
        }

        public DBDecimal Total
        {
            get { return Convert.ToDBDecimal(myRow["Total"]); }
        }

        public DBDecimal LocalTotal
        {
            get { return Convert.ToDBDecimal(myRow["LocalTotal"]); }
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

        public bool Cancelled
        {
            // Read-only. The flag is stored as text and turned into a bool by TextToBoolean.
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
        }

        public bool IsJournal
        {
            get { return Convert.TextToBoolean(myRow["IsJournal"]); }
            // Written as text by BooleanToText, the same form that TextToBoolean reads back.
            set { myRow["IsJournal"] = Convert.BooleanToText(value); }
        }

        public Object JEKey
        {
            // The raw column value is returned, so a reader may get DBNull.
            get { return myRow["JEKey"]; }
        }

        /// <summary>
        /// Format: RichText
        /// </summary>
        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set
            {
                // Non-null text goes through Rtf.ToArialRichText before it is stored, so the
                // column holds rich text even when plain text is assigned. A value with no content
                // goes through ToDBObject instead.
                if (value.HasValue)
                    myRow["Note"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = Convert.ToDBObject(value);
            }
        }

        public DBString ExternalLinkText
        {
            // ExternalLinkText and ExternalLink both work on the ExternalLink column: this one as
            // raw text, the other through an object bound to the row.
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }

        public ExternalLink ExternalLink
        {
            // A new ExternalLink is built on each read, bound to this row and the ExternalLink
            // column.
            get { return new ExternalLink(this.myRow, "ExternalLink"); }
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
            // Stored exactly as passed, with none of the conversion the DB* setters apply.
            set { myRow["SourceKey"] = value; }
        }

        public DBString RefNo2
        {
            get { return Convert.ToDBString(myRow["RefNo2"]); }
            set { myRow["RefNo2"] = Convert.ToDBObject(value); }
        }

        public string TaxDocNo
        {
            get { return myRow["TaxDocNo"].ToString(); }
            // TaxDocNo, OurInvoiceNo and Reason store the string as given. Their getters read
            // DBNull back as an empty string.
            set { myRow["TaxDocNo"] = value; }
        }

        public string OurInvoiceNo
        {
            get { return myRow["OurInvoiceNo"].ToString(); }
            set { myRow["OurInvoiceNo"] = value; }
        }

        public string Reason
        {
            get { return myRow["Reason"].ToString(); }
            set { myRow["Reason"] = value; }
        }

        public bool InclusiveTax
        {
            get { return Convert.TextToBoolean(myRow["InclusiveTax"]); }
            // Stored as text through BooleanToText, matching the TextToBoolean read.
            set { myRow["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        public DBDecimal TaxableAmt
        {
            // The taxable sums have getters only and cannot be set through this wrapper.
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
}
