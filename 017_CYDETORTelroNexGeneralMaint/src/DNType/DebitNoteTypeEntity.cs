/*
 * Binds the first row of a loaded DataSet to its command and to a DNType script object, so edits
 * to the record raise script events and Save routes back through the command.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	public class DebitNoteTypeEntity : DebitNoteTypeRecord
	{
		private DebitNoteTypeCommand myCommand;
		internal DataSet myDataSet;
		private int myLastUpdate;
		internal ScriptObject myScriptObject;
		public DataTable DNTypeTable
		{
			get
			{
				return this.myDataSet.Tables[0];
			}
		}
		public DataRow Row
		{
			get
			{
				return this.myRow;
			}
		}
		public DebitNoteTypeCommand Command
		{
			get
			{
				return this.myCommand;
			}
		}
		public ScriptObject ScriptObject
		{
			get
			{
				return this.myScriptObject;
			}
		}
		public bool IsModified
		{
			get
			{
				// True while any row has pending changes, including the LastUpdate bump made after
				// loading.
				return this.myDataSet.GetChanges() != null;
			}
		}
		/// <summary>
		/// Needs at least one row in the first table. The LastUpdate value read here is what
		/// SetLastUpdate later increments. The ColumnChanged hook makes every column write run the
		/// OnColumnChanged script, including the write made by SetLastUpdate.
		/// </summary>
		public DebitNoteTypeEntity(DebitNoteTypeCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0])
		{
			this.myCommand = cmd;
			this.myDataSet = ds;
			this.myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "DNType");
			this.myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(this.myRow["LastUpdate"]);
			this.DNTypeTable.ColumnChanged += new DataColumnChangeEventHandler(this.DNTypeTable_ColumnChanged);
		}
		public void Save()
		{
			this.myCommand.SaveDebitNoteType(this);
		}
		internal void SetLastUpdate()
		{
			this.myRow["LastUpdate"] = this.myLastUpdate + 1;
		}
		private void DNTypeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			DebitNoteTypeColumnChangedEventArgs arg = new DebitNoteTypeColumnChangedEventArgs(e.Column.ColumnName, this);
			this.ScriptObject.RunMethod("OnColumnChanged", new Type[]
			{
				arg.GetType()
			}, new object[]
			{
				arg
			});
		}
	}
}
