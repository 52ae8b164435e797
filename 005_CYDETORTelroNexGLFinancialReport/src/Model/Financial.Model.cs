/*
 * Enums describing report layout and data: column and row kinds, account filters, rounding,
 * underlining, sorting, account display, periods, balance sides, amount kinds and cash-flow
 * categories. Output, Default, AccDescription and ParentChild are aliases that share another
 * member's value, so they compare equal to it.
 */
using System;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
    #region Enums

    public enum ColumnType { Description, PeriodRange, Expression };
    public enum RowType { Text, Account, Formula };
    public enum FilterOption { Runtime, All, Range, Individual, Output = Runtime };
    /// <summary>
    /// Each RoundingType value equals its unit, for example Thousand is 1000, and None is 0.
    /// </summary>
    public enum RoundingType { None = 0, Ten = 10, Hundred = 100, Thousand = 1000, TenThousand = 10000 };
    public enum UnderlineMode { PeriodRange = 0, Numeric = 1, All = 2, Custom = 3, Default = PeriodRange };
    public enum UnderlineStyle { None, Single, Double, Full };
    public enum SortMode { None, AccNo, Description, AccDescription = Description };
    public enum ShowAccountMode { Main = 0, Sub = 1, Both = 2, Leaf = 3, ParentChild = Both };
    /// <summary>
    /// PeriodType counts up from MTD = 0, so QTD is 1 and FixedDate is 7; Output is an alias of
    /// MTD.
    /// </summary>
    public enum PeriodType { MTD = 0, QTD, YTD, Month, Quarter, Year, Absolute, FixedDate, Output = MTD }

    public enum BalanceType { Debit = 0, Credit = 1 };
    public enum AmountType { Difference = 0, Begin = 1, End = 2, NetCash = 3, Output = Difference };
    public enum CashFlowCategory { None = 0, Operating, Investing, Financing };

    #endregion
}
