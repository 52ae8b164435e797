/*
 * Two print filters, with Outstanding as 0 and the default; unlike the enums around it, this one
 * carries no display-text attributes.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public enum PrintOption
    {
        Outstanding,
        Compeleted
    }
}
