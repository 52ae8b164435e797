/*
 * Supplies the creditor listing report with its designer data source, and just before printing
 * applies amount formatting to the credit limit and overdue limit columns through a
 * ReportFormatter.
 */
using System;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public class CreditorListingReportTypeHandler : BaseReportTypeHandler
    {
        #region Creditor Listing Report Type Handler的資料源設計
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            object result =
                CreditorReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
            return result;
        }
        #endregion

        #region Print 前先調整欄位的格式

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast requires the printed report to be a BaseReport, since the formatter is
            // built from that report's DBSetting.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("CreditorCreditLimit", FormatStringType.Amount);
            formatter.AddColumnFormat("CreditorOverdueLimit", FormatStringType.Amount);
            // InitReport comes after both AddColumnFormat calls, so both registered column formats
            // are in place when the report is set up.
            formatter.InitReport(report);
        }

        #endregion
    }
}
