/*
 * Defines the localizable texts for the purchase analysis by document feature: validation
 * messages, option captions and criteria labels, the grouping choices, and activity-log lines plus
 * the report title. Each member's default text comes from its DefaultString attribute. The
 * grouping enum pins explicit numbers, while the other two number their members implicitly from
 * zero.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    [LocalizableString]
    public enum PurchaseAnalysisByDocumentStringId
    {
        [DefaultString("Please select either 1 of the checked.")]
        ErrorMessage_Checked,

        [DefaultString("Group Level 1 cannot be same with Group Level 2.")]
        ErrorMessage_Level1CannotSameWithLevel2,

        /// <summary>
        /// Formatting needs one value for the {0} slot, the lower bound for the 'From' date. The \n
        /// escape splits the message into two lines, so with a value of X the first line ends 'must
        /// be equal or larger than X.'
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_ValueDateRangeIncorrectly,

        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,

        /// <summary>
        /// Members without explicit values are numbered by declaration order, so inserting one
        /// before another shifts the numeric value of every later member.
        /// </summary>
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

        [DefaultString("Stock Location")]
        Code_StockLocation,

        [DefaultString("Item Code")]
        Code_ItemCode,

        [DefaultString("Stock Group")]
        Code_StockGroup,

        [DefaultString("Stock Item Type")]
        Code_StockItemType,

        [DefaultString("Currency Code")]
        Code_CurrencyCode,

        [DefaultString("Include PI")]
        IncludePI,

        [DefaultString("Include CP")]
        IncludeCP,

        [DefaultString("Include PR")]
        IncludePR,

        /// <summary>
        /// Each group level caption takes one value in its {0} slot; for example, a value of 'Area'
        /// gives 'Group Level 1: Area'.
        /// </summary>
        [DefaultString("Group Level 1: {0}")]
        GroupLevel1,

        [DefaultString("Group Level 2: {0}")]
        GroupLevel2,

        [DefaultString("None")]
        None,

        [DefaultString("Show In Local Currency")]
        ShowInLocalCurrency,

        [DefaultString("Show Criteria In Report")]
        ShowCriteriaInReport,

        [DefaultString("Show Purchase Summary")]
        ShowPurchaseSummary,

        [DefaultString("Show Description")]
        ShowDescription,
    }

    [LocalizableString]
    public enum PurchaseAnalysisByDocumentGroupByOption
    {
        /// <summary>
        /// Explicit numbers run from 0 to 9 without gaps, so reordering members keeps their values.
        /// None at 0 is also the enum's default value.
        /// </summary>
        [DefaultString("None")]
        None = 0,

        [DefaultString("Creditor Code")]
        CreditorCode = 1,

        [DefaultString("Purchase Agent")]
        PurchaseAgent = 2,

        [DefaultString("Area")]
        Area = 3,

        [DefaultString("Creditor Type")]
        CreditorType = 4,

        [DefaultString("Purchase Location")]
        PurchaseLocation = 5,

        [DefaultString("Item Group")]
        ItemGroup = 6,

        [DefaultString("Item Code")]
        ItemCode = 7,

        [DefaultString("Item Type")]
        ItemType = 8,

        [DefaultString("Item Location")]
        ItemLocation = 9,
    }

    [LocalizableString]
    public enum PurchaseAnalysisByDocumentString
    {
        /// <summary>
        /// Each log line takes one value in {0}, placed before the verb.
        /// </summary>
        [DefaultString("{0} opened Purchase Analysis By Document window.")]
        OpenedPurchaseAnalysisByDocumentWindow,

        [DefaultString("{0} inquired on Purchase Analysis By Document.")]
        InquiredPrintPurchaseAnalysisByDocument,

        [DefaultString("Purchase Analysis By Document Report")]
        PurchaseAnalysisByDocumentReport,
    }
}
