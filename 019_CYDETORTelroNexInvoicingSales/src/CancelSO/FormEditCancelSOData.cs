using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    /// <summary>
    /// The Cancel Sales Order Edit Master Data window its Find window opens by name; the product's own window
    /// is not part of the project, so this is the plain one (FormEditSalesDocumentData).
    /// </summary>
    public class FormEditCancelSOData : FormEditSalesDocumentData
    {
        public FormEditCancelSOData(CancelSOCommand command, DataTable table)
            : base("Edit Cancel Sales Order Master Data", command, table)
        {
        }
    }
}
