using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	/// <summary>
	/// Represent a StockTransfer record.
	/// </summary>
	[Serializable]
	public class StockTransferRecord : BaseRecord {

		// <summary>
		// Reference to StockTransfer
		// </summary>
		private StockTransfer myStock;

		/// <summary>
		/// A snapshot of the valid detail rows taken from the document; it has to be refreshed
		/// after any add or delete, or indexes go stale.
		/// </summary>
		protected DataRow[] myDetailRows;
		
		/// <summary>
		/// Construct an instance of StockTransferRecord
		/// </summary>
		/// <param name="doc"></param>
		internal StockTransferRecord(StockTransfer doc) : base(doc.MasterRow) {
			// Wraps the document's master row, so property writes go straight into the document.
			myDetailRows = doc.GetValidDetailRows();
			myStock = doc;
		}

		/// <summary>
		/// Get detail record at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public StockTransferDetailRecord GetDetailRecord(int index) {
			// The index refers to the snapshot, not to the raw detail table, which can also hold
			// rows that GetValidDetailRows leaves out.
			return new StockTransferDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
		}

		/// <summary>
		/// Add a new detail record.
		/// </summary>
		/// <returns></returns>
		public StockTransferDetailRecord NewDetail() {
			StockTransferDetail detail = myStock.AddDetail();
			// Refreshed after adding so DetailCount and GetDetailRecord include the new line.
			myDetailRows = myStock.GetValidDetailRows();
			return new StockTransferDetailRecord(myStock.Command.DBSetting, detail.Row);
		}

		/// <summary>
		/// Delete a detail record at the specified index.
		/// </summary>
		/// <param name="index">zero-bases index</param>
		/// <returns></returns>
		public bool DeleteDetailRecord(int index) {
			// Checked against the snapshot and throws rather than returning false; false means
			// only that the document did not delete the row.
			if (index < 0 || index >= myDetailRows.Length) {
				throw new ArgumentException("index not in valid range.");
			}
			// The delete works by DtlKey, so it hits the right row even though indexes move once
			// rows are deleted.
			long dtlKey = CYDETOR.Data.Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			if (myStock.DeleteDetail(dtlKey)) {
				// Refreshed only on success; after it, every later line has moved down one index.
				myDetailRows = myStock.GetValidDetailRows();
				return true;
			}
			return false;
		}

		public void SetDocNoFormatName(string formatName) {
			myStock.DocNoFormatName = formatName;
		}

		/// <summary>
		/// Get total number of detail records.
		/// </summary> 
		public int DetailCount {
			// Counts the snapshot, which means valid detail rows only.
			get { return myDetailRows.Length;  }
		}

        /// <summary>
        /// Gets or sets user custom data (not stored, can be used for user special purpose - must be serializable). When user has assigned data in this property, the data will be passed to the event handlers' event argument.
        /// </summary>
        public object UserData {
            // Held on the document rather than on this wrapper, so every record built from the
            // same document sees the same value.
            get { return myStock.UserData; }
            set { myStock.UserData = value; }
        }

		/// <summary>
		/// Gets the <B>DocKey</B> value from the object.
		/// </summary>
		public long DocKey {
			get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
			
		}

		/// <summary>
		/// Gets or sets the <B>DocNo</B> value from the object.
		/// </summary>
		public DBString DocNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["DocNo"]); }
			set {  myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>DocDate</B> value from the object.
		/// </summary>
		public DBDateTime DocDate {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate"]); }
            set {
                // Only the date part is stored; any time of day assigned is dropped.
                if (value.HasValue)
                    myRow["DocDate"] = ((DateTime)value).Date;
                else
                    myRow["DocDate"] = DBNull.Value;
            }
		}

		/// <summary>
		/// Gets or sets the <B>Description</B> value from the object.
		/// </summary>
		public DBString Description {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
			set {  myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets the <B>Total</B> value from the object.
		/// </summary>
		public DBDecimal Total {
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Total"]); }
			
		}

        /// <summary>
        /// Gets or sets the <B>Note</B> value from the object.
        /// </summary>
        public DBString Note
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); }
            // Non-empty text is saved converted to Arial rich text.
            set { if (value.HasValue) myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(value); else myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

		/// <summary>
		/// Gets or sets the <B>Remark1</B> value from the object.
		/// </summary>
		public DBString Remark1 {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark1"]); }
			set {  myRow["Remark1"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>Remark2</B> value from the object.
		/// </summary>
		public DBString Remark2 {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark2"]); }
			set {  myRow["Remark2"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>Remark3</B> value from the object.
		/// </summary>
		public DBString Remark3 {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark3"]); }
			set {  myRow["Remark3"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>Remark4</B> value from the object.
		/// </summary>
		public DBString Remark4 {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark4"]); }
			set {  myRow["Remark4"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
		/// <summary>
		/// Gets the <B>PrintCount</B> value from the object.
		/// </summary>
		public short PrintCount {
			get { return CYDETOR.Data.Convert.ToInt16(myRow["PrintCount"]); }
			
		}

		/// <summary>
		/// Gets the <B>Cancelled</B> value from the object.
		/// </summary>
		public bool Cancelled {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); }
			
		}

		/// <summary>
		/// Gets the <B>LastModified</B> value from the object.
		/// </summary>
		public DBDateTime LastModified {
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); }
			
		}

		/// <summary>
		/// Gets the <B>LastModifiedUserID</B> value from the object.
		/// </summary>
		public DBString LastModifiedUserID {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); }
			
		}

		/// <summary>
		/// Gets the <B>CreatedTimeStamp</B> value from the object.
		/// </summary>
		public DBDateTime CreatedTimeStamp {
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
			
		}

		/// <summary>
		/// Gets the <B>CreatedUserID</B> value from the object.
		/// </summary>
		public DBString CreatedUserID {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); }
			
		}

		/// <summary>
		/// Gets or sets the <B>RefDocNo</B> value from the object.
		/// </summary>
		public DBString RefDocNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["RefDocNo"]); }
			set {  myRow["RefDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>CanSync</B> value from the object.
		/// </summary>
		public bool CanSync {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CanSync"]); }
			set {  myRow["CanSync"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		/// <summary>
		/// Gets or sets the <B>ExternalLink</B> string value from the object.
		/// </summary>
		public DBString ExternalLinkText {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); }
			set {  myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets the <B>ExternalLink</B> object from the object.
		/// </summary>
        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink
        {
            // A new ExternalLink is built over the same row and column on every call.
            get { return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink"); }
        }

		/// <summary>
		/// Gets or sets the <B>FromLocation</B> value from the object.
		/// </summary> 
		public DBString FromLocation {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromLocation"]); }
			set {  myRow["FromLocation"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
		/// <summary>
		/// Gets or sets the <B>ToLocation</B> value from the object.
		/// </summary> 
		public DBString ToLocation {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ToLocation"]); }
			set {  myRow["ToLocation"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
  
		/// <summary>
		/// Gets or sets the <B>Reason</B> value from the object.
		/// </summary> 
		public DBString Reason {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Reason"]); }
			set {  myRow["Reason"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
		/// <summary>
		/// Gets or sets the <B>AuthorisedBy</B> value from the object.
		/// </summary> 
		public DBString AuthorisedBy {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AuthorisedBy"]); }
			set {  myRow["AuthorisedBy"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
        /// <summary>
        /// Gets or sets the <B>Reference</B> value from the object.
        /// </summary> 
        public DBString Ref {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
	}
}
