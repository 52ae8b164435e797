/*
 * Holds the localizable texts and option lists for the Member Point Transaction Listing report. It
 * has four enums: report and window messages, date-range errors and option captions, and two
 * parallel lists of group-by and sort-by choices. Members take implicit values from 0, so their
 * order fixes their numbers.
 */
using System.Drawing;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointTransListing
{
	[LocalizableString()]
    public enum BonusPointTransListingString
	{
        [DefaultString("{0} opened Member Point Transaction Listing window.")]
        OpenedBonusPointTransListingWindow,
        [DefaultString("{0} inquired on Member Point Transaction Listing.")]
        InquiredPrintBonusPointTransListing,
        [DefaultString("Member Point Transaction Listing Report")]
        BonusPointTransListingReport,
        [DefaultString("Area Code")]
        AreaCode,
        /// <summary>
        /// FromDate and ToDate each take one slot. A date passed in is printed after the colon.
        /// </summary>
        [DefaultString("From Date: {0}")]
        FromDate,
        [DefaultString("To Date: {0}")]
        ToDate,
        [DefaultString("Name")]
        Name
	}

    [LocalizableString()]
    public enum BonusPointTransactionStringId
    {
        /// <summary>
        /// {0} is the earliest allowed From date, and \n puts the retry request on its own line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_valueDateRangeIncorrectly,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
    }

    /// <summary>
    /// Numbering restarts at 0 here, so MemberNo is 0 and DebtorCode is 1. ListingSortByOption
    /// below repeats the same order and captions, giving equal values for matching choices.
    /// </summary>
    [LocalizableString()]
    public enum ListingGroupByOption
    {
        [DefaultString("Member No.")]
        MemberNo,
        [DefaultString("Debtor Code")]
        DebtorCode,
    }

    [LocalizableString()]
    public enum ListingSortByOption
    {
        [DefaultString("Member No.")]
        MemberNo,
        [DefaultString("Debtor Code")]
        DebtorCode,
    }
}
