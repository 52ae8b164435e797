using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	/// <summary>
	/// Print A/R Refund Listing: the listing window the main menu opens (written from its caller, MainFormHelper),
	/// over the document's existing listing command ARRefundReportCommand: its DocumentListingBasicSearch with the
	/// ARRefundReportingCriteria the listing keeps in "ARRefundDocumentListingReport.setting", and the "AR Refund Listing" report over the ticked rows.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARRefundPrintListing : ARAPPrintListingForm
	{
		public const string SettingFile = "ARRefundDocumentListingReport.setting";
		public const string ListingColumns = "DocNo,DocDate,DebtorCode,Description";

		private readonly ARRefundReportCommand myCommand;
		private readonly ARRefundReportingCriteria myCriteria;

		public FormARRefundPrintListing(DBSetting dbSetting)
			: base(dbSetting, "Print A/R Refund Listing", "AR Refund Listing", "AR_RF_LISTING_REPORT_PRINT", "AR_RF_LISTING_REPORT_EXPORT")
		{
			myCommand = ARRefundReportCommand.Create(dbSetting);
			myCriteria = PersistenceUtil.LoadUserSetting(SettingFile) as ARRefundReportingCriteria;
			if (myCriteria == null)
				myCriteria = new ARRefundReportingCriteria();
			Name = "FormARRefundPrintListing";
		}

		protected override void Search(DateTime fromDate, DateTime toDate, DataTable result)
		{
			myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, result, CheckColumn);
		}

		protected override object GetListingReportDataSource(string keys)
		{
			return myCommand.GetDocumentListingReportDataSource(keys, myCriteria);
		}

		protected override BasicReportOption ReportOption
		{
			get { return myCommand.ReportOption; }
		}

		protected override void SaveSettings()
		{
			PersistenceUtil.SaveUserSetting(myCriteria, SettingFile);
			myCommand.SaveReportOption();
		}
	}
}
