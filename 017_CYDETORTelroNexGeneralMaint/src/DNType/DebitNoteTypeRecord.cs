/*
 * Gives typed access to the DNType row; each property reads or writes its DataRow column directly
 * as an object, so values may come back as DBNull.
 */
using System.Data;
using CYDETOR.TelroNex.Data;
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	public class DebitNoteTypeRecord : BaseRecord
	{
		public object DNType
		{
			get
			{
				return this.myRow["DNType"];
			}
			set
			{
				this.myRow["DNType"] = value;
			}
		}
		public object Description
		{
			get
			{
				return this.myRow["Description"];
			}
			set
			{
				this.myRow["Description"] = value;
			}
		}
		public object Desc2
		{
			get
			{
				return this.myRow["Desc2"];
			}
			set
			{
				this.myRow["Desc2"] = value;
			}
		}
		/// <summary>
		/// Holds IsActive as text, which the command writes through BooleanToText and converts back
		/// to a boolean for audit messages.
		/// </summary>
		public object IsActive
		{
			get
			{
				return this.myRow["IsActive"];
			}
			set
			{
				this.myRow["IsActive"] = value;
			}
		}
		internal DebitNoteTypeRecord(DataRow row) : base(row)
		{
		}
	}
}
