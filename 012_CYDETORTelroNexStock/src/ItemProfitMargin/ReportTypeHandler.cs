/*
 * Supplies the item profit margin report with its data and display formats. The designer gets its
 * data by building a form helper from the database setting, giving it fresh criteria and running
 * its inquiry. Before printing, each amount, percentage, quantity, rate, price and date column is
 * mapped by name to a format type, and that mapping is applied to the report.
 */
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ItemProfitMarginFormHelper helper = ItemProfitMarginFormHelper.Create(dbSetting);
            // The criteria are set before InquireReportBuilder, and the data source is read only
            // after that call, so the designer sees what the inquiry produced.
            helper.Criteria = new ItemProfitMarginFormCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // This cast throws InvalidCastException if the report is not a BaseReport, so only
            // BaseReport instances should be printed through this handler.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Column names must match the report's field names; Margin and Markup use Percent, and
            // the others use amount, quantity, rate or date types.
            formatter.AddColumnFormat("Subtotal", FormatStringType.Numeric);
            formatter.AddColumnFormat("TotalCost", FormatStringType.Numeric);
            formatter.AddColumnFormat("Profit", FormatStringType.Numeric);
            formatter.AddColumnFormat("Margin", FormatStringType.Percent);
            formatter.AddColumnFormat("Markup", FormatStringType.Percent);
            formatter.AddColumnFormat("AverageSubtotal", FormatStringType.Numeric);
            formatter.AddColumnFormat("AverageTotalCost", FormatStringType.Numeric);
            formatter.AddColumnFormat("Qty", FormatStringType.Quantity);
            formatter.AddColumnFormat("LocalSubtotal", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalTotalCost", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalProfit", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalMargin", FormatStringType.Percent);
            formatter.AddColumnFormat("LocalMarkup", FormatStringType.Percent);
            formatter.AddColumnFormat("LocalAverageSubtotal", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalAverageTotalCost", FormatStringType.Numeric);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.UnitCost);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("Price", FormatStringType.UnitPrice);
            // InitReport is called last, after every column format has been added.
            formatter.InitReport(report);
        }
    }
}
