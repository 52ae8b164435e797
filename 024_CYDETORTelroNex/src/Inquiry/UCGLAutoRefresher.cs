namespace CYDETOR.TelroNex.Inquiry
{
    /// <summary>
    /// Sales is value 0, the enum default; reordering changes stored numbers.
    /// </summary>
    public enum InquiryType
    {
        Sales,
        Purchase,
        Stock,
        Inquiry,
        // The name part 008's inquiry panel reads (alias, same value).
        Sale = Sales,
        // The assembly order entry (010) shows its materials' stock as StockTransfer (alias, same value).
        StockTransfer = Stock,
        // The cash sale entry (019) shows the item's total quantity on hand: the stock inquiry (alias, same value).
        TotalQtyOnHand = Stock,
        // The cash purchase entry (028) shows the creditor's purchase inquiry (alias, same value).
        Creditor = Purchase,
        // The consignment entry (019) shows its debtor's sales inquiry (alias, same value).
        eCashDebitorCode = Sales,
        // The supplier consignment entry (028) shows its creditor's purchase inquiry (alias, same value).
        Cash = Purchase
    }
}
