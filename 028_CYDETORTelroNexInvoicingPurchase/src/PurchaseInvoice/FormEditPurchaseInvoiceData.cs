using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Edit Purchase Invoice Data: the selected documents' master fields, saved through
    /// PurchaseInvoiceCommand.SaveDocumentInfoTable (started by FormPurchaseInvoiceFind's Edit Data button).
    /// </summary>
    public class FormEditPurchaseInvoiceData : FormEditPurchaseDocumentData
    {
        public FormEditPurchaseInvoiceData(PurchaseInvoiceCommand command, DataTable table) : base("Edit Purchase Invoice Data", command, table)
        {
        }
    }
}
