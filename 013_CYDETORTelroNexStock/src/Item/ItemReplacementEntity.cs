/*
 * Wraps one DataRow of the item replacement table as a typed object, reading and writing columns
 * by name directly on the row it is given, so changes land in that row rather than in a copy.
 * ItemCode has only a getter, while the other fields can be set.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class ItemReplacementEntity
    {
        public const string ItemReplacementTableName = "ItemReplacementTable";

        private DataRow myRow;

        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
        }

        public string ReplacementItemCode
        {
            get { return myRow["ReplacementItemCode"].ToString(); }
            set { myRow["ReplacementItemCode"] = value; }
        }
        
        public decimal ReplacementDegree
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ReplacementDegree"]); }
            set 
            {
                // Checks 0 to 100 inclusive before writing, so 100 is stored while 100.5 or -1
                // throws and leaves the row unchanged.
                if (CYDETOR.Data.Convert.ToDecimal(value) < 0 || CYDETOR.Data.Convert.ToDecimal(value) > 100)
                {
                    throw new ArgumentException("Replacement Degree must between 0 to 100.");
                }
                myRow["ReplacementDegree"] = value; 
            }
        }

        public string Note
        {
            get { return myRow["Note"].ToString(); }
            // Null becomes DBNull.Value, which the getter turns back into an empty string.
            set { myRow["Note"] = DBValue(value); }
        }

        public ItemReplacementEntity(DataRow row)
        {
            myRow = row;
        }

        private object DBValue(object obj)
        {
            if (obj != null)
            {
                return obj;
            }
            else
            {
                return System.DBNull.Value;
            }
        }
    }
}
