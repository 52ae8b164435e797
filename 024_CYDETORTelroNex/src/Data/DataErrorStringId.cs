/*
 * Supplies localizable names of accounting record kinds. These run from bank, currency and balance
 * records, through the A/R and A/P, sales, purchase and stock documents, to the cash book,
 * journal, payment method and tax transaction entries. Many document kinds appear as a header
 * member followed by a Detail member whose text is the header text plus " Detail". The 97 members
 * take the implicit values 0 to 96 in declaration order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Data
{
    #region DataErrorStringId
    [LocalizableString]
    public enum DataErrorStringId
    {
        /// <summary>
        /// BankReconciliation opens the list at value 0; inserting a member anywhere shifts the
        /// value of every member after it.
        /// </summary>
        [DefaultString("Bank Reconciliation")]
        BankReconciliation,
        [DefaultString("Bank Transaction")]
        BankTransaction,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("Period Balance")]
        PeriodBalance,
        [DefaultString("Opening Balance")]
        OpeningBalance,
        /// <summary>
        /// The member is named TaxType, but its default text reads "Tax Code"; its value is 5.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        /// <summary>
        /// The A/R deposit group holds values 6 to 8: the deposit, its detail and a refund detail,
        /// with no separate refund header member.
        /// </summary>
        [DefaultString("A/R Deposit")]
        ARDeposit,
        [DefaultString("A/R Deposit Detail")]
        ARDepositDetail,
        [DefaultString("A/R Deposit Refund Detail")]
        ARDepositRefundDetail,
        /// <summary>
        /// Mirrors the A/R deposit group for A/P, at values 9 to 11.
        /// </summary>
        [DefaultString("A/P Deposit")]
        APDeposit,
        [DefaultString("A/P Deposit Detail")]
        APDepositDetail,
        [DefaultString("A/P Deposit Refund Detail")]
        APDepositRefundDetail,
        /// <summary>
        /// A/R documents follow from value 12, each header paired with a Detail member; for
        /// example, ARInvoice is 12 and ARInvoiceDetail is 13.
        /// </summary>
        [DefaultString("A/R Invoice")]
        ARInvoice,
        [DefaultString("A/R Invoice Detail")]
        ARInvoiceDetail,
        [DefaultString("A/R Debit Note")]
        ARDebitNote,
        [DefaultString("A/R Debit Note Detail")]
        ARDebitNoteDetail,
        [DefaultString("A/R Payment")]
        ARPayment,
        [DefaultString("A/R Payment Detail")]
        ARPaymentDetail,
        [DefaultString("A/R Credit Note")]
        ARCreditNote,
        [DefaultString("A/R Credit Note Detail")]
        ARCreditNoteDetail,
        [DefaultString("A/R Refund")]
        ARRefund,
        [DefaultString("A/R Refund Detail")]
        ARRefundDetail,
        /// <summary>
        /// ARAPContra, value 22, is a single member with no Detail partner, and it sits between the
        /// A/R block and the A/P block.
        /// </summary>
        [DefaultString("A/R and A/P Contra")]
        ARAPContra,
        /// <summary>
        /// A/P documents, values 23 to 32, repeat the A/R pattern with "A/P" in their texts.
        /// </summary>
        [DefaultString("A/P Invoice")]
        APInvoice,
        [DefaultString("A/P Invoice Detail")]
        APInvoiceDetail,
        [DefaultString("A/P Debit Note")]
        APDebitNote,
        [DefaultString("A/P Debit Note Detail")]
        APDebitNoteDetail,
        [DefaultString("A/P Payment")]
        APPayment,
        [DefaultString("A/P Payment Detail")]
        APPaymentDetail,
        [DefaultString("A/P Credit Note")]
        APCreditNote,
        [DefaultString("A/P Credit Note Detail")]
        APCreditNoteDetail,
        [DefaultString("A/P Refund")]
        APRefund,
        [DefaultString("A/P Refund Detail")]
        APRefundDetail,
        /// <summary>
        /// AccountMaster (33) and GLDetail (34) stand alone between the A/P block and the sales
        /// documents.
        /// </summary>
        [DefaultString("Account Master")]
        AccountMaster,
        [DefaultString("G/L Detail")]
        GLDetail,
        /// <summary>
        /// Sales documents run from Quotation (35) to DeliveryReturnDetail (52); their texts carry
        /// no A/R prefix, so "Invoice" here differs from "A/R Invoice" above.
        /// </summary>
        [DefaultString("Quotation")]
        Quotation,
        [DefaultString("Quotation Detail")]
        QuotationDetail,
        [DefaultString("Sales Order")]
        SalesOrder,
        [DefaultString("Sales Order Detail")]
        SalesOrderDetail,
        [DefaultString("Delivery Order")]
        DeliveryOrder,
        [DefaultString("Delivery Order Detail")]
        DeliveryOrderDetail,
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Invoice Detail")]
        InvoiceDetail,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("Cash Sale Detail")]
        CashSaleDetail,
        [DefaultString("Debit Note")]
        DebitNote,
        [DefaultString("Debit Note Detail")]
        DebitNoteDetail,
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("Credit Note Detail")]
        CreditNoteDetail,
        [DefaultString("Cancel S/O")]
        CancelSO,
        [DefaultString("Cancel S/O Detail")]
        CancelSODetail,
        [DefaultString("Delivery Return")]
        DeliveryReturn,
        [DefaultString("Delivery Return Detail")]
        DeliveryReturnDetail,
        /// <summary>
        /// Purchase documents run from RequestQuotation (53) to GoodsReturnDetail (68).
        /// </summary>
        [DefaultString("Request Quotation")]
        RequestQuotation,
        [DefaultString("Request Quotation Detail")]
        RequestQuotationDetail,
        [DefaultString("Purchase Order")]
        PurchaseOrder,
        [DefaultString("Purchase Order Detail")]
        PurchaseOrderDetail,
        [DefaultString("Goods Receive")]
        GoodsReceive,
        [DefaultString("Goods Receive Detail")]
        GoodsReceiveDetail,
        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [DefaultString("Purchase Invoice Detail")]
        PurchaseInvoiceDetail,
        [DefaultString("Cash Purchase")]
        CashPurchase,
        [DefaultString("Cash Purchase Detail")]
        CashPurchaseDetail,
        [DefaultString("Purchase Return")]
        PurchaseReturn,
        [DefaultString("Purchase Return Detail")]
        PurchaseReturnDetail,
        [DefaultString("Cancel P/O")]
        CancelPO,
        [DefaultString("Cancel P/O Detail")]
        CancelPODetail,
        [DefaultString("Goods Return")]
        GoodsReturn,
        [DefaultString("Goods Return Detail")]
        GoodsReturnDetail,
        /// <summary>
        /// Stock documents run from StockTransfer (69) to SupplierConsignmentDetail (88), including
        /// both consignment kinds, each header followed by its Detail.
        /// </summary>
        [DefaultString("Stock Transfer")]
        StockTransfer,
        [DefaultString("Stock Transfer Detail")]
        StockTransferDetail,
        [DefaultString("Stock Adjustment")]
        StockAdjustment,
        [DefaultString("Stock Adjustment Detail")]
        StockAdjustmentDetail,
        [DefaultString("Stock Issue")]
        StockIssue,
        [DefaultString("Stock Issue Detail")]
        StockIssueDetail,
        [DefaultString("Stock Receive")]
        StockReceive,
        [DefaultString("Stock Receive Detail")]
        StockReceiveDetail,
        [DefaultString("Stock Write Off")]
        StockWriteOff,
        [DefaultString("Stock Write Off Detail")]
        StockWriteOffDetail,
        [DefaultString("Stock UOM Conversion")]
        StockUOMConversion,
        [DefaultString("Stock UOM Conversion Detail")]
        StockUOMConversionDetail,
        [DefaultString("Stock Update Cost")]
        StockUpdateCost,
        [DefaultString("Stock Update Cost Detail")]
        StockUpdateCostDetail,
        [DefaultString("Stock Assembly")]
        StockAssembly,
        [DefaultString("Stock Assembly Detail")]
        StockAssemblyDetail,
        [DefaultString("Consignment")]
        Consignment,
        [DefaultString("Consignment Detail")]
        ConsignmentDetail,
        [DefaultString("Supplier Consignment")]
        SupplierConsignment,
        [DefaultString("Supplier Consignment Detail")]
        SupplierConsignmentDetail,
        /// <summary>
        /// StockDetail, value 89, stands alone without a matching header member.
        /// </summary>
        [DefaultString("Stock Detail")]
        StockDetail,
        /// <summary>
        /// CashBook (90) is followed by two detail members, CashBookDetail (91) and
        /// CashBookPaymentDetail (92).
        /// </summary>
        [DefaultString("Cash Book")]
        CashBook,
        [DefaultString("Cash Book Detail")]
        CashBookDetail,
        [DefaultString("Cash Book Payment Detail")]
        CashBookPaymentDetail,
        /// <summary>
        /// JournalEntry and JournalEntryDetail take the values 93 and 94.
        /// </summary>
        [DefaultString("Journal Entry")]
        JournalEntry,
        [DefaultString("Journal Entry Detail")]
        JournalEntryDetail,
        /// <summary>
        /// PaymentMethod (95) and TaxTransaction (96) close the list; members appended after
        /// TaxTransaction leave every existing value unchanged.
        /// </summary>
        [DefaultString("Payment Method")]
        PaymentMethod,
        [DefaultString("Tax Transaction")]
        TaxTransaction
    }
    #endregion
}
