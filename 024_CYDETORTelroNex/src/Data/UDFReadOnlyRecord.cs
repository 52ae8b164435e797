/*
 * Read-only indexer over the user-defined columns of a row, which it finds by putting UDF_ in
 * front of the name it is given.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class UDFReadOnlyRecord
    {
        DataRow myRow;

        public UDFReadOnlyRecord(DataRow row)
        {
            this.myRow = row;
        }

        public object this[string fieldName]
        {
            // For example, the name Colour reads column UDF_Colour, and a name with no such column
            // makes the DataRow indexer throw.
            get { return this.myRow["UDF_" + fieldName]; }
        }
    }
}
