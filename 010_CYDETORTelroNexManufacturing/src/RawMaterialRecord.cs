/*
 * Wraps one DataRow as a read-only raw-material record, exposing its item code, quantity and
 * overhead cost converted to the DB value types.
 */
using System;
using CYDETOR.TelroNex.Data;
using System.Data;

namespace CYDETOR.TelroNex.Manufacturing
{
    public class RawMaterialRecord : BaseReadOnlyRecord
    {
        internal RawMaterialRecord(DataRow row)
            : base(row)
        {

        }
        /// <summary>
        /// Reads the SubItemCode column, not a column named after the property.
        /// </summary>
        public CYDETOR.Data.DBString RawMaterialItemCode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["SubItemCode"]);
            }
        }

        public CYDETOR.Data.DBDecimal Qty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]);
            }
        }

        public CYDETOR.Data.DBDecimal OverHeadCost
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["OverHeadCost"]);
            }
        }
    }
}
