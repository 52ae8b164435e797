/*
 * Lists grouping choices with display texts. None is the first member, with value 0, so it is the
 * default of an unassigned GroupByOption.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum GroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("Voucher Type")]
        VoucherType,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year
    }
}
