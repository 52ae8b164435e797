/*
 * Holds a DataRow together with a UDFReadOnlyRecord over that same row, so subclasses can read
 * fixed columns through myRow and user-defined columns through UDF, with no way to write either.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public abstract class BaseReadOnlyRecord
    {
        protected DataRow myRow;
        UDFReadOnlyRecord myUDF;

        public BaseReadOnlyRecord(DataRow row)
        {
            this.myRow = row;
            this.myUDF = new UDFReadOnlyRecord(row);
        }

        public UDFReadOnlyRecord UDF
        {
            get
            {
                return this.myUDF;
            }
        }
    }
}
