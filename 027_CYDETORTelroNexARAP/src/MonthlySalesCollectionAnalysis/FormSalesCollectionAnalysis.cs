using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
	/// <summary>
	/// A/R Monthly Sales and Collection Analysis: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper SalesCollectionAnalysisFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormSalesCollectionAnalysis : ARAPReportForm
	{
		private readonly SalesCollectionAnalysisFormHelper myHelper;

		public FormSalesCollectionAnalysis(DBSetting dbSetting)
			: base(dbSetting, "A/R Monthly Sales and Collection Analysis", "A/R Monthly Sales and Collection Analysis", "AR_REPORT_SALES_COLLECTION_PRINT", "AR_REPORT_SALES_COLLECTION_EXPORT", true)
		{
			myHelper = SalesCollectionAnalysisFormHelper.Create(dbSetting);
			Name = "FormSalesCollectionAnalysis";
		}

		/// <summary>The criteria choose the report (the combined one, or sales/purchase or collection/payment alone).</summary>
		public override string ReportType
		{
			get { return myHelper == null || string.IsNullOrEmpty(myHelper.Criteria.ReportTypeName) ? base.ReportType : myHelper.Criteria.ReportTypeName; }
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(fromDate, toDate);
			return myHelper.dtblDebtor;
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
