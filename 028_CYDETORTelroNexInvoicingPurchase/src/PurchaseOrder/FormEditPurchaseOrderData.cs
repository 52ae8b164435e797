using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    /// <summary>
    /// Edit Purchase Order Data: the selected documents' master fields, saved through
    /// PurchaseOrderCommand.SaveDocumentInfoTable (started by FormPurchaseOrderFind's Edit Data button).
    /// </summary>
    public class FormEditPurchaseOrderData : FormEditPurchaseDocumentData
    {
        public FormEditPurchaseOrderData(PurchaseOrderCommand command, DataTable table) : base("Edit Purchase Order Data", command, table)
        {
        }
    }
}
