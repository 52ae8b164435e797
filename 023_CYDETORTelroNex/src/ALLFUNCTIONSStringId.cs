/*
 * Lists forty-eight function identifiers, each carrying DefaultString text, under an enum marked
 * LocalizableString. The members are exactly the union of those in
 * ALLBANKINGANDGLFUNCTIONSStringId, ALLCUSTOMERFUNCTIONSStringId, ALLSTOCKFUNCTIONSStringId and
 * ALLSUPPLIERFUNCTIONSStringId. Numbers come from this enum's own order, so a name's value here
 * differs from its value in those enums. For example, Item is 30 here but 0 in
 * ALLSTOCKFUNCTIONSStringId, and Debtor is 24 here but 1 in ALLCUSTOMERFUNCTIONSStringId.
 * Translating between them has to go by member name, because an integer cast lands on a different
 * function.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum ALLFUNCTIONSStringId
    {
        /// <summary>
        /// From AccountMaintenance (0) to StockWriteOff (45) the members run alphabetically by
        /// name, ignoring case, which is why AccountMaintenance comes before APCreditNote. A new
        /// member put in its alphabetical slot renumbers every member after it.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Account Maintenance")]
        AccountMaintenance,
        [CYDETOR.Localization.DefaultString("A/P Credit Note")]
        APCreditNote,
        [CYDETOR.Localization.DefaultString("A/P Debit Note")]
        APDebitNote,
        [CYDETOR.Localization.DefaultString("A/P Deposit")]
        APDeposit,
        [CYDETOR.Localization.DefaultString("A/P Invoice")]
        APInvoice,
        [CYDETOR.Localization.DefaultString("A/P Payment")]
        APPayment,
        [CYDETOR.Localization.DefaultString("A/P Refund")]
        APRefund,
        [CYDETOR.Localization.DefaultString("A/R and A/P Contra")]
        ARAndAPContra,
        [CYDETOR.Localization.DefaultString("A/R Credit Note")]
        ARCreditNote,
        [CYDETOR.Localization.DefaultString("A/R Debit Note")]
        ARDebitNote,
        [CYDETOR.Localization.DefaultString("A/R Deposit")]
        ARDeposit,
        [CYDETOR.Localization.DefaultString("A/R Invoice")]
        ARInvoice,
        [CYDETOR.Localization.DefaultString("A/R Payment")]
        ARPayment,
        [CYDETOR.Localization.DefaultString("A/R Refund")]
        ARRefund,
        [CYDETOR.Localization.DefaultString("Bank Reconciliation")]
        BankReconciliation,
        [CYDETOR.Localization.DefaultString("Cancel P/O")]
        CancelPO,
        [CYDETOR.Localization.DefaultString("Cancel S/O")]
        CancelSO,
        [CYDETOR.Localization.DefaultString("Cash Payment")]
        CashPayment,
        [CYDETOR.Localization.DefaultString("Cash Purchase")]
        CashPurchase,
        [CYDETOR.Localization.DefaultString("Cash Receipt")]
        CashReceipt,
        [CYDETOR.Localization.DefaultString("Cash Sale")]
        CashSale,
        /// <summary>
        /// CreditNote (21) and DebitNote (23) are separate members from ARCreditNote, ARDebitNote,
        /// APCreditNote and APDebitNote, so each of the six has its own number.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Credit Note")]
        CreditNote,
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor,
        [CYDETOR.Localization.DefaultString("Debit Note")]
        DebitNote,
        [CYDETOR.Localization.DefaultString("Debtor")]
        Debtor,
        [CYDETOR.Localization.DefaultString("Delivery Order")]
        DeliveryOrder,
        [CYDETOR.Localization.DefaultString("Delivery Return")]
        DeliveryReturn,
        [CYDETOR.Localization.DefaultString("Goods Received Note")]
        GoodsReceivedNote,
        [CYDETOR.Localization.DefaultString("Goods Return")]
        GoodsReturn,
        [CYDETOR.Localization.DefaultString("Invoice")]
        Invoice,
        [CYDETOR.Localization.DefaultString("Item")]
        Item,
        [CYDETOR.Localization.DefaultString("Journal Entry")]
        JournalEntry,
        [CYDETOR.Localization.DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [CYDETOR.Localization.DefaultString("Purchase Order")]
        PurchaseOrder,
        [CYDETOR.Localization.DefaultString("Purchase Return")]
        PurchaseReturn,
        [CYDETOR.Localization.DefaultString("Quotation")]
        Quotation,
        [CYDETOR.Localization.DefaultString("Request Quotation")]
        RequestQuotation,
        [CYDETOR.Localization.DefaultString("Sales Order")]
        SalesOrder,
        [CYDETOR.Localization.DefaultString("Stock Adjustment")]
        StockAdjustment,
        [CYDETOR.Localization.DefaultString("Stock Assembly")]
        StockAssembly,
        [CYDETOR.Localization.DefaultString("Stock Issue")]
        StockIssue,
        [CYDETOR.Localization.DefaultString("Stock Receive")]
        StockReceive,
        [CYDETOR.Localization.DefaultString("Stock Transfer")]
        StockTransfer,
        [CYDETOR.Localization.DefaultString("Stock UOM Conversion")]
        StockUOMConversion,
        [CYDETOR.Localization.DefaultString("Stock Update Cost")]
        StockUpdateCost,
        [CYDETOR.Localization.DefaultString("Stock Write-Off")]
        StockWriteOff,
        /// <summary>
        /// Consignment (46) and SupplierConsignment (47) sit after the alphabetical run. In its
        /// alphabetical slot after CashSale, Consignment would push CreditNote and every later
        /// member up by one.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Consignment")]
        Consignment,
        /// <summary>
        /// This last member is 47, so the values cover 0 to 47 with no gaps.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Supplier Consignment")]
        SupplierConsignment
    }
}
