/*
 * Void callback on QuotationEventArgs, with the same signature as the after-save and after-delete
 * handlers.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void NewDocumentEventHandler(QuotationEventArgs e);
}
