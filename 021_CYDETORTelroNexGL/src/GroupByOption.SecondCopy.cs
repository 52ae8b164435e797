/*
 * Grouping choices for the journal view, with explicit values from 0 for None to 5 for Year, so
 * reordering or renaming the members keeps their numbers.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    #region Journal View - Group By Option
    [LocalizableString]
    public enum GroupByOption
    {
        [DefaultString("None")]
        None = 0,
        [DefaultString("Currency")]
        Currency = 1,
        [DefaultString("Voucher Type")]
        VoucherType = 2,
        [DefaultString("Date")]
        Date = 3,
        [DefaultString("Month")]
        Month = 4,
        [DefaultString("Year")]
        Year = 5
    }

    #endregion
}
