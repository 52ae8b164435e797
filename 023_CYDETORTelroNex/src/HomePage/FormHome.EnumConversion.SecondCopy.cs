/*
 * Turns fixed key strings for functions and reports into the display text that Localizer supplies,
 * as part of FormHome. A single private method, StringEnumConversion, compares its argument
 * against a long list of literal keys. On a match, it replaces the argument with the localized
 * string for the enum member of the same name and returns it. That member comes from one of three
 * id sets: GeneralMaint.ALLFUNCTIONSStringId, GeneralMaint.REPORTLINKALLStringId or
 * MainEntryStringId. Any key it does not list comes back exactly as given, and the method reads
 * and writes no fields of the form.
 */
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Xml.Serialization;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using AxSHDocVw;
using System.Web.Services;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Application;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        #region Methods

        /// <summary>
        /// Returns the localized caption for a known key, or the key itself otherwise. For example,
        /// "APInvoice" yields whatever Localizer.GetString returns for
        /// GeneralMaint.ALLFUNCTIONSStringId.APInvoice, while "Unknown" yields "Unknown". No result
        /// is cached, so each call asks Localizer again and reflects its state at that moment. In
        /// every case the label text is spelled exactly like the enum member it selects, so a new
        /// key should keep the two in step.
        /// </summary>
        private string StringEnumConversion(string id)
        {
            // A C# switch on a string compares ordinally and is case-sensitive, so "apinvoice" or
            // "APInvoice " (trailing space) matches nothing. There is no default branch and no
            // null label. A null or empty id therefore skips every case and is returned unchanged,
            // and Localizer is never called for it.
            switch (id)
            {
                // The keys from here down to SupplierConsignment resolve through
                // GeneralMaint.ALLFUNCTIONSStringId. The keys after that resolve through the other
                // two id sets. Which set a key uses is fixed by its case alone, not by where it
                // sits in the list.
                case "AccountMaintenance":
                    // The parameter itself is overwritten with the localized text, so after the
                    // break the shared return statement below hands back the caption instead of
                    // the key. Reaching that return without passing through a case is what leaves
                    // unmatched keys untouched.
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.AccountMaintenance);
                    break;
                // The AP-prefixed keys are separate labels from the unprefixed and AR-prefixed
                // keys further on. "APCreditNote", "ARCreditNote" and "CreditNote" each select
                // their own member and may get different captions.
                case "APCreditNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.APCreditNote);
                    break;
                case "APDebitNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.APDebitNote);
                    break;
                case "APDeposit":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.APDeposit);
                    break;
                case "APInvoice":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.APInvoice);
                    break;
                case "APPayment":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.APPayment);
                    break;
                case "APRefund":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.APRefund);
                    break;
                // "ARAndAPContra" starts with "AR" but is its own exact key. Matching never works
                // by prefix, so it does not collide with the AR-prefixed keys that follow it.
                case "ARAndAPContra":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARAndAPContra);
                    break;
                case "ARCreditNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARCreditNote);
                    break;
                case "ARDebitNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARDebitNote);
                    break;
                case "ARDeposit":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARDeposit);
                    break;
                case "ARInvoice":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARInvoice);
                    break;
                case "ARPayment":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARPayment);
                    break;
                case "ARRefund":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.ARRefund);
                    break;
                case "BankReconciliation":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.BankReconciliation);
                    break;
                // CancelPO and CancelSO are also used as stems for the report keys
                // "CancelPOListingReport" and "CancelSOListingReport" further down. Those longer
                // strings resolve through MainEntryStringId instead, because only an exact match
                // picks a case.
                case "CancelPO":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CancelPO);
                    break;
                case "CancelSO":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CancelSO);
                    break;
                case "CashPayment":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CashPayment);
                    break;
                case "CashPurchase":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CashPurchase);
                    break;
                case "CashReceipt":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CashReceipt);
                    break;
                case "CashSale":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CashSale);
                    break;
                // "CreditNote" and "DebitNote" without a prefix are distinct from their AR and AP
                // forms above. A caller sending "CreditNote" gets the caption for
                // ALLFUNCTIONSStringId.CreditNote, not the one for ARCreditNote.
                case "CreditNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.CreditNote);
                    break;
                case "Creditor":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.Creditor);
                    break;
                case "DebitNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.DebitNote);
                    break;
                case "Debtor":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.Debtor);
                    break;
                case "DeliveryOrder":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.DeliveryOrder);
                    break;
                case "DeliveryReturn":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.DeliveryReturn);
                    break;
                case "GoodsReceivedNote":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.GoodsReceivedNote);
                    break;
                case "GoodsReturn":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.GoodsReturn);
                    break;
                // "Invoice", "ARInvoice", "APInvoice" and "PurchaseInvoice" are four separate
                // keys, each mapped to its own member. The report keys "OutstandingARInvoice" and
                // "InvoiceListingReport" are further separate keys in other id sets.
                case "Invoice":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.Invoice);
                    break;
                case "Item":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.Item);
                    break;
                case "JournalEntry":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.JournalEntry);
                    break;
                case "PurchaseInvoice":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.PurchaseInvoice);
                    break;
                case "PurchaseOrder":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.PurchaseOrder);
                    break;
                case "PurchaseReturn":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.PurchaseReturn);
                    break;
                // "Quotation" and "RequestQuotation" map to different members. Their report forms,
                // such as "QuotationListingReport" and "RequestQuotationListingReport", are mapped
                // later through MainEntryStringId.
                case "Quotation":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.Quotation);
                    break;
                case "RequestQuotation":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.RequestQuotation);
                    break;
                case "SalesOrder":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.SalesOrder);
                    break;
                // The stock keys are each matched exactly. "StockAssembly" maps here to
                // ALLFUNCTIONSStringId.StockAssembly, while "StockAssemblyOrder" is a different
                // string handled below through MainEntryStringId.StockAssemblyOrder. C# rejects
                // duplicate case labels at compile time, so one key string can only ever map to
                // one member across all three id sets.
                case "StockAdjustment":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockAdjustment);
                    break;
                case "StockAssembly":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockAssembly);
                    break;
                case "StockIssue":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockIssue);
                    break;
                case "StockReceive":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockReceive);
                    break;
                case "StockTransfer":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockTransfer);
                    break;
                case "StockUOMConversion":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockUOMConversion);
                    break;
                case "StockUpdateCost":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockUpdateCost);
                    break;
                case "StockWriteOff":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.StockWriteOff);
                    break;
                // "Consignment" and "SupplierConsignment" are separate keys, and this block is the
                // last that reads from ALLFUNCTIONSStringId. Their listing-report forms appear
                // near the end of the switch.
                case "Consignment":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.Consignment);
                    break;
                case "SupplierConsignment":
                    id = Localizer.GetString(GeneralMaint.ALLFUNCTIONSStringId.SupplierConsignment);
                    break;
                // From here through "AccountDetails", keys resolve through
                // GeneralMaint.REPORTLINKALLStringId. The key text matches the member name
                // exactly, including its casing. For example, "SalesAnalysisbyDocument" uses a
                // lower-case "by", so a caller sending "SalesAnalysisByDocument" would get that
                // string back unchanged.
                case "MonthlySalesAnalysis":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.MonthlySalesAnalysis);
                    break;
                case "SalesAnalysisbyDocument":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.SalesAnalysisbyDocument);
                    break;
                // The lower-case "of" is part of the key. "ProfitLossofDocument" matches, while
                // "ProfitLossOfDocument" falls through and is returned as typed.
                case "ProfitLossofDocument":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.ProfitLossofDocument);
                    break;
                case "PriceHistory":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.PriceHistory);
                    break;
                case "DebtorAging":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.DebtorAging);
                    break;
                case "DebtorBalance":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.DebtorBalance);
                    break;
                case "DebtorStatement":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.DebtorStatement);
                    break;
                case "DebtorCollection":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.DebtorCollection);
                    break;
                // "OutstandingARInvoice" and "OutstandingAPInvoice" are report keys in
                // REPORTLINKALLStringId. They are unrelated to the "ARInvoice" and "APInvoice"
                // keys above, apart from sharing text.
                case "OutstandingARInvoice":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.OutstandingARInvoice);
                    break;
                case "ARMonthlySalesCollectionAnalysis":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis);
                    break;
                // "ARAnalysisByDocument" capitalises "By", unlike "SalesAnalysisbyDocument"
                // earlier. Each key must be sent with the casing shown here to match.
                case "ARAnalysisByDocument":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.ARAnalysisByDocument);
                    break;
                case "OverdueLetter":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.OverdueLetter);
                    break;
                case "MonthlyPurchaseAnalysis":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.MonthlyPurchaseAnalysis);
                    break;
                case "PurchaseAnalysisbyDocument":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.PurchaseAnalysisbyDocument);
                    break;
                case "CreditorAging":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.CreditorAging);
                    break;
                case "CreditorBalance":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.CreditorBalance);
                    break;
                case "CreditorStatement":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.CreditorStatement);
                    break;
                case "OutstandingAPInvoice":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.OutstandingAPInvoice);
                    break;
                case "MonthlyPurchasePaymentAnalysis":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis);
                    break;
                case "APAnalysisByDocument":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.APAnalysisByDocument);
                    break;
                // The stock report keys ("StockCard", "StockBalance", "StockMovement" and the
                // rest) are distinct from the stock function keys above. For example, "StockAging"
                // resolves through REPORTLINKALLStringId, and no ALLFUNCTIONSStringId key shares
                // its text.
                case "StockCard":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.StockCard);
                    break;
                case "StockBalance":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.StockBalance);
                    break;
                case "StockMovement":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.StockMovement);
                    break;
                case "StockItemProfitMargin":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.StockItemProfitMargin);
                    break;
                case "StockStatus":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.StockStatus);
                    break;
                case "ReorderAdvice":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.ReorderAdvice);
                    break;
                case "InventoryPhysicalWorksheet":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.InventoryPhysicalWorksheet);
                    break;
                case "StockAging":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.StockAging);
                    break;
                case "BOMListing":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.BOMListing);
                    break;
                // These keys keep their mixed casing exactly: "JournalofTransaction" and
                // "ProfitandLossStatement" use lower-case joining words, while
                // "BalanceSheetStatement" does not. A caller must send the same casing to get a
                // caption.
                case "Ledger":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.Ledger);
                    break;
                case "JournalofTransaction":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.JournalofTransaction);
                    break;
                case "AuditTrailListing":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.AuditTrailListing);
                    break;
                case "TrialBalance":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.TrialBalance);
                    break;
                case "ProfitandLossStatement":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.ProfitandLossStatement);
                    break;
                case "BalanceSheetStatement":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.BalanceSheetStatement);
                    break;
                case "AccountDetails":
                    id = Localizer.GetString(GeneralMaint.REPORTLINKALLStringId.AccountDetails);
                    break;
                // The remaining keys resolve through MainEntryStringId rather than the
                // GeneralMaint sets. "MultiDimensSalesAnalysis" and "MultiDimensPurchaseAnalysis"
                // are matched with that spelling as it stands.
                case "MultiDimensSalesAnalysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis);
                    break;
                case "MultiDimensPurchaseAnalysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis);
                    break;
                // "StockAssemblyOrder" and "CashTransaction" sit among the report keys but follow
                // the same exact-match rule. Their place in the list has no effect on which member
                // they select.
                case "StockAssemblyOrder":
                    id = Localizer.GetString(MainEntryStringId.StockAssemblyOrder);
                    break;
                case "CashTransaction":
                    id = Localizer.GetString(MainEntryStringId.CashTransaction);
                    break;
                case "TopBottomSalesRanking":
                    id = Localizer.GetString(MainEntryStringId.TopBottomSalesRanking);
                    break;
                case "SalesAgentContributionReport":
                    id = Localizer.GetString(MainEntryStringId.SalesAgentContributionReport);
                    break;
                // The report keys follow a naming pattern: a document stem with "ListingReport" or
                // "DetailListingReport", sometimes with an "Outstanding" prefix. For example,
                // "QuotationListingReport", "QuotationDetailListingReport",
                // "OutstandingQuotationListingReport" and
                // "OutstandingQuotationDetailListingReport" are four separate cases with four
                // separate members. Nothing builds these keys from a stem, so each variant needs
                // its own case to be translated.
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
                // No "Outstanding" variants are listed for invoice, cash sale, credit note or
                // debit note reports. A key such as "OutstandingInvoiceListingReport" matches
                // nothing and is returned unchanged.
                case "InvoiceListingReport":
                    id = Localizer.GetString(MainEntryStringId.InvoiceListingReport);
                    break;
                case "InvoiceDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport);
                    break;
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
                // "CancelSOListingReport" and "CancelSODetailListingReport" are different from the
                // bare "CancelSO" key above. They resolve through MainEntryStringId, not
                // ALLFUNCTIONSStringId.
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
                case "RequestQuotationListingReport":
                    id = Localizer.GetString(MainEntryStringId.RequestQuotationListingReport);
                    break;
                case "RequestQuotationDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport);
                    break;
                // The purchase-side report keys follow the same Listing, DetailListing and
                // Outstanding pattern as the sales side. Outstanding variants exist only for
                // purchase orders and goods received notes.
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
                // "CancelPOListingReport" and "CancelPODetailListingReport" come from the same
                // stem as the "CancelPO" function key above, but are matched as separate strings.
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
                case "SupplierConsignmentListingReport":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport);
                    break;
                // This is the last mapped key. A new key needs its own case whose label equals the
                // member name in the chosen id set. A label misspelled here still compiles, but it
                // leaves the matching caller with its raw key instead of a caption.
                case "SupplierConsignmentDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport);
                    break;
            }

            // A matched key arrives here replaced by its localized text. Anything else arrives as
            // it was passed, including null, an empty string or a key with different casing, so
            // callers can use the result directly as display text whether or not a translation was
            // found.
            return id;
        }

        #endregion
    }
}
