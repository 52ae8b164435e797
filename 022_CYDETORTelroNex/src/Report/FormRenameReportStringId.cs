/*
 * Localizable prompt shown when a report is renamed with no name entered.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// FormRenameReport String Id
    /// </summary>
    [LocalizableString]
    internal enum FormRenameReportStringId
    {
        [DefaultString("Please enter a report name.")]
        EnterAReportName
    }
}
