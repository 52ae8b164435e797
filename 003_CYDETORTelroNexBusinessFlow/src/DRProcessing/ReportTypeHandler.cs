/*
 * Supplies the DRProcessing report type with designer sample data and print-time column formats.
 * The designer source comes from a fresh PrintDRProcessing run in basic report-builder mode with
 * default criteria, so it holds at most 20 rows. BeforePrint registers quantity, unit cost and
 * timestamp formats for the named columns and then applies them with InitReport.
 */
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
	public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            PrintDRProcessing aPrintDRProcessing = PrintDRProcessing.Create(dbSetting);
            aPrintDRProcessing.PrintCriteria = new DRProcessingPrintCriteria();
            aPrintDRProcessing.InquireBasic(true);
            return aPrintDRProcessing.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {  
            // The cast requires the report to be a BaseReport, whose DBSetting is passed to the
            // formatter.
            ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            
            reportFormatter.AddColumnFormat("DeliveryQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("DeliveryRate", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("UnitPrice", FormatStringType.UnitCost);
            reportFormatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.TimeStamp);
            reportFormatter.AddColumnFormat("LastModified", FormatStringType.TimeStamp);
                
            reportFormatter.InitReport(report);
        }
    }
}
