/*
 * Gives callers a typed view of a purchase order. The master record wraps the document's master
 * row, and the detail, package master and package detail records each wrap a single row. The
 * master record keeps a snapshot array of valid detail rows taken from the document. Index lookups
 * use that array, and adding or deleting a detail through the record refreshes it. Date setters
 * store only the calendar date, and the transfer source fields have getters only.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	/// <summary>
	/// This class provides access to the MasterRow in the
	/// PurchaseOrder.DocMaster database.
	/// </summary>
	public class PurchaseOrderRecord : PurchaseOrderCommonMasterRecord
	{
		/// <summary>
		/// The live document, used to add and delete details and to reach its UserData and transfer
		/// state.
		/// </summary>
		protected PurchaseOrder myPurchaseOrder;
		/// <summary>
		/// The snapshot from GetValidDetailRows. Indexes passed to GetDetailRecord and
		/// DeleteDetailRecord refer to positions in this array.
		/// </summary>
		protected DataRow[] myDetailRows;

		internal PurchaseOrderRecord(PurchaseOrder doc) : base(doc.Command.DBSetting, doc.MasterRow)
		{
			myPurchaseOrder = doc;
			// Taken once here, so changes other code makes to the document's detail rows are not
			// seen until NewDetail or a delete through this record refreshes the array.
			myDetailRows = myPurchaseOrder.GetValidDetailRows();
		}

		public void SetDocNoFormatName(string formatName)
		{
			// Sets the format on the document itself, not on this wrapper.
			myPurchaseOrder.DocNoFormatName = formatName;
		}

		public PurchaseOrderDetailRecord GetDetailRecord(int index)
		{
			// Has no range check here, unlike DeleteDetailRecord, so a bad index fails in the
			// array access.
			return new PurchaseOrderDetailRecord(this.DBSetting, myDetailRows[index]);
		}

		public PurchaseOrderDetailRecord NewDetail()
		{
			PurchaseOrderDetail detail = myPurchaseOrder.AddDetail();
			// A null from AddDetail is passed on unchanged, and the snapshot is left as it was.
			if (detail == null)
				return null;
			// Refreshed so that DetailCount and the indexes include the new line.
			myDetailRows = myPurchaseOrder.GetValidDetailRows();
			return new PurchaseOrderDetailRecord(this.DBSetting, detail.DetailRow);
		}

		public bool DeleteDetailRecord(int index)
		{
		    // Valid indexes run from 0 to DetailCount - 1. With two rows, an index of 2 or -1
		    // throws ArgumentException before any delete is tried.
		    if (index < 0 || index >= myDetailRows.Length)
		    {
		        throw new ArgumentException("index not in valid range.");
		    }

            // The key is read from the snapshot row, so deleting by index and deleting by key end
            // in the same path.
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            return this.DeleteDetailRecordByDtlKey(dtlKey);
		}

        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myPurchaseOrder.DeleteDetail(dtlKey))
            {
                // After a successful delete, the array is rebuilt from the document, so indexes
                // read before the call may point at other rows afterwards.
                myDetailRows = myPurchaseOrder.GetValidDetailRows();
                return true;
            }
            else
            {
                // When DeleteDetail reports failure, the snapshot is left untouched.
                return false;
            }
        }

		public int DetailCount
		{
			get { return myDetailRows.Length;}
		}

        public bool IsInPartialTransfer()
        {
            return myPurchaseOrder.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myPurchaseOrder.IsInFullTransfer();
        }

        /// <summary>
        /// Stored on the document, so every record built for the same document sees and sets the
        /// same value.
        /// </summary>
        public object UserData
        {
            get
            {
                return myPurchaseOrder.UserData;
            }
            set
            {
                myPurchaseOrder.UserData = value;
            }
        }
	}

    /// <summary>
	/// This class provides access to the DetailRow in the
	/// PurchaseOrder.DocDetail database.
	/// </summary>
    public class PurchaseOrderDetailRecord : PurchaseCommonDetailRecord
    {
        internal PurchaseOrderDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        { }

        /// <summary>
        /// Adds delivery, transferable and transfer-source columns to the common detail record.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DeliveryDate"]);
            }
            set
            {
                if (value.HasValue)
                {
                    // Only the date part is kept: a value of 14:30 on a given day is stored as
                    // midnight of that day. A value without HasValue clears the column to DBNull.
                    myRow["DeliveryDate"] = Convert.ToDBObject(value.Value.Date);
                }
                else
                {
                    myRow["DeliveryDate"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Held as a DBString, not a date, so no date conversion applies to it.
        /// </summary>
        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        public bool Transferable
        {
            get {return Convert.TextToBoolean(myRow["Transferable"]);}
            set {myRow["Transferable"] = Convert.BooleanToText(value);}
        }

        /// <summary>
        /// This field and the transfer fields below have getters only, so this record cannot change
        /// them.
        /// </summary>
        public DBString FromDocType
        {
            get {return Convert.ToDBString(myRow["FromDocType"]);}
        }

        public DBString FromDocNo
        {
            get {return Convert.ToDBString(myRow["FromDocNo"]);}
        }

        public long FromDocDtlKey
        {
            get {return Convert.ToInt64(myRow["FromDocDtlKey"]);}
        }

		public long FromSODtlKey
		{
			get {return Convert.ToInt64(myRow["FromSODtlKey"]);}
		}

		public DBDecimal TransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
		}

        public DBDecimal FOCTransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }
    }

	/// <summary>
	/// The package master and package detail records repeat the detail record's delivery,
	/// transferable and transfer-source members for rows of their own kind.
	/// </summary>
	public class PurchaseOrderPackageMasterRecord : InvoicingPackageMasterRecord
	{
		internal PurchaseOrderPackageMasterRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row)
		{ }

		public DBDateTime DeliveryDate
		{
			get
			{
				return Convert.ToDBDateTime(myRow["DeliveryDate"]);
			}
			set
			{
                if (value.HasValue)
                {
                    // Same date-only rule as the detail record: the time part is dropped, and a
                    // value without HasValue becomes DBNull.
                    myRow["DeliveryDate"] = Convert.ToDBObject(value.Value.Date);
                }
                else
                {
                    myRow["DeliveryDate"] = DBNull.Value;
                }
			}
		}

		public DBString EstimatedDeliveryDate
		{
			get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
			set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
		}

		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}

		public DBString FromDocType
		{
			get { return Convert.ToDBString(myRow["FromDocType"]); }
		}

		public DBString FromDocNo
		{
			get { return Convert.ToDBString(myRow["FromDocNo"]); }
		}

		public long FromDocDtlKey
		{
			get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
		}

		public long FromSODtlKey
		{
			get { return Convert.ToInt64(myRow["FromSODtlKey"]); }
		}

		public DBDecimal TransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
		}

		public DBDecimal FOCTransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
		}
	}

	public class PurchaseOrderPackageDetailRecord : InvoicingPackageDetailRecord
	{
		internal PurchaseOrderPackageDetailRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row)
		{ }

		public DBDateTime DeliveryDate
		{
			get
			{
				return Convert.ToDBDateTime(myRow["DeliveryDate"]);
			}
			set
			{
				if (value.HasValue)
				{
					// Same date-only rule as the other two records.
					myRow["DeliveryDate"] = Convert.ToDBObject(value.Value.Date);
				}
				else
				{
					myRow["DeliveryDate"] = DBNull.Value;
				}
			}
		}

		public DBString EstimatedDeliveryDate
		{
			get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
			set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
		}

		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}

		public DBString FromDocType
		{
			get { return Convert.ToDBString(myRow["FromDocType"]); }
		}

		public DBString FromDocNo
		{
			get { return Convert.ToDBString(myRow["FromDocNo"]); }
		}

		public long FromDocDtlKey
		{
			get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
		}

		public long FromSODtlKey
		{
			get { return Convert.ToInt64(myRow["FromSODtlKey"]); }
		}

		public DBDecimal TransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
		}

		public DBDecimal FOCTransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
		}
	}
}
