/*
 * Wraps one row of the SubItemBomTable detail table as a typed record whose properties read and
 * write the BOM line's item codes, quantity and overhead cost directly on the row, with
 * descriptions and balance exposed read-only.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class SubItemBomEntity : BaseRecord
    {
        public const string SubItemBomTableName = "SubItemBomTable";

        private DataSet myDataSet;
        private DBSetting myDBSetting;
        private DataTable mySubItemBomTable;

        public DataRow Row
        {
            get { return myRow; }
        }

        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public string Description
        {
            get { return myRow["Description"].ToString(); }
        }

        public string SubItemCode
        {
            get { return myRow["SubItemCode"].ToString(); }
            set { myRow["SubItemCode"] = value; }
        }

        public string SubItemCodeDesc
        {
            get { return myRow["SubItemCodeDesc"].ToString(); }
        }

        public decimal Qty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Qty"]); }
            set { myRow["Qty"] = value; }
        }

        public decimal OverheadCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["OverheadCost"]); }
            set { myRow["OverheadCost"] = value; }
        }

        /// <summary>
        /// Summed BalQty * Rate over the sub item's UOMs, as computed by the load query.
        /// </summary>
        public decimal TotalBalQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TotalBalQty"]); }
        }

        /// <summary>
        /// The table is looked up by SubItemBomTableName, so mySubItemBomTable is null if the
        /// DataSet has no table of that name.
        /// </summary>
        public SubItemBomEntity(DataRow row, DataSet dataSet, DBSetting dbSetting)
            : base(row)
        {
            myDataSet = dataSet;
            myRow = row;
            myDBSetting = dbSetting;
            mySubItemBomTable = myDataSet.Tables[SubItemBomTableName];
        }
    }
}
