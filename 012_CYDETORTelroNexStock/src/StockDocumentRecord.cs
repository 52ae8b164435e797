/*
 * Exposes a stock document header row as typed properties and keeps the detail rows handed in by
 * the caller. Most properties map one column each through CYDETOR.Data.Convert. DocKey, Total,
 * PrintCount, Cancelled and the created and modified audit fields have only getters here. DocDate
 * drops the time of day on write, and Note passes its text through Rtf.ToArialRichText, so values
 * read back can differ from those assigned. The ExternalLink column is reachable both as raw text
 * and as an ExternalLink object bound to the same row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Stock
{
    public abstract class StockDocumentRecord : BaseRecord
    {
        /// <summary>
        /// Detail rows belonging to this header, kept exactly as passed to the constructor;
        /// DetailCount reports their number.
        /// </summary>
        protected DataRow[] myDetailRows;

		internal StockDocumentRecord(DataRow row, DataRow[] detailRows)
			:base(row)
        {
            myDetailRows = detailRows;
        }

        public int DetailCount { get { return myDetailRows.Length; } }

        public long DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }
        public DBString DocNo { get { return Convert.ToDBString(myRow["DocNo"]); } set { myRow["DocNo"] = Convert.ToDBObject(value); } }
        public DBDateTime DocDate 
        { 
            get { return Convert.ToDBDateTime(myRow["DocDate"]); } 
            set
            {
                // Only the date part is kept, so a value carrying a time of day is stored as
                // midnight of that same day. This keeps DocDate comparable by day.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            } 
        }
        public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
        public DBDecimal Total { get { return Convert.ToDBDecimal(myRow["Total"]); } }
        public DBString Note 
        { 
            get { return Convert.ToDBString(myRow["Note"]); } 
            set 
            {
                // A non-null note is stored as the output of Rtf.ToArialRichText, so the getter
                // returns that form, not the plain text. Null goes through Convert.ToDBObject.
                if (value.HasValue)
                    myRow["Note"] = Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = Convert.ToDBObject(value);
            } 
        }
        public DBString Remark1 { get { return Convert.ToDBString(myRow["Remark1"]); } set { myRow["Remark1"] = Convert.ToDBObject(value); } }
        public DBString Remark2 { get { return Convert.ToDBString(myRow["Remark2"]); } set { myRow["Remark2"] = Convert.ToDBObject(value); } }
        public DBString Remark3 { get { return Convert.ToDBString(myRow["Remark3"]); } set { myRow["Remark3"] = Convert.ToDBObject(value); } }
        public DBString Remark4 { get { return Convert.ToDBString(myRow["Remark4"]); } set { myRow["Remark4"] = Convert.ToDBObject(value); } }
        public Int16 PrintCount { get { return Convert.ToInt16(myRow["PrintCount"]); } }
        public bool Cancelled { get { return Convert.TextToBoolean(myRow["Cancelled"]); } }

        public DBDateTime LastModified { get { return Convert.ToDBDateTime(myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return Convert.ToDBString(myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return Convert.ToDBString(myRow["CreatedUserID"]); } }
        public DBString RefDocNo { get { return Convert.ToDBString(myRow["RefDocNo"]); } set { myRow["RefDocNo"] = Convert.ToDBObject(value); } }

        /// <summary>
        /// Stored as a text flag and converted with TextToBoolean and BooleanToText, like other
        /// boolean columns in these records.
        /// </summary>
        public bool CanSync { get { return Convert.TextToBoolean(myRow["CanSync"]); } set { myRow["CanSync"] = Convert.BooleanToText(value); } }
        public DBString ExternalLinkText { get { return Convert.ToDBString(myRow["ExternalLink"]); } set { myRow["ExternalLink"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Each read builds a new ExternalLink over this row and the ExternalLink column.
        /// ExternalLinkText writes the same column, so changes through either one show up in the
        /// other.
        /// </summary>
        public ExternalLink ExternalLink { get { return new ExternalLink(myRow, "ExternalLink"); } }
    }
}
