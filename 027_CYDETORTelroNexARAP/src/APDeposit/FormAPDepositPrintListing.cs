using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
	/// <summary>
	/// Print A/P Deposit Listing: the listing window the main menu opens (written from its caller, MainFormHelper),
	/// over the document's existing listing command APDepositCommand: its DocumentListingBasicSearch with the
	/// APDepositReportingCriteria the listing keeps in "APDepositDocumentListingReport.setting", and the "A/P Deposit Listing" report over the ticked rows.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormAPDepositPrintListing : ARAPPrintListingForm
	{
		public const string SettingFile = "APDepositDocumentListingReport.setting";
		public const string ListingColumns = "DocNo,DocDate,CreditorCode,Description";

		private readonly APDepositCommand myCommand;
		private readonly APDepositReportingCriteria myCriteria;

		public FormAPDepositPrintListing(DBSetting dbSetting)
			: base(dbSetting, "Print A/P Deposit Listing", "A/P Deposit Listing", "AP_DEPOSIT_LISTING_REPORT_PRINT", "AP_DEPOSIT_LISTING_REPORT_EXPORT")
		{
			myCommand = APDepositCommand.Create(dbSetting);
			myCriteria = PersistenceUtil.LoadUserSetting(SettingFile) as APDepositReportingCriteria;
			if (myCriteria == null)
				myCriteria = new APDepositReportingCriteria();
			Name = "FormAPDepositPrintListing";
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
