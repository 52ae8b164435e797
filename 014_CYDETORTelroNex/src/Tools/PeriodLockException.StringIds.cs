/*
 * Message keys for period lock exceptions, each tagged with default English text. A public enum
 * holds the grid caption and its column headers. An internal enum lists default display names for
 * the document and entry functions: G/L, A/R, A/P, bonus point redemption, sales, purchase, stock
 * and bank reconciliation.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Caption plus headers for the period number, function name and user ID columns;
    /// PeriodLockException comes first, so it takes the value 0.
    /// </summary>
    [LocalizableString]
    public enum PeriodLockExceptionColumnStringId
    {
        [DefaultString("Period Lock Exception")]
        PeriodLockException,
        [DefaultString("Period No")]
        PeriodNo,
        [DefaultString("Function Name")]
        FunctionName,
        [DefaultString("User ID")]
        UserID,
    }

    /// <summary>
    /// With implicit numbering, CashBook is 0 and BankReconciliation is 44, so inserting a member
    /// mid-list shifts every later value.
    /// </summary>
    [LocalizableString]
    internal enum PeriodLockExceptionDefaultFunctionNameStringId
    {
        [DefaultString("Cash Book Entry")]
        CashBook,
        [DefaultString("Journal Entry")]
        JournalEntry,
        [DefaultString("A/R Invoice")]
        ARInvoice,
        /// <summary>
        /// ARDN and ARCN are the A/R debit and credit notes; DebitNote and CreditNote further down
        /// are separate sales entries with their own default text.
        /// </summary>
        [DefaultString("A/R Debit Note")]
        ARDN,
        [DefaultString("A/R Credit Note")]
        ARCN,
        [DefaultString("A/R Payment")]
        ARPayment,
        [DefaultString("A/R Refund")]
        ARRefund,
        [DefaultString("A/R Deposit")]
        ARDeposit,
        /// <summary>
        /// Contra spans A/R and A/P, and sits between the two groups.
        /// </summary>
        [DefaultString("A/R and A/P Contra")]
        Contra,
        [DefaultString("A/P Invoice")]
        APInvoice,
        [DefaultString("A/P Debit Note")]
        APDN,
        [DefaultString("A/P Credit Note")]
        APCN,
        [DefaultString("A/P Payment")]
        APPayment,
        [DefaultString("A/P Refund")]
        APRefund,
        [DefaultString("A/P Deposit")]
        APDeposit,
        [DefaultString("Bonus Point Redemption")]
        BonusPointRedemption,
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
        /// <summary>
        /// CancelSO and CancelPO show the abbreviated S/O and P/O forms in their default text.
        /// </summary>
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
        [DefaultString("Stock Adjustment")]
        StockAdjustment,
        [DefaultString("Stock Issue")]
        StockIssue,
        [DefaultString("Stock Receive")]
        StockReceive,
        [DefaultString("Stock Transfer")]
        StockTransfer,
        [DefaultString("Stock Write Off")]
        StockWriteOff,
        [DefaultString("Stock UOM Conversion")]
        StockUOMConversion,
        [DefaultString("Stock Update Cost")]
        StockUpdateCost,
        [DefaultString("Stock Assembly")]
        StockAssembly,
        [DefaultString("Stock Assembly Order")]
        StockAssemblyOrder,
        [DefaultString("Bank Reconciliation")]
        BankReconciliation
    }
}
