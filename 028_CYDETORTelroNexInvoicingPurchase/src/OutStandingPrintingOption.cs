namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Which documents an outstanding listing prints, by how far they have been transferred on.
    /// Each document's listing reads its own pair of choices; All (also named Both) takes every
    /// document and is the value a new criteria starts with.
    /// </summary>
    public enum OutStandingPrintingOption
    {
        All,
        Both = All,
        // Request quotation: not yet transferred, or transferred.
        PendingOnly,
        TransferedOnly,
        // Goods received note: not transferred at all.
        NotTransferedOnly,
        // Purchase order: outstanding (with those partly invoiced), or transferred to an invoice.
        TransferedToInvAndPureOutstanding,
        HaveBeenTransferedToInvoice,
        // Delivery order (sales).
        OnlyShowOutStandingDocument,
        DonNotShowOutStandingDocument,
        // Sales order (sales).
        UnTransferredOnly,
        TransferredOnly,
        // Sales order outstanding report: print the detail, or only the outstanding items.
        PrintDetail,
        ShowOutstandingItem
    }
}
