using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
	/// <summary>
    /// Provide some common arguments for events of a BonusPoint Document.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentEventArgs
	{
        private BonusPointAdjustment myBonusPointAdj;

        /// <summary>
        /// Holds the live document, not a copy; handlers see and change its current state.
        /// </summary>
        internal BonusPointAdjustmentEventArgs(BonusPointAdjustment doc)
		{
            myBonusPointAdj = doc;
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		public DBSetting DBSetting
		{
            get
            {
                return this.myBonusPointAdj.Command.myDBSetting;
            }
		}

		/// <summary>
		/// Gets the BonusPoint document record.
		/// </summary>
        public BonusPointAdjustmentRecord MasterRecord
		{
			get
			{
                // A new record wrapper is built on every read, so each access takes a fresh
                // snapshot of the valid detail rows; keep the instance if stable indexes are
                // needed across several calls.
                return new BonusPointAdjustmentRecord(myBonusPointAdj);
			}
		}
	}

	/// <summary>
	/// Represent the arguments for BeforeSave event.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentBeforeSaveEventArgs : BonusPointAdjustmentEventArgs
	{
		/// <summary>
		/// This setting is passed in by the caller and hides the base property, so it can differ
		/// from the document's own command setting.
		/// </summary>
		private DBSetting myDBSetting;
        /// <summary>
        /// Internal so the raising code can read it after the handlers return; handlers only ever
        /// set it to true through AbortSave.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Starts as an empty string rather than null, so readers can test its length without a
        /// null check.
        /// </summary>
        private string myErrorMessage = "";

        internal BonusPointAdjustmentBeforeSaveEventArgs(BonusPointAdjustment doc, DBSetting dbSetting)
            : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		new public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}

        /// <summary>
        /// Gets or sets error message if any.
        /// </summary>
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
		/// Calling this method will abort the Save action.
		/// </summary>
		public void AbortSave()
		{
			// Once set, a later handler cannot clear it; any one handler aborting stops the save.
			myAbort = true;
		}
	}

	/// <summary>
	/// Represent the arguments for OnSave event.
	/// </summary>
	public class BonusPointAdjustmentOnSaveEventArgs : BonusPointAdjustmentEventArgs
	{
		/// <summary>
		/// Hides the base DBSetting with the value given by the caller.
		/// </summary>
		private DBSetting myDBSetting;

        internal BonusPointAdjustmentOnSaveEventArgs(BonusPointAdjustment doc, DBSetting dbSetting)
            : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		new public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}
	}

	/// <summary>
	/// Represent the arguments for BeforeDelete event.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentBeforeDeleteEventArgs : BonusPointAdjustmentEventArgs
	{
		private DBSetting myDBSetting;
        /// <summary>
        /// Internal for the raising code to check after the handlers run; only AbortDelete sets it.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Empty by default, so a delete that is not aborted reports no message.
        /// </summary>
        private string myErrorMessage = "";

        internal BonusPointAdjustmentBeforeDeleteEventArgs(BonusPointAdjustment doc, DBSetting dbSetting)
            : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		new public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}

        /// <summary>
        /// Gets or sets error message if any.
        /// </summary>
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
		/// Calling this method will abort the Delete action.
		/// </summary>
		public void AbortDelete()
		{
			// Cannot be undone by another handler; a single call is enough to stop the delete.
			myAbort = true;
		}
	}

	/// <summary>
	/// Represent the arguments for OnDeletetion event.
	/// </summary>
	public class BonusPointAdjustmentOnDeleteEventArgs : BonusPointAdjustmentEventArgs
	{
		/// <summary>
		/// Hides the base DBSetting with the value given by the caller.
		/// </summary>
		private DBSetting myDBSetting;

        internal BonusPointAdjustmentOnDeleteEventArgs(BonusPointAdjustment doc, DBSetting dbSetting)
            : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		new public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}
	}

	/// <summary>
	/// Represent the arguments for Master Column Changed event.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentMasterColumnChangedEventArgs
	{
		/// <summary>
		/// Holds only the column name; the new value is read from the document through
		/// MasterRecord.
		/// </summary>
		private string myColumnName;
        private BonusPointAdjustment myBonusPointAdj;

        internal BonusPointAdjustmentMasterColumnChangedEventArgs(string columnName, BonusPointAdjustment doc)
		{
			myColumnName = columnName;
            myBonusPointAdj = doc;
		}

		/// <summary>
		/// Gets the name of the current changed column.
		/// </summary>
		public string ChangedColumnName
		{
			get 
			{
				return myColumnName;
			}
		}

		/// <summary>
		/// Gets the BonusPoint document record.
		/// </summary>
        public BonusPointAdjustmentRecord MasterRecord
		{
			get
			{
                // Builds a fresh record wrapper, and so a fresh detail row snapshot, on each read.
                return new BonusPointAdjustmentRecord(myBonusPointAdj);
			}
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
        public DBSetting DBSetting
		{
			get
			{
				// Read from the document's command on every access rather than stored at
				// construction.
				return myBonusPointAdj.Command.myDBSetting;
			}
		}
	}

	/// <summary>
	/// Represent the arguments for New Detail event.
	/// </summary>
    public class BonusPointAdjustmentNewDetailEventArgs
	{
        /// <summary>
        /// The row that was just added, which may not yet appear in the master record's snapshot
        /// order.
        /// </summary>
        private DataRow myDetailRow;
        private BonusPointAdjustment myBonusPointAdj;

        internal BonusPointAdjustmentNewDetailEventArgs(BonusPointAdjustment doc, DataRow detailRow)
		{
            myBonusPointAdj = doc;
            myDetailRow = detailRow;
		}

		/// <summary>
		/// Gets the BonusPoint document record.
		/// </summary>
        public BonusPointAdjustmentRecord MasterRecord
		{
			get
			{
                return new BonusPointAdjustmentRecord(myBonusPointAdj);
			}
		}

		/// <summary>
		/// Gets the current detail item document record.
		/// </summary>
        public BonusPointAdjustmentDetailRecord CurrentDetailRecord
		{
			get
			{
                // A new detail record wrapper over the same row is made on each read.
                return new BonusPointAdjustmentDetailRecord(myDetailRow);
			}
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		public DBSetting DBSetting
		{
			get
			{
                return myBonusPointAdj.Command.myDBSetting;
			}
		}
	}	

	/// <summary>
	/// Represent the arguments for Detail Delete event.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentDetailDeletingEventArgs : BonusPointAdjustmentNewDetailEventArgs
	{
        /// <summary>
        /// Reuses the new-detail arguments, so CurrentDetailRecord here is the row about to be
        /// removed.
        /// </summary>
        internal BonusPointAdjustmentDetailDeletingEventArgs(BonusPointAdjustment doc, DataRow detailRow)
            : base(doc, detailRow)
        {
		}
	}

	/// <summary>
	/// Represent the arguments for DetailDeleted event.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentDetailDeletedEventArgs : BonusPointAdjustmentEventArgs
	{
        /// <summary>
        /// Carries no row; the removed line is no longer among the valid detail rows seen through
        /// MasterRecord.
        /// </summary>
        internal BonusPointAdjustmentDetailDeletedEventArgs(BonusPointAdjustment doc)
            : base(doc)
		{
		}
	}
	
	/// <summary>
	/// Represent the arguments for Detail Column Changed event.
	/// </summary>
    public class BonusPointAdjustmentDetailColumnChangedEventArgs
	{
		private string myColumnName;
        private DataRow myDetailRow;
        private BonusPointAdjustment myBonusPointAdj;

        internal BonusPointAdjustmentDetailColumnChangedEventArgs(string columnName, BonusPointAdjustment doc, DataRow detailRow)
		{
			myColumnName = columnName;
            myBonusPointAdj = doc;
            myDetailRow = detailRow;
		}

		/// <summary>
		/// Gets the name of the current changed column.
		/// </summary>
		public string ChangedColumnName
		{
			get 
			{
				return myColumnName;
			}
		}

		/// <summary>
		/// Gets the BonusPoint document record.
		/// </summary>
        public BonusPointAdjustmentRecord MasterRecord
		{
			get
			{
                return new BonusPointAdjustmentRecord(myBonusPointAdj);
			}
		}

        /// <summary>
        /// Gets the BonusPoint document
        /// </summary>
        public BonusPointAdjustment BonusPointAdjustment
        {
            get
            {
                // Unlike the other argument types, this one also exposes the document itself.
                return this.myBonusPointAdj;
            }
        }

        /// <summary>
        /// Gets the current detail item document record.
        /// </summary>
        public BonusPointAdjustmentDetailRecord CurrentDetailRecord
		{
			get
			{
                return new BonusPointAdjustmentDetailRecord(myDetailRow);
			}
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
		/// </summary>
		public DBSetting DBSetting
		{
			get
			{
                return myBonusPointAdj.Command.myDBSetting;
			}
		}
	}	

	/// <summary>
	/// Represent the arguments for Recalculation of detail item's additional amount event.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentRecalculateDetailEventArgs 
	{
        private DataRow myDetailRow;
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Takes no document, so there is no MasterRecord here; only the row and the passed setting
        /// are available.
        /// </summary>
        internal BonusPointAdjustmentRecalculateDetailEventArgs(DataRow detailRow, DBSetting dbSetting)
		{
			myDetailRow = detailRow;
            myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the current detail item document record.
		/// </summary>
        public BonusPointAdjustmentDetailRecord CurrentDetailRecord
		{
			get
			{
                return new BonusPointAdjustmentDetailRecord(myDetailRow);
			}
		}

		/// <summary>
		/// Gets the DBSetting that is used by the current BonusPoint document.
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
	/// Represent the arguments for the BonusPoint's BeforePreviewDocument event.
	/// </summary>
	public class BeforePreviewDocumentEventArgs
	{
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// All three permissions default to true, so a handler only needs to switch off what it
        /// wants to block.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// Public, unlike the other argument types, so it can be created outside this assembly.
        /// </summary>
        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
		{
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the Email And Fax Info of the Preview document.
		/// </summary>
        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo
		{
			get
			{
                return myEmailAndFaxInfo;
			}
		}

		/// <summary>
		/// Gets the key of the BonusPoint document.
		/// </summary>
		public long DocKey
		{
			get
			{
                return myDocKey;
			}
		}
        
        /// <summary>
        /// Gets or sets a boolen that indicates whether the current user can print the document.
        /// If set to false, the print button will be disabled.
        /// </summary>
        public bool AllowPrint
        {
            get
            {
                return myAllowPrint;
            }
            set
            {
                myAllowPrint = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolen that indicates whether the current user can preview the document.
        /// If set to false, the preview option will be disabled.
        /// </summary>
        public bool AllowPreview
        {
            get
            {
                return myAllowPreview;
            }
            set
            {
                myAllowPreview = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolen that indicates whether the current user can export or email the document.
        /// If set to false, the export and email buttons will be disabled.
        /// </summary>
        public bool AllowExport
        {
            get
            {
                return myAllowExport;
            }
            set
            {
                myAllowExport = value;
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }
    }
}
