using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARAnalysisByDocument
{
	/// <summary>
	/// A/R Analysis By Document: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper ARAnalysisByDocumentFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARAnalysisByDocument : ARAPReportForm
	{
		private readonly ARAnalysisByDocumentFormHelper myHelper;

		public FormARAnalysisByDocument(DBSetting dbSetting)
			: base(dbSetting, "A/R Analysis By Document", ARAnalysisByDocumentFormHelper.ReportType, "AR_REPORT_ANALYSIS_DOC_PRINT", "AR_REPORT_ANALYSIS_DOC_EXPORT", true)
		{
			myHelper = ARAnalysisByDocumentFormHelper.Create(dbSetting);
			Name = "FormARAnalysisByDocument";
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(fromDate, toDate);
			return myHelper.dtblARAnalysisByDocument;
		}

		protected override object GetReportDataSource()
		{
			return myHelper.GetReportDesignerDataSource();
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
