/*
 * Wraps purchase return detail rows and item package rows as typed records, and defines the
 * argument objects handed to purchase return events. Each record class reads and writes named
 * columns of one DataRow through CYDETOR.Data.Convert, so a record holds no data of its own and
 * every change lands straight in the row. The event argument classes keep a PurchaseReturn plus
 * any rows in play, and build a fresh record wrapper each time a record property is read. Some
 * argument classes carry internal abort or cancel flags that a handler sets and the raising code
 * reads back after the event returns.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	#region PurchaseReturnDetailRecord

	/// <summary>
	/// Typed view of one purchase return detail row. The base class gets both the row and the
	/// owning document, and the properties here use its myRow field.
	/// </summary>
	public class PurchaseReturnDetailRecord : PurchaseWithStockCommonDetailRecord
	{
		/// <summary>
		/// Internal, so only code in this assembly can wrap a row. The row must belong to a table
		/// that has every column named below, because reading or writing a column name the table
		/// lacks throws.
		/// </summary>
		internal PurchaseReturnDetailRecord(DataRow row, PurchaseReturn doc)
			: base(row, doc)
		{
		}

		/// <summary>
		/// Each getter converts the raw cell, which may be DBNull, into a DBString. Each setter
		/// converts back with ToDBObject before it stores the value.
		/// </summary>
		public DBString BatchNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
			// Writes go straight into the DataRow, so the column change is raised on the
			// underlying table and other wrappers over the same row see the new value at once.
			set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Kept as one string column, not a child table, so any splitting into separate serial
		/// numbers happens outside this class.
		/// </summary>
		public DBString SerialNoList
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
			set { myRow["SerialNoList"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our Account No
		/// </summary>
		public DBString AccNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
			set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our PO No
		/// </summary>
		public DBString OurPONo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["OurPONo"]); }
			set { myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our PO Date
		/// </summary>
		public DBDateTime OurPODate
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["OurPODate"]); }
			// Only the date part is kept. A value whose time is 14:30 is stored with time 00:00 on
			// the same day, and a value with no HasValue clears the cell to DBNull.
			set
			{
				if (value.HasValue)
					myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject(((DBDateTime)value.Value.Date));
				else
					myRow["OurPODate"] = DBNull.Value;
			}
		}

		/// <summary>
		/// From Doc Type.
		/// </summary>
		public DBString FromDocType
		{
			// Read-only here. The link to a source document is set by transfer code elsewhere, not
			// through this record.
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
		}

		/// <summary>
		/// From Doc Number.
		/// </summary>
		public DBString FromDocNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
		}

		/// <summary>
		/// Document Detail Key in Source Document. If no Link Document/Detail data exist, return zero.
		/// </summary>
		public long FromDocDtlKey
		{
			get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
		}

		/// <summary>
		/// Goods Return
		/// </summary>
		public bool GoodsReturn
		{
			// The flag is kept as text in the row and not as a boolean column. TextToBoolean and
			// BooleanToText convert between the two forms on each access.
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["GoodsReturn"]); }
			set	{ myRow["GoodsReturn"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		/// <summary>
		/// Supply to which name of Purchase
		/// </summary>
		public DBString SupplyPurchase
		{
			get
			{
				return CYDETOR.Data.Convert.ToDBString(myRow["SupplyPurchase"]);
			}
			set
			{
				myRow["SupplyPurchase"] = CYDETOR.Data.Convert.ToDBObject(value);
			}
		}
		
		/// <summary>
		/// Tax Permit No.
		/// </summary>
		public DBString TaxPermitNo
		{
			get
			{
				return CYDETOR.Data.Convert.ToDBString(myRow["TaxPermitNo"]);
			}
			set
			{
				myRow["TaxPermitNo"] = CYDETOR.Data.Convert.ToDBObject(value);
			}
		}


	}
	#endregion

	#region PurchaseReturnPackageMasterRecord

	/// <summary>
	/// Typed view of a row that acts as an item package master. It is built from a DBSetting
	/// instead of a document. It shares the account, PO, link, GoodsReturn and TaxPermitNo columns
	/// with the detail record, but has no BatchNo, SerialNoList or SupplyPurchase.
	/// </summary>
	public class PurchaseReturnPackageMasterRecord : InvoicingPackageMasterRecord
	{
		/// <summary>
		/// The caller decides which row this wraps. PurchaseReturnNewItemPackageEventArgs passes
		/// the line's detail row here.
		/// </summary>
		internal PurchaseReturnPackageMasterRecord(DBSetting dbSetting, DataRow row)
			: base(dbSetting, row)
		{
		}

		/// <summary>
		/// Our Account No
		/// </summary>
		public DBString AccNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
			set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our PO No
		/// </summary>
		public DBString OurPONo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["OurPONo"]); }
			set { myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our PO Date
		/// </summary>
		public DBDateTime OurPODate
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["OurPODate"]); }
			// Same rule as the detail record: the time part is dropped, and a missing value
			// becomes DBNull.
			set
			{
				if (value.HasValue)
					myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject(((DBDateTime)value.Value.Date));
				else
					myRow["OurPODate"] = DBNull.Value;
			}
		}

		/// <summary>
		/// From Doc Type.
		/// </summary>
		public DBString FromDocType
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
		}

		/// <summary>
		/// From Doc Number.
		/// </summary>
		public DBString FromDocNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
		}

		/// <summary>
		/// Document Detail Key in Source Document. If no Link Document/Detail data exist, return zero.
		/// </summary>
		public long FromDocDtlKey
		{
			get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
		}

		/// <summary>
		/// Goods Return
		/// </summary>
		public bool GoodsReturn
		{
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["GoodsReturn"]); }
			// Same text encoding of the flag as on the detail record, so both sides read one
			// stored form the same way.
			set	{ myRow["GoodsReturn"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		/// <summary>
		/// Tax Permit No.
		/// </summary>
		public DBString TaxPermitNo
		{
			get
			{
				return CYDETOR.Data.Convert.ToDBString(myRow["TaxPermitNo"]);
			}
			set
			{
				myRow["TaxPermitNo"] = CYDETOR.Data.Convert.ToDBObject(value);
			}
		}
	}
	#endregion

	#region PurchaseReturnPackageDetailRecord

	/// <summary>
	/// Typed view of one member row inside an item package. It carries BatchNo, SerialNoList and
	/// SupplyPurchase like a detail line, but no GoodsReturn or TaxPermitNo, so code moving values
	/// between package and detail rows must handle those columns itself.
	/// </summary>
	public class PurchaseReturnPackageDetailRecord : InvoicingPackageDetailRecord
	{
		internal PurchaseReturnPackageDetailRecord(DBSetting dbSetting, DataRow row)
			: base(dbSetting, row)
		{
		}

		public DBString BatchNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
			set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public DBString SerialNoList
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
			set { myRow["SerialNoList"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our Account No
		/// </summary>
		public DBString AccNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
			set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our PO No
		/// </summary>
		public DBString OurPONo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["OurPONo"]); }
			set { myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Our PO Date
		/// </summary>
		public DBDateTime OurPODate
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["OurPODate"]); }
			// The date is truncated to midnight before it is stored. An empty value clears the
			// cell.
			set
			{
				if (value.HasValue)
					myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject(((DBDateTime)value.Value.Date));
				else
					myRow["OurPODate"] = DBNull.Value;
			}
		}

		/// <summary>
		/// From Doc Type.
		/// </summary>
		public DBString FromDocType
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
		}

		/// <summary>
		/// From Doc Number.
		/// </summary>
		public DBString FromDocNo
		{
			get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
		}

		/// <summary>
		/// Document Detail Key in Source Document. If no Link Document/Detail data exist, return zero.
		/// </summary>
		public long FromDocDtlKey
		{
			get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
		}

		/// <summary>
		/// Supply to which name of Purchase
		/// </summary>
		public DBString SupplyPurchase
		{
			get
			{
				return CYDETOR.Data.Convert.ToDBString(myRow["SupplyPurchase"]);
			}
			set
			{
				myRow["SupplyPurchase"] = CYDETOR.Data.Convert.ToDBObject(value);
			}
		}
	    
	}
	#endregion

	#region EventArgs

	/// <summary>
	/// Base for the save, delete, edit and detail-deleted arguments. It holds only the document and
	/// derives everything else from it on each access.
	/// </summary>
	[Serializable()]
	public class PurchaseReturnEventArgs
    {
		/// <summary>
		/// The only state. Every property reads through this reference, so it shows the document as
		/// it is when the property is read, not as it was when the event was raised.
		/// </summary>
		private PurchaseReturn myPurchaseReturn;

		internal PurchaseReturnEventArgs(PurchaseReturn doc)
		{
			this.myPurchaseReturn = doc;
		}

		public DBSetting DBSetting
		{
			// Comes from the document's PurchaseReturnCommand. Derived classes that take their own
			// DBSetting hide this with new rather than override it.
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			// A new PurchaseReturnRecord is built on every read. Two reads give two different
			// objects that share the same document.
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnBeforeSaveEventArgs : PurchaseReturnEventArgs
	{
		/// <summary>
		/// The setting passed in when the event is raised. It may differ from the document
		/// command's setting, for example when the save runs on another connection.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// Internal, so a handler outside the assembly can only set it through AbortSave and has no
		/// way to clear it again. Only the raising code reads it back.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts as an empty string, so a handler that aborts without setting a message leaves
		/// nothing to show.
		/// </summary>
		private string myErrorMessage = "";

		internal PurchaseReturnBeforeSaveEventArgs(PurchaseReturn doc, DBSetting dbSetting)
			: base (doc)
		{
			this.myDBSetting = dbSetting;
		}

		/// <summary>
		/// Hides the base property. Code holding this object through a PurchaseReturnEventArgs
		/// reference gets the command's setting, not this one.
		/// </summary>
		public new DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set	{ myErrorMessage = value; }
		}

		/// <summary>
		/// One-way switch. Once any handler calls it, the flag stays true for every later handler
		/// on the same event.
		/// </summary>
		public void AbortSave()
		{
			myAbort = true;
		}
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnOnSaveEventArgs : PurchaseReturnEventArgs
	{
		/// <summary>
		/// Kept apart from the document's command setting for the same reason as in the before-save
		/// arguments.
		/// </summary>
		private DBSetting myDBSetting;

		internal PurchaseReturnOnSaveEventArgs(PurchaseReturn doc, DBSetting dbSetting)
			: base (doc)
		{
			this.myDBSetting = dbSetting;
		}

		/// <summary>
		/// Hidden with new, so which setting a caller gets depends on the static type of its
		/// reference.
		/// </summary>
		public new DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnBeforeEditEventArgs : PurchaseReturnEventArgs
	{
		/// <summary>
		/// Internal, but unlike the abort flags it is also exposed through Cancel, so a later
		/// handler can set it back to false.
		/// </summary>
		internal bool myCancel = false;

		internal PurchaseReturnBeforeEditEventArgs(PurchaseReturn doc)
			: base (doc)
		{
		}

		/// <summary>
		/// Starts false. The last handler to set it decides the value the raising code reads.
		/// </summary>
		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnBeforeDeleteEventArgs : PurchaseReturnEventArgs
	{
		/// <summary>
		/// The setting used for the delete. It is returned only through the hiding property below.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// Set only through AbortDelete and read by code inside the assembly.
		/// </summary>
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal PurchaseReturnBeforeDeleteEventArgs(PurchaseReturn doc, DBSetting dbSetting)
			: base(doc)
		{
			this.myDBSetting = dbSetting;
		}

		public new DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		/// <summary>
		/// Sets the flag with no way to undo it, so a single handler is enough to block the delete.
		/// </summary>
		public void AbortDelete()
		{
			myAbort = true;
		}
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnOnDeleteEventArgs : PurchaseReturnEventArgs
	{
		/// <summary>
		/// Same pattern as the on-save arguments: the caller's setting, returned by a property that
		/// hides the base one.
		/// </summary>
		private DBSetting myDBSetting;
		
		internal PurchaseReturnOnDeleteEventArgs(PurchaseReturn doc, DBSetting dbSetting)
			: base (doc)
		{
			this.myDBSetting = dbSetting;
		}

		public new DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnMasterColumnChangedEventArgs
	{
		/// <summary>
		/// Stands alone rather than deriving from PurchaseReturnEventArgs, and adds the name of the
		/// master column that changed.
		/// </summary>
		private PurchaseReturn myPurchaseReturn;
		private string myColumnName;

		internal PurchaseReturnMasterColumnChangedEventArgs(string columnName, PurchaseReturn doc)
		{
			this.myColumnName = columnName;
			this.myPurchaseReturn = doc;
		}

		/// <summary>
		/// The column name exactly as the raising code passed it in. Compare it against the table's
		/// column names.
		/// </summary>
		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public DBSetting DBSetting
		{
			// Reads the setting through the document's Command member, not PurchaseReturnCommand
			// as most classes here do.
			get { return myPurchaseReturn.Command.DBSetting; }
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnBeforeNewDetailEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		/// <summary>
		/// Starts false. Unlike the before-edit flag it is private, so the raising code can only
		/// read it through Cancel.
		/// </summary>
		private bool myCancel;

		internal PurchaseReturnBeforeNewDetailEventArgs(PurchaseReturn doc)
		{
			this.myPurchaseReturn = doc;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		/// <summary>
		/// Setting this to true tells the raising code not to add the detail line. Any handler can
		/// set it back to false.
		/// </summary>
		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}

    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnNewDetailEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		/// <summary>
		/// The newly added detail row. It is held as a raw row and wrapped only when
		/// CurrentDetailRecord is read.
		/// </summary>
		private DataRow myDetailRow;

		internal PurchaseReturnNewDetailEventArgs(PurchaseReturn doc, DataRow detailRow)
		{
			this.myDetailRow = detailRow;
			this.myPurchaseReturn = doc;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public PurchaseReturnDetailRecord CurrentDetailRecord
		{
			// Each read builds a new wrapper over the same row, so values a handler sets through
			// it go straight into the document's detail table.
			get { return new PurchaseReturnDetailRecord(myDetailRow, myPurchaseReturn); }
        }

    }

    //-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnDetailDeletingEventArgs : PurchaseReturnNewDetailEventArgs
    {
		/// <summary>
		/// Reuses the new-detail arguments unchanged, so a handler sees the line about to be
		/// removed through CurrentDetailRecord.
		/// </summary>
		internal PurchaseReturnDetailDeletingEventArgs(PurchaseReturn doc, DataRow detailRow)
			: base(doc, detailRow)
		{

		}
	}

    //-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnDetailDeletedEventArgs : PurchaseReturnEventArgs
    {
		/// <summary>
		/// Derives from the plain arguments and carries no row, since the line no longer exists by
		/// the time this is raised.
		/// </summary>
		internal PurchaseReturnDetailDeletedEventArgs(PurchaseReturn doc)
			: base(doc)
		{

		}
	}

    //-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnDetailColumnChangedEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		private string myColumnName;
		/// <summary>
		/// The detail row whose column changed. Master data is reached through the document
		/// instead.
		/// </summary>
		private DataRow myDetailRow;

		internal PurchaseReturnDetailColumnChangedEventArgs(string columnName, PurchaseReturn doc, DataRow detailRow)
		{
			this.myColumnName = columnName;
			this.myDetailRow = detailRow;
			this.myPurchaseReturn = doc;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		/// <summary>
		/// Name of changed column
		/// </summary>
		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		/// <summary>
		/// The master record of current document
		/// </summary>
		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
        }

		/// <summary>
		/// PurchaseReturnObject
		/// </summary>
		public PurchaseReturn PurchaseReturn
		{
			// Hands out the document itself, not a record wrapper, so a handler can reach members
			// that the record classes do not expose.
			get { return myPurchaseReturn; }
		}

		/// <summary>
		/// The detail record which is associate with user selection
		/// </summary>
		public PurchaseReturnDetailRecord CurrentDetailRecord
		{
			// A new wrapper over the changed row on each read. Setting a column here raises a
			// further column change on the same row.
			get { return new PurchaseReturnDetailRecord(myDetailRow, myPurchaseReturn); }
        }
    }

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnRecalculateDetailEventArgs : PurchaseReturnNewDetailEventArgs
	{
		/// <summary>
		/// Adds nothing to the new-detail arguments. The row passed in is the one being
		/// recalculated.
		/// </summary>
		internal PurchaseReturnRecalculateDetailEventArgs(PurchaseReturn doc, DataRow detailRow)
			: base(doc, detailRow)
		{
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnCalcSubTotalEventArgs : PurchaseReturnNewDetailEventArgs
	{
		/// <summary>
		/// Starts false. A handler sets it to tell the raising code it has worked out the subtotal
		/// itself.
		/// </summary>
		private bool myHandled;

		internal PurchaseReturnCalcSubTotalEventArgs(PurchaseReturn doc, DataRow detailRow)
			: base(doc, detailRow)
		{
		}

		/// <summary>
		/// Read by the raising code after the event. Leaving it false keeps the default
		/// calculation.
		/// </summary>
		public bool Handled
		{
			get { return myHandled; }
			set { myHandled = value; }
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnNewItemPackageEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		private DataRow myDetailRow;
		/// <summary>
		/// The member rows of the package. It is stored as given, so its length is the member
		/// count.
		/// </summary>
		private DataRow[] myPackageDetailRows;

		internal PurchaseReturnNewItemPackageEventArgs(PurchaseReturn doc, DataRow detailRow, DataRow[] packageDetailRows)
		{
			this.myPurchaseReturn = doc;
			this.myDetailRow = detailRow;
			this.myPackageDetailRows = packageDetailRows;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		public PurchaseReturnPackageMasterRecord PackageMasterRecord
		{
			get
			{
				// Wraps the detail line's own row as the package master, so the same row is seen
				// through both the detail and the package master record types.
				return new PurchaseReturnPackageMasterRecord(this.DBSetting, myDetailRow);
			}
		}

		public PurchaseReturnPackageDetailRecord GetPackageDetailRecord(int index)
		{
			// The index must run from zero to PackageDetailCount minus one. With three rows,
			// indexes 0 to 2 are valid and 3 throws, as with any array.
			return new PurchaseReturnPackageDetailRecord(this.DBSetting, myPackageDetailRows[index]);
		}

		public int PackageDetailCount
		{
			get
			{
				// The array length at the moment of reading. Loop with this and
				// GetPackageDetailRecord to visit each member.
				return myPackageDetailRows.Length;
			}
		}
	}
	
	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnAssignNewItemPackageDetailEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		private DataRow myPackageMasterRow;
		private TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
		/// <summary>
		/// The record object built by the raising code. It is kept as given rather than as a row.
		/// </summary>
		private PurchaseReturnPackageDetailRecord myPackageDetail;

		internal PurchaseReturnAssignNewItemPackageDetailEventArgs(PurchaseReturn doc, DataRow packageMasterRow, 
			PurchaseReturnPackageDetailRecord packageDetail, TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
		{
			this.myPurchaseReturn = doc;
			this.myPackageMasterRow = packageMasterRow;
			this.myIPDetail = ipDetail;
			this.myPackageDetail = packageDetail;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		public PurchaseReturnPackageMasterRecord PackageMasterRecord
		{
			get
			{
				return new PurchaseReturnPackageMasterRecord(this.DBSetting, myPackageMasterRow);
			}
		}

		public PurchaseReturnPackageDetailRecord CurrentPackageDetailRecord
		{
			get
			{
				// Returns the very object the raising code passed in, not a new wrapper, so the
				// raising code and every handler share one instance.
				return myPackageDetail;
			}
		}

		/// <summary>
		/// New Item Package member Detail
		/// </summary>
		public TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
		{
			get
			{
				// The item package member definition that the new package detail row is being
				// filled from, as given by the raising code.
				return myIPDetail;
			}
		}

	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnBeforeNewPackageDetailEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		/// <summary>
		/// Starts false. Setting it to true tells the raising code not to add the package detail
		/// row.
		/// </summary>
		private bool myCancel;

		internal PurchaseReturnBeforeNewPackageDetailEventArgs(PurchaseReturn doc)
		{
			this.myPurchaseReturn = doc;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnNewPackageDetailEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		private DataRow myDetailRow;
		/// <summary>
		/// The package master row, kept apart from the member row so both can be wrapped.
		/// </summary>
		private DataRow myPackageMasterRow;

		internal PurchaseReturnNewPackageDetailEventArgs(PurchaseReturn doc, DataRow detailRow, DataRow packageMasterRow)
		{
			this.myDetailRow = detailRow;
			this.myPurchaseReturn = doc;
			this.myPackageMasterRow = packageMasterRow;
		}

		/// <summary>
		/// DBSetting of TelroNex
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		/// <summary>
		/// PurchaseReturn Master Record
		/// </summary>
		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		/// <summary>
		/// PurchaseReturn Package Detail Record
		/// </summary>
		public PurchaseReturnPackageDetailRecord CurrentPackageDetailRecord
		{
			// Wraps myDetailRow, which here is a package member row, as a package detail record on
			// each read.
			get { return new PurchaseReturnPackageDetailRecord(DBSetting, myDetailRow); }
		}

		/// <summary>
		/// PurchaseReturn Package Master Record
		/// </summary>
		public PurchaseReturnPackageMasterRecord PackageMasterRecord
		{
			// A new package master wrapper over the stored master row on each read.
			get { return new PurchaseReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnPackageDetailDeletingEventArgs : PurchaseReturnNewPackageDetailEventArgs
	{
		/// <summary>
		/// Same arguments as adding a package detail, so a handler sees the member row about to be
		/// removed and its master.
		/// </summary>
		internal PurchaseReturnPackageDetailDeletingEventArgs(PurchaseReturn doc, DataRow detailRow, DataRow packageMasterRow)
			: base(doc, detailRow, packageMasterRow)
		{

		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnPackageDetailDeletedEventArgs : PurchaseReturnEventArgs
	{
		/// <summary>
		/// Carries only the document, since the removed package member row is gone by the time this
		/// is raised.
		/// </summary>
		internal PurchaseReturnPackageDetailDeletedEventArgs(PurchaseReturn doc)
			: base(doc)
		{

		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnPackageDetailColumnChangedEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		private string myColumnName;
		/// <summary>
		/// The package member row whose column changed. Its package master row is stored next to
		/// it.
		/// </summary>
		private DataRow myDetailRow;
		private DataRow myPackageMasterRow;

		internal PurchaseReturnPackageDetailColumnChangedEventArgs(string columnName, PurchaseReturn doc, DataRow detailRow, DataRow packageMasterRow)
		{
			this.myPurchaseReturn = doc;
			this.myColumnName = columnName;
			this.myDetailRow = detailRow;
			this.myPackageMasterRow = packageMasterRow;	    
		}

		/// <summary>
		/// DBSetting of TelroNex
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.PurchaseReturnCommand.DBSetting; }
		}

		/// <summary>
		/// Name of changed column
		/// </summary>
		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		/// <summary>
		/// PurchaseReturn Master Record
		/// </summary>
		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		/// <summary>
		/// The Package detail record which is associate with user seletion
		/// </summary>
		public PurchaseReturnPackageDetailRecord CurrentPackageDetailRecord
		{
			// Built on the changed member row, so an edit through this record raises a further
			// change on that row.
			get { return new PurchaseReturnPackageDetailRecord(DBSetting, myDetailRow); }
		}

		/// <summary>
		/// PackageMaster record which associate with the record
		/// </summary>
		public PurchaseReturnPackageMasterRecord PackageMasterRecord
		{
			get { return new PurchaseReturnPackageMasterRecord(DBSetting, myPackageMasterRow); }
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnPartialTransferEventArgs
	{
		private PurchaseReturn myPurchaseReturn;
		private DataRow myDetailRow;
		/// <summary>
		/// The type of the source document the line was transferred from. It is a plain string,
		/// passed on unchecked.
		/// </summary>
		private string myFromDocType;
		private DataRow myFromDetailRow;
		private DataRow myFromMasterRow;

		internal PurchaseReturnPartialTransferEventArgs(PurchaseReturn doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
		{
			this.myPurchaseReturn = doc;
			this.myDetailRow = detailRow;
			this.myFromDocType = fromDocType;
			this.myFromDetailRow = fromDetailRow;
			this.myFromMasterRow = fromMasterRow;
		}

		public DBSetting DBSetting
		{
			// Comes through the document's Command member, as in the master column-changed
			// arguments.
			get { return myPurchaseReturn.Command.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public PurchaseReturnDetailRecord CurrentDetailRecord
		{
			get { return new PurchaseReturnDetailRecord(myDetailRow, myPurchaseReturn); }
		}

		public string FromDocType
		{
			get
			{
				return myFromDocType;
			}
		}

		/// <summary>
		/// The raw source detail row, not wrapped, so a handler reads its columns by name.
		/// </summary>
		public DataRow FromDetailRow
		{
			get
			{
				return myFromDetailRow;
			}
		}

		public DataRow FromMasterRow
		{
			get
			{
				return myFromMasterRow;
			}
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnFullTransferOption1EventArgs
	{
		/// <summary>
		/// Full-transfer variant that carries the source detail row and the source master row.
		/// </summary>
		private PurchaseReturn myPurchaseReturn;
		private DataRow myDetailRow;
		private string myFromDocType;
		private DataRow myFromDetailRow;
		private DataRow myFromMasterRow;

		internal PurchaseReturnFullTransferOption1EventArgs(PurchaseReturn doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
		{
			this.myPurchaseReturn = doc;
			this.myDetailRow = detailRow;
			this.myFromDocType = fromDocType;
			this.myFromDetailRow = fromDetailRow;
			this.myFromMasterRow = fromMasterRow;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.Command.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public PurchaseReturnDetailRecord CurrentDetailRecord
		{
			get { return new PurchaseReturnDetailRecord(myDetailRow, myPurchaseReturn); }
		}

		public string FromDocType
		{
			get
			{
				return myFromDocType;
			}
		}

		public DataRow FromDetailRow
		{
			get
			{
				return myFromDetailRow;
			}
		}

		public DataRow FromMasterRow
		{
			get
			{
				return myFromMasterRow;
			}
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnFullTransferOption2EventArgs
	{
		/// <summary>
		/// Full-transfer variant with no source detail row, only the source master row.
		/// </summary>
		private PurchaseReturn myPurchaseReturn;
		private DataRow myDetailRow;
		private string myFromDocType;
		private DataRow myFromMasterRow;

		internal PurchaseReturnFullTransferOption2EventArgs(PurchaseReturn doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
		{
			this.myPurchaseReturn = doc;
			this.myDetailRow = detailRow;
			this.myFromDocType = fromDocType;
			this.myFromMasterRow = fromMasterRow;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.Command.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public PurchaseReturnDetailRecord CurrentDetailRecord
		{
			get { return new PurchaseReturnDetailRecord(myDetailRow, myPurchaseReturn); }
		}

		public string FromDocType
		{
			get
			{
				return myFromDocType;
			}
		}

		public DataRow FromMasterRow
		{
			get
			{
				return myFromMasterRow;
			}
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class PurchaseReturnFullTransferOption3EventArgs
	{
		/// <summary>
		/// Full-transfer variant that carries only the source document type and neither source row.
		/// </summary>
		private PurchaseReturn myPurchaseReturn;
		private DataRow myDetailRow;
		private string myFromDocType;

		internal PurchaseReturnFullTransferOption3EventArgs(PurchaseReturn doc, DataRow detailRow, string fromDocType)
		{
			this.myPurchaseReturn = doc;
			this.myDetailRow = detailRow;
			this.myFromDocType = fromDocType;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseReturn.Command.DBSetting; }
		}

		public PurchaseReturnRecord MasterRecord
		{
			get { return new PurchaseReturnRecord(myPurchaseReturn); }
		}

		public PurchaseReturnDetailRecord CurrentDetailRecord
		{
			get { return new PurchaseReturnDetailRecord(myDetailRow, myPurchaseReturn); }
		}

		public string FromDocType
		{
			get
			{
				return myFromDocType;
			}
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class FormPurchaseReturnFullTransferEventArgs : FormFullTransferEventArgs
	{
		/// <summary>
		/// The TransferFrom value given to the constructor. It is protected, so derived form
		/// arguments can read it directly.
		/// </summary>
		protected TransferFrom myTransferFrom;
		
		public FormPurchaseReturnFullTransferEventArgs(
			PurchaseReturn doc,
			DevExpress.XtraEditors.PanelControl buttonPanel,
            DevExpress.XtraGrid.GridControl gridControl,
		    DevExpress.XtraTab.XtraTabControl tabControl,
		    DevExpress.XtraEditors.PanelControl bottomPanel,
			DataTable fullTransferTable, 
			TransferFrom transferFrom)
			: base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
		{
			this.myTransferFrom = transferFrom;
		}

		public PurchaseReturn PurchaseReturn
		{
			// Cast with as, so it returns null when the base class's myDocument is not a
			// PurchaseReturn.
			get { return myDocument as PurchaseReturn; }
		}

		public TransferFrom TransferFrom
		{
			get { return myTransferFrom; }
		}
	}

	//-----------------------------------------------------------------------------------------

	[Serializable()]
	public class FormPurchaseReturnPartialTransferEventArgs : FormPartialTransferEventArgs
	{
		public FormPurchaseReturnPartialTransferEventArgs(
			PurchaseReturn doc,
			DevExpress.XtraEditors.PanelControl buttonPanel,
            DevExpress.XtraGrid.GridControl gridControl,
		    DevExpress.XtraTab.XtraTabControl tabControl,
		    DevExpress.XtraEditors.PanelControl bottomPanel,
			DataTable partialTransferTable)
			: base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
		{
		}

		public PurchaseReturn PurchaseReturn
		{
			// Same as cast as the full-transfer form arguments, so it is null when the held
			// document is of another type.
			get { return myDocument as PurchaseReturn; }
		}
	}

	#endregion
}
