/*
 * Holds the texts for data-fixing routines: progress messages, the names of sales, purchase and
 * stock documents, and a header and hint for each fix window. Each member's text is the string in
 * its DefaultString attribute. Progress texts take their subject in {0}, and FixingFrom also takes
 * a source in {1}. Values come from declaration order, so these document names do not line up with
 * CurrentDocType's.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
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

        [DefaultString("Checking {0} Transaction")]
        CheckingTransaction,

        [DefaultString("Fixing {0}.")]
        Fixing,

        /// <summary>
        /// FixingFrom needs two arguments: "Invoice" and "Delivery Order" give 'Fixing Invoice From
        /// Delivery Order'.
        /// </summary>
        [DefaultString("Fixing {0} From {1}")]
        FixingFrom,

        /// <summary>
        /// Quotation is the eighth member, value 7, after the seven progress texts, while
        /// CurrentDocType.Quotation is 0. Casting between the enums would give StartFix here, so
        /// the two must be matched by name, not by number.
        /// </summary>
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
        /// The member is GoodsReceiveNote, while CurrentDocType spells GoodsReceivedNote, so
        /// matching by name needs this one case handled.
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

        /// <summary>
        /// The five stock document names from here to StockWriteOff have no counterpart in
        /// CurrentDocType, which in turn has Consignment, SupplierConsignment and None with no text
        /// here.
        /// </summary>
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

        /// <summary>
        /// FixPartialTransferQty places {0} after 'In'; FixPartialTransferFromDocNo takes a
        /// document number in {0}.
        /// </summary>
        [DefaultString("Fix Partial Transfer Qty In {0}")]
        FixPartialTransferQty,

        [DefaultString("Fix Partial Transfer From Doc No {0}")]
        FixPartialTransferFromDocNo,

        // The windows Management Studio opens over these fixes (FormInvoicingFix and its
        // subclasses): each window's header and hint, and what it says when its fix is done.
        [DefaultString("Fix Further Description and Note")]
        FixFurtherDescriptionNote,

        /// <summary>
        /// No header or hint here has a placeholder, so each is shown exactly as written.
        /// </summary>
        [DefaultString("Converts plain-text further descriptions and notes to rich text.")]
        FixFurtherDescriptionNoteHint,

        [DefaultString("Fix UOM of Lines without Item Code")]
        FixItemCodeNullUOM,

        [DefaultString("Clears the UOM of document lines that have no item code.")]
        FixItemCodeNullUOMHint,

        [DefaultString("Fix Missing Full Transfer Links")]
        FixFullTransferLinkMissing,

        [DefaultString("Restores the links of fully transferred documents to their targets.")]
        FixFullTransferLinkMissingHint,

        [DefaultString("Fix Transfer Links to Deleted Documents")]
        FixDeletedTransferDoc,

        [DefaultString("Clears the transfer links to documents that have been deleted.")]
        FixDeletedTransferDocHint,

        [DefaultString("Fix Incorrect UOM Rate")]
        FixIncorrectRate,

        /// <summary>
        /// This hint names two steps in order: the rate is set from the item first, then the
        /// quantity is recalculated.
        /// </summary>
        [DefaultString("Sets each line's UOM rate to the item's and recalculates its quantity.")]
        FixIncorrectRateHint,

        [DefaultString("Fix Assembly Order Transferred Quantity")]
        FixAOTransferQty,

        [DefaultString("Separates the assembly order quantities transferred to purchase orders.")]
        FixAOTransferQtyHint,

        [DefaultString("Fix Bonus Point Transactions")]
        FixBonusPointTrans,

        [DefaultString("Corrects the bonus point transactions of cash sales and deleted documents.")]
        FixBonusPointTransHint,

        /// <summary>
        /// {0} is the window's header, e.g. "Fix Bonus Point Transactions".
        /// </summary>
        [DefaultString("{0} completed successfully.")]
        ShowMessage_FixCompleted,

        /// <summary>
        /// {0} is FixDeletedTransferDocResult.TotalCount.
        /// </summary>
        [DefaultString("{0} transfer link(s) to deleted documents cleared.")]
        ShowMessage_DeletedTransferLinksCleared,
    }
}
