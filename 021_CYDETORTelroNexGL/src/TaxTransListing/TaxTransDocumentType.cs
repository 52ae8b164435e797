namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Which tax documents a tax transaction listing or tax payment collection takes: all of them,
    /// all but the credit notes (source type RC), or the credit notes only.
    /// </summary>
    public enum TaxTransDocumentType
    {
        All,
        WithoutCN,
        CNOnly
    }
}
