namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// The mode a StockTransfer document is opened in; the same New, View and Edit modes as the
    /// other stock documents (StockIssueAction, StockReceiveAction).
    /// </summary>
    public enum StockTransferAction
    {
        New,
        View,
        Edit
    }
}
