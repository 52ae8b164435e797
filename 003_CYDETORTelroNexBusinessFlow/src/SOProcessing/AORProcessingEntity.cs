/*
 * Exposes one request-processing DataRow as typed properties. Getters convert the stored column
 * values with the library's Convert, and setters write straight into the row, so every change
 * shows up in the row's table and DataSet. DocKey and the From* source keys and type are
 * read-only, while the remaining item, quantity and text fields can be edited.
 */
using System;
using System.Data;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    /// <summary>
    /// Thin view over a row: it holds no copy of the values, so two instances built on the same row
    /// see each other's changes.
    /// </summary>
    public class AORProcessingEntity
    {
        private DataRow myRow;
        private DBSetting myDBSetting;

        /// <summary>
        /// Both come from the row itself, and Data is null when the table belongs to no DataSet.
        /// </summary>
        public DataTable AORProcessingTable { get { return myRow.Table; } }
        public DataSet Data { get { return AORProcessingTable.DataSet; } }

        public AORProcessingEntity(DataRow row, DBSetting dbSetting)
        {
            myRow = row;
            myDBSetting = dbSetting;
        }

        public Int64 DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }
        public Int64 FromDtlKey { get { return Convert.ToInt64(myRow["FromDtlKey"]); } }
        public Int64 FromDocKey { get { return Convert.ToInt64(myRow["FromDocKey"]); } }
        public string FromDocType { get { return myRow["FromDocType"].ToString(); } }
        /// <summary>
        /// Writes go straight into the row and change its RowState like any direct column edit.
        /// </summary>
        public Int64 AODocKey { get { return Convert.ToInt64(myRow["AODocKey"]); } set { myRow["AODocKey"] = value; } }
        public string AODocNo { get { return myRow["AODocNo"].ToString(); } set { myRow["AODocNo"] = value; } }
        public Int64 AODtlKey { get { return Convert.ToInt64(myRow["AODtlKey"]); } set { myRow["AODtlKey"] = value; } }
        public string ItemCode { get { return myRow["ItemCode"].ToString(); } set { myRow["ItemCode"] = value; } }
        public string Description { get { return myRow["Description"].ToString(); } set { myRow["Description"] = value; } }
        public string Remark { get { return myRow["Remark"].ToString(); } set { myRow["Remark"] = value; } }
        public string FurtherDescription { get { return myRow["FurtherDescription"].ToString(); } set { myRow["FurtherDescription"] = value; } }
        /// <summary>
        /// Kept as a string, so any date formatting comes from the stored value's ToString.
        /// </summary>
        public string DeliveryDate { get { return myRow["DeliveryDate"].ToString(); } set { myRow["DeliveryDate"] = value; } }
        public string Location { get { return myRow["Location"].ToString(); } set { myRow["Location"] = value; } }
        public string ProjNo { get { return myRow["ProjNo"].ToString(); } set { myRow["ProjNo"] = value; } }
        public string DeptNo { get { return myRow["DeptNo"].ToString(); } set { myRow["DeptNo"] = value; } }
        public decimal RequestQty { get { return Convert.ToDecimal(myRow["RequestQty"]); } set { myRow["RequestQty"] = value; } }
        public string KIV { get { return myRow["KIV"].ToString(); } set { myRow["KIV"] = value; } }
        public string Summary { get { return myRow["Summary"].ToString(); } set { myRow["Summary"] = value; } }

    }

}
