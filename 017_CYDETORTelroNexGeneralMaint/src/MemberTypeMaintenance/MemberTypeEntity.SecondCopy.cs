/*
 * MemberTypeRecord exposes the MemberType, Description and Level columns of one DataRow as untyped
 * properties. MemberTypeEntity ties that row, the first row of the DataSet's first table, to the
 * command that loaded it. Save then sends the entity back through that command's SaveMemberType.
 */
using System.Data;

using CYDETOR.TelroNex.Data;


namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	#region MemberTypeEntity

	#region MemberTypeRecord
	public class MemberTypeRecord : BaseRecord
	{
		#region MemberType Column
		public object MemberType
		{
			get { return myRow["MemberType"]; }
			set { myRow["MemberType"] = value; }
		}

		#endregion

		#region Description Column
		public object Description
		{
			get { return myRow["Description"]; }
			set { myRow["Description"] = value; }
		}
		#endregion

        #region Level Column
        public object Level
        {
            get { return myRow["Level"]; }
            set { myRow["Level"] = value; }
        }
        #endregion

        #region Constructor
        internal MemberTypeRecord(DataRow row) : base(row)
        {
        }
        #endregion
    }
    #endregion

    #region MemberTypeEntity
    public class MemberTypeEntity : MemberTypeRecord
	{
		#region Constructor
		/// <summary>
		/// Table 0 must hold at least one row or indexing Rows[0] throws. GetMemberType returns
		/// null rather than building an entity from an empty result.
		/// </summary>
		public MemberTypeEntity(MemberTypeCommand cmd, DataSet ds)
			: base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
		}
		#endregion

		#region Public Functions
		public void Save()
		{
			myCommand.SaveMemberType(this);
		}
		#endregion

		#region Properties
		public DataTable MemberTypeTable 
		{
			get { return myDataSet.Tables[0]; }
		}

		public DataRow Row
		{
			get
			{
				return myRow;
			}
		}

		public MemberTypeCommand Command
		{
			get
			{
				return myCommand;
			}
		}

		public bool IsModified
		{
			get
			{
				// True when the DataSet has any added, modified or deleted rows, since GetChanges
				// returns null when there are none.
				return (myDataSet.GetChanges() != null);
			}
		}
		
		#endregion

		#region Member Variables
		/// <summary>
		/// Internal so the command can copy and save the whole DataSet, not only the wrapped row.
		/// </summary>
		internal DataSet myDataSet;
		private MemberTypeCommand myCommand;
		#endregion
	}
    #endregion

    #endregion
}
