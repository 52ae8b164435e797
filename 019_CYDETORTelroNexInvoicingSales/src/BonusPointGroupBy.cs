/*
 * Lists bonus point grouping choices with DefaultString labels; the BP_ prefix stays out of the
 * labels, and values run from BP_None, 0, to BP_Year, 5.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    [LocalizableString]
    public enum BonusPointGroupBy
    {
        [DefaultString("None")]
        BP_None,
        [DefaultString("Debtor Code")]
        BP_DebtorCode,
        [DefaultString("Debtor Type")]
        BP_DebtorType,
        [DefaultString("Date")]
        BP_Date,
        [DefaultString("Month")]
        BP_Month,
        [DefaultString("Year")]
        BP_Year
    }
}
