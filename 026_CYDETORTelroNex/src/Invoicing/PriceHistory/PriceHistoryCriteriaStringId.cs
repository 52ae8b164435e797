/*
 * Holds localizable captions for price history criteria: sales and purchase document type names,
 * point of sales, debtor, creditor and stock filter labels, and the option lines of the report.
 * Each member's DefaultString is its English text. Members containing {0} are templates that
 * expect one value when formatted.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    /// <summary>
    /// Members are numbered implicitly by position, so inserting one anywhere but the end changes
    /// the integer value of every member after it.
    /// </summary>
    [LocalizableString()]
    public enum PriceHistoryCriteriaStringId
    {
        //Sales Document Type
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

        [DefaultString("Debit Note")]
        DebitNote,

        [DefaultString("Credit Note")]
        CreditNote,

        [DefaultString("Cancel Sales Order")]
        CancelSalesOrder,

        [DefaultString("Delivery Return")]
        DeliveryReturn,


        //Purchase Document Type
        [DefaultString("Request For Quotation")]
        RequestForQuotation,

        [DefaultString("Purchase Order")]
        PurchaseOrder,

        [DefaultString("Goods Received")]
        GoodsReceived,

        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,

        [DefaultString("Cash Purchase")]
        CashPurchase,

        [DefaultString("Purchase Return")]
        PurchaseReturn,

        [DefaultString("Cancel Purchase Order")]
        CancelPurchaseOrder,

        [DefaultString("Goods Return")]
        GoodsReturn,


        //Point of Sales
        [DefaultString("Point Of Sales")]
        PointOfSales,


        //Criteria
        [DefaultString("Debtor")]
        Debtor,

        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("Area Code")]
        AreaCode,

        [DefaultString("Debtor Type")]
        DebtorType,


        /// <summary>
        /// Creditor, CreditorType and PurchaseAgent are the purchase-side counterparts of Debtor,
        /// DebtorType and SalesAgent above.
        /// </summary>
        [DefaultString("Creditor")]
        Creditor,

        [DefaultString("Creditor Type")]
        CreditorType,

        [DefaultString("Purchase Agent")]
        PurchaseAgent,


        /// <summary>
        /// The stock filters close the criteria labels; StockLocation is the last label before the
        /// report option texts.
        /// </summary>
        [DefaultString("Stock Item")]
        StockItem,

        [DefaultString("Stock Group")]
        StockGroup,

        [DefaultString("Stock Item Type")]
        StockItemType,

        [DefaultString("Stock Location")]
        StockLocation,


        //Report Options
        [DefaultString("Filter Options: From Date: {0}")]
        FilterFromDate,

        /// <summary>
        /// Unlike FilterFromDate, this text has no "Filter Options:" prefix; its {0} slot takes the
        /// end date.
        /// </summary>
        [DefaultString("To Date: {0}")]
        FilterToDate,


        /// <summary>
        /// The four GroupBy members hold whole option lines whose last words match the default
        /// texts of the GroupStringId members. Nothing in either enum links the two sets.
        /// </summary>
        [DefaultString("Other Options:  Group By: Debtor Code")]
        GroupByDebtorCode,

        [DefaultString("Other Options:  Group By: Creditor Code")]
        GroupByCreditorCode,

        [DefaultString("Other Options:  Group By: Debtor And Creditor Code")]
        GroupByDebtorAndCreditorCode,

        [DefaultString("Other Options:  Group By: Item Code")]
        GroupByItemCode,

        /// <summary>
        /// Branch and batch each appear as a sub-grouping label followed by its own "Include Empty"
        /// label.
        /// </summary>
        [DefaultString("Sub Group By Branch")]
        SubGroupByBranch,

        [DefaultString("Include Empty Branch")]
        IncludeEmptyBranch,

        [DefaultString("Sub Group By Batch")]
        SubGroupByBatch,

        [DefaultString("Include Empty Batch")]
        IncludeEmptyBatch,

        /// <summary>
        /// The sales and purchase document type lines each hold a single {0} slot for the document
        /// type text.
        /// </summary>
        [DefaultString("Sales Doc. Type: {0}")]
        SalesDocType,

        [DefaultString("Purchase Doc. Type: {0}")]
        PurchaseDocType,

        /// <summary>
        /// Unlike TransferType.None, this None has no fixed value, and it moves if members are
        /// added above it.
        /// </summary>
        [DefaultString("None")]
        None,

        /// <summary>
        /// This is the last member, so appending new captions after it leaves every existing value
        /// unchanged.
        /// </summary>
        [DefaultString("Show Only Most Recently")]
        ShowOnlyMostRecently,
    }
}
