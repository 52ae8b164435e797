/*
 * Chooses which cost to use for items; UpToDateCost is 0 and the default.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    [LocalizableString]
    public enum ItemCostTypeOption
    {
        [DefaultString("Up To Date Cost")]
        UpToDateCost,
        [DefaultString("Stock Assembly Order Cost")]
        StockAssemblyOrderCost
    }
}
