/*
 * Gives the serial number quantity report's designer sample data, and sets date and amount formats
 * on the report's columns before it prints.
 */
namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    using System.Data.SqlClient;
    using System.Drawing.Printing;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using DevExpress.XtraReports.UI;

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Uses a fresh default criteria instead of the saved one the helper loads. It queries in
        /// report-builder mode, which caps the result at 30 rows, so the designer gets a small
        /// sample.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            SerialNumberQtyFormHelper helper = new SerialNumberQtyFormHelper(dbSetting);
            helper.Criteria = new SerialNumberQuantityCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport. The three column names match
            // columns produced by SerialNumberQuantity's query.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("Qty", FormatStringType.Amount);
            formatter.AddColumnFormat("SerialNoQty", FormatStringType.Amount);
            formatter.InitReport(report);
        }
    }
}
