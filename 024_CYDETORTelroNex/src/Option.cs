/*
 * Defines localizable captions: ParentNodesId lists five top-level headings and ChildNodesId
 * twenty-six sub-headings. Three further enums list the choices for document rounding, for when
 * the Malaysia GST tax logic applies, and for 5 cents rounding. The two heading enums are numbered
 * by position. The three choice enums pin each member to an explicit value, so their order can
 * change without changing what a value means.
 */
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum ParentNodesId
    {
        [DefaultString("General")]
        General,
        [DefaultString("G/L")]
        GL,
        [DefaultString("Invoicing")]
        Invoicing,
        [DefaultString("A/R & A/P")]
        Accounting,
        [DefaultString("Stock")]
        StockMaintenance
    }

    /// <summary>
    /// Numbering is positional, ApplicationSettings 0 through StockCosting 25, so inserting a
    /// sub-heading in the middle shifts every later value; member names and captions need not
    /// match, as with Misc and TaxCodeSetting.
    /// </summary>
    [LocalizableString]
    public enum ChildNodesId
    {
        [DefaultString("Application Settings")]
        ApplicationSettings,
        [DefaultString("Decimals")]
        Decimal,
        [DefaultString("Account Code Format")]
        AccountCodeFormat,
        [DefaultString("Miscellaneous")]
        Misc,
        [DefaultString("Goods and Services Tax")]
        TaxCodeSetting,
        [DefaultString("Withholding Tax")]
        WithholdingTaxCodeSetting,
        [DefaultString("Security Policy")]
        Security,
        [DefaultString("Help File")]
        HelpFile,
        [DefaultString("Default Accounts")]
        Account,
        [DefaultString("Default Journals")]
        Journal,
        [DefaultString("G/L Posting")]
        GLPosting,
        [DefaultString("Auto Price")]
        AutoPrice,
        [DefaultString("Bonus Point")]
        BonusPoint,
        [DefaultString("Landing Cost")]
        LandedCost,
        [DefaultString("Customize Invoicing")]
        CustomizeInvoicing,
        [DefaultString("Customize Invoicing 2")]
        CustomizeInvoicing2,
        [DefaultString("Document Transfer")]
        DocumentTransfer,
        [DefaultString("Document Control")]
        DocumentControl,
        [DefaultString("Document Control 2")]
        DocumentControl2,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("5 Cents Rounding")]
        Cents5RoundingSettings,
        [DefaultString("Aging and Statement")]
        ARAPAgingAndStatement,
        [DefaultString("Default Debtor & Creditor")]
        DefaultDebtorCreditor,
        [DefaultString("General Stock Setting")]
        GeneralStocksSettings,
        [DefaultString("Bar Code")]
        BarCode,
        [DefaultString("Stock Costing")]
        StockCosting
    }

    /// <summary>
    /// DefaultDocumentRoundingMethod is the only negative member, while the whole-document and
    /// line-by-line methods are 0 and 1; C# allows the trailing comma after the last member.
    /// </summary>
    [LocalizableString]
    public enum DefaultDocumentRoundingMethod
    {
        [DefaultString("Default Document Rounding Method")]
        DefaultDocumentRoundingMethod = -1,
        [DefaultString("Whole document rounding (ver 3)")]
        LatestWholeDocument = 0,
        [DefaultString("Line by line rounding (ver 2)")]
        LatestLineByLine = 1,
    }

    /// <summary>
    /// Two explicit values: 0 applies the tax logic only from the GST start date on, and 1 applies
    /// it whatever the date.
    /// </summary>
    [LocalizableString]
    public enum ApplyMalaysiaGSTLogicOption
    {
        [DefaultString("Apply Tax Logic only after GST Start Date")]
        ApplyTaxLogicOnlyAfterGSTStartDate = 0,
        [DefaultString("Apply Tax Logic for all date")]
        ApplyTaxLogicForAllDate = 1
    }

    /// <summary>
    /// Three explicit levels: 0 turns 5 cents rounding off, 1 turns it on, and 2 enforces it.
    /// </summary>
    [LocalizableString]
    public enum Document5CentsRoundingOption
    {
        [DefaultString("Disable 5 cents rounding")]
        Disable5CentsRounding = 0,
        [DefaultString("Enable 5 cents rounding")]
        Enable5CentsRounding = 1,
        [DefaultString("Enforce 5 cents rounding")]
        Enforce5CentsRounding = 2     
    }
}
