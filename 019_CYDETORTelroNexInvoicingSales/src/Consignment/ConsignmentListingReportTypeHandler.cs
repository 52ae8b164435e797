/*
 * Two report type handlers for consignment reports. The base handler builds its designer data
 * source from ConsignmentListingReport and, before printing, registers a format for each known
 * column name and then applies them to the report. The listing handler overrides only the designer
 * data source, so it inherits the same print formatting.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class ConsignmentReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return ConsignmentListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }


        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report is cast to BaseReport to reach its DBSetting, so a report of any other
            // type fails here with an invalid cast.
            ReportFormatter oFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            oFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
            oFormatter.AddColumnFormat(new string[] { "CreditLimit", "OverdueLimit" }, FormatStringType.Currency);
            oFormatter.AddColumnFormat(new string[] { "TotalQty", "Qty", "ConsignQty", "ReturnQty", "UOMRate", "UOMBalQty" }, FormatStringType.Quantity);
            oFormatter.AddColumnFormat("UOMPrice", FormatStringType.UnitCost);
            oFormatter.AddColumnFormat(new string[] {"UOMCost", "UOMRealCost"}, FormatStringType.Cost);
            oFormatter.AddColumnFormat(new string[] { "BatchManufacturedDate", "BatchExpiryDate" }, FormatStringType.Date);

            // InitReport runs after every AddColumnFormat call, so formats registered after it
            // would not be part of this call.
            oFormatter.InitReport(report);
        }
    }

    public class ConsignmentListingReportTypeHandler : ConsignmentReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Uses the document-listing designer source with a null argument rather than the plain
            // designer source that the base handler uses.
            return ConsignmentListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }
}
