/*
 * Void callback receiving QuotationBeforeNewDetailEventArgs as its only argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void BeforeNewDetailEventHandler(QuotationBeforeNewDetailEventArgs e);
}
