/*
 * Void callback receiving QuotationNewItemPackageEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void NewItemPackageEventHandler(QuotationNewItemPackageEventArgs e);
}
