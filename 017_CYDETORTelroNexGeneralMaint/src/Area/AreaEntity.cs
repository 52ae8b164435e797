/*
 * Wraps the first row of a DataSet's first table as an editable Area record and sends each column
 * change on that table to a script object's OnColumnChanged method. Save passes the entity back to
 * its AreaCommand. SetLastUpdate raises the LastUpdate revision column by one. The event-argument
 * classes give script handlers the record and its DBSetting, plus a changed column name, or an
 * abort flag and error message for before-save and before-delete hooks.
 */
using CYDETOR.TelroNex.Scripting;
using System;
using System.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
    public class AreaEntity : AreaRecord
    {
		#region Private Fields ...
        private AreaCommand myCommand;
		internal DataSet myDataSet;
		private int myLastUpdate;
		internal ScriptObject myScriptObject;
		#endregion

		/// <summary>
		/// The DataSet must hold at least one table with at least one row, or the base call throws
		/// before any field is set.
		/// </summary>
		public AreaEntity(AreaCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
			myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Area");
			// The revision read at load is kept; SetLastUpdate writes the last saved value plus
			// one, so calling it twice before a save still gives 5 -> 6, not 7.
			myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
			// The handler is on the whole table, so a change to any row in table 0 fires it, not
			// only this entity's row.
			myDataSet.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(AreaMaintenanceTable_ColumnChanged);
        }
        
        public void Save()
        {
            myCommand.SaveArea(this);
		}
        internal void SetLastUpdate()
        {
            // An added row that has never been accepted has no Original version, so the LastUpdate
            // value read at load is used instead.
            if (myRow.HasVersion(DataRowVersion.Original))
                myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
            myRow["LastUpdate"] = myLastUpdate + 1;
		}
		#region Private Event Handler ...
		private void AreaMaintenanceTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            AreaColumnChangedEventArgs args = new AreaColumnChangedEventArgs(e.Column.ColumnName, this);
            // The Type array selects the OnColumnChanged overload that takes
            // AreaColumnChangedEventArgs.
            this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}
		#endregion

		#region Properties ...
		public DataTable AreaMaintenanceTable
		{
			get
			{
				return myDataSet.Tables[0];
			}
		}

		public AreaCommand Command
		{
			get
			{
				return myCommand;
			}
		}

		public bool IsModified
		{
			// GetChanges checks every table in the DataSet, so a pending change in any table makes
			// this true.
			get { return myDataSet.GetChanges() != null; }
		}

		internal DataRow Row
		{
			get
			{
				return myRow;
			}
		}
		/// <summary>
		/// Provides additional scripting for this Area entity.
		/// </summary>
		public ScriptObject ScriptObject
		{
			get
			{
				return myScriptObject;
			}
		}
		#endregion
	}

	#region Public Events Class
	public class AreaEventArgs
	{
		protected AreaEntity myRecord;

		internal AreaEventArgs(AreaEntity record)
		{
			myRecord = record;
		}

		/// <summary>
		/// Returns the entity typed as AreaRecord, so handlers see only the base record's members.
		/// </summary>
		public AreaRecord MasterRecord
		{
			get
			{
				return myRecord;
			}
		}

	    public CYDETOR.Data.DBSetting DBSetting
	    {
	        get { return myRecord.Command.DBSetting; }
	    }
	}

	public class AreaColumnChangedEventArgs : AreaEventArgs
	{
		private string myColumnName;

		internal AreaColumnChangedEventArgs(string columnName, AreaEntity record)
			: base(record)
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName
		{
			get
			{
				return myColumnName;
			}
		}
	}

	public class AreaBeforeSaveEventArgs : AreaEventArgs
	{
		/// <summary>
		/// Starts false and is only ever set to true; nothing here resets it.
		/// </summary>
		internal bool myAbort;
		private string myErrorMessage = "";

		internal AreaBeforeSaveEventArgs(AreaEntity record)
			: base(record)
		{
		}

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

		public void AbortSave()
		{
			myAbort = true;
		}
	}

	public class AreaBeforeDeleteEventArgs : AreaEventArgs
	{
		internal bool myAbort;
		private string myErrorMessage = "";

		internal AreaBeforeDeleteEventArgs(AreaEntity record)
			: base(record)
		{
		}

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

		public void AbortDelete()
		{
			myAbort = true;
		}
	}
	#endregion
}
