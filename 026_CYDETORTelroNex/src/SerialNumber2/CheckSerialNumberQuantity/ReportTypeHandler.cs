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
        /// Uses fresh default criteria rather than the saved ones, and the report-builder query,
        /// which returns at most 30 rows.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            SerialNumberQtyFormHelper helper1 = new SerialNumberQtyFormHelper(dbSetting);
            helper1.Criteria = new SerialNumberQuantityCriteria();
            helper1.InquireReportBuilder();
            return helper1.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter1 = new ReportFormatter(((BaseReport)report).DBSetting);
            // These column names must match the Master table built from the SerialNoQty query.
            formatter1.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter1.AddColumnFormat("Qty", FormatStringType.Amount);
            formatter1.AddColumnFormat("SerialNoQty", FormatStringType.Amount);
            formatter1.InitReport(report);
        }
    }
}
