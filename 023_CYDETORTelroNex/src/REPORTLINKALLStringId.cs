/*
 * Declares the keys for report titles, each paired through DefaultString with its English default
 * wording, in an enum marked LocalizableString. Members run in sales and debtor, purchase and
 * creditor, stock, and ledger groups, and take implicit values from 0 in that order. No title
 * holds a format item, so none needs arguments.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum REPORTLINKALLStringId
    {
        /// <summary>
        /// Sales analysis, price history and the debtor and A/R titles form the first group, ending
        /// with Overdue Letter.
        /// </summary>
        [DefaultString("Monthly Sales Analysis")]
        MonthlySalesAnalysis,
        [DefaultString("Sales Analysis by Document")]
        SalesAnalysisbyDocument,
        [DefaultString("Profit & Loss of Document")]
        ProfitLossofDocument,
        [DefaultString("Price History")]
        PriceHistory,
        [DefaultString("Debtor Aging")]
        DebtorAging,
        [DefaultString("Debtor Balance")]
        DebtorBalance,
        [DefaultString("Debtor Statement")]
        DebtorStatement,
        [DefaultString("Debtor Collection")]
        DebtorCollection,
        [DefaultString("Outstanding A/R Invoice")]
        OutstandingARInvoice,
        [DefaultString("A/R Monthly Sales & Collection Analysis")]
        ARMonthlySalesCollectionAnalysis,
        [DefaultString("A/R Analysis By Document")]
        ARAnalysisByDocument,
        [DefaultString("Overdue Letter")]
        OverdueLetter,

        /// <summary>
        /// Purchase and creditor titles mirror the sales and debtor ones, without a Price History
        /// or Overdue Letter counterpart.
        /// </summary>
        [DefaultString("Monthly Purchase Analysis")]
        MonthlyPurchaseAnalysis,
        [DefaultString("Purchase Analysis by Document")]
        PurchaseAnalysisbyDocument,
        [DefaultString("Creditor Aging")]
        CreditorAging,
        [DefaultString("Creditor Balance")]
        CreditorBalance,
        [DefaultString("Creditor Statement")]
        CreditorStatement,
        [DefaultString("Outstanding A/P Invoice")]
        OutstandingAPInvoice,
        [DefaultString("Monthly Purchase & Payment Analysis")]
        MonthlyPurchasePaymentAnalysis,
        [DefaultString("A/P Analysis By Document")]
        APAnalysisByDocument,

        /// <summary>
        /// Stock titles run from Stock Card to BOM Listing.
        /// </summary>
        [DefaultString("Stock Card")]
        StockCard,
        [DefaultString("Stock Balance")]
        StockBalance,
        [DefaultString("Stock Movement")]
        StockMovement,
        [DefaultString("Stock Item Profit Margin")]
        StockItemProfitMargin,
        [DefaultString("Stock Status")]
        StockStatus,
        [DefaultString("Reorder Advice")]
        ReorderAdvice,
        [DefaultString("Inventory Physical Worksheet")]
        InventoryPhysicalWorksheet,
        [DefaultString("Stock Aging")]
        StockAging,
        [DefaultString("BOM Listing")]
        BOMListing,

        /// <summary>
        /// Ledger, journal, audit trail and financial statement titles close the enum; the comma
        /// after the last member is allowed in C#.
        /// </summary>
        [DefaultString("Ledger")]
        Ledger,
        [DefaultString("Journal of Transaction")]
        JournalofTransaction,
        [DefaultString("Audit Trail Listing")]
        AuditTrailListing,
        [DefaultString("Trial Balance")]
        TrialBalance,
        [DefaultString("Profit and Loss Statement")]
        ProfitandLossStatement,
        [DefaultString("Balance Sheet Statement")]
        BalanceSheetStatement,
        [DefaultString("Account Details")]
        AccountDetails,        
    }
}
