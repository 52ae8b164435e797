using System.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Represents Goods Received Note detail record.
    /// </summary>
    public class GoodsReceivedNoteDetail : GoodsReceivedNoteDetailRecord
    {
        /// <summary>
        /// Only the document creates these wrappers; the row stays owned by the document's detail
        /// table.
        /// </summary>
        internal GoodsReceivedNoteDetail(DataRow row, GoodsReceivedNote doc)
            : base(row, doc)
        {
        }

        /// <summary>
        /// Returns a <see cref="System.Data.DataRow"/> to this Goods Received Note detail record.
        /// </summary>
        public DataRow DetailRow
        {
            // This is the live row, so writes through it change the document directly.
            get { return myRow; }
        }
    }
}
