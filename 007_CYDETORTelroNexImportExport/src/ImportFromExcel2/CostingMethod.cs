/*
 * Names the costing methods available to items in this import.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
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
