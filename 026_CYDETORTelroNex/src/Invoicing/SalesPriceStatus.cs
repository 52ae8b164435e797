/*
 * Three price-limit results. OverMaxSalesPrice is zero, so default(SalesPriceStatus) is not
 * Normal.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public enum SalesPriceStatus
    {
        OverMaxSalesPrice, LowerMinSalesPrice, Normal
    }
}
