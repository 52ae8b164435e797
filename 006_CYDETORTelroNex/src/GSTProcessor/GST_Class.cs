/*
 * Defines enums for the GST capital goods screens: the action a form opens with, interval length
 * choices, and report type and sort options for the listing.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// Explicit values 0 to 3 fix the numbers, so reordering members does not change them.
    /// </summary>
    public enum GSTCapitalGoodsAction 
    { 
        New = 0, 
        View = 1, 
        Edit = 2, 
        Delete = 3 
    }
    /// <summary>
    /// Implicit numbering makes FiveInterval 0 and TenInterval 1, so a stored value is not the
    /// interval count.
    /// </summary>
    [LocalizableString]
    public enum GSTCapitalGoodsIntervalType
    { 
        [DefaultString("5 Interval")]
        FiveInterval,

        [DefaultString("10 Interval")]
        TenInterval
    }

    [LocalizableString]
    public enum GSTCapitalGoodsListingReportTypeOption
    {
        [DefaultString("Batch Print GST Capital Goods")]
        BatchPrintGSTCapitalGoods,

        [DefaultString("Print GST Capital Goods Listing")]
        PrintGSTCapitalGoodsListing
    }
    [LocalizableString]
    public enum GSTCapitalGoodsListingSortByOption
    {
        [DefaultString("Capital Code")]
        CapitalCode,

        [DefaultString("Description")]
        Description,

        [DefaultString("Commence Date")]
        CommenceDate,

        [DefaultString("Num. Of Interval")]
        NumOfInterval,
    }
}
