/*
 * Supplies the report designer with sample data and sets display formats before a report prints.
 * GetDesignerDataSource builds a helper with fresh default criteria, runs a default-date inquiry
 * and returns the combined data source. BeforePrint registers money formats for the debit and
 * credit columns and short-date formats for the three date columns, then hands the report to the
 * formatter.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // InquireReportBuilder must run before GetReportDesignerDataSource, because the data
            // source copies the table that the inquiry fills.
            TransactionalProfitAndLossFormHelper helper = TransactionalProfitAndLossFormHelper.Create(dbSetting);
            helper.Criteria = new TransactionalProfitAndLossFormCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport, whose DBSetting the
            // formatter uses; all column formats are added before InitReport is called.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Money);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Money);
            formatter.AddColumnFormat("TransDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);            
            formatter.InitReport(report);
        }
    }
}
