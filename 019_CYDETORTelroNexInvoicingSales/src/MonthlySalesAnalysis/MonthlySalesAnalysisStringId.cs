/*
 * Holds the user-facing text for the monthly sales analysis screen as one enum. It covers
 * validation messages, option-toggle captions, field labels for debtor, item, location, batch and
 * branch data, twelve month headers and filter labels. Each member takes its default English text
 * from a [DefaultString] attribute. Members have no explicit values, so they are numbered from 0
 * in declaration order, and inserting one shifts every later value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    [LocalizableString]
    public enum MonthlySalesAnalysisStringId
    {
        /// <summary>
        /// The embedded \n ends the line after the first sentence, so the request to set the range
        /// again shows on a second line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,
        /// <summary>
        /// The 12-month limit exists only in this text; nothing in the enum stores or enforces the
        /// number.
        /// </summary>
        [DefaultString("The date range cannot exceed 12 months.")]
        ErrorMessage_DateRangeCannotMoreThan12mth,
        [DefaultString("Group Level 1 cannot be same with Group Level 2")]
        ErrorMessage_Level1CannotSameWithLevel2,
        /// <summary>
        /// Code_BasicOptions and Code_AdvancedOptions are a pair of opposite captions, as are
        /// Code_HideOptions and Code_ShowOptions below.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        /// <summary>
        /// The &amp; is part of the stored text; by common UI convention it marks O as the access
        /// key rather than being drawn.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// Code_ShowBranch and the later ShowBranch carry the same text but stay separate
        /// identifiers, valued 7 and 60.
        /// </summary>
        [DefaultString("Show Branch")]
        Code_ShowBranch,
        [DefaultString("Show Empty Branch")]
        Code_ShowEmptyBranch,
        [DefaultString("Show Batch")]
        Code_ShowBatch,
        [DefaultString("Show Empty Batch")]
        Code_ShowEmptyBatch,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Agent Desc")]
        AgentDesc,
        [DefaultString("Area Code")]
        AreaCode,
        [DefaultString("Area Desc")]
        AreaDesc,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Debtor Type Desc")]
        DebtorTypeDesc,
        [DefaultString("Sales Location")]
        SalesLocation,
        [DefaultString("Sales Location Desc")]
        SalesLocationDesc,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Group Desc")]
        ItemGroupDesc,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Desc")]
        ItemDesc,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Item Type Desc")]
        ItemTypeDesc,
        [DefaultString("Location")]
        Location,
        [DefaultString("Location Desc")]
        LocationDesc,
        [DefaultString("Batch No")]
        BatchNo,
        [DefaultString("Batch Desc")]
        BatchDesc,
        [DefaultString("Branch Code")]
        BranchCode,
        [DefaultString("Branch Name")]
        BranchName,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Amount")]
        Amount,
        /// <summary>
        /// The twelve months are consecutive, Jan = 36 through Dec = 47, so Jan plus 11 gives Dec.
        /// </summary>
        [DefaultString("Jan")]
        Jan,
        [DefaultString("Feb")]
        Feb,
        [DefaultString("Mar")]
        Mar,
        [DefaultString("Apr")]
        Apr,
        [DefaultString("May")]
        May,
        [DefaultString("Jun")]
        Jun,
        [DefaultString("Jul")]
        Jul,
        [DefaultString("Aug")]
        Aug,
        [DefaultString("Sep")]
        Sep,
        [DefaultString("Oct")]
        Oct,
        [DefaultString("Nov")]
        Nov,
        [DefaultString("Dec")]
        Dec,
        /// <summary>
        /// The \n splits Total and Sales onto two lines, as TotalQuantity does further down.
        /// </summary>
        [DefaultString("Total\nSales")]
        TotalSales,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Total\nQuantity")]
        TotalQuantity,
        [DefaultString("From Date")]
        FromDate,
        [DefaultString("To Date")]
        ToDate,
        [DefaultString("Show Criteria In Report")]
        ShowCriteriaInReport,
        [DefaultString("Show In Alternatively")]
        ShowInAlternatively,
        [DefaultString("Show Description")]
        ShowDescription,
        [DefaultString("Include CN & DN")]
        IncludeCNDN,
        [DefaultString("Include POS")]
        IncludePOS,
        [DefaultString("Group Level 1")]
        GroupLevel1,
        [DefaultString("Group Level 2")]
        GroupLevel2,
        [DefaultString("Show Branch")]
        ShowBranch,
        [DefaultString("Include Empty Branch")]
        IncludeEmptyBranch,
        [DefaultString("Show Batch")]
        ShowBatch,
        [DefaultString("Include Empty Batch")]
        IncludeEmptyBatch,
        [DefaultString("UOM Options")]
        UOMOptions,
        [DefaultString("Show In Local Currency")]
        ShowInLocalCurrency
    }
}
