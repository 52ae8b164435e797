/*
 * Localizable texts for setting note and further-description fields to NULL across master, ledger,
 * sales, purchase and stock records. Two entries format progress and results. The rest are plain
 * labels, each naming one field of one record type, with no placeholders. Most labels come in
 * pairs: a header note and its detail's further description.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region SetRtfValueToNullFormStringId

    [LocalizableString]
    public enum SetRtfValueToNullFormStringId
    {
        /// <summary>
        /// The admin refusal and the generic success notice carry no placeholders and are shown as
        /// written.
        /// </summary>
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("The operation completed successfully.")]
        ShowMessage_OperationSuccessful,
        /// <summary>
        /// Takes three arguments, with the last two printed around a slash: ("Item's Note", 3, 10)
        /// gives "Checking Item's Note 3/10".
        /// </summary>
        [DefaultString("Checking {0} {1}/{2}")]
        Checking,
        /// <summary>
        /// Takes two arguments, {0} before "were set to NULL in" and {1} after it. For example, (5,
        /// "Item's Note") gives "5 were set to NULL in Item's Note".
        /// </summary>
        [DefaultString("{0} were set to NULL in {1}")]
        SetRTFToNull,
        /// <summary>
        /// Master-data labels: item package, debtor, creditor, item (note and further description),
        /// item type, item group, location, price history and serial-number transaction.
        /// </summary>
        [DefaultString("Item Package's Further Description")]
        ItemPackageFurtherDescription,
        [DefaultString("Debtor's Note")]
        DebtorNote,
        [DefaultString("Creditor's Note")]
        CreditorNote,
        [DefaultString("Item's Note")]
        ItemNote,
        [DefaultString("Item's Further Description")]
        ItemFurtherDescription,
        [DefaultString("Item Type's Note")]
        ItemTypeNote,
        [DefaultString("Item Group's Note")]
        ItemGroupNote,
        [DefaultString("Location's Note")]
        LocationNote,
        [DefaultString("Price History's Further Description")]
        PriceHistoryFurtherDescription,
        [DefaultString("Serial Number Transaction's Note")]
        SerialNumTransNote,
        /// <summary>
        /// Cash book and journal entries each have a header note label and a detail
        /// further-description label.
        /// </summary>
        [DefaultString("Cash Book Entry's Note")]
        CashBookEntryNote,
        [DefaultString("Cash Book Entry Detail's Further Description")]
        CashBookEntryDetFurtherDesc,
        [DefaultString("Journal Entry's Note")]
        JournalEntryNote,
        [DefaultString("Journal Entry Detail's Further Description")]
        JournalEntryDetFurtherDesc,
        /// <summary>
        /// A/R and A/P labels name only the header note; there are no detail labels for them.
        /// </summary>
        [DefaultString("A/R Invoice's Note")]
        ARInvoiceNote,
        [DefaultString("A/R Debit Note's Note")]
        ARDebitNoteNote,
        [DefaultString("A/R Credit Note's Note")]
        ARCreditNoteNote,
        [DefaultString("A/R Payment's Note")]
        ARPaymentNote,
        [DefaultString("A/R Refund's Note")]
        ARRefundNote,
        [DefaultString("A/R and A/P Contra's Note")]
        ARAndAPContraNote,
        /// <summary>
        /// This label's text is just "A/R Deposit", with no field name after it, unlike its
        /// neighbours; APDeposit below has the same shape.
        /// </summary>
        [DefaultString("A/R Deposit")]
        ARDeposit,
        [DefaultString("A/P Invoice's Note")]
        APInvoiceNote,
        [DefaultString("A/P Debit Note's Note")]
        APDebitNoteNote,
        [DefaultString("A/P Credit Note's Note")]
        APCreditNoteNote,
        [DefaultString("A/P Payment's Note")]
        APPaymentNote,
        [DefaultString("A/P Refund's Note")]
        APRefundNote,
        [DefaultString("A/P Deposit")]
        APDeposit,
        /// <summary>
        /// Sales labels pair a note with a detail further description for each document type, from
        /// quotation to consignment.
        /// </summary>
        [DefaultString("Quotation's Note")]
        QuotationNote,
        [DefaultString("Quotation Detail's Further Description")]
        QuotationDetFurtherDesc,
        [DefaultString("Sales Order's Note")]
        SalesOrderNote,
        [DefaultString("Sales Order Detail's Further Description")]
        SalesOrderDetFurtherDesc,
        [DefaultString("Delivery Order's Note")]
        DeliveryOrderNote,
        [DefaultString("Delivery Order Detail's Further Description")]
        DeliveryOrderDetFurtherDesc,
        /// <summary>
        /// The invoice detail text reads "Invoice's Detail Further Description", a different word
        /// order from the other detail labels.
        /// </summary>
        [DefaultString("Invoice's Note")]
        InvoiceNote,
        [DefaultString("Invoice's Detail Further Description")]
        InvoiceDetFurtherDesc,
        [DefaultString("Cash Sale's Note")]
        CashSaleNote,
        [DefaultString("Cash Sale Detail's Further Description")]
        CashSaleDetFurtherDesc,
        [DefaultString("Credit Note's Note")]
        CreditNoteNote,
        [DefaultString("Credit Note Detail's Further Description")]
        CreditNoteDetFurtherDesc,
        [DefaultString("Debit Note's Note")]
        DebitNoteNote,
        [DefaultString("Debit Note Detail's Further Description")]
        DebitNoteDetFurtherDesc,
        [DefaultString("Cancel S/O's Note")]
        CancelSONote,
        [DefaultString("Cancel S/O's Detail's Further Description")]
        CancelSODetFurtherDesc,
        /// <summary>
        /// Delivery return and consignment follow the same pairing; consignment does not appear in
        /// RepostSalesAndPurchaseTransFormStringId.
        /// </summary>
        [DefaultString("Delivery Return's Note")]
        DeliveryReturnNote,
        [DefaultString("Delivery Return Detail's Further Description")]
        DeliveryReturnDetFurtherDesc,
        [DefaultString("Consignment's Note")]
        ConsignmentNote,
        [DefaultString("Consignment Detail's Further Description")]
        ConsignmentDetFurtherDesc,
        [DefaultString("Request Quotation's Note")]
        RequestQuotationNote,
        [DefaultString("Request Quotation Detail's Further Description")]
        RequestQuotationDetFurtherDesc,
        /// <summary>
        /// Purchase labels use the same note/detail pairing, from request quotation to supplier
        /// consignment.
        /// </summary>
        [DefaultString("Purchase Order's Note")]
        PurchaseOrderNote,
        [DefaultString("Purchase Order Detail's Further Description")]
        PurchaseOrderDetFurtherDesc,
        [DefaultString("Goods Received Note's Note")]
        GoodsReceivedNoteNote,
        [DefaultString("Goods Received Note Detail's Further Description")]
        GoodsReceivedNoteDetFurtherDesc,
        [DefaultString("Purchase Invoice's Note")]
        PurchaseInvoiceNote,
        [DefaultString("Purchase Invoice Detail's Further Description")]
        PurchaseInvoiceDetFurtherDesc,
        [DefaultString("Cash Purchase's Note")]
        CashPurchaseNote,
        [DefaultString("Cash Purchase Detail's Further Description")]
        CashPurchaseDetFurtherDesc,
        [DefaultString("Purchase Return's Note")]
        PurchaseReturnNote,
        [DefaultString("Purchase Return Detail's Further Description")]
        PurchaseReturnDetFurtherDesc,
        [DefaultString("Cancel P/O's Note")]
        CancelPONote,
        [DefaultString("Cancel P/O Detail's Further Description")]
        CancelPODetFurtherDesc,
        [DefaultString("Goods Return's Note")]
        GoodsReturnNote,
        [DefaultString("Goods Return Detail's Further Description")]
        GoodsReturnDetFurtherDesc,
        /// <summary>
        /// Supplier consignment ends the purchase group, matching Consignment at the end of the
        /// sales group.
        /// </summary>
        [DefaultString("Supplier Consignment's Note")]
        SupplierConsignmentNote,
        [DefaultString("Supplier Consignment Detail's Further Description")]
        SupplierConsignmentDetFurtherDesc,
        /// <summary>
        /// Stock labels pair a note and a detail for each document, except UOM conversion and
        /// update cost, which have a note only.
        /// </summary>
        [DefaultString("Stock Adjustment's Note")]
        StockAdjustmentNote,
        [DefaultString("Stock Adjustment Detail's Further Description")]
        StockAdjustmentDetFurtherDesc,
        [DefaultString("Stock Issue's Note")]
        StockIssueNote,
        [DefaultString("Stock Issue Detail's Further Description")]
        StockIssueDetFurtherDesc,
        [DefaultString("Stock Receive's Note")]
        StockReceiveNote,
        [DefaultString("Stock Receive Detail's Further Description")]
        StockReceiveDetFurtherDesc,
        [DefaultString("Stock Transfer's Note")]
        StockTransferNote,
        [DefaultString("Stock Transfer Detail's Further Description")]
        StockTransferDetFurtherDesc,
        [DefaultString("Stock Write Off's Note")]
        StockWriteOffNote,
        /// <summary>
        /// This member writes out Detail in its name where the others use Det, so it must be
        /// referenced by this exact name.
        /// </summary>
        [DefaultString("Stock Write Off Detail's Further Description")]
        StockWriteOffDetailFurtherDesc,
        [DefaultString("Stock UOM Conversion's Note")]
        StockUOMConversionNote,
        [DefaultString("Stock Update Cost's Note")]
        StockUpdateCostNote,
        [DefaultString("Stock Assembly Order's Note")]
        StockAssemblyOrderNote,
        [DefaultString("Stock Assembly Order Detail's Further Description")]
        StockAssemblyOrderDetFurtherDesc,
        [DefaultString("Stock Assembly's Note")]
        StockAssemblyNote,
        /// <summary>
        /// Members take implicit values from 0 in declaration order; adding a label anywhere but
        /// the end renumbers every label after it.
        /// </summary>
        [DefaultString("Stock Assembly Detail's Further Description")]
        StockAssemblyDetFurtherDesc,
    }

    #endregion // SetRtfValueToNullFormStringId
}
