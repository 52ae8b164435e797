/*
 * Gives the report tool the Ledger report's designer data from a Ledger created for the given
 * setting. Before printing, it assigns date, amount and exchange-rate formats to named columns.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.Ledger
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return Ledger.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast throws InvalidCastException unless the report is a BaseReport.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            formatter.AddColumnFormat("TransDate", FormatStringType.Date);
            formatter.AddColumnFormat(new string[] { "HomeDR", "HomeCR", "DR", "CR", "OrgDR", "OrgCR", "Balance", "HomeBalance" }, FormatStringType.Amount);
            formatter.AddColumnFormat(new string[] { "ToHomeRate", "CurrencyRate" }, FormatStringType.ExchangeRate);
            // This runs after every column format has been added.
            formatter.InitReport(report);
        }
    }
}
