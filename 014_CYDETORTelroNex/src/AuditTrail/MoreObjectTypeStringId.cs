/*
 * Lists the display labels for object types: six module names, then Manufacturing and Others, then
 * one label per document or maintenance type, and three system categories. No entry takes a
 * placeholder, so each text is shown as it stands.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    /// <summary>
    /// With no explicit values, each member's number is its position: GL is 0, Others is 7,
    /// ReceiptVoucher is 8 and PlugIns is 57, making 58 members in all. Changing the order
    /// renumbers every later member.
    /// </summary>
    [LocalizableString]
    public enum MoreObjectTypeStringId
    {
        /// <summary>
        /// GL through Stock share their names with the ObjectTypeGL, AR, AP, Sales, Purchase and
        /// Stock entries of AuditTrailCriteriaStringId. Those texts add a {0} slot, while here they
        /// are plain labels.
        /// </summary>
        [DefaultString("G/L")]
        GL,
        [DefaultString("A/R")]
        AR,
        [DefaultString("A/P")]
        AP,
        [DefaultString("Sales")]
        Sales,
        [DefaultString("Purchase")]
        Purchase,
        [DefaultString("Stock")]
        Stock,
        /// <summary>
        /// Manufacturing (6) and Others (7) have no counterpart in AuditTrailCriteriaStringId. With
        /// them in place, the document labels start at 8 here against 24 there.
        /// </summary>
        [DefaultString("Manufacturing")]
        Manufacturing,
        [DefaultString("Others")]
        Others,
        [DefaultString("Receipt Voucher")]
        ReceiptVoucher,
        [DefaultString("Payment Voucher")]
        PaymentVoucher,
        [DefaultString("Journal Voucher")]
        JournalVoucher,
        [DefaultString("Debtor Maintenance")]
        DebtorMaintenance,
        [DefaultString("A/R Invoice")]
        ARInvoice,
        [DefaultString("A/R Payment")]
        ARPayment,
        [DefaultString("A/R Debit Note")]
        ARDebitNote,
        [DefaultString("A/R Credit Note")]
        ARCreditNote,
        [DefaultString("A/R Refund")]
        ARRefund,
        [DefaultString("A/R and A/P Contra")]
        ARAndAPContra,
        [DefaultString("A/R Deposit")]
        ARDeposit,
        [DefaultString("Creditor Maintenance")]
        CreditorMaintenance,
        [DefaultString("A/P Invoice")]
        APInvoice,
        [DefaultString("A/P Payment")]
        APPayment,
        [DefaultString("A/P Debit Note")]
        APDebitNote,
        [DefaultString("A/P Credit Note")]
        APCreditNote,
        [DefaultString("A/P Refund")]
        APRefund,
        [DefaultString("A/P Deposit")]
        APDeposit,
        [DefaultString("Quotation")]
        Quotation,
        [DefaultString("Sales Order")]
        SalesOrder,
        [DefaultString("Delivery Order")]
        DeliveryOrder,
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Cash Sales")]
        CashSales,
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("Debit Note")]
        DebitNote,
        [DefaultString("Cancel S/O")]
        CancelSO,
        [DefaultString("Delivery Return")]
        DeliveryReturn,
        [DefaultString("Consignment")]
        Consignment,
        [DefaultString("Request Quotation")]
        RequestQuotation,
        [DefaultString("Purchase Order")]
        PurchaseOrder,
        [DefaultString("Goods Received Note")]
        GoodsReceivedNote,
        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [DefaultString("Cash Purchase")]
        CashPurchase,
        [DefaultString("Purchase Return")]
        PurchaseReturn,
        [DefaultString("Cancel P/O")]
        CancelPO,
        [DefaultString("Goods Return")]
        GoodsReturn,
        [DefaultString("Supplier Consignment")]
        SupplierConsignment,
        [DefaultString("Item Maintenance")]
        ItemMaintenance,
        [DefaultString("Stock Adjustment")]
        StockAdjustment,
        [DefaultString("Stock Transfer")]
        StockTransfer,
        [DefaultString("Stock Issue")]
        StockIssue,
        [DefaultString("Stock Receive")]
        StockReceive,
        [DefaultString("Stock Write Off")]
        StockWriteOff,
        [DefaultString("Stock UOM Conversion")]
        StockUOMConversion,
        [DefaultString("Stock Update Cost")]
        StockUpdateCost,
        /// <summary>
        /// StockAssemblyOrder (53) comes before StockAssembly (54) here, the reverse of
        /// AuditTrailCriteriaStringId. These two therefore cannot be mapped between the enums by
        /// the fixed offset that fits their neighbours.
        /// </summary>
        [DefaultString("Stock Assembly Order")]
        StockAssemblyOrder,
        [DefaultString("Stock Assembly")]
        StockAssembly,
        [DefaultString("Security")]
        Security,
        [DefaultString("System")]
        System,
        /// <summary>
        /// PlugIns is the last member, so new members added after it keep every existing number.
        /// </summary>
        [DefaultString("Plug-Ins")]
        PlugIns
    }
}
