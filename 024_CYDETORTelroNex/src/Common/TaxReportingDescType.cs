namespace CYDETOR.TelroNex.Common
{
    /// <summary>
    /// Which tax-payable wording a document's tax summary takes, from the tax codes of its lines:
    /// GST, SST sales tax, SST service tax, or none of these (the non-GST wording). CommonFunction
    /// keeps the greatest value met on a document, so when codes are mixed the later member wins.
    /// </summary>
    public enum TaxReportingDescType
    {
        OtherTaxDesc = 0,
        GSTDesc,
        SalesTaxDesc,
        ServiceTaxDesc
    }
}
