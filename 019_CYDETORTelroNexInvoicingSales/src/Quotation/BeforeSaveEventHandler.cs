/*
 * Void callback on QuotationBeforeSaveEventArgs; no return value reaches the caller.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void BeforeSaveEventHandler(QuotationBeforeSaveEventArgs e);
}
