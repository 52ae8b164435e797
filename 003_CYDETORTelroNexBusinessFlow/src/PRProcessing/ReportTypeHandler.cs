/*
 * Serves the report layer for PR processing. It fills the designer data source using a new
 * PRProcessingPrintCriteria, and registers column formats before each report prints.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // The criteria are assigned before InquireBasic(true) runs on the same instance.
            PrintPRProcessing printPRProcessing = PrintPRProcessing.Create(dbSetting);
            printPRProcessing.PrintCriteria = new PRProcessingPrintCriteria();
            printPRProcessing.InquireBasic(true);
            return printPRProcessing.GetReportDesignerDataSource();
        }
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport; any other XtraReport throws
            // InvalidCastException here.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("OrderQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("OrderRate", FormatStringType.Quantity);
            formatter.AddColumnFormat("UnitPrice", FormatStringType.UnitPrice);
			formatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.DateTime);
			formatter.AddColumnFormat("LastModified", FormatStringType.DateTime);
            // InitReport is called after all five AddColumnFormat calls so that every format is
            // registered when it is applied.
            formatter.InitReport(report);
        }
    }
}
