/*
 * Wraps one detail DataRow of a StockWriteOff document. Typed properties read and write its
 * columns through Convert, and the quantity, cost and amount setters round through a
 * DecimalSetting. The serial-number methods work on the owning document's DataTableSerialNo. They
 * select the rows whose DtlKey equals this detail's DtlKey, so every lookup, delete and add is
 * limited to this one line. Adding a serial row requires that the line has an item code and that
 * the item is under serial-number control.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SerialNumber2;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public class StockWriteOffDetail: BaseRecord
	{
		/// <summary>
		/// Owning document, which supplies DataTableSerialNo and the Command.DBSetting used for
		/// lookups and key generation.
		/// </summary>
		private StockWriteOff myStockWriteOff;
		protected DecimalSetting myDecimalSetting = null;
		internal StockWriteOffDetail(DataRow row, StockWriteOff stockWriteOff) : base(row)
		{
			myStockWriteOff = stockWriteOff;
			// Fetched once for the document's DB setting and then reused by the rounding setters
			// below.
			myDecimalSetting = DecimalSetting.GetOrCreate(stockWriteOff.Command.DBSetting);
		}

		public int GetSerialNumberTransactionRecordCount()
		{
			// Filters on this detail's DtlKey value, so the count covers both single serials and
			// ranges belonging to this line only.
			return myStockWriteOff.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString()).Length;
		}

		public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index) 
		{
			DataRow[] rows = myStockWriteOff.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			// Only an index past the end gives null. A negative index is not checked here, so it
			// reaches the array access and throws.
			if (index >= rows.Length)
			{
				return null;
			}

			return new SerialNumberTransactionRecord(rows[index]);
		}

		public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo) 
		{
			DataRow[] rows = myStockWriteOff.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			for (int index = 0; index < rows.Length; index++) 
			{
				// A single serial matches only a row with an empty ToSerialNo, so range rows are
				// skipped. DBNull converts to an empty string, so a null ToSerialNo also counts as
				// empty. The comparison ignores case, so "a1" finds "A1".
				if (string.Compare(rows[index]["FromSerialNo"].ToString(), serialNo, true) == 0 &&
					rows[index]["ToSerialNo"].ToString().Length == 0) 
				{
					return new SerialNumberTransactionRecord(rows[index]);
				}
			}
			return null;
		}

		public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo) 
		{
			DataRow[] rows = myStockWriteOff.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			for (int index = 0; index < rows.Length; index++) 
			{
				// Both ends are compared ignoring case, and the first match wins. Passing "" as
				// toSerialNo behaves like the single-serial lookup.
				if (string.Compare(rows[index]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 &&
					string.Compare(rows[index]["ToSerialNo"].ToString(), toSerialNo, true) == 0) 
				{
					return new SerialNumberTransactionRecord(rows[index]);
				}
			}
			return null;
		}

		public bool DeleteSerialNumberTransactionRecord(string serialNo) 
		{
			// The empty upper bound limits the delete to a single-serial row, never a range that
			// starts at the same number.
			return this.DeleteSerialNumberTransactionRecord(serialNo, "");
		}
		
		public bool DeleteSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo) 
		{
			DataRow[] rows = myStockWriteOff.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
			for (int index = 0; index < rows.Length; index++) 
			{
				if (string.Compare(rows[index]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 &&
					string.Compare(rows[index]["ToSerialNo"].ToString(), toSerialNo, true) == 0) 
				{
					// Only the first matching row is deleted. DataRow.Delete removes a row that
					// was added but never accepted, and marks any other row as deleted.
					rows[index].Delete();
					return true;
				}
			}
			return false;
		}

		public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo) 
		{
			return AddSerialNumberTransactionRecord(serialNo, "");
		}

		public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo) 
		{
			// Checks run in a fixed order: a null value, then an empty value, then a missing item
			// code, then whether the item is under serial control. No row is created until all
			// four pass.
			if (fromSerialNo == null) 
			{
				throw(new ArgumentNullException("fromSerialNo"));
			}
			if (fromSerialNo.Length == 0) 
			{
				throw(new ArgumentException("fromSerialNo cannot empty string.", "fromSerialNo"));
			}
			if (!this.ItemCode.HasValue)
			{
				throw new AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableAddSerialNum));
			}
			if (!StockHelper.Create(myStockWriteOff.Command.DBSetting).HasSerialNumberControl((string) this.ItemCode))
			{
				throw new AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_NoSerialNumControl));
			}

			DataRow row = myStockWriteOff.DataTableSerialNo.NewRow();

			DBRegistry reg = DBRegistry.Create(myStockWriteOff.Command.DBSetting);
			// Each added row takes a fresh key from the registry counter.
			row["TransKey"] = reg.IncOne(new GlobalUniqueKey());
			row["DocType"] = "SR";
			row["DtlKey"] = myRow["DtlKey"];
			row["DocKey"] = myRow["DocKey"];
			row["ItemCode"] = myRow["ItemCode"];
			row["FromSerialNo"] = fromSerialNo;
			// A null or empty upper bound leaves ToSerialNo unassigned, so the column keeps the
			// table's default and the row is stored as a single serial.
			if (toSerialNo != null && toSerialNo.Length > 0) 
			{
				row["ToSerialNo"] = toSerialNo;
			}

			// The row becomes visible to the DtlKey filters above only once it has been added to
			// the table.
			myStockWriteOff.DataTableSerialNo.Rows.Add(row);
			return new SerialNumberTransactionRecord(row);
		}

		public DataRow Row
		{
			get
			{
				return myRow;
			}
		}
		public int Seq
		{
			get
			{
				return Convert.ToInt32(myRow["Seq"]);
			}
		}
		public DBString Numbering
		{
			get
			{
				return Convert.ToDBString(myRow["Numbering"]);
			}
			set
			{
				myRow["Numbering"] = Convert.ToDBObject(value);
			}
		}
		public DBString ItemCode
		{
			get
			{				
				return Convert.ToDBString(myRow["ItemCode"]);
			}
			set
			{
				myRow["ItemCode"] = Convert.ToDBObject(value);
			}
		}
		public DBString UOM
		{
			get
			{
				return Convert.ToDBString(myRow["UOM"]);
			}
			set
			{
				myRow["UOM"] = Convert.ToDBObject(value);
			}
		}
		public DBString Location
		{
			get
			{
				return Convert.ToDBString(myRow["Location"]);
			}
			set
			{
				myRow["Location"] = Convert.ToDBObject(value);
			}
		}
		public DBString BatchNo
		{
			get
			{
				return Convert.ToDBString(myRow["BatchNo"]);
			}
			set
			{
				myRow["BatchNo"] = Convert.ToDBObject(value);
			}
		}
		public DBString Description
		{
			get
			{
				return Convert.ToDBString(myRow["Description"]);
			}
			set
			{
				myRow["Description"] = Convert.ToDBObject(value);
			}
		}
		public DBString FurtherDescription
		{
			get
			{
				return Convert.ToDBString(myRow["FurtherDescription"]);
			}
			set
			{
				if (value.HasValue == true)
				{
					// A present value is converted to Arial rich text before it is stored. A null
					// value is written through the usual DB object conversion.
					myRow["FurtherDescription"] = Rtf.ToArialRichText((string) value);
				}
				else
				{
					myRow["FurtherDescription"] = Convert.ToDBObject(value);
				}
			}
		}
		public DBString ProjNo
		{
			get
			{
				return Convert.ToDBString(myRow["ProjNo"]);
			}
			set
			{
				myRow["ProjNo"] = Convert.ToDBObject(value);
			}
		}
		public DBString DeptNo
		{
			get
			{
				return Convert.ToDBString(myRow["DeptNo"]);
			}
			set
			{
				myRow["DeptNo"] = Convert.ToDBObject(value);
			}
		}
		public DBDecimal Qty
		{
			get
			{
				return Convert.ToDBDecimal(myRow["Qty"]);
			}
			set
			{
				// Rounding happens only when a value is written. The getter returns whatever the
				// column already holds.
				myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value);
			}
		}
		public DBDecimal UnitCost
		{
			get
			{
				return Convert.ToDBDecimal(myRow["UnitCost"]);
			}
			set
			{
				myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value);
			}
		}
		public DBDecimal SubTotal
		{
			get
			{
				return Convert.ToDBDecimal(myRow["SubTotal"]);
			}
			set
			{
				myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value);
			}
		}
		public bool PrintOut
		{
			get
			{
				return Convert.TextToBoolean(myRow["PrintOut"]);
			}
			set
			{
				// The flag is stored as text and converted on each read and write.
				myRow["PrintOut"] = Convert.BooleanToText(value);
			}
		}
		public DBString SerialNoList
		{
			get
			{
				return Convert.ToDBString(myRow["SerialNoList"]);
			}
		}
	}
}
