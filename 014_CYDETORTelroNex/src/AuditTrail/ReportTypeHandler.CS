using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting) {
			AuditTrailFormHelper helper = AuditTrailFormHelper.Create(dbSetting);
			helper.Criteria = new AuditTrailFormCriteria();

			return helper.GetReportDesignerDataSource();
		}

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            reportFormatter.AddColumnFormat("EventDateTime", FormatStringType.DateTime);
            reportFormatter.InitReport(report);
        }
    }
}
