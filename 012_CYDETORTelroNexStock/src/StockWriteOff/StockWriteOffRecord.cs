/*
 * Exposes a write-off document through record wrappers. The master record wraps row 0 of the
 * master table together with a snapshot of the document's valid detail rows. Index-based detail
 * access uses that snapshot, and NewDetail and DeleteDetailRecord take a new snapshot after
 * changing the document so that indexes match again.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	[Serializable()]
	public class StockWriteOffRecord : StockDocumentRecord
	{
		private StockWriteOff myStock;
		
		/// <summary>
		/// The master table must hold at least one row, because row 0 is read without a check.
		/// </summary>
		internal StockWriteOffRecord(StockWriteOff doc) : base(doc.DataTableMaster.Rows[0], doc.GetValidDetailRows())
		{
			myStock = doc;
		}

		public StockWriteOffDetailRecord GetDetailRecord(int index)
		{
			// The index is not range-checked here, so an out-of-range value throws from the array
			// access.
			return new StockWriteOffDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
		}

		/// <summary>
		/// Add a new empty detail record.
		/// </summary>
		/// <returns>The newly added detail record.</returns>
		public StockWriteOffDetailRecord NewDetail()
		{
			StockWriteOffDetail detail = myStock.AddDetail();
			// Takes a new snapshot so that the added line becomes reachable by index.
			myDetailRows = myStock.GetValidDetailRows();
			return new StockWriteOffDetailRecord(myStock.Command.DBSetting, detail.Row);
		}

		/// <summary>
		/// Delete detail from given index.
		/// </summary>
		public bool DeleteDetailRecord(int index)
		{
			if (index < 0 || index >= myDetailRows.Length)
			{
				throw new ArgumentException("index not in valid range.");
			}
			long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			if (myStock.DeleteDetail(dtlKey) == true)
			{
				// After a delete, the later rows shift down. With three details, deleting index 1
				// moves the old index 2 to index 1.
				myDetailRows = myStock.GetValidDetailRows();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Assign a document no. format name to this document
		/// </summary>
		/// <param name="formatName">Name of the format.</param>
		public void SetDocNoFormatName(string formatName)
		{
			myStock.DocNoFormatName = formatName;
		}

		public object UserData 
		{
			get 
			{
				return myStock.UserData;
			}
			set 
			{
				myStock.UserData = value;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffDetailRecord : StockDetailRecord
	{
		internal StockWriteOffDetailRecord(DBSetting dbSetting, System.Data.DataRow row) : base(dbSetting, row)
		{
		}
		/// <summary>
		/// Read-only here, just as on the detail wrapper.
		/// </summary>
		public DBString SerialNoList
		{
			get
			{
				return Convert.ToDBString(myRow["SerialNoList"]);
			}
		}
	}
}
