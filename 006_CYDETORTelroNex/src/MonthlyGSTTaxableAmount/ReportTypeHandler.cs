/*
 * Supplies the report designer with a data source from a new analysis. Before printing, it
 * registers display formats for the analysis columns: currency for the month pairs and both
 * totals, short date for the range, and a custom decimal format with 8 for TaxRate.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.MonthlyGSTTaxableAmount
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GSTTaxableAmountAnalysis.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter reportFormat = new ReportFormatter(((BaseReport)report).DBSetting);

            // The formatted names follow the position names the pivot gives, Month1 to Month13 and
            // TaxMonth1 to TaxMonth13.
            for (int i = 0; i < 13; i++)
            {
                string strFormatColumn = "Month" + (i + 1);
                reportFormat.AddColumnFormat(strFormatColumn, FormatStringType.Currency);

                strFormatColumn = "TaxMonth" + (i + 1);
                reportFormat.AddColumnFormat(strFormatColumn, FormatStringType.Currency);
            }

            reportFormat.AddColumnFormat("TotalTax", FormatStringType.Currency);
            reportFormat.AddColumnFormat("TotalTaxable", FormatStringType.Currency);

            reportFormat.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            reportFormat.AddColumnFormat("ToDate", FormatStringType.ShortDate);

            reportFormat.AddColumnFormat("TaxRate", FormatStringType.CustomDecimal, 8);
            reportFormat.InitReport(report);
        }
    }
}
