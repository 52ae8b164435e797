using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
	/// <summary>
	/// A/R Debit Note Analysis: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper ARDNAnalysisFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARDNAnalysis : ARAPReportForm
	{
		private readonly ARDNAnalysisFormHelper myHelper;

		public FormARDNAnalysis(DBSetting dbSetting)
			: base(dbSetting, "A/R Debit Note Analysis", ARDNAnalysisFormHelper.ReportType, "AR_REPORT_DN_ANALYSIS_PRINT", "AR_REPORT_DN_ANALYSIS_EXPORT", true)
		{
			myHelper = ARDNAnalysisFormHelper.Create(dbSetting);
			Name = "FormARDNAnalysis";
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(fromDate, toDate);
			return myHelper.dtblARDNAnalysis;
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
