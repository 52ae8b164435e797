/*
 * Supports the expired item batch report by supplying sample data for the report designer and
 * setting display formats before printing. GetDesignerDataSource runs a full inquiry with default
 * criteria through ExpiredItemBatchFormHelper, and BeforePrint registers quantity and date formats
 * for named columns before applying them to the report.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Stock.ExpiredItemBatch
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ExpiredItemBatchFormHelper helper = ExpiredItemBatchFormHelper.Create(dbSetting);
            helper.Criteria = new ExpiredItemBatchFormCriteria(dbSetting);
            // The inquiry must run before GetReportDesignerDataSource so the helper has data to
            // return.
            helper.InquireReportBuilder();

            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport, which supplies the DBSetting
            // the formatter is built from.
            ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            reportFormatter.AddColumnFormat("BalQty", FormatStringType.Quantity);

            reportFormatter.AddColumnFormat("ManufacturedDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("LastSaleDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
            reportFormatter.InitReport(report);
        }
    }
}
