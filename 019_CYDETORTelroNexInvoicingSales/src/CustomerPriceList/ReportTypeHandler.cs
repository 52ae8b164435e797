using System.Drawing.Printing;

using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
    /// <summary>
    /// The "Customer Price List" report type: the designer gets the real inquiry under default
    /// criteria, and printing formats the price columns.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            CustomerPriceListFormHelper formHelper = CustomerPriceListFormHelper.Create(dbSetting);
            formHelper.Criteria = new CustomerPriceListFormCriteria();
            formHelper.Inquire();
            return formHelper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("FixedPrice", FormatStringType.Price);
            formatter.InitReport(report);
        }
    }
}
