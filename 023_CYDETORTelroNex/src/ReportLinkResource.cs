/*
 * Defines localizable display names for report links, with one enum per group that lines up with
 * the Customer, Supplier, Stock and BankingGL members of MainGroup. Each member carries its
 * default English text in a DefaultString attribute, and each enum is tagged LocalizableString.
 * The using directive lets the supplier and banking enums use the short DefaultString form, which
 * C# resolves to the same DefaultStringAttribute.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    #region For Customer

    /// <summary>
    /// Members get implicit values in declaration order, from MonthlySalesAnalysis = 0 to
    /// OverdueLetter = 11, so inserting or reordering a member renumbers every member after it.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum REPORTLINKCUSTOMERStringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("Monthly Sales Analysis")]
        MonthlySalesAnalysis,

        [CYDETOR.Localization.DefaultStringAttribute("Sales Analysis by Document")]
        SalesAnalysisbyDocument,

        /// <summary>
        /// The default text keeps the ampersand that the member name drops, since an identifier
        /// cannot contain it.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Profit & Loss of Document")]
        ProfitLossofDocument,

        [CYDETOR.Localization.DefaultStringAttribute("Price History")]
        PriceHistory,

        [CYDETOR.Localization.DefaultStringAttribute("Debtor Aging")]
        DebtorAging,

        [CYDETOR.Localization.DefaultStringAttribute("Debtor Balance")]
        DebtorBalance,

        [CYDETOR.Localization.DefaultStringAttribute("Debtor Statement")]
        DebtorStatement,

        [CYDETOR.Localization.DefaultStringAttribute("Debtor Collection")]
        DebtorCollection,

        [CYDETOR.Localization.DefaultStringAttribute("Outstanding A/R Invoice")]
        OutstandingARInvoice,

        [CYDETOR.Localization.DefaultStringAttribute("A/R Monthly Sales & Collection Analysis")]
        ARMonthlySalesCollectionAnalysis,

        [CYDETOR.Localization.DefaultStringAttribute("A/R Analysis By Document")]
        ARAnalysisByDocument,

        [CYDETOR.Localization.DefaultStringAttribute("Overdue Letter")]
        OverdueLetter
    }

    #endregion For Customer
		
    #region For Supplier

    /// <summary>
    /// Eight members, numbered 0 to 7; the short attribute name here is the same attribute as the
    /// full form used for customers.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum REPORTLINKSUPPLIERStringId
    {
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
		
    #endregion For Supplier

    #region For Stock

    /// <summary>
    /// Nine members, StockCard = 0 through BOMListing = 8, written with the fully qualified
    /// attribute form.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum REPORTLINKSTOCKStringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("Stock Card")]
        StockCard,

        [CYDETOR.Localization.DefaultStringAttribute("Stock Balance")]
        StockBalance,

        [CYDETOR.Localization.DefaultStringAttribute("Stock Movement")]
        StockMovement,

        [CYDETOR.Localization.DefaultStringAttribute("Stock Item Profit Margin")]
        StockItemProfitMargin,

        [CYDETOR.Localization.DefaultStringAttribute("Stock Status")]
        StockStatus,

        [CYDETOR.Localization.DefaultStringAttribute("Reorder Advice")]
        ReorderAdvice,

        [CYDETOR.Localization.DefaultStringAttribute("Inventory Physical Worksheet")]
        InventoryPhysicalWorksheet,

        [CYDETOR.Localization.DefaultStringAttribute("Stock Aging")]
        StockAging,

        [CYDETOR.Localization.DefaultStringAttribute("BOM Listing")]
        BOMListing
    }
		
    #endregion For Stock
		
    #region For Banking and GL

    /// <summary>
    /// Seven members, Ledger = 0 through AccountDetails = 6; as with suppliers, DefaultString names
    /// the same attribute.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum REPORTLINKBANKINGGLStringId
    {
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
        
        /// <summary>
        /// This is the last member, so appending after it leaves every existing value unchanged.
        /// </summary>
        [DefaultString("Account Details")]
        AccountDetails
    }
		
    #endregion For Banking and GL
}
