/*
 * Void callback receiving QuotationBeforeDeleteEventArgs; handlers return no value.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void BeforeDeleteEventHandler(QuotationBeforeDeleteEventArgs e);
}
