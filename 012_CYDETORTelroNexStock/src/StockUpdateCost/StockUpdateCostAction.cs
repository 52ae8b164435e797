namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// The mode a StockUpdateCost document is opened in; the same New, View and Edit modes as the
    /// other stock documents (StockIssueAction, StockReceiveAction).
    /// </summary>
    public enum StockUpdateCostAction
    {
        New,
        View,
        Edit
    }
}
