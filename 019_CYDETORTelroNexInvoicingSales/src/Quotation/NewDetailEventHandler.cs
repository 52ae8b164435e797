/*
 * Void callback receiving QuotationNewDetailEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void NewDetailEventHandler(QuotationNewDetailEventArgs e);
}
