/*
 * Supplies the gift rule report designer with a data source from a newly created command. Before
 * printing, it sets date and currency formats on the report's columns.
 */
using System.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GiftRule
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            GiftRuleCommand giftCommand = GiftRuleCommand.Create(dbSetting);
            return giftCommand.GetReportDataSource();
        }

        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            DataSet dataSet = (DataSet)report.DataSource;

            // The report must be a BaseReport, since its DBSetting is read through that cast.
            // InitReport applies the formats to the report.
            ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            reportFormatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            reportFormatter.AddColumnFormat("GiftTotalAmount", FormatStringType.Currency);
            reportFormatter.InitReport(report);
        }
    }
}
