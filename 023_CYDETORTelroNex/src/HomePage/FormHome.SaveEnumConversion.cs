/*
 * Maps a string shown to the user back to the name of the id member whose localized text it
 * equals. The one method in this part of FormHome compares the input with the text that
 * Localization.Localizer.GetString returns for members of three id types: first
 * ALLFUNCTIONSStringId, then REPORTLINKALLStringId, then MainEntryStringId. At the first equal
 * text it returns that member's ToString() name instead of the input. Any input that equals none
 * of the texts comes back exactly as given. No fields are read or written, so the localizer's
 * texts at the moment of the call decide every match.
 */
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        /// <summary>
        /// Runs one long else-if chain. Each test fetches a fresh text with GetString and compares
        /// it to id with the string == operator, which is ordinal and case-sensitive, so a
        /// difference in case, spacing or trailing whitespace is a miss. The first equal text wins
        /// and the rest of the chain is skipped. Nothing is cached, so an id that matches nothing
        /// costs 138 GetString calls, one per branch. id is a string passed by value, so
        /// reassigning it here never changes the caller's variable; only the return value carries
        /// the result.
        /// </summary>
        private string SaveStringEnumConversion(string id)
        {
            // Example: if id holds exactly the text GetString gives for
            // ALLFUNCTIONSStringId.AccountMaintenance, this first branch fires and the method
            // returns AccountMaintenance.ToString(). If id already holds a member name rather than
            // a text, it matches only where some localized text happens to equal that name.
            // Otherwise it passes through every branch and is returned as is, so feeding the
            // method its own output normally returns that output again.
            if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance))
            {
                // Once a branch assigns, control leaves the chain and goes straight to the return.
                // No later branch can replace this value, even if a later text is also equal to
                // the original input.
                id = ALLFUNCTIONSStringId.AccountMaintenance.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote))
            {
                // The AP entries come before the AR entries. If an AP text and an AR text are
                // identical, the AP branch catches the input and the AR member's name is never
                // returned.
                id = ALLFUNCTIONSStringId.APCreditNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote))
            {
                id = ALLFUNCTIONSStringId.APDebitNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.APDeposit))
            {
                id = ALLFUNCTIONSStringId.APDeposit.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.APInvoice))
            {
                id = ALLFUNCTIONSStringId.APInvoice.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.APPayment))
            {
                id = ALLFUNCTIONSStringId.APPayment.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.APRefund))
            {
                id = ALLFUNCTIONSStringId.APRefund.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra))
            {
                // ARAndAPContra is its own member, separate from the AR and AP document members
                // around it. Its name is returned only when the input equals its own text and no
                // earlier branch matched.
                id = ALLFUNCTIONSStringId.ARAndAPContra.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote))
            {
                // Each AR member below mirrors an AP member above, such as ARCreditNote and
                // APCreditNote. The two must have different localized texts, or this AR branch can
                // never fire.
                id = ALLFUNCTIONSStringId.ARCreditNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote))
            {
                id = ALLFUNCTIONSStringId.ARDebitNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit))
            {
                id = ALLFUNCTIONSStringId.ARDeposit.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice))
            {
                id = ALLFUNCTIONSStringId.ARInvoice.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARPayment))
            {
                id = ALLFUNCTIONSStringId.ARPayment.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.ARRefund))
            {
                id = ALLFUNCTIONSStringId.ARRefund.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation))
            {
                // Every branch uses the same two-step pattern: compare with GetString of a member,
                // then assign ToString() of that same member. A branch that compares one member
                // but assigns another returns a name that does not match the text the user saw.
                id = ALLFUNCTIONSStringId.BankReconciliation.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CancelPO))
            {
                id = ALLFUNCTIONSStringId.CancelPO.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CancelSO))
            {
                // CancelSO is tested right after CancelPO. If the two texts were identical, the
                // CancelPO branch above would catch both and this assignment would never run.
                id = ALLFUNCTIONSStringId.CancelSO.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashPayment))
            {
                id = ALLFUNCTIONSStringId.CashPayment.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase))
            {
                id = ALLFUNCTIONSStringId.CashPurchase.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt))
            {
                id = ALLFUNCTIONSStringId.CashReceipt.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CashSale))
            {
                // CashSale is the last of the cash entries here; CashPayment, CashPurchase and
                // CashReceipt are tested just before it. MainEntryStringId.CashTransaction is
                // tested much later, so a text equal to any of these four resolves to one of them,
                // not to CashTransaction.
                id = ALLFUNCTIONSStringId.CashSale.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.CreditNote))
            {
                // This plain CreditNote member is separate from APCreditNote and ARCreditNote,
                // which are tested earlier. If its text equals either of theirs, the input
                // resolves to the AP or AR name and this line is never reached.
                id = ALLFUNCTIONSStringId.CreditNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.Creditor))
            {
                id = ALLFUNCTIONSStringId.Creditor.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.DebitNote))
            {
                // DebitNote works the same way as CreditNote: APDebitNote and ARDebitNote come
                // before it, so its text must differ from both for this name to be returned.
                id = ALLFUNCTIONSStringId.DebitNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.Debtor))
            {
                // Debtor and Creditor are matched in the same chain as the document entries. The
                // returned string is just the member name and carries no sign of what kind of
                // entry it was.
                id = ALLFUNCTIONSStringId.Debtor.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder))
            {
                id = ALLFUNCTIONSStringId.DeliveryOrder.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn))
            {
                // DeliveryReturn follows DeliveryOrder. The two are distinct members, and only an
                // exact text match selects either one.
                id = ALLFUNCTIONSStringId.DeliveryReturn.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote))
            {
                id = ALLFUNCTIONSStringId.GoodsReceivedNote.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn))
            {
                id = ALLFUNCTIONSStringId.GoodsReturn.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.Invoice))
            {
                // Invoice is tested after ARInvoice and before PurchaseInvoice. All three need
                // distinct texts for each to be reachable. An input equal to the ARInvoice text
                // returns ARInvoice even if the Invoice text is the same.
                id = ALLFUNCTIONSStringId.Invoice.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.Item))
            {
                id = ALLFUNCTIONSStringId.Item.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry))
            {
                // JournalEntry is unrelated to the REPORTLINKALLStringId member
                // JournalofTransaction tested later. They share no text, so each resolves only to
                // its own name.
                id = ALLFUNCTIONSStringId.JournalEntry.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice))
            {
                id = ALLFUNCTIONSStringId.PurchaseInvoice.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder))
            {
                id = ALLFUNCTIONSStringId.PurchaseOrder.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn))
            {
                id = ALLFUNCTIONSStringId.PurchaseReturn.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.Quotation))
            {
                // Quotation and RequestQuotation are separate members. The MainEntryStringId
                // listing-report members for quotations come far later and have their own texts
                // and names.
                id = ALLFUNCTIONSStringId.Quotation.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation))
            {
                id = ALLFUNCTIONSStringId.RequestQuotation.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder))
            {
                id = ALLFUNCTIONSStringId.SalesOrder.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment))
            {
                id = ALLFUNCTIONSStringId.StockAdjustment.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly))
            {
                // StockAssembly is tested well before MainEntryStringId.StockAssemblyOrder near
                // the end of the chain. If their texts were equal, the input would always return
                // StockAssembly's name.
                id = ALLFUNCTIONSStringId.StockAssembly.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockIssue))
            {
                id = ALLFUNCTIONSStringId.StockIssue.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockReceive))
            {
                id = ALLFUNCTIONSStringId.StockReceive.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer))
            {
                id = ALLFUNCTIONSStringId.StockTransfer.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion))
            {
                // StockUOMConversion is kept as it stands. Its returned name is exactly what
                // ToString() gives for that member.
                id = ALLFUNCTIONSStringId.StockUOMConversion.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost))
            {
                id = ALLFUNCTIONSStringId.StockUpdateCost.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff))
            {
                id = ALLFUNCTIONSStringId.StockWriteOff.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.Consignment))
            {
                // From AccountMaintenance through StockWriteOff the members run in alphabetical
                // order, while Consignment and SupplierConsignment come after them. Position in
                // the chain, not name order, decides which branch wins when two texts are equal.
                id = ALLFUNCTIONSStringId.Consignment.ToString();
            }
            else if (id == Localization.Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment))
            {
                // Last ALLFUNCTIONSStringId branch. Any input reaching the report entries below
                // has already failed all 48 comparisons above.
                id = ALLFUNCTIONSStringId.SupplierConsignment.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis))
            {
                // First REPORTLINKALLStringId branch. A report title that equals the text of any
                // function above returns that function's name instead of this report's name.
                id = REPORTLINKALLStringId.MonthlySalesAnalysis.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument))
            {
                id = REPORTLINKALLStringId.SalesAnalysisbyDocument.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument))
            {
                // ProfitLossofDocument and the later ProfitandLossStatement are separate members.
                // Each needs its own distinct text, and this one is tested first.
                id = REPORTLINKALLStringId.ProfitLossofDocument.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.PriceHistory))
            {
                id = REPORTLINKALLStringId.PriceHistory.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorAging))
            {
                // The value set here is only the member name DebtorAging. Nothing in the string
                // says it came from REPORTLINKALLStringId rather than one of the other two id
                // types, so code that turns it back into an id must know which type to try.
                id = REPORTLINKALLStringId.DebtorAging.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorBalance))
            {
                id = REPORTLINKALLStringId.DebtorBalance.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorStatement))
            {
                id = REPORTLINKALLStringId.DebtorStatement.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.DebtorCollection))
            {
                id = REPORTLINKALLStringId.DebtorCollection.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice))
            {
                id = REPORTLINKALLStringId.OutstandingARInvoice.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis))
            {
                id = REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument))
            {
                id = REPORTLINKALLStringId.ARAnalysisByDocument.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.OverdueLetter))
            {
                // OverdueLetter sits among the report entries and is handled like them. Only an
                // exact, whole-string text match selects it.
                id = REPORTLINKALLStringId.OverdueLetter.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis))
            {
                id = REPORTLINKALLStringId.MonthlyPurchaseAnalysis.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument))
            {
                id = REPORTLINKALLStringId.PurchaseAnalysisbyDocument.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorAging))
            {
                id = REPORTLINKALLStringId.CreditorAging.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorBalance))
            {
                id = REPORTLINKALLStringId.CreditorBalance.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.CreditorStatement))
            {
                id = REPORTLINKALLStringId.CreditorStatement.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice))
            {
                id = REPORTLINKALLStringId.OutstandingAPInvoice.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis))
            {
                id = REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument))
            {
                id = REPORTLINKALLStringId.APAnalysisByDocument.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.StockCard))
            {
                // Matching is on the whole string. An input that holds this report's text plus
                // extra characters, such as a prefix or suffix added for display, does not match
                // and falls through unchanged.
                id = REPORTLINKALLStringId.StockCard.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.StockBalance))
            {
                id = REPORTLINKALLStringId.StockBalance.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.StockMovement))
            {
                id = REPORTLINKALLStringId.StockMovement.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin))
            {
                id = REPORTLINKALLStringId.StockItemProfitMargin.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.StockStatus))
            {
                id = REPORTLINKALLStringId.StockStatus.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice))
            {
                id = REPORTLINKALLStringId.ReorderAdvice.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet))
            {
                id = REPORTLINKALLStringId.InventoryPhysicalWorksheet.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.StockAging))
            {
                id = REPORTLINKALLStringId.StockAging.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.BOMListing))
            {
                id = REPORTLINKALLStringId.BOMListing.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.Ledger))
            {
                // Ledger is matched only by its own text. A string that equals the text of another
                // accounting report resolves to that report's name, whichever of them comes first
                // in the chain.
                id = REPORTLINKALLStringId.Ledger.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction))
            {
                id = REPORTLINKALLStringId.JournalofTransaction.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing))
            {
                id = REPORTLINKALLStringId.AuditTrailListing.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.TrialBalance))
            {
                id = REPORTLINKALLStringId.TrialBalance.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement))
            {
                id = REPORTLINKALLStringId.ProfitandLossStatement.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement))
            {
                id = REPORTLINKALLStringId.BalanceSheetStatement.ToString();
            }
            else if (id == Localization.Localizer.GetString(REPORTLINKALLStringId.AccountDetails))
            {
                // Last REPORTLINKALLStringId branch. An input reaching the MainEntryStringId
                // entries below has failed 84 comparisons: 48 function texts and 36 report texts.
                id = REPORTLINKALLStringId.AccountDetails.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis))
            {
                // First MainEntryStringId branch, the 85th comparison in the chain. These members
                // can be returned only when their texts differ from every function and report text
                // tested above.
                id = MainEntryStringId.MultiDimensSalesAnalysis.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis))
            {
                id = MainEntryStringId.MultiDimensPurchaseAnalysis.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.StockAssemblyOrder))
            {
                // StockAssemblyOrder is returned only if the input does not already equal the
                // StockAssembly text tested in the function group.
                id = MainEntryStringId.StockAssemblyOrder.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CashTransaction))
            {
                // CashTransaction comes after CashPayment, CashPurchase, CashReceipt and CashSale.
                // An input equal to any of their texts stops there first.
                id = MainEntryStringId.CashTransaction.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.TopBottomSalesRanking))
            {
                id = MainEntryStringId.TopBottomSalesRanking.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.SalesAgentContributionReport))
            {
                id = MainEntryStringId.SalesAgentContributionReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.QuotationListingReport))
            {
                // Each document type from here on has up to four listing entries: plain listing,
                // detail listing, and outstanding forms of both. The plain listing is tested
                // first, so a detail text equal to its plain listing text returns the plain
                // listing name.
                id = MainEntryStringId.QuotationListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.QuotationDetailListingReport))
            {
                id = MainEntryStringId.QuotationDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport))
            {
                id = MainEntryStringId.OutstandingQuotationListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport))
            {
                id = MainEntryStringId.OutstandingQuotationDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.SalesOrderListingReport))
            {
                id = MainEntryStringId.SalesOrderListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport))
            {
                id = MainEntryStringId.SalesOrderDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport))
            {
                id = MainEntryStringId.OutstandingSalesOrderListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport))
            {
                id = MainEntryStringId.OutstandingSalesOrderDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport))
            {
                // The delivery order listing entries follow the same four-way pattern. Their names
                // are kept apart from the DeliveryOrder member in the function group, which is
                // tested first.
                id = MainEntryStringId.DeliveryOrderListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport))
            {
                id = MainEntryStringId.DeliveryOrderDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport))
            {
                id = MainEntryStringId.OutstandingDeliveryOrderListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport))
            {
                id = MainEntryStringId.OutstandingDeliveryOrderDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.InvoiceListingReport))
            {
                id = MainEntryStringId.InvoiceListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport))
            {
                id = MainEntryStringId.InvoiceDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CashSaleListingReport))
            {
                id = MainEntryStringId.CashSaleListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport))
            {
                id = MainEntryStringId.CashSaleDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CreditNoteListingReport))
            {
                id = MainEntryStringId.CreditNoteListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport))
            {
                id = MainEntryStringId.CreditNoteDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.DebitNoteListingReport))
            {
                id = MainEntryStringId.DebitNoteListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport))
            {
                id = MainEntryStringId.DebitNoteDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CancelSOListingReport))
            {
                // Cancelled sales order listings come in two entries only, plain and detail. Each
                // is reached only when no earlier text matched.
                id = MainEntryStringId.CancelSOListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CancelSODetailListingReport))
            {
                id = MainEntryStringId.CancelSODetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport))
            {
                id = MainEntryStringId.DeliveryReturnListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport))
            {
                id = MainEntryStringId.DeliveryReturnDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.ConsignmentListingReport))
            {
                // The consignment listing entries are tested after the Consignment function
                // member. An input equal to that function's text never reaches these branches.
                id = MainEntryStringId.ConsignmentListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport))
            {
                id = MainEntryStringId.ConsignmentDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.RequestQuotationListingReport))
            {
                id = MainEntryStringId.RequestQuotationListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport))
            {
                id = MainEntryStringId.RequestQuotationDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport))
            {
                // The purchase-side listing entries start here and repeat the sales-side pattern:
                // plain, detail, then outstanding forms where present.
                id = MainEntryStringId.PurchaseOrderListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport))
            {
                id = MainEntryStringId.PurchaseOrderDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport))
            {
                id = MainEntryStringId.OutstandingPurchaseOrderListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport))
            {
                id = MainEntryStringId.OutstandingPurchaseOrderDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport))
            {
                id = MainEntryStringId.GoodsReceivedNoteListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport))
            {
                id = MainEntryStringId.GoodsReceivedNoteDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport))
            {
                id = MainEntryStringId.OutstandingGoodsReceivedNoteListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport))
            {
                id = MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport))
            {
                // The purchase invoice listing entries are separate from the PurchaseInvoice
                // function member. The chain returns whichever of them comes first with a matching
                // text.
                id = MainEntryStringId.PurchaseInvoiceListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport))
            {
                id = MainEntryStringId.PurchaseInvoiceDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CashPurchaseListingReport))
            {
                id = MainEntryStringId.CashPurchaseListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport))
            {
                id = MainEntryStringId.CashPurchaseDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport))
            {
                id = MainEntryStringId.PurchaseReturnListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport))
            {
                id = MainEntryStringId.PurchaseReturnDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CancelPOListingReport))
            {
                // CancelPO listings mirror the CancelSO pair above: one plain and one detail
                // entry, tested in that order.
                id = MainEntryStringId.CancelPOListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.CancelPODetailListingReport))
            {
                id = MainEntryStringId.CancelPODetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.GoodsReturnListingReport))
            {
                id = MainEntryStringId.GoodsReturnListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport))
            {
                id = MainEntryStringId.GoodsReturnDetailListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport))
            {
                id = MainEntryStringId.SupplierConsignmentListingReport.ToString();
            }
            else if (id == Localization.Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport))
            {
                // Last branch, reached after 137 failed comparisons. A member given no branch in
                // the chain is never converted, so its text comes back unchanged rather than its
                // name.
                id = MainEntryStringId.SupplierConsignmentDetailListingReport.ToString();
            }

            // Holds either a member name set by one branch or the input as given. A null input
            // also comes back unchanged, as long as no GetString call returned null; a null text
            // would make null == null match that branch.
            return id;
        }
    }
}
