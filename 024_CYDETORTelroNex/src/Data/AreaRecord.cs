/*
 * Wraps one row of the Area table for read access, as returned by CommonRecordUtils.GetArea,
 * exposing the area code and its two description columns as strings.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class AreaRecord : BaseRecord
    {
        internal AreaRecord(DataRow row)
            : base(row)
        {
        }

        public string AreaCode
        {
            get
            {
                // A DBNull column turns into an empty string through ToString, so these getters do
                // not return null.
                return this.myRow["AreaCode"].ToString();
            }
        }

        public string Description
        {
            get
            {
                return this.myRow["Description"].ToString();
            }
        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }
    }
}
