/*
 * Connects the AORProcessing report type to the report designer and to printing.
 * GetDesignerDataSource builds sample data with default print criteria and the 20-row limit.
 * BeforePrint sets quantity, unit cost and date-time formats on the report's columns, using the
 * report's own database setting.
 */
using System;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            PrintAORProcessing printDoc = PrintAORProcessing.Create(dbSetting);
            printDoc.PrintCriteria = new AORProcessingPrintCriteria();
            printDoc.InquireBasic(true);
            return printDoc.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("RequestQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("UnitPrice", FormatStringType.UnitCost);
            formatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.DateTime);
            formatter.AddColumnFormat("LastModified", FormatStringType.DateTime);
            formatter.InitReport(report);
        }
    }
}
