namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// AdvanceMode is 0 and BasicMode is 1, so stored values depend on this order.
    /// </summary>
    public enum FilterMode : int
    {
        AdvanceMode,
        BasicMode,
        // The sales reporting criteria's names: the basic (from-to, sorted by debtor) and the
        // advanced search.
        SortedByDebtor = BasicMode, FromTo = BasicMode, Advanced = AdvanceMode,
        // The assembly order outstanding listing (010) starts in Full mode: every filter shown (alias).
        Full = AdvanceMode,
    }
}
