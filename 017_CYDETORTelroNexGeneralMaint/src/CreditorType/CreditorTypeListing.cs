/*
 * Report-type handler for the creditor type listing: supplies designer data from the report
 * command with no selection, and runs the shared formatter on each report just before it prints.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    public class CreditorTypeListing : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return CreditorTypeReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            Formatter.ReportFormatter(report);
        }
    }
}
