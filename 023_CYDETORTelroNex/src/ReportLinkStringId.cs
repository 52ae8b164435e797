/*
 * Groups report link captions into four localizable catalogs: banking and general ledger,
 * customer, stock and supplier. Each member carries its default caption through DefaultString.
 * Members are numbered from zero in declaration order, so reordering or inserting one changes the
 * values of later members.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex {
    /// <summary>
    /// Seven general ledger and banking captions, from Ledger (0) through Account Details (6).
    /// </summary>
    [LocalizableString]
    public enum REPORTLINKBANKINGGLStringId {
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
        AccountDetails
    }

    /// <summary>
    /// Twelve customer-side captions, from Monthly Sales Analysis (0) to Overdue Letter (11); the
    /// A/R entries sit at 8 through 10.
    /// </summary>
    [LocalizableString]
    public enum REPORTLINKCUSTOMERStringId {
        [DefaultString("Monthly Sales Analysis")]
        MonthlySalesAnalysis,

        [DefaultString("Sales Analysis by Document")]
        SalesAnalysisbyDocument,

        /// <summary>
        /// Member names drop the ampersand and slashes that appear in the display text, as in
        /// ProfitLossofDocument for Profit &amp; Loss of Document.
        /// </summary>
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
        OverdueLetter
    }

    /// <summary>
    /// Nine stock captions, from Stock Card (0) to BOM Listing (8).
    /// </summary>
    [LocalizableString]
    public enum REPORTLINKSTOCKStringId {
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
        BOMListing
    }

    /// <summary>
    /// Eight supplier captions, from Monthly Purchase Analysis (0) to A/P Analysis By Document (7).
    /// </summary>
    [LocalizableString]
    public enum REPORTLINKSUPPLIERStringId {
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
        APAnalysisByDocument
    }
}
