namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// The mode a StockUOMConversion document is opened in; the same New, View and Edit modes as the
    /// other stock documents (StockIssueAction, StockReceiveAction).
    /// </summary>
    public enum StockUOMConversionAction
    {
        New,
        View,
        Edit
    }
}
