/*
 * Base for the editable record wrappers: it keeps the DataRow that subclass getters read through
 * myRow and a UDFRecord over that same row, so UDF writes and the EndEdit or CancelEdit calls
 * below all act on one shared row.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public abstract class BaseRecord
    {
        UDFRecord udf;
        protected DataRow myRow;

        public BaseRecord(DataRow row)
        {
            this.myRow = row;
            this.udf = new UDFRecord(row);
        }

        public UDFRecord UDF
        {
            get
            {                
                return this.udf;
            }
        }

        /// <summary>
        /// CancelEdit only rolls back changes made since the row entered edit mode, and this class
        /// never calls BeginEdit itself.
        /// </summary>
        public void CancelEdit()
        {
            myRow.CancelEdit();
        }

        public void EndEdit()
        {
            myRow.EndEdit();
        }
    }
}
