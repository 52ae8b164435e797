namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// The invoice entry window FormXxxCmd opens by name; the product's own entry window is not
    /// part of the project, so this is the plain one (FormSalesDocumentEntry) over the document's
    /// master and detail tables, saving through the document.
    /// </summary>
    public class FormInvoiceEntry : FormSalesDocumentEntry
    {
        public FormInvoiceEntry(Invoice doc)
            : base("Invoice " + doc.DocNo.ToString(), doc.DataTableMaster, doc.DataTableDetail, doc.Action == CYDETOR.TelroNex.Invoicing.Action.View, delegate { doc.Save(); })
        {
        }
    }
}
