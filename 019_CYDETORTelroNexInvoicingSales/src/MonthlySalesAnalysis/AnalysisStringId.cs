/*
 * Defines two localizable enums for monthly sales analysis: message texts, of which the first two
 * take one {0} argument, and grouping choices, each labelled through DefaultString.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    [LocalizableString]
    public enum MonthlySalesAnalysisString
    {
        [DefaultString("{0} opened Monthly Sales Analysis window.")] OpenedMonthlySalesAnalysisWindow,
        [DefaultString("{0} inquired on Monthly Sales Analysis.")] InquiredMonthlySalesAnalysis,
        [DefaultString("Monthly Sales Analysis Report")] MonthlySalesAnalysisReport
    }

    [LocalizableString]
    public enum MonthlySalesAnalysisGroupByOption
    {
        /// <summary>
        /// Values are set explicitly from 0 to 9, so reordering members keeps each number, and
        /// None, being 0, is what default() yields.
        /// </summary>
        [DefaultString("None")] None = 0,
        [DefaultString("Debtor Code")] DebtorCode = 1,
        [DefaultString("Sales Agent")] SalesAgent = 2,
        [DefaultString("Area")] Area = 3,
        [DefaultString("Debtor Type")] DebtorType = 4,
        [DefaultString("Sales Location")] SalesLocation = 5,
        [DefaultString("Item Group")] ItemGroup = 6,
        [DefaultString("Item Code")] ItemCode = 7,
        [DefaultString("Item Type")] ItemType = 8,
        [DefaultString("Item Location")] ItemLocation = 9
    }
}
