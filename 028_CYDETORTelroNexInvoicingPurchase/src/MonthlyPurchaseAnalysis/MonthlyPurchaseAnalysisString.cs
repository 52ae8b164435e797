/*
 * Supplies the English default text for the monthly purchase analysis report through three
 * LocalizableString enums. They cover the grouping choices, the UOM display choices, and the
 * messages, captions and option labels. Members take implicit values from 0 in declaration order,
 * which also makes the first member of each enum its default value.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
    /// <summary>
    /// Ten grouping choices, numbered 0 (None) through 9 (ItemLocation). Because None is 0, it is
    /// the default value. The trailing comma after ItemLocation adds no member.
    /// </summary>
    [LocalizableString]
    public enum MonthlyPurchaseAnalysisGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Creditor Code")]
        CreditorCode,
        [DefaultString("Purchase Agent")] 
        PurchaseAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Creditor Type")]
        CreditorType,
        [DefaultString("Purchase Location")]
        PurchaseLocation,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Code")] 
        ItemCode,
        [DefaultString("Item Type")] 
        ItemType,
        [DefaultString("Item Location")]
        ItemLocation,
    }

    /// <summary>
    /// Three choices: ShowMultiUOM = 0, which is therefore the default, ShowDefaultReportUOM = 1
    /// and ShowSmallestUOM = 2.
    /// </summary>
    [LocalizableString]
    public enum MonthlyPurchaseAnalysisUOMOption
    {
        [DefaultString("Show Multi-UOM")]
        ShowMultiUOM,
        [DefaultString("Show Default Report UOM")]
        ShowDefaultReportUOM,
        [DefaultString("Show Smallest UOM")]
        ShowSmallestUOM,
    }

    [LocalizableString]
    public enum MonthlyPurchaseAnalysisStringId
    {
        /// <summary>
        /// The \n breaks the message after the first sentence, so "Please set it again." stands on
        /// its own line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,

        /// <summary>
        /// The 12-month limit appears only in this text. No range value is held anywhere in this
        /// enum.
        /// </summary>
        [DefaultString("The date range cannot exceed 12 months.")]
        ErrorMessage_DateRangeCannotMoreThan12mth,

        /// <summary>
        /// The words Group Level 1 and Group Level 2 match the GroupLevel1 and GroupLevel2 labels
        /// below, which each add one {0} after a colon.
        /// </summary>
        [DefaultString("Group Level 1 cannot be same with Group Level 2")]
        ErrorMessage_Level1CannotSameWithLevel2,

        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,

        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("Show Branch")]
        Code_ShowBranch,

        [DefaultString("Show Empty Branch")]
        Code_ShowEmptyBranch,

        [DefaultString("Show Batch")]
        Code_ShowBatch,

        [DefaultString("Show Empty Batch")]
        Code_ShowEmptyBatch,

        [DefaultString("Show Total With Tax Amount")]
        Code_ShowTotalWithTax,

        [DefaultString("TotalPurchase")]
        Code_TotalPurchase,

        [DefaultString("TotalQty")]
        Code_TotalQty,

        [DefaultString("Acc No")]
        Code_AccNo,

        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,

        [DefaultString("Area Code")]
        Code_AreaCode,

        [DefaultString("Creditor Type")]
        Code_CreditorType,

        [DefaultString("Purchase Location")]
        Code_PurchaseLocation,

        [DefaultString("Location Code")]
        Code_LocationCode,

        [DefaultString("Item Code")]
        Code_ItemCode,

        [DefaultString("Stock Group")]
        Code_StockGroup,

        [DefaultString("Stock Item Type")]
        Code_StockItemType,

        [DefaultString("Currency Code")]
        Code_CurrencyCode,

        [DefaultString("Include Purchase Return")]
        IncludePurchaseReturn,

        [DefaultString("Group Level 1: {0}")]
        GroupLevel1,

        [DefaultString("Group Level 2: {0}")]
        GroupLevel2,

        /// <summary>
        /// Same text as MonthlyPurchaseAnalysisGroupByOption.None, but a separate member with its
        /// own value: 27 here, 0 there.
        /// </summary>
        [DefaultString("None")]
        None,

        [DefaultString("UOM Options: {0}")]
        UOMOptions,

        [DefaultString("Show In Local Currency")]
        ShowInLocalCurrency,

        [DefaultString("Show Criteria In Report")]
        ShowCriteriaInReport,

        [DefaultString("Show In Alternatively")]
        ShowInAlternatively,

        [DefaultString("Show Description")]
        ShowDescription,

        /// <summary>
        /// {0} is the subject of both this sentence and the inquiry sentence; the report title
        /// below has no placeholder.
        /// </summary>
        [DefaultString("{0} opened Monthly Purchase Analysis window.")]
        OpenedMonthlyPurchaseAnalysisWindow,

        [DefaultString("{0} inquired on Monthly Purchase Analysis.")]
        InquiredPrintMonthlyPurchaseAnalysis,

        [DefaultString("Monthly Purchase Analysis Report")]
        MonthlyPurchaseAnalysisReport,

        [DefaultString("UOM")]
        UOM
    }
}
