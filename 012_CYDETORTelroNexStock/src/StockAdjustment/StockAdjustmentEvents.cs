/*
 * Defines the argument objects passed to stock adjustment event handlers for save, delete, master
 * and detail column changes, detail add and delete, recalculation and preview. Most of them hold
 * the StockAdjustment document and build a new StockAdjustmentRecord or
 * StockAdjustmentDetailRecord on every property read, so a handler sees the document's current
 * rows. The before-save and before-delete arguments carry an internal abort flag and a settable
 * error message. Because the flag is internal, only code in this assembly can read it back after
 * the handler returns.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
	#region Stock Adjustment Event Args
	/// <summary>
	/// Base arguments that carry only the document. Its DBSetting comes from the document's
	/// Command.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentEventArgs
	{
		//Fields-----------------------------
		private StockAdjustment myStock;

		internal StockAdjustmentEventArgs(StockAdjustment doc)
		{
			myStock = doc;
		}

		//Properties-----------------------------
		public DBSetting DBSetting
		{
			get { return myStock.Command.DBSetting; }
		}

		public StockAdjustmentRecord MasterRecord
		{
			// Each read builds a new record from master row 0 and the document's current valid
			// detail rows.
			get { return new StockAdjustmentRecord(myStock); }
		}
	}
	#endregion

	#region Before Save Event Args
	/// <summary>
	/// The DBSetting here is passed in separately. This class's DBSetting property hides the base
	/// one and returns that value, not the document's Command setting.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentBeforeSaveEventArgs : StockAdjustmentEventArgs
	{
		//Fields-----------------------------
		private DBSetting myDBSetting;
		/// <summary>
		/// Starts false and is set only by AbortSave. Nothing here clears it again.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty. A handler sets it alongside AbortSave to explain the abort.
		/// </summary>
		private string myErrorMessage = "";

		internal StockAdjustmentBeforeSaveEventArgs(StockAdjustment doc, DBSetting dbSetting)
			: base(doc)
		{
			myDBSetting = dbSetting;
		}

		//Properties-----------------------------
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		//Methods--------------------------------
		public void AbortSave()
		{
			// The call is one-way, and calling it more than once has no further effect.
			myAbort = true;
		}

	}

	/// <summary>
	/// Unlike the before-save arguments, this type has no abort flag or error message.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentOnSaveEventArgs : StockAdjustmentEventArgs
	{
		//Fields-----------------------------
		private DBSetting myDBSetting;

		internal StockAdjustmentOnSaveEventArgs(StockAdjustment doc, DBSetting dbSetting)
			: base(doc)
		{
			myDBSetting = dbSetting;
		}

		//Properties-----------------------------
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}



	}
	#endregion

	#region Before Delete Event Args
	[Serializable()]
	public class StockAdjustmentBeforeDeleteEventArgs : StockAdjustmentEventArgs
	{
		//Fields-----------------------------
		private DBSetting myDBSetting;
		/// <summary>
		/// Set only by AbortDelete and read back inside this assembly.
		/// </summary>
		internal bool myAbort=false;
		private string myErrorMessage = "";
		internal StockAdjustmentBeforeDeleteEventArgs(StockAdjustment doc, DBSetting dbSetting)
			: base(doc)
		{
			myDBSetting = dbSetting;
		}

		//Properties-----------------------------
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		//Methods--------------------------------
		public void AbortDelete()
		{
			// The call is one-way, just like AbortSave.
			myAbort = true;
		}

	}

	[Serializable()]
	public class StockAdjustmentOnDeleteEventArgs : StockAdjustmentEventArgs
	{
		//Fields-----------------------------
		private DBSetting myDBSetting;

		internal StockAdjustmentOnDeleteEventArgs(StockAdjustment doc, DBSetting dbSetting)
			: base(doc)
		{
			myDBSetting = dbSetting;
		}

		//Properties-----------------------------
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}


	}
	#endregion

	#region Master Changed Event Args
	/// <summary>
	/// This type does not derive from StockAdjustmentEventArgs and carries the changed column's
	/// name with the document.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentMasterColumnChangedEventArgs
	{
		//Fields-------------------------------
		private string myColumnName;
		private StockAdjustment myStock;

		internal StockAdjustmentMasterColumnChangedEventArgs(string columnName, StockAdjustment doc)
		{
			myColumnName = columnName;
			myStock = doc;
		}

		//Properties---------------------------
		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		public StockAdjustmentRecord MasterRecord
		{
			get { return new StockAdjustmentRecord(myStock); }
		}

		public DBSetting DBSetting
		{
			// Reads the Command's myDBSetting member directly rather than its DBSetting property.
			get { return myStock.Command.myDBSetting; }
		}
	}
	#endregion

	#region Detail Changed Event Args
	/// <summary>
	/// Holds the raw detail row so that CurrentDetailRecord can wrap it fresh on each read.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentNewDetailEventArgs
	{
		//Fields-----------------------------
		private DataRow myDetailRow;
		private StockAdjustment myStock;

		internal StockAdjustmentNewDetailEventArgs(StockAdjustment doc, DataRow detailRow)
		{
			myStock = doc;
			myDetailRow = detailRow;
		}

		//Properties-----------------------------
		public StockAdjustmentRecord MasterRecord
		{
			get { return new StockAdjustmentRecord(myStock); }
		}

		public StockAdjustmentDetailRecord CurrentDetailRecord
		{
			// Wraps the stored row with the document's DBSetting. Changes through the record
			// therefore write to the document's own row.
			get { return new StockAdjustmentDetailRecord(myStock.Command.DBSetting, myDetailRow); }
		}

		public DBSetting DBSetting
		{
			get { return myStock.Command.myDBSetting; }
		}
	}

	/// <summary>
	/// Adds nothing to its base, so handlers get the same master and detail views as for a new
	/// detail.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentDetailDeletingEventArgs : StockAdjustmentNewDetailEventArgs
	{
		internal StockAdjustmentDetailDeletingEventArgs(StockAdjustment doc, DataRow detailRow) : base(doc, detailRow){}
	}


	/// <summary>
	/// Carries only the document and no row.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentDetailDeletedEventArgs : StockAdjustmentEventArgs
	{
		internal StockAdjustmentDetailDeletedEventArgs(StockAdjustment doc)
			: base(doc)
		{
		}
	}

	/// <summary>
	/// Unlike the other argument types, this one also exposes the StockAdjustment document itself
	/// through the StockAdjustment property.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentDetailColumnChangedEventArgs
	{
		//Fields----------------------------------
		private string myColumnName;
		private DataRow myDetailRow;
		private StockAdjustment myStock;

		internal StockAdjustmentDetailColumnChangedEventArgs(string columnName, StockAdjustment doc, DataRow detailRow)
		{
			myColumnName = columnName;
			myStock = doc;
			myDetailRow = detailRow;
		}

		//Properties------------------------------
		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		public StockAdjustmentRecord MasterRecord
		{
			get { return new StockAdjustmentRecord(myStock); }
		}

		public StockAdjustment StockAdjustment
		{
			get { return myStock; }
		}

		public StockAdjustmentDetailRecord CurrentDetailRecord
		{
			get { return new StockAdjustmentDetailRecord(myStock.Command.DBSetting, myDetailRow); }
		}

		public DBSetting DBSetting
		{
			get { return myStock.Command.myDBSetting; }
		}
	}
	/// <summary>
	/// Holds no document, only a setting and a row, so handlers cannot reach the master record from
	/// here.
	/// </summary>
	[Serializable()]
	public class StockAdjustmentRecalculateDetailEventArgs
	{
		//Fields----------------------------------
		private DataRow myDetailRow;
		private DBSetting myDBSetting;

		internal StockAdjustmentRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow)
		{
			myDetailRow = detailRow;
			myDBSetting = dbSetting;
		}

		//Properties-----------------------------
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public StockAdjustmentDetailRecord CurrentDetailRecord
		{
			get { return new StockAdjustmentDetailRecord(myDBSetting, myDetailRow); }
		}
	}
	#endregion

	#region Preview Event Args
	/// <summary>
	/// The three Allow flags start true. A handler turns off print, preview or export by setting
	/// the matching flag to false.
	/// </summary>
	public class BeforePreviewDocumentEventArgs
	{
		private Report.EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private DBSetting myDBSetting;
		private bool myAllowPrint = true;
		private bool myAllowPreview = true;
		private bool myAllowExport = true;
		
		
		
		/// <summary>
		/// This is the only public constructor in the file, and it takes the document key and
		/// setting directly rather than a document.
		/// </summary>
		public BeforePreviewDocumentEventArgs(Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
			myDBSetting = dbSetting;
		}

		public Report.EmailAndFaxInfo EmailAndFaxInfo
		{
			get { return myEmailAndFaxInfo; }
		}

		public long DocKey
		{
			get { return myDocKey; }
		}

		public bool AllowPrint
		{
			get { return myAllowPrint; }
			set { myAllowPrint = value; }
		}

		public bool AllowPreview
		{
			get { return myAllowPreview; }
			set { myAllowPreview	= value; }
		}

		public bool AllowExport
		{
			get { return myAllowExport; }
			set { myAllowExport = value; }
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
	}
	#endregion

}
