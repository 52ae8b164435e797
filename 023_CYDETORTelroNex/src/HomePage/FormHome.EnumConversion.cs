/*
 * Maps fixed English identifier strings to display text from the localization layer, as part of
 * the FormHome class. A single private method switches on the exact value it is given. Each
 * recognised key is replaced with the result of Localizer.GetString for a member of one of three
 * string-id enums: ALLFUNCTIONSStringId for functions and document types, REPORTLINKALLStringId
 * for report links, and MainEntryStringId for further analyses and listing reports. Any value the
 * switch does not recognise, including null or an empty string, is returned exactly as given, so
 * callers can pass any text through it without checking first. The method keeps no state between
 * calls and reads no fields of the form, so calls may come in any order.
 */
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.PASync;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.FinancialReport;


namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        #region function
        //Translate English to Another Language
        private string StringEnumConversion (string id)
        {
            // The switch compares strings with ordinal, case-sensitive equality. "ARInvoice"
            // matches, but "arinvoice" or " ARInvoice" with a leading space does not and comes
            // back unchanged. A null id matches no case label and goes straight to the return, so
            // null in gives null out without an exception. C# rejects duplicate case labels at
            // compile time, so each key maps to exactly one lookup, and adding a key that already
            // appears elsewhere in the switch will not build.
            switch (id)
            {
                // In every case below, the label text is spelled the same as the enum member it
                // passes to Localizer.GetString, so a new entry needs the same name in both
                // places. A typo in the label does not fail; it leaves that key untranslated and
                // echoed back. Entries from here to SupplierConsignment use ALLFUNCTIONSStringId.
                case "AccountMaintenance":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance);
                    break;
                // The AP-prefixed keys and the AR-prefixed keys that follow are separate labels
                // from plain keys such as CreditNote, DebitNote or Invoice further down.
                // "APCreditNote" and "CreditNote" therefore each get their own translation string.
                case "APCreditNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote);
                    break;
                case "APDebitNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote);
                    break;
                case "APDeposit":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APDeposit);
                    break;
                case "APInvoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APInvoice);
                    break;
                case "APPayment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APPayment);
                    break;
                case "APRefund":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APRefund);
                    break;
                // Matching is on the whole string, not on a prefix or a part of it.
                // "ARAndAPContra" reaches only this case, never ARCreditNote or APDebitNote, even
                // though it starts with the same letters.
                case "ARAndAPContra":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra);
                    break;
                case "ARCreditNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote);
                    break;
                case "ARDebitNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote);
                    break;
                case "ARDeposit":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit);
                    break;
                case "ARInvoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice);
                    break;
                case "ARPayment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARPayment);
                    break;
                case "ARRefund":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARRefund);
                    break;
                case "BankReconciliation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation);
                    break;
                // CancelPO and CancelSO here translate the document names. The longer keys
                // CancelPOListingReport and CancelSOListingReport are separate labels in the
                // MainEntryStringId group near the end and take a different string.
                case "CancelPO":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CancelPO);
                    break;
                case "CancelSO":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CancelSO);
                    break;
                case "CashPayment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashPayment);
                    break;
                case "CashPurchase":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase);
                    break;
                case "CashReceipt":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt);
                    break;
                case "CashSale":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashSale);
                    break;
                case "CreditNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CreditNote);
                    break;
                case "Creditor":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Creditor);
                    break;
                case "DebitNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DebitNote);
                    break;
                // "Debtor" and "Creditor" here are the plain entity keys. The report keys that
                // start with the same word, such as DebtorAging, resolve through
                // REPORTLINKALLStringId instead and return different text.
                case "Debtor":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Debtor);
                    break;
                case "DeliveryOrder":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder);
                    break;
                case "DeliveryReturn":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn);
                    break;
                case "GoodsReceivedNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote);
                    break;
                case "GoodsReturn":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn);
                    break;
                // For example, an id of "Invoice" stops here and returns
                // Localizer.GetString(ALLFUNCTIONSStringId.Invoice). "InvoiceListingReport" skips
                // this label and is handled near the end of the switch through MainEntryStringId.
                case "Invoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Invoice);
                    break;
                case "Item":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Item);
                    break;
                case "JournalEntry":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry);
                    break;
                case "PurchaseInvoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice);
                    break;
                case "PurchaseOrder":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder);
                    break;
                case "PurchaseReturn":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn);
                    break;
                case "Quotation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Quotation);
                    break;
                case "RequestQuotation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                    break;
                case "SalesOrder":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder);
                    break;
                case "StockAdjustment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment);
                    break;
                // StockAssembly resolves through ALLFUNCTIONSStringId, while the longer
                // StockAssemblyOrder key further down resolves through MainEntryStringId. A caller
                // gets the text for whichever of the two exact strings it passes.
                case "StockAssembly":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly);
                    break;
                case "StockIssue":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockIssue);
                    break;
                case "StockReceive":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockReceive);
                    break;
                case "StockTransfer":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer);
                    break;
                case "StockUOMConversion":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion);
                    break;
                case "StockUpdateCost":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost);
                    break;
                case "StockWriteOff":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff);
                    break;
                // Consignment and SupplierConsignment close the ALLFUNCTIONSStringId block; every
                // key after this point is looked up in another enum.
                case "Consignment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Consignment);
                    break;
                case "SupplierConsignment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment);
                    break;

                //Sales Analysis
                case "MonthlySalesAnalysis":
                    // From here to AccountDetails each key is looked up in REPORTLINKALLStringId.
                    // The heading comments only group the labels for reading and have no effect on
                    // matching, so moving a case between groups changes no result; only the enum
                    // named in the call decides which text comes back.
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis);
                    break;
                // SalesAnalysisbyDocument is spelled with a lower-case "by", while
                // ARAnalysisByDocument below uses "By". Matching is case-sensitive, so each key
                // must be passed with exactly the casing shown in its label.
                case "SalesAnalysisbyDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument);
                    break;
                case "ProfitLossofDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument);
                    break;
                case "PriceHistory":
                    id = Localizer.GetString(REPORTLINKALLStringId.PriceHistory);
                    break;

                //Debtor A/R Report
                case "DebtorAging":
                    // For example, an id of "DebtorAging" returns
                    // Localizer.GetString(REPORTLINKALLStringId.DebtorAging). "Debtor" alone stops
                    // at the earlier ALLFUNCTIONSStringId case and never reaches this block.
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorAging);
                    break;
                case "DebtorBalance":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorBalance);
                    break;
                case "DebtorStatement":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorStatement);
                    break;
                case "DebtorCollection":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorCollection);
                    break;
                case "OutstandingARInvoice":
                    id = Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice);
                    break;
                case "ARMonthlySalesCollectionAnalysis":
                    id = Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis);
                    break;
                case "ARAnalysisByDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument);
                    break;
                // OverdueLetter is the last debtor report key. An id with no label anywhere in
                // this switch, such as a creditor counterpart of it, falls through and is returned
                // unchanged.
                case "OverdueLetter":
                    id = Localizer.GetString(REPORTLINKALLStringId.OverdueLetter);
                    break;

                //Purchase Analysis
                case "MonthlyPurchaseAnalysis":
                    // PurchaseAnalysisbyDocument uses the same lower-case "by" as its sales
                    // counterpart, unlike APAnalysisByDocument in the next block, which uses "By".
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis);
                    break;
                case "PurchaseAnalysisbyDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument);
                    break;

                //Creditor A/P Report
                case "CreditorAging":
                    // The creditor report keys are matched the same way as the debtor ones.
                    // "CreditorAging" and "DebtorAging" are unrelated labels, each resolving to
                    // its own REPORTLINKALLStringId member.
                    id = Localizer.GetString(REPORTLINKALLStringId.CreditorAging);
                    break;
                case "CreditorBalance":
                    id = Localizer.GetString(REPORTLINKALLStringId.CreditorBalance);
                    break;
                case "CreditorStatement":
                    id = Localizer.GetString(REPORTLINKALLStringId.CreditorStatement);
                    break;
                case "OutstandingAPInvoice":
                    id = Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice);
                    break;
                case "MonthlyPurchasePaymentAnalysis":
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis);
                    break;
                case "APAnalysisByDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument);
                    break;

                //Stock Control
                case "StockCard":
                    // These report keys share the Stock prefix with document keys such as
                    // StockIssue and StockTransfer in the first block. Whole-string matching keeps
                    // the two sets apart, so "StockCard" or "StockBalance" never reaches a
                    // document case.
                    id = Localizer.GetString(REPORTLINKALLStringId.StockCard);
                    break;
                case "StockBalance":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockBalance);
                    break;
                case "StockMovement":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockMovement);
                    break;
                case "StockItemProfitMargin":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin);
                    break;
                case "StockStatus":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockStatus);
                    break;
                case "ReorderAdvice":
                    id = Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice);
                    break;
                case "InventoryPhysicalWorksheet":
                    id = Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet);
                    break;
                case "StockAging":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockAging);
                    break;
                case "BOMListing":
                    id = Localizer.GetString(REPORTLINKALLStringId.BOMListing);
                    break;

                //Account Book
                case "Ledger":
                    // Ledger, JournalofTransaction, AuditTrailListing and TrialBalance are plain
                    // REPORTLINKALLStringId lookups with no overlap in spelling with the
                    // JournalEntry document key. "JournalEntry" and "JournalofTransaction"
                    // therefore return different texts.
                    id = Localizer.GetString(REPORTLINKALLStringId.Ledger);
                    break;
                case "JournalofTransaction":
                    id = Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction);
                    break;
                case "AuditTrailListing":
                    id = Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing);
                    break;
                case "TrialBalance":
                    id = Localizer.GetString(REPORTLINKALLStringId.TrialBalance);
                    break;

                //Financial Reports
                case "ProfitandLossStatement":
                    // AccountDetails is the last REPORTLINKALLStringId entry. The keys after it
                    // are still report or document names, but their text comes from
                    // MainEntryStringId.
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement);
                    break;
                case "BalanceSheetStatement":
                    id = Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement);
                    break;
                case "AccountDetails":
                    id = Localizer.GetString(REPORTLINKALLStringId.AccountDetails);
                    break;

                // From here to the end, every key resolves through MainEntryStringId. The two
                // MultiDimens keys keep that shortened spelling in both the label and the enum
                // member, so only the exact shortened form matches.
                case "MultiDimensSalesAnalysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis);
                    break;
                case "MultiDimensPurchaseAnalysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis);
                    break;
                // StockAssemblyOrder and CashTransaction sit in this group even though related
                // document keys such as StockAssembly, CashPayment and CashReceipt are in the
                // first block. Which enum supplies the text depends only on the case that matches.
                case "StockAssemblyOrder":
                    id = Localizer.GetString(MainEntryStringId.StockAssemblyOrder);
                    break;
                case "CashTransaction":
                    id = Localizer.GetString(MainEntryStringId.CashTransaction);
                    break;
                // TopBottomSalesRanking and SalesAgentContributionReport are single keys with no
                // detail variant. Each returns its own MainEntryStringId text.
                case "TopBottomSalesRanking":
                    id = Localizer.GetString(MainEntryStringId.TopBottomSalesRanking);
                    break;
                case "SalesAgentContributionReport":
                    id = Localizer.GetString(MainEntryStringId.SalesAgentContributionReport);
                    break;
                // For each document type, the listing keys run as listing, detail listing and,
                // where present, outstanding listing and outstanding detail listing. The order is
                // only for reading, since a string switch matches by value, not by position. The
                // labels differ only by words such as Detail or Outstanding, and each is matched
                // on its own.
                case "QuotationListingReport":
                    id = Localizer.GetString(MainEntryStringId.QuotationListingReport);
                    break;
                case "QuotationDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.QuotationDetailListingReport);
                    break;
                case "OutstandingQuotationListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport);
                    break;
                case "OutstandingQuotationDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport);
                    break;
                case "SalesOrderListingReport":
                    id = Localizer.GetString(MainEntryStringId.SalesOrderListingReport);
                    break;
                case "SalesOrderDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport);
                    break;
                case "OutstandingSalesOrderListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport);
                    break;
                case "OutstandingSalesOrderDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport);
                    break;
                case "DeliveryOrderListingReport":
                    id = Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport);
                    break;
                case "DeliveryOrderDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport);
                    break;
                case "OutstandingDeliveryOrderListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport);
                    break;
                case "OutstandingDeliveryOrderDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport);
                    break;
                case "InvoiceListingReport":
                    id = Localizer.GetString(MainEntryStringId.InvoiceListingReport);
                    break;
                case "InvoiceDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport);
                    break;
                // CashSale, CreditNote, DebitNote, CancelSO, DeliveryReturn and Consignment have
                // only a listing and a detail listing key, with no Outstanding variant. For
                // example, "OutstandingCashSaleListingReport" matches nothing and is returned
                // unchanged.
                case "CashSaleListingReport":
                    id = Localizer.GetString(MainEntryStringId.CashSaleListingReport);
                    break;
                case "CashSaleDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport);
                    break;
                case "CreditNoteListingReport":
                    id = Localizer.GetString(MainEntryStringId.CreditNoteListingReport);
                    break;
                case "CreditNoteDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport);
                    break;
                case "DebitNoteListingReport":
                    id = Localizer.GetString(MainEntryStringId.DebitNoteListingReport);
                    break;
                case "DebitNoteDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport);
                    break;
                case "CancelSOListingReport":
                    id = Localizer.GetString(MainEntryStringId.CancelSOListingReport);
                    break;
                case "CancelSODetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.CancelSODetailListingReport);
                    break;
                case "DeliveryReturnListingReport":
                    id = Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport);
                    break;
                case "DeliveryReturnDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport);
                    break;
                case "ConsignmentListingReport":
                    id = Localizer.GetString(MainEntryStringId.ConsignmentListingReport);
                    break;
                case "ConsignmentDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport);
                    break;
                // The purchase-side listing keys start here, with RequestQuotation. They follow
                // the same pattern as the sales side, and PurchaseOrder and GoodsReceivedNote also
                // have Outstanding variants.
                case "RequestQuotationListingReport":
                    id = Localizer.GetString(MainEntryStringId.RequestQuotationListingReport);
                    break;
                case "RequestQuotationDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport);
                    break;
                case "PurchaseOrderListingReport":
                    id = Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport);
                    break;
                case "PurchaseOrderDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport);
                    break;
                case "OutstandingPurchaseOrderListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport);
                    break;
                case "OutstandingPurchaseOrderDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport);
                    break;
                case "GoodsReceivedNoteListingReport":
                    id = Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport);
                    break;
                case "GoodsReceivedNoteDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport);
                    break;
                case "OutstandingGoodsReceivedNoteListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport);
                    break;
                case "OutstandingGoodsReceivedNoteDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport);
                    break;
                case "PurchaseInvoiceListingReport":
                    id = Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport);
                    break;
                case "PurchaseInvoiceDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport);
                    break;
                case "CashPurchaseListingReport":
                    id = Localizer.GetString(MainEntryStringId.CashPurchaseListingReport);
                    break;
                case "CashPurchaseDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport);
                    break;
                case "PurchaseReturnListingReport":
                    id = Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport);
                    break;
                case "PurchaseReturnDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport);
                    break;
                // CancelPOListingReport is a separate label from the plain CancelPO key in the
                // first block, so "CancelPO" returns the ALLFUNCTIONSStringId text and this key
                // returns the MainEntryStringId text.
                case "CancelPOListingReport":
                    id = Localizer.GetString(MainEntryStringId.CancelPOListingReport);
                    break;
                case "CancelPODetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.CancelPODetailListingReport);
                    break;
                case "GoodsReturnListingReport":
                    id = Localizer.GetString(MainEntryStringId.GoodsReturnListingReport);
                    break;
                case "GoodsReturnDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport);
                    break;
                // SupplierConsignmentListingReport and its detail variant are the last labels. A
                // key added after them is matched in the same way, because the position of a case
                // within the switch does not affect which value it matches.
                case "SupplierConsignmentListingReport":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport);
                    break;
                case "SupplierConsignmentDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport);
                    break;
            }
            // Returns either the localized text set by the matched case or the untouched input.
            // There is no default branch, so an unknown key is not reported, only echoed back. For
            // example, "ARInvoice" returns the ALLFUNCTIONSStringId.ARInvoice text, while
            // "Unknown" returns "Unknown".
            return id;
        }
        #endregion
    }
}
