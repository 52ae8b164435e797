/*
 * Defines the argument objects passed to purchase order event handlers. They cover saving,
 * editing, deleting, master and detail column changes, detail and package-detail lines, and
 * transfers from other documents. Each object holds a reference to the live PurchaseOrder plus the
 * rows involved, and builds record wrappers around those rows when they are read, so handlers see
 * and change the document's current data. Some also carry a flag that a handler sets: an abort
 * flag, Cancel or Handled.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    #region Event Args

    /// <summary>
    /// Base for the document-level events. It keeps only the document and derives DBSetting and
    /// MasterRecord from it on each access.
    /// </summary>
    [Serializable]
    public class PurchaseOrderEventArgs
    {
        private PurchaseOrder myPurchaseOrder;

        internal PurchaseOrderEventArgs(PurchaseOrder doc)
        {
            myPurchaseOrder = doc;
        }

        public DBSetting DBSetting
        {
            // Reaches the setting through the document's PurchaseOrderCommand. The save and delete
            // args below declare their own DBSetting with a value passed in, which hides this one,
            // so the value a caller gets depends on the static type it reads through.
            get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
        }

        public PurchaseOrderRecord MasterRecord
        {
            get
            {
                // A new PurchaseOrderRecord is built on every get, and its constructor takes a
                // snapshot of the valid detail rows at that moment. Keep one instance in a local
                // when reading several details, and fetch a fresh one after detail rows change
                // elsewhere.
                return new PurchaseOrderRecord(myPurchaseOrder);
            }
        }
    }

    [Serializable]
    public class PurchaseOrderBeforeSaveEventArgs : PurchaseOrderEventArgs
    {
        /// <summary>
        /// The setting supplied by the code that builds these args, returned instead of the
        /// command's setting when read through this type.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Set this variable to true to abort save processing.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty rather than null, so readers can test its length without a null check.
        /// </summary>
        private string myErrorMessage = string.Empty;

        internal PurchaseOrderBeforeSaveEventArgs(PurchaseOrder doc, DBSetting dbSetting) : base(doc) 
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Call this method to abort save processing
        /// </summary>
        public void AbortSave()
        {
            // The flag is internal and nothing public sets it back to false, so once one handler
            // aborts, a later handler on the same args cannot undo it.
            myAbort = true;
        }

        /// <summary>
        /// Free text a handler can fill in next to AbortSave. Nothing in this class links the
        /// message to the abort flag.
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    /// <summary>
    /// Adds only the setting passed in by the code that builds it to the base document args.
    /// </summary>
    [Serializable]
    public class PurchaseOrderOnSaveEventArgs : PurchaseOrderEventArgs
    {
        private DBSetting myDBSetting;
        internal PurchaseOrderOnSaveEventArgs(PurchaseOrder doc, DBSetting dbSetting) : base(doc) 
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    [Serializable]
    public class PurchaseOrderBeforeEditEventArgs : PurchaseOrderEventArgs
    {
        internal bool myCancel = false;
        internal PurchaseOrderBeforeEditEventArgs(PurchaseOrder doc) : base(doc) { }

        /// <summary>
        /// Unlike the abort flags, Cancel has a public setter, so a later handler can set it back
        /// to false and undo an earlier cancel.
        /// </summary>
        public bool Cancel
        {
            get { return this.myCancel; }
            set { this.myCancel = value; }
        }
    }

    /// <summary>
    /// Mirrors the before-save args for deletion: a handler aborts through AbortDelete and can
    /// explain why through ErrorMessage.
    /// </summary>
    [Serializable]
    public class PurchaseOrderBeforeDeleteEventArgs : PurchaseOrderEventArgs
    {
        private DBSetting myDBSetting;

        /// <summary>
        /// Set this variable to true to abort delete processing.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = string.Empty;

        internal PurchaseOrderBeforeDeleteEventArgs(PurchaseOrder doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Call this method to abort delete processing
        /// </summary>
        public void AbortDelete()
        {
            // As with saving, no public member can clear this flag again.
            myAbort = true;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    /// <summary>
    /// Delete counterpart of the on-save args: the document plus a setting passed in.
    /// </summary>
    [Serializable]
    public class PurchaseOrderOnDeleteEventArgs : PurchaseOrderEventArgs
    {
        private DBSetting myDBSetting;
        internal PurchaseOrderOnDeleteEventArgs(PurchaseOrder doc, DBSetting dbSetting) : base(doc) 
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Does not derive from the base args. It reaches its setting through the document's Command
    /// rather than PurchaseOrderCommand, and adds the name of the master column that changed.
    /// </summary>
    [Serializable]
    public class PurchaseOrderMasterColumnChangedEventArgs
    {
        private PurchaseOrder myPurchaseOrder;
        private string myColumnName;

        internal PurchaseOrderMasterColumnChangedEventArgs(string columnName, PurchaseOrder doc)
        {
            myColumnName = columnName;
            myPurchaseOrder = doc;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public PurchaseOrderRecord MasterRecord
        {
            get
            {
                return new PurchaseOrderRecord(myPurchaseOrder);
            }
        }

        public DBSetting DBSetting
        {
            get { return myPurchaseOrder.Command.DBSetting; }
        }
    }

    /// <summary>
    /// Standalone args for the step before a detail line is added. Cancel starts false and has a
    /// public setter, so any handler can both set and clear it.
    /// </summary>
    [Serializable]
    public class PurchaseOrderBeforeNewDetailEventArgs
    {
        private PurchaseOrder myPurchaseOrder;
        private bool myCancel = false;

        internal PurchaseOrderBeforeNewDetailEventArgs(PurchaseOrder doc)
        {
            myPurchaseOrder = doc;
        }

        public DBSetting DBSetting
        {
            get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
        }

        public PurchaseOrderRecord MasterRecord
        {
            get
            {
                return new PurchaseOrderRecord(myPurchaseOrder);
            }
        }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Carries the newly added detail row. CurrentDetailRecord wraps that same DataRow afresh on
    /// each get, so edits made through any of these wrappers land in one row.
    /// </summary>
    [Serializable]
    public class PurchaseOrderNewDetailEventArgs
    {
        private PurchaseOrder myPurchaseOrder;
        private DataRow myDetailRow;

        internal PurchaseOrderNewDetailEventArgs(PurchaseOrder doc, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myPurchaseOrder = doc;
        }

        public DBSetting DBSetting
        {
            get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
        }

        public PurchaseOrderRecord MasterRecord
        {
            get
            {
                return new PurchaseOrderRecord(myPurchaseOrder);
            }
        }

        public PurchaseOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new PurchaseOrderDetailRecord(this.DBSetting, myDetailRow);
            }
        }
    }

    /// <summary>
    /// Reuses the new-detail shape, so handlers can still read the detail row passed in through
    /// CurrentDetailRecord.
    /// </summary>
    [Serializable]
    public class PurchaseOrderDetailDeletingEventArgs : PurchaseOrderNewDetailEventArgs
    {
        internal PurchaseOrderDetailDeletingEventArgs(PurchaseOrder doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Only the document is passed, so no detail row is available to handlers of this event.
    /// </summary>
    [Serializable]
    public class PurchaseOrderDetailDeletedEventArgs : PurchaseOrderEventArgs
    {
        internal PurchaseOrderDetailDeletedEventArgs(PurchaseOrder doc) : base(doc) { }
    }


	/// <summary>
	/// Pairs the changed column name with both the master record and the affected detail row.
	/// </summary>
	[Serializable]
	public class PurchaseOrderDetailColumnChangedEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private string myColumnName;
		private DataRow myDetailRow;

		internal PurchaseOrderDetailColumnChangedEventArgs(string columnName, PurchaseOrder doc, DataRow detailRow)
		{
			myColumnName = columnName;
			myDetailRow = detailRow;
            myPurchaseOrder = doc;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		public PurchaseOrderRecord MasterRecord
		{
			get
			{
				return new PurchaseOrderRecord(myPurchaseOrder);
			}
		}

		public PurchaseOrderDetailRecord CurrentDetailRecord
		{
			get
			{
				return new PurchaseOrderDetailRecord(this.DBSetting, myDetailRow);
			}
		}
	}

    /// <summary>
    /// Same data as the new-detail args, with nothing added.
    /// </summary>
    [Serializable]
    public class PurchaseOrderRecalculateDetailEventArgs : PurchaseOrderNewDetailEventArgs
    {
		internal PurchaseOrderRecalculateDetailEventArgs(PurchaseOrder doc, DataRow detailRow)
            : base(doc, detailRow)
        { }
	}

	[Serializable]
	public class PurchaseOrderCalcSubTotalEventArgs : PurchaseOrderNewDetailEventArgs
	{
        /// <summary>
        /// Defaults to false. It is the only member this type adds to the new-detail shape, and it
        /// is only stored here, with no logic of its own.
        /// </summary>
        private bool myHandled;

		internal PurchaseOrderCalcSubTotalEventArgs(PurchaseOrder doc, DataRow detailRow)
			: base(doc, detailRow)
		{ }

		public bool Handled
		{
            get { return myHandled; }
			set { myHandled = value; }
		}
	}

	#region Package

	/// <summary>
	/// Built from one detail row that acts as the package master, plus the array of rows under it.
	/// </summary>
	[Serializable]
	public class PurchaseOrderNewItemPackageEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private DataRow myDetailRow;
		private DataRow[] myPackageDetailRows;

		internal PurchaseOrderNewItemPackageEventArgs(PurchaseOrder doc, DataRow detailRow, DataRow[] packageDetailRows)
		{
			myPurchaseOrder = doc;
			myDetailRow = detailRow;
			myPackageDetailRows = packageDetailRows;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
		}

		public PurchaseOrderPackageMasterRecord PackageMasterRecord
		{
			// The master record wraps myDetailRow, the same row the document holds as a detail
			// line, so edits through either view change one row.
			get	{return new PurchaseOrderPackageMasterRecord(this.DBSetting, myDetailRow);}
		}

		public PurchaseOrderPackageDetailRecord GetPackageDetailRecord(int index)
		{
			// Has no range check: an index outside 0 to PackageDetailCount - 1 throws
			// IndexOutOfRangeException from the array. For three package rows, the valid indexes
			// are 0, 1 and 2.
			return new PurchaseOrderPackageDetailRecord(this.DBSetting, myPackageDetailRows[index]);
		}

		public int PackageDetailCount
		{
			get { return myPackageDetailRows.Length; }
		}
	}

	/// <summary>
	/// Carries an item package maintenance detail next to the package detail record and the row of
	/// its package master.
	/// </summary>
	[Serializable]
	public class PurchaseOrderAssignNewItemPackageDetailEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private DataRow myPackageMasterRow;
		private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
		private PurchaseOrderPackageDetailRecord myPackageDetail;

		internal PurchaseOrderAssignNewItemPackageDetailEventArgs(PurchaseOrder doc, DataRow packageMasterRow, PurchaseOrderPackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
		{
			myPurchaseOrder = doc;
			myPackageMasterRow = packageMasterRow;
			myIPDetail = ipDetail;
			myPackageDetail = packageDetail;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
		}

		public PurchaseOrderPackageMasterRecord PackageMasterRecord
		{
			get { return new PurchaseOrderPackageMasterRecord(this.DBSetting, myPackageMasterRow); }
		}

		public PurchaseOrderPackageDetailRecord CurrentPackageDetailRecord
		{
			// Returns the instance passed in, not a new wrapper, so every get yields the same
			// object that was handed to the constructor.
			get { return myPackageDetail; }
		}

		public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
		{
			get { return myIPDetail; }
		}
	}

	/// <summary>
	/// Same Cancel pattern as the args for the step before a plain detail is added.
	/// </summary>
	[Serializable]
	public class PurchaseOrderBeforeNewPackageDetailEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private bool myCancel;

		internal PurchaseOrderBeforeNewPackageDetailEventArgs(PurchaseOrder doc)
		{
			myPurchaseOrder = doc;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
		}

		public PurchaseOrderRecord MasterRecord
		{
			get { return new PurchaseOrderRecord(myPurchaseOrder); }
		}

		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}
	}

	/// <summary>
	/// Holds both the package detail row and the row passed in as its package master, each wrapped
	/// on demand.
	/// </summary>
	[Serializable]
	public class PurchaseOrderNewPackageDetailEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private DataRow myDetailRow;
		private DataRow myPackageMasterRow;

		internal PurchaseOrderNewPackageDetailEventArgs(PurchaseOrder doc, DataRow detailRow, DataRow packageMasterRow)
		{
			myDetailRow = detailRow;
			myPurchaseOrder = doc;
			myPackageMasterRow = packageMasterRow;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
		}

		public PurchaseOrderRecord MasterRecord
		{
			get
			{
				return new PurchaseOrderRecord(myPurchaseOrder);
			}
		}

		public PurchaseOrderPackageDetailRecord CurrentPackageDetailRecord
		{
			get
			{
				return new PurchaseOrderPackageDetailRecord(this.DBSetting, myDetailRow);
			}
		}

		public PurchaseOrderPackageMasterRecord PackageMasterRecord
		{
			get { return new PurchaseOrderPackageMasterRecord(this.DBSetting, myPackageMasterRow); }
		}
	}

	/// <summary>
	/// Reuses the new-package-detail shape, so the package detail row and its master are still
	/// readable.
	/// </summary>
	[Serializable]
	public class PurchaseOrderPackageDetailDeletingEventArgs : PurchaseOrderNewPackageDetailEventArgs
	{
		internal PurchaseOrderPackageDetailDeletingEventArgs(PurchaseOrder doc, DataRow detailRow, DataRow PackageMasterRow)
			: base(doc, detailRow, PackageMasterRow)
		{
		}
	}

	[Serializable]
	public class PurchaseOrderPackageDetailDeletedEventArgs : PurchaseOrderEventArgs
	{
		/// <summary>
		/// As with plain detail deletion, only the document is passed.
		/// </summary>
		internal PurchaseOrderPackageDetailDeletedEventArgs(PurchaseOrder doc) : base(doc) { }
	}

	[Serializable]
	public class PurchaseOrderPackageDetailColumnChangedEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private string myColumnName;
		private DataRow myDetailRow;
		private DataRow myPackageMasterRow;

		internal PurchaseOrderPackageDetailColumnChangedEventArgs(string columnName, PurchaseOrder doc, DataRow detailRow, DataRow packageMasterRow)
		{
			myPurchaseOrder = doc;
			myColumnName = columnName;
			myDetailRow = detailRow;
			myPackageMasterRow = packageMasterRow;
		}

		public DBSetting DBSetting
		{
			get { return myPurchaseOrder.PurchaseOrderCommand.DBSetting; }
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		public PurchaseOrderRecord MasterRecord
		{
			get
			{
				return new PurchaseOrderRecord(myPurchaseOrder);
			}
		}

		public PurchaseOrderPackageDetailRecord CurrentPackageDetailRecord
		{
			get
			{
				return new PurchaseOrderPackageDetailRecord(this.DBSetting, myDetailRow);
			}
		}

		/// <summary>
		/// Wraps the package master row in PurchaseOrderDetailRecord rather than
		/// PurchaseOrderPackageMasterRecord, which the other package args use, so handlers get the
		/// detail-record members here.
		/// </summary>
		public PurchaseOrderDetailRecord PackageMasterRecord
		{
			get { return new PurchaseOrderDetailRecord(this.DBSetting, myPackageMasterRow); }
		}
	}

	#endregion


    /// <summary>
    /// Besides the target detail row, it gives the source document type and the source detail and
    /// master rows. These are raw DataRows, read through their own column names.
    /// </summary>
    [Serializable]
    public class PurchaseOrderPartialTransferEventArgs
    {
        private PurchaseOrder myPurchaseOrder;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal PurchaseOrderPartialTransferEventArgs(PurchaseOrder doc,
            DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myPurchaseOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            // Like the master column-changed args, this reads the setting from Command rather than
            // PurchaseOrderCommand.
            get { return myPurchaseOrder.Command.DBSetting; }
        }

        public PurchaseOrderRecord MasterRecord
        {
            get
            {
                return new PurchaseOrderRecord((PurchaseOrder)myPurchaseOrder);
            }
        }

        public PurchaseOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new PurchaseOrderDetailRecord(DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// Matches the partial-transfer args field for field; only the type name differs.
    /// </summary>
    [Serializable]
    public class PurchaseOrderFullTransferOption1EventArgs
    {
        private PurchaseOrder myPurchaseOrder;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal PurchaseOrderFullTransferOption1EventArgs(PurchaseOrder doc,
            DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myPurchaseOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get {return myPurchaseOrder.Command.DBSetting; }
        }

        public PurchaseOrderRecord MasterRecord
        {
            get
            {
                return new PurchaseOrderRecord(myPurchaseOrder);
            }
        }

        public PurchaseOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new PurchaseOrderDetailRecord(DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }
    #endregion


}
