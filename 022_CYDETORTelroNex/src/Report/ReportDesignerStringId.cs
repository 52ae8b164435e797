/*
 * Localizable texts for the report designer: window titles, the save-changes prompt, refusal to
 * save a system report, loading a report of another type, file type captions, script export and
 * import, and window menu captions.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    internal enum ReportDesignerStringId
    {
        /// <summary>
        /// Takes two values, {0} and then the report type as {1}. TelroNexReportDesigner2 has only
        /// the type, as {0}.
        /// </summary>
        [DefaultString("TelroNex Report Designer - {0} (Report Type: {1})")]
        TelroNexReportDesigner1,

        [DefaultString("TelroNex Report Designer (Report Type: {0})")]
        TelroNexReportDesigner2,

        [DefaultString("Report has been changed. Do you want to save changes?")]
        ReportHasBeenChanged,

        [DefaultString("Confirm")]
        Confirm,

        [DefaultString("You are not allowed to save system report.\nPlease use Save As to save to new report.")]
        NotAllowedToSaveReport,

        [DefaultString("The report that you are trying to open is of a different report type.\nDo you want to load this report anyway?")]
        OpenDifferentTypeOfReport,

        [DefaultString("Report Files")]
        ReportFiles,

        [DefaultString("All Files")]
        AllFiles,

        [DefaultString("Old TelroNex Report Files")]
        OldTelroNexReports,

        [DefaultString("Import Report")]
        ImportReport,

        [DefaultString("Save scripts to folder :")]
        SaveScriptToFolder,

        /// <summary>
        /// The \n\n leaves a blank line between the success note and the question that follows.
        /// </summary>
        [DefaultString("Scripts exported successfully.\n\nDo you want to open the script in Visual Studio 2005 and above?")]
        ScriptsExported,

        [DefaultString("Load scripts from folder :")]
        LoadScriptFromFolder,

        [DefaultString("Scripts imported successfully.")]
        ScriptsImported,

        /// <summary>
        /// Shown for a command that needs a selected control when none is selected.
        /// </summary>
        [DefaultString("No control is selected.")]
        NoControlIsSelected,

        [DefaultString("Window")]
        Window,

        [DefaultString("Send To Back")]
        SendToBack,

        [DefaultString("Window List")]
        WindowList
    }
}
