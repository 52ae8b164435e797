/*
 * Gives access to a stock UOM conversion document as a master record and per-line detail records,
 * all reading and writing the document's own DataRows. The master record caches the document's
 * valid detail rows and answers index-based calls from that cache. NewDetail and
 * DeleteDetailRecord change the document first and then reload the cache, so DetailCount and
 * indexes match afterwards. Each detail record is built on request and wraps the same row the
 * document holds, so edits through it change the document directly.
 */
using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	[Serializable]
	public class StockUOMConversionRecord : BaseRecord
    {
		protected StockUOMConversion myStock;
		/// <summary>
		/// Snapshot taken at construction; it is reloaded only by NewDetail and a successful
		/// DeleteDetailRecord, so changes made to the document by other paths are not seen until
		/// then.
		/// </summary>
		protected DataRow[] myDetailRows;

        internal StockUOMConversionRecord(StockUOMConversion doc)
			: base(doc.MasterRow)
        {
			myStock = doc;
			myDetailRows = doc.GetValidDetailRows();
		}

        public StockUOMConversionDetailRecord GetDetailRecord(int index)
        {
			// No range check here, unlike DeleteDetailRecord; an index outside the cache fails on
			// the array access itself.
			return new StockUOMConversionDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
        }

        public int DetailCount { get { return myDetailRows.Length; } }

        public StockUOMConversionDetailRecord NewDetail()
		{
			StockUOMConversionDetail detail = myStock.AddDetail();
			// Reloads the cache so the new row is counted in DetailCount and can be reached by
			// index.
			myDetailRows = myStock.GetValidDetailRows();
            return new StockUOMConversionDetailRecord(myStock.Command.DBSetting, detail.Row);
        }

		public bool DeleteDetailRecord(int index)
		{
			// Valid indexes run from 0 to Length - 1; with 3 cached rows, index 3 or -1 raises
			// ArgumentException before the document is touched.
			if (index < 0 || index >= myDetailRows.Length) {
				throw new ArgumentException("index not in valid range.");
			}
			// The index only has meaning inside this cached array, so the row's DtlKey is what
			// identifies it to the document.
			long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			// The cache is reloaded only when the document reports success, so positions may
			// change; indexes obtained before a successful delete should not be reused.
			if( myStock.DeleteDetail( dtlKey ) ) {
				myDetailRows = myStock.GetValidDetailRows();
				return true;
			} else {
				return false;
			}
		}

		public void SetDocNoFormatName(string formatName)
		{
			myStock.DocNoFormatName = formatName;	
        }

        public object UserData
        {
            get { return myStock.UserData; }
            set { myStock.UserData = value; }
        }

        public long DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }
        public DBString DocNo { get { return Convert.ToDBString(myRow["DocNo"]); } set { myRow["DocNo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// The setter stores only the date part, so a value carrying a 14:30 time is saved as
        /// midnight of the same day; a value without HasValue is stored as DBNull.
        /// </summary>
        public DBDateTime DocDate { get { return Convert.ToDBDateTime(myRow["DocDate"]); } set { if (value.HasValue) myRow["DocDate"] =Convert.ToDBObject((DBDateTime) ((DateTime) value).Date); else myRow["DocDate"] = DBNull.Value; } }
        public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Plain text assigned here is converted to Arial rich text before storing, so reading Note
        /// back returns that converted form, not the original string.
        /// </summary>
        public DBString Note { get { return Convert.ToDBString(myRow["Note"]); } set { if (value.HasValue) myRow["Note"] = Misc.Rtf.ToArialRichText((string) value ); else myRow["Note"] = Convert.ToDBObject(value); } }
        public short PrintCount { get { return Convert.ToInt16(myRow["PrintCount"]); } }
        /// <summary>
        /// Stored as a text flag and turned into a bool on read; CanSync below is written back as
        /// text with BooleanToText.
        /// </summary>
        public bool Cancelled { get { return Convert.TextToBoolean(myRow["Cancelled"]); } }
        public DBDateTime LastModified { get { return Convert.ToDBDateTime(myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return Convert.ToDBString(myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return Convert.ToDBString(myRow["CreatedUserID"]); } }
        public bool CanSync { get { return Convert.TextToBoolean(myRow["CanSync"]); } set { myRow["CanSync"] = Convert.BooleanToText(value); } }
        public DBString ExternalLinkText { get { return Convert.ToDBString(myRow["ExternalLink"]); } set { myRow["ExternalLink"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// A new ExternalLink object over the same "ExternalLink" column that ExternalLinkText
        /// reads and writes.
        /// </summary>
        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink { get { return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink"); } }
        /// <summary>
        /// The setter stores the long as is, without going through Convert as the other setters do.
        /// </summary>
        public long FromDocKey { get { return Convert.ToInt64(myRow["FromDocKey"]); } set { myRow["FromDocKey"] =value; } }
        public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } set { myRow["FromDocNo"] = Convert.ToDBObject(value); } }
        public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } set { myRow["FromDocType"] = Convert.ToDBObject(value); } }

        
    }


	[Serializable]
	public class StockUOMConversionDetailRecord : BaseRecord
    {
        /// <summary>
        /// Exposes the same columns and quantity rounding as StockUOMConversionDetail, as the form
        /// handed to callers and event handlers.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		internal StockUOMConversionDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row): base(row)
		{
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}

        public int Seq { get { return Convert.ToInt32(myRow["Seq"]); } }
        public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } set { myRow["ItemCode"] = Convert.ToDBObject(value); } }
        public DBString Location { get { return Convert.ToDBString(myRow["Location"]); } set { myRow["Location"] = Convert.ToDBObject(value); } }
        public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        public DBString ProjNo { get { return Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = Convert.ToDBObject(value); } }
        public DBString DeptNo { get { return Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = Convert.ToDBObject(value); } }
        public DBString FromUOM { get { return Convert.ToDBString(myRow["FromUOM"]); } set { myRow["FromUOM"] = Convert.ToDBObject(value); } }
        public DBDecimal FromQty { get { return Convert.ToDBDecimal(myRow["FromQty"]); } set { myRow["FromQty"] = myDecimalSetting.RoundToQuantityDBObject(value); } }
        public DBString ToUOM { get { return Convert.ToDBString(myRow["ToUOM"]); } set { myRow["ToUOM"] = Convert.ToDBObject(value); } }
        public DBDecimal ToQty { get { return Convert.ToDBDecimal(myRow["ToQty"]); } set { myRow["ToQty"] = myDecimalSetting.RoundToQuantityDBObject(value); } }

        
    }

}
