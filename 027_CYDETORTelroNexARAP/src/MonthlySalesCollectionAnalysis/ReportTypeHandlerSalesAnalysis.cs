/*
 * Sets up the sales-only variant of the monthly analysis report. GetDesignerDataSource turns on
 * sales analysis and IncludeCNDN, turns off collection, runs the form helper's builder and returns
 * the result. BeforePrint gathers amount and date formats in a ReportFormatter, keyed by column
 * name, and applies them all to the report at the end.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    public class ReportTypeHandlerSalesAnalysis : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            SalesCollectionAnalysisFormHelper form = SalesCollectionAnalysisFormHelper.Create(dbSetting);
            // A new criteria object replaces whatever the helper held, so the three flags below
            // are the only settings chosen here.
            form.Criteria = new SalesCollectionAnalysisCriteria();
            form.Criteria.ShowSalesAnalysis = true;
            form.Criteria.IncludeCNDN = true;
            form.Criteria.ShowCollection = false;
            // The builder runs on the criteria just set, and the designer data is read after it.
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // An InvalidCastException follows if the report is not a CYDETOR BaseReport, since its
            // DBSetting is needed.
            ReportFormatter formatter = new ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)(report)).DBSetting);
            // With i from 0 to 12 the suffix runs from 1 to 13, so for example i = 12 yields
            // Month13 and LocalMonth13.
            for (int i = 0; i < 13; i++)
            {
                string columnName = "Month" + (i + 1);
                formatter.AddColumnFormat(columnName, FormatStringType.Amount);
                columnName = "LocalMonth" + (i + 1);
                formatter.AddColumnFormat(columnName, FormatStringType.Amount);
            }
            formatter.AddColumnFormat("TotalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("FromDate", FormatStringType.ShortDateFormat);
            formatter.AddColumnFormat("ToDate", FormatStringType.ShortDateFormat);

            // Comes last, so every format registered above reaches the report.
            formatter.InitReport(report);
        }
    }
}
