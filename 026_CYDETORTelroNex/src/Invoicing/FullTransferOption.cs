namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Values are positional: FullDetails is 0, OneDocumentToOneItem is 1 and ManyDocumentToOneItem
    /// is 2.
    /// </summary>
    public enum FullTransferOption : int
    {
        FullDetails,
        OneDocumentToOneItem,
        ManyDocumentToOneItem,
        // Names SalesDocument.cs reads for the same values.
        One = FullDetails,
        TwoOrMore = OneDocumentToOneItem,
        TwoOrMoreKeepSingle = ManyDocumentToOneItem,
    }
}
