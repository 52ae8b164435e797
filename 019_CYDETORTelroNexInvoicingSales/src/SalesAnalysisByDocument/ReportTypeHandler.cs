/*
 * Formats and feeds a sales-by-document report. Before printing, it registers currency or quantity
 * display formats for named report columns, using the database settings carried by the report, and
 * then applies them to the report. For the designer, it builds a form helper with new default
 * criteria, runs its report builder and returns the helper's designer data source.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    using CYDETOR.TelroNex.Report;
    using CYDETOR.Data;
    using DevExpress.XtraReports.UI;
    using System.Drawing.Printing;

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast requires the printed report to be a BaseReport; any other XtraReport makes
            // this throw InvalidCastException before any format is registered.
            ReportFormatter formatter = new ReportFormatter(((BaseReport) report).DBSetting);
            // Formats are keyed by the column names exactly as written, so the first ten names get
            // currency format and the ten after them get quantity format.
            formatter.AddColumnFormat("BalanceCF", FormatStringType.Currency);
            formatter.AddColumnFormat("Balance BF", FormatStringType.Currency);
            formatter.AddColumnFormat("CurrentBalance", FormatStringType.Currency);
            formatter.AddColumnFormat("SalesAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("ReturnsAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("NetSales", FormatStringType.Currency);
            formatter.AddColumnFormat("IV", FormatStringType.Currency);
            formatter.AddColumnFormat("CS", FormatStringType.Currency);
            formatter.AddColumnFormat("CN", FormatStringType.Currency);
            formatter.AddColumnFormat("DN", FormatStringType.Currency);
            formatter.AddColumnFormat("BalanceCFQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("BalanceBFQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("CurrentBalanceQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("SalesQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("ReturnsQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("NetSalesQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("IVQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("CSQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("CNQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("DNQty", FormatStringType.Quantity);
            // Runs last, once every column format above has been added to the formatter.
            formatter.InitReport(report);
        }

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Criteria are set in the initializer, so the builder call below runs with default
            // criteria for this database.
            SalesAnalysisByDocumentFormHelper helper = new SalesAnalysisByDocumentFormHelper(dbSetting) {
                Criteria = new SalesAnalysisByDocumentCriteria(dbSetting)
            };
            // The builder is run before the data source is read, following the order shown.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }
    }
}
