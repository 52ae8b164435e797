/*
 * Supplies the check item package detail report with its designer data and its print-time number
 * formats. GetDesignerDataSource builds a helper from the database setting, runs its inquiry and
 * returns the helper's designer data source. BeforePrint registers price formats for UnitPrice and
 * SubTotal and quantity formats for the stock quantity columns on a ReportFormatter, then hands
 * the report to it.
 */
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Stock.CheckItemPackageDetail
{
    public class ReportTypeHandler : Report.BaseReportTypeHandler 
    {
        #region Helper Methods
        
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            CheckItemPackageDetailHelper helper = new CheckItemPackageDetailHelper(dbSetting);

            // The inquiry runs before the data source is read, and each call works on a new
            // helper.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The direct cast throws InvalidCastException if the report passed in is not a
            // BaseReport; that report's DBSetting feeds the formatter.
            Report.ReportFormatter helper = new TelroNex.Report.ReportFormatter(((Report.BaseReport)report).DBSetting);

            helper.AddColumnFormat("UnitPrice", Report.FormatStringType.Price);
            helper.AddColumnFormat("SubTotal", Report.FormatStringType.Price);
            helper.AddColumnFormat("RequiredQty", Report.FormatStringType.Quantity);
            helper.AddColumnFormat("AvailableQty", Report.FormatStringType.Quantity);
            helper.AddColumnFormat("MaxQty", Report.FormatStringType.Quantity);
            helper.AddColumnFormat("OnHandQty", Report.FormatStringType.Quantity);
            helper.AddColumnFormat("POQty", Report.FormatStringType.Quantity);
            helper.AddColumnFormat("SOQty", Report.FormatStringType.Quantity);
            helper.AddColumnFormat("AOQty1", Report.FormatStringType.Quantity);

            helper.InitReport(report);
        }
        #endregion
    }
}
