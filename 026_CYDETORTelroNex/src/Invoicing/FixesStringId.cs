using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// The document type members repeat most CurrentDocType names as display text, but they are
    /// separate values with their own numbering.
    /// </summary>
    [LocalizableString]
    public enum FixesStringId
    {
        [DefaultString("Start Fixing")]
        StartFix,

        [DefaultString("Start Fix Assembly Order")]
        StartFixAssemblyOrder,

        [DefaultString("Done")]
        Done,

        [DefaultString("Checking DocType")]
        CheckingDocType,

        /// <summary>
        /// {0} receives a document type name such as "Invoice".
        /// </summary>
        [DefaultString("Checking {0} Transaction")]
        CheckingTransaction,

        [DefaultString("Fixing {0}.")]
        Fixing,

        /// <summary>
        /// {0} is what is being fixed, and {1} is the source it comes from.
        /// </summary>
        [DefaultString("Fixing {0} From {1}")]
        FixingFrom,

        [DefaultString("Quotation")]
        Quotation,

        [DefaultString("Sales Order")]
        SalesOrder,

        [DefaultString("Delivery Order")]
        DeliveryOrder,

        [DefaultString("Invoice")]
        Invoice,

        [DefaultString("Cash Sale")]
        CashSale,

        [DefaultString("Credit Note")]
        CreditNote,

        [DefaultString("Debit Note")]
        DebitNote,

        [DefaultString("Delivery Return")]
        DeliveryReturn,

        [DefaultString("Cancel S/O")]
        CancelSO,

        [DefaultString("Request Quotation")]
        RequestForQuotation,

        [DefaultString("Purchase Order")]
        PurchaseOrder,

        /// <summary>
        /// The member name is GoodsReceiveNote, which differs from
        /// CurrentDocType.GoodsReceivedNote, so mapping between the two enums by name will not
        /// match.
        /// </summary>
        [DefaultString("Goods Receive Note")]
        GoodsReceiveNote,

        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,

        [DefaultString("Cash Purchase")]
        CashPurchase,

        [DefaultString("Purchase Return")]
        PurchaseReturn,

        [DefaultString("Goods Return")]
        GoodsReturn,

        [DefaultString("Cancel P/O")]
        CancelPO,

        [DefaultString("Stock Receive")]
        StockReceive,

        [DefaultString("Stock Issue")]
        StockIssue,

        [DefaultString("Stock Assembly")]
        StockAssembly,

        [DefaultString("Stock Transfer")]
        StockTransfer,

        [DefaultString("Stock Write Off")]
        StockWriteOff,

        [DefaultString("Fix Partial Transfer Qty In {0}")]
        FixPartialTransferQty,

        [DefaultString("Fix Partial Transfer From Doc No {0}")]
        FixPartialTransferFromDocNo,
    }
}
