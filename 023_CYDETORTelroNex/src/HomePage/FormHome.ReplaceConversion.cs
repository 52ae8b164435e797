/*
 * Turns a spaced, human-readable function or report name into the identifier string that a member
 * of one of three id types produces, and returns any text it does not recognise unchanged. The
 * single method is a pure lookup. It reads no fields of the form and changes no shared state, so
 * callers can use it at any time and in any order. Transaction and account names resolve through
 * ALLFUNCTIONSStringId, the analysis and statement reports through REPORTLINKALLStringId, and the
 * inquiry and listing reports through MainEntryStringId. Two names that look alike can therefore
 * get their result from different types.
 */
using System.IO.IsolatedStorage;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.Utils;
using CYDETOR.Data;

using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.PASync;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ImportExport;
using System.Web;
using CYDETOR.TelroNex.Manufacturing;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the converted id for a known name and the argument itself otherwise. A caller
        /// can only tell whether a match happened by comparing the output with the input. For
        /// example, "Stock Card" comes back as the ToString() text of
        /// REPORTLINKALLStringId.StockCard, while "Stock card" with a lowercase c comes back as
        /// "Stock card".
        /// </summary>
        private string ReplaceConversion(string id)
        {
            // A C# switch on a string uses ordinal, case-sensitive equality, so spacing,
            // punctuation and capitals must match a case exactly, and no trimming is done. A null
            // argument matches no case label, falls to default and is returned as null without an
            // exception.
            switch (id)
            {
                // SO
                case "Sales Order":
                    // Each branch overwrites the parameter instead of returning at once, so every
                    // path leaves through the single return at the end of the method.
                    id = ALLFUNCTIONSStringId.SalesOrder.ToString();
                    break;
                case "Delivery Order":
                    id = ALLFUNCTIONSStringId.DeliveryOrder.ToString();
                    break;
                case "Cash Sale":
                    id = ALLFUNCTIONSStringId.CashSale.ToString();
                    break;
                case "Credit Note":
                    id = ALLFUNCTIONSStringId.CreditNote.ToString();
                    break;
                case "Debit Note":
                    id = ALLFUNCTIONSStringId.DebitNote.ToString();
                    break;
                // The slash in "Cancel S/O" is part of the key. "Cancel SO" would match nothing
                // and would be returned exactly as typed.
                case "Cancel S/O":
                    id = ALLFUNCTIONSStringId.CancelSO.ToString();
                    break;
                case "Delivery Return":
                    id = ALLFUNCTIONSStringId.DeliveryReturn.ToString();
                    break;
                // A/R Payment belongs to the sales group but still converts through
                // ALLFUNCTIONSStringId, the same type as the sales documents above it.
                case "A/R Payment":
                    id = ALLFUNCTIONSStringId.ARPayment.ToString();
                    break;
                // Only the exact wording "A/R and A/P Contra" is recognised. Reversing the order
                // or writing "&" instead of "and" falls through to default.
                case "A/R and A/P Contra":
                    id = ALLFUNCTIONSStringId.ARAndAPContra.ToString();
                    break;

                // PO
                case "Request Quotation":
                    id = ALLFUNCTIONSStringId.RequestQuotation.ToString();
                    break;
                // Both "Request Quotation" and "Request for Quotation" resolve to the same
                // RequestQuotation member, so either wording yields an identical id.
                case "Request for Quotation":
                    id = ALLFUNCTIONSStringId.RequestQuotation.ToString();
                    break;
                case "Purchase Order":
                    id = ALLFUNCTIONSStringId.PurchaseOrder.ToString();
                    break;
                case "Goods Received Note":
                    id = ALLFUNCTIONSStringId.GoodsReceivedNote.ToString();
                    break;
                case "Purchase Invoice":
                    id = ALLFUNCTIONSStringId.PurchaseInvoice.ToString();
                    break;
                case "Cash Purchase":
                    id = ALLFUNCTIONSStringId.CashPurchase.ToString();
                    break;
                case "Purchase Return":
                    id = ALLFUNCTIONSStringId.PurchaseReturn.ToString();
                    break;
                case "Cancel P/O":
                    id = ALLFUNCTIONSStringId.CancelPO.ToString();
                    break;
                case "Goods Return":
                    id = ALLFUNCTIONSStringId.GoodsReturn.ToString();
                    break;
                // The A/P Payment, Refund and Deposit keys sit in the purchase group, while their
                // A/R counterparts appear in the sales and account groups. All of them convert
                // through ALLFUNCTIONSStringId.
                case "A/P Payment":
                    id = ALLFUNCTIONSStringId.APPayment.ToString();
                    break;
                case "A/P Refund":
                    id = ALLFUNCTIONSStringId.APRefund.ToString();
                    break;
                case "A/P Deposit":
                    id = ALLFUNCTIONSStringId.APDeposit.ToString();
                    break;

                // Stock
                case "Stock Adjustment":
                    // Stock transaction names map through ALLFUNCTIONSStringId, whereas the stock
                    // report names further down use REPORTLINKALLStringId. So "Stock Adjustment"
                    // and "Stock Balance" get their text from different types despite the shared
                    // prefix.
                    id = ALLFUNCTIONSStringId.StockAdjustment.ToString();
                    break;
                case "Stock Issue":
                    id = ALLFUNCTIONSStringId.StockIssue.ToString();
                    break;
                case "Stock Receive":
                    id = ALLFUNCTIONSStringId.StockReceive.ToString();
                    break;
                // The hyphen in "Write-Off" must be present and capitalised as shown. "Stock Write
                // Off" or "Stock Write-off" is returned unchanged.
                case "Stock Write-Off":
                    id = ALLFUNCTIONSStringId.StockWriteOff.ToString();
                    break;
                case "Stock Update Cost":
                    id = ALLFUNCTIONSStringId.StockUpdateCost.ToString();
                    break;
                case "Stock UOM Conversion":
                    id = ALLFUNCTIONSStringId.StockUOMConversion.ToString();
                    break;
                case "Stock Transfer":
                    id = ALLFUNCTIONSStringId.StockTransfer.ToString();
                    break;
                // "Stock Assembly" and "Stock Assembly Order" are distinct keys. The first
                // converts through ALLFUNCTIONSStringId.StockAssembly and the second through
                // MainEntryStringId.StockAssemblyOrder, so the word "Order" decides which type
                // supplies the result.
                case "Stock Assembly":
                    id = ALLFUNCTIONSStringId.StockAssembly.ToString();
                    break;

                // Account Maintenance
                case "Account Maintenance":
                    // The key "Account Maintenance" is the same text as the group heading above
                    // it. It converts through ALLFUNCTIONSStringId like the other entries in this
                    // group.
                    id = ALLFUNCTIONSStringId.AccountMaintenance.ToString();
                    break;
                case "Cash Receipt":
                    id = ALLFUNCTIONSStringId.CashReceipt.ToString();
                    break;
                case "Cash Payment":
                    id = ALLFUNCTIONSStringId.CashPayment.ToString();
                    break;
                // A/R Refund and A/R Deposit convert through ALLFUNCTIONSStringId, the same type
                // as the A/P Refund and A/P Deposit cases in the purchase group.
                case "A/R Refund":
                    id = ALLFUNCTIONSStringId.ARRefund.ToString();
                    break;
                case "A/R Deposit":
                    id = ALLFUNCTIONSStringId.ARDeposit.ToString();
                    break;
                case "Journal Entry":
                    id = ALLFUNCTIONSStringId.JournalEntry.ToString();
                    break;
                case "Bank Reconciliation":
                    id = ALLFUNCTIONSStringId.BankReconciliation.ToString();
                    break;


                // Sales Reports
                case "Monthly Sales Analysis":
                    // From here through the general ledger reports, the result text comes from
                    // REPORTLINKALLStringId members.
                    id = REPORTLINKALLStringId.MonthlySalesAnalysis.ToString();
                    break;
                case "Sales Analysis by Document":
                    id = REPORTLINKALLStringId.SalesAnalysisbyDocument.ToString();
                    break;
                // The key contains an ampersand but the member name ProfitLossofDocument cannot,
                // since C# identifiers do not allow "&". The input must carry the "&" exactly as
                // written here, and the output will not contain it.
                case "Profit & Loss of Document":
                    id = REPORTLINKALLStringId.ProfitLossofDocument.ToString();
                    break;
                case "Price History":
                    id = REPORTLINKALLStringId.PriceHistory.ToString();
                    break;
                // The debtor reports here pair with creditor reports in the purchase section. Each
                // side has its own key and member, so "Debtor Aging" never yields the creditor
                // result.
                case "Debtor Aging":
                    id = REPORTLINKALLStringId.DebtorAging.ToString();
                    break;
                case "Debtor Balance":
                    id = REPORTLINKALLStringId.DebtorBalance.ToString();
                    break;
                case "Debtor Statement":
                    id = REPORTLINKALLStringId.DebtorStatement.ToString();
                    break;
                case "Debtor Collection":
                    id = REPORTLINKALLStringId.DebtorCollection.ToString();
                    break;
                case "Outstanding A/R Invoice":
                    id = REPORTLINKALLStringId.OutstandingARInvoice.ToString();
                    break;
                // "A/R Monthly Sales & Collection Analysis" needs both the slash and the ampersand
                // to match. The resulting member name, ARMonthlySalesCollectionAnalysis, drops
                // both.
                case "A/R Monthly Sales & Collection Analysis":
                    id = REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis.ToString();
                    break;
                case "A/R Analysis By Document":
                    id = REPORTLINKALLStringId.ARAnalysisByDocument.ToString();
                    break;
                // "Overdue Letter" is the last REPORTLINKALLStringId key in the sales group; the
                // purchase report keys follow.
                case "Overdue Letter":
                    id = REPORTLINKALLStringId.OverdueLetter.ToString();
                    break;



                // Purchase Reports
                case "Monthly Purchase Analysis":
                    id = REPORTLINKALLStringId.MonthlyPurchaseAnalysis.ToString();
                    break;
                case "Purchase Analysis by Document":
                    id = REPORTLINKALLStringId.PurchaseAnalysisbyDocument.ToString();
                    break;
                case "Creditor Aging":
                    id = REPORTLINKALLStringId.CreditorAging.ToString();
                    break;
                case "Creditor Balance":
                    id = REPORTLINKALLStringId.CreditorBalance.ToString();
                    break;
                case "Creditor Statement":
                    id = REPORTLINKALLStringId.CreditorStatement.ToString();
                    break;
                case "Outstanding A/P Invoice":
                    id = REPORTLINKALLStringId.OutstandingAPInvoice.ToString();
                    break;
                // Unlike its sales counterpart, "Monthly Purchase & Payment Analysis" has no "A/P"
                // prefix in its key, so "A/P Monthly Purchase & Payment Analysis" matches no case.
                case "Monthly Purchase & Payment Analysis":
                    id = REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis.ToString();
                    break;
                case "A/P Analysis By Document":
                    id = REPORTLINKALLStringId.APAnalysisByDocument.ToString();
                    break;



                // Stock Reports
                case "Stock Card":
                    // These stock report names share the "Stock" prefix with the stock transaction
                    // keys above, but each string is matched whole, so no prefix overlap can cause
                    // a wrong match.
                    id = REPORTLINKALLStringId.StockCard.ToString();
                    break;
                case "Stock Balance":
                    id = REPORTLINKALLStringId.StockBalance.ToString();
                    break;
                case "Stock Movement":
                    id = REPORTLINKALLStringId.StockMovement.ToString();
                    break;
                case "Stock Item Profit Margin":
                    id = REPORTLINKALLStringId.StockItemProfitMargin.ToString();
                    break;
                case "Stock Status":
                    id = REPORTLINKALLStringId.StockStatus.ToString();
                    break;
                case "Reorder Advice":
                    id = REPORTLINKALLStringId.ReorderAdvice.ToString();
                    break;
                case "Inventory Physical Worksheet":
                    id = REPORTLINKALLStringId.InventoryPhysicalWorksheet.ToString();
                    break;
                case "Stock Aging":
                    id = REPORTLINKALLStringId.StockAging.ToString();
                    break;
                // "BOM Listing" is matched with BOM in capitals; "Bom Listing" falls through
                // unchanged.
                case "BOM Listing":
                    id = REPORTLINKALLStringId.BOMListing.ToString();
                    break;


                // GL Reports
                case "Journal of Transaction":
                    // Note the lowercase "of" in both the key and the member name
                    // JournalofTransaction. A key written "Journal Of Transaction" would not
                    // match.
                    id = REPORTLINKALLStringId.JournalofTransaction.ToString();
                    break;
                case "Audit Trail Listing":
                    id = REPORTLINKALLStringId.AuditTrailListing.ToString();
                    break;
                case "Trial Balance":
                    id = REPORTLINKALLStringId.TrialBalance.ToString();
                    break;
                // "Profit and Loss Statement" spells out "and", so it differs from "Profit & Loss
                // of Document" above. Swapping the ampersand and the word sends the input to
                // default.
                case "Profit and Loss Statement":
                    id = REPORTLINKALLStringId.ProfitandLossStatement.ToString();
                    break;
                case "Balance Sheet Statement":
                    id = REPORTLINKALLStringId.BalanceSheetStatement.ToString();
                    break;
                // This is the last REPORTLINKALLStringId key. Every remaining case converts
                // through MainEntryStringId.
                case "Account Details":
                    id = REPORTLINKALLStringId.AccountDetails.ToString();
                    break;



                // All inquiry
                case "Multi-Dimens. Sales Analysis":
                    // The abbreviation "Multi-Dimens." includes its trailing period, which must be
                    // present in the input for a match.
                    id = MainEntryStringId.MultiDimensSalesAnalysis.ToString();
                    break;
                case "Multi-Dimens. Purchase Analysis":
                    id = MainEntryStringId.MultiDimensPurchaseAnalysis.ToString();
                    break;
                // This is the MainEntryStringId counterpart of the shorter "Stock Assembly" key in
                // the stock group.
                case "Stock Assembly Order":
                    id = MainEntryStringId.StockAssemblyOrder.ToString();
                    break;
                case "Cash Transaction":
                    id = MainEntryStringId.CashTransaction.ToString();
                    break;


                // This ranking key stands apart from the listing reports below, yet it converts
                // through MainEntryStringId just the same.
                case "Top Bottom Sales Ranking":
                    id = MainEntryStringId.TopBottomSalesRanking.ToString();
                    break;

                // Sales Documents Reports
                case "Sales Agent Contribution Report":
                    // From here on every key ends in "Report". That word is part of the match, so
                    // "Quotation Listing" without it is returned unchanged.
                    id = MainEntryStringId.SalesAgentContributionReport.ToString();
                    break;
                case "Quotation Listing Report":
                    id = MainEntryStringId.QuotationListingReport.ToString();
                    break;
                case "Quotation Detail Listing Report":
                    id = MainEntryStringId.QuotationDetailListingReport.ToString();
                    break;
                // Each outstanding and detail variant has its own key and member. "Outstanding"
                // must come first and "Detail" must sit before "Listing"; any other word order is
                // not recognised.
                case "Outstanding Quotation Listing Report":
                    id = MainEntryStringId.OutstandingQuotationListingReport.ToString();
                    break;
                case "Outstanding Quotation Detail Listing Report":
                    id = MainEntryStringId.OutstandingQuotationDetailListingReport.ToString();
                    break;
                // The listing keys embed the transaction names used earlier, such as "Sales
                // Order". Because matching is on the full string, "Sales Order Listing Report"
                // never resolves to the SalesOrder transaction id.
                case "Sales Order Listing Report":
                    id = MainEntryStringId.SalesOrderListingReport.ToString();
                    break;
                case "Sales Order Detail Listing Report":
                    id = MainEntryStringId.SalesOrderDetailListingReport.ToString();
                    break;
                case "Outstanding Sales Order Listing Report":
                    id = MainEntryStringId.OutstandingSalesOrderListingReport.ToString();
                    break;
                case "Outstanding Sales Order Detail Listing Report":
                    id = MainEntryStringId.OutstandingSalesOrderDetailListingReport.ToString();
                    break;
                case "Delivery Order Listing Report":
                    id = MainEntryStringId.DeliveryOrderListingReport.ToString();
                    break;
                case "Delivery Order Detail Listing Report":
                    id = MainEntryStringId.DeliveryOrderDetailListingReport.ToString();
                    break;
                case "Outstanding Delivery Order Listing Report":
                    id = MainEntryStringId.OutstandingDeliveryOrderListingReport.ToString();
                    break;
                case "Outstanding Delivery Order Detail Listing Report":
                    id = MainEntryStringId.OutstandingDeliveryOrderDetailListingReport.ToString();
                    break;
                // "Invoice Listing Report" has no "Sales" prefix. Its purchase-side counterpart is
                // the separate key "Purchase Invoice Listing Report".
                case "Invoice Listing Report":
                    id = MainEntryStringId.InvoiceListingReport.ToString();
                    break;
                case "Invoice Detail Listing Report":
                    id = MainEntryStringId.InvoiceDetailListingReport.ToString();
                    break;
                case "Cash Sale Listing Report":
                    id = MainEntryStringId.CashSaleListingReport.ToString();
                    break;
                case "Cash Sale Detail Listing Report":
                    id = MainEntryStringId.CashSaleDetailListingReport.ToString();
                    break;
                // The credit and debit note listing keys map to MainEntryStringId members, while
                // the bare "Credit Note" and "Debit Note" keys map to ALLFUNCTIONSStringId.
                case "Credit Note Listing Report":
                    id = MainEntryStringId.CreditNoteListingReport.ToString();
                    break;
                case "Credit Note Detail Listing Report":
                    id = MainEntryStringId.CreditNoteDetailListingReport.ToString();
                    break;
                case "Debit Note Listing Report":
                    id = MainEntryStringId.DebitNoteListingReport.ToString();
                    break;
                case "Debit Note Detail Listing Report":
                    id = MainEntryStringId.DebitNoteDetailListingReport.ToString();
                    break;
                // The slashed "S/O" appears in the key, while the member name
                // CancelSOListingReport omits it.
                case "Cancel S/O Listing Report":
                    id = MainEntryStringId.CancelSOListingReport.ToString();
                    break;
                case "Cancel S/O Detail Listing Report":
                    id = MainEntryStringId.CancelSODetailListingReport.ToString();
                    break;
                case "Delivery Return Listing Report":
                    id = MainEntryStringId.DeliveryReturnListingReport.ToString();
                    break;
                case "Delivery Return Detail Listing Report":
                    id = MainEntryStringId.DeliveryReturnDetailListingReport.ToString();
                    break;
                // "Consignment Listing Report" and "Supplier Consignment Listing Report" are
                // separate keys with separate members, so the leading word "Supplier" decides
                // which one is returned.
                case "Consignment Listing Report":
                    id = MainEntryStringId.ConsignmentListingReport.ToString();
                    break;
                case "Consignment Detail Listing Report":
                    id = MainEntryStringId.ConsignmentDetailListingReport.ToString();
                    break;

                // Purchase Documents Reports
                case "Request Quotation Listing Report":
                    // Only the "Request Quotation" wording is recognised for these report keys.
                    // Unlike the transaction group, "Request for Quotation Listing Report" has no
                    // case and comes back unchanged.
                    id = MainEntryStringId.RequestQuotationListingReport.ToString();
                    break;
                case "Request Quotation Detail Listing Report":
                    id = MainEntryStringId.RequestQuotationDetailListingReport.ToString();
                    break;
                // The purchase order listing keys follow the same four-way pattern as the sales
                // order ones: plain, detail, outstanding, and outstanding detail.
                case "Purchase Order Listing Report":
                    id = MainEntryStringId.PurchaseOrderListingReport.ToString();
                    break;
                case "Purchase Order Detail Listing Report":
                    id = MainEntryStringId.PurchaseOrderDetailListingReport.ToString();
                    break;
                case "Outstanding Purchase Order Listing Report":
                    id = MainEntryStringId.OutstandingPurchaseOrderListingReport.ToString();
                    break;
                case "Outstanding Purchase Order Detail Listing Report":
                    id = MainEntryStringId.OutstandingPurchaseOrderDetailListingReport.ToString();
                    break;
                // "Goods Received Note" is spelled out in full here; an abbreviated form would
                // fall through to default.
                case "Goods Received Note Listing Report":
                    id = MainEntryStringId.GoodsReceivedNoteListingReport.ToString();
                    break;
                case "Goods Received Note Detail Listing Report":
                    id = MainEntryStringId.GoodsReceivedNoteDetailListingReport.ToString();
                    break;
                case "Outstanding Goods Received Note Listing Report":
                    id = MainEntryStringId.OutstandingGoodsReceivedNoteListingReport.ToString();
                    break;
                case "Outstanding Goods Received Note Detail Listing Report":
                    id = MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport.ToString();
                    break;
                case "Purchase Invoice Listing Report":
                    id = MainEntryStringId.PurchaseInvoiceListingReport.ToString();
                    break;
                case "Purchase Invoice Detail Listing Report":
                    id = MainEntryStringId.PurchaseInvoiceDetailListingReport.ToString();
                    break;
                case "Cash Purchase Listing Report":
                    id = MainEntryStringId.CashPurchaseListingReport.ToString();
                    break;
                case "Cash Purchase Detail Listing Report":
                    id = MainEntryStringId.CashPurchaseDetailListingReport.ToString();
                    break;
                case "Purchase Return Listing Report":
                    id = MainEntryStringId.PurchaseReturnListingReport.ToString();
                    break;
                case "Purchase Return Detail Listing Report":
                    id = MainEntryStringId.PurchaseReturnDetailListingReport.ToString();
                    break;
                // The slashed "P/O" appears in the key, while the member name
                // CancelPOListingReport omits it.
                case "Cancel P/O Listing Report":
                    id = MainEntryStringId.CancelPOListingReport.ToString();
                    break;
                case "Cancel P/O Detail Listing Report":
                    id = MainEntryStringId.CancelPODetailListingReport.ToString();
                    break;
                case "Goods Return Listing Report":
                    id = MainEntryStringId.GoodsReturnListingReport.ToString();
                    break;
                case "Goods Return Detail Listing Report":
                    id = MainEntryStringId.GoodsReturnDetailListingReport.ToString();
                    break;
                // This is the last key handled. A new name needs its own case before the default,
                // or callers get the raw text back.
                case "Supplier Consignment Listing Report":
                    id = MainEntryStringId.SupplierConsignmentListingReport.ToString();
                    break;
                case "Supplier Consignment Detail Listing Report":
                    id = MainEntryStringId.SupplierConsignmentDetailListingReport.ToString();
                    break;

                // Any name with no case leaves id as it was passed in, so unknown names pass
                // through silently and no error is raised.
                default:
                    break;
            }
            // At this point id holds either a member's ToString() text or the unchanged input,
            // including null.
            return id;
        }
    }
}
