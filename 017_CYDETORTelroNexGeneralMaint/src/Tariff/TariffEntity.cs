/*
 * Holds one tariff row together with its DataSet, command and script object, and relays changes to
 * the script. Column edits on the table run the OnColumnChanged script method, and Save sends the
 * entity back through the command's SaveTariff. The event argument classes carry the entity to
 * script hooks. The before-save and before-delete ones also carry an error message and an abort
 * flag, which the command reads after the hook returns.
 */
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Tariff
{
  public class TariffEntity : TariffRecord
	{
		private TariffCommand myCommand;
		internal DataSet myDataSet;
		private int myLastUpdate;
		internal ScriptObject myScriptObject;
    
    /// <summary>
    /// Expects at least one row: the first row becomes the record, and LastUpdate is read once here
    /// as the base that SetLastUpdate counts from.
    /// </summary>
    public TariffEntity(TariffCommand cmd, DataSet ds)
      : base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
			myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Tariff");
			myLastUpdate = (int)Convert.ToDBInt32(myRow["LastUpdate"]);
			// The handler stays attached for the entity's lifetime, so any column change,
			// including those made by scripts or by SetLastUpdate, runs OnColumnChanged.
			TariffTable.ColumnChanged += new DataColumnChangeEventHandler(TariffTable_ColumnChanged);
		}

		public void Save()
		{
			myCommand.SaveTariff(this);
		}

		/// <summary>
		/// Uses the value read at construction, so repeated calls keep writing the same number.
		/// </summary>
		internal void SetLastUpdate()
		{
			myRow["LastUpdate"] = myLastUpdate + 1;
		}

		private void TariffTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			TariffColumnChangedEventArgs e2 = new TariffColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnColumnChanged", new System.Type[] { e2.GetType() }, new object[] { e2 });
		}

		public DataTable TariffTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public DataRow Row
		{
			get { return myRow; }
		}

		public TariffCommand Command
		{
			get { return myCommand; }
		}

		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}

    /// <summary>
    /// True while the DataSet has added, modified or deleted rows whose changes have not been
    /// accepted.
    /// </summary>
    public bool IsModified
    {
      get { return myDataSet.GetChanges() != null; }
    }
	}
	
	public class TariffEventArgs
	{
    protected TariffEntity myEntity;
		
		internal TariffEventArgs(TariffEntity entity)
		{
			myEntity = entity;
		}
    
    #region Source
 
		public TariffRecord MasterRecord
		{
			get { return myEntity; }
		}
	
		public DBSetting DBSetting
		{
      get { return myEntity.Command.DBSetting; }
		}
		#endregion
	}
	
	public class TariffColumnChangedEventArgs : TariffEventArgs
	{
		private string myColumnName;
		
		internal TariffColumnChangedEventArgs(string columnName, TariffEntity entity) : base(entity)
		{			
      myColumnName = columnName;
		}

    #region Source
 
		public string ChangedColumnName
		{
			get { return myColumnName; }
		}
    
		#endregion
	}
	
	public class TariffBeforeSaveEventArgs : TariffEventArgs
	{
		/// <summary>
		/// Set through AbortSave. SaveTariff throws when it is set, after first checking for a
		/// message.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// Starts empty, so SaveTariff treats a hook that sets no message as reporting no error.
		/// </summary>
		private string myErrorMessage = "";

		internal TariffBeforeSaveEventArgs(TariffEntity entity) : base(entity)
		{
		}

		#region Source
 
		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}
		#endregion
		
		#region Action
    public void AbortSave()
    {
      myAbort = true;
    }
    #endregion
	}
	
	public class TariffBeforeDeleteEventArgs : TariffEventArgs
	{
		internal bool myAbort;
		private string myErrorMessage = "";

		internal TariffBeforeDeleteEventArgs(TariffEntity entity) : base(entity)
		{
		}

		#region Source
 
		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}
		#endregion
		
		#region Action
    public void AbortDelete()
    {
      myAbort = true;
    }
    #endregion
	}
  
   /// <summary>
   /// The second constructor lets the exception be rebuilt during deserialization.
   /// </summary>
   [System.Serializable]
   public class EmptyTariffCodeException : CYDETOR.TelroNex.ContextException.StandardApplicationException
   {
     public EmptyTariffCodeException()
       : base(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyTariffCode))
     {
     }

     public EmptyTariffCodeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
     {
     }

   }
   
}
