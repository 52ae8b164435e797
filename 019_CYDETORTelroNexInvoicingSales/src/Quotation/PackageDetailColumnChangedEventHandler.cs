/*
 * Void callback receiving QuotationPackageDetailColumnChangedEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void PackageDetailColumnChangedEventHandler(QuotationPackageDetailColumnChangedEventArgs e);
}
