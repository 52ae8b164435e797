using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.OutstandingARDeposit
{
	/// <summary>
	/// Outstanding A/R Deposit: the window the main menu opens (written from its caller, MainFormHelper), over
	/// the analysis' existing helper OutstandingARDepositFormHelper (its criteria, SQL and report data); Preview and
	/// Design use the report type the helper names.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormOutstandingARDeposit : ARAPReportForm
	{
		private readonly OutstandingARDepositFormHelper myHelper;

		public FormOutstandingARDeposit(DBSetting dbSetting)
			: base(dbSetting, "Outstanding A/R Deposit", OutstandingARDepositFormHelper.ReportType, "AR_REPORT_OUTDEPOSIT_PRINT", "AR_REPORT_OUTDEPOSIT_EXPORT", false)
		{
			myHelper = OutstandingARDepositFormHelper.Create(dbSetting);
			Name = "FormOutstandingARDeposit";
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Inquire(toDate);
			return myHelper.dtblOutstandingARDeposit;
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
