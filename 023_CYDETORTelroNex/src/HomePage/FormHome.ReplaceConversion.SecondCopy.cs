/*
 * Converts a display label into an identifier string and leaves every other string as it is.
 * ReplaceConversion matches the label exactly against a fixed set of case strings. On a match it
 * replaces the label with the ToString() form of a member from one of three types:
 * ALLFUNCTIONS.ALLFUNCTIONSStringId, REPORTLINKALLStringId or MainEntryStringId. The method keeps
 * no state and reads no form fields, so it can be called at any time, in any order and as often as
 * needed; a second call on its own output only changes it if that output happens to equal one of
 * the case labels.
 */
#region Package Imports
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using System.Reflection;
using System.Web;
using CYDETOR.TelroNex;
#endregion

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : System.Windows.Forms.Form
    {
        /// <summary>
        /// Private to the partial FormHome class, so only code in FormHome can call it. Assigning
        /// to the by-value parameter id never changes the caller's variable, so the converted value
        /// comes back only through the return. Example: "Cash Sale" returns
        /// ALLFUNCTIONS.ALLFUNCTIONSStringId.CashSale.ToString(), "Cash Sale Listing Report"
        /// returns MainEntryStringId.CashSaleListingReport.ToString(), and "Cash sale" (lower-case
        /// s) matches nothing and comes back as "Cash sale".
        /// </summary>
        private string ReplaceConversion(string id)
        {
            // A C# string switch compares with ordinal, case-sensitive equality, so casing, extra
            // spaces and punctuation must match a label exactly. A null id matches no case, and
            // since there is no default branch it falls through to the return and null comes back.
            // C# rejects duplicate case labels at compile time, so each label can map to only one
            // identifier. The #region blocks only group the cases for reading and have no effect
            // on matching.
            switch (id)
            {
                #region Sales
                // The first group converts labels to members of ALLFUNCTIONS.ALLFUNCTIONSStringId.
                // Each branch overwrites id and breaks, so no later case is examined once one has
                // matched.
                case "Sales Order":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.SalesOrder.ToString();
                    break;
                case "Delivery Order":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.DeliveryOrder.ToString();
                    break;
                case "Cash Sale":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CashSale.ToString();
                    break;
                case "Credit Note":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CreditNote.ToString();
                    break;
                case "Debit Note":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.DebitNote.ToString();
                    break;
                // The slash is part of the label, so "Cancel S/O" matches here but "Cancel SO"
                // does not, and both the label and its CancelSO member must be kept in step when
                // either is renamed.
                case "Cancel S/O":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CancelSO.ToString();
                    break;
                case "Delivery Return":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.DeliveryReturn.ToString();
                    break;
                // "A/R Payment" is the only A/R label in this group; "A/R Refund" and "A/R
                // Deposit" are matched further down, in the General Ledger group, and still map to
                // ALLFUNCTIONS.ALLFUNCTIONSStringId members.
                case "A/R Payment":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.ARPayment.ToString();
                    break;
                // The whole text "A/R and A/P Contra" must match, including the lower-case "and";
                // "A/R & A/P Contra" would fall through unchanged.
                case "A/R and A/P Contra":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.ARAndAPContra.ToString();
                    break;
                #endregion

                #region Purchase
                // "Request Quotation" and "Request for Quotation" (next case) are two labels for
                // the same target, so either wording yields RequestQuotation.ToString(); removing
                // one of the two cases leaves that wording unconverted.
                case "Request Quotation":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.RequestQuotation.ToString();
                    break;
                case "Request for Quotation":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.RequestQuotation.ToString();
                    break;
                case "Purchase Order":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.PurchaseOrder.ToString();
                    break;
                // "Goods Received Note" must stay distinct from the longer "Goods Received Note
                // Listing Report" labels lower down; exact matching keeps them apart, so a prefix
                // never matches.
                case "Goods Received Note":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.GoodsReceivedNote.ToString();
                    break;
                case "Purchase Invoice":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.PurchaseInvoice.ToString();
                    break;
                case "Cash Purchase":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CashPurchase.ToString();
                    break;
                case "Purchase Return":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.PurchaseReturn.ToString();
                    break;
                case "Cancel P/O":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CancelPO.ToString();
                    break;
                case "Goods Return":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.GoodsReturn.ToString();
                    break;
                case "A/P Payment":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.APPayment.ToString();
                    break;
                case "A/P Refund":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.APRefund.ToString();
                    break;
                case "A/P Deposit":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.APDeposit.ToString();
                    break;
                #endregion

                #region Stock
                // Stock labels map to ALLFUNCTIONS.ALLFUNCTIONSStringId members here, while the
                // similarly named Stock report labels later map to REPORTLINKALLStringId; "Stock
                // Balance", for instance, is only a report label.
                case "Stock Adjustment":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockAdjustment.ToString();
                    break;
                case "Stock Issue":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockIssue.ToString();
                    break;
                case "Stock Receive":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockReceive.ToString();
                    break;
                // The hyphen in "Stock Write-Off" is required; the member name StockWriteOff drops
                // it, so the label cannot be rebuilt from the member name.
                case "Stock Write-Off":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockWriteOff.ToString();
                    break;
                case "Stock Update Cost":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockUpdateCost.ToString();
                    break;
                // The upper-case "UOM" is part of the match; "Stock Uom Conversion" would be
                // returned unchanged.
                case "Stock UOM Conversion":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockUOMConversion.ToString();
                    break;
                case "Stock Transfer":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockTransfer.ToString();
                    break;
                // "Stock Assembly" and "Stock Assembly Order" are separate labels; this one yields
                // ALLFUNCTIONS.ALLFUNCTIONSStringId.StockAssembly, the longer one yields
                // MainEntryStringId.StockAssemblyOrder.
                case "Stock Assembly":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.StockAssembly.ToString();
                    break;
                #endregion

                #region General Ledger
                // Last ALLFUNCTIONS.ALLFUNCTIONSStringId group; every case from here up to the
                // report labels still converts through that same type.
                case "Account Maintenance":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.AccountMaintenance.ToString();
                    break;
                case "Cash Receipt":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CashReceipt.ToString();
                    break;
                case "Cash Payment":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.CashPayment.ToString();
                    break;
                // Although grouped under General Ledger, these two A/R labels convert exactly like
                // the A/R labels above, through ALLFUNCTIONS.ALLFUNCTIONSStringId.
                case "A/R Refund":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.ARRefund.ToString();
                    break;
                case "A/R Deposit":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.ARDeposit.ToString();
                    break;
                case "Journal Entry":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.JournalEntry.ToString();
                    break;
                case "Bank Reconciliation":
                    id = ALLFUNCTIONS.ALLFUNCTIONSStringId.BankReconciliation.ToString();
                    break;
                #endregion

                #region Report
                #region Sales Report
                // From here the targets switch to REPORTLINKALLStringId, so a label's group
                // decides which type supplies its identifier, not how the label is spelled.
                case "Monthly Sales Analysis":
                    id = REPORTLINKALLStringId.MonthlySalesAnalysis.ToString();
                    break;
                case "Sales Analysis by Document":
                    id = REPORTLINKALLStringId.SalesAnalysisbyDocument.ToString();
                    break;
                // The ampersand must be present in the incoming label; the target member
                // ProfitLossofDocument drops both "&" and spacing, so "Profit and Loss of
                // Document" would not match this case.
                case "Profit & Loss of Document":
                    id = REPORTLINKALLStringId.ProfitLossofDocument.ToString();
                    break;
                case "Price History":
                    id = REPORTLINKALLStringId.PriceHistory.ToString();
                    break;
                // The Debtor labels are report names; none of them overlaps a label in the
                // ALLFUNCTIONS.ALLFUNCTIONSStringId groups, so each converts only through
                // REPORTLINKALLStringId.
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
                // Long labels must match character for character, including "&" and spacing; the
                // member ARMonthlySalesCollectionAnalysis keeps none of them.
                case "A/R Monthly Sales & Collection Analysis":
                    id = REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis.ToString();
                    break;
                case "A/R Analysis By Document":
                    id = REPORTLINKALLStringId.ARAnalysisByDocument.ToString();
                    break;
                case "Overdue Letter":
                    id = REPORTLINKALLStringId.OverdueLetter.ToString();
                    break;
                #endregion

                #region Purchase Report
                // Purchase report labels, again converted through REPORTLINKALLStringId.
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
                // Like the sales counterpart, "&" is required in the label and absent from
                // MonthlyPurchasePaymentAnalysis.
                case "Monthly Purchase & Payment Analysis":
                    id = REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis.ToString();
                    break;
                case "A/P Analysis By Document":
                    id = REPORTLINKALLStringId.APAnalysisByDocument.ToString();
                    break;
                #endregion

                #region Stock Report
                // Stock report labels; "Stock Card" and the rest are distinct from the Stock
                // labels in the ALLFUNCTIONS.ALLFUNCTIONSStringId group, so no label is claimed by
                // both.
                case "Stock Card":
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
                // "Reorder Advice" and the labels after it in this group do not start with
                // "Stock", yet still convert through REPORTLINKALLStringId because that is the
                // type named in their cases.
                case "Reorder Advice":
                    id = REPORTLINKALLStringId.ReorderAdvice.ToString();
                    break;
                case "Inventory Physical Worksheet":
                    id = REPORTLINKALLStringId.InventoryPhysicalWorksheet.ToString();
                    break;
                case "Stock Aging":
                    id = REPORTLINKALLStringId.StockAging.ToString();
                    break;
                // "BOM" is matched in upper case; "Bom Listing" would be returned as it is.
                case "BOM Listing":
                    id = REPORTLINKALLStringId.BOMListing.ToString();
                    break;
                #endregion

                #region General Ledger
                // Ledger report labels, the last group converted through REPORTLINKALLStringId.
                case "Journal of Transaction":
                    id = REPORTLINKALLStringId.JournalofTransaction.ToString();
                    break;
                case "Audit Trail Listing":
                    id = REPORTLINKALLStringId.AuditTrailListing.ToString();
                    break;
                case "Trial Balance":
                    id = REPORTLINKALLStringId.TrialBalance.ToString();
                    break;
                // "Profit and Loss Statement" spells out "and", unlike "Profit & Loss of Document"
                // above; the two are separate labels with separate targets.
                case "Profit and Loss Statement":
                    id = REPORTLINKALLStringId.ProfitandLossStatement.ToString();
                    break;
                case "Balance Sheet Statement":
                    id = REPORTLINKALLStringId.BalanceSheetStatement.ToString();
                    break;
                case "Account Details":
                    id = REPORTLINKALLStringId.AccountDetails.ToString();
                    break;
                #endregion

                #region ETC
                // These labels convert through MainEntryStringId even though they sit inside the
                // first Report region, which otherwise uses REPORTLINKALLStringId.
                case "Multi-Dimens. Sales Analysis":
                    id = MainEntryStringId.MultiDimensSalesAnalysis.ToString();
                    break;
                case "Multi-Dimens. Purchase Analysis":
                    id = MainEntryStringId.MultiDimensPurchaseAnalysis.ToString();
                    break;
                // Exact matching keeps this from colliding with "Stock Assembly"; the longer label
                // goes to MainEntryStringId, the shorter one to ALLFUNCTIONS.ALLFUNCTIONSStringId.
                case "Stock Assembly Order":
                    id = MainEntryStringId.StockAssemblyOrder.ToString();
                    break;

                // "Cash Transaction" is a separate label from "Cash Receipt" and "Cash Payment"
                // above and resolves through a different type.
                case "Cash Transaction":
                    id = MainEntryStringId.CashTransaction.ToString();
                    break;

                // The label has no hyphen or slash between "Top" and "Bottom"; "Top/Bottom Sales
                // Ranking" would not match.
                case "Top Bottom Sales Ranking":
                    id = MainEntryStringId.TopBottomSalesRanking.ToString();
                    break;

                // Last case of the first Report region; the second region below converts
                // listing-report labels, all through MainEntryStringId.
                case "Sales Agent Contribution Report":
                    id = MainEntryStringId.SalesAgentContributionReport.ToString();
                    break;
                #endregion

                #endregion


                #region Report
                #region Sales
                // Every case in this region uses MainEntryStringId; the labels come in pairs, a
                // "Listing Report" and a "Detail Listing Report", each with its own member.
                case "Quotation Listing Report":
                    id = MainEntryStringId.QuotationListingReport.ToString();
                    break;
                case "Quotation Detail Listing Report":
                    id = MainEntryStringId.QuotationDetailListingReport.ToString();
                    break;
                // The "Outstanding" prefix makes these distinct labels with distinct members;
                // "Quotation Listing Report" and "Outstanding Quotation Listing Report" never
                // match each other.
                case "Outstanding Quotation Listing Report":
                    id = MainEntryStringId.OutstandingQuotationListingReport.ToString();
                    break;
                case "Outstanding Quotation Detail Listing Report":
                    id = MainEntryStringId.OutstandingQuotationDetailListingReport.ToString();
                    break;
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
                case "Invoice Listing Report":
                    id = MainEntryStringId.InvoiceListingReport.ToString();
                    break;
                case "Invoice Detail Listing Report":
                    id = MainEntryStringId.InvoiceDetailListingReport.ToString();
                    break;
                // "Cash Sale Listing Report" does not match the "Cash Sale" case above, because
                // the whole string is compared.
                case "Cash Sale Listing Report":
                    id = MainEntryStringId.CashSaleListingReport.ToString();
                    break;
                case "Cash Sale Detail Listing Report":
                    id = MainEntryStringId.CashSaleDetailListingReport.ToString();
                    break;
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
                // As with "Cancel S/O", the slash is kept in the label and dropped from the
                // CancelSOListingReport member.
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
                // "Consignment" labels here and "Supplier Consignment" labels in the purchase
                // group are separate strings with separate members.
                case "Consignment Listing Report":
                    id = MainEntryStringId.ConsignmentListingReport.ToString();
                    break;
                case "Consignment Detail Listing Report":
                    id = MainEntryStringId.ConsignmentDetailListingReport.ToString();
                    break;
                #endregion

                #region Purchase Report
                // Purchase listing labels, again through MainEntryStringId. Only the wording
                // "Request Quotation" is converted here; unlike the plain entry labels, there is
                // no "Request for Quotation Listing Report" case.
                case "Request Quotation Listing Report":
                    id = MainEntryStringId.RequestQuotationListingReport.ToString();
                    break;
                case "Request Quotation Detail Listing Report":
                    id = MainEntryStringId.RequestQuotationDetailListingReport.ToString();
                    break;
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
                case "Goods Received Note Listing Report":
                    id = MainEntryStringId.GoodsReceivedNoteListingReport.ToString();
                    break;
                case "Goods Received Note Detail Listing Report":
                    id = MainEntryStringId.GoodsReceivedNoteDetailListingReport.ToString();
                    break;
                // The longest labels in the method; a missing word such as "Note" leaves the
                // string unconverted.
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
                // The slash in "Cancel P/O" is part of the match, and the CancelPOListingReport
                // member omits it.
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
                // Last pair of cases; a label added after this point must not repeat any earlier
                // case label, or the switch will not compile.
                case "Supplier Consignment Listing Report":
                    id = MainEntryStringId.SupplierConsignmentListingReport.ToString();
                    break;
                case "Supplier Consignment Detail Listing Report":
                    id = MainEntryStringId.SupplierConsignmentDetailListingReport.ToString();
                    break;
                #endregion
                #endregion

            }
            // Returns the converted identifier on a match, or the original argument unchanged
            // (including null) when no case matched.
            return id;
        }
    }
}
