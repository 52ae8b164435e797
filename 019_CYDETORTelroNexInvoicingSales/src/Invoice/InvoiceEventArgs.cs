namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    using System;
	using System.Data;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.Stock.ItemPackage;

	#region InvoiceAssignNewItemPacakgeDetailEventArgs
	/// <summary>
	/// Defines the <see cref="InvoiceAssignNewItemPackageDetailEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoiceAssignNewItemPackageDetailEventArgs
	{
		private Invoice myInvoice;
		private DataRow myPackageMasterRow;
		private ItemPackageMaintainanceDetail myIPDetail;
		private InvoicePackageDetailRecord myPackageDetail;

		internal InvoiceAssignNewItemPackageDetailEventArgs(Invoice doc, DataRow packageMasterRow, InvoicePackageDetailRecord packageDetail, ItemPackageMaintainanceDetail ipDetail)
		{
			myInvoice = doc;
			myPackageMasterRow = packageMasterRow;
			myIPDetail = ipDetail;
			myPackageDetail = packageDetail;
		}
        /// <summary>
        /// Get the related database settings for this document.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return ((InvoicingCommonCommand)myInvoice.InvoiceCommand).DBSetting; } }

		/// <summary>
		/// Get the package master row.
		/// </summary>
		public InvoicePackageMasterRecord PackageMasterRecord 
		{ 
			get { 
                // Returns a fresh wrapper on each access rather than a cached one, so a handler
                // that keeps it keeps only the row it wraps, and edits made through it go to
                // myPackageMasterRow.
                return new InvoicePackageMasterRecord(DBSetting, myPackageMasterRow);
			} 
		}

        /// <summary>
        /// Get the package detail with item newly assigned from package.
        /// </summary>
		public InvoicePackageDetailRecord CurrentPackageDetailRecord
		{
			get
			{
				// Unlike the package master record, this returns the same instance passed to the
				// constructor every time, so changes a handler makes on it reach the caller
				// directly.
				return myPackageDetail;
			}
		}
        
		/// <summary>
		/// Get the package detail maintananced from the package.
		/// </summary>
		public ItemPackageMaintainanceDetail PackageMaintenanceDetail
		{
			get
			{
				return myIPDetail;
			}
		}

	}
	#endregion

	#region InvoiceBeforeNewPackageDetailEvnentArgs
	/// <summary>
	/// Defines the <see cref="InvoiceBeforeNewPackageDetailEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoiceBeforeNewPackageDetailEventArgs
	{
		private Invoice myInvoice;
		private bool myCancel;

		internal InvoiceBeforeNewPackageDetailEventArgs(Invoice doc)
		{
			myInvoice = doc;
		}
        public CYDETOR.Data.DBSetting DBSetting { get { return ((InvoicingCommonCommand)myInvoice.InvoiceCommand).DBSetting; } }
		/// <summary>
		/// MasterRecord is rebuilt from myInvoice on each read, so it always reflects the invoice
		/// as it stands at that moment rather than when the arguments were created.
		/// </summary>
		public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
		/// <summary>
		/// Starts false; a handler must set it to true to stop the new package detail from being
		/// added, and the last handler to write it decides the outcome.
		/// </summary>
		public bool Cancel { get { return myCancel; } set { myCancel = value; } }
	}
	#endregion

	#region InvoiceNewPackageDetailEventArgs
	/// <summary>
	/// Defines the <see cref="InvoiceNewPackageDetailEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoiceNewPackageDetailEventArgs
	{
		private Invoice myInvoice;
		private DataRow myDetailRow;
		private DataRow myPackageMasterRow;

		internal InvoiceNewPackageDetailEventArgs(Invoice doc, DataRow detailRow, DataRow packageMasterRow)
		{
			myDetailRow = detailRow;
			myInvoice = doc;
			myPackageMasterRow = packageMasterRow;
		}
        public CYDETOR.Data.DBSetting DBSetting { get { return ((InvoicingCommonCommand)myInvoice.InvoiceCommand).DBSetting; } }
		public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
		/// <summary>
		/// Builds a new InvoicePackageDetailRecord over the stored row on every read, so two reads
		/// give two distinct wrapper objects over the same DataRow; do not compare them by
		/// reference.
		/// </summary>
		public InvoicePackageDetailRecord CurrentPackageDetailRecord { get { return new InvoicePackageDetailRecord(DBSetting, myDetailRow); }}
		public InvoicePackageMasterRecord PackageMasterRecord { get { return new InvoicePackageMasterRecord(DBSetting, myPackageMasterRow);}}
	}
	#endregion

	#region InvoicePackageDetailDeletingEventArgs
	/// <summary>
	/// Defines the <see cref="InvoicePackageDetailDeletingEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoicePackageDetailDeletingEventArgs : InvoiceNewPackageDetailEventArgs
	{
		/// <summary>
		/// Carries exactly the same detail row and package master row as the new-detail arguments,
		/// so handlers can inspect the line before it is removed through the same members.
		/// </summary>
		internal InvoicePackageDetailDeletingEventArgs(Invoice doc, DataRow detailRow, DataRow packageMasterRow) : base(doc, detailRow, packageMasterRow)
		{
		}
	}
	#endregion

	#region InvoicePackageDetailDeletedEventArgs
	/// <summary>
	/// Defines the <see cref="InvoicePackageDetailDeletedEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoicePackageDetailDeletedEventArgs : InvoiceEventArgs
	{
		/// <summary>
		/// Takes only the invoice, since the detail row no longer belongs to the document once it
		/// has been deleted.
		/// </summary>
		internal InvoicePackageDetailDeletedEventArgs(Invoice doc) : base(doc)
		{
		}
	}
	#endregion

	#region InvoicePackageDetailColumnChangedEventArgs
	/// <summary>
	/// Defines the <see cref="InvoicePackageDetailColumnChangedEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoicePackageDetailColumnChangedEventArgs 
	{
		private Invoice myInvoice;
		private string myColumnName;
		private DataRow myDetailRow;
		private DataRow myPackageMasterRow;

		internal InvoicePackageDetailColumnChangedEventArgs(string columnName, Invoice doc, DataRow detailRow, DataRow packageMasterRow) 
		{
			myInvoice = doc;
			myColumnName = columnName;
			myDetailRow = detailRow;
			myPackageMasterRow = packageMasterRow;
		}
		
        public CYDETOR.Data.DBSetting DBSetting { get { return ((InvoicingCommonCommand)myInvoice.InvoiceCommand).DBSetting; } }
		/// <summary>
		/// Get the changed column name.
		/// </summary>
		public string ChangedColumnName { get { return myColumnName; } }
		public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
		/// <summary>
		/// Each read wraps myDetailRow again with the current DBSetting; ChangedColumnName tells
		/// which column of that row triggered the event.
		/// </summary>
		public InvoicePackageDetailRecord CurrentPackageDetailRecord { get { return new InvoicePackageDetailRecord(DBSetting, myDetailRow); }}
		public InvoicePackageMasterRecord PackageMasterRecord { get { return new InvoicePackageMasterRecord(DBSetting, myPackageMasterRow);}}
	}
	#endregion

	#region InvoiceValidateItemQtyEventArgs
	/// <summary>
	/// Defines the <see cref="InvoiceValidateItemQtyEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoiceValidateItemQtyEventArgs : InvoiceEventArgs
	{
		/// <summary>
		/// Defaults to false, so default quantity validation runs unless a handler sets this to
		/// true.
		/// </summary>
		private bool myHandled;

		internal InvoiceValidateItemQtyEventArgs(Invoice doc) : base(doc)
		{			
		}

		/// <summary>
		/// Get or set whether the quantity has been validated. If set to true, no default
		/// validation will be performed.
		/// </summary>
		public bool Handled { get { return myHandled; } set { myHandled = value; }}
	}
	#endregion

	#region InvoiceValidateMinMaxSalesPriceEventArgs
	/// <summary>
	/// Defines the <see cref="InvoiceValidateMinMaxSalesPriceEventHandler"/> event arguments.
	/// </summary>
    [Serializable]
	public class InvoiceValidateMinMaxSalesPriceEventArgs : InvoiceEventArgs
	{
		/// <summary>
		/// Both flags default to true, so the invalid price message shows minimum and maximum price
		/// unless a handler turns one off.
		/// </summary>
		private bool myShowMinPrice = true;
		private bool myShowMaxPrice = true;

		internal InvoiceValidateMinMaxSalesPriceEventArgs(Invoice doc) : base(doc)
		{
        }

		/// <summary>
		/// Get or set whether to show the item minimum price information on the 
		/// invalid price message.
		/// </summary>
		public bool ShowMinPrice { get { return myShowMinPrice; } set { myShowMinPrice = value; } }

		/// <summary>
		/// Get or set whether to show the item maximum price information on the 
		/// invalid price message.
		/// </summary>
		public bool ShowMaxPrice { get { return myShowMaxPrice; } set { myShowMaxPrice = value; } }
  

    }
    #endregion

    #region InvoiceConvertPartialTransferEventArgs
    /// <summary>
    /// Defines the <see cref="InvoiceConvertPartialTransferEventHandler"/> event arguments.
    /// </summary>
    [Serializable]
    public class InvoicePartialTransferEventArgs
    {
        private Invoice myInvoice;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal InvoicePartialTransferEventArgs(Invoice doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myInvoice = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }
        /// <summary>
        /// These transfer arguments read DBSetting from myInvoice.Command, while the package
        /// arguments cast myInvoice.InvoiceCommand to InvoicingCommonCommand; that cast throws
        /// InvalidCastException if the command is of another type.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return myInvoice.Command.DBSetting; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        /// <summary>
        /// Wraps the new invoice line that receives the copied values; FromDetailRow and
        /// FromMasterRow are the raw source rows and are handed out as they are, not wrapped.
        /// </summary>
        public InvoiceDetailRecord CurrentDetailRecord { get { return new InvoiceDetailRecord(myDetailRow, myInvoice); } }
        public string FromDocType { get { return myFromDocType; } }
        /// <summary>
        /// Handlers get the source DataRow itself, so any change made to it goes straight into the
        /// source data.
        /// </summary>
        public DataRow FromDetailRow { get { return myFromDetailRow; } }
        public DataRow FromMasterRow { get { return myFromMasterRow; } }
    }
    #endregion

    #region InvoiceConvertFullTransferOption1EventArgs
    /// <summary>
    /// Defines the <see cref="InvoiceConvertFullTransferOption1EventHandler"/> event arguments.
    /// </summary>
    [Serializable]
    public class InvoiceFullTransferOption1EventArgs
    {
        private Invoice myInvoice;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        /// <summary>
        /// Same shape as the partial transfer arguments: target line, source document type, and
        /// source detail and master rows.
        /// </summary>
        internal InvoiceFullTransferOption1EventArgs(Invoice doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myInvoice = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }
        public CYDETOR.Data.DBSetting DBSetting { get { return myInvoice.Command.DBSetting; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        public InvoiceDetailRecord CurrentDetailRecord { get { return new InvoiceDetailRecord(myDetailRow, myInvoice); } }
        public string FromDocType { get { return myFromDocType; } }
        public DataRow FromDetailRow { get { return myFromDetailRow; } }
        public DataRow FromMasterRow { get { return myFromMasterRow; } }
    }
    #endregion

    #region InvoiceConvertFullTransferOption2EventArgs
    /// <summary>
    /// Defines the <see cref="InvoiceConvertFullTransferOption2EventHandler"/> event arguments.
    /// </summary>
    [Serializable]
    public class InvoiceFullTransferOption2EventArgs
    {
        private Invoice myInvoice;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        /// <summary>
        /// Unlike option 1, no source detail row is supplied, only the source master row alongside
        /// the target line.
        /// </summary>
        internal InvoiceFullTransferOption2EventArgs(Invoice doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myInvoice = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }
        public CYDETOR.Data.DBSetting DBSetting { get { return myInvoice.Command.DBSetting; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        public InvoiceDetailRecord CurrentDetailRecord { get { return new InvoiceDetailRecord(myDetailRow, myInvoice); } }
        public string FromDocType { get { return myFromDocType; } }
        public DataRow FromMasterRow { get { return myFromMasterRow; } }
    }
    #endregion

    #region InvoiceConvertFullTransferOption3EventArgs
    /// <summary>
    /// Defines the <see cref="InvoiceConvertFullTransferOption3EventHandler"/> event arguments.
    /// </summary>
    [Serializable]
    public class InvoiceFullTransferOption3EventArgs
    {
        private Invoice myInvoice;
        private DataRow myDetailRow;
        private string myFromDocType;

        /// <summary>
        /// Carries no source rows at all; FromDocType is the only information about where the line
        /// came from.
        /// </summary>
        internal InvoiceFullTransferOption3EventArgs(Invoice doc, DataRow detailRow, string fromDocType)
        {
            myInvoice = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }
        public CYDETOR.Data.DBSetting DBSetting { get { return myInvoice.Command.DBSetting; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        public InvoiceDetailRecord CurrentDetailRecord { get { return new InvoiceDetailRecord(myDetailRow, myInvoice); } }
        public string FromDocType { get { return myFromDocType; } }
    }
    #endregion

    #region BeforePreviewDocumentEventArgs

    /// <summary>
    /// This event defines the event that wil be fired before the user can preview document. 
    /// Please set AllowPreview to deny the user to preview document.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// All three permissions start as true, so preview, print and export stay allowed unless a
        /// handler sets one to false.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// This constructor is public, unlike the invoice event arguments, and takes DBSetting
        /// directly instead of reading it from an invoice command.
        /// </summary>
        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }
        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo;}}
        /// <summary>
        /// DocKey identifies the document by key only; no invoice object is held here.
        /// </summary>
        public long DocKey { get { return myDocKey; }}
        /// <summary>
        /// Set this property to false to deny the user to print document
        /// </summary>
        public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; }}
        /// <summary>
        /// Set this property to false to deny the user to preview document
        /// </summary>
        public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }
        /// <summary>
        /// Set this property to false to deny the user to export document
        /// </summary>
        public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }
        /// <summary>
        /// Gets the DBSetting for this AccountBook
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; }}
    }

    #endregion

    #region BeforePrintDocumentEventArgs

    /// <summary>
    /// This event defines the event that wil be fired before the user can print document. 
    /// Please set AllowPrint to deny the user to print document.
    /// </summary>
    public class BeforePrintDocumentEventArgs
    {
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Starts true; only a handler setting it to false stops printing.
        /// </summary>
        private bool myAllowPrint = true;

        /// <summary>
        /// Takes the same inputs as BeforePreviewDocumentEventArgs but exposes only the print
        /// permission.
        /// </summary>
        public BeforePrintDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }
        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
        public long DocKey { get { return myDocKey; } }
        /// <summary>
        /// Set this property to false to deny the user to print document
        /// </summary>
        public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }
        /// <summary>
        /// Gets the DBSetting for this AccountBook
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
    }

    #endregion
}
