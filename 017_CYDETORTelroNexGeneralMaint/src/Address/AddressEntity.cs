using System.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Address
{
	/// <summary>
	/// One address being edited: row 0 of the first table of its DataSet, saved through its
	/// AddressCommand.
	/// </summary>
	public class AddressEntity : CYDETOR.TelroNex.Data.BaseRecord
	{
		private AddressCommand myCommand;
		internal DataSet myDataSet;

		public AddressEntity(AddressCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
		}

		public string Name
		{
			get { return myRow["Name"].ToString(); }
			set { myRow["Name"] = value; }
		}

		public void Save()
		{
			myCommand.SaveAddress(this);
		}

		public DataTable AddressTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public AddressCommand Command
		{
			get { return myCommand; }
		}

		/// <summary>True while the DataSet has changes not saved yet.</summary>
		public bool IsModified
		{
			get { return myDataSet.GetChanges() != null; }
		}

		internal DataRow Row
		{
			get { return myRow; }
		}
	}
}
