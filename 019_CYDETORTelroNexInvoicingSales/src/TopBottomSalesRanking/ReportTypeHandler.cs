/*
 * Gives the report designer a data source built from default criteria, and before printing sets
 * date, amount and quantity formats on named columns of the ranking report.
 */
using System.Drawing.Printing;

using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// The criteria must be set before InquireReportBuilder, so the designer data comes from a
        /// fresh criteria object's default options.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            TopBottomSalesRankingFormHelper formHelper = TopBottomSalesRankingFormHelper.Create(dbSetting);
            formHelper.Criteria = new TopBottomSalesRankingFormCriteria(dbSetting);
            formHelper.InquireReportBuilder();
            return formHelper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report is cast to BaseReport to reach its DBSetting, so any other XtraReport type
        /// throws here. All column formats are registered before InitReport is called with the
        /// report.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("TotalSales", FormatStringType.Amount);
            formatter.AddColumnFormat("Qty", FormatStringType.Quantity);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);

            formatter.InitReport(report);
        }
    }
}
