namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    /// <summary>
    /// The mode a StockWriteOff document is opened in; the same New, View and Edit modes as the
    /// other stock documents (StockIssueAction, StockReceiveAction).
    /// </summary>
    public enum StockWriteOffAction
    {
        New,
        View,
        Edit
    }
}
