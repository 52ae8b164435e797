/*
 * Void callback receiving QuotationDetailColumnChangedEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void DetailColumnChangedEventHandler(QuotationDetailColumnChangedEventArgs e);
}
