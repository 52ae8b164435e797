/*
 * Gives typed string access to one Area DataRow: getters use ToString, so DBNull reads as an empty
 * string, setters write straight into the row, and Description2 maps to the "Desc2" column.
 */
using System.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
	/// <summary>
	/// For easy typed access of Area data
	/// </summary>
	public class AreaRecord : CYDETOR.TelroNex.Data.BaseRecord
	{
		internal AreaRecord(DataRow row) : base(row)
		{
		}
		
		public string AreaCode
		{
			get { return myRow["AreaCode"].ToString(); }
			set { myRow["AreaCode"] = value; }
		}
		
		public string Description
		{
			get { return myRow["Description"].ToString(); }
			set { myRow["Description"] = value; }
		}
		
		public string Description2
		{
			get { return myRow["Desc2"].ToString(); }
			set { myRow["Desc2"] = value; }
		}
	}
}
