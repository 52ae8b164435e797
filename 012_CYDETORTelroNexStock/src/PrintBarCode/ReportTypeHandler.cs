/*
 * Connects the bar code report to the shared report framework. The designer gets its sample data
 * from a helper made by PrintBarCodeFormHelper.Create, and before printing, column formats are
 * registered by name and applied to the report.
 */
using System;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    public class ReportTypeHandler : Report.BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // A helper from Create has no master table, so the returned data set carries no
            // generated label rows.
            return PrintBarCodeFormHelper.Create(dbSetting).GetReportDesignerDataSource();
        }
        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport, whose DBSetting drives the number and date formats.
            // Qty, FromDate and ToDate are not columns of the label table that the helper builds.
            Report.ReportFormatter formatter = new TelroNex.Report.ReportFormatter(((TelroNex.Report.BaseReport)report).DBSetting);
            formatter.AddColumnFormat("Qty", TelroNex.Report.FormatStringType.Quantity);
            formatter.AddColumnFormat("Price", TelroNex.Report.FormatStringType.UnitCost);
            formatter.AddColumnFormat("Price2", TelroNex.Report.FormatStringType.UnitCost);
            formatter.AddColumnFormat("MinSalePrice", TelroNex.Report.FormatStringType.UnitCost);
            formatter.AddColumnFormat("MaxSalePrice", TelroNex.Report.FormatStringType.UnitCost);
            formatter.AddColumnFormat("Cost", TelroNex.Report.FormatStringType.Cost);
            formatter.AddColumnFormat("ToDate", TelroNex.Report.FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", TelroNex.Report.FormatStringType.Date);
            formatter.InitReport(report);
       }
    }
}
