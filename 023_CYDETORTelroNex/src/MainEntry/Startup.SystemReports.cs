/*
 * Registers the built-in report types by calling TelroNexReport.RegisterReportType once per
 * report, pairing a display name with the System.Type of the class that handles that report. The
 * calls are grouped by area: general ledger, receivables and payables, manufacturing and stock
 * checks, sales, purchases, stock, master listings and tax. They run in a fixed sequence with no
 * branching, so every registration is made each time the method runs. Handler classes are given
 * with typeof, which binds them at compile time and creates no instance. Classes reached through
 * the using directives below appear by short name, and the rest are written with their full
 * namespace.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.GiftRule;


namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        /// <summary>
        /// Makes one registration call per report, top to bottom, with no loops, conditions or
        /// return value, so one call registers the whole list. Because the method is private and
        /// static, only code in the Startup partial class can call it, and no Startup instance is
        /// needed. Nothing here catches exceptions, so a registration that throws stops every call
        /// below it.
        /// </summary>
        private static void RegisterSystemReports()
        {
            // The general ledger journal entry handlers come through the imported JournalEntry
            // namespace: one for the single document and one for the listing. Many document kinds
            // below follow this same Document and Listing pairing.
            TelroNexReport.RegisterReportType("Journal Entry Document", typeof(JournalVoucherReportTypeHandler));
            TelroNexReport.RegisterReportType("Journal Entry Listing", typeof(JournalEntryListingReportTypeHandler));

            // The cash book handlers come from the imported CashBook namespace, so they appear by
            // short name. These are the payment voucher, the official receipt and the listing of
            // cash transactions.
            TelroNexReport.RegisterReportType("Payment Voucher", typeof(PaymentVoucherReportTypeHandler));
            TelroNexReport.RegisterReportType("Official Receipt", typeof(OfficialReceiptReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Transaction Listing", typeof(CashTransactionListingReportTypeHandler));

            // From here on, many ledger reports use a class named only ReportTypeHandler, each in
            // its own namespace. The full namespace tells the compiler which class is meant.
            // Importing several of those namespaces at once would make the bare name ambiguous and
            // stop the build.
            TelroNexReport.RegisterReportType("Journal Of Transaction", typeof(CYDETOR.TelroNex.GL.JournalOfTransaction.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Audit Trail Listing", typeof(CYDETOR.TelroNex.GL.AuditTrailListing.AuditTrailListingReportTypeHandler));
            // The ledger and chart of account entries use the same ReportTypeHandler class name in
            // different namespaces. They differ only in the qualifying path, so moving or renaming
            // one of those namespaces breaks just that entry.
            TelroNexReport.RegisterReportType("Ledger", typeof(CYDETOR.TelroNex.GL.Ledger.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Chart Of Account", typeof(CYDETOR.TelroNex.GL.AccountMaintenance.ReportTypeHandler));

            // Two reconciliation handlers share the BankRecon namespace and have distinct class
            // names. The bank slip handler lives in the nested BankSlipReport namespace and reuses
            // the generic ReportTypeHandler name.
            TelroNexReport.RegisterReportType("Bank Reconciliation", typeof(CYDETOR.TelroNex.GL.BankRecon.BankReconciliationReportTypeHandler));
            TelroNexReport.RegisterReportType("Bank Reconciled Transaction", typeof(CYDETOR.TelroNex.GL.BankRecon.BankReconciledTransactionReportTypeHandler));
            TelroNexReport.RegisterReportType("Bank Slip Report", typeof(CYDETOR.TelroNex.GL.BankRecon.BankSlipReport.ReportTypeHandler));

            // The four opening balance entries take four handler classes from the same
            // OpeningBalance namespace. They cover a project view, a department view, both
            // combined and a detail view. Each has its own name, so each view is a separate report
            // type, not an option of one report.
            TelroNexReport.RegisterReportType("Project Opening Balance", typeof(CYDETOR.TelroNex.GL.OpeningBalance.ReportTypeHandlerProjectView));
            TelroNexReport.RegisterReportType("Department Opening Balance", typeof(CYDETOR.TelroNex.GL.OpeningBalance.ReportTypeHandlerDeptView));
            TelroNexReport.RegisterReportType("Project & Department Opening Balance", typeof(CYDETOR.TelroNex.GL.OpeningBalance.ReportTypeHandlerProjectAndDeptView));
            TelroNexReport.RegisterReportType("Detail Opening Balance", typeof(CYDETOR.TelroNex.GL.OpeningBalance.ReportTypeHandlerDetailOpeningBalance));
            
            // These two names are written without spaces, unlike the names around them. Any code
            // or saved setting that refers to these report types by text has to use this exact
            // form.
            TelroNexReport.RegisterReportType("LastYearBalance", typeof(CYDETOR.TelroNex.GL.LastYearBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("YearToDate", typeof(CYDETOR.TelroNex.GL.YearToDate.ReportTypeHandler));

            // The reports from here through the journal transaction summary each come from their
            // own namespace under GL. Almost all use a class called ReportTypeHandler, so the
            // namespace alone identifies the handler.
            TelroNexReport.RegisterReportType("Bank Book Manager Analysis", typeof(CYDETOR.TelroNex.GL.BankBook.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Budget", typeof(CYDETOR.TelroNex.GL.Budget.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Depreciation & Net Book Value", typeof(CYDETOR.TelroNex.GL.DepreciationNetBook.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Receipt & Payment", typeof(CYDETOR.TelroNex.GL.ReceiptPayment.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Gain Loss On Asset Disposal", typeof(CYDETOR.TelroNex.GL.AssetDisposal.ReportTypeHandler));
            // Three tax reports sit side by side, each with its own namespace and handler: the
            // transaction listing, the audit trail and the change tracking view.
            TelroNexReport.RegisterReportType("Tax Transaction Listing", typeof(CYDETOR.TelroNex.GL.TaxTransListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Tax Transaction Audit Trail", typeof(CYDETOR.TelroNex.GL.TaxTransactionAuditTrail.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Tax Transaction Change Tracking", typeof(CYDETOR.TelroNex.GL.TaxTransactionChangedTracking.ReportTypeHandler));
            // The display name and the namespace differ here. The report is registered under the
            // text given as the first argument, while the handler class comes from the
            // MonthlyGSTTaxableAmount namespace directly under CYDETOR.TelroNex, outside GL.
            TelroNexReport.RegisterReportType("Monthly Tax Analysis", typeof(CYDETOR.TelroNex.MonthlyGSTTaxableAmount.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Withholding Tax Transaction Listing", typeof(CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Flow Forecast", typeof(CYDETOR.TelroNex.GL.CashFlowForecast.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Value Maintenance", typeof(CYDETOR.TelroNex.GL.StockValueMaint.ReportTypeHandler));
            // Foreign currency revaluation and unrealized gain or loss live directly under
            // CYDETOR.TelroNex, not under GL, and their handler classes carry descriptive names
            // rather than the generic ReportTypeHandler.
            TelroNexReport.RegisterReportType("Foreign Currency Revaluation", typeof(CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationReportTypeHandler));
            TelroNexReport.RegisterReportType("Unrealized Gain/Loss", typeof(CYDETOR.TelroNex.UnrealizedGainLoss.UnrealizedGainLossReportTypeHandler));
            TelroNexReport.RegisterReportType("Returned Cheque Listing", typeof(CYDETOR.TelroNex.GL.ReturnedChequeListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Transactional Profit And Loss", typeof(CYDETOR.TelroNex.GL.TransactionalProfitLoss.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Agent Expenses", typeof(CYDETOR.TelroNex.GL.SalesAgentExpenses.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Cheque Listing", typeof(CYDETOR.TelroNex.GL.ChequeListing.ReportTypeHandler));
            // Project and department profit margin come from one ProfitMargin namespace, with two
            // differently named handler classes. Each is registered separately, so each appears as
            // its own report type.
            TelroNexReport.RegisterReportType("Project Profit Margin", typeof(CYDETOR.TelroNex.GL.ProfitMargin.ProjectReportTypeHandler));
            TelroNexReport.RegisterReportType("Department Profit Margin", typeof(CYDETOR.TelroNex.GL.ProfitMargin.DepartmentReportTypeHandler));            
            TelroNexReport.RegisterReportType("Journal Transaction Summary", typeof(CYDETOR.TelroNex.GL.JournalSummary.ReportTypeHandler));       

            // The receivables section starts here, with handlers under CYDETOR.TelroNex.ARAP. The
            // names mix the forms "AR" and "A/R", and each string is registered exactly as
            // written, slash included.
            TelroNexReport.RegisterReportType("Debtor Listing", typeof(CYDETOR.TelroNex.ARAP.Debtor.DebtorListingReportTypeHandler));

            // Each receivable document type is registered with a listing handler, and some also
            // with a document handler. Those pairs share one namespace, for example ARDN for debit
            // notes and ARCN for credit notes.
            TelroNexReport.RegisterReportType("AR Invoice Listing", typeof(CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Debit Note Listing", typeof(CYDETOR.TelroNex.ARAP.ARDN.ARDebitNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Debit Note Document", typeof(CYDETOR.TelroNex.ARAP.ARDN.ARDebitNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Credit Note Document", typeof(CYDETOR.TelroNex.ARAP.ARCN.ARCreditNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Credit Note Listing", typeof(CYDETOR.TelroNex.ARAP.ARCN.ARCreditNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Payment Listing", typeof(CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Refund Listing", typeof(CYDETOR.TelroNex.ARAP.ARRefund.ARRefundListingReportTypeHandler));
            // Contra entries cover both receivables and payables, so they use "ARAP" in both the
            // name and the namespace. They have a listing handler and a document handler, like the
            // other document kinds.
            TelroNexReport.RegisterReportType("ARAP Contra Listing", typeof(CYDETOR.TelroNex.ARAP.Contra.ARAPContraListingReportTypeHandler));
            TelroNexReport.RegisterReportType("ARAP Contra Document", typeof(CYDETOR.TelroNex.ARAP.Contra.ARAPContraReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Deposit Document", typeof(CYDETOR.TelroNex.ARAP.ARDeposit.ARDepositReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Deposit Listing", typeof(CYDETOR.TelroNex.ARAP.ARDeposit.ARDepositListingReportTypeHandler));

            // Debtor analysis reports follow, such as aging, balance, statement and collection.
            // The by-agent variants get their own namespaces and are not extra handlers in the
            // base report's namespace.
            TelroNexReport.RegisterReportType("Debtor Aging", typeof(CYDETOR.TelroNex.ARAP.DebtorAging.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Aging By Agent", typeof(CYDETOR.TelroNex.ARAP.DebtorAgingByAgent.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Balance", typeof(CYDETOR.TelroNex.ARAP.DebtorBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Statement", typeof(CYDETOR.TelroNex.ARAP.DebtorStatement.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Collection", typeof(CYDETOR.TelroNex.ARAP.DebtorCollection.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Debtor Collection By Agent", typeof(CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding AR Invoice", typeof(CYDETOR.TelroNex.ARAP.OutstandingARInvoice.ReportTypeHandler));
            // Outstanding AR invoice is registered three times from one namespace: the default
            // handler, a sales agent handler and a debtor code handler. Each grouping becomes a
            // separate named report type.
            TelroNexReport.RegisterReportType("Outstanding AR Invoice By Sales Agent", typeof(CYDETOR.TelroNex.ARAP.OutstandingARInvoice.ReportTypeHandlerSalesAgent));
            TelroNexReport.RegisterReportType("Outstanding AR Invoice By Debtor Code", typeof(CYDETOR.TelroNex.ARAP.OutstandingARInvoice.ReportTypeHandlerDebtor));
            TelroNexReport.RegisterReportType("Outstanding AR Deposit", typeof(CYDETOR.TelroNex.ARAP.OutstandingARDeposit.ReportTypeHandler));
            // The monthly sales and collection analysis likewise registers a combined handler and
            // two narrower handlers, one for sales only and one for collection only, all from the
            // MonthlySalesCollectionAnalysis namespace.
            TelroNexReport.RegisterReportType("A/R Monthly Sales and Collection Analysis", typeof(CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Monthly Sales Analysis", typeof(CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis.ReportTypeHandlerSalesAnalysis));
            TelroNexReport.RegisterReportType("A/R Monthly Collection Analysis", typeof(CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis.ReportTypeHandlerCollectionAnalysis));
            // The overdue letter handler comes from the AROverdue namespace, although its display
            // name does not mention receivables.
            TelroNexReport.RegisterReportType("Overdue Letter", typeof(CYDETOR.TelroNex.ARAP.AROverdue.ReportTypeHandler));
            TelroNexReport.RegisterReportType("A/R Analysis By Document", typeof(CYDETOR.TelroNex.ARAP.ARAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Commission By Collection", typeof(CYDETOR.TelroNex.ARAP.CommissionByCollection.ReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Credit Note Analysis", typeof(CYDETOR.TelroNex.ARAP.ARCNAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("AR Debit Note Analysis", typeof(CYDETOR.TelroNex.ARAP.ARDNAnalysis.ReportTypeHandler));

            // The payables section mirrors receivables: creditor listing, AP document listings and
            // documents, deposits, monthly analysis, aging, balance, statement, outstanding
            // invoices and note analyses, each from a namespace under ARAP.
            TelroNexReport.RegisterReportType("Creditor Listing", typeof(CYDETOR.TelroNex.ARAP.Creditor.CreditorListingReportTypeHandler));

            TelroNexReport.RegisterReportType("AP Invoice Listing", typeof(CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Debit Note Listing", typeof(CYDETOR.TelroNex.ARAP.APDN.APDebitNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Debit Note Document", typeof(CYDETOR.TelroNex.ARAP.APDN.APDebitNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Credit Note Document", typeof(CYDETOR.TelroNex.ARAP.APCN.APCreditNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Credit Note Listing", typeof(CYDETOR.TelroNex.ARAP.APCN.APCreditNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Payment Listing", typeof(CYDETOR.TelroNex.ARAP.APPayment.APPaymentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Refund Listing", typeof(CYDETOR.TelroNex.ARAP.APRefund.APRefundListingReportTypeHandler));
            
            // As on the receivable side, A/P deposits register one handler for the document and
            // one for the listing, both from the APDeposit namespace.
            TelroNexReport.RegisterReportType("A/P Deposit Document", typeof(CYDETOR.TelroNex.ARAP.APDeposit.APDepositReportTypeHandler));
            TelroNexReport.RegisterReportType("A/P Deposit Listing", typeof(CYDETOR.TelroNex.ARAP.APDeposit.APDepositListingReportTypeHandler));
            
            // The payables monthly analysis registers a combined purchase and payment handler plus
            // purchase-only and payment-only handlers, matching the three receivable variants
            // above.
            TelroNexReport.RegisterReportType("A/P Monthly Purchase & Payment Analysis", typeof(CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("A/P Monthly Purchase Analysis", typeof(CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis.ReportTypeHandlerPurchaseAnalysis));
            TelroNexReport.RegisterReportType("A/P Monthly Payment Analysis", typeof(CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis.ReportTypeHandlerPaymentAnalysis));
            TelroNexReport.RegisterReportType("Creditor Aging", typeof(CYDETOR.TelroNex.ARAP.CreditorAging.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Creditor Aging By Agent", typeof(CYDETOR.TelroNex.ARAP.CreditorAgingByAgent.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Creditor Balance", typeof(CYDETOR.TelroNex.ARAP.CreditorBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Creditor Statement", typeof(CYDETOR.TelroNex.ARAP.CreditorStatement.ReportTypeHandler));
            // Outstanding AP invoice mirrors outstanding AR invoice. Three handlers from one
            // namespace cover the default, purchase agent and creditor code groupings.
            TelroNexReport.RegisterReportType("Outstanding AP Invoice", typeof(CYDETOR.TelroNex.ARAP.OutstandingAPInvoice.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding AP Invoice By Purchase Agent", typeof(CYDETOR.TelroNex.ARAP.OutstandingAPInvoice.ReportTypeHandlerPurchaseAgent));
            TelroNexReport.RegisterReportType("Outstanding AP Invoice By Creditor Code", typeof(CYDETOR.TelroNex.ARAP.OutstandingAPInvoice.ReportTypeHandlerCreditor));
            TelroNexReport.RegisterReportType("A/P Analysis By Document", typeof(CYDETOR.TelroNex.ARAP.APAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding AP Deposit", typeof(CYDETOR.TelroNex.ARAP.OutstandingAPDeposit.ReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Credit Note Analysis", typeof(CYDETOR.TelroNex.ARAP.APCNAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("AP Debit Note Analysis", typeof(CYDETOR.TelroNex.ARAP.APDNAnalysis.ReportTypeHandler));
            
            // The two manufacturing reports for material usage and checking bill-of-material
            // material come from separate namespaces under Manufacturing, each with the generic
            // ReportTypeHandler class.
            TelroNexReport.RegisterReportType("BOM Material Usage", typeof(CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Check BOM Material", typeof(CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial.ReportTypeHandler));

            TelroNexReport.RegisterReportType("Check Item Package Detail", typeof(CYDETOR.TelroNex.Stock.CheckItemPackageDetail.ReportTypeHandler));
            // The serial number quantity check comes from the SerialNumber2 namespace, written
            // here as it stands. Its display name describes what the report lists, not the
            // namespace.
            TelroNexReport.RegisterReportType("Serial Number Quantity Not Matching", typeof(CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity.ReportTypeHandler));


            //SalesModule
            TelroNexReport.RegisterReportType("Quotation Document", typeof(QuotationReportTypeHandler));
            // This sales document handler and the others in this block are short names resolved
            // through the sales using directives, as is the quotation handler registered just
            // above.
            TelroNexReport.RegisterReportType("Sales Order Document", typeof(SalesOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Order Document", typeof(DeliveryOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Invoice Document", typeof(InvoiceReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Sale Document", typeof(CashSaleReportTypeHandler));
            TelroNexReport.RegisterReportType("Credit Note Document", typeof(CreditNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("Debit Note Document", typeof(DebitNoteReportTypeHandler));
            // The cancel sales order names use "S/O" with a slash, both here and in the listing
            // block. The text passed in is the registered name, so it must stay in this form
            // wherever it is looked up.
            TelroNexReport.RegisterReportType("Cancel S/O Document", typeof(CancelSOReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Return Document", typeof(DeliveryReturnReportTypeHandler));
            TelroNexReport.RegisterReportType("Consignment Document", typeof(ConsignmentReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Redemption Document", typeof(BonusPointRedemptionReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Adjustment Document", typeof(BonusPointAdjustmentReportTypeHandler));

            //Sales Listing
            TelroNexReport.RegisterReportType("Quotation Listing", typeof(QuotationListingReportTypeHandler));
            // Listing handlers for quotations, sales orders and delivery orders come in groups of
            // four: a summary listing, a detail listing, an outstanding report and a detailed
            // outstanding report. Invoices, cash sales and the later kinds have only the two
            // listings.
            TelroNexReport.RegisterReportType("Quotation Detail Listing", typeof(QuotationDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Quotation", typeof(OutStandingQuotationReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Quotation", typeof(OutStandingQuotationDetailReportTypeHandler));

            TelroNexReport.RegisterReportType("Sales Order Listing",typeof(SalesOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Order Detail Listing",typeof(SalesOrderDetailListingReportTypeHandler));
            // The outstanding handler class names spell "OutStanding" with a capital S, and they
            // must be referenced exactly that way, because C# type names are case-sensitive.
            TelroNexReport.RegisterReportType("Outstanding Sales Order", typeof(OutStandingSalesOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Sales Order", typeof(DetailOutStandingSalesOrderReportTypeHandler));

            TelroNexReport.RegisterReportType("Delivery Order Listing", typeof(DeliveryOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Order Detail Listing", typeof(DeliveryOrderDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Delivery Order", typeof(OutStandingDeliveryOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Delivery Order", typeof(OutStandingDeliveryOrderDetailReportTypeHandler));

            // From invoices onward, each sales document kind registers only a listing and a detail
            // listing, both from the namespace that also provided its document handler.
            TelroNexReport.RegisterReportType("Invoice Listing", typeof(InvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Invoice Detail Listing", typeof(InvoiceDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Cash Sale Listing", typeof(CashSaleListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Sale Detail Listing", typeof(CashSaleDetailListingReportTypeHandler));
            
            TelroNexReport.RegisterReportType("Credit Note Listing", typeof(CreditNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Credit Note Detail Listing", typeof(CreditNoteDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Debit Note Listing", typeof(DebitNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Debit Note Detail Listing", typeof(DebitNoteDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel S/O Listing", typeof(CancelSOListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel S/O Detail Listing", typeof(CancelSODetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Return Listing", typeof(DeliveryReturnListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Delivery Return Detail Listing", typeof(DeliveryReturnDetailListingReportTypeHandler));
            
            TelroNexReport.RegisterReportType("Consignment Listing", typeof(ConsignmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Consignment Detail Listing", typeof(ConsignmentDetailListingReportTypeHandler));
            
            // Bonus point redemption and adjustment each get a listing and a detail listing, using
            // the two bonus point namespaces imported at the top.
            TelroNexReport.RegisterReportType("Bonus Point Redemption Listing", typeof(BonusPointRedemptionListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Redemption Detail Listing", typeof(BonusPointRedemptionDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Adjustment Listing", typeof(BonusPointAdjustmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Adjustment Detail Listing", typeof(BonusPointAdjustmentDetailListingReportTypeHandler));


            //Purchases Module
            TelroNexReport.RegisterReportType("Request For Quotation Document", typeof(RequestForQuotationReportTypeHandler));
            // The purchase documents are registered with short names from the purchase using
            // directives, in the same way as the sales documents above.
            TelroNexReport.RegisterReportType("Purchase Order Document", typeof(PurchaseOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Received Note Document", typeof(GoodsReceivedNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Invoice Document", typeof(PurchaseInvoiceReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Purchase Document", typeof(CashPurchaseReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Return Document", typeof(PurchaseReturnReportTypeHandler));
            // The cancel purchase order name uses "P/O" with a slash, matching the cancel purchase
            // order listing names further down.
            TelroNexReport.RegisterReportType("Cancel P/O Document", typeof(CancelPOReportTypeHandler ));
            TelroNexReport.RegisterReportType("Goods Return Document", typeof(GoodsReturnReportTypeHandler));
            TelroNexReport.RegisterReportType("Supplier Consignment Document", typeof(SupplierConsignmentReportTypeHandler));

            //Purchase Listing
            TelroNexReport.RegisterReportType("Request For Quotation Listing", typeof(RequestQuotationListingReportTypeHandler));
            // Request for quotation, purchase order and goods received note each get a summary
            // listing, a detail listing and two outstanding reports. The later purchase kinds
            // register only the two listings.
            TelroNexReport.RegisterReportType("Request For Quotation Detail Listing", typeof(RequestQuotationDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Request Quotation", typeof(OutStandingRequestQuotationReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Request Quotation", typeof(OutStandingRequestQuotationDetailReportTypeHandler));

            TelroNexReport.RegisterReportType("Purchase Order Listing", typeof(PurchaseOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Order Detail Listing", typeof(PurchaseOrderDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Purchase Order", typeof(OutStandingPurchaseOrderReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Purchase Order", typeof(OutStandingPurchaseOrderDetailReportTypeHandler));

            TelroNexReport.RegisterReportType("Goods Received Note Listing", typeof(GoodsReceivedNoteListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Received Note Detail Listing", typeof(GoodsReceivedNoteDetailListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Goods Received Note", typeof(OutStandingGoodsReceivedNoteReportTypeHandler));
            TelroNexReport.RegisterReportType("Detail Outstanding Goods Received Note", typeof(OutStandingGoodsReceivedNoteDetailReportTypeHandler));

            TelroNexReport.RegisterReportType("Purchase Invoice Listing", typeof(PurchaseInvoiceListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Invoice Detail Listing", typeof(PurchaseInvoiceDetailListingReportTypeHandler));

            // The cash purchase, purchase return, cancel purchase order, goods return and supplier
            // consignment listings follow the two-listing pattern, each resolved through its
            // imported namespace.
            TelroNexReport.RegisterReportType("Cash Purchase Listing", typeof(CashPurchaseListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cash Purchase Detail Listing", typeof(CashPurchaseDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Purchase Return Listing", typeof(PurchaseReturnListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Return Detail Listing", typeof(PurchaseReturnDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Cancel P/O Listing", typeof(CancelPOListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Cancel P/O Detail Listing", typeof(CancelPODetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Goods Return Listing", typeof(GoodsReturnListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Goods Return Detail Listing", typeof(GoodsReturnDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Supplier Consignment Listing", typeof(SupplierConsignmentListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Supplier Consignment Detail Listing", typeof(SupplierConsignmentDetailListingReportTypeHandler));

            //Stock Module
            TelroNexReport.RegisterReportType("Stock Adjustment Document", typeof(StockAdjustmentReportTypeHandler));
            // The stock documents, including the two assembly documents from Manufacturing, are
            // registered by short name through the stock and manufacturing using directives.
            TelroNexReport.RegisterReportType("Stock Issue Document", typeof(StockIssueReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Receive Document", typeof(StockReceiveReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Write Off Document", typeof(StockWriteOffReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Transfer Document", typeof(StockTransferReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock UOM Conversion Document", typeof(StockUOMConversionReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Update Cost Document", typeof(StockUpdateCostReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Document", typeof(StockAssemblyReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Order Document", typeof(StockAssemblyOrderReportTypeHandler));
            // The BOM optional listing is registered among the stock documents, but its handler is
            // not imported, so it is written with its full Manufacturing namespace.
            TelroNexReport.RegisterReportType("BOM Optional Listing Report", typeof(CYDETOR.TelroNex.Manufacturing.BOMOptional.ReportTypeHandler));

            //Stock Listing
            TelroNexReport.RegisterReportType("Stock Adjustment Listing", typeof(StockAdjustmentListingReportTypeHandler));
            // Each stock document kind registers a listing and a detail listing from the same
            // namespace that supplied its document handler.
            TelroNexReport.RegisterReportType("Stock Adjustment Detail Listing", typeof(StockAdjustmentDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Issue Listing", typeof(StockIssueListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Issue Detail Listing", typeof(StockIssueDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Receive Listing", typeof(StockReceiveListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Receive Detail Listing", typeof(StockReceiveDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Write Off Listing", typeof(StockWriteOffListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Write Off Detail Listing", typeof(StockWriteOffDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Transfer Listing", typeof(StockTransferListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Transfer Detail Listing", typeof(StockTransferDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock UOM Conversion Listing", typeof(StockUOMConversionListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock UOM Conversion Detail Listing", typeof(StockUOMConversionDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Update Cost Listing", typeof(StockUpdateCostListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Update Cost Detail Listing", typeof(StockUpdateCostDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Assembly Listing", typeof(StockAssemblyListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Detail Listing", typeof(StockAssemblyDetailListingReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Assembly Order Listing", typeof(StockAssemblyOrderListingReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Assembly Order Detail Listing", typeof(StockAssemblyOrderDetailListingReportTypeHandler));
            // Stock assembly order is the only kind in the stock listing block that also registers
            // an outstanding report.
            TelroNexReport.RegisterReportType("Outstanding Stock Assembly Order", typeof(OutStandingStockAssemblyOrderReportTypeHandler));

            // The sales and purchase analysis reports below are written fully qualified, since
            // each uses the generic ReportTypeHandler class name. Price history sits under
            // Invoicing itself, not under Sales or Purchase.
            TelroNexReport.RegisterReportType("Monthly Sales Analysis", typeof(CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Profit & Loss Of Document", typeof(CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Price History", typeof(CYDETOR.TelroNex.Invoicing.PriceHistory.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Analysis By Document", typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument.ReportTypeHandler));

            TelroNexReport.RegisterReportType("Customer Price List", typeof(CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Sales Agent Contribution", typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Bonus Point Transaction Listing", typeof(CYDETOR.TelroNex.Invoicing.Sales.BonusPointTransListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Top Bottom Sales Ranking", typeof(CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Foc Quantity Analysis By Document", typeof(CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument.ReportTypeHandler));

            // The purchase-side analysis reports mirror the sales ones above: monthly analysis,
            // analysis by document, price list and top or bottom ranking.
            TelroNexReport.RegisterReportType("Monthly Purchase Analysis", typeof(CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Purchase Analysis By Document", typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Supplier Price List", typeof(CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Top Bottom Purchase Ranking", typeof(CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking.ReportTypeHandler));

            //Stock Inquiry
            TelroNexReport.RegisterReportType("Stock Movement", typeof(CYDETOR.TelroNex.Stock.StockMovement.ReportTypeHandler));
            // The stock inquiry reports each come from their own namespace under Stock, apart from
            // the BOM listing, which comes from Manufacturing.
            TelroNexReport.RegisterReportType("Stock Card", typeof(CYDETOR.TelroNex.Stock.StockCard.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Balance", typeof(CYDETOR.TelroNex.Stock.StockBalance.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Balance By Location", typeof(CYDETOR.TelroNex.Stock.StockBalanceByLocation.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Status", typeof(CYDETOR.TelroNex.Stock.StockStatus.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Item Profit Margin", typeof(CYDETOR.TelroNex.Stock.ItemProfitMargin.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Reorder Advice", typeof(CYDETOR.TelroNex.Stock.ReorderAdvice.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Inventory Physical Worksheet", typeof(CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Stock Aging", typeof(CYDETOR.TelroNex.Stock.StockAging.ReportTypeHandler));
            TelroNexReport.RegisterReportType("BOM Listing", typeof(CYDETOR.TelroNex.Manufacturing.BOMListing.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Expired Item Batch", typeof(CYDETOR.TelroNex.Stock.ExpiredItemBatch.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Inventory Physical Worksheet By Consignment", typeof(CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Print Bar Code", typeof(CYDETOR.TelroNex.Stock.PrintBarCode.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Document Item Transaction Listing", typeof(CYDETOR.TelroNex.Stock.DocumentItemTransaction.ReportTypeHandler));
            // The two outstanding consignment reports sit in the inquiry group, but their handlers
            // come from the sales and purchase namespaces under Invoicing.
            TelroNexReport.RegisterReportType("Outstanding Consignment", typeof(CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment.ReportTypeHandler));
            TelroNexReport.RegisterReportType("Outstanding Supplier Consignment", typeof(CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment.ReportTypeHandler));

            TelroNexReport.RegisterReportType("Stock Item Listing", typeof(CYDETOR.TelroNex.Stock.Item.ReportTypeHandler));
            // The second argument does not have to follow the ReportTypeHandler naming. The item
            // type, item group and location listing classes are passed as they are, and so are the
            // agent and type listing classes below.
            TelroNexReport.RegisterReportType("Stock Item Type Listing", typeof(CYDETOR.TelroNex.Stock.ItemType.StockItemTypeListing));
            TelroNexReport.RegisterReportType("Stock Group Listing", typeof(CYDETOR.TelroNex.Stock.ItemGroup.StockGroupListing));
            TelroNexReport.RegisterReportType("Stock Location Listing", typeof(CYDETOR.TelroNex.Stock.Location.StockLocationListing));
            // Item package registers two handlers from one namespace, named
            // DocumentReportTypeHandler and ListingReportTypeHandler, for the document and the
            // listing.
            TelroNexReport.RegisterReportType("Item Package Document", typeof(CYDETOR.TelroNex.Stock.ItemPackage.DocumentReportTypeHandler));
            TelroNexReport.RegisterReportType("Item Package Listing", typeof(CYDETOR.TelroNex.Stock.ItemPackage.ListingReportTypeHandler));

            //Master Listing
            TelroNexReport.RegisterReportType("Area Listing", typeof(CYDETOR.TelroNex.GeneralMaint.Area.AreaReportTypeHandler));
            // The master listings come from namespaces under GeneralMaint. The area listing uses a
            // class named AreaReportTypeHandler, and the member listing is one namespace level
            // deeper under MemberMaintenance.
            TelroNexReport.RegisterReportType("Sales Agent Listing", typeof(CYDETOR.TelroNex.GeneralMaint.SalesAgent.SalesAgentListing));
            TelroNexReport.RegisterReportType("Purchase Agent Listing", typeof(CYDETOR.TelroNex.GeneralMaint.PurchaseAgent.PurchaseAgentListing));
            TelroNexReport.RegisterReportType("Debtor Type Listing", typeof(CYDETOR.TelroNex.GeneralMaint.DebtorType.DebtorTypeListing));
            TelroNexReport.RegisterReportType("Creditor Type Listing", typeof(CYDETOR.TelroNex.GeneralMaint.CreditorType.CreditorTypeListing));
            TelroNexReport.RegisterReportType("Member Listing", typeof(CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing.ReportTypeHandler));

            //GST
            TelroNexReport.RegisterReportType("GST Summary", typeof(CYDETOR.TelroNex.GSTProcessor.ReportTypeHandler));
            // The GST reports share the GSTProcessor namespace. The summary uses the generic
            // ReportTypeHandler, while the partial exemption and capital goods reports have their
            // own class names.
            TelroNexReport.RegisterReportType("GST Partial Exemption", typeof(CYDETOR.TelroNex.GSTProcessor.GSTPartialExemptionReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Capital Goods Document", typeof(CYDETOR.TelroNex.GSTProcessor.GSTCapitalGoodsDocumentReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Capital Goods Listing", typeof(CYDETOR.TelroNex.GSTProcessor.GSTCapitalGoodsListingReportTypeHandler));
            TelroNexReport.RegisterReportType("GST Capital Goods Adjustment Schedule", typeof(CYDETOR.TelroNex.GSTProcessor.GSTCapitalGoodsScheduleReportTypeHandler));
            // This is the only registration whose name comes from a member,
            // GiftRuleReport.ReportType, not from a string literal. The registered name therefore
            // follows whatever that member holds, and the handler is the ReportTypeHandler in the
            // GiftRule namespace.
            TelroNexReport.RegisterReportType(GiftRuleReport.ReportType, typeof(CYDETOR.TelroNex.GiftRule.ReportTypeHandler));

            // The SST summary handler comes from its own SSTProcessor namespace, separate from
            // GSTProcessor. It is the last registration, so the method returns after it without
            // further action.
            TelroNexReport.RegisterReportType("SST Summary", typeof(CYDETOR.TelroNex.SSTProcessor.ReportTypeHandler));

        }
    }
}
