/*
 * Declares the localizable text pieces that describe an audit trail inquiry's search criteria:
 * date bounds, event type and its action names, keyword and computer-name filters, object-type
 * labels, document-type labels and filter-option lines. Each member pairs a name with a
 * [DefaultString] text. Entries with {0} take one value from the caller, while the rest are fixed
 * labels. Several texts come in two forms, one starting with "Search Criteria:" and one without
 * it, so a caller can pick the leading or the following form.
 */
using System;
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    /// <summary>
    /// Members have no explicit values, so each one's number is its position counting from zero:
    /// FromDate is 0, ObjectTypeGL is 18, ReceiptVoucher is 24 and FilterOptions is 75. Inserting,
    /// removing or reordering a member shifts the number of every member after it, so any place
    /// that keeps these as integers would then read a different entry.
    /// </summary>
    [LocalizableString]
    public enum AuditTrailCriteriaStringId
    {
        /// <summary>
        /// {0} is a date string.
        /// </summary>
        [DefaultString("From Date: {0}")]
        FromDate,
        /// <summary>
        /// {0} is a date string.
        /// </summary>
        [DefaultString("To Date: {0}")]
        ToDate,
        /// <summary>
        /// {0} is an event type.
        /// </summary>
        [DefaultString("Event Type: {0}")]
        EventType,
        /// <summary>
        /// New.
        /// </summary>
        [DefaultString("New")]
        New,
        /// <summary>
        /// Edit.
        /// </summary>
        [DefaultString("Edit")]
        Edit,
        /// <summary>
        /// Delete.
        /// </summary>
        [DefaultString("Delete")]
        Delete,
        /// <summary>
        /// Cancel.
        /// </summary>
        [DefaultString("Cancel")]
        Cancel,
        /// <summary>
        /// Uncancel.
        /// </summary>
        [DefaultString("Uncancel")]
        Uncancel,
        /// <summary>
        /// Approve.
        /// </summary>
        [DefaultString("Approve")]
        Approve,
        /// <summary>
        /// Print.
        /// </summary>
        [DefaultString("Print")]
        Print,
        /// <summary>
        /// Login.
        /// </summary>
        [DefaultString("Login")]
        Login,
        /// <summary>
        /// Execute SQL.
        /// </summary>
        [DefaultString("ExecuteSQL")]
        ExecuteSQL,
        /// <summary>
        /// {0} is a keyword.
        /// </summary>
        [DefaultString("Search Criteria: Description: {0}")]
        SearchCriteriaDescription,
        /// <summary>
        /// {0} is a keyword.
        /// </summary>
        [DefaultString("Description: {0}")]
        Description,
        /// <summary>
        /// {0} is a keyword.
        /// </summary>
        [DefaultString("Search Criteria: Event Message: {0}")]
        SearchCriteriaEventMessage,
        /// <summary>
        /// {0} is an event message.
        /// </summary>
        [DefaultString("Event Message: {0}")]
        EventMessage,
        /// <summary>
        /// {0} is a computer name.
        /// </summary>
        [DefaultString("Search Criteria: Computer Name: {0}")]
        SearchCriteriaComputerName,
        /// <summary>
        /// {0} is a computer name.
        /// </summary>
        [DefaultString("Computer Name: {0}")]
        ComputerName,
        /// <summary>
        /// {0} is an Object Types string.
        /// </summary>
        [DefaultString("Object Type: G/L: {0}")]
        ObjectTypeGL,
        /// <summary>
        /// {0} is an Object Types string.
        /// </summary>
        [DefaultString("A/R: {0}")]
        AR,
        /// <summary>
        /// {0} is an Object Types string.
        /// </summary>
        [DefaultString("A/P: {0}")]
        AP,
        /// <summary>
        /// {0} is an Object Types string.
        /// </summary>
        [DefaultString("Sales: {0}")]
        Sales,
        /// <summary>
        /// {0} is an Object Types string.
        /// </summary>
        [DefaultString("Purchase: {0}")]
        Purchase,
        /// <summary>
        /// {0} is an Object Types string.
        /// </summary>
        [DefaultString("Stock: {0}")]
        Stock,
        /// <summary>
        /// From here the document-type labels carry no placeholder. The same names exist in
        /// MoreObjectTypeStringId but at other numbers: ReceiptVoucher is 24 here and 8 there. That
        /// offset of 16 holds through StockUpdateCost, so the two enums can be matched by name but
        /// not by casting the integer.
        /// </summary>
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
        /// <summary>
        /// CreditorMaintenance opens the A/P run, which mirrors the A/R run above except that it
        /// has no contra entry; ARAndAPContra is labelled for both sides.
        /// </summary>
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
        /// <summary>
        /// Quotation through Consignment are the sales document labels, and RequestQuotation
        /// through SupplierConsignment are the purchase ones. "Cancel S/O" and "Cancel P/O" are
        /// stored as whole fixed texts, not built from the Cancel event-type entry.
        /// </summary>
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
        /// StockAssembly comes before StockAssemblyOrder here (69 and 70), while
        /// MoreObjectTypeStringId lists them the other way round (54 and 53). For these two members
        /// alone, the offset of 16 between the enums does not hold.
        /// </summary>
        [DefaultString("Stock Assembly")]
        StockAssembly,
        [DefaultString("Stock Assembly Order")]
        StockAssemblyOrder,
        [DefaultString("Security")]
        Security,
        /// <summary>
        /// Written as AuditTrailCriteriaStringId.System outside the enum, this member does not
        /// clash with the System namespace imported at the top.
        /// </summary>
        [DefaultString("System")]
        System,
        [DefaultString("Plug-Ins")]
        PlugIns,
        /// <summary>
        /// NoFilter is a complete fixed line, and FilterOptions below is the variant that takes its
        /// text in {0}.
        /// </summary>
        [DefaultString("Filter Options: No Filter")]
        NoFilter,
        /// <summary>
        /// As the last member (75), it can be followed by new entries without changing any existing
        /// number.
        /// </summary>
        [DefaultString("Filter Options: {0}")]
        FilterOptions
    }
}
