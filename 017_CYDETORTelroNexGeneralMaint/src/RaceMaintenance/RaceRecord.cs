using System.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
/// <summary>
/// Represents a record in Race table.
/// </summary>
public class RaceRecord : BaseRecord {
	/// <summary>
	/// Constructs a RaceRecord using a DataRow.
	/// </summary>
	internal RaceRecord(DataRow row) : base(row) {
	}

	/// <summary>
	/// Values are returned as object, so a database null comes back as DBNull rather than null.
	/// </summary>
	public object Race { get { return myRow["Race"]; } set { myRow["Race"] = value; } }

	public object Description { get { return myRow["Description"]; } set { myRow["Description"] = value; } }

}

}
