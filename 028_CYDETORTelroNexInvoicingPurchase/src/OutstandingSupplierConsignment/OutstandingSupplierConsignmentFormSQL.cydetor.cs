/*
 * Plugs the consignment report into the report framework. For the designer, it builds a helper
 * with fresh default criteria, so saved user settings are not used, and loads every creditor that
 * has consignment stock. Before printing, it formats BalQty as a quantity and CreditLimit and
 * OverdueLimit as amounts.
 */
using System.Data.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
	public class ReportTypeHandler : BaseReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			SupplierConsignmentFormHelper helper = SupplierConsignmentFormHelper.Create(dbSetting);
			helper.Criteria = new SupplierConsignmentFormCriteria();
			helper.InquireReportBuilder();

			return helper.GetReportDesignerDataSource();
		}

		public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
		{
			ReportFormatter formatter = new ReportFormatter(((BaseReport) report).DBSetting);
			formatter.AddColumnFormat("BalQty", FormatStringType.Quantity);
			formatter.AddColumnFormat(new string[]{"CreditLimit", "OverdueLimit"}, FormatStringType.Amount);
			formatter.InitReport(report);
		}
	}
}
