/*
 * Declares the grouping and sorting choices for a bonus point adjustment detail listing, each
 * member tagged with a DefaultString label.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    [LocalizableString]
    public enum BonusPointAdjustmentDetailGroupBy
    {
        [DefaultString("None")]
        None,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        [DefaultString("Member No")]
        MemberNo
    }

    /// <summary>
    /// Members number 0 to 2 in declaration order, so DocumentNo is 0.
    /// </summary>
    [LocalizableString]
    public enum BonusPointAdjustmentDetailSortBy
    {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Member No")]
        MemberNo
    }
}
