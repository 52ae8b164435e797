/*
 * Void callback receiving QuotationOnSaveEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void OnSaveEventHandler(QuotationOnSaveEventArgs e);
}
