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
        // Names PurchaseDocument reads for the same values: every line of each document, one
        // line per document, one line for all the documents.
        AllItemDetail = FullDetails,
        DocLevel = OneDocumentToOneItem,
        Summary = ManyDocumentToOneItem,
        // Names the data upgrade (004) passes when it re-creates an old document's full transfer
        // from its one source document: every line, whole quantities and FOC lines included.
        OneDocumentPerFullTransfer = FullDetails, WholeQty = FullDetails, All = FullDetails,
        IncludeFOC = FullDetails, Disabled = FullDetails, Transfer = FullDetails, Pending = FullDetails,
        // The sales transfer window's (019) names, by the stored options it reads them from ("1",
        // "2", "3": one line per document, one line for all, every line).
        NewDocument = OneDocumentToOneItem, AutoMergeExistingDocument = ManyDocumentToOneItem, ExistingDocument = FullDetails,
    }
}
