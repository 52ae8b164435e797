/*
 * Void callback on QuotationEventArgs, with the same signature as AfterSaveEventHandler.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void AfterDeleteEventHandler(QuotationEventArgs e);
}
