/*
 * Localizable captions for the serial number quantity check criteria. They cover document type
 * names grouped as sales, purchase, stock and opening balance, then a None choice, then four
 * filter lines that each take one {0} value. Members are numbered by position, so inserting a
 * document type renumbers every member below it, including None and the filter templates.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    [LocalizableString()]
    public enum SNQtyCriteriaStringId
    {
        //Sales Document Type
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

        /// <summary>
        /// Consignment and PointOfSale are listed with the sales document types, and
        /// SupplierConsignment closes the purchase group.
        /// </summary>
        [DefaultString("Consignment")]
        Consignment,

        [DefaultString("Point Of Sale")]
        PointOfSale,


        //Purchase Document Type
        [DefaultString("Goods Receive")]
        GoodsReceive,

        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,

        [DefaultString("Cash Purchase")]
        CashPurchase,

        [DefaultString("Purchase Return")]
        PurchaseReturn,

        [DefaultString("Goods Return")]
        GoodsReturn,

        [DefaultString("Supplier Consignment")]
        SupplierConsignment,


        //Stock Document Type
        [DefaultString("Stock Assembly")]
        StockAssembly,

        [DefaultString("Stock Issue")]
        StockIssue,

        [DefaultString("Stock Receive")]
        StockReceive,

        [DefaultString("Stock Write Off")]
        StockWriteOff,

        [DefaultString("Stock Adjustment")]
        StockAdjustment,

        [DefaultString("Stock Transfer")]
        StockTransfer,


        //Opening Balance Document Type
        [DefaultString("Opening Balance")]
        OpeningBalance,


        /// <summary>
        /// None follows the 21 document types, numbered zero to twenty, so its implicit value is
        /// 21.
        /// </summary>
        [DefaultString("None")]
        None,


        //Filter Options
        [DefaultString("Sales Doc. Type: {0}")]
        SalesDocType,

        [DefaultString("Purchase Doc. Type: {0}")]
        PurchaseDocType,

        [DefaultString("Stock Doc. Type: {0}")]
        StockDocType,

        /// <summary>
        /// This fourth template matches the opening balance group, which has a single member,
        /// OpeningBalance.
        /// </summary>
        [DefaultString("Opening Balance Doc. Type: {0}")]
        OpeningBalanceDocType,
    }
}
