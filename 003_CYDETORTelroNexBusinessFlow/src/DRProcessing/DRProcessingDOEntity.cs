/*
 * Wraps one row of the delivery-request processing DO table as typed properties that read and
 * write the row's columns in place, so every setter edits the shared DataRow and changes its row
 * state. The DataSet and DBSetting are carried along so GetRefDRProcessing can find the parent
 * processing row by DRPKey and return a DRProcessingEntity over the same DataSet.
 */
using System;
using System.Data;

using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    public class DRProcessingDOEntity
    {
        /// <summary>
        /// Every property reads and writes this row directly; the wrapper keeps no values of its
        /// own.
        /// </summary>
        private DataRow myRow;
        /// <summary>
        /// Can be swapped through Data, and DRProcessingTable looks its table up here rather than
        /// in the DataSet that owns myRow.
        /// </summary>
        private DataSet myData;
        private DBSetting myDBSetting;

        public DRProcessingDOEntity(DataRow row, DataSet ds, DBSetting dbSetting)
        {
            myRow = row;
            myData = ds;
            myDBSetting = dbSetting;
        }

        public DataTable DRProcessingDOTable
        {
            get { return myRow.Table; }
        }
        public DataSet Data
        {
            set { myData = value; }
            get { return myData; } 
        }
        public DataTable DRProcessingTable
        {
            // Looked up by name on each call; yields null when the current DataSet has no table of
            // that name.
            get { return this.Data.Tables[PreDRProcessingEntities.DRPROCESSINGTABLENAME]; }
        }

        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }
        public long DRPKey
        {
            get { return Convert.ToInt64(myRow["DRPKey"]); }
        }
        public long SODtlKey
        {
            get { return Convert.ToInt64(myRow["SODtlKey"]); }
        }
        public long SODocKey
        {
            get { return Convert.ToInt64(myRow["SODocKey"]); }
        }
        /// <summary>
        /// Elsewhere a DBNull in this column marks a line whose DO has not been generated yet, and
        /// a row with a value here is refused edits and deletion.
        /// </summary>
        public long DODocKey
        {
            get { return Convert.ToInt64(myRow["DODocKey"]); }
            set { myRow["DODocKey"] = value; }
        }
        public string DODocNo
        {
            get { return myRow["DODocNo"].ToString(); }
            set { myRow["DODocNo"] = value; }
        }
        public long DODtlKey
        {
            get { return Convert.ToInt64(myRow["DODtlKey"]); }
            set { myRow["DODtlKey"] = value; }
        }
        public string DebtorCode
        {
            get { return myRow["DebtorCode"].ToString(); }
            set { myRow["DebtorCode"] = value; }
        }
        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }
        public decimal DeliveryQty
        {
            get { return Convert.ToDecimal(myRow["DeliveryQty"]); }
            set { myRow["DeliveryQty"] = value; }
        }
        public string DeliveryUOM
        {
            get { return myRow["DeliveryUOM"].ToString(); }
            set { myRow["DeliveryUOM"] = value; }
        }
        public decimal DeliveryRate
        {
            get { return Convert.ToDecimal(myRow["DeliveryRate"]); }
            set { myRow["DeliveryRate"] = value; }
        }
        /// <summary>
        /// The setter keeps the full date and time.
        /// </summary>
        public DateTime LastModified
        {
            set { myRow["LastModified"] = value; }
            get { return Convert.ToDateTime(myRow["LastModified"]); }
        }
        public string LastModifiedUserID
        {
            set { myRow["LastModifiedUserID"] = value; }
            get { return myRow["LastModifiedUserID"].ToString(); }
        }
        public int LastUpdate
        {
            set { myRow["LastUpdate"] = value; }
            get { return Convert.ToInt32(myRow["LastUpdate"]); }
        }

        public DRProcessingEntity GetRefDRProcessing()
        {
            // Find needs a primary key on the processing table. DRPKey holds the parent's DocKey,
            // as NewDetail sets it, so a DO row created from request 500 finds row 500 here.
            // Returns null when that row is absent.
            DataRow drpRow = DRProcessingTable.Rows.Find(DRPKey);
            if (drpRow != null)
            {
                return new DRProcessingEntity(drpRow, myData, myDBSetting);
            }
            return null;
        }
    }
}
