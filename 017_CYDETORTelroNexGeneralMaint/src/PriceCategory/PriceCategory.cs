/*
 * Wraps one price category row, taken from the first row of a DataTable, and passes saves to the
 * command object. Every column change in that table is forwarded to a script object's
 * OnColumnChanged method. The event-argument classes give scripts the record and its database
 * setting. The before-save and before-delete ones also carry an abort flag and an error message
 * that scripts can set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
namespace CYDETOR.TelroNex.GeneralMaint.PriceCategory
{
	public class PriceCategoryEntity : PriceCategoryRecord
	{
		private PriceCategoryCommand myCommand;
		internal DataTable myDataTable;
		private int myLastUpdate;
		
		internal ScriptObject myScriptObject;
		
		/// <summary>
		/// The table must hold at least one row, because the base call reads Rows[0]; an empty
		/// table throws before any field is set.
		/// </summary>
		public PriceCategoryEntity(PriceCategoryCommand cmd, DataTable dt) : base (dt.Rows[0])
		{
			myCommand = cmd;
			myDataTable = dt;

			myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "PriceCategory");

			// The counter is read here; SetLastUpdate writes the last saved value plus one, so
			// calling it twice before a save still gives the same result. For example, a stored 7 becomes 8.
			myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);

			// The handler is attached to the whole table, so an edit to any row of it, not only
			// Row, runs the script hook.
			PriceCategoryTable.ColumnChanged += 
				new DataColumnChangeEventHandler(PriceCategoryMaintTable_ColumnChanged);
		}
		
		public void Save()
		{
			myCommand.SavePriceCategory(this);
		}

		internal void SetLastUpdate()
		{
			// A newly added row has no Original version, so the counter read in the constructor is
			// kept for it.
			if (myRow.HasVersion(DataRowVersion.Original))
				myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
			myRow["LastUpdate"] = myLastUpdate + 1;
		}

		private void PriceCategoryMaintTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// The arguments carry the changed column's name and this entity, so the script can
			// read the record through MasterRecord.
			PriceCategoryColumnChangedEventArgs args = new PriceCategoryColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnColumnChanged", new Type[] {args.GetType()}, new object[] {args});
		}

		public DataTable PriceCategoryTable
		{
			get { return myDataTable; }
		}

		public DataRow Row
		{
			get { return myRow; }
		}

		public bool IsModified
		{
			// GetChanges returns null when no row in the table has pending changes, so this
			// reflects the whole table and turns false after AcceptChanges.
			get { return myDataTable.GetChanges() != null; } 
		}


		public PriceCategoryCommand Command
		{
			get { return myCommand; }
		}
		
		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}
	}

	public class PriceCategoryEventArgs
	{
		protected PriceCategoryEntity myEntity;
		internal PriceCategoryEventArgs(PriceCategoryEntity entity)
		{
			myEntity = entity;			
		}
		
		public PriceCategoryRecord MasterRecord
		{
			get { return myEntity; }
		}

		public DBSetting DBSetting
		{
			get { return myEntity.Command.DBSetting; }
		}
	}

	public class PriceCategoryColumnChangedEventArgs : PriceCategoryEventArgs
	{
		private string myColumnName;
		internal PriceCategoryColumnChangedEventArgs(string columnName, PriceCategoryEntity entity) : base (entity)
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName 
		{
			get { return myColumnName; }
		}
	}

	public class PriceCategoryBeforeSaveEventArgs : PriceCategoryEventArgs
	{
		/// <summary>
		/// This flag is set only through AbortSave and is never cleared here.
		/// </summary>
		internal bool myAbort;
		private string myErrorMessage = "";

		internal PriceCategoryBeforeSaveEventArgs(PriceCategoryEntity entity) : base (entity)
		{
		}

		public string ErrorMessage 
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortSave()
		{
			myAbort = true;
		}
	}

	public class PriceCategoryBeforeDeleteEventArgs : PriceCategoryEventArgs
	{
		internal bool myAbort;
		private string myErrorMessage = "";

		internal PriceCategoryBeforeDeleteEventArgs(PriceCategoryEntity entity) : base (entity)
		{
		}

		public string ErrorMessage 
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortSave()
		{
			myAbort = true;
		}
	}
}
