namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// The transfer window's (FormSalesDocumentTransfer) tabs in their order: the full transfer
    /// tab first, the partial transfer tab second (the saved tab index is one of these).
    /// </summary>
    public enum TabPageIndex
    {
        Full,
        Partial
    }
}
