/*
 * Wraps one SalesAgent DataRow and exposes its SalesAgent, Description and Desc2 columns as
 * read/write object properties. Each property reads or writes the row by column name, so DBNull
 * values pass through unconverted.
 */
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    public class SalesAgentRecord : BaseRecord
    {
        internal SalesAgentRecord(DataRow row) : base(row)
        {
        }

        public object SalesAgent
        {
            get { return myRow["SalesAgent"]; }
            set { myRow["SalesAgent"] = value; }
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
    }
}
