/*
 * Lists grouping choices for a bonus point adjustment listing, each with a DefaultString label;
 * values run from None as 0 to Year as 3, with no MemberNo option.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    [LocalizableString]
    public enum BonusPointAdjustmentGroupBy
    {
        [DefaultString("None")]
        None,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year
    }
}
