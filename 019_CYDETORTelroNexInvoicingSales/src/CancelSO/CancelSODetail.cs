/*
 * Gives document code direct access to a detail line's underlying DataRow.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSODetail : CancelSODetailRecord
    {
        internal CancelSODetail(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// The live row, not a copy; writes to it go straight into the document's detail table.
        /// </summary>
        public DataRow DetailRow
        {
            get
            {
                return myRow;
            }
        }


    }
}
