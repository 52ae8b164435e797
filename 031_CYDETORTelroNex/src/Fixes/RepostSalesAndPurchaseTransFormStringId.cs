/*
 * Localizable messages for reposting sales, purchase and stock documents: an admin-only refusal, a
 * success notice, then one progress line per document type with a single {0} argument. The
 * progress lines fall into three groups, in the order sales, purchase, stock.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region RepostSalesAndPurchaseTransFormStringId

    [LocalizableString]
    public enum RepostSalesAndPurchaseTransFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("Repost Sales/Purchase/Stock Transactions completed successfully.")]
        ShowMessage_SuccessRepostSalesPurchaseStockTrans,
        /// <summary>
        /// Sales group: quotation, sales order, delivery order, invoice, cash sale, credit note,
        /// debit note, cancelled sales order, delivery return.
        /// </summary>
        [DefaultString("Repost Quotation {0}")]
        RepostQuotation,
        [DefaultString("Repost Sales Order {0}")]
        RepostSalesOrder,
        [DefaultString("Repost D/O {0}")]
        RepostDO,
        [DefaultString("Repost Invoice {0}")]
        RepostInvoice,
        [DefaultString("Repost Cash Sale {0}")]
        RepostCashSale,
        [DefaultString("Repost Credit Note {0}")]
        RepostCreditNote,
        [DefaultString("Repost Debit Note {0}")]
        RepostDebitNote,
        [DefaultString("Repost Cancel Sales Order {0}")]
        RepostCancelSO,
        [DefaultString("Repost Delivery Return {0}")]
        RepostDeliveryReturn,
        /// <summary>
        /// Purchase group: eight types from request quotation to goods return, with no debit-note
        /// or credit-note entries.
        /// </summary>
        [DefaultString("Repost Request Quotation {0}")]
        RepostRequestQuotation,
        [DefaultString("Repost Purchase Order {0}")]
        RepostPurchaseOrder,
        [DefaultString("Repost Goods Received Note {0}")]
        RepostGoodsReceivedNote,
        [DefaultString("Repost Purchase Invoice {0}")]
        RepostPurchaseInvoice,
        [DefaultString("Repost Cash Purchase {0}")]
        RepostCashPurchase,
        [DefaultString("Repost Purchase Return {0}")]
        RepostPurchaseReturn,
        [DefaultString("Repost Cancel Purchase Order {0}")]
        RepostCancelPO,
        [DefaultString("Repost Goods Return {0}")]
        RepostGoodsReturn,
        /// <summary>
        /// Stock group has four types. Members take implicit values in declaration order, so adding
        /// new ones at the end keeps existing numbers unchanged.
        /// </summary>
        [DefaultString("Repost Stock Adjustment {0}")]
        RepostStockAdjustment,
        [DefaultString("Repost Stock Transfer {0}")]
        RepostStockTransfer,
        [DefaultString("Repost Stock Issue {0}")]
        RepostStockIssue,
        [DefaultString("Repost Stock Receive {0}")]
        RepostStockReceive,
    }

    #endregion // RepostSalesAndPurchaseTransFormStringId
}
