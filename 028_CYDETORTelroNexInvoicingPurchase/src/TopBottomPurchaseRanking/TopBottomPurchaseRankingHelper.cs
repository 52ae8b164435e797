/*
 * Holds the localizable texts and option lists for the Top Bottom Purchase Ranking: validation
 * messages, captions and summary labels, and choices for ranking type, listing sequence and item
 * option, plus one enum without localization. No member has an explicit value, so the first member
 * of each enum (Creditor, Top, ByAmount, MainControl) is zero and is what an unassigned field of
 * that type holds.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{
    using System;
    using CYDETOR.Localization;

    [LocalizableString]
    public enum TopBottomPurchaseRankingStringId
    {
        [DefaultString("Please select either 1 of the checked.")]ErrorMessage_Checked,
        [DefaultString("The number of ranking must be larger than zero.")]ErrorMessage_MoreThanZero,
        /// <summary>
        /// The {0} slot takes the lower bound for the 'From' date, and \n starts the retry request
        /// on a new line; the next entry covers a 'From' date that is later than 'To'.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]ErrorMessage_ValueDateRangeIncorrectly,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]ErrorMessage_DateRangeIncorrectly,

        [DefaultString("Hide &Options")]Code_HideOptions,
        [DefaultString("Show &Options")]Code_ShowOptions,
        /// <summary>
        /// Each of these four labels fills one {0} slot with the chosen value; for example,
        /// NoOfRanking with 10 reads "No. of Ranking: 10".
        /// </summary>
        [DefaultString("Listing Sequences: {0}")]ListingSequences,
        [DefaultString("No. of Ranking: {0}")]NoOfRanking,
        [DefaultString("Ranking Type: {0}")]RankingType,
        [DefaultString("Item Options: {0}")]ItemOptions,
        /// <summary>
        /// The three Include texts have no slot and need no formatting argument.
        /// </summary>
        [DefaultString("Include CP")]IncludeCP,
        [DefaultString("Include PI")]IncludePI,
        [DefaultString("Include PR")]IncludePR,


        [DefaultString("{0} opened Top Bottom Purchase Ranking window.")] OpenedTopBottomPurchaseRankingWindow,
        [DefaultString("{0} inquired on Top Bottom Purchase Ranking.")] InquiredTopBottomPurchaseRanking,
        [DefaultString("Top Bottom Purchase Ranking Report")]TopBottomPurchaseRankingReport,
        [DefaultString("Details")] Details
    }

    [LocalizableString]
    public enum RankingTypeOption
    {
        [DefaultString("Creditor")] Creditor,
        [DefaultString("Purchase Agent")] PurchaseAgent,
        [DefaultString("Area")] Area,
        [DefaultString("Creditor Type")] CreditorType,
        [DefaultString("Item Group")] ItemGroup,
        [DefaultString("Item Type")] ItemType,
        [DefaultString("Item Code")]ItemCode
    }

    [LocalizableString]
    public enum ListingSequenceOption { [DefaultString("Top")] Top, [DefaultString("Bottom")] Bottom }

    [LocalizableString]
    public enum ItemOption { [DefaultString("By Amount")] ByAmount, [DefaultString("By Quantity")] ByQuantity }

    /// <summary>
    /// Unlike the other enums here, this one has no LocalizableString or DefaultString attributes,
    /// so it carries no display text.
    /// </summary>
    public enum ActionType { MainControl }
}
