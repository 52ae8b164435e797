/*
 * Defines the event argument types handed to handlers around APDN operations. The base class
 * carries the entity and DBSetting and builds a master record view on request. The subclasses let
 * a handler abort a save or delete with a message, name a changed master or detail column, or
 * reach a new detail row. A separate class lets a handler switch print, preview and export off
 * before a document preview. Each record property builds a new wrapper over the entity's live
 * rows, so edits made through it change the entity's tables.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.ARAP.APDN
{
	[Serializable]
	public class APDNEventArgs
	{
      private APDNEntity myDN;
      private DBSetting myDBSetting;

      internal APDNEventArgs(APDNEntity dn, DBSetting dbSetting)
      {
         myDN = dn;
         myDBSetting = dbSetting;
      }

      public DBSetting DBSetting { get { return myDBSetting; } }

      /// <summary>
      /// Reads row 0 of APDNTable, so the master table must hold at least one row. Each read
      /// returns a new APDNRecord over the same rows.
      /// </summary>
      public APDNRecord MasterRecord { get { return new APDNRecord(myDBSetting, myDN.APDNTable.Rows[0], myDN.APDNDTLTable); } }
   }

   [Serializable]
   public class APDNBeforeSaveEventArgs : APDNEventArgs
   {
      /// <summary>
      /// Internal, so outside handlers can only set it through AbortSave; it starts false, meaning
      /// the save goes ahead.
      /// </summary>
      internal bool myAbort = false;
      private string myErrorMessage = "";

      internal APDNBeforeSaveEventArgs(APDNEntity dn, DBSetting dbSetting)
         : base(dn, dbSetting)
      {
      }

      /// <summary>
      /// Specify the error message if the DN save is aborted.
      /// </summary>
      public string ErrorMessage
      {
         get { return myErrorMessage; }
         set { myErrorMessage = value; }
      }

      /// <summary>
      /// Call this method to abort save.
      /// </summary>
      public void AbortSave()
      {
         myAbort = true;
      }
   }

	[Serializable]
	public class APDNBeforeDeleteEventArgs: APDNEventArgs
	{
      /// <summary>
      /// Starts false and is set only by AbortDelete; there is no way to clear it once set.
      /// </summary>
      internal bool myAbort = false;
		string myErrorMessage = "";

      /// <summary>
      /// The parameter name cn is only a name; it is the same APDN entity passed to the base.
      /// </summary>
      internal APDNBeforeDeleteEventArgs(APDNEntity cn, DBSetting dbSetting)
         : base(cn, dbSetting)
		{
		}

      /// <summary>
      /// Specify the error message if the DN delete is aborted.
      /// </summary>
		public string ErrorMessage
		{
			get	{ return myErrorMessage; }
			set { myErrorMessage = value; }
		}

      /// <summary>
      /// Call this method to abort delete.
      /// </summary>
		public void AbortDelete() {myAbort = true;}
	}

	[Serializable]
	public class APDNMasterColumnChangedEventArgs : APDNEventArgs
	{
		string myColumnName;

		internal APDNMasterColumnChangedEventArgs(string columnName, APDNEntity dn, DBSetting dbSetting)
            : base(dn, dbSetting)
		{
         myColumnName = columnName;
		}


		/// <summary>
		/// Gets the name of column that has been changed.
		/// </summary>
		public string ChangedColumnName { get { return myColumnName; } }
	}


	[Serializable]
	public class APDNNewDetailEventArgs : APDNEventArgs
	{
		DataRow myDetailRow;
      /// <summary>
      /// Holds the same DBSetting given to the base constructor and is the one used to build
      /// CurrentDetailRecord.
      /// </summary>
      DBSetting myDBSetting;

		internal APDNNewDetailEventArgs(APDNEntity dn, DataRow detailRow, DBSetting dbSetting)
            : base(dn, dbSetting)
      {
			myDetailRow = detailRow;
         myDBSetting = dbSetting;
      }

		/// <summary>
		/// Returns detail record of current new detail.
		/// </summary>
      public APDNDetailRecord CurrentDetailRecord { get { return new APDNDetailRecord(myDBSetting, myDetailRow); } }
	}


	[Serializable]
	public class APDNDetailColumnChangedEventArgs : APDNEventArgs
	{
		string myColumnName;
		DataRow myDetailRow;
      /// <summary>
      /// As in APDNNewDetailEventArgs, this copy of the setting is the one used to build the detail
      /// wrapper.
      /// </summary>
      DBSetting myDBSetting;

		internal APDNDetailColumnChangedEventArgs(string columnName, APDNEntity dn, DataRow detailRow, DBSetting dbSetting)
            : base(dn, dbSetting)
      {
         myColumnName = columnName;
			myDetailRow = detailRow;
         myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the name of column that has been changed.
		/// </summary>
		public string ChangedColumnName { get { return myColumnName; } }

		/// <summary>
		/// Returns detail record of the changed detail.
		/// </summary>
      public APDNDetailRecord CurrentDetailRecord { get { return new APDNDetailRecord(myDBSetting, myDetailRow); } }
	}

   /// <summary>
   /// Does not derive from APDNEventArgs and is not marked Serializable. All three permissions
   /// start true, so a handler must set one to false to deny that action.
   /// </summary>
   public class BeforePreviewDocumentEventArgs
   {
      TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo = null;
      long myDocKey;
      bool myAllowPrint = true;
      bool myAllowPreview = true;
      bool myAllowExport = true;
      public BeforePreviewDocumentEventArgs(TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey)
      {
         myEmailAndFaxInfo = emailAndFaxInfo;
         myDocKey = docKey;
      }

      public TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo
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
         get
         {
            return myAllowPrint;
         }
         set
         {
            myAllowPrint = value;
         }
      }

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
   }
}
