using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	/// <summary>
	/// Represent a detail row of <B>StockTransfer</B>.
	/// Do not contruct this class directly - use StockTransfer.AddDetail() instead.
	/// </summary>
	public class StockTransferDetail : BaseRecord {

		// <summary>
		// Reference to StockTransfer
		// </summary>
		private StockTransfer myStockTransfer;

        /// <summary>
        /// Resolved once per detail so the Qty, UnitCost and SubTotal setters can round without
        /// looking the setting up again on every assignment.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
		/// <summary>
		/// The detail shares its DataRow with the owning StockTransfer, so writes here change the
		/// document's own table directly.
		/// </summary>
		internal StockTransferDetail(DataRow row, StockTransfer stockTransfer) : base(row) {
			myStockTransfer = stockTransfer;
            myDecimalSetting = DecimalSetting.GetOrCreate(stockTransfer.Command.DBSetting);
		}


		/// <summary>
		/// Get the row object
		/// </summary>
		public System.Data.DataRow Row {
			get { return myRow; }
			
		}
		/// <summary>
		/// Gets the <B>Seq</B> value from the object.
		/// </summary>
		public int Seq {
			get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
			
		}

		/// <summary>
		/// Gets or sets the <B>Numbering</B> value from the object.
		/// </summary>
		public DBString Numbering {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Numbering"]); }
			set {  myRow["Numbering"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>ItemCode</B> value from the object.
		/// </summary>
		public DBString ItemCode {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]); }
			set {  myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>BatchNo</B> value from the object.
		/// </summary>
		public DBString BatchNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
			set {  myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
		/// <summary>
		/// Gets or sets the <B>Description</B> value from the object.
		/// </summary>
		public DBString Description {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
			set {  myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}
		/// <summary>
		/// Gets or sets the <B>FurtherDescription</B> value from the object.
		/// </summary>
		public DBString FurtherDescription {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]); }
			// Non-empty text is stored converted to Arial rich text, so reading it back returns
			// RTF markup rather than the plain string that was assigned.
			set { if (value.HasValue) myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(value); else myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>ProjNo</B> value from the object.
		/// </summary>
		public DBString ProjNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); }
			set {  myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>DeptNo</B> value from the object.
		/// </summary>
		public DBString DeptNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); }
			set {  myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>Qty</B> value from the object.
		/// </summary>
		public DBDecimal Qty {
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]); }
            // Rounded to the quantity precision on write, so the stored value may differ from the
            // one assigned.
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>UOM</B> value from the object.
		/// </summary>
		public DBString UOM {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]); }
			set {  myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>UnitCost</B> value from the object.
		/// </summary>
		public DBDecimal UnitCost {
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitCost"]); }
            // Unit cost is rounded to cost precision, which is held separately from the currency
            // precision used for SubTotal.
            set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
		}
		/// <summary>
		/// Gets or sets the <B>SubTotal</B> value from the object.
		/// </summary>
		public DBDecimal SubTotal {
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); }
            // Rounded to currency precision; nothing here derives SubTotal from Qty and UnitCost,
            // so callers must keep it consistent themselves.
            set { myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the <B>PrintOut</B> value from the object.
		/// </summary>
		public bool PrintOut {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]); }
			set {  myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		/// <summary>
		/// Counts the serial number rows in the shared serial table whose DtlKey matches this
		/// detail.
		/// </summary>
		public int GetSerialNumberTransactionRecordCount() {
			// The filter is built from DtlKey's text, so this relies on DtlKey already being set
			// on the row.
			return myStockTransfer.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString()).Length;
		}

		/// <summary>
		/// Returns null instead of throwing when index is past the end; a negative index is not
		/// checked and fails on the array access.
		/// </summary>
		public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index){
			DataRow[] transactionRows = myStockTransfer.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			if (index >= transactionRows.Length) return null;
			return new SerialNumberTransactionRecord(transactionRows[index]);
		}

		/// <summary>
		/// Finds a single serial number: FromSerialNo must match ignoring case and ToSerialNo must
		/// be empty, so a range entry that starts with the same number is not returned.
		/// </summary>
		public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo) {
			DataRow[] transactionRows = myStockTransfer.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			for (int i = 0; i < transactionRows.Length; ++i) {
				if (string.Compare(transactionRows[i]["FromSerialNo"].ToString(), serialNo, true) == 0 
					&& transactionRows[i]["ToSerialNo"].ToString().Length == 0) {
					return new SerialNumberTransactionRecord(transactionRows[i]);
				}
			}
			return null;
		}

		/// <summary>
		/// Both ends of the range must match ignoring case; pass an empty toSerialNo to find a
		/// single serial number.
		/// </summary>
		public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo) {
			DataRow[] transactionRows = myStockTransfer.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			for (int i = 0; i < transactionRows.Length; ++i) {
				if (string.Compare(transactionRows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 
					&& string.Compare(transactionRows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0) {
					return new SerialNumberTransactionRecord(transactionRows[i]);
				}
			}
			return null;
		}

		/// <summary>
		/// Deletes only a single-serial entry, meaning one whose ToSerialNo is empty.
		/// </summary>
		public bool DeleteSerialNumberTransactionRecord(string serialNo) {
			return DeleteSerialNumberTransactionRecord(serialNo, "");
		}

		/// <summary>
		/// Only the first matching row is marked deleted and the method returns true; it returns
		/// false when no row matches.
		/// </summary>
		public bool DeleteSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo) {
			DataRow[] transactionRows = myStockTransfer.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			for (int i = 0; i < transactionRows.Length; ++i) {
				if (string.Compare(transactionRows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 
					&& string.Compare(transactionRows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0) {
					// DataRow.Delete marks an existing row for removal at save time, while a row
					// added since the last accept is removed at once.
					transactionRows[i].Delete();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds a single serial number with no range end.
		/// </summary>
		public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo) {
			return AddSerialNumberTransactionRecord(serialNo, "");
		}

		/// <summary>
		/// Adds a serial number entry, or a range when toSerialNo is given, under this detail in
		/// the shared serial table.
		/// </summary>
		public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo) {
			if (fromSerialNo == null) throw new ArgumentNullException("fromSerialNo");
			if (fromSerialNo.Length == 0) throw new ArgumentException("fromSerialNo cannot empty string.", "fromSerialNo");
			// The item code must be set first because serial control is looked up per item, and
			// the new row copies this item code.
			if (!ItemCode.HasValue) throw new AppException(Localization.Localizer.GetString(StockTransferStringId.ErrorMessage_UnableAddSerialNum));
			// Items without serial number control are rejected before any row is created.
			if (!StockHelper.Create(myStockTransfer.Command.DBSetting).HasSerialNumberControl(ItemCode)) throw new AppException(Localization.Localizer.GetString(StockTransferStringId.ErrorMessage_NoSerialNumControl));
			DataRow newRow = myStockTransfer.DataTableSerialNo.NewRow();
			DBRegistry reg = DBRegistry.Create(myStockTransfer.Command.DBSetting);
			// A new key is taken from the registry before the row is added, so a key is used up
			// even if the row is later deleted.
			newRow["TransKey"] = reg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			// Rows created here are always tagged with document type "SR".
			newRow["DocType"] = "SR";
			newRow["DtlKey"] = myRow["DtlKey"];
			newRow["DocKey"] = myRow["DocKey"];
			newRow["ItemCode"] = myRow["ItemCode"];
			newRow["FromSerialNo"] = fromSerialNo;
			// Null or empty toSerialNo leaves ToSerialNo unset, which is the form the
			// single-serial lookup and delete expect.
			if (toSerialNo != null && toSerialNo.Length > 0) {
				newRow["ToSerialNo"] = toSerialNo;
			}
			myStockTransfer.DataTableSerialNo.Rows.Add(newRow);
			return new SerialNumberTransactionRecord(newRow);
		}
	}
}
