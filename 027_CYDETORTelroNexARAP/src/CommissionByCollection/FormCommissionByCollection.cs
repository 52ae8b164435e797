using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.CommissionByCollection
{
	/// <summary>
	/// Commission By Collection: the window the main menu opens (written from its caller,
	/// MainFormHelper), over the existing CommissionByCollectionFormHelper: the dates go into its
	/// criteria, its Inquire runs the commission SQL, and Preview/Design use its report type.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormCommissionByCollection : ARAPReportForm
	{
		private readonly CommissionByCollectionFormHelper myHelper;

		public FormCommissionByCollection(DBSetting dbSetting)
			: base(dbSetting, "Commission By Collection", CommissionByCollectionFormHelper.ReportType, "AR_REPORT_COMMISSION_PRINT", "AR_REPORT_COMMISSION_EXPORT", true)
		{
			myHelper = new CommissionByCollectionFormHelper(dbSetting);
			Name = "FormCommissionByCollection";
		}

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			myHelper.Criteria.FromDate = fromDate;
			myHelper.Criteria.ToDate = toDate;
			myHelper.Inquire();
			return myHelper.DtblCommission;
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
