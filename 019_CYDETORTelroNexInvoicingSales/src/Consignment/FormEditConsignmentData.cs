using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// The Consignment Edit Master Data window its Find window opens by name; the product's own window
    /// is not part of the project, so this is the plain one (FormEditSalesDocumentData).
    /// </summary>
    public class FormEditConsignmentData : FormEditSalesDocumentData
    {
        public FormEditConsignmentData(ConsignmentCommand command, DataTable table)
            : base("Edit Consignment Master Data", command, table)
        {
        }
    }
}
