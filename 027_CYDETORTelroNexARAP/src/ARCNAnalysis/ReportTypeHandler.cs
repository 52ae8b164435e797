/*
 * Supplies the report designer with sample data and sets column display formats before a report
 * prints. GetDesignerDataSource runs an inquiry on a helper and returns its designer data source;
 * BeforePrint registers column formats on a formatter, then hands it the report.
 */
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ARCNAnalysisFormHelper helper = ARCNAnalysisFormHelper.Create(dbSetting);
            // Criteria are assigned before Inquire so the inquiry runs with them in place.
            helper.Criteria = new ARCNAnalysisFormCriteria(dbSetting);
            // The range runs from the fiscal year's actual data start date up to today, which
            // DateTime.Today gives with no time part.
            helper.Inquire(Common.FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, System.DateTime.Today);
            return helper.GetReportDesignerDataSource();
        }
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast throws InvalidCastException for any XtraReport that is not a BaseReport,
            // which is where the formatter's DBSetting comes from.
            ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            reportFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("CurrencyRate", FormatStringType.RATE);
            // column1 through column20 all use the amount format; no format is registered here for
            // a column past column20.
            reportFormatter.AddColumnFormat("column1", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column2", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column3", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column4", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column5", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column6", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column7", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column8", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column9", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column10", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column11", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column12", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column13", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column14", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column15", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column16", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column17", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column18", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column19", FormatStringType.AMOUNT);
            reportFormatter.AddColumnFormat("column20", FormatStringType.AMOUNT);
            // InitReport comes after every AddColumnFormat call, so the formatter holds all
            // twenty-four formats when it receives the report.
            reportFormatter.InitReport(report);
        }
    }
}
