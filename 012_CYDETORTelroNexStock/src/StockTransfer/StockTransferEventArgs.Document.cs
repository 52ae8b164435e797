using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	/// <summary>
	/// EventArgs of StockTransfer.
	/// </summary>
	[Serializable]
	public class StockTransferEventArgs  {

		// <summary>
		// Reference to StockTransfer
		// </summary>
		private StockTransfer myStock;
		/// <summary>
		/// Each MasterRecord access builds a new StockTransferRecord, which takes a new snapshot of
		/// the valid detail rows.
		/// </summary>
		internal StockTransferEventArgs(StockTransfer doc) {
			myStock = doc;
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			get { return myStock.Command.DBSetting; }
		}

		/// <summary>
		/// Gets the master record
		/// </summary>
		public StockTransferRecord MasterRecord {
			// A new wrapper every call, so keep one instance while working with detail indexes.
			get { return new StockTransferRecord(myStock); }
		}
	}

	/// <summary>
	/// EventArgs of an event raised before saving.
	/// </summary>
	[Serializable]
	public class StockTransferBeforeSaveEventArgs : StockTransferEventArgs {

		private DBSetting myDBSetting;
		/// <summary>
		/// Left internal so the raising code can read it after handlers run; handlers set it only
		/// through AbortSave.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// The DBSetting passed in hides the base property; the two can differ, and the one a
		/// caller sees depends on the static type it uses.
		/// </summary>
		internal StockTransferBeforeSaveEventArgs(StockTransfer doc, DBSetting dbSetting) : base (doc) {
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}

		// <summary>
		// Error Message
		// </summary>
		private string myErrorMessage = "";

		/// <summary>
		/// Gets or sets the error message associated to this event. This will be shows to user if Save is aborted.
		/// </summary>
		public string ErrorMessage {
			get { return myErrorMessage; }
			// Stays an empty string unless a handler sets it; it matters only when the save is
			// aborted.
			set { myErrorMessage = value; }
		}

		/// <summary>
		/// Aborts the saving process.
		/// </summary>
		public void AbortSave() {
			// Once set it stays set, so any one handler can abort the save and no later handler
			// can undo it.
			myAbort = true;
		}
	}

	/// <summary>
	/// EventArgs of an event raised after saving.
	/// </summary>
	[Serializable]
	public class StockTransferOnSaveEventArgs : StockTransferEventArgs {

		private DBSetting myDBSetting;

		internal StockTransferOnSaveEventArgs(StockTransfer doc, DBSetting dbSetting) : base (doc) {
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}		

	}

	/// <summary>
	/// EventArgs of an event raised before deleting.
	/// </summary>
	[Serializable]
	public class StockTransferBeforeDeleteEventArgs : StockTransferEventArgs {
		private DBSetting myDBSetting;
		/// <summary>
		/// Read by the raising code after handlers run; set only through AbortDelete.
		/// </summary>
		internal bool myAbort;

		internal StockTransferBeforeDeleteEventArgs(StockTransfer doc, DBSetting dbSetting) : base (doc) {
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}

		// <summary>
		// Error Message
		// </summary>
		private string myErrorMessage = "";

		/// <summary>
		/// Gets or sets the error message associated to this event. This will be shows to user if Delete is aborted.
		/// </summary>
		public string ErrorMessage {
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		/// <summary>
		/// Aborts the deleting process.
		/// </summary>
		public void AbortDelete() {
			// Can only be turned on, never back off.
			myAbort = true;
		}

	}

	/// <summary>
	/// EventArgs of an event raised after deleting.
	/// </summary>
	[Serializable]
	public class StockTransferOnDeleteEventArgs : StockTransferEventArgs {
		private DBSetting myDBSetting;

		internal StockTransferOnDeleteEventArgs(StockTransfer doc, DBSetting dbSetting) : base (doc) {
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}
	}


	/// <summary>
	/// EventArgs of an event raised after a master column value changed internally.
	/// </summary>
	[Serializable]
	public class StockTransferMasterColumnChangedEventArgs {

		private string myColumnName;
		private StockTransfer myStock;
		internal StockTransferMasterColumnChangedEventArgs(string columnName, StockTransfer doc) {
			myColumnName = columnName;
			myStock = doc;
		}

		/// <summary>
		/// Gets the changed column name.
		/// </summary>
		public string ChangedColumnName {
			get { return myColumnName; }
		}

		/// <summary>
		/// Gets the master record
		/// </summary>
		public StockTransferRecord MasterRecord {
            get { return new StockTransferRecord(myStock); }
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			// Reads the command's DBSetting field directly, whereas the other args use the
			// DBSetting property.
			get { return myStock.Command.myDBSetting; }
		}
	}


	/// <summary>
	/// EventArgs of an event raised after a new detail row was added.
	/// </summary>
	[Serializable]
	public class StockTransferNewDetailEventArgs {

		private DataRow myDetailRow;
		private StockTransfer myStock;
		internal StockTransferNewDetailEventArgs(StockTransfer doc, DataRow detailRow) {
			myStock = doc;
			myDetailRow = detailRow;
		}

		/// <summary>
		/// Gets the master record
		/// </summary>
		public StockTransferRecord MasterRecord {
			get { return new StockTransferRecord(myStock); }
		}

		/// <summary>
		/// Gets the current detail record
		/// </summary>
		public StockTransferDetailRecord CurrentDetailRecord {
            // Wraps the new row itself, so edits made by the handler go straight into the
            // document.
            get { return new StockTransferDetailRecord(myStock.Command.DBSetting, myDetailRow); }
		}

		/// <summary>
		/// Gets the DBSetting object.
		/// </summary>
		public DBSetting DBSetting {
			get { return myStock.Command.myDBSetting; }
		}
	}

	/// <summary>
	/// EventArgs of an event raised when a detail row is being deleted.
	/// </summary>
	[Serializable]
	public class StockTransferDetailDeletingEventArgs : StockTransferNewDetailEventArgs {

		/// <summary>
		/// The row given here is still present when handlers run, so its values can be read.
		/// </summary>
		internal StockTransferDetailDeletingEventArgs(StockTransfer doc, DataRow detailRow) : base (doc, detailRow) {
		}

	}

	/// <summary>
	/// EventArgs of an event raised after a detail row is deleted.
	/// </summary>
	[Serializable]
	public class StockTransferDetailDeletedEventArgs : StockTransferEventArgs {

		internal StockTransferDetailDeletedEventArgs(StockTransfer doc) : base (doc) {
		}
    }

    /// <summary>
    /// EventArgs of an event raised after a detail column value changed.
    /// </summary>
    [Serializable]
    public class StockTransferDetailColumnChangedEventArgs {

        private string myColumnName;
        private DataRow myDetailRow;
        private StockTransfer myStock;
        internal StockTransferDetailColumnChangedEventArgs(string columnName, StockTransfer doc, DataRow detailRow) {
            myColumnName = columnName;
            myStock = doc;
            myDetailRow = detailRow;
        }

        /// <summary>
        /// Gets the changed column name.
        /// </summary>
        public string ChangedColumnName {
            get { return myColumnName; }
        }

        /// <summary>
        /// Gets the master record
        /// </summary>
        public StockTransferRecord MasterRecord {
            get { return new StockTransferRecord(myStock); }
        }

        /// <summary>
        /// Gets the current detail record
        /// </summary>
        public StockTransferDetailRecord CurrentDetailRecord {
            get { return new StockTransferDetailRecord(myStock.Command.DBSetting, myDetailRow); }
        }

        /// <summary>
        /// Gets the DBSetting object.
        /// </summary>
        public DBSetting DBSetting {
            get { return myStock.Command.myDBSetting; }
        }
    }

    /// <summary>
    /// EventArgs of an event raised to recalculate a detail row.
    /// </summary>
    [Serializable]
    public class StockTransferRecalculateDetailEventArgs {

        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        /// <summary>
        /// This takes no document, only the settings and the row, so there is no MasterRecord to
        /// reach.
        /// </summary>
        internal StockTransferRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow) {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Gets the current detail record
        /// </summary>
        public StockTransferDetailRecord CurrentDetailRecord {
            get { return new StockTransferDetailRecord(myDBSetting, myDetailRow); }
        }

        /// <summary>
        /// Gets the DBSetting object.
        /// </summary>
        public DBSetting DBSetting {
            get { return myDBSetting; }
        }
    }



}
