using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// Edit Supplier Consignment Data: the selected documents' master fields, saved through
    /// SupplierConsignmentCommand.SaveDocumentInfoTable (started by FormSupplierConsignmentFind's Edit Data button).
    /// </summary>
    public class FormEditSupplierConsignmentData : FormEditPurchaseDocumentData
    {
        public FormEditSupplierConsignmentData(SupplierConsignmentCommand command, DataTable table) : base("Edit Supplier Consignment Data", command, table)
        {
        }
    }
}
