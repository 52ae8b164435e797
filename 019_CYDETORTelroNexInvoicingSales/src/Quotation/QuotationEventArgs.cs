/*
 * Holds the event-argument objects that the quotation document hands to handlers when columns
 * change, detail or package rows are added, deleted, recalculated or subtotalled, item packages
 * are expanded, and before a document is previewed or printed. Most classes keep the Quotation and
 * the affected DataRow, and build a fresh record wrapper on every property read, so handlers work
 * against the live rows. Several classes expose a writable flag such as Cancel, Handled, the Show
 * and Allow flags. A handler sets the flag on the same instance, so the code that raised the event
 * can read it back afterwards. Internal constructors keep creation of the quotation args inside
 * the assembly, while the preview and print args have public constructors.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
	#region QuotationMasterColumnChangedEventArgs

	[Serializable]
	public class QuotationMasterColumnChangedEventArgs
	{
		/// <summary>
		/// The document the event came from; every record and DBSetting getter in this class goes
		/// through it.
		/// </summary>
		private Quotation myQuotation;
		private string myColumnName;
		internal QuotationMasterColumnChangedEventArgs(string columnName, Quotation doc)
		{
			myColumnName = columnName;
			myQuotation = doc;
		}

		public string ChangedColumnName { get { return myColumnName; } }

		/// <summary>
		/// Each read builds a new QuotationRecord over the same Quotation, so two reads give two
		/// wrapper objects; compare their values, not their references.
		/// </summary>
		public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

		public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.Command.DBSetting; } }
	}
	#endregion

	#region QuotationBeforeNewDetailEventArgs

	[Serializable]
	public class QuotationBeforeNewDetailEventArgs
	{
		private Quotation myQuotation;
		/// <summary>
		/// Starts false; a handler that sets it true leaves that value on this shared instance for
		/// the raising code to inspect.
		/// </summary>
		private bool myCancel = false;
		internal QuotationBeforeNewDetailEventArgs(Quotation doc)
		{
			myQuotation = doc;
		}
		/// <summary>
		/// DBSetting is taken from the Quotation's QuotationCommand at the moment of the read, not
		/// captured at construction.
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

		public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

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
	#endregion

	#region QuotationNewDetailEventArgs

	[Serializable]
	public class QuotationNewDetailEventArgs
	{
		private Quotation myQuotation;
		/// <summary>
		/// The detail row that the event concerns; CurrentDetailRecord wraps it on demand.
		/// </summary>
		private DataRow myDetailRow;
		internal QuotationNewDetailEventArgs(Quotation doc, DataRow detailRow)
		{
			myDetailRow = detailRow;
			myQuotation = doc;
		}
		public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting;} }

		public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

		/// <summary>
		/// Builds a QuotationDetailRecord from the DBSetting getter and the stored row, so each
		/// read re-resolves the setting through the Quotation.
		/// </summary>
		public QuotationDetailRecord CurrentDetailRecord { get { return new QuotationDetailRecord(DBSetting, myDetailRow); } }
	}
	#endregion

	#region QuotationDetailDeletingEventArgs

	[Serializable]
	public class QuotationDetailDeletingEventArgs : QuotationNewDetailEventArgs 
	{
		/// <summary>
		/// Adds no members of its own; it reuses MasterRecord, CurrentDetailRecord and DBSetting
		/// from the new-detail args for the row about to be deleted.
		/// </summary>
		internal QuotationDetailDeletingEventArgs(Quotation doc, DataRow detailRow)
			: base(doc, detailRow)
		{ }
	}
	#endregion

	#region QuotationDetailDeletedEventArgs

	[Serializable]
	public class QuotationDetailDeletedEventArgs : QuotationEventArgs
	{
		/// <summary>
		/// Passes only the document to its base; unlike the deleting args it keeps no detail row.
		/// </summary>
		internal QuotationDetailDeletedEventArgs(Quotation doc)
			: base(doc)
		{ }
	}
	#endregion

	#region QuotationDetailColumnChangedEventArgs

	[Serializable]
	public class QuotationDetailColumnChangedEventArgs
	{
		private Quotation myQuotation;
		private string myColumnName;
        /// <summary>
        /// The row whose column changed; ChangedColumnName names the column within it.
        /// </summary>
        private DataRow myDetailRow;

		internal QuotationDetailColumnChangedEventArgs(string columnName, Quotation doc, DataRow detailRow)
		{
			myColumnName = columnName;
			myDetailRow = detailRow;
            myQuotation = doc;
		}

		public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

		public string ChangedColumnName { get { return myColumnName; } }

		public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

		public QuotationDetailRecord CurrentDetailRecord { get { return new QuotationDetailRecord(DBSetting, myDetailRow); } }
	}
	#endregion

	#region QuotationRecalculateDetailEventArgs

	[Serializable]
	public class QuotationRecalculateDetailEventArgs : QuotationNewDetailEventArgs
	{
		/// <summary>
		/// Reuses the new-detail args unchanged, so handlers reach the row being recalculated
		/// through CurrentDetailRecord.
		/// </summary>
		internal QuotationRecalculateDetailEventArgs(Quotation doc, DataRow detailRow)
			: base(doc, detailRow)
		{ }
	}
	#endregion

	#region QuotationCalcSubTotalEventArgs

	[Serializable]
	public class QuotationCalcSubTotalEventArgs : QuotationNewDetailEventArgs
	{
		/// <summary>
		/// Starts false; a handler sets it true on this instance so the raising code can tell that
		/// the subtotal was dealt with.
		/// </summary>
		private bool myHandled = false;

		internal QuotationCalcSubTotalEventArgs(Quotation doc, DataRow detailRow)
			: base(doc, detailRow)
		{ }

		public bool Handled
		{
			get { return myHandled; }
			set { myHandled = value; }
		}
	}
	#endregion

    #region QuotationNewItemPackageEventArgs

    [Serializable]
    public class QuotationNewItemPackageEventArgs
    {
        /// <summary>
        /// This detail row is wrapped as a QuotationPackageMasterRecord, so one row serves as the
        /// package's master.
        /// </summary>
        private DataRow myDetailRow;
        /// <summary>
        /// The package's component rows; the count and the indexed getter both read this array
        /// directly.
        /// </summary>
        private DataRow[] myPackageDetailRows;
        private Quotation myQuotation;

        internal QuotationNewItemPackageEventArgs(Quotation doc, DataRow detailRow, DataRow[] packageDetailRows)
        {
            myQuotation = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

        public QuotationPackageMasterRecord PackageMasterRecord { get { return new QuotationPackageMasterRecord(DBSetting, myDetailRow); } }

        /// <summary>
        /// Index must run from 0 to PackageDetailCount minus 1; with three rows, indices 0, 1 and 2
        /// are valid and 3 throws IndexOutOfRangeException. Each call wraps the row in a new
        /// record.
        /// </summary>
        public QuotationPackageDetailRecord GetPackageDetailRecord(int index) { return new QuotationPackageDetailRecord(DBSetting, myPackageDetailRows[index]); }

        /// <summary>
        /// Reads Length of the stored array, so a null array passed to the constructor throws here.
        /// </summary>
        public int PackageDetailCount { get { return myPackageDetailRows.Length; } }
    }
    #endregion

    #region QuotationAssignNewItemPackageDetailEventArgs

    [Serializable]
    public class QuotationAssignNewItemPackageDetailEventArgs
    {
        private DataRow myPackageMasterRow;
        /// <summary>
        /// The item-package maintenance detail paired with the package detail record that this
        /// event assigns.
        /// </summary>
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        private QuotationPackageDetailRecord myPackageDetail;
        private Quotation myQuotation;

        internal QuotationAssignNewItemPackageDetailEventArgs(Quotation doc, DataRow packageMasterRow, QuotationPackageDetailRecord packageDetail,  CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            myQuotation = doc;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }

        public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

        public QuotationPackageMasterRecord PackageMasterRecord { get { return new QuotationPackageMasterRecord(DBSetting, myPackageMasterRow); } }

        /// <summary>
        /// Returns the stored instance itself rather than a new wrapper, so every read and the
        /// raising code share one QuotationPackageDetailRecord object.
        /// </summary>
        public QuotationPackageDetailRecord CurrentPackageDetailRecord { get { return myPackageDetail; } }

        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail { get { return myIPDetail; } }
    }
    #endregion

    #region QuotationBeforeNewPackageDetailEventArgs

    [Serializable]
    public class QuotationBeforeNewPackageDetailEventArgs
    {
        private Quotation myQuotation;
        /// <summary>
        /// Starts false; it works the same way as Cancel on the detail version, but for package
        /// detail rows.
        /// </summary>
        private bool myCancel = false;
        internal QuotationBeforeNewPackageDetailEventArgs(Quotation doc)
        {
            myQuotation = doc;
        }
        public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

        public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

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
    #endregion

    #region QuotationNewPackageDetailEventArgs

    [Serializable]
    public class QuotationNewPackageDetailEventArgs
    {
        private Quotation myQuotation;
        private DataRow myDetailRow;
        /// <summary>
        /// The package master row that owns the new package detail row; PackageMasterRecord wraps
        /// it.
        /// </summary>
        private DataRow myPackageMasterRow;
        internal QuotationNewPackageDetailEventArgs(Quotation doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDetailRow = detailRow;
            myQuotation = doc;
            myPackageMasterRow = packageMasterRow;
        }
        public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

        public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

        /// <summary>
        /// Wraps the package detail row, while PackageMasterRecord wraps its owning master row, so
        /// handlers can reach both sides of the package.
        /// </summary>
        public QuotationPackageDetailRecord CurrentPackageDetailRecord { get { return new QuotationPackageDetailRecord(DBSetting, myDetailRow); } }
        public QuotationPackageMasterRecord PackageMasterRecord { get { return new QuotationPackageMasterRecord(DBSetting, myPackageMasterRow); } }
    }
    #endregion

    #region QuotationPackageDetailDeletingEventArgs

    [Serializable]
    public class QuotationPackageDetailDeletingEventArgs : QuotationNewPackageDetailEventArgs
    {
        /// <summary>
        /// Adds nothing to the new-package-detail args; the detail and master rows describe the
        /// package row about to be deleted.
        /// </summary>
        internal QuotationPackageDetailDeletingEventArgs(Quotation doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow)
        { }
    }
    #endregion

    #region QuotationPackageDetailDeletedEventArgs

    [Serializable]
    public class QuotationPackageDetailDeletedEventArgs : QuotationEventArgs
    {
        /// <summary>
        /// Like the detail-deleted args, this passes only the document to its base and keeps no
        /// rows.
        /// </summary>
        internal QuotationPackageDetailDeletedEventArgs(Quotation doc)
            : base(doc)
        { }
    }
    #endregion

    #region QuotationPackageDetailColumnChangedEventArgs

    [Serializable]
    public class QuotationPackageDetailColumnChangedEventArgs
    {
        private Quotation myQuotation;
        private string myColumnName;
        private DataRow myDetailRow;
        /// <summary>
        /// The master row of the package that holds the changed detail row.
        /// </summary>
        private DataRow myPackageMasterRow;
        internal QuotationPackageDetailColumnChangedEventArgs(string columnName, Quotation doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myQuotation = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public CYDETOR.Data.DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }

        public string ChangedColumnName { get { return myColumnName; } }

        public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }

        public QuotationPackageDetailRecord CurrentPackageDetailRecord { get { return new QuotationPackageDetailRecord(DBSetting, myDetailRow); } }
        
        public QuotationPackageMasterRecord PackageMasterRecord { get { return new QuotationPackageMasterRecord(DBSetting, myPackageMasterRow); } }
    }
    #endregion

    #region QuotationValidateMinMaxSalesPriceEventArgs

    [Serializable]
    public class QuotationValidateMinMaxSalesPriceEventArgs : QuotationEventArgs
    {
        /// <summary>
        /// Both Show flags default to true; a handler can clear either one on this instance before
        /// the raising code reads it back.
        /// </summary>
        private bool myShowMinPrice = true;
        private bool myShowMaxPrice = true;

        internal QuotationValidateMinMaxSalesPriceEventArgs(Quotation doc)
            : base(doc)
        { }

        public bool ShowMinPrice
        {
            get { return myShowMinPrice; }
            set { myShowMinPrice = value; }
        }
        public bool ShowMaxPrice
        {
            get { return myShowMaxPrice; }
            set { myShowMaxPrice = value; }
        }
    }
    #endregion


    #region BeforePreviewDocumentEventArgs
    /// <summary>
    /// Unlike the quotation args, this class is not marked Serializable, has a public constructor
    /// and stores DBSetting directly. It can be built from a document key without a Quotation
    /// instance.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        /// <summary>
        /// The key of the document about to be previewed, exposed read-only through DocKey.
        /// </summary>
        long myDocKey;
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// All three Allow flags start true; a handler turns off printing, previewing or exporting
        /// by setting the matching flag to false.
        /// </summary>
        bool myAllowPrint = true;
        bool myAllowPreview = true;
        bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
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

        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
    }
    #endregion

    #region BeforePrintDocumentEventArgs

    /// <summary>
    /// A narrower form of the preview args that carries only the AllowPrint flag, which also starts
    /// true.
    /// </summary>
    public class BeforePrintDocumentEventArgs
    {
        CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        long myDocKey;
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// A handler sets this to false to turn off printing; the raising code reads it back from
        /// this same instance.
        /// </summary>
        bool myAllowPrint = true;

        public BeforePrintDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }

        public long DocKey { get { return myDocKey; } }

        public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }

        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
    }
    #endregion
}
