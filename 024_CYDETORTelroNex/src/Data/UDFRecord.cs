/*
 * Read-write indexer over the user-defined columns of a row, with UDF_ put in front of each name.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class UDFRecord
    {
        DataRow myRow;

        public UDFRecord(DataRow row)
        {
            this.myRow = row;
        }

        public object this[string fieldName]
        {
            get { return this.myRow["UDF_" + fieldName]; }
            // Writes go straight into the shared row, so the owning record's EndEdit or CancelEdit
            // governs them.
            set { this.myRow["UDF_" + fieldName] = value; }
        }
    }
}
