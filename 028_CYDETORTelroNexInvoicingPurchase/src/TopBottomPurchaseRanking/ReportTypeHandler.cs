/*
 * Supplies the report designer with sample purchase ranking data built from default criteria.
 * Before printing, it registers display formats for the date, amount and quantity columns by
 * column name.
 */
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{    
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            TopBottomPurchaseRankingFormHelper helper = TopBottomPurchaseRankingFormHelper.Create(dbSetting);
            // Fresh criteria replace any saved ones, so the designer sample here ignores the
            // user's stored settings.
            helper.Criteria = new TopBottomPurchaseRankingFormCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("TotalPurchase", FormatStringType.Amount);
            formatter.AddColumnFormat("Qty", FormatStringType.Quantity);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            // The formats are registered first so that InitReport can apply them to the report.
            formatter.InitReport(report);
        }
    }
}
