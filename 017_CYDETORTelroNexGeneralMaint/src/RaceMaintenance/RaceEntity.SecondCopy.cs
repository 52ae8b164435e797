/*
 * Wraps a loaded DataSet whose first table's first row is the editable record, so the constructor
 * needs at least one row. Save hands the entity back to its RaceCommand, and IsModified reports
 * whether the dataset holds any pending change.
 */
using System.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
	/// <summary>
	/// A RaceRecord that supports editing and saving.
	/// </summary>
	public class RaceEntity : RaceRecord {
		private RaceCommand myCommand;
		internal DataSet myDataSet;

		public RaceEntity(RaceCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0]) {
			myCommand = cmd;
			myDataSet = ds;
		}

		public void Save() {
			myCommand.SaveRace(this);
		}

		public DataTable RaceTable {
			get {
				return myDataSet.Tables[0];
			}
		}

		public DataRow Row {
			get {
				return myRow;
			}
		}

		public RaceCommand Command {
			get {
				return myCommand;
			}
		}

		public bool IsModified {
			get {
				return myDataSet.GetChanges() != null;
			}
		}
	}
}
