/*
 * Wraps one delivery-order detail row of a pre-delivery request as typed properties. The keys that
 * link it to its request, the sales order and the delivery order are read-only, while item code,
 * quantity, unit of measure and rate write straight back into the row.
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
    /// Built by DRProcessingEntity.NewDetail and GetDetail around rows of the
    /// DeliveryRequestProcessingDO table.
    /// </summary>
    public class DRProcessingDOEntity
    {
        private DataRow myRow;

        public DRProcessingDOEntity(DataRow row)
        {
            myRow = row;
        }

        public DataTable DRProcessingDOTable { get { return myRow.Table; } }
        public DataSet Data { get { return DRProcessingDOTable.DataSet; } }
        public Int64 DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }
        /// <summary>
        /// Holds the DocKey of the parent request row, which NewDetail sets.
        /// </summary>
        public Int64 DRPKey { get { return Convert.ToInt64(myRow["DRPKey"]); } }
        public Int64 SODtlKey { get { return Convert.ToInt64(myRow["SODtlKey"]); } }
        public Int64 SODocKey { get { return Convert.ToInt64(myRow["SODocKey"]); } }
        public Int64 DODocKey { get { return Convert.ToInt64(myRow["DODocKey"]); } }
        public string DODocNo { get { return myRow["DODocNo"].ToString(); } }
        public Int64 DODtlKey { get { return Convert.ToInt64(myRow["DODtlKey"]); } }
        public string ItemCode { get { return myRow["ItemCode"].ToString(); } set { myRow["ItemCode"] = value; } }
        /// <summary>
        /// These are the values that SavePreDRProcessing adds up and compares with the parent
        /// quantity.
        /// </summary>
        public decimal DeliveryQty { get { return Convert.ToDecimal(myRow["DeliveryQty"]); } set { myRow["DeliveryQty"] = value; } }
        public string DeliveryUOM { get { return myRow["DeliveryUOM"].ToString(); } set { myRow["DeliveryUOM"] = value; } }
        public decimal DeliveryRate { get { return Convert.ToDecimal(myRow["DeliveryRate"]); } set { myRow["DeliveryRate"] = value; } }
    }

}
