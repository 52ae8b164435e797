/*
 * Wraps one row of ItemOpeningTable as typed properties. Each getter converts its column through
 * CYDETOR.Data.Convert, and most setters write the value straight to the row, so changes appear in
 * the shared DataSet. The entity keeps no column values of its own; the row is the only store, and
 * the DataSet and DBSetting are held alongside it.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Represent the entity of the document itemopening
    /// </summary>
    public class ItemOpeningEntity
    {
        /// <summary>
        /// Must match the table name that ItemOpeningDataAccessSql uses when it fills the DataSet.
        /// </summary>
        public const string ItemOpeningTableName = "ItemOpeningTable";

        private DataSet myDataSet;
        private CYDETOR.Data.DBSetting myDBSetting;

        private DataRow myRow;
        private DataTable myItemOpeningTable;

        public DataRow Row
        {
            get { return myRow; }
        }
        /// <summary>
        /// Read-only here, with no setter; the value comes from the loaded row.
        /// </summary>
        public long ItemOpeningKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["ItemOpeningKey"]); }
        }
        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }
        public string Uom
        {
            get { return myRow["UOM"].ToString(); }
            set { myRow["UOM"] = value; }
        }
        public string Location
        {
            get { return myRow["Location"].ToString(); }
            set { myRow["Location"] = value; }
        }
        public string BatchNo
        {
            get { return myRow["BatchNo"].ToString(); }
            set { myRow["BatchNo"] = value; }
        }
        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
            set { myRow["Seq"] = value; }
        }
        /// <summary>
        /// Stored in the DocDate column. The setter drops the time part, so a value at 15:30 is
        /// saved as midnight of the same day.
        /// </summary>
        public DateTime OpeningDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"]); }
            set { myRow["DocDate"] = value.Date; }
        }
        public decimal Qty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Qty"]); }
            set { myRow["Qty"] = value; }
        }
        public decimal Cost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Cost"]); }
            // The value is rounded by the database's decimal setting before it is stored, so
            // reading it back can return a different value from the one set.
            set { myRow["Cost"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundCost(value); }
        }
        public int LastUpdate
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]);
            }
            set
            {
                myRow["LastUpdate"] = value;
            }
        }

        public ItemOpeningEntity(DataRow row, DataSet dataSet, DBSetting dbSetting)
        {
            this.myDataSet = dataSet;
            this.myRow = row;
            this.myDBSetting = dbSetting;
            // The table is looked up by name in the given DataSet; the indexer returns null if no
            // table has that name.
            this.myItemOpeningTable = myDataSet.Tables[ItemOpeningTableName];
        }
    }
}
