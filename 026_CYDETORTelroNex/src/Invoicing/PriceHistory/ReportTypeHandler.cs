/*
 * Gives the report designer its sample data and formats the printed columns of the price history
 * report. GetDesignerDataSource starts from default criteria rather than the saved ones, turns off
 * ShowMostRecently, and inquires over twelve months from the first date holding data before
 * building the data source. BeforePrint sets date, quantity and amount formats on the listed
 * columns and applies them to the report.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.PriceHistory;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        private string[,] mySalesDocTypeList;
        private string[,] myPurchaseDocTypeList;

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            PriceHistoryFormHelper helper = new PriceHistoryFormHelper(dbSetting);
            helper.Criteria = new PriceHistoryCriteria();
            mySalesDocTypeList = helper.Criteria.SalesDocTypeList;
            myPurchaseDocTypeList = helper.Criteria.PurchaseDocTypeList;
            helper.Criteria.ShowMostRecently = false;
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter rptFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            rptFormatter.AddColumnFormat("DocDate", FormatStringType.NormalDate);
            rptFormatter.AddColumnFormat("Qty", FormatStringType.Qty);
            rptFormatter.AddColumnFormat("UnitPrice", FormatStringType.Amount);
            rptFormatter.AddColumnFormat("SubTotal", FormatStringType.Amount);
            rptFormatter.InitReport(report);
        }

    }
}
