/*
 * Hooks the outstanding consignment report into the report framework. It gives the designer data
 * from a fresh, unfiltered inquiry, and before printing formats BalQty as a quantity and
 * CreditLimit and OverdueLimit as currency.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment{
    public class ReportTypeHandler : BaseReportTypeHandler {

        public override object GetDesignerDataSource(DBSetting dbSetting) {
            ConsignmentFormHelper helper = ConsignmentFormHelper.Create(dbSetting);
            // Replaces the criteria loaded from the user's saved setting with defaults, so saved
            // filters do not narrow the designer data.
            helper.Criteria = new ConsignmentFormCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e) {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("BalQty", FormatStringType.Quantity);
            formatter.AddColumnFormat(new string[] { "CreditLimit", "OverdueLimit" }, FormatStringType.Currency);
            formatter.InitReport(report);


        }
    }
}
