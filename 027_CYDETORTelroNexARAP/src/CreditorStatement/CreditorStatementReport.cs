/*
 * Wraps a CreditorStatement and a DBSetting so the statement's data can be printed, previewed or
 * opened in the report designer. Each of the three methods gets a fresh data source from
 * GetReportDataSource when it is called and hands it to ReportTool under the ReportType name.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
	public class CreditorStatementReport
	{
		/// <summary>
		/// All three ReportTool calls pass this same name together with the statement's data
		/// source.
		/// </summary>
		public const string ReportType = "Creditor Statement";
		private DBSetting myDBSetting;
        private CreditorStatement myCreditorStatement;
		
		public CreditorStatementReport(CreditorStatement aCreditorStatement, DBSetting dbSetting)
		{
			myCreditorStatement = aCreditorStatement;
			myDBSetting = dbSetting;
		}
		
		public void PrintReport(PrintEventArgs e,BasicReportOption aReportOption)
		{
            // Print and preview build identical ReportInfo objects: the localized statement title,
            // two fixed identifier strings and an empty fourth argument. A change here should be
            // made in PreviewReport as well.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.CreditorStatementReport), "AP_REPORT_STATEMENT_PRINT", "AP_REPORT_STATEMENT_EXPORT", "");
            ReportTool.PrintReport(ReportType, myCreditorStatement.GetReportDataSource(), myDBSetting, e.DefaultReport, aReportOption,reportInfo);
        }
		
		public void PreviewReport(PrintEventArgs e,BasicReportOption aReportOption)
		{
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.CreditorStatementReport), "AP_REPORT_STATEMENT_PRINT", "AP_REPORT_STATEMENT_EXPORT", "");
            // Unlike PrintReport, this call passes an extra false argument before the report
            // option.
            ReportTool.PreviewReport(ReportType, myCreditorStatement.GetReportDataSource(), myDBSetting, e.DefaultReport, false, aReportOption, reportInfo);
		}
		
		public void DesignReport()
		{
			// The designer call passes no report option or ReportInfo, only the name, the data and
			// the DBSetting.
			ReportTool.DesignReport(ReportType, myCreditorStatement.GetReportDataSource(), myDBSetting);
		}
	}
}
