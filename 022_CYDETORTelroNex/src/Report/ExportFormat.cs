/*
 * File formats a report can be exported to, numbered implicitly 0 to 8 in listed order.
 */
namespace CYDETOR.TelroNex.Report
{
    public enum ExportFormat
    {
        Csv,
        Html,
        Image,
        Mht,
        Pdf,
        Rtf,
        Text,
        Xls,
        Xlsx
    }
}
