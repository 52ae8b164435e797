/*
 * Wraps the master and detail DataRows of a stock cost update document in typed properties and
 * defines the event argument objects handed to handlers around saving, deleting, column changes
 * and adding or removing details. Reads and writes go through the row's columns with
 * CYDETOR.Data.Convert, and cost setters round through a DecimalSetting looked up from the
 * DBSetting. StockUpdateCostRecord keeps its own array of the document's valid detail rows and
 * refreshes it after it adds or deletes a detail, so its detail indexes refer to that array. The
 * before-save and before-delete arguments carry an internal abort flag and an error message for
 * handlers to set.
 */
namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
	using System;
	using CYDETOR.Data;
	using CYDETOR.TelroNex.Data;
	using System.Data;
	using CYDETOR.Misc;
	using Convert = CYDETOR.Data.Convert;

	/// <summary>
	/// Detail wrapper returned by the document's AddDetail; unlike StockUpdateCostDetailRecord it
	/// also exposes the DataRow, which NewDetail uses to build its record.
	/// </summary>
	public class StockUpdateCostDetail : BaseRecord
	{
		/// <summary>
		/// Supplies the cost rounding that the OldCost and NewCost setters apply.
		/// </summary>
		protected Settings.DecimalSetting myDecimalSetting;

		internal StockUpdateCostDetail(DBSetting dbSetting, DataRow row) : base(row)
		{
			// Looked up by DBSetting, so details on the same database setting get their rounding
			// from GetOrCreate rather than each building their own.
			myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
		}

		public DataRow Row { get { return myRow; } }
		public int Seq { get { return Convert.ToInt32(myRow["Seq"]); } }

		public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } set { myRow["ItemCode"] = Convert.ToDBObject(value); } }
		public DBString UOM { get { return Convert.ToDBString(myRow["UOM"]); } set { myRow["UOM"] = Convert.ToDBObject(value); } }
		public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
		/// <summary>
		/// Setters round through RoundToCostDBObject, so the stored cost follows the configured
		/// cost precision, not the precision of the value assigned.
		/// </summary>
		public DBDecimal OldCost { get { return Convert.ToDBDecimal(myRow["OldCost"]); } set { myRow["OldCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
		public DBDecimal NewCost { get { return Convert.ToDBDecimal(myRow["NewCost"]); } set { myRow["NewCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
	}
	
	
	[Serializable]
	public class StockUpdateCostRecord : BaseRecord
	{
		/// <summary>
		/// The document that detail changes and UserData are forwarded to.
		/// </summary>
		protected StockUpdateCost myStock;
		/// <summary>
		/// Array of the document's valid detail rows, taken at construction and retaken after
		/// NewDetail or a successful DeleteDetailRecord; DetailCount and every index use it.
		/// </summary>
		protected DataRow[] myDetailRows;
	
		internal StockUpdateCostRecord(StockUpdateCost doc) : base(doc.MasterRow)
		{
			myDetailRows = doc.GetValidDetailRows();
			myStock = doc;
		}
	
		/// <summary>
		/// Builds a new wrapper on each call; an index outside the array fails on the array access
		/// itself.
		/// </summary>
		public StockUpdateCostDetailRecord GetDetailRecord(int index)
		{
			return new StockUpdateCostDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
		}
	
		public StockUpdateCostDetailRecord NewDetail()
		{
			// The array is retaken after AddDetail so DetailCount and later indexes include the
			// new row.
			StockUpdateCostDetail detail = myStock.AddDetail();
			myDetailRows = myStock.GetValidDetailRows();
			return new StockUpdateCostDetailRecord(myStock.Command.DBSetting, detail.Row);
		}
		
		public bool DeleteDetailRecord(int index)
		{
			// Checked before the key is read; with 3 detail rows, index 3 or -1 throws
			// ArgumentException.
			if (index < 0 || index >= myDetailRows.Length)
			{
				throw new ArgumentException("index not in valid range.");
			}
			// The key is read from the array row before deletion, because the document deletes by
			// DtlKey, not by position.
			long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			// When DeleteDetail returns false the array is left as it was and false is returned.
			if (myStock.DeleteDetail(dtlKey))
			{
				myDetailRows = myStock.GetValidDetailRows();
				return true;
			}
			else
			{
				return false;
			}
		}

		public void SetDocNoFormatName(string formatName)
		{
			myStock.DocNoFormatName = formatName;
		}

		public int DetailCount { get { return myDetailRows.Length; } }
	
		public object  UserData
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
	   
		public long DocKey { get { return Convert.ToInt64(myRow["DocKey"]); }  }
		public DBString DocNo { get { return Convert.ToDBString(myRow["DocNo"]);} set { myRow["DocNo"] = Convert.ToDBObject(value); } }
		/// <summary>
		/// Only the date part is stored, so a value at 14:30 is saved as midnight of that day; a
		/// null value writes DBNull.
		/// </summary>
		public DBDateTime DocDate { get { return Convert.ToDBDateTime(myRow["DocDate"]);} set { if (value.HasValue) myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date); else myRow["DocDate"] = DBNull.Value; } }
		/// <summary>
		/// Backed by the UpdateToRealCost column, stored as text through BooleanToText and read
		/// back with TextToBoolean.
		/// </summary>
		public bool UpdateRealCost { get { return Convert.TextToBoolean(myRow["UpdateToRealCost"]); } set { myRow["UpdateToRealCost"] = Convert.BooleanToText(value); } }
		public DBString Description { get { return Convert.ToDBString(myRow["Description"]);} set { myRow["Description"] = Convert.ToDBObject(value); } }
		/// <summary>
		/// A non-null note is turned into rich text by Rtf.ToArialRichText before storing; a null
		/// note goes through ToDBObject instead.
		/// </summary>
		public DBString Note { get { return Convert.ToDBString(myRow["Note"]);} set { if (value.HasValue) myRow["Note"] = Rtf.ToArialRichText((string)value); else myRow["Note"] = Convert.ToDBObject(value); } }
		/// <summary>
		/// This and the audit fields below have only getters, so this record cannot set them.
		/// </summary>
		public Int16 PrintCount { get { return Convert.ToInt16(myRow["PrintCount"]);} }
		public bool Cancelled { get { return Convert.TextToBoolean(myRow["Cancelled"]); } }
		public DBDateTime LastModified { get { return Convert.ToDBDateTime(myRow["LastModified"]); } }
		public DBString LastModifiedUserID { get { return Convert.ToDBString(myRow["LastModifiedUserID"]); } }
		public DBDateTime CreatedTimeStamp { get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
		public DBString CreatedUserID { get { return Convert.ToDBString(myRow["CreatedUserID"]); } }
	}

	/// <summary>
	/// Same column properties as StockUpdateCostDetail, marked Serializable and without access to
	/// the DataRow.
	/// </summary>
	[Serializable]
	public class StockUpdateCostDetailRecord : BaseRecord
	{
		protected Settings.DecimalSetting myDecimalSetting;

		internal StockUpdateCostDetailRecord(DBSetting dbSetting, DataRow row) : base(row)
		{
			myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
		}

		public int Seq { get { return Convert.ToInt32(myRow["Seq"]); } }
		
		public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } set { myRow["ItemCode"] = Convert.ToDBObject(value); } }
		public DBString UOM { get { return Convert.ToDBString(myRow["UOM"]); } set { myRow["UOM"] = Convert.ToDBObject(value); } }
		public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
		public DBDecimal OldCost { get { return Convert.ToDBDecimal(myRow["OldCost"]); } set { myRow["OldCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
		public DBDecimal NewCost { get { return Convert.ToDBDecimal(myRow["NewCost"]); } set { myRow["NewCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
	}
	
	[Serializable]
	public class StockUpdateCostEventArgs
	{
		private StockUpdateCost myStockUpdateCost;
	
		internal StockUpdateCostEventArgs(StockUpdateCost doc)
		{
			myStockUpdateCost = doc;
		}

		/// <summary>
		/// Taken from the document's command on each read.
		/// </summary>
		public DBSetting DBSetting { get { return myStockUpdateCost.Command.DBSetting; } }

		/// <summary>
		/// Each read builds a new StockUpdateCostRecord, so its detail array reflects the rows
		/// valid at that moment.
		/// </summary>
		public StockUpdateCostRecord MasterRecord { get { return new StockUpdateCostRecord(myStockUpdateCost); } }
	}

	[Serializable]
	public class StockUpdateCostBeforeSaveEventArgs : StockUpdateCostEventArgs
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Set only through AbortSave; internal so code in this assembly can read it after the
		/// handlers run.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty; a handler can set it along with calling AbortSave.
		/// </summary>
		private string myErrorMessage = "";

		internal StockUpdateCostBeforeSaveEventArgs(StockUpdateCost doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Hides the base property and returns the DBSetting passed to the constructor rather than
		/// the document command's setting.
		/// </summary>
		public new DBSetting DBSetting { get { return myDBSetting; } }

		public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

		public void AbortSave()
		{
			myAbort = true;
		}

	}
	
	[Serializable]
	public class StockUpdateCostOnSaveEventArgs : StockUpdateCostEventArgs
	{
		private DBSetting myDBSetting;

		internal StockUpdateCostOnSaveEventArgs(StockUpdateCost doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}

		public new DBSetting DBSetting { get { return myDBSetting; } }
	}
	
	[Serializable]
	public class StockUpdateCostBeforeDeleteEventArgs : StockUpdateCostEventArgs
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Set only through AbortDelete, the same way as the before-save flag.
		/// </summary>
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal StockUpdateCostBeforeDeleteEventArgs(StockUpdateCost doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Hides the base property, returning the DBSetting given at construction.
		/// </summary>
		public new DBSetting DBSetting { get { return myDBSetting; } }
	
		public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

		public void AbortDelete()
		{
			myAbort = true;
		}
	}
	
	[Serializable]
	public class StockUpdateCostOnDeleteEventArgs : StockUpdateCostEventArgs
	{
		private DBSetting myDBSetting;
	
		internal StockUpdateCostOnDeleteEventArgs(StockUpdateCost doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}

		public new DBSetting DBSetting { get { return myDBSetting; } }
	}
	
	[Serializable]
	public class StockUpdateCostMasterColumnChangedEventArgs : StockUpdateCostEventArgs
	{
		private string myColumnName;
	
		/// <summary>
		/// Carries the name of the master column that changed, alongside the document.
		/// </summary>
		internal StockUpdateCostMasterColumnChangedEventArgs(string columnName, StockUpdateCost doc) : base(doc)
		{
			myColumnName = columnName;
		}
	
		public string ChangedColumnName { get { return myColumnName; } }
	}
	
	[Serializable]
	public class StockUpdateCostNewDetailEventArgs : StockUpdateCostEventArgs
	{
		private DataRow myDetailRow;
		private DBSetting myDBSetting;
	
		internal StockUpdateCostNewDetailEventArgs(StockUpdateCost doc, DataRow detailRow) : base(doc)
		{
			myDetailRow = detailRow;
			// The setting is captured once here, while CurrentDetailRecord builds a new wrapper on
			// each read.
			myDBSetting = doc.Command.DBSetting;
		}
	
		public StockUpdateCostDetailRecord CurrentDetailRecord { get { return new StockUpdateCostDetailRecord(myDBSetting, myDetailRow); } }
	}
		
	/// <summary>
	/// Reuses CurrentDetailRecord to expose the detail row that is about to be deleted.
	/// </summary>
	[Serializable]
	public class StockUpdateCostDetailDeletingEventArgs : StockUpdateCostNewDetailEventArgs
	{
		internal StockUpdateCostDetailDeletingEventArgs(StockUpdateCost doc, DataRow detailRow) : base(doc, detailRow)
		{
		}
	}

	[Serializable]
	public class StockUpdateCostDetailDeletedEventArgs : StockUpdateCostEventArgs
	{
		/// <summary>
		/// Holds only the document, since the deleted row is no longer passed in.
		/// </summary>
		internal StockUpdateCostDetailDeletedEventArgs(StockUpdateCost doc) : base(doc)
		{
		}
	}

	[Serializable]
	public class StockUpdateCostDetailColumnChangedEventArgs : StockUpdateCostNewDetailEventArgs
	{
		private string myColumnName;

		internal StockUpdateCostDetailColumnChangedEventArgs(string columnName, StockUpdateCost doc, DataRow detailRow) : base(doc, detailRow)
		{
			myColumnName = columnName;
		}
	
		public string ChangedColumnName { get { return myColumnName; } }
	}
	
	/// <summary>
	/// Does not derive from StockUpdateCostEventArgs, so handlers get only the detail row and
	/// DBSetting, not the master record.
	/// </summary>
	[Serializable]
	public class StockUpdateCostRecalculateDetailEventArgs
	{
		private DataRow myDetailRow;
		private DBSetting myDBSetting;
	
		internal StockUpdateCostRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow)
		{
			myDetailRow = detailRow;
			myDBSetting = dbSetting;
		}
	
		public StockUpdateCostDetailRecord CurrentDetailRecord { get { return new StockUpdateCostDetailRecord(myDBSetting, myDetailRow); } }

		public DBSetting DBSetting { get { return myDBSetting; } }
	}

	/// <summary>
	/// Print, preview and export all default to allowed; a handler turns one off by setting its
	/// property to false.
	/// </summary>
	public class BeforePreviewDocumentEventArgs
	{
		private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private DBSetting myDBSetting;
		private bool myAllowPrint = true;
		private bool myAllowPreview = true;
		private bool myAllowExport = true;

		public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
			myDBSetting = dbSetting;
		}

		public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
		public long DocKey { get { return myDocKey; } }
		public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }
		public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }
		public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }
		public DBSetting DBSetting { get { return myDBSetting; } }
	}
}
