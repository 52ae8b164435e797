/*
 * Binds one member type row to the command that saves it. The first row of the dataset's first
 * table backs the record fields, and Save hands the whole dataset to SaveMemberType. IsModified is
 * true while any table in the dataset has pending changes.
 */
using System;
using System.Data;

using CYDETOR.TelroNex.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	public class MemberTypeEntity : MemberTypeRecord
	{
		private MemberTypeCommand myCommand;
		internal DataSet myDataSet;

		public MemberTypeEntity(MemberTypeCommand cmd, DataSet ds)
			: base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
		}

		public void Save()
		{
			myCommand.SaveMemberType(this);
		}

		public System.Data.DataTable MemberTypeTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public System.Data.DataRow Row
		{
			get
			{
				return myRow;
			}
		}

		public MemberTypeCommand Command
		{
			get { return myCommand; }
		}

		public Boolean IsModified
		{
			get
			{
				return (myDataSet.GetChanges() != null);
			}
		}
	}
}
