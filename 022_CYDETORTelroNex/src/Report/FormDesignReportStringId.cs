/*
 * Localizable messages for the report design window: a name clashing with a user or system report,
 * delete confirmation, and saving or loading reports through a folder. The folder prompts end with
 * a colon and take no placeholder.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    internal enum FormDesignReportStringId
    {
        [DefaultString("Report name is in use. Please enter a different name.")]
        ReportNameInUse,

        [DefaultString("Report name is in use by system report. Please enter a different name.")]
        ReportNameInUseBySystemReport,

        [DefaultString("Are you sure you want to delete the selected report(s)?")]
        ConfirmDelete,

        [DefaultString("Save selected reports to folder :")]
        SaveSelectedReportsToFolder,

        [DefaultString("Reports saved.")]
        ReportSaved,

        [DefaultString("Load reports from folder :")]
        LoadReportsFromFolder,

        [DefaultString("No report file found.")]
        NoReportFileFound,

        [DefaultString("Reports loaded.")]
        ReportLoaded
    }
}
