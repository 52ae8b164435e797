using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// The Sales Order Edit Master Data window its Find window opens by name; the product's own window
    /// is not part of the project, so this is the plain one (FormEditSalesDocumentData).
    /// </summary>
    public class FormEditSalesOrderData : FormEditSalesDocumentData
    {
        public FormEditSalesOrderData(SalesOrderCommand command, DataTable table)
            : base("Edit Sales Order Master Data", command, table)
        {
        }
    }
}
