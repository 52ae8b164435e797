using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
	/// <summary>
	/// Represents a row of Race record
	/// </summary>
	public class RaceRecord : BaseRecord
	{
		internal RaceRecord(DataRow row)
			: base(row)
		{		
		}
		
		/// <summary>
		/// Gets or sets the Race field value
		/// </summary>
		public object Race
		{
			set
			{
				myRow["Race"] = value; 
			}
			get{ return myRow["Race"]; }
		}   
		
		/// <summary>
		/// Gets or sets the Description field value
		/// </summary>
		public object Description
		{
			set
			{
				myRow["Description"] = value; 
			}
			get{ return myRow["Description"]; }
		}   
	}

	/// <summary>
	/// Represents the Race Entity
	/// </summary>
	public class RaceEntity : RaceRecord
	{
		private RaceCommand myCommand;
		internal DataSet myDataSet;

		/// <summary>
		/// Wraps the first row of the first table. The dataset must hold at least one row, or
		/// Rows[0] throws IndexOutOfRangeException.
		/// </summary>
		public RaceEntity(RaceCommand cmd, DataSet ds)
			: base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
		}

		public void Save()
		{
			myCommand.SaveRace(this);
		}

		public DataTable RaceTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public DataRow Row
		{
			get { return myRow; }
		}

		public RaceCommand Command
		{
			get { return myCommand; }
		}

		public bool IsModified
		{
			// True while the dataset has any pending added, modified or deleted row. GetChanges
			// returns null when there are none.
			get { return myDataSet.GetChanges() != null; }
		}
	}
}
