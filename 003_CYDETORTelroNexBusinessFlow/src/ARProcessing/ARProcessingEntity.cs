/*
 * Presents one row of the assembly request processing table as typed properties. Each getter reads
 * a column of the wrapped DataRow, and each setter writes straight back into that row, so changes
 * show up in the shared DataTable at once. The Original properties read the
 * DataRowVersion.Original values, which are the values the row held before its pending edits were
 * accepted.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    #region ARProcessingEntity
    
	public class ARProcessingEntity
    {
		#region 主要變數&屬性
    	/// <summary>
    	/// The row every property reads and writes; it is held by reference, so edits land in the
    	/// row's owning DataTable.
    	/// </summary>
    	private DataRow myRow;
        /// <summary>
        /// Returned and replaced through Data; none of the row properties read from it.
        /// </summary>
        private System.Data.DataSet myData;
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Returns the table that owns the wrapped row, not a copy of it.
        /// </summary>
        public System.Data.DataTable ARProcessingTable
        {
            get { return myRow.Table; }
        }

        public DataSet Data
        {
            get { return myData; }
            set { myData = value; }
        }

        /// <summary>
        /// DocKey and AODocKey have no setters, so these keys cannot be changed through this
        /// wrapper.
        /// </summary>
        public long DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        public long AODocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["AODocKey"]); }
        }

        public long AsmDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["AsmDocKey"]); }
            set { myRow["AsmDocKey"] = value; }
        }

        public String AsmDocNo
        {
            // A DBNull column reads back as an empty string, because DBNull.ToString() returns
            // String.Empty.
            get { return myRow["AsmDocNo"].ToString(); }
            set { myRow["AsmDocNo"] = value; }
        }

        public String ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public String Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }

        public String Location
        {
            get { return myRow["Location"].ToString(); }
            set { myRow["Location"] = value; }
        }

        public String BatchNo
        {
            get { return myRow["BatchNo"].ToString(); }
            set { myRow["BatchNo"] = value; }
        }

        public String ProjNo
        {
            get { return myRow["ProjNo"].ToString(); }
            set { myRow["ProjNo"] = value; }
        }

        public String DeptNo
        {
            get { return myRow["DeptNo"].ToString(); }
            set { myRow["DeptNo"] = value; }
        }

        /// <summary>
        /// This quantity is summed per checked row when AssemblyEntities computes TotalQty over a
        /// table of the same name.
        /// </summary>
        public decimal RequestQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["RequestQty"]); }
            set { myRow["RequestQty"] = value; }
        }

        public DateTime LastModified
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified"]); }
            // The full date and time passed in is stored in the row.
            set { myRow["LastModified"] = value; }
        }

        public String LastModifiedUserID
        {
            get { return myRow["LastModifiedUserID"].ToString(); }
            set { myRow["LastModifiedUserID"] = value; }
        }

        /// <summary>
        /// Read and written alongside LastModified and LastModifiedUserID; the Original counterpart
        /// below keeps the value from before the current edit.
        /// </summary>
        public Int32 LastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]); }
            set { myRow["LastUpdate"] = value; }
        }

        /// <summary>
        /// Reading the Original version of a newly added row, which has no original values yet,
        /// throws VersionNotFoundException.
        /// </summary>
        public DateTime OriginalLastModified
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified", DataRowVersion.Original]); }
        }

        public String OriginalLastModifiedUserID
        {
            get { return myRow["LastModifiedUserID", DataRowVersion.Original].ToString(); }
        }
        
        public Int32 OriginalLastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate", DataRowVersion.Original]); }
        }
        #endregion

		#region Constructor
        /// <summary>
        /// Internal, so only code in the same assembly can create an entity; it keeps references to
        /// the row, DataSet and settings rather than copies.
        /// </summary>
        internal ARProcessingEntity(DataRow row, DataSet ds, CYDETOR.Data.DBSetting dbSetting)
        {
            myRow = row;
            myData = ds;
            myDBSetting = dbSetting;
        }
        #endregion
    }
    #endregion
}
