/*
 * Exposes the four editable creditor type columns as untyped properties over the row held by the
 * base record. Reads return raw values, including DBNull, and writes go straight into the row and
 * raise its table's column change events.
 */
using System.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    public class CreditorTypeRecord : BaseRecord
    {
        internal CreditorTypeRecord(DataRow row) : base(row)
        {
        }

        public object CreditorType
        {
            get { return myRow["CreditorType"]; }
            set { myRow["CreditorType"] = value; }
        }

        public object Description
        {
            get { return myRow["Description"]; }
            set { myRow["Description"] = value; }
        }
        public object Desc2
        {
            get { return myRow["Desc2"]; }
            set { myRow["Desc2"] = value; }
        }
        public object IsActive
        {
            get { return myRow["IsActive"]; }
            set { myRow["IsActive"] = value; }
        }
    }
}
