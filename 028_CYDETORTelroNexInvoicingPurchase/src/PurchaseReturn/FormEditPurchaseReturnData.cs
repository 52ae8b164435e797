using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// Edit Purchase Return Data: the selected documents' master fields, saved through
    /// PurchaseReturnCommand.SaveDocumentInfoTable (started by FormPurchaseReturnFind's Edit Data button).
    /// </summary>
    public class FormEditPurchaseReturnData : FormEditPurchaseDocumentData
    {
        public FormEditPurchaseReturnData(PurchaseReturnCommand command, DataTable table) : base("Edit Purchase Return Data", command, table)
        {
        }
    }
}
