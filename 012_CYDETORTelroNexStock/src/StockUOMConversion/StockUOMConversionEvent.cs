/*
 * Declares the argument objects handed to handlers of the conversion document's save, delete,
 * column-change and detail events, plus preview control. Most of them hold a reference to the live
 * document rather than copied values. Their MasterRecord and CurrentDetailRecord properties build
 * a new wrapper on every access over the document's current rows. A master record takes its list
 * of valid detail rows when it is built, so it reflects the document at that moment. Before-save
 * and before-delete arguments carry an internal abort flag and an error message that handlers fill
 * in.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraEditors;
namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    [Serializable]
    public class StockUOMConversionEventArgs
    {
        private StockUOMConversion myStockUOMConversion;

        internal StockUOMConversionEventArgs(StockUOMConversion doc)
        {
            myStockUOMConversion = doc;
        }

        public DBSetting DBSetting
        {
            // Taken from the document's command each time, so it follows whatever setting that
            // command holds when read.
            get { return myStockUOMConversion.Command.DBSetting; }
        }

        public StockUOMConversionRecord MasterRecord
        {
            // A new record is built on every read, and each one takes a fresh snapshot of the
            // valid detail rows at that moment.
            get { return new StockUOMConversionRecord(myStockUOMConversion); }
        }
    }

    [Serializable]
    public class StockUOMConversionBeforeSaveEventArgs : StockUOMConversionEventArgs
    {
        private DBSetting myDBSetting;
		/// <summary>
		/// Set only through AbortSave; it is internal, so only code in this assembly can read it to
		/// decide whether to stop the save.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty; a handler that aborts can set this to explain why.
		/// </summary>
		private string myErrorMessage = "";

		internal StockUOMConversionBeforeSaveEventArgs(StockUOMConversion doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }
        /// <summary>
        /// Hides the base DBSetting property. It returns the setting passed to the constructor,
        /// while code holding a base-typed reference still gets the document command's setting.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		// cancel the save
		public void AbortSave()
		{
			myAbort = true;
		}
	}

    [Serializable]
    public class StockUOMConversionOnSaveEventArgs : StockUOMConversionEventArgs
    {
        private DBSetting myDBSetting;

        internal StockUOMConversionOnSaveEventArgs(StockUOMConversion doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

    }

    [Serializable]
    public class StockUOMConversionBeforeDeleteEventArgs : StockUOMConversionEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Same pattern as the save arguments: AbortDelete sets it, and code in this assembly reads
        /// it.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal StockUOMConversionBeforeDeleteEventArgs(StockUOMConversion doc, DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        // cancel the delete
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class StockUOMConversionOnDeleteEventArgs : StockUOMConversionEventArgs
    {
        private DBSetting myDBSetting;
        internal StockUOMConversionOnDeleteEventArgs(StockUOMConversion doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

    }

	[Serializable]
	public class StockUOMConversionMasterColumnChangedEventArgs
	{
		private string myColumnName;
		private StockUOMConversion myStockUOMConversion;

		internal StockUOMConversionMasterColumnChangedEventArgs(string columnName, StockUOMConversion doc) 
		{
			myColumnName = columnName;
			myStockUOMConversion = doc;
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}

		/// <summary>
		/// Despite its name, this returns a record for the whole document (the master row and its
		/// valid details), rebuilt on each access.
		/// </summary>
		public StockUOMConversionRecord CurrentDetailRecord 
		{
			get { return new StockUOMConversionRecord(myStockUOMConversion); }
		}

        public DBSetting DBSetting
        {
			// Reads the command's myDBSetting field directly instead of its DBSetting property.
			get { return myStockUOMConversion.Command.myDBSetting; }
        }

    }


    [Serializable]
    public class StockUOMConversionNewDetailEventArgs
    {
        private StockUOMConversion myStockUOMConversion;
        private DataRow myDetailRow;

        internal StockUOMConversionNewDetailEventArgs(StockUOMConversion doc, DataRow detailRow)
		{
            myStockUOMConversion = doc;
            myDetailRow = detailRow;
        }
        public StockUOMConversionRecord MasterRecord 
		{
			get { return new StockUOMConversionRecord(myStockUOMConversion); }
        }

        public StockUOMConversionDetailRecord CurrentDetailRecord
        {
			// Wraps only the single row given to the constructor, with quantity rounding taken
			// from the command's DBSetting.
			get { return new StockUOMConversionDetailRecord(myStockUOMConversion.Command.DBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myStockUOMConversion.Command.myDBSetting; }
        }

    }
    

    /// <summary>
    /// Reuses the new-detail arguments unchanged, so handlers see the master record and the row
    /// being deleted through the same properties.
    /// </summary>
    [Serializable]
    public class StockUOMConversionDetailDeletingEventArgs : StockUOMConversionNewDetailEventArgs
    {
        internal StockUOMConversionDetailDeletingEventArgs(StockUOMConversion doc, DataRow detailRow)
            : base(doc, detailRow)
		{
        }
    }

    /// <summary>
    /// Carries only the document; after deletion the removed row is not exposed, only the master
    /// record built from the remaining valid rows.
    /// </summary>
    [Serializable]
    public class StockUOMConversionDetailDeletedEventArgs : StockUOMConversionEventArgs
    {
		internal StockUOMConversionDetailDeletedEventArgs(StockUOMConversion doc) : base(doc)
		{
        }
    }

    [Serializable]
    public class StockUOMConversionDetailColumnChangedEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private StockUOMConversion myStockUOMConversion;

        internal StockUOMConversionDetailColumnChangedEventArgs(string columnName, StockUOMConversion doc, DataRow detailRow) 
        {
            myColumnName = columnName;
            myStockUOMConversion = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public StockUOMConversionRecord MasterRecord
        {
            get { return new StockUOMConversionRecord(myStockUOMConversion); }
        }

        public StockUOMConversionDetailRecord CurrentDetailRecord
        {
            get { return new StockUOMConversionDetailRecord(myStockUOMConversion.Command.DBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myStockUOMConversion.Command.myDBSetting; }
        }

    }

    [Serializable]
    public class StockUOMConversionRecalculateDetailEventArgs
    {
        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        /// <summary>
        /// Holds just the row and setting, not the document, so handlers can reach the detail being
        /// recalculated but not the master.
        /// </summary>
        internal StockUOMConversionRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow) 
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public StockUOMConversionDetailRecord CurrentDetailRecord
        {
            get { return new StockUOMConversionDetailRecord(myDBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

    }

    /// <summary>
    /// Lets preview handlers restrict output for one document. Print, preview and export all start
    /// allowed, and a handler turns them off by setting the matching flag to false.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo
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
