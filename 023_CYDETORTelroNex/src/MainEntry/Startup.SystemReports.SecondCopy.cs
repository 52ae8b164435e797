/*
 * Hands the program's built-in report types to TelroNexReport by calling RegisterReportType once
 * per report, each call pairing a name string with the Type of the class that handles that report.
 * All the work sits in one private static method of the partial Startup class. That method runs
 * its calls top to bottom with no branching, so each handler listed is passed along every time the
 * method runs. The calls are grouped by module: general ledger and tax, receivables, payables,
 * manufacturing and stock checks, sales and purchase documents and listings, stock transactions,
 * sales and purchase analyses, stock reports, maintenance listings, GST, and the gift rule report.
 * The namespace aliases declared inside the namespace keep the typeof arguments short. A handler
 * that lives outside an aliased namespace is written out in full instead. No state is kept here;
 * what a registration stores and how a name is later used are decided by TelroNexReport.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.TelroNex.Menu;
using CYDETOR.TelroNex.EDI;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.SalesCommission;
using CYDETOR.TelroNex.PackageMaintenance;
using CYDETOR.TelroNex.Licensing;
using CYDETOR.TelroNex.Report;

using CYDETOR.TelroNex.CustomReport;
using CYDETOR.TelroNex.CustomReport.PlugInDesigner;

using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.MainEntry
{
    using GL = CYDETOR.TelroNex.GL;
    using ARAP = CYDETOR.TelroNex.ARAP;
    using Stock = CYDETOR.TelroNex.Stock;
    using Manufacturing = CYDETOR.TelroNex.Manufacturing;
    using Invoicing = CYDETOR.TelroNex.Invoicing;
    using GeneralMaint = CYDETOR.TelroNex.GeneralMaint;

    public partial class Startup
    {
        #region Private Methods
        /// <summary>
        /// Has no parameters, no return value, no loops and no branches; every statement is one
        /// RegisterReportType call. The first argument is a name string and the second is a Type
        /// produced by typeof. typeof only yields the Type object, so this method creates no
        /// handler instance itself, and any construction is left to TelroNexReport. Because the
        /// method is private and static, it reads no Startup instance state, and only code inside
        /// Startup can call it.
        /// </summary>
        private static void RegisterSystemReports() {
            // The ledger group opens with the journal entry handlers and then the cash book
            // handlers. Each typeof names a concrete class, so renaming a handler or moving it out
            // of the namespace the GL alias points to makes this line fail to compile, rather than
            // failing when the program runs.
            TelroNexReport.RegisterReportType("Journal Entry Document", typeof(GL.JournalEntry.JournalVoucherReportTypeHandler));
            TelroNexReport.RegisterReportType("Journal Entry Listing", typeof(GL.JournalEntry.JournalEntryListingReportTypeHandler));
            // Three handlers in a row come from GL.CashBook. Sharing a namespace does not merge
            // them: each one still needs its own call and its own name string.
            TelroNexReport.RegisterReportType("Payment Voucher", typeof(GL.CashBook.PaymentVoucherReportTypeHandler));
            TelroNexReport.RegisterReportType("Official Receipt", typeof(GL.CashBook.OfficialReceiptReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Transaction Listing", typeof(GL.CashBook.CashTransactionListingReportTypeHandler));
            // From here on, many handlers share the plain class name ReportTypeHandler and are
            // told apart only by the namespace in front of it, as with GL.JournalOfTransaction
            // here and GL.Ledger two calls down. That prefix is what selects the class, so it has
            // to stay on each of these arguments.
            TelroNexReport.RegisterReportType("Journal Of Transaction", typeof(GL.JournalOfTransaction.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Audit Trail Listing", typeof(GL.AuditTrailListing.AuditTrailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Ledger", typeof(GL.Ledger.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Chart Of Account", typeof(GL.AccountMaintenance.ReportTypeHandler));
            // GL.BankRecon supplies two handler classes, one for the reconciliation and one for
            // reconciled transactions. The bank slip handler that follows sits one namespace
            // deeper, in GL.BankRecon.BankSlipReport, so its path is longer even though it belongs
            // to the same area.
            TelroNexReport.RegisterReportType("Bank Reconciliation", typeof(GL.BankRecon.BankReconciliationReportTypeHandler));
            TelroNexReport.RegisterReportType("Bank Reconciled Transaction", typeof(GL.BankRecon.BankReconciledTransactionReportTypeHandler));
            TelroNexReport.RegisterReportType("Bank Slip Report", typeof(GL.BankRecon.BankSlipReport.ReportTypeHandler));
            // The four opening-balance names map to four distinct classes in GL.OpeningBalance:
            // project view, department view, the combined project-and-department view, and the
            // detail view. Each view is registered as a separate report type. The ampersand in the
            // combined name is ordinary text in a C# string literal and needs no escaping.
            TelroNexReport.RegisterReportType("Project Opening Balance", typeof(GL.OpeningBalance.ReportTypeHandlerProjectView));
            TelroNexReport.RegisterReportType("Department Opening Balance", typeof(GL.OpeningBalance.ReportTypeHandlerDeptView));
            TelroNexReport.RegisterReportType("Project & Department Opening Balance", typeof(GL.OpeningBalance.ReportTypeHandlerProjectAndDeptView));
            TelroNexReport.RegisterReportType("Detail Opening Balance", typeof(GL.OpeningBalance.ReportTypeHandlerDetailOpeningBalance));
            // LastYearBalance and YearToDate are written without spaces, unlike most names around
            // them. The strings are passed exactly as written, so any code that matches on these
            // names must use the same unspaced spelling.
            TelroNexReport.RegisterReportType("LastYearBalance", typeof(GL.LastYearBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("YearToDate", typeof(GL.YearToDate.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Bank Book Manager Analysis", typeof(GL.BankBook.ReportTypeHandler));
            // Budget, depreciation, receipt and payment, and asset disposal each come from their
            // own GL sub-namespace. Each uses the shared ReportTypeHandler class name, told apart
            // only by that sub-namespace.
            TelroNexReport.RegisterReportType("Budget", typeof(GL.Budget.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Depreciation & Net Book Value", typeof(GL.DepreciationNetBook.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Receipt & Payment", typeof(GL.ReceiptPayment.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Gain Loss On Asset Disposal", typeof(GL.AssetDisposal.ReportTypeHandler));
            // The three tax transaction handlers sit in separate namespaces. The change tracking
            // name says Change Tracking, while its namespace says TaxTransactionChangedTracking;
            // the string and the namespace are independent, so only the string is what gets
            // registered.
            TelroNexReport.RegisterReportType("Tax Transaction Listing", typeof(GL.TaxTransListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Tax Transaction Audit Trail", typeof(GL.TaxTransactionAuditTrail.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Tax Transaction Change Tracking", typeof(GL.TaxTransactionChangedTracking.ReportTypeHandler));
            // MonthlyGSTTaxableAmount sits directly under CYDETOR.TelroNex, outside the namespace
            // the GL alias points to. That is why it is fully qualified even though it is grouped
            // with the ledger reports.
            TelroNexReport.RegisterReportType("Monthly GST Taxable Amount Analysis", typeof(CYDETOR.TelroNex.MonthlyGSTTaxableAmount.ReportTypeHandler));
            // The withholding tax listing goes back to using the GL alias after the fully
            // qualified GST analysis call just before it.
            TelroNexReport.RegisterReportType("Withholding Tax Transaction Listing", typeof(GL.WithholdingTaxTransactionListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Flow Forecast", typeof(GL.CashFlowForecast.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Value Maintenance", typeof(GL.StockValueMaint.ReportTypeHandler));
            // Like the monthly GST analysis, these two handlers live in namespaces directly under
            // CYDETOR.TelroNex, ForeignCurrencyRevaluation and UnrealizedGainLoss. They therefore
            // carry the full path here, and the GL prefix would not reach them.
            TelroNexReport.RegisterReportType("Foreign Currency Revaluation", typeof(CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationReportTypeHandler));
            TelroNexReport.RegisterReportType("Unrealized Gain/Loss", typeof(CYDETOR.TelroNex.UnrealizedGainLoss.UnrealizedGainLossReportTypeHandler));
            // Returned cheques and the general cheque listing come from two separate GL
            // namespaces, ReturnedChequeListing and ChequeListing. They are two report types, not
            // one handler with a filter.
            TelroNexReport.RegisterReportType("Returned Cheque Listing", typeof(GL.ReturnedChequeListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Transactional Profit And Loss", typeof(GL.TransactionalProfitLoss.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Agent Expenses", typeof(GL.SalesAgentExpenses.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Cheque Listing", typeof(GL.ChequeListing.ReportTypeHandler));
            // GL.ProfitMargin supplies separate project and department handler classes, registered
            // under two names that differ only in their first word.
            TelroNexReport.RegisterReportType("Project Profit Margin", typeof(GL.ProfitMargin.ProjectReportTypeHandler));
            TelroNexReport.RegisterReportType("Department Profit Margin", typeof(GL.ProfitMargin.DepartmentReportTypeHandler));
            // This is the last ledger handler; the receivables block starts with the next call.
            TelroNexReport.RegisterReportType("Journal Transaction Summary", typeof(GL.JournalSummary.ReportTypeHandler));

            // Receivables handlers all come through the ARAP alias. For a given transaction type,
            // the listing and the printed document are separate classes. ARDN, for example,
            // provides a debit note listing handler and a debit note document handler, and each
            // gets its own call.
            TelroNexReport.RegisterReportType("Debtor Listing", typeof(ARAP.Debtor.DebtorListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Invoice Listing", typeof(ARAP.ARInvoice.ARInvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Debit Note Listing", typeof(ARAP.ARDN.ARDebitNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Debit Note Document", typeof(ARAP.ARDN.ARDebitNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Credit Note Document", typeof(ARAP.ARCN.ARCreditNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Credit Note Listing", typeof(ARAP.ARCN.ARCreditNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Payment Listing", typeof(ARAP.ARPayment.ARPaymentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Refund Listing", typeof(ARAP.ARRefund.ARRefundListingReportTypeHandler));
            // The contra handlers cover both sides, receivable and payable, in one ARAP.Contra
            // namespace. For that reason they are registered once here and do not reappear in the
            // payables block.
            TelroNexReport.RegisterReportType("ARAP Contra Listing", typeof(ARAP.Contra.ARAPContraListingReportTypeHandler));
            TelroNexReport.RegisterReportType("ARAP Contra Document", typeof(ARAP.Contra.ARAPContraReportTypeHandler));
            // These names use the A/R spelling with a slash, while the neighbouring calls use AR.
            // Because the strings are passed verbatim, the two spellings are different names, and
            // the slash form must be kept wherever these reports are matched by name.
            TelroNexReport.RegisterReportType("A/R Deposit Document", typeof(ARAP.ARDeposit.ARDepositReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Deposit Listing", typeof(ARAP.ARDeposit.ARDepositListingReportTypeHandler));
            // The by-agent aging handler lives in its own namespace, ARAP.DebtorAgingByAgent. By
            // contrast, the outstanding invoice variants a few calls below are sibling classes
            // inside one namespace. Both layouts are registered the same way.
            TelroNexReport.RegisterReportType("Debtor Aging", typeof(ARAP.DebtorAging.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Aging By Agent", typeof(ARAP.DebtorAgingByAgent.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Balance", typeof(ARAP.DebtorBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Statement", typeof(ARAP.DebtorStatement.ReportTypeHandler));
            // Collection and collection-by-agent follow the same pattern as aging: two namespaces,
            // each with a class named ReportTypeHandler.
            TelroNexReport.RegisterReportType("Debtor Collection", typeof(ARAP.DebtorCollection.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Collection By Agent", typeof(ARAP.DebtorCollectionByAgent.ReportTypeHandler));
            // ARAP.OutstandingARInvoice holds three classes: the base ReportTypeHandler,
            // ReportTypeHandlerSalesAgent and ReportTypeHandlerDebtor. They are registered under
            // three names, so choosing a name selects both the grouping and the class.
            TelroNexReport.RegisterReportType("Outstanding AR Invoice", typeof(ARAP.OutstandingARInvoice.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding AR Invoice By Sales Agent", typeof(ARAP.OutstandingARInvoice.ReportTypeHandlerSalesAgent));
            TelroNexReport.RegisterReportType("Outstanding AR Invoice By Debtor Code", typeof(ARAP.OutstandingARInvoice.ReportTypeHandlerDebtor));
            TelroNexReport.RegisterReportType("Outstanding AR Deposit", typeof(ARAP.OutstandingARDeposit.ReportTypeHandler));
            // ARAP.MonthlySalesCollectionAnalysis also holds three classes. The combined
            // sales-and-collection handler comes first, then one class for sales alone and one for
            // collection alone.
            TelroNexReport.RegisterReportType("A/R Monthly Sales and Collection Analysis", typeof(ARAP.MonthlySalesCollectionAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Monthly Sales Analysis", typeof(ARAP.MonthlySalesCollectionAnalysis.ReportTypeHandlerSalesAnalysis));
            TelroNexReport.RegisterReportType("A/R Monthly Collection Analysis", typeof(ARAP.MonthlySalesCollectionAnalysis.ReportTypeHandlerCollectionAnalysis));
            // The overdue letter is registered like any other report type, with its handler taken
            // from ARAP.AROverdue.
            TelroNexReport.RegisterReportType("Overdue Letter", typeof(ARAP.AROverdue.ReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Analysis By Document", typeof(ARAP.ARAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Commission By Collection", typeof(ARAP.CommissionByCollection.ReportTypeHandler));
            // Credit and debit note analysis handlers come from ARCNAnalysis and ARDNAnalysis.
            // These are separate from the ARCN and ARDN namespaces that supply the listing and
            // document handlers above.
            TelroNexReport.RegisterReportType("AR Credit Note Analysis", typeof(ARAP.ARCNAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Debit Note Analysis", typeof(ARAP.ARDNAnalysis.ReportTypeHandler));

            // The payables block follows the same layout as receivables, with creditor names in
            // place of debtor names and AP namespaces in place of AR ones. Listing and document
            // classes are again kept apart for debit notes, credit notes and deposits.
            TelroNexReport.RegisterReportType("Creditor Listing", typeof(ARAP.Creditor.CreditorListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Invoice Listing", typeof(ARAP.APInvoice.APInvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Debit Note Listing", typeof(ARAP.APDN.APDebitNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Debit Note Document", typeof(ARAP.APDN.APDebitNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Credit Note Document", typeof(ARAP.APCN.APCreditNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Credit Note Listing", typeof(ARAP.APCN.APCreditNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Payment Listing", typeof(ARAP.APPayment.APPaymentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Refund Listing", typeof(ARAP.APRefund.APRefundListingReportTypeHandler));
            // As on the receivables side, the deposit names use the A/P slash form, while the
            // invoice, note, payment and refund names above use AP.
            TelroNexReport.RegisterReportType("A/P Deposit Document", typeof(ARAP.APDeposit.APDepositReportTypeHandler));
            TelroNexReport.RegisterReportType("A/P Deposit Listing", typeof(ARAP.APDeposit.APDepositListingReportTypeHandler));
            // ARAP.MonthlyPurchasePaymentAnalysis supplies three classes in the same arrangement
            // as the receivables monthly analysis: a combined handler, a purchase-only handler and
            // a payment-only handler.
            TelroNexReport.RegisterReportType("A/P Monthly Purchase & Payment Analysis", typeof(ARAP.MonthlyPurchasePaymentAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("A/P Monthly Purchase Analysis", typeof(ARAP.MonthlyPurchasePaymentAnalysis.ReportTypeHandlerPurchaseAnalysis));
            TelroNexReport.RegisterReportType("A/P Monthly Payment Analysis", typeof(ARAP.MonthlyPurchasePaymentAnalysis.ReportTypeHandlerPaymentAnalysis));
            TelroNexReport.RegisterReportType("Creditor Aging", typeof(ARAP.CreditorAging.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Creditor Aging By Agent", typeof(ARAP.CreditorAgingByAgent.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Creditor Balance", typeof(ARAP.CreditorBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Creditor Statement", typeof(ARAP.CreditorStatement.ReportTypeHandler));
            // ARAP.OutstandingAPInvoice holds the base handler plus ReportTypeHandlerPurchaseAgent
            // and ReportTypeHandlerCreditor, matching the three outstanding invoice names.
            TelroNexReport.RegisterReportType("Outstanding AP Invoice", typeof(ARAP.OutstandingAPInvoice.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding AP Invoice By Purchase Agent", typeof(ARAP.OutstandingAPInvoice.ReportTypeHandlerPurchaseAgent));
            TelroNexReport.RegisterReportType("Outstanding AP Invoice By Creditor Code", typeof(ARAP.OutstandingAPInvoice.ReportTypeHandlerCreditor));
            TelroNexReport.RegisterReportType("A/P Analysis By Document", typeof(ARAP.APAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding AP Deposit", typeof(ARAP.OutstandingAPDeposit.ReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Credit Note Analysis", typeof(ARAP.APCNAnalysis.ReportTypeHandler));
            // This is the last payables handler; it is followed by the two manufacturing checks.
            TelroNexReport.RegisterReportType("AP Debit Note Analysis", typeof(ARAP.APDNAnalysis.ReportTypeHandler));

            // Both BOM checks come through the Manufacturing alias. The package check that follows
            // uses the Stock alias, and the serial number check after it has no alias at all.
            TelroNexReport.RegisterReportType("BOM Material Usage", typeof(Manufacturing.BOMMaterialUsage.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Check BOM Material", typeof(Manufacturing.CheckBOMMaterial.ReportTypeHandler));

            TelroNexReport.RegisterReportType("Check Item Package Detail", typeof(Stock.CheckItemPackageDetail.ReportTypeHandler));
            // The serial-number check lives under CYDETOR.TelroNex.SerialNumber2, which has no
            // alias here, so it is fully qualified while its neighbour uses the Stock alias.
            TelroNexReport.RegisterReportType("Serial Number Quantity Not Matching", typeof(CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity.ReportTypeHandler));

            // Sales document handlers come first: these twelve calls register one printed document
            // type for each sales transaction, from quotation through bonus point adjustment. All
            // of them are taken from namespaces under Invoicing.Sales.
            TelroNexReport.RegisterReportType("Quotation Document", typeof(Invoicing.Sales.Quotation.QuotationReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Order Document", typeof(Invoicing.Sales.SalesOrder.SalesOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Order Document", typeof(Invoicing.Sales.DeliveryOrder.DeliveryOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Invoice Document", typeof(Invoicing.Sales.Invoice.InvoiceReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Sale Document", typeof(Invoicing.Sales.CashSale.CashSaleReportTypeHandler));
            TelroNexReport.RegisterReportType("Credit Note Document", typeof(Invoicing.Sales.CreditNote.CreditNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("Debit Note Document", typeof(Invoicing.Sales.DebitNote.DebitNoteReportTypeHandler));
            // The S/O in the name contains a slash, while the class and namespace say CancelSO.
            // Only the string is registered as the name, so the slash form is the one to use when
            // matching it.
            TelroNexReport.RegisterReportType("Cancel S/O Document", typeof(Invoicing.Sales.CancelSO.CancelSOReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Return Document", typeof(Invoicing.Sales.DeliveryReturn.DeliveryReturnReportTypeHandler));
            TelroNexReport.RegisterReportType("Consignment Document", typeof(Invoicing.Sales.Consignment.ConsignmentReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Redemption Document", typeof(Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Adjustment Document", typeof(Invoicing.Sales.BonusPointAdjustment.BonusPointAdjustmentReportTypeHandler));
            // Listing handlers start here. Every sales transaction gets a Listing and a Detail
            // Listing name. Quotation, sales order and delivery order also get Outstanding and
            // Detail Outstanding names, so those three have four listing-type calls each while the
            // rest have two.
            TelroNexReport.RegisterReportType("Quotation Listing", typeof(Invoicing.Sales.Quotation.QuotationListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Quotation Detail Listing", typeof(Invoicing.Sales.Quotation.QuotationDetailListingReportTypeHandler));
            // Class names do not follow one pattern. Here it is
            // OutStandingQuotationDetailReportTypeHandler, with Detail after OutStanding, while
            // the sales order equivalent further down is
            // DetailOutStandingSalesOrderReportTypeHandler. The name strings are consistent even
            // though the class names are not.
            TelroNexReport.RegisterReportType("Outstanding Quotation", typeof(Invoicing.Sales.Quotation.OutStandingQuotationReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Quotation", typeof(Invoicing.Sales.Quotation.OutStandingQuotationDetailReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Order Listing", typeof(Invoicing.Sales.SalesOrder.SalesOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Order Detail Listing", typeof(Invoicing.Sales.SalesOrder.SalesOrderDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Sales Order", typeof(Invoicing.Sales.SalesOrder.OutStandingSalesOrderReportTypeHandler));
            // The only class in this sales block that puts Detail before OutStanding; the string
            // beside it still follows the Detail Outstanding pattern used by its neighbours.
            TelroNexReport.RegisterReportType("Detail Outstanding Sales Order", typeof(Invoicing.Sales.SalesOrder.DetailOutStandingSalesOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Order Listing", typeof(Invoicing.Sales.DeliveryOrder.DeliveryOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Order Detail Listing", typeof(Invoicing.Sales.DeliveryOrder.DeliveryOrderDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Delivery Order", typeof(Invoicing.Sales.DeliveryOrder.OutStandingDeliveryOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Delivery Order", typeof(Invoicing.Sales.DeliveryOrder.OutStandingDeliveryOrderDetailReportTypeHandler));
            // Invoice, cash sale, credit note and debit note each register a listing and a detail
            // listing here and nothing else.
            TelroNexReport.RegisterReportType("Invoice Listing", typeof(Invoicing.Sales.Invoice.InvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Invoice Detail Listing", typeof(Invoicing.Sales.Invoice.InvoiceDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Sale Listing", typeof(Invoicing.Sales.CashSale.CashSaleListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Sale Detail Listing", typeof(Invoicing.Sales.CashSale.CashSaleDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Credit Note Listing", typeof(Invoicing.Sales.CreditNote.CreditNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Credit Note Detail Listing", typeof(Invoicing.Sales.CreditNote.CreditNoteDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Debit Note Listing", typeof(Invoicing.Sales.DebitNote.DebitNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Debit Note Detail Listing", typeof(Invoicing.Sales.DebitNote.DebitNoteDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel S/O Listing", typeof(Invoicing.Sales.CancelSO.CancelSOListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel S/O Detail Listing", typeof(Invoicing.Sales.CancelSO.CancelSODetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Return Listing", typeof(Invoicing.Sales.DeliveryReturn.DeliveryReturnListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Return Detail Listing", typeof(Invoicing.Sales.DeliveryReturn.DeliveryReturnDetailListingReportTypeHandler));
            // Consignment gets its listing pair here. Its outstanding report is registered later,
            // among the stock reports, under Invoicing.Sales.OutstandingConsignment.
            TelroNexReport.RegisterReportType("Consignment Listing", typeof(Invoicing.Sales.Consignment.ConsignmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Consignment Detail Listing", typeof(Invoicing.Sales.Consignment.ConsignmentDetailListingReportTypeHandler));
            // The two bonus point transaction types close the sales block with their listing and
            // detail listing pairs.
            TelroNexReport.RegisterReportType("Bonus Point Redemption Listing", typeof(Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Redemption Detail Listing", typeof(Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Adjustment Listing", typeof(Invoicing.Sales.BonusPointAdjustment.BonusPointAdjustmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Adjustment Detail Listing", typeof(Invoicing.Sales.BonusPointAdjustment.BonusPointAdjustmentDetailListingReportTypeHandler));

            // Purchase documents follow the same plan as sales: these nine calls register one
            // document type per purchase transaction, all from namespaces under
            // Invoicing.Purchase. The request-for-quotation namespace is RequestQuotation, without
            // For, while the name string here includes it.
            TelroNexReport.RegisterReportType("Request For Quotation Document", typeof(Invoicing.Purchase.RequestQuotation.RequestForQuotationReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Order Document", typeof(Invoicing.Purchase.PurchaseOrder.PurchaseOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Received Note Document", typeof(Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Invoice Document", typeof(Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Purchase Document", typeof(Invoicing.Purchase.CashPurchase.CashPurchaseReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Return Document", typeof(Invoicing.Purchase.PurchaseReturn.PurchaseReturnReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel P/O Document", typeof(Invoicing.Purchase.CancelPO.CancelPOReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Return Document", typeof(Invoicing.Purchase.GoodsReturn.GoodsReturnReportTypeHandler));
            TelroNexReport.RegisterReportType("Supplier Consignment Document", typeof(Invoicing.Purchase.SupplierConsignment.SupplierConsignmentReportTypeHandler));
            // The request-for-quotation listing classes are named RequestQuotation...Listing,
            // while the document class above is RequestForQuotationReportTypeHandler. The strings
            // keep the For in these two listing names.
            TelroNexReport.RegisterReportType("Request For Quotation Listing", typeof(Invoicing.Purchase.RequestQuotation.RequestQuotationListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Request For Quotation Detail Listing", typeof(Invoicing.Purchase.RequestQuotation.RequestQuotationDetailListingReportTypeHandler));
            // The outstanding request-for-quotation names drop the word For, unlike the listing
            // names just above. Since strings are registered verbatim, code matching these names
            // must use this shorter form.
            TelroNexReport.RegisterReportType("Outstanding Request Quotation", typeof(Invoicing.Purchase.RequestQuotation.OutStandingRequestQuotationReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Request Quotation", typeof(Invoicing.Purchase.RequestQuotation.OutStandingRequestQuotationDetailReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Order Listing", typeof(Invoicing.Purchase.PurchaseOrder.PurchaseOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Order Detail Listing", typeof(Invoicing.Purchase.PurchaseOrder.PurchaseOrderDetailListingReportTypeHandler));
            // Purchase order and goods received note both get Outstanding and Detail Outstanding
            // handlers, like request for quotation. Their classes put Detail after OutStanding.
            TelroNexReport.RegisterReportType("Outstanding Purchase Order", typeof(Invoicing.Purchase.PurchaseOrder.OutStandingPurchaseOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Purchase Order", typeof(Invoicing.Purchase.PurchaseOrder.OutStandingPurchaseOrderDetailReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Received Note Listing", typeof(Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Received Note Detail Listing", typeof(Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Goods Received Note", typeof(Invoicing.Purchase.GoodsReceivedNote.OutStandingGoodsReceivedNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Goods Received Note", typeof(Invoicing.Purchase.GoodsReceivedNote.OutStandingGoodsReceivedNoteDetailReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Invoice Listing", typeof(Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Invoice Detail Listing", typeof(Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceDetailListingReportTypeHandler));
            // The remaining purchase transactions register only a listing and a detail listing
            // each, ending with supplier consignment.
            TelroNexReport.RegisterReportType("Cash Purchase Listing", typeof(Invoicing.Purchase.CashPurchase.CashPurchaseListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Purchase Detail Listing", typeof(Invoicing.Purchase.CashPurchase.CashPurchaseDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Return Listing", typeof(Invoicing.Purchase.PurchaseReturn.PurchaseReturnListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Return Detail Listing", typeof(Invoicing.Purchase.PurchaseReturn.PurchaseReturnDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel P/O Listing", typeof(Invoicing.Purchase.CancelPO.CancelPOListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel P/O Detail Listing", typeof(Invoicing.Purchase.CancelPO.CancelPODetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Return Listing", typeof(Invoicing.Purchase.GoodsReturn.GoodsReturnListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Return Detail Listing", typeof(Invoicing.Purchase.GoodsReturn.GoodsReturnDetailListingReportTypeHandler));
            // Supplier consignment's outstanding report is registered later with the stock
            // reports, from Invoicing.Purchase.OutstandingSupplierConsignment.
            TelroNexReport.RegisterReportType("Supplier Consignment Listing", typeof(Invoicing.Purchase.SupplierConsignment.SupplierConsignmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Supplier Consignment Detail Listing", typeof(Invoicing.Purchase.SupplierConsignment.SupplierConsignmentDetailListingReportTypeHandler));

            // The stock transaction document handlers come first: seven through the Stock alias,
            // then the two assembly documents and the optional BOM listing through Manufacturing.
            TelroNexReport.RegisterReportType("Stock Adjustment Document", typeof(Stock.StockAdjustment.StockAdjustmentReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Issue Document", typeof(Stock.StockIssue.StockIssueReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Receive Document", typeof(Stock.StockReceive.StockReceiveReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Write Off Document", typeof(Stock.StockWriteOff.StockWriteOffReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Transfer Document", typeof(Stock.StockTransfer.StockTransferReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock UOM Conversion Document", typeof(Stock.StockUOMConversion.StockUOMConversionReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Update Cost Document", typeof(Stock.StockUpdateCost.StockUpdateCostReportTypeHandler));
            // Stock assembly and stock assembly order come from the Manufacturing namespace, even
            // though they sit among the stock document names and follow the same Document, Listing
            // and Detail Listing pattern.
            TelroNexReport.RegisterReportType("Stock Assembly Document", typeof(Manufacturing.StockAssembly.StockAssemblyReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Order Document", typeof(Manufacturing.StockAssemblyOrder.StockAssemblyOrderReportTypeHandler));
            // One of only two names in this method ending in Report, the other being the bank slip
            // report. The string is passed as written.
            TelroNexReport.RegisterReportType("BOM Optional Listing Report", typeof(Manufacturing.BOMOptional.ReportTypeHandler));
            // The listing and detail listing pairs follow, in the same order as the documents
            // above: the seven Stock transactions first, then the two Manufacturing assembly
            // types.
            TelroNexReport.RegisterReportType("Stock Adjustment Listing", typeof(Stock.StockAdjustment.StockAdjustmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Adjustment Detail Listing", typeof(Stock.StockAdjustment.StockAdjustmentDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Issue Listing", typeof(Stock.StockIssue.StockIssueListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Issue Detail Listing", typeof(Stock.StockIssue.StockIssueDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Receive Listing", typeof(Stock.StockReceive.StockReceiveListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Receive Detail Listing", typeof(Stock.StockReceive.StockReceiveDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Write Off Listing", typeof(Stock.StockWriteOff.StockWriteOffListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Write Off Detail Listing", typeof(Stock.StockWriteOff.StockWriteOffDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Transfer Listing", typeof(Stock.StockTransfer.StockTransferListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Transfer Detail Listing", typeof(Stock.StockTransfer.StockTransferDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock UOM Conversion Listing", typeof(Stock.StockUOMConversion.StockUOMConversionListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock UOM Conversion Detail Listing", typeof(Stock.StockUOMConversion.StockUOMConversionDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Update Cost Listing", typeof(Stock.StockUpdateCost.StockUpdateCostListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Update Cost Detail Listing", typeof(Stock.StockUpdateCost.StockUpdateCostDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Listing", typeof(Manufacturing.StockAssembly.StockAssemblyListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Detail Listing", typeof(Manufacturing.StockAssembly.StockAssemblyDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Order Listing", typeof(Manufacturing.StockAssemblyOrder.StockAssemblyOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Order Detail Listing", typeof(Manufacturing.StockAssemblyOrder.StockAssemblyOrderDetailListingReportTypeHandler));
            // The stock assembly order is the only type in this block with an Outstanding report,
            // and it has no Detail Outstanding counterpart.
            TelroNexReport.RegisterReportType("Outstanding Stock Assembly Order", typeof(Manufacturing.StockAssemblyOrder.OutStandingStockAssemblyOrderReportTypeHandler));

            // The analysis group mixes sides. Sales analyses come from Invoicing.Sales and
            // purchase analyses from Invoicing.Purchase.
            TelroNexReport.RegisterReportType("Monthly Sales Analysis", typeof(Invoicing.Sales.MonthlySalesAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Profit & Loss Of Document", typeof(Invoicing.Sales.ProfitLossOfDocument.ReportTypeHandler));
            // Price history sits directly under the Invoicing alias rather than under Sales or
            // Purchase.
            TelroNexReport.RegisterReportType("Price History", typeof(Invoicing.PriceHistory.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Analysis By Document", typeof(Invoicing.Sales.SalesAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Customer Price List", typeof(Invoicing.Sales.CustomerPriceList.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Agent Contribution", typeof(Invoicing.Sales.SalesAgentContribution.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Transaction Listing", typeof(Invoicing.Sales.BonusPointTransListing.ReportTypeHandler));
            // Sales and purchase ranking are separate handlers in separate namespaces, registered
            // under names that differ only in Sales versus Purchase.
            TelroNexReport.RegisterReportType("Top Bottom Sales Ranking", typeof(Invoicing.Sales.TopBottomSalesRanking.ReportTypeHandler));
            // Foc is kept as written, in both the name string and the namespace.
            TelroNexReport.RegisterReportType("Foc Quantity Analysis By Document", typeof(Invoicing.Sales.FocQuantityAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Monthly Purchase Analysis", typeof(Invoicing.Purchase.MonthlyPurchaseAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Analysis By Document", typeof(Invoicing.Purchase.PurchaseAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Supplier Price List", typeof(Invoicing.Purchase.SupplierPriceList.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Top Bottom Purchase Ranking", typeof(Invoicing.Purchase.TopBottomPurchaseRanking.ReportTypeHandler));

            // Stock reports come through the Stock alias, with three exceptions in this block: BOM
            // Listing through Manufacturing, and the two outstanding consignment handlers through
            // Invoicing.
            TelroNexReport.RegisterReportType("Stock Movement", typeof(Stock.StockMovement.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Card", typeof(Stock.StockCard.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Balance", typeof(Stock.StockBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Balance By Location", typeof(Stock.StockBalanceByLocation.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Status", typeof(Stock.StockStatus.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Item Profit Margin", typeof(Stock.ItemProfitMargin.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Reorder Advice", typeof(Stock.ReorderAdvice.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Inventory Physical Worksheet", typeof(Stock.InventoryPhysicalWorksheet.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Aging", typeof(Stock.StockAging.ReportTypeHandler));
            // BOM Listing is the one Manufacturing handler in this stock report block.
            TelroNexReport.RegisterReportType("BOM Listing", typeof(Manufacturing.BOMListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Expired Item Batch", typeof(Stock.ExpiredItemBatch.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Inventory Physical Worksheet By Consignment", typeof(Stock.InventoryPhysicalWorksheetByConsignment.ReportTypeHandler));
            // Bar code printing is registered as a report type the same way as the analytical
            // reports around it.
            TelroNexReport.RegisterReportType("Print Bar Code", typeof(Stock.PrintBarCode.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Document Item Transaction Listing", typeof(Stock.DocumentItemTransaction.ReportTypeHandler));
            // The outstanding sales consignment and supplier consignment handlers are registered
            // here with the stock reports, away from their listing handlers in the sales and
            // purchase blocks.
            TelroNexReport.RegisterReportType("Outstanding Consignment", typeof(Invoicing.Sales.OutstandingConsignment.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Supplier Consignment", typeof(Invoicing.Purchase.OutstandingSupplierConsignment.ReportTypeHandler));

            // Maintenance listings follow. Stock.Item passes a class named ReportTypeHandler, but
            // item type, item group and location pass classes named StockItemTypeListing,
            // StockGroupListing and StockLocationListing. RegisterReportType receives each of them
            // simply as a Type.
            TelroNexReport.RegisterReportType("Stock Item Listing", typeof(Stock.Item.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Item Type Listing", typeof(Stock.ItemType.StockItemTypeListing));
            TelroNexReport.RegisterReportType("Stock Group Listing", typeof(Stock.ItemGroup.StockGroupListing));
            TelroNexReport.RegisterReportType("Stock Location Listing", typeof(Stock.Location.StockLocationListing));
            // Stock.ItemPackage names its two handlers DocumentReportTypeHandler and
            // ListingReportTypeHandler, putting the document-or-listing word at the front of the
            // class name.
            TelroNexReport.RegisterReportType("Item Package Document", typeof(Stock.ItemPackage.DocumentReportTypeHandler));
            TelroNexReport.RegisterReportType("Item Package Listing", typeof(Stock.ItemPackage.ListingReportTypeHandler));

            // Area passes AreaReportTypeHandler. The four agent and type listings after it pass
            // classes named ...Listing in their own GeneralMaint namespaces.
            TelroNexReport.RegisterReportType("Area Listing", typeof(GeneralMaint.Area.AreaReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Agent Listing", typeof(GeneralMaint.SalesAgent.SalesAgentListing));
            TelroNexReport.RegisterReportType("Purchase Agent Listing", typeof(GeneralMaint.PurchaseAgent.PurchaseAgentListing));
            TelroNexReport.RegisterReportType("Debtor Type Listing", typeof(GeneralMaint.DebtorType.DebtorTypeListing));
            TelroNexReport.RegisterReportType("Creditor Type Listing", typeof(GeneralMaint.CreditorType.CreditorTypeListing));

            // The member listing handler sits one level deeper than the other GeneralMaint
            // handlers, in MemberMaintenance.MemberListing.
            TelroNexReport.RegisterReportType("Member Listing", typeof(GeneralMaint.MemberMaintenance.MemberListing.ReportTypeHandler));

            // GSTProcessor has no alias, so the compiler resolves it through the enclosing
            // namespaces or the using directives at the top. Five handlers are taken from it: the
            // summary, partial exemption, and three capital goods handlers.
            TelroNexReport.RegisterReportType("GST Summary", typeof(GSTProcessor.ReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Partial Exemption", typeof(GSTProcessor.GSTPartialExemptionReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Capital Goods Document", typeof(GSTProcessor.GSTCapitalGoodsDocumentReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Capital Goods Listing", typeof(GSTProcessor.GSTCapitalGoodsListingReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Capital Goods Adjustment Schedule", typeof(GSTProcessor.GSTCapitalGoodsScheduleReportTypeHandler));
            // The only call whose name is not a string literal: it reads
            // GiftRule.GiftRuleReport.ReportType, so the registered name is whatever that member
            // holds when this line runs. Changing the gift rule report's name means changing that
            // member, not this file. This is the last registration, and the method returns after
            // it.
            TelroNexReport.RegisterReportType(GiftRule.GiftRuleReport.ReportType, typeof(GiftRule.ReportTypeHandler));
        }
        #endregion
    }
}
