/*
 * Wraps one order line from the PurchaseRequestProcessingPO table, as returned by
 * PRProcessingEntity.NewDetail and GetDetail, and reads and writes its columns directly on the
 * row. Keys and reference fields are read-only here, while creditor, item, quantity, unit and rate
 * can be changed. No DBSetting is held, so this entity cannot draw keys or user data itself.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    public class PRProcessingPOEntity
    {
        private DataRow myRow;

        public DataTable PRProcessingPOTable
        {
            get { return myRow.Table; }
        }

        public DataSet Data
        {
            get { return PRProcessingPOTable.DataSet; }
        }

        public PRProcessingPOEntity(DataRow row)
        {
            myRow = row;
        }

        public Int64 DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        /// <summary>
        /// PRPKey holds the parent processing row's DocKey, set when NewDetail creates the line.
        /// </summary>
        public Int64 PRPKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["PRPKey"]); }
        }

        public String FromDocType
        {
            get { return myRow["FromDocType"].ToString(); }
        }

        public Int64 FromDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDtlKey"]); }
        }

        public Int64 FromDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocKey"]); }
        }

        /// <summary>
        /// NewDetail does not fill the Ref columns, so on a fresh line these read whatever the
        /// column defaults supply.
        /// </summary>
        public Int64 RefDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["RefDocKey"]); }
        }

        public String RefDocNo
        {
            get { return myRow["RefDocNo"].ToString(); }
        }

        public String RefDocType
        {
            get { return myRow["RefDocType"].ToString(); }
        }

        public Int64 RefDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["RefDtlKey"]); }
        }

        public String CreditorCode
        {
            get { return myRow["CreditorCode"].ToString(); }
            set { myRow["CreditorCode"] = value; }
        }

        public String ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public Decimal OrderQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["OrderQty"]); }
            set { myRow["OrderQty"] = value; }
        }

        public String OrderUOM
        {
            get { return myRow["OrderUOM"].ToString(); }
            set { myRow["OrderUOM"] = value; }
        }

        /// <summary>
        /// NewDetail starts OrderRate at 1.0; setting it changes only this column and leaves
        /// OrderQty as it is.
        /// </summary>
        public Decimal OrderRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["OrderRate"]); }
            set { myRow["OrderRate"] = value; }
        }
    }
}
