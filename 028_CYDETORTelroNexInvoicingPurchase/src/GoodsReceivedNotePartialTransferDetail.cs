/*
 * Wraps a detail row of a new "GR" document filled from an earlier document row. It adds nothing
 * to its parent beyond passing "GR", which makes the base allow the Transferable flag and name the
 * UDF tables from that code.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using System.Data;

    public class GoodsReceivedNotePartialTransferDetail : PartialTransferDetailWithBatchNoInfo
    {
        internal GoodsReceivedNotePartialTransferDetail(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer) : base(masterTable, detailRow, "GR", dbSetting, masterTransfer)
        {
        }

        public static GoodsReceivedNotePartialTransferDetail Create(System.Data.DataTable masterTable, System.Data.DataRow detailRow, CYDETOR.Data.DBSetting dbSetting, bool masterTransfer)
        {
            return new GoodsReceivedNotePartialTransferDetail(masterTable, detailRow, dbSetting, masterTransfer);
        }
    }
}
