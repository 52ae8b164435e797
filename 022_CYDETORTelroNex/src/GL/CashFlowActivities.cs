/*
 * Cash flow statement sections with display texts (operating, investing and financing), plus short
 * alias names that share the same three values.
 */
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum CashFlowActivities
    {
        /// <summary>
        /// Values are 0, 1 and 2 in this order; Operating, Investing and Financing equal them.
        /// </summary>
        [DefaultString("Operating Activities")]
        OperatingActivities,

        [DefaultString("Investing Activities")]
        InvestingActivities,

        [DefaultString("Financing Activities")]
        FinancingActivities,

        // The short names the account maintenance (021) reads (aliases, same texts).
        Operating = OperatingActivities, Investing = InvestingActivities, Financing = FinancingActivities
    }
}
