/*
 * Void callback receiving QuotationMasterColumnChangedEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void MasterColumnChangedEventHandler(QuotationMasterColumnChangedEventArgs e);
}
