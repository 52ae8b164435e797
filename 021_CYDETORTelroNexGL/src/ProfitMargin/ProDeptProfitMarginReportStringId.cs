/*
 * Localizable titles for department and project profit margin reports.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.ProfitMargin
{
    [LocalizableString]
    public enum ProDeptProfitMarginReportStringId
    {
        [DefaultString("Department Profit Margin Report")]
        DeptProfitMarginReport,

        [DefaultString("Project Profit Margin Report")]
        ProProfitMarginReport
    }
}
