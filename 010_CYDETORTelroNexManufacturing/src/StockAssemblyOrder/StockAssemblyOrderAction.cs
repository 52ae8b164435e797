/*
 * Order document mode: New = 0 (the default), View = 1, Edit = 2.
 */
namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public enum StockAssemblyOrderAction
    {
        New,
        View,
        Edit
    }
}
