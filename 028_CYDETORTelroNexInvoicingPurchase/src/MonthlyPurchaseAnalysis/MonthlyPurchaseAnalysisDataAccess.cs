/*
 * Declares three localizable enums for the monthly purchase analysis report: the grouping choices,
 * the unit-of-measure display choices, and the messages and captions. Each member's default text
 * comes from its DefaultString attribute. Members have no explicit values, so each enum is
 * numbered from 0 in declaration order. Because the grouping and UOM enums list None and
 * ShowMultiUOM first, an unassigned value of either type reads as that first member.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
    #region MonthlyPurchaseAnalysisStringEnum

    /// <summary>
    /// Runs from None as 0 to ItemLocation as 9. Inserting a choice shifts the numbers of every
    /// choice after it.
    /// </summary>
    [LocalizableString]
    public enum MonthlyPurchaseAnalysisGroupByOption
    {
        [
        DefaultString("None")]None,
        [
        DefaultString("Creditor Code")]CreditorCode,
        [
        DefaultString("Purchase Agent")]PurchaseAgent,
        [
        DefaultString("Area")]Area,
        [
        DefaultString("Creditor Type")]CreditorType,
        [
        DefaultString("Purchase Location")]PurchaseLocation,
        [
        DefaultString("Item Group")]ItemGroup,
        [
        DefaultString("Item Code")]ItemCode,
        [
        DefaultString("Item Type")]ItemType,
        [
        DefaultString("Item Location")]ItemLocation
    }

    /// <summary>
    /// ShowMultiUOM is 0, ShowDefaultReportUOM is 1 and ShowSmallestUOM is 2.
    /// </summary>
    [LocalizableString]
    public enum MonthlyPurchaseAnalysisUOMOption
    {
        [
        DefaultString("Show Multi-UOM")]ShowMultiUOM,
        [
        DefaultString("Show Default Report UOM")]ShowDefaultReportUOM,
        [
        DefaultString("Show Smallest UOM")]ShowSmallestUOM
    }

    [LocalizableString]
    public enum MonthlyPurchaseAnalysisStringId
    {
        /// <summary>
        /// The \n puts "Please set it again." on its own line after the explanation.
        /// </summary>
        [
        DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]ErrorMessage_DateRangeIncorrectly,
        /// <summary>
        /// The 12-month limit appears here only as wording. The enum holds no number that any check
        /// could read.
        /// </summary>
        [
        DefaultString("The date range cannot exceed 12 months.")]ErrorMessage_DateRangeCannotMoreThan12mth,
        [
        DefaultString("Group Level 1 cannot be same with Group Level 2")]ErrorMessage_Level1CannotSameWithLevel2,

        //=================Button/Label Caption=================
   
        [
        DefaultString("Switch To Basic Options")]Code_BasicOptions,
        [
        DefaultString("Switch To Advanced Options")]Code_AdvancedOptions,
        [
        DefaultString("Hide &Options")]Code_HideOptions,
        [
        DefaultString("Show &Options")]Code_ShowOptions,
        [
        DefaultString("Show Branch")]Code_ShowBranch,
        [
        DefaultString("Show Empty Branch")]Code_ShowEmptyBranch,
        [
        DefaultString("Show Batch")]Code_ShowBatch,
        [
        DefaultString("Show Empty Batch")]Code_ShowEmptyBatch,
        [
        DefaultString("TotalPurchase")]Code_TotalPurchase,
   
        [
        DefaultString("TotalQty")]Code_TotalQty,
        [
        DefaultString("Acc No")]Code_AccNo,
        [
        DefaultString("Purchase Agent")]Code_PurchaseAgent,
 
        [
        DefaultString("Area Code")]Code_AreaCode,
        [
        DefaultString("Creditor Type")]Code_CreditorType,
        [
        DefaultString("Purchase Location")]Code_PurchaseLocation,
        [
        DefaultString("Location Code")]Code_LocationCode,

        [
        DefaultString("Item Code")]Code_ItemCode,
        [
        DefaultString("Stock Group")]Code_StockGroup,
        [
        DefaultString("Stock Item Type")]Code_StockItemType,

        [
        DefaultString("Currency Code")]Code_CurrencyCode,
        [
        DefaultString("Include Purchase Return")]IncludePurchaseReturn,

        /// <summary>
        /// GroupLevel1, GroupLevel2 and UOMOptions each take one argument. For example, "Item Code"
        /// gives "Group Level 1: Item Code".
        /// </summary>
        [
        DefaultString("Group Level 1: {0}")]GroupLevel1,
        [
        DefaultString("Group Level 2: {0}")]GroupLevel2,
        /// <summary>
        /// This None shares its text with MonthlyPurchaseAnalysisGroupByOption.None but is a
        /// separate member of a different enum, with its own number, 30 here.
        /// </summary>
        [
        DefaultString("None")]None,
        [
        DefaultString("UOM Options: {0}")]UOMOptions,
        [
        DefaultString("Show In Local Currency")]ShowInLocalCurrency,
        [
        DefaultString("Show Criteria In Report")]ShowCriteriaInReport,
        [
        DefaultString("Show In Alternatively")]ShowInAlternatively,
        [
        DefaultString("Show Description")]ShowDescription,
        [
        DefaultString("{0} opened Monthly Purchase Analysis window.")]OpenedMonthlyPurchaseAnalysisWindow,
        [
        DefaultString("{0} inquired on Monthly Purchase Analysis.")]InquiredPrintMonthlyPurchaseAnalysis,
        [
        DefaultString("Monthly Purchase Analysis Report")]MonthlyPurchaseAnalysisReport,
        [
        DefaultString("UOM")]UOM
    }
    #endregion

}
