/*
 * Connects the document item transaction report to its data and formatting. For the report
 * designer, it runs a helper with empty default criteria and returns that helper's designer data
 * source. Before printing, it sets date, quantity, price, cost and amount formats on the named
 * columns, then applies them to the report through InitReport.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    /// <summary>
    /// Report Type Handler for Document Item Transaction Report
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            DocumentItemTransactionFormHelper helper = new DocumentItemTransactionFormHelper(dbSetting);
            // A new, empty criteria object is set before InquireReportBuilder runs, so the
            // designer gets the data shape without any user filter.
            helper.Criteria = new DocumentItemTransactionCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter((report as BaseReport).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("Qty", FormatStringType.Quantity);
            formatter.AddColumnFormat("SmallestQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("UnitPrice", FormatStringType.Price);
            formatter.AddColumnFormat("UnitCost", FormatStringType.UnitCost);
            formatter.AddColumnFormat("SubTotal", FormatStringType.Amount);
            // Formats are registered first and then applied here, so any format added after this
            // call would not reach the report.
            formatter.InitReport(report);
        }
    }
}
