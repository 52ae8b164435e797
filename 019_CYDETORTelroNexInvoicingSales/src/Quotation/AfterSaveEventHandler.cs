/*
 * Void callback on QuotationEventArgs, matching AfterDeleteEventHandler's signature exactly.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void AfterSaveEventHandler(QuotationEventArgs e);
}
