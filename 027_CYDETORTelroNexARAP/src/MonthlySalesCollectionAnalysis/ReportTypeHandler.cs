/*
 * Sets up the combined monthly sales and collection report. GetDesignerDataSource fills a
 * SalesCollectionAnalysisCriteria, runs the form helper's report builder and returns the data the
 * report designer works on. BeforePrint registers amount and date formats by column name in a
 * ReportFormatter and then applies them to the report in a single InitReport call.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The three criteria flags are all true here, so the designer data covers sales,
            // IncludeCNDN amounts and collections together.
            SalesCollectionAnalysisFormHelper form = SalesCollectionAnalysisFormHelper.Create(dbSetting);
            form.Criteria = new SalesCollectionAnalysisCriteria();
            form.Criteria.ShowSalesAnalysis = true;
            form.Criteria.IncludeCNDN = true;
            form.Criteria.ShowCollection = true;
            // The builder runs only after the criteria are filled in, and the data source is read
            // only after the builder has run.
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast throws InvalidCastException unless the report is a CYDETOR BaseReport,
            // whose DBSetting the formatter takes.
            ReportFormatter formatter = new ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)(report)).DBSetting);
            // i runs from 0 to 12, giving Month1 to Month13 and LocalMonth1 to LocalMonth13, 26
            // amount columns in all.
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

            // Called last, once every column format has been added.
            formatter.InitReport(report);
        }
    }
}
