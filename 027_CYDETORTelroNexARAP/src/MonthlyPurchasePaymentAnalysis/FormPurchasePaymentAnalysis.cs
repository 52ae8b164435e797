using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
	/// <summary>
	/// A/P Monthly Purchase and Payment Analysis: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper PurchasePaymentAnalysisFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormPurchasePaymentAnalysis : ARAPReportForm
	{
		private readonly PurchasePaymentAnalysisFormHelper myHelper;

		public FormPurchasePaymentAnalysis(DBSetting dbSetting)
			: base(dbSetting, "A/P Monthly Purchase and Payment Analysis", "A/P Monthly Purchase and Payment Analysis", "AP_REPORT_PURCHASE_PAYMENT_PRINT", "AP_REPORT_PURCHASE_PAYMENT_EXPORT", true)
		{
			myHelper = PurchasePaymentAnalysisFormHelper.Create(dbSetting);
			Name = "FormPurchasePaymentAnalysis";
		}

		/// <summary>The criteria choose the report (the combined one, or sales/purchase or collection/payment alone).</summary>
		public override string ReportType
		{
			get { return myHelper == null || string.IsNullOrEmpty(myHelper.Criteria.ReportTypeName) ? base.ReportType : myHelper.Criteria.ReportTypeName; }
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(fromDate, toDate);
			return myHelper.dtblCreditor;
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
