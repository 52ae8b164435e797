using System;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// A user report kept in the account book's Report table: its name, the report type it
    /// prints for and its layout (Report). ReportDBUtil loads and saves it,
    /// TelroNexReport.GetReport finds it by name, and ReportTemplateUtil writes it to a file.
    /// </summary>
    public class ReportTemplate
    {
        private readonly string myReportName;
        private readonly string myReportType;
        private readonly XtraReport myReport;

        public ReportTemplate(string reportName, string reportType, XtraReport report)
        {
            if (report == null)
                throw new ArgumentNullException("report");
            myReportName = reportName ?? "";
            myReportType = reportType ?? "";
            myReport = report;
        }

        public string ReportName
        {
            get { return myReportName; }
        }

        public string ReportType
        {
            get { return myReportType; }
        }

        /// <summary>The report's layout: its bands, controls, bindings and scripts.</summary>
        public XtraReport Report
        {
            get { return myReport; }
        }
    }
}
