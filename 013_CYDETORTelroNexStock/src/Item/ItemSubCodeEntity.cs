/*
 * Wraps one item sub-code DataRow, reading and writing its columns by name on the given row.
 */
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class ItemSubCodeEntity
    {
        public const string ItemSubCodeTableName = "ItemSubCodeTable";

        private DataRow myRow;

        /// <summary>
        /// Read-only; a DBNull value reads back as an empty string through ToString.
        /// </summary>
        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
        }

        public string SubCode
        {
            get { return myRow["SubCode"].ToString(); }
            set { myRow["SubCode"] = value; }
        }

        public ItemSubCodeEntity(DataRow row)
        {
            myRow = row;
        }
    }
}
