/*
 * Applies the shared report formatting by building a ReportFormatter from the report's database
 * setting and initializing the report with it. The report must be a BaseReport for the cast to
 * succeed.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using DevExpress.Utils;
using DevExpress.XtraReports.Parameters;


namespace CYDETOR.TelroNex.Stock.ItemType
{
    class Formatter
    {
        public static void ReportFormatter(XtraReport report)
        {
            ReportFormatter formater = new ReportFormatter(((BaseReport)report).DBSetting);
            formater.InitReport(report);
        }
       
    }
}
