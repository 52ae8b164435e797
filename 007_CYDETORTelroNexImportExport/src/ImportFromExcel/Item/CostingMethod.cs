/*
 * Lists the costing methods that an imported item can use.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item
{
    public enum CostingMethod
    {
        FixedCost,
        WeightedAverage,
        FIFO,
        LIFO,
        MostRecently
    }
}
