namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// The invoice Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// invoice read-only through the command's View.
    /// </summary>
    public class FormInvoiceFind : FormSalesDocumentFind
    {
        public FormInvoiceFind(InvoiceCommand cmd)
            : base("Find Invoice", delegate(string docNo)
            {
                Invoice doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormInvoiceCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
