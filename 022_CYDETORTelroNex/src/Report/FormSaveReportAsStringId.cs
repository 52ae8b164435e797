/*
 * Localizable messages for saving a report under a new name: missing name, a target of another
 * report type, and replacing an existing report named by {0}.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// FormSaveReportAs String Id
    /// </summary>
    [LocalizableString]
    internal enum FormSaveReportAsStringId
    {
        [DefaultString("Please enter a report name.")]
        EnterAReportName,

        [DefaultString("Can't save to report in different report type.")]
        CannotSaveReportInDifferentType,

        [DefaultString("{0} already exists.\nDo you want to replace it?")]
        ConfirmReplaceReport
    }
}
