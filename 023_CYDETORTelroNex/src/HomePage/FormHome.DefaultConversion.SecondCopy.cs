/*
 * Maps a function or report label to display text for the current language. The method takes one
 * label and tests it against a single switch of exact string literals. When a case matches, the
 * label is replaced by what Localizer.GetString returns for a key from one of three key enums:
 * ALLFUNCTIONSStringId, REPORTLINKALLStringId or MainEntryStringId. Most labels are accepted in
 * two spellings, a spaced form such as "A/P Invoice" and a compact form such as "APInvoice", and
 * both pass the same key. Input that matches no case, including null, comes back unchanged, and
 * the method reads or writes no field of the form.
 */
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Reflection;
using System.Data;

using CYDETOR.TelroNex.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        /// <summary>
        /// Gets its result by overwriting its own parameter. Each matching case assigns the
        /// localized text to id and breaks, and the single return at the end hands back whatever id
        /// then holds. With no default branch, an unmatched label skips every assignment. Example:
        /// "Sales Order" matches, id becomes Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder),
        /// and that text is returned. "Sales order", with a lower-case o, matches nothing and is
        /// returned as "Sales order".
        /// </summary>
        private string StringDefaultConversion(string id)
        {
            // A C# string switch compares with ordinal, case-sensitive equality and does no
            // trimming. So " Stock Card" with a leading space, or "stock card" in lower case,
            // reaches the return untouched. A null id matches no case label, so null is returned
            // without an exception being raised here. Each literal may appear only once in the
            // switch, because a repeated case label is a compile error. A second spelling
            // therefore has to be a literal that differs in at least one character.
            switch (id)
            {
                // The first block holds spaced document labels, and each one passes an
                // ALLFUNCTIONSStringId key. C# forbids one case section from running into the
                // next, so a new label needs its own break or must be stacked directly above an
                // existing label. The label "Supplier Consignment" and its compact twin
                // "SupplierConsignment", placed near the end of the switch, pass the same key, so
                // either spelling gives identical text.
                case "Supplier Consignment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment); //Supplier Consignment
                    break;
                // The three A/P labels map one-to-one onto keys whose names drop the slash and
                // spaces. Their compact twins "APCreditNote", "APDebitNote" and "APInvoice" sit
                // near the end of the switch, after the report labels, not beside these cases.
                // Position has no effect on matching, because a switch selects by value.
                case "A/P Credit Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote); //A/P Credit Note
                    break;
                case "A/P Debit Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote); //A/P Debit Note
                    break;
                case "A/P Invoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APInvoice); //A/P Invoice
                    break;
                // The slash must be present for a match. A caller sending "AR Invoice", with a
                // space and no slash, hits neither this case nor the compact "ARInvoice" case, and
                // gets "AR Invoice" back unchanged. The same holds for the other A/R and A/P
                // labels.
                case "A/R Credit Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote); //A/R Credit Note
                    break;
                case "A/R Debit Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote); //A/R Debit Note
                    break;
                case "A/R Invoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice); //A/R Invoice
                    break;
                // From "Sales Order" down to "Bank Reconciliation", each spaced label has a
                // compact twin in the second half of the switch, listed in the same order and
                // starting with "SalesOrder". When adding a label here, add its compact form there
                // as well, or the compact spelling will come back unlocalized.
                case "Sales Order":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder); //Sales Order
                    break;
                case "Delivery Order":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder); //Delivery Order
                    break;
                case "Cash Sale":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashSale); //Cash Sale
                    break;
                case "Credit Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CreditNote); //Credit Note
                    break;
                case "Debit Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DebitNote); //Debit Note
                    break;
                // The compact twin "CancelSO" removes only the slash and space. The key is
                // ALLFUNCTIONSStringId.CancelSO for both spellings, so both render the same text.
                case "Cancel S/O":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CancelSO); // Cancel S/O
                    break;
                case "Delivery Return":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn); // Delivery Return
                    break;
                case "A/R Payment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARPayment); //A/R Payment
                    break;
                // The compact twin is spelled "ARAndAPContra", with a capital A in And to match
                // the key name. Because matching is case-sensitive, "ARandAPContra" would not be
                // recognized and would be returned as passed.
                case "A/R and A/P Contra":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra); //A/R and A/P Contra
                    break;
                // Two different spaced labels, "Request Quotation" and "Request for Quotation",
                // both pass ALLFUNCTIONSStringId.RequestQuotation. Both display identical text, so
                // a caller cannot tell them apart from the returned string.
                case "Request Quotation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation); //Request Quotation
                    break;
                // This spelling needs its own case because the switch cannot hold the same literal
                // twice. Its compact twin "RequestForQuotation", with a capital F, also passes
                // RequestQuotation. "RequestforQuotation" in lower case matches nothing.
                case "Request for Quotation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation); //Request Quotation
                    break;
                // The purchase-side labels from "Purchase Order" to "A/P Deposit" each pass a key
                // of their own. None reuses a sales-side key, so "Purchase Return" and "Delivery
                // Return" render independently. Example: "Goods Return" uses GoodsReturn, not
                // PurchaseReturn.
                case "Purchase Order":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder); //Purchase Order
                    break;
                case "Goods Received Note":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote); //Goods Received Note
                    break;
                case "Purchase Invoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice); //Purchase Invoice
                    break;
                case "Cash Purchase":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase); //Cash Purchase
                    break;
                case "Purchase Return":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn); //Purchase Return
                    break;
                case "Cancel P/O":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CancelPO); //Cancel P/O
                    break;
                case "Goods Return":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn); //Goods Return
                    break;
                case "A/P Payment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APPayment); //A/P Payment
                    break;
                case "A/P Refund":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APRefund); //A/P Refund
                    break;
                case "A/P Deposit":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APDeposit); //A/P Deposit
                    break;
                // Stock labels must match their punctuation and capitals exactly. "Stock
                // Write-Off" needs the hyphen, while its compact twin "StockWriteOff" drops it.
                // "Stock UOM Conversion" must keep UOM in upper case, so "Stock Uom Conversion"
                // falls through unchanged.
                case "Stock Adjustment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment); //Stock Adjustment
                    break;
                case "Stock Issue":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockIssue); //Stock Issue
                    break;
                case "Stock Receive":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockReceive); //Stock Receive
                    break;
                case "Stock Write-Off":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff); //Stock Write-Off
                    break;
                case "Stock Update Cost":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost); //Stock Update Cost
                    break;
                case "Stock UOM Conversion":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion); //Stock UOM Conversion
                    break;
                case "Stock Transfer":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer); //Stock Transfer
                    break;
                // "Stock Assembly" is distinct from "Stock Assembly Order", which appears in the
                // MainEntryStringId block. Exact matching means neither label is taken for the
                // other, and they pass keys from different enums.
                case "Stock Assembly":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly); //Stock Assembly
                    break;
                // The general ledger and cash labels close the ALLFUNCTIONSStringId block. Each
                // still has a compact twin further down, from "AccountMaintenance" to
                // "BankReconciliation".
                case "Account Maintenance":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance); //Account Maintenance
                    break;
                case "Cash Receipt":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt); //Cash Receipt
                    break;
                case "Cash Payment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashPayment);//Cash Payment
                    break;
                case "A/R Refund":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARRefund); //A/R Refund
                    break;
                case "A/R Deposit":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit); //A/R Deposit
                    break;
                case "Journal Entry":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry); //Journal Entry
                    break;
                case "Bank Reconciliation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation); //Bank Reconciliation
                    break;

                // The second block passes REPORTLINKALLStringId keys for report labels. Only the
                // enum member passed to Localizer.GetString decides the text, so the case literal
                // is the part callers depend on, and renaming it changes which inputs are
                // recognized.
                case "Monthly Sales Analysis":
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis); //Monthly Sales Analysis
                    break;
                // Note the lower-case "by" in this label. Its only compact twin,
                // "SalesAnalysisbyDocument" near the end of the switch, keeps the lower-case b.
                // "SalesAnalysisByDocument", with a capital B, has no case and is returned
                // unchanged.
                case "Sales Analysis by Document":
                    id = Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument); //Sales Analysis by Document
                    break;
                // The compact twin "ProfitLossofDocument" removes the ampersand and spaces, and
                // keeps "of" in lower case. This key is ProfitLossofDocument, which is separate
                // from the ProfitandLossStatement key used by "Profit and Loss Statement".
                case "Profit & Loss of Document":
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument); //Profit & Loss of Document
                    break;
                case "Price History":
                    id = Localizer.GetString(REPORTLINKALLStringId.PriceHistory); //Price History
                    break;
                // The four debtor reports each pass their own key. The compact twins
                // "DebtorAging", "DebtorBalance", "DebtorStatement" and "DebtorCollection" appear
                // in the compact report block and pass the same keys.
                case "Debtor Aging":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorAging); //Debtor Aging
                    break;
                case "Debtor Balance":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorBalance); //Debtor Balance
                    break;
                case "Debtor Statement":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorStatement); //Debtor Statement
                    break;
                case "Debtor Collection":
                    id = Localizer.GetString(REPORTLINKALLStringId.DebtorCollection); //Debtor Collection
                    break;
                case "Outstanding A/R Invoice":
                    id = Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice); //Outstanding A/R Invoice
                    break;
                // The ampersand is part of the literal and must be sent as a plain "&". Its
                // compact twin "ARMonthlySalesCollectionAnalysis" drops both the ampersand and the
                // slash.
                case "A/R Monthly Sales & Collection Analysis":
                    id = Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis); //A/R Monthly Sales & Collection Analysis
                    break;
                case "A/R Analysis By Document":
                    id = Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument); //A/R Analysis By Document
                    break;
                case "Overdue Letter":
                    id = Localizer.GetString(REPORTLINKALLStringId.OverdueLetter); //Overdue Letter
                    break;
                case "Monthly Purchase Analysis":
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis); //Monthly Purchase Analysis
                    break;
                // This label has two compact twins. "PurchaseAnalysisByDocument" with a capital B
                // and "PurchaseAnalysisbyDocument" with a lower-case b both pass
                // REPORTLINKALLStringId.PurchaseAnalysisbyDocument. The sales counterpart accepts
                // only the lower-case form.
                case "Purchase Analysis by Document":
                    id = Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument); //Purchase Analysis by Document
                    break;
                case "Creditor Aging":
                    id = Localizer.GetString(REPORTLINKALLStringId.CreditorAging); //Creditor Aging
                    break;
                case "Creditor Balance":
                    id = Localizer.GetString(REPORTLINKALLStringId.CreditorBalance); //Creditor Balance
                    break;
                case "Creditor Statement":
                    id = Localizer.GetString(REPORTLINKALLStringId.CreditorStatement); //Creditor Statement
                    break;
                case "Outstanding A/P Invoice":
                    id = Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice); //Outstanding A/P Invoice
                    break;
                // The ampersand variant maps to MonthlyPurchasePaymentAnalysis. Its compact twin
                // "MonthlyPurchasePaymentAnalysis" drops the ampersand, just as the A/R monthly
                // analysis label does.
                case "Monthly Purchase & Payment Analysis":
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis); //Monthly Purchase & Payment Analysis
                    break;
                case "A/P Analysis By Document":
                    id = Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument); //A/P Analysis By Document
                    break;
                // The stock report labels, from "Stock Card" to "BOM Listing", are matched
                // exactly. "Stock Balance" here is a report key, unrelated to any
                // ALLFUNCTIONSStringId stock entry.
                case "Stock Card":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockCard); //Stock Card
                    break;
                case "Stock Balance":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockBalance); //Stock Balance
                    break;
                case "Stock Movement":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockMovement); //Stock Movement
                    break;
                case "Stock Item Profit Margin":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin); //Stock Item Profit Margin
                    break;
                case "Stock Status":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockStatus); //Stock Status
                    break;
                case "Reorder Advice":
                    id = Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice); //Reorder Advice
                    break;
                case "Inventory Physical Worksheet":
                    id = Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet); //Inventory Physical Worksheet
                    break;
                case "Stock Aging":
                    id = Localizer.GetString(REPORTLINKALLStringId.StockAging); //Stock Aging
                    break;
                case "BOM Listing":
                    id = Localizer.GetString(REPORTLINKALLStringId.BOMListing); //BOM Listing
                    break;
                // Two compact spellings reach this key: "JournalOfTransaction" with a capital O
                // and "JournalofTransaction" with a lower-case o. Either one, or this spaced form,
                // returns the same text.
                case "Journal of Transaction":
                    id = Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction); //Journal of Transaction
                    break;
                case "Audit Trail Listing":
                    id = Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing); //Audit Trail Listing
                    break;
                case "Trial Balance":
                    id = Localizer.GetString(REPORTLINKALLStringId.TrialBalance); //Trial Balance
                    break;
                // Two compact spellings reach this key as well: "ProfitAndLossStatement" and
                // "ProfitandLossStatement". Since matching is case-sensitive, each casing needs
                // its own case, and any other casing is returned unchanged.
                case "Profit and Loss Statement":
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement); //Profit and Loss Statement
                    break;
                case "Balance Sheet Statement":
                    id = Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement); //Balance Sheet Statement
                    break;
                case "Account Details":
                    id = Localizer.GetString(REPORTLINKALLStringId.AccountDetails); //Account Details
                    break;

                // The third block passes MainEntryStringId keys. The label keeps the abbreviation
                // "Multi-Dimens." with its period, while the compact twin
                // "MultiDimensSalesAnalysis" drops the period and spaces. Sending "Multi-Dimens
                // Sales Analysis" without the period matches nothing.
                case "Multi-Dimens. Sales Analysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis);
                    break;
                case "Multi-Dimens. Purchase Analysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis);
                    break;
                // "Stock Assembly Order" passes a MainEntryStringId key, while "Stock Assembly"
                // passes an ALLFUNCTIONSStringId key. The two labels can therefore render text
                // from different enums even though one name contains the other.
                case "Stock Assembly Order":
                    id = Localizer.GetString(MainEntryStringId.StockAssemblyOrder);
                    break;
                case "Cash Transaction":
                    id = Localizer.GetString(MainEntryStringId.CashTransaction);
                    break;
                case "Top Bottom Sales Ranking":
                    id = Localizer.GetString(MainEntryStringId.TopBottomSalesRanking);
                    break;
                // The word "Report" is part of this literal. "Sales Agent Contribution" without it
                // falls through unchanged.
                case "Sales Agent Contribution Report":
                    id = Localizer.GetString(MainEntryStringId.SalesAgentContributionReport);
                    break;
                // Listing reports follow one pattern: each document type has a "Listing Report"
                // and a "Detail Listing Report" label. Quotation, Sales Order, Delivery Order,
                // Purchase Order and Goods Received Note also have an "Outstanding" pair. Example:
                // "Outstanding Invoice Listing Report" has no case, so it is returned as passed.
                case "Quotation Listing Report":
                    id = Localizer.GetString(MainEntryStringId.QuotationListingReport);
                    break;
                case "Quotation Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.QuotationDetailListingReport);
                    break;
                case "Outstanding Quotation Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport);
                    break;
                case "Outstanding Quotation Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport);
                    break;
                case "Sales Order Listing Report":
                    id = Localizer.GetString(MainEntryStringId.SalesOrderListingReport);
                    break;
                case "Sales Order Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport);
                    break;
                case "Outstanding Sales Order Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport);
                    break;
                case "Outstanding Sales Order Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport);
                    break;
                case "Delivery Order Listing Report":
                    id = Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport);
                    break;
                case "Delivery Order Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport);
                    break;
                case "Outstanding Delivery Order Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport);
                    break;
                case "Outstanding Delivery Order Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport);
                    break;
                case "Invoice Listing Report":
                    id = Localizer.GetString(MainEntryStringId.InvoiceListingReport);
                    break;
                case "Invoice Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport);
                    break;
                case "Cash Sale Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CashSaleListingReport);
                    break;
                case "Cash Sale Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport);
                    break;
                case "Credit Note Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CreditNoteListingReport);
                    break;
                case "Credit Note Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport);
                    break;
                case "Debit Note Listing Report":
                    id = Localizer.GetString(MainEntryStringId.DebitNoteListingReport);
                    break;
                case "Debit Note Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport);
                    break;
                // The slash stays in this label, and the compact twin "CancelSOListingReport"
                // removes it. The same holds for the "Cancel P/O" listing labels further down.
                case "Cancel S/O Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CancelSOListingReport);
                    break;
                case "Cancel S/O Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CancelSODetailListingReport);
                    break;
                case "Delivery Return Listing Report":
                    id = Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport);
                    break;
                case "Delivery Return Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport);
                    break;
                // "Consignment Listing Report" and "Supplier Consignment Listing Report" are
                // separate literals with separate keys. Exact matching keeps the shorter label
                // from being taken for the longer one.
                case "Consignment Listing Report":
                    id = Localizer.GetString(MainEntryStringId.ConsignmentListingReport);
                    break;
                case "Consignment Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport);
                    break;
                // Unlike the document labels, the listing reports have no "Request for Quotation"
                // spelling. "Request for Quotation Listing Report" therefore matches nothing and
                // comes back untranslated.
                case "Request Quotation Listing Report":
                    id = Localizer.GetString(MainEntryStringId.RequestQuotationListingReport);
                    break;
                case "Request Quotation Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport);
                    break;
                case "Purchase Order Listing Report":
                    id = Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport);
                    break;
                case "Purchase Order Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport);
                    break;
                case "Outstanding Purchase Order Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport);
                    break;
                case "Outstanding Purchase Order Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport);
                    break;
                case "Goods Received Note Listing Report":
                    id = Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport);
                    break;
                case "Goods Received Note Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport);
                    break;
                case "Outstanding Goods Received Note Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport);
                    break;
                case "Outstanding Goods Received Note Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport);
                    break;
                case "Purchase Invoice Listing Report":
                    id = Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport);
                    break;
                case "Purchase Invoice Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport);
                    break;
                case "Cash Purchase Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CashPurchaseListingReport);
                    break;
                case "Cash Purchase Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport);
                    break;
                case "Purchase Return Listing Report":
                    id = Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport);
                    break;
                case "Purchase Return Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport);
                    break;
                case "Cancel P/O Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CancelPOListingReport);
                    break;
                case "Cancel P/O Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.CancelPODetailListingReport);
                    break;
                case "Goods Return Listing Report":
                    id = Localizer.GetString(MainEntryStringId.GoodsReturnListingReport);
                    break;
                case "Goods Return Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport);
                    break;
                case "Supplier Consignment Listing Report":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport);
                    break;
                case "Supplier Consignment Detail Listing Report":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport);
                    break;

                // Single-word labels read the same in spaced and compact form, so one case covers
                // both spellings. These labels pass ALLFUNCTIONSStringId keys.
                case "Item":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Item); //Item
                    break;
                case "Debtor":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Debtor); //Debtor
                    break;
                // "Quotation" and "Invoice" are exact matches only. "Invoice" passes
                // ALLFUNCTIONSStringId.Invoice, not ARInvoice, so "Invoice" and "A/R Invoice" can
                // show different text.
                case "Quotation":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Quotation); //Quotation
                    break;
                case "Invoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Invoice); // Invoice
                    break;
                case "Consignment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Consignment); // Consignment
                    break;
                case "Creditor":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.Creditor);// Creditor
                    break;

                // Unlike its single-word neighbours, "Ledger" passes a REPORTLINKALLStringId key.
                // Changing it to another enum would point it at a different key.
                case "Ledger": 
                    id = Localizer.GetString(REPORTLINKALLStringId.Ledger); //Ledger
                    break;


                // The compact forms start here, with spaces, slashes and hyphens removed. Each one
                // passes the same key as its spaced counterpart above, so "SalesOrder" and "Sales
                // Order" return the same text. Removing a compact case leaves that spelling
                // returned as passed.
                case "SalesOrder": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder);
                    break;

                case "DeliveryOrder": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder);
                    break;

                case "CashSale": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashSale);
                    break;

                case "CreditNote": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CreditNote);
                    break;

                case "DebitNote": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DebitNote);
                    break;

                case "CancelSO": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CancelSO); // Cancel S/O
                    break;

                case "DeliveryReturn": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn);
                    break;

                case "ARPayment": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARPayment);
                    break;

                case "ARAndAPContra": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra);
                    break;

                case "RequestQuotation": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                    break;

                // The capital F matters: only "RequestForQuotation" reaches RequestQuotation here,
                // and it renders the same text as "RequestQuotation".
                case "RequestForQuotation": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation);
                    break;
                                        
                case "PurchaseOrder": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder);
                    break;

                case "GoodsReceivedNote": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote);
                    break;

                case "PurchaseInvoice": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice);
                    break;

                case "CashPurchase": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase);
                    break;

                case "PurchaseReturn": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn);
                    break;

                case "CancelPO": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CancelPO);
                    break;

                case "GoodsReturn": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn);
                    break;

                case "APPayment": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APPayment);
                    break;

                case "APRefund": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APRefund);
                    break;

                case "APDeposit": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APDeposit);
                    break;

                case "StockAdjustment": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment);
                    break;

                case "StockIssue": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockIssue);
                    break;

                case "StockReceive": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockReceive);
                    break;

                // The hyphen of "Stock Write-Off" is absent in this compact form. "Stock-WriteOff"
                // or "StockWrite-Off" would not match either case.
                case "StockWriteOff": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff);
                    break;

                case "StockUpdateCost": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost);
                    break;

                case "StockUOMConversion": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion);
                    break;

                case "StockTransfer": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer);
                    break;

                case "StockAssembly": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly);
                    break;

                case "AccountMaintenance": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance);
                    break;

                case "CashReceipt": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt);
                    break;

                case "CashPayment": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.CashPayment);
                    break;

                case "ARRefund": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARRefund);
                    break;

                case "ARDeposit": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit);
                    break;

                case "JournalEntry": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry);
                    break;

                case "BankReconciliation": 
                    id = Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation);
                    break;

                // The compact report labels start here. "SalesAnalysisbyDocument" and
                // "ProfitLossofDocument" are not in this run but at the very end of the switch, so
                // look there before adding either one, or the compiler will reject the duplicate
                // literal.
                case "MonthlySalesAnalysis": 
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis);
                    break;

                case "PriceHistory": 
                    id = Localizer.GetString(REPORTLINKALLStringId.PriceHistory); 
                    break;

                case "DebtorAging": 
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

                case "OverdueLetter": 
                    id = Localizer.GetString(REPORTLINKALLStringId.OverdueLetter);
                    break;

                case "MonthlyPurchaseAnalysis": 
                    id = Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis); 
                    break;

                // This is the capital-B spelling. The lower-case "PurchaseAnalysisbyDocument" is a
                // separate case near the end of the switch, and both pass
                // REPORTLINKALLStringId.PurchaseAnalysisbyDocument.
                case "PurchaseAnalysisByDocument": 
                    id = Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument); 
                    break;

                case "CreditorAging": 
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

                case "StockCard": 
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

                // This is the capital-O spelling. "JournalofTransaction", near the end of the
                // switch, passes the same key.
                case "JournalOfTransaction": 
                    id = Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction); 
                    break;

                case "AuditTrailListing": 
                    id = Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing); 
                    break;

                case "TrialBalance": 
                    id = Localizer.GetString(REPORTLINKALLStringId.TrialBalance); 
                    break;

                // "ProfitAndLossStatement" is the capital-A spelling. "ProfitandLossStatement",
                // near the end of the switch, reaches the same ProfitandLossStatement key.
                case "ProfitAndLossStatement": 
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement); 
                    break;

                case "BalanceSheetStatement": 
                    id = Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement); 
                    break;

                case "AccountDetails": 
                    id = Localizer.GetString(REPORTLINKALLStringId.AccountDetails); 
                    break;

                // The compact MainEntryStringId labels start here and match the spaced block one
                // for one. "MultiDimensSalesAnalysis" stands for "Multi-Dimens. Sales Analysis"
                // without the period.
                case "MultiDimensSalesAnalysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis); 
                    break;

                case "MultiDimensPurchaseAnalysis":
                    id = Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis); 
                    break;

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

                // The compact listing-report labels follow the same Listing, Detail Listing and
                // Outstanding pattern as the spaced ones above. "RequestQuotationListingReport"
                // has no "RequestForQuotation" variant either.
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

                case "SupplierConsignmentDetailListingReport":
                    id = Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport);
                    break;

                // These are the compact twins of the first spaced labels in the switch. Placing
                // them at the end changes nothing, since a switch picks by value, not by position.
                case "ARCreditNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote);
                    break;

                case "ARDebitNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote);
                    break;

                case "ARInvoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice);
                    break;

                case "APCreditNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote);
                    break;

                case "APDebitNote":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote);
                    break;

                case "APInvoice":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.APInvoice);
                    break;

                case "SupplierConsignment":
                    id = Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment);
                    break;

                // Lower-case variants come next. Each one duplicates a key that a capitalized
                // compact form already reaches, because case-sensitive matching would otherwise
                // return these spellings unlocalized.
                case "ProfitandLossStatement":
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement);
                    break;

                // This is the only compact spelling for the sales analysis by document report. The
                // capital-B form "SalesAnalysisByDocument" has no case and is returned as passed.
                case "SalesAnalysisbyDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument);
                    break;

                case "PurchaseAnalysisbyDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument);
                    break;

                case "JournalofTransaction":
                    id = Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction);
                    break;

                // "ProfitLossofDocument" is the compact twin of "Profit & Loss of Document". It
                // passes a key distinct from the two Profit and Loss Statement spellings.
                case "ProfitLossofDocument":
                    id = Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument);
                    break;
            }
            // Returns the localized text when a case matched, or otherwise the argument exactly as
            // passed, including null or an empty string. Whether a label was recognized can be
            // judged only by comparing the result with the input, and even that fails when the
            // localized text equals the label itself.
            return id;
        }
    }
}
