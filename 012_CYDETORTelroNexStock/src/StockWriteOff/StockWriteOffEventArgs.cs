/*
 * Defines the argument objects passed to handlers of a stock write-off document's events: save,
 * delete, master and detail column changes, detail add and delete, recalculation and quantity
 * validation. Most of them keep a reference to the document and build a fresh StockWriteOffRecord
 * each time MasterRecord is read. That way a handler sees the document's current master row and
 * valid detail rows. The before-save and before-delete variants add an internal abort flag and an
 * error message that a handler can set to cancel the operation.
 */
using System;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	[Serializable()]
	public class StockWriteOffEventArgs
	{
		private StockWriteOff myStock;
		internal StockWriteOffEventArgs(StockWriteOff doc)
		{
			myStock = doc;
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myStock.Command.DBSetting;
			}
		}
		public StockWriteOffRecord MasterRecord 
		{
			get 
			{
				// A new record is built on each access, and its constructor reads master row 0 and
				// the current valid detail rows. Two reads can therefore differ if details change
				// in between.
				return new StockWriteOffRecord(myStock);
			}
		}
	}

	[Serializable()]
	public class StockWriteOffBeforeSaveEventArgs : StockWriteOffEventArgs
	{
		private DBSetting myDBSetting;
		internal StockWriteOffBeforeSaveEventArgs(StockWriteOff doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		/// <summary>
		/// Hides the base property. The base reads the setting from the document's command, while
		/// this one returns the setting passed to the constructor. Which one a caller gets depends
		/// on the static type it uses.
		/// </summary>
		public DBSetting DBSetting 
		{
			get 
			{
				return myDBSetting;
			}
		}
		/// <summary>
		/// False until a handler calls AbortSave. It is internal, so only code in this assembly can
		/// read it.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// Starts empty, so an abort raised without a message carries "".
		/// </summary>
		private string myErrorMessage = "";
		public string ErrorMessage 
		{
			get 
			{
				return myErrorMessage;
			}
			set 
			{
				myErrorMessage = value;
			}
		}
		public void AbortSave() 
		{
			myAbort = true;
		}
	}

	[Serializable()]
	public class StockWriteOffOnSaveEventArgs : StockWriteOffEventArgs
	{
		private DBSetting myDBSetting;
		internal StockWriteOffOnSaveEventArgs(StockWriteOff doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myDBSetting;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffBeforeDeleteEventArgs : StockWriteOffEventArgs
	{
		private DBSetting myDBSetting;
		internal StockWriteOffBeforeDeleteEventArgs(StockWriteOff doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myDBSetting;
			}
		}
		internal bool myAbort;
		private string myErrorMessage = "";
		public string ErrorMessage 
		{
			get 
			{
				return myErrorMessage;
			}
			set 
			{
				myErrorMessage = value;
			}
		}
		public void AbortDelete() 
		{
			// Works like AbortSave: it only sets the flag, and the delete continues unless code in
			// the assembly reads that flag.
			myAbort = true;
		}
	}

	[Serializable()]
	public class StockWriteOffOnDeleteEventArgs : StockWriteOffEventArgs
	{
		private DBSetting myDBSetting;
		internal StockWriteOffOnDeleteEventArgs(StockWriteOff doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myDBSetting;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffMasterColumnChangedEventArgs
	{
		private string myColumnName = null;
		private StockWriteOff myStock = null;
		internal StockWriteOffMasterColumnChangedEventArgs(string columnName, StockWriteOff doc)
		{
			myColumnName = columnName;
			myStock = doc;
		}
		/// <summary>
		/// Name of the master column whose change raised the event.
		/// </summary>
		public string ChangedColumnName 
		{
			get 
			{
				return myColumnName;
			}
		}
		public StockWriteOffRecord MasterRecord 
		{
			get 
			{
				return new StockWriteOffRecord(myStock);
			}
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myStock.Command.DBSetting;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffNewDetailEventArgs
	{
		private System.Data.DataRow myDetailRow = null;	
		private StockWriteOff myStock = null;
		internal StockWriteOffNewDetailEventArgs(StockWriteOff doc, System.Data.DataRow detailRow)
		{
			myStock = doc;
			myDetailRow = detailRow;
		}
		public StockWriteOffRecord MasterRecord 
		{
			get 
			{
				return new StockWriteOffRecord(myStock);
			}
		}
		public StockWriteOffDetailRecord CurrentDetailRecord 
		{
			get 
			{
				// Wraps the same detail DataRow on every access, with the document's DB setting.
				return new StockWriteOffDetailRecord(myStock.Command.DBSetting, myDetailRow);;
			}
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myStock.Command.DBSetting;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffDetailDeletingEventArgs : StockWriteOffNewDetailEventArgs
	{
		/// <summary>
		/// Carries the same document and detail row as the new-detail arguments. The row being
		/// deleted is therefore still reachable through CurrentDetailRecord.
		/// </summary>
		internal StockWriteOffDetailDeletingEventArgs(StockWriteOff doc, System.Data.DataRow detailRow)	: base(doc, detailRow)
		{
		}
	}

	[Serializable()]
	public class StockWriteOffDetailDeletedEventArgs : StockWriteOffEventArgs
	{
		/// <summary>
		/// Holds only the document, so handlers see the master and the remaining details.
		/// </summary>
		internal StockWriteOffDetailDeletedEventArgs(StockWriteOff doc) : base(doc)
		{
		}
	}

	[Serializable()]
	public class StockWriteOffDetailColumnChangedEventArgs
	{
		private string myColumnName = null;
		private System.Data.DataRow myDetailRow = null;
		private StockWriteOff myStock = null;
		internal StockWriteOffDetailColumnChangedEventArgs(string columnName, StockWriteOff doc, System.Data.DataRow detailRow)
		{
			myColumnName = columnName;
			myStock = doc;
			myDetailRow = detailRow;
		}
		public string ChangedColumnName 
		{
			get 
			{
				return myColumnName;
			}
		}
		public StockWriteOffRecord MasterRecord 
		{
			get 
			{
				return new StockWriteOffRecord(myStock);
			}
		}
		public StockWriteOff StockWriteOff 
		{
			get 
			{
				// Unlike the other argument types here, this one exposes the document object
				// itself, not just record wrappers.
				return myStock;
			}
		}
		public StockWriteOffDetailRecord CurrentDetailRecord 
		{
			get 
			{
				return new StockWriteOffDetailRecord(myStock.Command.DBSetting, myDetailRow);
			}
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myStock.Command.myDBSetting;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffRecalculateDetailEventArgs
	{
		private System.Data.DataRow myDetailRow = null;
		private DBSetting myDBSetting = null;
		/// <summary>
		/// Holds no document reference, only the setting and the row, so handlers reach the detail
		/// line but not the master.
		/// </summary>
		internal StockWriteOffRecalculateDetailEventArgs(DBSetting dbSetting, System.Data.DataRow detailRow)
		{
			myDetailRow = detailRow;
			myDBSetting = dbSetting;
		}
		public StockWriteOffDetailRecord CurrentDetailRecord 
		{
			get 
			{
				return new StockWriteOffDetailRecord(myDBSetting, myDetailRow);
			}
		}
		public DBSetting DBSetting 
		{
			get 
			{
				return myDBSetting;
			}
		}
	}

	[Serializable()]
	public class StockWriteOffValidateItemQtyEventArgs : StockWriteOffEventArgs
	{
		/// <summary>
		/// Defaults to false. A handler sets it to true to report that it has done the quantity
		/// validation itself.
		/// </summary>
		private bool myHandled;
		internal StockWriteOffValidateItemQtyEventArgs(StockWriteOff doc) : base(doc)
		{
		}
		public bool Handled 
		{
			get 
			{
				return myHandled;
			}
			set 
			{
				myHandled = value;
			}
		}
	}

}
