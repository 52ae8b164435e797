using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Edit Goods Received Note Data: the selected documents' master fields, saved through
    /// GoodsReceivedNoteCommand.SaveDocumentInfoTable (started by FormGoodsReceivedNoteFind's Edit Data button).
    /// </summary>
    public class FormEditGoodsReceivedNoteData : FormEditPurchaseDocumentData
    {
        public FormEditGoodsReceivedNoteData(GoodsReceivedNoteCommand command, DataTable table) : base("Edit Goods Received Note Data", command, table)
        {
        }
    }
}
