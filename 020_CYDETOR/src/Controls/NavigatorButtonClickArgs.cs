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
        Last,
        // The stock assembly entry (010) reads the step buttons as rgPrev and rgNext (aliases, same values).
        rgPrev = Prev, rgNext = Next
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

}
