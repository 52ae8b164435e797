/*
 * Formats the revaluation report and supplies its designer data. Before printing, it registers
 * date, currency and unit-cost formats for named columns and applies them through a formatter
 * built from the report's DBSetting. The designer data source comes from a command created for the
 * given DBSetting.
 */
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    public class ForeignCurrencyRevaluationReportTypeHandler : TelroNex.Report.BaseReportTypeHandler
    {
        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport; any other XtraReport makes this cast throw
            // InvalidCastException.
            Report.ReportFormatter reportFormatter = new TelroNex.Report.ReportFormatter(((TelroNex.Report.BaseReport)report).DBSetting);

            reportFormatter.AddColumnFormat("DocDate", TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("TotalGainLoss", TelroNex.Report.FormatStringType.Currency);
            reportFormatter.AddColumnFormat("Outstanding", TelroNex.Report.FormatStringType.Currency);
            reportFormatter.AddColumnFormat("GainLoss", TelroNex.Report.FormatStringType.Currency);
            // All four rate columns use the UnitCost format, kept apart from the Currency format
            // used for amounts.
            reportFormatter.AddColumnFormat("CurrencyRate", TelroNex.Report.FormatStringType.UnitCost);
            reportFormatter.AddColumnFormat("RevalueRate", TelroNex.Report.FormatStringType.UnitCost);
            reportFormatter.AddColumnFormat("BankBuyRate", TelroNex.Report.FormatStringType.UnitCost);
            reportFormatter.AddColumnFormat("BankSellRate", TelroNex.Report.FormatStringType.UnitCost);

            // Called after every AddColumnFormat call, so all the registered columns are in the
            // formatter when it initialises the report.
            reportFormatter.InitReport(report);
        }

        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetReportDesignerDataSource();
        }
    }
}
