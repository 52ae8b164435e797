/*
 * Report type handler for the debtor type listing: it supplies report designer sample data from
 * the report command, passing no criteria, and applies the shared formatting to each report before
 * it prints.
 */
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
    public class DebtorTypeListing : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DebtorTypeReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
        
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            Formatter.ReportFormatter(report);
        }
    }
}
