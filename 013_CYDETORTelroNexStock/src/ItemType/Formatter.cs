using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.DocPrinting;
using CYDETOR.TelroNex.Invoicing.DocPrinting;
using CYDETOR.TelroNex.Invoicing.Sales.DocPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using DevExpress.Data.Filtering;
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
