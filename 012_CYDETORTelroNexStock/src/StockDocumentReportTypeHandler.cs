/*
 * Sets display formats on a stock document report just before it prints. A ReportFormatter built
 * from the report's DBSetting maps named columns to date, quantity, currency and unit-cost format
 * types, and InitReport then applies them.
 */
using System.Data.SqlClient;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock
{
    public abstract class StockDocumentReportTypeHandler : BaseReportTypeHandler
    {
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report must be a BaseReport to supply its DBSetting; any other XtraReport makes
            // this cast throw InvalidCastException.
            ReportFormatter aReportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);

            aReportFormatter.AddColumnFormat("DocDate", FormatStringType.DateWithoutTime);
            aReportFormatter.AddColumnFormat(new string[] { "FromQty", "ToQty","Qty", "Rate" }, FormatStringType.Quantity);
            aReportFormatter.AddColumnFormat(new string[] { "Amount", "Total", "NetTotal", "Subtotal" }, FormatStringType.Currency);
            aReportFormatter.AddColumnFormat(new string[] { "UnitCost", "OldCost", "NewCost", "AssemblyCost", "ItemCost", "OverheadCost", "SubTotalCost", "UOMCost"}, FormatStringType.UnitCost);
            
            // Called last, once every column format above has been registered.
            aReportFormatter.InitReport(report);
        }
    }
}
