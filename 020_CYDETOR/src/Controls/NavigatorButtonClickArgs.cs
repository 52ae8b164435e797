namespace CYDETOR.Controls
{
    /// <summary>
    /// Record navigation targets: the first or last record, or one step back or forward.
    /// </summary>
    public enum NavigatorButtonType
    {
        First,
        Prev,
        Next,
        Last
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

}
