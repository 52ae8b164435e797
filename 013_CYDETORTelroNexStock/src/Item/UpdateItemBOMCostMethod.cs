/*
 * Cost sources for updating item B.O.M cost: standard cost or up-to-date cost.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    public enum UpdateItemBOMCostMethod
    {
        StandardCost,
        UpToDateCost,
    }

}
