/*
 * Wraps one DataRow of a processing table and exposes its columns as typed properties. Every
 * getter reads the row live and every setter writes straight into it, so edits show up in the
 * row's DataTable and DataSet for any code that shares them. The source-link keys (DocKey and the
 * From fields) are read-only here, while the AO document fields and the line details can be
 * written. The DBSetting passed in is kept alongside the row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;
using System.ComponentModel;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
	public class AORProcessingEntity
	{
		private DataRow myRow;
        private DBSetting myDBSetting;

        /// <summary>
        /// The table and the DataSet are reached through the wrapped row rather than stored, so
        /// they always follow whichever table the row belongs to.
        /// </summary>
        public DataTable AORProcessingTable
        {
            get { return myRow.Table; }
        }

        public DataSet Data
        {
            get { return AORProcessingTable.DataSet; }
        }

        public AORProcessingEntity(DataRow row, DBSetting dbSetting)
        {
            myRow = row;
            myDBSetting = dbSetting;
        }
        
        /// <summary>
        /// Numeric keys and quantities go through CYDETOR.Data.Convert, while text columns use
        /// ToString, which turns a DBNull column into an empty string.
        /// </summary>
        public Int64 DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        public Int64 FromDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDtlKey"]); }
        }

        public Int64 FromDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocKey"]); }
        }

        public String FromDocType
        {
            get { return myRow["FromDocType"].ToString(); }
        }

        public Int64 AODocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["AODocKey"]); }
            // Assigning a value here writes into the row's current version, so an Unchanged row
            // becomes Modified.
            set { myRow["AODocKey"] = value; }
        }

        public String AODocNo
        {
            get { return myRow["AODocNo"].ToString(); }
            set { myRow["AODocNo"] = value; }
        }

        public Int64 AODtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["AODtlKey"]); }
            set { myRow["AODtlKey"] = value; }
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

        public String FurtherDescription
        {
            get { return myRow["FurtherDescription"].ToString(); }
            set { myRow["FurtherDescription"] = value; }
        }

        /// <summary>
        /// DeliveryDate is exposed as text, so the getter returns the stored value formatted by
        /// ToString, whatever the column's type.
        /// </summary>
        public String DeliveryDate
        {
            get { return myRow["DeliveryDate"].ToString(); }
            set { myRow["DeliveryDate"] = value; }
        }

        public String Location
        {
            get { return myRow["Location"].ToString(); }
            set { myRow["Location"] = value; }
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

        public Decimal RequestQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["RequestQty"]); }
            set { myRow["RequestQty"] = value; }
        }

        /// <summary>
        /// KIV is a string here; PRProcessingEntity.NewDetail writes the char 'F' into the matching
        /// column of its detail rows.
        /// </summary>
        public String KIV
        {
            get { return myRow["KIV"].ToString(); }
            set { myRow["KIV"] = value; }
        }

        public String Summary
        {
            get { return myRow["Summary"].ToString(); }
            set { myRow["Summary"] = value; }
        }
	}
}
