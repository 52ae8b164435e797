/*
 * Wraps the master row of a refund together with its detail table, exposing master columns through
 * the CYDETOR.Data nullable types and giving ordered access to the detail lines. GetDetailRecords
 * wraps each current detail row in an ARRefundDetailRecord that shares this record's database
 * setting. Setters convert through Convert.ToDBObject, round both exchange rates with the rate
 * rounding, cut DocDate to its day and turn a Note into rich text. Keys, totals, the cancelled
 * flag and audit fields are read-only here.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public class ARRefundRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// The table of refund lines, kept alongside the master row so detail wrappers can be built
        /// from this record alone.
        /// </summary>
        private DataTable myDetailTable;
        private CYDETOR.Data.DBSetting myDBSetting;

        public DataTable DetailTable { get { return myDetailTable; } }

        internal ARRefundRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row, DataTable detailTable)
            : base(row)
        {
            myDetailTable = detailTable;
            myDBSetting = dbSetting;
        }

        public ARRefundDetailRecord[] GetDetailRecords()
        {
            // An empty filter selects every row, sorted by Seq, and CurrentRows leaves out deleted
            // rows. With lines at Seq 3, 1, 2 where Seq 2 is deleted, the result wraps Seq 1 then
            // Seq 3. An empty table gives an empty array.
            DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            ARRefundDetailRecord[] records = new ARRefundDetailRecord[rows.Length];
            for (int i = 0; i < rows.Length; i++)
                records[i] = new ARRefundDetailRecord(myDBSetting, rows[i]);
            return records;
        }

        public long DocKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); } }

        public DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64(myRow["GLTrxID"]); } }

        public CYDETOR.Data.DBString DocNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DocNo"]); } set { myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBString DebtorCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["DebtorCode"]); } set { myRow["DebtorCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBDateTime DocDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                // Only the day is kept, so a value with a time of day is stored at midnight; an
                // empty value writes DBNull.Value.
                if (value.HasValue)
                    myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBString ProjNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBString DeptNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public CYDETOR.Data.DBString CurrencyCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["CurrencyCode"]); } set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        /// <summary>
        /// Both exchange rates are rounded with the rate rounding before they are stored.
        /// </summary>
        public CYDETOR.Data.DBDecimal ToDebtorRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToDebtorRate"]); } set { myRow["ToDebtorRate"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); } }

        public CYDETOR.Data.DBDecimal ToHomeRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToHomeRate"]); } set { myRow["ToHomeRate"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); } }

        public CYDETOR.Data.DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["PaymentAmt"]); } }

        public CYDETOR.Data.DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); } }

        public CYDETOR.Data.DBDecimal KnockOffAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["KnockOffAmt"]); } }

        public object CBKey { get { return myRow["CBKey"]; } }

        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); } }

        public CYDETOR.Data.DBString Note
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); }
            set
            {
                // A value is passed through Rtf.ToArialRichText before storing, so plain text is
                // kept as rich text; an empty value is written through ToDBObject.
                if (value.HasValue)
                    myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// ExternalLinkText and ExternalLink both use the ExternalLink column. This one reads and
        /// writes it as raw text, while ExternalLink builds a new object bound to this row and
        /// column name on each read.
        /// </summary>
        public DBString ExternalLinkText
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink
        {
            get
            {
                return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink");
            }
        }

        public CYDETOR.Data.DBDateTime LastModified { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); } }

        public CYDETOR.Data.DBString LastModifiedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); } }

        public CYDETOR.Data.DBDateTime CreatedTimeStamp { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }

        public CYDETOR.Data.DBString CreatedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); } }

        public DBString SourceType { get { return CYDETOR.Data.Convert.ToDBString(myRow["SourceType"]); } set { myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Read and written as a raw object with no conversion.
        /// </summary>
        public object SourceKey { get { return myRow["SourceKey"]; } set { myRow["SourceKey"] = value; } }
    }
}
