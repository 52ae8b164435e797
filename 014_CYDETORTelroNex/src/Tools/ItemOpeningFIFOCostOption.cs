/*
 * Choice between one-level and multiple-level FIFO cost for item opening balances.
 */
namespace CYDETOR.TelroNex.Tools
{
    public enum ItemOpeningFIFOCostOption
    {
        OneLevelFIFOCost,
        MultipleLevelFIFOCost
    }
}
