/*
 * Turns a fixed set of English document, function and report names into localized text, falling
 * back to the input itself when a name is not recognized. All the work is one private method of
 * the home form. Its switch maps each accepted spelling to a member of one of three identifier
 * sets (ALLFUNCTIONSStringId, REPORTLINKALLStringId or MainEntryStringId) and passes that member
 * to Localization.Localizer.GetString. Most names are accepted in two shapes, a spaced form such
 * as "A/P Invoice" and a compact form such as "APInvoice", and each pair reaches the same
 * identifier. The method keeps no state of its own, so calls need no particular order.
 */
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : System.Windows.Forms.Form
    {
        /// <summary>
        /// The id must equal a case label exactly, because C# string switches compare ordinally and
        /// case-sensitively. So "a/p invoice", or " A/P Invoice" with a leading space, finds no
        /// case and comes back unchanged. A null id matches no label either and is returned as
        /// null. The localized text is fetched anew on every call and nothing is cached here, so
        /// the caller gets whatever GetString returns at that moment.
        /// </summary>
        private string StringDefaultConversion(string id)
        {
            // Every case label in this switch must be distinct, or the compiler rejects the
            // switch. That is why spellings that differ only in letter case, such as
            // "ProfitAndLossStatement" and "ProfitandLossStatement", can sit here as separate
            // labels. Each case returns directly, so label order has no effect on which one wins,
            // and the #region blocks only group the labels.
            switch (id)
            {
                // Spaced document and function names resolve through ALLFUNCTIONSStringId. For
                // example, "Supplier Consignment" returns
                // GetString(ALLFUNCTIONSStringId.SupplierConsignment). Its compact twin
                // "SupplierConsignment" further down makes the same call, so both spellings show
                // the same text.
                case "Supplier Consignment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment);
                // The A/P and A/R labels keep their slashes. "A/P Credit Note" matches here, but
                // "AP Credit Note" with a space and no slash matches nothing and is returned as
                // typed. Only the fully run-together form "APCreditNote" is handled elsewhere.
                case "A/P Credit Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote);
                case "A/P Debit Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote);
                // "A/P Invoice" resolves to APInvoice, while "Purchase Invoice" further down
                // resolves to PurchaseInvoice. They are separate identifiers, so the two names are
                // looked up independently.
                case "A/P Invoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APInvoice);
                case "A/R Credit Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote);
                case "A/R Debit Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote);
                case "A/R Invoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice);
                // The plain labels from "Sales Order" through "Delivery Return" carry no A/R
                // prefix. "Credit Note" and "A/R Credit Note" are separate labels reaching
                // separate identifiers, CreditNote and ARCreditNote.
                case "Sales Order": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder);
                case "Delivery Order": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder);
                case "Cash Sale": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashSale);
                case "Credit Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CreditNote);
                case "Debit Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.DebitNote);
                case "Cancel S/O": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CancelSO);
                case "Delivery Return": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn);
                case "A/R Payment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARPayment);
                // The contra label spells out "and", so an input written "A/R & A/P Contra" with
                // an ampersand matches no case and falls through to the final return.
                case "A/R and A/P Contra": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra);
                // The two spaced spellings, with and without "for", are aliases: "Request
                // Quotation" and "Request for Quotation" both return
                // GetString(ALLFUNCTIONSStringId.RequestQuotation). Removing either label would
                // make that spelling fall through and appear untranslated.
                case "Request Quotation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                case "Request for Quotation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                case "Purchase Order": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder);
                // "Goods Received Note" must be written out in full. An abbreviated input matches
                // nothing here and comes back as typed.
                case "Goods Received Note": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote);
                case "Purchase Invoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice);
                case "Cash Purchase": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase);
                case "Purchase Return": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn);
                case "Cancel P/O": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CancelPO);
                case "Goods Return": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn);
                case "A/P Payment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APPayment);
                case "A/P Refund": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APRefund);
                case "A/P Deposit": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APDeposit);
                // Stock labels map one to one onto identifiers made of the same words run
                // together; "Stock Write-Off", for instance, maps to StockWriteOff with the hyphen
                // dropped. The compact key "StockWriteOff" further down reaches the same
                // identifier.
                case "Stock Adjustment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment);
                case "Stock Issue": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockIssue);
                case "Stock Receive": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockReceive);
                case "Stock Write-Off": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff);
                case "Stock Update Cost": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost);
                case "Stock UOM Conversion": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion);
                case "Stock Transfer": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer);
                case "Stock Assembly": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly);
                // The ledger, cash and bank labels close the ALLFUNCTIONSStringId part of the
                // spaced block. From the next group on, spaced names resolve through
                // REPORTLINKALLStringId, so a new label must name the identifier set whose member
                // holds its text.
                case "Account Maintenance": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance);
                case "Cash Receipt": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt);
                case "Cash Payment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashPayment);
                case "A/R Refund": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARRefund);
                case "A/R Deposit": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit);
                case "Journal Entry": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry);
                case "Bank Reconciliation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation);

                // Report names from here on resolve through REPORTLINKALLStringId. Identifier
                // spellings do not always follow the label word for word: "Sales Analysis by
                // Document" uses SalesAnalysisbyDocument with a lower-case "by", and "Profit &
                // Loss of Document" drops the ampersand to become ProfitLossofDocument.
                case "Monthly Sales Analysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis);
                case "Sales Analysis by Document": return Localization.Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument);
                case "Profit & Loss of Document": return Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument);
                case "Price History": return Localization.Localizer.GetString(REPORTLINKALLStringId.PriceHistory);
                // These are the debtor report labels. "Outstanding A/R Invoice" resolves to
                // OutstandingARInvoice, a different identifier from ARInvoice, so the report name
                // and the document name are looked up independently.
                case "Debtor Aging": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorAging);
                case "Debtor Balance": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorBalance);
                case "Debtor Statement": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorStatement);
                case "Debtor Collection": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorCollection);
                case "Outstanding A/R Invoice": return Localization.Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice);
                // The label keeps the ampersand with a space on each side, but the identifier
                // ARMonthlySalesCollectionAnalysis does not. The input must contain " & " exactly
                // as written to match.
                case "A/R Monthly Sales & Collection Analysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis);
                case "A/R Analysis By Document": return Localization.Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument);
                case "Overdue Letter": return Localization.Localizer.GetString(REPORTLINKALLStringId.OverdueLetter);


                // The purchase-side report labels mirror the sales-side ones above. "Monthly
                // Purchase & Payment Analysis" has no A/P prefix in its label, so an input
                // carrying that prefix would not match.
                case "Monthly Purchase Analysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis);
                case "Purchase Analysis by Document": return Localization.Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument);
                case "Creditor Aging": return Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorAging);
                case "Creditor Balance": return Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorBalance);
                case "Creditor Statement": return Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorStatement);
                case "Outstanding A/P Invoice": return Localization.Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice);
                case "Monthly Purchase & Payment Analysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis);
                case "A/P Analysis By Document": return Localization.Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument);

                // These stock report labels draw on REPORTLINKALLStringId, unlike the stock
                // transaction labels above, which use ALLFUNCTIONSStringId. So "Stock Aging" here
                // and "Stock Adjustment" there come from different identifier sets.
                case "Stock Card": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockCard);
                case "Stock Balance": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockBalance);
                case "Stock Movement": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockMovement);
                case "Stock Item Profit Margin": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin);
                case "Stock Status": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockStatus);
                case "Reorder Advice": return Localization.Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice);
                case "Inventory Physical Worksheet": return Localization.Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet);
                // "Stock Aging" uses the spelling without an "e". "Stock Ageing" is not a label
                // and would be returned as typed.
                case "Stock Aging": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockAging);
                case "BOM Listing": return Localization.Localizer.GetString(REPORTLINKALLStringId.BOMListing);

                // These are the general ledger report labels. "Profit and Loss Statement", written
                // with "and", maps to ProfitandLossStatement. The earlier "Profit & Loss of
                // Document" maps to a different identifier, so the two are not interchangeable.
                case "Journal of Transaction": return Localization.Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction);
                case "Audit Trail Listing": return Localization.Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing);
                case "Trial Balance": return Localization.Localizer.GetString(REPORTLINKALLStringId.TrialBalance);
                case "Profit and Loss Statement": return Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement);
                case "Balance Sheet Statement": return Localization.Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement);
                case "Account Details": return Localization.Localizer.GetString(REPORTLINKALLStringId.AccountDetails);
                // From here the spaced labels switch to MainEntryStringId. "Multi-Dimens. Sales
                // Analysis" must include the abbreviation with its period and the hyphen;
                // "Multi-Dimensional Sales Analysis" is not a label and returns as typed.
                case "Multi-Dimens. Sales Analysis": return Localization.Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis);
                case "Multi-Dimens. Purchase Analysis": return Localization.Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis);
                case "Stock Assembly Order": return Localization.Localizer.GetString(MainEntryStringId.StockAssemblyOrder);
                case "Cash Transaction": return Localization.Localizer.GetString(MainEntryStringId.CashTransaction);
                case "Top Bottom Sales Ranking": return Localization.Localizer.GetString(MainEntryStringId.TopBottomSalesRanking);
                case "Sales Agent Contribution Report": return Localization.Localizer.GetString(MainEntryStringId.SalesAgentContributionReport);
                #region ALL Report
                // Listing reports come in pairs per document type: a summary label "X Listing
                // Report" and a detail label "X Detail Listing Report", each with its own
                // MainEntryStringId member. Outstanding variants add a third and a fourth label,
                // as the four quotation entries here show.
                case "Quotation Listing Report": return Localization.Localizer.GetString(MainEntryStringId.QuotationListingReport);
                case "Quotation Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.QuotationDetailListingReport);
                case "Outstanding Quotation Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport);
                case "Outstanding Quotation Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport);
                case "Sales Order Listing Report": return Localization.Localizer.GetString(MainEntryStringId.SalesOrderListingReport);
                case "Sales Order Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport);
                case "Outstanding Sales Order Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport);
                case "Outstanding Sales Order Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport);
                // The delivery order listing labels follow the same four-way split of summary,
                // detail, outstanding summary and outstanding detail, each reaching its own
                // MainEntryStringId member.
                case "Delivery Order Listing Report": return Localization.Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport);
                case "Delivery Order Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport);
                case "Outstanding Delivery Order Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport);
                case "Outstanding Delivery Order Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport);
                case "Invoice Listing Report": return Localization.Localizer.GetString(MainEntryStringId.InvoiceListingReport);
                case "Invoice Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport);
                case "Cash Sale Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CashSaleListingReport);
                case "Cash Sale Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport);
                case "Credit Note Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CreditNoteListingReport);
                case "Credit Note Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport);
                case "Debit Note Listing Report": return Localization.Localizer.GetString(MainEntryStringId.DebitNoteListingReport);
                case "Debit Note Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport);
                case "Cancel S/O Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CancelSOListingReport);
                case "Cancel S/O Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CancelSODetailListingReport);
                case "Delivery Return Listing Report": return Localization.Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport);
                case "Delivery Return Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport);
                case "Consignment Listing Report": return Localization.Localizer.GetString(MainEntryStringId.ConsignmentListingReport);
                case "Consignment Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport);

                // The purchase-side listing reports keep the same pairing. For example, "Purchase
                // Order Listing Report" resolves to PurchaseOrderListingReport and "Purchase Order
                // Detail Listing Report" to PurchaseOrderDetailListingReport.
                case "Request Quotation Listing Report": return Localization.Localizer.GetString(MainEntryStringId.RequestQuotationListingReport);
                case "Request Quotation Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport);
                case "Purchase Order Listing Report": return Localization.Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport);
                case "Purchase Order Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport);
                case "Outstanding Purchase Order Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport);
                case "Outstanding Purchase Order Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport);
                case "Goods Received Note Listing Report": return Localization.Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport);
                case "Goods Received Note Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport);
                case "Outstanding Goods Received Note Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport);
                case "Outstanding Goods Received Note Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport);
                case "Purchase Invoice Listing Report": return Localization.Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport);
                case "Purchase Invoice Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport);
                case "Cash Purchase Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CashPurchaseListingReport);
                case "Cash Purchase Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport);
                case "Purchase Return Listing Report": return Localization.Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport);
                case "Purchase Return Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport);
                // "Cancel P/O" keeps the slash in the label but not in the identifier
                // CancelPOListingReport. The compact key "CancelPOListingReport" below reaches the
                // same identifier.
                case "Cancel P/O Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CancelPOListingReport);
                case "Cancel P/O Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.CancelPODetailListingReport);
                case "Goods Return Listing Report": return Localization.Localizer.GetString(MainEntryStringId.GoodsReturnListingReport);
                case "Goods Return Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport);
                case "Supplier Consignment Listing Report": return Localization.Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport);
                case "Supplier Consignment Detail Listing Report": return Localization.Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport);


                #endregion

                #region WEB Others languge
                // These are single-word names. Six resolve through ALLFUNCTIONSStringId, while
                // "Ledger" uses REPORTLINKALLStringId. "Item" here does not match "Stock Item
                // Profit Margin", since a label must equal the whole id. "Invoice" reaches the
                // Invoice identifier, distinct from ARInvoice and APInvoice.
                case "Item": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.Item);
                case "Debtor": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.Debtor);
                case "Quotation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.Quotation);
                case "Invoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.Invoice);
                case "Consignment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.Consignment);
                case "Creditor": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.Creditor);
                case "Ledger": return Localization.Localizer.GetString(REPORTLINKALLStringId.Ledger);
                #endregion

                #region Web
                // These compact keys have no spaces or slashes and are grouped under the Web
                // region. Each reuses the identifier of its spaced counterpart, so "SalesOrder"
                // and "Sales Order" both return GetString(ALLFUNCTIONSStringId.SalesOrder). A
                // compact key that appears nowhere in this block comes back unchanged from the
                // final return.
                case "SalesOrder": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder);
                case "DeliveryOrder": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder);
                case "CashSale": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashSale);
                case "CreditNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CreditNote);
                case "DebitNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.DebitNote);
                case "CancelSO": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CancelSO);
                case "DeliveryReturn": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn);
                case "ARPayment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARPayment);
                case "ARAndAPContra": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra);
                // "RequestQuotation" and "RequestForQuotation" are compact aliases for one
                // identifier, matching the spaced pair above. "RequestforQuotation" with a
                // lower-case "f" is not a label and falls through.
                case "RequestQuotation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                case "RequestForQuotation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                case "PurchaseOrder": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder);
                case "GoodsReceivedNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote);
                case "PurchaseInvoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice);
                case "CashPurchase": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase);
                case "PurchaseReturn": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn);
                case "CancelPO": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CancelPO);
                case "GoodsReturn": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn);
                case "APPayment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APPayment);
                case "APRefund": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APRefund);
                case "APDeposit": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APDeposit);
                // The stock keys mirror the spaced stock labels one to one. "StockUOMConversion"
                // keeps UOM in upper case, so "StockUomConversion" would not match under the
                // case-sensitive comparison.
                case "StockAdjustment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment);
                case "StockIssue": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockIssue);
                case "StockReceive": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockReceive);
                // "StockWriteOff" has neither the hyphen nor the lower-case "off" spacing of
                // "Stock Write-Off", yet both return
                // GetString(ALLFUNCTIONSStringId.StockWriteOff).
                case "StockWriteOff": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff);
                case "StockUpdateCost": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost);
                case "StockUOMConversion": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion);
                case "StockTransfer": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer);
                case "StockAssembly": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly);
                case "AccountMaintenance": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance);
                case "CashReceipt": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt);
                case "CashPayment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashPayment);
                case "ARRefund": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARRefund);
                case "ARDeposit": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit);
                case "JournalEntry": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry);
                case "BankReconciliation": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation);
                // Compact report keys resolve through REPORTLINKALLStringId, as their spaced forms
                // do. For example, "MonthlySalesAnalysis" and "Monthly Sales Analysis" both return
                // GetString(REPORTLINKALLStringId.MonthlySalesAnalysis).
                case "MonthlySalesAnalysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis);
                case "PriceHistory": return Localization.Localizer.GetString(REPORTLINKALLStringId.PriceHistory);
                case "DebtorAging": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorAging);
                case "DebtorBalance": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorBalance);
                case "DebtorStatement": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorStatement);
                case "DebtorCollection": return Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorCollection);
                case "OutstandingARInvoice": return Localization.Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice);
                case "ARMonthlySalesCollectionAnalysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis);
                case "ARAnalysisByDocument": return Localization.Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument);
                case "OverdueLetter": return Localization.Localizer.GetString(REPORTLINKALLStringId.OverdueLetter);
                case "MonthlyPurchaseAnalysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis);
                // "PurchaseAnalysisByDocument", with a capital B, maps to
                // PurchaseAnalysisbyDocument. The lower-case spelling "PurchaseAnalysisbyDocument"
                // is a separate label near the end of the switch. Both are needed because string
                // matching is case-sensitive, and both return the same text.
                case "PurchaseAnalysisByDocument": return Localization.Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument);
                case "CreditorAging": return Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorAging);
                case "CreditorBalance": return Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorBalance);
                case "CreditorStatement": return Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorStatement);
                case "OutstandingAPInvoice": return Localization.Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice);
                case "MonthlyPurchasePaymentAnalysis": return Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis);
                case "APAnalysisByDocument": return Localization.Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument);
                case "StockCard": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockCard);
                case "StockBalance": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockBalance);
                case "StockMovement": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockMovement);
                case "StockItemProfitMargin": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin);
                case "StockStatus": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockStatus);
                case "ReorderAdvice": return Localization.Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice);
                case "InventoryPhysicalWorksheet": return Localization.Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet);
                case "StockAging": return Localization.Localizer.GetString(REPORTLINKALLStringId.StockAging);
                case "BOMListing": return Localization.Localizer.GetString(REPORTLINKALLStringId.BOMListing);
                // The same pattern applies here: "JournalOfTransaction" and the later
                // "JournalofTransaction" both reach REPORTLINKALLStringId.JournalofTransaction.
                case "JournalOfTransaction": return Localization.Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction);
                case "AuditTrailListing": return Localization.Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing);
                case "TrialBalance": return Localization.Localizer.GetString(REPORTLINKALLStringId.TrialBalance);
                // "ProfitAndLossStatement", with a capital A, and the later
                // "ProfitandLossStatement" are two labels for one identifier. Keeping only one of
                // them would leave the other spelling untranslated.
                case "ProfitAndLossStatement": return Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement);
                case "BalanceSheetStatement": return Localization.Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement);
                case "AccountDetails": return Localization.Localizer.GetString(REPORTLINKALLStringId.AccountDetails);
                // Compact keys from here resolve through MainEntryStringId.
                // "MultiDimensSalesAnalysis" drops both the hyphen and the period of its spaced
                // form "Multi-Dimens. Sales Analysis".
                case "MultiDimensSalesAnalysis": return Localization.Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis);
                case "MultiDimensPurchaseAnalysis": return Localization.Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis);
                case "StockAssemblyOrder": return Localization.Localizer.GetString(MainEntryStringId.StockAssemblyOrder);
                case "CashTransaction": return Localization.Localizer.GetString(MainEntryStringId.CashTransaction);
                case "TopBottomSalesRanking": return Localization.Localizer.GetString(MainEntryStringId.TopBottomSalesRanking);
                case "SalesAgentContributionReport": return Localization.Localizer.GetString(MainEntryStringId.SalesAgentContributionReport);
                #region ALL Report
                // This ALL Report region is nested inside the Web region. The first #endregion
                // below closes this inner block, and the one after the last case closes Web. Every
                // #region needs its own #endregion, so moving or removing either one stops the
                // file from compiling.
                case "QuotationListingReport": return Localization.Localizer.GetString(MainEntryStringId.QuotationListingReport);
                case "QuotationDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.QuotationDetailListingReport);
                case "OutstandingQuotationListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport);
                case "OutstandingQuotationDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport);
                case "SalesOrderListingReport": return Localization.Localizer.GetString(MainEntryStringId.SalesOrderListingReport);
                case "SalesOrderDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport);
                case "OutstandingSalesOrderListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport);
                case "OutstandingSalesOrderDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport);
                case "DeliveryOrderListingReport": return Localization.Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport);
                case "DeliveryOrderDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport);
                case "OutstandingDeliveryOrderListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport);
                case "OutstandingDeliveryOrderDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport);
                case "InvoiceListingReport": return Localization.Localizer.GetString(MainEntryStringId.InvoiceListingReport);
                case "InvoiceDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport);
                case "CashSaleListingReport": return Localization.Localizer.GetString(MainEntryStringId.CashSaleListingReport);
                case "CashSaleDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport);
                case "CreditNoteListingReport": return Localization.Localizer.GetString(MainEntryStringId.CreditNoteListingReport);
                case "CreditNoteDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport);
                case "DebitNoteListingReport": return Localization.Localizer.GetString(MainEntryStringId.DebitNoteListingReport);
                case "DebitNoteDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport);
                case "CancelSOListingReport": return Localization.Localizer.GetString(MainEntryStringId.CancelSOListingReport);
                case "CancelSODetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.CancelSODetailListingReport);
                case "DeliveryReturnListingReport": return Localization.Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport);
                case "DeliveryReturnDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport);
                case "ConsignmentListingReport": return Localization.Localizer.GetString(MainEntryStringId.ConsignmentListingReport);
                case "ConsignmentDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport);

                // These are the compact purchase-side listing keys.
                // "GoodsReceivedNoteListingReport" and its spaced form "Goods Received Note
                // Listing Report" both return
                // GetString(MainEntryStringId.GoodsReceivedNoteListingReport).
                case "RequestQuotationListingReport": return Localization.Localizer.GetString(MainEntryStringId.RequestQuotationListingReport);
                case "RequestQuotationDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport);
                case "PurchaseOrderListingReport": return Localization.Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport);
                case "PurchaseOrderDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport);
                case "OutstandingPurchaseOrderListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport);
                case "OutstandingPurchaseOrderDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport);
                case "GoodsReceivedNoteListingReport": return Localization.Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport);
                case "GoodsReceivedNoteDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport);
                case "OutstandingGoodsReceivedNoteListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport);
                case "OutstandingGoodsReceivedNoteDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport);
                case "PurchaseInvoiceListingReport": return Localization.Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport);
                case "PurchaseInvoiceDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport);
                case "CashPurchaseListingReport": return Localization.Localizer.GetString(MainEntryStringId.CashPurchaseListingReport);
                case "CashPurchaseDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport);
                case "PurchaseReturnListingReport": return Localization.Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport);
                case "PurchaseReturnDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport);
                case "CancelPOListingReport": return Localization.Localizer.GetString(MainEntryStringId.CancelPOListingReport);
                case "CancelPODetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.CancelPODetailListingReport);
                case "GoodsReturnListingReport": return Localization.Localizer.GetString(MainEntryStringId.GoodsReturnListingReport);
                case "GoodsReturnDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport);
                case "SupplierConsignmentListingReport": return Localization.Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport);
                case "SupplierConsignmentDetailListingReport": return Localization.Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport);
                #endregion
                // The compact A/R and A/P document keys sit after the nested region but still
                // inside Web; their position does not affect matching. "ARInvoice" and "A/R
                // Invoice" both return GetString(ALLFUNCTIONSStringId.ARInvoice).
                case "ARCreditNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote);
                case "ARDebitNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote);
                case "ARInvoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice);
                case "APCreditNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote);
                case "APDebitNote": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote);
                case "APInvoice": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.APInvoice);
                // "SupplierConsignment" is the compact twin of the first spaced label at the top
                // of the switch and reaches the same identifier.
                case "SupplierConsignment": return Localization.Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment);
                // These are lower-case spellings of compact report keys. "ProfitandLossStatement"
                // exists alongside "ProfitAndLossStatement" because a switch on string treats the
                // two as different values.
                case "ProfitandLossStatement": return Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement);
                // "SalesAnalysisbyDocument" is the compact key for "Sales Analysis by Document"
                // and uses the same lower-case "by" as its identifier. "SalesAnalysisByDocument",
                // with a capital B, is not a label and comes back unchanged.
                case "SalesAnalysisbyDocument": return Localization.Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument);
                case "PurchaseAnalysisbyDocument": return Localization.Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument);
                case "JournalofTransaction": return Localization.Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction);
                // "ProfitLossofDocument" is the compact key for "Profit & Loss of Document" and
                // contains neither the ampersand nor "and".
                case "ProfitLossofDocument": return Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument);
                #endregion

            }
            // This line runs for any id that no case matched, including unknown names and
            // differently cased names. The input is returned as is, so an unknown name is shown
            // untranslated rather than lost, and a null id yields null. Example: "Stock Count"
            // matches nothing and is returned as "Stock Count".
            return id;
        }
    }
}
