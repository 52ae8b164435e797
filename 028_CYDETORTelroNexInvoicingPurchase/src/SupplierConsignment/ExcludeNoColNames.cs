/*
 * Two values: Exclude3ColNames is 0 and Exclude4ColNames is 1.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public enum ExcludeNoColNames
    {
        Exclude3ColNames,
        Exclude4ColNames,
    }
}
