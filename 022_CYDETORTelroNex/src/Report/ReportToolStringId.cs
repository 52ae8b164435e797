/*
 * Localizable texts used around printing, previewing, exporting and emailing reports: printer
 * access errors, activity stream and audit trail lines recording each action with its report
 * template, Excel export prompts, a company profile check, and export format captions.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    enum ReportToolStringId
    {
        [DefaultString("Access to the printer is denied.\n(Detail Error: {0})")]
        AccessDeniedToPrinter,

        /// <summary>
        /// Each ActivityStream line names the actor in {0}; its AuditTrail twin drops the actor and
        /// shifts the rest down one, so Print_ActivityStream's {1} and {2} become
        /// Print_AuditTrail's {0} and {1}.
        /// </summary>
        [DefaultString("{0} has printed {1} using report template {2}.")]
        Print_ActivityStream,

        [DefaultString("Print {0} using {1}")]
        Print_AuditTrail,

        [DefaultString("{0} has exported {1} in {2} using report template {3}.")]
        Export_ActivityStream,

        [DefaultString("{0} has sent email to {1} by exporting {2} in {3} using report template {4}.")]
        SendEmail_ActivityStream,

        [DefaultString("Export {0} in {1} using report template {2}.")]
        Export_AuditTrail,

        [DefaultString("Send email to {0} by exporting {1} in {2} using report template {3}.")]
        SendEmail_AuditTrail,
        
        [DefaultString("Do you want to use simplified excel export?")]
        UseSimplifiedExcelExport,

        [DefaultString("Excel Document")]
        ExcelDocument,

        [DefaultString("Do you want to open this file?")]
        ConfirmOpenThisFile,

        [DefaultString("{0} exported {1} in Excel using report template {2}.")]
        ExportedInExcelUsingReportTemplate,

        [DefaultString("Export {0} in Excel using {1}")]
        ExportInExcelUsing,

        /// <summary>
        /// Rule it states: every word of the company name must appear in the report header, or the
        /// header must be empty.
        /// </summary>
        [DefaultString("Invalid Report Header in Company Profile.\nPlease make sure all words in the Company Name field must also appear in the Report Header or you must make the Report Header empty.")]
        InvalidReportHeader,

        [DefaultString("{0} previewed {1} using report template {2}.")]
        PreviewUsingReportTemplate,

        [DefaultString("Preview {0} using {1}")]
        PreviewUsing,

        [DefaultString("No report found.")]
        NoReportFound,

        [DefaultString("Cannot open report: {0}")]
        CannotOpenReport,

        [DefaultString("Failed to send mail.")]
        FailToSendMail,

        /// <summary>
        /// Export format captions; ExportFormat has no Xps member and no generic file member, so
        /// XpsFormat and FileFormat have no match there.
        /// </summary>
        [DefaultString("CSV format")]
        CSVFormat,

        [DefaultString("Graphic format")]
        GraphicFormat,

        [DefaultString("Html format")]
        HtmlFormat,

        [DefaultString("Mht format")]
        MhtFormat,

        [DefaultString("Pdf format")]
        PdfFormat,

        [DefaultString("Rtf format")]
        RtfFormat,

        [DefaultString("Text format")]
        TextFormat,

        [DefaultString("File format")]
        FileFormat,

        /// <summary>
        /// Xls is captioned as plain Excel and Xlsx as Excel 2010.
        /// </summary>
        [DefaultString("Excel format")]
        XlsFormat,

        [DefaultString("Excel 2010 format")]
        XlsxFormat,

        [DefaultString("Xps format")]
        XpsFormat
    }
}
