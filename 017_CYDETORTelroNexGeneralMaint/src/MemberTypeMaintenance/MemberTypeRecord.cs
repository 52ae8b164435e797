/*
 * Exposes the MemberType, Description and Level columns of the wrapped row as untyped values. The
 * setters write straight to the row, so they change its row state and the entity's IsModified.
 */
using System.Data;

using CYDETOR.TelroNex.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	public class MemberTypeRecord : BaseRecord
	{
		internal MemberTypeRecord(DataRow row)
			: base(row)
		{
		}

		public object MemberType
		{
			get { return myRow["MemberType"]; }
			set { myRow["MemberType"] = value; }
		}

		public object Description
		{
			get { return myRow["Description"]; }
			set { myRow["Description"] = value; }
		}

		public object Level
		{
			get { return myRow["Level"]; }
			set { myRow["Level"] = value; }
		}
	}
}
