/*
 * Holds one detail-line reference: table name, document key, detail key and smallest quantity. All
 * four are set once by the constructor and exposed through read-only properties, so an instance
 * cannot change after it is created.
 */
namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class DtlRecord
    {
        private string myDocKey, myDtlKey, myTableName;
        /// <summary>
        /// Stored as passed, with no range check.
        /// </summary>
        private decimal mySmallestQty;

        public DtlRecord(string tableName, string docKey, string dtlKey, decimal smallestQty)
        {
            myTableName = tableName;
            myDocKey = docKey;
            myDtlKey = dtlKey;
            mySmallestQty = smallestQty;
        }

        public string TableName
        {
            get
            {
                return myTableName;
            }
        }

        public string DocKey
        {
            get
            {
                return myDocKey;
            }
        }

        public string DtlKey
        {
            get
            {
                return myDtlKey;
            }
        }

        public decimal SmallestQty
        {
            get
            {
                return mySmallestQty;
            }
        }
    }
}
