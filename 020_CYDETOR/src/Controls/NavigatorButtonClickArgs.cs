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
        rgPrev = Prev, rgNext = Next,
        // Part 027's A/R and A/P document edit windows' names for the same buttons (aliases, same values).
        Previous = Prev, Prior = Prev, BackToBegin = First, BackOneStep = Prev, ForwardOneStep = Next, ForwardToEnd = Last
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

}
