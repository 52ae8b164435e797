/*
 * Report type handler for the stock item type listing. The designer gets listing data loaded with
 * no criteria. Before printing, the report is passed to Formatter for the shared formatting.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.UDF.UI;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    public class StockItemTypeListing : BaseReportTypeHandler
    {        
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return StockItemTypeReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            Formatter.ReportFormatter(report);
        }
    }
}
