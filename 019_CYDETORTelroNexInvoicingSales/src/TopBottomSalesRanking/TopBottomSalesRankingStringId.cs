/*
 * Holds the localizable messages and captions for top or bottom sales ranking as a single enum,
 * with each member paired with an English default through DefaultString. Members are numbered
 * implicitly from 0 in the order shown.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
    [LocalizableString]
    public enum TopBottomSalesRankingStringId{
         [DefaultString("Please select either 1 of the checked.")]
         ErrorMessage_Checked,
         [DefaultString("The number of ranking must be larger than zero.")]
         ErrorMessage_MoreThanZero,
         /// <summary>
         /// {0} is the earliest allowed 'From' date, placed after 'larger than'. The newline puts
         /// the request to set the range again on its own line.
         /// </summary>
         [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
         ErrorMessage_ValueDateRangeIncorrectly,
         [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
         ErrorMessage_DateRangeIncorrectly,
         [DefaultString("Hide &Options")]
         Code_HideOptions,
         [DefaultString("Show &Options")]
         Code_ShowOptions,
         /// <summary>
         /// Each of these four captions labels a chosen setting with {0}: given 10, NoOfRanking
         /// reads 'No. of Ranking: 10'.
         /// </summary>
         [DefaultString("Listing Sequences: {0}")]
         ListingSequences,
         [DefaultString("No. of Ranking: {0}")]
         NoOfRanking,
         [DefaultString("Ranking Type: {0}")]
         RankingType,
         [DefaultString("Item Options: {0}")]
         ItemOptions,
         [DefaultString("Include IV")]
         IncludeIV,
         [DefaultString("Include CS")]
         IncludeCS,
         [DefaultString("Include CN")]
         IncludeCN,
         [DefaultString("Include DN")]
         IncludeDN,
         [DefaultString("Include OS")]
         IncludePOS,
         /// <summary>
         /// In these two texts {0} is the subject that opens the sentence, so it is placed before
         /// 'opened' or 'inquired'.
         /// </summary>
         [DefaultString("{0} opened Top Bottom Sales Ranking window.")]
         OpenedTopBottomSalesRankingWindow,
         [DefaultString("{0} inquired on Top Bottom Sales Ranking.")]
         InquiredTopBottomSalesRanking,
         [DefaultString("Top Bottom Sales Ranking Report")]
         TopBottomSalesRankingReport,
         [DefaultString("Details")]
         Details,
    }
}
