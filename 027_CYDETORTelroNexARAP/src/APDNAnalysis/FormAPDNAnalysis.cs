using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APDNAnalysis
{
	/// <summary>
	/// A/P Debit Note Analysis: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper APDNAnalysisFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormAPDNAnalysis : ARAPReportForm
	{
		private readonly APDNAnalysisFormHelper myHelper;

		public FormAPDNAnalysis(DBSetting dbSetting)
			: base(dbSetting, "A/P Debit Note Analysis", APDNAnalysisFormHelper.ReportType, "AP_REPORT_DN_ANALYSIS_PRINT", "AP_REPORT_DN_ANALYSIS_EXPORT", true)
		{
			myHelper = APDNAnalysisFormHelper.Create(dbSetting);
			Name = "FormAPDNAnalysis";
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(fromDate, toDate);
			return myHelper.dtblAPDNAnalysis;
		}

		protected override object GetReportDataSource()
		{
			return myHelper.GetReportDataSource();
		}

		protected override BasicReportOption ReportOption
		{
			get { return myHelper.ReportOption; }
		}

		protected override void SaveSettings()
		{
			myHelper.SaveSetting();
			myHelper.SaveReportOption();
		}
	}
}
