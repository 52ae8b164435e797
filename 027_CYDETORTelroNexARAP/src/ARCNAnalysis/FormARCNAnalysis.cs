using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
	/// <summary>
	/// A/R Credit Note Analysis: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper ARCNAnalysisFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARCNAnalysis : ARAPReportForm
	{
		private readonly ARCNAnalysisFormHelper myHelper;

		public FormARCNAnalysis(DBSetting dbSetting)
			: base(dbSetting, "A/R Credit Note Analysis", ARCNAnalysisFormHelper.ReportType, "AR_REPORT_CN_ANALYSIS_PRINT", "AR_REPORT_CN_ANALYSIS_EXPORT", true)
		{
			myHelper = ARCNAnalysisFormHelper.Create(dbSetting);
			Name = "FormARCNAnalysis";
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(fromDate, toDate);
			return myHelper.dtblARCNAnalysis;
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
