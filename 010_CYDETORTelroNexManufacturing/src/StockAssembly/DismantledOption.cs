/*
 * Three-way dismantled filter; NoFilter is 0, the default value.
 */
namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    public enum DismantledOption
    {
        NoFilter,
        ShowDismantled,
        ShowNonDismantled
    }
}
