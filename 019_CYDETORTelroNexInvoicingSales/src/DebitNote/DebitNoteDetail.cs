/*
 * Public detail wrapper returned by DebitNote's add, insert and edit methods; it adds DetailRow
 * for direct access to the underlying DataRow.
 */
#region Using Directives

using System.Data;
using CYDETOR.TelroNex;

using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.GL;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    public class DebitNoteDetail : DebitNoteDetailRecord
    {
        internal DebitNoteDetail(DataRow row, DebitNote doc)
            : base(row, doc)
        {
        }

        public System.Data.DataRow DetailRow
        {
            get { return this.myRow; }
        }
    }
}
