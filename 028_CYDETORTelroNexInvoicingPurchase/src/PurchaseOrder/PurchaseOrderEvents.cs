using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	#region Full Transfer Option2, Option3 events

	#region PurchaseOrderFullTransferOption2EventArgs
	
	/// <summary>
	/// Raised once per detail line while an order is filled from another document; unlike Option3
	/// it also hands over the source header row.
	/// </summary>
	[Serializable]
	public class PurchaseOrderFullTransferOption2EventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private DataRow myDetailRow;
		private string myFromDocType;
		private DataRow myFromMasterRow;

		internal PurchaseOrderFullTransferOption2EventArgs(PurchaseOrder doc, 
                                                           DataRow detailRow, 
                                                           string fromDocType, 
                                                           DataRow fromMasterRow)
		{
			myPurchaseOrder = doc;
			myDetailRow = detailRow;
			myFromDocType = fromDocType;
			myFromMasterRow = fromMasterRow;
		}

		/// <summary>
		/// Read through the order's command on each call, so it follows whatever DBSetting that
		/// command holds at the time.
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting { get { return myPurchaseOrder.Command.DBSetting; } }
		/// <summary>
		/// A new PurchaseOrderRecord is built on every get, so handlers should keep one reference
		/// rather than call this repeatedly; it wraps the live order, not a snapshot.
		/// </summary>
		public PurchaseOrderRecord MasterRecord { get { return new PurchaseOrderRecord(myPurchaseOrder); } }
		/// <summary>
		/// Also rebuilt on each get, over the same detail row passed in, so edits made through it
		/// land on the order's current line.
		/// </summary>
		public PurchaseOrderDetailRecord CurrentDetailRecord { get { return new PurchaseOrderDetailRecord(DBSetting, myDetailRow); } }
		public string FromDocType { get { return myFromDocType; } }
		/// <summary>
		/// The source document's header row as given; it is passed through unwrapped, unlike the
		/// detail line.
		/// </summary>
		public DataRow FromMasterRow { get { return myFromMasterRow; } }
	}

	#endregion

	#region PurchaseOrderFullTransferOption3EventArgs

	/// <summary>
	/// Same per-line event as Option2 but without the source header row, so handlers can only
	/// branch on FromDocType.
	/// </summary>
	[Serializable]
	public class PurchaseOrderFullTransferOption3EventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private DataRow myDetailRow;
		private string myFromDocType;
		
		internal PurchaseOrderFullTransferOption3EventArgs( PurchaseOrder doc, 
																					DataRow detailRow,
																					string fromDocType  )
		{
			myPurchaseOrder = doc;
			myDetailRow = detailRow;
			myFromDocType = fromDocType;
		}

		public CYDETOR.Data.DBSetting DBSetting { get { return myPurchaseOrder.Command.DBSetting; } }
		public PurchaseOrderRecord MasterRecord { get { return new PurchaseOrderRecord(myPurchaseOrder); } }
		public PurchaseOrderDetailRecord CurrentDetailRecord { get { return new PurchaseOrderDetailRecord(DBSetting, myDetailRow); } }
		public string FromDocType { get { return myFromDocType; } }
	}

	#endregion

	#endregion

	#region BeforePreview/Print Document Event

	public class BeforePreviewDocumentEventArgs
	{
		private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// All three flags start true, so printing, previewing and exporting stay allowed unless a
		/// handler turns one off.
		/// </summary>
		private bool myAllowPrint = true;
		private bool myAllowPreview = true;
		private bool myAllowExport = true;
		
		public BeforePreviewDocumentEventArgs( CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
			myDBSetting = dbSetting;
		}
    
		/// <summary>
		/// Email & Fax Information which been entered by user.
		/// </summary>
		public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }

		/// <summary>
		/// Document DocKey (transacitonID) going to perform for 
		/// </summary>
		public long DocKey { get { return myDocKey; } }
		
		/// <summary>
		/// Default is True. Determine whether Allow user to perform "Print" function.
		/// </summary>
		public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }

		/// <summary>
		/// Default is True. Determine whether Allow user to perform "Preview" after print or re-preview.
		/// </summary>
		public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }

		/// <summary>
		/// Default value is true. Determine whether Allow user to perform "Export" function.
		/// </summary>
		public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }

		/// <summary>
		/// Get DBSetting
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
	}

	/// <summary>
	/// Carries only AllowPrint; preview and export cannot be blocked from this event.
	/// </summary>
	public class BeforePrintDocumentEventArgs
	{
		private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Starts true, so printing proceeds unless a handler sets it false.
		/// </summary>
		private bool myAllowPrint = true;

        public BeforePrintDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
			myDBSetting = dbSetting;
		}
    
		/// <summary>
		/// Email & Fax Information which been entered by user.
		/// </summary>
		public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }

		/// <summary>
		/// Document DocKey (transacitonID) going to perform for 
		/// </summary>
		public long DocKey { get { return myDocKey; } }
		
		/// <summary>
		/// Default is True. Determine whether Allow user to perform "Print" function.
		/// </summary>
		public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }

		/// <summary>
		/// Get DBSetting
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
	}

	#endregion

}
