/*
 * Document mode: New = 0 (the default), View = 1, Edit = 2.
 */
namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    public enum StockAssemblyAction
    {
        New,
        View,
        Edit
    }
}
