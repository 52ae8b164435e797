/*
 * Event argument classes that give handlers a view of an invoice while it is being saved, deleted
 * or edited. The base class keeps the invoice entity and its DBSetting. From these, MasterRecord
 * builds a new ARInvoiceRecord on every access, using the first master row and the detail table.
 * The before-save and before-delete classes add an abort flag that is internal, so only code in
 * this assembly can read it, plus a free-text error message. The column-changed classes record
 * which column changed. The detail classes wrap the given DataRow in a new ARInvoiceDetailRecord
 * each time CurrentDetailRecord is read.
 */
using System;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	#region ARInvoiceEventArgs
	/// <summary>
	/// Event object for ARInvoiceEvent.
	/// </summary>
	[Serializable]
	public class ARInvoiceEventArgs
	{
		/// <summary>
		/// The entity is kept instead of a ready-made record, so MasterRecord reads
		/// ARInvoiceTable.Rows[0] when it is accessed. The master table must hold at least one row,
		/// or that indexer throws.
		/// </summary>
		ARInvoiceEntity myInvoice;
        CYDETOR.Data.DBSetting myDBSetting;
        #region Constructors
        internal ARInvoiceEventArgs(ARInvoiceEntity invoice, CYDETOR.Data.DBSetting dbSetting)
		{
			myInvoice = invoice;
			myDBSetting = dbSetting;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The transaction DBSetting.
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
		/// <summary>
		/// The MASTER record.
		/// </summary>
		public ARInvoiceRecord MasterRecord { get { return new ARInvoiceRecord(myDBSetting, myInvoice.ARInvoiceTable.Rows[0], myInvoice.ARInvoiceDTLTable); } }

		#endregion
	}
	#endregion ARInvoiceEventArgs

	#region ARInvoiceBeforeSaveEventArgs
	/// <summary>
	/// Event object for ARInvoiceBeforeSaveEvent.
	/// </summary>
	[Serializable]
	public class ARInvoiceBeforeSaveEventArgs : ARInvoiceEventArgs
	{
		#region private variable
		/// <summary>
		/// There is no public getter and nothing here clears the flag, so once it is set it stays
		/// true for this args object.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// Starts as an empty string, so a reader gets "" rather than null when no handler supplied
		/// a message.
		/// </summary>
		string myErrorMessage = "";
        #endregion

        #region Constructors
        internal ARInvoiceBeforeSaveEventArgs(ARInvoiceEntity invoice, CYDETOR.Data.DBSetting dbSetting)
            : base(invoice, dbSetting)
        { 
            
        }
		
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The error message.
		/// </summary>
		public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

		#endregion

		#region Public Methods
		/// <summary>
		/// Abort the saving.
		/// </summary>
		public void AbortSave()
		{
			// This only raises the flag. The reason must be set separately through ErrorMessage,
			// and a second call changes nothing.
			myAbort = true;
		}

		#endregion
	}
	#endregion ARInvoiceBeforeSaveEventArgs

	#region ARInvoiceBeforeDeleteEventArgs
	/// <summary>
	/// Event object for ARInvoiceBeforeDeleteEvent.
	/// </summary>
	[Serializable]
	public class ARInvoiceBeforeDeleteEventArgs : ARInvoiceEventArgs
	{
		#region private variable
		/// <summary>
		/// Works like the save flag: it is internal, set only by AbortDelete and never reset here.
		/// </summary>
		internal bool myAbort;
		string myErrorMessage = "";
        #endregion

        #region Constructors
        internal ARInvoiceBeforeDeleteEventArgs(ARInvoiceEntity invoice, CYDETOR.Data.DBSetting dbSetting)
            : base(invoice, dbSetting)
        { 
            
        }
		
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The error message.
		/// </summary>
		public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

		#endregion

		#region Public Methods
		/// <summary>
		/// Abort the deleting.
		/// </summary>
		public void AbortDelete()
		{
			myAbort = true;
		}

		#endregion
	}
	#endregion ARInvoiceBeforeDeleteEventArgs

	#region ARInvoiceMasterColumnChangedEventArgs
	/// <summary>
	/// Event object for ARInvoiceMasterColumnChangedEvent.
	/// </summary>
	[Serializable]
	public class ARInvoiceMasterColumnChangedEventArgs : ARInvoiceEventArgs
	{
		#region private variable
		/// <summary>
		/// The name passed in by the raising code is stored as given; nothing checks that such a
		/// column exists.
		/// </summary>
		string myColumnName;
        #endregion

        #region Constructors
        internal ARInvoiceMasterColumnChangedEventArgs(string columnName, ARInvoiceEntity invoice, CYDETOR.Data.DBSetting dbSetting)
            : base(invoice, dbSetting)
		{ 
			myColumnName = columnName;
		}
		
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The changed MASTER record column name.
		/// </summary>
		public string ChangedColumnName { get { return myColumnName; } }

		#endregion
	}
	#endregion ARInvoiceMasterColumnChangedEventArgs

	#region ARInvoiceNewDetailEventArgs
	/// <summary>
	/// Event object for ARInvoiceNewDetailEvent.
	/// </summary>
	[Serializable]
	public class ARInvoiceNewDetailEventArgs : ARInvoiceEventArgs
	{
		#region private variable
		System.Data.DataRow myDetailRow;
		/// <summary>
		/// A separate copy of the setting is needed because the base field is private.
		/// CurrentDetailRecord needs the setting to build ARInvoiceDetailRecord, which in turn
		/// looks up its decimal rounding rules.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;
        #endregion

        #region Constructors
        internal ARInvoiceNewDetailEventArgs(ARInvoiceEntity dn, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting)
            : base(dn, dbSetting)
		{ 
			myDetailRow = detailRow;

			myDBSetting = dbSetting;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The current DETAIL record.
		/// </summary>
		public ARInvoiceDetailRecord CurrentDetailRecord { get { return new ARInvoiceDetailRecord(myDBSetting, myDetailRow); } }

		#endregion
	}
	#endregion ARInvoiceNewDetailEventArgs

	#region ARInvoiceDetailColumnChangedEventArgs
	/// <summary>
	/// Event object for ARInvoiceDetailColumnChangedEvent.
	/// </summary>
	[Serializable]
	public class ARInvoiceDetailColumnChangedEventArgs : ARInvoiceEventArgs
	{
		#region private variable
		string myColumnName;
		System.Data.DataRow myDetailRow;
		/// <summary>
		/// Same reason as in ARInvoiceNewDetailEventArgs: the base class does not expose its
		/// private setting field to this class.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;
        #endregion

        #region Constructors
        internal ARInvoiceDetailColumnChangedEventArgs(string columnName, ARInvoiceEntity invoice, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting)
            : base(invoice, dbSetting)
        { 
            
            myColumnName = columnName;
			// Only the row reference is kept. Every read of CurrentDetailRecord wraps this same
			// row in a fresh ARInvoiceDetailRecord.
			myDetailRow = detailRow;

			myDBSetting = dbSetting;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The changed DETAIL record column name.
		/// </summary>
		public string ChangedColumnName { get { return myColumnName; } }
		/// <summary>
		/// The current DETAIL record.
		/// </summary>
		public ARInvoiceDetailRecord CurrentDetailRecord { get { return new ARInvoiceDetailRecord(myDBSetting, myDetailRow); } }

		#endregion
	}
	#endregion ARInvoiceDetailColumnChangedEventArgs
}
