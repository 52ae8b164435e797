/*
 * Event-argument objects passed to handlers raised around a delivery order's lifecycle: saving,
 * deleting, editing, changes to master, detail and package-detail rows, recalculation, quantity
 * and price checks, transfers from other documents, and document preview. Each object keeps
 * references to the order and, where relevant, the affected DataRows, and builds a fresh record
 * wrapper such as DeliveryOrderRecord on every property read instead of caching one. Most get
 * their DBSetting by casting the order's DeliveryOrderCommand to InvoicingCommonCommand; the
 * transfer variants read it from the order's Command, and the save, delete and preview variants
 * keep a setting handed to their constructor. Writable flags such as Cancel, Handled, the abort
 * methods and the Show and Allow switches are how handlers pass a decision back; the abort and
 * cancel fields are internal so code elsewhere in this assembly can read them.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
	/// <summary>
	/// Base for the simpler lifecycle arguments that need only the order itself, with no particular
	/// detail row; the save, delete, edit, deleted and validation variants derive from it.
	/// </summary>
	[Serializable]
	public class DeliveryOrderEventArgs
	{
		/// <summary>
		/// The order is held by reference, and every wrapper this class hands out is built over it
		/// at the moment of the read.
		/// </summary>
		DeliveryOrder myDeliveryOrder;

		internal DeliveryOrderEventArgs(DeliveryOrder doc)
		{
			myDeliveryOrder = doc;

		}
		/// <summary>
		/// The cast requires the order's DeliveryOrderCommand to be an InvoicingCommonCommand; any
		/// other command type makes this getter throw InvalidCastException.
		/// </summary>
		public DBSetting DBSetting
        {get {return  ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;}}
	

		/// <summary>
		/// A new DeliveryOrderRecord is constructed on each read, so two reads in one handler give
		/// two separate wrapper instances over the same order.
		/// </summary>
		public DeliveryOrderRecord MasterRecord
		{
			get
			{
				return new DeliveryOrderRecord(myDeliveryOrder);
			}
		}

    }

    /// <summary>
    /// Raised before a save so a handler can veto it by calling AbortSave and explain why through
    /// ErrorMessage.
    /// </summary>
    [Serializable]
    public class DeliveryOrderBeforeSaveEventArgs : DeliveryOrderEventArgs
    {
        /// <summary>
        /// Setting supplied by the caller of the constructor, kept apart from the one reachable
        /// through the order's command.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Starts false and is only ever set to true here, by AbortSave; nothing in this class
        /// clears it, so one abort stays in force for the life of this instance.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Initialised to an empty string rather than null, so readers can append to it or compare
        /// it without a null check.
        /// </summary>
        string myErrorMessage = "";

        internal DeliveryOrderBeforeSaveEventArgs( DeliveryOrder doc,DBSetting dbSetting )
            : base( doc )
		{
			 myDBSetting=dbSetting;
		}

        /// <summary>
        /// This declaration hides the inherited DBSetting: through this type a handler gets the
        /// constructor's setting, while a reference typed as DeliveryOrderEventArgs still reaches
        /// the command's setting.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value ;
            }
        }
        /// <summary>
        /// One-way switch: there is no matching method to undo an abort once it has been requested.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }

    }


    /// <summary>
    /// Raised during the save itself; like the before-save variant it exposes the constructor's
    /// setting, but it offers no way to abort.
    /// </summary>
    [Serializable]
    public class DeliveryOrderOnSaveEventArgs : DeliveryOrderEventArgs
    {
        DBSetting myDBSetting;

        internal DeliveryOrderOnSaveEventArgs( DeliveryOrder doc, DBSetting dbSetting )
            : base( doc )
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Hides the base DBSetting in the same way as the before-save variant, so the result
        /// depends on the static type of the reference used.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }
	

	/// <summary>
	/// Raised before editing begins; Cancel defaults to false and a handler may set it either way,
	/// with the last handler's value being the one left in the field.
	/// </summary>
	[Serializable]
    public class DeliveryOrderBeforeEditEventArgs : DeliveryOrderEventArgs
    {
        internal bool myCancel;

        internal DeliveryOrderBeforeEditEventArgs( DeliveryOrder doc )
            : base( doc)
        {
            
        }
        public bool Cancel          
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }

    /// <summary>
    /// Mirrors the before-save arguments for deletion: a handler calls AbortDelete and may fill
    /// ErrorMessage, which starts as an empty string.
    /// </summary>
    [Serializable]
    public class DeliveryOrderBeforeDeleteEventArgs : DeliveryOrderEventArgs
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Only AbortDelete sets this, and nothing here resets it to false.
        /// </summary>
        internal bool myAbort;
        string myErrorMessage = "";

        internal DeliveryOrderBeforeDeleteEventArgs( DeliveryOrder doc,DBSetting dbSetting )
            : base( doc )
        {
		 myDBSetting=dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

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
        /// <summary>
        /// Cannot be undone from a handler, because nothing on this class clears the flag.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Raised during deletion with the caller's setting; it carries no abort flag and no error
    /// message.
    /// </summary>
    [Serializable]
    public class DeliveryOrderOnDeleteEventArgs : DeliveryOrderEventArgs
    {
        DBSetting myDBSetting;
        internal DeliveryOrderOnDeleteEventArgs( DeliveryOrder doc,DBSetting dbSetting )
            : base( doc )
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



    /// <summary>
    /// Stand-alone class, not derived from DeliveryOrderEventArgs, that pairs the order with the
    /// name of the master column that changed.
    /// </summary>
    [Serializable]
    public class DeliveryOrderMasterColumnChangedEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        string myColumnName;


        internal DeliveryOrderMasterColumnChangedEventArgs(string columnName, DeliveryOrder doc)
        {
            myColumnName = columnName;
            myDeliveryOrder = doc;
        }
        public DBSetting DBSetting
        {get {return  ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;}}
	
        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }


    }


    /// <summary>
    /// Raised before a detail row is added; setting Cancel to true is the handler's only lever, and
    /// the flag starts false.
    /// </summary>
    [Serializable]
    public class DeliveryOrderBeforeNewDetailEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        bool myCancel;

        internal DeliveryOrderBeforeNewDetailEventArgs(DeliveryOrder doc)
        {
            myDeliveryOrder = doc;
        }

        public DBSetting DBSetting
        {get {return  ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;}}
	

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }

        public bool Cancel
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }

    /// <summary>
    /// Base for several detail-row argument types; it pairs the order with a single detail DataRow
    /// and rebuilds both wrappers on each read.
    /// </summary>
    [Serializable]
    public class DeliveryOrderNewDetailEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;

        internal DeliveryOrderNewDetailEventArgs( DeliveryOrder doc, DataRow detailRow )
        {
            myDeliveryOrder = doc;
            myDetailRow = detailRow;
        }

        public DBSetting DBSetting
        {get {return  ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;}}
	

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }


        /// <summary>
        /// Wraps the stored row together with the order, so the detail record can reach its master
        /// as well; each read creates a new wrapper.
        /// </summary>
        public DeliveryOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new DeliveryOrderDetailRecord(myDetailRow, myDeliveryOrder);
            }
        }

    }

    /// <summary>
    /// Adds no members of its own and carries the same order and row pair as its base.
    /// </summary>
    [Serializable]
    public class DeliveryOrderDetailDeletingEventArgs : DeliveryOrderNewDetailEventArgs
    {
        internal DeliveryOrderDetailDeletingEventArgs(DeliveryOrder doc, DataRow detailRow)
            : base( doc, detailRow )
        {

        }

    }

    /// <summary>
    /// Carries only the order with no row, since it derives from the order-only base.
    /// </summary>
    [Serializable]
    public class DeliveryOrderDetailDeletedEventArgs : DeliveryOrderEventArgs
    {
       internal DeliveryOrderDetailDeletedEventArgs( DeliveryOrder doc)
            : base( doc )
        {
        }
    }




    /// <summary>
    /// Stand-alone class that pairs the order and one detail row with the name of the column that
    /// changed.
    /// </summary>
    [Serializable]
    public class DeliveryOrderDetailColumnChangedEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        string myColumnName;
        DataRow myDetailRow;

        internal DeliveryOrderDetailColumnChangedEventArgs(string columnName, DeliveryOrder doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myDeliveryOrder = doc;
        }

        public DBSetting DBSetting
        {get {return  ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;}}
	

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }

        /// <summary>
        /// Unlike the other argument types here, this one hands handlers the DeliveryOrder object
        /// itself rather than only a record wrapped around it.
        /// </summary>
        public DeliveryOrder DeliveryOrder
        {
            get
            {
                return myDeliveryOrder;
            }
        }

        public DeliveryOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new DeliveryOrderDetailRecord(myDetailRow, myDeliveryOrder);
            }
        }
    }





    /// <summary>
    /// Adds nothing to its base: a handler sees the order and the one detail row being
    /// recalculated.
    /// </summary>
    [Serializable]
    public class DeliveryOrderRecalculateDetailEventArgs : DeliveryOrderNewDetailEventArgs
    {
        internal DeliveryOrderRecalculateDetailEventArgs(DeliveryOrder doc, DataRow detailRow)
            : base( doc, detailRow )
        {

        }
    }

    /// <summary>
    /// Handled starts false; a handler sets it to true to signal that it has computed the subtotal
    /// itself.
    /// </summary>
    [Serializable]
    public class DeliveryOrderCalcSubTotalEventArgs : DeliveryOrderNewDetailEventArgs
    {
        bool myHandled;

        internal DeliveryOrderCalcSubTotalEventArgs( DeliveryOrder doc, DataRow detailRow )
            : base( doc, detailRow )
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



    /// <summary>
    /// Carries one detail row, which is exposed as the package master, together with an array of
    /// the package's detail rows.
    /// </summary>
    [Serializable]
    public class DeliveryOrderNewItemPackageEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;
        DataRow[] myPackageDetailRows;

        internal DeliveryOrderNewItemPackageEventArgs( DeliveryOrder doc, DataRow detailRow, DataRow[] packageDetailRows )
        {
            myDeliveryOrder = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ( (InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand ).DBSetting;
            }
        }

        /// <summary>
        /// The detail row passed in is wrapped here as a package master record, built with the
        /// order's DBSetting.
        /// </summary>
        public DeliveryOrderPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new DeliveryOrderPackageMasterRecord( DBSetting, myDetailRow );
            }
        }

        /// <summary>
        /// Valid indexes run from 0 to PackageDetailCount minus 1; with 3 rows, indexes 0, 1 and 2
        /// work and index 3 throws IndexOutOfRangeException. Each call wraps the row in a new
        /// record.
        /// </summary>
        public DeliveryOrderPackageDetailRecord GetPackageDetailRecord( int index )
        {
            return new DeliveryOrderPackageDetailRecord( DBSetting, myPackageDetailRows[index] );
        }

        /// <summary>
        /// Reads the array length, so a null array passed to the constructor would make this throw
        /// rather than return 0.
        /// </summary>
        public int PackageDetailCount
        {
            get
            {
                return myPackageDetailRows.Length;
            }
        }

    }

    /// <summary>
    /// Pairs the package master row with the package detail record being filled and the
    /// ItemPackageMaintainanceDetail it is filled from.
    /// </summary>
    [Serializable ]
    public class DeliveryOrderAssignNewItemPackageDetailEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myPackageMasterRow;
        ItemPackageMaintainanceDetail myIPDetail;
        DeliveryOrderPackageDetailRecord myPackageDetail;

        internal DeliveryOrderAssignNewItemPackageDetailEventArgs( DeliveryOrder doc, DataRow packageMasterRow, DeliveryOrderPackageDetailRecord packageDetail, ItemPackageMaintainanceDetail ipDetail )
        {
            myDeliveryOrder = doc;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;
            }
        }

        public DeliveryOrderPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new DeliveryOrderPackageMasterRecord( DBSetting, myPackageMasterRow );
            }
        }

        /// <summary>
        /// Returns the very instance given to the constructor rather than a new wrapper, so a
        /// handler's changes land on the object the caller still holds.
        /// </summary>
        public DeliveryOrderPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return myPackageDetail;
            }
        }

        public ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get
            {
                return myIPDetail;
            }
        }
    }

	/// <summary>
	/// Raised before a package detail is added; Cancel starts false.
	/// </summary>
	[Serializable]
    public class DeliveryOrderBeforeNewPackageDetailEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        bool myCancel;

        internal DeliveryOrderBeforeNewPackageDetailEventArgs( DeliveryOrder doc )
        {
            myDeliveryOrder = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }

        public bool Cancel
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }

    /// <summary>
    /// Carries two rows: the package detail row in myDetailRow and the package master row it
    /// belongs to, each wrapped on read with the order's setting.
    /// </summary>
    [Serializable]
    public class DeliveryOrderNewPackageDetailEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;
        DataRow myPackageMasterRow;

        internal DeliveryOrderNewPackageDetailEventArgs( DeliveryOrder doc, DataRow detailRow, DataRow packageMasterRow )
        {
            myDetailRow = detailRow;
            myDeliveryOrder = doc;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }

        public DeliveryOrderPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return new DeliveryOrderPackageDetailRecord(DBSetting, myDetailRow);
            }
        }

        public DeliveryOrderPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new DeliveryOrderPackageMasterRecord( DBSetting, myPackageMasterRow );
            }
        }
	
    }

    /// <summary>
    /// Reuses the new-package-detail shape without adding members, exposing the same detail and
    /// master rows.
    /// </summary>
    [Serializable]
    public class DeliveryOrderPackageDetailDeletingEventArgs : DeliveryOrderNewPackageDetailEventArgs
    {
        internal DeliveryOrderPackageDetailDeletingEventArgs( DeliveryOrder doc, DataRow detailRow, DataRow packageMasterRow )
            : base( doc, detailRow, packageMasterRow )
        {
        }
    }

    /// <summary>
    /// Order-only arguments: once the row is gone, no row is carried.
    /// </summary>
    [Serializable]
    public class DeliveryOrderPackageDetailDeletedEventArgs : DeliveryOrderEventArgs
    {
        internal DeliveryOrderPackageDetailDeletedEventArgs( DeliveryOrder doc )
            : base( doc )
        {
        }
    }

    /// <summary>
    /// Pairs the changed column name with the package detail row and its package master row, plus
    /// the order.
    /// </summary>
    [Serializable]
    public class DeliveryOrderPackageDetailColumnChangedEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        string myColumnName;
        DataRow myDetailRow;
        DataRow myPackageMasterRow;

        internal DeliveryOrderPackageDetailColumnChangedEventArgs(string columnName, DeliveryOrder doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDeliveryOrder = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myDeliveryOrder.DeliveryOrderCommand).DBSetting;
            }
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord(myDeliveryOrder);
            }
        }

        public DeliveryOrderPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return new DeliveryOrderPackageDetailRecord( DBSetting, myDetailRow );
            }
        }

        public DeliveryOrderPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new DeliveryOrderPackageMasterRecord( DBSetting, myPackageMasterRow );
            }
        }
    }



    /// <summary>
    /// Handled starts false; a handler sets it to true to report that it has done the quantity
    /// check itself.
    /// </summary>
    [Serializable]
    public class DeliveryOrderValidateItemQtyEventArgs : DeliveryOrderEventArgs
    {
        bool myHandled;

        internal DeliveryOrderValidateItemQtyEventArgs( DeliveryOrder doc )
            : base( doc )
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

    /// <summary>
    /// Both switches start true, so a handler must set one to false to suppress that price.
    /// </summary>
    [Serializable]
    public class DeliveryOrderValidateMinMaxSalesPriceEventArgs : DeliveryOrderEventArgs
    {
        bool myShowMinPrice = true;
        bool myShowMaxPrice = true;

        internal DeliveryOrderValidateMinMaxSalesPriceEventArgs(DeliveryOrder doc)
            : base(doc)
        {
        }

        public bool ShowMinPrice
        {
            get
            {
                return myShowMinPrice;
            }
            set
            {
                myShowMinPrice = value;
            }
        }
        public bool ShowMaxPrice
        {
            get
            {
                return myShowMaxPrice;
            }
            set
            {
                myShowMaxPrice = value;
            }
        }

    }

    /// <summary>
    /// Carries the new detail row plus the source document type and its raw master and detail
    /// DataRows, which are handed out unwrapped.
    /// </summary>
    [Serializable ]
    public class DeliveryOrderPartialTransferEventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;
        string myFromDocType;
        DataRow myFromDetailRow;
        DataRow myFromMasterRow;

        internal DeliveryOrderPartialTransferEventArgs( DeliveryOrder doc, DataRow detailRow, String fromDocType,  DataRow fromDetailRow, DataRow fromMasterRow )
        {
            myDeliveryOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        /// <summary>
        /// Reads DBSetting straight from the order's Command, with no cast to
        /// InvoicingCommonCommand.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myDeliveryOrder.Command.DBSetting;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord( myDeliveryOrder );
            }
        }

        public DeliveryOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new DeliveryOrderDetailRecord( myDetailRow, myDeliveryOrder );
            }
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
    
    /// <summary>
    /// Same shape as the partial-transfer arguments: a source type, a source master row and a
    /// source detail row.
    /// </summary>
    [Serializable]
    public class DeliveryOrderFullTransferOption1EventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;
        string myFromDocType;
        DataRow myFromDetailRow;
        DataRow myFromMasterRow;

        internal DeliveryOrderFullTransferOption1EventArgs( DeliveryOrder doc, DataRow detailRow, String fromDocType, DataRow fromDetailRow, DataRow fromMasterRow )
        {
            myDeliveryOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDeliveryOrder.Command.DBSetting;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord( myDeliveryOrder );
            }
        }

        public DeliveryOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new DeliveryOrderDetailRecord( myDetailRow, myDeliveryOrder );
            }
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

    /// <summary>
    /// Drops the source detail row and keeps only the source master row and the source document
    /// type.
    /// </summary>
    [Serializable]
    public class DeliveryOrderFullTransferOption2EventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;
        string myFromDocType;
        DataRow myFromMasterRow;

        internal DeliveryOrderFullTransferOption2EventArgs( DeliveryOrder doc, DataRow detailRow, String fromDocType, DataRow fromMasterRow )
        {
            myDeliveryOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDeliveryOrder.Command.DBSetting;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord( myDeliveryOrder );
            }
        }

        public DeliveryOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new DeliveryOrderDetailRecord( myDetailRow, myDeliveryOrder );
            }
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

    /// <summary>
    /// Keeps only the source document type; no source row is carried at all.
    /// </summary>
    [Serializable]
    public class DeliveryOrderFullTransferOption3EventArgs
    {
        DeliveryOrder myDeliveryOrder;
        DataRow myDetailRow;
        string myFromDocType;

        internal DeliveryOrderFullTransferOption3EventArgs( DeliveryOrder doc, DataRow detailRow, String fromDocType )
        {
            myDeliveryOrder = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDeliveryOrder.Command.DBSetting;
            }
        }

        public DeliveryOrderRecord MasterRecord
        {
            get
            {
                return new DeliveryOrderRecord( myDeliveryOrder );
            }
        }

        public DeliveryOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new DeliveryOrderDetailRecord( myDetailRow, myDeliveryOrder );
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }
    }

	/// <summary>
	/// Built through a public constructor with an email and fax info object, a document key and a
	/// setting; all three Allow switches start true, so a handler must set one to false to withhold
	/// printing, previewing or exporting.
	/// </summary>
	public class BeforePreviewDocumentEventArgs
    {
        EmailAndFaxInfo myEmailAndFaxInfo;
        long myDocKey;
        DBSetting myDBSetting;

        bool myAllowPrint = true;
        bool myAllowPreview = true;
        bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo
        {
            get
            {
                return myEmailAndFaxInfo;
            }
        }
        public long DocKey
        {
            get
            {
                return myDocKey;
            }
        }
        public bool AllowPrint
        {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }
        public bool AllowPreview
        {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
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
}
