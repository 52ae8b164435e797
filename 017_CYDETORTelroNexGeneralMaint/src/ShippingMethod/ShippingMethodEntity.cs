/*
 * Wraps a shipping method's DataSet as an entity whose fields read and write the first row of its
 * first table. The entity keeps the command used to save it and a script object created for
 * "ShippingMethod", and relays every column change in that table to the script's OnColumnChanged
 * method. Saving is delegated to the command, while SetLastUpdate bumps the row's LastUpdate
 * counter. The event-argument classes give scripts the entity as a record plus its DBSetting, and
 * the before-save and before-delete variants add an abort flag and an error message.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.ShippingMethod
{
	public class ShippingMethodRecord : BaseRecord
	{
		internal ShippingMethodRecord (DataRow row)
			: base(row)
		{
		}

		/// <summary>
		/// Each property returns the raw column value as object, so a database null comes back as
		/// DBNull.Value and not as a converted default.
		/// </summary>
		public object ShippingMethod { 
			get { return myRow["ShippingMethod"]; } 
			set { myRow["ShippingMethod"] = value; }
		}

		public object Description { 
			get { return myRow["Description"]; } 
			set { myRow["Description"] = value; }
		}

		public object IsActive { 
			get { return myRow["IsActive"]; } 
			set { myRow["IsActive"] = value; }
		}
	}

	public class ShippingMethodEntity : ShippingMethodRecord
	{
		private ShippingMethodCommand myCommand;
		internal DataSet					myDataSet;
		private int							myLastUpdate;
		internal ScriptObject				myScriptObject;
		
		/// <summary>
		/// The DataSet must hold at least one table with at least one row, because the base
		/// constructor binds to Rows[0] of Tables[0] and that indexing throws otherwise.
		/// </summary>
		public ShippingMethodEntity (ShippingMethodCommand cmd, DataSet ds)
			: base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
			myScriptObject = ScriptManager.CreateObject (cmd.DBSetting, "ShippingMethod");

			// LastUpdate is captured at load. SetLastUpdate writes the last saved value plus one,
			// so repeated calls before a save do not keep counting up: a loaded 7 becomes 8
			// however often it runs.
			myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
			// The handler is attached to the whole table, so a change to any of its rows raises
			// OnColumnChanged with this entity as the record.
			ShippingMethodTable.ColumnChanged += new DataColumnChangeEventHandler(ShippingMethodTable_ColumnChanged);
		}
		
		internal void SetLastUpdate()
		{
			// A row loaded from the database has an Original version, so its stored LastUpdate
			// becomes the base. A newly added row has none and keeps the value read in the
			// constructor.
			if (myRow.HasVersion(DataRowVersion.Original))
				myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
			myRow["LastUpdate"] = myLastUpdate+1;
		}
		
		private void ShippingMethodTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Each change builds fresh arguments that carry the changed column's name.
			ShippingMethodColumnChangedEventArgs args = new ShippingMethodColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod ("OnColumnChanged", new Type[]{args.GetType()}, new object[]{args});
		}
		
		public void Save ()
		{
			myCommand.SaveShippingMethod(this);
		}

		public DataTable ShippingMethodTable 
		{
			get {return myDataSet.Tables[0];}
		}
		
		public ShippingMethodCommand Command
		{
			get{return myCommand;}
		}
		
		public ScriptObject ScriptObject
		{
			get {return myScriptObject;}
		}
		
		public bool IsModified
		{
			// GetChanges returns null only when no row in any table of the DataSet has pending
			// changes, so this check covers the whole set and not just the master row.
			get {return myDataSet.GetChanges() != null;}
		}
		
		public DataRow Row
		{
			get {return myRow;}
		}
	}

	public class ShippingMethodEventArgs
	{
		protected ShippingMethodEntity myEntity;
		
		internal ShippingMethodEventArgs(ShippingMethodEntity entity)
		{
			myEntity = entity;
		}
		
		public ShippingMethodRecord MasterRecord
		{
			get {return myEntity;}
		}
		
		public DBSetting DBSetting
		{
			get {return myEntity.Command.DBSetting;}
		}
	}
	
	public class ShippingMethodColumnChangedEventArgs : ShippingMethodEventArgs
	{
		private string myColumnName;
		
		internal ShippingMethodColumnChangedEventArgs (string columnName, ShippingMethodEntity entity)
			: base(entity)
		{
			myColumnName = columnName;
		}
		
		public string ChangedColumnName
		{
			get {return myColumnName;}
		}
	}

	public class ShippingMethodBeforeSaveEventArgs : ShippingMethodEventArgs
	{
		/// <summary>
		/// AbortSave only sets this flag. Because the field is internal, code outside the assembly
		/// can request an abort but cannot clear it.
		/// </summary>
		internal bool		myAbort = false;
		private string		myErrorMessage = "";
		
		internal ShippingMethodBeforeSaveEventArgs (ShippingMethodEntity entity)
			: base(entity)
		{
		}

		public string ErrorMessage
		{
			get {return myErrorMessage;}
			set {myErrorMessage = value;}
		}

		public void AbortSave ()
		{
			myAbort = true;
		}
	}
	
	public class ShippingMethodBeforeDeleteEventArgs : ShippingMethodEventArgs
	{
		/// <summary>
		/// This mirrors the save variant: AbortDelete only sets this flag, and it cannot be reset
		/// from outside the assembly.
		/// </summary>
		internal bool		myAbort = false;
		private string		myErrorMessage = "";
		
		internal ShippingMethodBeforeDeleteEventArgs (ShippingMethodEntity entity)
			: base(entity)
		{
		}

		public string ErrorMessage
		{
			get {return myErrorMessage;}
			set {myErrorMessage = value;}
		}

		public void AbortDelete ()
		{
			myAbort = true;
		}
	}
	
	
	/// <summary>
	/// The exception message is fixed to the localized text for an empty shipping method.
	/// </summary>
	[Serializable]
	public class EmptyShippingMethodException : TelroNex.ContextException.StandardApplicationException
	{
		public EmptyShippingMethodException ()
			: base(Localization.Localizer.GetString(GeneralMaintStringId.EmptyShippingMethodIsNotAllowed))
		{
			
		}
	}
}
